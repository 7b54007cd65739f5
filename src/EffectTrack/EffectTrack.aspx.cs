/*
 * Drives a page where a user reviews line stops waiting for effect tracking, marks each
 * analysis/prevention pair as agreed or not, and submits a tracking record. The grid sgvTrack
 * lists line stops from one of two data sources, chosen by whether search text was entered.
 * Selecting a row shows the memo box and buttons, and the grid's SelectedValue is the line stop ID
 * that submit, the detail form and the DataList binding all read. Submit writes a track header,
 * then inside a TransactionScope updates states, inserts detail rows and sends mail, and
 * afterwards moves the line stop forward or back to analysis.
 */
#region using

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLogic.EffectTrack;
using System.Transactions;
using LS.WebReference;
using BusinessLogic.DetailFill;
using LS.Action;
using BusinessLogic.Action;

#endregion

namespace LS.EffectTrack
{
    public partial class EffectTrack : System.Web.UI.Page
    {
        #region Fields (6)

        /// <summary>
        /// Business-logic helpers are created with each page instance, so every request gets its
        /// own; etBLL writes track headers and details, dfBLL reads and changes line stop state,
        /// acBLL changes analysis and prevention state.
        /// </summary>
        private EffectTrackBLL etBLL = new EffectTrackBLL();
        private DetailFillBLL dfBLL = new DetailFillBLL();
        private OftenUsedMethodBLL ouBLL = new OftenUsedMethodBLL();
        private AutoComplete ac = new AutoComplete();
        private CommActionBLL acBLL = new CommActionBLL();
        private BusinessLogic.UserManager.UserInfoManagerBLL uimBLL = new BusinessLogic.UserManager.UserInfoManagerBLL();

        #endregion Fields


        #region Methods (15)

        // Protected Methods (15) 

        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Clears both options in every row, so no row is marked agree; submit only tests
            // Items[0], so a row left with neither option counts as disagreement.
            for (int i = 0; i < dlTrack.Items.Count; i++)
            {
                RadioButtonList rblIsAgree = 
                    (RadioButtonList)dlTrack.Items[i].FindControl("rblIsAgree");
                rblIsAgree.Items[0].Selected = false;
                rblIsAgree.Items[1].Selected = false;
            }
            txtMemo.Text = "";
        }

