// Plain stand-in for a printer's SNMP agent (the devices PrinterInforHelper queries over UDP 161).
// It answers SNMP v1/v2c GET and GETNEXT from a table file of "OID = [TYPE:] value" lines and logs
// every request. Usage: mono SnmpAgent.exe <table file> [--address 127.0.0.1] [--port 161] [--community public]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SnmpSharpNet;

namespace SnmpAgent
{
    /// <summary>
    /// SNMP agent answering from a fixed table.
    /// </summary>
    public class Program
    {
        private static readonly SortedList<Oid, AsnType> Table = new SortedList<Oid, AsnType>();

        public static int Main(string[] args)
        {
            string file = null;
            string address = "127.0.0.1";
            int port = 161;
            string community = "public";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--address" && i + 1 < args.Length) address = args[++i];
                else if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--community" && i + 1 < args.Length) community = args[++i];
                else file = args[i];
            }
            if (file == null)
            {
                Console.Error.WriteLine("usage: SnmpAgent.exe <table file> [--address 127.0.0.1] [--port 161] [--community public]");
                return 2;
            }
            Load(file);
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Parse(address), port));
            Console.WriteLine("SNMP agent stand-in on {0}:{1}, {2} objects from {3}", address, port, Table.Count, file);
            byte[] buf = new byte[65535];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int n;
                try
                {
                    n = socket.ReceiveFrom(buf, ref from);
                }
                catch (SocketException)
                {
                    continue;
                }
                try
                {
                    SnmpPacket req = SnmpPacket.Decode(buf, n);
                    if (req.Community.ToString() != community)
                    {
                        Console.WriteLine("{0} bad community '{1}', dropped", from, req.Community);
                        continue;
                    }
                    SnmpPacket resp = Answer(req);
                    if (resp == null)
                    {
                        continue;
                    }
                    Console.WriteLine("{0} {1} {2} -> status {3} {4}", from, req.Version, req.Pdu.Type,
                        resp.Pdu.ErrorStatus, string.Join(", ", ListVbs(resp.Pdu)));
                    Console.Out.Flush();
                    socket.SendTo(resp.Encode(), from);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0} bad packet: {1}", from, ex.Message);
                }
            }
        }

        private static IEnumerable<string> ListVbs(Pdu pdu)
        {
            foreach (Vb vb in pdu.VbList)
            {
                yield return vb.Oid + "=" + vb.Value;
            }
        }

        /// <summary>
        /// The response to a GET or GETNEXT: v1 reports a missing object as noSuchName (2) with its
        /// index; v2c puts noSuchInstance / endOfMibView in the binding.
        /// </summary>
        private static SnmpPacket Answer(SnmpPacket req)
        {
            // Only GET and GETNEXT are answered here. SET, GETBULK and any other PDU get no reply
            // at all, while a real agent replies to SET and, under v2c, to GETBULK.
            if (req.Pdu.Type != PduType.Get && req.Pdu.Type != PduType.GetNext)
            {
                return null;
            }
            bool v1 = req.Version == SnmpVersion.Ver1;
            SnmpPacket resp = v1 ? (SnmpPacket)new SnmpV1Packet() : new SnmpV2Packet();
            resp.Community = req.Community;
            resp.Pdu = new Pdu(PduType.Response);
            resp.Pdu.RequestId = req.Pdu.RequestId;
            for (int i = 0; i < req.Pdu.VbList.Count; i++)
            {
                Oid asked = req.Pdu.VbList[i].Oid;
                Oid found = null;
                if (req.Pdu.Type == PduType.Get)
                {
                    if (Table.ContainsKey(asked)) found = asked;
                }
                else
                {
                    foreach (Oid o in Table.Keys)
                    {
                        if (o.CompareTo(asked) > 0)
                        {
                            found = o;
                            break;
                        }
                    }
                }
                if (found != null)
                {
                    resp.Pdu.VbList.Add(new Vb(found, Table[found]));
                }
                else if (v1)
                {
                    resp.Pdu.ErrorStatus = 2;
                    resp.Pdu.ErrorIndex = i + 1;
                    resp.Pdu.VbList.Clear();
                    foreach (Vb vb in req.Pdu.VbList)
                    {
                        resp.Pdu.VbList.Add(vb);
                    }
                    return resp;
                }
                else
                {
                    // A GET miss always gets noSuchInstance (0x81) here. A real agent sends
                    // noSuchObject (0x80) when no object of that kind exists, and noSuchInstance
                    // only when the object lacks that instance.
                    resp.Pdu.VbList.Add(new Vb(asked, new V2Error(req.Pdu.Type == PduType.Get ? (byte)0x81 : (byte)0x82)));
                }
            }
            return resp;
        }

        private static byte[] HexBytes(string hex)
        {
            string[] parts = hex.Split(new[] { ' ', ':', '-' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] b = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                b[i] = Convert.ToByte(parts[i], 16);
            }
            return b;
        }

        /// <summary>
        /// Read "OID = [TYPE:] value" lines (TYPE: INTEGER, STRING, Hex-STRING (bytes as hex pairs), OID,
        /// Counter32, Gauge32, Timeticks (hundredths of a second), IpAddress; without a type a number is
        /// an INTEGER, anything else a STRING). '#' starts a comment.
        /// </summary>
        private static void Load(string file)
        {
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq < 0)
                {
                    continue;
                }
                Oid oid = new Oid(line.Substring(0, eq).Trim());
                string val = line.Substring(eq + 1).Trim();
                string type = null;
                int colon = val.IndexOf(':');
                if (colon > 0 && val.Substring(0, colon).Trim().IndexOf(' ') < 0)
                {
                    string t = val.Substring(0, colon).Trim().ToUpperInvariant();
                    if (t == "INTEGER" || t == "STRING" || t == "HEX-STRING" || t == "OID" || t == "COUNTER32" ||
                        t == "GAUGE32" || t == "TIMETICKS" || t == "IPADDRESS")
                    {
                        type = t;
                        val = val.Substring(colon + 1).Trim();
                    }
                }
                int num;
                if (type == null)
                {
                    type = int.TryParse(val, out num) ? "INTEGER" : "STRING";
                }
                if (type == "STRING" && val.Length >= 2 && val[0] == '"' && val[val.Length - 1] == '"')
                {
                    val = val.Substring(1, val.Length - 2);
                }
                AsnType value;
                switch (type)
                {
                    case "INTEGER": value = new Integer32(int.Parse(val)); break;
                    case "OID": value = new Oid(val); break;
                    case "COUNTER32": value = new UInteger32(0x41, uint.Parse(val)); break;
                    case "GAUGE32": value = new UInteger32(0x42, uint.Parse(val)); break;
                    case "TIMETICKS": value = new TimeTicks(uint.Parse(val.Trim('(', ')').Split(')')[0])); break;
                    case "HEX-STRING": value = new OctetString(HexBytes(val)); break;
                    case "IPADDRESS": value = new SnmpSharpNet.IpAddress(val); break;
                    default: value = new OctetString(val); break;
                }
                Table[oid] = value;
            }
        }
    }
}
