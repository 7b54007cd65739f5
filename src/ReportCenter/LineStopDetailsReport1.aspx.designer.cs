namespace LS.ReportCenter
{
    public partial class LineStopDetailsReport1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::CrystalDecisions.Web.CrystalReportSource CrystalReportSource1;
        protected global::CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
    }
}
