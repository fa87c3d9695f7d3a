namespace PrintControl.Web.Group
{
    public partial class GroupList
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.GridView gvGroups;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
