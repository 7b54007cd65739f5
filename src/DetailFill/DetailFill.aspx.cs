/*
 * Code-behind for a production-report page where a user picks a line-stop report from a grid and
 * then adds details to it, modifies it, closes it or resumes it. An image button sets
 * Session["actionType"] to "add", "modify", "close" or "reserve" and rebinds the grid, whose
 * Selecting handlers filter by that mode. Selecting a row binds fvOrignalData, whose DataBound
 * handler stores the row's line-stop ID in ViewState["linestopid"] and fills the edit fields.
 * btnSubmit_Click then applies the current mode, using TransactionScope for add and modify, and
 * sends notification mail. The team leader's ID is kept in Session["strTeamLeaderid"] between the
 * pick and the submit.
 */
using System;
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

namespace LS.DetailFill
{
    public partial class DetailFill : System.Web.UI.Page
    {
        /// <summary>
        /// Business-logic helpers created once per page instance, so each request gets new ones;
        /// detailOperate does the line-stop reads and writes, uimBLL resolves user display names,
        /// and oumBLL does small control resets.
        /// </summary>
        BusinessLogic.DetailFill.DetailFillBLL detailOperate = new BusinessLogic.DetailFill.DetailFillBLL();
        BusinessLogic.UserManager.UserInfoManagerBLL uimBLL = new BusinessLogic.UserManager.UserInfoManagerBLL();
        BusinessLogic.DetailFill.OftenUsedMethodBLL oumBLL = new BusinessLogic.DetailFill.OftenUsedMethodBLL();
       
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, including postbacks, so the client-side key handler stays on
            // the search box each time the page renders.
            txtSearch.Attributes.Add("onkeypress", "EnterTextBox()");

            // Only the first GET sets the mode to "add"; on postbacks the mode picked by an image
            // button is kept in session.
            if (!this.Page.IsPostBack)
            {                
                Session["actionType"] = "add";
            }
            LS.Action.CommAction.RegisterView(this.Page, "sgvReportTask.SelectedValue", false);
        }

