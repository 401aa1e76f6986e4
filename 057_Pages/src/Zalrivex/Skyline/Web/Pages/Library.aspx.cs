/*
 * Manages who can use one library, picked by the lid query-string value. The first request loads
 * the library's name, owner, full-control flag and sort option, and fills the list of portal
 * users. Later postbacks act on the id kept in a hidden field and the owner id kept in view state.
 * Adding users or roles inserts any missing link rows, saves, and reloads the page; the grids get
 * their rows from LibraryManager and show the shared image when they have rows. Ownership
 * transfer, the full-control checkbox and the two sort options each write their change straight
 * back to the library record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Components;
using System.Data.Entity.Core;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.BusinessLayer.Extensions;
using Telerik.Web.UI;
using System.Data.Entity;
using Image = System.Web.UI.WebControls.Image;

namespace Zalrivex.Skyline.Web.Pages
{
    using Library = Zalrivex.Skyline.EntityFramework.Library;
    public partial class UserAdmin_Library : BasePage
    {

        //we are storing here because the value will not be availble after
        //the postback (when the user click the + button)
        private Guid LibraryOwnerId
        {
            // Falls back to Guid.Empty when nothing is stored, which is the case when the first
            // load found no library for the given id.
            get { return ViewState["LibraryOwnerId"] == null ? Guid.Empty : (Guid)ViewState["LibraryOwnerId"]; }
            set { ViewState["LibraryOwnerId"] = value; }
        }

        #region Properties

        protected Guid LibraryID
        {
            // Read from the hidden field on every call; an empty or malformed value makes the Guid
            // constructor throw, so handlers using this depend on the page having been opened with
            // a valid lid.
            get { return new Guid(hidLibraryID.Value); }
        }

        #endregion

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Runs on every request, postbacks included, and sets the header to the translated
            // default; on first load the owner branch below may then overwrite that header text.
            Translate();

            if (!Page.IsPostBack)
            {
                Guid libraryId = Guid.Empty;

                // get the library ID from the query string, to assign the roles too and the users too
                if (Request.QueryString["lid"] != null)
                {
                    hidLibraryID.Value = Request.QueryString["lid"].ToString();
                    // Guid.Parse throws on a lid that is not a Guid, so such a request stops here
                    // before any query.
                    libraryId = Guid.Parse(hidLibraryID.Value);
                }
                else
                {
                    // The single-argument Redirect ends the response, so the database lookup below
                    // is not reached without a lid.
                    Response.Redirect("~/Default.aspx");
                }

                using (SkylineEntities ctx = new SkylineEntities())
                {
                    //display the library name on the title
                    Library lib = ctx.Libraries.Where(l => l.LibraryId == libraryId).FirstOrDefault();
                    // When no library matches, the controls keep their markup defaults,
                    // LibraryOwnerId stays empty and only the user list is filled.
                    if (lib != null)
                    {
                        UxCheckBoxFullControl.Checked = lib.AllUsersHaveFullControl;
                        UxLabelLibrary.Text = lib.Name;
                        // Kept in view state so grdUsers_NeedDataSource1 and the transfer handler
                        // can use the owner id on later postbacks.
                        LibraryOwnerId = lib.OwnerId;
                        LibraryPermissionHeader.CssClass = "body";

                        // if the current user is not the owner of the library display that information
                        // to keep track of the people working on the box
                        if (CurrentUserGuid != lib.OwnerId)
                        {
                            // If no user matches, owner is null and the header shows only the
                            // "Library owner: " prefix.
                            string owner = ctx.Users
                                .Where(u => u.UserId == lib.OwnerId)
                                .Select(u => u.UserName)
                                .FirstOrDefault();

                            LibraryPermissionHeader.Text = "Library owner: " + owner;
                            LibraryPermissionHeader.CssClass = "library-title";
                            TransferOwner.Visible = true;
                        }

                        // A value such as "DocumentName_asc " is trimmed and selects the name
                        // option, while a null or empty value skips the trim and falls to the
                        // default case, selecting the date option.
                        string order = lib.OrderBy;
                        if (!String.IsNullOrEmpty(order))
                        {
                            order = order.Trim();
                        }
                        switch (order)
                        {
                            case "DateSubitted_desc":
                                UxOptionDate.Checked = true;
                                UxOptionName.Checked = false;
                                break;
                            case "DocumentName_asc":
                                UxOptionDate.Checked = false;
                                UxOptionName.Checked = true;
                                break;
                            default:
                                UxOptionDate.Checked = true;
                                UxOptionName.Checked = false;
                                break;
                        }
                    }


                    // fill the combo box with the list of users from the current portal
                    IEnumerable<User> users = LibraryManager.GetAllPortalUsers(PortalId, ctx);
                    // Each item's value is the user id as a string, which the transfer handler
                    // parses back into a Guid.
                    foreach (var user in users)
                    {
                        var item = new RadComboBoxItem();
                        item.Text = user.UserName;
                        item.Value = user.UserId.ToString();
                        UxListUsers.Items.Add(item);
                    }
                }
                // The blank item at index 0 stands for no selection, which the transfer handler
                // rejects.
                UxListUsers.Items.Insert(0, new RadComboBoxItem(string.Empty, string.Empty));
            }

            UserSearch1.SelectionMode = ListSelectionMode.Multiple;
            // Attached on every request because event subscriptions are not kept between requests;
            // without it the add button's postback would go unhandled.
            UserSearch1.AddClicked += new Web.Controls.UserSearch.OnAddClicked(UserSearch1_AddClicked);
        }

        /// <summary>
        /// Every entry in e is treated as a user id if type equals "users" in any letter case, and
        /// as a role id otherwise; each value is cast to string.
        /// </summary>
        private void UserSearch1_AddClicked(object sender, Hashtable e, string type)
        {
            SkylineEntities ctx = GetEfContext();

            var theLibrary = ctx.Libraries.Where(l => l.LibraryId == LibraryID).FirstOrDefault();
            // The checkbox state is saved together with the new links by the single SaveChanges
            // below.
            theLibrary.AllUsersHaveFullControl = UxCheckBoxFullControl.Checked;

            //first add every users in the list into the user library relation table
            foreach (DictionaryEntry item in e)
            {
                if (type.ToLower() == "users")
                {
                    // A value that is not a Guid string throws here, before anything is saved.
                    var userId = new Guid((string)item.Value);
                    // The match runs against the database, so a user already linked there is
                    // skipped and no second row is added.
                    UserLibrary li = ctx.UserLibraries.Where(ul => ul.LibraryId == LibraryID && ul.UserId == userId).FirstOrDefault();
                    if (li == null)//doesn't exist yet, create the reference
                    {
                        li = new UserLibrary();
                        li.UserLibraryId = Guid.NewGuid();
                        li.LibraryId = LibraryID;
                        li.UserId = userId;

                        ctx.UserLibraries.Add(li);
                    }
                }
                else
                {
                    // Roles are matched on application name as well as library and role, so the
                    // same role id under another application does not count as already linked.
                    RoleLibrary li = ctx.RoleLibraries.Where(rl => rl.ApplicationName == ApplicationName && rl.LibraryId == LibraryID && rl.RoleId == (string)item.Value).FirstOrDefault();
                    if (li == null)
                    {
                        li = new RoleLibrary
                        {
                            RoleLibraryId = Guid.NewGuid(),
                            ApplicationName = ApplicationName,
                            LibraryId = LibraryID,
                            RoleId = (string)item.Value
                        };

                        ctx.RoleLibraries.Add(li);
                    }
                }

            }

            ctx.SaveChanges();

            // Both grids are rebound and the selection cleared before the redirect, which reloads
            // the same URL so the first-load path fills every control again.
            grdUsers.Rebind();
            grdRoles.Rebind();
            UserSearch1.ClearSelection();

            //refresh
            Response.Redirect(Request.RawUrl);
        }

        protected void grdUsers_UpdateCommand(object source, GridCommandEventArgs e)
        {
            
        }

        /// <summary>
        /// Maps a row's edit flag to its access label: false gives "Read Only", true gives "Upload
        /// &amp; Delete".
        /// </summary>
        public string LinkText(bool edit)
        {
            if (!edit)
                return "Read Only";
            else
                return "Upload & Delete";
        }

        public void grdUsers_Delete(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            // CommandArgument must hold the user's id as a Guid string.
            LibraryManager.DeleteUser(new Guid(e.CommandArgument.ToString()), LibraryID);
            grdUsers.DataBind();
        }

        protected void grdUsers_NeedDataSource1(object source, GridNeedDataSourceEventArgs e)
        {
            // Passes the owner id from view state alongside the library id; it is Guid.Empty when
            // the first load found no library.
            grdUsers.DataSource = LibraryManager.GetUsers(LibraryID,LibraryOwnerId, GetEfContext());
        }

        protected void grdRoles_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            grdRoles.DataSource = LibraryManager.GetRoles(LibraryID);
        }

        public void DeleteUser(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            LibraryManager.DeleteUser(new Guid((string)e.CommandArgument), LibraryID);
            grdUsers.Rebind();

            // Checked after Rebind, so the count already reflects the row just removed.
            if (grdUsers.MasterTableView.Items.Count == 0)
            {
                // if we removed the only Read either way, or Read/Write
                // revert back the Library Image.
                Image1.ImageUrl = "../images/Library.png";
            }

        }

        public void DeleteRole(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            // The library id comes first here and the role id is passed as a plain string, unlike
            // DeleteUser.
            LibraryManager.DeleteRole(LibraryID, (string)e.CommandArgument);
            grdRoles.Rebind();
            //  change the library image if necessary
            if (grdRoles.MasterTableView.Items.Count == 0)
            {
                // if we removed the only Read either way, or Read/Write
                // revert back the Library Image.
                Image1.ImageUrl = "../images/Library.png";
            }

        }

        private void Translate()
        {
            BackButton.Text = Translations.Common.Back;
            LibraryPermissionHeader.Text = Translations.Website.ManageUserRolesForCatalogue;
            // translate the grid header
            grdRoles.MasterTableView.Columns.FindByUniqueName("AssignedRoles").HeaderText = Translations.Website.AssignedRoles;
            // These unique names must match the column names declared in the grid markup.
            grdUsers.MasterTableView.Columns.FindByUniqueName("AssignedUsers").HeaderText = Translations.Website.AssignedUsers;
            grdRoles.MasterTableView.NoMasterRecordsText = Translations.Website.NoRolesAssigned; 
            grdUsers.MasterTableView.NoMasterRecordsText = Translations.Website.NoUsersAssigned;
        }

        protected void grdUsers_DataBound(object sender, EventArgs e)
        {

            // Only a non-empty grid changes the image; the delete handlers put the plain image
            // back once a grid is empty. Admins and hosts get the transfer panel here even when
            // they own the library.
            if (grdUsers.MasterTableView.Items.Count > 0)
            {
                Image1.ImageUrl = "../images/LibraryS.png";

                if (Global.IsAdmin() || Global.IsHost())
                {
                    TransferOwner.Visible = true;
                }
            }
        }

        protected void grdRoles_DataBound(object sender, EventArgs e)
        {
            if (grdRoles.MasterTableView.Items.Count > 0)
            {
                Image1.ImageUrl = "../images/LibraryS.png";

                if (Global.IsAdmin() || Global.IsHost())
                {
                    TransferOwner.Visible = true;
                }
            }
        }

        protected void UxButtonTranferOwnership_Click(object sender, EventArgs e)
        {
            // ensure a selection is made
            if (UxListUsers.SelectedValue == string.Empty)
            {
                RadAjaxPanel1.Alert("Please select a user to transfer this library to");
                return;
            }

            // parse the selected user id
            Guid userId = Guid.Empty;
            // TryParse leaves Guid.Empty on failure, so the check below covers both an unparsable
            // value and an explicit empty Guid.
            Guid.TryParse(UxListUsers.SelectedValue, out userId);
            if (userId == Guid.Empty)
            {
                RadAjaxPanel1.Alert("Unable to transfer this library to this user");
                return;
            }

            Guid libraryId = Guid.Parse(hidLibraryID.Value);
            string libraryName = UxLabelLibrary.Text;
            // The owner id and library name are the ones captured at first load; the queries below
            // only change rows that still match them.
            Guid libraryOwnerId = LibraryOwnerId;
            var ctx = GetEfContext();
            var uls = from ul in ctx.UserLibraries join l in ctx.Libraries
                on ul.LibraryId equals l.LibraryId
                where ul.LibraryId == libraryId && ul.UserId == libraryOwnerId
                      && l.Name == libraryName
                select new { ul,l };
            //there is two user library which don't make sense but they are there.
            var ul1 = uls.FirstOrDefault();
            // Only the first joined row moves to the new user; any other row matching the same
            // owner and library keeps the old owner.
            if (ul1 != null)
                ul1.ul.UserId = userId;
            // If the stored owner or name changed since the page was loaded, lib is null and
            // OwnerId is left unchanged; e.g. after a transfer made from another browser, OwnerId
            // no longer equals libraryOwnerId.
            var lib = ctx.Libraries.Where(l => l.LibraryId == libraryId && l.OwnerId == libraryOwnerId && l.Name == libraryName).FirstOrDefault();
            if (lib != null)
                lib.OwnerId = userId;

            // The link-row move and the owner change are written in one SaveChanges.
            ctx.SaveChanges();

            // done passing the ownership, so redirect back to the Catalogue page
            Response.Redirect("~/UserAdmin/Libraries.aspx");
        }

        /// <summary>
        /// Saves on every toggle; when no library matches, nothing is written.
        /// </summary>
        protected void UxCheckBoxFullControl_CheckedChanged(object sender, EventArgs e)
        {
            var ctx = GetEfContext();
            Library theLibrary = ctx.Libraries.Where(l => l.LibraryId == LibraryID).FirstOrDefault();
            if (theLibrary != null)
            {
                theLibrary.AllUsersHaveFullControl = UxCheckBoxFullControl.Checked;
                ctx.SaveChanges();
            }

        }

        /// <summary>
        /// Clears the other option by hand and stores the sort key that Page_Load's switch reads
        /// back, so this string must match its case label exactly.
        /// </summary>
        protected void UxOptionName_CheckedChanged(object sender, EventArgs e)
        {
            UxOptionDate.Checked = false;
            Guid libraryId = Guid.Parse(hidLibraryID.Value);
            using (var ctx = new SkylineEntities())
            {
                Library theLibrary = ctx.Libraries.Where(l => l.LibraryId == libraryId).FirstOrDefault();
                theLibrary.OrderBy = "DocumentName_asc";
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Mirrors the name option, storing the date sort key that the switch in Page_Load also
        /// selects by default.
        /// </summary>
        protected void UxOptionDate_CheckedChanged(object sender, EventArgs e)
        {
            UxOptionName.Checked = false;
            Guid libraryId = Guid.Parse(hidLibraryID.Value);
            using (var ctx = new SkylineEntities())
            {
                Library theLibrary = ctx.Libraries.Where(l => l.LibraryId == libraryId).FirstOrDefault();
                theLibrary.OrderBy = "DateSubitted_desc";
                ctx.SaveChanges();
            }
        }
    }

}
