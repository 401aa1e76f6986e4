/*
 * Exercises admin pages end to end. Each test seeds its own rows through static helpers passed to
 * site.Host.Run, drives a page with GET and postback requests, and then checks both the returned
 * HTML and the database. Postbacks are chained, each built from the body of the previous response,
 * so the order of calls inside a test follows the page's own flow. The seed helpers join the
 * values they create with '|', and tests split that string and pick values by position. Database
 * checks go through Scalar with positional @p0, @p1 parameters, and COUNT(*) results are compared
 * as long values such as 0L and 1L.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Skyline.TestHost;
using Xunit;
using Zalrivex.Skyline.EntityFramework;

namespace Skyline.Tests
{
    /// <summary>The admin pages of 032, 022, 013, 015, 026, 027 and 031, driven as the signed-in host administrator.</summary>
    [Collection("site")]
    public class AdminBTests : SiteTestBase
    {
        /// <summary>
        /// The shared fixture is handed to the base class, and the tests reach the running site
        /// through site.Host.
        /// </summary>
        public AdminBTests(SiteFixture site) : base(site) { }

        /// <summary>
        /// Sends a GET when form is null and a POST with the form otherwise. The user is signed in
        /// on each call, and host chooses the portal's site, for example "shopa.test" for a portal
        /// named ShopA.
        /// </summary>
        Response As(string user, string host, string page, string query, string form = null) =>
            site.Host.Send(form == null ? "GET" : "POST", page, query, host, form, site.Host.SignIn(user));

        /// <summary>
        /// Picks a fresh portal in the drop-down, then saves a time zone for it. The save is
        /// expected to redirect (302), and the value is read back from the portal's Configuration
        /// row.
        /// </summary>
        [Fact]
        public void PortalTimezoneIsSavedForTheChosenPortal()
        {
            string portal = site.Host.Run(NewPortal);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/PortalTimezone.aspx");
                Assert.True(page.Status == 200, page.Body);
                string selector = Field(page.Body, "DropDownList1");
                // Field's result is used as an already-escaped form key. It is unescaped before
                // being passed as the event target, so the drop-down's own change raises the
                // postback.
                var chosen = AsAdmin("Admin/PortalTimezone.aspx", Host.PostBack(page.Body, Uri.UnescapeDataString(selector), selector + "=" + portal));
                Assert.True(chosen.Status == 200, chosen.Body);
                Assert.Contains("value=\"Save\"", chosen.Body);
                // UxButtonSelect is an image button, so it is posted as name.x and name.y
                // coordinates rather than as name=value.
                string button = Field(chosen.Body, "UxButtonSelect");
                // The time zone is sent URL-encoded, with %2F for '/', and Setting later expects
                // the decoded "Europe/Paris".
                return AsAdmin("Admin/PortalTimezone.aspx", Host.PostBack(chosen.Body, "", Field(chosen.Body, "UxDropdownTimeZones") + "=Europe%2FParis&" + button + ".x=1&" + button + ".y=1"));
            });

            Assert.True(saved.Status == 302, saved.Body);
            Assert.Equal("Europe/Paris", Setting(portal, "Portal.Timezone"));
        }

        /// <summary>
        /// Seeds a portal with one delivery template, opens the template list for that portal and
        /// fires the confirm button's postback. The name must vanish from the page and the row from
        /// the table.
        /// </summary>
        [Fact]
        public void DeliveryTemplateIsListedAndDeletedFromItsPage()
        {
            // NewPortalWithTemplate returns "portal|template id|template name".
            string[] made = site.Host.Run(NewPortalWithTemplate).Split('|');
            string portal = made[0], id = made[1], name = made[2];
            var deleted = Licensed(() =>
            {
                var page = AsAdmin("Admin/DeliveryTemplates.aspx", null, "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains(name, page.Body);
                // Target reads the __doPostBack target of the confirm button, and a postback with
                // only that target performs the delete.
                string target = Target(page.Body, "confirmButton");
                return AsAdmin("Admin/DeliveryTemplates.aspx", Host.PostBack(page.Body, target), "portalid=" + portal);
            });

            Assert.True(deleted.Status == 200, deleted.Body);
            Assert.DoesNotContain(name, deleted.Body);
            Assert.False(TemplateExists(id));
        }

        /// <summary>
        /// Signs in as the new portal's administrator on the portal's own host and selects the
        /// seeded entry on both the template and the type pages. Each choice must then be stored
        /// against the portal.
        /// </summary>
        [Fact]
        public void PortalAdministratorPicksTheDeliveryTemplateAndTypeAsThePagesOpen()
        {
            string[] made = site.Host.Run(NewPortalAdministratorWithDelivery).Split('|');
            // Layout from NewPortalAdministratorWithDelivery: portal, template id, type id, host,
            // user name, and the shared template/type name.
            string portal = made[0], template = made[1], type = made[2], host = made[3], user = made[4], name = made[5];
            var (templates, types) = Licensed(() =>
            {
                // Opens the page, checks that the seeded name appears as element text, and posts
                // back the radio button as its own event target with the value radSelect.
                Response Pick(string page)
                {
                    var opened = As(user, host, page, "");
                    Assert.Contains(">" + name + "<", opened.Body);
                    // The radio's name is taken raw from the HTML. It is escaped here because,
                    // unlike Field's result, it is not yet in form-key form.
                    string radio = Regex.Match(opened.Body, "name=\"([^\"]*radSelect)\"").Groups[1].Value;
                    return As(user, host, page, "", Host.PostBack(opened.Body, radio, Uri.EscapeDataString(radio) + "=radSelect"));
                }
                return (Pick("Admin/PortalDeliveryTemplates.aspx"), Pick("Admin/PortalDeliveryTypes.aspx"));
            });

            Assert.True(templates.Status == 200, templates.Body);
            Assert.True(types.Status == 200, types.Body);
            // Scalar returns the Guid column, so it is turned into a string to compare it with the
            // id parsed out of the seed string.
            Assert.Equal(template, Scalar("SELECT \"DeliveryTemplateId\" FROM \"PortalDeliveryTemplate\" WHERE \"PortalId\" = @p0", portal).ToString());
            Assert.Equal(type, Scalar("SELECT \"DeliveryTypeId\" FROM \"PortalDeliveryType\" WHERE \"PortalId\" = @p0", portal).ToString());
        }

        /// <summary>
        /// The administrator follows the Edit link of the seeded delivery type, renames it and
        /// submits. The save must redirect back to the list, and the list and the table must both
        /// show the new name.
        /// </summary>
        [Fact]
        public void PortalAdministratorEditsADeliveryTypeFromItsList()
        {
            string[] made = site.Host.Run(NewPortalAdministratorWithDelivery).Split('|');
            // The new name is the old one with "x" appended, so it stays unique per run.
            string type = made[2], host = made[3], user = made[4], name = made[5], renamed = name + "x";
            var (saved, list) = Licensed(() =>
            {
                var types = As(user, host, "Admin/DeliveryTypes.aspx", "");
                Assert.True(types.Status == 200, types.Body);
                // Captures the query of the Edit link. The HTML encodes '&' as &amp; in
                // attributes, so it is decoded back before the query is reused.
                string link = Regex.Match(types.Body, "href=\"[^\"]*DeliveryAddress\\.aspx\\?([^\"]*)\">Edit<").Groups[1].Value.Replace("&amp;", "&");
                // The link must carry type=type and the seeded type id, so a wrong or missing id
                // fails here before the edit page is opened.
                Assert.Equal("type=type&id=" + type, link);
                var edit = As(user, host, "Admin/DeliveryAddress.aspx", link);
                Assert.Contains("value=\"" + name + "\"", edit.Body);
                // The save posts the new name, a JDF document naming one delivery control and the
                // SubmitButton value. The XML is escaped because it holds '<', '>', '=' and
                // quotes.
                var posted = As(user, host, "Admin/DeliveryAddress.aspx", link, Host.PostBack(edit.Body, "", Field(edit.Body, "txtName") + "=" + renamed + "&" + Field(edit.Body, "txtJDF") + "="
                    + Uri.EscapeDataString("<product><part type='delivery'><control name='Town'/></part></product>") + "&" + Field(edit.Body, "SubmitButton") + "=Submit"));
                return (posted, As(user, host, "Admin/DeliveryTypes.aspx", ""));
            });

            Assert.True(saved.Status == 302, saved.Body);
            // The redirect location is only checked for its ending, so the scheme, host or any
            // leading path may vary.
            Assert.EndsWith("Admin/DeliveryTypes.aspx", saved.Location);
            Assert.True(list.Status == 200, list.Body);
            Assert.Contains(">" + renamed + "<", list.Body);
            Assert.Equal(renamed, Scalar("SELECT \"Name\" FROM \"DeliveryType\" WHERE \"DeliveryTypeId\" = @p0", type));
        }

        /// <summary>
        /// Lists the users of a seeded host role and removes the seeded user through the grid's row
        /// command. Role membership is then checked directly in the membership tables.
        /// </summary>
        [Fact]
        public void UserIsRemovedFromTheRoleChosenOnEditRoles()
        {
            string[] made = site.Host.Run(NewHostUserInRole).Split('|');
            string user = made[0], role = made[1];
            var listed = Licensed(() =>
            {
                var page = AsAdmin("Admin/EditRoles.aspx");
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains(">" + role + "<", page.Body);
                // Selecting the role in the list box and pressing Button1 loads the grid of its
                // users, and that response is kept for the second postback.
                return AsAdmin("Admin/EditRoles.aspx", Host.PostBack(page.Body, "", Field(page.Body, "ListBoxRoles") + "=" + role + "&" + Field(page.Body, "Button1") + "=x"));
            });
            Assert.Contains(user, listed.Body);

            // %24 is the URL encoding of '$', so the event argument is RemoveFromRole$0, the
            // command for the grid's first row. The seeded user is expected to be that row.
            var removed = Licensed(() => AsAdmin("Admin/EditRoles.aspx", Host.PostBack(listed.Body, Target(listed.Body, "UsersInRoleGrid"),
                "__EVENTARGUMENT=RemoveFromRole%240")));

            Assert.True(removed.Status == 200, removed.Body);
            Assert.False(InRole(user, role));
        }

        /// <summary>
        /// Removes a user from a role on RoleUsers and expects the user's ApproverUser links, where
        /// the user is the approver, to be deleted along with the membership.
        /// </summary>
        [Fact]
        public void RoleUsersListsTheRoleAndRemovesAUserWithHisApproverLinks()
        {
            string[] made = site.Host.Run(NewHostApproverInRole).Split('|');
            string user = made[0], role = made[1];
            var removed = Licensed(() =>
            {
                var page = AsAdmin("Admin/RoleUsers.aspx", null, "id=" + role);
                Assert.True(page.Status == 200, page.Body);
                // Matches the user name as the whole text of a table cell, so whitespace around
                // the name is allowed but a longer name would not match.
                Assert.Matches("<td[^>]*>\\s*" + user + "\\s*</td>", page.Body);
                string target = Target(page.Body, "btnDelete");
                return AsAdmin("Admin/RoleUsers.aspx", Host.PostBack(page.Body, target), "id=" + role);
            });

            Assert.True(removed.Status == 200, removed.Body);
            Assert.DoesNotMatch("<td[^>]*>\\s*" + user + "\\s*</td>", removed.Body);
            Assert.False(InRole(user, role));
            // Counts ApproverUser rows whose approver is any user with this name, so a link left
            // behind in any portal would make the count non-zero.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM \"ApproverUser\" a JOIN \"User\" u ON u.\"UserId\" = a.\"ApproverId\" WHERE u.\"UserName\" = @p0", user));
        }

        /// <summary>
        /// Two users share one name: an approver in another portal and a host user in the seeded
        /// role who is also an approver. Removing the host user must delete only that user's link.
        /// </summary>
        [Fact]
        public void RoleUsersRemovesTheApproverLinksOfTheRolesUserNotOfHisNamesakeInAnotherPortal()
        {
            string[] made = site.Host.Run(NewHostApproverInRoleNamedAsAnotherPortalsApprover).Split('|');
            string user = made[0], role = made[1];
            var removed = Licensed(() =>
            {
                var page = AsAdmin("Admin/RoleUsers.aspx", null, "id=" + role);
                return AsAdmin("Admin/RoleUsers.aspx", Host.PostBack(page.Body, Target(page.Body, "btnDelete")), "id=" + role);
            });

            Assert.True(removed.Status == 200, removed.Body);
            // only the other portal's user of that name still approves
            Assert.Equal(made[2], Scalar("SELECT string_agg(u.\"ApplicationName\", ',') FROM \"ApproverUser\" a JOIN \"User\" u ON u.\"UserId\" = a.\"ApproverId\" WHERE u.\"UserName\" = @p0", user));
        }

        /// <summary>
        /// Adds a document type with extension xyz to a portal chosen in the page's portal selector
        /// and reads the stored row back.
        /// </summary>
        [Fact]
        public void DocumentTypeIsAddedToTheChosenPortal()
        {
            string portal = site.Host.Run(NewPortal);
            // Guid format "N" gives 32 hex digits without hyphens, and the first 8 make the type
            // name unique, for example "Doc1a2b3c4d".
            string type = "Doc" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var added = Licensed(() =>
            {
                var page = AsAdmin("Admin/DocumentTypes.aspx");
                Assert.True(page.Status == 200, page.Body);
                // The selector's name is read from the select element's name attribute instead of
                // through Field, and it is escaped only where it is used as a form key.
                string selector = Regex.Match(page.Body, "<select[^>]*name=\"([^\"]*PortalSelector1[^\"]*)\"").Groups[1].Value;
                var chosen = AsAdmin("Admin/DocumentTypes.aspx", Host.PostBack(page.Body, selector, Uri.EscapeDataString(selector) + "=" + portal));
                Assert.True(chosen.Status == 200, chosen.Body);
                return AsAdmin("Admin/DocumentTypes.aspx", Host.PostBack(chosen.Body, "", Field(chosen.Body, "DocumentTypeTextBox") + "=" + type
                    + "&" + Field(chosen.Body, "ExtensionTextBox") + "=xyz&" + Field(chosen.Body, "addnew") + "=Add"));
            });

            Assert.True(added.Status == 200, added.Body);
            Assert.Contains(type, added.Body);
            // The extension was typed as "xyz" but is expected to be stored as ".xyz", with the
            // leading dot added.
            Assert.Equal(".xyz", (string)Scalar("SELECT \"Extension\" FROM \"DocumentType\" WHERE \"PortalId\" = @p0 AND \"DocumentType1\" = @p1", portal, type));
        }

        /// <summary>
        /// Seeds a shared document type with no PortalId, then opens the page as a portal
        /// administrator. Afterwards exactly one shared row and exactly one copy for the portal
        /// must exist.
        /// </summary>
        [Fact]
        public void SharedDocumentTypeStaysSharedWhenAPortalWithoutTypesIsShown()
        {
            string[] made = site.Host.Run(NewPortalAdministrator).Split('|');
            string type = "Shared" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // gen_random_uuid() generates the id on the database side. The insert sets no
            // PortalId, and the later check counts this row among those with PortalId IS NULL.
            Scalar("INSERT INTO \"DocumentType\" (\"DocumentTypeId\", \"DocumentType1\", \"Extension\") VALUES (gen_random_uuid(), @p0, '.shr')", type);
            try
            {
                // made[2] is the portal name and made[3] the user name, as laid out by
                // NewPortalAdministrator. The page is opened on the portal's own host.
                var page = Licensed(() => As(made[3], made[2].ToLower() + ".test", "Admin/DocumentTypes.aspx", ""));
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains(type, page.Body);
                Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"DocumentType\" WHERE \"DocumentType1\" = @p0 AND \"PortalId\" IS NULL", type));
                Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"DocumentType\" WHERE \"PortalId\" = @p0 AND \"DocumentType1\" = @p1", made[0], type));
            }
            finally { Scalar("DELETE FROM \"DocumentType\" WHERE \"DocumentType1\" = @p0", type); } // the shared type and the portal's copy
        }

        /// <summary>
        /// Posts new server settings for a seeded portal while the configured URL points to a local
        /// port where the page reports that the server cannot be reached. The old row must survive,
        /// and a later save with reset ticked must remove it.
        /// </summary>
        [Fact]
        public void PharosSettingsAreRefusedWhileTheServerCannotBeReachedAndClearedOnReset()
        {
            string portal = site.Host.Run(NewPortalWithPharos);
            var refused = Licensed(() =>
            {
                var page = AsAdmin("Admin/Pharos/PharosSetup.aspx");
                Assert.True(page.Status == 200, page.Body);
                string combo = Field(page.Body, "UxDropdownPortals");
                // Every field of the settings form is posted in a single body, including the
                // personal-account check box as "on" and the save button's value.
                var form = combo + "=" + portal + "&" + Field(page.Body, "UxTextBoxUrl") + "=http%3A%2F%2F127.0.0.1%3A9%2Fpharos&" + Field(page.Body, "UxTextBoxSiteCode") + "=S1&"
                    + Field(page.Body, "UxTextBoxAuthBank") + "=A&" + Field(page.Body, "UxTextBoxBillBank") + "=B&" + Field(page.Body, "UxTextBoxChargingModel") + "=M&"
                    + Field(page.Body, "UxCheckBoxEnablePersonal") + "=on&" + Field(page.Body, "UxButtonSave") + "=Save";
                return AsAdmin("Admin/Pharos/PharosSetup.aspx", Host.PostBack(page.Body, "", form));
            });
            Assert.True(refused.Status == 200, refused.Body);
            Assert.Contains("cannot be reached", refused.Body);
            // The seeded row with site code "Old" is still the one stored, so the refused save
            // wrote nothing.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"Pharo\" WHERE \"PortalId\" = @p0 AND \"SiteCode\" = 'Old'", portal));

            // The reset postback reuses the refused page's body and sends only the reset box and
            // the save button.
            var cleared = Licensed(() => AsAdmin("Admin/Pharos/PharosSetup.aspx", Host.PostBack(refused.Body, "",
                Field(refused.Body, "CheckBoxReset") + "=on&" + Field(refused.Body, "UxButtonSave") + "=Save")));
            Assert.True(cleared.Status == 302, cleared.Body);
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM \"Pharo\" WHERE \"PortalId\" = @p0", portal));
        }

        /// <summary>
        /// Adds a user group, then submits the same name again. The second attempt must show the
        /// duplicate message, and only one row may exist.
        /// </summary>
        [Fact]
        public void UserGroupIsMadeOnceForThePortal()
        {
            string portal = site.Host.Run(NewPortal);
            string group = "G" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The lambda returns only the first response, so the second one is captured through
            // this outer variable for the assertion on its body.
            Response twice = null;
            var made = Licensed(() =>
            {
                var page = AsAdmin("Admin/UserGroups.aspx", null, "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                string add = Field(page.Body, "uxImageButtonAdd");
                var first = AsAdmin("Admin/UserGroups.aspx", Host.PostBack(page.Body, "", Field(page.Body, "UxTextBoxGroupName") + "=" + group + "&" + add + ".x=1&" + add + ".y=1"), "portalid=" + portal);
                // The repeat is posted against the first response's body, so it follows the page
                // state left by the first add.
                twice = AsAdmin("Admin/UserGroups.aspx", Host.PostBack(first.Body, "", Field(page.Body, "UxTextBoxGroupName") + "=" + group + "&" + add + ".x=1&" + add + ".y=1"), "portalid=" + portal);
                return first;
            });

            Assert.True(made.Status == 200, made.Body);
            Assert.Contains(group, made.Body);
            Assert.Contains("This User Group already exists", twice.Body);
            // The table name is spelled UserGoup, and the count must be 1 after both adds.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"UserGoup\" WHERE \"PortalId\" = @p0 AND \"Name\" = @p1", portal, group));
        }

        /// <summary>
        /// Adds the seeded portal to a staff user picked in the print-station user drop-down. The
        /// page must then list the portal's name, and one link row must exist.
        /// </summary>
        [Fact]
        public void PortalIsAddedToAPrintStationStaffUser()
        {
            string[] made = site.Host.Run(NewPortalWithStaffUser).Split('|');
            // Layout from NewPortalWithStaffUser: portal, user id, portal name and user name. The
            // user id is expected to appear in the page as an option.
            string portal = made[0], userId = made[1], portalName = made[2];
            var added = Licensed(() =>
            {
                var page = AsAdmin("Admin/PrintStationUsers.aspx", null, "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains(userId, page.Body);
                return AsAdmin("Admin/PrintStationUsers.aspx", Host.PostBack(page.Body, "", Field(page.Body, "UserDropDown") + "=" + userId + "&"
                    + Field(page.Body, "PortalDropDown") + "=" + portal + "&" + Field(page.Body, "AddPortalUserButton") + "=Add"), "portalid=" + portal);
            });

            Assert.True(added.Status == 200, added.Body);
            Assert.Contains(portalName, added.Body);
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"PrintStationStaffPortal\" WHERE \"PortalId\" = @p0 AND \"UserId\" = @p1", portal, userId));
        }

        /// <summary>
        /// Saves the sender, SMTP server, port and template for a portal in one postback, then
        /// reads each value back from Configuration and EmailTemplate.
        /// </summary>
        [Fact]
        public void EmailSettingsAndTemplateAreSavedForThePortal()
        {
            string portal = site.Host.Run(NewPortal);
            string server = "smtp" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".test";
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/EmailSettings.aspx", null, "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                // %40 is the encoded '@' of the sender address, and the template is escaped
                // because it holds spaces and braces.
                return AsAdmin("Admin/EmailSettings.aspx", Host.PostBack(page.Body, "", Field(page.Body, "FromAddressTextBox") + "=shop%40example.com&"
                    + Field(page.Body, "SMTPServerTextBox") + "=" + server + "&" + Field(page.Body, "SMTPServerPortTextBox") + "=2525&"
                    + Field(page.Body, "EmailTemplateEditor") + "=" + Uri.EscapeDataString("Frame " + server + " {EmailBodyText}") + "&" + Field(page.Body, "SubmitButton") + "=x"), "portalid=" + portal);
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Equal(server, Setting(portal, "email.smtpserver"));
            Assert.Equal("2525", Setting(portal, "email.smtpport"));
            // The {EmailBodyText} placeholder must be stored as typed, together with the
            // surrounding frame text.
            Assert.Equal("Frame " + server + " {EmailBodyText}", (string)Scalar("SELECT \"Template\" FROM \"EmailTemplate\" WHERE \"PortalId\" = @p0", portal));
        }

        /// <summary>
        /// The SMTP password must not be echoed into the page, and a later save that leaves the
        /// password box empty must keep the stored value.
        /// </summary>
        [Fact]
        public void EmailSettingsKeepTheSmtpPasswordOutOfThePageAndWhenSavedUnchanged()
        {
            string portal = site.Host.Run(NewPortal);
            // When password is null, no password field is posted at all, just as a browser posts
            // an empty box that the page was never given a value for.
            Response Save(Response page, string password = null) => AsAdmin("Admin/EmailSettings.aspx", Host.PostBack(page.Body, "", (password == null ? "" : Field(page.Body, "SMTPPasswordTextBox") + "=" + password + "&")
                + Field(page.Body, "EmailTemplateEditor") + "=" + Uri.EscapeDataString("{EmailBodyText}") + "&" + Field(page.Body, "SubmitButton") + "=x"), "portalid=" + portal);
            var (reopened, saved) = Licensed(() =>
            {
                Save(AsAdmin("Admin/EmailSettings.aspx", null, "portalid=" + portal), "Smtp-Word-42");
                var page = AsAdmin("Admin/EmailSettings.aspx", null, "portalid=" + portal);
                // The page is reopened after the first save, and then saved without a password.
                return (page, Save(page));
            });

            Assert.True(reopened.Status == 200, reopened.Body);
            Assert.DoesNotContain("Smtp-Word-42", reopened.Body);
            Assert.True(saved.Status == 200, saved.Body);
            // The second save sent no password, yet the stored value is still the one from the
            // first save.
            Assert.Equal("Smtp-Word-42", Setting(portal, "email.smtppassword"));
        }

        /// <summary>
        /// Ticks "approval required", which causes a postback that reveals more fields, then saves
        /// the level, the SLA1 drop-down and the subject of the approved mail.
        /// </summary>
        [Fact]
        public void ApprovalOptionsAndApprovedMailAreSavedForThePortal()
        {
            string portal = site.Host.Run(NewPortal);
            string subject = "Approved " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/AppovalOptions.aspx", null, "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                string required = Field(page.Body, "UxCheckBoxApprovalRequired");
                // The check box is its own event target, so ticking it posts back at once. The
                // subject box must be present only after that postback.
                var on = AsAdmin("Admin/AppovalOptions.aspx", Host.PostBack(page.Body, Uri.UnescapeDataString(required), required + "=on"), "portalid=" + portal);
                Assert.Contains("UxTextboxSubject1", on.Body);
                return AsAdmin("Admin/AppovalOptions.aspx", Host.PostBack(on.Body, "", Field(on.Body, "UxDropdownApprovalLevel") + "=2&"
                    + Field(on.Body, "UxDropdownListSLA1") + "=7&" + Field(on.Body, "UxTextboxSubject1") + "=" + Uri.EscapeDataString(subject) + "&" + Field(on.Body, "UxButtonSave") + "=Save"), "portalid=" + portal);
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Equal("on", Setting(portal, "Approval.Required"));
            Assert.Equal("2", Setting(portal, "Approvers.ApprovalLevel"));
            Assert.Equal("7", Setting(portal, "Approval.SLA1"));
            // The enum value is cast to int because EmailType is compared as a number in the
            // CustomEmail table.
            Assert.Equal(subject, Scalar("SELECT \"EmailSubject\" FROM \"CustomEmail\" WHERE \"PortalId\" = @p0 AND \"EmailType\" = @p1", portal, (int)Zalrivex.Skyline.BusinessLayer.CustomEmailManager.EmailType.Approve));
        }

        /// <summary>
        /// The seeded price has PrinterType 1. It must appear on the first view of Prices, and it
        /// must not appear after the list is switched to value 2.
        /// </summary>
        [Fact]
        public void PortalsMediaPricesAreListedByPrinterType()
        {
            string[] made = site.Host.Run(NewPortalWithMediaPrice).Split('|');
            string portal = made[0], item = made[1];
            var (digital, offset) = Licensed(() =>
            {
                var page = AsAdmin("Admin/Prices.aspx", null, "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                string list = Field(page.Body, "UxDropdownPrices");
                // The first response is returned unchanged as the digital view, and the postback
                // that selects 2 gives the offset view.
                return (page, AsAdmin("Admin/Prices.aspx", Host.PostBack(page.Body, Uri.UnescapeDataString(list), list + "=2"), "portalid=" + portal));
            });

            Assert.Contains(item, digital.Body);
            Assert.True(offset.Status == 200, offset.Body);
            Assert.DoesNotContain(item, offset.Body);
        }

        /// <summary>
        /// Edits the registration mail sent to administrators and checks that it is stored under
        /// NewUserWelcomeAdmin. No password-reset mail row may be created for the portal.
        /// </summary>
        [Fact]
        public void RegistrationMailToAdminsIsSavedOnCustomEmailsAndReadByTheRegisterPageOnly()
        {
            string portal = site.Host.Run(NewPortal);
            string subject = "Registered " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/CustomEmails.aspx", null, "portalid=" + portal);
                Assert.True(page.Status == 200, page.Body);
                // rows: 1, 2, 5, 6, 8, 9, 10, 11 (to the administrators when a user registers), 12, 13
                var edit = AsAdmin("Admin/CustomEmails.aspx", Host.PostBack(page.Body, Targets(page.Body, "EditButton")[7]), "portalid=" + portal);
                return AsAdmin("Admin/CustomEmails.aspx", Host.PostBack(edit.Body, Target(edit.Body, "UpdateButton"),
                    Field(edit.Body, "SubjectTextBox") + "=" + Uri.EscapeDataString(subject) + "&" + Field(edit.Body, "EmailEditor") + "=" + Uri.EscapeDataString("<p>{username} registered</p>")), "portalid=" + portal);
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Contains(subject, saved.Body);
            // This test passes the portal as a Guid to the queries, where most other tests pass
            // the id string.
            var id = new Guid(portal);
            Assert.Equal(subject, Scalar("SELECT \"EmailSubject\" FROM \"CustomEmail\" WHERE \"PortalId\" = @p0 AND \"EmailType\" = @p1", id, (int)Zalrivex.Skyline.BusinessLayer.CustomEmailType.NewUserWelcomeAdmin));
            // the password-reset e-mail (what the forgotten-password pages send) keeps its own text
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM \"CustomEmail\" WHERE \"PortalId\" = @p0 AND \"EmailType\" = @p1", id, (int)Zalrivex.Skyline.BusinessLayer.CustomEmailManager.EmailType.ResetPassword));
        }

        /// <summary>
        /// Finds the Edit button of the row labelled "Password changed" by its text, saves a new
        /// subject and body, and reads the PasswordChanged row back.
        /// </summary>
        [Fact]
        public void PasswordChangedMailIsListedAndSavedOnCustomEmails()
        {
            string portal = site.Host.Run(NewPortal);
            string subject = "Changed " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/CustomEmails.aspx", null, "portalid=" + portal);
                var edit = AsAdmin("Admin/CustomEmails.aspx", Host.PostBack(page.Body, RowCommand(page.Body, ">Password changed<", "EditButton")), "portalid=" + portal);
                return AsAdmin("Admin/CustomEmails.aspx", Host.PostBack(edit.Body, Target(edit.Body, "UpdateButton"),
                    Field(edit.Body, "SubjectTextBox") + "=" + Uri.EscapeDataString(subject) + "&" + Field(edit.Body, "EmailEditor") + "=" + Uri.EscapeDataString("<p>{username}: {password}</p>")), "portalid=" + portal);
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Contains(subject, saved.Body);
            Assert.Equal(subject, Scalar("SELECT \"EmailSubject\" FROM \"CustomEmail\" WHERE \"PortalId\" = @p0 AND \"EmailType\" = @p1", new Guid(portal), (int)Zalrivex.Skyline.BusinessLayer.CustomEmailManager.EmailType.PasswordChanged));
        }

        /// <summary>
        /// A portal administrator sends the activation mail as a test to an address of their own.
        /// The mail must carry the portal's host in its welcome text and in its activation link,
        /// and the link's query must be accepted by the activation page.
        /// </summary>
        [Fact]
        public void ActivationMailTestedOnCustomEmailsCarriesTheActivationLinkWithThePortalsAddress()
        {
            string[] made = site.Host.Run(NewPortalAdministrator).Split('|');
            // The recipient is built from the new user's unique name, so exactly one mail file can
            // contain it.
            string host = made[2].ToLower() + ".test", user = made[3], to = user + "@activation.test";
            var (edit, sent) = Licensed(() =>
            {
                Assert.Contains("href=\"CustomEmails.aspx\"", As(user, host, "Admin/Default.aspx", "").Body);
                var page = As(user, host, "Admin/CustomEmails.aspx", "");
                // rows: 1, 2, 5, 6, 8, 9, 10, 11, 12, 13 (the activation link)
                var opened = As(user, host, "Admin/CustomEmails.aspx", "", Host.PostBack(page.Body, Targets(page.Body, "EditButton")[9]));
                return (opened, As(user, host, "Admin/CustomEmails.aspx", "", Host.PostBack(opened.Body, Target(opened.Body, "TestEmailButton"), Field(opened.Body, "UxTextboxTestEmail") + "=" + Uri.EscapeDataString(to))));
            });

            Assert.Contains(">Test</a>", edit.Body);
            Assert.Contains(">Restore default</a>", edit.Body);
            Assert.True(sent.Status == 200, sent.Body);
            // Reads every mail file and keeps the single one that mentions the recipient. It then
            // undoes quoted-printable encoding by removing soft line breaks and turning "=3D" back
            // into '='.
            string mail = System.IO.Directory.GetFiles("/tmp/skyline-mail").Select(System.IO.File.ReadAllText).Single(m => m.Contains(to)).Replace("=\r\n", "").Replace("=3D", "=");
            Assert.Contains("Welcome to http://" + host + ".", mail);
            // Captures the query of the single-quoted activation href on the portal's own host,
            // and an empty capture fails the next assertion.
            string query = Regex.Match(mail, "href='http://" + Regex.Escape(host) + "/Driver/Activation\\.aspx\\?([^']+)'").Groups[1].Value;
            Assert.NotEqual("", query);
            // The link is opened without signing in, and the activation page must answer that the
            // user is already activated.
            Assert.Contains("This user is already activated", Licensed(() => site.Host.Get("Driver/Activation.aspx", query, host)).Body);
        }

        /// <summary>
        /// On one page the administrator adds a category, is refused a duplicate, moves the seeded
        /// product into it, renames it and deletes it, with the database checked after each step.
        /// </summary>
        [Fact]
        public void PortalAdministratorAddsAllocatesRenamesAndDeletesAProductCategory()
        {
            string[] made = site.Host.Run(NewPortalAdministratorWithProduct).Split('|');
            // Layout from NewPortalAdministratorWithProduct: portal, product, user id, portal name
            // and user name, so made[3] gives the host and made[4] the user.
            string portal = made[0], product = made[1], host = made[3].ToLower() + ".test", user = made[4];
            string category = "Cat" + Guid.NewGuid().ToString("N").Substring(0, 8), renamed = category + "x";
            var (added, deleted) = Licensed(() =>
            {
                var page = As(user, host, "Admin/ProductCategories.aspx", "");
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains("value=\"" + product + "\"", page.Body);
                string add = Field(page.Body, "UxButtonAdd"), text = Field(page.Body, "UxTextBoxCategory");
                var first = As(user, host, "Admin/ProductCategories.aspx", "", Host.PostBack(page.Body, "", text + "=" + category + "&" + add + ".x=1&" + add + ".y=1"));
                // The duplicate add is posted against the first add's body with the same name, and
                // its response is only checked for the message.
                Assert.Contains("A category with this name already exists: " + category, As(user, host, "Admin/ProductCategories.aspx", "", Host.PostBack(first.Body, "", text + "=" + category + "&" + add + ".x=1&" + add + ".y=1")).Body);
                string unallocated = Field(first.Body, "UxListUnallocated");
                // The unallocated list posts back with the event argument "transfer", and the
                // selected value is the product id.
                var transferred = As(user, host, "Admin/ProductCategories.aspx", "", Host.PostBack(first.Body, Uri.UnescapeDataString(unallocated), unallocated + "=" + product + "&__EVENTARGUMENT=transfer"));
                Assert.True(transferred.Status == 200, transferred.Body);
                Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"ProductCategoryProduct\" WHERE \"PortalId\" = @p0 AND \"ProductId\" = @p1", portal, product));
                string edit = Field(transferred.Body, "UxButtonEdit"), delete = Field(transferred.Body, "UxButtonDelete");
                var edited = As(user, host, "Admin/ProductCategories.aspx", "", Host.PostBack(transferred.Body, "", text + "=" + renamed + "&" + edit + ".x=1&" + edit + ".y=1"));
                Assert.Contains(">" + renamed + "<", edited.Body);
                // The portal has only this one category, so the single value read back must be the
                // new name.
                Assert.Equal(renamed, Scalar("SELECT \"CategoryName\" FROM \"ProductCategory\" WHERE \"PortalId\" = @p0", portal));
                return (first, As(user, host, "Admin/ProductCategories.aspx", "", Host.PostBack(edited.Body, "", delete + ".x=1&" + delete + ".y=1")));
            });

            Assert.True(added.Status == 200, added.Body);
            Assert.Contains(category, added.Body);
            Assert.True(deleted.Status == 200, deleted.Body);
            // The deleted name must no longer appear as an option, and the table must hold no
            // category for the portal.
            Assert.DoesNotMatch("<option[^>]*>" + renamed + "<", deleted.Body);
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM \"ProductCategory\" WHERE \"PortalId\" = @p0", portal));
        }

        /// <summary>
        /// After a portal is chosen in the selector, the page must keep its id in the hidden field.
        /// The pattern accepts the name and value attributes in either order.
        /// </summary>
        [Fact]
        public void PrintStationSettingsKeepTheChosenPortal()
        {
            string portal = site.Host.Run(NewPortal);
            var chosen = Licensed(() =>
            {
                var page = AsAdmin("Admin/PrintStationSettings.aspx");
                Assert.True(page.Status == 200, page.Body);
                string selector = Regex.Match(page.Body, "<select[^>]*name=\"([^\"]*PortalSelector1[^\"]*)\"").Groups[1].Value;
                return AsAdmin("Admin/PrintStationSettings.aspx", Host.PostBack(page.Body, selector, Uri.EscapeDataString(selector) + "=" + portal));
            });

            Assert.True(chosen.Status == 200, chosen.Body);
            Assert.Matches("name=\"[^\"]*hidPortalId\"[^>]*value=\"" + portal + "\"|value=\"" + portal + "\"[^>]*name=\"[^\"]*hidPortalId\"", chosen.Body);
        }

        /// <summary>
        /// Gives a host role access to the seeded template folder twice. The first add must list
        /// the role, the second must still answer 200, and only one permission row may exist.
        /// </summary>
        [Fact]
        public void RoleIsGivenATemplateFolderOnceOnTemplatePermissions()
        {
            string[] made = site.Host.Run(NewPortalWithTemplateFolder).Split('|');
            string portal = made[0], folder = made[1], role = made[2];
            var (added, again) = Licensed(() =>
            {
                var page = AsAdmin("Admin/TemplatePermissions.aspx");
                Assert.True(page.Status == 200, page.Body);
                // The page starts with the option of all users seeing all templates, which the
                // seed set to False for this portal.
                Assert.Contains(">All users see all templates<", page.Body);
                string selector = Regex.Match(page.Body, "<select[^>]*name=\"([^\"]*PortalSelector1[^\"]*)\"").Groups[1].Value, chosen = Uri.EscapeDataString(selector) + "=" + portal;
                var listed = AsAdmin("Admin/TemplatePermissions.aspx", Host.PostBack(page.Body, selector, chosen));
                Assert.True(listed.Status == 200, listed.Body);
                // The tree view posts back with event argument 0 to select a node, then the add
                // button opens the role search.
                var clicked = AsAdmin("Admin/TemplatePermissions.aspx", Host.PostBack(listed.Body, Target(listed.Body, "TemplateLibraryTreeView"), "__EVENTARGUMENT=0"));
                var popup = AsAdmin("Admin/TemplatePermissions.aspx", Host.PostBack(clicked.Body, "", Field(clicked.Body, "AddRoleButton") + "=Add"));
                // Field's second argument is a regex, so '$' in the nested control name is escaped
                // as \\$.
                var search = AsAdmin("Admin/TemplatePermissions.aspx", Host.PostBack(popup.Body, "", Field(popup.Body, "RoleSearch\\$radType") + "=roles"));
                Assert.Contains(">" + role + "<", search.Body);
                string add = Field(search.Body, "RoleSearch\\$lstResults") + "=" + role + "&" + Field(search.Body, "RoleSearch\\$btnAdd") + "=Add";
                var first = AsAdmin("Admin/TemplatePermissions.aspx", Host.PostBack(search.Body, "", add));
                // Both adds are posted against the same search body, so the second one repeats the
                // first exactly.
                return (first, AsAdmin("Admin/TemplatePermissions.aspx", Host.PostBack(search.Body, "", add)));
            });

            Assert.True(added.Status == 200, added.Body);
            Assert.Contains(">" + role + "<", added.Body);
            // the second add of the same role is refused by the manager and passed over by the page
            Assert.True(again.Status == 200, again.Body);
            // The arguments are role then folder, which is why @p1 is the folder id, parsed to
            // int, and @p0 is the role.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"RoleTemplateLibrary\" WHERE \"TemplateLibraryId\" = @p1 AND \"Role\" = @p0 AND \"ApplicationName\" = 'skyline:host'", role, int.Parse(folder)));
        }

        /// <summary>
        /// Opens the grid's insert row and saves a new security group name. The group must be shown
        /// and stored with no portal.
        /// </summary>
        [Fact]
        public void SecurityGroupIsAddedFromItsGrid()
        {
            string name = "Sg" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var added = Licensed(() =>
            {
                var page = AsAdmin("Admin/SecurityGroups.aspx");
                Assert.True(page.Status == 200, page.Body);
                var insert = AsAdmin("Admin/SecurityGroups.aspx", Host.PostBack(page.Body, Target(page.Body, "InitInsertButton")));
                return AsAdmin("Admin/SecurityGroups.aspx", Host.PostBack(insert.Body, Target(insert.Body, "PerformInsertButton"), Field(insert.Body, "TB_SecurityGroupName") + "=" + name));
            });

            Assert.True(added.Status == 200, added.Body);
            Assert.Contains(">" + name + "<", added.Body);
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"SecurityGroup\" WHERE \"SecurityGroupName\" = @p0 AND \"PortalId\" IS NULL", name));
        }

        /// <summary>
        /// Seeds a group directly, edits its grid row found by name and saves a new name under the
        /// same id.
        /// </summary>
        [Fact]
        public void SecurityGroupIsRenamedInItsGrid()
        {
            string id = Guid.NewGuid().ToString(), name = "Sg" + Guid.NewGuid().ToString("N").Substring(0, 10), renamed = name + "x";
            Scalar("INSERT INTO \"SecurityGroup\" (\"SecurityGroupId\", \"SecurityGroupName\") VALUES (@p0, @p1)", id, name);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/SecurityGroups.aspx");
                Assert.True(page.Status == 200, page.Body);
                var edit = AsAdmin("Admin/SecurityGroups.aspx", Host.PostBack(page.Body, RowCommand(page.Body, name, "EditButton")));
                return AsAdmin("Admin/SecurityGroups.aspx", Host.PostBack(edit.Body, Target(edit.Body, "UpdateButton"), Field(edit.Body, "TB_SecurityGroupName") + "=" + renamed));
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Contains(">" + renamed + "<", saved.Body);
            Assert.Equal(renamed, (string)Scalar("SELECT \"SecurityGroupName\" FROM \"SecurityGroup\" WHERE \"SecurityGroupId\" = @p0", id));
        }

        /// <summary>
        /// Fires the delete command of a freshly seeded group and expects the page's refusal
        /// message, with the row still present.
        /// </summary>
        [Fact]
        public void SecurityGroupLinkedToNoOtherRoleIsKeptOnDelete()
        {
            string id = Guid.NewGuid().ToString(), name = "Sg" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Scalar("INSERT INTO \"SecurityGroup\" (\"SecurityGroupId\", \"SecurityGroupName\") VALUES (@p0, @p1)", id, name);
            var refused = Licensed(() =>
            {
                var page = AsAdmin("Admin/SecurityGroups.aspx");
                // RowCommand takes a pattern fragment, and \\$B_ picks the row's command whose
                // control id contains "$B_".
                return AsAdmin("Admin/SecurityGroups.aspx", Host.PostBack(page.Body, RowCommand(page.Body, name, "\\$B_")));
            });

            Assert.True(refused.Status == 200, refused.Body);
            Assert.Contains("This security group cannot be deleted.", refused.Body);
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"SecurityGroup\" WHERE \"SecurityGroupId\" = @p0", id));
        }

        /// <summary>A new portal whose templates need permissions, with a template folder of its own and a host role: "portal|folder|role".</summary>
        static string NewPortalWithTemplateFolder()
        {
            // The role name is "r" plus 12 hex digits, and the folder name is derived from it.
            string portal = NewPortal(), role = "r" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // @p2 is the third argument, the new id. The portal's key is set to 'False' so that
            // template permissions are not shared by all users.
            Scalar("INSERT INTO \"Configuration\" (\"ConfigurationId\", \"PortalId\", \"Key\", \"Value\", \"PortalCanView\") VALUES (@p2, @p0, @p1, 'False', true)", portal, "businessstationery.alltemplatesavailabletoall", Guid.NewGuid());
            // RETURNING hands back the generated folder id, which is returned as a string in the
            // result.
            string folder = Scalar("INSERT INTO \"TemplateLibrary\" (\"PortalId\", \"Name\") VALUES (@p0, @p1) RETURNING \"TemplateLibraryId\"", portal, "Folder" + role).ToString();
            // Set before the role call that follows, with the same value the permission check
            // later filters on.
            System.Web.HttpContext.Current.Items["ApplicationName"] = "skyline:host";
            System.Web.Security.Roles.CreateRole(role);
            return portal + "|" + folder + "|" + role;
        }

        /// <summary>A new portal selling a product of its own: "portal|product".</summary>
        static string NewPortalWithProduct()
        {
            string portal = NewPortal();
            using (var context = new SkylineEntities())
            {
                // The product's own PortalId is nullable, which is why PortalId.Value is used for
                // the link row below.
                var product = new Product { ProductId = Guid.NewGuid(), PortalId = new Guid(portal), Name = "P" + Guid.NewGuid().ToString("N").Substring(0, 10), ProductXml = "<product/>" };
                context.Products.Add(product);
                // The PortalProduct row with Order 1 links the product to the portal as well as
                // owning it.
                context.PortalProducts.Add(new PortalProduct { PortalProductId = Guid.NewGuid(), PortalId = product.PortalId.Value, ProductId = product.ProductId, Order = 1 });
                context.SaveChanges();
                return portal + "|" + product.ProductId;
            }
        }

        /// <summary>The targets of all postback links of a control id, in page order.</summary>
        static string[] Targets(string html, string id) =>
            Regex.Matches(html, "__doPostBack\\((?:&#39;|')([^&']*" + id + ")(?:&#39;|')").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

        /// <summary>A new portal with one digital-printing media price of its own control item: "portal|item name".</summary>
        static string NewPortalWithMediaPrice()
        {
            // The item name is "Media" plus 10 hex digits, and the test later searches the Prices
            // page for it.
            string portal = NewPortal(), item = "Media" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Guid itemId = Guid.NewGuid();
            Scalar("INSERT INTO \"ProductControlItem\" (\"ControlItemId\", \"PortalId\", \"Name\") VALUES (@p2, @p0, @p1)", portal, item, itemId);
            // The parameter order is portal, price id, item id, so @p1 is the PricingMediaId and
            // @p2 the control item. The row has PrinterType 1 and covers quantities 1 to 100.
            Scalar("INSERT INTO \"PricingMedia\" (\"PricingMediaId\", \"ControlItemId\", \"MediaCost\", \"ColourSingleSided\", \"ColourDoubleSided\", \"MonoSingleSided\", \"MonoDoubleSided\", \"LaminatingCost\", \"PortalId\", \"PrinterType\", \"QtyFrom\", \"QtyTo\") VALUES (@p1, @p2, 1, 2, 3, 4, 5, 0, @p0, 1, 1, 100)", portal, Guid.NewGuid(), itemId);
            return portal + "|" + item;
        }

        /// <summary>A new portal with a staff user of its own: "portal|user id|portal name|user name".</summary>
        static string NewPortalAdministrator() { string portal = NewPortal(); return portal + "|" + NewUserOf(portal, "Administrator"); }
        /// <summary>
        /// Same layout as NewPortalAdministrator, with the user placed in the Staff role.
        /// </summary>
        static string NewPortalWithStaffUser() { string portal = NewPortal(); return portal + "|" + NewUserOf(portal, "Staff"); }

        /// <summary>A new portal selling a product of its own, with an administrator: "portal|product|user id|portal name|user name".</summary>
        static string NewPortalAdministratorWithProduct() { string made = NewPortalWithProduct(); return made + "|" + NewUserOf(made.Split('|')[0], "Administrator"); }

        /// <summary>A user of the portal in the role: "user id|portal name|user name" (the portal's host is its name, lower case, + ".test").</summary>
        static string NewUserOf(string portal, string role)
        {
            // The user name is "s" plus 12 hex digits, and the same name is used to build the
            // password and the e-mail address.
            string portalName, name = "s" + Guid.NewGuid().ToString("N").Substring(0, 12);
            using (var context = new SkylineEntities())
                portalName = context.Portals.Single(p => p.PortalId == new Guid(portal)).PortalName;
            Guid userId = Guid.NewGuid();
            // The application name is "skyline:" plus the lower-case portal name, and it is set
            // before the role and membership calls below. For example, portal ShopA gives
            // "skyline:shopa".
            System.Web.HttpContext.Current.Items["ApplicationName"] = "skyline:" + portalName.ToLower();
            // The role is created only when it is missing, so a second user in the same portal and
            // role reuses the existing role.
            if (!System.Web.Security.Roles.RoleExists(role)) System.Web.Security.Roles.CreateRole(role);
            System.Web.Security.MembershipCreateStatus status;
            // The sixth argument, true, creates the user as approved, and userId is given as the
            // provider key so the returned id matches the stored user.
            System.Web.Security.Membership.CreateUser(name, "secret-" + name, name + "@example.com", null, null, true, userId, out status);
            // The status is checked before the user is set up, so a failed create stops the
            // seeding here.
            Assert.Equal(System.Web.Security.MembershipCreateStatus.Success, status);
            // Runs the application's own new-user setup for the portal before the role is granted.
            Zalrivex.Skyline.BusinessLayer.UserManager.SetupNewUser(name, userId, portalName);
            System.Web.Security.Roles.AddUserToRole(name, role);
            return userId + "|" + portalName + "|" + name;
        }

        /// <summary>A user of the host portal in a role of its own, approver of another user: "user|role".</summary>
        static string NewHostApproverInRole()
        {
            string made = NewHostUserInRole();
            using (var context = new SkylineEntities())
            {
                // The approver link belongs to the Host portal, and its approved UserId is a new
                // random id.
                context.ApproverUsers.Add(new ApproverUser { ApproverUserId = Guid.NewGuid(), PortalId = context.Portals.First(p => p.PortalName == "Host").PortalId, ApproverId = context.Users.Single(u => u.UserName == made.Split('|')[0]).UserId, UserId = Guid.NewGuid() });
                context.SaveChanges();
            }
            return made;
        }

        /// <summary>
        /// An approver of another portal, then a host user of the same name in a role of its own, approver too:
        /// "user|role|the other portal's application name".
        /// </summary>
        static string NewHostApproverInRoleNamedAsAnotherPortalsApprover()
        {
            // other holds user id, portal name and user name of the other portal's approver.
            string portal = NewPortal();
            string[] other = NewUserOf(portal, "Approver").Split('|');
            string name = other[2], role = NewHostRole();
            // The host user is given the same name, and index 1 of NewHostUser's result is parsed
            // as that user's id.
            Guid userId = new Guid(NewHostUser(name).Split('|')[1]);
            System.Web.Security.Roles.AddUserToRole(name, role);
            using (var context = new SkylineEntities())
            {
                // Both links are added in one SaveChanges: one for the other portal's approver and
                // one for the host user.
                context.ApproverUsers.Add(new ApproverUser { ApproverUserId = Guid.NewGuid(), PortalId = new Guid(portal), ApproverId = new Guid(other[0]), UserId = Guid.NewGuid() });
                context.ApproverUsers.Add(new ApproverUser { ApproverUserId = Guid.NewGuid(), PortalId = context.Portals.First(p => p.PortalName == "Host").PortalId, ApproverId = userId, UserId = Guid.NewGuid() });
                context.SaveChanges();
            }
            // The third value is the other portal's application name, which the test compares with
            // the single name left in string_agg.
            return name + "|" + role + "|skyline:" + other[1].ToLower();
        }

        /// <summary>A new portal with Pharos settings of its own (site code "Old").</summary>
        static string NewPortalWithPharos()
        {
            string portal = NewPortal();
            var details = new Zalrivex.Skyline.DatabaseLayer.HelperClasses.PharosDetails { PortalId = new Guid(portal), Url = "http://127.0.0.1:9/pharos", SiteCode = "Old", AuthBank = "A", BillBank = "B", ChargingModel = "M", ShowPersonalAccount = true };
            // The seeding must succeed, or the test stops before any page is driven.
            Assert.True(Zalrivex.Skyline.BusinessLayer.ConfigurationManager.SavePharosLicense(details, new SkylineEntities()));
            return portal;
        }

        /// <summary>
        /// Joins the membership tables in the dbo schema by user name and role name, so it counts
        /// memberships for any application with that user and role name.
        /// </summary>
        static bool InRole(string user, string role) =>
            (long)Scalar("SELECT COUNT(*) FROM dbo.\"aspnet_UsersInRoles\" ur JOIN dbo.\"aspnet_Users\" u ON u.\"UserId\" = ur.\"UserId\" JOIN dbo.\"aspnet_Roles\" r ON r.\"RoleId\" = ur.\"RoleId\" WHERE u.\"UserName\" = @p0 AND r.\"RoleName\" = @p1", user, role) != 0;

        /// <summary>A new portal with an administrator and a delivery template and type of its own (the type named as the template): "portal|template|type|host|user|name".</summary>
        static string NewPortalAdministratorWithDelivery()
        {
            // made is "portal|template|name" and user is "user id|portal name|user name".
            string[] made = NewPortalWithTemplate().Split('|'), user = NewUserOf(made[0], "Administrator").Split('|');
            // The type reuses the template's name, which the page tests look for on both lists.
            Guid type = Zalrivex.Skyline.BusinessLayer.DeliveryTypeManager.Add(made[2], made[2] + " type", "<product name=\"" + made[2] + "\" />", new Guid(made[0]));
            // The host is the lower-case portal name plus ".test", the same convention the page
            // tests use.
            return made[0] + "|" + made[1] + "|" + type + "|" + user[1].ToLower() + ".test|" + user[2] + "|" + made[2];
        }

        /// <summary>A new portal with a delivery template of its own: "portal|template|name".</summary>
        static string NewPortalWithTemplate()
        {
            string portal = NewPortal();
            string name = "Tpl" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The template's product XML carries its name.
            Guid id = Zalrivex.Skyline.BusinessLayer.DeliveryTemplateManager.Add(name, name + " address", "<product name=\"" + name + "\" />", new Guid(portal));
            return portal + "|" + id + "|" + name;
        }

        /// <summary>
        /// A missing row gives 0, so this is false once the template has been deleted.
        /// </summary>
        static bool TemplateExists(string id) =>
            (long)Scalar("SELECT COUNT(*) FROM \"DeliveryTemplate\" WHERE \"DeliveryTemplateId\" = @p0", id) != 0;

        /// <summary>
        /// Reads one portal setting by key, and the tests compare it with the text the page saved.
        /// </summary>
        static string Setting(string portal, string key) =>
            (string)Scalar("SELECT \"Value\" FROM \"Configuration\" WHERE \"PortalId\" = @p0 AND \"Key\" = @p1", portal, key);
    }
}
