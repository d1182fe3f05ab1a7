/*
 * Owns the single server connection and its background network thread. Start records the address
 * and launches Run once. Run reconnects whenever isOnline is false; otherwise it reads up to 1000
 * bytes at a time into a ByteBuffer, which frames and queues incoming messages. Send encodes and
 * writes outgoing messages on the caller's thread. The message classes read and update the
 * sequence counters and validationCode kept here while encoding and decoding.
 */
using System;
using UnityEngine;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace RenbeDor
{
	public class ConnectionManager
	{
		public bool isSendingLogin = false;
		public long lastPingReceivedTime =0;
		private Thread mThread;
		private TcpClient client;
		private Stream stream;
		private BinaryReader bR;
		private BinaryWriter bW;
		
		private ByteBuffer buffer = new ByteBuffer(65000);
		private byte[] buff  = new byte[1000]; //read at most 1000 bytes each time
		public int curMSequence = 0; 
		public int curSSequence = 0; 
		
		public int validationCode = 0;
		public bool isOnline = false;
		public bool isReceivedUserInfo = false;
		public bool isStarted = false;
		private static ConnectionManager connectM = null;
		public static ConnectionManager Instance{
			get{
				if(connectM == null)
				{
					connectM = new ConnectionManager();
				}
				return connectM;
			}
		}
		
		private string serverIP;
		private int serverPort ;
		private bool isTryingConnect;
		public void Start(string _serverIp,int _serverPort){
			this.serverIP = _serverIp;
			this.serverPort = _serverPort;
			
			if(!isStarted)
			{
				mThread = new Thread(Run);
				mThread.Start();
				isStarted = true;
			}
		}
		
		private void Run ()
		{
			while (true) {
				try {
					//1. Check & try connect to server
					long deltaTime = -lastPingReceivedTime + Utils.getCurTime ();
					// Any received data refreshes lastPingReceivedTime, and a gap of 20 * 1000 in
					// Utils.getCurTime units forces a reconnect. This is also how a closed socket
					// is noticed, since a zero-byte Read adds nothing and leaves the time
					// unchanged.
					if (deltaTime >= 20 * 1000) {
						isOnline = false;
					}
					if (!isOnline) {
						tryConnectToServer ();
						Thread.Sleep (1000);
					//2. Read data from server
					} else  {
						if (stream.CanRead) {
							int length = stream.Read (buff, 0, buff.Length);
							buffer.add (buff, length);
						}
						Thread.Sleep (100);
					} 
					
				} catch (Exception e) {
					Debug.Log (e);
					Thread.Sleep(100);
				}
			}
		}

		private void tryConnectToServer(){
			
			isReceivedUserInfo = false;
			try{
				if(client != null) client.Close();
				client = new TcpClient();
				// Cleared before connecting so that a partial frame left from the old socket is
				// not joined to the new stream.
				buffer.Reset();
				client.Connect(serverIP, serverPort);
	    		stream = client.GetStream();
		   		bR = new BinaryReader(stream);
		    	bW = new BinaryWriter(stream);
	    		lastPingReceivedTime = Utils.getCurTime();
			
				isOnline = true;
				// writeHeader increments before use, so the first message sent on the new
				// connection carries sequence 0.
				curMSequence = -1;
			}catch(Exception e){
				Debug.Log(e);
			}
		}
		
		/// <summary>
		/// Until SCUserInfo sets isReceivedUserInfo, only tag 0 (CS_CLIENT_INFO) is written; any
		/// other message, pings included, returns without being sent.
		/// </summary>
		public void Send(MessageOut mo){
			if(!isOnline) {
				BF.ShowNotification(3,"Check Wifi or 3G !");
				return;
			}
			
		    //if not received user info
		    if(mo.getTag()!=0 && !isReceivedUserInfo) return;
		    try{
				if(stream== null) return;
		    	byte[] bytes = mo.toBytes();  
		    	stream.Write(bytes,0,bytes.Length);
				stream.Flush();
		    }catch (Exception){
				// A failed write marks the connection offline so that Run reconnects on its next
				// pass.
				isOnline = false;
		    }
		}
		
	}
}
