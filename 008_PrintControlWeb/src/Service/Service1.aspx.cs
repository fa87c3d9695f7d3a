/*
 * Handles a card swipe reported by a card reader through the CardID and CardReaderIP query values.
 * It records the card as the last card in the system setting and, when the reader is the charge
 * reader, in that setting too. It then finds the printer tied to the reader's IP, logs the card in
 * on it when card login is on and the printer type matches a particular model constant, releases
 * the card's held audit jobs, and moves the card owner's follow-me jobs to this printer. A step
 * that cannot find its printer or user logs an error and stops the rest.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using log4net;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;

namespace PrintControl.Web.Service
{
    public partial class Service1 : System.Web.UI.Page
    {
        private static readonly ILog log =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected void Page_Load(object sender, EventArgs e)
        {
            var cardID = Request.QueryString["CardID"];
            // The raw query value goes through CardBLL.GetCard first, so the emptiness check tests
            // its result rather than the value as sent.
            cardID = CardBLL.GetCard(cardID);
            var cardReaderIp = Request.QueryString["CardReaderIP"];
            if (string.IsNullOrEmpty(cardID) || string.IsNullOrEmpty(cardReaderIp))
            {
                return;
            }

            log.Debug(string.Format("Card Release, CardID={0},CardReaderIP={1}", cardID, cardReaderIp));

            //系统设置中的Last Card
            var systemSetting = OptionBLL.GetSettingByF0(Constant.SettingSys);
            if (systemSetting != null)
            {
                systemSetting.F11 = cardID;
                OptionBLL.SaveSetting(systemSetting);
            }

            //充值机设置
            var cardReaderForCharge = OptionBLL.GetSettingByF0(Constant.SettingCardReaderForCharge);
            // Only the reader whose IP matches F1 of the charge setting stores the card in F2.
            if (cardReaderForCharge != null && cardReaderForCharge.F1 == cardReaderIp)
            {
                cardReaderForCharge.F2 = cardID;
                OptionBLL.SaveSetting(cardReaderForCharge);
            }

            var printer = PrintersBLL.GetPrinterByCardReaderIP(cardReaderIp);
            if (printer == null)
            {
                log.Error(string.Format("Can not found the printer with CardReaderIP={0}", cardReaderIp));
                return;
            }

            if (printer.IsCardLogin == "Y" && printer.PrinterType == Constant.PrinterModelKyocera)
            {
                LoginOnMFP(cardID, cardReaderIp);
            }

            //处理Card Release
            log.Info("Card Release Start!");
            PrintQueueBLL.ReleaseCardAuditPrintQueue(cardID, cardReaderIp);
            log.Info("Card Release End!");

            var user = UsersBLL.GetUserByCardId(cardID);
            if (user == null)
            {
                log.Error(string.Format("Can not found the user with Card ID={0}", cardID));
                return;
            }

            // Follow-me jobs move here only from printers whose Uda04 equals this printer's.
            var server = printer.Uda04;

            var followMeQueues = PrintQueueBLL.GetFollowMeQueue(user.UserName);
            foreach (var followMeQueue in followMeQueues)
            {
                try
                {
                    // An empty printer IP returns from the whole request at the first follow-me
                    // job, so no job moves.
                    if (string.IsNullOrEmpty(printer.PrinterIP))
                    {
                        log.Error(string.Format("Can not found the printer Ip with Printer Name={0}", printer.PrinterName));
                        return;
                    }

                    var p = PrintersBLL.GetPrinterByPrinterID(followMeQueue.PRINTERID);
                    if (p.Uda04 == server && p.IsFollowMe == "Y")
                    {
                        // The job is pointed at this printer, with its IP kept in Uda03 and status
                        // F.
                        followMeQueue.PRINTERID = printer.PrinterID;
                        followMeQueue.PRINTER_NAME = printer.PrinterName;
                        followMeQueue.QUEUE_STATUS = "F";
                        followMeQueue.Uda03 = printer.PrinterIP;

                        PrintQueueBLL.UpdatePrintQueue(followMeQueue);
                    }
                }
                catch (Exception ex)
                {
                    // An error on one job is logged and the loop goes on with the next.
                    log.Error("Follow Me Error.", ex);
                }
            }
        }

        private void LoginOnMFP(string cardID, string cardReaderIp)
        {
            UsersBLL.LoginByCardReader(cardID, cardReaderIp);
        }
    }
}
