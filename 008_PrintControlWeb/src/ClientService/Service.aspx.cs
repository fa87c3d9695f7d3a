/*
 * Takes the msg query-string value and passes it to OptionBLL.SaveCustomerCode; requests without a
 * value do nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PrintControl.Entity;
using PrintControl.Business;

namespace PrintControl.Web.ClientService
{
    public partial class Service : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string message = this.Request.QueryString["msg"];
            // A missing msg gives null and an empty one gives "", so both end the request before
            // anything is saved.
            if (String.IsNullOrEmpty(message))
            {
                return;
            }
            OptionBLL.SaveCustomerCode(message);
        }

    }
}
