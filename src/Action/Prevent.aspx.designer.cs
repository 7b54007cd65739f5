namespace LS.Action
{
    public partial class Prevent
    {
        protected global::Utility.SmartImageButton imgAdd;
        protected global::Utility.SmartImageButton imgEdit;
        protected global::Utility.SmartImageButton imgRedo;
        protected global::Utility.SmartImageButton SmartImageButton1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.ImageButton imgSearch;
        protected global::Utility.SmartGridView gvPrevent;
        protected global::Utility.DataTableSource dtsgvPrevent;
        protected global::System.Web.UI.WebControls.Button btnReload;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.FormView fvStopReason;
        protected global::Utility.DataTableSource dtsStopReason;
        protected global::Utility.SmartGridView gvStopReason;
        protected global::Utility.DataTableSource dtsStop;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Label lblCaption;
        protected global::System.Web.UI.WebControls.FormView fvAnalysis;
        protected global::System.Web.UI.WebControls.FormView fvPrevent;
        protected global::Utility.DataTableSource dtsPrevent;
        protected global::Utility.DataTableSource dtsAnalysis;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender UpdatePanelAnimationExtender1;
    }
}
