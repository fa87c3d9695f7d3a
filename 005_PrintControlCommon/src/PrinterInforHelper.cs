using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnmpSharpNet;
using System.Net;
using System.Net.NetworkInformation;
using System.Collections;

namespace PrintControl.Common
{
    /// <summary>
    /// Get Printer's Information by SNMP protocal.
    /// </summary>
    public class PrinterInforHelper
    {
        #region Declare


        #region Field
        /// <summary>
        /// device status definition
        /// </summary>
        public enum EnumDeviceStatus
        {
            /// <summary>Device status is unkown</summary>
            DEVSTAT_UNKNOWN = 1,
            /// <summary>Device status running</summary>
            DEVSTAT_RUNNING = 2,
            /// <summary>Device status warning</summary>
            DEVSTAT_WARNING = 3,
            /// <summary>Device status testing</summary>
            DEVSTAT_TESTING = 4,
            /// <summary>Device status down</summary>
            DEVSTAT_DOWN = 5
        }
        public enum SnmpVer
        {
            /// <summary>
            /// The numbers match the SnmpVersion choices mapped in GetPrinterStatus(string,
            /// SnmpVer). Anything else falls back to v1.
            /// </summary>
            Ver1=1,
            Ver2=2,
            Ver3 =3
        }
        /// <summary>
        /// device SNMP community,const value
        /// </summary>
        public const string SnmpCommunity = "public";
        /// <summary>
        ///  printer Print Server model name.
        /// </summary>
        public string PrinterType;
        /// <summary>
        /// 状态名称的常量定义
        /// </summary>
        public Dictionary<int, string> codeContent = new Dictionary<int, string>()
            {
                {1,"other"},
                {2,"unknown"},
                {3,"coverOpen"},
                {4,"coverClosed"},
                {5,"interlockOpen"},
                {6,"interlockClosed"},
                {7,"configurationChange"},
                {8,"jam"},
                {501,"doorOpen"},
                {502,"doorClosed"},
                {503,"powerUp"},
                {504,"powerDown"},
                {801,"inputMediaTrayMissing"},
                {802,"inputMediaSizeChange"},
                {803,"inputMediaWeightChange"},
                {804,"inputMediaTypeChange"},
                {805,"inputMediaColorChange"},
                {806,"inputMediaFormPartsChange"},
                {807,"inputMediaSupplyLow"},
                {808,"inputMediaSupplyEmpty"},
                {901,"outputMediaTrayMissing"},
                {902,"outputMediaTrayAlmostFull"},
                {903,"outputMediaTrayFull"},
                {1001,"markerFuserUnderTemperature"},
                {1002,"markerFuserOverTemperature"},
                {1101,"markerTonerEmpty"},
                {1102,"markerInkEmpty"},
                {1103,"markerPrintRibbonEmpty"},
                {1104,"markerTonerAlmostEmpty"},
                {1105,"markerInkAlmostEmpty"},
                {1106,"markerPrintRibbonAlmostEmpty"},
                {1107,"markerWasteTonerReceptacleAlmostFull"},
                {1108,"markerWasteInkReceptacleAlmostFull"},
                {1109,"markerWasteTonerReceptacleFull"},
                {1110,"markerWasteInkReceptacleFull"},
                {1111,"markerOpcLifeAlmostOver"},
                {1112,"markerOpcLifeOver"},
                {1113,"markerDeveloperAlmostEmpty"},
                {1114,"markerDeveloperEmpty"},
                {1301,"mediaPathMediaTrayMissing"},
                {1302,"mediaPathMediaTrayAlmostFull"},
                {1303,"mediaPathMediaTrayFull"},
                {1501,"interpreterMemoryIncrease"},
                {1502,"interpreterMemoryDecrease"},
                {1503,"interpreterCartridgeAdded"},
                {1504,"interpreterCartridgeDeleted"},
                {1505,"interpreterResourceAdded"},
                {1506,"interpreterResourceDeleted"},
                {1507,"interpreterResourceUnavailable"},
            };
        #endregion

