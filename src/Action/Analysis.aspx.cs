/*
 * Runs a page where the user picks a line stop from a search grid, then one of its stop reasons,
 * and then fills in, edits or redoes an analysis that has a set of category checkboxes. The mode
 * is kept in Session["annowState"] (1 fill, 2 edit, 3 redo), and handlers read it to pick
 * captions, data source parameters and form modes. The chosen line stop, the chosen reason and the
 * dynamically built checkbox list are kept in Session["anlineStopID"], Session["StopReasonID"] and
 * Session["anlistType"]. Choosing a reason shows the analysis form view in Insert or Edit mode,
 * and that form's PreRender builds the checkbox panel. The data source's Inserted or Updated
 * handler then saves the checked categories, moves the workflow on and sends mail. After a save,
 * initUI clears the selection keys and rebinds every grid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LS.Action {
    public partial class Analysis : System.Web.UI.Page {
        /// <summary>
        /// Caption shown in mode 1. initAnalysis and InitFvAnalysis pick one of these three
        /// constants from the session state.
        /// </summary>
        private const string AddCaptionString = "Fill Analysis";
        private const string ModCaptionString = "Edit Analysis";
        private const string RedoCaptionString = "Redo Analysis";

        // 一个问题所选择类属分析类别的最大个数
        private static int muiltType = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["Muilt"]);

        /// <summary>
        /// Rebuilds per-request state from the session and reapplies the caption. On the first load
        /// it also resets the selection keys and takes the mode from the query string.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            CommAction ac = new CommAction();
            this.lblMessage.Text = "";
            int state = 1;
            List<BusinessLogic.Action.CheckBoxUser> cbuser = null;
            string userID = null;
            txtSearch.Attributes.Add("onkeypress", "EnterTextBox()");

            // The mode defaults to 1 (fill) when the session has no value yet.
            if (Session["annowState"] != null) {
                state = (int)Session["annowState"];
            }

            if (Session["anlistType"] != null) {
                cbuser = (List<BusinessLogic.Action.CheckBoxUser>)Session["anlistType"];
            }
            // Runs only on the first GET. Clearing the three selection keys stops a line stop,
            // reason or checkbox list left from an earlier visit from leaking into this one.
            if (!this.Page.IsPostBack) {
                Session["anlineStopID"] = null;
                Session["StopReasonID"] = 0;
                Session["anlistType"] = null;
                if (Session["UserID"] != null) {
                    userID = Session["UserID"].ToString();
                }

                if ((this.Request.QueryString["lineStopID"]) != null) {
                    BusinessLogic.Action.AnalysisBLL aBLL = new BusinessLogic.Action.AnalysisBLL();
                    string lineStopID = this.Request.QueryString["lineStopID"];
                    // GetTaskState's result becomes the mode. When it returns 0, the search box
                    // stays empty and CLAE0001 is shown. State 0 is then stored, and the grid's
                    // Selecting handler cancels the query.
                    if ((state = aBLL.GetTaskState(lineStopID, userID)) != 0) {
                        this.txtSearch.Text = lineStopID;
                    }
                    else {
                        this.lblMessage.Text = Resources.LSResource.CLAE0001;
                    }
                }
                // An explicit ?state= overrides the mode worked out above. If TryParse fails, it
                // writes 0, and that also suppresses the grid query.
                if (this.Request.QueryString["state"] != null) {
                    int.TryParse(this.Request.QueryString["state"], out state);
                }
                CommAction.RegisterView(this.Page, "gvAnalysis.SelectedValue", false);
            }

            // Checkboxes added at run time are not kept by the page between requests. On each
            // postback they are rebuilt from the session list into pnlcat, and only when the panel
            // holds a single child, so the list is not added twice.
            if (fvAnalysis != null) {
                Panel pnlcat = (Panel)this.fvAnalysis.FindControl("pnlcat");
                if (pnlcat != null && cbuser != null) {
                    if (pnlcat.Controls.Count == 1) {
                        ac.CreateControl(cbuser, pnlcat);
                    }
                }
            }

            // Stored before initAnalysis, which casts Session["annowState"] to int and would fail
            // if the key were missing.
            Session["annowState"] = state;
            this.initAnalysis();
        }

        /// <summary>
        /// Search re-runs the grid query with the current search text. The caption argument is
        /// passed through to initUI.
        /// </summary>
        protected void imgSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            string caption = this.lblCaption.Text;
            this.initUI(caption);
        }

        /// <summary>
        /// initUI
        /// </summary>
        /// <param name="caption">caption</param>
        protected void initUI(string caption) {
            // The grid is rebound first and then its selection is cleared. The stop detail and
            // stop reason views then bind with no line stop selected, and the session selection
            // keys are reset to match.
            this.gvAnalysis.DataBind();

            this.gvAnalysis.SelectedIndex = -1;
            this.fvStopDetail.DataBind();
            this.gvStopReason.DataBind();

            this.fvAnalysis.DataBind();
            Session["anlineStopID"] = null;
            Session["StopReasonID"] = 0;
            Session["anlistType"] = null;
        }

        /// <summary>
        /// initAnalysis
        /// </summary>
        protected void initAnalysis() {
            // Called on every load and after each mode change or page change. It hides the
            // analysis form, which becomes visible again only through InitFvAnalysis in a later
            // event of the same request.
            int state = (int)Session["annowState"];
            this.fvAnalysis.Visible = false;
            // Any value other than 1 or 2, including 0 from a failed task lookup, gets the redo
            // caption.
            if (state == 1) {
                this.lblCaption.Text = AddCaptionString;
            }
            else if (state == 2) {
                this.lblCaption.Text = ModCaptionString;
            }
            else {
                this.lblCaption.Text = RedoCaptionString;
            }
        }

        /// <summary>
        /// dtsgvAnalysis_Selecting
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void dtsgvAnalysis_Selecting(object sender, System.Web.UI.WebControls.ObjectDataSourceSelectingEventArgs e) {
            // The current mode is passed to the list query as taskType. Example: mode 0, or a
            // missing userID parameter, cancels the select, so the grid shows no rows.
            int state = (int)Session["annowState"];
            e.InputParameters["taskType"] = state;
            if (e.InputParameters["userID"] != null && state != 0) {
                e.Cancel = false;
            }
            else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// dtsfvAnalysis_Selecting
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void dtsfvAnalysis_Selecting(object sender, System.Web.UI.WebControls.ObjectDataSourceSelectingEventArgs e) {
            // The analysis form queries only once both the line stop and the stop reason
            // parameters have values. Otherwise the select is cancelled and the form binds to
            // nothing.
            if (e.InputParameters["lineStopID"] != null && e.InputParameters["StopReasonID"] != null) {
                e.Cancel = false;
            }
            else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// gvStopReason_PreRender
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void gvStopReason_PreRender(object sender, EventArgs e) {
            // When the chosen line stop has exactly one stop reason, it is selected automatically
            // and the form opens without the user clicking. With two or more rows, the user must
            // pick one, which goes through gvStopReason_SelectedIndexChanged.
            int stopreasonid = 0;
            if (this.gvStopReason.Rows.Count > 0) {
                if (this.gvStopReason.Rows.Count == 1) {
                    this.gvStopReason.SelectedIndex = 0;
                    if (this.gvStopReason.SelectedValue != null) {
                        // If the key does not parse, stopreasonid stays 0. fvAnalysis_PreRender
                        // then throws CLAE0005 because of that 0.
                        int.TryParse(this.gvStopReason.SelectedValue.ToString(), out stopreasonid);
                        Session["StopReasonID"] = stopreasonid;
                    }
                    // Passes false, so a reason that was auto-selected opens in Insert mode for
                    // modes 1 and 3. Unlike the click path, it does not check whether an analysis
                    // already exists.
                    this.InitFvAnalysis(false);
                }
            }
        }

        /// <summary>
        /// fvStopDetail_PreRender
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void fvStopDetail_PreRender(object sender, EventArgs e) {
            // Expects Session["userID"] to be set; ToString on a missing key would throw here.
            int state = (int)Session["annowState"];
            string userID = Session["userID"].ToString();
            string lineStopID = null;
            if (Session["anlineStopID"] != null) {
                lineStopID = Session["anlineStopID"].ToString();
            }

            Label lblvertifyContent = (Label)this.fvStopDetail.FindControl("lblVerifyContent");
            TextBox txtDetail = (TextBox)this.fvStopDetail.FindControl("txtDetail");
            CommAction ac = new CommAction();
            if (lblvertifyContent != null && txtDetail != null) {
                // Only redo (mode 3) shows the verification text, loaded from GetUnPassContent for
                // the selected line stop. When no line stop is selected in mode 3, both controls
                // keep their current visibility.
                if (state == 3) {
                    BusinessLogic.Action.CommActionBLL commBLL = new BusinessLogic.Action.CommActionBLL();
                    if (lineStopID != null) {
                        lblvertifyContent.Visible = true;
                        txtDetail.Text = commBLL.GetUnPassContent(lineStopID);
                        txtDetail.Visible = true;
                    }
                }
                else {
                    lblvertifyContent.Visible = false;
                    txtDetail.Visible = false;
                }
            }

            // The updater shown on the stop detail is always the current user. SetUserName
            // resolves a display name from the ID label into the name label.
            Label lblUpdaterID = (Label)this.fvStopDetail.FindControl("lblUpdaterID");
            if (lblUpdaterID != null) {
                lblUpdaterID.Text = userID;
                ac.SetUserName(this.fvStopDetail, "lblUpdaterID", "lblUpdaterName");
            }
        }

        /// <summary>
        /// fvAnalysis_PreRender
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void fvAnalysis_PreRender(object sender, EventArgs e) {
            // Fills the analysis form just before it renders, using the session selection and the
            // mode. It populates the category checkboxes, prefilled redo values and the updater
            // fields.
            int state = (int)Session["annowState"];
            string lineStopID = null;
            if (Session["anlineStopID"] != null) {
                lineStopID = Session["anlineStopID"].ToString();
            }

            string userID = Session["userID"].ToString();
            int stopreasonid = 0;
            if (Session["StopReasonID"] != null) {
                stopreasonid = (int)Session["StopReasonID"];
            }

            int analysisID = 0;
            CommAction ac = new CommAction();
            BusinessLogic.Action.AnalysisBLL analysisBLL = new BusinessLogic.Action.AnalysisBLL();
            BusinessLogic.Action.CommActionBLL comBLL = new BusinessLogic.Action.CommActionBLL();
            Panel pnlcat = (Panel)this.fvAnalysis.FindControl("pnlcat");
            Label lblUpdaterID = (Label)this.fvAnalysis.FindControl("lblUpdaterID");

            // A form shown without a selected line stop and a nonzero reason cannot be saved
            // against anything, so rendering stops with CLAE0005.
            if (lineStopID == null || stopreasonid == 0) {
                throw new Exception(Resources.LSResource.CLAE0005);
            }

            // Insert mode covers both a new analysis (mode 1) and a redo (mode 3). The hidden
            // hfSRI field carries the reason ID into the insert.
            if (this.fvAnalysis.CurrentMode == FormViewMode.Insert) {
                Label lblLineStopID = (Label)this.fvAnalysis.FindControl("lblLineStopID");
                HiddenField hdsri = (HiddenField)this.fvAnalysis.FindControl("hfSRI");
                HiddenField hfanalysisID = (HiddenField)this.fvAnalysis.FindControl("hfAnalysisID");
                if (lblLineStopID != null && hdsri != null) {
                    lblLineStopID.Text = lineStopID;
                    hdsri.Value = stopreasonid.ToString();
                }

                if (state == 1) {
                    if (pnlcat != null) {
                        this.CreateNewType(pnlcat);
                    }
                }
                else if (state == 3) {
                    // Redo starts from the earlier analysis: its content and updater are copied
                    // into the form. Its ID goes into hfAnalysisID so btnReload can rebuild the
                    // checkboxes with that analysis's categories.
                    BusinessLogic.Action.AnalysisBLL.analysisInfo redoInfo = analysisBLL.GetRedoInfo(lineStopID, stopreasonid);
                    TextBox txtanalysisContent = (TextBox)this.fvAnalysis.FindControl("AnalysisContentTextBox");
                    if (txtanalysisContent != null) {
                        txtanalysisContent.Text = redoInfo.analysisContent;
                    }
                    if (lblUpdaterID != null) {
                        lblUpdaterID.Text = redoInfo.updaterID;
                    }
                    if (hfanalysisID != null) {
                        hfanalysisID.Value = redoInfo.analysisID.ToString();
                    }

                    if (pnlcat != null) {
                        this.CreateModType(pnlcat, redoInfo.analysisID);
                    }
                }
            }
            else if (fvAnalysis.CurrentMode == FormViewMode.Edit) {
                // In Edit mode the analysis ID comes from the bound label. If it does not parse,
                // the ID is 0, and CreateModType is called with 0.
                Label lblAnalysisID = (Label)this.fvAnalysis.FindControl("lblAnalysisID");
                if (lblAnalysisID != null) {
                    int.TryParse(lblAnalysisID.Text, out analysisID);
                }
                if (pnlcat != null) {
                    this.CreateModType(pnlcat, analysisID);
                }
            }
            if (state == 1) {
                lblUpdaterID.Text = userID;
            }
            // The display name is resolved from whatever ID the label holds at this point (the
            // redo updater in mode 3). The label is then set to the current user.
            ac.SetUserName(this.fvAnalysis, "lblUpdaterID", "lblUpdaterName");
            lblUpdaterID.Text = userID;
            this.FillStopReasonMemo(this.fvAnalysis);
        }

        /// <summary>
        /// dtsfvAnalysis_Inserted
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void dtsfvAnalysis_Inserted(object sender, ObjectDataSourceStatusEventArgs e) {
            // Runs after the data source's insert. With no exception, it attaches the checked
            // categories to the new analysis, moves the workflow on and resets the page. When
            // e.Exception is set, it does nothing and leaves the exception unhandled.
            int state = (int)Session["annowState"];
            string lineStopID = null;
            if (Session["anlineStopID"] != null) {
                lineStopID = Session["anlineStopID"].ToString();
            }

            int stopreasonid = 0;
            if (Session["StopReasonID"] != null) {
                stopreasonid = (int)Session["StopReasonID"];
            }

            List<BusinessLogic.Action.CheckBoxUser> cbuser = new List<BusinessLogic.Action.CheckBoxUser>();
            if (Session["anlistType"] != null) {
                cbuser = (List<BusinessLogic.Action.CheckBoxUser>)Session["anlistType"];
            }

            BusinessLogic.Action.CommActionBLL commBLL = new BusinessLogic.Action.CommActionBLL();
            BusinessLogic.DetailFill.DetailFillBLL detailFillBLL = new BusinessLogic.DetailFill.DetailFillBLL();
            BusinessLogic.Action.AnalysisBLL anBLL = new BusinessLogic.Action.AnalysisBLL();
            List<int> anTypeID = new List<int>();
            int rowct = 0;
            if (e.Exception == null) {
                if (lineStopID == null || stopreasonid == 0) {
                    throw new Exception(Resources.LSResource.CLAE0005);
                }

                // Looks up the analysis just inserted by line stop and reason. A result of 0 means
                // no row was found, and the handler throws CLAE0008.
                int analysisID = anBLL.GetAnalysisID(lineStopID, stopreasonid, 0);

                if (analysisID != 0) {
                    // A checked box is listed and counted before its hit update, so a failed hit
                    // update cannot make the count disagree with the categories saved.
                    for (int i = 0; i < cbuser.Count; i++) {
                        if (cbuser[i].checkBox.Checked) {
                            try {
                                anTypeID.Add(cbuser[i].analysisTypeID);
                                rowct++;
                                anBLL.ModifyAnTypeInfoHit(cbuser[i].analysisTypeID);
                            }
                            catch (Exception) {
                                continue;
                            }
                        }
                    }

                    // The checked count must equal the configured number exactly. Example with
                    // muiltType 3: two checked gives CLAE0006, four gives CLAE0007 formatted with
                    // 3, and three runs the ChcekTypeCanIns check and then the insert.
                    if (muiltType == rowct) {
                        if (!anBLL.ChcekTypeCanIns(anTypeID, stopreasonid)) {
                            throw new Exception(Resources.LSResource.CLAE0020);
                        }
                        anBLL.InsertAnTypeByID(analysisID, anTypeID);
                    }
                    else if (muiltType > rowct) {
                        throw new Exception(Resources.LSResource.CLAE0006);
                    }
                    else {
                        throw new Exception(Utility.Tools.ActionTools.format(Resources.LSResource.CLAE0007, muiltType.ToString()));
                    }
                }
                else {
                    throw new Exception(Resources.LSResource.CLAE0008);
                }

                // Mail and the state change happen only once BCheckAnalysisFinished reports that
                // the whole line stop's analysis is done. The text passed in becomes part of the
                // mail subject.
                if (anBLL.BCheckAnalysisFinished(lineStopID)) {
                    if (state == 1) {
                        this.ComInsert("analysis and work around have been completed,");
                    }
                    else {
                        this.ComInsert("analysis has been redo,");
                    }
                }

                //执行其他操作
                this.txtSearch.Text = "";
                // Runs after ComInsert, which still reads gvAnalysis.SelectedValue. initUI clears
                // that selection and the session keys.
                this.initUI(AddCaptionString);
                this.initAnalysis();
            }
        }

        /// <summary>
        /// ComInsert
        /// </summary>
        /// <param name="doRdOrNew">doRdOrNew</param>
        /// <returns>void</returns>
        private void ComInsert(string doRdOrNew) {
            // Moves the line stop's workflow on, mails the next handler and offers an attachment
            // upload. It needs a row selected in gvAnalysis.
            int state = (int)Session["annowState"];
            string lineStopID = null;
            if (Session["anlineStopID"] != null) {
                lineStopID = Session["anlineStopID"].ToString();
            }

            string userID = Session["userID"].ToString();
            BusinessLogic.Action.CommActionBLL commBLL = new BusinessLogic.Action.CommActionBLL();
            BusinessLogic.DetailFill.DetailFillBLL detailFillBLL = new BusinessLogic.DetailFill.DetailFillBLL();
            BusinessLogic.Action.AnalysisBLL anBLL = new BusinessLogic.Action.AnalysisBLL();
            // While the line stop is still in the Analysis step, it moves on only after
            // CheckRoundFinished passes for the selected line stop. In any other step, it is moved
            // on straight away.
            if (commBLL.GetCurrentState(lineStopID) == (int)BusinessLogic.Action.CurrentDealFlag.Analysis) {
                if (commBLL.CheckRoundFinished(this.gvAnalysis.SelectedValue.ToString())) {
                    detailFillBLL.ChangeCurrStateByLineStopID(lineStopID);
                }
            }
            else {
                detailFillBLL.ChangeCurrStateByLineStopID(lineStopID);
            }

            if (commBLL.CanSendEmail(lineStopID, 4, state)) {
                string fromEmail = commBLL.GetFromEmail(userID);
                string toEmail = commBLL.GetEmailAddr(lineStopID, 4);
                // Example: for line stop 42 after a redo, the subject reads "LineStopID:42
                // analysis has been redo,  waiting for you to deal with correction and
                // prevention".
                string subject = "LineStopID:" + lineStopID + "  " + doRdOrNew + "  waiting for you to deal with correction and prevention";
                string url = "~/Action/Prevent.aspx?lineStopID=" + lineStopID;
                // Splits at the last '?'. The "~/Action/Prevent.aspx" part is made app-absolute
                // with VirtualPathUtility. The request's scheme and host go in front, and
                // "?lineStopID=42" is added back on the end, giving a full link that works from a
                // mail client.
                url = Request.Url.Scheme + "://" + Request.Url.Authority + VirtualPathUtility.ToAbsolute(url.Substring(0, url.LastIndexOf('?'))) + url.Substring(url.LastIndexOf('?'));
                string href = " <a href =" + url + ">" + url + "</a>";
                string bodyTemplate = CommAction.InsertEmailBody();
                // The template is filled with the line stop, the next step's name, the subject,
                // the analysis summary built by GetAnalysisMailBody, and the link.
                string mailBody = Utility.Tools.ActionTools.format(bodyTemplate, lineStopID, "correction and prevention", subject, GetAnalysisMailBody(lineStopID), href);
                MailService sendMail = new MailService();
                try {
                    sendMail.SendMail(fromEmail, "LineStopAdmin", toEmail, subject, mailBody);
                }
                catch {
                    lblMessage.Text = Resources.LSResource.CLAE0009;
                    return;
                }
            }

            lblMessage.Text = Resources.LSResource.CLAE0003;
            // Offers an attachment upload for the line stop selected in the grid. The final false
            // is passed through to CommAction.UploadFile.
            CommAction.UploadFile(this.Page, this.gvAnalysis.SelectedValue.ToString(), BusinessLogic.Action.AttachmentPageType.Analysis, "Analysis was Completed,Do you want Upload Attachment?", false);
        }

        /// <summary>
        /// dtsfvAnalysis_Updated
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void dtsfvAnalysis_Updated(object sender, ObjectDataSourceStatusEventArgs e) {
            // Runs after the data source's update. It applies the category changes on success, or
            // on an error whose inner message starts with "N:". Any other error stays unhandled,
            // so the data source raises it.
            int state = (int)Session["annowState"];
            string lineStopID = null;
            if (Session["anlineStopID"] != null) {
                lineStopID = Session["anlineStopID"].ToString();
            }

            List<BusinessLogic.Action.CheckBoxUser> cbuser = null;
            if (Session["anlistType"] != null) {
                cbuser = (List<BusinessLogic.Action.CheckBoxUser>)Session["anlistType"];
            }

            List<int> addTypeID = new List<int>();
            List<int> removeTypeID = new List<int>();
            BusinessLogic.Action.CommActionBLL commBLL = new BusinessLogic.Action.CommActionBLL();
            BusinessLogic.Action.AnalysisBLL anBLL = new BusinessLogic.Action.AnalysisBLL();
            CommAction ac = new CommAction();
            int analysisID = 0;
            Label lblAnalysisID = (Label)this.fvAnalysis.FindControl("lblAnalysisID");
            if (lblAnalysisID != null) {
                int.TryParse(lblAnalysisID.Text, out analysisID);
                if (e.Exception == null) {
                    // GetTypeChange fills the add and remove lists in place by comparing the
                    // session checkbox list with the saved categories, limited by muiltType.
                    ac.GetTypeChange(addTypeID, removeTypeID, cbuser, muiltType);
                    this.ModifyDo(addTypeID, removeTypeID, analysisID, lineStopID);
                }
                else if (e.Exception.InnerException.Message.StartsWith("N:")) {
                    e.ExceptionHandled = true;
                    bool checkNew = ac.GetTypeChange(addTypeID, removeTypeID, cbuser, muiltType);
                    if (checkNew) {
                        this.ModifyDo(addTypeID, removeTypeID, analysisID, lineStopID);
                    }
                    else {
                        throw new Exception(Resources.LSResource.CLAE0010);
                    }
                }
            }

            // Runs whether or not lblAnalysisID was found. It clears the search and selection and
            // returns the caption to the current mode.
            this.txtSearch.Text = "";
            this.initUI(ModCaptionString);
            this.initAnalysis();
        }

        /// <summary>
        /// ModifyDo
        /// </summary>
        /// <param name="addTypeID">addTypeID</param>
        /// <param name="removeTypeID">removeTypeID</param>
        /// <param name="analysisID">analysisID</param>
        /// <param name="lineStopID">lineStopID</param>
        private void ModifyDo(List<int> addTypeID, List<int> removeTypeID, int analysisID, string lineStopID) {
            // Saves category additions and removals for one analysis, then mails the later
            // workflow steps. The result is reported through lblMessage.
            int state = (int)Session["annowState"];
            string userID = Session["userID"].ToString();
            int stopreasonid = 0;
            if (Session["StopReasonID"] != null) {
                stopreasonid = (int)Session["StopReasonID"];
            }
            BusinessLogic.Action.CommActionBLL commBLL = new BusinessLogic.Action.CommActionBLL();
            BusinessLogic.DetailFill.DetailFillBLL detailFillBLL = new BusinessLogic.DetailFill.DetailFillBLL();
            BusinessLogic.Action.AnalysisBLL anBLL = new BusinessLogic.Action.AnalysisBLL();
            string checkText = "";
            // Usage checks run whenever something is added or removed.
            if (removeTypeID.Count > 0 || addTypeID.Count > 0) {
                if (!(anBLL.CheckTypeCanUpdate(removeTypeID, analysisID) && anBLL.ChcekTypeCanIns(addTypeID, stopreasonid))) {
                    throw new Exception(Resources.LSResource.CLAE0019);
                }
            }

            // Runs in order: insert the added categories, delete the removed ones, then raise the
            // hit count of each added one. Any failure in this block is reported as CLAE0008
            // instead of the original exception.
            try {
                if (addTypeID.Count > 0) {
                    anBLL.InsertAnTypeByID(analysisID, addTypeID);
                }
                if (removeTypeID.Count > 0) {
                    anBLL.DeleteAnTypeByID(analysisID, removeTypeID);
                }

                for (int i = 0; i < addTypeID.Count; i++) {
                    anBLL.ModifyAnTypeInfoHit(addTypeID[i]);
                }
            }
            catch {
                throw new Exception(Resources.LSResource.CLAE0008);
            }

            // The 4 and 5 passed to CanSendEmail and GetEmailAddr pick recipient groups inside
            // CommActionBLL. Both mails share the subject "LineStopID:<id>  analysis has been
            // modified".
            if (commBLL.CanSendEmail(lineStopID, 4, state)) {
                MailService sendMail = new MailService();
                string subject = "LineStopID:" + lineStopID + "  analysis has been modified";

                string url = "~/Action/Prevent.aspx?lineStopID=" + lineStopID;
                url = Request.Url.Scheme + "://" + Request.Url.Authority + VirtualPathUtility.ToAbsolute(url.Substring(0, url.LastIndexOf('?'))) + url.Substring(url.LastIndexOf('?'));
                string href = " <a href =" + url + ">" + url + "</a>";
                string bodyTemplate = CommAction.ModifyEmailBody();
                string mailBody = Utility.Tools.ActionTools.format(bodyTemplate, lineStopID, "analysis", subject, this.GetAnalysisMailBody(lineStopID), href);
                string fromEmail = commBLL.GetFromEmail(userID);
                // The first mail goes out only if the analysis is finished. The second, with a
                // link to EffectTrack.aspx, goes out only if prevention is also finished.
                if (commBLL.CheckAnalysisFinished(lineStopID)) {
                    string toEmail = commBLL.GetEmailAddr(lineStopID, 4);
                    try {
                        sendMail.SendMail(fromEmail, "LineStopAdmin", toEmail, subject, mailBody);
                    }
                    catch {
                        // The first send failure is remembered, so the second send is still
                        // attempted; checkText records it for the final message.
                        checkText = checkText + "," + Resources.LSResource.CLAE0011;
                    }

                    if (commBLL.CheckPreventFinished(lineStopID)) {
                        toEmail = commBLL.GetEmailAddr(lineStopID, 5);
                        url = "~/EffectTrack/EffectTrack.aspx?lineStopID=" + lineStopID;
                        url = Request.Url.Scheme + "://" + Request.Url.Authority + VirtualPathUtility.ToAbsolute(url.Substring(0, url.LastIndexOf('?'))) + url.Substring(url.LastIndexOf('?'));
                        href = " <a href =" + url + ">" + url + "</a>";
                        bodyTemplate = CommAction.ModifyEmailBody();
                        mailBody = Utility.Tools.ActionTools.format(bodyTemplate, lineStopID, "analysis", subject, this.GetAnalysisMailBody(lineStopID), href);
                        try {
                            sendMail.SendMail(fromEmail, "LineStopAdmin", toEmail, subject, mailBody);
                        }
                        catch {
                            // When the second send fails, the message names which failures
                            // happened; when only the first fails, the message below names it.
                            if (checkText != "") {
                                lblMessage.Text = Resources.LSResource.CLAE0002 + "," + Resources.LSResource.CLAE0011;
                            }
                            else {
                                lblMessage.Text = Resources.LSResource.CLAE0002 + "," + Resources.LSResource.CLAE0016;
                            }
                            return;
                        }
                    }
                }
            }

            // Example: when only the first send failed, checkText is "," + CLAE0011, so the
            // message reads CLAE0002 followed by ",CLAE0011". With no failures, it is just
            // CLAE0002.
            lblMessage.Text = Resources.LSResource.CLAE0002 + checkText;
        }

        /// <summary>
        /// CreateNewType
        /// </summary>
        /// <param name="pnlcat">pnlcat</param>
        protected void CreateNewType(Panel pnlcat) {
            // Builds the checkbox list for a new analysis and stores it in Session["anlistType"].
            // Page_Load uses that list to rebuild the controls, and the insert handler reads their
            // checked states from it.
            int stopreasonid = 0;
            if (Session["StopReasonID"] != null) {
                stopreasonid = (int)Session["StopReasonID"];
            }

            List<BusinessLogic.Action.CheckBoxUser> cbuser;
            BusinessLogic.Action.AnalysisBLL analysisBLL = new BusinessLogic.Action.AnalysisBLL();
            CommAction ac = new CommAction();
            List<BusinessLogic.Action.TypeInfo> tinfo = new List<BusinessLogic.Action.TypeInfo>();

            // Collects the unused categories for this stop reason first, then the unused general
            // ones (reason -1), into one list. The second argument -1 is passed because no
            // analysis exists yet.
            BusinessLogic.Action.TypeInfo[] ta = analysisBLL.GetAnTypeInfoNotUsed(stopreasonid, -1);
            if (ta != null) {
                for (int ii = 0; ii < ta.Length; ii++) {
                    tinfo.Add(ta[ii]);
                }
            }

            ta = analysisBLL.GetAnTypeInfoNotUsed(-1, -1);
            if (ta != null) {
                for (int ii = 0; ii < ta.Length; ii++) {
                    tinfo.Add(ta[ii]);
                }
            }

            cbuser = ac.CreateStorgeList(tinfo);
            // The panel is emptied before the controls are added, so calling this again (for
            // example from btnReload) replaces the list instead of adding to it.
            pnlcat.Controls.Clear();

            if (cbuser != null) {
                if (cbuser.Count > 0) {
                    // The first entry of the built list starts checked. Example: with five
                    // categories returned, one box is ticked when the form first shows.
                    cbuser[0].checkBox.Checked = true;
                }

                ac.CreateControl(cbuser, pnlcat);
            }

            Session["anlistType"] = cbuser;
        }

        /// <summary>
        /// CreateModType
        /// </summary>
        /// <param name="pnlcat">pnlcat</param>
        /// <param name="analysisID">analysisID</param>
        protected void CreateModType(Panel pnlcat, int analysisID) {
            // Builds the checkbox list for an existing analysis. It gathers the categories that
            // analysis already uses, then unused ones for the stop reason, then unused general
            // ones (-1), each query given the analysis ID.
            int stopreasonid = 0;
            if (Session["StopReasonID"] != null) {
                stopreasonid = (int)Session["StopReasonID"];
            }

            List<BusinessLogic.Action.CheckBoxUser> cbuser;
            BusinessLogic.Action.AnalysisBLL analysisBLL = new BusinessLogic.Action.AnalysisBLL();
            CommAction ac = new CommAction();
            List<BusinessLogic.Action.TypeInfo> tinfo = new List<BusinessLogic.Action.TypeInfo>();

            BusinessLogic.Action.TypeInfo[] ta = analysisBLL.GetAnTypeInfoUsed(analysisID);
            if (ta != null) {
                for (int ii = 0; ii < ta.Length; ii++) {
                    tinfo.Add(ta[ii]);
                }
            }
            ta = analysisBLL.GetAnTypeInfoNotUsed(stopreasonid, analysisID);
            if (ta != null) {
                for (int ii = 0; ii < ta.Length; ii++) {
                    tinfo.Add(ta[ii]);
                }
            }
            ta = analysisBLL.GetAnTypeInfoNotUsed(-1, analysisID);
            if (ta != null) {
                for (int ii = 0; ii < ta.Length; ii++) {
                    tinfo.Add(ta[ii]);
                }
            }
            cbuser = ac.CreateStorgeList(tinfo);
            // Clears and refills the panel and replaces the session list. Checked states the user
            // changed since the last save are not carried over from the previous list.
            pnlcat.Controls.Clear();

            ac.CreateControl(cbuser, pnlcat);

            Session["anlistType"] = cbuser;
        }

        /// <summary>
        /// FillStopReasonMemo
        /// </summary>
        /// <param name="fv">fv</param>
        protected void FillStopReasonMemo(FormView fv) {
            // Shows the memo for the selected line stop and reason in the analysis form. A missing
            // session line stop is passed on as null, and a missing reason as 0.
            string lineStopID = null;
            int stopreasonid = 0;

            if (Session["anlineStopID"] != null) {
                lineStopID = Session["anlineStopID"].ToString();
            }

            if (Session["StopReasonID"] != null) {
                stopreasonid = (int)Session["StopReasonID"];
            }

            BusinessLogic.Action.CommActionBLL analysisBLL = new BusinessLogic.Action.CommActionBLL();
            CommAction ac = new CommAction();
            Label lblStopName = (Label)this.fvAnalysis.FindControl("lblStopName");
            TextBox txtStopMeno = (TextBox)this.fvAnalysis.FindControl("txtStopReasonName");
            if (lblStopName != null && txtStopMeno != null) {
                lblStopName.Text = "Stop Reason (停线原因):";
                txtStopMeno.Text = ac.GetStopReaonMemoByLS(lineStopID, stopreasonid);
            }
        }

        /// <summary>
        /// GetAnalysisMailBody
        /// </summary>
        /// <param name="lineStopID">lineStopID</param>
        /// <returns>string</returns>
        public string GetAnalysisMailBody(string lineStopID) {
            // Builds the analysis summary used in notification mails. The state decides which
            // sections are included.
            int state = (int)Session["annowState"];
            BusinessLogic.Action.CommActionBLL comBLL = new BusinessLogic.Action.CommActionBLL();
            BusinessLogic.Action.AnalysisBLL anBLL = new BusinessLogic.Action.AnalysisBLL();
            BusinessLogic.Action.RoundBLL roundBLL = new BusinessLogic.Action.RoundBLL();
            string mailBody = "";
            CommAction comm = new CommAction();
            BusinessLogic.Action.StopReasonDetail[] stopDetail = comm.GetStopReasonMemo(lineStopID);

            // The sections are joined in a fixed order: stop details, the tracking section (redo
            // only), rounds, then analyses. Example: in state 0, none apply and the method returns
            // an empty string.
            if (state == 1 || state == 3 || state == 2) {
                mailBody = comBLL.GetStopDetailEmailBody(lineStopID, stopDetail);
                if (state == 3) {
                    mailBody += comBLL.GetTrackEmail(lineStopID);
                }

                mailBody += roundBLL.GetRoundEmailBody(lineStopID);
                mailBody += anBLL.GetAnEmail(lineStopID, 1);
            }

            return mailBody;
        }

        protected void imgAdd_Click(object sender, ImageClickEventArgs e) {
            // The state is set before initAnalysis and before initUI rebinds the grid, because
            // both read Session["annowState"]. The grid query then runs with taskType 1.
            Session["annowState"] = 1;
            this.gvAnalysis.SelectedIndex = -1;
            this.initAnalysis();
            this.initUI(AddCaptionString);
        }

        protected void imgEdit_Click(object sender, ImageClickEventArgs e) {
            // Edit mode: the grid is re-queried with taskType 2, and forms open in Edit mode
            // through InitFvAnalysis.
            Session["annowState"] = 2;
            this.gvAnalysis.SelectedIndex = -1;
            this.initAnalysis();
            this.initUI(ModCaptionString);
        }

        protected void imgRedo_Click(object sender, ImageClickEventArgs e) {
            // Redo mode: the grid is re-queried with taskType 3. Forms open in Insert mode,
            // prefilled from the earlier analysis.
            Session["annowState"] = 3;
            this.gvAnalysis.SelectedIndex = -1;
            this.initAnalysis();
            this.initUI(RedoCaptionString);
        }

        protected void gvAnalysis_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.gvAnalysis.SelectedValue != null) {
                // A new line stop makes any earlier reason invalid, so StopReasonID is cleared.
                // Readers treat the null as 0 until a reason is chosen or auto-selected.
                Session["anlineStopID"] = this.gvAnalysis.SelectedValue.ToString();
                Session["StopReasonID"] = null;
            }
        }

        protected void gvStopReason_SelectedIndexChanged(object sender, EventArgs e) {
            string lineStopID = null;
            if (Session["anlineStopID"] != null) {
                lineStopID = Session["anlineStopID"].ToString();
            }

            BusinessLogic.Action.AnalysisBLL anBLL = new BusinessLogic.Action.AnalysisBLL();
            int stopReasonID = 0;
            if (this.gvStopReason.SelectedValue != null) {
                int.TryParse(this.gvStopReason.SelectedValue.ToString(), out stopReasonID);
                Session["StopReasonID"] = stopReasonID;
            }

            // A non-null result means an analysis already exists for this line stop and reason.
            // The form then opens in Edit mode instead of Insert.
            string sri = anBLL.SCheckAnalysisFinished(lineStopID, stopReasonID);
            if (sri != null) {
                this.InitFvAnalysis(true);
            }
            else {
                this.InitFvAnalysis(false);
            }
        }

        /// <summary>
        /// Shows the analysis form and chooses its mode. Setting DefaultMode as well keeps the form
        /// in that mode after an insert, update or cancel.
        /// </summary>
        protected void InitFvAnalysis(bool isComplete) {
            int state = (int)Session["annowState"];
            this.fvAnalysis.Visible = true;
            // In fill or redo mode, an already completed reason is switched to editing. The form's
            // query gets task type "2" and the edit caption.
            if (state == 1 || state == 3) {
                if (isComplete) {
                    this.fvAnalysis.ChangeMode(FormViewMode.Edit);
                    this.fvAnalysis.DefaultMode = FormViewMode.Edit;
                    this.dtsfvAnalysis.SelectParameters["TaskType"].DefaultValue = Convert.ToString(2);
                    this.lblCaption.Text = ModCaptionString;
                }
                else {
                    this.fvAnalysis.ChangeMode(FormViewMode.Insert);
                    this.fvAnalysis.DefaultMode = FormViewMode.Insert;
                    if (state == 1) {
                        this.lblCaption.Text = AddCaptionString;
                    }
                    else {
                        this.lblCaption.Text = RedoCaptionString;
                    }
                }
            }
            else {
                // In edit mode, the current state value is passed to the form's query as its task
                // type.
                this.dtsfvAnalysis.SelectParameters["taskType"].DefaultValue = state.ToString();
                this.fvAnalysis.ChangeMode(FormViewMode.Edit);
                this.fvAnalysis.DefaultMode = FormViewMode.Edit;
            }
        }

        /// <summary>
        /// gvAnalysis_PageIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void gvAnalysis_PageIndexChanged(object sender, EventArgs e) {
            // Changing page drops the selection and hides the form again, so nothing from the
            // previous page stays in use.
            this.gvAnalysis.SelectedIndex = -1;
            this.initAnalysis();
        }

        /// <summary>
        /// gvStopReason_PageIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void gvStopReason_PageIndexChanged(object sender, EventArgs e) {
            this.gvStopReason.SelectedIndex = -1;
            this.initAnalysis();
        }

        protected void btnReload_Click(object sender, EventArgs e) {
            // Rebuilds the category checkboxes from fresh data. It does this only when the panel
            // exists and a list is already in the session, that is, after the form has been shown
            // once.
            int state = (int)Session["annowState"];
            List<BusinessLogic.Action.CheckBoxUser> cbuser = null;
            if (Session["anlistType"] != null) {
                cbuser = (List<BusinessLogic.Action.CheckBoxUser>)Session["anlistType"];
            }

            Panel pnlcat = (Panel)this.fvAnalysis.FindControl("pnlcat");
            int analysisID = 0;
            if (pnlcat != null && cbuser != null) {
                if (state == 1) {
                    this.CreateNewType(pnlcat);
                }
                else if (state == 3) {
                    // In redo mode, the analysis ID comes from the hidden field set in
                    // fvAnalysis_PreRender. Zero or an unparsable value skips the rebuild.
                    HiddenField hfAnalysisID = (HiddenField)this.fvAnalysis.FindControl("hfAnalysisID");
                    if (hfAnalysisID != null) {
                        int.TryParse(hfAnalysisID.Value, out analysisID);
                        if (analysisID > 0) {
                            this.CreateModType(pnlcat, analysisID);
                        }
                    }
                }
                else if (state == 2) {
                    Label lblAnalysisID = (Label)this.fvAnalysis.FindControl("lblAnalysisID");
                    if (lblAnalysisID != null) {
                        int.TryParse(lblAnalysisID.Text, out analysisID);
                    }
                    if (analysisID > 0) {
                        this.CreateModType(pnlcat, analysisID);
                    }
                }
            }
        }

        protected void pnlDoSumbit_PreRender(object sender, EventArgs e) {
            Panel pnlDoSumbit = (Panel)this.fvAnalysis.FindControl("pnlDoSumbit");
            if (pnlDoSumbit != null) {
            }
        }

        protected void dtsgvAnalysis_Selected(object sender, ObjectDataSourceStatusEventArgs e) {
            // Reports CLAE0018 only when the user has typed search text and the query gave no
            // result or zero rows. The return value is expected to be a DataTable.
            if (!string.IsNullOrEmpty(this.txtSearch.Text)) {
                if (e.ReturnValue != null) {
                    if (((System.Data.DataTable)e.ReturnValue).Rows.Count == 0) {
                        this.lblMessage.Text = Resources.LSResource.CLAE0018;
                    }
                }
                else {
                    this.lblMessage.Text = Resources.LSResource.CLAE0018;
                }
            }
        }

        protected void btnAttachment_PreRender(object sender, EventArgs e) {
            Button btn = (Button)sender;
            BusinessLogic.Action.Attachment attach = new BusinessLogic.Action.Attachment();
            // The attachment button is enabled only if attachments exist for the line stop
            // selected in the grid, so a row must be selected when this runs.
            btn.Enabled = attach.CheckHaveAttach(this.gvAnalysis.SelectedValue.ToString());
        }
        protected void btnModAttach_Click(object sender, EventArgs e) {
            string lineStopID = null;
            if (Session["anlineStopID"] != null) {
                lineStopID = Session["anlineStopID"].ToString();
            }
            // Opens the upload prompt for the line stop held in the session, with no prompt text.
            CommAction.UploadFile(this.Page, lineStopID, BusinessLogic.Action.AttachmentPageType.Analysis, "", false);
        }
    }
}
