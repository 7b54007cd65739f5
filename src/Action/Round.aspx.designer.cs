namespace LS.Action
{
    public partial class Round
    {
        protected global::Utility.SmartImageButton imgAdd;
        protected global::Utility.SmartImageButton imgEdit;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.ImageButton imgSearch;
        protected global::Utility.SmartGridView gvRound;
        protected global::Utility.DataTableSource dtsgvRound;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.FormView fvRoundDetail;
        protected global::Utility.DataTableSource dtsroundDetail;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Label lblRound;
        protected global::System.Web.UI.WebControls.FormView fvRound;
        protected global::Utility.DataTableSource dtsfvRound;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender UpdatePanelAnimationExtender1;
    }
}
