using System;
using System.Web;
using System.Web.Services;
using PrintControl.Business;
using System.Collections.Generic;
using PrintControl.Entity;
using PrintControl.Common;
using log4net;

namespace PrintControl.Web.Service
{
  /// <summary>
  /// The service.
  /// </summary>
  [WebService(Namespace = "www.vendor.example/service")]
  [WebServiceBinding(ConformsTo = WsiProfiles.None)]
  [System.ComponentModel.ToolboxItem(false)]
  public class Service : System.Web.Services.WebService
  {
    /// <summary>
    /// The log.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger("AvalonLog");

    /// <summary>
    /// The login on PU.
    /// </summary>
    /// <param name="userName">
    /// The user name.
    /// </param>
    /// <param name="password">
    /// The password.
    /// </param>
    /// <returns>
    /// The login on pu.
    /// </returns>
    [WebMethod]
    public string LoginOnPU(string userName, string password)
    {
      log.Info(string.Format("LoginOnPU,UserName={0}", userName));
      string result = UsersBLL.LoginOnPU(userName, password);
      // Only a "0" login goes on to the printer check. The printer is found by the caller's
      // address, so the caller is expected to be the device itself.
      if (result == "0")
      {
        UsersEntity userEntity = UsersBLL.GetUserByName(userName);
        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(GetCustomerIP());
        if (UsersBLL.CheckUser(userEntity, printer))
        {
          UsersBLL.LoginOnMFP(userEntity, printer);
        }
        else
        {
          // "3" means the credentials were accepted but CheckUser rejected this user for this
          // printer. The device login is then skipped.
          result = "3";
        }
      }
      return result;
    }

    /// <summary>
    /// The login on pu_ usb.
    /// </summary>
    /// <param name="cardID">
    /// The card id.
    /// </param>
    /// <returns>
    /// The login on pu_ usb.
    /// </returns>
    [WebMethod]
    public string LoginOnPU_USB(string cardID)
    {
      // The incoming card value is replaced by what CardBLL.GetCard returns. Every later lookup
      // uses that value.
      cardID = CardBLL.GetCard(cardID);
      string result = UsersBLL.LoginOnPU(cardID);
      // The printer is looked up before the branch because both the login path and the binding
      // path need it.
      PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(GetCustomerIP());
      if (result == "0")
      {
        UsersEntity userEntity = UsersBLL.GetUserByCardId(cardID);
        if (UsersBLL.CheckUser(userEntity, printer))
        {
          UsersBLL.LoginOnMFP(userEntity, printer);
        }
        else
        {
          result = "3";
        }
      }
      else
      {
        // When the card login is not "0", the card is sent to the device for binding, and the
        // non-zero result is still returned.
        UsersBLL.BindUserCardOnMFP(cardID, printer);
      }
      return result;
    }

    /// <summary>
    /// The bind user card.
    /// </summary>
    /// <param name="userId">
    /// The user id.
    /// </param>
    /// <param name="password">
    /// The password.
    /// </param>
    /// <param name="cardId">
    /// The card id.
    /// </param>
    /// <returns>
    /// The bind user card.
    /// </returns>
    [WebMethod]
    public string BindUserCard(string userId, string password, string cardId)
    {
      // Any non-"0" login result is passed straight back to the caller unchanged.
      string result = UsersBLL.LoginOnPUWithoutDomain(userId, password);
      if (result != "0")
      {
        return result;
      }

      UsersEntity userEntity = UsersBLL.GetUserByName(userId);
      // A card that is already bound is never overwritten, and "3" is returned instead.
      if (!string.IsNullOrEmpty(userEntity.CardID))
      {
        return "3";
      }

      userEntity.CardID = cardId;
      UsersBLL.UpdateUser(userEntity);

      return "0";
    }

    /// <summary>
    /// The get customer ip.
    /// </summary>
    /// <returns>
    /// The get customer ip.
    /// </returns>
    private string GetCustomerIP()
    {
      string IP = "";
      // When a Via header shows the request came through a proxy, the forwarded-for header is used
      // in place of the socket address. Every printer lookup by caller IP depends on this value.
      if (HttpContext.Current.Request.ServerVariables["HTTP_VIA"] != null)
      {
        IP = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
      }
      else
      {
        IP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
      }
      return IP;
    }

