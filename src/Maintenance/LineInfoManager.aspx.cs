/*
 * Code-behind for a page that lists line records in a searchable grid and shows the selected
 * record in a form view, where it can be viewed, added or edited. The buttons switch the form
 * view's mode and rebind the grid. Search keeps the typed name in session under "txtLineName"
 * before rebinding, and delete removes the grid's selected row. Status labels are hidden whenever
 * either update panel loads, and handlers that run later in the same postback show them again, so
 * each message lasts for one request.
 */
namespace LS.Maintenance
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    using Resources;

    using BusinessLogic.Maintenance;

    using CleverSoft.Web.Util;

    using DataAccess;
    public class LineInfoManager : System.Web.UI.Page
    {
        protected Localize Localize1;
        protected Localize Localize2;
        protected Utility.SmartImageButton imgView;
        protected Utility.SmartImageButton imgAdd;
        protected Utility.SmartImageButton imgEdit;
        protected Utility.SmartImageButton imgDelete;
        protected Label lblLineInfo;
        protected Label lblView;
        protected Label lblLineID;
        protected TextBox txtLineName;
        protected ImageButton imgSearch;
        protected UpdatePanel upSgv;
        protected Utility.SmartGridView sgvlineInfo;
        protected UpdatePanel UpdatePanel4;
        protected Label lblDelMessage;
        protected Utility.DataTableSource dtsGetLineInfo;
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
        protected UpdatePanel UpdatePanel2;
        protected Label lblFunction;
        protected FormView fvLineDetailsInfo;
        protected UpdatePanel UpdatePanel3;
        protected Label lblMessage;
        protected Utility.DataTableSource dtsLineInfoDetails;
        protected AjaxControlToolkit.UpdatePanelAnimationExtender upaeSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request clears the stored search text, so later postbacks keep the
            // last searched name.
            if (!Page.IsPostBack)
            {
                Session["txtLineName"] = null;
            }
        }

        #region "Button"
        protected void imgView_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            lblFunction.Text = LSResource.CLMI0001;
            // Only the current mode changes here; DefaultMode stays as an earlier Add or Edit
            // click left it.
            fvLineDetailsInfo.ChangeMode(FormViewMode.ReadOnly);
     
        }

        protected void imgAdd_Click(object sender, ImageClickEventArgs e)
        {            
            fvLineDetailsInfo.ChangeMode(FormViewMode.Insert);
            // DefaultMode is set as well because a FormView falls back to its DefaultMode after an
            // insert or update completes, so the form stays in insert mode for the next entry.
            fvLineDetailsInfo.DefaultMode = FormViewMode.Insert;
            this.sgvlineInfo.DataBind();           
            lblFunction.Text = LSGlobalInfomation.CLI0001;
        }

        protected void imgEdit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            fvLineDetailsInfo.ChangeMode(FormViewMode.Edit); 
            fvLineDetailsInfo.DefaultMode = FormViewMode.Edit; 
            this.sgvlineInfo.DataBind();          
            lblFunction.Text = LSGlobalInfomation.CLI0002;
        }

        protected void imgDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // With no selected row there is nothing to delete, so the click fails with the
            // resource message.
            if (sgvlineInfo.SelectedValue == null)
            {
                throw new Exception(LSResource.CLME0003);
            }
            // The grid deletes the row through its data source. Clearing SelectedIndex leaves no
            // row selected, and rebinding the form view then shows that empty selection.
            this.sgvlineInfo.DeleteRow(sgvlineInfo.SelectedIndex);
            this.sgvlineInfo.SelectedIndex = -1;          
            lblDelMessage.Text = LSResource.CLCW0008;
            lblDelMessage.Visible = true;
            fvLineDetailsInfo.DataBind();
        }

        protected void imgSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            this.sgvlineInfo.SelectedIndex = -1;
            // The selection is reset first so an old row index does not point into the new
            // results. The text goes under the same session key that Page_Load clears.
            Session["txtLineName"] = txtLineName.Text;
            this.sgvlineInfo.DataBind();
        }

        protected void dtsGetLineInfo_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
             e.Cancel = false;
        }
        #endregion

        #region "hide"
       
        protected void upSgv_Load(object sender, EventArgs e)
        {
            // Update panel Load events fire before postback click and data source events, so a
            // message hidden here can still be shown by a later handler in the same request.
            hide();
        }

        protected void UpdatePanel2_Load(object sender, EventArgs e)
        {
            hide();
        }

        protected void hide()
        {
            if (lblDelMessage.Visible == true)
            {
                lblDelMessage.Visible = false;
            }
            if (lblMessage.Visible == true)
            {
                lblMessage.Visible=false;
            }


        }
        #endregion
        protected void dtsGetLineInfo_Deleted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // The rebind reloads the grid without the deleted row. The message is the same one
            // imgDelete_Click sets.
            this.sgvlineInfo.DataBind();
            lblDelMessage.Visible = true;
            lblDelMessage.Text = LSResource.CLCW0008;
        }

        protected void dtsLineInfoDetails_Inserted(object sender, ObjectDataSourceStatusEventArgs e)
        {

            // On success the grid is rebound so the new record appears in the list. On failure
            // only the label is hidden, and ExceptionHandled is left unset.
            if (e.Exception == null)
            {
                this.sgvlineInfo.DataBind();
                lblMessage.Text = LSResource.CLCW0007;
                lblMessage.Visible = true;
            }
            else
            {
                lblMessage.Visible = false;          
            }
        }
        protected void dtsLineInfoDetails_Updated(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // Same pattern as the insert handler, using the update message.
            if (e.Exception == null)
            {
                this.sgvlineInfo.DataBind();
                lblMessage.Text = LSResource.CLCW0009;
                lblMessage.Visible = true;
            }
            else
            {
                lblMessage.Visible = false;
            }
        }
        protected void pnlSubmit_PreRender(object sender, EventArgs e)
        {
        }

    }
}