        /// <summary>
        /// Supplies the grid's data source parameters from session. If GroupID does not parse,
        /// TryParse leaves groupID at 0. isClosed is true only in "reserve" mode, so resume lists
        /// closed reports and every other mode lists open ones. currState is always 1.
        /// </summary>
        protected void dtsDetailTaskList_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            e.InputParameters["actionType"] = Session["actionType"].ToString();
            int groupID;
            int.TryParse(Session["GroupID"].ToString(), out groupID);
            e.InputParameters["groupID"] = groupID;
            if (Session["actionType"].ToString() == "reserve")
            {
                e.InputParameters["isClosed"] = true;
            }
            else
            {
                e.InputParameters["isClosed"] = false;
            }
            e.InputParameters["currState"] = 1;
            e.InputParameters["userID"] = Session["UserID"].ToString();
            e.Cancel = false;
        }

        /// <summary>
        /// Add and modify share the same reset sequence: clear inputs and messages, drop the grid
        /// selection, hide the operate panel, set the mode, make fields editable, rebind, and turn
        /// validators on. They differ only in the label, the mode string and the submit caption.
        /// </summary>
        protected void imgSuperAdd_Click(object sender, ImageClickEventArgs e)
        {
            CleanControlValue();
            CleanResult();

            sgvReportTask.SelectedIndex = -1;
            pnlOperate.Visible = false;

            lblOperate.Text = "Superadd Report";
            // Must be set before BindControl, because the grid's Selecting handler reads this
            // value to filter the list.
            Session["actionType"] = "add";
            btnSubmit.Text = "Submit";
            SetControlEabled();
            BindControl();
            EnableValicator();
            myTable.Visible = true;
            lblSMessage.Text = "";
        }

        protected void imgModify_Click(object sender, ImageClickEventArgs e)
        {
            CleanControlValue();
            CleanResult();

            sgvReportTask.SelectedIndex = -1;
            pnlOperate.Visible = false;

            lblOperate.Text = "Modify Report";
            Session["actionType"] = "modify";
            btnSubmit.Text = "Update";
            SetControlEabled();
            BindControl();
            EnableValicator();
            myTable.Visible = true;
            lblSMessage.Text = "";
        }

        /// <summary>
        /// Resume and close share one sequence: fields become read-only, validators are disabled
        /// and myTable is hidden, so submitting only needs a selected row, not valid edit fields.
        /// </summary>
        protected void imgResume_Click(object sender, ImageClickEventArgs e)
        {
            CleanControlValue();
            CleanResult();

            sgvReportTask.SelectedIndex = -1;
            pnlOperate.Visible = false;

            lblOperate.Text = "Resume Report";
            // The stored mode for resume is "reserve"; the Selecting handlers and btnSubmit_Click
            // compare against this exact string.
            Session["actionType"] = "reserve";
            btnSubmit.Text = "Resume";
            SetControlDisabled();
            BindControl();
            DisableValicator();
            myTable.Visible = false;
            lblSMessage.Text = "";
        }

        protected void imgClose_Click(object sender, ImageClickEventArgs e)
        {
            CleanControlValue();
            CleanResult();

            sgvReportTask.SelectedIndex = -1;
            pnlOperate.Visible = false;

            lblOperate.Text = "Close Report";
            Session["actionType"] = "close";
            btnSubmit.Text = "Close";
            SetControlDisabled();
            BindControl();
            DisableValicator();
            myTable.Visible = false;
            lblSMessage.Text = "";
        }

        /// <summary>
        /// Empties the edit inputs before a new action starts, so values from one report do not
        /// carry over to the next.
        /// </summary>
        protected void CleanControlValue()
        {
            txtStopTime.Text = "";
            txtSupplier.Text = "";
            if (lbSupplier.Items.Count > 0)
            {
                lbSupplier.Items.Clear();
            }
            txtDescription.Text = "";
            txtTeamLeader.Text = "";
            txtSearch.Text = "";
        }

        /// <summary>
        /// Turns on the stop time, stop reason, duty department and team leader validators, and
        /// shows the marker labels beside those fields. DisableValicator reverses every setting.
        /// </summary>
        protected void EnableValicator()
        {
            revStopTime.Enabled = true;
            cvStopReason.Enabled = true;
            cvDutyDept.Enabled = true;
            cvStopReason.Enabled = true;
            rfvTeamLeader.Enabled = true;
            lblTagDutyDept.Visible = true;
            lblTagStopReason.Visible = true;
            lblTagStopTime.Visible = true;
            lblTagTeamLeader.Visible = true;
        }

        protected void DisableValicator()
        {
            revStopTime.Enabled = false;
            cvStopReason.Enabled = false;
            cvDutyDept.Enabled = false;
            cvStopReason.Enabled = false;
            rfvTeamLeader.Enabled = false;
            lblTagDutyDept.Visible = false;
            lblTagStopReason.Visible = false;
            lblTagStopTime.Visible = false;
            lblTagTeamLeader.Visible = false;
        }

        /// <summary>
        /// Makes every edit input read-only or disabled. SetControlEabled below restores the same
        /// set of controls.
        /// </summary>
        protected void SetControlDisabled()
        {
            txtStopTime.ReadOnly = true;
            ddlDutyDept.Enabled = false;
            ddlStopReason.Enabled = false;
            txtSupplier.ReadOnly = true;
            txtDescription.ReadOnly = true;
            lbSupplier.Enabled = false;
            btnAdd.Enabled = false;
            btnDelete.Enabled = false;
            ddlDepartment.Enabled = false;
            lbTeamLeader.Enabled = false;
            btnTeamLeader.Enabled = false;
        }

        protected void SetControlEabled()
        {
            txtStopTime.ReadOnly = false;
            ddlDutyDept.Enabled = true;
            ddlStopReason.Enabled = true;
            txtSupplier.ReadOnly = false;
            txtDescription.ReadOnly = false;
            lbSupplier.Enabled = true;
            btnAdd.Enabled = true;
            btnDelete.Enabled = true;
            ddlDepartment.Enabled = true;
            lbTeamLeader.Enabled = true;
            btnTeamLeader.Enabled = true;
        }

        /// <summary>
        /// Rebinds the list and the original-data form so they re-query with the current session
        /// mode. Binding fvOrignalData runs fvOrignalData_DataBound.
        /// </summary>
        protected void BindControl()
        {
            dtsDetailTaskList.DataBind();
            sgvReportTask.DataBind();
            uplDetailTaskList.DataBind();
            fvOrignalData.DataBind();
            uplOrignalData.DataBind();
            uplOperate.DataBind();
        }

        /// <summary>
        /// Non-empty search text moves the grid to the by-ID data source, and empty text moves it
        /// back. The selection is cleared and the form rebound, so no stale report stays open.
        /// </summary>
        protected void imgSearch_Click(object sender, ImageClickEventArgs e)
        {
            if (txtSearch.Text != "")
            {
                sgvReportTask.DataSourceID = "dtsDetailTaskListByID";
            }
            else
            {
                sgvReportTask.DataSourceID = "dtsDetailTaskList";
            }
            sgvReportTask.DataBind();
            sgvReportTask.SelectedIndex = -1;
            dtsOrignalData.DataBind();
            fvOrignalData.DataBind();
            pnlOperate.Visible = false;
        }

        /// <summary>
        /// Gives the search data source the same parameters as dtsDetailTaskList_Selecting, so a
        /// search is filtered by mode, group and user in the same way.
        /// </summary>
        protected void dtsDetailTaskListByID_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            e.InputParameters["actionType"] = Session["actionType"].ToString();
            int groupID;
            int.TryParse(Session["GroupID"].ToString(), out groupID);
            e.InputParameters["groupID"] = groupID;
            if (Session["actionType"].ToString() == "reserve")
            {
                e.InputParameters["isClosed"] = true;
            }
            else
            {
                e.InputParameters["isClosed"] = false;
            }
            e.InputParameters["currState"] = 1;
            e.InputParameters["userID"] = Session["UserID"].ToString();
            e.Cancel = false;

        }

        /// <summary>
        /// Resolves the typed supplier name to an ID before adding it to the list box. An empty ID
        /// shows a message and adds nothing. A lookup exception is replaced by a new exception
        /// carrying a resource message.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            CleanResult();
            string strsupplier = txtSupplier.Text;

            LS.Maintenance.AutoComplete autoComplete = new LS.Maintenance.AutoComplete();

            string strsupplierid;
            try
            {
                //if the supplier name don't get a supplier id,then alert the information.
                strsupplierid = autoComplete.getSupplierIDByName(strsupplier);
                if (string.IsNullOrEmpty(strsupplierid))
                {
                    lblSMessage.Text = Resources.LSResource.CLFE0001;
                    return;
                }
                else
                {
                    lblSMessage.Text = "";
                }
            }
            catch
            {
                throw new Exception(Resources.LSResource.CLFE0002);
            }
            ListItem li = new ListItem();
            li.Text = strsupplier;
            li.Value = strsupplierid;
            //if supplier existed then reject it 
            bool isExisted = false;
            // Duplicate check: each item's stored ID is compared with the ID looked up again from
            // the trimmed text. For example, with items holding IDs "S1" and "S2", a name that
            // resolves to "S2" sets isExisted and the item is not added.
            for (int i = 0; i < lbSupplier.Items.Count; i++)
            {
                if (lbSupplier.Items[i].Value.Trim() == autoComplete.getSupplierIDByName(txtSupplier.Text.Trim()))
                {
                    isExisted = true;
                }
            }
            if (isExisted)
            {
                lblSMessage.Text = Resources.LSResource.CLFW0001;
                return;
            }
            lbSupplier.Items.Add(li);
            // The box is cleared only after a successful add, so a rejected name stays there to be
            // corrected.
            txtSupplier.Text = "";
        }

        /// <summary>
        /// ShowResult and CleanResult control the result label's text and visibility together.
        /// </summary>
        protected void ShowResult(string strresult)
        {
             lblMessage.Text = strresult;
             lblMessage.Visible = true;
        }

        protected void CleanResult()
        {
              lblMessage.Text = "";
              lblMessage.Visible = false;
        }

        /// <summary>
        /// Applies the current mode to the report whose ID fvOrignalData_DataBound saved. With no
        /// saved ID it throws before doing anything. The four mode blocks are separate ifs, but the
        /// session holds one mode, so only one block runs per click.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            if (this.ViewState["linestopid"] == null)
            {
                throw new Exception(Resources.LSResource.CLFW0002);
            }
            // Close is refused once IsCurrStateOver reports true. Otherwise the closed flag and
            // updater are written and mail goes out with the word "closed".
            if (Session["actionType"].ToString() == "close")
            {
                if (!detailOperate.IsCurrStateOver(this.ViewState["linestopid"].ToString()))
                {
                    try
                    {
                        detailOperate.UpdateIsClosed(true, this.ViewState["linestopid"].ToString());
                       
                        detailOperate.UpdateUpdater(this.ViewState["linestopid"].ToString(), Session["UserID"].ToString());
                
                        string strresult = Resources.LSResource.CLFW0003;
                        ShowResult(strresult);
                        sgvReportTask.SelectedIndex = -1;

                        sendCloseOrResumeEmail(this.ViewState["linestopid"].ToString(), Session["UserID"].ToString(), "closed");
                        pnlOperate.Visible = false;
                    }
                    catch
                    {
                        string strresult = Resources.LSResource.CLFW0004;
                        ShowResult(strresult);
                    }
                }
                else
                {
                    string strresult = Resources.LSResource.CLFW0005;
                    ShowResult(strresult);
                }
            }

            // Resume clears the closed flag with no state check and mails the task-list users with
            // the word "resumed".
            if (Session["actionType"].ToString() == "reserve")
            {
                try
                {
                    detailOperate.UpdateIsClosed(false, this.ViewState["linestopid"].ToString());
                    string strresult = Resources.LSResource.CLFW0003;
                    ShowResult(strresult);
                    sgvReportTask.SelectedIndex = -1;
                    sendCloseOrResumeEmail(this.ViewState["linestopid"].ToString(), Session["UserID"].ToString(), "resumed");
                    pnlOperate.Visible = false;
                }
                catch
                {
                    string strresult = Resources.LSResource.CLFW0004;
                    ShowResult(strresult);
                }
            }

            // All database writes for add happen inside one TransactionScope. Any return or
            // exception before ts.Complete() disposes the scope uncompleted, so the stop-time
            // update and the inserts roll back together.
            if (Session["actionType"].ToString() == "add")
            {
                try
                {
                    using (TransactionScope ts = new TransactionScope())
                    {
                        //Check currstate is not over
                        if (detailOperate.GetIsClosedOrCurrStateList(this.ViewState["linestopid"].ToString()).Rows[0]["CurrState"].ToString() == "0")
                        {
                            //check is not closed                    
                            if (!detailOperate.IsClosed(this.ViewState["linestopid"].ToString()))
                            {
                                // Both checks passed (CurrState is "0" and the report is not
                                // closed), so the report's fields are written.
                                string strupdater = txtUpdater.Text;
                                //update table linestop set stoptime deptid updater 
                                detailOperate.UpdateStopTimeDeptIDUpdater(txtStopTime.Text, ddlDutyDept.SelectedValue, strupdater, this.ViewState["linestopid"].ToString());
                                //get stop reason id
                                int stopreasonid = int.Parse(ddlStopReason.SelectedValue);

                                //insert supplier stop reason
                                if (int.Parse(detailOperate.GetStopReasonTypeByStopReasonID(stopreasonid).Rows[0]["StopReasonTypeID"].ToString()) == 1)
                                {
                                    // A stop reason of type 1 needs at least one supplier.
                                    // Returning here skips ts.Complete(), which rolls back the
                                    // stop-time update above, and it also skips the grid rebinding
                                    // at the end of the method.
                                    if (lbSupplier.Items.Count == 0)
                                    {
                                        string strsupplierresult = Resources.LSResource.CLFW0006;
                                        ShowResult(strsupplierresult);
                                        return;
                                    }
                                    for (int i = 0; i < lbSupplier.Items.Count; i++)
                                    {
                                        detailOperate.InsertSupplierStopReason(this.ViewState["linestopid"].ToString(), stopreasonid, lbSupplier.Items[i].Value);
                                    }
                                }
                                //insert memo stop reason
                                detailOperate.InsertMemoStopReason(this.ViewState["linestopid"].ToString(), stopreasonid, txtDescription.Text);
                                //insert tasklist  tasktype=2
                                detailOperate.InsertTaskList(this.ViewState["linestopid"].ToString(), Session["strTeamLeaderid"].ToString(), (int)TaskType.TeamLeader);

                                //change linestop currstate
                                detailOperate.ChangeCurrStateByLineStopID(this.ViewState["linestopid"].ToString());

                                // Mail is sent inside the transaction scope, before Complete, and
                                // mail errors are caught inside sendSuperAddEmail. A mail failure
                                // therefore does not roll back the add.
                                sendSuperAddEmail(this.ViewState["linestopid"].ToString(), txtUpdater.Text, Session["strTeamLeaderid"].ToString());

                                ts.Complete();

                                string strresult = Resources.LSResource.CLFW0003;
                                ShowResult(strresult);
                                sgvReportTask.SelectedIndex = -1;
                                pnlOperate.Visible = false;
                                // Runs only after the transaction commits, and passes the page,
                                // the report ID and a prompt asking whether to upload an
                                // attachment.
                                LS.Action.CommAction.UploadFile(this.Page, this.ViewState["linestopid"].ToString(), AttachmentPageType.DetailFill, "Production Report Superadd was Completed,Do you want Upload Attachment?", false);
                                
                            }
                            else
                            {
                                string strresult = Resources.LSResource.CLFW0007;
                                ShowResult(strresult);
                                sgvReportTask.SelectedIndex = -1;
                            }
                        }
                        else
                        {
                            //now currstate is over "0" show the information.
                            string strresult = Resources.LSResource.CLFW0008;
                            ShowResult(strresult);
                            sgvReportTask.SelectedIndex = -1;
                        }
                    }    
                }
                catch
                {
                   // Unlike modify, which shows a message, a failure in add is thrown again as a
                   // new exception.
                   throw new Exception(Resources.LSResource.CLFW0009);
                }
            }

            // Modify first reads the stored stop reason and its type. Rows[0] needs an existing
            // memo row; if there is none, the exception lands in the catch at the end and only a
            // message is shown.
            if (Session["actionType"].ToString() == "modify")
            {
                try
                {

                    string stroldstopreason = detailOperate.GetStopReasonMemoByLineStopID(this.ViewState["linestopid"].ToString()).Rows[0]["StopReasonID"].ToString();
                    int oldstopreasontype = int.Parse(detailOperate.GetStopReasonMemoByLineStopID(this.ViewState["linestopid"].ToString()).Rows[0]["StopReasonTypeID"].ToString());
                    bool stopreasonismodify = false;
                    bool stopreasontypeismodify = false;
                    //check is modify stop reason
                    if (ddlStopReason.SelectedValue != stroldstopreason)
                    {
                        stopreasonismodify = true;
                    }

                    //check is modify supplier or description
                    if (oldstopreasontype == 1)
                    {
                        stopreasontypeismodify = true;
                    }
                    BusinessLogic.EffectTrack.EffectTrackBLL etBll = new BusinessLogic.EffectTrack.EffectTrackBLL();
                    BusinessLogic.Action.CommActionBLL aBLL = new BusinessLogic.Action.CommActionBLL();
                    using (TransactionScope ts = new TransactionScope())
                    {
                        //check is over 0
                        if (!detailOperate.IsCurrStateOver(this.ViewState["linestopid"].ToString()))
                        {
                            // Changing the stop reason removes effect-track content, moves
                            // CurrState back to the Analysis stage, sets the analysis and prevent
                            // flags to Return, and calls ModifyReasonDo with the old reason ID.
                            if (stopreasonismodify)
                            {
                                etBll.DeleteTrackContent(this.ViewState["linestopid"].ToString());
                                detailOperate.ChangeCurrStateByLineStopID((int)CurrentDealFlag.Analysis, this.ViewState["linestopid"].ToString());
                                aBLL.ModifyAnalysisState(this.ViewState["linestopid"].ToString(), (int)AnalysisFlag.Return);
                                aBLL.ModifyPreventState(this.ViewState["linestopid"].ToString(), (int)PreventFlag.Return);
                                aBLL.ModifyReasonDo(this.ViewState["linestopid"].ToString(), 0, int.Parse(stroldstopreason));
                            }
                           

                            //update table linestop set stoptime deptid updater 
                            detailOperate.UpdateStopTimeDeptIDUpdater(txtStopTime.Text, ddlDutyDept.SelectedValue, txtUpdater.Text, this.ViewState["linestopid"].ToString());
                            //if modify stop reason type 
                            if (stopreasontypeismodify)
                            {
                                //delete rows which reference linestopid
                                detailOperate.DeleteSupplierStopReason(this.ViewState["linestopid"].ToString());

                            }
                            //get stop reason id
                            int stopreasonid = int.Parse(ddlStopReason.SelectedValue);

                            //insert supplier stop reason
                            if (detailOperate.GetStopReasonTypeByStopReasonID(int.Parse(ddlStopReason.SelectedValue)).Rows[0]["StopReasonTypeID"].ToString() == "1")
                            {
                                // Same supplier requirement as in add. Returning here leaves the
                                // scope uncompleted, so the deletions and updates above roll back.
                                if (lbSupplier.Items.Count == 0)
                                {
                                    string strsupplierresult = Resources.LSResource.CLFW0006;
                                    ShowResult(strsupplierresult);
                                    return;
                                }
                                CleanResult();
                                for (int i = 0; i < lbSupplier.Items.Count; i++)
                                {
                                    detailOperate.InsertSupplierStopReason(this.ViewState["linestopid"].ToString(), stopreasonid, lbSupplier.Items[i].Value);
                                }
                            }
                            //insert memo stop reason



                            if (stopreasonismodify)
                            {
                                detailOperate.DeleteMemoStopReason(this.ViewState["linestopid"].ToString());
                                detailOperate.InsertMemoStopReason(this.ViewState["linestopid"].ToString(), stopreasonid, txtDescription.Text);
                            }
                            else
                            {
                                detailOperate.UpdateStopReasonMemo(txtDescription.Text, stopreasonid, this.ViewState["linestopid"].ToString());
                            }
                            // Mails every task-list user before the team-leader task is swapped
                            // below, so the recipients are the assignees as they were before this
                            // edit.
                            sendModifyEmail(this.ViewState["linestopid"].ToString(), txtUpdater.Text);
                            //if new teamleader and old teamlader are not the same then Update Tasklist tasktype=2
                            if (detailOperate.GetTaskListByLIDTaskType(this.ViewState["linestopid"].ToString(), (int)TaskType.TeamLeader).Rows[0]["UserID"].ToString() != Session["strTeamLeaderid"].ToString())
                            {
                                detailOperate.DeleteTaskList(this.ViewState["linestopid"].ToString(), (int)TaskType.TeamLeader);
                                detailOperate.InsertTaskList(this.ViewState["linestopid"].ToString(), Session["strTeamLeaderid"].ToString(), (int)TaskType.TeamLeader);                                
                            }
                            // The team-leader mail is sent on every successful modify, whether or
                            // not the leader changed.
                            sendSuperAddEmail(this.ViewState["linestopid"].ToString(), txtUpdater.Text, Session["strTeamLeaderid"].ToString());
                            ts.Complete();                           

                        string strresult = Resources.LSResource.CLFW0003;
                        ShowResult(strresult);
                        sgvReportTask.SelectedIndex = -1;
                        pnlOperate.Visible = false;
                        LS.Action.CommAction.UploadFile(this.Page, this.ViewState["linestopid"].ToString(), AttachmentPageType.DetailFill, "Production Report Modify was Completed,Do you want Upload Attachment?", false);
                        }
                        else
                        {
                            // The report is already past the state where editing is allowed, so
                            // nothing is written and the scope ends uncompleted.
                            string strresult = Resources.LSResource.CLFW0005;
                            ShowResult(strresult);
                            sgvReportTask.SelectedIndex = -1;
                        }
                    }
                }
                catch
                {
                    string strresult = Resources.LSResource.CLFW0004;
                    ShowResult(strresult);
                }
                
            }
            // Refreshes the list and the original-data panels after any branch finishes without
            // returning early, so processed reports drop out of or update in the grid.
            dtsDetailTaskList.DataBind();
            dtsDetailTaskListByID.DataBind();
            sgvReportTask.DataBind();
            uplDetailTaskList.DataBind();
            uplOrignalData.DataBind();
        }


        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes the highlighted supplier. With no selection, SelectedItem is null and
            // nothing is removed.
            lbSupplier.Items.Remove(lbSupplier.SelectedItem);
        }

        protected void ddlStopReason_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "0" is the "Please Select" placeholder added in ddlStopReason_DataBound, so no
            // reason type is looked up for it.
            if (ddlStopReason.SelectedValue == "0")
            {
                txtSupplier.ReadOnly = true;
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
                lbSupplier.Enabled = false;
            }
            else
            {
                int stopReasonID = int.Parse(ddlStopReason.SelectedValue);
                // Supplier entry is enabled only for reasons whose type ID is 1, the same rule
                // btnSubmit_Click uses to require and insert supplier rows.
                if (int.Parse(detailOperate.GetStopReasonTypeByStopReasonID(stopReasonID).Rows[0]["StopReasonTypeID"].ToString()) == 1)
                {
                    txtSupplier.ReadOnly = false;
                    btnAdd.Enabled = true;
                    btnDelete.Enabled = true;
                    lbSupplier.Enabled = true;
                }
                else
                {
                    txtSupplier.ReadOnly = true;
                    btnAdd.Enabled = false;
                    btnDelete.Enabled = false;
                    lbSupplier.Enabled = false;
                }
            }
            lblSMessage.Text = "";
        }

        /// <summary>
        /// Copies the chosen leader's text into the read-only box and the ID into session, which
        /// add and modify read on submit. If the list has items but none is selected, it throws; if
        /// the list is empty, it does nothing.
        /// </summary>
        protected void btnTeamLeader_Click(object sender, EventArgs e)
        {
            if (lbTeamLeader.Items.Count != 0)
            {
                if (lbTeamLeader.SelectedIndex > -1)
                {
                    txtTeamLeader.Text = lbTeamLeader.SelectedItem.Text.Trim();
                    Session["strTeamLeaderid"] = lbTeamLeader.SelectedItem.Value.Trim();
                }
                else
                {
                    throw new Exception(Resources.LSResource.CLFW0010);
                }

            }
        }

        /// <summary>
        /// The DataBound handlers put a "Please Select" item with value "0" at index 0 after every
        /// bind, so each rebind, as in resetPage, gets a fresh placeholder.
        /// </summary>
        protected void ddlStopReason_DataBound(object sender, EventArgs e)
        {
            ddlStopReason.Items.Insert(0, new ListItem("Please Select", "0"));
        }

        protected void ddlDepartment_DataBound(object sender, EventArgs e)
        {
            ddlDepartment.Items.Insert(0, new ListItem("Please Select", "0"));
        }

        protected void ddlDutyDept_DataBound(object sender, EventArgs e)
        {
            ddlDutyDept.Items.Insert(0, new ListItem("Please Select", "0"));
        }

        /// <summary>
        /// While a grid row is selected, each supplier item's text is treated as an ID and replaced
        /// by the supplier name. When no name is found, the text becomes the ID followed by a
        /// parenthesised resource note. For example, an item "S7" with no name becomes "S7(" + note
        /// + ")".
        /// </summary>
        protected void lbSupplier_DataBound(object sender, EventArgs e)
        {
            LS.Maintenance.AutoComplete autoComplete = new LS.Maintenance.AutoComplete();

            if (lbSupplier.Items.Count > 0)
            {
                for (int i = 0; i < lbSupplier.Items.Count; i++)
                {
                    if (sgvReportTask.SelectedIndex != -1)
                    {
                        if (string.IsNullOrEmpty(autoComplete.getSupplierNameByID(lbSupplier.Items[i].Text)))
                        {
                           lbSupplier.Items[i].Text = lbSupplier.Items[i].Value + "(" + Resources.LSResource.CLFW0011 + ")";
                        }
                        else
                        {
                            lbSupplier.Items[i].Text = autoComplete.getSupplierNameByID(lbSupplier.Items[i].Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs whenever the original-data form binds, and works only when a grid row is selected.
        /// It saves the line-stop ID that btnSubmit_Click needs and loads or resets the edit fields
        /// for the current mode.
        /// </summary>
        protected void fvOrignalData_DataBound(object sender, EventArgs e)
        {
            if (sgvReportTask.SelectedValue != null)
            {
                // Clearing first keeps suppliers from a previously selected report out of the
                // rebound list.
                lbSupplier.Items.Clear();
                lbSupplier.DataBind();
                Label RoundTime = (Label)((FormView)sender).FindControl("RoundTimeLabel");
                txtRoundTime.Text = RoundTime.Text;
                try
                {
                    Label lineStopIDLabel = (Label)((FormView)sender).FindControl("LineStopIDLabel");
                    this.ViewState["linestopid"] = lineStopIDLabel.Text;
                }
                catch
                {
                    // Any failure to find or cast the ID label is turned into an exception
                    // carrying a resource message.
                    throw new Exception(Resources.LSResource.CLFW0002);
                }
                // The current workflow state is read once here. In modify mode it decides whether
                // the team leader can still be changed.
                int currState = int.Parse(detailOperate.GetIsClosedOrCurrStateList(this.ViewState["linestopid"].ToString()).Rows[0]["CurrState"].ToString());
                if (Session["actionType"].ToString() == "modify")
                {
                    txtUpdater.Text = detailOperate.GetReportByLineStopID(this.ViewState["linestopid"].ToString()).Rows[0]["Updater"].ToString();
                    lblFiller.Text = uimBLL.GetUserInShortByUserIDString(txtUpdater.Text);

                    // From state 2 on, the team-leader controls are locked, so modify keeps the
                    // leader already assigned.
                    if (currState >= 2)
                    {
                        lbTeamLeader.Enabled = false;
                        btnTeamLeader.Enabled = false;
                        txtTeamLeader.Enabled = false;
                    }
                    else
                    {
                        lbTeamLeader.Enabled = true;
                        btnTeamLeader.Enabled = true;
                        txtTeamLeader.Enabled = true;
                    }


                    string stopTime = detailOperate.GetReportByLineStopID(this.ViewState["linestopid"].ToString()).Rows[0]["StopTime"].ToString();
                    txtStopTime.Text = stopTime;


                    string deptID = detailOperate.GetReportByLineStopID(this.ViewState["linestopid"].ToString()).Rows[0]["DeptID"].ToString();
                    // SelectedValue is assigned only when a matching item exists, because
                    // assigning a value missing from a DropDownList throws. An unmatched
                    // department leaves the current selection.
                    for (int i = 0; i < ddlDutyDept.Items.Count; i++)
                    {
                        if (ddlDutyDept.Items[i].Value == deptID)
                        {
                            ddlDutyDept.SelectedValue = deptID;
                        }
                    }

                    string stopReasonID = "";
                    DataTable dtstopreason = detailOperate.GetStopReasonMemoByLineStopID(this.ViewState["linestopid"].ToString());
                    if (dtstopreason.Rows.Count > 0)
                    {
                        stopReasonID = dtstopreason.Rows[0]["StopReasonID"].ToString();
                    }
                    // The same guarded match is used for the stop reason. An empty ID, when there
                    // is no memo row, matches nothing unless an item has an empty value.
                    for (int i = 0; i < ddlStopReason.Items.Count; i++)
                    {
                        if (ddlStopReason.Items[i].Value == stopReasonID)
                        {
                            ddlStopReason.SelectedValue = stopReasonID;
                        }
                    }


                    DataTable dtstoptype = detailOperate.GetStopReasonMemoByLineStopID(this.ViewState["linestopid"].ToString());
                    string stopReasonTypeID = "";
                    if (dtstoptype.Rows.Count > 0)
                    {
                        stopReasonTypeID = dtstoptype.Rows[0]["StopReasonTypeID"].ToString();
                    }
                    // The supplier controls follow the stored reason type, and the list box is
                    // given dtsSupplier only for type 1. The source is assigned after the Clear
                    // and DataBind above, so it is used on a later binding of the list.
                    if (stopReasonTypeID == "1")
                    {
                        txtSupplier.ReadOnly = false;
                        btnAdd.Enabled = true;
                        btnDelete.Enabled = true;
                        lbSupplier.Enabled = true;
                        lbSupplier.DataSourceID = "dtsSupplier";
                    }
                    else
                    {
                        txtSupplier.ReadOnly = true;
                        btnAdd.Enabled = false;
                        btnDelete.Enabled = false;
                        lbSupplier.Enabled = false;
                        lbSupplier.DataSourceID = "";
                    }
                    DataTable dtdes = detailOperate.GetStopReasonMemoByLineStopID(this.ViewState["linestopid"].ToString());
                    string strstopdescription = "";
                    if (dtdes.Rows.Count > 0)
                    {
                        strstopdescription = dtdes.Rows[0]["StopReasonMemo"].ToString();
                    }
                    txtDescription.Text = strstopdescription;

                    // Loads the current leader into the box and into session, so an unchanged
                    // modify compares equal in btnSubmit_Click and no task-list swap happens.
                    string teamlederid = detailOperate.GetTeamLeaderID(this.ViewState["linestopid"].ToString());
                    string teamlederinshort = uimBLL.GetUserInShortByUserIDString(teamlederid);
                    txtTeamLeader.Text = teamlederinshort;
                    Session["strTeamLeaderid"] = teamlederid;
                }
                else
                {
                    // In add mode the current user becomes the updater and the fields are reset.
                    // In close and resume modes the updater and filler labels are also blanked.
                    if (Session["actionType"].ToString() == "add")
                    {
                        txtUpdater.Text = Session["UserID"].ToString();
                        lblFiller.Text = uimBLL.GetUserInShortByUserIDString(txtUpdater.Text);
                        lbSupplier.DataSourceID = "";
                        resetPage();
                    }
                    else
                    {
                        lbSupplier.DataSourceID = "";
                        resetPage();
                        txtUpdater.Text = "";
                        lblFiller.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Shows the operate panel as a row is being selected. Every action and submit path hides
        /// it again.
        /// </summary>
        protected void sgvReportTask_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            CleanResult();
            pnlOperate.Visible = true;
        }

        /// <summary>
        /// Builds the recipient string by adding each task-list user's email followed by ";". For
        /// example, two users give "a;b;". With no task rows the string stays empty and no mail is
        /// sent. A user without an email falls back to a fixed address.
        /// </summary>
        protected void sendModifyEmail(String lineStopID, String userID)
        {
            string sbody = "";
            string username = "";
            string useremail = "";
            MailService mailserice = new MailService();
            BusinessLogic.UserManager.UserInfoManagerBLL userinfomgr = new BusinessLogic.UserManager.UserInfoManagerBLL();


            string strrecipients = "";


            DataTable dtTaskList = detailOperate.GetTaskListByLineStopID(lineStopID);
            if (dtTaskList.Rows.Count > 0)
            {
                for (int i = 0; i < dtTaskList.Rows.Count; i++)
                {
                    strrecipients = strrecipients + userinfomgr.GetUserEmailByUserID(dtTaskList.Rows[i]["UserID"].ToString()) + ";";
                }
            }


            useremail = userinfomgr.GetUserEmailByUserID(userID);
            username = userinfomgr.GetUserByID(userID).Rows[0]["UserName"].ToString();

            if (!string.IsNullOrEmpty(useremail))
            {
                useremail = useremail.Trim();
            }
            else
            {
                useremail = "admin@mailhost.example";
            }


            sbody = "Hi,Guys : <br/><br/>";
            sbody = sbody + "LineStopID:" + lineStopID + ",Production report has been modified,please check    <br/>";
            sbody = sbody + "Title: LineStopID:" + lineStopID + "    " + lblTitle.Text.Trim() + "    has been modified<br/>";

            // Mail errors are caught and shown in lblMessage instead of being thrown, so the
            // caller's database work continues.
            try
            {
                if (strrecipients.Length > 0)
                {
                    mailserice.SendMail(useremail, username, strrecipients, "LineStopID:" + lineStopID + "  Production Reprot has been Modify", sbody);
                }
            }
            catch
            {
                lblMessage.Text = Resources.LSResource.CLFE0003;
                lblMessage.Visible = true;
            }

        }

        /// <summary>
        /// Mails only the team leader, with an absolute link to the team-build page. Trim on a
        /// missing leader email throws inside the try, which is caught and shown as a message.
        /// </summary>
        protected void sendSuperAddEmail(String lineStopID, String userID, String teamLeader)
        {
            String sbody = "";
            string username = "";
            string teamLeaderEmail = "";
            string useremail = "";
            MailService mailserice = new MailService();
            BusinessLogic.UserManager.UserInfoManagerBLL userinfomgr = new BusinessLogic.UserManager.UserInfoManagerBLL();

            useremail = userinfomgr.GetUserEmailByUserID(userID);
            username = userinfomgr.GetUserByID(userID).Rows[0]["UserName"].ToString();

            if (!string.IsNullOrEmpty(useremail))
            {
                useremail = useremail.Trim();
            }
            else
            {
                useremail = "admin@mailhost.example";
            }

            sbody = "Hi,Guys : <br/><br/>";
            sbody = sbody + "LineStopID:" + lineStopID + ",Production report has been filled,please create team members   <br/>";
            sbody = sbody + "Title:LineStopID:" + lineStopID + "    " + lblTitle.Text.Trim() + "    has been filled<br/>";
            sbody += "Please click the URL and login the system.<br/>";
            string url = "~/TeamBuild/TeamBuild.aspx?lineStopID=" + lineStopID;
            // Splits the app-relative URL at '?', resolves the path part with
            // VirtualPathUtility.ToAbsolute, and puts the request's scheme and authority before
            // it. For example, with the application at "/LS" and ID 42, the path becomes
            // "/LS/TeamBuild/TeamBuild.aspx" and "?lineStopID=42" is added back unchanged.
            url = HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + System.Web.VirtualPathUtility.ToAbsolute(url.Substring(0, url.LastIndexOf('?'))) + url.Substring(url.LastIndexOf('?'));
            url = " <a href =" + url + ">" + url + "</a>";

            sbody += url;

            try
            {
                teamLeaderEmail = userinfomgr.GetUserEmailByUserID(teamLeader).Trim();
                mailserice.SendMail(useremail, username, teamLeaderEmail, "LineStopID:" + lineStopID + "  Production report has been filled", sbody);
            }
            catch
            {
                lblMessage.Text = Resources.LSResource.CLFE0003;
                lblMessage.Visible = true;
            }

        }

        protected void sendCloseOrResumeEmail(String lineStopID, String userID, String actionType)
        {
            // Maps the report's CurrState to a stage name for the mail body. Values that match
            // none of the listed CurrentDealFlag cases keep the default "Detail Fill".
            int iCurrState = int.Parse(detailOperate.GetIsClosedOrCurrStateList(lineStopID).Rows[0]["CurrState"].ToString());

            String statusName = "Detail Fill";
            switch (iCurrState)
            {
                case (int)CurrentDealFlag.TeamBuild:
                    statusName = "Team Build";
                    break;
                case (int)CurrentDealFlag.Round:
                    statusName = "Round Measure";
                    break;
                case (int)CurrentDealFlag.Analysis:
                    statusName = "Reason Analysis";
                    break;
                case (int)CurrentDealFlag.Prevent:
                    statusName = "Prevent Measure";
                    break;
                case (int)CurrentDealFlag.EffectTrack:
                    statusName = "Effect Track";
                    break;
            }


            string sbody = "";
            string username = "";
            string useremail = "";
            MailService mailserice = new MailService();
            BusinessLogic.UserManager.UserInfoManagerBLL userinfomgr = new BusinessLogic.UserManager.UserInfoManagerBLL();


            // Recipients are every task-list user's email joined with ";" as in sendModifyEmail,
            // and mail goes out only when at least one task row exists.
            string strrecipients = "";


            DataTable dtTaskList = detailOperate.GetTaskListByLineStopID(lineStopID);
            if (dtTaskList.Rows.Count > 0)
            {
                for (int i = 0; i < dtTaskList.Rows.Count; i++)
                {
                    strrecipients = strrecipients + userinfomgr.GetUserEmailByUserID(dtTaskList.Rows[i]["UserID"].ToString()) + ";";
                }
            }



            useremail = userinfomgr.GetUserEmailByUserID(userID);
            username = userinfomgr.GetUserByID(userID).Rows[0]["UserName"].ToString();
            if (!string.IsNullOrEmpty(useremail))
            {
                useremail = useremail.Trim();
            }
            else
            {
                useremail = "admin@mailhost.example";
            }

            sbody = "Hi,Guys : <br/><br/>";
            sbody = sbody + "LineStopID :" + lineStopID + ",Production report has been " + actionType + "<br/>";
            sbody = sbody + "Title:LineStopID: " + lineStopID + "    " + lblTitle.Text.Trim() + "    has been    " + actionType + "<br/>";
            sbody = sbody + "Status:" + statusName + "<br />";

            try
            {
                if (strrecipients.Length > 0)
                {
                    mailserice.SendMail(useremail, username, strrecipients, "LineStopID:" + lineStopID + "Product report has been" + actionType, sbody);
                }
            }
            catch
            {
                lblMessage.Text = Resources.LSResource.CLFE0003;
                lblMessage.Visible = true;
            }
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            resetPage();
        }

        /// <summary>
        /// Clears the text inputs and rebinds the lists. Each rebind runs the list's DataBound
        /// handler, so the dropdowns come back with the placeholder at index 0.
        /// </summary>
        protected void resetPage()
        {
            oumBLL.SetTextBoxValueEmpty(txtStopTime);
            ddlDutyDept.DataBind();
            ddlStopReason.DataBind();
            lbSupplier.Items.Clear();
            oumBLL.SetTextBoxValueEmpty(txtDescription);
            oumBLL.SetTextBoxValueEmpty(txtTeamLeader);
            ddlDepartment.DataBind();
            lbTeamLeader.DataBind();
            oumBLL.SetTextBoxValueEmpty(txtSupplier);
        }

        /// <summary>
        /// Paging hands the grid to oumBLL right after the page index changes.
        /// </summary>
        protected void sgvReportTask_PageIndexChanged(object sender, EventArgs e)
        {
            oumBLL.SetSmartGridViewNotSelected(sgvReportTask);
        }

        protected void txtSupplier_TextChanged(object sender, EventArgs e)
        {
            oumBLL.CleanLabelValue(lblSMessage);
        }

        /// <summary>
        /// The attachment button's state is set by oumBLL from the grid just before the button
        /// renders.
        /// </summary>
        protected void btnViewAttachment_PreRender(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            oumBLL.SetViewAttachmentButton(btn, sgvReportTask);
        }
    }
}