    /// <summary>
    /// The send job report.
    /// </summary>
    /// <param name="jobReport">
    /// The job report.
    /// </param>
    /// <returns>
    /// The send job report.
    /// </returns>
    [WebMethod]
    public string SendJobReport(string jobReport)
    {
      string customerIP = GetCustomerIP();
      log.Info(string.Format("IP:{0},SendJobReport:{1}", customerIP, jobReport));
      try
      {
        // The caller's address is stored with the log. Any exception is reported as "1" and never
        // reaches the client.
        string result = PrintLogsBLL.SavePrintLog(jobReport, customerIP);
        log.Info(string.Format("SendJobReportResult:{0}", result));
        return result;
      }
      catch (Exception e)
      {
        log.Error("SendJobReport Error.", e);
        return "1";
      }
    }

    /// <summary>
    /// The get job list by user.
    /// </summary>
    /// <param name="userId">
    /// The user id.
    /// </param>
    /// <param name="printerIp">
    /// The printer ip.
    /// </param>
    /// <returns>
    /// The get job list by user.
    /// </returns>
    [WebMethod]
    public string GetJobListByUser(string userId, string printerIp)
    {
      // With no printer address, the job list is not filtered by printer.
      if (string.IsNullOrEmpty(printerIp))
      {
        return PrintQueueBLL.GetJobListByUser(userId);
      }
      return PrintQueueBLL.GetJobListByUser(userId, printerIp);
    }

    /// <summary>
    /// The send job list.
    /// </summary>
    /// <param name="jobList">
    /// The job list.
    /// </param>
    /// <returns>
    /// The send job list.
    /// </returns>
    [WebMethod]
    public string SendJobList(string jobList)
    {
      log.Info(string.Format("SendJobList:{0}", jobList));
      try
      {
        FileList fileList = PrintQueueBLL.SendJobList(jobList);
        // A non-numeric Sets makes int.Parse throw, and the whole call returns "1". Jobs earlier
        // in the list have already been released by then and stay released.
        foreach (var job in fileList.JobInfos)
        {
          PrintQueueEntity printQueueEntity = PrintQueueBLL.GetPrintQueueByID(job.QueueId);
          if (printQueueEntity == null)
          {
            log.Warn(string.Format("Print Queue Not Found!GetPrintQueueByID:{0}", job.QueueId));
            continue;
          }

          if (printQueueEntity.COPIES != int.Parse(job.Sets))
          {
            // Scales the page count by the new set count over the old copy count before COPIES is
            // overwritten below, because this line reads the old value. Example: 20 pages at 2
            // copies with Sets 5 gives 20 * 5 / 2 = 50. Integer division truncates, so 7 pages at
            // 2 copies with Sets 3 gives 10. A stored copy count of 0 is treated as 1, so 10 pages
            // with Sets 3 gives 30.
            printQueueEntity.TOTAL_PAGES = printQueueEntity.TOTAL_PAGES * int.Parse(job.Sets) / (printQueueEntity.COPIES == 0 ? 1 : printQueueEntity.COPIES);
          }

          printQueueEntity.COPIES = int.Parse(job.Sets);
          printQueueEntity.DUPLEX = job.Duplex == "0" ? "S" : "D";
          printQueueEntity.Uda01 = job.EcoPrint == "1" ? "Y" : "N";
          printQueueEntity.Uda02 = job.Save == "1" ? "Y" : "N";
          // The printer is taken from the caller's address. SendFollowMeJob later releases to the
          // address stored here.
          printQueueEntity.Uda03 = GetCustomerIP();

          bool showProject = OptionBLL.EnableProject();
          ProjectInfoEntity project = null;
          // The project is kept only when the option is on, the job names one, and the lookup
          // finds it. Otherwise both project fields are cleared, so no earlier project survives
          // the release.
          if (showProject && !string.IsNullOrEmpty(job.ProjectId))
          {
            project = ProjectBLL.GetProjectByID(job.ProjectId);
          }
          if (project != null)
          {
            printQueueEntity.PROJECT_ID = project.ProjectID;
            printQueueEntity.PROJECT_NAME = project.ProjectName;
          }
          else
          {
            printQueueEntity.PROJECT_ID = null;
            printQueueEntity.PROJECT_NAME = null;
          }
          PrintQueueBLL.ReleaseFollowMeJob(printQueueEntity);

          if (job.Save == "1")
          {
            PrintQueueEntity printQueueEntityBak = printQueueEntity;
            printQueueEntityBak.QUEUE_STATUS = "F";
            PrintQueueBLL.InsertPrintQueue(printQueueEntityBak);
          }
        }

        return "0";
      }
      catch (Exception e)
      {
        log.Error("SendJobList Error.", e);
        return "1";
      }
    }

