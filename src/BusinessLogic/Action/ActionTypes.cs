using System.Web.UI.WebControls;

namespace BusinessLogic.Action
{
    /// <summary>A stop reason of a line stop.</summary>
    public class StopReason
    {
        public int stopReasonID;
        public string stopReasonName;
    }

    /// <summary>A stop reason's name and its description text, for the read-only memo boxes.</summary>
    public struct StopReasonDetail
    {
        public string name;
        public string memo;
    }

    /// <summary>The kind of a stop's reason (1 = supplier) and the description filled in for it.</summary>
    public struct StopReasonMemo
    {
        public int type;
        public string memo;
    }

    /// <summary>An analysis or prevention category; state is true when the record uses it.</summary>
    public class TypeInfo
    {
        public int typeID;
        public string typeName;
        public bool state;
    }

    /// <summary>A category check box with its category ID and the state it was created with.</summary>
    public class CheckBoxUser
    {
        public CheckBox checkBox;
        public int analysisTypeID;
        public bool sState;
    }

    /// <summary>The attachment step of each page (Attachment.aspx?step=).</summary>
    public static class AttachmentPageType
    {
        public const int DetailFill = 1;
        public const int TeamBuild = 2;
        public const int Round = 3;
        public const int Analysis = 4;
        public const int Prevent = 5;
        public const int EffectTrack = 6;
    }

    /// <summary>L_TaskList.TaskType: what a member does on a stop.</summary>
    public enum TaskType
    {
        TeamLeader = 2,
        Manufacture = 3,
        Analysis = 4,
        Prevent = 5,
        EffectTrack = 6
    }

    /// <summary>L_Analysis.State: 0 open, then the effect tracking's verdict.</summary>
    public enum AnalysisFlag
    {
        Open = 0,
        Pass = 1,
        Return = 2
    }

    /// <summary>L_Prevent.State, as AnalysisFlag.</summary>
    public enum PreventFlag
    {
        Open = 0,
        Pass = 1,
        Return = 2
    }

    /// <summary>L_StopInfoDetail.CurrState: the step a stop waits at.</summary>
    public enum CurrentDealFlag
    {
        DetailFill = 0,
        TeamBuild = 1,
        Round = 2,
        Analysis = 3,
        Prevent = 4,
        EffectTrack = 5,
        Finished = 6
    }
}

namespace LS_DataModel
{
    /// <summary>The mode of a step page: fill a new record, edit one, or only view.</summary>
    public enum EditState
    {
        Add = 1,
        Edit = 2,
        View = 3
    }
}
