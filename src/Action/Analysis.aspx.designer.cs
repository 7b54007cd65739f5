namespace LS.Action {
    public partial class Analysis {
        protected Utility.SmartImageButton imgAdd;
        protected Utility.SmartImageButton imgEdit;
        protected Utility.SmartImageButton imgRedo;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.TextBox txtSearch;
        protected System.Web.UI.WebControls.ImageButton imgSearch;
        protected Utility.SmartGridView gvAnalysis;
        protected Utility.DataTableSource dtsgvAnalysis;
        protected System.Web.UI.UpdatePanel UpdatePanel3;
        protected System.Web.UI.WebControls.FormView fvStopDetail;
        protected Utility.DataTableSource dtsfvStopDetail;
        protected System.Web.UI.UpdatePanel UpdatePanel4;
        protected Utility.SmartGridView gvStopReason;
        protected Utility.DataTableSource dtsgvStopReaon;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label lblCaption;
        protected System.Web.UI.WebControls.FormView fvAnalysis;
        protected Utility.DataTableSource dtsfvAnalysis;
        protected System.Web.UI.WebControls.Button btnReload;
        protected System.Web.UI.UpdatePanel UpdatePanel5;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected AjaxControlToolkit.UpdatePanelAnimationExtender UpdatePanelAnimationExtender1;
    }
}