    /// <summary>
    /// The send follow me job.
    /// </summary>
    /// <param name="queueID">
    /// The queue id.
    /// </param>
    private void SendFollowMeJob(string queueID)
    {
      log.Info(string.Format("SendFollowMeJob QueueID={0}", queueID));
      PrintQueueEntity printQueueEntity = PrintQueueBLL.GetPrintQueueByID(queueID);
      // Releases to the address stored in Uda03 when the job list was sent, not to the address of
      // the current caller.
      PrintQueueBLL.ReleaseFollowMeJob(queueID, printQueueEntity.Uda03);
    }

    /// <summary>
    /// The do next.
    /// </summary>
    [WebMethod]
    public void DoNext()
    {
      log.Info("public void DoNext()");
      string customerIP = GetCustomerIP();
      PrintQueueEntity firstPrintQueue = PrintQueueBLL.GetFollowMeFirstJob(customerIP);
      // Nothing is done when no follow-me job is queued for the caller's address.
      if (firstPrintQueue == null)
      {
        return;
      }
      SendFollowMeJob(firstPrintQueue.QUEUE_ID);
    }

    /// <summary>
    /// The connect test.
    /// </summary>
    /// <returns>
    /// The connect test.
    /// </returns>
    [WebMethod]
    public string ConnectTest()
    {
      // Always returns "0" without touching any data, so it only shows the service is reachable.
      return "0";
    }

    /// <summary>
    /// The delete job.
    /// </summary>
    /// <param name="queueIds">
    /// The queue ids.
    /// </param>
    /// <param name="userId">
    /// The user id.
    /// </param>
    /// <returns>
    /// The delete job.
    /// </returns>
    [WebMethod]
    public string DeleteJob(string queueIds, string userId)
    {
      log.Info(string.Format("DeleteJob,queueIds:{0},userId:{1}", queueIds, userId));
      return PrintQueueBLL.DeleteJob(queueIds, userId);
    }

    /// <summary>
    /// The print all.
    /// </summary>
    /// <param name="userId">
    /// The user id.
    /// </param>
    /// <param name="printerIp">
    /// The printer ip.
    /// </param>
    /// <param name="projectId">
    /// The project id.
    /// </param>
    /// <returns>
    /// The print all.
    /// </returns>
    [WebMethod]
    public string PrintAll(string userId, string printerIp, string projectId)
    {
      log.Info(string.Format("[PrintAll]userId:{0},printerIp:{1},projectId:{2}", userId, printerIp, projectId));
      try
      {
        // A userId that is not an integer throws here and also ends as "1". Every failure in this
        // method returns "1".
        UsersEntity user = UsersBLL.GetUserByID(Convert.ToInt32(userId));
        if (user == null)
        {
          log.Info(string.Format("[PrintAll]user of userId:{0} does not exist in local DB!", userId));
          return "1";
        }

        PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
        if (printer == null)
        {
          log.Info(string.Format("[PrintAll]printer of printerIp:{0} does not exist in local DB!", printerIp));
          return "1";
        }

        PrintQueueBLL.ReleaseFollowMeJob(user, printer, projectId);
      }
      catch (Exception ex)
      {
        log.Error("[ReleaseFollowMeJob] Error!", ex);
        return "1";
      }
      return "0";
    }

    /// <summary>
    /// The print all by finger reader.
    /// </summary>
    /// <param name="userOpId">
    /// The user op id.
    /// </param>
    /// <param name="readerIp">
    /// The reader ip.
    /// </param>
    /// <returns>
    /// The print all by finger reader.
    /// </returns>
    [WebMethod]
    public string PrintAllByFingerReader(string userOpId, string readerIp)
    {
      log.Info(string.Format("[PrintAllByFingerReader]userOpId:{0},readerIp:{1}", userOpId, readerIp));
      try
      {
        // The op id is looked up as a card id. The return codes are "1" for an unknown user, "2"
        // for an unknown reader, and "3" for any exception.
        UsersEntity user = UsersBLL.GetUserByCardId(userOpId);
        if (user == null)
        {
          log.Info(string.Format("[PrintAllByFingerReader]user of userOpId:{0} does not exist in local DB!", userOpId));
          return "1";
        }

        PrintersEntity printer = PrintersBLL.GetPrinterByCardReaderIP(readerIp);
        if (printer == null)
        {
          log.Info(string.Format("[PrintAllByFingerReader]printer of readerIp:{0} does not exist in local DB!", readerIp));
          return "2";
        }

        // The device login happens before the release of card-audit and follow-me jobs.
        PrintQueueBLL.LoginMfp(user, printer);
        PrintQueueBLL.ReleaseCardAuditAndFollowMeJobs(user, printer);
      }
      catch (Exception ex)
      {
        log.Error("[PrintAllByFingerReader] Error!", ex);
        return "3";
      }
      return "0";
    }

