/*
 * Shows one document library as either a list grid or a thumbnail repeater, and lets the user act
 * on the documents they have selected. Page_Load picks the library id from the "lid" query string
 * or the profile's default library and keeps it in the hidden field hidId. It then checks access
 * through ownership, role links or user links, and sets up the view control's buttons. The delete,
 * copy, move, concatenate and select-all handlers each walk whichever of GridView1 or rptThumbs
 * matches the current view type, and act on the LibraryItem controls flagged Selected. BindLibrary
 * fills the active view from LibraryManager.GetDocuments, sorted by the library's stored OrderBy
 * and paged by Pager1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.PdfHelper;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Library.Printing;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Telerik.Web.UI;
using System.IO;
using System.ServiceProcess;
using System.Drawing;
using System.Web.UI;
using System.Web.Security;
using Zalrivex.Skyline.Translations;
using App_Code;
using Common = Zalrivex.Skyline.Translations.Common;
using Order = Zalrivex.Skyline.Objects.Order;
using Website = Zalrivex.Skyline.Translations.Website;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Libraries : BasePage
    {

        /// <summary>
        /// Hides the base Profile with a cast of the current HttpContext profile; the as-cast
        /// yields null if the profile is not a ProfileCommon. Page_Load and BtnSearch_Click read
        /// DefaultLibrary through it.
        /// </summary>
        protected new ProfileCommon Profile
        {

            get { return HttpContext.Current.Profile as ProfileCommon; }
        }

        /// <summary>
        /// An as-cast, so the value is null when the running application instance is not the
        /// generated global_asax type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {

            get { return this.Context.ApplicationInstance as ASP.global_asax; }
        }

        /// <summary>
        /// Page_Load subscribes to LanguageHasChanged on this and looks up MasterRadWindowManager1
        /// in it, so the page needs a master of this type; any other master gives null here.
        /// </summary>
        public MasterPage Master

        {

            get { return this.Page.Master as MasterPage; }
        }
        /// <summary>
        /// Static, so the value is one per application domain and is shared by every request and
        /// user rather than held per page instance.
        /// </summary>
        public static Guid bookdocid = Guid.Empty;
        /// <summary>
        /// Static like bookdocid; GetListWidth overwrites both flags on each call, so every request
        /// sees whatever the latest call wrote.
        /// </summary>
        public static bool rightColVisible;
        public static bool leftColVisible;
        /// <summary>
        /// Not cached: each read runs GetTitleWidth again, which resolves the language and queries
        /// the tab column settings afresh.
        /// </summary>
        public int TitleWidth
        {
            get
            {
                return GetTitleWidth();
            }
        }
        /// <summary>
        /// Reading this has a side effect, because GetListWidth may hide grid columns 2 and 4 while
        /// it computes the width.
        /// </summary>
        public int ListWidth
        {
            get
            {
                return GetListWidth();
            }
        }

        /// <summary>
        /// Set only on the first, non-postback load, from CacheThumbnails. It is a plain field, not
        /// kept in view state, so on postbacks it keeps its default of false.
        /// </summary>
        public bool RemoteDocumentStore;

        /// <summary>
        /// Worked out again on every read from configuration and the global licence flag; see
        /// GetPullPrintLicense.
        /// </summary>
        public bool PullPrintLicensed
        {
            get
            {
                return GetPullPrintLicense();
            }
        }

        public string ShowPrintQueueIcon
        {
            get
            {
                return "True";
            }
        }

        /// <summary>
        /// colourAnalysysSet records whether colourAnalysyis already holds the configured value.
        /// The page object lives for one request, so the cache lasts only that request.
        /// </summary>
        private bool colourAnalysysSet = false;
        private bool colourAnalysyis = false;
        /// <summary>
        /// Lazy: the first read queries the "Library.ColourAnalysis" setting and stores the result,
        /// and later reads in the same request return the stored value without another query.
        /// </summary>
        public bool ColourAnalysisOn
        {

            get
            {
                if (!colourAnalysysSet)
                {
                    colourAnalysyis = getColourAnalysisOn();
                    colourAnalysysSet = true;
                    return colourAnalysyis;
                }
                else
                {
                    return colourAnalysyis;
                }
            }
        }
        /// <summary>
        /// Set in Page_Load when the library owner is not the current user.
        /// LibraryView1_Concatenate reads it, and the Web Forms lifecycle runs control event
        /// handlers after Page_Load, so the value is already set by then.
        /// </summary>
        private bool sharedLibrary = false;
        /// <summary>
        /// Progress marker that Page_Load steps from 1 to 11 as it moves through its stages.
        /// </summary>
        private int section;
        #region Page events
        /// <summary>
        /// Any exception in any stage is caught at the end and sends the user to the error page.
        /// That includes a bad GUID in hidId, a missing library and an unknown default view type.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            try
            {
            
                section = 1;
                var context = GetEfContext();
                // One-time setup for the first request: search placeholder, Enter-key hook,
                // emptying this user's order queue, hiding the message panel and removing leftover
                // concatenation files.
                if (!Page.IsPostBack)
                {

                    TxtSearch.Text = Common.Search;
                    // Pressing Enter in the box calls the client function enterPress with the
                    // search button's client id, so Enter triggers BtnSearch rather than some
                    // other submit button.
                    TxtSearch.Attributes.Add("onkeypress", "return enterPress(event,'" + BtnSearch.ClientID + "')");
                    RemoteDocumentStore = CacheThumbnails();
                    section = 2;
                    // LibraryView1_SelectAll adds entries to Global.QueuedOrders for this user, so
                    // a fresh visit starts from an empty queue.
                    Global.RemoveUserFromOrderQueue(Global.UserId());
                    UxMessagePanel.Style["display"] = "none";

                    // Delete any temporary files in case the user has navigated away from the concat page
                    string concatTempDir = Server.MapPath("~/Concatenation/" + CurrentUserGuid);
                    // The folder is per user, named by the user's GUID under ~/Concatenation.
                    DeleteTempFilesAndFolder(concatTempDir);
                }

                // Runs after the first-load setup above, and before the library is resolved below.
                base.Page_Load(sender, e);

                // Subscribe to master page language switch events
                Master.LanguageHasChanged += MasterPage_LanguageChanged;

                section = 3;
                // Restores the selection count kept by LibraryView1 into the hidden field that the
                // client reads.
                hidcount.Value = LibraryView1.selitems.ToString();

                // The ?? only applies when "lid" is absent. An empty "lid" stays empty here. For
                // example, with "?lid=" hidId becomes "", and the branch below then falls back to
                // the profile's default library.
                hidId.Value = Request.QueryString["lid"] ?? Profile.DefaultLibrary;

                var isDefaultLibrary = false;
                // Reached when "lid" is present but empty, or when "lid" is absent and the profile
                // default is empty too. Each fallback to the profile default also marks the
                // library as the user's default.
                if (hidId.Value == string.Empty)
                {
                    if (Request.QueryString["lid"] != null)
                    {
                        if (Request.QueryString["lid"].ToString() != string.Empty)
                        {
                            hidId.Value = Request.QueryString["lid"].ToString();
                        }
                        else if (Profile.DefaultLibrary != string.Empty)
                        {
                            hidId.Value = Profile.DefaultLibrary;
                            isDefaultLibrary = true;
                        }
                    }
                    else if (Profile.DefaultLibrary != string.Empty)
                    {
                        hidId.Value = Profile.DefaultLibrary;
                        isDefaultLibrary = true;
                    }
                    if (hidId.Value != string.Empty)
                    {
                        // new Guid throws a FormatException on text that is not a GUID; the outer
                        // catch turns that into a redirect to the error page.
                        QueueSummary1.LibraryId = new Guid(hidId.Value);
                        QueueSummary1.DBContext = GetEfContext();
                    }
                }
                else
                {
                    if (hidId.Value != string.Empty)
                    {
                        section = 4;
                        QueueSummary1.LibraryId = new Guid(hidId.Value);
                        QueueSummary1.DBContext = GetEfContext();
                        // An exact string comparison, so the same GUID written in a different
                        // letter case does not count as the default library.
                        isDefaultLibrary = (hidId.Value == Profile.DefaultLibrary);
                    }
                }

                TranslateUi();
                section = 5;
                // If hidId is still empty here, because there is no "lid" and no default library,
                // new Guid throws and the user lands on the error page.
                LibraryView1.Library = LibraryManager.Get(new System.Guid(hidId.Value), CurrentUserGuid, Roles.GetRolesForUser());
                section = 6;
                var libraryEntity = LibraryManager.GetLibrary(new Guid(hidId.Value));

                // Any library that is not personal to the current user is shown in catalog mode.
                if (!libraryEntity.IsPersonalLibrary(CurrentUserGuid))
                {
                    LibraryView1.LibraryIsCatalog = true;
                }
                else
                {
                    LibraryView1.LibraryIsCatalog = false;
                }

                // security issue disallow access to library if user's role does not match role specified in role library
                // bug fix BA5188
                section = 7;
                // A library id with no matching row leaves library null, and reading OwnerId then
                // throws into the outer catch. The owner skips the role and user-link checks
                // below.
                Guid libraryId = new Guid(hidId.Value);
                var library = context.Libraries.Where(l => l.LibraryId == libraryId).FirstOrDefault();
                var isPublicLibrary = (library.OwnerId == CurrentUserGuid);
                if (!isPublicLibrary)
                {
                    var hasAccess = false;
                    // check role library
                    var roleid = context.RoleLibraries.Where(rl => rl.LibraryId == libraryId).Select(rl => rl.RoleId).ToList();
                    // Access is granted as soon as the user holds any one of the roles linked to
                    // this library.
                    if (roleid.Any())
                    {
                        foreach (var role in roleid)
                        {
                            if (Roles.IsUserInRole(role))
                            {
                                hasAccess = true;
                                break;
                            }
                        }
                    }
                    // Falls back to direct grants in UserLibraries. If there is neither a matching
                    // role nor a user link, the attempt is logged, a message is put in session for
                    // the error page, and the user is redirected.
                    if (!hasAccess)
                    {
                        // check user
                        var userIds = context.UserLibraries.Where(ul => ul.LibraryId == libraryId).Select(ul => ul.UserId).ToList();
                        if (!userIds.Contains(CurrentUserGuid))
                        {
                            Logging.ErrorLog("Libraries.aspx", "Page_Load",
                                    "This user does not have access to the library: " + library.Name);
                            Session["ErrorMessage"] = "This user does not have access to the library: " + library.Name;
                            Response.Redirect("~/Error/Error.aspx");
                        }
                    }
                }

                section = 8;
                {
                    // The library's own name is shown unless this is the user's default library;
                    // in that case the translated "My Library" text is shown.
                    var libName = context.Libraries.Where(l => l.LibraryId == libraryId).Select(l => l.Name).FirstOrDefault();

                    UxLibraryName.Text = isDefaultLibrary ? Website.MyLibrary : libName;

                    section = 9;

                    // Enum.Parse throws when the "Library.DefaultCatalogView" setting is missing
                    // or names no ViewType member, and that ends on the error page.
                    LibraryView1.DefaultCatalogView = (ControlBase.ViewType)Enum.Parse(typeof(ControlBase.ViewType), ConfigHelper.GetConfig(Global.GlobalConfigs, "Library.DefaultCatalogView", PortalId));

                    // Libraries where all users have full control enable the action buttons and
                    // select-all for everyone. Otherwise only the owner, a host or an admin gets
                    // them.
                    if (!libraryEntity.AllUsersHaveFullControl)
                    {
                        if (!libraryEntity.OwnerId.Equals(CurrentUserGuid) && !Global.IsHost() && !Global.IsAdmin())
                        {
                            LibraryView1.SetButtons(false);
                            selectAll.Visible = false;
                        }
                        else
                        {
                            LibraryView1.SetButtons(true);
                            selectAll.Visible = true;

                        }
                    }
                    else
                    {
                        LibraryView1.SetButtons(true);
                        selectAll.Visible = true;
                    }
                    if (!libraryEntity.OwnerId.Equals(CurrentUserGuid))
                    {
                        sharedLibrary = true;
                    }
                    section = 10;
                    {
                        if (!Page.IsPostBack)
                        {
                            // The master's window manager is set up once, on the first load: no
                            // status bar, an empty title, and only the close behaviour.
                            var masterRadWindowManager1 = (RadWindowManager)Master.FindControl("MasterRadWindowManager1");

                            masterRadWindowManager1.VisibleStatusbar = false;
                            masterRadWindowManager1.Title = "";
                            masterRadWindowManager1.Behaviors = WindowBehaviors.Close;
                        }
                        section = 11;
                        chk_selectall.Visible = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // The request URL is logged with the exception so the failing library id can be
                // seen in the query string.
                Global.LogError(ex, "Libraries Page_Load", Request.Url.AbsoluteUri);
                Response.Redirect("~/Error/Error.aspx");
            }
        }

        /// <summary>
        /// Deletes the files first, then each subfolder recursively, then the folder itself. When
        /// the folder does not exist, GetFiles throws DirectoryNotFoundException, which is logged
        /// and otherwise ignored. That is the usual case when no concatenation was started.
        /// </summary>
        private void DeleteTempFilesAndFolder(string tempDir)
        {
            try
            {
                //Create an instance for the directory
                DirectoryInfo di = new DirectoryInfo(tempDir);

                //Delete every file in the directory
                foreach (FileInfo fi in di.GetFiles())
                {
                    fi.Delete();
                }

                //Get a reference of each directory in that directory.
                foreach (DirectoryInfo diN in di.GetDirectories())
                {
                    //Delete the sub directory with all its files and folders.
                    diN.Delete(true);
                }

                //At the last delete / remove the main directory
                System.IO.Directory.Delete(tempDir);
            }
            catch(Exception e)
            {
                // The error is logged under the method name "DeleteAllFilesAndFolder", not the
                // name of this method.
                Logging.ErrorLog("Libraries", "DeleteAllFilesAndFolder", "Unexpected error: " + e.Message);
            }
        }

        /// <summary>
        /// Sets grid headers by column index, so indexes 0 to 4 must stay in the markup's column
        /// order: name, date, size, pages, owner. It also clears the select-all checkbox on every
        /// load, postbacks included.
        /// </summary>
        private void TranslateUi()
        {

            GridView1.Columns[0].HeaderText = Common.DocumentName;
            GridView1.Columns[1].HeaderText = Common.Date;
            GridView1.Columns[2].HeaderText = Common.Size;
            GridView1.Columns[3].HeaderText = Common.NumberOfPages;
            GridView1.Columns[4].HeaderText = Common.Owner;

            lblSelectAll.Text = Common.SelectAll;

            chk_selectall.Checked = false;
        }
        #endregion

        #region Child Control events
        /// <summary>
        /// Counts the selected items in whichever view is active and writes the count to both
        /// LibraryView1.selitems and the hidden field, so the two stay in step.
        /// </summary>
        public void LibraryItem1_ListItemSelected(object sender, EventArgs e)
        {

            var lstmode = LibraryView1.ViewType == ControlBase.ViewType.ListView;
            var counts = 0;
            if (lstmode)
            {
                foreach (DataGridItem itm in GridView1.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                        counts += 1;
                }
            }
            else
            {
                foreach (RepeaterItem itm in rptThumbs.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                        counts += 1;
                }

            }
            LibraryView1.selitems = counts;
            hidcount.Value = counts.ToString();
        }
        /// <summary>
        /// Rebinds the active view after Pager1 changes page, so the new page of documents is
        /// shown.
        /// </summary>
        public void Pager1_Paged(object sender)
        {
            BindLibrary("createddate");
        }

        /// <summary>
        /// Sorting comes from the library's OrderBy column. A null value, or one that matches no
        /// case label after trimming, falls to newest-first by CreatedDate. For example, "
        /// DocumentName_asc " trims to a match and sorts by file name A to Z. The labels must match
        /// the stored values exactly, spelling included.
        /// </summary>
        private void BindLibrary(string fieldname)
        {
            try
            {
                var lstmode = LibraryView1.ViewType == ControlBase.ViewType.ListView;
                GridView1.Visible = lstmode;
                rptThumbs.Visible = !lstmode;
                var context = GetEfContext();
                var libraryId = new Guid(hidId.Value);
                // The search filter comes from the SearchText query string value and is passed to
                // GetDocuments as it stands, or as null when absent.
                var searchString = Request.QueryString["SearchText"];
                var iq = LibraryManager.GetDocuments(libraryId, searchString, context);
                IOrderedQueryable<Document> q = null;
                var libraryOrderBy = context.Libraries.Where(l => l.LibraryId == libraryId).Select(l => l.OrderBy).FirstOrDefault();
                if (!string.IsNullOrEmpty(libraryOrderBy))
                    libraryOrderBy = libraryOrderBy.Trim();
                switch (libraryOrderBy)
                {
                    case "DateSubitted_desc":
                        q = iq.OrderByDescending(d => d.CreatedDate);

                        break;
                    case "DateSubitted_asc":
                        q = iq.OrderBy(d => d.CreatedDate);
                        break;

                    case "DocumentName_desc":
                        q = iq.OrderByDescending(d => d.FileName);
                        break;
                    case "DocumentName_asc":
                        q = iq.OrderBy(d => d.FileName);
                        break;
                    default:
                        q = iq.OrderByDescending(d => d.CreatedDate);
                        break;
                }

                

                if (lstmode)
                {
                    Pager1.Visible = true;
                    bookView.Visible = false;
                    // Pager1 takes the ordered query and returns only the current page as the data
                    // source.
                    GridView1.DataSource = Pager1.GetData(q);
                    GridView1.DataBind();
                }
                else
                {
                    Pager1.Visible = true;
                    bookView.Visible = false;
                    rptThumbs.DataSource = Pager1.GetData(q);
                    rptThumbs.DataBind();
                }
            }
            catch (Exception ex)
            {
                Global.LogError(ex, "Libraries BindLibrary", Request.Url.AbsoluteUri);
                Response.Redirect("~/Error/Error.aspx");
            }
        }
        /// <summary>
        /// Returns a CSS rule that hides the element with id leftbar.
        /// </summary>
        private string HideLeftString()
        {
            return "#leftbar{display:none;}";
        }
        /// <summary>
        /// Returns a CSS rule that hides the element with id rightbar.
        /// </summary>
        private string HideRightString()
        {
            return "#rightbar{display:none;}";
        }
        /// <summary>
        /// Each selected LibraryItem deletes its own document; unselected items are left alone.
        /// </summary>
        public void LibraryView1_Delete(object sender, EventArgs e)
        {
            var lstmode = LibraryView1.ViewType == ControlBase.ViewType.ListView;
            if (lstmode)
            {
                foreach (DataGridItem itm in GridView1.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                        libitem.Delete();
                }
            }
            else
            {
                foreach (RepeaterItem itm in rptThumbs.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                        libitem.Delete();
                }

            }
        }
        /// <summary>
        /// Checks the selected documents before sending them to Concatenate.aspx. Each must be a
        /// PDF of at most 100 pages, the library must not be shared, and at least one must be
        /// selected. On success it makes sure preview images exist and passes the selection through
        /// session.
        /// </summary>
        public void LibraryView1_Concatenate(object sender, EventArgs e)
        {
            var lstmode = LibraryView1.ViewType == ControlBase.ViewType.ListView;
            var isSelectAll = hidCkeckAll.Value;
            // "1" in hidCkeckAll means the client select-all checkbox was used. That is refused:
            // every item is unselected and the flag is reset to "0".
            if (isSelectAll == "1")
            {
                var str = "alert('Please select the documents to edit individually. Do not use the Select All checkbox');";
                Page.ClientScript.RegisterStartupScript(GetType(), "ConcatentateFileError", str, true);
                if (lstmode)
                {
                    foreach (DataGridItem itm in GridView1.Items)
                    {
                        var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                        libitem.Selected = false;
                    }

                }
                else
                {
                    foreach (RepeaterItem itm in rptThumbs.Items)
                    {
                        var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                        libitem.Selected = false;

                    }

                }
                hidCkeckAll.Value = "0";
            }
            else
            {
                var dStorePath = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", PortalId);
                Hashtable htb = new Hashtable();
                // ispdf starts true and becomes false at the first selected item that fails a
                // check. The scan then stops, and the documents already collected are not used.
                bool ispdf = true;
                bool livepagenumberCheck = false;
                if (lstmode)
                {
                    foreach (DataGridItem itm in GridView1.Items)
                    {
                        var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                        if (libitem.Selected)
                        {
                            // The extension is compared in lower case, so ".PDF" is accepted as
                            // well.
                            if (libitem.DocumentType.ToLower() != ".pdf")
                            {
                                ispdf = false;
                                break;
                            }
                            // A page count of 101 stops the scan with the page-limit message,
                            // while 100 passes. An id that is not a GUID, or a document with no
                            // stored count, gives 0 and passes.
                            var NumberOfPages = GetNUmberOfPages(libitem.DocumentId);
                            if (NumberOfPages > 100)
                            {
                                ispdf = false;
                                livepagenumberCheck = true;
                                break;
                            }
                            // The Hashtable maps document id to document name, and that pairing is
                            // what Concatenate.aspx receives through Session["Concat"].
                            htb.Add(libitem.DocumentId, libitem.DocumentName);
                        }
                    }
                }
                else
                {
                    foreach (RepeaterItem itm in rptThumbs.Items)
                    {
                        var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                        if (libitem.Selected)
                        {
                            if (libitem.DocumentType.ToLower() != ".pdf")
                            {
                                ispdf = false;
                                break;
                            }
                            var NumberOfPages = GetNUmberOfPages(libitem.DocumentId);
                            if (NumberOfPages > 100)
                            {
                                ispdf = false;
                                livepagenumberCheck = true;
                                break;
                            }
                            htb.Add(libitem.DocumentId, libitem.DocumentName);

                        }

                    }

                }
                // A shared library blocks editing even when every selected document passed the
                // checks.
                if (sharedLibrary)
                {
                    ispdf = false;
                }
                if (ispdf)
                {
                    if (htb.Count < 1)
                    {
                        // The alert is registered only when no block under the
                        // "ConcatentateFileError" key is found, so one request shows at most one
                        // such alert.
                        if (!Page.ClientScript.IsClientScriptBlockRegistered("ConcatentateFileError"))
                        {
                            var str = "alert('" + Website.NoDocumentSelected + "');";
                            Page.ClientScript.RegisterStartupScript(GetType(), "ConcatentateFileError", str, true);
                            return;
                        }
                    }
                    else
                    {
                        // For a document with id {id}, the PDF is read from
                        // Document.Directory/{id}/{id}.pdf and its previews live in
                        // Document.Directory/{id}/Preview.
                        foreach (DictionaryEntry entry in htb)
                        {
                            var fileId = entry.Key.ToString();
                            var filename = entry.Value.ToString();
                            var cachepath = Path.Combine(dStorePath, fileId);
                            var pdffilepath = Path.Combine(cachepath, fileId + ".pdf");
                            // call common function to make the dll reference reloadable
                            Zalrivex.Skyline.PdfHelper.Common.DllDirectory(HttpContext.Current.Server.MapPath("~/Lib"));

                            var pageCount = Zalrivex.Skyline.PdfHelper.Common.GetPdfPageCount(pdffilepath);
                            var docPreviewfilepath = Path.Combine(cachepath, "Preview");
                            var filecount = NumberOfExistingImages(docPreviewfilepath);
                            // Renders only when there are fewer images than pages. For example, 10
                            // pages with 7 images on disk renders all 10 pages again and renames
                            // the images; 10 images or more skips rendering.
                            if (filecount < pageCount)
                            {
                                Render rendr = new Render();
                                rendr.RenderPdfToImages(pdffilepath, docPreviewfilepath, pageCount, 72);
                                rendr.RenameImages(docPreviewfilepath);
                            }

                        }
                        // The selection must be in session before the redirect, because
                        // Response.Redirect ends the request here.
                        Session["Concat"] = htb;
                        Response.Redirect("~/Concatenate.aspx?LibraryId=" + hidId.Value);
                    }

                }
                else
                {
                    // Message priority: the page-limit message first, then the shared-library
                    // message, then the generic edit error. So a non-PDF selected in a shared
                    // library shows the shared-library text.
                    if (!Page.ClientScript.IsClientScriptBlockRegistered("ConcatentateFileError"))
                    {
                        string str;
                        if (livepagenumberCheck)
                        {
                            str = "alert('You cannot edit documents over 100 pages');";
                        }
                        else if (sharedLibrary)
                        {
                            str = "alert('You can only edit documents in your own library');";
                        }
                        else
                        {
                            str = "alert('" + Website.EditFileError + "');";
                        }
                       
                        Page.ClientScript.RegisterStartupScript(GetType(), "ConcatentateFileError", str, true);
                    }
                }


            }
        }

        /// <summary>
        /// Returns 0 when the id is not a GUID, when no document matches, or when the stored page
        /// count is null.
        /// </summary>
        private int GetNUmberOfPages(string docDocumentId)
        {
            Guid documentId;
            if (Guid.TryParse(docDocumentId, out documentId))
            {
                var context = GetEfContext();
                var result = context.Documents.Where(d => d.DocumentId == documentId).Select(d => d.NumberOfPages).FirstOrDefault();
                var pagecount = result.HasValue ? result.GetValueOrDefault() : 0; 
                return pagecount;
            }
            return 0;
        }

        /// <summary>
        /// Counts every file in the folder, whatever its name or type. A missing folder counts as
        /// 0, which makes the caller render all pages.
        /// </summary>
        private int NumberOfExistingImages(string path)
        {
            if (System.IO.Directory.Exists(path))
            {
                return Directory.GetFiles(path, "*").Length;
            }
            return 0;
        }

        /// <summary>
        /// Each selected item copies its own document into the destination library id that the view
        /// control supplies.
        /// </summary>
        public void LibraryView1_Copy(object sender, Guid destination)
        {
            var lstmode = LibraryView1.ViewType == ControlBase.ViewType.ListView;
            if (lstmode)
            {
                foreach (DataGridItem itm in GridView1.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                        libitem.Copy(destination);
                }
            }
            else
            {
                foreach (RepeaterItem itm in rptThumbs.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                        libitem.Copy(destination);
                }

            }
        }
        /// <summary>
        /// Works like LibraryView1_Copy, but each selected item moves its document to the
        /// destination library.
        /// </summary>
        public void LibraryView1_Move(object sender, Guid destination)
        {
            var lstmode = LibraryView1.ViewType == ControlBase.ViewType.ListView;
            if (lstmode)
            {
                foreach (DataGridItem itm in GridView1.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                        libitem.Move(destination);
                }
            }
            else
            {
                foreach (RepeaterItem itm in rptThumbs.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                        libitem.Move(destination);
                }
            }
        }
        /// <summary>
        /// Starts an order from the selected documents. It empties the user's queue, queues one
        /// Order per selected document, and redirects to ChooseDocumentType for the last selected
        /// one. For example, with A, B and C selected the queue holds three orders and did=C. With
        /// only A selected the queue is emptied again and did=A.
        /// </summary>
        public void LibraryView1_SelectAll(object sender, EventArgs e)
        {
            Global.RemoveUserFromOrderQueue(Global.UserId());
            var isItemselected = false;

            // loop through all the repeater list items
            var lstmode = LibraryView1.ViewType == ControlBase.ViewType.ListView;
            var counts = 0;
            if (lstmode)
            {
                string id = "";

                foreach (DataGridItem itm in GridView1.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                    {
                        id = libitem.DocumentId.ToString();

                        Global.QueuedOrders.Add(new Order
                        {
                            DocumentId = new Guid(libitem.DocumentId),
                            UserId = Global.UserId()
                        });

                        isItemselected = true;
                        counts += 1;
                    }
                }

                if (isItemselected && counts == 1)
                {
                    Global.RemoveUserFromOrderQueue(Global.UserId());
                }
                // Response.Redirect ends the request, so when anything was selected the message
                // box below is never reached. The page count in the query string comes from a
                // fresh document lookup.
                if (isItemselected)
                    Response.Redirect("ChooseDocumentType.aspx?did=" + id + "&pg=" + DocumentManager.GetDocument(new Guid(id)).NumberOfPages.ToString() + "&ChangeProduct=true");
            }
            else
            {
                string id = "";

                foreach (RepeaterItem itm in rptThumbs.Items)
                {
                    var libitem = (LibraryItem)itm.FindControl("LibraryItem1");
                    if (libitem.Selected)
                    {
                        id = libitem.DocumentId.ToString();

                        Global.QueuedOrders.Add(new Order
                        {
                            DocumentId = new Guid(libitem.DocumentId),
                            UserId = Global.UserId()
                        });

                        isItemselected = true;
                        counts += 1;
                    }
                }

                if (isItemselected && counts == 1)
                {
                    Global.RemoveUserFromOrderQueue(Global.UserId());
                }
                if (isItemselected)
                    Response.Redirect("ChooseDocumentType.aspx?did=" + id + "&pg=" + DocumentManager.GetDocument(new Guid(id)).NumberOfPages.ToString() + "&ChangeProduct=true");

            }

            if (!isItemselected)
            {
                // Nothing was selected: the user gets an alert and is sent back to Libraries.aspx.
                ShowMessageBox(Website.SelectMoreDocuments, "Libraries.aspx");
            }
        }

        /// <summary>
        /// Create a string representing file size.
        /// </summary>
        public string GetFileSize(int kb)
        {
            // Formatting is left to LibraryManager.FileSizeDisplay. On failure the error is logged
            // and the user is redirected, so the empty string is never shown.
            string filesize = string.Empty;

            try
            {
                filesize = LibraryManager.FileSizeDisplay(kb);
            }
            catch (Exception ex)
            {
                Global.LogError(ex, "Libraries GetFileSize", Request.Url.AbsoluteUri);
                Response.Redirect("~/Error/Error.aspx");
            }

            return filesize;

        }

        /// <summary>
        /// Flips the stored direction before rebinding. The stored default is descending, so the
        /// first sort click sets it to ascending.
        /// </summary>
        protected void GridView1_Sorting(object sender, DataGridSortCommandEventArgs e)
        {
            if (GridViewSortDirection == SortDirection.Descending)
            {
                GridViewSortDirection = SortDirection.Ascending;

            }
            else
            {
                GridViewSortDirection = SortDirection.Descending;
            }

            BindLibrary(e.SortExpression);

        }

        /// <summary>
        /// Kept in view state so it survives postbacks. When nothing is stored yet, Descending is
        /// written first, so later reads return the same value.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (ViewState["sortDirection"] == null)
                    ViewState["sortDirection"] = SortDirection.Descending;

                return (SortDirection)ViewState["sortDirection"];
            }

            set { ViewState["sortDirection"] = value; }
        }

        #endregion


        /// <summary>
        /// A page method called from client script. It adds a document id to the comma-separated
        /// "Previewed" session string. For example, "a" then "b" gives "a, b", and sending "a"
        /// again leaves it unchanged. The check is a substring match, so an id already contained
        /// anywhere in the string is not added twice.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static void AddIdToSession(string id)
        {
            if (HttpContext.Current.Session["Previewed"] == null)
                HttpContext.Current.Session["Previewed"] = id;
            else
            {
                if (!HttpContext.Current.Session["Previewed"].ToString().Contains(id))
                    HttpContext.Current.Session["Previewed"] = HttpContext.Current.Session["Previewed"] + ", " + id;
            }

        }



        /// <summary>
        /// Puts a document back in the basket only when it carries order information. It builds the
        /// JDF from the document's stored product XML and the "Jdf.Template" setting. ProductId and
        /// NumberOfPages are read with .Value, so both must have values here.
        /// </summary>
        private void ReOrderingDocument(Guid docid)
        {
            var document = DocumentManager.GetDocument(docid);

            if (document.OrderInformationPresent)
            {

                var jdfTemplateFile = ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.Template", PortalId);

                var JDF = Zalrivex.Skyline.Jdf.Manager.GetJDF(document.ProductXml, jdfTemplateFile);

                BasketManager.AddItem(GetEfContext(), CurrentUserGuid, document.DocumentId, document.ProductId.Value, JDF,
                   document.ProductXml, false, PortalId, document.FileName, document.NumberOfPages.Value, false);
            }

        }

        /// <summary>
        /// Registers two startup scripts on the page handling the request: an alert with the
        /// message under "key2", then a navigation to formname under "key3". The message is placed
        /// inside a single-quoted JavaScript string.
        /// </summary>
        public void ShowMessageBox(string _message, string formname)
        {
            Page _curPage = HttpContext.Current.Handler as Page;

            _curPage.RegisterStartupScript("key2", "<script>alert('" + _message + "');</script>");
            _curPage.RegisterStartupScript("key3", "<script>window.location.href = '" + formname + "';</script>");
        }

        /// <summary>
        /// The help target is chosen in order. Pull-print licensing redirects to the pull-print
        /// page. An empty or "none" help.library setting does nothing. A mailto: link redirects
        /// directly, and any other URL opens in RadWindow1.
        /// </summary>
        protected void LibrararyView1_Help(object sender, EventArgs e)
        {
            if (PullPrintLicensed)
            {
                Response.Redirect("~/pullprint/Default.aspx");
                return;
            }

            var url = ConfigHelper.GetConfigString("help.library", PortalId, GetEfContext());

            if (string.IsNullOrEmpty(url) || url == "none")
                return;

            if (url.ToLower().StartsWith("mailto:"))
            {
                Response.Redirect(url);
                return;
            }
            RadWindow1.NavigateUrl = url;
            // The handler removes itself after it first runs, so the window opens once, when the
            // page loads, and not again on later partial-postback loads.
            var js1 = "function f(){$find(\"" + RadWindow1.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "key", js1, true);
        }
        /// <summary>
        /// Both side columns visible gives 685, one column gives 480, and neither gives 320. The
        /// language falls back to "en-GB", and the language id falls back to 1042 when the portal
        /// has no matching language.
        /// </summary>
        private int GetTitleWidth()
        {
            var eFcontext = GetEfContext();
            var userLanguage = PreferenceHelper.GetUserLanguage() ?? "en-GB";
            var lang = LanguageManager.GetPortalLanguage(PortalId, userLanguage);
            var langId = lang != null ? lang.LanguageId : 1042;
            const string tabUrl = "Zalrivex.Skyline.Web.Pages";

            var isRightCol = TabHelper.IsRightColVisible(eFcontext, PortalId, langId, tabUrl);
            var isLeftCol = TabHelper.IsLeftColVisible(eFcontext, PortalId, langId, tabUrl);
            if (isRightCol)
            {
                if (isLeftCol)
                {
                    return 685;
                }
            }
            if (isRightCol || isLeftCol)
            {
                return 480;
            }

            return 320;



        }

        /// <summary>
        /// Like GetTitleWidth, it resolves the language the same way, but gives 510, 390 or 300. It
        /// also hides grid columns: with one side column visible it hides Owner (index 4), and with
        /// neither it hides Size (index 2) and Owner. It stores the two flags in the static fields.
        /// </summary>
        private int GetListWidth()
        {
            var eFcontext = GetEfContext();
            var userLanguage = PreferenceHelper.GetUserLanguage() ?? "en-GB";
            var lang = LanguageManager.GetPortalLanguage(PortalId, userLanguage);
            var langId = lang != null ? lang.LanguageId : 1042;
            const string tabUrl = "Zalrivex.Skyline.Web.Pages";

            rightColVisible = TabHelper.IsRightColVisible(eFcontext, PortalId, langId, tabUrl);
            leftColVisible = TabHelper.IsLeftColVisible(eFcontext, PortalId, langId, tabUrl);
            if (rightColVisible)
            {
                if (leftColVisible)
                {
                    return 510;
                }
            }
            if (rightColVisible || leftColVisible)
            {
                GridView1.Columns[4].Visible = false;
                return 390;
            }
            else
            {
                GridView1.Columns[2].Visible = false;
                GridView1.Columns[4].Visible = false;
                return 300;
            }
        }

        /// <summary>
        /// True only when the "PullPrint" setting equals "true", in any letter case, and
        /// Global.PullPrintLicensed is also set. A missing setting gives false.
        /// </summary>
        private bool GetPullPrintLicense()
        {
            var ppEnabled = ConfigHelper.GetConfig(Global.GlobalConfigs, "PullPrint", PortalId);
            if (string.IsNullOrEmpty(ppEnabled))
            {
                return false;
            }

            var isEnabled = ppEnabled.ToLower() == "true";

            if (Global.PullPrintLicensed)
            {
                return isEnabled;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Reads the setting without a portal id. When it is missing, the method stores "False" as
        /// the default and returns false. Text that bool.TryParse cannot read also gives false.
        /// </summary>
        private bool CacheThumbnails()
        {
            var cache = ConfigHelper.GetConfigString("Library.CacheThumbnails", context: GetEfContext());
            if (string.IsNullOrEmpty(cache))
            {
                // store a default value
                ConfigHelper.SaveConfigString("Library.CacheThumbnails", "False", context: GetEfContext());
                return false;
            }
            bool cachevalue = false;
            bool.TryParse(cache, out cachevalue);
            return cachevalue;
        }

        /// <summary>
        /// Read per portal. A missing or unparsable value gives false; unlike CacheThumbnails,
        /// nothing is written back.
        /// </summary>
        private bool getColourAnalysisOn()
        {
            var colourAnalysisOn = ConfigHelper.GetConfigString("Library.ColourAnalysis", PortalId, GetEfContext());
            if (string.IsNullOrEmpty(colourAnalysisOn))
            {
                return false;
            }
            bool colourvalue = false;
            bool.TryParse(colourAnalysisOn, out colourvalue);
            return colourvalue;
        }

        #region Search
        /// <summary>
        /// Ignores an empty box and the untouched placeholder text. Otherwise it URL-encodes the
        /// text and goes to LibrarySearch.aspx, passing the profile's default library rather than
        /// the library on show.
        /// </summary>
        protected void BtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(TxtSearch.Text) && TxtSearch.Text != Zalrivex.Skyline.Translations.Common.Search)
            {
                // redirect to search page
                HttpContext.Current.Response.Redirect("~/LibrarySearch.aspx?Searchtxt=" + HttpUtility.UrlEncode(TxtSearch.Text) + "&Lib=" + Profile.DefaultLibrary);
            }
        }



        #endregion
    }
}
