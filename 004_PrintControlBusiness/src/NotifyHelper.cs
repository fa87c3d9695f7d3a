/*
 * Builds and sends print-job notifications as a Windows messenger popup to the job's computer, as
 * HTML e-mail, or both, plus two plain mail helpers for ping alerts and scanned files. A
 * constructor captures the job details, and then Send drives everything. Send loads the notify
 * option for the code in _notifyAt, the user, the mail setting, the printer and the server. It
 * computes cost and page totals into fields and collects recipient addresses. It then calls
 * GetNotifyMessage, which reads those fields, so the message must be built after they are set.
 * Recipient selection then continues in SendMailMessage or SendMailMessageByDic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using log4net;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.ResStrings;

namespace PrintControl.Business
{
    public class NotifyHelper
    {
        #region parameters

        /// <summary>
        /// Logger named "DataServerLog"; every failure in this class is logged here rather than
        /// rethrown.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger("DataServerLog");
        private readonly decimal _colorPages;
        private readonly string _computer;
        private readonly int _copies;
        private readonly string _document;
        private readonly string _duplex;
        private readonly decimal _monoPages;
        private readonly string _notifyAt;
        private readonly string _paperSize;
        private readonly string _printerName;
        private readonly string _resultDesc;
        private readonly string _userName;

        private readonly string _auditBy;
        private readonly string _auditResult;

        /// <summary>
        /// Instance-wide recipient list that Send, SendScanFiles and the mail helpers append to.
        /// The mail helpers can take this same list object as their working list, so clearing or
        /// trimming it there also changes this field.
        /// </summary>
        private List<string> _mailTo = new List<string>();
        /// <summary>
        /// Set by both job constructors; the other totals below are computed in Send just before
        /// the message text is built.
        /// </summary>
        private DateTime _submitTime;
        private decimal _totalCost;
        private decimal _totalPages;
        private decimal _unitCost;

        /// <summary>
        /// Filled from the printer's server in Send and substituted for %PrinterServer%; it stays
        /// null until Send reaches that point.
        /// </summary>
        private string _serverName;

        #endregion


        /// <summary>
        /// Win32 messenger call with Unicode strings. In the Win32 signature the second argument is
        /// the recipient name, which is the argument SendPopupMessage fills with the job's
        /// computer.
        /// </summary>
        [DllImport("Netapi32", CharSet = CharSet.Unicode)]
        public static extern int NetMessageBufferSend(
            string servername,
            string fromname,
            string msgname,
            string buf,
            int buflen);

        /// <summary>
        /// Leaves every field unset; SendPingError reads no fields, so it works on an instance
        /// built this way.
        /// </summary>
        public NotifyHelper()
        {
            
        }

        /// <summary>
        /// Job constructor without audit details. _auditBy and _auditResult stay null, and Replace
        /// with a null value removes %ManualAuditBy% and %ManualAuditNote% from the text.
        /// </summary>
        public NotifyHelper(string notifyAt, string printerName, string computer, string user, string document, DateTime submitTime,
            string paperSize, string duplex, decimal monoPages, decimal colorPages, int copies, string resultDesc)
        {
            _notifyAt = notifyAt;
            _printerName = printerName;
            _computer = computer;
            _userName = user;
            _document = document;
            _paperSize = paperSize;
            _duplex = duplex;
            _resultDesc = resultDesc;
            _copies = copies;
            _monoPages = monoPages;
            _colorPages = colorPages;
            _submitTime = submitTime;
        }

        /// <summary>
        /// Same as the job constructor above, plus the auditor name and audit note used by the
        /// manual-audit placeholders.
        /// </summary>
        public NotifyHelper(string notifyAt, string printerName, string computer, string user, string document, DateTime submitTime,
            string paperSize, string duplex, decimal monoPages, decimal colorPages, int copies, string resultDesc,string auditBy,string auditResult)
        {
            _notifyAt = notifyAt;
            _printerName = printerName;
            _computer = computer;
            _userName = user;
            _document = document;
            _paperSize = paperSize;
            _duplex = duplex;
            _resultDesc = resultDesc;
            _copies = copies;
            _monoPages = monoPages;
            _colorPages = colorPages;
            _submitTime = submitTime;
            _auditBy = auditBy;
            _auditResult = auditResult;
        }

        /// <summary>
        /// 普通提示
        /// </summary>
        public NotifyHelper(string user)
        {
            // Only the user name is set; this suits SendScanFiles, which needs nothing else.
            _userName = user;
        }

        /// <summary>
        /// Any exception thrown inside, including one from a missing notify option, is logged and
        /// swallowed, so callers never see a failure.
        /// </summary>
        public void Send()
        {
            try
            {
                // Looks up the notify option for this code; InUse "N" turns this notification off
                // before any other lookup.
                var notify = OptionBLL.GetOptionNotifyByNotifyAt(_notifyAt);
                
                if (notify.InUse == "N")
                {
                    return;
                }

                // Each missing prerequisite (user, mail setting, printer, server) ends Send
                // silently, except the mail setting, which also logs a warning.
                var user = UsersBLL.GetUserByName(_userName);

                if (user == null)
                {
                    return;
                }

                var mail = OptionBLL.GetSettingByF0(Constant.SettingNotifyMail);

                if (mail == null)
                {
                    log.Warn("Can not found mail setting.");

                    return;
                }
                // The job user's own address is collected only if it is present, the user has not
                // opted out, the setting's F8 is not "N", and the code is not "4".
                // SendMailMessageByDic repeats this same test.
                if (!string.IsNullOrEmpty(user.UserEmail) && user.IsReceiveNotify != "N" && mail.F8 != "N" && _notifyAt != "4")
                {
                    _mailTo.Add(user.UserEmail);
                }

                // The printer is resolved by name so its server and the cost calculation can be
                // found.
                var printer = PrintersBLL.GetPrinterByPrinterName(this._printerName);

                if (printer == null)
                {
                    return;
                }

                var server = ServersBLL.GetServerByServerID(printer.ServerID);
                
                if (server == null)
                {
                    return;
                }

                _serverName = server.ServerName;

                _totalCost = CostBLL.GetTotalCost(printer, server, this._paperSize, this._colorPages, this._monoPages, this._copies, this._duplex, "P", 1);
               
                // Example: 3 mono + 1 color pages with 2 copies gives (3 + 1) * 2 = 8 pages.
                _totalPages = (_monoPages + _colorPages) * _copies;
                // With a total cost of 4.00 and 8 pages the unit cost is 0.5. When there are 0
                // pages the divisor becomes 1, so the unit cost equals the total cost and no
                // division by zero occurs.
                _unitCost = _totalCost / (_totalPages == 0 ? 1 : _totalPages);

                #region 管理员提醒需要手工审核用户

                // Maps an administrator's e-mail address to a message rendered in that
                // administrator's client language. It stays empty for codes other than 3, 4 and 5,
                // or when no qualifying administrator is found.
                var dicUserMsgtxt = new Dictionary<string, string>();
                // For codes 4 and 5, the administrators returned for this user are added as
                // recipients, provided they have an address and have not opted out.
                if (_notifyAt == "4" || _notifyAt == "5")
                {
                    var users = UsersBLL.GetAdminsByNeedAuditUser(user);
                    users.Where(q => !string.IsNullOrEmpty(q.UserEmail) && q.IsReceiveNotify != "N").ToList().ForEach(q => _mailTo.Add(q.UserEmail));
                    // Administrators sharing one e-mail address share one entry; the last one's
                    // language is used.
                    users.Where(q => !string.IsNullOrEmpty(q.UserEmail) && q.IsReceiveNotify != "N").ToList().ForEach(p => dicUserMsgtxt[p.UserEmail] = GetNotifyMessage(notify, p.ClientLanguage, user.CurrentQuota));
                }

                #endregion

                #region 管理员提醒打印权限审核

                // Code 3 does the same with the administrator list from GetAdminsByPrintFailUser.
                if (_notifyAt == "3")
                {
                    var users = UsersBLL.GetAdminsByPrintFailUser(user);
                    users.Where(q => !string.IsNullOrEmpty(q.UserEmail) && q.IsReceiveNotify != "N").ToList().ForEach(q => _mailTo.Add(q.UserEmail));
                    users.Where(q => !string.IsNullOrEmpty(q.UserEmail) && q.IsReceiveNotify != "N").ToList().ForEach(p => dicUserMsgtxt[p.UserEmail] = GetNotifyMessage(notify, p.ClientLanguage, user.CurrentQuota));

                } 

                #endregion

                // In both branches the popup carries the job user's message. They differ only in
                // the mail step: with per-administrator messages, SendMailMessageByDic sends one
                // mail per address; otherwise SendMailMessage sends one mail to all recipients.
                if (dicUserMsgtxt.Count == 0)
                {
                    var msgtxt = GetNotifyMessage(notify, user.ClientLanguage, user.CurrentQuota);
                    if (notify.UsePopup == "Y")
                    {
                        SendPopupMessage(msgtxt);
                    }

                    if (notify.UseEmail == "Y")
                    {
                        SendMailMessage(msgtxt);
                    }
                }
                else
                {
                    var msgtxt = GetNotifyMessage(notify, user.ClientLanguage, user.CurrentQuota);
                    if (notify.UsePopup == "Y")
                    {
                        SendPopupMessage(msgtxt);
                    }

                    if (notify.UseEmail == "Y")
                    {
                        SendMailMessageByDic(dicUserMsgtxt, msgtxt, user);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Send Notify Error.", ex);
            }
        }

        /// <summary>
        /// Turns the option's free text into the HTML body. Each CRLF-separated line becomes one
        /// table row. Value placeholders such as %Copies% are then filled with HTML-encoded job
        /// data, and label placeholders such as {Copies} are filled with strings in the given
        /// language.
        /// </summary>
        private string GetNotifyMessage(OptionNotifyEntity notify, string language, decimal balance)
        {
            var resHelper = new ResHelper(language);

            // A line such as "{Copies}:%Copies%" yields the label "{Copies}" and the value
            // "%Copies%". Both are substituted in the final Replace chain.
            string text = notify.NofityText;
            string mailFormat = GetBaseMailFormat();
            //替换自定义文字格式
            string[] arry = text.Split(new string[] {"\r\n"}, StringSplitOptions.None);
            StringBuilder sb = new StringBuilder();
            // Index of the line mentioning ClickThisHyperlinkUrl. If several lines mention it,
            // only the last is kept, and it is appended after all other rows.
            var index = -1;
            for (int i = 0; i < arry.Length; i++)
            {
                var str = arry[i];
                if (str.Contains("ClickThisHyperlinkUrl"))
                {
                    //含有link标记,单独处理
                    index = i;
                    continue;
                }
                // Example: for "{Copies}:%Copies%", k = 7, so s = "{Copies}" and v = "Copies%"
                // with leading colons trimmed… the value after the colon is "%Copies%". When there
                // is no '}' or it is the first character, the whole line becomes one
                // two-column-wide row.
                int k = str.IndexOf('}');
                string s = string.Empty;
                string v = string.Empty;
                string temp = string.Empty;
                if (k > 0)
                {
                    s = str.Substring(0, k + 1);
                    if (k < str.Length - 1)
                    {
                        v = str.Substring(k + 1, str.Length - k - 1).TrimStart(':');
                    }
                    // Row shading alternates by the line's index in the text: even lines get the
                    // plain row, odd lines get the "bg" class.
                    if (i % 2 == 0)
                    {
                        temp = "<tr><td class=\"first\" width=\"172\"><strong>{0}</strong></td><td class=\"last\" width=\"200px\">{1}</td></tr>";
                    }
                    else
                    {
                        temp = "<tr class=\"bg\"><td class=\"first\"><strong>{0}</strong></td><td class=\"last\">{1}</td></tr>";
                    }
                    temp = string.Format(temp, s, v);
                }
                else
                {
                    s = str;
                    if (i % 2 == 0)
                    {
                        temp = "<tr><td class=\"first\" colspan=\"2\"><strong>{0}</strong></td></tr>";
                    }
                    else
                    {
                        temp = "<tr class=\"bg\"><td class=\"first\" colspan=\"2\"><strong>{0}</strong></td></tr>";
                    }
                    temp = string.Format(temp, s);
                }
                sb.Append(temp);
            }
            ////最后处理链接
            if (index != -1)
            {
                // The link row keeps the shading of its original position. If it has no '}' after
                // the first character, temp stays empty and no row is added.
                string remailStr = arry[index];
                int k = remailStr.IndexOf('}');
                string s = string.Empty;
                string v = string.Empty;
                string temp = string.Empty;
                if (k > 0)
                {
                    s = remailStr.Substring(0, k + 1);
                    if (k < remailStr.Length - 1)
                    {
                        v = remailStr.Substring(k + 1, remailStr.Length - k - 1).TrimStart(':');
                    }
                    if (index % 2 == 0)
                    {
                        temp = "<tr><td class=\"first\" width=\"172\"><strong>{0}</strong></td><td class=\"last\" width=\"200px\">{1}</td></tr>";
                    }
                    else
                    {
                        temp = "<tr class=\"bg\"><td class=\"first\"><strong>{0}</strong></td><td class=\"last\">{1}</td></tr>";
                    }
                    temp = string.Format(temp, s, v);
                }
                if (!string.IsNullOrEmpty(temp))
                {
                    sb.Append(temp);
                }
            }
            // Replace is used rather than string.Format because the template's CSS contains
            // braces, which string.Format would reject.
            mailFormat = mailFormat.Replace("{0}", sb.ToString());

            string userName = this._userName;
            // Reloads the user to get the full name. When ReportIsFullName is on, %User% shows the
            // full name instead of the login name.
            var userinfo = UsersBLL.GetUserByName(_userName);
            string fullName = userinfo.UserFullName;
            if (OptionBLL.ReportIsFullName())
            {
                userName = fullName;
            }
            // Value placeholders are replaced before label placeholders. %ResultDesc% uses the
            // localized "ResultDesc_<code>" text when one exists. Otherwise it becomes
            // "<ManualAuditBy label>:<auditor>,<code>"; for example, code "X1" with auditor "bob"
            // gives "…:bob,X1".
            return mailFormat
                .Replace("%PrinterName%", WebUtility.HtmlEncode(_printerName))
                .Replace("%Computer%", WebUtility.HtmlEncode(_computer))
                .Replace("%PrinterServer%", WebUtility.HtmlEncode(_serverName))
                .Replace("%User%", WebUtility.HtmlEncode(userName))
                .Replace("%UserFullName%", WebUtility.HtmlEncode(fullName))
                .Replace("%Document%", WebUtility.HtmlEncode(_document))
                .Replace("%Copies%", _copies.ToString("F0"))
                .Replace("%SubmitTime%", _submitTime.ToString())
                .Replace("%PaperSize%", WebUtility.HtmlEncode(_paperSize))
                .Replace("%Color%", (_colorPages > 0) ? "Color" : "Mono")
                .Replace("%Duplex%", (_duplex == "S") ? "Single" : "Duplex")
                .Replace("%PagesPrinted%", _totalPages.ToString("F0"))
                .Replace("%TotalPages%", _totalPages.ToString("F0"))
                .Replace("%UnitCost%", _unitCost.ToString("F3"))
                .Replace("%TotalCost%", _totalCost.ToString("F3"))
                .Replace("%ResultDesc%", string.IsNullOrEmpty(resHelper.GetString("ResultDesc_" + _resultDesc)) ? resHelper.GetString("ManualAuditBy") + ":" + WebUtility.HtmlEncode(_auditBy) + "," + WebUtility.HtmlEncode(_resultDesc) : resHelper.GetString("ResultDesc_" + _resultDesc))
                .Replace("%Balance%", balance.ToString("F3"))
                .Replace("%ManualAuditBy%", string.IsNullOrEmpty(_auditBy) ? string.Empty : WebUtility.HtmlEncode(_auditBy))
                .Replace("%AuditResultRefused%", resHelper.GetString("AuditResultRefused"))
                .Replace("%ManualAuditNote%", WebUtility.HtmlEncode(_auditResult))
                .Replace("%AuditResultAllowed%", resHelper.GetString("AuditResultAllowed"))
            // 替换标题
                .Replace("{PrinterName}", resHelper.GetString("PrinterName"))
                .Replace("{PrinterServer}", resHelper.GetString("PrinterServer"))
                .Replace("{Computer}", resHelper.GetString("Computer"))
                .Replace("{User}", resHelper.GetString("User"))
                .Replace("{UserFullName}", resHelper.GetString("UserFullName"))
                .Replace("{Document}", resHelper.GetString("Document"))
                .Replace("{Copies}", resHelper.GetString("Copies"))
                .Replace("{SubmitTime}", resHelper.GetString("SubmitTime"))
                .Replace("{PaperSize}", resHelper.GetString("PaperSize"))
                .Replace("{Color}", resHelper.GetString("Color"))
                .Replace("{Duplex}", resHelper.GetString("Duplex"))
                .Replace("{TotalPages}", resHelper.GetString("TotalPages"))
                .Replace("{PagesPrinted}", resHelper.GetString("PagesPrinted"))
                .Replace("{UnitCost}", resHelper.GetString("UnitCost"))
                .Replace("{TotalCost}", resHelper.GetString("TotalCost"))
                .Replace("{ResultDesc}", resHelper.GetString("ResultDesc"))
                .Replace("{Balance}", resHelper.GetString("Balance"))
                .Replace("{StartPrint}", resHelper.GetString("StartPrint"))
                .Replace("{PrintSuccess}", resHelper.GetString("PrintSuccess"))
                .Replace("{PrintFail}", resHelper.GetString("PrintFail"))
                .Replace("{NeedManualAudit}", resHelper.GetString("NeedManualAudit"))
                .Replace("{ManualAuditResult}", resHelper.GetString("ManualAuditResult"))
                .Replace("{ManualAuditBy}", resHelper.GetString("ManualAuditBy"))
                .Replace("{ManualAuditNote}", resHelper.GetString("ManualAuditNote"))
                .Replace("{ClickThisHyperlinkUrl}", resHelper.GetString("ClickThisHyperlinkUrl"));
        }
        /// <summary>
        /// Returns an XHTML page with inline styles, a header cell holding the product name, and a
        /// literal {0} where GetNotifyMessage inserts the rows.
        /// </summary>
        private string GetBaseMailFormat()
        {
            StringBuilder content = new StringBuilder();
            content.Append("  <!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\n");
            content.Append("  <html xmlns=\"http://www.w3.org/1999/xhtml\">\n");
            content.Append("  <head>\n");
            content.Append("      <title></title>\n");
            content.Append("      <style type=\"text/css\">\n");
            content.Append("          body {margin:0; padding:0;color:#000; font-family:tahoma,arial,sans-serif;font-size:14px;}\n");
            content.Append("          div.table {width:800px; margin:0 0 37px 0;}\n");
            content.Append("          table.listing {border-bottom:1px solid #9097A9;width:800px;padding:0;margin:0; border:1px solid #9097A9;}\n");
            content.Append("          table.listing th {background:#9097A9;color:#fff;padding:5px;}\n");
            content.Append("          table.listing td {background:#D8D8D8;color:#000;padding:3px 5px;}\n");
            content.Append("          table.listing .bg td {background:#ECECEC;}\n");
            content.Append("          table.listing .white td {background:#fff;}\t\n");
            content.Append("          table.listing .first {border-left:0px solid #9097A9;text-align:left;}\n");
            content.Append("          table.listing .last {border-right:0px solid #9097A9;}\n");
            content.Append("      </style>\n");
            content.Append("  <div class=\"table\" style=\"margin-bottom:0px\">\n");
            content.Append("      <table id=\"tableHead\" class=\"listing\" cellpadding=\"0\" cellspacing=\"0\">\n");
            content.Append("         <tr>\n");
            content.Append("              <th class=\"full\" style=\"text-align:center\" colspan=\"2\">\n");
            content.Append("                  <span><strong>" + Utility.GetProductName() + "</strong></span>\n");
            content.Append("              </th>\n");
            content.Append("          </tr>\n");
            content.Append("          {0}\n");
            content.Append("      </table>\n");
            content.Append("  </div>\n");
            content.Append("  </body>\n");
            content.Append("  </html>\n");
            return content.ToString();
        }

        /// <summary>
        /// Sends through the local messenger service (null server) to the job's computer. The
        /// length passed is the UTF-16 byte count, so a 10-character message gives 20.
        /// </summary>
        private void SendPopupMessage(string message)
        {
            var buf = Encoding.Unicode.GetBytes(message);
            NetMessageBufferSend(null, this._computer, null, message, buf.Length);
        }

        /// <summary>
        /// Sends one mail per recipient. An address found in dicUserMsgtxt gets its own localized
        /// body; any other address gets message. A failure on one address is logged and the loop
        /// continues.
        /// </summary>
        private void SendMailMessageByDic(Dictionary<string, string> dicUserMsgtxt, string message, UsersEntity user)
        {
            var mail = OptionBLL.GetSettingByF0(Constant.SettingNotifyMail);

            if (mail == null)
            {
                log.Warn("Can not found mail setting.");

                return;
            }

            // If _mailTo has entries, mailTo becomes that same list, not a copy.
            var mailTo = new List<string>();
            if (_mailTo.Count != 0)
            {
                mailTo = _mailTo;
            }

            // Unless F9 is "Y", the addresses collected in Send are discarded here, including the
            // field's contents through the shared list.
            if (mail.F9 != "Y" && mailTo.Count > 0)
            {
                mailTo.Clear();
            }
            // With F9 "Y", every user whose Uda03 is "A" is added, if they have an address, have
            // not opted out, and are not already listed.
            if (mail.F9 == "Y")
            {
                var auditList = UsersBLL.GetUsers().Where(q => q.Uda03 == "A").ToList();
                if (auditList.Count > 0)
                {
                    foreach (var usersEntity in auditList)
                    {
                        if (!string.IsNullOrEmpty(usersEntity.UserEmail) && usersEntity.IsReceiveNotify != "N" && !mailTo.Contains(usersEntity.UserEmail))
                        {
                            mailTo.Add(usersEntity.UserEmail);
                        }
                    }
                }
            }
            // With F7 "Y", system administrators are added under the same address, opt-out and
            // duplicate checks.
            if (mail.F7 == "Y")
            {
                var auditList = UsersBLL.GetSystemAdminUsers();
                if (auditList.Count > 0)
                {
                    foreach (var usersEntity in auditList)
                    {
                        if (!string.IsNullOrEmpty(usersEntity.UserEmail) && usersEntity.IsReceiveNotify != "N" && !mailTo.Contains(usersEntity.UserEmail))
                        {
                            mailTo.Add(usersEntity.UserEmail);
                        }
                    }
                }
            }
            // The job user is re-added here under the same conditions Send uses, because the clear
            // above may have removed them.
            if (!string.IsNullOrEmpty(user.UserEmail) && user.IsReceiveNotify != "N" && mail.F8 != "N" && _notifyAt != "4" && !mailTo.Contains(user.UserEmail))
            {
                mailTo.Add(user.UserEmail);
            }
            if (mailTo.Count == 0)
            {
                log.Warn("Can not get MAIL TO according to the setting.");
                return;
            }
            var flag = OptionBLL.EnableSsl();
            foreach (var s in mailTo)
            {
                if (dicUserMsgtxt.Keys.Contains(s))
                {
                    List<string> l = new List<string>();
                    l.Add(s);
                    var mailHelper = new MailHelper
                    {
                        SmtpServer = mail.F1,
                        SmtpUserName = mail.F2,
                        SmtpPassword = mail.F3,
                        Subject = mail.F4,
                        AdminName = mail.F5,
                        AdminEmail = mail.F6,
                        Body = dicUserMsgtxt[s],
                        To = l,
                        BlnEnableSslFlag = flag
                    };

                    try
                    {
                        mailHelper.Send();
                    }
                    catch (Exception ex)
                    {
                        log.Error(string.Format("Send Notify Email Error. notify at={0}", _notifyAt), ex);
                    }
                }
                else
                {
                    List<string> l = new List<string>();
                    l.Add(s);

                    var mailHelper = new MailHelper
                    {
                        SmtpServer = mail.F1,
                        SmtpUserName = mail.F2,
                        SmtpPassword = mail.F3,
                        Subject = mail.F4,
                        AdminName = mail.F5,
                        AdminEmail = mail.F6,
                        Body = message,
                        To = l,
                        BlnEnableSslFlag = flag
                    };

                    try
                    {
                        mailHelper.Send();
                    }
                    catch (Exception ex)
                    {
                        log.Error(string.Format("Send Notify Email Error. notify at={0}", _notifyAt), ex);
                    }
                }
            }
        }
        /// <summary>
        /// Sends a single mail with one body to every collected recipient, using the same F9/F7
        /// rules as SendMailMessageByDic.
        /// </summary>
        private void SendMailMessage(string message)
        {

            var mail = OptionBLL.GetSettingByF0(Constant.SettingNotifyMail);

            if (mail == null)
            {
                log.Warn("Can not found mail setting.");

                return;
            }

            var mailTo = new List<string>();
            if (_mailTo.Count != 0)
            {
                mailTo = _mailTo;
            }

            // Unless F9 is "Y", all but the last collected address is removed; for example, [a, b,
            // c] becomes [c]. An empty list is left as it is.
            if (mail.F9 != "Y" && mailTo.Count > 0)
            {
                var count = mailTo.Count;
                mailTo.RemoveRange(0, count - 1);
            }
            if (mail.F9 == "Y")
            {
                var auditList = UsersBLL.GetUsers().Where(q => q.Uda03 == "A").ToList();
                if (auditList.Count > 0)
                {
                    foreach (var usersEntity in auditList)
                    {
                        if (!string.IsNullOrEmpty(usersEntity.UserEmail) && usersEntity.IsReceiveNotify != "N" && !mailTo.Contains(usersEntity.UserEmail))
                        {
                            mailTo.Add(usersEntity.UserEmail);
                        }
                    }
                }
            }
            if (mail.F7 == "Y")
            {
                var auditList = UsersBLL.GetSystemAdminUsers();
                if (auditList.Count > 0)
                {
                    foreach (var usersEntity in auditList)
                    {
                        if (!string.IsNullOrEmpty(usersEntity.UserEmail) && usersEntity.IsReceiveNotify != "N" && !mailTo.Contains(usersEntity.UserEmail))
                        {
                            mailTo.Add(usersEntity.UserEmail);
                        }
                    }
                }
            }
            // Having no recipients after all rules is logged as a warning, and nothing is sent.
            if (mailTo.Count == 0)
            {
                log.Warn("Can not get MAIL TO according to the setting.");
                return;
            }
            var flag = OptionBLL.EnableSsl();

            // The mail setting's F1–F6 supply the SMTP connection, subject and sender. The SSL
            // flag comes from a separate option.
            var mailHelper = new MailHelper
            {
                SmtpServer = mail.F1,
                SmtpUserName = mail.F2,
                SmtpPassword = mail.F3,
                Subject = mail.F4,
                AdminName = mail.F5,
                AdminEmail = mail.F6,
                Body = message,
                To = mailTo,
                BlnEnableSslFlag = flag
            };

            try
            {
                mailHelper.Send();
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Send Notify Email Error. notify at={0}", _notifyAt), ex);
            }
        }
        /// <summary>
        /// 发送Ping卡机异常的告警信息
        /// </summary>
        public void SendPingError(string message)
        {
            // Sends a fixed-subject alert containing only message, and reads no instance fields.
            var mail = OptionBLL.GetSettingByF0(Constant.SettingNotifyMail);
            if (mail == null)
            {
                log.Warn("Can not found mail setting.");
                return;
            }

            var mailTo = new List<string>();

            // The only possible recipient is the setting's F6, and only when F7 is "Y".
            if (mail.F7 == "Y")
            {
                mailTo.Add(mail.F6);
            }

            if (mailTo.Count == 0)
            {
                log.Warn("Can not get MAIL TO according to the setting.");
                return;
            }
            var flag = OptionBLL.EnableSsl();
            var mailHelper = new MailHelper
            {
                SmtpServer = mail.F1,
                SmtpUserName = mail.F2,
                SmtpPassword = mail.F3,
                Subject = "Ping card reader IP error!",
                AdminName = mail.F5,
                AdminEmail = mail.F6,
                Body = message,
                To = mailTo,
                BlnEnableSslFlag = flag
            };

            try
            {
                mailHelper.Send();
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Send Ping Card Reader Error:{0}.", ex.Message));
            }
        }
        /// <summary>
        /// 发送扫描文件
        /// </summary>
        public void SendScanFiles(List<string> attachments, string message,string tile)
        {
            // Mails the given files to the user named at construction, with tile as the subject.
            // attachments must not be null, because ToArray runs outside the try.
            var mail = OptionBLL.GetSettingByF0(Constant.SettingNotifyMail);
            if (mail == null)
            {
                log.Warn("Can not found mail setting.");
                return;
            }

            var mailTo = new List<string>();
            var user = UsersBLL.GetUserByName(_userName);
            if (user == null)
            {
                return;
            }
            // The user's address is appended to the shared _mailTo without an opt-out check, so
            // repeated calls on one instance add it again.
            if (!string.IsNullOrEmpty(user.UserEmail))
            {
                _mailTo.Add(user.UserEmail);
            }
            if (_mailTo.Count != 0)
            {
                mailTo = _mailTo;
            }
            if (mailTo.Count == 0)
            {
                log.Warn("Can not get MAIL TO according to the setting.");
                return;
            }
            var flag = OptionBLL.EnableSsl();
            var mailHelper = new MailHelper
            {
                SmtpServer = mail.F1,
                SmtpUserName = mail.F2,
                SmtpPassword = mail.F3,
                Subject = tile,
                AdminName = mail.F5,
                AdminEmail = mail.F6,
                Body = message,
                To = mailTo,
                BlnEnableSslFlag = flag,
                attachmentFiles = attachments.ToArray()
            };
            try
            {
                mailHelper.Send();
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Send Scan Email Error. notify at={0}", _notifyAt), ex);
            }
        }
    }
}
