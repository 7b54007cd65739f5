/*
 * Code-behind for a page that lists exception records in a grid. The delete button removes the
 * selected row, and the search button rebinds the grid to a data source that filters by condition.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataAccess.UserManager;
using Resources;
using BusinessLogic.UserManager;
using Utility;

namespace LS.AutoReadFile
{
    public partial class ExceptionRecord : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }


        protected void imgDelete_Click(object sender, ImageClickEventArgs e)
        {
            // With no row selected, delete throws a localized message. After a delete, the
            // selection is cleared.
            if (this.sgvExceptionRecord.SelectedValue == null)
                throw new Exception(LSResource.CLCW0017);
            this.sgvExceptionRecord.DeleteRow(this.sgvExceptionRecord.SelectedIndex);
            this.sgvExceptionRecord.SelectedIndex = -1;
        }
        protected void imgSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Switching DataSourceID makes the filtered source serve later binds as well.
            this.sgvExceptionRecord.DataSourceID = "dtsERbyCondtion";
            this.sgvExceptionRecord.DataBind();
        }


        protected void dtsERbyCondtion_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            // Neither branch cancels the select.
            if (e.InputParameters["LineName"] != null
                && e.InputParameters["ProductName"] != null)
            {

            }
            else
            {
                e.Cancel = false;
            }
        }
        
        
    }

}
