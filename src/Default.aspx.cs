/*
 * Builds the home page's task list. For each URL from TaskList.GetUrl it asks
 * CommActionBLL.GetTask for the session user's tasks, passing the group ID and the URL's 1-based
 * position, then adds a link and a count label for each task to pnlActionTask.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLogic.Action;
namespace LS
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BindTask();
        }
        protected void BindTask()
        {
            Action.TaskList taskUrl = new Action.TaskList();

            List<string> urls = taskUrl.GetUrl();

            List<List<TaskInfo>> taskGroup = new List<List<TaskInfo>>();
            CommActionBLL commAction = new CommActionBLL();
            for (int i = 0; i < urls.Count; i++)
            {
                int groupId = 0;
                // Session GroupID and userID must both be present; a GroupID that does not parse
                // gives group 0.
                int.TryParse(Session["GroupID"].ToString(), out groupId);
                taskGroup.Add(commAction.GetTask(Session["userID"].ToString(), groupId, i + 1, urls[i]));
            }

            foreach (List<TaskInfo> tasks in taskGroup)
            {
                int i = 0;
                foreach (TaskInfo task in tasks)
                {
                    CreateControl(pnlActionTask, task);
                    i += 1;
                }
                // A group with exactly one task gets an empty label 220 wide after its link and
                // count.
                if (i==1)
                {
                    Label lbNo = new Label();
                    lbNo.Width = 220;
                    pnlActionTask.Controls.Add(lbNo);
                }
            }
        }
        public void CreateControl(Panel panle, TaskInfo task)
        {
            LinkButton lkb = new LinkButton();
            lkb.Width = 180;
            lkb.Text = task.Caption;
            // The link posts to the task's own URL rather than back to this page.
            lkb.PostBackUrl = task.TaskUrl;
            Label lb = new Label();
            lb.Width = 50;
            lb.Text = task.TaskCount.ToString();
            panle.Controls.Add(lkb);
            panle.Controls.Add(lb);
        }
    }
}
