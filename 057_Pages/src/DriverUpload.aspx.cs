/*
 * Lets the signed-in user choose the library that driver uploads go to by default, and keeps that
 * choice in their profile. On the first load, Page_Load shows the name of the stored library if
 * one is set. It fills a drop-down with the libraries returned for the user's id, roles and portal
 * application, and sets the translated captions. The submit handler writes the selected library id
 * back to the profile and refreshes the displayed name.
 */
using System;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Web.Profile;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Web.Pages;

using Zalrivex.Skyline.Translations;

using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.Dto.Responses;

public partial class UserAdmin_DriverUpload : BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e); 
        Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);
        if (!IsPostBack)
        {
            // An empty profile value means no default has been chosen yet; any other value is
            // parsed as a Guid, so it must be in Guid format or the Guid constructor throws.
            if (Profile.DefaultDriverUploadLibrary != string.Empty)
                CurrentLibrary.Text = LibraryManager.GetLibrary(new Guid(Profile.DefaultDriverUploadLibrary)).Name;

            //get the list of custom libraries for current user
            EntityCollection colCustom = LibraryManager.GetLibraries(base.CurrentUserGuid,
                                            Roles.GetRolesForUser(), PortalManager.GetPortal(
                                            base.PortalId).ApplicationName); 

          
            // Each item shows the library's "name" and carries its "libraryid" as the value, which
            // is what submitbutton_Click stores.
            this.DefaultLibDropDown.DataSource = colCustom;
            this.DefaultLibDropDown.DataTextField = "name";
            this.DefaultLibDropDown.DataValueField = "libraryid";
            this.DefaultLibDropDown.DataBind();

            DriverUploadLibraryHeader.Text = Website.ChooseDefaultLibraryForDriverUpload;
            CurrentLibLabel.Text = Website.CurrentDefaultLibrary;
            DefaultUploadLibraryDropDownLabel.Text = Website.NewDefaultLibrary;
            submitbutton.Text = Common.Submit;

        }
    }

    protected void submitbutton_Click(object sender, EventArgs e)
    {
        // The stored value is the libraryid string from DataValueField, the same text Page_Load
        // later parses with new Guid.
        Profile.DefaultDriverUploadLibrary = this.DefaultLibDropDown.SelectedValue;
        CurrentLibrary.Text = DefaultLibDropDown.SelectedItem.Text;
    }
}
