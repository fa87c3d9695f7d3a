/*
 * Imports a batch of employee records received through a SOAP web service and reports the outcome
 * of each one. Every input item is passed to PRISADEXCommonHelper.ImportUser. Depending on the
 * result, the item's C_CODE and PRI_KEY are added to either a success list or a failure list.
 * After the loop, both lists are copied into typed arrays on the response, and a summary message
 * gives the total, success and failure counts.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Web.Services;
using log4net;
using PrintControl.PRISADEX;

namespace PrintControl.Web.Service
{
    [WebService(Namespace = "http://www.customer.example/ESB_ESB_ESB_ImportEmpBasicInfoRouteSrv/1.0")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class ImportUserInfo : IESB_ESB_ESB_ImportEmpBasicInfoRouteSrvBinding
    {
        /// <summary>
        /// One static logger is shared by every request this service handles.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("AvalonLog");
        /// <summary>
        /// Builds one response for the whole batch. A false result for one record does not stop the
        /// loop, so later records are still imported.
        /// </summary>
        public ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvResponse process(ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvRequest request)
        {
            log.Info("ESB ImportEmpBasicInfo begin");
            ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvResponse response = new ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvResponse();
            // Between them, these two lists get exactly one entry per input item.
            ArrayList arrResponse = new ArrayList();
            ArrayList arrError = new ArrayList();
            foreach (ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputItem single in request.ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputCollection)
            {
                bool arrResult = PRISADEXCommonHelper.ImportUser(single);
                if (arrResult)
                {
                    log.Info("The user " + single.C_NAME + " " + single.C_CODE + " has been imported.");
                    ResponseItem responseItem = new ResponseItem();
                    responseItem.C_CODE = single.C_CODE;
                    responseItem.PRI_KEY = single.PRI_KEY.ToString();
                    arrResponse.Add(responseItem);
                }
                else
                {
                    log.Info("The user " + single.C_NAME + " " + single.C_CODE + " failed to imported.");
                    ErrorItem errorItem = new ErrorItem();
                    errorItem.C_CODE = single.C_CODE;
                    errorItem.PRI_KEY = single.PRI_KEY.ToString();
                    arrError.Add(errorItem);
                }

            }

            // Example: with 5 items, 3 imported and 2 failed, the message reads "imported 5
            // records,3 success, 2 failed.". The total is the input length, so success plus failed
            // always equals it.
            response.SERVICE_MESSAGE = string.Format("VelmeLia receive user report: imported {0} records,{1} success, {2} failed.", request.ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputCollection.Length,
             arrResponse.Count, arrError.Count);
            log.Info(string.Format("ESB ImportEmpBasicInfo, total imported {0} records,{1} success, {2} failed.", request.ESB_ESB_ESB_ImportEmpBasicInfoRouteSrvInputCollection.Length, arrResponse.Count, arrError.Count));
            // ERROR_LEVEL is set to an empty string whatever the outcome.
            response.ERROR_LEVEL = "";
            if (arrResponse.Count == 0)
            {
                // An empty array rather than null is returned when nothing succeeded.
                response.ResponseCollection = new ResponseItem[0];
            }
            else
            {
                // The ArrayList is untyped, so each entry is cast back while being copied into the
                // typed array.
                ResponseItem[] resItem = new ResponseItem[arrResponse.Count];
                for (int i = 0; i < arrResponse.Count; i++)
                {
                    resItem[i] = (PrintControl.PRISADEX.ResponseItem)arrResponse[i];
                }
                response.ResponseCollection = resItem;
            }
            // One failure makes SERVICE_FLAG "FALSE" even if the other records succeeded. An empty
            // batch yields "TRUE".
            if (arrError.Count == 0)
            {
                response.SERVICE_FLAG = "TRUE";
                response.ErrorCollection = new ErrorItem[0];
            }
            else
            {
                response.SERVICE_FLAG = "FALSE";
                ErrorItem[] errItem = new ErrorItem[arrError.Count];
                for (int i = 0; i < arrError.Count; i++)
                {
                    errItem[i] = (ErrorItem)arrError[i];
                }
                response.ErrorCollection = errItem;
            }
            log.Info("ESB ImportEmpBasicInfo end");
            return response;
        }
    }
}
