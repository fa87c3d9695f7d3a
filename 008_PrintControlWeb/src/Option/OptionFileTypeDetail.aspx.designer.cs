namespace PrintControl.Web.Option
{
    public partial class OptionFileTypeDetail
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtFileTypeName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFileTypeNameValidator;
        protected global::System.Web.UI.WebControls.HiddenField hfFileTypeId;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtFileTypeSuffix;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFileTypeSuffixValidator;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtFileTypeDesc;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFileTypeDescValidator;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