        /// <summary>
        /// Submit only proceeds when a row is selected, the line stop is open and its current state
        /// is EffectTrack; otherwise it throws or shows a resource message.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string lineStopID;
            bool isAgree = true;
            int trackID = 0;
            try
            {
                // SelectedValue is null when no grid row is selected, so ToString throws and is
                // turned into an exception carrying a resource message.
                lineStopID = sgvTrack.SelectedValue.ToString();
            }
            catch
            {
                throw new Exception (Resources.LSResource.CLFW0002);
            }
            if (!dfBLL.IsClosed(lineStopID))
            {
                if (dfBLL.GetCurrentState(lineStopID) == (int)CurrentDealFlag.EffectTrack)
                {
                    try
                    {
                        // The header is inserted before and outside the transaction scope, with
                        // isAgree still true; the returned trackID links every detail row to it.
                        trackID = etBLL.InsertTrackContent(lineStopID, Session["UserID"].ToString(), txtMemo.Text, isAgree);
                    }
                    catch
                    {
                        throw new Exception(Resources.LSResource.CLFE0004);   
                    }
                    // The scope covers the state changes, the detail inserts, the first agree-flag
                    // update and the mail sends; if any of them throws, the catch removes the
                    // header by trackID because the header is not part of the transaction.
                    using (TransactionScope scope = new TransactionScope())
                    {
                        try
                        {
                            for (int i = 0; i < dlTrack.Items.Count; i++)
                            {
                                RadioButtonList rblIsAgree = 
                                    (RadioButtonList)dlTrack.Items[i].FindControl("rblIsAgree");
                                Label lblLineStopID = (Label)dlTrack.Items[i].FindControl("LineStopIDLabel");
                                Label lblAnalysisID = (Label)dlTrack.Items[i].FindControl("AnalysisIDLabel");
                                Label lblPreventID = (Label)dlTrack.Items[i].FindControl("PreventIDLabel");

                                // Example: with three rows where only the second is not marked
                                // agree, rows one and three get Pass, row two gets Return, and
                                // isAgree becomes false for the whole track, since one
                                // disagreement is enough.
                                if (rblIsAgree.Items[0].Selected == true)
                                {
                                    acBLL.ModifyAnalysisState(lblLineStopID.Text, (int)AnalysisFlag.Pass);
                                    acBLL.ModifyPreventState(lblLineStopID.Text, (int)PreventFlag.Pass);
                                }
                                else
                                {
                                    acBLL.ModifyAnalysisState(lblLineStopID.Text, (int)AnalysisFlag.Return);
                                    acBLL.ModifyPreventState(lblLineStopID.Text, (int)PreventFlag.Return);
                                    isAgree = false;
                                }
                                // int.Parse throws on label text that is not a number, which lands
                                // in the catch below and undoes the scope's work.
                                int effectAnalysisID = int.Parse(lblAnalysisID.Text);
                                int effectPreventID = int.Parse(lblPreventID.Text);
                                etBLL.InsertTrackDetail(trackID, effectAnalysisID, effectPreventID);
                            }
                            // A trackID of 0 from the insert skips this flag update.
                            if (trackID != 0)
                            {
                                etBLL.UpdateIsAgree(isAgree, trackID);
                            }
                            lblMessage.Text = Resources.LSResource.CLFW0003;
                            // On disagreement, two mails go out: a note to task owners other than
                            // manufacture and analysis, and a redo request to analysis owners. On
                            // agreement, one note goes to all task owners. Both mail methods catch
                            // their own send errors and only set lblMessage, so a failed send does
                            // not abort the scope.
                            if (!isAgree)
                            {
                                sendNoteEmail(false, lineStopID, txtMemo.Text);
                                sendRedoEmail(lineStopID, txtMemo.Text);
                            }
                            else
                            {
                                sendNoteEmail(true, lineStopID, txtMemo.Text);
                            }
                            // Complete must be the last step in the scope; without it, leaving the
                            // using block rolls back the ambient transaction.
                            scope.Complete();
                        }
                        catch
                        {
                            // Disposing without Complete aborts the transaction, so the header
                            // delete that follows runs outside it; the method then returns before
                            // any state change.
                            scope.Dispose();
                            etBLL.DeleteTrackContentByTrackID(trackID);
                            lblMessage.Text = Resources.LSResource.CLFW0004;
                            return;
                        }
                    }
                    try
                    {
                        // Runs after the scope commits; then the line stop advances to its next
                        // state on agreement or goes back to Analysis on disagreement, and any
                        // failure here becomes an exception with a resource message.
                        etBLL.UpdateIsAgree(isAgree, trackID);
                        if (isAgree)
                        {
                            dfBLL.ChangeCurrStateByLineStopID(lineStopID);
                        }
                        else
                        {
                            dfBLL.ChangeCurrStateByLineStopID((int)CurrentDealFlag.Analysis, lineStopID);
                        }
                        
                        // Hides the inputs so the same line stop cannot be submitted twice from
                        // this view.
                        hideTrackContent();
                    }
                    catch
                    {
                        throw new Exception(Resources.LSResource.CLFE0005);   
                    }
                    // Rebinding requeries with the EffectTrack state parameters, so the list
                    // reflects the state change just made.
                    sgvTrack.DataBind();
                    // Offers the user an attachment upload for the line stop that was just
                    // tracked.
                    CommAction.UploadFile(this.Page, lineStopID, AttachmentPageType.EffectTrack, "Effection has been finished,Do you want Upload Attachment?",false);
                }
                else
                {
                    lblMessage.Text = Resources.LSResource.CLFW0008;
                }
            }
            else
            {
                lblMessage.Text = Resources.LSResource.CLFW0007;
            }

        }

        /// <summary>
        /// Prefixes each row's stop reason memo with a heading. When the reason type text is "1",
        /// it appends the supplier names of the selected line stop, each followed by a comma, so
        /// suppliers named A and B give "Supplier:A,B,". Items without both labels only set a
        /// message.
        /// </summary>
        protected void dlTrack_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            Label lblStopReasonTypeID = (Label)e.Item.FindControl("StopReasonTypeIDLabel");
            Label lblStopReasonMemo = (Label)e.Item.FindControl("StopReasonMemoLabel");
            if ((lblStopReasonTypeID != null) && (lblStopReasonMemo != null))
            {
                lblStopReasonMemo.Text = "Description:<br />" + lblStopReasonMemo.Text;
                if (lblStopReasonTypeID.Text == "1")
                {
                    string tmpSupplierName = "<br />Supplier:";
                    DataTable dtSupplierInfo = dfBLL.GetStopReasonSupplierByLineStopID(sgvTrack.SelectedValue.ToString());
                    for (int i = 0; i < dtSupplierInfo.Rows.Count; i++)
                    {
                        // Suppliers whose name lookup is null or empty are skipped; the lookup is
                        // called a second time to get the text it appends.
                        tmpSupplierName += string.IsNullOrEmpty(ac.getSupplierNameByID(dtSupplierInfo.Rows[i]["SupplierID"].ToString())) ? "" : ac.getSupplierNameByID(dtSupplierInfo.Rows[i]["SupplierID"].ToString()) + ",";
                    }
                    lblStopReasonMemo.Text += tmpSupplierName;
                }
            }
            else
            {
                lblMessage.Text = Resources.LSResource.CLFW0017;
            }
        }

        /// <summary>
        /// Fixes the list query to line stops in EffectTrack state, not closed, with the
        /// EffectTrack task type, whatever else the data source supplies.
        /// </summary>
        protected void dtsgvTrack_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            e.InputParameters["currState"] = (int)CurrentDealFlag.EffectTrack;
            e.InputParameters["isClosed"] = false;
            e.InputParameters["taskType"] = (int)TaskType.EffectTrack;
            e.Cancel = false;
        }

        /// <summary>
        /// Gives the search-by-ID source the same three fixed parameters as the full list source.
        /// </summary>
        protected void dtsgvTrackByID_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            e.InputParameters["currState"] = (int)CurrentDealFlag.EffectTrack;
            e.InputParameters["isClosed"] = false;
            e.InputParameters["taskType"] = (int)TaskType.EffectTrack;
            e.Cancel = false;
        }

        /// <summary>
        /// Runs at PreRender so the form's bound values are already in place. It replaces the user
        /// ID shown in lblUpdater with a short user text and fills txtRound with the round content
        /// of the selected line stop.
        /// </summary>
        protected void fvTrack_PreRender(object sender, EventArgs e)
        {
            Label lblUpdater = (Label)fvTrack.FindControl("lblUpdater");
            if (lblUpdater != null)
            {
                lblUpdater.Text = this.uimBLL.GetUserInShortByUserIDString(lblUpdater.Text.Trim());
            }
            RoundBLL roundBLL = new RoundBLL();
            TextBox txtRound = (TextBox)fvTrack.FindControl("txtRound");
            if (txtRound != null)
            {
                RoundBLL.roundInfo roundInfo = roundBLL.GetContent(sgvTrack.SelectedValue.ToString());
                txtRound.Text = roundInfo.roundContent;
            }
        }

        /// <summary>
        /// Hides the memo and buttons, so nothing can be submitted until a row is selected again.
        /// </summary>
        protected void hideTrackContent()
        {
            lblMemo.Visible = false;
            txtMemo.Visible = false;
            btnSubmit.Visible = false;
            btnReset.Visible = false;
        }

        /// <summary>
        /// A non-empty search box switches to the by-ID source and an empty one to the full list.
        /// The selection is cleared after rebinding so SelectedValue cannot point at a row from the
        /// previous result.
        /// </summary>
        protected void imgSearch_Click(object sender, ImageClickEventArgs e)
        {
            if (txtSearch.Text != "")
            {
                sgvTrack.DataSourceID = "dtsgvTrackByID";
            }
            else
            {
                sgvTrack.DataSourceID = "dtsgvTrack";
            }
            sgvTrack.DataBind();
            hideTrackContent();
            sgvTrack.SelectedIndex = -1;
        }

        /// <summary>
        /// lblMessage is cleared on every request, so a message lasts one round trip only.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            // Wires the search box's key presses to the client function EnterTextBox.
            txtSearch.Attributes.Add("onkeypress", "EnterTextBox()");
            if (!this.Page.IsPostBack)
            {
                // On first load, a lineStopID in the query string pre-fills the search box and
                // binds the by-ID source, as if the user had searched for it.
                if (Request.QueryString["lineStopID"] != null)
                {
                    string lineStopID = Request.QueryString["lineStopID"];
                    string userID = Session["UserID"].ToString();
                    txtSearch.Text = lineStopID;
                    sgvTrack.DataSourceID = "dtsgvTrackByID";
                    sgvTrack.DataBind();
                }
            }
            // Called on every request, postbacks included.
            CommAction.RegisterView(this.Page, "sgvTrack.SelectedValue", false);
        }

        /// <summary>
        /// Builds a semicolon-terminated recipient list, such as two owners giving "a;b;", from the
        /// line stop's task rows. If there are no task rows, the list stays empty and nothing is
        /// sent. When the current user has no mail address, a fixed sender address is used instead.
        /// </summary>
        protected void sendNoteEmail(bool isAgree, string lineStopID, string trackContent)
        {
            //creat email
            string MailBody = "";
            string senderAddr = "";
            string senderName = "";
            string SubJect = "";
            // Run the service
            MailService service = new MailService();
            BusinessLogic.UserManager.UserInfoManagerBLL uiBLL = new BusinessLogic.UserManager.UserInfoManagerBLL();
            string recipientAddr = "";
            DataTable dtTask = dfBLL.GetTaskListByLineStopID(lineStopID);
            if (dtTask.Rows.Count > 0)
            {
                if (isAgree)
                {
                    for (int i = 0; i < dtTask.Rows.Count; i++)
                    {
                        recipientAddr += uiBLL.GetUserEmailByUserID(dtTask.Rows[i]["UserID"].ToString()) + ";";
                    }
                    MailBody = "<font color=\"red\">Hi,Line Stop System " + lineStopID + " members<br/>";
                    MailBody += "&nbsp;&nbsp;&nbsp;&nbsp;The event has been satisfactorily resolved, Congratulations!</font>";
                    SubJect = "LineStopID:" + lineStopID + " have been resolved";
                }
                else
                {
                    for (int i = 0; i < dtTask.Rows.Count; i++)
                    {
                        // Manufacture and analysis task owners are left out here; analysis owners
                        // get the separate redo mail.
                        if (int.Parse(dtTask.Rows[i]["TaskType"].ToString()) != (int)TaskType.Manufacture
                            && int.Parse(dtTask.Rows[i]["TaskType"].ToString()) != (int)TaskType.Analysis)
                        {
                            recipientAddr += uiBLL.GetUserEmailByUserID(dtTask.Rows[i]["UserID"].ToString()) + ";";
                        }
                    }
                    MailBody = "Hi,Guys : <br/><br/>";
                    MailBody = MailBody + "LineStopID: " + lineStopID + ",Effectiveness is not passed,please check <br/>";
                    MailBody += "Title: LineStopID:" + lineStopID + " " + lblTitle.Text.Trim() + "    is not passed<br/>";
                    // The memo is HTML-encoded because the body is HTML; the title label text is
                    // inserted without encoding.
                    MailBody = MailBody + "Reason:" + HttpUtility.HtmlEncode(trackContent);
                    SubJect = "LineStopID:" + lineStopID + " Effectiveness is not Passed";
                }
            }
            senderAddr = uiBLL.GetUserEmailByUserID(Session["UserID"].ToString());
            // The sender name is taken from the first row returned for the session user.
            senderName = uiBLL.GetUserByID(Session["UserID"].ToString()).Rows[0]["UserName"].ToString();
            if (!string.IsNullOrEmpty(senderAddr))
            {
                senderAddr = senderAddr.Trim();
            }
            else
            {
                senderAddr = "admin@mailhost.example";
            }
            try
            {
                // An empty recipient list sends nothing; send errors are caught and shown as a
                // message rather than thrown.
                if (recipientAddr.Length > 0)
                {
                    //send
                    service.SendMail(senderAddr, senderName, recipientAddr, SubJect, MailBody);
                }
            }
            catch
            {
                lblMessage.Text = Resources.LSResource.CLFE0003;
            }
        }

        /// <summary>
        /// Sends a redo request, with a link to the analysis page, only to the owners of
        /// Analysis-type tasks of the line stop; the sender rules match sendNoteEmail.
        /// </summary>
        protected void sendRedoEmail(string lineStopID, string trackContent)
        {
        //creat email
            string MailBody = "";
            string senderAddr = "";
            string senderName = "";
            // Run the service
            MailService service = new MailService();
            BusinessLogic.UserManager.UserInfoManagerBLL uiBLL = new BusinessLogic.UserManager.UserInfoManagerBLL();
            string recipientAddr = "";
            DataTable dtTask = dfBLL.GetTaskListByLineStopID(lineStopID);
            if (dtTask.Rows.Count > 0)
            {
                for (int i = 0; i < dtTask.Rows.Count; i++)
                {
                    if (int.Parse(dtTask.Rows[i]["TaskType"].ToString()) == (int)TaskType.Analysis)
                    {
                        recipientAddr += uiBLL.GetUserEmailByUserID(dtTask.Rows[i]["UserID"].ToString()) + ";";
                    }
                }
            }
            senderAddr = uiBLL.GetUserEmailByUserID(Session["UserID"].ToString());
            senderName = uiBLL.GetUserByID(Session["UserID"].ToString()).Rows[0]["UserName"].ToString();
            if (!string.IsNullOrEmpty(senderAddr))
            {
                senderAddr = senderAddr.Trim();
            }
            else
            {
                senderAddr = "admin@mailhost.example";
            }
            MailBody = "Hi,Guys :<br/> <br/>";
            MailBody = MailBody + "LineStopID: " + lineStopID + ",Effectiveness is not passed,please rewrite analysis <br/>";
            MailBody += "Title: LineStopID:" + lineStopID + " " + lblTitle.Text.Trim() + " is not passed<br/>";
            MailBody = MailBody + "Reason:" + HttpUtility.HtmlEncode(trackContent) + "<br />";
            MailBody += "Please click the URL and login the system.<br/>";
            string url = "~/Action/Analysis.aspx?lineStopID=" + lineStopID;
            // The query part is cut off before ToAbsolute and added back afterwards. For an app
            // rooted at /LS and line stop 42, the result is the request's scheme and authority
            // followed by /LS/Action/Analysis.aspx?lineStopID=42.
            url = HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + System.Web.VirtualPathUtility.ToAbsolute(url.Substring(0, url.LastIndexOf('?'))) + url.Substring(url.LastIndexOf('?'));
            url = " <a href =" + url + ">" + url + "</a>";
            MailBody += url;
            try
            {
                if (recipientAddr.Length > 0)
                {
                    //send
                    service.SendMail(senderAddr, senderName, recipientAddr, "LineStopID:" + lineStopID + "   Effectiveness is not Passed", MailBody);
                }
            }
            catch
            {
                lblMessage.Text = Resources.LSResource.CLFE0003;
            }
        }

        /// <summary>
        /// The reverse of hideTrackContent; called when a grid row is being selected.
        /// </summary>
        protected void showTrackContent()
        {
            lblMemo.Visible = true;
            txtMemo.Visible = true;
            btnSubmit.Visible = true;
            btnReset.Visible = true;
        }

        /// <summary>
        /// Clears the selection on paging, so SelectedValue no longer refers to a row on the old
        /// page.
        /// </summary>
        protected void sgvTrack_PageIndexChanged(object sender, EventArgs e)
        {
            sgvTrack.SelectedIndex = -1;
        }

        protected void sgvTrack_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            showTrackContent();
        }

        protected void btnViewAttachment_PreRender(object sender, EventArgs e)
        {
            Button btnViewAttachment = (Button)sender;
            // The shared helper sets up the attachment button from the grid's current state.
            ouBLL.SetViewAttachmentButton(btnViewAttachment,sgvTrack);
        }

        #endregion Methods
    }
}
