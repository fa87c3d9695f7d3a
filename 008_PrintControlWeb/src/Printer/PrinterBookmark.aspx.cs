/*
 * Lets a user pick, for the printer named by the printerID query value, a list of item codes, a
 * method value and an advanced flag. These are saved in the printer's Uda07 field as comma-joined
 * codes, in Uda08 and in Uda09. Page_Load fills the source list from InitBannerItem and rebuilds
 * the chosen list from the saved record. btnAdd and btnRemove then edit the chosen list across
 * postbacks, relying on view state to keep both lists. The two check box handlers keep chkNormal
 * and chkAdvance exclusive, and btnSubmit reloads the printer, writes the three fields back and
 * redirects to its property page.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Business;


namespace PrintControl.Web.Printer
{
    public partial class PrinterBookmark : PrintControl.Web.Common.BasePage
    {
        /// <summary>
        /// MasterPageFile can only be set in PreInit, before the master is merged, so the layout
        /// choice depends on whether multiple groups are enabled.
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
                      
            // Only the first request builds the lists; on postbacks the list boxes keep their
            // items from view state, and rebuilding them would duplicate entries.
            if (!IsPostBack)
            {               
                InitBannerItem();

                // int.Parse throws when printerID is missing or not a number, so the page cannot
                // load without a valid id.
                int printerID = int.Parse(Request.QueryString["printerID"]);
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(printerID);
                ltPrinterName.Text = printer.PrinterName;

                if (!string.IsNullOrEmpty(printer.Uda07))
                {
                    // Each saved code is inserted at index 0, so the list shows them in reverse. A
                    // stored "User,IP" inserts User and then IP above it, giving IP, User. The
                    // display text comes from the resource key "PrinterBanner_Item_" plus the
                    // code.
                    string[] items = printer.Uda07.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in items)
                    {                        
                        lbSelect.Items.Insert(0,new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_" + item), item));
                    }
                }

                // When no method is stored, the value falls back to "0" so the radio list always
                // has a selection.
                if (string.IsNullOrEmpty(printer.Uda08))
                {
                    rbtMethod.SelectedValue="0";
                }
                else
                {
                    rbtMethod.SelectedValue = printer.Uda08;
                }

                // Advanced mode checks chkAdvance, unchecks chkNormal and hides the normal-mode
                // row; any other stored value keeps the markup defaults.
                if (printer.Uda09 == "1")
                {
                    chkAdvance.Checked = true;
                    chkNormal.Checked = trNormal.Visible = false;
                }
            }
           
        }

        private void InitBannerItem()
        {
            // The values added here are the codes that get saved into Uda07 and looked up again by
            // resource key when the page reloads.
            lbList.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Printer"), "Printer"));
            lbList.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_ServerName"), "ServerName"));
            lbList.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Computer"), "Computer"));
            lbList.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_User"), "User"));
            lbList.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_IP"), "IP"));
            lbList.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_MAC"), "MAC"));
            lbList.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_Document"), "Document"));
            lbList.Items.Add(new ListItem(Resources.Printer.ResourceManager.GetString("PrinterBanner_Item_SubmitTime"), "SubmitTime"));
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Only selected source items that are not already chosen are copied, so the chosen
            // list never holds a code twice; each copy goes to the top.
            foreach (ListItem item in lbList.Items.Cast<ListItem>().Where(item => item.Selected && lbSelect.Items.FindByValue(item.Value) == null))
            {
                lbSelect.Items.Insert(0,new ListItem(item.Text, item.Value));
            }
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Walking from the end keeps the remaining indexes valid while items are removed.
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
            int printerID = int.Parse(Request.QueryString["printerID"]);
            PrintersEntity entity = PrintersBLL.GetPrinterByPrinterID(printerID);
            StringBuilder sb = new StringBuilder();
            // In normal mode the chosen codes are joined in list order and the trailing comma is
            // cut, so IP and User give "IP,User". With nothing chosen, both Uda07 and Uda08 are
            // cleared. Outside normal mode the codes are cleared but the method value is still
            // saved.
            if (chkNormal.Checked)
            {
                foreach (ListItem item in lbSelect.Items)
                {
                    sb.Append(item.Value).Append(",");
                }
                if (sb.Length != 0)
                {
                    entity.Uda07 = sb.ToString(0, sb.Length - 1);
                    entity.Uda08 = rbtMethod.SelectedValue;
                }
                else
                {
                    entity.Uda07 = string.Empty;
                    entity.Uda08 = string.Empty;
                }
            }
            else
            {
                entity.Uda07 = string.Empty;
                entity.Uda08 = rbtMethod.SelectedValue;
            }
            // The flag is stored as "1" or "0", and Page_Load only treats "1" as advanced.
            entity.Uda09 = chkAdvance.Checked ? "1" : "0";


            PrintersBLL.UpdatePrinter(entity, null, null);

            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);

             Response.Redirect("~/Printer/PrinterProp.aspx?printerID=" + entity.PrinterID);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
             Response.Redirect("~/Printer/PrinterProp.aspx?printerID=" + Request.QueryString["printerID"]);
        }

        /// <summary>
        /// Each box forces itself on and the other off, so unchecking the active one re-checks it;
        /// the pair behaves like two radio buttons.
        /// </summary>
        protected void chkNormal_CheckedChanged(object sender, EventArgs e)
        {

            chkNormal.Checked = trNormal.Visible = true;
            chkAdvance.Checked = false;
        }

        protected void chkAdvance_CheckedChanged(object sender, EventArgs e)
        {
            chkAdvance.Checked = true;
            chkNormal.Checked = trNormal.Visible = false;
        }
    }
}
