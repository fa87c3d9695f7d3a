namespace PrintControl.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IP Helper
    /// </summary>
    public static class IpHelperWrapper
    {
        /// <summary>
        /// Extended TCP Table
        /// </summary>
        /// <param name="sorted">sorted</param>
        /// <returns>return TCP Table</returns>
        public static TcpTable GetExtendedTcpTable(bool sorted)
        {
            List<TcpRow> tcpRows = new List<TcpRow>();

            IntPtr tcpTable = IntPtr.Zero;
            int tcpTableLength = 0;

            // First call with a null buffer and length 0 only asks for the size. A nonzero result,
            // normally insufficient buffer, means tcpTableLength now holds the bytes needed. A
            // zero result means nothing was sized, and the table comes back empty.
            if (IpHelper.GetExtendedTcpTable(tcpTable, ref tcpTableLength, sorted, IpHelper.AfInet, IpHelper.TcpTableType.OwnerPidAll, 0) != 0)
            {
                try
                {
                    // If allocation throws, tcpTable is still zero and the finally block skips the
                    // free.
                    tcpTable = Marshal.AllocHGlobal(tcpTableLength);

                    // The table can grow between the two calls. If the second call fails, no rows
                    // are read and an empty table is returned, not an exception.
                    if (IpHelper.GetExtendedTcpTable(tcpTable, ref tcpTableLength, sorted, IpHelper.AfInet, IpHelper.TcpTableType.OwnerPidAll, 0) == 0)
                    {
                        IpHelper.TcpTable table = (IpHelper.TcpTable)Marshal.PtrToStructure(tcpTable, typeof(IpHelper.TcpTable));

                        // Rows start right after the 4-byte uint count, so the first row is at
                        // buffer + 4.
                        IntPtr rowPtr = (IntPtr)((long)tcpTable + Marshal.SizeOf(table.length));

                        // Each row is read at a fixed stride equal to the managed TcpRow size: 24
                        // bytes, from six 4-byte fields with the port bytes counted as one field
                        // each. The struct layout must stay in step with the native row.
                        for (int index = 0; index < table.length; index++)
                        {
                            tcpRows.Add(new TcpRow((IpHelper.TcpRow)Marshal.PtrToStructure(rowPtr, typeof(IpHelper.TcpRow))));
                            rowPtr = (IntPtr)((long)rowPtr + Marshal.SizeOf(typeof(IpHelper.TcpRow)));
                        }
                    }
                }
                finally
                {
                    // The buffer is unmanaged memory, so it must be freed here on every path. The
                    // rows were already copied into managed objects.
                    if (tcpTable != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(tcpTable);
                    }
                }
            }

            return new TcpTable(tcpRows);
        }

        /// <summary>
        /// Extended UDP Table
        /// </summary>
        /// <param name="sorted">sorted</param>
        /// <returns>return UdpTable</returns>
        public static UdpTable GetExtendedUdpTable(bool sorted)
        {
            List<UdpRow> udpRows = new List<UdpRow>();

            IntPtr udpTable = IntPtr.Zero;
            int udpTableLength = 0;

            // Same two-call pattern as the TCP table: size query first, then the real read. Only
            // IPv4 (AfInet) sockets are listed.
            if (IpHelper.GetExtendedUdpTable(udpTable, ref udpTableLength, sorted, IpHelper.AfInet, IpHelper.UdpTableType.OwnerPid, 0) != 0)
            {
                try
                {
                    udpTable = Marshal.AllocHGlobal(udpTableLength);

                    if (IpHelper.GetExtendedUdpTable(udpTable, ref udpTableLength, sorted, IpHelper.AfInet, IpHelper.UdpTableType.OwnerPid, 0) == 0)
                    {
                        IpHelper.UdpTable table = (IpHelper.UdpTable)Marshal.PtrToStructure(udpTable, typeof(IpHelper.UdpTable));

                        // Skips the 4-byte row count that precedes the first UDP row.
                        IntPtr rowPtr = (IntPtr)((long)udpTable + Marshal.SizeOf(table.length));

                        // Each UDP row is 12 bytes: address, 4 port bytes and process id.
                        for (int index = 0; index < table.length; index++)
                        {
                            udpRows.Add(new UdpRow((IpHelper.UdpRow)Marshal.PtrToStructure(rowPtr, typeof(IpHelper.UdpRow))));
                            rowPtr = (IntPtr)((long)rowPtr + Marshal.SizeOf(typeof(IpHelper.UdpRow)));
                        }
                    }
                }
                finally
                {
                    // Frees the unmanaged buffer on every path, including when the second call
                    // fails.
                    if (udpTable != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(udpTable);
                    }
                }
            }

            return new UdpTable(udpRows);
        }

        /// <summary>
        /// UDP Table
        /// </summary>
        public class UdpTable : IEnumerable<UdpRow>
        {
            /// <summary>
            /// Holds the list passed in by reference. Rows and both enumerators expose that same
            /// collection.
            /// </summary>
            private readonly IEnumerable<UdpRow> udpRows;

            /// <summary>
            /// Initializes a new instance of the UdpTable class
            /// </summary>
            /// <param name="udpRows">Udp Rows</param>
            public UdpTable(IEnumerable<UdpRow> udpRows)
            {
                this.udpRows = udpRows;
            }

            public IEnumerable<UdpRow> Rows
            {
                get { return this.udpRows; }
            }

            /// <summary>
            /// Returns an enumerator to enumerate all rows in IPGlobalProperties.GetUdpListeners().
            /// </summary>
            /// <returns>Returns an enumerator to enumerate all rows.</returns>
            public IEnumerator<UdpRow> GetEnumerator()
            {
                return this.udpRows.GetEnumerator();
            }

            /// <summary>
            /// Returns an enumerator to enumerate all rows in IPGlobalProperties.GetUdpListeners().
            /// </summary>
            /// <returns>Returns an enumerator to enumerate all rows.</returns>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.udpRows.GetEnumerator();
            }
        }

        /// <summary>
        /// UDP Row
        /// </summary>
        public class UdpRow
        {
            private readonly IPEndPoint localEndPoint;
            private readonly int processId;

            /// <summary>
            /// Initializes a new instance of the UdpRow class
            /// </summary>
            /// <param name="udpRow">the udpRow</param>
            public UdpRow(IpHelper.UdpRow udpRow)
            {
                this.processId = udpRow.owningPid;

                // The port sits in network byte order in the first two bytes. Byte 1 is the high
                // byte and byte 2 the low byte, so 8100 (0x1FA4) arrives as 0x1F, 0xA4 and gives
                // 0x1F00 + 0xA4 = 8100. Bytes 3 and 4 are normally zero.
                int port = (udpRow.localPort1 << 8) + udpRow.localPort2 + (udpRow.localPort3 << (3 * 8)) + (udpRow.localPort4 << (2 * 8));

                // The address stays in network byte order, which is what the IPEndPoint(long, int)
                // constructor expects.
                long address = udpRow.localAddr;

                this.localEndPoint = new IPEndPoint(address, port);
            }

            /// <summary>
            /// Local end poin
            /// </summary>
            public IPEndPoint LocalEndPoint
            {
                get { return this.localEndPoint; }
            }

            /// <summary>
            /// Returns the id of the process that is associated with the UDP listener.
            /// </summary>
            public int ProcessId
            {
                get { return this.processId; }
            }
        }

        /// <summary>
        /// TCP Table
        /// </summary>
        public class TcpTable : IEnumerable<TcpRow>
        {
            /// <summary>
            /// Holds the list passed in by reference; it is not copied.
            /// </summary>
            private readonly IEnumerable<TcpRow> tcpRows;

            /// <summary>
            /// Initializes a new instance of the TcpTable class
            /// </summary>
            /// <param name="tcpRows">the rows</param>
            public TcpTable(IEnumerable<TcpRow> tcpRows)
            {
                this.tcpRows = tcpRows;
            }

            public IEnumerable<TcpRow> Rows
            {
                get { return this.tcpRows; }
            }

            /// <summary>
            /// Returns an enumerator to enumerate all rows in IPGlobalProperties.GetActiveTcpConnections().
            /// </summary>
            /// <returns>Returns an enumerator to enumerate all rows.</returns>
            public IEnumerator<TcpRow> GetEnumerator()
            {
                return this.tcpRows.GetEnumerator();
            }

            /// <summary>
            /// Returns an enumerator to enumerate all rows in IPGlobalProperties.GetActiveTcpConnections().
            /// </summary>
            /// <returns>Returns an enumerator to enumerate all rows.</returns>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.tcpRows.GetEnumerator();
            }
        }

        /// <summary>
        /// TCP Row
        /// </summary>
        public class TcpRow
        {
            private readonly IPEndPoint localEndPoint;
            private readonly int processId;
            private readonly IPEndPoint remoteEndPoint;
            private readonly TcpState state;

            /// <summary>
            /// Initializes a new instance of the TcpRow class
            /// </summary>
            /// <param name="tcpRow">the tcpRow</param>
            public TcpRow(IpHelper.TcpRow tcpRow)
            {
                // The native state value is cast straight to TcpState, so both must use the same
                // numbering.
                this.state = tcpRow.state;
                this.processId = tcpRow.owningPid;

                // Same byte assembly as the UDP port. High byte first, then low byte, with the
                // upper two bytes normally zero.
                int localPort = (tcpRow.localPort1 << 8) + tcpRow.localPort2 + (tcpRow.localPort3 << (3 * 8)) + (tcpRow.localPort4 << (2 * 8));

                long localAddress = tcpRow.localAddr;

                this.localEndPoint = new IPEndPoint(localAddress, localPort);

                int remotePort = (tcpRow.remotePort1 << 8) + tcpRow.remotePort2 + (tcpRow.remotePort3 << (3 * 8)) + (tcpRow.remotePort4 << (2 * 8));

                long remoteAddress = tcpRow.remoteAddr;

                this.remoteEndPoint = new IPEndPoint(remoteAddress, remotePort);
            }

            /// <summary>
            /// Local end point property
            /// </summary>
            public IPEndPoint LocalEndPoint
            {
                get { return this.localEndPoint; }
            }

            /// <summary>
            /// Returns the id of the process that is associated with the TCP listener.
            /// </summary>
            public int ProcessId
            {
                get { return this.processId; }
            }

            /// <summary>
            /// Remote end point property
            /// </summary>
            public IPEndPoint RemoteEndPoint
            {
                get { return this.remoteEndPoint; }
            }

            /// <summary>
            /// state property
            /// </summary>
            public TcpState State
            {
                get { return this.state; }
            }
        }

        /// <summary>
        /// 调用win32函数
        /// </summary>
        public static class IpHelper
        {
            /// <summary>
            /// IP v4 地址簇
            /// </summary>
            public const int AfInet = 2;

            /// <summary>
            /// IP v6 地址簇
            /// </summary>
            public const int AfInet6 = 23;

            /// <summary>
            /// Win32 DLL名
            /// </summary>
            public const string DllName = "iphlpapi.dll";

            /// <summary>
            /// Get Extended TCP Table
            /// </summary>
            /// <param name="tcpTable">tcp table</param>
            /// <param name="tcpTableLength">tcp table length</param>
            /// <param name="sort">sort</param>
            /// <param name="ipVersion">ip version</param>
            /// <param name="tcpTableType">tcp table type</param>
            /// <param name="reserved">reservered</param>
            /// <returns>return value</returns>
            [DllImport(DllName, SetLastError = true)]
            public static extern uint GetExtendedTcpTable(IntPtr tcpTable, ref int tcpTableLength, bool sort, int ipVersion, TcpTableType tcpTableType, int reserved);

            /// <summary>
            /// Get Extended UDP Table
            /// </summary>
            /// <param name="udpTable">Udp Table</param>
            /// <param name="udpTableLength">Udp Table length</param>
            /// <param name="sort">sort</param>
            /// <param name="ipVersion">ip version</param>
            /// <param name="udpTableType">udp table type</param>
            /// <param name="reserved">reservered</param>
            /// <returns>return value</returns>
            [DllImport(DllName, SetLastError = true)]
            public static extern uint GetExtendedUdpTable(IntPtr udpTable, ref int udpTableLength, bool sort, int ipVersion, UdpTableType udpTableType, int reserved);

            /// <summary>
            /// address type
            /// </summary>
            public enum AfType : int
            {
                /// <summary>
                /// IP v4 地址簇
                /// </summary>
                AfInet = 2,

                /// <summary>
                /// IP v6 地址簇
                /// </summary>
                AfInet6 = 23
            }

            /// <summary>
            /// Tcp Row
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct TcpRow
            {
                /// <summary>
                /// state
                /// </summary>
                public TcpState state;

                /// <summary>
                /// local address
                /// </summary>
                public uint localAddr;

                /// <summary>
                /// local port 1
                /// </summary>
                public byte localPort1;

                /// <summary>
                /// local port 2
                /// </summary>
                public byte localPort2;

                /// <summary>
                /// local port 3
                /// </summary>
                public byte localPort3;

                /// <summary>
                /// local port 4
                /// </summary>
                public byte localPort4;

                /// <summary>
                /// remote address
                /// </summary>
                public uint remoteAddr;

                /// <summary>
                /// remote port 1
                /// </summary>
                public byte remotePort1;

                /// <summary>
                /// remote port 2
                /// </summary>
                public byte remotePort2;

                /// <summary>
                /// remote port 3
                /// </summary>
                public byte remotePort3;

                /// <summary>
                /// remote port 4
                /// </summary>
                public byte remotePort4;

                /// <summary>
                /// the owning process ID
                /// </summary>
                public int owningPid;
            }

            /// <summary>
            /// the table
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct TcpTable
            {
                /// <summary>
                /// table length
                /// </summary>
                public uint length;

                /// <summary>
                /// table row
                /// </summary>
                public TcpRow row;
            }

            /// <summary>
            /// Tcp table type
            /// </summary>
            public enum TcpTableType : int
            {
                BasicListener,

                BasicConnections,

                BasicAll,

                OwnerPidListener,

                /// <summary>
                /// owner pid connections
                /// </summary>
                OwnerPidConnections,

                /// <summary>
                /// Members are numbered from 0 in native table-class order, so OwnerPidAll is 5.
                /// Reordering or inserting members changes what the native call returns.
                /// </summary>
                OwnerPidAll,

                OwnerModuleListener,

                OwnerModuleConnections,

                OwnerModuleAll
            }

            /// <summary>
            /// Udp Row
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct UdpRow
            {
                /// <summary>
                /// local address
                /// </summary>
                public uint localAddr;

                /// <summary>
                /// local port 1
                /// </summary>
                public byte localPort1;

                /// <summary>
                /// local port 2
                /// </summary>
                public byte localPort2;

                /// <summary>
                /// local port 3
                /// </summary>
                public byte localPort3;

                /// <summary>
                /// local port 4
                /// </summary>
                public byte localPort4;

                /// <summary>
                /// owning pid
                /// </summary>
                public int owningPid;
            }

            /// <summary>
            /// Udp Table
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct UdpTable
            {
                /// <summary>
                /// table length
                /// </summary>
                public uint length;

                /// <summary>
                /// table row
                /// </summary>
                public UdpRow row;
            }

            /// <summary>
            /// UDP table type
            /// </summary>
            public enum UdpTableType : int
            {
                /// <summary>
                /// basic
                /// </summary>
                Basic,

                /// <summary>
                /// owner pid
                /// </summary>
                OwnerPid,

                /// <summary>
                /// owner module
                /// </summary>
                OwnerModule
            }
        }
    }
}
