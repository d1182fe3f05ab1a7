/*
 * Parses an incoming game list: a count followed by that many four-string records, collected into
 * gameItems; a count of zero or less leaves the list empty, and execute does nothing.
 */
using System.Collections;

namespace RenbeDor
{
    public class SCMoreGame : MessageInCore
    {
        public ArrayList gameItems = new ArrayList();

        public SCMoreGame(byte[] data)
            : base(data)
        {
            int size = readInt();
            for (int i = 0; i < size; i++)
            {
                // C# evaluates arguments left to right, so the four reads fill the constructor
                // parameters in stream order.
                MoreGameItem mgi = new MoreGameItem(readUTF(), readUTF(), readUTF(), readUTF());
                gameItems.Add(mgi);
            }
        }

        public override void execute()
        {
        }
    }
}
