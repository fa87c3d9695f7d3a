/*
 * Lists, adds and deletes printer consumable records. On the first request both printer dropdowns
 * are bound and the grid is filled. Search, paging, add and delete each change page state and then
 * call FillConsumables. FillConsumables rereads the printer filter and the keyword from the
 * controls, so the grid follows their current values. Row binding then fills in each row's printer
 * name and shortened comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Web.Common;

namespace PrintControl.Web.Printer
{
    public partial class PrinterConsumable : BasePage
    {
        /// <summary>
        /// ASP.NET only accepts a master page change in PreInit. The multiple-group option picks
        /// between the two layouts.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request. Postbacks keep list items, selections and
            // typed text through view state.
            if (!IsPostBack)
            {
                FillPrinterList();
                FillConsumables();
                // "d" writes the short date in the current culture, the same culture
                // DateTime.Parse uses when btnAdd reads this box back.
                txtConsumDate.Text = DateTime.Now.ToString("d");
            }
        }
        private void FillPrinterList()
        {
            var printer = PrintersBLL.GetPrinters();
            ddlPrinter.DataSource = printer;
            ddlPrinter.DataTextField = "PrinterName";
            ddlPrinter.DataValueField = "PrinterID";
            ddlPrinter.DataBind();

            ddlSearchPrinter.DataSource = printer;
            ddlSearchPrinter.DataTextField = "PrinterName";
            ddlSearchPrinter.DataValueField = "PrinterID";
            ddlSearchPrinter.DataBind();

            // The blank first item means no printer filter, because FillConsumables treats an
            // empty selected value that way. ddlPrinter gets no blank item, since btnAdd parses
            // its value as an id.
            ddlSearchPrinter.Items.Insert(0, new ListItem("", ""));
        }

        private void FillConsumables()
        {
            List<Entity.PrinterConsumableEntity> list;
            // The search dropdown wins over the printerId query string, which applies only while
            // the dropdown is blank. For example, opening with ?printerId=5 selects 5 in both
            // dropdowns, so later searches keep filtering on 5 through the dropdown.
            if (Request.QueryString["printerId"]==null && ddlSearchPrinter.SelectedValue==string.Empty)
            {
                list = PrintersBLL.GetConsumables();
            }
            else
            {
                int printerId;
                if (string.IsNullOrEmpty(ddlSearchPrinter.SelectedValue))
                {
                    printerId=int.Parse(Request.QueryString["printerId"]);
                }
                else
                {
                    printerId=int.Parse(ddlSearchPrinter.SelectedValue);
                } 
                // Both dropdowns are set, so the add form also starts on the filtered printer.
                ddlPrinter.SelectedValue = printerId.ToString();
                ddlSearchPrinter.SelectedValue = printerId.ToString();
                list = PrintersBLL.GetConsumables(printerId);
            }

            string keyword = txtKeyWord.Text;
            // Filtering runs in memory after loading. An empty keyword keeps every record because
            // Contains("") is true, and matching is case-sensitive.
            list = list.Where(q => q.ConsumType.Contains(keyword) || q.ConsumComment.Contains(keyword)).ToList<Entity.PrinterConsumableEntity>();
            gvConsum.DataSource = list;
            gvConsum.DataBind();
        }

        private string GetSubstringOfEachComment(string strComment)
        {
            // A comment over 20 characters is cut to 15 plus "...". A 30-character comment shows
            // as 18 characters, and one of 16 to 20 characters is kept whole.
            if (strComment.Length > 20)
            {
                strComment = strComment.Substring(0, 15) + "...";
            }
            return strComment;
        }

        protected void gvPrinters_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid has no data after a postback until it is rebound, so the new page index is
            // applied and the data reloaded.
            gvConsum.PageIndex = e.NewPageIndex;
            FillConsumables();
        }

        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            var selectAllChkBox = (CheckBox)sender;
            // Copies the header box's state to the checkbox of each row that has one.
            foreach (GridViewRow gvRow in gvConsum.Rows)
            {
                CheckBox chkRow = (gvRow.Cells[0].FindControl("chkSelect") as CheckBox);
                if (chkRow != null)
                {
                    chkRow.Checked = selectAllChkBox.Checked;
                }
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int consumCount;
            // A count that is not an integer ends the add without saving or rebinding.
            if (!int.TryParse(txtConsumCount.Text, out consumCount))
            {
                return;
            }
            // A blank price is stored as 0. The date comes from the text box in the current
            // culture's format.
            var consumable = new Entity.PrinterConsumableEntity()
            {
                Printerid = int.Parse(ddlPrinter.SelectedValue),
                ConsumType = txtConsumType.Text,
                ConsumCount = consumCount,
                ConsumPrice = string.IsNullOrEmpty(txtConsumPrice.Text) ? 0 : decimal.Parse(txtConsumPrice.Text),
                ConsumComment = txtConsumComment.Text,
                ConsumAddDateTime = DateTime.Parse(txtConsumDate.Text)
            };
            // The rebind shows the new record only if it passes the current printer and keyword
            // filters.
            PrintersBLL.SaveConsumable(consumable);
            FillConsumables();
        }

        protected void gvConsum_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var type = e.Row.DataItem as Entity.PrinterConsumableEntity;
                if (type != null)
                {
                    // Each bound row makes its own printer lookup. Cell indexes 1 and 6 must match
                    // the grid's column layout.
                    var hylPrinterName = (HyperLink)e.Row.Cells[1].FindControl("hylPrinterName");
                    hylPrinterName.Text = PrintersBLL.GetPrinterByPrinterID(type.Printerid).PrinterName;

                    var lblComment = (Label)e.Row.Cells[6].FindControl("txtConsumComment");
                    lblComment.Text = GetSubstringOfEachComment(type.ConsumComment);
                    // The tooltip keeps the full comment that the label may show shortened.
                    lblComment.ToolTip = type.ConsumComment;
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            FillConsumables();
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow gvRow in gvConsum.Rows)
            {
                if (gvRow.RowType == DataControlRowType.DataRow)
                {
                    CheckBox chkRow = (gvRow.Cells[0].FindControl("chkSelect") as CheckBox);
                    if (chkRow != null && chkRow.Checked)
                    {
                        // The hidden field holds the record id. Each checked row is deleted
                        // separately, and the grid is rebound once at the end.
                        var hiddenField = (HiddenField)gvRow.Cells[0].FindControl("hfConsumIndex");
                        PrintersBLL.DeleteConsumable(int.Parse(hiddenField.Value));
                    }
                }
            }
            FillConsumables();
        }

    }
}
