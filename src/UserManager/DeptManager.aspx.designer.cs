namespace LS.UserManager
{
    public partial class DeptManager
    {
        protected global::System.Web.UI.WebControls.Localize Localize1;

        protected global::System.Web.UI.WebControls.Localize Localize2;

        protected global::Utility.SmartImageButton ibtnDelete;

        protected global::System.Web.UI.UpdatePanel uplDept;

        protected global::Utility.SmartGridView gvDept;

        protected global::Utility.DataTableSource dtsDept;

        protected global::System.Web.UI.UpdatePanel uplDeptDetail;

        protected global::System.Web.UI.WebControls.FormView fvDeptDetail;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::Utility.DataTableSource dtsDeptDetail;

        protected global::Utility.DataTableSource dtsParentDept;

        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender UpdatePanelAnimationExtender1;
    }
}
