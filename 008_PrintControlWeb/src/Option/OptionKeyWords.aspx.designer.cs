namespace PrintControl.Web.Option
{
    public partial class OptionKeyWords
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lbKeyWordType;
        protected global::System.Web.UI.WebControls.DropDownList ddlKeyWordsType;
        protected global::System.Web.UI.WebControls.Label lbKeyWordLevel;
        protected global::System.Web.UI.WebControls.DropDownList ddlKeyWordsLevel;
        protected global::System.Web.UI.WebControls.Label lbKeyWordValue;
        protected global::System.Web.UI.WebControls.TextBox txtKeyWordsValue;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvKeyWords;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
