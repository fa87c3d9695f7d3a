namespace PrintControl.Web.Server
{
    public partial class ServerProp
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblServerName;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtServerIP;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revServerIPValidator;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trHA;
        protected global::System.Web.UI.WebControls.Label lblServerHA;
        protected global::System.Web.UI.WebControls.TextBox txtServerHA;
        protected global::System.Web.UI.WebControls.Label Label23;
        protected global::System.Web.UI.WebControls.TextBox txtContentStoragePath;
        protected global::System.Web.UI.WebControls.Label Label24;
        protected global::System.Web.UI.WebControls.TextBox txtContentAccessUser;
        protected global::System.Web.UI.WebControls.Label Label25;
        protected global::System.Web.UI.WebControls.TextBox txtContentAccessPassword;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtServerDesc;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revServerDescValidator;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.HyperLink hylTotalJobs;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.HyperLink hylTotalPages;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.HyperLink hylTotalCost;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.HyperLink hylTotalPrinters;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.CheckBox chkMonitor;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.CheckBox chkIsCompress;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.TextBox txtCompressTime;
        protected global::AjaxControlToolkit.MaskedEditExtender mask;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCompressTime;
        protected global::System.Web.UI.WebControls.Label Label18;
        protected global::System.Web.UI.WebControls.TextBox txtHttpPort;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.TextBox txtUservicePort;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::System.Web.UI.WebControls.TextBox txtLpdPort;
        protected global::System.Web.UI.WebControls.Label Label21;
        protected global::System.Web.UI.WebControls.DropDownList ddlCleanType;
        protected global::System.Web.UI.WebControls.Button btnManualClean;
        protected global::System.Web.UI.WebControls.Label Label22;
        protected global::System.Web.UI.WebControls.Literal ltCleanContentTime;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::PrintControl.Web.Control.PropUsers propUsers;
        protected global::PrintControl.Web.Control.PropTime propTime;
        protected global::PrintControl.Web.Control.PropFileType propFileType;
        protected global::PrintControl.Web.Control.PropCharging propCharging;
        protected global::PrintControl.Web.Control.PropMFP propFunction;
        protected global::PrintControl.Web.Control.TemplateBar tempBar;
    }
}
