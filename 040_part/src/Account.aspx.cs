/*
 * Lets a signed-in user enter or confirm a billing account code, fills it in from a directory
 * lookup where possible, and stores it on the basket before sending the user to the confirmation
 * page. On first load, the per-portal settings XML supplies the directory connection, the name of
 * the attribute holding the code, and flags for whether the box is editable, whether the code is
 * required, and whether to redirect automatically. The directory search then pre-fills the code
 * and may skip the page entirely. Settings live only in instance fields, so a postback must read
 * the XML again before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.DirectoryServices;
using Telerik.Web.UI;


using Translations = Zalrivex.Skyline.Translations;
using BusinessLayer = Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Pages;

public partial class Accounts_Obteren_Account : BasePage, System.Web.SessionState.IRequiresSessionState
{
    private List<String> Settings;
    /// <summary>
    /// Created on first use and reused by later lookups in the same request; it stays null if
    /// creation fails.
    /// </summary>
    private DirectorySearcher DirSearch;

    //Account Settings
    private String DomainName, DomainUser, DomainPassword;
    /// <summary>
    /// AccountCodeField names the directory attribute holding the user's code; the name and
    /// description fields are plain values saved with the basket and copied to hidden fields.
    /// </summary>
    private String AccountCodeField, AccountNameField, AccountDescriptionField;
    /// <summary>
    /// These three flags are text from the XML and are turned into booleans with Convert.ToBoolean
    /// where they are used.
    /// </summary>
    private String TextBoxEditable;
    private String AccountCodeMandatory;
    private String RedirectAutomatically;
    

    /// <summary>
    /// Gets the context of the profile when the user has been authenticated. The profile context lets your code access information about the user, 
    /// which includes identity, roles, or profile properties. Use the ProfileCommon class to access the user profile when working in .NET Framework 4.5 applications 
    /// </summary>
    protected new ProfileCommon Profile
    {
        get
        {
            return (ProfileCommon)base.Context.Profile;
        }
    }

    /// <summary>
    /// represent the current skyline applition instance
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)base.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// the page load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Settings and the directory lookup run only on the first request, so on a postback every
        // settings field is null until GoToConfirmation reads them again.
        if (!IsPostBack)
        {
            // Load the Settings
            ReadSettings();
            // Needs the credentials, domain and attribute name that ReadSettings just filled in.
            // If it redirects, the response ends and the label setup below is not reached.
            ReadDomainSettings();

            // Set the account code text
            string accountCodeLabel = BusinessLayer.ConfigurationManager.GetValue("accounts.AccountCodeLabel", PortalId);
            // Falls back to the translated default when the portal has no custom label configured.
            AccountCodeLabel.Text = string.IsNullOrEmpty(accountCodeLabel) ? Translations.Website.AccountCode : accountCodeLabel;

            // Set the required validation error message
            RequiredFieldValidator1.ErrorMessage = BusinessLayer.ConfigurationManager.GetValue("IncorrectAccountCodeMessage", PortalId);

            UserPrompt.Text = BusinessLayer.ConfigurationManager.Getaccountcaption(PortalId);
        }


    }

    /// <summary>
    /// Load the Settings from the XML file
    /// </summary>
    private void ReadSettings()
    {
        string strFileName = Server.MapPath("~/Accounts/" + PortalId + "/settings.xml");
        XmlDocument doc = new XmlDocument();
        doc.Load(strFileName);


        // Selects the document's root element, so the loop body runs at most once. Each of the
        // nine child elements is read unconditionally and must be present.
        XmlNodeList nodeList = doc.SelectNodes("/AccountSettings");
        foreach (XmlNode node in nodeList)
        {
            DomainName = node["DomainName"].InnerText;
            DomainUser = node["DomainUser"].InnerText;
            DomainPassword = node["DomainPassword"].InnerText;
            AccountCodeField = node["AccountCode"].InnerText;
            AccountNameField = node["AccountName"].InnerText;
            AccountDescriptionField = node["AccountDescription"].InnerText;
            TextBoxEditable = node["TextBoxEditable"].InnerText;
            AccountCodeMandatory = node["AccountCodeMandatory"].InnerText;
            RedirectAutomatically = node["RedirectAutomatically"].InnerText;

            HfAccountName.Value = AccountNameField;
            HfAccountDescription.Value = AccountDescriptionField;
        }
        // An empty value leaves the box as the markup declares it, and a value that is not a
        // boolean disables it. For example, "True" enables the box and "maybe" disables it.
        if (TextBoxEditable.Length > 0)
        {
            try
            {
                UxAccountCode.Enabled = Convert.ToBoolean(TextBoxEditable.ToLower());
            }
            catch (Exception ex)
            {
                UxAccountCode.Enabled = false;
            }
        }

        // Only "true" turns on the validator and puts the Next button in its validation group;
        // "false" leaves the markup defaults, and an unparseable value disables the validator.
        if (AccountCodeMandatory.Length > 0)
        {
            try
            {
                if (Convert.ToBoolean(AccountCodeMandatory) == true) {
                    RequiredFieldValidator1.Enabled = true;
                    UxButtonNext.ValidationGroup = "Account";
                }

            }
            catch (Exception ex)
            {
                RequiredFieldValidator1.Enabled = false;

            }
        }
    }

    /// <summary>
    /// Load the user details
    /// </summary>
    private void ReadDomainSettings()
    {
        SearchResult response = null;
        String username = User.Identity.Name;

        response = SearchUserByUserName(GetDirectorySearcher(DomainUser, DomainPassword, DomainName), username);

        if (response != null)
        {
            // The code attribute may be absent for this user, in which case the box keeps its
            // current text and no redirect happens.
            if (response.GetDirectoryEntry().Properties[AccountCodeField].Value != null)
            {
                UxAccountCode.Text = response.GetDirectoryEntry().Properties[AccountCodeField].Value.ToString();
                bool redirect = false;
                try
                {
                    // Any value that is not a boolean, including empty, counts as no automatic
                    // redirect.
                    redirect = Convert.ToBoolean(RedirectAutomatically);
                }
                catch (Exception e) {
                    redirect = false;
                }
                if (!string.IsNullOrEmpty(UxAccountCode.Text)) {
                    if (redirect)
                    {
                        GoToConfirmation();

                    } 
                }
            }
        }
    }

    /// <summary>
    /// error catching, and send output to the end user
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="username"></param>
    /// <returns></returns>
    private SearchResult SearchUserByUserName(DirectorySearcher ds, String username)
    {
        // Matches only person objects of class user whose account name equals the escaped identity
        // name. Escaping stops characters in the name from changing the filter's structure.
        ds.Filter = "(&((&(objectCategory=Person)(objectClass=User)))(samaccountname=" + EscapeLdapFilterValue(username) + "))";

        ds.SearchScope = SearchScope.Subtree;

        ds.ServerTimeLimit = System.TimeSpan.FromSeconds(90);

        SearchResult results = null;
        try
        {
            // Returns the first match or null. Directory errors are shown on the page and also
            // produce null.
            results = ds.FindOne();
        }
        catch (Exception e) {
            ErrorLabel.Text = "Unable to find the '" + AccountCodeField + "' details for the user '" + username + "'. <br/><br/>Error Message: " + e.Message;
        }
        if (results != null)
        {
            return results ;
        }
        else
            return null;
    }

    /// <summary>
    /// escape the special characters of an LDAP filter value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static String EscapeLdapFilterValue(String value)
    {
        // Null or empty input is returned unchanged.
        if (string.IsNullOrEmpty(value))
            return value;

        System.Text.StringBuilder escaped = new System.Text.StringBuilder();
        foreach (char c in value)
        {
            // Each filter-special character becomes a backslash and its two-digit hex code, so
            // "a*b(c)" becomes "a\2ab\28c\29".
            switch (c)
            {
                case '\\': escaped.Append("\\5c"); break;
                case '*': escaped.Append("\\2a"); break;
                case '(': escaped.Append("\\28"); break;
                case ')': escaped.Append("\\29"); break;
                case '\0': escaped.Append("\\00"); break;
                default: escaped.Append(c); break;
            }
        }
        return escaped.ToString();
    }

    /// <summary>
    /// get the directory searcher based upon the connection details in the XML file
    /// </summary>
    /// <param name="username"></param>
    /// <param name="password"></param>
    /// <param name="domain"></param>
    /// <returns></returns>
    private DirectorySearcher GetDirectorySearcher(String username, String password, String domain)
    {

        if (DirSearch == null)
        {
            try
            {
                DirSearch = new DirectorySearcher(new DirectoryEntry("LDAP://" + domain, username, password));
            }
            catch (DirectoryServicesCOMException e)
            {
                string strFileName = Server.MapPath("~/Accounts/" + PortalId + "/settings.xml");
                // Shows the settings file's physical path so the misconfigured file can be found.
                ErrorLabel.Text = "The connection creditial specifiled in the file " + strFileName + " are not correct. <br/><br/>Error Message: " + e.Message;
            }

            return DirSearch;
        }
        else
        {
            return DirSearch;
        }

    }

    /// <summary>
    /// Clicking the next button on the Account page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void UxButtonNext_Click(object sender, EventArgs e)
    {
        GoToConfirmation();
    }

    private void GoToConfirmation()
    {
        //save the basket information

        if (AccountNameField == null)
        {
            // On a postback the fields are null, and this reload also resets the box's Enabled
            // state, which the check below depends on.
            ReadSettings();
        }

        string strAccountCode = UxAccountCode.Text.Trim();
        // When the box is read-only on a postback, the code is fetched from the directory again
        // instead of being taken from the box. When the call comes from the first-load
        // auto-redirect, the text just filled in is used.
        if (IsPostBack && !UxAccountCode.Enabled)
        {
            strAccountCode = GetDirectoryAccountCode().Trim();
        }
        string strAccountName = AccountNameField;
        string strAccountDescription = AccountDescriptionField;
        // Saves the code, name and description against the current user's basket. This must run
        // before the redirect, which ends the response.
        BusinessLayer.BasketManager.UpdateBillingCodeInformation(CurrentUserGuid, strAccountCode, strAccountName, strAccountDescription, PortalId, GetEfContext());
        Response.Redirect("../../Confirmation.aspx");
    }

    private String GetDirectoryAccountCode()
    {
        // Gives an empty string when the user or the attribute is not found, so the basket can be
        // updated with an empty code.
        SearchResult response = SearchUserByUserName(GetDirectorySearcher(DomainUser, DomainPassword, DomainName), User.Identity.Name);
        if (response != null && response.GetDirectoryEntry().Properties[AccountCodeField].Value != null)
        {
            return response.GetDirectoryEntry().Properties[AccountCodeField].Value.ToString();
        }
        return String.Empty;
    }
}
