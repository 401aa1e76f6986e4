/*
 * Lets the user view and save their delivery address through the userAddress control. On first
 * load, Page_Init fills the control with the user's own delivery XML, or else with the portal's
 * selected delivery template, and records the matching template id in the hidden field.
 * btnSave_Click reads the edited XML back from the control and stores it on the user with that id.
 * Page_Load sets the form's default button and the captions.
 */
using System;
using System.Xml;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Dto.Requests;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Web.UserControls;
using Zalrivex.Skyline.Translations;
using System.Web.Profile;
using SD.LLBLGen.Pro.ORMSupportClasses;



namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserAdmin_ChangeAddress : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // DefaultButton needs an id relative to the form, so the master's UniqueID and one
                // separator are cut from the button's UniqueID; with a five-character master id,
                // the first six characters are removed.
                this.Page.Form.DefaultButton = this.btnSave.UniqueID.Substring(this.Master.UniqueID.Length + 1);
            }
            base.Page_Load(sender, e);
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);
            Translate();
        }


        protected void Page_Init(object sender, EventArgs e)
        {
            //if this is the first load of the page then load in the address from the user profile
            if (!Page.IsPostBack)
            {

                XmlDocument xdoc = new XmlDocument();
                UserEntity user = UserManager.GetUser(CurrentUserGuid);

                //if the user has an address then show it
                if (user.DeliveryXml.Length > 0)
                {
                    // The hidden field carries the template id across the postback so
                    // btnSave_Click can save the address against it.
                    hidId.Value = user.DeliveryTemplateId.ToString();
                    xdoc.LoadXml(user.DeliveryXml);

                    //load in the users address
                    userAddress.LoadXML(xdoc);
                } 
                else
                {
                    //they don't have one so load the default
                    DeliveryTemplateEntity de = DeliveryTemplateManager.Selected(PortalId);

                    // A new, unsaved entity means the portal has no selected template, so there is
                    // no address to edit; the save button is hidden and a message is shown
                    // instead.
                    if (de.IsNew)
                    {
                        btnSave.Visible = false;
                        NoAddress.Visible = true;
                    }
                    else
                    {
                        hidId.Value = de.DeliveryTemplateId.ToString();
                        xdoc.LoadXml(de.ProductXml);
                        this.userAddress.LoadXML(xdoc);
                    }
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            //grab the new users address and save it to the profile
            string honey = this.userAddress.Order.InnerXml;
            UserEntity user = UserManager.GetUser(CurrentUserGuid);
            // hidId must hold a Guid set in Page_Init; the address XML is saved with the user's
            // existing application and user names, and the user then returns to Default.aspx.
            UserManager.Update(CurrentUserGuid, user.ApplicationName, user.UserName, honey, new Guid(hidId.Value));
            Response.Redirect("Default.aspx");
        }

        private void Translate()
        {
            BackButton.Text = Common.Back;
            NoAddress.Text = Website.NoDeliveryAddressAvailable;
            btnSave.Text = Common.Save;
        }

    }
}
