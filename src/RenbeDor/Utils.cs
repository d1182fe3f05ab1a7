/*
 * Packs and unpacks big-endian integers and length-prefixed UTF-8 strings for the protocol's
 * frames, and reads the clock. getLong builds on getInt and toBytes(string) on toBytes(short), so
 * every value is written most significant byte first.
 */
using System;
using System.Text;

namespace RenbeDor
{
    /// <summary>
    /// Big-endian conversions of the protocol, and the clock.
    /// </summary>
    public class Utils
    {
        public static short getShort(byte b1, byte b2)
        {
            // b1 is the high byte: 0x01, 0x02 gives 258. 0xFF, 0xFF gives 65535, which the cast to
            // short turns into -1.
            return (short)((b1 << 8) | b2);
        }

        public static int getInt(byte b1, byte b2, byte b3, byte b4)
        {
            return (b1 << 24) | (b2 << 16) | (b3 << 8) | b4;
        }

        public static long getLong(byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8)
        {
            // The uint cast stops the low half from sign-extending. Without it, a low int with its
            // top bit set would fill all 32 high bits with ones under the OR.
            return ((long)getInt(b1, b2, b3, b4) << 32) | (uint)getInt(b5, b6, b7, b8);
        }

        public static byte[] toBytes(short value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        public static byte[] toBytes(int value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        public static byte[] toBytes(long value)
        {
            byte[] bytes = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                // i = 0 shifts by 56 and takes the top byte; i = 7 shifts by 0 and takes the
                // lowest.
                bytes[i] = (byte)(value >> (56 - 8 * i));
            }
            return bytes;
        }

        /// <summary>
        /// A 2-byte length, then the UTF-8 bytes, as MessageIn.readUTF reads them.
        /// </summary>
        public static byte[] toBytes(string value)
        {
            byte[] text = Encoding.UTF8.GetBytes(value);
            byte[] bytes = new byte[text.Length + 2];
            // The length counts bytes, not characters: "é" is 2. It is stored in two bytes, so
            // only the low 16 bits of a longer length are kept.
            toBytes((short)text.Length).CopyTo(bytes, 0);
            text.CopyTo(bytes, 2);
            return bytes;
        }

        /// <summary>
        /// Milliseconds since 1970.
        /// </summary>
        public static long getCurTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
