/*
 * Lets a user search records by the text typed into txtProductName, list them in a grid, and view,
 * edit, insert or delete the chosen one in a form view. The search text sits in Session under
 * productNameManager: it is cleared on the first request and set by imgSearch_Click before the
 * grid rebinds. Toolbar buttons switch the form mode and its caption in lblFunction, and data
 * source callbacks rebind the grid and show result messages. hide, run from both update panels'
 * Load events, turns those messages off again on the next postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;
using Utility.Tools;

namespace LS.Maintenance
{
    public partial class ProductManager : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Only the first request clears the stored search text, so postbacks keep the last
                // value imgSearch_Click saved.
                Session["productNameManager"] = null;
            }
        }
        protected void imgView_Click(object sender, ImageClickEventArgs e)
        {
            lblFunction.Text = Resources.LSResource.CLMI0001;
            fvProductInfo.ChangeMode(FormViewMode.ReadOnly);
        }

        protected void imgEdit_Click(object sender, ImageClickEventArgs e)
        {

            fvProductInfo.ChangeMode(FormViewMode.Edit);
            lblFunction.Text = Resources.LSResource.CLMI0002;
            // Setting DefaultMode as well keeps the form in Edit mode after a command finishes,
            // since a FormView falls back to its DefaultMode then.
            fvProductInfo.DefaultMode = FormViewMode.Edit;
        }

        protected void imgDelete_Click(object sender, ImageClickEventArgs e)
        {
            // Deleting with no chosen row throws the resource message; nothing is removed.
            if (sgvProductInfo.SelectedIndex == -1)
            {
                throw new Exception(Resources.LSResource.CLME0003);
            }
            sgvProductInfo.DeleteRow(sgvProductInfo.SelectedIndex);
            sgvProductInfo.SelectedIndex = -1;
            // DefaultMode is set before ChangeMode so the form stays in Insert after later
            // commands.
            fvProductInfo.DefaultMode = FormViewMode.Insert;
            fvProductInfo.ChangeMode(FormViewMode.Insert);

        }

        protected void imgAdd_Click(object sender, ImageClickEventArgs e)
        {
            fvProductInfo.ChangeMode(FormViewMode.Insert);
            fvProductInfo.DefaultMode = FormViewMode.Insert;
            lblFunction.Text = Resources.LSResource.CLMI0003;
        }



        protected void dtsProductInfoByProductName_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            e.Cancel = false;
        }

        protected void dtsProductInfoByProductName_Deleted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                sgvProductInfo.DataBind();
                lblDelMessage.Visible = true;
                lblDelMessage.Text = Resources.LSResource.CLMI0005;
            }
            else
            {
                // The failure is not marked handled, so the data source lets the exception
                // propagate.
                lblMessage.Visible = false;
            }
        }

        protected void dtsFvProductInfoByID_Updated(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                sgvProductInfo.DataBind();
                lblMessage.Text = Resources.LSResource.CLMI0004;
                lblMessage.Visible = true;
            }
            else
            {
                lblMessage.Visible = false;
            }
        }

        protected void dtsFvProductInfoByID_Inserted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                sgvProductInfo.DataBind();
                lblMessage.Visible = true;
                lblMessage.Text = Resources.LSResource.CLMI0006;
                lblMessage.Visible = true;
            }
            else
            {
                lblMessage.Visible = false;
            }
        }
        protected void btnReloadProductType_Click(object sender, EventArgs e)
        {
            if (fvProductInfo.CurrentMode == FormViewMode.Insert)
            {

                DropDownList ddlProductType = (DropDownList)fvProductInfo.FindControl("ddlProductType");
                // The list is cleared before rebinding so items from the earlier bind are not kept
                // next to the new ones. This runs only in Insert mode.
                ddlProductType.Items.Clear();
                ddlProductType.DataBind();
            }
        }


        protected void UpdatePanel2_Load(object sender, EventArgs e)
        {
            hide();
        }
        /// <summary>
        /// Label Visible is kept in view state, so a message shown once would stay visible. Update
        /// panel Load runs before postback event handlers, which hides old messages while still
        /// letting this request's handlers show new ones.
        /// </summary>
        protected void hide()
        {
            if (lblDelMessage.Visible)
            {
                lblDelMessage.Visible = false;
            }
            if (lblMessage.Visible)
            {
                lblMessage.Visible = false;
            }
        }
        protected void UpdatePanel1_Load(object sender, EventArgs e)
        {
            hide();
        }
        protected void ddlProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection leaves the hidden field's earlier value in place.
            if (((DropDownList)fvProductInfo.FindControl("ddlProductType")).SelectedValue != "")
            {
                ((HiddenField)fvProductInfo.FindControl("hfddlProductType")).Value = ((DropDownList)fvProductInfo.FindControl("ddlProductType")).SelectedValue;
            }
        }
        protected void ddlProductType_DataBound(object sender, EventArgs e)
        {
            ((HiddenField)fvProductInfo.FindControl("hfddlProductType")).Value = ((DropDownList)fvProductInfo.FindControl("ddlProductType")).Text;
        }
        protected void pnlSumbit_PreRender(object sender, EventArgs e)
        {

        }

        protected void imgSearch_Click(object sender, ImageClickEventArgs e)
        {
            // The selection is cleared before rebinding, so a row index from the old result set is
            // not carried into the new one.
            sgvProductInfo.SelectedIndex = -1;
            Session["productNameManager"] = txtProductName.Text;
            sgvProductInfo.DataBind();
        }
    }
}
