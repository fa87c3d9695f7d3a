/*
 * Edits the audit keywords and deny keywords of one printer. On first load the page reads
 * printerID from the query string, loads that printer, and keeps the ID in ViewState. It shows the
 * audit-keyword row only when the stored printer, or the shared PrinterProp.TempPrinterEn, is
 * marked "Y" as both virtual and audited. Save loads the printer again, applies the same test,
 * writes both keyword fields to the database, copies them onto TempPrinterEn when it exists, and
 * redirects to PrinterProp.aspx. Cancel redirects there without saving.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;

namespace PrintControl.Web.Printer
{
    public partial class PrinterKeyWord : PrintControl.Web.Common.BasePage
    {
        #region Job
        /// <summary>
        /// The master page is chosen here because ASP.NET accepts a MasterPageFile change only up
        /// to PreInit.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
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
                string printerID = Request.QueryString["printerID"];
                // Without a printerID nothing is loaded and ViewState["printerID"] stays unset.
                if (!string.IsNullOrEmpty(printerID))
                {
                    PrintControl.Entity.PrintersEntity printersEn = PrintersBLL.GetPrinterByPrinterID(int.Parse(printerID));
                    // The save and cancel handlers read the ID from ViewState, not from the query
                    // string.
                    this.ViewState["printerID"] = printerID;
                    // Either source can qualify. For example, a stored printer with
                    // IsVirtualPrinter "N" still shows the row if TempPrinterEn has "Y" for both
                    // flags.
                    if ((printersEn.IsVirtualPrinter == "Y" && printersEn.IsAudit == "Y")
                        || ((PrinterProp.TempPrinterEn != null) && (PrinterProp.TempPrinterEn.IsVirtualPrinter == "Y" && PrinterProp.TempPrinterEn.IsAudit == "Y")))
                    {
                        trKeywordAudit.Visible = true;
                        txtKeywordContent.Text = printersEn.KeywordAudit;
                    }
                    else
                    {
                        trKeywordAudit.Visible = false;
                        txtKeywordContent.Text = string.Empty;
                    }
                    // Deny keywords are always shown, whatever the audit test gives.
                    txtDenyContent.Text = printersEn.CtDenyKeywords;
                }
            }
        }

        #endregion

        #region Event
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string printerID = this.ViewState["printerID"].ToString();
                PrintControl.Entity.PrintersEntity printersEn = PrintersBLL.GetPrinterByPrinterID(int.Parse(printerID));
                // This repeats the Page_Load test, so audit keywords are kept only when their row
                // was visible. In every other case they are cleared.
                if ((printersEn.IsVirtualPrinter == "Y" && printersEn.IsAudit == "Y")
                        || ((PrinterProp.TempPrinterEn != null) && (PrinterProp.TempPrinterEn.IsVirtualPrinter == "Y" && PrinterProp.TempPrinterEn.IsAudit == "Y")))
                {
                    printersEn.KeywordAudit = txtKeywordContent.Text;
                }
                else
                {
                    printersEn.KeywordAudit = string.Empty;
                }

                printersEn.CtDenyKeywords = txtDenyContent.Text;
                PrintersBLL.SavePrinterOnlyInDB(printersEn);
                // Mirroring the saved values keeps the in-memory printer used by PrinterProp in
                // step with the database.
                if (PrinterProp.TempPrinterEn != null)
                {
                    PrinterProp.TempPrinterEn.KeywordAudit = printersEn.KeywordAudit;
                    PrinterProp.TempPrinterEn.CtDenyKeywords = printersEn.CtDenyKeywords;
                }
                this.Response.Redirect("~/Printer/PrinterProp.aspx?printerID=" + this.ViewState["printerID"] + "&tempPe=3");
            }
            catch (Exception)
            {

            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            this.Response.Redirect("~/Printer/PrinterProp.aspx?printerID=" + this.ViewState["printerID"] + "&tempPe=3");
        }
        #endregion
    }
}
