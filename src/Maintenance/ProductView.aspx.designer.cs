namespace LS.Maintenance {
    
    
    public partial class ProductView {
        
        /// <summary>
        /// lblProductView 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblProductView;
        
        /// <summary>
        /// lblView 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblView;

        /// <summary>
        /// lblProductName 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblProductName;

        /// <summary>
        /// txtProductName 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtProductName;

        /// <summary>
        /// imgSearch 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.ImageButton imgSearch;
        
        /// <summary>
        /// UpdatePanel2 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        
        /// <summary>
        /// sgvProductInfo 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::Utility.SmartGridView sgvProductInfo;
        
        /// <summary>
        /// dtsProductInfoByProductName 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::Utility.DataTableSource dtsProductInfoByProductName;
        
        /// <summary>
        /// AutoCompleteExtender1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
        
        /// <summary>
        /// UpdatePanel1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// lblFunction 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblFunction;
        
        /// <summary>
        /// FormView1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.FormView FormView1;
        
        /// <summary>
        /// dtsFvProductInfoByID 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::Utility.DataTableSource dtsFvProductInfoByID;
        
        /// <summary>
        /// dtsProductCategory 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::Utility.DataTableSource dtsProductCategory;
    }
}
