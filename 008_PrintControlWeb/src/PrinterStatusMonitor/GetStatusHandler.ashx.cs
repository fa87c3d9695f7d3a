/*
 * Serves requests asynchronously. BeginProcessRequest wraps the callback, HTTP context and extra
 * data in an AsynchOperation, starts its work and returns that object as the IAsyncResult, and
 * EndProcessRequest reads nothing back from it. The synchronous ProcessRequest throws, so only the
 * async path can serve a request, and because IsReusable is false each request gets its own
 * handler instance.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Runtime.Remoting.Messaging;
using PrintControl.Common;
using PrintControl.Business;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.ServiceModel;
using PrintControl.Entity;
using PrintControl.Common.DataStructure;
using log4net;

namespace PrintControl.Web.PrinterStatusMonitor
{
    /// <summary>
    /// GetStatusHandler 的摘要说明
    /// </summary>
    public class GetStatusHandler : IHttpAsyncHandler
    {
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
        
        public GetStatusHandler()
        {
        }

        public IAsyncResult BeginProcessRequest(HttpContext context, AsyncCallback cb, object extraData)
        {
            AsynchOperation asynch = new AsynchOperation(cb, context, extraData);
            asynch.StartAsyncWork();
            return asynch;
        }

        public void EndProcessRequest(IAsyncResult result)
        {
        }

        public void ProcessRequest(HttpContext context)
        {
            throw new InvalidOperationException();
        }

    }
}
