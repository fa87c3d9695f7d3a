/*
 * Answers plain-text queries from print clients, choosing the action from the Type query value:
 * "C" asks whether a printer or user needs client-side audit, "V" checks the user's credentials
 * and project and then moves a held job to its next status, and "D" marks a held job as deleted.
 * Each branch writes one short token such as "Y", "N", a project list, "OK", "Wait" or "Error" and
 * ends the response. Any other Type value writes nothing. The request is logged first, with its
 * password masked by GetLogPathAndQuery.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using log4net;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using System.Collections.Generic;
using System.Linq;

namespace PrintControl.Web.ClientService
{
    public partial class Validate : System.Web.UI.Page
    {
        protected static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected void Page_Load(object sender, EventArgs e)
        {
            // Logged before any branch, so every call, including rejected ones, appears with its
            // password replaced by ***.
            log.Debug("[Client]" + this.GetLogPathAndQuery());

            var type = Request.QueryString["Type"];
            // Read once per request; it decides in both the C and V branches whether project
            // handling is on.
            var enableProject = OptionBLL.EnableProject();

            if (type == "C")
            {
                var serverName = Request.QueryString["ServerName"];
                var printerName = Request.QueryString["PrinterName"];
                var userName = Request.QueryString["UserName"];
                if (string.IsNullOrEmpty(serverName) || string.IsNullOrEmpty(printerName)
                    || string.IsNullOrEmpty(userName))
                {
                    Response.Write("N");
                    // Response.End aborts the rest of the page, so each Write followed by End is
                    // the final answer, and later checks run only when no earlier one answered.
                    Response.End();
                }

                // Each project name is followed by a comma, so projects A and B give "P[A,B,]",
                // and no projects, or projects disabled, give "P[]".
                var projectList = new StringBuilder("P[");
                if (enableProject)
                {
                    ProjectBLL.GetProjects().ForEach(q => projectList.Append(q.ProjectName).Append(","));
                }
                projectList.Append("]");

                var printerEntity = PrintersBLL.GetPrinterByPrinterName(printerName);
                // The printer flag is checked before the user, so a flagged printer answers
                // without any user lookup.
                if (printerEntity != null && printerEntity.IsClientAudit == "Y")
                {
                    if (enableProject)
                    {
                        Response.Write(projectList.ToString());
                        Response.End();
                    }
                    else
                    {
                        Response.Write("Y");
                        Response.End();
                    }
                }

                //Respons "Y" or Project List
                var userEntity = UsersBLL.GetUserByName(userName);
                if (userEntity != null)
                {
                    // Audit applies when either the user or the user's group is flagged.
                    var groupEntity = GroupsBLL.GetGroupByID(userEntity.GroupID);
                    if (userEntity.IsClientAudit == "Y" || groupEntity.IsClientAudit == "Y")
                    {
                        if (enableProject)
                        {
                            Response.Write(projectList.ToString());
                            Response.End();
                        }
                        else
                        {
                            Response.Write("Y");
                            Response.End();
                        }
                    }
                }

                // Reached when neither the printer nor the user or group requires audit, or when
                // the user is unknown.
                Response.Write("N");
                Response.End();
            }
            else if (type == "V")
            {
                var userName = Request.QueryString["UserName"];
                var password = Request.QueryString["Password"];
                var servName = Request.QueryString["ServerName"];
                var jobID = Request.QueryString["JobID"];
                var projectName = Request.QueryString["ProjectName"];

                //Validate user and project
                if (string.IsNullOrEmpty(userName))
                {
                    log.Error(string.Format("[Client]Can not found the UserName."));
                    Response.Write("Error");
                    Response.End();
                }

                // Credentials are checked against the domain when domain authentication is on,
                // otherwise through UsersBLL.Validate; either failure answers "Error".
                if (OptionBLL.IsDomainAuth())
                {
                    if (!UsersBLL.ValidateUserByDomain(userName, password))
                    {
                        Response.Write("Error");
                        Response.End();
                    }
                }
                else if (!UsersBLL.Validate(userName, password))
                {
                    Response.Write("Error");
                    Response.End();
                }

                var user = UsersBLL.GetUserByName(userName);
                if (user == null)
                {
                    Response.Write("Error");
                    Response.End();
                }
                // Stays a fresh entity when projects are off or no project name came, so the queue
                // gets whatever ProjectID and ProjectName that new entity holds.
                var project = new ProjectInfoEntity();
                if (enableProject && !string.IsNullOrEmpty(projectName) && projectName.Trim() != string.Empty)
                {
                    project = ProjectBLL.GetProjectByName(projectName);
                    // The user must be one of the named project's members, otherwise the job is
                    // refused.
                    var users = ProjectBLL.GetUserByProjectID(project.ProjectID);
                    if (users.Where(q => q.UserID == user.UserID).Count() == 0)
                    {
                        Response.Write("Error");
                        Response.End();
                    }
                }

                var printQueue = PrintQueueBLL.GetClientAuditPrintQueueByServerNameAndJobID(servName, jobID);
                if (printQueue == null)
                {
                    log.Error(string.Format("[Client]Can not found the PrintQueue with Print Server={0},JobID={1}", servName, jobID));
                    // Answers "Wait" instead of "Error" when no held job matches this server name
                    // and job ID.
                    Response.Write("Wait");
                    Response.End();
                }

                log.Debug(string.Format("[Client]PrintQueue found:Print Server={0},JobID={1}", servName, jobID));

                printQueue.USER_NAME = user.UserName;
                printQueue.USERID = user.UserID;
                printQueue.PROJECT_ID = project.ProjectID;
                printQueue.PROJECT_NAME = project.ProjectName;

                // Status is picked in fixed priority: audit A, then card release C, then follow-me
                // M, otherwise P; only the first check that passes counts.
                if (PrintQueueBLL.CheckAudit(printQueue))
                {
                    printQueue.QUEUE_STATUS = "A";
                }
                else if (PrintQueueBLL.CheckCardRelease(printQueue))
                {
                    printQueue.QUEUE_STATUS = "C";
                }
                else if (PrintQueueBLL.CheckFollowMe(printQueue))
                {
                    printQueue.QUEUE_STATUS = "M";
                }
                else
                {
                    printQueue.QUEUE_STATUS = "P";
                }

                // One update writes user, project and status together.
                PrintQueueBLL.UpdatePrintQueue(printQueue);

                log.Debug(string.Format("[Client]PrintQueue Passed, DOCUMENT_TITLE={0}", printQueue.DOCUMENT_TITLE));

                Response.Write("OK");
                Response.End();
            }
            else if (type == "D")
            {
                var servName = Request.QueryString["ServerName"];
                var jobID = Request.QueryString["JobID"];
                var printQueue = PrintQueueBLL.GetClientAuditPrintQueueByServerNameAndJobID(servName, jobID);
                if (printQueue == null)
                {
                    log.Error(string.Format("[Client]Can not found the PrintQueue with Print Server={0},JobID={1} when delete the PrintQueue.", servName, jobID));
                    // When no job is found, the response ends with an empty body instead of "OK".
                    Response.End();
                }

                printQueue.QUEUE_STATUS = "D";
                PrintQueueBLL.UpdatePrintQueue(printQueue);

                log.Debug(string.Format("[Client]PrintQueue Deleted, DOCUMENT_TITLE={0}", printQueue.DOCUMENT_TITLE));

                Response.Write("OK");
                Response.End();
            }
        }

        /// <summary>
        /// Rebuilds the path and query from the request URL, replacing any Password value with ***
        /// so the log never holds it; other parameters keep their values.
        /// </summary>
        private string GetLogPathAndQuery()
        {
            var query = HttpUtility.ParseQueryString(Request.Url.Query);
            if (query["Password"] != null)
            {
                query["Password"] = "***";
            }
            return Request.Url.AbsolutePath + "?" + query.ToString();
        }
    }
}
