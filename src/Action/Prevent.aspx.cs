/*
 * Runs a three-step web form where the signed-in user picks a line-stop task, then a stop reason
 * and its analysis, and then fills in, edits or redoes the correction and prevention measure with
 * its category checkboxes. The handlers share their state through Session keys prefixed "pre"
 * (mode, line stop, stop reason, analysis and the generated checkbox list) plus "UserID".
 * Page_Load restores that state and re-adds the dynamic checkboxes. Grid selections write the
 * keys, and the Selecting handlers cancel each query until its keys are set. The PreRender
 * handlers fill the form views and choose Insert or Edit, and the Inserted and Updated handlers
 * save categories, finish dates and mail before initUI clears everything for the next task.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using BusinessLogic.Action;
using CleverSoft.Web.Util;

namespace LS.Action
{
    public partial class Prevent : Page
    {
        /// <summary>
        /// Captions written to lblCaption: this one for mode 1 (add), the next for mode 2 or for an
        /// existing measure, and the third for mode 3 (redo) or any other mode value.
        /// </summary>
        private const string AddCaptionString = "Fill Correction and Prevention";
        private const string ModCaptionString = "Edit Correction and Prevention";
        private const string RedoCaptionString = "Redo Correction and Prevention";
        /// <summary>
        /// Read once, when the type is first used, from the "Muilt" app setting. A missing setting
        /// gives 0 through Convert.ToInt32, and a non-numeric one fails type initialization.
        /// dtsPrevent_Inserted requires exactly this many checked categories, and GetTypeChange
        /// receives it on update.
        /// </summary>
        private static int muiltType = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["Muilt"]);
        
        /// <summary>
        /// Runs on every request. It restores the mode and the checkbox list from Session, resets
        /// the selection on the first GET and applies query-string parameters, then re-adds the
        /// checkboxes and resets the caption and visibility through initPrevent.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The label keeps its text across postbacks, so it is cleared first and each message
            // shows for one response only.
            lblMessage.Text = "";
            //状态标记
            int nowState = 1;
            // The mode is 1 = add, 2 = edit or 3 = redo, as set by the image buttons. Without a
            // stored value it defaults to 1.
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }
            //获得session   
            string userID = null;
            // The list built by CreateNewType or CreateModType on an earlier request, kept so its
            // checkboxes can be put back into the panel on this postback.
            List<CheckBoxUser> listType = null;
            if (Session["prelistType"] != null)
            {
                //防止再次更新页面 Session的状态信息丢失
                listType = (List<CheckBoxUser>)Session["prelistType"];
            }
            //搜索框 回车键 出发搜索
            txtSearch.Attributes.Add("onkeypress", "EnterTextBox()");
            if (Session["UserID"] != null)
            {
                userID = Session["UserID"].ToString();
            }
            //第一次进来时
            if (!Page.IsPostBack)
            {
                // A fresh visit starts with no line stop, stop reason, analysis or category list,
                // so a selection left over from an earlier visit does not carry over.
                Session["prestopReasonID"] = 0;
                Session["preanalysisID"] = 0;
                Session["prelineStop"] = null;
                Session["prelistType"] = null;
                // A link can name a line stop. GetTaskState returns the mode this user may act in,
                // and the assignment inside the condition stores it even when it is 0. For a
                // nonzero result the ID goes into the search box. A result of 0 shows an error,
                // and the stored mode 0 then makes dtsgvPrevent_Selecting cancel the task list.
                if (Request.QueryString["lineStopID"] != null)
                {
                    //得到前台传入的参数
                    PreventBLL preventBLL = new PreventBLL();
                    string lineStopID = Request.QueryString["lineStopID"];
                    //去数据库里面验证这个用户可执行的状态
                    if ((nowState = preventBLL.GetTaskState(lineStopID, userID)) != 0)
                    {
                        txtSearch.Text = lineStopID;

                    }
                    else
                    {
                        //组织页面提示信息
                        lblMessage.Text = Resources.LSResource.CLAE0001;
                    }
                }
                // An explicit state parameter overrides the mode that GetTaskState returned. A
                // non-numeric value makes TryParse set nowState to 0, which also cancels the task
                // list.
                if (Request.QueryString["state"] != null)
                {
                    int.TryParse(Request.QueryString["state"], out nowState);
                }
                CommAction.RegisterView(this.Page, "gvPrevent.SelectedValue", false);
                // The reminder mail's link opens the finish sign-off of its stop.
                if (Request.QueryString["openFinished"] == "1")
                {
                    CommAction.OpenFinished(this.Page, Request.QueryString["lineStopID"], true);
                }
            } // 结束第一次

            //重建多选框的按钮信息
            CommAction comm = new CommAction();
            // The category panel lives inside the fvPrevent template, so it is absent when the
            // form has no such template rendered.
            Panel pnlType = (Panel)fvPrevent.FindControl("pnlType");
            if (pnlType != null && listType != null)
            {
                // The stored checkboxes are added only while the panel holds exactly one child, so
                // a panel that already carries more controls is not filled twice.
                if (pnlType.Controls.Count == 1)
                {
                    comm.CreateControl(listType, pnlType);
                }
            }

            // Written back because the query-string branch above may have changed the mode.
            Session["prenowState"] = nowState;
            //初始化Prevent部分
            initPrevent();
        } //end page_load

        /// <summary>
        /// 填写人员以及其姓名显示
        /// </summary>
        protected void fvStopReason_PreRender(object sender, EventArgs e)
        {
            // The mode, user and selected line stop are re-read from Session, because PreRender
            // runs after the click handlers that may have changed them.
            int nowState = 1;
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }

            string userID = null;
            if (Session["UserID"] != null)
            {
                userID = Session["UserID"].ToString();
            }

            string lineStopID = null;
            if (Session["prelineStop"] != null)
            {
                lineStopID = Session["prelineStop"].ToString();
            }

            // The stop-reason details are filled in only while fvAnalysis is in ReadOnly mode.
            if (fvAnalysis.CurrentMode == FormViewMode.ReadOnly)
            {
                Label lblVerifyContent = (Label)fvStopReason.FindControl("lblVerifyContent");
                TextBox txtDetail = (TextBox)fvStopReason.FindControl("txtDetail");
                CommAction comm = new CommAction();
                if (lblVerifyContent != null && txtDetail != null)
                {
                    // In redo mode the text of the verification that did not pass is loaded for
                    // the selected stop and shown. In other modes both controls are hidden. In
                    // mode 3 with no line stop selected, their visibility is left as it was.
                    if (nowState == 3)
                    {
                        CommActionBLL commBLL = new CommActionBLL();
                        if (lineStopID != null)
                        {
                            lblVerifyContent.Visible = true;
                            txtDetail.Text = commBLL.GetUnPassContent(lineStopID);
                            txtDetail.Visible = true;
                        }
                    }
                    else
                    {
                        lblVerifyContent.Visible = false;
                        txtDetail.Visible = false;
                    }
                }
                // The updater shown is always the current user. SetUserName then fills the name
                // label from the ID label.
                Label lblUpdaterID = (Label)fvStopReason.FindControl("lblUpdaterID");
                if (lblUpdaterID != null)
                {
                    lblUpdaterID.Text = userID;
                    comm.SetUserName(fvStopReason, "lblUpdaterID", "lblUpdaterName");
                }

                BusinessLogic.Action.RoundBLL mroundBLL = new BusinessLogic.Action.RoundBLL();
                TextBox txtRound = (TextBox)fvStopReason.FindControl("txtRound");
                if (txtRound != null)
                {
                    // The round content of the selected stop is loaded even when no stop is
                    // selected, in which case lineStopID is null.
                    RoundBLL.roundInfo roundContent = mroundBLL.GetContent(lineStopID);
                    txtRound.Text = roundContent.roundContent;
                }
            }
        } //end fvStopReason_PreRender

        /// <summary>
        /// 写入工作分析的停线原因信息，类型信息
        /// </summary>
        protected void fvAnalysis_PreRender(object sender, EventArgs e)
        {
            string lineStopID = null;
            if (Session["prelineStop"] != null)
            {
                lineStopID = Session["prelineStop"].ToString();
            }

            int stopReasonID = 0;
            if (Session["prestopReasonID"] != null)
            {
                stopReasonID = (int)Session["prestopReasonID"];
            }

            int analysisID = 0;
            if (Session["preanalysisID"] != null)
            {
                analysisID = (int)Session["preanalysisID"];
            }

            // The analysis view is filled only while it is read-only. This is also where the
            // prevent form gets its Insert or Edit mode.
            if (fvAnalysis.CurrentMode == FormViewMode.ReadOnly)
            {
                CommActionBLL commActionBLL = new CommActionBLL();
                CommAction commAction = new CommAction();
                AnalysisBLL analysisBLL = new AnalysisBLL();
                PreventBLL preBLL = new PreventBLL();
                TextBox txtStopReasonName = (TextBox)fvAnalysis.FindControl("txtStopReasonName");
                if (txtStopReasonName != null)
                {
                    // Shows the memo of the chosen reason for this line stop. The reason ID is 0
                    // when none is chosen.
                    txtStopReasonName.Text = commAction.GetStopReaonMemoByLS(lineStopID, stopReasonID);
                }
                //标签内容 替换
                Label stopName = (Label)fvAnalysis.FindControl("lblStopName");
                if (stopName != null)
                {
                    stopName.Text = "Stop Reason (停线原因):";
                }
                // The analysis ID bound into the form replaces the Session value. A label that
                // does not parse gives 0, which skips setting up the prevent form.
                Label lbl = (Label)fvAnalysis.FindControl("AnalysisIDLabel");
                TextBox txtType = (TextBox)fvAnalysis.FindControl("txtType");
                if (lbl != null)
                {
                    int.TryParse(lbl.Text, out analysisID);
                    #region 预防纠正详细
                    if (analysisID != 0)
                    {
                        // The data source parameter is set before initFvPrevent rebinds, so the
                        // select in dtsPrevent_Selecting sees this analysis.
                        dtsPrevent.SelectParameters["analysisID"].DefaultValue = analysisID.ToString();
                        // A null result means no measure exists yet, so the form opens in Insert
                        // mode. Any ID opens Edit mode on the existing measure.
                        string perID = preBLL.SCheckPreventFinished(analysisID);//得到预防措施的ID
                        if (perID == null)
                        {
                            initFvPrevent(false);
                        }
                        else
                        {
                            initFvPrevent(true);
                        }
                    }
                    #endregion
                }
                #region 促发类型写入
                // The categories used by the analysis are listed one per line, each followed by a
                // newline. For example, the types X and Y give "X\nY\n". The box is emptied first
                // so that repeated PreRenders do not append twice.
                BusinessLogic.Action.TypeInfo[] typeInfo = analysisBLL.GetAnTypeInfoUsed(analysisID);
                if (typeInfo != null && txtType != null)
                {
                    txtType.Text = "";//置空文本框

                    for (int i = 0; i < typeInfo.Length; i++)
                    {
                        txtType.Text += typeInfo[i].typeName + "\n";
                    }

                }
                #endregion

                commAction.SetUserName(fvAnalysis, "lblUpdaterID", "lblUpdaterName");
                // Stored for dtsPrevent_Selecting, fvPrevent_PreRender, dtsPrevent_Inserted and
                // ModifyDo, which all read the analysis from Session.
                Session["preanalysisID"] = analysisID;
                // Rebinding makes the prevent form run its select again with the analysis ID set
                // above.
                fvPrevent.DataBind();
            }
        } //end  fvAnalysis_PreRender

        /// <summary>
        /// 根据记录是否完成来重构Prevent部分
        /// </summary>
        protected void initFvPrevent(bool isComplete)
        {
            // Sets the prevent form's mode from the current mode and from isComplete, which says
            // whether a measure already exists for the analysis.
            int nowState = 1;
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }

            // initPrevent hid the form earlier in the request, and this call shows it again.
            fvPrevent.Visible = true;
            // Adding (1) and redoing (3) depend on whether a measure exists. Editing (2) always
            // opens Edit mode.
            if (nowState == 1 || nowState == 3)
            {
                if (isComplete)//有预防措施
                {
                    // DefaultMode is set as well as ChangeMode, so the form returns to this mode
                    // after a cancel or a completed command.
                    fvPrevent.DefaultMode = FormViewMode.Edit;
                    fvPrevent.ChangeMode(FormViewMode.Edit);
                    lblCaption.Text = ModCaptionString;
                }
                else//没有预防措施
                {
                    fvPrevent.ChangeMode(FormViewMode.Insert);
                    fvPrevent.DefaultMode = FormViewMode.Insert;
                    // Redo without an existing measure keeps the redo caption that initPrevent
                    // set.
                    if (nowState == 1)
                    {
                        lblCaption.Text = AddCaptionString;
                    }
                }
            }
            else
            {
                fvPrevent.DefaultMode = FormViewMode.Edit;
                fvPrevent.ChangeMode(FormViewMode.Edit);
                lblCaption.Text = ModCaptionString;
            }
            fvPrevent.DataBind();
        }
        /// <summary>
        /// 根据相应的状态进行页面初始化
        /// </summary>
        protected void initPrevent()
        {
            int nowState = 1;
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }
            // The form is hidden on every load. It is shown again only when initFvPrevent runs
            // later in the same request, after a stop reason and analysis are known.
            fvPrevent.Visible = false;
            // Mode 1 gets the add caption and mode 2 the edit caption. Any other value, including
            // 0 from a rejected link, gets the redo caption.
            if (nowState == 1)
            {
                lblCaption.Text = AddCaptionString;
            }
            else
                if (nowState == 2)
                {
                    lblCaption.Text = ModCaptionString;
                }
                else
                {
                    lblCaption.Text = RedoCaptionString;
                }
        } //end initPrevent

        #region 选择索引更改
        /// <summary>
        /// 选择索引改变操作
        /// </summary>
        protected void gvPrevent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (gvPrevent.SelectedValue != null)
            {
                // Choosing another line stop sets the stop reason to null. Readers treat null as
                // 0, so a reason from the previous stop is not reused.
                Session["prelineStop"] = gvPrevent.SelectedValue.ToString();
                Session["prestopReasonID"] = null;
            }
        }
        /// <summary>
        /// 停线原因改变事件
        /// </summary>
        protected void gvStopReason_SelectedIndexChanged(object sender, EventArgs e)
        {
            int stopReasonID = 0;
            if (gvStopReason.SelectedValue != null)
            {
                // A selected value that does not parse stores 0, which counts as no reason
                // everywhere else.
                int.TryParse(gvStopReason.SelectedValue.ToString(), out stopReasonID);
            }
            Session["prestopReasonID"] = stopReasonID;
        }
        #endregion

        #region dts  处理逻辑
        /// <summary>
        /// 预防纠正部分查询前置判断
        /// </summary>
        protected void dtsPrevent_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            int stopReasonID = 0;
            if (Session["prestopReasonID"] != null)
            {
                stopReasonID = (int)Session["prestopReasonID"];
            }
            int analysisID = 0;
            if (Session["preanalysisID"] != null)
            {
                analysisID = (int)Session["preanalysisID"];
            }

            // The measure is queried only when the analysis parameter is set, the analysis and
            // reason IDs are both nonzero, and the form is in Edit mode. An Insert form needs no
            // existing record, so its select is cancelled.
            if (e.InputParameters["analysisID"] != null && analysisID != 0 && stopReasonID != 0 && fvPrevent.CurrentMode == FormViewMode.Edit)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 停线原因查询前置判断
        /// </summary>
        protected void dtsStopReason_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            string lineStopID = null;
            if (Session["prelineStop"] != null)
            {
                lineStopID = Session["prelineStop"].ToString();
            }
            // The reason list stays empty until a line stop is chosen.
            if (lineStopID == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 工作分析查询前置判断
        /// </summary>
        protected void dtsAnalysis_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            string lineStopID = null;
            if (Session["prelineStop"] != null)
            {
                lineStopID = Session["prelineStop"].ToString();
            }
            int stopReasonID = 0;
            if (Session["prestopReasonID"] != null)
            {
                stopReasonID = (int)Session["prestopReasonID"];
            }
            // The query is cancelled only when both IDs are missing. A line stop without a chosen
            // reason still lets the analysis query run.
            if (lineStopID == null && stopReasonID == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 预防纠正任务列表的是否执行
        /// </summary>
        protected void dtsgvPrevent_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            int nowState = 1;
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }
            string userID = null;
            if (Session["UserID"] != null)
            {
                userID = Session["UserID"].ToString();
            }
            // The mode is passed as the task type, so the grid lists tasks for add, edit or redo.
            // The parameter is set even when the query is then cancelled.
            e.InputParameters["taskType"] = nowState;
            // The query needs a non-empty user ID and a nonzero mode. For example, a link that
            // GetTaskState rejected leaves mode 0, and the list stays empty.
            if (userID != null && nowState != 0 && userID != "")
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 预防纠正部分控制处理
        protected void fvPrevent_PreRender(object sender, EventArgs e)
        {
            int nowState = 1;
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }
            string userID = null;
            if (Session["UserID"] != null)
            {
                userID = Session["UserID"].ToString();
            }

            string lineStopID = null;
            if (Session["prelineStop"] != null)
            {
                lineStopID = Session["prelineStop"].ToString();
            }
            int stopReasonID = 0;
            if (Session["prestopReasonID"] != null)
            {
                stopReasonID = (int)Session["prestopReasonID"];
            }
            int analysisID = 0;
            if (Session["preanalysisID"] != null)
            {
                analysisID = (int)Session["preanalysisID"];
            }

            // Fills the prevent form after the mode is known. An Insert form gets the next version
            // number, the analysis ID, the user and the categories. An Edit form gets the
            // measure's categories and its expected-date controls.
            PreventBLL preBLL = new PreventBLL();
            CommAction commAction = new CommAction();
            HiddenField hfAnalysisID = (HiddenField)fvPrevent.FindControl("hfAnalysisID");
            Label lblUserID = (Label)fvPrevent.FindControl("lblUserID");
            Panel pnlType = (Panel)fvPrevent.FindControl("pnlType");
            Panel pnlDoSubmit = (Panel)fvPrevent.FindControl("pnlDoSumbit");
            #region 新建页面控制
            if (fvPrevent.CurrentMode == FormViewMode.Insert)
            {
                //最高节点
                HiddenField hfMaxVer = (HiddenField)fvPrevent.FindControl("hfMaxVer");
                // The new measure's version is one above the highest stored for this stop and
                // reason. For example, a maximum of 2 gives version 3.
                int maxVerion = preBLL.GetMaxVerByLS(lineStopID, stopReasonID) + 1;
                if (hfMaxVer != null)
                {
                    hfMaxVer.Value = maxVerion.ToString();
                }
                if (hfAnalysisID != null)
                {
                    // The analysis ID goes into a hidden field, so the posted insert carries the
                    // analysis it belongs to.
                    hfAnalysisID.Value = analysisID.ToString();
                }
                #region 重构类型panel
                // Adding starts from a fresh category list. Every other mode that reaches Insert
                // preloads the previous measure through GetRedoInfo.
                if (nowState == 1)
                {
                    CreateNewType(pnlType);
                    if (lblUserID != null)
                    {
                        lblUserID.Text = userID;
                    }
                }
                #endregion

                else
                {
                    PreventBLL.preventInfo prei = preBLL.GetRedoInfo(lineStopID, stopReasonID);
                    TextBox txt = (TextBox)fvPrevent.FindControl("PreventContentTextBox");
                    HiddenField hf = (HiddenField)fvPrevent.FindControl("hfPreventID");
                    // The content and the updater are copied only when the earlier measure has
                    // them. Otherwise the template values stay.
                    if (txt != null && prei.preventContent != null)
                    {
                        txt.Text = prei.preventContent;
                    }
                    if (lblUserID != null && prei.updater != null)
                    {
                        lblUserID.Text = prei.updater;
                    }
                    // With an earlier measure, its ID goes into hfPreventID, which
                    // btnReload_Click1 reads in mode 3, and its categories are prechecked. Without
                    // one, the list starts fresh.
                    if (prei.preventID != 0)
                    {
                        if (hf != null)
                        {
                            hf.Value = prei.preventID.ToString();
                        }
                        CreateModType(pnlType, prei.preventID);
                    }
                    else
                    {
                        CreateNewType(pnlType);
                    }
                }
                // SetUserName runs while lblUserID still holds the value set above, before the
                // next lines replace it with the current user.
                commAction.SetUserName(fvPrevent, "lblUserID", "lblUserName");
                if (lblUserID != null)
                {
                    lblUserID.Text = userID;
                }
                TextBox txtFinished = (TextBox)fvPrevent.FindControl("TextBox2");
                if (txtFinished != null)
                {
                    // Today's date is written in yyyy-MM-dd form as the default completion date of
                    // a new measure.
                    txtFinished.Text = string.Format("{0:yyyy-MM-dd}", DateTime.Now);//当前日期作为新建完成日期
                }
            }
            #endregion
            #region 编辑页面控制
            else if (fvPrevent.CurrentMode == FormViewMode.Edit)
            {

                int preventID = 0;
                Label lblPreventID = (Label)fvPrevent.FindControl("lblPreventID");
                if (lblPreventID != null)
                {
                    int.TryParse(lblPreventID.Text, out preventID);
                }
                // An ID of 0 (a missing or non-numeric label) skips rebuilding the categories, and
                // the panel keeps whatever Page_Load put back.
                if (preventID != 0)//为了置顶触动产生的编辑状态，显示该纠正和预防措施的信息。  
                {
                    CreateModType(pnlType, preventID);
                }
                commAction.SetUserName(fvPrevent, "lblUserID", "lblUserName");
                #region 预期日期
                Label lblED = (Label)fvPrevent.FindControl("lblED");
                Button btnED = (Button)fvPrevent.FindControl("btnED");
                TextBox txtED = (TextBox)fvPrevent.FindControl("txtED");
                if (lblED != null && btnED != null && txtED != null)
                {
                    BusinessLogic.Action.FinishedBLL myFinishedBLL = new BusinessLogic.Action.FinishedBLL();
                    // Looks up the finish tasks already registered for this measure and the
                    // current user.
                    DataAccess.Action.FinishedDAL.FinishedDateTaskDataTable finishedTaskList = myFinishedBLL.GetFinishedTask(preventID, null, Session["userID"].ToString(), null);
                    // Once an expected date exists it is shown read-only. Otherwise the input and
                    // its button stay available so btnNewPreDate_Click can register one. Only the
                    // first row's date is shown.
                    if (finishedTaskList.Count > 0)
                    {
                        lblED.Text = string.Format("{0:yyyy-MM-dd}", finishedTaskList[0].PreFinishedDate);
                        lblED.Visible = true;
                        btnED.Visible = false;
                        txtED.Visible = false;
                    }
                    else
                    {
                        lblED.Visible = false;
                        btnED.Visible = true;
                        txtED.Visible = true;
                    }
                }
                #endregion  
            }
            #endregion
        } // fvPrevent_PreRender end

        #region 状态或者编辑模式对类型区域的影响
        /// <summary>
        /// 新建编辑模式生成类型钮的影响
        /// </summary>
        public void CreateNewType(Panel pnlCat)
        {
            // Builds the category checkboxes for a new measure and stores them in Session.
            int stopReasonID = 0;
            if (Session["prestopReasonID"] != null)
            {
                stopReasonID = (int)Session["prestopReasonID"];
            }

            //session list
            List<CheckBoxUser> listType = null;
            if (Session["prelistType"] != null)
            {
                listType = (List<CheckBoxUser>)Session["prelistType"];
            }
            PreventBLL preventBLL = new PreventBLL();
            CommAction comm = new CommAction();
            List<TypeInfo> listU = new List<TypeInfo>();
            //对比停线原因检出的Cateogry
            TypeInfo[] typeInfo = preventBLL.GetPreTypeInfoNotUsed(stopReasonID, -1);
            if (typeInfo != null)
            {
                for (int i = 0; i < typeInfo.Length; i++)
                    listU.Add(typeInfo[i]);
            }
            //用来搜索其他没有检出的Category
            typeInfo = preventBLL.GetPreTypeInfoNotUsed(-1, -1);
            if (typeInfo != null)
            {
                for (int i = 0; i < typeInfo.Length; i++)
                    listU.Add(typeInfo[i]);
            }

            // CreateStorgeList turns the combined type list into the checkbox entries that the
            // panel and Session share.
            listType = comm.CreateStorgeList(listU);
            // The panel is cleared first, so the new boxes replace the old ones instead of being
            // added beside them.
            pnlCat.Controls.Clear();
            if (listType != null)
            {
                // The first box is prechecked, so a new measure starts with one category chosen.
                if (listType.Count > 0)
                    listType[0].checkBox.Checked = true;
                comm.CreateControl(listType, pnlCat);
            }

            // Stored so Page_Load can put the same boxes back and dtsPrevent_Inserted can read
            // which ones are checked.
            Session["prelistType"] = listType;
        }

        /// <summary>
        /// 修改编辑模式生成类型钮的影响
        /// </summary>
        public void CreateModType(Panel pnlCat, int preventID)
        {
            // Builds the checkboxes for an existing measure: its used types first, then the
            // reason's unused types, then the remaining types, each query passing the measure's
            // ID.
            int stopReasonID = 0;
            if (Session["prestopReasonID"] != null)
            {
                stopReasonID = (int)Session["prestopReasonID"];
            }

            List<CheckBoxUser> listType = null;
            PreventBLL preventBLL = new PreventBLL();
            CommAction comm = new CommAction();
            List<TypeInfo> listU = new List<TypeInfo>();

            //增加停线原因下该预防已经检出的Category
            TypeInfo[] typeInfo = preventBLL.GetPreTypeInfoUsed(preventID);
            if (typeInfo != null)
            {
                for (int i = 0; i < typeInfo.Length; i++)
                    listU.Add(typeInfo[i]);
            }
            //增加停线原因下没有检出的Category
            typeInfo = preventBLL.GetPreTypeInfoNotUsed(stopReasonID, preventID);
            if (typeInfo != null)
            {
                for (int i = 0; i < typeInfo.Length; i++)
                    listU.Add(typeInfo[i]);
            }
            //增加全部其他Category
            typeInfo = preventBLL.GetPreTypeInfoNotUsed(-1, preventID);
            if (typeInfo != null)
            {
                for (int i = 0; i < typeInfo.Length; i++)
                    listU.Add(typeInfo[i]);
            }
            listType = comm.CreateStorgeList(listU);
            pnlCat.Controls.Clear();
            comm.CreateControl(listType, pnlCat);

            // This replaces the list in Session, so later updates compare against these boxes.
            Session["prelistType"] = listType;
        }
        #endregion
        #region 插入和更新部分
        /// <summary>
        /// A measure whose expected date is not a valid date is not inserted.
        /// </summary>
        protected void fvPrevent_ItemInserting(object sender, FormViewInsertEventArgs e)
        {
            DateTime date;
            if (!DateTime.TryParse(((TextBox)fvPrevent.FindControl("TextBox3")).Text, out date))
            {
                lblMessage.Text = "Please fill in a valid expected finish date.";
                // Cancelling here stops the data source insert, so dtsPrevent_Inserted does not
                // run and no measure row is written.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 处理插入预防措施的逻辑
        /// </summary>
        protected void dtsPrevent_Inserted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            //状态信息
            int nowState = 1;
            // Reads every Session value the post-insert steps need, with the same 1, null and 0
            // defaults as elsewhere.
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }
            string lineStopID = null;
            if (Session["prelineStop"] != null)
            {
                lineStopID = Session["prelineStop"].ToString();
            }
            int stopReasonID = 0;
            if (Session["prestopReasonID"] != null)
            {
                stopReasonID = (int)Session["prestopReasonID"];
            }
            int analysisID = 0;
            if (Session["preanalysisID"] != null)
            {
                analysisID = (int)Session["preanalysisID"];
            }
            List<CheckBoxUser> listType = null;
            if (Session["prelistType"] != null)
            {
                listType = (List<CheckBoxUser>)Session["prelistType"];
            }
            string userID = null;
            if (Session["UserID"] != null)
            {
                userID = Session["UserID"].ToString();
            }

            CommAction comm = new CommAction();
            CommActionBLL commBLL = new CommActionBLL();
            PreventBLL preventBLL = new PreventBLL();
            List<int> addID = new List<int>();
            // Counts the checked categories, which must end up equal to muiltType.
            int checkCount = 0;//多种原因的数目计数器
            // The categories, finish task and messages are handled only after a successful insert.
            // The upload prompt and the reset below run in either case.
            if (e.Exception == null)
            {
                // The new measure is found through its analysis. A result of 0 leads to the
                // resource error below.
                int addPreventID = preventBLL.GetPreventID(analysisID);//得到新建预防措施的ID
                #region 参数检查
                // These checks run after the row is written, so a failure here throws with the
                // measure already inserted.
                if (lineStopID == null || stopReasonID == 0 || analysisID == 0)//参数的有效性
                {
                    throw new Exception(Resources.LSResource.CLAE0005);
                }
                #endregion
                if (addPreventID != 0)
                {
                    #region 核对及插入促发类型
                    // Each checked box adds its type ID and raises that type's hit count at once,
                    // before the count check below. Any failure in the loop becomes the resource
                    // error CLAE0014.
                    for (int i = 0; i < listType.Count; i++)
                    {
                        if (listType[i].checkBox.Checked == true)
                        {
                            try
                            {
                                addID.Add(listType[i].analysisTypeID);
                                //记录停线单选择的类型的使用次数
                                preventBLL.ModifyPreTypeInfoHit(listType[i].analysisTypeID);
                                checkCount++;
                            }
                            catch
                            {
                                throw new Exception(Resources.LSResource.CLAE0014);
                            }
                        }
                    }
                    #endregion
                    #region 判断处理逻辑
                    // The checked count must equal muiltType exactly. With muiltType 2, two
                    // checked boxes are validated and linked, one box throws CLAE0012, and three
                    // boxes throw CLAE0013 formatted with "2".
                    if (muiltType == checkCount)
                    {
                        // The chosen set must be allowed for this stop reason before the links are
                        // written.
                        if (!preventBLL.CheckPreTypeCanIns(addID, stopReasonID))
                        {
                            throw new Exception(Resources.LSResource.CLAE0020);
                        }
                        preventBLL.InsertPreTypeByID(addPreventID, addID);//插入到PreCatLink表中
                    }
                    else if (muiltType > checkCount)
                    {
                        throw new Exception(Resources.LSResource.CLAE0012);
                    }
                    else
                    {
                        throw new Exception(Utility.Tools.ActionTools.format(Resources.LSResource.CLAE0013, muiltType.ToString()));
                    }
                    #endregion
                }
                else
                {
                    throw new Exception(Resources.LSResource.CLAE0008);
                }
                #region 实施完成
                CheckBox ckOK = (CheckBox)fvPrevent.FindControl("ckOK");
                TextBox dateOK = (TextBox)fvPrevent.FindControl("TextBox3");
                //方便后作用标志
                bool isFinished = false;
                // The expected date posted in TextBox3, which ItemInserting already validated, is
                // registered as a finish task for the new measure. isFinished stays false when
                // either control is missing.
                if (ckOK != null && dateOK != null)
                {
                    //标记实施完成
                    isFinished = ckOK.Checked;
                    BusinessLogic.Action.FinishedBLL myFinishedBLL = new BusinessLogic.Action.FinishedBLL();
                    DateTime date;
                    DateTime.TryParse(dateOK.Text, out date);
                    myFinishedBLL.InsertNewTask(addPreventID, date);
                }
                #endregion

                PreventComm writer = new PreventComm();
                // The notice from PreventComm.ComInsert is written only when the stop's measures
                // count as finished and the box is ticked. Mode 1 uses the completed wording and
                // any other mode uses the redo wording. Otherwise a plain success message is
                // shown.
                if (preventBLL.BCheckPreventFinished(lineStopID) && isFinished)
                {
                    if (nowState == 1)
                    {
                        lblMessage.Text = writer.ComInsert("correction and prevention has been completed,", lineStopID, nowState, userID, addPreventID, "");
                    }
                    else
                    {
                        lblMessage.Text = writer.ComInsert("correction and prevention has been redo,", lineStopID, nowState, userID, addPreventID, "");
                    }
                }
                else
                {
                    lblMessage.Text = "插入成功，请按时完成登记";
                }
            }

            // The attachment prompt is registered for the line stop even when the insert reported
            // an exception.
            CommAction.UploadFile(this.Page, lineStopID,AttachmentPageType.Prevent,"Correction and Prevention Is finished,Do you want Upload Attachment?",true);


            // The search text and every selection are cleared, and the caption and visibility are
            // reset, ready for the next task.
            txtSearch.Text = "";
            initUI(AddCaptionString);
            initPrevent();
        }//insert end

        /// <summary>
        /// 处理更新预防措施的逻辑
        /// </summary>
        protected void dtsPrevent_Updated(object sender, ObjectDataSourceStatusEventArgs e)
        {
            List<CheckBoxUser> listType = null;
            if (Session["prelistType"] != null)
            {
                listType = (List<CheckBoxUser>)Session["prelistType"];
            }

            #region 变量定义
            List<int> addTypeID = new List<int>();//增加的促发类型ID集合
            List<int> removeTypeID = new List<int>();//移除的促发类型ID集合
            CommActionBLL commActionBLL = new CommActionBLL();
            PreventBLL preventBLL = new PreventBLL();
            CommAction comAction = new CommAction();
            int preID = 0;
            // The measure's ID comes from the edit template. Nothing is processed when the label
            // is missing.
            Label lblPreID = (Label)fvPrevent.FindControl("lblPreventID");
            #endregion
            if (lblPreID != null)
            {
                int.TryParse(lblPreID.Text, out preID);
                #region 类别变化处理
                // After a successful update, GetTypeChange compares the boxes with the stored
                // links and fills the added and removed ID lists, which ModifyDo applies.
                if (e.Exception == null)
                {
                    //得到促发类型的变化情况
                    comAction.GetTypeChange(addTypeID, removeTypeID, listType, muiltType);
                    ModifyDo(addTypeID, removeTypeID, preID);
                }
                else
                {
                    // An inner exception whose message starts with "N:" is marked handled, so the
                    // update goes on through the category changes alone. Without a category
                    // change, CLAE0010 is thrown. Any other exception is left unhandled.
                    if (e.Exception.InnerException.Message.StartsWith("N:"))
                    {
                        //屏蔽异常向上层抛出
                        e.ExceptionHandled = true;
                        //得到促发类型的变化情况
                        bool hasChange = comAction.GetTypeChange(addTypeID, removeTypeID, listType, muiltType);
                        if (hasChange)
                        {
                            ModifyDo(addTypeID, removeTypeID, preID);
                        }
                        else
                        {
                            throw new Exception(Resources.LSResource.CLAE0010);
                        }
                    }
                }
                #endregion
            }
            //初始化
            txtSearch.Text = "";
            // The selection is cleared and the caption reset after the update, as after an insert.
            initUI(ModCaptionString);
            initPrevent();
        }//update end

        /// <summary>
        /// 对促发类型作更改
        /// </summary>
        /// <param name="addTypeID">增加的促发类型的ID</param>
        /// <param name="removeTypeID">移除的促发类型的ID</param>
        /// <param name="preventID">预防措施的ID</param>
        protected void ModifyDo(List<int> addTypeID, List<int> removeTypeID, int preventID)
        {
            //状态信息
            int nowState = 1;
            // Applies category additions and removals to a measure, raises hit counts, and mails a
            // change notice when CanSendEmail allows it.
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }

            string userID = null;
            if (Session["UserID"] != null)
            {
                userID = Session["UserID"].ToString();
            }
            string lineStopID = null;
            if (Session["prelineStop"] != null)
            {
                lineStopID = Session["prelineStop"].ToString();
            }
            int stopReasonID = 0;
            if (Session["prestopReasonID"] != null)
            {
                stopReasonID = (int)Session["prestopReasonID"];
            }
            int analysisID = 0;
            if (Session["preanalysisID"] != null)
            {
                analysisID = (int)Session["preanalysisID"];
            }

            #region 变量定义
            CommActionBLL commActionBLL = new CommActionBLL();
            BusinessLogic.DetailFill.DetailFillBLL mailBLL = new BusinessLogic.DetailFill.DetailFillBLL();
            PreventBLL preventBLL = new PreventBLL();
            string changeInfo = "";
            #endregion

            #region 参数检查
            // A missing line stop, reason or analysis stops the change before anything is written.
            if (lineStopID == null || stopReasonID == 0 || analysisID == 0)//参数的有效性
            {
                throw new Exception(Resources.LSResource.CLAE0005);
            }
            // The validity check runs only when something is being removed. Then the removals must
            // be allowed for this measure and the additions for the reason, or CLAE0019 is thrown.
            if (removeTypeID.Count > 0)//若有”-“的项，则检查移除项是否没有被使用
            {
                if (!(preventBLL.CheckPreTypeCanUpdate(removeTypeID, preventID) && preventBLL.CheckPreTypeCanIns(addTypeID, stopReasonID)))
                {
                    throw new Exception(Resources.LSResource.CLAE0019);
                }
            }
            #endregion

            #region 增加移除分线处理
            // Links are inserted first, then deleted, and only then are hit counts raised for the
            // added types. A failure at any step is rethrown as CLAE0014, and steps already done
            // stay done.
            try
            {
                if (addTypeID.Count > 0)
                {
                    preventBLL.InsertPreTypeByID(preventID, addTypeID);
                }
                if (removeTypeID.Count > 0)
                {
                    preventBLL.DeletePreTypeByID(preventID, removeTypeID);
                }
                for (int i = 0; i < addTypeID.Count; i++)
                {
                    preventBLL.ModifyPreTypeInfoHit(addTypeID[i]);
                }
            }
            catch
            {
                throw new Exception(Resources.LSResource.CLAE0014);
            }
            #endregion

            #region 若查询到有相应邮件内容更新通知

            //检查产生信息是否为新建编辑或者Redo编辑
            if (commActionBLL.CanSendEmail(lineStopID, 5, nowState))
            {
                MailService client = new MailService();
                #region 参数化信息
                string fromEmailAddr = commActionBLL.GetFromEmail(userID);
                string subject = "LineStopID:" + lineStopID + " correction and prevention has been modified, please check it.";
                string url = "~/EffectTrack/EffectTrack.aspx?lineStopID=" + lineStopID;
                // The app-relative path before the "?" is made absolute for this application, then
                // the query part is appended, behind the scheme and host of the current request.
                // For example, at the site root the path becomes "/EffectTrack/EffectTrack.aspx",
                // followed by "?lineStopID=" and the ID.
                url = System.Web.HttpContext.Current.Request.Url.Scheme + "://" + System.Web.HttpContext.Current.Request.Url.Authority + System.Web.VirtualPathUtility.ToAbsolute(url.Substring(0, url.LastIndexOf('?'))) + url.Substring(url.LastIndexOf('?'));
                url = " <a href =" + url + ">" + url + "</a>";
                // The body template is filled with the stop ID, the section name, the subject, the
                // detail from GetPreMail and the link.
                string content = Utility.Tools.ActionTools.format(CommAction.ModifyEmailBody(),lineStopID,"correction and prevention",subject,GetPreMail(lineStopID),url);
                string toEmaillAddr = commActionBLL.GetEmailAddr(lineStopID, 5);
                #endregion
                try
                {
                    // A sending failure shows CLAE0009 and returns, so the success message below
                    // is not shown.
                    client.SendMail(fromEmailAddr, "LineStopAdmin", toEmaillAddr, subject, content);
                }
                catch
                {
                    lblMessage.Text = Resources.LSResource.CLAE0009;
                    return;
                }
            }
            #endregion
            // Reached when no mail is due or the mail was sent.
            lblMessage.Text = Resources.LSResource.CLAE0003;
        }//ModifyDo end

        /// <summary>
        /// 得到相应邮件的正文
        /// </summary>
        public string GetPreMail(string lineStopID)
        {
            // Builds the mail detail from the same mode the page is in.
            int nowState = 1;
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }

            #region 变量定义
            CommActionBLL commActionBLL = new CommActionBLL();
            BusinessLogic.Action.AnalysisBLL analysisBLL = new AnalysisBLL();
            BusinessLogic.Action.RoundBLL myRoundBLL = new RoundBLL();
            string emailBody = "";
            CommAction commAction = new CommAction();
            StopReasonDetail[] detailStopReasonCollection = commAction.GetStopReasonMemo(lineStopID);
            #endregion

            // Modes 1, 2 and 3 share one body: stop details, tracking only for redo, then round
            // and analysis content. Any other mode returns an empty string.
            switch (nowState)
            {
                case 1:
                case 3:
                case 2:
                    emailBody = commActionBLL.GetStopDetailEmailBody(lineStopID, detailStopReasonCollection);
                    if (nowState == 3)
                    {
                        emailBody += commActionBLL.GetTrackEmail(lineStopID);
                    }
                    emailBody += myRoundBLL.GetRoundEmailBody(lineStopID);
                    emailBody += analysisBLL.GetAnEmail(lineStopID, 2);//得到分析类型的邮件信息

                    break;
            }
            return emailBody;
        }
        #endregion
        #endregion


        /// <summary>
        /// 重建UI
        /// </summary>
        protected void initUI(string caption)
        {
            // Clearing these keys makes the Selecting handlers cancel the detail queries, so the
            // rebinds below leave the reason, analysis and prevent views empty.
            Session["prestopReasonID"] = 0;
            Session["preanalysisID"] = 0;
            Session["prelineStop"] = null;
            Session["prelistType"] = null;
            // The task list is rebound and then unselected. It is queried again with the current
            // mode as its task type.
            gvPrevent.DataBind();
            gvPrevent.SelectedIndex = -1;
            fvStopReason.DataBind();
            gvStopReason.DataBind();
            gvStopReason.SelectedIndex = -1;
            fvAnalysis.DataBind();
            fvPrevent.DataBind();
        }

        #region imagebtn的点击操作
        protected void imgAdd_Click(object sender, ImageClickEventArgs e)
        {
            // The mode is stored before the reset, so the caption and the task list both follow
            // the new mode. This handler sets add, and the two below set edit and redo.
            Session["prenowState"] = 1;
            gvPrevent.SelectedIndex = -1;
            initPrevent();
            initUI(AddCaptionString);
        }

        /// <summary>
        /// 图像按钮Edit点击操作
        /// </summary>
        protected void imgEdit_Click(object sender, ImageClickEventArgs e)
        {
            // Edit mode (2) lists edit tasks, and initFvPrevent always opens the form in Edit mode
            // for it.
            Session["prenowState"] = 2;
            gvPrevent.SelectedIndex = -1;
            initPrevent();
            initUI(ModCaptionString);
        }

        /// <summary>
        /// 图像按钮Redo的点击操作
        /// </summary>
        protected void imgRedo_Click(object sender, ImageClickEventArgs e)
        {
            // Redo mode (3) shows unpassed verification content and preloads the previous measure
            // on insert.
            Session["prenowState"] = 3;
            gvPrevent.SelectedIndex = -1;
            initPrevent();
            initUI(RedoCaptionString);
        }

        /// <summary>
        /// 图像按钮 Search的点击操作
        /// </summary>
        protected void imgSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Search keeps the current caption and mode, and resets the selection so the task list
            // is queried again.
            string caption = lblCaption.Text;
            initUI(caption);
        }
        #endregion

        /// <summary>
        /// gridview 点击
        /// </summary>
        protected void gvPrevent_PageIndexChanged(object sender, EventArgs e)
        {
            // After a page change no row stays highlighted, and the prevent form is hidden again.
            gvPrevent.SelectedIndex = -1;
            initPrevent();
        }

        protected void gvStopReason_PageIndexChanged(object sender, EventArgs e)
        {
            gvStopReason.SelectedIndex = -1;
            initPrevent();
        }

        protected void btnReload_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 停线原因的前置处理
        /// </summary>
        protected void gvStopReason_PreRender(object sender, EventArgs e)
        {
            // A value that is null or not numeric gives 0 here.
            int stopReasonID = 0;
            // A reason the user selected among several rows stays chosen.
            int.TryParse(Convert.ToString(gvStopReason.SelectedValue), out stopReasonID);
            //每次有一个结果显示的时候，才能执行初始化
            if (gvStopReason.Rows.Count > 0)
            {
                // When exactly one reason is listed it is selected automatically and the prevent
                // form is set up without an existing measure, so a single-reason stop needs no
                // click.
                if (gvStopReason.Rows.Count == 1)
                {
                    gvStopReason.SelectedIndex = 0;
                    if (gvStopReason.SelectedValue != null)
                    {
                        int.TryParse(gvStopReason.SelectedValue.ToString(), out stopReasonID);
                        initFvPrevent(false);
                    }
                }
            }
            // The result is always written, so an empty list stores 0 and the queries that need a
            // reason are cancelled.
            Session["prestopReasonID"] = stopReasonID;
        }

        /// <summary>
        /// 预防措施编辑及新建完成按钮的控制
        /// </summary>
        protected void pnlDoSubmit_PreRender(object sender, EventArgs e)
        {
            Panel pnlDoSubmit = (Panel)fvPrevent.FindControl("pnlDoSubmit");
            if (pnlDoSubmit != null)
            {

            }
        }

        /// <summary>
        /// 抉择事件来提示是判断完工后是居有任务可做
        /// </summary>
        protected void dtsgvPrevent_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // The empty-result message appears only for a typed search. A table with no rows and a
            // null return both show CLAE0018.
            if (!string.IsNullOrEmpty(txtSearch.Text))
            {
                if (e.ReturnValue != null)
                {
                    if (((System.Data.DataTable)e.ReturnValue).Rows.Count == 0)
                    {
                        lblMessage.Text = Resources.LSResource.CLAE0018;
                    }
                }
                else
                {
                    lblMessage.Text = Resources.LSResource.CLAE0018;
                }
            }
        }
        /// <summary>
        /// 重载类型模态框
        /// </summary>
        protected void btnReload_Click1(object sender, EventArgs e)
        {
            // Rebuilds the category checkboxes for the current mode.
            int nowState = 1;
            if (Session["prenowState"] != null)
            {
                nowState = (int)Session["prenowState"];
            }
            HiddenField hfPreventID = (HiddenField)fvPrevent.FindControl("hfPreventID");
            Panel pnlType = (Panel)fvPrevent.FindControl("pnlType");
            int preventID = 0;
            // Adding rebuilds a fresh list. Redo uses the earlier measure's ID from hfPreventID,
            // and editing uses the ID in lblPreventID. IDs of 0 or less, and any other mode, leave
            // the panel as it is.
            if (nowState == 1)
            {
                if (pnlType != null)
                {
                    CreateNewType(pnlType);
                }
            }
            else
                if (nowState == 3)
                {
                    if (pnlType != null)
                    {
                        if (hfPreventID != null)
                        {
                            int.TryParse(hfPreventID.Value, out preventID);
                            if (preventID > 0)
                            {
                                CreateModType(pnlType, preventID);
                            }
                        }
                    }
                }
                else if (nowState == 2)
                {
                    Label lblPreventID = (Label)fvPrevent.FindControl("lblPreventID");
                    if (lblPreventID != null)
                    {
                        int.TryParse(lblPreventID.Text, out preventID);
                    }
                    if (pnlType != null && preventID > 0)
                    {
                        CreateModType(pnlType, preventID);
                    }
                }
        }
        protected void lblED_PreRender(object sender, EventArgs e)
        {

        }
        protected void btnNewPreDate_Click(object sender, EventArgs e)
        {
            // Registers an expected finish date for the measure open in Edit mode.
            // fvPrevent_PreRender shows this input only when no date exists yet.
            Label lblPreventID = (Label)fvPrevent.FindControl("lblPreventID");
            TextBox txtED = (TextBox)fvPrevent.FindControl("txtED");
            if (lblPreventID != null && txtED != null)
            {
                int myPreventID;
                // A label that does not parse leaves the ID at 0, and that value is passed on as
                // is.
                int.TryParse(lblPreventID.Text, out myPreventID);
                DateTime myDateTime;
                if (!DateTime.TryParse(txtED.Text, out myDateTime))
                {
                    lblMessage.Text = "Please fill in a valid expected finish date.";
                    return;
                }
                BusinessLogic.Action.FinishedBLL myFinishedBLL = new BusinessLogic.Action.FinishedBLL();
                myFinishedBLL.InsertNewTask(myPreventID, myDateTime);
                lblMessage.Text = "完工登记预计时间已填写，请按时填写完工登记";
            }
        }
        protected void btnView_PreRender(object sender, EventArgs e)
        {

            // The View button is enabled only when the selected line stop has an attachment.
            BusinessLogic.Action.Attachment myAtt = new BusinessLogic.Action.Attachment();
            Button btn = (Button)sender;
            btn.Enabled = myAtt.CheckHaveAttach(gvPrevent.SelectedValue.ToString(), null, null);
        }
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            // Opens the attachment upload for the selected line stop with an empty prompt text,
            // unlike the prompt shown after an insert.
            CommAction.UploadFile(this.Page, gvPrevent.SelectedValue.ToString(), AttachmentPageType.Prevent, "", false);
        }
    }
}
