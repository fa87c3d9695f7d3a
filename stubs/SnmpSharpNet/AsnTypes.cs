// Stand-in for the SnmpSharpNet library's value types (AsnType, OctetString, Oid, IpAddress, Integer32, ...):
// only what 005 PrinterInforHelper uses, plus the BER encoding of SNMP values that the client needs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace SnmpSharpNet
{
    /// <summary>
    /// SNMP protocol version as carried in the message header.
    /// </summary>
    public enum SnmpVersion
    {
        /// <summary>SNMP version 1</summary>
        Ver1 = 0,
        /// <summary>SNMP version 2c</summary>
        Ver2 = 1,
        /// <summary>SNMP version 3 (not supported by this client)</summary>
        Ver3 = 3
    }

    /// <summary>
    /// Error raised by the SNMP client (no reply, bad packet).
    /// </summary>
    public class SnmpException : Exception
    {
        public SnmpException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Base of every SNMP value: a BER tag and its content.
    /// </summary>
    public abstract class AsnType
    {
        /// <summary>BER tag of the value</summary>
        public byte Type { get; protected set; }

        /// <summary>
        /// Content octets of the value (without tag and length).
        /// </summary>
        internal abstract byte[] EncodeContent();

        /// <summary>
        /// Encode tag, length and content.
        /// </summary>
        internal void Encode(MemoryStream ms)
        {
            Ber.WriteTlv(ms, Type, EncodeContent());
        }

        /// <summary>
        /// Build the value of a tag read from a packet.
        /// </summary>
        internal static AsnType Decode(byte tag, byte[] content)
        {
            switch (tag)
            {
                case Ber.Integer: return new Integer32(Ber.DecodeInt(content));
                case Ber.OctetStr: return new OctetString(content);
                case Ber.NullTag: return new Null();
                case Ber.ObjectId: return Oid.FromBer(content);
                case Ber.IpAddr: return new IpAddress(content);
                case Ber.Counter32:
                case Ber.Gauge32: return new UInteger32(tag, (uint)Ber.DecodeUnsigned(content));
                case Ber.TimeTicks: return new TimeTicks((uint)Ber.DecodeUnsigned(content));
                case Ber.Counter64: return new Counter64(Ber.DecodeUnsigned(content));
                case Ber.NoSuchObject:
                case Ber.NoSuchInstance:
                case Ber.EndOfMibView: return new V2Error(tag);
                default: return new Opaque(tag, content);
            }
        }
    }

    /// <summary>
    /// INTEGER value.
    /// </summary>
    public class Integer32 : AsnType
    {
        /// <summary>The number</summary>
        public int Value { get; set; }

        public Integer32(int value)
        {
            Type = Ber.Integer;
            Value = value;
        }

        internal override byte[] EncodeContent()
        {
            return Ber.EncodeInt(Value);
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// Counter32, Gauge32 and TimeTicks values (unsigned 32 bit).
    /// </summary>
    public class UInteger32 : AsnType
    {
        /// <summary>The number</summary>
        public uint Value { get; set; }

        public UInteger32(byte type, uint value)
        {
            Type = type;
            Value = value;
        }

        internal override byte[] EncodeContent()
        {
            return Ber.EncodeUnsigned(Value);
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// TimeTicks value (hundredths of a second), shown as a duration, e.g. "1d 2h 3m 4s 50ms".
    /// </summary>
    public class TimeTicks : UInteger32
    {
        public TimeTicks(uint value) : base(Ber.TimeTicks, value)
        {
        }

        public override string ToString()
        {
            TimeSpan t = TimeSpan.FromMilliseconds(Value * 10.0);
            return string.Format("{0}d {1}h {2}m {3}s {4}ms", (int)t.TotalDays, t.Hours, t.Minutes, t.Seconds, t.Milliseconds);
        }
    }

    /// <summary>
    /// Counter64 value.
    /// </summary>
    public class Counter64 : AsnType
    {
        /// <summary>The number</summary>
        public ulong Value { get; set; }

        public Counter64(ulong value)
        {
            Type = Ber.Counter64;
            Value = value;
        }

        internal override byte[] EncodeContent()
        {
            return Ber.EncodeUnsigned(Value);
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// NULL value (the placeholder of a request's variable bindings).
    /// </summary>
    public class Null : AsnType
    {
        public Null()
        {
            Type = Ber.NullTag;
        }

        internal override byte[] EncodeContent()
        {
            return new byte[0];
        }

        public override string ToString()
        {
            return "Null";
        }
    }

    /// <summary>
    /// SNMP v2 exception values: noSuchObject, noSuchInstance, endOfMibView.
    /// </summary>
    public class V2Error : AsnType
    {
        public V2Error(byte type)
        {
            Type = type;
        }

        internal override byte[] EncodeContent()
        {
            return new byte[0];
        }

        public override string ToString()
        {
            switch (Type)
            {
                case Ber.NoSuchObject: return "SNMP No-Such-Object";
                case Ber.NoSuchInstance: return "SNMP No-Such-Instance";
                default: return "SNMP End-of-MIB-View";
            }
        }
    }

    /// <summary>
    /// A value of a type this client does not interpret (Opaque and others): kept as raw bytes.
    /// </summary>
    public class Opaque : AsnType
    {
        private readonly byte[] _data;

        public Opaque(byte type, byte[] data)
        {
            Type = type;
            _data = data;
        }

        internal override byte[] EncodeContent()
        {
            return _data;
        }

        public override string ToString()
        {
            return BitConverter.ToString(_data).Replace("-", " ");
        }
    }

    /// <summary>
    /// OCTET STRING value: a community name or a text/binary value.
    /// </summary>
    public class OctetString : AsnType
    {
        private byte[] _data;

        public OctetString(string value)
        {
            Type = Ber.OctetStr;
            _data = Encoding.UTF8.GetBytes(value ?? "");
        }

        public OctetString(byte[] data)
        {
            Type = Ber.OctetStr;
            _data = data ?? new byte[0];
        }

        /// <summary>Length in bytes</summary>
        public int Length
        {
            get { return _data.Length; }
        }

        /// <summary>Copy of the bytes</summary>
        public byte[] ToArray()
        {
            return (byte[])_data.Clone();
        }

        internal override byte[] EncodeContent()
        {
            return _data;
        }

        /// <summary>
        /// The text of the value; a value holding control bytes (other than tab, CR, LF and a
        /// trailing NUL) is shown as hex bytes.
        /// </summary>
        public override string ToString()
        {
            for (int i = 0; i < _data.Length; i++)
            {
                byte b = _data[i];
                bool trailingNul = b == 0 && i == _data.Length - 1;
                if (b < 0x20 && b != 9 && b != 10 && b != 13 && !trailingNul)
                {
                    return BitConverter.ToString(_data).Replace("-", " ");
                }
            }
            return Encoding.UTF8.GetString(_data).TrimEnd('\0');
        }
    }

    /// <summary>
    /// IpAddress value; also the agent address given to UdpTarget.
    /// </summary>
    public class IpAddress : AsnType
    {
        private readonly byte[] _data;

        /// <summary>
        /// From a dotted address or a host name (resolved to its first IPv4 address).
        /// An address that can't be resolved leaves the object invalid.
        /// </summary>
        public IpAddress(string address)
        {
            Type = Ber.IpAddr;
            IPAddress ip;
            if (!IPAddress.TryParse(address ?? "", out ip))
            {
                ip = null;
                try
                {
                    foreach (IPAddress a in Dns.GetHostAddresses(address))
                    {
                        if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            ip = a;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    ip = null;
                }
            }
            _data = ip == null ? null : ip.GetAddressBytes();
        }

        internal IpAddress(byte[] data)
        {
            Type = Ber.IpAddr;
            _data = data;
        }

        /// <summary>True when the address was parsed or resolved</summary>
        public bool Valid
        {
            get { return _data != null; }
        }

        public static explicit operator IPAddress(IpAddress ip)
        {
            return ip == null || ip._data == null ? null : new IPAddress(ip._data);
        }

        internal override byte[] EncodeContent()
        {
            return _data ?? new byte[4];
        }

        public override string ToString()
        {
            return _data == null ? "" : new IPAddress(_data).ToString();
        }
    }

    /// <summary>
    /// OBJECT IDENTIFIER value.
    /// </summary>
    public class Oid : AsnType, IComparable<Oid>
    {
        private uint[] _parts;

        /// <summary>
        /// From the dotted form, e.g. "1.3.6.1.2.1.1.1.0" (a leading dot is allowed).
        /// </summary>
        public Oid(string oid)
        {
            Type = Ber.ObjectId;
            string s = (oid ?? "").Trim().TrimStart('.');
            if (s.Length == 0)
            {
                _parts = new uint[0];
                return;
            }
            string[] items = s.Split('.');
            _parts = new uint[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                _parts[i] = uint.Parse(items[i]);
            }
        }

        public Oid(uint[] parts)
        {
            Type = Ber.ObjectId;
            _parts = (uint[])parts.Clone();
        }

        /// <summary>Number of sub-identifiers</summary>
        public int Length
        {
            get { return _parts.Length; }
        }

        /// <summary>Sub-identifier at the index</summary>
        public uint this[int index]
        {
            get { return _parts[index]; }
        }

        /// <summary>Copy of this Oid</summary>
        public object Clone()
        {
            return new Oid(_parts);
        }

        /// <summary>
        /// True when leaf lies in the subtree under this Oid (and is not this Oid itself).
        /// </summary>
        public bool IsRootOf(Oid leaf)
        {
            if (leaf == null || leaf._parts.Length <= _parts.Length)
            {
                return false;
            }
            for (int i = 0; i < _parts.Length; i++)
            {
                if (_parts[i] != leaf._parts[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Lexicographic order of Oids, as GETNEXT walks them</summary>
        public int CompareTo(Oid other)
        {
            int n = Math.Min(_parts.Length, other._parts.Length);
            for (int i = 0; i < n; i++)
            {
                if (_parts[i] != other._parts[i])
                {
                    return _parts[i] < other._parts[i] ? -1 : 1;
                }
            }
            return _parts.Length.CompareTo(other._parts.Length);
        }

        public override bool Equals(object obj)
        {
            Oid o = obj as Oid;
            return o != null && CompareTo(o) == 0;
        }

        public override int GetHashCode()
        {
            int h = 17;
            foreach (uint p in _parts)
            {
                h = h * 31 + (int)p;
            }
            return h;
        }

        public override string ToString()
        {
            return string.Join(".", Array.ConvertAll(_parts, p => p.ToString()));
        }

        internal override byte[] EncodeContent()
        {
            MemoryStream ms = new MemoryStream();
            if (_parts.Length < 2)
            {
                throw new SnmpException("Oid needs at least two sub-identifiers.");
            }
            WriteBase128(ms, _parts[0] * 40 + _parts[1]);
            for (int i = 2; i < _parts.Length; i++)
            {
                WriteBase128(ms, _parts[i]);
            }
            return ms.ToArray();
        }

        private static void WriteBase128(MemoryStream ms, uint v)
        {
            byte[] tmp = new byte[5];
            int n = 0;
            do
            {
                tmp[n++] = (byte)(v & 0x7f);
                v >>= 7;
            } while (v != 0);
            for (int i = n - 1; i >= 0; i--)
            {
                ms.WriteByte((byte)(tmp[i] | (i > 0 ? 0x80 : 0)));
            }
        }

        internal static Oid FromBer(byte[] content)
        {
            List<uint> parts = new List<uint>();
            uint v = 0;
            bool first = true;
            foreach (byte b in content)
            {
                v = (v << 7) | (uint)(b & 0x7f);
                if ((b & 0x80) == 0)
                {
                    if (first)
                    {
                        uint x = v < 80 ? v / 40 : 2;
                        parts.Add(x);
                        parts.Add(v - x * 40);
                        first = false;
                    }
                    else
                    {
                        parts.Add(v);
                    }
                    v = 0;
                }
            }
            return new Oid(parts.ToArray());
        }
    }
}
