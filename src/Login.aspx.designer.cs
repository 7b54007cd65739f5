namespace LS
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.Label lblStar;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUserID;
        protected global::System.Web.UI.WebControls.Label lblPassword;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPassword;
        protected global::System.Web.UI.WebControls.CheckBox chkCreateCookie;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Utility.SmartImageButton ibtnSubmit;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vceUserID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vcePassword;
    }
}
