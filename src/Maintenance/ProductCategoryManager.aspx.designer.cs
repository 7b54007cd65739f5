namespace LS.Maintenance {
    
    
    public partial class ProductCategoryManager {

        /// <summary>
        /// Localize1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Localize Localize1;
        
        /// <summary>
        /// Localize2 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Localize Localize2;

        /// <summary>
        /// ibtnDelete 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::Utility.SmartImageButton ibtnDelete;
        
        /// <summary>
        /// UpdatePanel2 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        
        /// <summary>
        /// sgvProductCategory 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::Utility.SmartGridView sgvProductCategory;
        
        /// <summary>
        /// lblDelMessage 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblDelMessage;
        
        /// <summary>
        /// dtsProductCategory 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::Utility.DataTableSource dtsProductCategory;

        /// <summary>
        /// UpdatePanel3 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        
        /// <summary>
        /// fvProductCategory 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.FormView fvProductCategory;
        
        /// <summary>
        /// UpdatePanel1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// lblMessage 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        /// <summary>
        /// UpdatePanelAnimationExtender1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender UpdatePanelAnimationExtender1;
        
        /// <summary>
        /// dtsfvProductCategoryBy 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::Utility.DataTableSource dtsfvProductCategoryBy;
    }
}
