/*
 * Code-behind for a page that lists product categories in a grid and edits them in a form view.
 * Choosing a grid row switches the form to Edit. A successful insert, update or delete rebinds the
 * grid and returns the form to Insert. Two labels carry status text, and the UpdatePanel3 load
 * handler hides both first, so a message shows only on the postback that set it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Transactions;


namespace LS.Maintenance
{
    public partial class ProductCategoryManager : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // -1 means no row is selected, so there is nothing to delete and the click ends in an
            // exception carrying a resource message.
            if (this.sgvProductCategory.SelectedIndex == -1)
            {
                throw new Exception(Resources.LSResource.CLME0003);
            }
            this.sgvProductCategory.DeleteRow(this.sgvProductCategory.SelectedIndex);
            // Clearing the selection keeps the same index from marking whichever row takes the
            // deleted row's place.
            this.sgvProductCategory.SelectedIndex = -1;
            lblDelMessage.Text = Resources.LSResource.CLCW0008;
            lblDelMessage.Visible = true;
        }

        protected void dtsfvProductCategoryBy_Inserted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                this.sgvProductCategory.DataBind();
                lblMessage.Text = Resources.LSResource.CLCW0007;
                lblMessage.Visible = true;
            }
            else
            { lblMessage.Visible = false; }
        }

        protected void dtsfvProductCategoryBy_Updated(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                this.sgvProductCategory.DataBind();
                lblMessage.Text = Resources.LSResource.CLMI0004;
                lblMessage.Visible = true;
                // After an edit is saved the form goes back to Insert, ready for a new category.
                this.fvProductCategory.ChangeMode(FormViewMode.Insert);

            }
            else
            { lblMessage.Visible = false;}
        }

        protected void dtsProductCategory_Deleted1(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                this.fvProductCategory.ChangeMode(FormViewMode.Insert);
                lblDelMessage.Text = Resources.LSResource.CLMI0005;
            }
            else
            {
                lblMessage.Visible = false;
                // The data source's own exception is marked handled so it is not rethrown, and a
                // plain Exception with a resource message is thrown in its place.
                e.ExceptionHandled = true;
                throw new Exception(Resources.LSResource.CLCW0016);
            }
            this.sgvProductCategory.DataBind();
        }

        protected void sgvProductCategory_SelectedIndexChanged1(object sender, EventArgs e)
        {
            this.fvProductCategory.ChangeMode(FormViewMode.Edit);
        }

        protected void UpdatePanel3_Load(object sender, EventArgs e)
        {
            // This panel's Load runs before the postback's event handlers, which make a label
            // visible again only when they have a message for it.
            this.lblDelMessage.Visible = false;
            this.lblMessage.Visible = false;
        }

        protected void sgvProductCategory_PageIndexChanged(object sender, EventArgs e)
        {
            // GridView selection is a row position within the current page, so after paging the
            // old index would mark a different record.
            this.sgvProductCategory.SelectedIndex = -1;
            this.fvProductCategory.ChangeMode(FormViewMode.Insert);
        }

        protected void pnlSubmit_PreRender(object sender, EventArgs e)
        {
            
        }

     
    }
}
