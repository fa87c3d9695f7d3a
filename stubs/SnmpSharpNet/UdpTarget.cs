// Stand-in for the SnmpSharpNet library's UdpTarget and SimpleSnmp: an SNMP v1/v2c client over UDP
// with the members 005 PrinterInforHelper calls.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace SnmpSharpNet
{
    /// <summary>
    /// An SNMP agent reached over UDP: sends a request and waits for the matching response.
    /// </summary>
    public class UdpTarget : IDisposable
    {
        private static readonly Random Rnd = new Random();
        private readonly IPEndPoint _agent;
        private Socket _socket;

        /// <param name="peer">agent address</param>
        /// <param name="port">agent UDP port</param>
        /// <param name="timeout">milliseconds to wait for each reply</param>
        /// <param name="retry">extra sends after the first one times out</param>
        public UdpTarget(IPAddress peer, int port, int timeout, int retry)
        {
            if (peer == null)
            {
                throw new ArgumentNullException("peer");
            }
            _agent = new IPEndPoint(peer, port);
            Timeout = timeout;
            Retry = retry;
            _socket = new Socket(peer.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            _socket.Bind(new IPEndPoint(peer.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0));
        }

        public UdpTarget(IPAddress peer) : this(peer, 161, 2000, 1)
        {
        }

        public int Timeout { get; set; }

        public int Retry { get; set; }

        /// <summary>
        /// Send the PDU with the parameters' community and version and return the agent's reply.
        /// A PDU without a request id gets a random one. Throws SnmpException when no reply
        /// arrives after all retries.
        /// </summary>
        public SnmpPacket Request(Pdu pdu, AgentParameters param)
        {
            if (_socket == null)
            {
                throw new ObjectDisposedException("UdpTarget");
            }
            SnmpPacket packet;
            if (param.Version == SnmpVersion.Ver1)
            {
                packet = new SnmpV1Packet();
            }
            else if (param.Version == SnmpVersion.Ver2)
            {
                packet = new SnmpV2Packet();
            }
            else
            {
                throw new SnmpException("SNMP version 3 is not supported.");
            }
            if (pdu.RequestId == 0)
            {
                lock (Rnd)
                {
                    pdu.RequestId = Rnd.Next(1, int.MaxValue);
                }
            }
            packet.Community = param.Community;
            packet.Pdu = pdu;
            byte[] data = packet.Encode();
            byte[] buf = new byte[65535];
            for (int attempt = 0; attempt <= Retry; attempt++)
            {
                _socket.SendTo(data, _agent);
                DateTime until = DateTime.UtcNow.AddMilliseconds(Timeout);
                while (true)
                {
                    int left = (int)(until - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0 || !_socket.Poll(left * 1000, SelectMode.SelectRead))
                    {
                        break;
                    }
                    EndPoint from = new IPEndPoint(_agent.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
                    int n;
                    try
                    {
                        n = _socket.ReceiveFrom(buf, ref from);
                    }
                    catch (SocketException)
                    {
                        // e.g. ICMP port unreachable reported on the socket: count it as no reply
                        continue;
                    }
                    SnmpPacket reply;
                    try
                    {
                        reply = SnmpPacket.Decode(buf, n);
                    }
                    catch (SnmpException)
                    {
                        continue;
                    }
                    if (reply.Pdu.Type == PduType.Response && reply.Pdu.RequestId == pdu.RequestId &&
                        reply.Version == param.Version)
                    {
                        return reply;
                    }
                }
            }
            throw new SnmpException("Request has reached maximum retries.");
        }

        /// <summary>Release the socket</summary>
        public void Close()
        {
            if (_socket != null)
            {
                _socket.Close();
                _socket = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// One-call SNMP GET against a host with a community.
    /// </summary>
    public class SimpleSnmp
    {
        private readonly IpAddress _peer;

        public SimpleSnmp(string peerName, string community)
        {
            _peer = new IpAddress(peerName);
            Community = community;
            PeerPort = 161;
            Timeout = 2000;
            Retry = 1;
        }

        public string Community { get; set; }

        public int PeerPort { get; set; }

        public int Timeout { get; set; }

        public int Retry { get; set; }

        /// <summary>True when the host resolved and a community is set</summary>
        public bool Valid
        {
            get { return _peer.Valid && !string.IsNullOrEmpty(Community); }
        }

        /// <summary>
        /// GET of the Oids with the given version. Returns the reply's bindings, or null when the
        /// object is not valid, no reply came, or the agent answered with an error.
        /// </summary>
        public Dictionary<Oid, AsnType> Get(SnmpVersion version, string[] oidList)
        {
            if (!Valid || oidList == null || oidList.Length == 0)
            {
                return null;
            }
            UdpTarget target = null;
            try
            {
                target = new UdpTarget((IPAddress)_peer, PeerPort, Timeout, Retry);
                Pdu pdu = new Pdu(PduType.Get);
                foreach (string oid in oidList)
                {
                    pdu.VbList.Add(oid);
                }
                AgentParameters param = new AgentParameters(new OctetString(Community));
                param.Version = version;
                SnmpPacket reply = target.Request(pdu, param);
                if (reply.Pdu.ErrorStatus != 0)
                {
                    return null;
                }
                Dictionary<Oid, AsnType> result = new Dictionary<Oid, AsnType>();
                foreach (Vb vb in reply.Pdu.VbList)
                {
                    result[vb.Oid] = vb.Value;
                }
                return result;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (target != null)
                {
                    target.Close();
                }
            }
        }
    }
}