        #region method
        /// <summary>
        /// Convert value(1~5) to device status
        /// </summary>
        /// <param name="i">the value </param>
        /// <returns>The device status</returns>
        public EnumDeviceStatus GetDeviceStatusEnumValue(int i)
        {

            // Values outside 1 to 5 are treated as unknown rather than rejected.
            switch (i)
            {
                case 1:
                    return EnumDeviceStatus.DEVSTAT_UNKNOWN;
                case 2:
                    return EnumDeviceStatus.DEVSTAT_RUNNING;
                case 3:
                    return EnumDeviceStatus.DEVSTAT_WARNING;
                case 4:
                    return EnumDeviceStatus.DEVSTAT_TESTING;
                case 5:
                    return EnumDeviceStatus.DEVSTAT_DOWN;
                default:
                    return EnumDeviceStatus.DEVSTAT_UNKNOWN;
            }
        }
        /// <summary>
        /// get printer's status
        /// </summary>
        /// <param name="strPrinterIp"></param>
        /// <returns></returns>
        public Hashtable GetPrinterStatus(string strPrinterIp)
        {
            Hashtable ht = new Hashtable();
            // An empty or null address returns an empty table, with no DeviceStatus key.
            if (string.IsNullOrEmpty(strPrinterIp))
            {
                return ht;
            }
            bool ping = CheckNetworkStatus(strPrinterIp);
            if (!ping)
            {
                // "1" is the code that GetDeviceStatusEnumValue maps to DEVSTAT_UNKNOWN. The
                // versioned overload reports "-1" in the same case.
                ht["DeviceStatus"] = "1";
                ht.Add("Exception", "cannot ping ip successfully.");
                return ht;
            }
            try
            {

                //心跳检查uom
                OctetString community = new OctetString(SnmpCommunity);
                AgentParameters param = new AgentParameters(community);
                param.Version = SnmpVersion.Ver1;
                IpAddress agent = new IpAddress(strPrinterIp);
                // Agent on UDP port 161, 2000 ms timeout, and one retry. The same settings are
                // used by every request in this class.
                UdpTarget target = new UdpTarget((IPAddress)agent, 161, 2000, 1);
                Pdu pdu = new Pdu(PduType.Get);
                // hrDeviceStatus for device index 1 in the Host Resources MIB. Its values 1 to 5
                // are the ones GetDeviceStatusEnumValue converts.
                pdu.VbList.Add("1.3.6.1.2.1.25.3.2.1.5.1");

                SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);

                if (result != null)
                {
                    // Any nonzero error status skips both the status value and the alert walk.
                    if (result.Pdu.ErrorStatus != 0)
                    {
                        string err = string.Format("Error in SNMP reply. Error {0} index {1}", result.Pdu.ErrorStatus, result.Pdu.ErrorIndex);
                        ht.Add("SnmpError", err);
                    }
                    else
                    {
                        for (int i = 0; i < pdu.VbList.Count; i++)
                        {
                            // Hashtable.Add throws on a duplicate key, so this stays valid only
                            // while the request carries exactly one varbind. That single value
                            // becomes "DeviceStatus".
                            ht.Add("DeviceStatus", result.Pdu.VbList[i].Value.ToString());
                        }
                        pdu.VbList.Clear();
                        Dictionary<string, string> lstTmp;
                        if (PrinterType == Constant.PrinterModelToshibaEb2 ||
                            PrinterType == Constant.PrinterModelToshibaEb3)
                        {
                            // Some printer models report their alert codes under this vendor
                            // subtree instead of the standard Printer MIB table.
                            lstTmp = getWalkValue(strPrinterIp, "1.3.6.1.4.1.1129.2.3.50.1.3.15.2.1.8.1");
                            
                        }
                        else
                        {
                            // prtAlertCode column of the Printer MIB alert table. The values are
                            // the codes listed in codeContent.
                            lstTmp = getWalkValue(strPrinterIp, "1.3.6.1.2.1.43.18.1.1.8.1");
                        }

                        foreach (KeyValuePair<string, string> v in lstTmp)
                        {
                            // Alert entries are filtered by value, not key. An alert whose value
                            // already appears anywhere in the table is dropped, including one
                            // equal to the DeviceStatus string. For example, status "2" and alert
                            // value "2" keep only the status.
                            if (!ht.ContainsValue(v.Value))
                            {
                                ht.Add(v.Key, v.Value);
                            }
                        }
                    }
                }
                else
                {
                    ht.Add("SnmpError", "No response received from SNMP agent.");
                }
                target.Dispose();
            }
            catch (Exception ex)
            {
                // The message of any exception, including one from the alert walk, is stored under
                // "Exception", and entries added before it are kept.
                ht.Add("Exception", ex.Message);
            }

