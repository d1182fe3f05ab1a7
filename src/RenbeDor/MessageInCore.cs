/*
 * Serves as the base for incoming messages; the data constructor stores the bytes and reads the
 * header before subclass constructors read their fields.
 */
namespace RenbeDor
{
    public abstract class MessageInCore : MessageIn
    {

        public MessageInCore()
        {
        }

        public MessageInCore(byte[] data)
        {
            this.data = data;
            readHeader();
        }

    } 
    
}
