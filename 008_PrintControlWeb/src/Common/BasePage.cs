/*
 * Base class for the site's pages that gives each page session-derived user state and a shared
 * rights filter. Page_Init copies the licence info, rights, system-administrator flag and login
 * name out of the session into fields. Page_PreRender then opens the master page's accordion pane
 * that matches the URL folder. GetFilterByLoginUserName turns the rights in those fields into a
 * query fragment, so it depends on Page_Init having run first.
 */
using log4net;
using log4net.Config;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace PrintControl.Web.Common
{
    /// <summary>
    /// 页面公用功能基类
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        /// <summary>
        /// Static, so one logger instance is shared by every page and request.
        /// </summary>
        protected static ILog log = LogManager.GetLogger("AvalonLog");
        /// <summary>
        /// 许可的产品信息
        /// </summary>
        protected ProductInfo ProductInfo = new ProductInfo();

        /// <summary>
        /// 权限信息
        /// </summary>
        protected RightsInfo RightsInfo = new RightsInfo();
        protected bool IsSysAdmin;
        protected string LoginUserName;
        protected void Page_Init(object sender, EventArgs e)
        {
            // An `as` cast yields null when the session key is missing or holds another type, so
            // after this line these fields can be null despite their initial new instances.
            ProductInfo = Session["ProductInfo"] as ProductInfo;
            RightsInfo = Session["RightsInfo"] as RightsInfo;
            // Without a session flag IsSysAdmin keeps its default of false, and LoginUserName
            // stays null.
            if (Session["IsSysAdmin"] != null)
            {
                IsSysAdmin = (bool)Session["IsSysAdmin"];
            }
            if (Session["LoginUser"] != null)
            {
                LoginUserName = Session["LoginUser"].ToString();
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Pages without a master page, or whose master has no accordion, skip pane selection.
            if (Master == null)
                return;

            var accMenu = Master.FindControl("accMenu") as AjaxControlToolkit.Accordion;
            if (accMenu == null)
                return;

            // For "/User/UserAgentAdd.aspx" the segments are "/", "User/", "UserAgentAdd.aspx", so
            // the length is 3 and index 1 gives "User". With one extra leading folder the length
            // is 4 and index 2 is used.
            var segmentsLength = Request.Url.Segments.Length;
            if (segmentsLength == 3 || segmentsLength == 4)
            {
                var pageTypeName = string.Format("div{0}", Request.Url.Segments[segmentsLength == 3 ? 1 : 2].Replace("/", ""));
                switch (pageTypeName)
                {
                    // Printer pages highlight the Server pane, and User pages highlight the Group
                    // pane.
                    case "divPrinter": pageTypeName = "divServer"; break;
                    case "divUser": pageTypeName = "divGroup"; break;
                }

                var pane = accMenu.FindControl(pageTypeName) as AjaxControlToolkit.AccordionPane;
                var selectedPaneIndex = accMenu.Panes.IndexOf(pane);

                accMenu.SelectedIndex = selectedPaneIndex;
            }
        }

        /// <summary>
        /// Returns an empty string for system administrators. Otherwise it returns two clauses that
        /// each start with AND, to be appended after an existing condition. For PrinterView [3,7]
        /// and an empty GroupView the result is "AND Pu_PrinterID IN (3,7) AND Pu_GroupID = -1 ".
        /// </summary>
        protected string GetFilterByLoginUserName(string loginUserName)
        {
            string filter = string.Empty;
            if (!IsSysAdmin)
            {
                List<int> printerids = RightsInfo.PrinterView;
                List<int> groupIds = new List<int>();
                groupIds = RightsInfo.GroupView;
                if (printerids.Count() > 0)
                {
                    var printerIDs = new StringBuilder("(");
                    printerids.ToList().ForEach(q =>
                    {
                        printerIDs.Append("").Append(q).Append(",");
                    });
                    // Drops the trailing comma. The Count check above guarantees at least one ID
                    // was appended.
                    printerIDs.Remove(printerIDs.Length - 1, 1);
                    printerIDs.Append(") ");
                    filter = string.Format("AND Pu_PrinterID IN {0} ", printerIDs);
                }
                else
                {
                    // An empty rights list becomes a comparison with -1, so no empty IN () list is
                    // ever written.
                    filter = string.Format("AND Pu_PrinterID = -1 ");
                }
                if (groupIds.Count() > 0)
                {
                    var groupIDs = new StringBuilder("(");
                    groupIds.ToList().ForEach(q =>
                    {
                        groupIDs.Append("").Append(q).Append(",");
                    });
                    groupIDs.Remove(groupIDs.Length - 1, 1);
                    groupIDs.Append(") ");
                    filter += string.Format("AND Pu_GroupID IN {0} ", groupIDs);
                }
                else
                {
                    filter += string.Format("AND Pu_GroupID = -1 ");
                }
            }
            return filter;
        }
    }
}
