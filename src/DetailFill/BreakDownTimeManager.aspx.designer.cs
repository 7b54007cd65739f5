namespace LS.DetailFill
{
    public partial class BreakDownTimeManager
    {
        protected global::System.Web.UI.WebControls.Label lblView;
        protected global::System.Web.UI.WebControls.Label lblRecently;
        protected global::System.Web.UI.WebControls.TextBox txtRecentlyDay;
        protected global::System.Web.UI.WebControls.Label lblReportSort;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportSort;
        protected global::System.Web.UI.WebControls.ImageButton imgSearch;
        protected global::System.Web.UI.UpdatePanel uplDetailTaskList;
        protected global::Utility.SmartGridView sgvReportTask;
        protected global::Utility.DataTableSource dtsDetailTaskList;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vceRecentlyDay;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revRecentlyDay;
        protected global::System.Web.UI.UpdatePanel uplOrignalData;
        protected global::System.Web.UI.WebControls.Label lblOrignal;
        protected global::System.Web.UI.WebControls.Panel pnlReport;
        protected global::System.Web.UI.WebControls.Label lblLineStopID;
        protected global::System.Web.UI.WebControls.TextBox LineStopIDTextBox;
        protected global::System.Web.UI.WebControls.Label lblLineName;
        protected global::System.Web.UI.WebControls.TextBox LineNameTextBox;
        protected global::System.Web.UI.WebControls.Label lblProductName;
        protected global::System.Web.UI.WebControls.TextBox ProductNameTextBox;
        protected global::System.Web.UI.WebControls.Label lblLineStopTime;
        protected global::System.Web.UI.WebControls.TextBox LineStopTimeTextBox;
        protected global::System.Web.UI.WebControls.Label lblLineStartTime;
        protected global::System.Web.UI.WebControls.TextBox LineStartTimeTextBox;
        protected global::System.Web.UI.WebControls.Label lblRoundTime;
        protected global::System.Web.UI.WebControls.TextBox RoundTimeTextBox;
        protected global::System.Web.UI.WebControls.Label lblBreakDownTime;
        protected global::System.Web.UI.WebControls.TextBox StopTimeTextBox;
        protected global::System.Web.UI.WebControls.Label lblDeptName;
        protected global::System.Web.UI.WebControls.TextBox DeptNameTextBox;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revBreakDownTime;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vceBreakDownTime;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vcecvBreakDownTIme;
        protected global::System.Web.UI.WebControls.CompareValidator cvBreakDownTime;
        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
