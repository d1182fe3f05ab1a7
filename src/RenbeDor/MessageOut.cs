/*
 * Base for client messages, built by appending bytes to a growable list. A subclass calls
 * writeHeader first, then the write methods for its body. toBytes then patches the true length
 * into the first four bytes and XORs everything after them with the low byte of
 * ConnectionManager.validationCode. The header is seven ints (28 bytes), one more than MessageIn
 * reads, because of the checksum.
 */
using System;
using System.Collections;
using UnityEngine;
namespace RenbeDor
{
	public abstract class MessageOut : Message
	{
		protected MessageOut()
		{}
		private int checksum;
		/**
		 * Write header
		 */
		public void writeHeader ()
		{
			// Bumps the shared counter so each message built gets the next sequence number.
			ConnectionManager.Instance.curMSequence ++;
			this.setMSequence(ConnectionManager.Instance.curMSequence);
			
			//length
			writeInt(getLength());
			writeInt(getTag());
			writeInt(getAppId());
			writeInt(getStatus());
			writeInt(getMSequence());
			writeInt(ConnectionManager.Instance.curSSequence);
			writeInt(getChecksum());
		}
		
		public int getChecksum ()
		{
			return this.checksum;
		}
		
		ArrayList data = new ArrayList();
		public void writeInt (int value)
		{
			byte[] value1 = Utils.toBytes (value);
			for (int i = 0; i < 4; i++) {
				data.Add (value1 [i]);
			}
		}
		public void writeLong (long value)
		{
			byte[] value1 = Utils.toBytes (value);
			for (int i = 0; i < 8; i++) {
				data.Add (value1 [i]);
			}
		}
		public void writeShort (short value)
		{
			byte[] value1 = Utils.toBytes (value);
			for (int i =0; i < 2; i++) {
				data.Add (value1 [i]);
			}
		}
		public void writeByte (byte value)
		{
			data.Add (value);
		}
		public void writeUTF (string value)
		{
			byte[] bytes = Utils.toBytes (value);
			for (int i = 0; i < bytes.Length; i++) {
				data.Add (bytes [i]);
			}
		}
		/**
		 * write object support: int, short, long, string
		 */
		public void writeObject (object o)
		{
			if (o.GetType () == typeof(int)) {
				this.writeInt ((int)o);
			} else if (o.GetType () == typeof(int)) {
				this.writeInt ((int)o);
			} else if (o.GetType () == typeof(short)) {
				// Short and byte values go through writeInt, so each takes four bytes.
				this.writeInt ((short)o);
			} else if (o.GetType () == typeof(byte)) {
				this.writeInt ((byte)o);
			}else if (o.GetType () == typeof(String)){
				this.writeUTF((String)o);
			}else if(o.GetType() == typeof(long)){
				this.writeLong((long)o);
			}
		}
		
		
		public byte[] toBytes ()
		{
			byte[] result = new byte[data.Count];
			int l=data.Count;
			for (int i =0; i <data.Count; i++) {
				result [i] = (byte)data [i];
			}
			
			// The prefix counts the whole frame: a 28-byte header plus one writeInt gives 32.
			byte[] length = Utils.toBytes(l);
			for(int i =0;i<4 ;i++){
				result[i] = length[i];
			}
			
			Debug.Log("Tag = " + tag);
			
			//encrypt
			for(int i =4; i<data.Count ;i++){
				// Masking with 0xFF keeps only the key's low byte. Bytes 0–3 stay plain, matching
				// scan, which reads the prefix before decoding.
				result[i] = (byte)((result[i]^ ConnectionManager.Instance.validationCode) & 0xFF);
			}
		
			return result;
		}
	}
}
