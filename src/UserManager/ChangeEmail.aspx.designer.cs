namespace LS.UserManager
{
    public partial class ChangeEmail
    {
        protected global::Utility.SmartImageButton ibtnView;
        protected global::Utility.SmartImageButton imgEdit;
        protected global::System.Web.UI.WebControls.Panel pnlChangeEmail;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblNewEmail;
        protected global::System.Web.UI.WebControls.TextBox txtNewEmail;
        protected global::System.Web.UI.WebControls.Label lblStar;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvNewEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revNewEmail;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vcerfvNewEmail;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vcerevNewEmail;
        protected global::System.Web.UI.WebControls.Panel pnlDoSumbit;
        protected global::System.Web.UI.WebControls.Button btnUpdateEmail;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::AjaxControlToolkit.UpdatePanelAnimationExtender UpdatePanelAnimationExtender1;
    }
}
