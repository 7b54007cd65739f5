using System;

namespace BusinessLogic.ReportCenter
{
    /// <summary>
    /// Filter of the analysis/prevention query; a null name or date is no filter. mark 0 shows every
    /// tracking result, mark 1 only those whose verdict equals isAgree.
    /// </summary>
    public struct AnalysisPreventParameterBll
    {
        public string stopReasonName;
        public string analysisTypeName;
        public string preventCategoryName;
        public DateTime? lineStopTimeFrom;
        public DateTime? lineStopTimeTo;
        public bool isAgree;
        public int mark;
    }

    /// <summary>
    /// Filter of the line-stop query; null is no filter. mark1 and mark2 compare the round time and
    /// the stop time: 0 none, 1 ">", 2 ">=", 3 "=", 4 "&lt;", 5 "&lt;=".
    /// </summary>
    public class LineStopDetailParameter
    {
        public string supplierID;
        public DateTime? lineStopTimeFrom;
        public DateTime? lineStopTimeTo;
        public string lineName;
        public string productCategory;
        public string productName;
        public string stopReasonName;
        public int roundTime;
        public int mark1;
        public int stopTime;
        public int mark2;
    }
}

namespace BusinessLogic
{
    /// <summary>
    /// Filter of the every-step query; null is no filter. currentState 0 is every state; isFinished
    /// selects the finished stops (CurrState 6) or the others.
    /// </summary>
    public struct ViewEveryStepOfActionsParameterBLL
    {
        public int currentState;
        public bool isFinished;
        public DateTime? lineStopTimeFrom;
        public DateTime? lineStopTimeTo;
        public string lineName;
        public string productCategory;
        public string product;
        public string stopReasonName;
        public string lineStopId;
    }
}
