/*
 * Shows the err request value as the error detail on first load, HTML-encoded so any markup in it
 * is displayed as text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility.Security;
using Utility;
using BusinessLogic.Security;

namespace LS
{
    public partial class ErrorMessage : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Request.Params looks through the query string, form, cookies and server
                // variables, so err may come from any of them.
                string strDetail = Request.Params["err"];

                lblDetailError.Text = HttpUtility.HtmlEncode(strDetail);
            }

        }
    }
}
