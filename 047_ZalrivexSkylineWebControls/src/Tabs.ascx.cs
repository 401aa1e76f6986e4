/*
 * Builds the site's top navigation for the current portal. Page_Load reads the portal's tab
 * records into webTabs, binds the custom-page repeater and then calls CreateUi. CreateUi works out
 * a visibility flag for each known tab name from portal configuration, licence flags and the
 * user's roles. It then writes one raw HTML list item per visible tab into LiteralTabs, and the
 * tab for the running page gets the "current" CSS class. GetCustomUrl and getCSS are public
 * helpers that build a custom page's link and mark it current from the id query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library.CommonHelper;
using System.Text;
using App_Code;
using Zalrivex.Skyline.Library.Languages;
using System.Linq;
using Zalrivex.Skyline.PdfHelper;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages;

namespace Zalrivex.Skyline.Web.Controls
{
    public partial class Tabs : ControlBase
    {
        private string libraryview;
        private string libraryid;
        private bool enabled = true;
        /// <summary>
        /// Rebuilt on every Page_Load and read by CreateUi. The list's order is the order the tabs
        /// are rendered in.
        /// </summary>
        private List<WebSiteTab> webTabs = new List<WebSiteTab>();
        private bool showTemplates;

        public bool ShowTemplateTab
        {
            set { showTemplates = value; }
        }

        public bool Enabled
        {
            set { enabled = value; }
        }

        public string LibraryView
        {
            set { libraryview = value; }
        }

        public string LibraryId
        {
            set { libraryid = value; }
        }

        SkylineEntities getEfcontext()
        {
            return ContextFactory.GetEfContextPerRequest();
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Convert.ToBoolean accepts "true" or "false" in any case and turns a null setting
            // into false, which hides the menu. Any other text throws FormatException.
            if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.UseMenuTabs", base.PortalId)))
            {
                nav.Visible = true;
            }
            else
            {
                nav.Visible = false;
                Zalrivex.Skyline.Library.Debugging.Logging.DebugLog("Tabs", "Page_Load", "Tabs Visible: " + nav.Visible);
            }


            // The tab list is still built when nav is hidden; nav.Visible only decides whether the
            // menu is shown.
            LiteralTabs.Text = string.Empty;

            webTabs.Clear();

            if (webTabs.Count == 0)
            {
                // For multi-lingual websites
                string lang = string.Empty;

                // Picks a language in this order: the signed-in user's preference, then the
                // CulturePref cookie, then the portal's LookAndFeel.Language setting.
                if (Page.User.Identity.IsAuthenticated)
                {
                    lang = PreferenceHelper.GetUserLanguage();
                }
                else
                {
                    if (Request.Cookies["CulturePref"] != null)
                    {
                        lang = Request.Cookies["CulturePref"].Value;
                    }
                }

                if (lang == string.Empty)
                {
                    lang = ConfigHelper.GetConfig(Global.GlobalConfigs, "LookAndFeel.Language", base.PortalId);
                }

                lang = PreferenceHelper.GetUserLanguage();

                // Tab titles and URLs are loaded for whatever value lang holds at this point.
                var Tabs = TabHelper.GetPortalTabs(getEfcontext(), base.PortalId, lang);

                // Each record becomes a WebSiteTab. Order is copied, but the list is not sorted by
                // it, so the query's order is the render order.
                foreach (EntityFramework.Tab t in Tabs)
                {
                    WebSiteTab wst = new WebSiteTab();
                    wst.Name = t.Name;
                    wst.Title = t.Title;
                    wst.Url = t.Url;
                    // Order.Value throws InvalidOperationException when a record's Order is null,
                    // which stops the whole load.
                    wst.Order = t.Order.Value;
                    // List.Contains uses WebSiteTab's equality, so records it treats as equal are
                    // added only once.
                    if (!webTabs.Contains(wst))
                    {
                        webTabs.Add(wst);
                    }
                }
            }

            // The repeater is bound before CreateUi, which hides it again for anonymous users.
            BindCustomTabs();

            CreateUi();
        }

        /// <summary>
        /// Each flag starts with a default. For signed-in users it is recomputed from configuration
        /// and roles, and for anonymous users most flags are forced off. The loop then emits a link
        /// only for tab names whose flag is true.
        /// </summary>
        private void CreateUi()
        {
            bool ShowApproval = false;
            bool ShowTemplateMenu = showTemplates;
            bool ShowUploadMenu = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.AllowUpload", base.PortalId));
            bool showHome = true;
            bool ShowPaperOriginals = true;
            bool ShowLibraries = true;
            bool showOrders = true;
            bool showQuotes = true;
            bool ShowChiliPublisher = false;
            bool showUserForms = false;
            bool showVariableData = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Tabs.ShowVariableData", base.PortalId));
            bool showShop = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Tabs.ShowShop", base.PortalId));

            if (Page.User.Identity.IsAuthenticated)
            {
                SkylineEntities ef = getEfcontext();
                
                // A missing approval.required setting counts as off. The comparison ignores case,
                // so "ON" also turns approval on.
                string approvalRequired = ConfigHelper.GetPortalConfig(ef, "approval.required", base.PortalId) ?? "off";

                bool requireAppoval = approvalRequired.ToLower() == "on";

                // Only show to approvers when appoval is required
                if (Zalrivex.Skyline.Web.Pages.Global.IsApprover() && requireAppoval == true)
                {
                    ShowApproval = true;
                }
                else
                {
                    ShowApproval = false;
                }

                bool isHost = Zalrivex.Skyline.Web.Pages.Global.IsHost();
                bool isAdmin = Zalrivex.Skyline.Web.Pages.Global.IsAdmin();

                // Hosts and admins get the Upload tab even when Upload.AllowUpload is false.
                if (isHost || isAdmin)
                {
                    ShowUploadMenu = true;
                }

                if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.ShowPaperOriginalsTab", base.PortalId)))
                {
                    ShowPaperOriginals = false;
                }
                else
                {
                    ShowPaperOriginals = true;
                }

                // Quotes appear only when Pricing.Mode equals the Manual status name, ignoring
                // case; a null mode throws on ToLower.
                if (ConfigHelper.GetConfig(Global.GlobalConfigs, "Pricing.Mode", base.PortalId).ToLower() == OrderManager.PricingStatus.Manual.ToString().ToLower())
                {
                    showQuotes = true;
                }
                else
                {
                    showQuotes = false;
                }

                if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.ShowOrdersTab", base.PortalId)))
                {
                    showOrders = false;
                }
                else
                {
                    showOrders = true;
                }

                // Libraries appear when the portal allows them, and to hosts and admins regardless
                // of that setting.
                ShowLibraries = (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Library.AllowLibraries", base.PortalId)) || isHost || isAdmin) ? true : false;


                // Needs both the Global.TemplateManagerLicensed flag and the
                // BusinessStationery.ShowTab setting.
                ShowTemplateMenu = (Global.TemplateManagerLicensed == true && Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "BusinessStationery.ShowTab", base.PortalId)));

                // The Chili tab needs at least one workspace row for this portal and the
                // ChiliPublisherLicensed flag. Any() runs an existence query against the database.
                var chiliWorkspaces = ef.ChiliDocumentWorkspaces.Where(cdw => cdw.PortalId == PortalId);
                ShowChiliPublisher = chiliWorkspaces.Any() == false ? false : Global.ChiliPublisherLicensed == true ? true : false;

                if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "UserForms.ShowTab", base.PortalId)))
                {
                    showUserForms = false;
                }
                else
                {
                    showUserForms = true;
                }
            }
            else
            {
                // Anonymous users lose most tabs and the custom-page repeater. ShowPaperOriginals
                // keeps its default of true and showShop keeps its configured value, so those two
                // tabs can still render.
                showHome = false;
                ShowTemplateMenu = false;
                ShowUploadMenu = false;
                ShowLibraries = false;
                showOrders = false;
                showQuotes = false;
                ShowApproval = false;
                rptCustomPages.Visible = false;
                ShowChiliPublisher = false;

            }

            // ASP.NET compiles each .aspx page into a class derived from its code-behind class, so
            // BaseType.Name is the code-behind class name. For example, a page class Orders gives
            // "orders", which highlights the Orders tab.
            string strCurrent = Page.GetType().BaseType.Name.ToLower();

            LiteralTabs.Text = string.Empty;
            StringBuilder sbTabs = new System.Text.StringBuilder();

            foreach (WebSiteTab t in webTabs)
            {
                string strTabCSS = "";
                // Matching is exact and case-sensitive. A tab record whose Name is none of these
                // cases produces no output.
                switch (t.Name)
                {
                    case "Home":
                        if (showHome)
                        {
                            if (strCurrent == "default")
                            {
                                strTabCSS = "current";
                            }
                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                        }
                        break;
                    case "Upload":
                        if (ShowUploadMenu)
                        {
                            if (strCurrent == "upload")
                            {
                                strTabCSS = "current";
                            }

                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + "</span></a></li>");
                        }
                        break;
                    case "PaperOriginals":
                        if (ShowPaperOriginals)
                        {
                            if (strCurrent == "papercopies")
                            {
                                strTabCSS = "current";
                            }
                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                        }
                        break;
                    case "BusinessStationery":
                        if (ShowTemplateMenu)
                        {
                            // Any page class whose name starts with stationery marks this tab; for
                            // example, StationeryEdit gives "stationeryedit".
                            if (strCurrent.StartsWith("stationery"))
                            {
                                strTabCSS = "current";
                            }
                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                        }
                        break;
                    case "Libraries":
                        if (ShowLibraries)
                        {
                            if (strCurrent == "libraries")
                            {
                                strTabCSS = "current";
                            }
                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                        }
                        break;
                    case "Orders":
                        if (showOrders)
                        {
                            if (strCurrent == "orders")
                            {
                                strTabCSS = "current";
                            }
                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                        }
                        break;
                    case "Quotes":
                        if (showQuotes)
                        {
                            if (strCurrent == "quotes")
                            {
                                strTabCSS = "current";
                            }
                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                        }
                        break;
                    case "Approval":
                        if (ShowApproval)
                        {
                            if (strCurrent == "approval")
                            {
                                strTabCSS = "current";
                            }

                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                        }
                        break;
                    case "Chili":
                        // When Products.HideTab is true, only admins and hosts see the Chili tab.
                        // If the setting is missing or not a boolean, TryParse leaves false and
                        // the tab depends on ShowChiliPublisher alone.
                        bool hideProductsTab = false;
                        var confHideTab = ConfigHelper.GetConfigString("Products.HideTab", base.PortalId, getEfcontext());
                        bool.TryParse(confHideTab, out hideProductsTab);
                        if (hideProductsTab == true)
                        {
                            if (Global.IsAdmin() || Global.IsHost())
                            {
                                if (ShowChiliPublisher)
                                {
                                    if (strCurrent == "chili")
                                    {
                                        strTabCSS = "current";
                                    }
                                    sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                                }
                            }
                        }
                        else
                        {
                            if (ShowChiliPublisher)
                            {
                                if (strCurrent == "chili")
                                {
                                    strTabCSS = "current";
                                }
                                sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                            }
                        }
                        break;
                    case "Shop":
                        if (showShop)
                        {
                            if (strCurrent == "lytroditems")
                            {
                                strTabCSS = "current";
                            }
                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                        }
                        break;
                    case "UserForms":
                        if (showUserForms)
                        {
                            if (strCurrent == "userforms")
                            {
                                strTabCSS = "current";
                            }
                            sbTabs.AppendLine("<li><a href=\"" + t.Url + "\" class=\"" + strTabCSS + "\"><span>" + t.Title + @"</span></a></li>");
                        }
                        break;
                }
            }

            // Assigned once at the end, so the literal holds only the markup built in this pass.
            LiteralTabs.Text = sbTabs.ToString();
        }

        /// <summary>
        /// Binds rptCustomPages to the entries MenuManager.GetForTabs returns for this portal; the
        /// repeater's own template renders each entry.
        /// </summary>
        private void BindCustomTabs()
        {
            rptCustomPages.DataSource = MenuManager.GetForTabs(base.PortalId);
            rptCustomPages.DataBind();
        }

        private void SetCurrentTab()
        {
        }

        private void SetPermissions()
        {
        }

        /// <summary>
        /// ResolveUrl resolves the relative path from this control's folder, so "../" points one
        /// level above it. The Guid is written in its default hyphenated form.
        /// </summary>
        public string GetCustomUrl(Guid id)
        {
            return ResolveUrl("../CustomUserPage.aspx?id=" + id.ToString());
        }

        /// <summary>
        /// Returns "current" only when the id query-string value equals menuID's string form
        /// exactly. Guid.ToString is lowercase, so an id given in uppercase or in braces never
        /// matches. A missing or empty id returns an empty class.
        /// </summary>
        public string getCSS(Guid menuID)
        {
            if (Request.QueryString["id"] != null && Request.QueryString["id"] != String.Empty)
            {
                if (menuID.ToString() == Request.QueryString["id"].ToString())
                {
                    return "current";
                }
            }
            return "";
        }

        public void TranslateControls(Guid PortalID, int PageID, string culture)
        {
            
        }

    }
}
