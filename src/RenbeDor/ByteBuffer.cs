/*
 * Reassembles framed server messages from the TCP stream in a fixed-size circular buffer. Each add
 * copies a read chunk after the held bytes, refreshes ConnectionManager's last-received time, then
 * scan peels off every complete frame, decodes it and queues the parsed message on
 * RenbeDorContext.listMI. beginIndex and realDataLength mark the unread region and wrap modulo
 * size.
 */
using UnityEngine;

namespace RenbeDor
{
	public class ByteBuffer
	{
		private byte[] buff ;
		private int size;
		private int beginIndex;
		private int realDataLength;
		private bool overLoad;
		public ByteBuffer (int size)
		{
			this.size = size;
			buff = new byte[size];
		}
		/**
		 * Xóa bỏ hết dữ liệu trong buffer
		 */
		public void Reset(){
			this.beginIndex =0;
			this.realDataLength =0;
			this.overLoad = false;
		}
		/**
		 * Thêm vào dữ liệu mới từ mảng máy chủ trả về
		 */
		public void add(byte[] bytes,int len){
			if (len == 0) {
				return;
			}
			
			ConnectionManager.Instance.lastPingReceivedTime = Utils.getCurTime ();
			// A chunk that would not fit is dropped whole and overLoad is set; scan still runs on
			// what is already held.
			if(this.realDataLength + len > this.size){
				this.overLoad = true;
			}else{
				for(int i =0;i<len ;i++){
					// Writes wrap around: with size 65000, beginIndex 64998 and nothing held, five
					// bytes land at 64998, 64999, 0, 1 and 2.
					this.buff[(this.beginIndex + this.realDataLength +i)%size] = bytes[i];
				}
				this.realDataLength +=len;
			}
			//Duyệt dữ liệu
			scan();
		}
		public void add(byte[] bytes){
			add (bytes, bytes.Length);
		}

		private void scan(){
			while(true){
				if(this.realDataLength >= 4){
					int length = Utils.getInt(buff[beginIndex],buff[(beginIndex+1)%size],buff[(beginIndex+2)%size],buff[(beginIndex+3)%size]);
					int tag = Utils.getInt(buff[(beginIndex+4)%size],buff[(beginIndex+5)%size],buff[(beginIndex+6)%size],buff[(beginIndex+7)%size]);
					// length counts the whole frame, including its own four-byte prefix, so a
					// 30-byte frame with 50 bytes held is taken and 20 remain for the next pass.
					if(this.realDataLength >= length){
						byte[] temp = new byte[length];
						for(int i =0;i< length ;i++){
							temp[i] = buff[(beginIndex+i)%size];
							//decrypt data
							if(i >=4 && tag != MessageTags.SC_VALIDATION_CODE){
								temp[i] = (byte)((temp[i] ^ ConnectionManager.Instance.validationCode) & 0xFF);
							}
						}
						MessageIn mi = MessageFactory.execute(temp);
						if (mi!=null)
							RenbeDorContext.listMI.Add(mi);
						beginIndex = (beginIndex + length)%size;
						realDataLength = realDataLength - length;
						continue;
					}else{
						break;
					}
				}else{
					break;
				}
			}
		}
	
	}
}
