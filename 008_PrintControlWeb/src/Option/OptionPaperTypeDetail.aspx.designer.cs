namespace PrintControl.Web.Option
{
    public partial class OptionPaperTypeDetail
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox txtPaperTypeName;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPaperTypeValidator;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.TextBox txtPaperHeight;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPaperHeightValidator;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.TextBox txtPaperWidth;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPaperWidthValidator;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.DropDownList ddlSize;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
