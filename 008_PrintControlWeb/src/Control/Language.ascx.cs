/*
 * User control for choosing the site language from a dropdown. On the first request it selects the
 * name of the current thread culture. When the user picks another entry, the cookie's Language
 * value is replaced and the same URL is requested again, so the new language applies on the next
 * request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PrintControl.Web.Control
{
    public partial class Language : System.Web.UI.UserControl
    {
        public string Value
        {
            get
            {
                return ddlLng.SelectedValue;
            }
            set
            {
                ddlLng.SelectedValue = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                ddlLng.SelectedValue = culture.Name;
            }
        }

        /// <summary>
        /// 语言列表切换时改变页面语言
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlLng_SelectedIndexChanged(object sender, EventArgs e)
        {

            HttpCookie cookie = Request.Cookies["Avalon"];
            if (cookie != null)
            {
                // The old cookie is expired in the response and dropped from the request
                // collection, so only the new cookie carries a Language value.
                cookie.Expires = DateTime.Today.AddDays(-1);
                Response.Cookies.Add(cookie);
                Request.Cookies.Remove("Avalon");
            }
            HttpCookie MyCookie = new HttpCookie("Avalon");
            MyCookie.Values.Add("Language", ddlLng.SelectedValue);
            // The choice is kept for one year.
            MyCookie.Expires = DateTime.Now.AddYears(1);
            Response.Cookies.Add(MyCookie);
            
            // The redirect keeps both the path and the query string.
            Response.Redirect(Request.Url.PathAndQuery);
        }
    }
}
