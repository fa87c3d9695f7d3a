/*
 * Decides what happens to each print job reported to the data server, and pushes JSON notices to
 * desktop clients over HTTP. CheckJobDetail resolves the server, printer, user, group, paper type
 * and cost, then calls CheckConfig for the quota, function, user, printer, time and file rules. A
 * job that passes is returned as "WP", or is held in the print queue when client, admin, card or
 * follow-me actions apply. Concurrent quota checks for one user are serialized through UserInUse:
 * CheckConfig adds the user name and CheckJobDetail removes it. The notice senders share
 * HtLoginUserInfo, a login cache built on first use, and most of them post from background
 * threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using log4net;
using PrintControl.BO;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Dal;
using PrintControl.ResStrings;
using System.Threading;
using System.Collections;
using System.DirectoryServices;
namespace PrintControl.Business
{
    /// <summary>
    /// DS:This class is used to Check a jobDetail of clients' output and other functions.
    /// </summary>
    public class CommonBLL
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("DataServerLog");

        /// <summary>
        /// save user name into a queue,duration:less than 1 second
        /// </summary>
        private static SafeQueue<string> UserInUse = new SafeQueue<string>();

        /// <summary>
        /// Cache keyed by user name. Each value is a List&lt;string&gt; holding ClientIP,
        /// ClientHostName and ClientLoginStatus, in that order, with "N" stored when the status is
        /// empty. Only users with a non-empty ClientIP are added. ShowClientNeedAuditMsg and
        /// IsClientLoginByClientIP fill it from UsersBLL.GetUsers() only when it is null or empty,
        /// so the login states are those read at fill time until the table is cleared elsewhere.
        /// </summary>
        public static Hashtable HtLoginUserInfo = new Hashtable();

        /// <summary>
        /// Base64 text of the audit page address. ShowClientNeedAuditMsg fills it through
        /// GetCurrentLinkUrl the first time it is empty and reuses it for every later admin notice.
        /// </summary>
        public static string MsgLinkUrl = string.Empty;

        /// <summary>
        /// Taken with Monitor.Enter while HtLoginUserInfo is rebuilt, so rebuilds from different
        /// threads run one at a time.
        /// </summary>
        public static object hstbllockobj = new object();

        /// <summary>
        /// This method is used to verify whether the jobdetail can be printed or not and returns the job status.
        /// Before this method is called,the user has logged in!
        /// These information will be saved into Printlogs,Printqueue tables if they are needed.
        /// </summary>
        /// <param name="jobDetail">the jobdetail sent by DC</param>
        /// <returns>job status</returns>
        public static string CheckJobDetail(JobDetail jobDetail, out string serverName, out int portUService, out int lpdServer, out int portCService, out string resultDesc, out string status)
        {
            // The port defaults are assigned before any lookup because the out parameters must
            // hold values on the early "DEL" returns. The server's own port values replace them
            // only after both the server and the printer are found.
            serverName = "localhost";   // Default setting
            portUService = 8082;
            lpdServer = 8081;
            portCService = 8083;

            string username = string.Empty;
            status = string.Empty;

            // English resources are used here because no user, and so no client language, is known
            // yet for the not-found messages below.
            ResHelper rh = new ResHelper("ENG");
            // Check the Server
            ServersEntity serverEntity = ServersBLL.GetServerByServerName(jobDetail.PrintServerName);
            // An unknown print server ends the job at once. The client gets a print-error notice
            // on the default port 8083, and the early return skips the print-log write at the end
            // of the method.
            if (serverEntity == null)
            {
                log.Error(string.Format("Can not fonud server with server name:{0},", jobDetail.PrintServerName));
                resultDesc = "PrintServerNotFound";

                ShowClientsMsg(rh.GetString("ClientMsg_Message1"), jobDetail, portCService, rh.GetString("ClientMsg_PrintError"));

                return "DEL";
            }

            // Check the Queue
            PrintersEntity printer = (String.IsNullOrEmpty(jobDetail.QueueName))
                                     ? PrintersBLL.GetPrinterByServerIdAndName(serverEntity.ServerID, jobDetail.PrinterName)
                                     : PrintersBLL.GetPrinterByQueueName(jobDetail.QueueName);

            // When the job names a queue, the queue alone selects the printer. Otherwise the
            // printer is found by the server's ID and the job's printer name. A miss ends the job
            // in the same way as a missing server.
            if (printer == null)
            {
                log.Error(string.Format("Can not fonud printer with queue name:{0},printer name:{1},server name:{2}", jobDetail.QueueName, jobDetail.PrinterName, jobDetail.PrintServerName));
                resultDesc = "PrinterNotFound";

                ShowClientsMsg(rh.GetString("ClientMsg_Message1"), jobDetail, portCService, rh.GetString("ClientMsg_PrintError"));

                return "DEL";   // No printer is found in DB
            }

            // In "COMP" mode the job is charged to the sending computer's host name rather than
            // the user name. Quota, rights, queue entries and log rows all key on that host name.
            if (OptionBLL.GetAuthMode() == "COMP")
                username = jobDetail.HostName;   // User in Installation files not in Track
            else
                username = jobDetail.UserName;

            // May be null here. The universal-driver branch or the SaveUser call further down
            // creates the record the first time a name is seen.
            UsersEntity user = UsersBLL.GetUserByName(username);

            // Credential checks for universal-driver jobs run only when the global option is on
            // and the printer is a virtual printer flagged for it, with client audit off. Every
            // other job goes straight to the normal checks.
            if (OptionBLL.EnableUniversalDriverUserAudit() && printer.IsUniversalDriverUserAudit == "Y" && printer.IsVirtualPrinter == "Y" &&printer.IsClientAudit == "N")
            {
                string accountSettings = jobDetail.AccountSettings;
                // AccountSettings without a comma means the driver sent no credentials. In that
                // case CheckUnivsalDriverUserAudit notifies the client and returns false, so a
                // user, or a group chain, set to "Y" loses the job. A user set to "N", or a group
                // chain not resolving to "Y", lets the job continue unauthenticated.
                if (!accountSettings.Contains(",") || accountSettings == string.Empty)
                {
                    if (user == null)
                        user = UsersBLL.SaveUser(username);

                    // Get  user's attribute
                    if (user.IsUniversalDriverUserAudit == "Y")
                    {
                        if (!CheckUnivsalDriverUserAudit(jobDetail))
                        {
                            resultDesc = "Not Monitored";
                            return "DEL";
                        }
                    }
                    else if (user.IsUniversalDriverUserAudit != "N")
                    {
                        // A user value other than "Y" and "N" defers to the group.
                        // GetGroupUniversalDriverUserAuditSetting walks up parent groups while
                        // they answer "A".
                        string strGroupIsUniversalDriverUserAudit = GetGroupUniversalDriverUserAuditSetting(GroupsBLL.GetGroupByID(user.GroupID).GroupID);
                        if (strGroupIsUniversalDriverUserAudit == "Y")
                        {
                            if (!CheckUnivsalDriverUserAudit(jobDetail))
                            {
                                resultDesc = "Not Monitored";
                                return "DEL";
                            }

                        }
                    }
                }
                else  // Untrack driver can choose user.has user account app can work.
                {
                    // Comma form: the first two fields are Base64 and are decoded with the system
                    // default encoding into an account name and a password. The account name
                    // selects rightUser, the record the job may be charged to.
                    string[] ss = accountSettings.Split(',');
                    byte[] tmp = System.Convert.FromBase64String(ss[0]);
                    string strUser = System.Text.Encoding.Default.GetString(tmp);
                    byte[] tmp1 = System.Convert.FromBase64String(ss[1]);
                    string strPassword = System.Text.Encoding.Default.GetString(tmp1);

                    UsersEntity rightUser = UsersBLL.GetUserByName(strUser);
                    // An account name with no user record goes to CheckUnivsalDriverUserAudit.
                    // That method looks the name up again and sends the client a failure notice
                    // when the name is missing or its password does not validate.
                    if (rightUser == null)
                    {
                        if (!CheckUnivsalDriverUserAudit(jobDetail))
                        {
                            resultDesc = "Not Monitored";
                            return "DEL";
                        }
                    }
                    else
                    {
                        // Get  user's attribute
                        if (rightUser.IsUniversalDriverUserAudit == "Y")
                        {
                            if (!CheckUnivsalDriverUserAudit(jobDetail))
                            {
                                resultDesc = "Not Monitored";
                                return "DEL";
                            }
                            else
                                user = rightUser; 
                        }
                        else if (rightUser.IsUniversalDriverUserAudit != "N")
                        {
                            // The group is read from rightUser.GroupID directly.
                            // CheckUnivsalDriverUserAudit resolves the same chain from the same
                            // group ID.
                            string strGroupIsUniversalDriverUserAudit = GetGroupUniversalDriverUserAuditSetting(rightUser.GroupID);
                            if (strGroupIsUniversalDriverUserAudit == "Y")
                            {
                                if (!CheckUnivsalDriverUserAudit(jobDetail))
                                {
                                    resultDesc = "Not Monitored";
                                    return "DEL";
                                }
                                else
                                    user = rightUser; 
                            }
                            else
                            {
                                // The account or its group chain is not set to "Y". The call here
                                // serves only to send the client its failure notice (Message23 or
                                // Message24), and the job is deleted whatever the call returns.
                                CheckUnivsalDriverUserAudit(jobDetail);
                                resultDesc = "Not Monitored";
                                return "DEL";
                            }
                        }
                        else
                        {
                            CheckUnivsalDriverUserAudit(jobDetail);
                            resultDesc = "Not Monitored";
                            return "DEL";
                        }
                    }

                }
            }

            // Unknown users are created here, so every later step has a user record and a group.
            // This also applies to the host-name users of "COMP" mode.
            if (user == null)
                user = UsersBLL.SaveUser(username);


            GroupsEntity group = GroupsBLL.GetGroupByID(user.GroupID);
            
            // gets server's webservice address
            serverName = serverEntity.ServerName;

            // Uda02, Uda03 and Uda07 hold the ports as text. TryParse writes 0 when parsing fails,
            // so each default is re-assigned. For example, "abc" in Uda07 still yields 8083.
            if (!int.TryParse(serverEntity.Uda02, out portUService))
                portUService = 8082;

            if (!int.TryParse(serverEntity.Uda03, out lpdServer))
                lpdServer = 8081;

            if (!int.TryParse(serverEntity.Uda07, out portCService))
                portCService = 8083;

            // Judge whether Server or Queue or User monitored.
            if (printer.IsMonitored == "N" || serverEntity.IsMonitored == "N" || user.IsMonitored == "N")
            {
                // A printer, server or user with monitoring set to "N" lets the job print ("WP")
                // with no cost, no rule checks, no queue entry and no print-log row. The user name
                // is never added to UserInUse on this path.
                resultDesc = "Not Monitored";

                log.Info("there existed no monitored user, printer or server.");
                return "WP";
            }

            //Check paper type
            string strPag = jobDetail.PageSize;
            // The paper size is resolved in this order: the driver's page-size name, then the
            // reported width and height, then Constant.DefaultPaperType. jobDetail.PageSize is
            // rewritten in the last two cases, so the cost, queue and log steps see a stored name.
            log.Info(string.Format("jobDetail.PageSize ->{0}",strPag));


            PaperTypesEntity paperType = OptionBLL.GetPaperTypeByName(strPag);
            if (paperType == null)
            {
                // For example, a job whose name is unknown but whose dimensions match a stored
                // type is renamed to that type's PaperTypeName.
                paperType = OptionBLL.GetPaperTypeByWidthHeight((decimal)jobDetail.PageWidth, (decimal)jobDetail.PageHeight);
                if (paperType == null)
                {
                    paperType = OptionBLL.GetPaperTypeByName(Constant.DefaultPaperType);
                    jobDetail.PageSize = Constant.DefaultPaperType;
                    log.Info(string.Format("PaperTypesEntity==null, set jobDetail.PageSize default value ->{0}", jobDetail.PageSize));
                }
                else 
                {
                    jobDetail.PageSize = paperType.PaperTypeName;
                    log.Info(string.Format("PaperTypesEntity get jobDetail.PageSize ->{0}", jobDetail.PageSize));

                }
            }
            // Get total cost
            decimal totalCost = CostBLL.GetTotalCost(printer, serverEntity, jobDetail.PageSize, jobDetail.ColorPages * jobDetail.Copies, (jobDetail.Pages - jobDetail.ColorPages) * jobDetail.Copies, jobDetail.Copies, jobDetail.Duplex == (int)DuplexType.Simplex ? "S" : "D", jobDetail.JobType,1);


            // Judge whether can print.
            string jobStatus;
            // totalCost above charges colour and mono pages separately, each multiplied by the
            // copies. Pages 5, ColorPages 2 and Copies 3 give 6 colour and 9 mono pages. Duplex is
            // passed as "S" only for DuplexType.Simplex and as "D" otherwise. A printer whose
            // Uda03 is "S" skips CheckConfig and the UserInUse wait, and returns "DEL" with
            // "SUCCESS", which is still logged below.
            if (printer.Uda03 == "S")
            {
                jobStatus = "DEL";
                resultDesc = "SUCCESS";
            }
            else
                jobStatus = CheckConfig(printer, serverEntity, user, group, jobDetail, totalCost, out resultDesc);

            // Inside this block jobStatus is "WP", the only other value CheckConfig returns. The
            // printer, user and group flags build an action string whose letters always appear in
            // the order W, A, C, F. For each flag, a user value of "Y" adds the letter, "N" skips
            // it, and any other value is resolved through the group's parent chain.
            if (jobStatus != "DEL")
            {
                string action = string.Empty;

                // W: Need Client Audit, A: Need Administrator audit, C: Swipe card, F: Follow me.
                // A user setting other than "Y" or "N" is taken from the group.
                // Get PrintLogStatus and write job to PrintQueue.

                //Check whether need Client audit
                if (OptionBLL.EnableClient())
                {
                    // Client audit counts only when the client feature is enabled globally and the
                    // printer asks for it. Without both, no "W" is added, whatever the user or
                    // group says.
                    if (printer.IsClientAudit == "Y")
                    {
                        if (user.IsClientAudit == "Y")
                        {
                            action += "W"; // No notification when client is not started
                        }
                        else if (user.IsClientAudit != "N")
                        {
                            string strGroupIsClientAudit = GetGroupClientAuditSetting(group.GroupID);
                            if (strGroupIsClientAudit == "Y")
                            {
                                action += "W"; // No notification when client is not started
                            }
                        }
                    }
                }

                if (printer.IsAudit == "Y")
                {
                    if (user.IsAudit == "Y")
                    {
                        // With admin audit on, a printer keyword list makes the audit conditional:
                        // it applies only when the driver reports a keyword match (FindKeyWord
                        // equal to KeywordEnable). A printer with an empty or blank list audits
                        // every job. A list with no match adds no "A".
                        if (printer.KeywordAudit != null && ! string.IsNullOrEmpty(printer.KeywordAudit.Trim()) &&
                            jobDetail.FindKeyWord == (int)KeywordType.KeywordEnable) 
                        {
                            action += "A";
                        }
                        else if (printer.KeywordAudit == null || string.IsNullOrEmpty(printer.KeywordAudit.Trim()))
                        {
                            action += "A";
                        }
                    }
                    else if (user.IsAudit != "N")
                    {
                        string strGroupIsAudit = GetGroupIsAuditSetting(group.GroupID);
                        if (strGroupIsAudit == "Y")
                        {
                            if (printer.KeywordAudit != null && !string.IsNullOrEmpty(printer.KeywordAudit.Trim()) &&
                            jobDetail.FindKeyWord == (int)KeywordType.KeywordEnable)
                            {
                                action += "A";
                            }
                            else if (printer.KeywordAudit == null || string.IsNullOrEmpty(printer.KeywordAudit.Trim()))
                            {
                                action += "A";
                            }
                        }
                    }
                }
                // Card and follow-me letters use the same user-then-group rule as the audits, with
                // no keyword condition.
                if (printer.IsCardAudit == "Y")
                {
                    if (user.IsCardAudit == "Y")
                    {
                        action += "C";
                    }
                    else if (user.IsCardAudit != "N")
                    {
                        string strGroupIsCardAudit = GetGroupCardAuditSetting(group.GroupID);
                        if (strGroupIsCardAudit == "Y")
                        {
                            action += "C";
                        }
                    }
                }

                if (printer.IsFollowMe == "Y")
                {
                    if (user.IsFollowMe == "Y")
                    {
                        action += "F";
                    }
                    else if (user.IsFollowMe != "N")
                    {
                        string strGroupIsFollowMe = GetGroupFollowMeSetting(group.GroupID);
                        if (strGroupIsFollowMe == "Y")
                        {
                            action += "F";
                        }
                    }
                }

                //Write into PrintQueue
                if (!string.IsNullOrEmpty(action))
                {
                    // Any letter holds the job. It is saved to the print queue together with the
                    // full action string, the user name is released from UserInUse, and "NA" is
                    // returned without a print-log row. With no letters the job falls through to
                    // logging as "WP".
                    PrintQueueBLL.SavePrintQueue(printer, serverEntity, group, user, jobDetail, action);

                    // Remove the job after sent to Client to warn
                    UserInUse.Remove(user.UserName);

                    // Send Message to Client
                    if (action.StartsWith("W"))
                    {
                        // Only the first letter selects the notices below. With action "WA" the
                        // client gets the W prompt but the A admin notices are not sent, and the C
                        // or F hold message goes out only when no W or A comes first. The W prompt
                        // is a "Client" message, or a "ProjectClient" message carrying the user's
                        // project names when projects are enabled.
                        bool isProject = OptionBLL.EnableProject();
                        if (!isProject)
                        {
                            try
                            {
                                // enable now try to receive
                                DserverToClients serverToClient = new DserverToClients();
                                serverToClient.MsgType = "Client";
                                serverToClient.Document = jobDetail.DocName;
                                serverToClient.ServerName = jobDetail.PrintServerName;
                                serverToClient.JobID = jobDetail.JobID;
                                serverToClient.PrinterName = jobDetail.PrinterName;

                                // Json serializer for this msg
                                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverToClients>(serverToClient);

                                log.Info(string.Format("Ds send to client a msg,MsgType={0},Document:{1},ServerName:{2},JobID:{3},ClientIP:{4}",
                                                        serverToClient.MsgType, serverToClient.Document, serverToClient.ServerName, serverToClient.JobID, jobDetail.ClientIP));

                                // A missing client IP is filled first from the user record
                                // matching the host name, then from a DNS lookup of the host name.
                                // The result is written back into jobDetail.ClientIP, so later
                                // sends for this job reuse it.
                                if (string.IsNullOrEmpty(jobDetail.ClientIP))
                                {
                                    log.Info(string.Format("jobid:{0}, jobDetail.HostName:{1} ->jobDetail.ClientIP is null or empty!",
                                                            jobDetail.JobID, jobDetail.HostName));
                                    if (!string.IsNullOrEmpty(jobDetail.HostName))
                                    {
                                        jobDetail.ClientIP = UsersBLL.GetClientIPByHostname(jobDetail.HostName);
                                        log.Info(string.Format("jobid:{0},UsersBLL.GetClientIPByHostname returns ip:{1}",
                                                                jobDetail.JobID, jobDetail.ClientIP));
                                    }

                                    if (string.IsNullOrEmpty(jobDetail.ClientIP) && !string.IsNullOrEmpty(jobDetail.HostName))
                                        jobDetail.ClientIP = PrintControl.Common.Utility.GetIPbyHostName(jobDetail.HostName); 
                                }

                                log.Info(string.Format("jobid:{0}, jobDetail.ClientIP:{1}",jobDetail.JobID,jobDetail.ClientIP));

                                // The POST goes to the client's port from the server record
                                // (default 8083) on a new thread through RequestUserviceHelper, so
                                // this call does not wait for the client. Exceptions raised inside
                                // that thread do not reach this catch.
                                HttpHelper httpHelp = new HttpHelper();
                                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", jobDetail.ClientIP, portCService);
                                httpHelp.Method = "POST";
                                httpHelp.Data = obj;

                                // status is still the empty string at this point, because "D" is
                                // assigned only after the action block and this path returns "NA"
                                // first.
                                RequestUserviceHelper newRequestHelper = new RequestUserviceHelper(httpHelp, jobDetail.JobID, status);
                                Thread fThread = new Thread(new ThreadStart(newRequestHelper.RequestToClient));
                                fThread.Start();
                            }
                            catch (Exception e)
                            {
                                log.Error("Ds send to client a msg error,"+e.Message);
                            }
                        }
                        else
                        {
                            try
                            {
                                List<ProjectItem> projecttolist = new List<ProjectItem>();

                                // A user with no projects still gets the message, with an empty
                                // ProjectList.
                                List<string> stringproject = ProjectBLL.GetProjectNamesByUserId(user.UserID);
                                if (stringproject.Count > 0)
                                {
                                    foreach (var projectname in stringproject)
                                    {
                                        ProjectItem pro = new ProjectItem();
                                        pro.ProjectName = projectname;
                                        projecttolist.Add(pro);
                                    }
                                }

                                // enable now try to receive
                                DserverToClientpro serverToClient = new DserverToClientpro();
                                serverToClient.MsgType = "ProjectClient";
                                serverToClient.Document = jobDetail.DocName;
                                serverToClient.ServerName = jobDetail.PrintServerName;
                                serverToClient.JobID = jobDetail.JobID;
                                serverToClient.PrinterName = jobDetail.PrinterName;
                                serverToClient.ProjectList = projecttolist;

                                // Json serializer for this msg
                                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverToClientpro>(serverToClient);

                                log.Info(string.Format("Ds send to client pro msg,MsgType={0},Document:{1},ServerName:{2},JobID:{3},ClientIP:{4}",
                                                        serverToClient.MsgType, serverToClient.Document, serverToClient.ServerName, serverToClient.JobID, jobDetail.ClientIP));

                                // The same client IP fallback as in the non-project branch, also
                                // writing back into jobDetail.ClientIP.
                                if (string.IsNullOrEmpty(jobDetail.ClientIP))
                                {
                                    log.Info(string.Format("jobid:{0}, jobDetail.HostName:{1} ->jobDetail.ClientIP is null or empty!",
                                                            jobDetail.JobID, jobDetail.HostName));
                                    if (!string.IsNullOrEmpty(jobDetail.HostName))
                                    {
                                        jobDetail.ClientIP = UsersBLL.GetClientIPByHostname(jobDetail.HostName);
                                        log.Info(string.Format("jobid:{0},UsersBLL.GetClientIPByHostname returns ip:{1}",
                                                                jobDetail.JobID, jobDetail.ClientIP));
                                    }

                                    if (string.IsNullOrEmpty(jobDetail.ClientIP) && !string.IsNullOrEmpty(jobDetail.HostName))
                                        jobDetail.ClientIP = PrintControl.Common.Utility.GetIPbyHostName(jobDetail.HostName); 
                                }

                                log.Info(string.Format("jobid:{0}, jobDetail.ClientIP:{1}",jobDetail.JobID,jobDetail.ClientIP));

                                HttpHelper httpHelp = new HttpHelper();
                                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", jobDetail.ClientIP, portCService);
                                httpHelp.Method = "POST";
                                httpHelp.Data = obj;

                                RequestUserviceHelper newRequestHelper = new RequestUserviceHelper(httpHelp, jobDetail.JobID, status);
                                Thread fThread = new Thread(new ThreadStart(newRequestHelper.RequestToClient));
                                fThread.Start();
                            }
                            catch (Exception e)
                            {
                                log.Error("Ds send to client a project msg error," + e.Message);
                            }
                        }
                    }

                    // Send messgae to administrator
                    // Send Message to Client
                    if (action.StartsWith("A"))
                    {
                        // Admin audit: the submitting user gets Message13 in their own language,
                        // and every admin listed for the user who is logged in gets an approval
                        // request through ShowClientNeedAuditMsg. NotifyHelper sends a type "4"
                        // notice with the mono page count (Pages - ColorPages) and the colour page
                        // count given separately.
                        ResHelper s_rh = new ResHelper(user.ClientLanguage);
                        ShowClientsMsg(s_rh.GetString("ClientMsg_Message13"), jobDetail, portCService);
                        ShowClientNeedAuditMsg(jobDetail.JobID, jobDetail.UserName, jobDetail.DocName,user.UserFullName);

                        NotifyHelper oNotifyMsg = new NotifyHelper(
                            "4",
                            jobDetail.PrinterName,
                            jobDetail.HostName,
                            jobDetail.UserName,
                            jobDetail.DocName,
                            DateTime.Now,
                            jobDetail.PageSize,
                            jobDetail.Duplex == (int)DuplexType.Simplex ? "S" : "D",
                            (jobDetail.Pages - jobDetail.ColorPages),
                            jobDetail.ColorPages,
                            jobDetail.Copies,
                            string.Empty
                            );
                        oNotifyMsg.Send();
                    }


                    if (action.StartsWith("C")
                        || action.StartsWith("F"))
                    {
                        // GetPauseJobOverTime must return an integer string, or int.Parse throws.
                        // The seconds are shown as unpadded hours:minutes:seconds. For example,
                        // 3725 gives 3725 / 3600 = 1, 3725 % 3600 / 60 = 2 and 3725 % 60 = 5, so
                        // "1:2:5".
                        int keepJobInSecond = int.Parse(OptionBLL.GetPauseJobOverTime());
                        string KeepJobTime = string.Format("{0}:{1}:{2}", keepJobInSecond / 3600, keepJobInSecond % 3600 / 60, keepJobInSecond % 3600 % 60);
                        ResHelper JobRh = new ResHelper(user.ClientLanguage);
                        ShowClientsMsg(string.Format(JobRh.GetString("ClientMsg_Message15"),KeepJobTime), jobDetail, portCService);
                    }

                    return "NA";// No need to go to next phase,the job waits in the print queue

                } // end make some action and send client msg
            } //end Requirements of printer, group, user and server can be acceptable

            // The status "D" is reported only for print jobs (JobType "P") on printers with an
            // MFPSN value. Otherwise status stays empty.
            if (!string.IsNullOrEmpty(printer.MFPSN) && jobDetail.JobType == "P")
            {
                status = "D";
            }

            // A failed log write is logged and swallowed, so the caller still gets jobStatus and
            // the user name is still released.
            try
            {
                PrintLogsBLL.SavePrintLog(printer, serverEntity, user, group, totalCost, jobStatus, resultDesc, jobDetail);
            }
            catch (Exception e)
            {
                log.Error("SavePrintLog error! ", e);
            }

            // Remove the job after SavePrintLog
            UserInUse.Remove(user.UserName);

            // Return Value for WebService
            return jobStatus;
        }
        /// <summary>
        /// usser universal driver user audit
        /// </summary>
        /// <param name="jobDetail"></param>
        /// <returns></returns>
        public static bool CheckUnivsalDriverUserAudit(JobDetail jobDetail)
        {
            // Returns true only when AccountSettings carries credentials for an existing user that
            // validate, and that user's flag is "Y", or is "A" with the group chain resolving to
            // "Y". Every false result first sends a synchronous "AuditFailed" notice to the client
            // IP on port 8086, in the user's language or "ENG" when no user or language is found.
            bool check = true;
            string accountSettings = jobDetail.AccountSettings;

            string strClientLanguage = "ENG";

            // No credentials were sent. The notice is Message22, in the language of the job's own
            // user name.
            if (!accountSettings.Contains(",") || accountSettings == string.Empty)
            {
                UsersEntity user = UsersBLL.GetUserByName(jobDetail.UserName);
                if (user != null && user.ClientLanguage != string.Empty)
                {
                    strClientLanguage = user.ClientLanguage;
                }
                ResHelper ress = new ResHelper(strClientLanguage);
                SendToClientUniversalDriverUserAuditMsg(ress.GetString("AuditFailed"), ress.GetString("ClientMsg_Message22"), jobDetail.ClientIP, 8086);

                return false;
            }


            // Get and Check user account and password by domain or local
            string[] ss = accountSettings.Split(',');
            byte[] tmp = System.Convert.FromBase64String(ss[0]);
            string strUser = System.Text.Encoding.Default.GetString(tmp);
            byte[] tmp1 = System.Convert.FromBase64String(ss[1]);
            string strPassword = System.Text.Encoding.Default.GetString(tmp1);

            // The account is looked up before validation, but the password is checked by domain or
            // by local store, depending on the authentication option, whether or not the record
            // exists.
            UsersEntity user1 = UsersBLL.GetUserByName(strUser);
            bool ValidateUser = true;
            if (OptionBLL.IsDomainAuth())
            {
                if (!UsersBLL.ValidateUserByDomain(strUser, strPassword))
                {
                    ValidateUser = false;
                }
            }
            else
            {
                if (!UsersBLL.Validate(strUser, strPassword))
                {
                    ValidateUser = false;
                }
            }
            // One message (Message23) covers both an unknown account and a bad password, so the
            // client cannot tell the two apart.
            if (user1 == null || !ValidateUser)
            {
                if (user1 != null && user1.ClientLanguage != string.Empty)
                {
                    strClientLanguage = user1.ClientLanguage;
                }
                ResHelper ress = new ResHelper(strClientLanguage);
                SendToClientUniversalDriverUserAuditMsg(ress.GetString("AuditFailed"), ress.GetString("ClientMsg_Message23"), jobDetail.ClientIP, 8086);

                return false;
            }

            //Verify whether monitored.
            if (user1.IsUniversalDriverUserAudit != "Y" && user1.IsUniversalDriverUserAudit != "A" )
            {
                if (ValidateUser)
                {
                    if (user1.ClientLanguage != string.Empty)
                    {
                        strClientLanguage = user1.ClientLanguage;
                    }
                    ResHelper ress = new ResHelper(strClientLanguage);
                    SendToClientUniversalDriverUserAuditMsg(ress.GetString("AuditFailed"), ress.GetString("ClientMsg_Message24"), jobDetail.ClientIP, 8086);

                    return false;
                }
            }

            //GroupUniversalDriverUserAuditSetting
            if (user1.IsUniversalDriverUserAudit == "A")
            {
                string strGroup = GetGroupUniversalDriverUserAuditSetting(GroupsBLL.GetGroupByID(user1.GroupID).GroupID);
                if (strGroup != "Y")
                {
                    if (ValidateUser)
                    {
                        if (user1.ClientLanguage != string.Empty)
                        {
                            strClientLanguage = user1.ClientLanguage;
                        }
                        ResHelper ress = new ResHelper(strClientLanguage);
                        SendToClientUniversalDriverUserAuditMsg(ress.GetString("AuditFailed"), ress.GetString("ClientMsg_Message24"), jobDetail.ClientIP, 8086);

                        return false;
                    }
                }
            }

            return check;
        }
        /// <summary>
        /// Notify print audit result to admin client
        /// </summary>
        /// <param name="adminusr"></param>
        /// <param name="msglst"></param>
        public static void ShowClientAuditResultMsgToAdmin(string adminusr,List<ClientAuditResultMsg> msglst,int portCService=8083)
        {
            try
            {
                // Sends one "AuditResult" message with the whole list to the admin's client.
                // Unlike the job notices, the login state comes straight from the admin's DB
                // record (ClientIP, and ClientLoginStatus "Y"), not from HtLoginUserInfo. An empty
                // or null list, disabled client options, or a missing admin, IP or login ends the
                // call silently, with only a log line.
                if (msglst == null || msglst.Count == 0)
                {
                    log.Info(string.Format("[ShowClientAuditResultMsgToAdmin]admin user {0} message list is null.", adminusr));
                    return;
                }
                if (!OptionBLL.EnableClient())
                    return;

                if (!OptionBLL.EnableClientReminder())
                    return;

                string cip = string.Empty;
                UsersEntity adminuserentity = UsersBLL.GetUserByName(adminusr);
                if (adminuserentity == null || string.IsNullOrEmpty(adminuserentity.ClientIP))
                {
                    log.Info(string.Format("[ShowClientAuditResultMsgToAdmin] admin user {0} client IP is empty.", adminusr));
                    return;
                }
                cip = adminuserentity.ClientIP;

                // Repeats the IP check made together with the null-record check above. It can only
                // pass here.
                if (string.IsNullOrEmpty(cip))
                {
                    log.Info(string.Format("[ShowClientAuditResultMsgToAdmin] admin user {0} client IP in DB is null.", adminusr));
                    return; 
                }

                bool IsUserLoginCurPC = (adminuserentity.ClientLoginStatus == "Y");
                if(!IsUserLoginCurPC)
                {
                    log.Info(string.Format("[ShowClientAuditResultMsgToAdmin] admin user {0} logged off on pc with client IP {1}.", adminusr,cip));
                    return;
                }
                string guid = string.Empty;


                DserverClientAuditMsg serverToClient = new DserverClientAuditMsg();
                serverToClient.MsgType = "AuditResult";
                serverToClient.AuditMsgList = msglst;

                // Json serializer for this msg
                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverClientAuditMsg>(serverToClient);

                log.Info(string.Format("[ShowClientAuditResultMsgToAdmin]Ds send to client a msg,MsgType={0},AuditMsgList.Count={1}",
                                        serverToClient.MsgType, serverToClient.AuditMsgList.Count));

                HttpHelper httpHelp = new HttpHelper();
                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", cip, portCService);
                httpHelp.Method = "POST";
                httpHelp.Data = obj;

                // The fixed id "AdminAuditResultNotification" and an empty guid identify this
                // request to RequestUserviceHelper, since no job ID applies.
                RequestUserviceHelper newRequestHelper = new RequestUserviceHelper(httpHelp, "AdminAuditResultNotification", guid);
                Thread fThread = new Thread(new ThreadStart(newRequestHelper.RequestToClient));
                fThread.Start();

            }
            catch (Exception e)
            {
                log.Error("[ShowClientAuditResultMsgToAdmin]Ds send to user client a msg error," + e.Message);
            }
        }
        /// <summary>
        /// Notify print audit result to user client
        /// </summary>
        /// <param name="usrname"></param>
        /// <param name="cip"></param>
        /// <param name="msglst"></param>
        public static void ShowClientAuditResultMsg(string usrname,string cip, List<ClientAuditResultMsg> msglst, int portCService = 8083)
        {
            try
            {
                // Checks run in this order: the given IP, the list, the two client options, then
                // the DB login state. A user whose recorded IP differs from cip, or whose status
                // is not "Y", gets nothing.
                if (string.IsNullOrEmpty(cip))
                {
                    log.Info(string.Format("[ShowClientAuditResultMsg]this user {0} ip is null...", usrname)); 
                    return;
                }
     
                if (msglst == null || msglst.Count == 0)
                {
                    log.Info(string.Format("[ShowClientAuditResultMsg]this user{0} message list is null.", usrname));
                    return;
                }

                if (!OptionBLL.EnableClient())
                    return;

                if (!OptionBLL.EnableClientReminder())
                    return;

                if (!IsClientLoginByClientIPFromAvalon(usrname, cip))
                {
                    log.Info(string.Format("[ShowClientAuditResultMsg]the client logged off on pc with ip:{0},username:{1}", cip, usrname));
                    return;
                }
                string guid = string.Empty;
                

                // Same message shape as the admin variant; only the request id differs
                // ("UserAuditResultNotification").
                DserverClientAuditMsg serverToClient = new DserverClientAuditMsg();
                serverToClient.MsgType = "AuditResult";
                serverToClient.AuditMsgList = msglst;

                // Json serializer for this msg
                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverClientAuditMsg>(serverToClient); ;

                log.Info(string.Format("[ShowClientAuditResultMsg]Ds send to client a msg,MsgType={0},AuditMsgList.Count={1}",
                                        serverToClient.MsgType, serverToClient.AuditMsgList.Count));
                
                HttpHelper httpHelp = new HttpHelper();
                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", cip, portCService);
                httpHelp.Method = "POST";
                httpHelp.Data = obj;

                RequestUserviceHelper newRequestHelper = new RequestUserviceHelper(httpHelp, "UserAuditResultNotification", guid);
                Thread fThread = new Thread(new ThreadStart(newRequestHelper.RequestToClient));
                fThread.Start();

            }
            catch (Exception e)
            {
                log.Error("[ShowClientAuditResultMsg]Ds send to user client a msg error," + e.Message);
            }
        }

        public static void ShowClientNeedAuditMsg(string jguid, string usrname, string docname, string usrfullname)
        {
            ResHelper s_rh = new ResHelper("ENG");

            // The keys of this dictionary are the admin user names and the values are their client
            // languages. An unknown submitting user yields an empty dictionary and no notices.
            Dictionary<string, string> dicAllAdminUser = GetAllAdminUserByCurUser(usrname);
            if (dicAllAdminUser != null && dicAllAdminUser.Count > 0)
            {
                if (string.IsNullOrEmpty(MsgLinkUrl))
                {
                    MsgLinkUrl = GetCurrentLinkUrl();
                }
                // Fills the shared login cache in the same way as IsClientLoginByClientIP when it
                // is empty, so admins can be matched to client IPs below.
                if (HtLoginUserInfo == null || HtLoginUserInfo.Count == 0)
                {
                    bool _lockTaken = false;
                    try
                    {
                        Monitor.Enter(hstbllockobj, ref  _lockTaken);
                        HtLoginUserInfo = new Hashtable();
                        List<UsersEntity> lstUsers = UsersBLL.GetUsers();
                        foreach (UsersEntity item in lstUsers.Where(p => !string.IsNullOrEmpty(p.ClientIP)).ToList())
                        {
                            if (!HtLoginUserInfo.ContainsKey(item.UserName))
                            {
                                List<string> lstUserInfo = new List<string>();
                                lstUserInfo.Add(item.ClientIP);
                                lstUserInfo.Add(item.ClientHostName);
                                lstUserInfo.Add(string.IsNullOrEmpty(item.ClientLoginStatus) ? "N" : item.ClientLoginStatus);
                                HtLoginUserInfo.Add(item.UserName, lstUserInfo);
                            }
                        }
                    }
                    finally
                    {
                        if (_lockTaken)
                        {
                            Monitor.Exit(hstbllockobj);
                        }
                    }
                }
                string strNotifyMsg = string.Empty;
                foreach (KeyValuePair<string, string> item in dicAllAdminUser)
                {
                    // Only admins present in the cache are notified. Each gets Message14 in their
                    // own ClientLanguage, filled with the submitter's full name (or user name when
                    // empty) and the document name, plus MsgLinkUrl as the link, on port 8083.
                    if (HtLoginUserInfo != null && HtLoginUserInfo.Count > 0 && HtLoginUserInfo.ContainsKey(item.Key))
                    {
                        s_rh = new ResHelper(item.Value);
                        strNotifyMsg = string.Format(s_rh.GetString("ClientMsg_Message14"), string.IsNullOrEmpty(usrfullname) ? usrname : usrfullname, docname);
                        List<string> lstUserInfo = HtLoginUserInfo[item.Key] as List<string>;
                        string strClientIP = lstUserInfo[0];
                        // The IP passed here comes from the same cache entry, so only the cached
                        // login status decides whether this admin is skipped.
                        if (!IsClientLoginByClientIP(item.Key, strClientIP))
                        {
                            log.Info(string.Format("[ShowClientNeedAuditMsg]This client user {0} logged off on pc with clientip {1}.", item.Key, strClientIP));
                            continue;
                        }
                        ShowClientsMsgToAdmins(
                            string.IsNullOrEmpty(jguid) ? string.Empty : jguid,
                            usrname,
                            string.IsNullOrEmpty(item.Key) ? string.Empty : item.Key,
                            strNotifyMsg,
                            strClientIP,
                            8083,
                            null,
                            MsgLinkUrl);
                    }

                }
            }
        }
        /// <summary>
        /// Builds the address of /Log/Audit.aspx from this machine's host-name IP and the Cassini
        /// port; a port of 0 leaves the port out. The text is UTF-8 encoded and then Base64 encoded
        /// before it is returned, and that form is what is stored in MsgLinkUrl.
        /// </summary>
        private static string GetCurrentLinkUrl()
        {
            string linkurl = string.Empty;
            string strHostName = System.Net.Dns.GetHostName();
            string strHostIP = PrintControl.Common.Utility.GetIPbyHostName(strHostName);
            int intCassiniPort = PrintControl.Common.Utility.GetCassiniPort();
            if (intCassiniPort != 0)
            {
                linkurl += string.Format("http://{0}:{1}/Log/Audit.aspx", strHostIP, intCassiniPort.ToString());
            }
            else
            {
                linkurl += string.Format("http://{0}/Log/Audit.aspx", strHostIP);
            }

            return System.Convert.ToBase64String(Encoding.UTF8.GetBytes(linkurl));
        }
        /// <summary>
        /// Get all admin users by username.
        /// </summary>
        /// <param name="strUserName"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetAllAdminUserByCurUser(string strUserName)
        {
            // Combines the admins responsible for the user with the system admins. Duplicates
            // collapse on user name and the first entry wins, so a name found in both lists keeps
            // the language from the need-audit list.
            Dictionary<string, string> dicAllAdminUsers = new Dictionary<string, string>();
            UsersEntity curUserEntity = UsersBLL.GetUserByName(strUserName);
            if (curUserEntity == null)
                return dicAllAdminUsers;
            List<UsersEntity> lstAllAdminUsers = UsersBLL.GetAdminsByNeedAuditUser(curUserEntity);
            List<UsersEntity> lstSysAdminUsers = UsersBLL.GetSystemAdminUsers();
            if (lstSysAdminUsers != null && lstSysAdminUsers.Count > 0)
            {
                lstAllAdminUsers.AddRange(lstSysAdminUsers);
            }
            // Distinct().ToList().Count is zero only when the list is empty, so this returns early
            // only for an empty list.
            if (lstAllAdminUsers == null || lstAllAdminUsers.Distinct().ToList().Count == 0)
                return dicAllAdminUsers;
            foreach (UsersEntity item in lstAllAdminUsers)
            { 
                if(!dicAllAdminUsers.ContainsKey(item.UserName))
                dicAllAdminUsers.Add(item.UserName, item.ClientLanguage);
            }

            return dicAllAdminUsers;
        }
        /// <summary>
        /// Ds send to client a msg
        /// MsgType="Notification".
        /// </summary>
        /// <param name="body"></param>
        public static void ShowClientsMsgWithClientLanguage(string body, JobDetail jobDetail, int portCService = 8083, string title = null, string url = null, string language = "ENG")
        {
            // Unlike ShowClientsMsg, body is a resource key. It is looked up in the given language
            // and formatted with the document name as {0}. For example, a resource text "{0} was
            // held" becomes "report.pdf was held". An empty body is sent unchanged.
            try
            {
                if (!OptionBLL.EnableClient())
                    return;

                if (!OptionBLL.EnableClientReminder())
                    return;

                if (!string.IsNullOrEmpty(body))
                {
                    ResHelper ress = new ResHelper(language);
                    body = ress.GetString(body);
                    body = string.Format(body, jobDetail.DocName);
                }

                string guid = string.Empty;
                // enable now try to receive
                DserverShowClientMsg serverToClient = new DserverShowClientMsg();
                serverToClient.MsgType = "Notification";
                serverToClient.Title = string.IsNullOrEmpty(title) ? string.Empty : title;
                serverToClient.Body = body;
                serverToClient.LinkUrl = string.IsNullOrEmpty(url) ? string.Empty : url;
                serverToClient.FunctionGuid = string.IsNullOrEmpty(jobDetail.JobID) ? string.Empty : jobDetail.JobID;

                // Json serializer for this msg
                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverShowClientMsg>(serverToClient); ;

                log.Info(string.Format("Ds send to client a msg,MsgType={0},Body:{1},LinkUrl:{2},Guid:{3}",
                                        serverToClient.MsgType, serverToClient.Body, serverToClient.LinkUrl, serverToClient.FunctionGuid));

                // The same host-name and DNS fallback as ShowClientsMsg, writing the found IP back
                // into jobDetail.ClientIP.
                if (string.IsNullOrEmpty(jobDetail.ClientIP))
                {
                    log.Info(string.Format("jobid:{0}, jobDetail.HostName:{1} ->jobDetail.ClientIP is null or empty!",
                                            jobDetail.JobID, jobDetail.HostName));
                    if (!string.IsNullOrEmpty(jobDetail.HostName))
                    {
                        jobDetail.ClientIP = UsersBLL.GetClientIPByHostname(jobDetail.HostName);
                        log.Info(string.Format("jobid:{0},UsersBLL.GetClientIPByHostname returns ip:{1}",
                                                jobDetail.JobID, jobDetail.ClientIP));
                    }

                    if (string.IsNullOrEmpty(jobDetail.ClientIP) && !string.IsNullOrEmpty(jobDetail.HostName))
                        jobDetail.ClientIP = PrintControl.Common.Utility.GetIPbyHostName(jobDetail.HostName);
                }

                log.Info(string.Format("jobid:{0}, jobDetail.ClientIP:{1}", jobDetail.JobID, jobDetail.ClientIP));
                // Login is checked against the cached table under the job's user name. A user not
                // in the cache, or cached with another IP or a status other than "Y", gets no
                // message.
                if (!IsClientLoginByClientIP(jobDetail.UserName, jobDetail.ClientIP))
                {
                    log.Info(string.Format("This client user logged off on pc with clientip {0}!", jobDetail.ClientIP));
                    return;
                }

                HttpHelper httpHelp = new HttpHelper();
                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", jobDetail.ClientIP, portCService);
                httpHelp.Method = "POST";
                httpHelp.Data = obj;

                RequestUserviceHelper newRequestHelper = new RequestUserviceHelper(httpHelp, jobDetail.JobID, guid);
                Thread fThread = new Thread(new ThreadStart(newRequestHelper.RequestToClient));
                fThread.Start();
            }
            catch (Exception e)
            {
                log.Error("Ds send to client a msg error," + e.Message);
            }
        }
        
        /// <summary>
        /// Ds send to client a msg
        /// MsgType="Notification".
        /// </summary>
        /// <param name="body"></param>
        public static void SendToClientUniversalDriverUserAuditMsg(string title, string body, string clientip, int portCService = 8083)
        {
            // No client-option gate and no login check are applied here. The request runs
            // synchronously through httpHelp.Request(), so the caller waits for the client to
            // answer or for the request to fail; any exception is only logged.
            try
            {
                DserverShowClientMsg serverToClient = new DserverShowClientMsg();
                serverToClient.MsgType = "Notification";
                serverToClient.Title = string.IsNullOrEmpty(title) ? string.Empty : title;
                serverToClient.Body = body;

                // Json serializer for this msg
                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverShowClientMsg>(serverToClient); ;

                log.Info(string.Format("[SendToClientUniversalDriverUserAuditMsg] data is: {0}", obj));

                HttpHelper httpHelp = new HttpHelper();
                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", clientip, portCService);
                httpHelp.Method = "POST";
                httpHelp.Data = obj;

                httpHelp.Request();
            }
            catch (Exception e)
            {
                log.Error("[SendToClientUniversalDriverUserAuditMsg]Ds send to user client a msg error," + e.Message);
            }
        }
        /// <summary>
        /// Sends a "Logoff" message to the given IP on a background thread, using the fixed id
        /// "logoff", when both client options are on. Whether anyone is logged in at that IP is not
        /// checked.
        /// </summary>
        public static void SendToClientLogoffMsg(string title, string body, string clientip, int portCService = 8083)
        {
            try
            {
                if (!OptionBLL.EnableClient())
                    return;

                if (!OptionBLL.EnableClientReminder())
                    return;


                DserverShowClientMsg serverToClient = new DserverShowClientMsg();
                serverToClient.MsgType = "Logoff";
                serverToClient.Title = string.IsNullOrEmpty(title) ? string.Empty : title;
                serverToClient.Body = body;

                // Json serializer for this msg
                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverShowClientMsg>(serverToClient); ;

                log.Info(string.Format("[SendToClientLogoffMsg] data is: {0}", obj));

                HttpHelper httpHelp = new HttpHelper();
                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", clientip, portCService);
                httpHelp.Method = "POST";
                httpHelp.Data = obj;

                RequestUserviceHelper newRequestHelper = new RequestUserviceHelper(httpHelp, "logoff", "logoff");
                Thread fThread = new Thread(new ThreadStart(newRequestHelper.RequestToClient));
                fThread.Start();
            }
            catch (Exception e)
            {
                log.Error("[SendToClientLogoffMsg]Ds send to user client a msg error," + e.Message);
            }
        }
        /// <summary>
        /// Main job notice sender, used by most rejection paths. It is gated on both client
        /// options, carries the job ID as FunctionGuid, resolves a missing client IP from the host
        /// name, and sends only to a user the cache shows as logged in at that IP. Body and title
        /// are sent as given, with no resource lookup.
        /// </summary>
        public static void ShowClientsMsg(string body, JobDetail jobDetail, int portCService = 8083,string title =null, string url = null )
        {
            try
            {
                if (!OptionBLL.EnableClient())
                    return;

                if (!OptionBLL.EnableClientReminder())
                    return;

                string guid = string.Empty;

                // enable now try to receive
                DserverShowClientMsg serverToClient = new DserverShowClientMsg();
                serverToClient.MsgType = "Notification";
                serverToClient.Title = string.IsNullOrEmpty(title) ? string.Empty : title;
                serverToClient.Body = body;
                serverToClient.LinkUrl = string.IsNullOrEmpty(url) ? string.Empty : url;
                serverToClient.FunctionGuid = string.IsNullOrEmpty(jobDetail.JobID) ? string.Empty : jobDetail.JobID;

                // Json serializer for this msg
                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverShowClientMsg>(serverToClient);

                log.Info(string.Format("[ShowClientsMsg]Ds send to client a msg,MsgType={0},Body:{1},LinkUrl:{2},Guid:{3}",
                                        serverToClient.MsgType, serverToClient.Body, serverToClient.LinkUrl, serverToClient.FunctionGuid));
                // When the IP is still empty after both fallbacks, the login check below returns
                // false and nothing is sent.
                if (string.IsNullOrEmpty(jobDetail.ClientIP))
                {
                    log.Info(string.Format("[ShowClientsMsg]jobid:{0}, jobDetail.HostName:{1} ->jobDetail.ClientIP is null or empty!",
                                            jobDetail.JobID, jobDetail.HostName));
                    if (!string.IsNullOrEmpty(jobDetail.HostName))
                    {
                        jobDetail.ClientIP = UsersBLL.GetClientIPByHostname(jobDetail.HostName);
                        log.Info(string.Format("[ShowClientsMsg]jobid:{0},UsersBLL.GetClientIPByHostname returns ip:{1}",
                                                jobDetail.JobID, jobDetail.ClientIP));
                    }

                    if (string.IsNullOrEmpty(jobDetail.ClientIP) && !string.IsNullOrEmpty(jobDetail.HostName))
                        jobDetail.ClientIP = PrintControl.Common.Utility.GetIPbyHostName(jobDetail.HostName);
                }

                log.Info(string.Format("[ShowClientsMsg]jobid:{0}, jobDetail.ClientIP:{1}", jobDetail.JobID, jobDetail.ClientIP));
                if (!IsClientLoginByClientIP(jobDetail.UserName, jobDetail.ClientIP))
                {
                    log.Info(string.Format("[ShowClientsMsg]This client user logged off on pc with clientip {0}!", jobDetail.ClientIP));
                    return;
                }

                HttpHelper httpHelp = new HttpHelper();
                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", jobDetail.ClientIP, portCService);
                httpHelp.Method = "POST";
                httpHelp.Data = obj;

                RequestUserviceHelper newRequestHelper = new RequestUserviceHelper(httpHelp, jobDetail.JobID, guid);
                Thread fThread = new Thread(new ThreadStart(newRequestHelper.RequestToClient));
                fThread.Start();

            }
            catch (Exception e)
            {
                log.Error("[ShowClientsMsg]Ds send to user client a msg error," + e.Message);
            }
        }
        /// <summary>
        /// Reads the user record from the DB on each call. It returns true only when the recorded
        /// ClientIP equals strClientIP and ClientLoginStatus is "Y". An empty IP or an unknown user
        /// gives false.
        /// </summary>
        public static bool IsClientLoginByClientIPFromAvalon(string strUsername, string strClientIP)
        {
            bool isLogin = false;
            if (string.IsNullOrEmpty(strClientIP))
            {
                log.Info(string.Format("[IsClientLoginByClientIPFromAvalon] user:{0} ClientIP is empty.", strUsername));
                return isLogin;
            }
            UsersEntity user = UsersBLL.GetUserByName(strUsername);
            if (user == null)
            {
                log.Info(string.Format("[IsClientLoginByClientIPFromAvalon] user:{0} does not exist in DB.", strUsername));
                return isLogin;
            }

            if (user.ClientIP == strClientIP && user.ClientLoginStatus == "Y")
                isLogin = true;

            return isLogin;
        }
        /// <summary>
        /// Cache-based login check, as opposed to the DB reads of
        /// IsClientLoginByClientIPFromAvalon. An empty IP gives false before the cache is touched.
        /// The cache is filled only when empty, so a login or logoff recorded later is not seen
        /// until the table is cleared.
        /// </summary>
        public static bool IsClientLoginByClientIP(string strUsername, string strClientIP)
        {
            bool isLogin = false;
            if (string.IsNullOrEmpty(strClientIP))
            {
                return isLogin;
            }
            if (HtLoginUserInfo == null || HtLoginUserInfo.Count == 0)
            {
                bool _lockTaken = false;
                try
                {
                    Monitor.Enter(hstbllockobj, ref  _lockTaken);
                    HtLoginUserInfo = new Hashtable();
                    List<UsersEntity> lstUsers = UsersBLL.GetUsers();
                    foreach (UsersEntity item in lstUsers.Where(p => !string.IsNullOrEmpty(p.ClientIP)).ToList())
                    {
                        if (!HtLoginUserInfo.ContainsKey(item.UserName))
                        {
                            List<string> lstUserInfo = new List<string>();
                            lstUserInfo.Add(item.ClientIP);
                            lstUserInfo.Add(item.ClientHostName);
                            lstUserInfo.Add(string.IsNullOrEmpty(item.ClientLoginStatus) ? "N" : item.ClientLoginStatus);
                            HtLoginUserInfo.Add(item.UserName, lstUserInfo);
                        }
                    }
                }
                finally
                {
                    if (_lockTaken)
                    {
                        Monitor.Exit(hstbllockobj);
                    }
                }

            }
            // The lookup tries the exact name, then lower case, then upper case. For example,
            // "JSmith" cached as "jsmith" matches on the second try. The cached IP must equal
            // strClientIP, and the cached status must be "Y".
            if (HtLoginUserInfo.ContainsKey(strUsername))
            {
                List<string> lstUserInfo = HtLoginUserInfo[strUsername] as List<string>;
                if (lstUserInfo[0] == strClientIP)
                    isLogin = (lstUserInfo[2] == "Y");
            }
            else if (HtLoginUserInfo.ContainsKey(strUsername.ToLower()))
            {
                List<string> lstUserInfo = HtLoginUserInfo[strUsername.ToLower()] as List<string>;
                if (lstUserInfo[0] == strClientIP)
                    isLogin = (lstUserInfo[2] == "Y");
            }
            else if (HtLoginUserInfo.ContainsKey(strUsername.ToUpper()))
            {
                List<string> lstUserInfo = HtLoginUserInfo[strUsername.ToUpper()] as List<string>;
                if (lstUserInfo[0] == strClientIP)
                    isLogin = (lstUserInfo[2] == "Y");
            }

            return isLogin;
        }
        /// <summary>
        /// Ds send to client a msg
        /// MsgType="Notification".
        /// </summary>
        /// <param name="body"></param>
        public static void ShowClientsMsgFromClientValidate(string body, UsersEntity user, string fguid, int portCService = 8083, string title = null, string url = null)
        {
            // Sends to the IP stored in the user record, with no host-name fallback. The fguid
            // doubles as FunctionGuid and as the request id. A null user, a disabled option, an
            // empty IP or a failed cache login check ends the call without sending.
            try
            {
                if (user == null)
                    return;

                if (!OptionBLL.EnableClient())
                    return;

                if (!OptionBLL.EnableClientReminder())
                    return;

                string guid = string.Empty;

                // enable now try to receive
                DserverShowClientMsg serverToClient = new DserverShowClientMsg();
                serverToClient.MsgType = "Notification";
                serverToClient.Title = string.IsNullOrEmpty(title) ? string.Empty : title;
                serverToClient.Body = body;
                serverToClient.LinkUrl = string.IsNullOrEmpty(url) ? string.Empty : url;
                serverToClient.FunctionGuid = string.IsNullOrEmpty(fguid) ? string.Empty : fguid;

                // Json serializer for this msg
                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverShowClientMsg>(serverToClient);

                log.Info(string.Format("[ShowClientsMsgFromClientValidate]Ds send to client a msg,MsgType={0},Body:{1},LinkUrl:{2},Guid:{3}",
                                        serverToClient.MsgType, serverToClient.Body, serverToClient.LinkUrl, serverToClient.FunctionGuid));

                if (string.IsNullOrEmpty(user.ClientIP))
                {
                    log.Info(string.Format("[ShowClientsMsgFromClientValidate]user {0} ip is empty.", user.UserName));                    
                    return ;
                }

                if (!IsClientLoginByClientIP(user.UserName, user.ClientIP))
                {
                    log.Info(string.Format("[ShowClientsMsgFromClientValidate] user {0} logged off on pc with ip:{1}", user.UserName, user.ClientIP));
                    return;
                }

                HttpHelper httpHelp = new HttpHelper();
                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", user.ClientIP, portCService);
                httpHelp.Method = "POST";
                httpHelp.Data = obj;

                RequestUserviceHelper newRequestHelper = new RequestUserviceHelper(httpHelp, fguid, guid);
                Thread fThread = new Thread(new ThreadStart(newRequestHelper.RequestToClient));
                fThread.Start();

            }
            catch (Exception e)
            {
                log.Error("Ds send to user client a msg error," + e.Message);
            }
        }

        /// <summary>
        /// Ds send to admin clients a msg
        /// MsgType="Notification".
        /// </summary>
        /// <param name="body"></param>
        public static void ShowClientsMsgToAdmins(string jguid, string urname,string adminur, string body, string cip, int portCService = 8083, string title = null, string url = null)
        {
            // The empty-IP check comes before the option checks so the log names the admin. The
            // login is checked against the cache under the admin's name, and "adminnotification"
            // is the fixed request id.
            try
            {
                if (string.IsNullOrEmpty(cip))
                {
                    log.Info(string.Format("[ShowClientsMsgToAdmins] admin user {0} ip in hastable is null...", adminur));
                    return ;
                }
                if (!OptionBLL.EnableClient())
                    return;

                if (!OptionBLL.EnableClientReminder())
                    return;

                if (!IsClientLoginByClientIP(adminur, cip))
                {
                    log.Info(string.Format("[ShowClientsMsgToAdmins] admin user {0} logged off on pc with ip:{1}", adminur, cip));
                    return;
                }

                string guid = string.Empty;

                // enable now try to receive
                DserverShowClientMsg serverToClient = new DserverShowClientMsg();
                serverToClient.MsgType = "Notification";
                serverToClient.Title = string.IsNullOrEmpty(title) ? string.Empty : title;
                serverToClient.Body = body;
                serverToClient.LinkUrl = string.IsNullOrEmpty(url) ? string.Empty : url;
                serverToClient.FunctionGuid = string.IsNullOrEmpty(jguid) ? string.Empty : jguid;

                // Json serializer for this msg
                String obj = PrintControl.Common.Utility.GetSerializerJson<DserverShowClientMsg>(serverToClient);

                log.Info(string.Format("[ShowClientsMsgToAdmins]Ds send to client a msg,MsgType={0},Body:{1},LinkUrl:{2},Guid:{3}",
                                        serverToClient.MsgType, serverToClient.Body, serverToClient.LinkUrl, serverToClient.FunctionGuid));           

                HttpHelper httpHelp = new HttpHelper();
                httpHelp.HttpUrl = string.Format("http://{0}:{1}/", cip, portCService);
                httpHelp.Method = "POST";
                httpHelp.Data = obj;

                RequestUserviceHelper newRequestHelper = new RequestUserviceHelper(httpHelp, "adminnotification", guid);
                Thread fThread = new Thread(new ThreadStart(newRequestHelper.RequestToClient));
                fThread.Start();
                
            }
            catch (Exception e)
            {
                log.Error("[ShowClientsMsgToAdmins]Ds send to admin client a msg error," + e.Message);
            }
        }

        /// <summary>
        /// Judge whether can print.
        /// </summary>
        /// <param name="printer"></param>
        /// <param name="server"></param>
        /// <param name="user"></param>
        /// <param name="jobDetail"></param>
        /// <param name="totalCost"></param>
        /// <returns></returns>
        public static string CheckConfig(PrintersEntity printer, ServersEntity server, UsersEntity user, GroupsEntity group, JobDetail jobDetail, decimal totalCost, out string resultDesc)
        {
            // Applies the rules in a fixed order, and the first failure wins. A failure sets
            // resultDesc, sends the user a localized print error on port 8083, and returns "DEL";
            // if every rule passes the result is "SUCCESS" and "WP". Printer-side rules use the
            // printer's config, falling back to the server's. User-side rules use the user's
            // config, falling back to the non-null config found by group.
            ResHelper rh = new ResHelper("ENG");

            // Check balance
            ConfigQuotaEntity configQuota = ConfigsBLL.GetConfigQuotaByConfigID(user.ConfigID);
            if (configQuota == null)
                configQuota = ConfigsBLL.GetNotNullQuotaConfigEntity(user.GroupID);

            // The balance check runs only when the quota type is not "U" and the job costs
            // something, so free jobs never wait on UserInUse.
            if (configQuota.QuotaType != "U" && totalCost > 0)
            {
                //Now check balance will be incorrect if user print simply and quickly.
                while(!UserInUse.TryAdd(user.UserName))
                {
                    // Spins in 100 ms steps until TryAdd accepts the name. CheckJobDetail removes
                    // the name after the job is queued or logged, so a user's concurrent jobs are
                    // checked one after another against a balance that already reflects the
                    // earlier job.
                    Thread.Sleep(100);
                }

                // The user and quota config are re-read after the wait, so the balance includes
                // whatever the job that held the name just recorded.
                user = UsersBLL.GetUserByID(user.UserID);
                configQuota = ConfigsBLL.GetConfigQuotaByConfigID(user.ConfigID);
                if (configQuota == null)
                    configQuota = ConfigsBLL.GetNotNullQuotaConfigEntity(user.GroupID);
        
                decimal balance = UsersBLL.GetBalance(configQuota, user);

                // First test: the job alone. For example, balance 3.000 and totalCost 4.000 is
                // rejected with Message2, which shows both amounts to three decimals.
                if (totalCost > balance)
                {
                    log.Info(string.Format("user:{0}, current balance={1}, totalCost={2}, totalCostInQ null", user.UserName, balance, totalCost));
                    resultDesc = "InsufficientQuota";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message2"), balance.ToString("f3"), totalCost.ToString("f3")), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }

                // Get quota consumed in printqueue
                List<PrintQueueEntity> printQueues = PrintQueueBLL.GetPrintQueueByUserName(user.UserName);
                // Jobs already waiting in the print queue are priced and added, because their cost
                // is not yet reflected in the balance.
                decimal totalCostInQ = 0.0M;

                ////Put following two lines out of foreach is to aviod the concurrency
                decimal pagesPaperM = 0.0M, pagesPaperC = 0.0M;  //m-mono,c-color, 
                decimal pagesTonerM = 0.0M, pagesTonerC = 0.0M;
                // Each queued job is priced as one paper size and colour with its copies and
                // duplex, on the current printer's IP. The ref counters accumulate across all
                // items and are not read afterwards.
                foreach (PrintQueueEntity item in printQueues)
                {
                    PaperInfo pInfo = new PaperInfo();
                    pInfo.PaperSize = item.PAPER_SIZE;
                    pInfo.Color = item.COLOR;
                    pInfo.PagesCount = item.TOTAL_PAGES;
                    List<PaperInfo> pList = new List<PaperInfo>();
                    pList.Add(pInfo);

                    PrintInfo pItem = new PrintInfo();
                    pItem.Copies = item.COPIES;
                    pItem.Duplex = item.DUPLEX;
                    pItem.PaperInfo = pList;

                    ////Separate mono and color pages
                    totalCostInQ = totalCostInQ + CostBLL.GetTotalMonoColorPaperCost(printer.PrinterIP, pItem,ref pagesPaperM, ref pagesPaperC,
                                                                                     ref pagesTonerM, "P");
                }

                // Second test: the job plus the queued jobs. For example, balance 10, totalCost 4
                // and totalCostInQ 7 give 11 > 10, so the job is rejected with Message3 showing
                // all three amounts.
                if (totalCost + totalCostInQ > balance)
                {
                    log.Info(string.Format("user:{0}, current balance={1}, totalCost={2}, totalCostInQ={3}",
                                                            user.UserName, balance, totalCost, totalCostInQ));

                    resultDesc = "InsufficientQuota";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message3"), balance.ToString("f3"), totalCost.ToString("f3"), totalCostInQ.ToString("f3")), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }

                log.Info(string.Format("Information: user:{0}, current balance={1}, totalCost={2}, totalCostInQ={3}",
                                                        user.UserName, balance, totalCost, totalCostInQ));
            }

            // Check whether is authorised to print Color or Mono by GroupID
            ConfigFunctionEntity configFunction = ConfigsBLL.GetConfigFunctionByConfigID(printer.ConfigID) 
                                                  ?? ConfigsBLL.GetConfigFunctionByConfigID(server.ConfigID);
            // The function limits apply only to print jobs ("P"). A colour job fails when
            // ColorPrint is "N"; any non-colour job fails when MonoPrint is "N". A null
            // printer/server config skips this check.
            if (configFunction != null && jobDetail.JobType == "P")
            {
                if (jobDetail.Color == (int)ColorType.Color && configFunction.ColorPrint == "N")
                {
                    resultDesc = "OutOfFunction";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message4"), jobDetail.PrinterName), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
                if (jobDetail.Color != (int)ColorType.Color && configFunction.MonoPrint == "N")
                {
                    resultDesc = "OutOfFunction";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message5"), jobDetail.PrinterName), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }

            // The user-side function config comes from the user's config, then the group's config,
            // then the non-null entity found by group ID.
            ConfigFunctionEntity configFunction1 = ConfigsBLL.GetConfigFunctionByConfigID(user.ConfigID) 
                                                   ?? ConfigsBLL.GetConfigFunctionByConfigID(group.ConfigID);
            if (configFunction1 == null)
                configFunction1 = ConfigsBLL.GetNotNullFunctionConfigEntity(user.GroupID);

            if (configFunction1 != null && jobDetail.JobType == "P")
            {
                if (jobDetail.Color == (int)ColorType.Color && configFunction1.ColorPrint == "N")
                {
                    resultDesc = "OutOfFunction";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message4"), jobDetail.PrinterName), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
                if (jobDetail.Color != (int)ColorType.Color && configFunction1.MonoPrint == "N")
                {
                    resultDesc = "OutOfFunction";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message5"), jobDetail.PrinterName), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }


            // Check whether current user is within the authorised list of printer or server
            ConfigUserEntity configUser = ConfigsBLL.GetConfigUserByConfigID(printer.ConfigID) 
                                          ?? ConfigsBLL.GetConfigUserByConfigID(server.ConfigID);
            // "A" allows every user except those listed; "D" denies every user except those
            // listed; any other value sets no user restriction. For example, under "D" with items
            // for users 3 and 8, user 5 is rejected as "UserInExceptList".
            IList<ConfigUserItemEntity> configUserItems = ConfigsBLL.GetConfigUserItems(configUser.ConfigID);

            if (configUser.AllowOrDenyAllUser == "A")
            {
                if (configUserItems.Select(q => q.UserID).Contains(user.UserID))
                {
                    resultDesc = "UserInExceptList";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message6"), jobDetail.PrinterName), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }
            if (configUser.AllowOrDenyAllUser == "D")
            {
                if (!configUserItems.Select(q => q.UserID).Contains(user.UserID))
                {
                    resultDesc = "UserInExceptList";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message6"), jobDetail.PrinterName), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }

            // The user's own printer list applies the same "A"/"D" rule to printer IDs, falling
            // back to the group's non-null printer config.
            ConfigPrinterEntity configPrinter = ConfigsBLL.GetConfigPrinterByConfigID(user.ConfigID);
            if (configPrinter == null)
                configPrinter = ConfigsBLL.GetNotNullPrinterConfigEntity(user.GroupID);

            IList<ConfigPrinterItemEntity> configPrinterItems = ConfigsBLL.GetConfigPrinterItems(configPrinter.ConfigID);

            if (configPrinter.AllowOrDenyAllPrinter == "A")
            {
                if (configPrinterItems.Select(q => q.PrinterID).Contains(printer.PrinterID))
                {
                    resultDesc = "PrinterInExceptList";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message6"), jobDetail.PrinterName), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }
            if (configPrinter.AllowOrDenyAllPrinter == "D")
            {
                if (!configPrinterItems.Select(q => q.PrinterID).Contains(printer.PrinterID))
                {
                    resultDesc = "PrinterInExceptList";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(string.Format(rh.GetString("ClientMsg_Message6"), jobDetail.PrinterName), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }

            // Check whether print with ConfigTime
            ConfigTimeEntity configTime = ConfigsBLL.GetConfigTimeByConfigID(printer.ConfigID) 
                                          ?? ConfigsBLL.GetConfigTimeByConfigID(server.ConfigID);
            IList<ConfigTimeItemEntity> configTimeItems = ConfigsBLL.GetConfigTimeItemsByConfigID(configTime.ConfigID);
            DateTime now = DateTime.Now;

            // The time rules number the days Monday 1 .. Sunday 7 (PropTime)
            int day = now.DayOfWeek == DayOfWeek.Sunday ? 7 : Utility.WeekDay(now.DayOfWeek);
            int hour = now.Hour;

            if (configTime.NoPrintFlag == "Y")
            {
                // With NoPrintFlag "Y", a time item matching today's day number and the current
                // hour blocks printing. For example, at 14:30 on day 2, an item with WeekDay 2 and
                // ItemTime 14 rejects the job as "OutOfTime".
                if (configTimeItems.Where(q => q.WeekDay == day).Select(q => q.ItemTime).Contains(hour))
                {
                    resultDesc = "OutOfTime";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(rh.GetString("ClientMsg_Message7"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }

            // The same blocked-hour rule from the user's time config, or the group's non-null one.
            ConfigTimeEntity configTime1 = ConfigsBLL.GetConfigTimeByConfigID(user.ConfigID);
            if (configTime1 == null)
                configTime1 = ConfigsBLL.GetNotNullTimeConfigEntity(user.GroupID);
            IList<ConfigTimeItemEntity> configTimeItems1 = ConfigsBLL.GetConfigTimeItemsByConfigID(configTime1.ConfigID);
            if (configTime1.NoPrintFlag == "Y")
            {
                if (configTimeItems1.Where(q => q.WeekDay == day).Select(q => q.ItemTime).Contains(hour))
                {
                    resultDesc = "OutOfTime";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(rh.GetString("ClientMsg_Message7"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }

            // Check ConfigFilve
            ConfigFileEntity configFile = ConfigsBLL.GetConfigFileByConfigID(printer.ConfigID) 
                                          ?? ConfigsBLL.GetConfigFileByConfigID(server.ConfigID);
            IList<ConfigFileItemEntity> configFileItems = ConfigsBLL.GetConfigFileItemsByConfigID(configFile.ConfigID);

            // For example, 10 pages times 2 copies gives 20. With MaxPages 15 the job fails as
            // "OutOfMaxPages"; a MaxPages of 0 sets no page limit.
            int totalPages = jobDetail.Pages * jobDetail.Copies;
            // The file type is looked up by the document name's suffix. An unknown or missing
            // suffix gives null, which only the "D" rule below rejects.
            FileTypesEntity ftEntity = OptionBLL.GetFileTypeBySuffix(Utility.GetFileType(jobDetail.DocName.Trim()));

            if (configFile.MaxPages != 0 && totalPages > configFile.MaxPages)
            {
                resultDesc = "OutOfMaxPages";
                rh = new ResHelper(user.ClientLanguage);
                ShowClientsMsg(rh.GetString("ClientMsg_Message8"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                return "DEL";
            }
            // Keywords are separated by semicolons, and empty pieces are skipped. Matching is a
            // case-insensitive substring test on the document name. For example, "secret;;draft"
            // rejects "Draft_v2.docx" because "DRAFT" occurs in "DRAFT_V2.DOCX".
            if (configFile.DenyKeywords != string.Empty)
            {
                string[] keywords = configFile.DenyKeywords.Split(';');
                foreach (string item in keywords)
                {
                    if (!string.IsNullOrEmpty(item) && jobDetail.DocName.ToUpper().Contains(item.ToUpper()))
                    {
                        resultDesc = "DenyKeywords";
                        rh = new ResHelper(user.ClientLanguage);
                        ShowClientsMsg(rh.GetString("ClientMsg_Message9"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                        return "DEL";
                    }
                }
            }
            // MaxCost 0 sets no cost limit; otherwise the job's totalCost must not exceed it.
            if (configFile.MaxCost != 0 && totalCost > configFile.MaxCost)
            {
                resultDesc = "OutOfMaxCost";
                rh = new ResHelper(user.ClientLanguage);
                ShowClientsMsg(rh.GetString("ClientMsg_Message10"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                return "DEL";
            }
            if (ftEntity != null)
            {
                // "A" rejects the listed file types; "D" accepts only the listed ones.
                if (configFile.AllowOrDenyAllFile == "A")
                {
                    if (configFileItems.Select(q => q.FileTypeID).Contains(ftEntity.FileTypeID))
                    {
                        resultDesc = "OutOfFileTypes";
                        rh = new ResHelper(user.ClientLanguage);
                        ShowClientsMsg(rh.GetString("ClientMsg_Message11"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                        return "DEL";
                    }
                }
                if (configFile.AllowOrDenyAllFile == "D")
                {
                    if (!configFileItems.Select(q => q.FileTypeID).Contains(ftEntity.FileTypeID))
                    {
                        resultDesc = "OutOfFileTypes";
                        rh = new ResHelper(user.ClientLanguage);
                        ShowClientsMsg(rh.GetString("ClientMsg_Message11"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                        return "DEL";
                    }
                }
            }
            else
            {
                if (configFile.AllowOrDenyAllFile == "D")
                {
                    resultDesc = "OutOfFileTypes";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(rh.GetString("ClientMsg_Message11"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }

            // The same page, keyword, cost and file-type rules are repeated from the user's file
            // config, or the group's non-null one. A job must pass both sides.
            ConfigFileEntity configFile1 = ConfigsBLL.GetConfigFileByConfigID(user.ConfigID);
            if (configFile1 == null)
                configFile1 = ConfigsBLL.GetNotNullFileConfigEntity(user.GroupID);

            IList<ConfigFileItemEntity> configFileItems1 = ConfigsBLL.GetConfigFileItemsByConfigID(configFile1.ConfigID);

            if (configFile1.MaxPages != 0 && totalPages > configFile1.MaxPages)
            {
                resultDesc = "OutOfMaxPages";
                rh = new ResHelper(user.ClientLanguage);
                ShowClientsMsg(rh.GetString("ClientMsg_Message8"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                return "DEL";
            }
            if (configFile1.DenyKeywords != string.Empty)
            {
                string[] keywords = configFile1.DenyKeywords.Split(';');
                foreach (string item in keywords)
                {
                    if (!string.IsNullOrEmpty(item) && jobDetail.DocName.ToUpper().Contains(item.ToUpper()))
                    {
                        resultDesc = "DenyKeywords";
                        rh = new ResHelper(user.ClientLanguage);
                        ShowClientsMsg(rh.GetString("ClientMsg_Message9"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                        return "DEL";
                    }
                }
            }
            if (configFile1.MaxCost != 0 && totalCost > configFile1.MaxCost)
            {
                resultDesc = "OutOfMaxCost";
                rh = new ResHelper(user.ClientLanguage);
                ShowClientsMsg(rh.GetString("ClientMsg_Message10"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                return "DEL";
            }
            if (ftEntity != null)
            {
                if (configFile1.AllowOrDenyAllFile == "A")
                {
                    if (configFileItems1.Select(q => q.FileTypeID).Contains(ftEntity.FileTypeID))
                    {
                        resultDesc = "OutOfFileTypes";
                        rh = new ResHelper(user.ClientLanguage);
                        ShowClientsMsg(rh.GetString("ClientMsg_Message11"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                        return "DEL";
                    }
                }
                if (configFile1.AllowOrDenyAllFile == "D")
                {
                    if (!configFileItems1.Select(q => q.FileTypeID).Contains(ftEntity.FileTypeID))
                    {
                        resultDesc = "OutOfFileTypes";
                        rh = new ResHelper(user.ClientLanguage);
                        ShowClientsMsg(rh.GetString("ClientMsg_Message11"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                        return "DEL";
                    }
                }
            }
            else
            {
                if (configFile1.AllowOrDenyAllFile == "D")
                {
                    resultDesc = "OutOfFileTypes";
                    rh = new ResHelper(user.ClientLanguage);
                    ShowClientsMsg(rh.GetString("ClientMsg_Message11"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                    return "DEL";
                }
            }

            ConfigFileEntity configFile2 = ConfigsBLL.GetConfigFileByConfigID(printer.ConfigID) 
                                           ?? ConfigsBLL.GetConfigFileByConfigID(server.ConfigID);
            // MaxFileSize is multiplied by 1024 before being compared with TotalSize. For example,
            // 500 gives a limit of 512000, and a value of 0 sets no limit. The printer-side config
            // is read again here rather than reusing configFile.
            if (configFile2.MaxFileSize != 0 && jobDetail.TotalSize > configFile2.MaxFileSize * 1024)
            {
                resultDesc = "OutOfMaxSize";
                rh = new ResHelper(user.ClientLanguage);
                ShowClientsMsg(rh.GetString("ClientMsg_Message12"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                return "DEL";
            }


            // Check MaxFileSize from ConfigUser
            ConfigFileEntity configFile3 = ConfigsBLL.GetConfigFileByConfigID(user.ConfigID);
            // The same size limit from the user's file config, or the group's non-null one.
            if (configFile3 == null)
                configFile3 = ConfigsBLL.GetNotNullFileConfigEntity(user.GroupID);

            if (configFile3.MaxFileSize != 0 && jobDetail.TotalSize > configFile3.MaxFileSize * 1024)
            {
                resultDesc = "OutOfMaxSize";
                rh = new ResHelper(user.ClientLanguage);
                ShowClientsMsg(rh.GetString("ClientMsg_Message12"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                return "DEL";
            }

            //Check printer CtDenyKeywords
            if (printer.CtDenyKeywords != null && !string.IsNullOrEmpty(printer.CtDenyKeywords.Trim()) &&
                jobDetail.FindFilterKeyWord == (int)KeywordType.KeywordEnable)
            {
                // The printer's filter keyword list rejects the job only when the list is
                // non-blank and the driver reports a match through FindFilterKeyWord.
                resultDesc = "FindFilterKeyWord";
                rh = new ResHelper(user.ClientLanguage);
                ShowClientsMsg(rh.GetString("ClientMsg_Message21"), jobDetail, 8083, rh.GetString("ClientMsg_PrintError"));

                return "DEL";
            }


            // Reaching here means every rule passed. The caller still decides between queueing the
            // job and logging it as "WP".
            resultDesc = "SUCCESS";
            return "WP";
        }

        /// <summary>
        /// Runs the same printer-or-server user list test as CheckConfig, but returns a plain bool.
        /// It sends no message and sets no result text.
        /// </summary>
        public static bool CheckUser(PrintersEntity printer, ServersEntity server, UsersEntity user)
        {
            ConfigUserEntity configUser = ConfigsBLL.GetConfigUserByConfigID(printer.ConfigID) 
                                          ?? ConfigsBLL.GetConfigUserByConfigID(server.ConfigID);
            IList<ConfigUserItemEntity> configUserItems = ConfigsBLL.GetConfigUserItems(configUser.ConfigID);

            if (configUser.AllowOrDenyAllUser == "A")
            {
                if (configUserItems.Select(q => q.UserID).Contains(user.UserID))
                {
                    return false;
                }
            }
            if (configUser.AllowOrDenyAllUser == "D")
            {
                if (!configUserItems.Select(q => q.UserID).Contains(user.UserID))
                {
                    return false;
                }
            }

            return true;
        }


        //If user's setting is "A", get is audit from Group 1
        public static string GetGroupIsAuditSetting(int groupid)
        {
            // Starts at the given group and, while the value is "A", reads Uda01 as the next group
            // ID and takes that group's value. For example, a group with "A" and Uda01 "1", where
            // group 1 has "Y", resolves to "Y". The walk stops at a missing group, still returning
            // "A". A non-numeric Uda01 makes Convert.ToInt32 throw.
            GroupsEntity g = GroupsBLL.GetGroupByID(groupid);
            string id = g.Uda01; //parentid
            string isaudit = g.IsAudit;

            while (isaudit == "A")
            {
                GroupsEntity gg = GroupsBLL.GetGroupByID(Convert.ToInt32(id));
                if (gg == null)
                    break;
                isaudit = gg.IsAudit;
                id = gg.Uda01;
            }

            return isaudit;
        }

        //If user's setting is "A", get is audit from Group 1
        public static string GetGroupCardAuditSetting(int groupid)
        {
            // The same parent walk as GetGroupIsAuditSetting, reading IsCardAudit.
            GroupsEntity g = GroupsBLL.GetGroupByID(groupid);
            string id = g.Uda01; //parentid
            string isaudit = g.IsCardAudit;

            while (isaudit == "A")
            {
                GroupsEntity gg = GroupsBLL.GetGroupByID(Convert.ToInt32(id));
                if (gg == null)
                    break;
                isaudit = gg.IsCardAudit;
                id = gg.Uda01;
            }

            return isaudit;
        }

        //If user's setting is "A", get is audit from Group 1
        public static string GetGroupFollowMeSetting(int groupid)
        {
            // The same parent walk, reading IsFollowMe.
            GroupsEntity g = GroupsBLL.GetGroupByID(groupid);
            string id = g.Uda01; //parentid
            string isaudit = g.IsFollowMe;

            while (isaudit == "A")
            {
                GroupsEntity gg = GroupsBLL.GetGroupByID(Convert.ToInt32(id));
                if (gg == null)
                    break;
                isaudit = gg.IsFollowMe;
                id = gg.Uda01;
            }

            return isaudit;
        }


        //If user's setting is "A", get is ClientAudit from Group 1
        public static string GetGroupClientAuditSetting(int groupid)
        {
            // The same parent walk, reading IsClientAudit. CheckJobDetail adds "W" only when the
            // result is "Y".
            GroupsEntity g = GroupsBLL.GetGroupByID(groupid);
            string id = g.Uda01; //parentid
            string isaudit = g.IsClientAudit;

            while (isaudit == "A")
            {
                GroupsEntity gg = GroupsBLL.GetGroupByID(Convert.ToInt32(id));
                if (gg == null)
                    break;
                isaudit = gg.IsClientAudit;
                id = gg.Uda01;
            }

            return isaudit;
        }

        //If user's setting is "A", get is universaldriverUserAudit from Group 1
        public static string GetGroupUniversalDriverUserAuditSetting(int groupid)
        {
            // The same parent walk, reading IsUniversalDriverUserAudit. It is used by both
            // CheckJobDetail and CheckUnivsalDriverUserAudit.
            GroupsEntity g = GroupsBLL.GetGroupByID(groupid);
            string id = g.Uda01; //parentid
            string isaudit = g.IsUniversalDriverUserAudit;

            while (isaudit == "A")
            {
                GroupsEntity gg = GroupsBLL.GetGroupByID(Convert.ToInt32(id));
                if (gg == null)
                    break;
                isaudit = gg.IsUniversalDriverUserAudit;
                id = gg.Uda01;
            }

            return isaudit;
        }

        /// <summary>
        /// Posts an HttpMsg JSON with the given type and an empty value to the server's IP on port
        /// 8084. The call is synchronous, and it returns the response text, or "" when the request
        /// throws.
        /// </summary>
        public static string SendHttpMessageToSNMPService(string msgType, ServersEntity server)
        {
            HttpMsg ss = new HttpMsg();
            ss.MsgType = msgType;
            ss.Value = string.Empty;

            // Json serializer for this msg
            String obj = Utility.GetSerializerJson<HttpMsg>(ss);
            string result = "";

            HttpHelper httpHelp = new HttpHelper();
            httpHelp.HttpUrl = string.Format("http://{0}:{1}/", server.ServerIP, "8084");
            httpHelp.Method = "POST";
            httpHelp.Data = obj;


            try
            {
                result = httpHelp.Request();

                return result;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
