namespace LS.UserManager {
    
    
    public partial class GroupAuthManager {
        
        /// <summary>
        /// UpdatePanel1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// lblUserGroup 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblUserGroup;
        
        /// <summary>
        /// ddlUserGroup 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlUserGroup;

        /// <summary>
        /// imgEditDept 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::Utility.SmartImageButton imgEditDept;

        /// <summary>
        /// btnReloadUserGroup 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnReloadUserGroup;
        
        /// <summary>
        /// uplMessage 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uplMessage;
        
        /// <summary>
        /// lblMessage 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        /// <summary>
        /// lbtnSetting 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton lbtnSetting;
        
        /// <summary>
        /// odsBindUserGroup 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.ObjectDataSource odsBindUserGroup;
        
        /// <summary>
        /// uplAuth 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uplAuth;

        /// <summary>
        /// pnlAuth 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel pnlAuth;
        
        /// <summary>
        /// pnlDoSumbit 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel pnlDoSumbit;
        
        /// <summary>
        /// btnUpdate 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        
        /// <summary>
        /// UpdatePanelAnimationExtender1 控制項。
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要進行修改，請將欄位宣告從設計檔移到程式碼後置檔。
        /// </remarks>
        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender UpdatePanelAnimationExtender1;
    }
}
