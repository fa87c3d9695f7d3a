/*
 * Sends a prepared HTTP request for one print job and logs the reply. Request treats any reply
 * other than the quoted text "Y", or any exception, as a failure. On failure it records result "N"
 * for the job in the print log, unless the status is "D". RequestToClient only sends and logs.
 * Neither method lets an exception escape.
 */
using System;
using PrintControl.BO;
using PrintControl.Common;
using log4net;

namespace PrintControl.Business
{
    public class RequestUserviceHelper
    {
        private readonly HttpHelper _httpHelper;
        private readonly string _jobID;
        private readonly string _status;
        
        private readonly ILog log = LogManager.GetLogger("DataServerLog");

        /// <summary>
        /// The helper must already be configured for the target URL, because Request and
        /// RequestToClient only call its Request method.
        /// </summary>
        public RequestUserviceHelper(HttpHelper httpHelper, string jobID, string status)
        {
            _httpHelper = httpHelper;
            _jobID = jobID;
            _status = status;
        }

        public void Request()
        {
            try
            {
                string sRespone = _httpHelper.Request();
                log.Info(string.Format("Release or Delete Job Message:{0}", sRespone));
                // The comparison includes the quote characters, so a bare Y reply counts as a
                // failure. For status "D" the log is never marked.
                if (sRespone != "\"Y\"" && _status != "D")
                {
                    PrintLogsBLL.UpdatePrintLogResult(new PrintResult
                    {
                        JobId = _jobID,
                        Result = "N"
                    });
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Release or Delete Job Error.JobID={0} ", _jobID), ex);
                if (_status != "D")
                {
                    // The update has its own try so that a failing log write is logged rather than
                    // thrown out of the catch block.
                    try
                    {
                        PrintLogsBLL.UpdatePrintLogResult(new PrintResult
                        {
                            JobId = _jobID,
                            Result = "N"
                        });
                    }
                    catch (Exception updateEx)
                    {
                        log.Error(string.Format("Update Job Result Error.JobID={0} ", _jobID), updateEx);
                    }
                }
            }
        }

        /// <summary>
        /// Failures here are only logged, and no print-log result is changed.
        /// </summary>
        public void RequestToClient()
        {
            try
            {
                string sRespone = _httpHelper.Request();
                log.Info(string.Format("Dataserver send to Client the Message:{0}", sRespone));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Dataserver send to Client Error.JobID={0} ", _jobID), ex);
            }
        }

    }
}
