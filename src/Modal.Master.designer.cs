namespace LS {
    
    
    public partial class Modal {
        
        /// <summary>
        /// form1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ModalScriptManager 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.ScriptManager ModalScriptManager;
        
        /// <summary>
        /// ContentPlaceHolder1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;

        /// <summary>
        /// UpdateProgress1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
