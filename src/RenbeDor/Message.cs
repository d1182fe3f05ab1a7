/*
 * Holds the six header fields shared by incoming and outgoing messages: length, tag, application
 * id, status and the two sequence numbers. MessageIn fills them from the first 24 bytes of a
 * frame. MessageOut writes them back out, except the server sequence, which it takes from
 * ConnectionManager.
 */
using UnityEngine;
namespace RenbeDor
{
	public abstract class Message
	{
		protected int length;
		protected int tag;
		protected int appId;
		protected int status;
		protected int mSequence;
		protected int sSequence;
		
		public Message ()
		{
		}
		
		public int getAppId(){
			return appId;
		}
		public void setAppId(int appId){
			this.appId = appId;
		}
		public int getLength(){
			return length;
		}
		public void setLength(int length){
			this.length = length;
		}
		public int getTag(){
			return tag;
		}
		public void setTag(int tag){
			this.tag = tag;
		}
		public int getStatus(){
			return this.status;
		}
		
		
		public void setStatus(int status){
			this.status = status;
		}
		public int getMSequence(){
			return mSequence;
		}
		public void setMSequence(int sequence){
			this.mSequence = sequence;
		}
		public int getSSequence(){
			return sSequence;
		}
		public void setSSequence(int sSequence){
			this.sSequence = sSequence;
		}
		
	}
}
