using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserAdmin_Libraries : BasePage
	{
        /// <summary>
        /// The Page_Load event handler registers the language change event, translates the page
        /// and shows the other shared libraries to administrators and hosts
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Reset on every request so the must-have-library message shows only on the postback
            // where a delete was refused.
            this.mustHaveLibraryLabel.Visible = false;

            //Make sure to register the the Page_LanguageChanged event
            Master.LanguageHasChanged += MasterPage_LanguageChanged;
            Translate();

            if (!Page.IsPostBack)
            {
                // Pressing a key in the name box goes through doButtonClick with the Add button's
                // client id, so the keypress can submit the new library without a mouse click.
                txtName.Attributes.Add("onKeyPress", "doButtonClick('" + btnAdd.ClientID + "',event)");

                // Only administrators and hosts get the panel of other users' and role libraries;
                // everyone else keeps the default visibility set in markup.
                if (Global.IsAdmin() || Global.IsHost())
                {
                    this.OtherSharedLibraries.Visible = true;
                }
            }
        }

		

		/// <summary>
		/// Translates all visible text in the libraries page
		/// </summary>
		private void Translate()
		{
			this.PersonalLibrariesHeaderLabel.Text = Zalrivex.Skyline.Translations.Website.MyPersonalLibraries;
            this.LibrariesHeader.Text = Zalrivex.Skyline.Translations.Website.ManagePersonalLibrariesandCatalogues;
			this.AddLibraryInfo.Text = Zalrivex.Skyline.Translations.Website.AddNewLibrary;
			this.LibraryNameLabel.Text = Zalrivex.Skyline.Translations.Website.LibraryName;
			this.btnAdd.Text = Zalrivex.Skyline.Translations.Website.Add;
			this.CataloguesHeaderLabel.Text = Zalrivex.Skyline.Translations.Website.MyCatalogues;

			grdLibraries.MasterTableView.Columns.FindByUniqueName("Name").HeaderText = Zalrivex.Skyline.Translations.Website.LibraryName;
			grdLibraries.MasterTableView.Columns.FindByUniqueName("IsDefault").HeaderText = Zalrivex.Skyline.Translations.Website.Default;
			DefaultLibraryError.Text = Zalrivex.Skyline.Translations.Website.MustHaveDefaultLibrary;
			CannotDeleteDefaultLibraryError.Text = Zalrivex.Skyline.Translations.Website.CannotDeleteDefaultLibraryError;

            SharedLibraries.MasterTableView.Columns.FindByUniqueName("Name").HeaderText = Zalrivex.Skyline.Translations.Website.CatalogueName;
			SharedLibraries.MasterTableView.Columns.FindByUniqueName("AllUsersHaveFullControl").HeaderText = Zalrivex.Skyline.Translations.Website.AllUsersHaveFullControl;
		}

		/// <summary>
		/// Supplies the current user's personal libraries to the grdLibraries grid
		/// </summary>
		protected void grdLibraries_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
		{
			grdLibraries.DataSource = LibraryManager.GetUserPersonalLibraries(this.CurrentUserGuid, CurrentUserName);
		}

		
		/// <summary>
		/// Deletes the library unless it is the default library or the last remaining one
		/// </summary>
		protected void confirmButton_Clicked(object sender, CommandEventArgs e)
		{
			//When the grid is rebinded I need to check the total number of libraries that are remaining after the delete,
			//the answer will not be known until the grid is rebound.
			int libraryCount = grdLibraries.Items.Count + SharedLibraries.Items.Count;
			// The count adds the personal and shared grid rows as currently bound, before the
			// delete. A value of 1 means this is the last library, so it is kept and the must-have
			// message shown instead.
			if (libraryCount > 1)
			{
				Guid delGuid = new Guid(e.CommandArgument.ToString());
				// Profile.DefaultLibrary is parsed as a Guid here, so it must hold a valid Guid
				// string; the default library can never be deleted from this page.
				if (new Guid(Profile.DefaultLibrary) != delGuid)
				{
					// The upload and document directories for this portal are passed so the delete
					// can work with files stored under them as well as the record.
					LibraryManager.Delete(delGuid, Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.Directory", this.PortalId), Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", this.PortalId));
					// The library tab is reset before the redirect, since the redirect ends the
					// request and any later step would not run.
					Master.ResetLibraryTab();
					// Redirecting to the page itself reloads both grids from the data store rather
					// than rebinding after a delete.
					Response.Redirect("Libraries.aspx");
				}
				else
				{
					CannotDeleteDefaultLibraryError.Visible = true;
				}
			}
			else
			{
				mustHaveLibraryLabel.Visible = true;
			}
		}

		

		/// <summary>
		/// Performs the event when the Add button on add library page is clicked by creating a new library and 
		/// adding to datastore and rebinding the libraries grid
		/// </summary>
		protected void btnAdd_Click(object sender, EventArgs e)
		{
			if (IsValid)
			{
				// The new library is created with the flag set to false, the same value the other
				// Update calls here pass for full control.
				LibraryManager.SetLibraryAndUserLibrary(CurrentUserGuid, txtName.Text, false);
				txtName.Text = string.Empty;
				// Rebind raises NeedDataSource again so the new library appears in the grid at
				// once.
				grdLibraries.Rebind();
			}
		}


		/// <summary>
		/// Called when the update library button is clicked
		/// Updates the library name and the default library
		/// </summary>
		/// <param name="source">the libraries grid</param>
		/// <param name="e">grid command event params</param>
		protected void grdLibraries_UpdateCommand(object source, GridCommandEventArgs e)
		{
			GridEditableItem editedItem = e.Item as GridEditableItem;

			// The library id comes from the grid's DataKeyValues, so "LibraryId" must be listed in
			// the table view's DataKeyNames.
			Guid LibraryId = new Guid(((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LibraryId"].ToString());
			string userLibraryName = ((TextBox)editedItem["Name"].Controls[0]).Text;
			CheckBox checkBoxIsDefault = (CheckBox)editedItem.FindControl("IsDefaultCB");
			bool isDefault = checkBoxIsDefault.Checked;
			if (!isDefault)
			{
				// Clearing the default tick on the current default library is refused and the edit
				// cancelled, so the user always keeps one default.
				if (new Guid(Profile.DefaultLibrary) == LibraryId)
				{
					DefaultLibraryError.Visible = true;
					e.Canceled = true;
				}
				else
				{
					LibraryManager.Update(LibraryId, userLibraryName, false);
				}
			}
			else
			{
				// Setting a new default is written both to the user record and to the profile, so
				// later checks against Profile.DefaultLibrary see the change in this session.
				LibraryManager.Update(LibraryId, userLibraryName, false);
				UserManager.SetDefaultLibrary(CurrentUserGuid, LibraryId);
				Profile.DefaultLibrary = LibraryId.ToString();
			}
		}

		/// <summary>
		/// Supplies the current user's shared libraries to the SharedLibraries grid
		/// </summary>
		protected void SharedLibraries_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
		{
			SharedLibraries.DataSource = LibraryManager.GetUserSharedLibraries(this.CurrentUserGuid);
		}


		/// <summary>
		/// Called when the update library button is clicked
		/// Updates the library name and full control setting
		/// </summary>
		/// <param name="source">the shared libraries grid</param>
		/// <param name="e">grid command event params</param>
		protected void SharedLibraries_UpdateCommand(object source, GridCommandEventArgs e)
		{
			GridEditableItem editedItem = e.Item as GridEditableItem;
			// Extract values from GUI
			System.Collections.Hashtable newValues = new System.Collections.Hashtable();
			editedItem.ExtractValues(newValues);

			Guid LibraryId = new Guid(((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LibraryId"].ToString());

			// The cast fails unless the AllUsersHaveFullControl column extracts a bool; the name
			// and flag are saved together.
			LibraryManager.Update(LibraryId, newValues["Name"].ToString(), (bool)newValues["AllUsersHaveFullControl"]);
		}

        protected void OtherLibraries_OnNeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            OtherLibraries.DataSource = LibraryManager.GetAllUserSharedLibraries(CurrentUserGuid, PortalId, GetEfContext());
        }

        protected void RoleLibraries_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            RoleLibraries.DataSource = LibraryManager.GetAllUserRoleLibraries(CurrentUserGuid,PortalId, GetEfContext());
        }

        #region Custom Properties
        /// <summary>
        /// Returns the current Profile
        /// </summary>
        protected new ProfileCommon Profile
        {
            // Hides the base Profile member with the typed ProfileCommon so DefaultLibrary can be
            // read and written directly.
            get { return (ProfileCommon)Context.Profile;}
        }

        /// <summary>
        /// Returns the current Application Instance
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
		{
			get {return (ASP.global_asax)Context.ApplicationInstance;}
		}

        /// <summary>
        /// Returns the current master page
        /// </summary>
        public new MasterPage Master
        {
            // Typed master page, needed for LanguageHasChanged and ResetLibraryTab.
            get { return (MasterPage)base.Master; }
        }
        #endregion
    }
}