            return ht;
        }
        /// <summary>
        /// Ping the device to check that it is reachable
        /// </summary>
        /// <param name="ip">the device ip</param>
        /// <returns/>
        public bool CheckNetworkStatus(string ip)
        {
            bool boolCheckResult = false;
            try
            {
                Ping ping = new Ping();
                PingOptions pingOptions = new PingOptions();
                // DontFragment keeps the echo in one packet, so a path that cannot carry it
                // unfragmented reports failure.
                pingOptions.DontFragment = true;
                string data = "Test Data!";
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                // A 500 ms timeout keeps an unreachable printer from delaying the SNMP checks. Any
                // failure or exception counts as unreachable.
                int timeout = 500;
                PingReply reply = ping.Send(ip, timeout, buffer, pingOptions);
                if (reply.Status == IPStatus.Success)
                {
                    boolCheckResult = true;
                }
            }
            catch (Exception)
            {
                boolCheckResult = false;

            }
            return boolCheckResult;
        }
        /// <summary>
        /// Get device SNMP service informations.
        /// </summary>
        /// <param name="host">the device ip</param>
        /// <param name="irootOid">the root Oid value</param>
        /// <returns>the return value</returns>
        public Dictionary<string, string> getWalkValue(string host, string irootOid)
        {
            Dictionary<string, string> retList = new Dictionary<string, string>();

            // SNMP community name
            OctetString community = new OctetString(SnmpCommunity);

            // Define agent parameters class
            AgentParameters param = new AgentParameters(community);

            // Set SNMP version to 1
            param.Version = SnmpVersion.Ver1;

            // Construct the agent address object
            IpAddress agent = new IpAddress(host);

            // Construct target
            UdpTarget target = new UdpTarget((IPAddress)agent,161, 2000,1);
            // Define Oid that is the root of the MIB tree you wish to retrieve
            Oid rootOid = new Oid(irootOid);
            Oid lastOid = (Oid)rootOid.Clone();

            // Create Pdu for GET-NEXT
            Pdu pdu = new Pdu(PduType.GetNext);
            // Walk through specified MIB tree by sending one SNMP GET-NEXT request per loop.
            // If Oid value returned is not a child of rootOid subtree, then exit loop.

            while (lastOid != null)
            {
                // A zero request id is left unchanged. A nonzero id is incremented so each
                // GET-NEXT in the walk carries a new id.
                if (pdu.RequestId != 0)
                {
                    pdu.RequestId += 1;
                }
                pdu.VbList.Clear();
                // Each round asks for the successor of the last OID received, starting from the
                // root itself.
                pdu.VbList.Add(lastOid);


                SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);
                if (result != null)
                {

                    if (result.Pdu.ErrorStatus != 0)
                    {
                        // agent reported an error with the request
                        lastOid = null;
                        break;
                    }
                    else
                    {
                        // Walk through returned variable bindings
                        foreach (Vb v in result.Pdu.VbList)
                        {
                            // GET-NEXT returns the next OID in lexical order. The first OID
                            // outside the root subtree marks the end of the walk and ends the
                            // loop.
                            if (rootOid.IsRootOf(v.Oid) == true)
                            {

                                // Dictionary.Add throws if the agent returns the same OID twice.
                                retList.Add(v.Oid.ToString(), v.Value.ToString());
                                lastOid = v.Oid;

                            }
                            else
                            {
                                lastOid = null;
                            }
                        }
                    }
                }
            }

