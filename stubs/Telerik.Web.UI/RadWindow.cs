// Stand-in for Telerik.Web.UI's RadWindow, RadWindowManager and WindowBehaviors (Telerik UI for
// ASP.NET AJAX is not available here): plain Panels; the manager holds the windows. RadAlert shows
// the message in a browser alert once the page has loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [Flags]
    public enum WindowBehaviors
    {
        None = 0,
        Resize = 1,
        Minimize = 2,
        Close = 4,
        Pin = 8,
        Maximize = 16,
        Move = 32,
        Reload = 64,
        Default = Resize | Minimize | Close | Pin | Maximize | Move | Reload
    }

    public class RadWindow : Panel
    {
        public string NavigateUrl { get; set; }
        public string Title { get; set; }
        public bool Modal { get; set; }
        public string OpenerElementID { get; set; }
        public string ClientCallBackFunction { get; set; }
        public WindowBehaviors Behaviors { get; set; } = WindowBehaviors.Default;
        public Unit Left { get; set; }
        public Unit Top { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(Title))
                writer.Write("<div>" + HttpUtility.HtmlEncode(Title) + "</div>");
            base.RenderContents(writer);
        }
    }

    public class RadWindowManager : Panel
    {
        /// <summary>
        /// Name of the client function run when a window closes.
        /// </summary>
        public string OnClientClose
        {
            get { return (string)ViewState["OnClientClose"]; }
            set { ViewState["OnClientClose"] = value; }
        }

        public string Title { get; set; }
        public bool VisibleStatusbar { get; set; }
        public WindowBehaviors Behaviors { get; set; } = WindowBehaviors.Default;

        /// <summary>The windows of the manager; adding one places it in the manager.</summary>
        public WindowCollection Windows
        {
            get { return new WindowCollection(this); }
        }

        public void RadAlert(string text, int? width, int? height, string title, string callBackFn)
        {
            Page.ClientScript.RegisterStartupScript(typeof(RadWindowManager), ClientID + "_alert" + text.GetHashCode(),
                "alert('" + HttpUtility.JavaScriptStringEncode(text) + "');", true);
        }
    }

    public class WindowCollection
    {
        private readonly RadWindowManager owner;

        internal WindowCollection(RadWindowManager owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.Controls.OfType<RadWindow>().Count(); }
        }

        public void Add(RadWindow window)
        {
            owner.Controls.Add(window);
        }

        public void Clear()
        {
            foreach (var window in owner.Controls.OfType<RadWindow>().ToList())
                owner.Controls.Remove(window);
        }
    }
}
