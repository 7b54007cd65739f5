/*
 * Lets a user fill in or edit the work-around record for a line stop. gvRound lists line stops,
 * fvRoundDetail shows the selected stop's details, and fvRound is the insert or edit form for that
 * stop. The current mode lives in Session["nowEditState"]: Page_Load, dtsgvRound_Selecting and
 * initRound read it with EditState.Add as the fallback, and imgAdd_Click and imgEdit_Click
 * overwrite it before calling initUI. initUI rebinds all three views and clears the grid
 * selection, so after it runs no row is selected and, in add or view mode, the form is hidden.
 * After a successful insert or update, the data source events may send notification mail, show a
 * resource message and reset the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS.Action;
using Utility.Tools;
using BusinessLogic.Action;
using DataAccess.Action;
using BusinessLogic.DetailFill;
using LS_DataModel;
using Resources;

namespace LS.Action
{
    public partial class Round : System.Web.UI.Page
    {
        /// <summary>
        /// Caption that initRound puts into lblRound while the form is inserting, which happens in
        /// both add and view mode.
        /// </summary>
        private const string AddCaptionString = "Fill Work Around";
        /// <summary>
        /// Caption that initRound puts into lblRound in edit mode.
        /// </summary>
        private const string ModCaptionString = "Edit Work Around";
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The mode is read from the session on every request and defaults to add when none has
            // been stored yet.
            int nowEditState = (int)EditState.Add;
            if (Session["nowEditState"] != null)
            {
                nowEditState = (int)Session["nowEditState"];

            }

            string userID = null;
            lblMessage.Text = "";
            txtSearch.Attributes.Add("onkeypress", "EnterTextBox()");
            if (Session["UserID"] != null)
            {
                userID = Session["UserID"].ToString();
            }


            // Query-string values are applied only on the first load; on postbacks the mode comes
            // from the session alone.
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["lineStopID"] != null)
                {
                    RoundBLL objRound = new RoundBLL();
                    string LineStopID = Request.QueryString["lineStopID"];
                    // GetTaskState's result replaces the mode. A zero result leaves the search box
                    // empty and shows the CLAE0001 message, and zero is also the mode under which
                    // dtsgvRound_Selecting cancels the grid query.
                    if ((nowEditState = objRound.GetTaskState(LineStopID, userID)) != 0)
                    {
                        txtSearch.Text = LineStopID;
                    }
                    else
                    {
                        lblMessage.Text = LSResource.CLAE0001;
                    }

                }
                if (Request.QueryString["state"] != null)
                {
                    // A state parameter overrides the task state. int.TryParse writes 0 when
                    // parsing fails, so state=abc yields mode 0 and an empty grid.
                    int.TryParse(Request.QueryString["state"], out nowEditState);
                }


                CommAction.RegisterView(this.Page, "gvRound.SelectedValue", false);

            }
            // Stored before initRound runs, because initRound reads the mode back from the session
            // rather than from this local.
            Session["nowEditState"] = nowEditState;
            initRound();


        }
        protected void dtsgvRound_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            int nowEditState = (int)EditState.Add;
            if (Session["nowEditState"] != null)
            {
                nowEditState = (int)Session["nowEditState"];
            }
            // The grid's query receives the mode as its taskType argument.
            e.InputParameters["taskType"] = nowEditState;


            // The query runs only when there is a userID parameter and a nonzero mode. For
            // example, mode 0 from an unparsable state parameter cancels it and leaves gvRound
            // empty.
            if (e.InputParameters["userID"] != null && nowEditState != 0)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }

        }

        protected void initRound()
        {
            int nowEditState = (int)EditState.Add;
            if (Session["nowEditState"] != null)
            {
                nowEditState = (int)Session["nowEditState"];
            }
            // Add and view both use the insert form. The form is hidden until a row is picked, and
            // only gvRound_SelectedIndexChanged makes it visible again.
            if (nowEditState == (int)EditState.Add || nowEditState == (int)EditState.View)
            {
                fvRound.DefaultMode = FormViewMode.Insert;
                fvRound.ChangeMode(FormViewMode.Insert);
                if (gvRound.SelectedValue == null)
                {
                    fvRound.Visible = false;
                }

                lblRound.Text = AddCaptionString;


            }

            else
                if (nowEditState == (int)EditState.Edit)
                {

                    // Edit mode switches the form to edit. A mode other than add, view or edit
                    // leaves the form mode and the caption as they were.
                    fvRound.ChangeMode(FormViewMode.Edit);
                    fvRound.DefaultMode = FormViewMode.Edit;
                    lblRound.Text = ModCaptionString;
                }

        }
        protected void initUI(string lbCaption)
        {
            // Rebinds the grid, then the detail view, then the form, and clears the selection
            // afterwards, so that initRound sees no selected row and hides the form in add or view
            // mode.
            gvRound.DataBind();
            fvRoundDetail.DataBind();
            fvRound.DataBind();
            gvRound.SelectedIndex = -1;
            initRound();
        }
        protected void imgAdd_Click(object sender, ImageClickEventArgs e)
        {
            // The mode must be in the session before initUI runs, since initRound reads it from
            // there.
            Session["nowEditState"] = (int)EditState.Add;
            initUI(AddCaptionString);

        }
        protected void imgEdit_Click(object sender, ImageClickEventArgs e)
        {
            Session["nowEditState"] = (int)EditState.Edit;
            initUI(ModCaptionString);
        }
        protected void fvRoundDetail_PreRender(object sender, EventArgs e)
        {
            CommAction commAction = new CommAction(); //停线原因详细
            Panel pnlMemo = (Panel)fvRoundDetail.FindControl("pnlStopReason");
            // The stop-reason panel is filled only when the detail template contains it, and
            // gvRound.SelectedValue must be set whenever it does.
            if (pnlMemo != null)
            {
                StopReasonDetail[] details = commAction.GetStopReasonMemo(gvRound.SelectedValue.ToString());
                commAction.CreateStopMemo(details, pnlMemo);

            }
            commAction.SetUserName(fvRoundDetail, "UpdaterLabel", "lblUpdater");
        }
        //FORMVIEW行绑定
        protected void fvRound_PreRender(object sender, EventArgs e)
        {
            string userID = null;
            if (Session["UserID"] != null)
            {
                userID = Session["UserID"].ToString();
            }
            CommAction commAction = new CommAction();
            if (fvRound.CurrentMode == FormViewMode.Edit)
            {

                // In edit mode the updater label is overwritten with the session user, so it shows
                // the signed-in user rather than the stored updater.
                commAction.SetUserName(fvRound, "UpdaterLable", "lblUpdater");
                //编辑时重新绑定updaterid
                Label lblUpdater = (Label)fvRound.FindControl("UpdaterLable");
                if (lblUpdater != null)
                {
                    lblUpdater.Text = userID;
                }
            }
            //添加时绑定工号
            else if (fvRound.CurrentMode == FormViewMode.Insert)
            {
                // Insert mode fills lblUpdaterID with the session user and lblLineStopID with the
                // selected grid row's key. Either label is skipped when the template lacks it.
                Label lbUpdaterID = (Label)fvRound.FindControl("lblUpdaterID");
                Label lbLineStopID = (Label)fvRound.FindControl("lblLineStopID");
                if (Session["userID"] != null)  //插入时Updater
                {
                    if (lbUpdaterID != null)
                    {
                        lbUpdaterID.Text = userID;
                    }

                    //绑定ID
                    commAction.SetUserName(fvRound, userID, "lblUpdater");
                }
                if (lbLineStopID != null && gvRound.SelectedValue != null)
                {
                    lbLineStopID.Text = gvRound.SelectedValue.ToString();
                }
            }
            else if (fvRound.CurrentMode == FormViewMode.ReadOnly)
            {
                commAction.SetUserName(fvRound, "UpdaterLable", "lblUpdater");
            }

        }



        protected void dtsfvRound_Inserted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            CommActionBLL commActionBLL = new CommActionBLL();
            DetailFillBLL detailBLL = new DetailFillBLL();
            string strFlag = "";
            string userID = null;
            if (Session["UserID"] != null)
            {
                userID = Session["UserID"].ToString();
            }
            // Follow-up work runs only after a successful insert with a row selected; when
            // e.Exception is set, this handler does nothing.
            if (e.Exception == null)
            {
                if (gvRound.SelectedValue != null)
                {
                    string lineStopID = gvRound.SelectedValue.ToString();
                    // Changes the line stop's current state through DetailFillBLL before any mail
                    // is considered.
                    detailBLL.ChangeCurrStateByLineStopID(lineStopID);
                    // Mail is built and sent only when CanSendEmail returns true; otherwise the
                    // insert still ends with the plain success message.
                    if (commActionBLL.CanSendEmail(lineStopID, 3, 1))
                    {

                        MailService email = new MailService();
                        string subject = "LineStopID:" + lineStopID + "analysis and work around have been completed, waiting for you to deal with correction and prevention";

                        string url = "~/Action/Prevent.aspx?lineStopID=" + lineStopID;


                        // Builds an absolute link: the part before the question mark is resolved
                        // from ~ against the application root, and the query is appended
                        // unchanged. With an application root of /LS and line stop 42, the result
                        // is the request's scheme and authority followed by
                        // /LS/Action/Prevent.aspx?lineStopID=42.
                        url = Request.Url.Scheme + "://" + Request.Url.Authority
                            + System.Web.VirtualPathUtility.ToAbsolute(url.Substring(0, url.LastIndexOf('?')))
                            + url.Substring(url.LastIndexOf('?'));
                        url = " <a href =" + url + ">" + url + "</a>";

                        string emailBody = CommAction.InsertEmailBody();
                        // GetMailBody with task type 1 supplies the stop detail, work-around and
                        // analysis text passed in with the template.
                        emailBody = ActionTools.format(emailBody, lineStopID, "correction and prevention",
                                                            subject, GetMailBody(lineStopID, 1), url
                            );

                        // Without a session user, no sender address is looked up and no mail is
                        // sent.
                        if (Session["userID"] != null)
                        {
                            string FromEmail = commActionBLL.GetFromEmail(userID);
                            string MRBEamil = commActionBLL.GetEmailAddr(lineStopID, 4);  //获取MRB的邮箱
                            try
                            {
                                email.SendMail(FromEmail, "LineStopAdmin", MRBEamil, subject, emailBody);
                            }
                            catch
                            {
                                // A failed send does not undo the insert; instead the CLAE0011
                                // message is appended to the success message.
                                strFlag = "," + LSResource.CLAE0011;

                            }

                        }

                    }
                    txtSearch.Text = "";

                    // This uses the selected row before initUI clears the selection; after initUI,
                    // SelectedValue would be null.
                    CommAction.UploadFile(this.Page, gvRound.SelectedValue.ToString(), AttachmentPageType.Round, "Work Round is Is finished,Do you want Upload Attachment?", true);

                    lblMessage.Text = LSResource.CLAE0003 + strFlag;
                    // Rebinds and clears the selection; the mode stored in the session is left
                    // unchanged.
                    initUI(AddCaptionString);
                }
            }

        }
        /// <summary>
        /// Returns an empty string for task types other than 1 and 2; otherwise it concatenates the
        /// stop detail text, the work-around text and the analysis text, in that order. The
        /// stop-reason details are loaded even when the result is empty.
        /// </summary>
        protected string GetMailBody(string lineStopID, int taskType)
        {
            CommActionBLL commActionBLL = new CommActionBLL();
            AnalysisBLL analysis = new AnalysisBLL();
            RoundBLL round = new RoundBLL();
            CommAction cmAction = new CommAction();
            string emailBody = "";
            StopReasonDetail[] details = cmAction.GetStopReasonMemo(lineStopID);
            if (taskType != 1 && taskType != 2) return emailBody;
            emailBody = commActionBLL.GetStopDetailEmailBody(lineStopID, details);
            emailBody += round.GetRoundEmailBody(lineStopID);
            emailBody += analysis.GetAnEmail(lineStopID, 1);
            return emailBody;
        }
        protected void dtsfvRound_Updated(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                CommActionBLL commActionBLL = new CommActionBLL();
                DetailFillBLL detailBLL = new DetailFillBLL();
                string strFlag = "";
                string userID = null;
                if (Session["userID"] != null)
                {
                    userID = Session["userID"].ToString();
                }
                if (gvRound.SelectedValue != null)
                {

                    string lineStopID = gvRound.SelectedValue.ToString();


                    //判断是否触发email
                    if (commActionBLL.CanSendEmail(lineStopID, 3, 2))
                    {

                        // The update mail differs from the insert mail in the last CanSendEmail
                        // argument, the subject and the ModifyEmailBody template.
                        MailService email = new MailService();
                        string subject = "LineStopID:" + lineStopID + " work around has been modified";

                        string url = "~/Action/Prevent.aspx?lineStopID=" + lineStopID;


                        url = Request.Url.Scheme + "://" + Request.Url.Authority
                            + System.Web.VirtualPathUtility.ToAbsolute(url.Substring(0, url.LastIndexOf('?')))
                            + url.Substring(url.LastIndexOf('?'));
                        url = " <a href =" + url + ">" + url + "</a>";

                        string emailBody = CommAction.ModifyEmailBody();
                        emailBody = ActionTools.format(emailBody, lineStopID, "work around",
                                                            subject, GetMailBody(lineStopID, 2), url
                            );

                        if (Session["userID"] != null)
                        {
                            string FromEmail = commActionBLL.GetFromEmail(userID);

                            // MRB is mailed only once analysis is finished. The address from
                            // GetEmailAddr(lineStopID, 5) is mailed only when prevention is also
                            // finished; that second mail uses the same subject but links to the
                            // effect tracking page.
                            if (commActionBLL.CheckAnalysisFinished(lineStopID))
                            {
                                string MRBEamil = commActionBLL.GetEmailAddr(lineStopID, 4);  //获取MRB的邮箱
                                try
                                {
                                    email.SendMail(FromEmail, "LineStopAdmin", MRBEamil, subject, emailBody);
                                }
                                catch
                                {
                                    strFlag = "," + LSResource.CLAE0011;
                                }

                                if (commActionBLL.CheckPreventFinished(lineStopID))
                                {
                                    string Person5Email = commActionBLL.GetEmailAddr(lineStopID, 5);
                                    url = "~/EffectTrack/EffectTrack.aspx?lineStopID=" + lineStopID;
                                    url = Request.Url.Scheme + "://" + Request.Url.Authority
                                        + System.Web.VirtualPathUtility.ToAbsolute(url.Substring(0, url.LastIndexOf('?')))
                                        + url.Substring(url.LastIndexOf('?'));
                                    url = " <a href =" + url + ">" + url + "</a>";
                                    emailBody = CommAction.ModifyEmailBody();
                                    emailBody = ActionTools.format(emailBody, lineStopID, "work around",
                                                                        subject, GetMailBody(lineStopID, 2), url
                                        );
                                    try
                                    {
                                        email.SendMail(FromEmail, "LineStopAdmin", Person5Email, subject, emailBody);

                                    }
                                    catch
                                    {
                                        // When the second send fails, this block sets its own
                                        // message, choosing CLAE0011 if the first send also failed
                                        // and CLAE0016 otherwise. It then resets the page and
                                        // returns, skipping the common ending below.
                                        if (strFlag != "")
                                        {
                                            lblMessage.Text = LSResource.CLAE0002 + ","
                                                              + LSResource.CLAE0011;
                                        }

                                        else
                                            lblMessage.Text = LSResource.CLAE0002 + ","
                                                          + LSResource.CLAE0016;
                                        txtSearch.Text = "";
                                        initUI(ModCaptionString);
                                        return;
                                    }

                                }
                            }

                        }

                    }



                    // Reached on every path except a failed second send. strFlag adds CLAE0011
                    // only when the first send failed.
                    txtSearch.Text = "";
                    lblMessage.Text = LSResource.CLAE0002 + strFlag;

                    initUI(ModCaptionString);
                }
            }
            else if (e.Exception.InnerException.Message.StartsWith("N:"))
            {
                // Update errors whose inner message starts with N: are replaced by a plain
                // System.Exception carrying CLAE0010. Async postback handlers like those in
                // MasterPage and Login show the message only for that exact type, so the user sees
                // this text instead of the generic one. Other update errors are not handled here.
                e.ExceptionHandled = true;
                throw new Exception(LSResource.CLAE0010);
            }



        }



        /// <summary>
        /// Keeps the current caption and rebinds everything with the selection cleared, so the grid
        /// query runs again with the current mode.
        /// </summary>
        protected void imgSearch_Click(object sender, ImageClickEventArgs e)
        {
            string strCaption = lblRound.Text;
            initUI(strCaption);
        }
        protected void gvRound_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinds the form to the newly selected row and makes it visible again after
            // initRound hid it.
            fvRound.DataBind();
            fvRound.Visible = true;
        }
        protected void dtsgvRound_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // CLAE0018 is reported only for a search: the search text must be nonempty, and the
            // result must be either null or a DataTable with zero rows. A non-null result must be
            // a DataTable.
            if (!string.IsNullOrEmpty(txtSearch.Text))
            {
                if (e.ReturnValue != null)
                {
                    if (((DataTable)e.ReturnValue).Rows.Count == 0)
                    {
                        lblMessage.Text = LSResource.CLAE0018;
                    }
                }
                else
                {
                    lblMessage.Text = LSResource.CLAE0018;
                }
            }



        }


        protected void gvRound_PageIndexChanged(object sender, EventArgs e)
        {
            // Paging clears the selection so the form does not stay on a row from the previous
            // page; initUI then repeats initRound after rebinding.
            gvRound.SelectedIndex = -1;
            initRound();
            initUI("");
        }
        protected void fvRound_PageIndexChanging(object sender, FormViewPageEventArgs e)
        {
        }
        protected void pnlDoSumbit_PreRender(object sender, EventArgs e)
        {
            Panel pnlDoSumbit = (Panel)fvRound.FindControl("pnlDoSumbit");
            if (pnlDoSumbit != null)
            {
            }


        }
        protected void btnViewAttach_PreRender(object sender, EventArgs e)
        {
            // Enables the attachment button only when CheckHaveAttach finds an attachment for the
            // selected line stop, so a row must be selected whenever this button renders.
            BusinessLogic.Action.Attachment objAttachment = new BusinessLogic.Action.Attachment();
            ((Button)sender).Enabled = objAttachment.CheckHaveAttach(gvRound.SelectedValue.ToString(), null, null);
        }

        protected void btnAttach_Click(object sender, EventArgs e)
        {
            // Opens the upload for the selected line stop with an empty prompt and false, unlike
            // the call made after an insert.
            CommAction.UploadFile(this.Page, gvRound.SelectedValue.ToString(), AttachmentPageType.Round, "", false);
        }
    }
}
