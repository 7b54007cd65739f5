namespace LS.Action
{
    public partial class PreventType
    {
        protected global::System.Web.UI.WebControls.Localize Localize1;
        protected global::System.Web.UI.WebControls.Localize Localize2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblView;
        protected global::Utility.SmartImageButton ibtnDelete;
        protected global::System.Web.UI.WebControls.DropDownList ddlStopName;
        protected global::Utility.SmartGridView gvType;
        protected global::Utility.DataTableSource dtsgvType;
        protected global::Utility.DataTableSource dtsStopNameByALL;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lblOp;
        protected global::System.Web.UI.WebControls.FormView fvType;
        protected global::Utility.DataTableSource dtsfvType;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender UpdatePanelAnimationExtender1;
    }
}
