namespace PrintControl.Web.Option
{
    public partial class OptionFileTypeAdd
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtFileTypeName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFileTypeNameValidator;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFileTypeName;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox TextFileTypeSuffix;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFileTypeSuffixValidator;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFileTypeSuffix;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtFileTypeDesc;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFileTypeDescValidator;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
