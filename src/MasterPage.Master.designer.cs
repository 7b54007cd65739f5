namespace LS
{
    public partial class MasterPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager MasterScriptManager;
        protected global::Utility.SmartImageButton ibtnHome;
        protected global::Utility.SmartImageButton ibtnChangePWD;
        protected global::Utility.SmartImageButton ibtnLogout;
        protected global::System.Web.UI.WebControls.Menu Menu1;
        protected global::System.Web.UI.WebControls.Label lblWelcome;
        protected global::System.Web.UI.WebControls.Label lblOnline;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
