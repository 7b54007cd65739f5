/*
 * Searches products by name. The entered name is kept in session under productNameView and the
 * grid is rebound to show matches. A first, non-postback request clears that key so an earlier
 * search does not carry over.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LS.Maintenance
{
    public partial class ProductView : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Session["productNameView"] = null;
            }
        }

     

        protected void dtsProductInfoByProductName_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            e.Cancel = false;
        }

        protected void imgSearch_Click(object sender, ImageClickEventArgs e)
        {
            sgvProductInfo.SelectedIndex = -1;
           
            // Empty text stores null rather than an empty string.
            if (txtProductName.Text != "")
            {
                Session["productNameView"] = txtProductName.Text;
            }
            else
            {
                Session["productNameView"] = null;
            }
            sgvProductInfo.DataBind();
        }
    }

    
}