            target.Close();
            return retList;
        }
        /// <summary>
        /// Use SNMP get to query the device status description
        /// </summary>
        /// <param name="codeOid"></param>
        /// <param name="host"></param>
        /// <returns></returns>
        private Dictionary<string, string> getDescriptionCode(string codeOid, string host)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();

            // SNMP community name
            OctetString community = new OctetString(SnmpCommunity);

            // Define agent parameters class
            AgentParameters param = new AgentParameters(community);

            // Set SNMP version to 1
            param.Version = SnmpVersion.Ver1;

            // Construct the agent address object
            IpAddress agent = new IpAddress(host);

            // Construct target
            UdpTarget target = new UdpTarget((IPAddress)agent,161, 2000,1);
            // Pdu class used for all requests

            Pdu pdu = new Pdu(PduType.Get);

            pdu.VbList.Add(codeOid);

            SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);

            if (result != null)
            {

                if (result.Pdu.ErrorStatus == 0)
                {
                    foreach (Vb v in result.Pdu.VbList)
                    {

                        // int.Parse throws on a non-numeric value, and the dictionary lookup
                        // throws for any alert code not listed in codeContent. Nothing here
                        // catches either, so both reach the caller.
                        ret.Add(v.Oid.ToString(), codeContent[int.Parse(v.Value.ToString())]);

                    }

                }


            }
            target.Close();
            return ret;
        }
        /// <summary>
        /// Get Oid value that type is string by SNMP protocol .
        /// </summary>
        /// <param name="ip">Target device ip</param>
        /// <param name="oid">the Oid of the SNMP agent</param>
        /// <returns></returns>
        public string getOidValueStringBySNMP(string ip, string oid)
        {
            string retStr = "";
            try
            {
                // SNMP community name
                OctetString community = new OctetString(SnmpCommunity);

                // Define agent parameters class
                AgentParameters param = new AgentParameters(community);

                // Set SNMP version to 1
                param.Version = SnmpVersion.Ver1;

                // Construct the agent address object
                IpAddress agent = new IpAddress(ip);

                // Construct target
                UdpTarget target = new UdpTarget((IPAddress)agent,161, 2000,1);
                // Pdu class used for all requests
                Pdu pdu = new Pdu(PduType.Get);
                pdu.VbList.Add(oid);

                SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);

                // An empty string signals no response, an agent error, or an exception alike.
                if (result == null) return String.Empty;
                if (result.Pdu.ErrorStatus != 0)
                {
                    return String.Empty;
                }
                target.Close();
                // Only the first varbind is read, matching the single OID that was requested.
                return result.Pdu.VbList[0].Value.ToString();

            }
            catch (Exception)
            {
                retStr = "";
            }
            return retStr;
        }
        /// <summary>
        /// Get Oid value that type is integer by SNMP protocol .
        /// </summary>
        /// <param name="ip">Target device ip</param>
        /// <param name="oid">the Oid of the SNMP agent</param>
        /// <returns></returns>
        public int getOidValueIntBySNMP(string ip, string oid)
        {
            int retInt = 0;
            try
            {
                // SNMP community name
                OctetString community = new OctetString(SnmpCommunity);

                // Define agent parameters class
                AgentParameters param = new AgentParameters(community);

                // Set SNMP version to 1
                param.Version = SnmpVersion.Ver1;

                // Construct the agent address object
                IpAddress agent = new IpAddress(ip);

                // Construct target
                UdpTarget target = new UdpTarget((IPAddress)agent, 161, 2000,1);
                // Pdu class used for all requests
                Pdu pdu = new Pdu(PduType.Get);
                pdu.VbList.Add(oid);
                SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);

                // -1 signals no response or an agent error. An exception, including a non-numeric
                // value, returns 0 instead.
                if (result == null) return -1;
                if (result.Pdu.ErrorStatus != 0)
                {
                    return -1;
                }
                target.Close();
                // The value must parse as a decimal integer, otherwise the catch below returns 0.
                return int.Parse(result.Pdu.VbList[0].Value.ToString());

            }
            catch (Exception)
            {
                retInt = 0;
            }
            return retInt;
        }
        /// <summary>
        /// Get device Manufacture by ip
        /// </summary>
        /// <param name="ip">the device ip</param>
        /// <returns>the device Manufacture</returns>
        public string GetVendorIdBySNMP(string ip)
        {
            // 1.3.6.1.2.1.1.2.0 is sysObjectID, the agent's enterprise OID, which begins with
            // 1.3.6.1.4.1.
            string sysDescr = getOidValueStringBySNMP(ip, "1.3.6.1.2.1.1.2.0");
            if (sysDescr == "")
            {
                return "";
            }

            // The result is the text after the twelve-character prefix "1.3.6.1.4.1.", up to the
            // next dot. For example, "1.3.6.1.4.1.1129.2.3" gives IndexOf(".", 14) = 16 and length
            // 4, which yields "1129".
            return sysDescr.Substring(12, sysDescr.IndexOf(".", 14) - 12);

        }
        /// <summary>
        /// Get the specify Oid value that  the next node's value of the Oid type is string.
        /// </summary>
        /// <param name="ip">the device Ip </param>
        /// <param name="oid">the specify Oid value </param>
        /// <returns>the device Oi value</returns>
        public List<string> getWalkStringValue(string ip, string oid)
        {
            List<string> oidValueList = new List<string>();

            try
            {
                OctetString community = new OctetString(SnmpCommunity);

                // Define agent parameters class
                AgentParameters param = new AgentParameters(community);

                // Set SNMP version to 1
                param.Version = SnmpVersion.Ver1;

                // Construct the agent address object
                IpAddress agent = new IpAddress(ip);

                // Construct target
                UdpTarget target = new UdpTarget((IPAddress)agent, 161, 2000, 1);
                Pdu pdu = new Pdu(PduType.GetNext);
                // 动态生成的OID
                Oid ro = new Oid(oid);

                bool walkFlag = true;
                do
                {
                    pdu.VbList.Clear();
                    // oid is overwritten in the loop below with the last returned OID, so each
                    // request continues from there.
                    pdu.VbList.Add(oid);

                    SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);
                    if (result != null)
                    {
                        if (result.Pdu.ErrorStatus == 0)
                        {
                            foreach (Vb v in result.Pdu.VbList)
                            {
                                // The OID is recorded before the subtree check. A value outside
                                // the root is never added to the list.
                                oid = v.Oid.ToString();
                                if (!ro.IsRootOf(v.Oid))
                                {
                                    walkFlag = false;
                                }

                                if (!walkFlag)
                                {
                                    break;
                                }
                                else
                                {
                                    oidValueList.Add(v.Value.ToString());
                                }
                            }
                        }
                        else
                        {
                            walkFlag = false;
                        }

                    }
                    else
                    {
                        walkFlag = false;
                    }
                } while (walkFlag);


            }
            catch (Exception)
            {
                // Any exception discards values already collected, and the caller gets null rather
                // than an empty list.
                oidValueList = null;
            }
            return oidValueList;
        }
        /// <summary>
        /// Get printer's status by SNMP with the given version.
        /// </summary>
        /// <param name="ip">The slave device ip</param>
        /// <param name="ver">The ver SNMP</param>
        /// <returns>Same to SNMP</returns>
        public Hashtable GetPrinterStatus(string ip, SnmpVer ver)
        {
            SnmpVersion ver_snmp;
            switch (ver)
            {
                case SnmpVer.Ver1:
                    ver_snmp = SnmpVersion.Ver1;
                    break;
                case SnmpVer.Ver2:
                    ver_snmp = SnmpVersion.Ver2;
                    break;
                case SnmpVer.Ver3:
                    ver_snmp = SnmpVersion.Ver3;
                    break;
                // An undefined SnmpVer cast from an integer falls back to v1.
                default:
                    ver_snmp = SnmpVersion.Ver1;
                    break;
            }
            Hashtable ht = new Hashtable();
            // The version is resolved first, but an empty address still returns an empty table
            // before any network call.
            if (string.IsNullOrEmpty(ip))
            {
                return ht;
            }
            bool ping = CheckNetworkStatus(ip);
            if (!ping)
            {
                // "-1" is not a value GetDeviceStatusEnumValue knows, so passing it there falls to
                // DEVSTAT_UNKNOWN.
                ht["DeviceStatus"] = "-1";
                ht.Add("Exception", "Ping failed.");
                return ht;
            }
            try
            {
                //心跳检查Uom
                string[] oids = { "1.3.6.1.2.1.25.3.2.1.5.1" };
                string viewOid ;
                if (PrinterType == Constant.PrinterModelToshibaEb2 ||
                        PrinterType == Constant.PrinterModelToshibaEb3)
                {
                    viewOid = "1.3.6.1.4.1.1129.2.3.50.1.3.15.2.1.8.1";
                    
                }
                else
                {
                    viewOid = "1.3.6.1.2.1.43.18.1.1.8.1";
                }
                // The chosen version applies only to this status read. The alert subtree below is
                // always walked with SNMP v1.
                Dictionary<String,Object> dicTrap = GetOidValue2BySimpleSnmp(ip, oids, ver_snmp);
                // A null result means the SimpleSnmp object was not valid or Get returned nothing,
                // and both are reported as no response.
                if (dicTrap == null)
                {
                    ht.Add("SnmpError", "No response received from SNMP agent.");
                    return ht;
                }
                foreach (KeyValuePair<string,Object> kvf in dicTrap)
                {
                    ht.Add("DeviceStatus", kvf.Value.ToString());
                }
                Dictionary<string, string> lstTmp = GetSubTreeByVer1(ip, viewOid);
                // A null subtree means the walk threw. The status already gathered is still
                // returned.
                if (lstTmp == null) return ht;
                foreach (KeyValuePair<string, string> kvf in lstTmp)
                {
                    // Unlike the single-argument overload, this one filters alert entries by key,
                    // so equal values from different OIDs are all kept.
                    if (!ht.ContainsKey(kvf.Key))
                    {
                        ht.Add(kvf.Key, kvf.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                ht.Add("Exception", ex.Message);
            }

            return ht;
        }
        public static Dictionary<String, Object> GetOidValue2BySimpleSnmp(string ip, string[] oids, SnmpVersion version=SnmpVersion.Ver1)
        {
           
            SimpleSnmp snmp = new SimpleSnmp(ip, SnmpCommunity);
            // When the SimpleSnmp instance is not valid, no request is sent and null is returned.
            if (!snmp.Valid)
            {
                return null;
            }
            Dictionary<Oid,AsnType> result = snmp.Get(version, oids);
            if(result==null)
            {
                return null;
            }
            Dictionary<string,object> ret=new Dictionary<string,object>();
            foreach(KeyValuePair<Oid,AsnType> kvf in result)
            {
                // OIDs are turned into their dotted-string form so callers can key by string.
                ret.Add(kvf.Key.ToString(), kvf.Value);
            }
            return ret;
        }

        
        public static Dictionary<string, string> GetSubTreeByVer1(string ip, string irootOid, int port=161)
        {
            Dictionary<string, string> retDic;
            try
            {
                Dictionary<string, string> retList = new Dictionary<string, string>();

                // SNMP community name
                OctetString community = new OctetString(SnmpCommunity);

                // Define agent parameters class
                AgentParameters param = new AgentParameters(community);

                // Set SNMP version to 1
                param.Version = SnmpVersion.Ver1;

                // Construct the agent address object
                IpAddress agent = new IpAddress(ip);

                // Construct target
                UdpTarget target = new UdpTarget((IPAddress)agent, port, 2000, 1);
                // Define Oid that is the root of the MIB tree you wish to retrieve
                Oid rootOid = new Oid(irootOid);
                Oid lastOid = (Oid)rootOid.Clone();

                // Create Pdu for GET-NEXT
                Pdu pdu = new Pdu(PduType.GetNext);
                // Walk through specified MIB tree by sending one SNMP GET-NEXT request per loop.
                // If Oid value returned is not a child of rootOid subtree, then exit loop.

                while (lastOid != null)
                {
                    if (pdu.RequestId != 0)
                    {
                        pdu.RequestId += 1;
                    }
                    pdu.VbList.Clear();
                    pdu.VbList.Add(lastOid);


                    SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);
                    if (result != null)
                    {

                        if (result.Pdu.ErrorStatus != 0)
                        {
                            // agent reported an error with the request
                            lastOid = null;
                            break;
                        }
                        else
                        {
                            // Walk through returned variable bindings
                            foreach (Vb v in result.Pdu.VbList)
                            {
                                if (rootOid.IsRootOf(v.Oid) == true)
                                {

                                    retList.Add(v.Oid.ToString(), v.Value.ToString());
                                    lastOid = v.Oid;

                                }
                                else
                                {
                                    lastOid = null;
                                }
                            }
                        }
                    }
                }

                target.Close();
                retDic = retList;
            }
            catch (Exception)
            {
                retDic = null;
            }
            // Returns null when the walk throws, and otherwise the entries found, possibly none.
            return retDic;
        }


        #endregion
        #endregion
    }
}
