namespace LS.Maintenance
{
    public partial class ProductManager
    {
        protected global::System.Web.UI.WebControls.Localize Localize1;
        protected global::System.Web.UI.WebControls.Localize Localize2;
        protected global::Utility.SmartImageButton imgView;
        protected global::Utility.SmartImageButton imgAdd;
        protected global::Utility.SmartImageButton imgEdit;
        protected global::Utility.SmartImageButton imgDelete;
        protected global::System.Web.UI.WebControls.Label lblProductManager;
        protected global::System.Web.UI.WebControls.Label lblView;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtProductName;
        protected global::System.Web.UI.WebControls.ImageButton imgSearch;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Utility.SmartGridView sgvProductInfo;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Label lblDelMessage;
        protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
        protected global::Utility.DataTableSource dtsProductInfoByProductName;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFunction;
        protected global::System.Web.UI.WebControls.FormView fvProductInfo;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnReloadProductType;
        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender UpdatePanelAnimationExtender1;
        protected global::Utility.DataTableSource dtsFvProductInfoByID;
        protected global::Utility.DataTableSource dtsProductCategory;
    }
}
