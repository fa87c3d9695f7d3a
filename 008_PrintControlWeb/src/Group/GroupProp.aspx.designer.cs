namespace PrintControl.Web.Group
{
    public partial class GroupProp
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtGroupName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revGroupNameValidator;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divParentGroup;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::System.Web.UI.WebControls.DropDownList ddlParentGroup;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.HyperLink hylTotalUsers;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblQuota;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.HyperLink hylTotalJobs;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.HyperLink hylTotalPages;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.HyperLink hylTotalCost;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divAudit;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.DropDownList ddlAudit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divCardAudit;
        protected global::System.Web.UI.WebControls.Label Label27;
        protected global::System.Web.UI.WebControls.DropDownList ddlCard;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divClientAudit;
        protected global::System.Web.UI.WebControls.Label Label28;
        protected global::System.Web.UI.WebControls.DropDownList ddlClient;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divUniversalDriverUserAudit;
        protected global::System.Web.UI.WebControls.Label Label18;
        protected global::System.Web.UI.WebControls.DropDownList ddlUniversalDriverUserAudit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divFollowMe;
        protected global::System.Web.UI.WebControls.Label Label29;
        protected global::System.Web.UI.WebControls.DropDownList ddlFollowMe;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.TextBox txtDesc;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revDescValidator;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::PrintControl.Web.Control.PropPrinters propPrinter;
        protected global::PrintControl.Web.Control.PropTime propTime;
        protected global::PrintControl.Web.Control.PropFileType propFileType;
        protected global::PrintControl.Web.Control.PropQuota propQuota;
        protected global::PrintControl.Web.Control.PropMFP propMFP;
        protected global::PrintControl.Web.Control.TemplateBar tempBar;
    }
}
