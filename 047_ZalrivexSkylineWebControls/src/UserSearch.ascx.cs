/*
 * Lets a page pick users or roles from a searchable list and hand the chosen ones to a listener.
 * Each load sets the labels and makes sure one type is selected in radType, then PopulateList
 * fills lstResults. Users come from the EF context, filtered by an application name built from the
 * portal kept in ViewState. Roles come from Roles.GetAllRoles. Search, clear and type changes all
 * rebuild the list through PopulateList, and btnAdd passes the selected items to AddClicked along
 * with the chosen type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.DatabaseSpecific;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.EntityFramework;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.CollectionClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Setup.Database;

namespace Zalrivex.Skyline.Web.Controls

{
    public partial class UserSearch : Zalrivex.Skyline.Web.Controls.ControlBase
    {
        /// <summary>
        /// Handler signature for AddClicked: e maps each selected item's display text to its value,
        /// and type is the selected radType value.
        /// </summary>
        public delegate void OnAddClicked(object sender, Hashtable e, String type);

        public event OnAddClicked AddClicked;

        public delegate void OnSelectionChanged();

        public event OnSelectionChanged SelectionChanged;

        public ListSelectionMode SelectionMode
        {
            set { lstResults.SelectionMode = value; }
        }

        private bool preselect = false;

        /// <summary>
        /// Portal whose users are listed, kept in ViewState across postbacks; Guid.Empty means
        /// unset, and PopulateList then replaces it with PortalId.
        /// </summary>
        public Guid SelectedPortalId
        {
            get { return (ViewState["SelectedPortalId"] == null ? Guid.Empty : (Guid)ViewState["SelectedPortalId"]); }
            set { ViewState["SelectedPortalId"] = value; }
        }       

        /// <summary>
        /// Locks the radio list on its first item, which Translate labels as users, so only users
        /// can be searched; false leaves it unchanged.
        /// </summary>
        public bool DisableRoles
        {
            set
            {
                if (value == true)
                {
                    radType.Items[0].Selected = true;
                    radType.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Locks the radio list on its second item, labelled as roles; false leaves it unchanged.
        /// </summary>
        public bool DisableUsers
        {
            set
            {
                if (value == true)
                {
                    radType.Items[1].Selected = true;
                    radType.Enabled = false;
                }
            }
        }

        private bool raiseSelectionChanged = false;
        public bool RaiseSelectionChanged
        {
            get
            {
                return raiseSelectionChanged;
            }
            set
            {
                raiseSelectionChanged = value;
            }
        }

        public bool DisplayRadioButtons
        {
            set
            {
                radType.Visible = value;
            }
        }

        public bool HideAdd
        {
            set
            {
                btnAdd.Visible = !value;
            }
        }

        public string SelectedType
        {
            get
            {
                return radType.SelectedItem.Value;
            }
        }

        public ListItem SelectedItem
        {
            get
            {
                return lstResults.SelectedItem;
            }
        }

        public bool Preselect
        {
            set
            {
                preselect = value;
            }
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Runs on every load, before PopulateList, so radType always has a selected item when
            // later code reads SelectedItem.Value.
            Translate();

            if (!Page.IsPostBack)
            {
                PopulateList();

                // Hooks key presses in the search box to the client function enterPress, passing
                // the search button's client id.
                this.txtSearch.Attributes.Add("onkeypress", "return enterPress(event,'" + btnSearch.ClientID + "')");
            }

            if (raiseSelectionChanged == true)
            {
                // Makes a list selection post back, so lstResults_SelectedIndexChanged can raise
                // SelectionChanged.
                lstResults.AutoPostBack = true;
            }
        }

        public void DoSearch()
        {
            // Runs the search button's handler directly, including its admin-path check; the event
            // arguments are a placeholder the handler ignores.
            this.btnSearch_Click(this, new ImageClickEventArgs(0, 0));
        }

        private void Translate()
        {
            radType.Items[0].Text = Translations.Common.Users;
            radType.Items[1].Text = Translations.Common.Roles;

            btnSearch.Text = Translations.Website.Search;
            if (radType.SelectedItem == null)
            {
                radType.Items[0].Selected = true;
            }

            // The add button text follows the current type, so it is refreshed on each load after
            // a type change.
            if (radType.SelectedItem.Value.ToLower() == "users")
            {
                btnAdd.Text = Translations.Website.AddSelectedUsers;
            }
            else
            {
                btnAdd.Text = Translations.Website.AddSelectedRoles;
            }
        }

        /// <summary>
        /// Empties the list and then rebuilds it from whatever text is still in the search box, so
        /// a non-empty box brings back the filtered results.
        /// </summary>
        public void ClearSelection()
        {
            lstResults.Items.Clear();

            if (raiseSelectionChanged == true)
            {
                SelectionChanged();
            }

            // Repopulate
            PopulateList();
        }

        private void PopulateList()
        {
            string searchtext = this.txtSearch.Text.Trim();

            ArrayList list = new ArrayList();
            if (radType.SelectedItem.Value.ToLower() == "users")
            {
                // Users
                // Only display users in the current scope
                SkylineEntities ctx = ContextFactory.GetEfContextPerRequest();
                // The fallback is written back to ViewState, so later postbacks keep querying the
                // same portal.
                if (SelectedPortalId == Guid.Empty)
                {
                    SelectedPortalId = PortalId;
                }
                // Null when no portal has this id; the user branch then adds nothing and an empty
                // list is bound.
                var applicationName = ctx.Portals.Where(p => p.PortalId == SelectedPortalId).Select(p => p.PortalName).FirstOrDefault();

                if (applicationName != null)
                {
                    // Users are matched on a prefixed, lower-cased portal name, e.g. portal "Main"
                    // gives "skyline:main".
                    applicationName = "skyline:" + applicationName.ToLower();

                    if (String.IsNullOrEmpty(searchtext))
                    {
                        List<User> users = ctx.Users.Where(u => u.ApplicationName == applicationName).OrderBy(u => u.UserName).ToList();
                        foreach (var u in users)
                        {
                            list.Add(new ListItem(u.UserName, u.UserId.ToString()));
                        }
                    }
                    else
                    {
                        // Case-insensitive substring match inside the query, e.g. "jo" matches
                        // "John" and "mojo"; results are sorted by user name.
                        List<User> users = ctx.Users.Where(u => u.ApplicationName == applicationName && u.UserName.ToLower().Contains(searchtext.ToLower())).OrderBy(u => u.UserName).ToList();
                        foreach (var u in users)
                        {
                            list.Add(new ListItem(u.UserName, u.UserId.ToString()));
                        }
                    }
                }
            }
            else
            {
                //Roles
                foreach (string role in Roles.GetAllRoles())
                {
                    if (searchtext.Length == 0)
                    {
                        list.Add(new ListItem(role, role));
                    }
                    else if (role.ToLower().IndexOf(searchtext.ToLower()) > -1)
                    {
                        list.Add(new ListItem(role, role));
                    }
                }
            }

            // The items are ListItem objects, so their Text and Value properties serve as the
            // bound fields.
            lstResults.DataSource = list;
            lstResults.DataTextField = "Text";
            lstResults.DataValueField = "Value";
            lstResults.DataBind();
        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            Hashtable results = new Hashtable();
            foreach (ListItem li in lstResults.Items)
            {
                if (li.Selected.Equals(true))
                {
                    // Keys are display texts, so Hashtable.Add throws if two selected items share
                    // the same text.
                    results.Add(li.Text, li.Value);
                }
            }

            AddClicked(this, results, radType.SelectedItem.Value);
        }

        protected void radType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // ClearSelection already raises SelectionChanged when raising is enabled and
            // repopulates, so with raising on, subscribers are notified twice for one type change.
            ClearSelection();

            if (raiseSelectionChanged == true)
            {
                SelectionChanged();
            }

            PopulateList();
        }

        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            ClearSelection();
        }

        /// <summary>
        /// Picks the portal from SelectedPortalId, or otherwise from the request host, and
        /// registers its application name through ApplicationManager.
        /// </summary>
        private void SetRoleApplicationName()
        {
            PortalEntity currentPortal;
            if (SelectedPortalId != Guid.Empty)
            {
                currentPortal = PortalManager.GetPortal(SelectedPortalId);
            }
            else
            {
                currentPortal = PortalManager.GetPortal(PortalManager.GetPortalId(Request.Url.Host, Zalrivex.Skyline.Web.Pages.Global.GlobalWebsites));
            }

            ApplicationManager.SetTempApplicationName(currentPortal.ApplicationName);
        }

        #region Event Handlers

        protected void lstResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (raiseSelectionChanged == true)
            {
                SelectionChanged();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // If we're in the admin section, set the correct ApplicationName before searching for roles
            if (Request.Url.AbsolutePath.ToLower().Contains("/admin/"))
            {
                // Runs before PopulateList, so the application name is already registered when the
                // role list is read.
                SetRoleApplicationName();
            }

            PopulateList();
        }

        #endregion        
    }
}
