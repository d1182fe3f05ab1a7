/*
 * Runs a background loop that, while isActive and while the connection is online, sends a
 * CS_PING_REQ carrying the current time every five seconds. Exit only clears the flag, so the loop
 * ends after its current sleep.
 */
using UnityEngine;
using System.Threading;
using System.Net;

namespace RenbeDor
{
	public class PingThread
	{
		private Thread mThread;
		public bool isActive = true;
		
		public PingThread ()
		{
		}
		
		public void Start ()
		{
			mThread = new Thread(Run);
			mThread.Start();
		}
		private void Run ()
		{
			while (isActive) {
				try {
					if(ConnectionManager.Instance.isOnline)
						ConnectionManager.Instance.Send(new CSSimple(MessageTags.CS_PING_REQ, Utils.getCurTime()));
				} catch (WebException) {}
				Thread.Sleep(5*1000);
			}
		}
		public void Exit(){
			this.isActive = false;
		}
	}
}
