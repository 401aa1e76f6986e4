// Stand-in for Telerik.Web.UI's RadAjaxManager, RadAjaxLoadingPanel, RadScriptBlock,
// RadStyleSheetManager and AjaxRequestEventArgs (Telerik UI for ASP.NET AJAX is not available
// here). No partial updates: requests are plain postbacks. The manager raises AjaxRequest for a
// postback sent to it with an argument (__doPostBack(its UniqueID, argument)), and Alert shows a
// message in a browser alert once the page has loaded.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadAjaxManager : Control, IPostBackEventHandler
    {
        public event EventHandler<AjaxRequestEventArgs> AjaxRequest;

        public void Alert(string message)
        {
            Page.ClientScript.RegisterStartupScript(typeof(RadAjaxManager), ClientID + "_alert",
                "alert('" + HttpUtility.JavaScriptStringEncode(message) + "');", true);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            AjaxRequest?.Invoke(this, new AjaxRequestEventArgs(eventArgument));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.ClientScript.GetPostBackEventReference(this, "");
        }
    }

    public class AjaxRequestEventArgs : EventArgs
    {
        internal AjaxRequestEventArgs(string argument)
        {
            Argument = argument;
        }

        public string Argument { get; private set; }
    }

    public class RadAjaxLoadingPanel : Panel
    {
    }

    public class RadScriptBlock : PlaceHolder
    {
    }

    public class RadStyleSheetManager : Control
    {
    }
}
