namespace LS.UserManager
{
    public partial class AccountManager
    {
        protected global::Utility.SmartImageButton imgView;
        protected global::Utility.SmartImageButton imgAdd;
        protected global::Utility.SmartImageButton imgEdit;
        protected global::Utility.SmartImageButton imgDelete;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label lblView;
        protected global::System.Web.UI.UpdatePanel uplCondition;
        protected global::System.Web.UI.WebControls.Label lblDept;
        protected global::System.Web.UI.WebControls.DropDownList ddlSelectDept;
        protected global::System.Web.UI.WebControls.Label lblUserType;
        protected global::System.Web.UI.WebControls.DropDownList ddlUserType;
        protected global::System.Web.UI.UpdatePanel uplView;
        protected global::Utility.SmartGridView gvAllUser;
        protected global::Utility.DataTableSource dtsBindgvAllUser;
        protected global::Utility.DataTableSource dtsBindUserByDept;
        protected global::System.Web.UI.UpdatePanel uplDelMessage;
        protected global::System.Web.UI.WebControls.Label lblDelMessage;
        protected global::System.Web.UI.UpdatePanel uplDetail;
        protected global::System.Web.UI.WebControls.Label lblFunction;
        protected global::System.Web.UI.WebControls.Button btnReloadDept;
        protected global::System.Web.UI.WebControls.Button btnReloadJobTitle;
        protected global::System.Web.UI.WebControls.FormView fvUser;
        protected global::Utility.DataTableSource dtsBindfvUser;
        protected global::System.Web.UI.UpdatePanel uplMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.ObjectDataSource odsBindDept;
        protected global::System.Web.UI.WebControls.ObjectDataSource odsBindJobTitle;
        protected global::System.Web.UI.WebControls.ObjectDataSource odsBindGroup;
        protected global::System.Web.UI.WebControls.Localize Localize1;
        protected global::System.Web.UI.WebControls.Localize Localize2;
    }
}
