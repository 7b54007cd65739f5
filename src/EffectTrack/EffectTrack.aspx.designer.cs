namespace LS.EffectTrack
{
    public partial class EffectTrack
    {
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label lblView;
        protected global::System.Web.UI.UpdatePanel uplTrackTask;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.ImageButton imgSearch;
        protected global::Utility.SmartGridView sgvTrack;
        protected global::Utility.DataTableSource dtsgvTrack;
        protected global::Utility.DataTableSource dtsgvTrackByID;
        protected global::System.Web.UI.WebControls.Label lblTrackDetail;
        protected global::System.Web.UI.UpdatePanel uplDetailView;
        protected global::System.Web.UI.WebControls.FormView fvTrack;
        protected global::Utility.DataTableSource dtsTrackDetail;
        protected global::System.Web.UI.UpdatePanel uplTrack;
        protected global::System.Web.UI.WebControls.Label lblTrack;
        protected global::System.Web.UI.WebControls.DataList dlTrack;
        protected global::System.Web.UI.WebControls.Label lblMemo;
        protected global::System.Web.UI.WebControls.TextBox txtMemo;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revDescription;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vceDescription;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::Utility.DataTableSource dtsTrackContent;
        protected global::System.Web.UI.UpdatePanel uplMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender uplaeSubmit;
    }
}
