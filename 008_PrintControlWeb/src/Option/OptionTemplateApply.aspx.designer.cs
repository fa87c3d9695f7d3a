namespace PrintControl.Web.Option
{
    public partial class OptionTemplateApply
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblTempName;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.ListBox lstMainSelect;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tviewGroupDiv;
        protected global::System.Web.UI.WebControls.TreeView tviewGroupCollection;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.ListBox lstSubSelect;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl treeviewDiv;
        protected global::System.Web.UI.WebControls.TreeView tviewGroup;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnRemove;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ListBox lstApplyList;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
