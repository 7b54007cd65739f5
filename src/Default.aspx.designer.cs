namespace LS
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Panel pnlActionTask;
    }
}
