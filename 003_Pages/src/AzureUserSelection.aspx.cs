/*
 * Lets a user whose external sign-in email matched more than one existing account choose which
 * account to link, then renames that account to the external username. Page_Load reads the match
 * list, username and email that earlier sign-in steps put into session and binds the matches to a
 * repeater. btnSelect_Click checks the chosen id against that same session list through
 * IsOfferedMatch. It then updates the membership user within the current portal's application,
 * followed by the Skyline user record. Selecting or cancelling clears the three session keys.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using App_Code;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library.Debugging;

public partial class AzureUserSelection : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding happens only on the first request, not on the postbacks raised by the Select and
        // Cancel buttons.
        if (!IsPostBack)
        {
            // Get the data from session
            if (Session["AzureEmailMatches"] == null || Session["AzureUserName"] == null || Session["AzureEmailAddress"] == null)
            {
                // All three keys are required, and any missing one sends the user back to sign-in
                // with the message carried in the query string.
                Response.Redirect("~/SignIn.aspx?errormessage=Session expired. Please sign in again.");
                return;
            }

            var email = Session["AzureEmailAddress"].ToString();
            lblEmail.Text = email;

            // Display the list of user matches
            var users = (dynamic)Session["AzureEmailMatches"];
            if (users != null)
            {
                rptUsers.DataSource = users;
                rptUsers.DataBind();
            }
        }
    }

    protected void btnSelect_Click(object sender, EventArgs e)
    {
        // Get the selected user ID
        var selectedUserId = hdnSelectedUserId.Value;

        if (string.IsNullOrEmpty(selectedUserId))
        {
            lblError.Text = "Please select an account to continue.";
            lblError.CssClass = "error-message";
            return;
        }

        // Text that is not a Guid becomes null; a well-formed id is still rejected unless it was
        // one of the accounts offered in session.
        var userId = Guid.TryParse(selectedUserId, out var guid) ? guid : (Guid?)null;
        if (userId == null || !IsOfferedMatch(userId.Value))
        {
            lblError.Text = "Invalid user selection. Please try again.";
            lblError.CssClass = "error-message";
            return;
        }

        // Get the Azure username and email from session
        var azureUserName = Session["AzureUserName"] != null ? Session["AzureUserName"].ToString() : null;
        var azureEmail = Session["AzureEmailAddress"] != null ? Session["AzureEmailAddress"].ToString() : null;

        if (string.IsNullOrEmpty(azureUserName))
        {
            Response.Redirect("~/SignIn.aspx?errormessage=Session expired. Please sign in again.");
            return;
        }

        try
        {
            using (var context = new SkylineEntities())
            {
                // Get the application ID for "skyline:{portalName}"
                var portalId = ApplicationManager.PortalId(context);
                var portalName = context.Portals.Where(p => p.PortalId == portalId).Select(p => p.PortalName).FirstOrDefault();
                // The membership application is named after the portal; for example, a portal
                // named Main gives "skyline:Main".
                var applicationName = "skyline:" + portalName;

                using (var membershipContext = new SkylineMembershipEntities())
                {
                    // The application id limits the user lookup, so only the account inside this
                    // portal's membership application can be renamed.
                    var applicationId = membershipContext.aspnet_Applications
                        .Where(a => a.ApplicationName == applicationName)
                        .Select(a => a.ApplicationId)
                        .FirstOrDefault();

                    // Update the aspnet_Users.UserName to use the Azure username
                    var user = membershipContext.aspnet_Users
                        .Where(u => u.ApplicationId == applicationId && u.UserId == userId.Value)
                        .FirstOrDefault();

                    if (user != null)
                    {
                        Logging.DebugLog("AzureUserSelection", "btnSelect_Click",
                            $"Updating UserName from '{user.UserName}' to '{azureUserName}'");

                        user.UserName = azureUserName;
                        // LoweredUserName is kept in step with UserName, using a lower-casing that
                        // depends on the current culture.
                        user.LoweredUserName = azureUserName.ToLower();
                        user.LastActivityDate = DateTime.Now;

                        // The membership change is saved before the Skyline user is touched, so a
                        // later failure leaves this rename in place.
                        membershipContext.SaveChanges();
                    }
                    else
                    {
                        lblError.Text = "Could not find the selected user account.";
                        lblError.CssClass = "error-message";
                        // Returning here keeps the session keys, so the user can pick again.
                        return;
                    }
                }

                // Also update the Skyline User table UserName to use Azure username
                var skylineUser = context.Users.FirstOrDefault(u => u.UserId == userId.Value);
                // A missing Skyline user is not treated as an error, and linking still completes.
                if (skylineUser != null)
                {
                    Logging.DebugLog("AzureUserSelection", "btnSelect_Click",
                        $"Updating Skyline UserName from '{skylineUser.UserName}' to '{azureUserName}'");
                    skylineUser.UserName = azureUserName;
                    context.SaveChanges();
                }

                // Clear the session data
                Session.Remove("AzureEmailMatches");
                Session.Remove("AzureUserName");
                Session.Remove("AzureEmailAddress");

                Logging.DebugLog("AzureUserSelection", "btnSelect_Click",
                    $"Successfully linked Azure user '{azureUserName}' to existing account {userId.Value}");

                // Redirect to default page
                Response.Redirect("~/Default.aspx");
            }
        }
        catch (Exception ex)
        {
            Logging.ErrorLog("AzureUserSelection", "btnSelect_Click", ex.Message);
            // The exception message is both logged and shown to the user.
            lblError.Text = "An error occurred while linking your account: " + ex.Message;
            lblError.CssClass = "error-message";
        }
    }

    private bool IsOfferedMatch(Guid userId)
    {
        // The list is read as a plain IEnumerable so that any stored collection type works, and a
        // null list rejects every id.
        var matches = Session["AzureEmailMatches"] as System.Collections.IEnumerable;
        if (matches == null)
        {
            return false;
        }

        foreach (var match in matches)
        {
            // The UserId is converted to a string and then parsed, so both Guid and string ids
            // compare; null items are skipped.
            if (match != null
                && Guid.TryParse(Convert.ToString(System.Web.UI.DataBinder.Eval(match, "UserId")), out var matchId)
                && matchId == userId)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Cancelling discards the pending match so that sign-in starts over.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Clear the session data and redirect to sign in
        Session.Remove("AzureEmailMatches");
        Session.Remove("AzureUserName");
        Session.Remove("AzureEmailAddress");

        Response.Redirect("~/SignIn.aspx");
    }
}
