namespace PrintControl.Web.Option {
	public partial class OptionProjectUser {
		protected global::System.Web.UI.WebControls.Label Label1;
		protected global::System.Web.UI.WebControls.Label lblProjectName;
		protected global::PrintControl.Web.Control.UserSelect userSelect;
		protected global::System.Web.UI.WebControls.Button btnSave;
		protected global::System.Web.UI.WebControls.Button btnCancel;
	}
}
