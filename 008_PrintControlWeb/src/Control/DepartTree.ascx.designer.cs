namespace PrintControl.Web.Control
{
    public partial class DepartTree
    {
        protected global::System.Web.UI.WebControls.TextBox treetext;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden treeid;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl resizable;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl InnerTreediv;
        protected global::System.Web.UI.UpdatePanel UpdatePanel7;
        protected global::System.Web.UI.WebControls.TreeView TreeView1;
    }
}
