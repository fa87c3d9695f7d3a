namespace PrintControl.Web.Option
{
    public partial class OptionFileType
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvFileType;
        protected global::System.Web.UI.WebControls.HiddenField hiddenField_Msg;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
