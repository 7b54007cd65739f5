namespace LS.TeamBuild
{
    public partial class TeamBuild
    {
        protected global::Utility.SmartImageButton imgAdd;

        protected global::Utility.SmartImageButton imgEdit;

        protected global::System.Web.UI.WebControls.Label lblTitle;

        protected global::System.Web.UI.WebControls.Label lblView;

        protected global::System.Web.UI.UpdatePanel uplTeamBuildTask;

        protected global::System.Web.UI.WebControls.TextBox txtSearch;

        protected global::System.Web.UI.WebControls.ImageButton imgSearch;

        protected global::Utility.SmartGridView sgvTeamBuild;

        protected global::Utility.DataTableSource dtsgvTeam;

        protected global::Utility.DataTableSource dtsgvTeamByID;

        protected global::System.Web.UI.WebControls.Label lblBuildDetail;

        protected global::System.Web.UI.UpdatePanel uplDetailView;

        protected global::System.Web.UI.WebControls.FormView fvTeamBuild;

        protected global::Utility.DataTableSource dtsTeamBuildDetail;

        protected global::System.Web.UI.UpdatePanel uplBuildTeam;

        protected global::System.Web.UI.WebControls.Panel pnlTeamBuild;

        protected global::System.Web.UI.WebControls.Label lblTeam;

        protected global::System.Web.UI.WebControls.Label lblAction;

        protected global::System.Web.UI.WebControls.ListBox lbAction;

        protected global::Utility.DataTableSource dtsAction;

        protected global::System.Web.UI.WebControls.Label lblDepartment;

        protected global::System.Web.UI.WebControls.DropDownList ddlDepartment;

        protected global::Utility.DataTableSource dtsDepartment;

        protected global::System.Web.UI.WebControls.ListBox lbUnActionUser;

        protected global::Utility.DataTableSource dtsUnActionUser;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnDelete;

        protected global::System.Web.UI.UpdatePanel uplActionMessage;

        protected global::System.Web.UI.WebControls.Label lblActionMessage;

        protected global::System.Web.UI.WebControls.ListBox lbActionUser;

        protected global::Utility.DataTableSource dtsActionUser;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnReset;

        protected global::System.Web.UI.UpdatePanel uplMessage;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender uplaeSubmit;
    }
}
