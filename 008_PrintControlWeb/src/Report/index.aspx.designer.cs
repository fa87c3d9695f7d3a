namespace PrintControl.Web.Report
{
    public partial class ReportIndex
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink5;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink3;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink4;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink6;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink7;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink8;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink9;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink10;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink11;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink12;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink13;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink15;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink14;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink16;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink17;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink18;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink19;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink20;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink21;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink22;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink23;
    }
}
