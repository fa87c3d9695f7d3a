// Stand-in for the SnmpSharpNet library's PDU classes (Pdu, PduType, Vb, VbCollection, SnmpPacket,
// SnmpV1Packet, SnmpV2Packet, AgentParameters): the members 005 PrinterInforHelper uses, with their
// BER encoding.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SnmpSharpNet
{
    /// <summary>
    /// PDU types (BER tags).
    /// </summary>
    public enum PduType : byte
    {
        Get = 0xA0,
        GetNext = 0xA1,
        Response = 0xA2,
        Set = 0xA3
    }

    /// <summary>
    /// A variable binding: an Oid and its value.
    /// </summary>
    public class Vb
    {
        public Vb(Oid oid, AsnType value)
        {
            Oid = oid;
            Value = value;
        }

        /// <summary>The object identifier</summary>
        public Oid Oid { get; set; }

        /// <summary>The value (Null in a request)</summary>
        public AsnType Value { get; set; }
    }

    /// <summary>
    /// The variable bindings of a PDU.
    /// </summary>
    public class VbCollection : IEnumerable<Vb>
    {
        private readonly List<Vb> _list = new List<Vb>();

        /// <summary>Add an Oid given in dotted form, with a Null value</summary>
        public void Add(string oid)
        {
            _list.Add(new Vb(new Oid(oid), new Null()));
        }

        /// <summary>Add an Oid with a Null value</summary>
        public void Add(Oid oid)
        {
            _list.Add(new Vb((Oid)oid.Clone(), new Null()));
        }

        /// <summary>Add a binding</summary>
        public void Add(Vb vb)
        {
            _list.Add(vb);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public Vb this[int index]
        {
            get { return _list[index]; }
        }

        public IEnumerator<Vb> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }

    /// <summary>
    /// An SNMP v1/v2c PDU: type, request id, error status and index, variable bindings.
    /// </summary>
    public class Pdu
    {
        public Pdu(PduType type)
        {
            Type = type;
            VbList = new VbCollection();
        }

        public PduType Type { get; set; }

        /// <summary>Request id; 0 means "not set yet" (UdpTarget then picks one)</summary>
        public int RequestId { get; set; }

        public int ErrorStatus { get; set; }

        public int ErrorIndex { get; set; }

        public VbCollection VbList { get; private set; }

        internal void Encode(MemoryStream ms)
        {
            MemoryStream body = new MemoryStream();
            Ber.WriteTlv(body, Ber.Integer, Ber.EncodeInt(RequestId));
            Ber.WriteTlv(body, Ber.Integer, Ber.EncodeInt(ErrorStatus));
            Ber.WriteTlv(body, Ber.Integer, Ber.EncodeInt(ErrorIndex));
            MemoryStream list = new MemoryStream();
            foreach (Vb vb in VbList)
            {
                MemoryStream one = new MemoryStream();
                vb.Oid.Encode(one);
                (vb.Value ?? new Null()).Encode(one);
                Ber.WriteTlv(list, Ber.Sequence, one.ToArray());
            }
            Ber.WriteTlv(body, Ber.Sequence, list.ToArray());
            Ber.WriteTlv(ms, (byte)Type, body.ToArray());
        }

        internal static Pdu Decode(byte tag, byte[] c)
        {
            Pdu pdu = new Pdu((PduType)tag);
            int pos = 0;
            pdu.RequestId = Ber.DecodeInt(Ber.Expect(c, ref pos, c.Length, Ber.Integer));
            pdu.ErrorStatus = Ber.DecodeInt(Ber.Expect(c, ref pos, c.Length, Ber.Integer));
            pdu.ErrorIndex = Ber.DecodeInt(Ber.Expect(c, ref pos, c.Length, Ber.Integer));
            byte[] list = Ber.Expect(c, ref pos, c.Length, Ber.Sequence);
            int lp = 0;
            while (lp < list.Length)
            {
                byte[] one = Ber.Expect(list, ref lp, list.Length, Ber.Sequence);
                int op = 0;
                Oid oid = Oid.FromBer(Ber.Expect(one, ref op, one.Length, Ber.ObjectId));
                byte vt;
                byte[] vc = Ber.ReadTlv(one, ref op, one.Length, out vt);
                pdu.VbList.Add(new Vb(oid, AsnType.Decode(vt, vc)));
            }
            return pdu;
        }
    }

    /// <summary>
    /// Community and version used for requests to an agent.
    /// </summary>
    public class AgentParameters
    {
        public AgentParameters(OctetString community)
        {
            Community = community;
            Version = SnmpVersion.Ver1;
        }

        public OctetString Community { get; set; }

        public SnmpVersion Version { get; set; }
    }

    /// <summary>
    /// A community-based SNMP message: version, community, PDU.
    /// </summary>
    public abstract class SnmpPacket
    {
        protected SnmpPacket(SnmpVersion version)
        {
            Version = version;
        }

        public SnmpVersion Version { get; private set; }

        public OctetString Community { get; set; }

        public Pdu Pdu { get; set; }

        /// <summary>The message as sent on the wire</summary>
        public byte[] Encode()
        {
            MemoryStream body = new MemoryStream();
            Ber.WriteTlv(body, Ber.Integer, Ber.EncodeInt((int)Version));
            Community.Encode(body);
            Pdu.Encode(body);
            MemoryStream ms = new MemoryStream();
            Ber.WriteTlv(ms, Ber.Sequence, body.ToArray());
            return ms.ToArray();
        }

        /// <summary>Parse a v1 or v2c message</summary>
        public static SnmpPacket Decode(byte[] buf, int length)
        {
            int pos = 0;
            byte[] msg = Ber.Expect(buf, ref pos, length, Ber.Sequence);
            int mp = 0;
            int ver = Ber.DecodeInt(Ber.Expect(msg, ref mp, msg.Length, Ber.Integer));
            SnmpPacket packet;
            if (ver == (int)SnmpVersion.Ver1)
            {
                packet = new SnmpV1Packet();
            }
            else if (ver == (int)SnmpVersion.Ver2)
            {
                packet = new SnmpV2Packet();
            }
            else
            {
                throw new SnmpException("Unsupported SNMP version " + ver + ".");
            }
            packet.Community = new OctetString(Ber.Expect(msg, ref mp, msg.Length, Ber.OctetStr));
            byte tag;
            byte[] pdu = Ber.ReadTlv(msg, ref mp, msg.Length, out tag);
            packet.Pdu = Pdu.Decode(tag, pdu);
            return packet;
        }
    }

    /// <summary>SNMP version 1 message</summary>
    public class SnmpV1Packet : SnmpPacket
    {
        public SnmpV1Packet() : base(SnmpVersion.Ver1)
        {
        }
    }

    /// <summary>SNMP version 2c message</summary>
    public class SnmpV2Packet : SnmpPacket
    {
        public SnmpV2Packet() : base(SnmpVersion.Ver2)
        {
        }
    }
}
