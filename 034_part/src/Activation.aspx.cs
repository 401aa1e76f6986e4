/*
 * Activates a user account from a link: on each request it reads an encrypted query-string value,
 * decrypts it into a user ID and reports the outcome in a label. An unparseable ID or an already
 * active user stops early with a message. Otherwise the user is marked active through the data
 * layer, using the context from GetEfContext.
 */
using System;
using System.Web;

using Zalrivex.Skyline.Web.Pages;

public partial class driver_Activation : BasePage
{
    protected System.Web.UI.WebControls.Label AdminTitle;
    protected Telerik.Web.UI.RadLabel UxLabelMessage;

    public MasterPage Master
    {
        get { return ((MasterPage)(this.Page.Master)); }
    }
    
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Subscribed on every load, postbacks included, because event handlers are not kept
        // between requests.
        Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);
               
        if(!Page.IsPostBack)
        {
            CreateUi();
            Translate();
        }

        if(Request.QueryString["3Xw6Xbrs"]!=null)
        {
            string code=LicenseHelper.Encryption.Decrypt(Request.QueryString["3Xw6Xbrs"].Trim());
        }

        if (Request.QueryString["agXyadek"] != null)
        {
            string code = LicenseHelper.Encryption.Decrypt(Request.QueryString["agXyadek"].Trim());
            Guid id = Guid.Empty;
            // A decrypted value that is not a GUID makes the constructor throw; the exception is
            // swallowed so id stays empty, and the check below reports it as invalid.
            try
            {
                id =new Guid(code);
            }
            catch (Exception)
            {
            }
            if (id == Guid.Empty)
            {
                UxLabelMessage.Text="The user ID is not valid";
                return;
            }
            if(Zalrivex.Skyline.BusinessLayer.UserManager.IsUserActive(id))
            {
                UxLabelMessage.Text= "This user is already activated";
                return;
            }

            // Passing false clears the inactive flag, and the returned bool chooses which message
            // is shown.
            bool resultsUpdate = Zalrivex.Skyline.DatabaseLayer.Helpers.UserHelper.UpdateUserInactive(id, false, GetEfContext());
            UxLabelMessage.Text= resultsUpdate?"Your user account is now activated":"There was a problem activating your user account";
        }
    }
    
    private void Translate()
    {
    }

    #region UI Methods
    
    private void CreateUi()
    {
        
    }
    #endregion
}
