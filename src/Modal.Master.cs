/*
 * Master page whose script manager decides what text a failed partial postback shows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LS
{
    public partial class Modal : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void ModalScriptManager_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
            // Only an exception whose exact type is System.Exception shows its own message;
            // derived types such as ArgumentException get the generic resource text.
            if (e.Exception.GetType() == typeof(Exception))
            {
                ModalScriptManager.AsyncPostBackErrorMessage = e.Exception.Message;
            }
            else
            {
                ModalScriptManager.AsyncPostBackErrorMessage = Resources.LSResource.CLCW0019;
            }
        }
    }
}
