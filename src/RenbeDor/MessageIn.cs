/*
 * Base for server messages; it decodes a frame with a forward-only cursor. The constructor parses
 * the 24-byte header, so subclass constructors start reading their body at offset 24 and must read
 * fields in the order the server wrote them. Parsing a header also copies its server sequence into
 * ConnectionManager.curSSequence, which the next outgoing header echoes.
 */
using System;
using System.Text;
using UnityEngine;
namespace RenbeDor
{
	public abstract class MessageIn : Message
	{
		
		protected byte[] data;
		private int curIndex = 0;
		public abstract void execute();
		
		public MessageIn(){}
		
		public MessageIn (byte[] data)
		{
			this.data =data;
			readHeader ();
		}
		
		public void readHeader(){
			this.setLength(readInt());
			this.setTag(readInt());
			this.setAppId(readInt());
			this.setStatus(readInt());
			this.setMSequence(readInt());
			this.setSSequence(readInt());
			ConnectionManager.Instance.curSSequence = this.getSSequence();
		}
		
		public byte readByte(){
			byte value = data[curIndex] ;
			curIndex++;
			return value;
		}
		public short readShort(){
			short value = Utils.getShort(data[curIndex],data[curIndex+1]);
			curIndex +=2;
			return value;
		}
		public double readDouble ()
		{
			return 0;
		}
		public string readUTF(){
			// A string is a two-byte length followed by that many UTF-8 bytes; a length of 3
			// advances the cursor by 5.
			short length = readShort();
			byte[] value = new byte[length];
			for(int i =0;i< length ;i++){
				value[i] = data[curIndex+i];
			}
			curIndex +=length;
			return Encoding.UTF8.GetString (value);
		}
		
		public int readInt(){
			int value = Utils.getInt(data[curIndex],data[curIndex+1],data[curIndex+2],data[curIndex+3]);
			curIndex+=4;
			return value;
		}
		
		public long readLong(){
			long value =	Utils.getLong(data[curIndex],data[curIndex+1],data[curIndex+2],data[curIndex+3],data[curIndex+4],data[curIndex+5],data[curIndex+6],data[curIndex+7]);
			curIndex+=8;
			return value;
		}	
		
		public float readFloat(){
			int value=readInt();
			// A float travels as an int scaled by 1000, so 12345 becomes 12.345.
			return value/1000f;
		}
	}
}
