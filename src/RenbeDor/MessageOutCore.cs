/*
 * Adds writeHeader, which increments the shared outgoing sequence counter, stores it on the
 * message, and then writes seven header ints, including the server sequence.
 */
namespace RenbeDor
{
    public abstract class MessageOutCore :MessageOut
    {


		
		public void writeHeader()
		{
            ConnectionManager.Instance.curMSequence ++;
			setMSequence(ConnectionManager.Instance.curMSequence);
			writeInt(getLength());
			writeInt(getTag());
			writeInt(0);
			writeInt(getStatus());
			writeInt(getMSequence());
			writeInt(ConnectionManager.Instance.curSSequence);
			writeInt(getChecksum());
		}
    }
}
