/*
 * Renders an error page that does not use the site's base page. On first load it shows either a
 * general error text or the HTML-encoded "error" query value, with '|' turned into line breaks.
 * Before init it adds a ScriptManager with page methods enabled into the master's "plSm"
 * placeholder. It then applies a theme, looked up once per page instance from the portal id of the
 * per-request context.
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

public partial class Error_AzureError : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            string lErrorString = this.Request.QueryString["error"];
            if (string.IsNullOrEmpty(lErrorString))
            {
                // With no "error" parameter, or an empty one, the general Website.MinorError
                // resource text is shown.
                this.ErrorMsgLabel.Text = Website.MinorError;
            }
            else
            {
                // Turn each '|' into a line break
                if (lErrorString.Contains("|"))
                {
                    // Each character is encoded on its own so the inserted "<br/>" tags are the
                    // only raw markup; "a|<b>" becomes "a<br/>&lt;b&gt;".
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
                    // Without a '|' the whole value is encoded in one call, which gives the same
                    // output the per-character loop would.
                    this.ErrorMsgLabel.Text = HttpUtility.HtmlEncode(lErrorString);
                }
            }
        }
    }
    protected override void OnPreInit(EventArgs e)
    {
        // not defined in master so we have to put it on every page
        if (this.Master != null)
        {
            // The cast expects the master to hold a PlaceHolder with ID "plSm"; if none is found,
            // lPlaceHolder is null and the Add below throws.
            PlaceHolder lPlaceHolder = (PlaceHolder)this.Master.FindControl("plSm");
            ScriptManager lScriptManager = new ScriptManager();

            lScriptManager.EnablePageMethods = true;
            lScriptManager.ID = "ScriptManager";

            lPlaceHolder.Controls.Add(lScriptManager);
        }

        // ASP.NET only accepts a Theme assignment up to PreInit, so it is set here rather than in
        // Page_Load.
        this.Page.Theme = this.CurrentTheme;
    }
    //***************************************************************************************
    private string currentTheme;
    private string CurrentTheme
    {
        get
        {
            // The lookup repeats while the cached value is null or empty, so an empty result from
            // ThemeManager is fetched again on the next read.
            if (string.IsNullOrEmpty(this.currentTheme))
            {
                // Get current theme
                this.currentTheme = ThemeManager.Selected(this.PortalId);
            }

            return this.currentTheme;
        }
    }
    //***************************************************************************************
    private System.Guid PortalId
    {
        get
        {
            // Nothing is cached here; each read resolves the portal from the context the factory
            // returns for the current request.
            return ApplicationManager.PortalId(Zalrivex.Skyline.Setup.Database.ContextFactory.GetEfContextPerRequest());
        }
    }
}
