namespace PrintControl.Web.Control
{
    public partial class Language
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlLng;
    }
}
