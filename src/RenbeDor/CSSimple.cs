/*
 * Provides an outgoing message with a caller-chosen tag and a small fixed payload; each
 * constructor assigns tag, writes the header and then writes its arguments in parameter order.
 */
namespace RenbeDor
{
    public class CSSimple : MessageOutCore
    {

        /// <summary>
        /// Tag is set before writeHeader because the header includes getTag(); the receiver must
        /// read the fields in this same order, which differs between overloads such as (int,
        /// string, int) and (int, int, string).
        /// </summary>
        public CSSimple(int tag, string str1)
        {
            this.tag = tag;
            writeHeader();
            writeUTF(str1);
        }

        public CSSimple(int tag, string str1, int i1)
        {
            this.tag = tag;
            writeHeader();
            writeUTF(str1);
            writeInt(i1);
        }

        public CSSimple(int tag, string str1, string str2)
        {
            this.tag = tag;
            writeHeader();
            writeUTF(str1);
            writeUTF(str2);
        }

        public CSSimple(int tag, int i1, int i2, string str1)
        {
            this.tag = tag;
            writeHeader();
            writeInt(i1);
            writeInt(i2);
            writeUTF(str1);
        }

        public CSSimple(int tag, int i1, string str1, int i2)
        {
            this.tag = tag;
            writeHeader();
            writeInt(i1);
            writeUTF(str1);
            writeInt(i2);
        }

        public CSSimple(int tag, int i1, int i2, string str1, string str2)
        {
            this.tag = tag;
            writeHeader();
            writeInt(i1);
            writeInt(i2);
            writeUTF(str1);
            writeUTF(str2);
        }

        public CSSimple(int tag, int i1, int i2, int i3)
        {
            this.tag = tag;
            writeHeader();
            writeInt(i1);
            writeInt(i2);
            writeInt(i3);
        }

        public CSSimple(int tag, int i1)
        {
            this.tag = tag;
            writeHeader();
            writeInt(i1);
        }

        /// <summary>
        /// An int argument selects the (int, int) overload and writes an int; a long value or
        /// literal, such as 5L, is needed to reach this writeLong form.
        /// </summary>
        public CSSimple(int tag, long l1)
        {
            this.tag = tag;
            writeHeader();
            writeLong(l1);
        }

        public CSSimple(int tag)
        {
            this.tag = tag;
            writeHeader();
        }

    }
}
