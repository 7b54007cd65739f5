namespace LS.ReportCenter
{
    public partial class ViewEveryStepOfActions
    {
        protected global::System.Web.UI.WebControls.Label lblViewEveryActions;
        protected global::System.Web.UI.WebControls.Label lblQuerry;
        protected global::System.Web.UI.WebControls.Label lblStopReason;
        protected global::System.Web.UI.WebControls.DropDownList ddlStopReason;
        protected global::System.Web.UI.WebControls.Label lblLineID;
        protected global::System.Web.UI.WebControls.DropDownList ddlLineName;
        protected global::System.Web.UI.WebControls.Label lblProductType;
        protected global::System.Web.UI.WebControls.DropDownList ddlProductType;
        protected global::System.Web.UI.WebControls.Label lblProductName;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.WebControls.DropDownList ddlProductName;
        protected global::System.Web.UI.WebControls.Label lblCurrState;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrentState;
        protected global::System.Web.UI.WebControls.Label lblIsFinished;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.RadioButtonList rblIsFinished;
        protected global::System.Web.UI.WebControls.Label lblLineStopID;
        protected global::System.Web.UI.WebControls.TextBox txtLineStopId;
        protected global::System.Web.UI.WebControls.Label lblLineStopTime;
        protected global::System.Web.UI.WebControls.Label lblFrom;
        protected global::System.Web.UI.WebControls.TextBox txtLineStopTime;
        protected global::System.Web.UI.WebControls.ImageButton imgStopTimeFrom;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.WebControls.TextBox txtLineStopTimeTo;
        protected global::System.Web.UI.WebControls.ImageButton imgStopTimeTo;
        protected global::System.Web.UI.WebControls.CompareValidator vcLineStopTimeTo;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTxtLineStopTime;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTxtLineStopTimeTo;
        protected global::System.Web.UI.WebControls.Button btnQuerry;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::Utility.SmartGridView sgvGetAllInfoByParameter;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.FormView fvFirstStepsOfAction;
        protected global::System.Web.UI.WebControls.FormView fvSecondStepsOfAction;
        protected global::System.Web.UI.WebControls.FormView fvThirdStepsOfAction;
        protected global::System.Web.UI.WebControls.FormView fvForthStepsOfAction;
        protected global::System.Web.UI.WebControls.FormView fvFirthStepsOfAction;
        protected global::System.Web.UI.WebControls.FormView fvSixStepsOfAction;
        protected global::Utility.DataTableSource dtsSixSteps;
        protected global::Utility.DataTableSource dtsFiveSteps;
        protected global::Utility.DataTableSource dtsThirdSteps;
        protected global::Utility.DataTableSource dtsSecondSteps;
        protected global::Utility.DataTableSource dtsFirstSteps1;
        protected global::Utility.DataTableSource dtsFirstSteps;
        protected global::Utility.DataTableSource dtsGetAllInfoByQueryParameter;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender3;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vceVcLineStopTimeTo;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VvceRevLineStopTimeTo;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender vceRevLineStopTime;
        protected global::Utility.DataTableSource dtsGetAllActionState;
        protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
        protected global::Utility.DataTableSource dtsGetAllStopReason;
        protected global::Utility.DataTableSource dtsGetAllProductNameBy;
        protected global::Utility.DataTableSource dtsGetAllProductCategory;
        protected global::Utility.DataTableSource dtsGetAllLineName;
        protected global::Utility.DataTableSource dtsForthSteps;
    }
}