    /// <summary>
    /// The get user id by name.
    /// </summary>
    /// <param name="userName">
    /// The user name.
    /// </param>
    /// <returns>
    /// The get user id by name.
    /// </returns>
    [WebMethod]
    public string GetUserIdByName(string userName)
    {
      log.Info(string.Format("GetUserIdByName,UserName={0}", userName));
      UsersEntity user = UsersBLL.GetUserByName(userName);
      if (user == null)
      {
        // An unknown user name gives an empty string and never an error.
        return "";
      }
      else
      {
        try
        {
          return user.UserID.ToString();
        }
        catch (Exception)
        {
          return "";
        }
      }
    }

    /// <summary>
    /// The get job list by user name.
    /// </summary>
    /// <param name="userName">
    /// The user name.
    /// </param>
    /// <param name="printerIp">
    /// The printer ip.
    /// </param>
    /// <returns>
    /// The get job list by user name.
    /// </returns>
    [WebMethod]
    public string GetJobListByUserName(string userName, string printerIp)
    {
      log.Info(string.Format("GetJobListByUserName:{0},pinterIP:{1}", userName, printerIp));
      string userId;

      UsersEntity user = UsersBLL.GetUserByName(userName);
      if (user == null)
      {
        // An unknown user name gives an empty string and not an empty job list.
        return "";
      }
      else
      {
        userId = user.UserID.ToString();
        // The printer address is passed on even when empty. GetJobListByUser instead drops it in
        // that case.
        return PrintQueueBLL.GetJobListByUser(userId, printerIp);
      }
    }

    /// <summary>
    /// The send job list by printer ip.
    /// </summary>
    /// <param name="jobList">
    /// The job list.
    /// </param>
    /// <param name="printerIp">
    /// The printer ip.
    /// </param>
    /// <returns>
    /// The send job list by printer ip.
    /// </returns>
    [WebMethod]
    public string SendJobListByPrinterIp(string jobList, string printerIp)
    {
      log.Info(string.Format("SendJobList:{0}", jobList));
      try
      {
        FileList fileList = PrintQueueBLL.SendJobList(jobList);
        foreach (var job in fileList.JobInfos)
        {
          PrintQueueEntity printQueueEntity = PrintQueueBLL.GetPrintQueueByID(job.QueueId);
          if (printQueueEntity == null)
          {
            log.Warn(string.Format("Print Queue Not Found!GetPrintQueueByID:{0}", job.QueueId));
            continue;
          }

          if (printQueueEntity.COPIES != int.Parse(job.Sets))
          {
            // Same scaling as in SendJobList, done before COPIES is overwritten. Example: 20 pages
            // at 2 copies with Sets 5 gives 50, and a copy count of 0 counts as 1.
            printQueueEntity.TOTAL_PAGES = printQueueEntity.TOTAL_PAGES * int.Parse(job.Sets) / (printQueueEntity.COPIES == 0 ? 1 : printQueueEntity.COPIES);
          }

          printQueueEntity.COPIES = int.Parse(job.Sets);
          printQueueEntity.DUPLEX = job.Duplex == "0" ? "S" : "D";
          printQueueEntity.Uda01 = job.EcoPrint == "1" ? "Y" : "N";
          printQueueEntity.Uda02 = job.Save == "1" ? "Y" : "N";
          // Unlike SendJobList, the printer comes from the explicit parameter and not from the
          // caller's address.
          printQueueEntity.Uda03 = printerIp;

          bool showProject = OptionBLL.EnableProject();
          ProjectInfoEntity project = null;
          if (showProject && !string.IsNullOrEmpty(job.ProjectId))
          {
            project = ProjectBLL.GetProjectByID(job.ProjectId);
          }
          if (project != null)
          {
            printQueueEntity.PROJECT_ID = project.ProjectID;
            printQueueEntity.PROJECT_NAME = project.ProjectName;
          }
          else
          {
            printQueueEntity.PROJECT_ID = null;
            printQueueEntity.PROJECT_NAME = null;
          }
          PrintQueueBLL.ReleaseFollowMeJob(printQueueEntity);

          if (job.Save == "1")
          {
            PrintQueueEntity printQueueEntityBak = printQueueEntity;
            printQueueEntityBak.QUEUE_STATUS = "F";
            PrintQueueBLL.InsertPrintQueue(printQueueEntityBak);
          }
        }

        return "0";
      }
      catch (Exception e)
      {
        log.Error("SendJobList Error.", e);
        return "1";
      }
    }
  }
}
