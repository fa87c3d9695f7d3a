// Stand-in for the SnmpSharpNet library: the BER (X.690) encoding that SNMP messages use, as needed by
// the client classes of this assembly.
using System;
using System.IO;

namespace SnmpSharpNet
{
    /// <summary>
    /// BER tags and the tag/length/value reading and writing of SNMP messages.
    /// </summary>
    internal static class Ber
    {
        public const byte Integer = 0x02;
        public const byte OctetStr = 0x04;
        public const byte NullTag = 0x05;
        public const byte ObjectId = 0x06;
        public const byte Sequence = 0x30;
        public const byte IpAddr = 0x40;
        public const byte Counter32 = 0x41;
        public const byte Gauge32 = 0x42;
        public const byte TimeTicks = 0x43;
        public const byte Counter64 = 0x46;
        public const byte NoSuchObject = 0x80;
        public const byte NoSuchInstance = 0x81;
        public const byte EndOfMibView = 0x82;

        /// <summary>Write tag, definite length and content</summary>
        public static void WriteTlv(MemoryStream ms, byte tag, byte[] content)
        {
            ms.WriteByte(tag);
            int len = content.Length;
            if (len < 0x80)
            {
                ms.WriteByte((byte)len);
            }
            else
            {
                int n = len > 0xffffff ? 4 : len > 0xffff ? 3 : len > 0xff ? 2 : 1;
                ms.WriteByte((byte)(0x80 | n));
                for (int i = n - 1; i >= 0; i--)
                {
                    ms.WriteByte((byte)(len >> (8 * i)));
                }
            }
            ms.Write(content, 0, content.Length);
        }

        /// <summary>Read one tag/length/value at pos, moving pos past it</summary>
        public static byte[] ReadTlv(byte[] buf, ref int pos, int end, out byte tag)
        {
            if (pos + 2 > end)
            {
                throw new SnmpException("Truncated SNMP packet.");
            }
            tag = buf[pos++];
            int len = buf[pos++];
            if ((len & 0x80) != 0)
            {
                int n = len & 0x7f;
                if (n == 0 || n > 4 || pos + n > end)
                {
                    throw new SnmpException("Bad BER length in SNMP packet.");
                }
                len = 0;
                for (int i = 0; i < n; i++)
                {
                    len = (len << 8) | buf[pos++];
                }
            }
            if (len < 0 || pos + len > end)
            {
                throw new SnmpException("Truncated SNMP packet.");
            }
            byte[] content = new byte[len];
            Array.Copy(buf, pos, content, 0, len);
            pos += len;
            return content;
        }

        /// <summary>Read a TLV that must carry the given tag</summary>
        public static byte[] Expect(byte[] buf, ref int pos, int end, byte wanted)
        {
            byte tag;
            byte[] content = ReadTlv(buf, ref pos, end, out tag);
            if (tag != wanted)
            {
                throw new SnmpException(string.Format("Unexpected BER tag 0x{0:x2} (0x{1:x2} expected).", tag, wanted));
            }
            return content;
        }

        /// <summary>Two's complement, shortest form</summary>
        public static byte[] EncodeInt(long v)
        {
            byte[] b = BitConverter.GetBytes(v);
            Array.Reverse(b);
            int start = 0;
            while (start < b.Length - 1 &&
                   ((b[start] == 0 && (b[start + 1] & 0x80) == 0) || (b[start] == 0xff && (b[start + 1] & 0x80) != 0)))
            {
                start++;
            }
            byte[] r = new byte[b.Length - start];
            Array.Copy(b, start, r, 0, r.Length);
            return r;
        }

        /// <summary>Unsigned number, shortest form with a leading zero when the top bit is set</summary>
        public static byte[] EncodeUnsigned(ulong v)
        {
            byte[] b = BitConverter.GetBytes(v);
            Array.Reverse(b);
            int start = 0;
            while (start < b.Length - 1 && b[start] == 0)
            {
                start++;
            }
            bool pad = (b[start] & 0x80) != 0;
            byte[] r = new byte[b.Length - start + (pad ? 1 : 0)];
            Array.Copy(b, start, r, pad ? 1 : 0, b.Length - start);
            return r;
        }

        public static int DecodeInt(byte[] c)
        {
            if (c.Length == 0)
            {
                return 0;
            }
            long v = (c[0] & 0x80) != 0 ? -1 : 0;
            foreach (byte b in c)
            {
                v = (v << 8) | b;
            }
            return (int)v;
        }

        public static ulong DecodeUnsigned(byte[] c)
        {
            ulong v = 0;
            foreach (byte b in c)
            {
                v = (v << 8) | b;
            }
            return v;
        }
    }
}
