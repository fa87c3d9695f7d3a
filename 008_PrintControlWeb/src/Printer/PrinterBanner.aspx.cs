/*
 * Edits a printer's banner settings, which are stored in PrinterModel. On first load it fills the
 * available list from BannerItems, loads the printer given by the printerID query string, and
 * splits PrinterModel into the chosen items and the page. Add and remove move items into and out
 * of the chosen list across postbacks, and the list itself keeps the state between clicks. Submit
 * checks the page, rebuilds the string, saves the printer and returns to PrinterProp on success.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

using PrintControl.Entity;
using PrintControl.Business;


namespace PrintControl.Web.Printer
{
    /// <summary>
    /// The printer's banner page: the items printed on it and the page it is inserted into. Both are kept in
    /// PrinterModel as "item,item,...$page" (page 0 is every page); an empty PrinterModel is no banner.
    /// </summary>
    public partial class PrinterBanner : PrintControl.Web.Common.BasePage
    {
        /// <summary>
        /// The item values; each matches a PrinterBanner_Item_ resource key suffix.
        /// </summary>
        private static readonly string[] BannerItems = { "Printer", "ServerName", "ShareName", "PrinterPort", "Computer", "User", "IP", "MAC", "Document", "SubmitTime" };

        /// <summary>
        /// The master page depends on whether multiple groups are enabled.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {

            if (PrintControl.Business.OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                foreach (string item in BannerItems)
                {
                    lbList.Items.Add(NewItem(item));
                }

                // printerID must be an integer in the query string, because int.Parse throws on a
                // missing or bad value.
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(int.Parse(Request.QueryString["printerID"]));
                ltPrinterName.Text = printer.PrinterName;

                // "User,IP$3" splits into "User,IP" and "3", giving items User and IP, All
                // unticked and page "3"; an empty PrinterModel gives one empty part, so no items
                // and All ticked.
                string[] banner = printer.PrinterModel.Split('$');
                // RemoveEmptyEntries means an empty list or stray commas add no blank items.
                foreach (string item in banner[0].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    lbSelect.Items.Add(NewItem(item));
                }
                chkAll.Checked = banner.Length < 2 || banner[1] == "0";
                txtPage.Text = chkAll.Checked ? string.Empty : banner[1];
            }
        }

        private static ListItem NewItem(string item)
        {
            // The display text is looked up in the current UI culture, and the value stays the raw
            // item name that is saved.
            return new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_" + item), item);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Items already chosen are skipped, so no value appears twice.
            foreach (ListItem item in lbList.Items.Cast<ListItem>().Where(item => item.Selected && lbSelect.Items.FindByValue(item.Value) == null))
            {
                lbSelect.Items.Add(new ListItem(item.Text, item.Value));
            }
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Walking backwards lets RemoveAt run without shifting the indexes still to be
            // visited.
            for (int i = lbSelect.Items.Count - 1; i >= 0; i--)
            {
                if (lbSelect.Items[i].Selected)
                {
                    lbSelect.Items.RemoveAt(i);
                }
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Without "All", the page must be a page number.
            int page = 0;
            // With All ticked, page stays 0; otherwise "0", negatives and non-numbers are
            // rejected.
            if (!chkAll.Checked && (!int.TryParse(txtPage.Text.Trim(), out page) || page < 1))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "page", string.Format("alert('{0}');", Resources.Printer.PrinterBanner_Note), true);
                return;
            }

            PrintersEntity entity = PrintersBLL.GetPrinterByPrinterID(int.Parse(Request.QueryString["printerID"]));
            // Items are saved in the order of the chosen list.
            string items = string.Join(",", lbSelect.Items.Cast<ListItem>().Select(item => item.Value));
            // Items User and IP on page 3 give "User,IP$3" and with All give "User,IP$0"; no items
            // give an empty string and drop the page.
            entity.PrinterModel = items.Length == 0 ? string.Empty : items + "$" + page;

            if (!PrintersBLL.UpdatePrinter(entity, null, null))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "failed", string.Format("alert('{0}');", Resources.Common.Msg_Save_PrinterSaveError), true);
                return;
            }
            // The redirect happens only after a successful save, so a failed save keeps the edits
            // on screen.
            Response.Redirect("~/Printer/PrinterProp.aspx?printerID=" + entity.PrinterID);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves PrinterModel untouched and drops the list changes made on this page.
            Response.Redirect("~/Printer/PrinterProp.aspx?printerID=" + Request.QueryString["printerID"]);
        }
    }
}
