using System.Data;
using DataAccess.DetailFill;

namespace DataAccess.TeamBuild.TeamBuildDALTableAdapters
{
    public class TeamTableAdapter
    {
        /// <summary>
        /// The open stops at CurrState minState..maxState whose team leader (task type 2) is the
        /// user, whose ID contains lineStopID (null: any).
        /// </summary>
        public DetailFillDAL.StopInfoDetailReportDataTable GetTeamList(string userID, int minState, int maxState, string lineStopID)
        {
            return DBHelper.Fill(new DetailFillDAL.StopInfoDetailReportDataTable(), "SELECT s.LineStopID, l.LineName, p.ProductName, s.LineStopTime, s.LineStartTime, s.RoundTime, s.StopTime, s.CurrState"
                + " FROM L_StopInfoDetail s LEFT JOIN L_LineInfo l ON l.LineID = s.LineID LEFT JOIN L_ProductInfo p ON p.ProductID = s.ProductID"
                + " WHERE s.IsClosed = FALSE AND s.CurrState BETWEEN @p1 AND @p2 AND s.LineStopID ILIKE @p3"
                + " AND EXISTS (SELECT 1 FROM L_TaskList t WHERE t.LineStopID = s.LineStopID AND t.TaskType = 2 AND t.UserID = @p0) ORDER BY s.LineStopID",
                userID, minState, maxState, "%" + lineStopID + "%");
        }

        /// <summary>The roles a team member can have: task types 3 to 6.</summary>
        public DataTable GetActionList()
        {
            return DBHelper.Fill("SELECT TaskType, TaskTypeName FROM L_TaskType WHERE TaskType BETWEEN 3 AND 6 ORDER BY TaskType");
        }

        /// <summary>The team of a stop: ActionValue "NN,UserID" (NN the task type), ActionText "Role : UserName".</summary>
        public DataTable GetActionUser(string lineStopID)
        {
            return DBHelper.Fill("SELECT lpad(t.TaskType::text, 2, '0') || ',' || t.UserID AS ActionValue, r.TaskTypeName || ' : ' || u.UserName AS ActionText"
                + " FROM L_TaskList t JOIN L_TaskType r ON r.TaskType = t.TaskType JOIN L_UserInfo u ON u.UserID = t.UserID"
                + " WHERE t.LineStopID = @p0 AND t.TaskType BETWEEN 3 AND 6 ORDER BY t.TaskType, u.UserName", lineStopID);
        }
    }
}
