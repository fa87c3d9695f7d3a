namespace PrintControl.Web.Control
{
    public partial class RightsItem
    {
        protected global::System.Web.UI.WebControls.CheckBox chkView;
        protected global::System.Web.UI.WebControls.CheckBox chkEdit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDetail;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnMaximize;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnMinimize;
        protected global::System.Web.UI.WebControls.Literal ltItemName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDesc;
        protected global::System.Web.UI.WebControls.Literal ltDesc;
    }
}
