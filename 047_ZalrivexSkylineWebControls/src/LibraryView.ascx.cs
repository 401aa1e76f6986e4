/*
 * A toolbar and library picker for a document library page, built on ASP.NET Web Forms and Telerik
 * controls. On the first request it seeds a hidden field with the current library id and fills the
 * library combo box with the user's own and shared libraries. It also fills the Move and Copy
 * drop-downs with libraries the user has full access to, and checks the button for the active
 * view. Later toolbar clicks are routed by command name to public events that the host page
 * handles, and most are followed by a redirect back to Libraries.aspx carrying that id. Toolbar
 * items are addressed by fixed index, so the markup order of the items must match the indices used
 * here.
 */
namespace Zalrivex.Skyline.Web.Controls
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI.WebControls;
    using Zalrivex.Skyline.Database.DatabaseSpecific;
    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.EntityClasses;
    using Zalrivex.Skyline.HelperClasses;
    using Zalrivex.Skyline.Web.Pages;
    using Zalrivex.Skyline.DatabaseLayer.FactoryClasses;
    using Telerik.Web.UI;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using System.Linq;
    using Zalrivex.Skyline.Setup.Database;

    #endregion

    public partial class LibraryView : ControlBase
    {
        #region Public Enums

        public enum Action
        {
            Delete,
            Move,
            Copy,
            SelectAll
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Set only on a non-postback request; on a postback it keeps its default false, and
        /// toolbar_PreRender picks the icon for item 7 from it.
        /// </summary>
        private bool pullPrint;
        private LibraryEntity library;
        /// <summary>
        /// Cache filled by the ViewType getter and read by SilverlightSelectedDocuments; it holds
        /// the enum default until ViewType has been read in the current request.
        /// </summary>
        private ViewType viewtype;
        private bool confirm;
        /// <summary>
        /// Backing field for selitems; the setter also writes the value to ViewState under "sh",
        /// but the getter returns only this field.
        /// </summary>
        private int sitems;

        #endregion

        #region Button Methods

        /// <summary>
        /// Enables or disables items 1 to 5 and item 7 together, leaving items 0 and 6 as they are;
        /// the indices depend on the toolbar markup order.
        /// </summary>
        public void SetButtons(bool enable)
        {
            if (enable)
            {
                this.toolbar.Items[1].Enabled = true;
                this.toolbar.Items[2].Enabled = true;
                this.toolbar.Items[3].Enabled = true;
                this.toolbar.Items[4].Enabled = true;
                this.toolbar.Items[5].Enabled = true;
                this.toolbar.Items[7].Enabled = true;
            }
            else
            {
                this.toolbar.Items[1].Enabled = false;
                this.toolbar.Items[2].Enabled = false;
                this.toolbar.Items[3].Enabled = false;
                this.toolbar.Items[4].Enabled = false;
                this.toolbar.Items[5].Enabled = false;
                this.toolbar.Items[7].Enabled = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Adds the library view stylesheet to the control named "head" two levels up; if that
        /// lookup finds nothing, FindControl returns null and the Add call throws.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Literal imprt = new Literal { Text = "<link rel='stylesheet' type='text/css' href='webcontrols/libraryview.css' />" };
            this.Parent.Parent.FindControl("head").Controls.Add(imprt);
        }

        public int selitems
        {
            get { return sitems; }
            set
            {
                sitems = value;
                ViewState["sh"] = value;
            }
        }

        /// <summary>
        /// Gives 1 when the cached view is Silverlight and 0 otherwise; it reads the viewtype
        /// field, so it reflects only an earlier ViewType read.
        /// </summary>
        public int SilverlightSelectedDocuments
        {
            get
            {
                return (this.viewtype == ViewType.Silverlight ? 1 : 0);
            }
        }

        /// <summary>
        /// Must be set by the host before Page_Load on the first request, because its LibraryId is
        /// written into hidId there.
        /// </summary>
        public LibraryEntity Library
        {
            get { return library; }
            set { library = value; }
        }

        public bool LibraryIsCatalog { get; set; }

        public ViewType DefaultCatalogView { get; set; }

        /// <summary>
        /// Each read refreshes the profile setting from the cookie or portal config and parses it
        /// case-insensitively; a cookie value that is not a ViewType name is ignored in favour of
        /// the portal config, and a config value that is not one makes Enum.Parse throw.
        /// </summary>
        public ViewType ViewType
        {
            get
            {
                // Without the cookie, the portal's "Library.DefaultView" config becomes the
                // profile value; a valid cookie value such as "thumbsview" overrides it.
                if (this.Request.Cookies["LibraryView"] == null)
                {
                    this.Profile.LibraryView = ConfigHelper.GetConfig(Global.GlobalConfigs, "Library.DefaultView", this.PortalId);
                }
                else
                {
                    ViewType cookieView;
                    this.Profile.LibraryView = Enum.TryParse(this.Request.Cookies["LibraryView"].Value, true, out cookieView)
                        ? this.Request.Cookies["LibraryView"].Value
                        : ConfigHelper.GetConfig(Global.GlobalConfigs, "Library.DefaultView", this.PortalId);
                }

                // Stores the parsed value in viewtype as well, so that
                // SilverlightSelectedDocuments can read it afterwards.
                this.viewtype = (ViewType)Enum.Parse(typeof(ViewType), this.Profile.LibraryView, true);

                return viewtype;
            }
        }

        #endregion

        #region Events

        public delegate void DeleteEventHandler(Object sender, EventArgs e);

        public delegate void ConcatenateEventHandler(Object sender, EventArgs e);

        /// <summary>
        /// Move and Copy hand the host the destination library as a Guid parsed from the clicked
        /// button's CommandArgument.
        /// </summary>
        public delegate void MoveEventHandler(Object sender, Guid destination);

        public delegate void CopyEventHandler(Object sender, Guid destination);

        public delegate void SelectAllEventHandler(Object sender, EventArgs e);

        public delegate void HelpEventHandler(Object sender, EventArgs e);

        /// <summary>
        /// These events are raised only from toolbar_onButtonClick; delete, move and copy are
        /// followed at once by a redirect.
        /// </summary>
        public event DeleteEventHandler Delete;

        public event ConcatenateEventHandler Concatenate;

        public event MoveEventHandler Move;

        public event CopyEventHandler Copy;

        public event SelectAllEventHandler SelecteAll;

        public event HelpEventHandler Help;

        #endregion

        #region Protected Overriden Methods

        /// <summary>
        /// Walks every drop-down in the toolbar and matches its buttons by CommandArgument,
        /// ignoring case, to set their captions. The button for the current view is checked, and
        /// the drop-down image is switched to that view's icon. The detailsview entry gets the
        /// ListView caption, and the listview entry gets the DetailsView caption.
        /// </summary>
        private void HighlightView()
        {
            foreach (var item in toolbar.Items)
            {
                if (item is RadToolBarDropDown)
                {

                    var dropdown = (RadToolBarDropDown)item;

                    foreach (RadToolBarButton button in dropdown.Buttons)
                    {
                        // Each this.ViewType read below re-checks the cookie and re-parses the
                        // profile value rather than using the cached field.
                        if (button.CommandArgument.ToLower() == "detailsview")
                        {
                            button.Text = Skyline.Translations.Website.ListView;

                            if (this.ViewType == ViewType.DetailsView)
                            {
                                button.Checked = true;
                                dropdown.ImageUrl = "~/images/LibraryToolBar/listview32x32.png";
                            }
                        }
                        if (button.CommandArgument.ToLower() == "listview")
                        {
                            button.Text = Skyline.Translations.Website.DetailsView;

                            if (this.ViewType == ViewType.ListView)
                            {
                                button.Checked = true;
                                dropdown.ImageUrl = "~/images/LibraryToolBar/detailview32x32.png";
                            }
                        }
                        if (button.CommandArgument.ToLower() == "thumbsview")
                        {
                            button.Text = Skyline.Translations.Website.ThumbsView;

                            if (this.ViewType == ViewType.ThumbsView)
                            {
                                button.Checked = true;
                                dropdown.ImageUrl = "~/images/LibraryToolBar/thumbview32x32.png";
                            }
                        }
                        if (button.CommandArgument.ToLower() == "catalogview")
                        {
                            button.Text = Skyline.Translations.Website.CatalogView;

                            if (this.ViewType == ViewType.CatalogView)
                            {
                                button.Checked = true;
                                dropdown.ImageUrl = "~/images/LibraryToolBar/detailview32x32.png";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binding, menu filling and highlighting happen only on the first request. Translate runs
        /// on every request, postbacks included.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            if (!this.Page.IsPostBack)
            {
                var context = ContextFactory.GetEfContextPerRequest();

                string ordering = ConfigHelper.GetConfigString("ordering.onedocumentonly", PortalId, context);

                // Multiple selection is off only when "ordering.onedocumentonly" equals "true" in
                // any case. For example, "TRUE" hides item 0, while an empty or missing value or
                // "false" keeps it visible.
                bool allowMultipleSelect = (!string.IsNullOrEmpty(ordering) && ordering.ToLower() == "true" ? false : true);

                if (!allowMultipleSelect)
                {
                    toolbar.Items[0].Visible = false;
                }

                // Keeps the current library id across postbacks so that Refresh and the combo
                // preselection below can use it; Library must not be null here.
                this.hidId.Value = this.library.LibraryId.ToString();

                // BindLibraries must run before the preselection block, because that block looks
                // up hidId among the combo items it adds.
                BindLibraries();
				
                BindMenus();

                HighlightView();

                // Selects the combo item whose value is the current library id, falling back to
                // index 0 when hidId is empty, no item matches, or the lookup throws.
                if (this.SharedLibrariesDropDown.Visible)
                {
                    int value = 0;
                    if (!string.IsNullOrEmpty(this.hidId.Value))
                    {
                        try
                        {
                            if (this.SharedLibrariesDropDown != null && this.SharedLibrariesDropDown.FindItemByValue(this.hidId.Value) != null)
                                value = this.SharedLibrariesDropDown.FindItemByValue(this.hidId.Value).Index;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    this.SharedLibrariesDropDown.SelectedIndex = value;
                }

                // Pull print is shown only when the portal's "PullPrint" config is "true" in any
                // case and Global.PullPrintLicensed is set; otherwise pullPrint stays false.
                bool showPullPrint = ConfigHelper.GetConfig(Global.GlobalConfigs, "PullPrint", PortalId).ToLower() == "true";

                pullPrint = Global.PullPrintLicensed ? showPullPrint : false;

                // If the 3D document view is switched off, hide the 3D option
                if (ConfigHelper.GetConfig(Global.GlobalConfigs, "3D_Document_View", PortalId).ToLower() == "false")
                {
                    // The drop-down is located by its text, a single space, and its fourth button
                    // is hidden; FindItemByText returns null when no item has that text.
                    var Menu = (RadToolBarDropDown)toolbar.FindItemByText(" ");
                    Menu.Buttons[3].Visible = false;
                }
            }
            Translate();
        }

        /// <summary>
        /// Response.Redirect with one argument ends the current response, so no code after a
        /// Refresh call runs in that request.
        /// </summary>
        private void Refresh()
        {
            this.Response.Redirect("Libraries.aspx?lid=" + this.hidId.Value);
        }

        /// <summary>
        /// For each drop-down whose ImageUrl contains "move" or "copy", appends one button per
        /// library from four sources in turn. First comes the user's own-named library, captioned
        /// MyLibrary. Then come the other libraries the user has full permission over, then
        /// full-access role libraries, then full-access user libraries. The lists are de-duplicated
        /// by exact name, so when two libraries share a name only the first becomes a button.
        /// </summary>
        private void BindMenus()
        {
            var roles = Roles.GetRolesForUser();
            var appName = this.CurrentMembershipProvider.ApplicationName;
            var context = ContextFactory.GetEfContextPerRequest();

            var group = LibraryManager.GetLibrariesUserHasFullPermissionOver(this.CurrentUserGuid, roles, appName);

            List<string> addedLibraryNames = new List<string>();

            foreach (var item in toolbar.Items)
            {
                if (item is RadToolBarDropDown)
                {
                    var menu = (RadToolBarDropDown)item;
                    // "move" is tested first, so an ImageUrl containing both words is filled only
                    // as a Move menu.
                    if (menu.ImageUrl.ToLower().Contains("move"))
                    {
                        //Reset names list
                        addedLibraryNames.Clear();

                        // Matching the user name ignores case, but the name list is checked by
                        // exact case. For user "Alice", a library "alice" is added here and
                        // skipped in the next loop.
                        foreach (var lib in group)
                        {
                            if (((LibraryEntity)lib).Name.ToLower() == this.CurrentUserName.ToLower())
                            {
                                addedLibraryNames.Add(((LibraryEntity)lib).Name);

                                RadToolBarButton button = new RadToolBarButton
                                {
                                    CommandName = "move",
                                    CommandArgument = ((LibraryEntity)lib).LibraryId.ToString(),
                                    Text = Skyline.Translations.Website.MyLibrary,
                                    ImageUrl = "~/images/user-16.png"
                                };

                                menu.Buttons.Add(button);
                            }
                        }

                        // Libraries already named in the list are skipped. The MyLibrary caption
                        // in this loop applies only to a library whose name differs from an added
                        // one just by case; for example, "ALICE" after "alice" is captioned
                        // MyLibrary a second time.
                        foreach (var lib in group)
                        {
                            if (!addedLibraryNames.Contains(((LibraryEntity)lib).Name))
                            {
                                addedLibraryNames.Add(((LibraryEntity)lib).Name);

                                RadToolBarButton button = new RadToolBarButton
                                {
                                    CommandName = "move",
                                    CommandArgument = ((LibraryEntity)lib).LibraryId.ToString(),
                                    Text = ((LibraryEntity)lib).Name.ToLower() == this.CurrentUserName.ToLower() ? Skyline.Translations.Website.MyLibrary : ((LibraryEntity)lib).Name
                                };

                                menu.Buttons.Add(button);
                            }
                        }

                        // Role libraries are compared by name with those from the full-permission
                        // group, so a role library that has the same name as an earlier one gets
                        // no button.
                        List<LibraryManager.LibraryDetails> fullRoleLibraries = LibraryManager.GetFullAccessRoleLibraries(this.CurrentUserGuid, appName, roles, context);

                        foreach (LibraryManager.LibraryDetails roleLib in fullRoleLibraries)
                        {
                            if (!addedLibraryNames.Contains(roleLib.Name))
                            {
                                addedLibraryNames.Add(roleLib.Name);

                                RadToolBarButton button = new RadToolBarButton
                                {
                                    CommandName = "move",
                                    CommandArgument = roleLib.LibraryId.ToString(),
                                    Text = roleLib.Name,
                                    ImageUrl = "~/images/LibraryS_small.png"
                                };

                                menu.Buttons.Add(button);
                            }
                        }

                        // User libraries come last and get a button only when their name has not
                        // been used by any of the earlier three sources.
                        List<LibraryManager.LibraryDetails> fullUserLibraries = LibraryManager.GetFullAccessUserLibraries(this.CurrentUserGuid, appName, context);

                        foreach (LibraryManager.LibraryDetails userLib in fullUserLibraries)
                        {
                            if (!addedLibraryNames.Contains(userLib.Name))
                            {
                                addedLibraryNames.Add(userLib.Name);

                                RadToolBarButton button = new RadToolBarButton
                                {
                                    CommandName = "move",
                                    CommandArgument = userLib.LibraryId.ToString(),
                                    Text = userLib.Name,
                                    ImageUrl = "~/images/LibraryS_small.png"
                                };

                                menu.Buttons.Add(button);
                            }
                        }
                    }
                    else if (menu.ImageUrl.ToLower().Contains("copy"))
                    {
                        //Reset names list
                        addedLibraryNames.Clear();

                        // Mirrors the Move branch with CommandName "copy", which
                        // toolbar_onButtonClick routes to the Copy event rather than Move.
                        foreach (var lib in group)
                        {
                            if (((LibraryEntity)lib).Name.ToLower() == this.CurrentUserName.ToLower())
                            {
                                addedLibraryNames.Add(((LibraryEntity)lib).Name);

                                RadToolBarButton button = new RadToolBarButton
                                {
                                    CommandName = "copy",
                                    CommandArgument = ((LibraryEntity)lib).LibraryId.ToString(),
                                    Text = Skyline.Translations.Website.MyLibrary,
                                    ImageUrl = "~/images/user-16.png"
                                };

                                menu.Buttons.Add(button);
                            }
                        }

                        foreach (var lib in group)
                        {
                            if (!addedLibraryNames.Contains(((LibraryEntity)lib).Name))
                            {
                                addedLibraryNames.Add(((LibraryEntity)lib).Name);

                                RadToolBarButton button = new RadToolBarButton
                                {
                                    CommandName = "copy",
                                    CommandArgument = ((LibraryEntity)lib).LibraryId.ToString(),
                                    Text = ((LibraryEntity)lib).Name.ToLower() == this.CurrentUserName.ToLower() ? Skyline.Translations.Website.MyLibrary : ((LibraryEntity)lib).Name
                                };

                                menu.Buttons.Add(button);
                            }
                        }

                        List<LibraryManager.LibraryDetails> fullRoleLibraries = LibraryManager.GetFullAccessRoleLibraries(this.CurrentUserGuid, appName, roles, context);

                        foreach (LibraryManager.LibraryDetails roleLib in fullRoleLibraries)
                        {
                            if (!addedLibraryNames.Contains(roleLib.Name))
                            {
                                addedLibraryNames.Add(roleLib.Name);

                                RadToolBarButton button = new RadToolBarButton
                                {
                                    CommandName = "copy",
                                    CommandArgument = roleLib.LibraryId.ToString(),
                                    Text = roleLib.Name,
                                    ImageUrl = "~/images/LibraryS_small.png"
                                };

                                menu.Buttons.Add(button);
                            }
                        }

                        List<LibraryManager.LibraryDetails> fullUserLibraries = LibraryManager.GetFullAccessUserLibraries(this.CurrentUserGuid, appName, context);

                        foreach (LibraryManager.LibraryDetails userLib in fullUserLibraries)
                        {
                            if (!addedLibraryNames.Contains(userLib.Name))
                            {
                                addedLibraryNames.Add(userLib.Name);

                                RadToolBarButton button = new RadToolBarButton
                                {
                                    CommandName = "copy",
                                    CommandArgument = userLib.LibraryId.ToString(),
                                    Text = userLib.Name,
                                    ImageUrl = "~/images/LibraryS_small.png"
                                };

                                menu.Buttons.Add(button);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the combo box from scratch. Own libraries are added first, de-duplicated by
        /// name, and the user's own-named library is placed at the top as MyLibrary. Shared
        /// libraries are then appended using a separate name list, so a shared library with the
        /// same name as an own library appears twice.
        /// </summary>
        private void BindLibraries()
        {
            string application = this.CurrentMembershipProvider.ApplicationName;
            var entities = ContextFactory.GetEfContextPerRequest();

            var ownLibs = LibraryManager.GetUserOwnLibraries(this.CurrentUserGuid, entities);

            RadComboBoxItem defaultLibItem = null;

            this.SharedLibrariesDropDown.Items.Clear();

            bool defaultLibAdded = false;

            List<string> addedLibraryNames = new List<string>();

            foreach (LibraryManager.LibraryDetails ownLib in ownLibs)
            {
                if (!addedLibraryNames.Contains(ownLib.Name))
                {
                    addedLibraryNames.Add(ownLib.Name);

                    // The flag is set and consumed in the same iteration at the insert below.
                    // Every own library whose name equals the user name regardless of case, and
                    // that has a distinct exact name, is inserted at index 0, and the last one
                    // processed ends up first.
                    if (ownLib.Name.ToLower() == this.CurrentUserName.ToLower() && !defaultLibAdded)
                    {
                        defaultLibItem = new RadComboBoxItem
                        {
                            Text = Skyline.Translations.Website.MyLibrary,
                            ImageUrl = "~/images/user-16.png",
                            Value = ownLib.LibraryId.ToString()
                        };

                        defaultLibAdded = true;
                    }
                    else
                    {
                        RadComboBoxItem item = new RadComboBoxItem
                        {
                            Text = ownLib.Name
                        };

                        // Counts the UserLibraries rows that link users to this library. For
                        // example, 2 rows give the shared icon, while 1 or 0 rows give the
                        // single-user icon.
                        var users = entities.UserLibraries.Where(ul => ul.LibraryId == ownLib.LibraryId).OrderBy(ul => ownLib.Name).ToList();

                        int userCount = users.Count();

                        item.ImageUrl = userCount > 1 ? "~/images/LibraryS_small.png" : "~/images/Library_small.png";
                        item.Value = ownLib.LibraryId.ToString();

                        this.SharedLibrariesDropDown.Items.Add(item);
                    }
                    if (defaultLibAdded)
                    {
                        SharedLibrariesDropDown.Items.Insert(0, defaultLibItem);
                        defaultLibAdded = false;
                    }
                }
            }

            // A fresh list means shared library names are de-duplicated only against each other,
            // not against the own libraries above.
            addedLibraryNames = new List<string>();

            List<LibraryManager.LibraryDetails> sharedLibraries = LibraryManager.GetUserSharedLibraries(this.CurrentUserGuid, application, entities);

            foreach (LibraryManager.LibraryDetails sharedLibrary in sharedLibraries)
            {
                if (!addedLibraryNames.Contains(sharedLibrary.Name))
                {
                    addedLibraryNames.Add(sharedLibrary.Name);

                    RadComboBoxItem item = new RadComboBoxItem
                    {
                        Text = sharedLibrary.Name,
                        Value = sharedLibrary.LibraryId.ToString(),
                        ImageUrl = "~/images/LibraryS_small.png"
                    };


                    this.SharedLibrariesDropDown.Items.Add(item);
                }
            }

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Dispatches on the lower-cased CommandName of a clicked button; a non-button item or an
        /// unlisted name does nothing. Delete, view, move and copy end with Refresh, while
        /// selectall, concatenate and help stay on the postback.
        /// </summary>
        protected void toolbar_onButtonClick(object sender, RadToolBarEventArgs e)
        {
            if (e.Item is RadToolBarButton)
            {
                RadToolBarButton button = e.Item as RadToolBarButton;

                string name = button.CommandName;

                switch (name.ToLower())
                {
                    case "selectall":
                        SelecteAll(this, new EventArgs());
                        break;
                    case "delete":
                        Delete(this, new EventArgs());
                        Refresh();
                        break;
                    case "view":
                        // The cookie holds the button's CommandArgument, such as "thumbsview", for
                        // one year. The ViewType getter parses it ignoring case on the next
                        // request, which the redirect in Refresh triggers.
                        HttpCookie view = new HttpCookie("LibraryView", button.CommandArgument);
                        view.Expires = DateTime.Now.AddYears(1);
                        this.Response.Cookies.Add(view);
                        Refresh();
                        break;
                    case "move":
                        // new Guid throws FormatException unless the CommandArgument, filled by
                        // BindMenus from a library id, is a Guid string.
                        Move(this, new Guid(button.CommandArgument));
                        Refresh();
                        break;
                    case "copy":
                        Copy(this, new Guid(button.CommandArgument));
                        Refresh();
                        break;
                    case "useradmin":
                        // Goes to the site-root user admin page rather than a path relative to the
                        // current page.
                        Response.Redirect("/UserAdmin/Libraries.aspx");
                        break;
                    case "concatenate":
                        this.Concatenate(this, new EventArgs());
                        break;
                    case "help":
                        Help(this, new EventArgs());
                        break;
                }
            }
        }

        /// <summary>
        /// Applies when the combo is data-bound to LibraryEntity items; the icon path comes from
        /// the library's ImageURL for the current user, prefixed with "~/".
        /// </summary>
        protected void SharedLibrariesDropDown_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            LibraryEntity library = (LibraryEntity)e.Item.DataItem;

            RadComboBoxItem item = e.Item;

            if (library != null && item != null)
            {
                item.ImageUrl = "~/" + library.ImageURL(this.CurrentUserGuid);
            }
        }

        /// <summary>
        /// Changing the selected library reloads the page with that library's id as the lid query
        /// value, the same form that Refresh uses.
        /// </summary>
        protected void SharedLibrariesDropDown_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            string selectedLibraryValue = SharedLibrariesDropDown.SelectedValue;

            if (selectedLibraryValue != null)
            {
                this.Response.Redirect("Libraries.aspx?lid=" + selectedLibraryValue);
            }
        }

        /// <summary>
        /// Sets tooltips by fixed toolbar index, so reordering the markup would attach them to the
        /// wrong buttons; item 7 gets its image in toolbar_PreRender instead.
        /// </summary>
        private void Translate()
        {
            this.toolbar.Items[2].ToolTip = Skyline.Translations.Website.CopySelected;
            this.toolbar.Items[3].ToolTip = Skyline.Translations.Website.MoveSelected;
            this.toolbar.Items[1].ToolTip = Skyline.Translations.Website.DeleteSelected;
            this.toolbar.Items[0].ToolTip = Skyline.Translations.Website.OrderThisDocument;
            this.toolbar.Items[4].ToolTip = Skyline.Translations.Website.LibrariesAndCatalogues;
            this.toolbar.Items[5].ToolTip = Skyline.Translations.Website.EditPDF;
        }

        /// <summary>
        /// Runs after the click handlers, so the icon for item 7 reflects pullPrint as it stands at
        /// the end of the request.
        /// </summary>
        protected void toolbar_PreRender(object sender, EventArgs e)
        {
            toolbar.Items[7].ImageUrl = pullPrint ? "~/images/LibraryToolBar/print-queue-32.png" : "~/images/LibraryToolBar/help-icon.png";
        }

        /// <summary>
        /// Returns to the libraries page without a lid value, unlike Refresh, which keeps the
        /// current library.
        /// </summary>
        protected void UxHomeButton_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Libraries.aspx");
        }

        #endregion

    }
}
