/*
 * Code-behind for a page where a user picks a line stop from a grid, builds its team by pairing
 * roles with users in list boxes, and submits it. Session["actionType"] is set to "add" or
 * "modify" by the Add and Edit buttons. It decides which submit branch runs, what Reset does, and
 * whether selecting a row loads the saved team. The selected stop's ID goes from the form view's
 * DataBound handler into ViewState["linestopid"], and submit cannot run without it. Team entries
 * are list items whose Value is "role,user", with the role padded to two digits. Submit collects
 * them, checks that four roles are present, writes the team inside a TransactionScope and mails
 * the members.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using System.Transactions;
using BusinessLogic.Action;

namespace LS.TeamBuild
{
    public partial class TeamBuild : System.Web.UI.Page
    {
        //团队组建处理类
        private BusinessLogic.TeamBuild.TeamBuildBLL tbBLL = new BusinessLogic.TeamBuild.TeamBuildBLL();

        //节点处理类
        private BusinessLogic.DetailFill.DetailFillBLL dfBLL = new BusinessLogic.DetailFill.DetailFillBLL();

        //用户处理类
        private BusinessLogic.UserManager.UserInfoManagerBLL uimBL = new BusinessLogic.UserManager.UserInfoManagerBLL();

        //方法处理类
        private BusinessLogic.DetailFill.OftenUsedMethodBLL ouBLL = new BusinessLogic.DetailFill.OftenUsedMethodBLL();

        //添加时页面标题标
        private const string AddCaptionString = "Build Team";

        //授权时页面标题标
        private const string ModCaptionString = "Modify Team";

        /// <summary>
        /// 页面装载时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //清空标签值
            ouBLL.CleanLabelValue(lblMessage);

            // Attaches the page script function EnterTextBox to every key press in the search box;
            // this runs on each request, postbacks included.
            txtSearch.Attributes.Add("onkeypress", "EnterTextBox()");

            if (!Page.IsPostBack)
            {
                // On the first request the page starts in add mode. The other handlers call
                // Session["actionType"].ToString() without a null check, so it has to be set here
                // first.
                Session["actionType"] = "add";

                // When the page is opened with a lineStopID query value, that value goes into the
                // search box and the grid switches to the by-ID source. This gives the same result
                // as a non-empty search in imgSearch_Click.
                if (Request.QueryString["lineStopID"] != null)
                {
                    string search = Request.QueryString["lineStopID"];

                    string userID = Session["UserID"].ToString();

                    txtSearch.Text = search;

                    // The grid is bound by source name, so the value must match the ID of the
                    // DataTableSource declared on the page (dtsgvTeamByID).
                    sgvTeamBuild.DataSourceID = "dtsgvTeamByID";

                    ouBLL.BindSmartGridView(sgvTeamBuild);
                }             
            }

            // 注册视图
            Action.CommAction.RegisterView(Page, "sgvTeamBuild.SelectedValue", false);
        }


        //选定数据源前完成一些准备工作

        protected void dtsgvTeam_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            // Passes the current mode to the select method of the data source.
            // Session["actionType"] must already be set, or ToString throws.
            e.InputParameters["actionType"] = Session["actionType"].ToString();

            // The query is allowed only when a userID parameter is supplied and a mode is set;
            // otherwise e.Cancel keeps whatever value it already had.
            if ((e.InputParameters["userID"] != null) && (Session["actionType"] != null))
            {
                e.Cancel = false;
            }
        }

        protected void dtsgvTeamByID_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            // Unlike dtsgvTeam_Selecting, the by-ID source always runs once the mode is passed in.
            e.InputParameters["actionType"] = Session["actionType"].ToString();

            e.Cancel = false;
        }

        /// <summary>
        /// Add按钮被单击时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void imgAdd_Click(object sender, ImageClickEventArgs e)
        {
            // Empties the team list before switching to add mode, so members loaded for a team
            // being modified are not carried into a new one.
            resetPage();

            Session["actionType"] = "add";

            txtSearch.Text = "";

            lblTeam.Text = AddCaptionString;

            BindControl();

            //清空被选中的记录
            ouBLL.SetSmartGridViewNotSelected(sgvTeamBuild);

            //隐藏panel
            ouBLL.HidePanel(pnlTeamBuild);
        }

        /// <summary>
        /// 编辑按钮被单击时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void imgEdit_Click(object sender, ImageClickEventArgs e)
        {
            // The team list is not cleared here. In modify mode it is cleared and reloaded from
            // dtsActionUser when a grid row is selected (sgvTeamBuild_SelectedIndexChanged).
            Session["actionType"] = "modify";

            txtSearch.Text = "";

            lblTeam.Text = ModCaptionString;

            BindControl();

            //清空被选中的记录
            ouBLL.SetSmartGridViewNotSelected(sgvTeamBuild);

            //隐藏panel
            ouBLL.HidePanel(pnlTeamBuild);
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        protected void BindControl()
        {
            // Rebinds the full-list source and then the grid, so the grid reflects the mode just
            // stored in Session.
            ouBLL.BindDataTableSource(dtsgvTeam);

            ouBLL.BindSmartGridView(sgvTeamBuild);
        }

        /// <summary>
        /// 查询按钮被单击时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void imgSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Any non-empty search text filters the grid through the by-ID source; empty text
            // shows the full list.
            if (txtSearch.Text != "")
            {
                sgvTeamBuild.DataSourceID = "dtsgvTeamByID";
            }
            else
            {
                sgvTeamBuild.DataSourceID = "dtsgvTeam";
            }

            // After the source is chosen, the grid is rebound, its selection is cleared, the
            // detail form is rebound and the team panel is hidden, so no editor for the earlier
            // row remains.
            ouBLL.BindSmartGridView(sgvTeamBuild);

            //清空被选中的记录
            ouBLL.SetSmartGridViewNotSelected(sgvTeamBuild);

            //绑定
            ouBLL.BindDataTableSource(dtsgvTeam);

            //绑定
            fvTeamBuild.DataBind();

            //隐藏panel
            ouBLL.HidePanel(pnlTeamBuild);
        }

        //用formview预生成TeamBuild的可视化View表示
        protected void fvTeamBuild_PreRender(object sender, EventArgs e)
        {
            LS.Action.CommAction ca = new LS.Action.CommAction();

            // Both controls live inside the form view template, so FindControl returns null when
            // the template is not rendered. The panel check below guards that case.
            Panel pnlStopReason = (Panel)fvTeamBuild.FindControl("pnlStopReason");
            Label lblUpdater = (Label)fvTeamBuild.FindControl("lblUpdater");

            if (pnlStopReason != null)
            {
                if (sgvTeamBuild.SelectedValue != null)
                {
                    // Fetches the stop-reason entries for the selected line stop and renders them
                    // into the panel on every pre-render while a row is selected.
                    BusinessLogic.Action.StopReasonDetail[] sd = ca.GetStopReasonMemo(sgvTeamBuild.SelectedValue.ToString());
                    
                    ca.CreateStopMemo(sd, pnlStopReason);
                    
                    // This replaces the label's user ID with a short user name, so it is done only
                    // when the form was bound in this request and the label holds the raw ID.
                    if (fvTeamBuild.DataItem != null)
                    {
                        lblUpdater.Text=uimBL.GetUserInShortByUserIDString(lblUpdater.Text.Trim());
                    }
                }
            }

        }

        /// <summary>
        /// 删除按钮被单击时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            //清空空标签值
            ouBLL.CleanLabelValue(lblActionMessage);

            // Removes only the single selected team entry. With entries but no selection it shows
            // CLFW0012; an empty list does nothing.
            if (lbActionUser.Items.Count > 0)
            {
                if (lbActionUser.SelectedIndex !=-1)
                {
                    this.lbActionUser.Items.Remove(lbActionUser.SelectedItem);
                }
                else
                {
                    lblActionMessage.Text = Resources.LSResource.CLFW0012;
                }
            }
        }

        /// <summary>
        /// 添加按钮被单击时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            //清空空标签值
            ouBLL.CleanLabelValue(lblActionMessage);

            //数目
            int actionUserCount = lbActionUser.Items.Count;

            // Moves every selected unassigned user into the team list under the one selected role.
            // Afterwards, whatever branch ran, the unassigned list is cleared and rebound. The
            // moved ListItem objects are shared with lbActionUser and now hold the role-prefixed
            // Value, so the unassigned list needs fresh items.
            if (lbUnActionUser.Items.Count != 0)
            {
                if (lbAction.SelectedIndex != -1)
                {
                    // A role but no user selected ends in CLFW0014; no role selected ends in
                    // CLFW0015.
                    if (lbUnActionUser.SelectedIndex != -1)
                        {
                        // Every selected user is handled in turn, so several users can be added
                        // under the same role in one click.
                        for (int i = 0; i < lbUnActionUser.Items.Count; i++)
                        {
                            if (lbUnActionUser.Items[i].Selected)
                            {
                                // An entry counts as a duplicate only when both role and user
                                // match. For role value "3" and user "U01", the key compared is
                                // "03,U01", the same padded form that is stored below.
                                bool isRepeated = false; //定义一个标志 重复表请则为true
                                for (int s = 0; s < lbActionUser.Items.Count; s++)
                                {
                                    //如果两个List对应的Value值相同则为重复
                                    if (lbActionUser.Items[s].Value.Trim() == lbAction.SelectedValue.Trim().PadLeft(2, '0') + "," + lbUnActionUser.Items[i].Value.Trim())
                                    {
                                        isRepeated = true;
                                    }

                                }

                                // A duplicate sets CLFW0013 and the loop goes on with the
                                // remaining selected users.
                                if (isRepeated)//重复标志为true
                                {
                                    lblActionMessage.Text = Resources.LSResource.CLFW0013;
                                }
                                else//不重复标志为false
                                {
                                        //首先将用户添加到ActionUser:lbActionUser
                                        this.lbActionUser.Items.Add(lbUnActionUser.Items[i]);
                                        //将得到的ActionUser的Value修改为构成的“ActionType,actionID，UserID”的格式
                                        this.lbActionUser.Items[actionUserCount].Value = lbAction.SelectedValue.Trim().PadLeft(2, '0') + "," + this.lbActionUser.Items[actionUserCount].Value.Trim();
                                        // The visible text is the role name, " : ", then the
                                        // user's name. The Value at this point is padded role,
                                        // comma, user ID, e.g. "03,U01".
                                        this.lbActionUser.Items[actionUserCount].Text = lbAction.SelectedItem.Text.Trim() + " : " + this.lbActionUser.Items[actionUserCount].Text;
                                        //清空被选中状态
                                        this.lbActionUser.ClearSelection();
                                        // actionUserCount moves forward only when an item is added, so it
                                        // stays matched to the list's Count.
                                        actionUserCount++;
                                }
                            }
                        }
                    }
                    else
                    {
                        lblActionMessage.Text = Resources.LSResource.CLFW0014;

                    }
                }
                else
                {
                    lblActionMessage.Text = Resources.LSResource.CLFW0015;
                }
            }

            //清空UnActionUser
            this.lbUnActionUser.Items.Clear();

            //重新绑定Un-ActionUserList---lbUnActionUser
            this.lbUnActionUser.DataBind();
        }

        /// <summary>
        /// 重置按钮被单击时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // In add mode Reset empties the team. In modify mode it rebinds the list from
            // dtsActionUser, which restores the saved team.
            if (Session["actionType"].ToString() == "add")
            {
                resetPage();
            }
            else
            {
                lbActionUser.DataBind();
            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        protected void resetPage()
        {
            // Clears only the team list; the role and unassigned-user lists keep their state.
            this.lbActionUser.Items.Clear();
        }

        /// <summary>
        /// 提交按钮被单击时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The line stop ID is stored only by fvTeamBuild_DataBound when a grid row is
            // selected, so submitting without a selection throws.
            if (this.ViewState["linestopid"] == null)
            {
                throw new Exception(Resources.LSResource.CLFW0002);
            }

            if (Session["actionType"].ToString() == "add")
            {
                // Add mode needs a line stop that is not closed and whose current state equals the
                // TeamBuild step. Otherwise it shows CLFW0007 or CLFW0018 and clears the grid
                // selection.
                if (dfBLL.IsClosed(this.ViewState["linestopid"].ToString()) == false)
                {
                    if (dfBLL.GetCurrentState(this.ViewState["linestopid"].ToString()) == (int)CurrentDealFlag.TeamBuild)
                    {

                        // Collects each team entry's "role,user" value. These values feed both the
                        // role check and the database write.
                        ArrayList members = new ArrayList();
                        for (int i = 0; i < lbActionUser.Items.Count; i++)
                        {
                            members.Add(lbActionUser.Items[i].Value);
                        }

                        // The four-role check runs before any transaction opens; when it fails
                        // only CLFW0016 is shown.
                        if (this.HasSelectAllAction(members))
                        {
                            //开始做事务处理
                            using (TransactionScope scope = new TransactionScope())
                            {
                                #region  构建BuildTeam操作

                                // Each database step catches its own error, sets a message and
                                // returns, so scope.Complete is not reached and nothing is kept.
                                try
                                {
                                    BusinessLogic.TeamBuild.TeamBuildBLL.BuildTeam(this.ViewState["linestopid"].ToString(), members);
                                }
                                catch
                                {
                                    lblMessage.Text = "数据库更新失败,无法组建团队";
                                    return;
                                }
                                #endregion

                                #region  更新构建团队者
                                try
                                {
                                    tbBLL.UpdateTeamLeaderByLineStopID(Session["UserID"].ToString(), this.ViewState["linestopid"].ToString());
                                }
                                catch
                                {
                                    lblMessage.Text = "修改组建团队者失败";
                                    return;
                                }
                                #endregion

                                #region  更改当前状态
                                try
                                {
                                    dfBLL.ChangeCurrStateByLineStopID(this.ViewState["linestopid"].ToString());
                                }
                                catch
                                {
                                    lblMessage.Text = "更改当前状态失败";
                                    return;
                                }
                                #endregion

                                #region  发送邮件
                                // Mail is sent inside the scope but its failure is caught without
                                // returning, so the team is still committed. sendAddEmail also
                                // catches per-recipient errors itself.
                                try
                                {
                                    sendAddEmail(this.ViewState["linestopid"].ToString(), members);
                                }
                                catch
                                {
                                    lblMessage.Text = "邮件发送失败";
                                }
                                #endregion

                                // Reached only when the team build, team-leader update and state
                                // change all succeeded. Complete is what lets the scope commit
                                // when it is disposed.
                                scope.Complete();
                                lblMessage.Text = Resources.LSResource.CLFW0003;

                                //清空被选中的记录
                                ouBLL.SetSmartGridViewNotSelected(sgvTeamBuild);

                                //隐藏panel
                                ouBLL.HidePanel(pnlTeamBuild);
                                //上传文件
                                Action.CommAction.UploadFile(Page, ViewState["linestopid"].ToString(), AttachmentPageType.TeamBuild, "Team Members was Build,Do you want Upload Attachment?", false);
                            }
                        }
                        else
                        {
                            lblMessage.Text = Resources.LSResource.CLFW0016;

                        }
                    }
                    else
                    {
                        lblMessage.Text = Resources.LSResource.CLFW0018;

                        //清空被选中的记录
                        ouBLL.SetSmartGridViewNotSelected(sgvTeamBuild);
                    }
                }
                else
                {
                    lblMessage.Text = Resources.LSResource.CLFW0007;

                    //清空被选中的记录
                    ouBLL.SetSmartGridViewNotSelected(sgvTeamBuild);
                }
            }

            // A separate if rather than an else, but only one branch runs, because the add branch
            // leaves Session["actionType"] unchanged.
            if (Session["actionType"].ToString() == "modify")
            {
                // Modify mode needs a stop that is not closed and whose current state is not over.
                // Otherwise it shows CLFW0007 or CLFW0005.
                if (dfBLL.IsClosed(this.ViewState["linestopid"].ToString()) == false)
                {
                    if (dfBLL.IsCurrStateOver(this.ViewState["linestopid"].ToString()) == false)
                    {
                        ArrayList members = new ArrayList();
                        for (int i = 0; i < lbActionUser.Items.Count; i++)
                        {
                            members.Add(lbActionUser.Items[i].Value);
                        }
                        // Here the scope opens before the role check. A single try covers every
                        // step, so any exception skips Complete, rolls the work back and shows
                        // CLFW0004.
                        using (TransactionScope scope = new TransactionScope())
                        {
                            if (this.HasSelectAllAction(members))
                            {

                                try
                                {
                                    //删除 arriveTime SelectTime StartTime EndTime

                                    //发邮件

                                    sendModifyEmail(this.ViewState["linestopid"].ToString());
                                    // sendModifyEmail runs first because it reads its recipients
                                    // from the current task list, which these deletions remove.
                                    // The loop deletes the task list for each task type value from
                                    // Manufacture through EffectTrack inclusive.
                                    for (int i = (int)TaskType.Manufacture; i <= (int)TaskType.EffectTrack; i++)
                                    {
                                        dfBLL.DeleteTaskList(this.ViewState["linestopid"].ToString(), i);

                                    }

                                    //重新填加
                                    BusinessLogic.TeamBuild.TeamBuildBLL.BuildTeam(this.ViewState["linestopid"].ToString(), members);

                                    tbBLL.UpdateTeamLeaderByLineStopID(Session["UserID"].ToString(), this.ViewState["linestopid"].ToString());

                                    // Once the team is rebuilt, members in the Manufacture and
                                    // Analysis roles get the same creation mail as in add mode.
                                    sendAddEmail(this.ViewState["linestopid"].ToString(), members);

                                    scope.Complete();
                                    lblMessage.Text = Resources.LSResource.CLFW0003;

                                    //清空被选中的记录
                                    ouBLL.SetSmartGridViewNotSelected(sgvTeamBuild);

                                    //隐藏panel
                                    ouBLL.HidePanel(pnlTeamBuild);

                                    //上传文件
                                    Action.CommAction.UploadFile(Page, ViewState["linestopid"].ToString(), AttachmentPageType.TeamBuild, "Team Members was rebuild,Do you want Upload Attachment?", false);
                                }
                                catch
                                {
                                    lblMessage.Text = Resources.LSResource.CLFW0004;
                                }

                            }
                            else
                            {
                                lblMessage.Text = Resources.LSResource.CLFW0016;
                            }
                        }

                    }
                    else
                    {
                        lblMessage.Text = Resources.LSResource.CLFW0005;
                    }
                }
                else
                {
                    lblMessage.Text = Resources.LSResource.CLFW0007;

                }
            }

            //绑定
            ouBLL.BindDataTableSource(dtsgvTeam);

            // Both grid sources and the grid are rebound after every submit, whatever the outcome,
            // so the grid shows the latest states.
            ouBLL.BindDataTableSource(dtsgvTeamByID);

            //绑定
            ouBLL.BindSmartGridView(sgvTeamBuild);
        }

        /// <summary>
        /// TeamBuild被选中的行发生改变时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void sgvTeamBuild_SelectedIndexChanging(Object sender, GridViewSelectEventArgs e)
        {
            // Runs before the selection changes. It empties the team list and shows the team
            // panel, and SelectedIndexChanged then decides whether to reload it.
            resetPage();

            //显示panel
            ouBLL.ShowPanel(pnlTeamBuild);
        }


        protected void sgvTeamBuild_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In modify mode the saved team for the newly selected stop is loaded from
            // dtsActionUser, replacing anything already in the list.
            if (Session["actionType"].ToString() == "modify")
            {
                lbActionUser.Items.Clear();
                lbActionUser.DataSourceID = "dtsActionUser";
                lbActionUser.DataBind();
            }
            else
            {
                // In add mode the list is detached from its data source, so the team starts empty
                // and is filled only through btnAdd_Click.
                lbActionUser.DataSourceID = "";
            }
        }

        /// <summary>
        /// 发送邮件---创建
        /// </summary>
        /// <param name="lineStopID"> </param>
        /// <param name="actionUserID"> </param>
        protected void sendAddEmail(string lineStopID, ArrayList actionUserID)
        {
            string fromName = "";     //发送者姓名

            string body = "";         //邮件内容

            string toEmail = "";      //接受者Email地址

            string fromEmail = "";    //发送者Email

            MailService ms = new MailService();

            BusinessLogic.UserManager.UserInfoManagerBLL uimBLL = new BusinessLogic.UserManager.UserInfoManagerBLL();

            // The sender is the session user. Both the email and the name lookups need
            // Session["UserID"] to be set.
            fromEmail = uimBLL.GetUserEmailByUserID(Session["UserID"].ToString());

            // The sender's user name goes out as the sender's name. This expects at least one user
            // row, otherwise Rows[0] throws.
            fromName = uimBLL.GetUserByID(Session["UserID"].ToString()).Rows[0]["UserName"].ToString();

            // An empty or null address falls back to a fixed sender address.
            if (!string.IsNullOrEmpty(fromEmail))
            {
                fromEmail = fromEmail.Trim();
            }
            else
            {
                fromEmail = "admin@mailhost.example";
            }
            // Each member is mailed on its own. A failure for one member sets CLFE0003 and the
            // loop moves on to the next.
            for (int i = 0; i < actionUserID.Count; i++)
            {
                try
                {
                    // Each entry is "role,user". roleAndUser[0] is the padded role and roleAndUser[1] is the
                    // user ID.
                    string[] roleAndUser = actionUserID[i].ToString().Split(',');
                    // With the entry "03,U01", the recipient address is looked up for "U01".
                    toEmail = uimBLL.GetUserEmailByUserID(roleAndUser[1].Trim()).Trim();
                    // Only members in the Manufacture or Analysis roles are mailed; entries with
                    // other roles are skipped, though their address is still looked up.
                    if (int.Parse(roleAndUser[0].Trim()) == (int)TaskType.Manufacture || int.Parse(roleAndUser[0].Trim()) == (int)TaskType.Analysis)
                    {
                        // The body depends on the role, so each mailed member gets the link to
                        // their own work page.
                        body = this.GetMailBody(int.Parse(roleAndUser[0].Trim()), lineStopID);
                        ms.SendMail(fromEmail, fromName, toEmail, "LineStopID:" + lineStopID + "  Team members has been created", body);
                    }
                }
                catch
                {
                    lblMessage.Text = Resources.LSResource.CLFE0003;

                    lblMessage.Visible = true;
                }
            }
        }

        /// <summary>
        /// 发送邮件---修改
        /// </summary>
        /// <param name="lineStopID"> </param>
        protected void sendModifyEmail(string lineStopID)
        {
            string fromName = "";   //发送者姓名

            string body = "";         //邮件内容

            string toEmail = "";      //接受者Email地址

            string fromEmail = "";    //发送者Email

            MailService ms = new MailService();

            BusinessLogic.UserManager.UserInfoManagerBLL uimBLL = new BusinessLogic.UserManager.UserInfoManagerBLL();

            string teamMembers = "";

            #region
            //得到团队成员
            // Recipients are members of every task type except 2, joined with ";" into a single To
            // field.
            DataTable dtTaskList = dfBLL.GetTaskListByLineStopID(lineStopID);
            // Each task-list row gives one address lookup. A user listed under several task types
            // is added once per row.
            if (dtTaskList.Rows.Count > 0)
            {
                for (int i = 0; i < dtTaskList.Rows.Count; i++)
                {
                    if (int.Parse(dtTaskList.Rows[i]["TaskType"].ToString()) != (int)TaskType.TeamLeader)//除了inform外，其他人都要发送邮件
                    {
                        teamMembers = teamMembers + uimBLL.GetUserEmailByUserID(dtTaskList.Rows[i]["UserID"].ToString()) + ";";
                    }
                }
            }
            #endregion

            fromEmail = uimBLL.GetUserEmailByUserID(Session["UserID"].ToString());

            fromName = uimBLL.GetUserByID(Session["UserID"].ToString()).Rows[0]["UserName"].ToString();

            if (!string.IsNullOrEmpty(fromEmail))
            {
                fromEmail = fromEmail.Trim();
            }
            else
            {
                fromEmail = "admin@mailhost.example";
            }

            #region  创建邮件
            body = "Hi,Guys : <br/><br/>";
            body = body + "LineStopID:" + lineStopID + ",Team members has been modified,please check    <br/>";
            body = body + "Title: LineStopID:" + lineStopID + "    " + this.lblTitle.Text.Trim() + "    has been modified<br/>";
            #endregion

            try
            {
                // No mail is sent when no recipient address was collected. An empty task list ends
                // here quietly.
                if (teamMembers.Length > 0)
                {
                    ms.SendMail(fromEmail, fromName, teamMembers, "LineStopID:" + lineStopID + "  Team members has been modified", body);
                }
            }
            catch
            {
                // The send failure is caught here and not rethrown, so in btnSubmit_Click's modify
                // branch it does not stop the rebuild.
                lblMessage.Text = Resources.LSResource.CLFE0003;
            }
        }

        /// <summary>
        /// 根据ActionType得到发送出去的邮件格式
        /// </summary>
        /// <param name="taskType">角色类型</param>
        /// <param name="lineStopID">LineStopID</param>
        /// <returns></returns>
        protected string GetMailBody(int taskType, string lineStopID)
        {
            string body = "";
            // Builds the body from the role. Manufacture members get a link to the work-around
            // page, Analysis members a link to the analysis page, and any other role gets an empty
            // string.
            if (taskType == (int)TaskType.Manufacture)
            {
                body = "Hi,Guys:<br/><br/>";
                body = body + "LineStopID:" + lineStopID + ",Team members has been created,please fill work around   <br/>";
                body = body + "Title:LineStopID:" + lineStopID + "    " + this.lblTitle.Text.Trim() + "    has been created<br/>";
                body = body + "Please click the URL and login the system.<br/>";
                string url = "~/Action/Round.aspx?LineStopID=" + lineStopID;
                url = Request.Url.Scheme + "://" + Request.Url.Authority + ResolveUrl(url);
                url = "<a href=" + url + ">" + url + "</a>"; //合成一个可在邮件中打开的Url地址
                body += url;
            }

            if (taskType == (int)TaskType.Analysis)
            {
                body = "Hi,Guys:<br/><br/>";
                body = body + "LineStopID:" + lineStopID + ",Team members has been created,please fill analysis  <br/>";
                body = body + "Title:LineStopID:" + lineStopID + "    " + this.lblTitle.Text.Trim() + "    has been created<br/>";
                body += "Please click the URL and login the system.<br/>";
                string url = "~/Action/Analysis.aspx?LineStopID=" + lineStopID;
                url = Request.Url.Scheme + "://" + Request.Url.Authority + ResolveUrl(url);
                url = "<a href=" + url + ">" + url + "</a>"; //合成一个可在邮件中打开的Url地址
                body += url;
            }


            return body;
        }

        /// <summary>
        /// Returns true only when the entries include, at least once each, the Manufacture,
        /// Analysis, Prevent and EffectTrack roles. Repeats and other roles do not change the
        /// result, and an empty list gives false.
        /// </summary>
        protected bool HasSelectAllAction(ArrayList members)
        {
            bool WG = false;
            bool analysis = false;
            bool responseDirector = false;
            bool responseA = false;

            for (int i = 0; i < members.Count; i++)
            {
                string[] roleAndUser = members[i].ToString().Split(',');
                // The role is the part before the comma, parsed as an integer, so "03,U01" gives
                // 3. A non-numeric role part makes int.Parse throw.
                if (int.Parse(roleAndUser[0]) == (int)TaskType.Manufacture)
                {
                    WG = true;
                }
                if (int.Parse(roleAndUser[0]) == (int)TaskType.Analysis)
                {
                    analysis = true;
                }
                if (int.Parse(roleAndUser[0]) == (int)TaskType.Prevent)
                {
                    responseDirector = true;
                }
                if (int.Parse(roleAndUser[0]) == (int)TaskType.EffectTrack)
                {
                    responseA = true;
                }
            }
            return WG && analysis && responseDirector && responseA;
        }

        /// <summary>
        /// TeamBuild页码改变时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void sgvTeamBuild_PageIndexChanged(Object sender, EventArgs e)
        {
            //清空被选中的记录
            ouBLL.SetSmartGridViewNotSelected(sgvTeamBuild);

            //显示panel
            ouBLL.ShowPanel(pnlTeamBuild);
        }

        /// <summary>
        /// 在详细信息绑定完成后触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void fvTeamBuild_DataBound(Object sender, EventArgs e)
        {
            // Keeps the line stop ID of the bound record in ViewState so later postbacks, such as
            // submit, can use it after the grid selection.
            if (sgvTeamBuild.SelectedValue != null)
            {
                Label lineStopIDLabel = (Label)this.fvTeamBuild.FindControl("LineStopIDLabel");
                this.ViewState["linestopid"] = lineStopIDLabel.Text;
            }
        }

        /// <summary>
        /// ViewAttachment按钮预显示时触发
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        protected void btnViewAttachment_PreRender(object sender, EventArgs e)
        {
            // The handler's sender is the button being rendered; its visibility is set from the
            // grid's current selection.
            Button btnViewAttachment = (Button)sender;
            //设置附件查看按钮是否可见
            ouBLL.SetViewAttachmentButton(btnViewAttachment, sgvTeamBuild);
        }
    }
}
