/*
 * Registration details page. Page_PreInit picks the master page from the multi-group option. On
 * the first request, Page_Load fills the labels from ProductInfo.RegInfo, checks the stored
 * machine code, shows a newly generated machine code and writes an encrypted copy of it to the
 * database. The enter, cancel and submit buttons toggle an entry box. A submitted code is saved
 * only if its machine code passes the check, and then the page redirects to itself.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Common;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using System.Drawing;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionReg : BasePage
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            //判断是否是多群组功能
            if (OptionBLL.EnableMultipleGroup())
            {
                //多群组
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                //非多群组
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }
    
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // If RegInfo is null, every label is skipped and only the focus is set.
                RegInfo regInfo = ProductInfo.RegInfo;
                if (ProductInfo.RegInfo != null)
                {
                    this.lblLisensedTo.Text = string.IsNullOrEmpty(regInfo.CompanyName) ? string.Empty : regInfo.CompanyName;
                    // A limit of 0 is shown as unlimited.
                    this.lbMaxPrinter.Text = regInfo.MaxPrinters == 0 ? Resources.Option.OptionReg_Unlimited : regInfo.MaxPrinters.ToString();
                    this.lblMaxUsers.Text = regInfo.MaxUsers == 0 ? Resources.Option.OptionReg_Unlimited : regInfo.MaxUsers.ToString();
                    this.lblManualAudit.Text = regInfo.IsManualAudit == "Y" ? Resources.Common.Common_Yes : Resources.Common.Common_No;
                    this.lblSupportCard.Text = regInfo.IsCard == "Y" ? Resources.Common.Common_Yes : Resources.Common.Common_No;
                    // Only whether MFPCount has a value matters, so a count of 0 still shows Yes.
                    if (regInfo.MFPCount != null)
                    {
                        this.lblSupportMFP.Text = Resources.Common.Common_Yes;
                    }
                    else
                    {
                        this.lblSupportMFP.Text = Resources.Common.Common_No;
                    }
                    this.lblSupportFollowMe.Text = regInfo.IsFollowMe == "Y" ? Resources.Common.Common_Yes : Resources.Common.Common_No;

                    // null shows blank, 0 shows unlimited, -1 shows No, and any other value shows
                    // the number; for example, 5 shows "5".
                    if (regInfo.MaxReaders == null)
                    {
                        this.lblReaderCount.Text = string.Empty;
                    }
                    else if (regInfo.MaxReaders == 0)
                    {
                        this.lblReaderCount.Text = Resources.Option.OptionReg_Unlimited;
                    }
                    else if (regInfo.MaxReaders == -1)
                    {
                        this.lblReaderCount.Text = Resources.Common.Common_No;
                    }
                    else
                    {
                        this.lblReaderCount.Text = regInfo.MaxReaders.ToString();
                    }

                    this.lblMachineCode.Text = string.IsNullOrEmpty(regInfo.MachineCode) ? string.Empty : regInfo.MachineCode;
                    string sRet;
                    if (this.lblMachineCode.Text != "")
                    {
                        sRet = Utility.CheckMachineCode(regInfo.MachineCode);
                        // Only a result of "0" counts as valid. Null or any other string is shown
                        // in red as invalid.
                        if (!string.IsNullOrEmpty(sRet) && sRet == "0")
                        {
                            this.lblMachineCodeValid.Text = string.Format("({0})", Resources.Common.MachineCode_Valid);
                            this.lblMachineCodeValid.ForeColor = Color.Black;
                        }
                        else
                        {
                            this.lblMachineCodeValid.Text = string.Format("({0})", Resources.Common.MachineCode_Invalid);
                            this.lblMachineCodeValid.ForeColor = Color.Red;
                        }
                    }
                    //保留usapupro
                    if (!string.IsNullOrEmpty(regInfo.MachineCode) && regInfo.MachineCode.ToUpper() == "USAPUPRO")
                    {
                        sRet = Utility.CheckMachineCode(regInfo.MachineCode);
                        if (!string.IsNullOrEmpty(sRet) && sRet == "0")
                        {
                            this.lblMachineCode.Text = string.Format("{0}", Resources.Common.MachineCode_Valid);
                            this.lblMachineCode.ForeColor = Color.Black;
                            this.lblMachineCodeValid.Visible = false;
                        }
                        else
                        {
                            this.lblMachineCode.Text = string.Format("{0}", Resources.Common.MachineCode_Invalid);
                            this.lblMachineCode.ForeColor = Color.Red;
                            this.lblMachineCodeValid.Visible = false;
                        }
                    }
                    // This runs on every first load, so the database copy of the generated code is
                    // refreshed each time the page is opened.
                    string sGenMachineCode = WebUtility.GenMachineCode();
                    this.lblGenMachineCode.Text = string.IsNullOrEmpty(sGenMachineCode) ? string.Empty : sGenMachineCode;
                    //相关机器码和注册码更新到DB中由后台检测
                    OptionBLL.UpdateMachineCode(WebUtility.RegEncrypt(this.lblGenMachineCode.Text));

                    DateTime dateExpDate = new DateTime();

                    // A missing or unparsable date, or the date 2099-01-01, is shown as unlimited.
                    // Any other date uses the current culture's short date format.
                    if (DateTime.TryParse(regInfo.ExpDate, out dateExpDate))
                    {
                        if (dateExpDate.ToString("yyyy-MM-dd") == "2099-01-01")
                        {
                            this.lbExpirationDate.Text = Resources.Option.OptionReg_Unlimited;
                        }
                        else
                        {
                            this.lbExpirationDate.Text = DateTime.Parse(regInfo.ExpDate).ToString("d");
                        }
                    }
                    else
                    {
                        this.lbExpirationDate.Text = Resources.Option.OptionReg_Unlimited;
                    }
                }
                this.btnEnterRegCode.Focus();
            }
        }

        protected void btnEnterRegCode_Click(object sender, EventArgs e)
        {
            // Switches to entry mode; btnCancel_Click restores the original visibility.
            this.btnEnterRegCode.Visible = false;
            this.txtRegCode.Visible = true;
            this.txtRegCode.Focus();
            this.btnSubmit.Visible = true;
            this.btnCancel.Visible = true;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            this.btnEnterRegCode.Focus();
            this.txtRegCode.Visible = false;
            this.btnSubmit.Visible = false;
            this.btnCancel.Visible = false;
            this.btnEnterRegCode.Visible = true;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Removes "\r\n" pairs so a code pasted over several lines becomes one string, e.g.
            // "AB\r\nCD" becomes "ABCD". A lone "\n" is kept.
            string sRegCode = this.txtRegCode.Text.Trim().Replace("\r\n", "");
            RegInfo regInfo = Utility.GetRegInfo(sRegCode);
            // A null result means the text could not be read as a registration code.
            if (regInfo == null)
            {
                this.lbRegInfo.Text = Resources.Option.OptionReg_ErrorRegCode;
                return;
            }
            Common.ProductInfo productInfo = Session["ProductInfo"] as Common.ProductInfo;
            string sRet = Utility.CheckMachineCode(regInfo.MachineCode);
            if (!string.IsNullOrEmpty(sRet) && sRet == "0")
            {
                // The code is stored and the session product info updated only when the machine
                // code check returns "0".
                OptionBLL.UpdateRegCode(sRegCode);
                productInfo.RegInfo = regInfo;

                // Unlike Page_Load, this parse has no fallback: an ExpDate that cannot be
                // converted throws here.
                DateTime dateExpDate = Convert.ToDateTime(regInfo.ExpDate);
                // Both the expiry date and the optional DeadLineDate must be today or later before
                // servers are started, compared by date only, so a code expiring today still
                // passes. The loader service start below sits outside this check.
                if (dateExpDate.Date >= DateTime.Now.Date)
                {
                    bool blPrjDateCorrect = true;
                    if (!string.IsNullOrEmpty(regInfo.DeadLineDate))
                    {
                        DateTime dtPrjDate = Convert.ToDateTime(regInfo.DeadLineDate);
                        blPrjDateCorrect = dtPrjDate.Date >= DateTime.Now.Date;
                    }
                    if (blPrjDateCorrect)
                    {
                        List<ServersEntity> ents = ServersBLL.GetServers();
                        foreach (ServersEntity en in ents)
                        {
                            string sSvcStatus;

                            // Each listed server is queried, and only one reporting "STOP" is sent
                            // "START"; any other status is left alone.
                            HttpSvcBLL.GetServerStatus(en.ServerName, en.Uda04, out sSvcStatus);
                            if (sSvcStatus == "STOP")
                            {
                                HttpSvcBLL.ServerControl(en.ServerName, en.Uda04, "START", out sSvcStatus);
                            }
                        }
                    }
                }

                //放到后台启动
                ServiceControllerFunctions.StartService("PrintToshibaLoader", 60000, null);

                Session["ProductInfo"] = productInfo;
                // The redirect produces a fresh non-postback request, so Page_Load shows the new
                // registration.
                Response.Redirect("OptionReg.aspx");
            }
            else
            {
                // On the invalid path nothing is saved; only the submitted code's machine code is
                // shown as invalid.
                this.lblMachineCode.Text = string.IsNullOrEmpty(regInfo.MachineCode) ? string.Empty : regInfo.MachineCode;
                if (this.lblMachineCode.Text != string.Empty)
                {
                    this.lblMachineCodeValid.Text = string.Format("({0})", Resources.Common.MachineCode_Invalid);
                    this.lblMachineCodeValid.ForeColor = Color.Red;
                }
                if (!string.IsNullOrEmpty(regInfo.MachineCode) && regInfo.MachineCode.ToUpper() == "USAPUPRO")
                {
                    this.lblMachineCodeValid.Visible = false;
                    this.lblMachineCode.Text = string.Format("{0}", Resources.Common.MachineCode_Invalid);
                    this.lblMachineCode.ForeColor = Color.Red;
                }
            }
        }
    }
}
