/*
 * Shows line-stop correction and prevention tasks in a grid and lets the user close a task or
 * change its expected finish date. On first load the page requires prenowState in session and
 * copies it into hfState. It seeds the line-stop filter and finish-state dropdown from session or
 * the query string, and dtsFinished_Selecting turns those into grid query parameters. The form
 * view shows one task. btnfinish_Click records completion or a redo from the count that
 * GetAnalysis returns. UpdateButton_Click changes the date inside a transaction, then
 * CommpleteFinished may mail a notice. Both actions end by rebinding the grid and form so they
 * show the stored state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Transactions;
using BusinessLogic.Action;

namespace LS.Action
{
    public class Finished : System.Web.UI.Page
    {
        protected UpdatePanel UpdatePanel1;
        protected TextBox txtLineStopID;
        protected ImageButton ImageButton1;
        protected DropDownList ddlFinishState;
        protected Utility.SmartGridView gvFinished;
        /// <summary>
        /// Holds the prenowState session value; it is set only on the first, non-postback load.
        /// </summary>
        protected HiddenField hfState;
        protected Utility.DataTableSource dtsFinished;
        protected Label lblFunction;
        protected UpdatePanel UpdatePanel2;
        protected FormView fvFinished;
        protected UpdatePanel UpdatePanel5;
        protected Label lblMessage;
        protected Utility.DataTableSource dtsfvFinished;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Opening the page without prenowState in session throws, so the page must be
                // reached through a flow that sets it.
                if (Session["prenowState"] != null)
                {
                    this.hfState.Value = Session["prenowState"].ToString();
                }
                else
                {
                    throw new Exception("访问路径无效");
                }


                // A state key restores the line stop kept in session; the lineStopID key is
                // checked after it and so wins when both are present.
                if (Request.QueryString["state"] != null)
                {
                    txtLineStopID.Text = Session["prelineStop"].ToString();
                }
                if (Request.QueryString["lineStopID"] != null)
                {
                    txtLineStopID.Text = Request.QueryString["lineStopID"];
                }
                if (Request.QueryString["appState"] != null)
                {
                    this.ddlFinishState.SelectedValue = Request.QueryString["appState"];
                }
            }
            // Cleared on every request so a message only shows on the request that set it.
            lblMessage.Text="";
        }

        protected void gvFinished_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            HiddenField hf = (HiddenField)e.Row.FindControl("hfFinishState");
            Label lbl = (Label)e.Row.FindControl("lblFinishState");
            // Rows that lack either control are left untouched.
            if (hf != null && lbl != null)
            {
                // Only the stored value "0" shows as unfinished; any other value, including an
                // empty one, shows as finished.
                if (hf.Value== "0")
                {
                    lbl.Text = "Unfinished";
                }
                else
                {
                    lbl.Text = "finished";
                }
            }
        }

        protected void btnfinish_Click(object sender, EventArgs e)
        {
            FinishedBLL bll = new FinishedBLL();
            HiddenField hfPreventID = (HiddenField)this.fvFinished.FindControl("hfPreventID");
            Label lblLineStopID = (Label)fvFinished.FindControl("lblLineStopID");
            TextBox ReasonTextBox = (TextBox)fvFinished.FindControl("MemoTextBox");

            BusinessLogic.Action.AnalysisBLL bllAna = new BusinessLogic.Action.AnalysisBLL();

            if (hfPreventID != null && lblLineStopID != null && ReasonTextBox != null)
            {
                int preID = 0;
                int.TryParse(hfPreventID.Value, out preID);

                // GetAnalysis in mode 2 returns a count: 0 becomes state 1 (completed) and a
                // positive count becomes state 3 (redo), e.g. 2 gives 3. A negative result keeps
                // its value, matches neither branch below, and nothing is inserted.
                int isAllFinsh = bllAna.GetAnalysis(lblLineStopID.Text, 2);
                if (isAllFinsh == 0)//all finish
                {
                    isAllFinsh = 1;
                }
                else if(isAllFinsh > 0)//part finish
                {
                    isAllFinsh = 3;
                }
                // ComInsert receives a message prefix, the line stop, the mapped state, the
                // current user, the prevent ID and the memo text; the prefix differs only between
                // states 1 and 3.
                PreventComm preComm = new PreventComm();
                if (isAllFinsh == 1)
                {
                    preComm.ComInsert("correction and prevention has been completed,",
                        lblLineStopID.Text, isAllFinsh, (Session["userID"].ToString()), preID, ReasonTextBox.Text);
                }
                else if (isAllFinsh == 3)
                {
                    preComm.ComInsert("correction and prevention has been redo,",
                        lblLineStopID.Text, isAllFinsh, (Session["userID"].ToString()), preID, ReasonTextBox.Text);
                }
            }

            // Rebinding after the insert reloads both views, so btnfinish_PreRender reads the
            // task's current state on this render.
            this.fvFinished.DataBind();
            this.gvFinished.DataBind();

           


        }

        /// <summary>
        /// The finish button shows only while the form's hfstate parses to 0; an empty or
        /// non-numeric value also parses to 0 and leaves it visible.
        /// </summary>
        protected void btnfinish_PreRender(object sender, EventArgs e)
        {
            HiddenField hfFinishState = (HiddenField)this.fvFinished.FindControl("hfstate");
            if (hfFinishState != null)
            {
                int state = 0;
                int.TryParse(hfFinishState.Value, out state);
                Button btn = (Button)sender;
                if (state == 0)
                {
                    btn.Visible = true;
                }
                else
                {
                    btn.Visible = false;
                }

            }
        }

        protected void UpdateButton_Click(object sender, EventArgs e)
        {
            FinishedBLL bll = new FinishedBLL();
            HiddenField hfPreventID = (HiddenField)this.fvFinished.FindControl("hfPreventID");
            HiddenField hfFinishedID = (HiddenField)this.fvFinished.FindControl("hfFinishedID");
            HiddenField hfstate = (HiddenField)this.fvFinished.FindControl("hfstate");
            TextBox NewFinishedDateTextBox = (TextBox)fvFinished.FindControl("PreFinishedDateTextBox");
            TextBox memo = (TextBox)fvFinished.FindControl("MemoTextBox");
            TextBox Historymemo = (TextBox)fvFinished.FindControl("HistroyMemoTextBox");
            Label PreFinishedDateLabel = (Label)fvFinished.FindControl("Label2");


            // The date change and CommpleteFinished run in one transaction scope; returning early
            // on a bad date leaves without Complete, so nothing in the scope is committed.
            using (TransactionScope ts = new TransactionScope())
            {
                int perID = 0;
                int.TryParse(hfPreventID.Value, out perID);

                int state = 0;
                int.TryParse(hfstate.Value, out state);

                int finID = 0;
                int.TryParse(hfFinishedID.Value, out finID);
                
                DateTime? NewFinishedDateTimeTemp = null;
                // An empty new-date box passes null to ModifyTask; a non-empty one must parse as a
                // date, or the update stops with a message.
                if (NewFinishedDateTextBox.Text != "")
                {
                    DateTime NewFinishedDateTime;
                    if (!DateTime.TryParse(NewFinishedDateTextBox.Text, out NewFinishedDateTime))
                    {
                        lblMessage.Text = "The new expected finish date is not a valid date.";
                        return;
                    }
                    NewFinishedDateTimeTemp = NewFinishedDateTime;
                }

                DateTime? preFinishedDateTimeTemp = null;
                if (PreFinishedDateLabel.Text != "")
                {
                    DateTime preFinishedDateTime;

                    // If the label text does not parse, TryParse leaves DateTime.MinValue, and
                    // that value is still passed on as the previous date.
                    DateTime.TryParse(PreFinishedDateLabel.Text, out preFinishedDateTime);
                    preFinishedDateTimeTemp = preFinishedDateTime;
                }


                // The returned code steers the follow-up: CommpleteFinished sends mail only when
                // it is 1.
                int result = bll.ModifyTask(finID, NewFinishedDateTimeTemp, preFinishedDateTimeTemp, memo.Text, Historymemo.Text, Session["userID"].ToString(), perID);

                
                CommpleteFinished(result);
                // Complete is called after CommpleteFinished, so the mail attempt and the
                // rebinding happen before the scope commits.
                ts.Complete();
            }

        }

        private void CommpleteFinished(int result)
        {
            // Line stop, prevent ID and change memo are read from the form below; each falls back
            // to empty or 0 when its control is absent.
            string currentUser = Session["userID"].ToString();
            string lineStop ="";

            Label lbl = (Label)fvFinished.FindControl("lblLineStopID");
            if (lbl != null)
            {
                lineStop = lbl.Text;
            }

            int itemID = 0;
            HiddenField hf =(HiddenField) fvFinished.FindControl("hfPreventID");
            if (hf != null)
            {
                int.TryParse(hf.Value, out itemID);
            }

            string changeMemo = "";
            TextBox tb=(TextBox) fvFinished.FindControl("HistroyMemoTextBox");
            if (tb != null)
            {
                changeMemo = tb.Text;
            }



            CommActionBLL bll = new CommActionBLL();
            // GetEmail(itemID) is called twice: the first entry gives the recipient address and
            // the second gives the modifier name, so it must return at least two entries.
            if (result == 1)//预定完成日期已更改
            {
                MailService ms = new MailService();
                string emailFrom = bll.GetFromEmail(currentUser);

                string emailTo = BusinessLogic.Action.FinishedBLL.GetEmail(itemID)[0].Email;

                string title = "LineStopID:" + lineStop + "Expected Date has been Modify";
                string body = "The Expected Date has been Modify By: " + BusinessLogic.Action.FinishedBLL.GetEmail(itemID)[1].UserName + "</br>, this Reason is: <br>" + changeMemo;

                // Send errors are swallowed, so a mail failure does not stop the success message
                // or the rebinding.
                try
                {
                    ms.SendMail(emailFrom, "LineStopAdmin", emailTo, title, body);
                }
                catch
                { }
            }

            lblMessage.Text = "更新成功";
            this.gvFinished.DataBind();
            this.fvFinished.DataBind();
        }


        protected void dtsfvFinished_Updated(object sender, ObjectDataSourceStatusEventArgs e)
        {
        }

        /// <summary>
        /// Maps the dropdown to the state parameter: -1 passes null, and 0 and 1 pass those
        /// numbers; any other value leaves the parameter as bound.
        /// </summary>
        protected void dtsFinished_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {

            if (ddlFinishState.SelectedValue == "-1")
            {
                e.InputParameters["state"] = null;
            }
            else if (ddlFinishState.SelectedValue =="0")
            {
                e.InputParameters["state"] = 0;
            }
            else if (ddlFinishState.SelectedValue == "1")
            {
                e.InputParameters["state"] = 1;
            }
            // The grid never filters by PreventID, and lineStopID is wrapped in % for a partial
            // match, e.g. 123 becomes %123%.
            e.InputParameters["PreventID"] = null;
            
            if (e.InputParameters["lineStopID"] != null)
            {
                e.InputParameters["lineStopID"] = "%" + e.InputParameters["lineStopID"].ToString() + "%";
            }

            e.Cancel = false;
        }

        protected void dtsfvFinished_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            // The form query runs by PreventID alone, so lineStopID is cleared when a PreventID is
            // present; without one, e.Cancel is left as it came.
            if (e.InputParameters["PreventID"] != null)
            {
                e.InputParameters["lineStopID"] = null;
                e.Cancel = false;
            }
        }

        protected void hfstate_DataBinding(object sender, EventArgs e)
        {

        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            this.gvFinished.DataBind();
            this.fvFinished.DataBind();
        }

        protected void gvFinished_PageIndexChanged(object sender, EventArgs e)
        {
            gvFinished.SelectedIndex = -1;//恢复gv的selectIndex,否则会自动加载select控件
            this.gvFinished.DataBind();
            this.fvFinished.DataBind();
        }

        protected void dtsfvFinished_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // The return value is cast to the typed task table; an empty result only sets the
            // not-found message.
            DataAccess.Action.FinishedDAL.FinishedDateTaskDataTable dt = (DataAccess.Action.FinishedDAL.FinishedDateTaskDataTable)e.ReturnValue;
            if (dt.Count == 0)
            {
                lblMessage.Text = "查询的数据不存在";
            }
        }

        protected void fvFinished_PreRender(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)fvFinished.FindControl("TextBox2");
            if (tb!=null)
            {
                // TextBox2 is reset to today's date in yyyy-MM-dd format on every render,
                // overwriting any earlier value.
                tb.Text = string.Format("{0:yyyy-MM-dd}", DateTime.Now);
            }
        }
    }
}
