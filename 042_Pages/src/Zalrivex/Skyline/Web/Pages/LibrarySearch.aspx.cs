/*
 * Searches document libraries by the text in the Searchtxt query string and shows the matching
 * documents as thumbnails split into pages. A search click does not search in the postback: it
 * redirects to this page with the URL-encoded text, and bin_Search_Result reads the query string
 * back. When portal config allows libraries, the user's own documents are searched along with
 * shared ones; otherwise only shared documents are searched. The title and list widths depend on
 * whether the right and left tab columns are shown for this page. The list width calculation also
 * hides grid columns to fit the narrower layouts.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Web.Controls;
using Melnotec.zalriVex.Skyline.Pharos;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using LicenseHelper;
using App_Code;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class LibrarySearch : BasePage
    {
        protected RadWindow RadWindow1;
        protected RadWindowManager RadWindowManager2;
        protected HiddenField hidId;
        protected HiddenField hidcount;
        protected RadButton UxHomeButton;
        protected TextBox TxtSearch;
        protected ImageButton BtnSearch;
        protected RadLabel UxLabelAlert;
        protected HtmlGenericControl AlertPanel;
        protected Repeater rptThumbs;
        protected DataGrid GridView1;
        protected Pager Pager1;

        /// <summary>
        /// These are static, so one value is shared by every request in the application.
        /// GetListWidth writes them each time it runs.
        /// </summary>
        public static bool rightColVisible;
        public static bool leftColVisible;
        
        public static string vl = "";
        public static Guid bookdocid = Guid.Empty;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        public int TitleWidth
        {
            get { return GetTitleWidth(); }
        }

        public int ListWidth
        {
            get { return GetListWidth(); }
        }

        /// <summary>
        /// Not read or set anywhere in this page's code.
        /// </summary>
        public bool RemoteDocumentStore;


        public bool PullPrintLicensed
        {
            get
            {
                return false;
            }
        }

        public string ShowPrintQueueIcon
        {
            get
            {
                return "True";
            }
        }

        public bool ColourAnalysisOn
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// A page change reruns the search so the repeater is bound to the newly selected page of
        /// results.
        /// </summary>
        public void Pager1_Paged(object sender)
        {
            bin_Search_Result();
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            //need base call to get page language and portalID.
            base.Page_Load(sender, e);

            this.Master.LanguageHasChanged += MasterPage_LanguageChanged;
            // A Lib value in the query string overrides the profile's default library.
            hidId.Value = Request.QueryString["Lib"] ?? Profile.DefaultLibrary;



            if (!Page.IsPostBack)
            {
                // Client script makes Enter in the search box act on the search button, found by
                // its client ID.
                TxtSearch.Attributes.Add("onkeypress", "return enterPress(event,'" + BtnSearch.ClientID + "')");
            }
            if (!IsPostBack)
            {
                // --- master window
                RadWindowManager masterWindowManager = (RadWindowManager)Master.FindControl("MasterRadWindowManager1");
                // The shared master window is set up once, on the first request, with no status
                // bar, no title and a close button only.
                masterWindowManager.VisibleStatusbar = false;
                masterWindowManager.Title = "";
                masterWindowManager.Behaviors = WindowBehaviors.Close;
            


        }
        TranslateUi();
    }

    private void TranslateUi()
    {
    }

    private void bin_Search_Result()
    {
        // With no Searchtxt there is nothing to search, so the page is left unbound.
        if (string.IsNullOrEmpty(System.Web.HttpContext.Current.Request.QueryString["Searchtxt"])) return;
        // Text made only of whitespace sends the user back to the library list. Redirect ends the
        // response, so the return is a fallback.
        if (string.IsNullOrEmpty(System.Web.HttpContext.Current.Request.QueryString["Searchtxt"].Trim()))
        {
            System.Web.HttpContext.Current.Response.Redirect("~/Libraries.aspx");
            return;
        }

        string _Strquery = System.Web.HttpContext.Current.Request.QueryString["Searchtxt"];
        string str = _Strquery.Trim();
        TxtSearch.Text = str;
        var context = GetEfContext();

        string allowlibraries = ConfigHelper.GetConfig(Global.GlobalConfigs, "library.allowlibraries", this.PortalId);
        // The config value is compared without regard to case, so "True" or "TRUE" also turns on
        // the search of the user's own documents.
        if (allowlibraries.ToLower() == "true")
        {
            var results = BusinessLayer.LibraryManager.SearchUserAndSharedDocuments(this.CurrentUserGuid, Roles.GetRolesForUser(), str, context);
            if (results != null)
            {
                if (results.Any())
                {
                    this.Pager1.Visible = true;
                    // The repeater is bound to what the pager returns for the full result set, not
                    // to the results directly.
                    this.rptThumbs.DataSource = this.Pager1.GetData(results);
                    this.rptThumbs.DataBind();
                    this.AlertPanel.Visible = false;
                    this.UxLabelAlert.Text = string.Empty;
                }
                else
                {
                    // A null result and an empty result are both shown as "no documents found".
                    this.rptThumbs.DataSource = null;
                    this.rptThumbs.DataBind();
                    this.Pager1.Visible = false;
                    this.AlertPanel.Visible = true;
                    this.UxLabelAlert.Text = Translations.Website.NoDocumentsFound;
                }
            }
            else
            {
                this.rptThumbs.DataSource = null;
                this.rptThumbs.DataBind();
                this.Pager1.Visible = false;
                this.AlertPanel.Visible = true;
                this.UxLabelAlert.Text = Translations.Website.NoDocumentsFound;
            }
        }
        else
        {
            // This branch only toggles the repeater and the pager. It leaves AlertPanel and
            // UxLabelAlert as they are, so no "not found" message is shown here.
            var results = BusinessLayer.LibraryManager.SearchSharedDocuments(this.CurrentUserGuid, Roles.GetRolesForUser(), str, context);
            if (results != null)
            {
                if (results.Any())
                {
                    this.Pager1.Visible = true;
                    this.rptThumbs.DataSource = this.Pager1.GetData(results);
                    this.rptThumbs.DataBind();
                }
                else
                {
                    this.rptThumbs.DataSource = null;
                    this.rptThumbs.DataBind();
                    this.Pager1.Visible = false;
                }
            }
            else
            {
                this.rptThumbs.DataSource = null;
                this.rptThumbs.DataBind();
                this.Pager1.Visible = false;
            }
        }
    }

    public void DocSearch_LibraryClick(Guid libraryId)
    {
        Response.Redirect("Libraries.aspx?lid=" + libraryId);
    }

    public string GetFileSize(int kb)
    {
        return Zalrivex.Skyline.BusinessLayer.LibraryManager.FileSizeDisplay(kb);
    }



    /// <summary>
    /// Gives 685 when both tab columns are visible, 480 when only one is, and 320 when neither is.
    /// For example, left hidden and right shown gives 480.
    /// </summary>
    private int GetTitleWidth()
    {
        var context = GetEfContext();
        string lang = PreferenceHelper.GetUserLanguage();
        int langid = BusinessLayer.LanguageManager.GetPortalLanguage(this.PortalId, lang).LanguageId;
        string pageName = "Zalrivex.Skyline.Web.Pages";
        var colvisible = Zalrivex.Skyline.DatabaseLayer.Helpers.TabHelper.IsRightColVisible(context, this.PortalId, langid, pageName);
        var leftcolvisible = Zalrivex.Skyline.DatabaseLayer.Helpers.TabHelper.IsLeftColVisible(context, this.PortalId, langid, pageName);
        if (colvisible)
        {
            if (leftcolvisible)
            {
                return 685;
            }
        }
        if (colvisible || leftcolvisible)
        {
            return 480;
        }
        return 320;
    }


    /// <summary>
    /// Gives 530 with both columns visible. With one column it gives 410 and hides grid column 4.
    /// With neither it gives 320 and hides columns 2 and 4. The indexes refer to GridView1's column
    /// order.
    /// </summary>
    private int GetListWidth()
    {
        var context = GetEfContext();
        string lang = PreferenceHelper.GetUserLanguage();
        int langid = BusinessLayer.LanguageManager.GetPortalLanguage(this.PortalId, lang).LanguageId;
        string pageName = "Zalrivex.Skyline.Web.Pages";
        rightColVisible = Zalrivex.Skyline.DatabaseLayer.Helpers.TabHelper.IsRightColVisible(context, this.PortalId, langid, pageName);
        leftColVisible = Zalrivex.Skyline.DatabaseLayer.Helpers.TabHelper.IsLeftColVisible(context, this.PortalId, langid, pageName);
        if (rightColVisible == true && leftColVisible == true)
            return 530;
        else if (rightColVisible == true || leftColVisible == true)
        {
            GridView1.Columns[4].Visible = false;
            return 410;
        }
        else
        {
            GridView1.Columns[2].Visible = false;
            GridView1.Columns[4].Visible = false;
            return 320;
        }
    }

    #region Controls
    protected void BtnSearch_Click(object sender, EventArgs e)
    {
        // The text is URL-encoded for the round trip but not trimmed here. Whitespace-only text
        // still redirects to this page, and bin_Search_Result then sends it on to Libraries.aspx.
        if (!string.IsNullOrEmpty(TxtSearch.Text))
            System.Web.HttpContext.Current.Response.Redirect("~/LibrarySearch.aspx?Searchtxt=" + HttpUtility.UrlEncode(TxtSearch.Text) + "&Lib=" + Profile.DefaultLibrary);
        else
            System.Web.HttpContext.Current.Response.Redirect("~/Libraries.aspx");
    }

    protected void UxHomeButton_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Libraries.aspx");
    }
    #endregion
}

}
