/*
 * Shows the site's error page on the common base page and subscribes to the master page's language
 * change event. On first load a host or administrator can force an exception through a "test"
 * query value. Otherwise the message is built from the "error" query value, encoding each
 * character and turning '|' into line breaks. Any text stored in session under "ErrorMessage" is
 * appended after it, with newlines turned into breaks, and then removed so it appears only once.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Error : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // The handler is attached on every load, postbacks included, because each request gets
            // a new page instance with no subscriptions.
            this.Master.LanguageHasChanged += MasterPage_LanguageChanged;

            if (!this.Page.IsPostBack)
            {
                string lTestString = this.Request.QueryString["test"];
                // Any non-empty "test" value counts; for users who are neither host nor
                // administrator the request falls through to the normal error display.
                if (!string.IsNullOrEmpty(lTestString))
                {
                    // If this is url test then throw an error 
                    // this error is only thrown for admins or hosts who has the right to change anything
                    if (UserManager.IsHost(BasePage.CurrentUserName, this.ApplicationName, this.PortalId))
                    {
                        // The deliberate throw lets the site's error handling be exercised; both
                        // roles throw the same message.
                        throw new Exception("test");
                    }
                    else if (UserManager.IsAdministrator(BasePage.CurrentUserName, this.ApplicationName, this.PortalId))
                    {
                        throw new Exception("test");
                    }
                }

                string lErrorString = this.Request.QueryString["error"];
                if (string.IsNullOrEmpty(lErrorString))
                {
                    this.ErrorMsgLabel.Text = Website.MinorError;
                }
                else
                {
                    // Turn each '|' into a line break
                    if (lErrorString.Contains("|"))
                    {
                        // For "Disk full|Retry" the label gets "Disk full<br/>Retry", with every
                        // other character HTML-encoded.
                        System.Text.StringBuilder lStringBuilder = new System.Text.StringBuilder();
                        foreach (char c in lErrorString)
                        {
                            if (c.ToString() == "|")
                            {
                                lStringBuilder.Append("<br/>");
                            }
                            else
                            {
                                lStringBuilder.Append(HttpUtility.HtmlEncode(c.ToString()));
                            }
                        }
                        this.ErrorMsgLabel.Text = lStringBuilder.ToString();
                    }
                    else
                    {
                        this.ErrorMsgLabel.Text = HttpUtility.HtmlEncode(lErrorString);
                    }
                }

                // Get localized error message.
                if (this.Session["ErrorMessage"] != null)
                {
                    string lErrorMessage = this.Session["ErrorMessage"].ToString();
                    // Only "\n" is replaced, so in a "\r\n" pair the "\r" stays in front of the
                    // inserted break.
                    lErrorMessage = lErrorMessage.Replace("\n", "<br/>");

                    // Two breaks separate the session message from the query or default text set
                    // above.
                    this.ErrorMsgLabel.Text += "<br/><br/>" + lErrorMessage;

                    // Removing the entry keeps the message from showing again on a later error
                    // page in the same session.
                    this.Session.Remove("ErrorMessage");
                }
            }
        }
    }
}
