namespace LS.AutoReadFile
{
    public partial class ExceptionRecord
    {
        protected global::System.Web.UI.WebControls.Localize Localize1;
        protected global::System.Web.UI.WebControls.Localize Localize2;
        protected global::Utility.SmartImageButton imgDelete;
        protected global::System.Web.UI.WebControls.Label lblLineInfo;
        protected global::System.Web.UI.WebControls.Label lblView;
        protected global::System.Web.UI.WebControls.Label lblLineID;
        protected global::System.Web.UI.WebControls.TextBox txtLineName;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtProductName;
        protected global::System.Web.UI.WebControls.ImageButton imgSearch;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Utility.SmartGridView sgvExceptionRecord;
        protected global::Utility.DataTableSource dtsERbyCondtion;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected global::Utility.DataTableSource dtsExceptionRecord;
        protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
        protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender2;
    }
}
