namespace LS.UserManager
{
    public partial class PIM
    {
        protected global::Utility.SmartImageButton imgEdit;

        protected global::Utility.SmartImageButton ibtnChangePwd;

        protected global::System.Web.UI.WebControls.Label lblFunction;

        protected global::System.Web.UI.WebControls.FormView fvPersonInfo;

        protected global::System.Web.UI.WebControls.ObjectDataSource odsPersonInfo;
    }
}
