/*
 * End-to-end tests of the forms settings, form assignment, additional fields, error log and
 * account pages, each run as the signed-in administrator of the localhost portal. A test seeds
 * rows with SQL through Scalar, whose @p0 and @p1 follow its extra arguments in order. It then
 * drives a page by posting back the page's own field names inside one Licensed call, which returns
 * the last reply, and checks the stored rows by SQL. Upload sends a form as multipart with one
 * file, NewHostForm seeds a form with one field, and Xlsx builds a one-sheet workbook.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Skyline.TestHost;
using Xunit;

namespace Skyline.Tests
{
    /// <summary>
    /// The forms settings, assign-forms, additional-fields, error-log and account-allocation admin
    /// pages (009, 006, 032), driven as the signed-in host administrator.
    /// </summary>
    [Collection("site")]
    public class AdminFormsTests : SiteTestBase
    {
        public AdminFormsTests(SiteFixture site) : base(site) { }

        // ---- Forms settings: define fields ----

        [Fact]
        public void TextBoxFieldIsAddedToANewFormFromTheFormsSettingsPage()
        {
            // Fresh form and field names: each prefix plus ten hex digits from a new GUID.
            string form = "form" + Unique(), field = "field" + Unique();
            var added = Licensed(() =>
            {
                var page = FromMenu("FormsSettings.aspx");
                Assert.True(page.Status == 200, page.Body);
                // The form's name and description, sent with both postbacks below.
                string header = Field(page.Body, "UxTextboxFormName") + "=" + form + "&" + Field(page.Body, "UxTextboxFormDescription") + "=About+" + form;
                // Posts back the field tab strip with argument 3 to reach the tab whose field
                // controls are checked next.
                var tab = AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(page.Body, Target(page.Body, "UxTabStripFields"), header + "&__EVENTARGUMENT=3"));
                Assert.True(tab.Status == 200, tab.Body);
                // The field name box must carry its label and its placeholder.
                Assert.Matches("UxTextBoxName\">Field name</label><input[^>]*placeholder=\"Enter a field name\"", tab.Body);
                Assert.Matches("UxButtonAddFieldToForm\"[^>]*value=\"Add to form\"", tab.Body);
                // Adds the field with caption Your+field; in form encoding the '+' is a space.
                return AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(tab.Body, "", header + "&" + Field(tab.Body, "UxTextBoxName") + "=" + field
                    + "&" + Field(tab.Body, "UxTextBoxCaption") + "=Your+" + field + "&" + Field(tab.Body, "UxButtonAddFieldToForm") + "=Add"));
            });

            Assert.True(added.Status == 200, added.Body);
            // Expects type TextBox, the caption with its space, width 400 (which was not posted)
            // and the new form's name, joined by SQL ||. The form is found through the localhost
            // website's portal.
            Assert.Equal("TextBox|Your " + field + "|400|" + form, Scalar("SELECT f.\"FieldType\" || '|' || f.\"FieldCaption\" || '|' || f.\"Width\" || '|' || u.\"FormName\" FROM \"UserFormsField\" f JOIN \"UserForm\" u ON u.\"FormId\" = f.\"FormId\" JOIN \"Website\" w ON w.\"PortalId\" = u.\"PortalId\" WHERE w.\"Url\" = 'localhost' AND f.\"FieldName\" = @p0", field));
        }

        // ---- Forms settings: export and import ----

        [Fact]
        public void FormIsExportedAndImportedBackAsACopy()
        {
            string form = "form" + Unique(), field = "field" + Unique();
            // Seeds the form directly, so the test starts from a known form id.
            Guid formId = NewHostForm(form, field);
            var imported = Licensed(() =>
            {
                // The formid query opens that form, and it is sent with the export too.
                var page = AsAdmin("Admin/FormsSettings.aspx", null, "formid=" + formId);
                Assert.True(page.Status == 200, page.Body);
                // Export answers with a redirect to the zip it wrote.
                var exported = AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(page.Body, "", Field(page.Body, "UxButtonExportForm") + "=Export"), "formid=" + formId);
                Assert.True(exported.Status == 302, exported.Body);
                // The Location header is URL-decoded before its path is checked.
                string zip = HttpUtility.UrlDecode(exported.Headers["Location"]);
                Assert.EndsWith("/Forms/Host/" + form + ".zip", zip);
                // The zip must exist in the site's Forms/Host folder.
                Assert.True(File.Exists(Path.Combine(SiteFixture.WebDir, "Forms", "Host", form + ".zip")));
                string xml = File.ReadAllText(Path.Combine(SiteFixture.WebDir, "Forms", "Host", form + ".xml")); // the zip's one entry, left beside it
                Assert.Contains("FieldName=\"" + field + "\"", xml);

                // A page without formid supplies the fields for the upload.
                var fresh = AsAdmin("Admin/FormsSettings.aspx");
                // Sends the exported XML back as the file of the page's Upload field.
                return Upload("Admin/FormsSettings.aspx", Host.PostBack(fresh.Body, ""), Field(fresh.Body, "Upload"), form + ".xml", xml);
            });

            Assert.True(imported.Status == 200, imported.Body);
            // The import makes a second form, named with a " Copy" suffix and with a new id, that
            // holds the exported field.
            Assert.Equal(field, Scalar("SELECT f.\"FieldName\" FROM \"UserFormsField\" f JOIN \"UserForm\" u ON u.\"FormId\" = f.\"FormId\" WHERE u.\"FormName\" = @p0 AND u.\"FormId\" <> @p1", form + " Copy", formId));
        }

        // ---- Forms settings: search box data from a spreadsheet ----

        [Fact]
        public void SearchBoxValuesAreLoadedFromAPortalSpreadsheet()
        {
            // A unique workbook name and a unique cell value.
            string sheet = "search" + Unique() + ".xlsx", value = "value" + Unique();
            // The folder is App_Data/SearchBoxFiles under the localhost portal's id, as text.
            string folder = Path.Combine(SiteFixture.WebDir, "App_Data", "SearchBoxFiles", (string)Scalar("SELECT \"PortalId\"::text FROM \"Website\" WHERE \"Url\" = @p0", "localhost"));
            Directory.CreateDirectory(folder);
            // Writes a workbook whose column A holds the value and then other-value.
            File.WriteAllBytes(Path.Combine(folder, sheet), Xlsx(value, "other-" + value));
            try
            {
                var loaded = Licensed(() =>
                {
                    var page = AsAdmin("Admin/FormsSettings.aspx");
                    string header = Field(page.Body, "UxTextboxFormName") + "=searchform&" + Field(page.Body, "UxTextboxFormDescription") + "=described";
                    // Switches to tab 12 with the form header posted; the reply must list the
                    // workbook.
                    var tab = AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(page.Body, Target(page.Body, "UxTabStripFields"), header + "&__EVENTARGUMENT=12"));
                    Assert.Contains(sheet, tab.Body);
                    // sheet 1, column 1, no header row: the defaults the tab sets
                    return AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(tab.Body, "", Field(tab.Body, "UxDropdownExcelList") + "=" + sheet
                        + "&" + Field(tab.Body, "UxButtonLoadSearchData") + "=Load"));
                });

                Assert.True(loaded.Status == 200, loaded.Body);
                // Cuts out the UxDropdownSearch select: Singleline lets '.' cross lines, and the
                // lazy .*? stops at the first </select>.
                string options = Regex.Match(loaded.Body, "<select[^>]*UxDropdownSearch.*?</select>", RegexOptions.Singleline).Value;
                // Both cells must appear as option texts.
                Assert.Contains(">" + value + "<", options);
                Assert.Contains(">other-" + value + "<", options);
            }
            finally { File.Delete(Path.Combine(folder, sheet)); }
        }

        // ---- Assign forms: to all users ----

        [Fact]
        public void FormIsAssignedToAllUsersFromTheAssignFormsPage()
        {
            // A form of the localhost portal to assign.
            Guid formId = NewHostForm("form" + Unique(), "field" + Unique());
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/AssignUserForms.aspx");
                Assert.True(page.Status == 200, page.Body);
                // The form is offered by its id.
                Assert.Contains("value=\"" + formId + "\"", page.Body);
                string form = Field(page.Body, "UxListBoxForms") + "=" + formId;
                // Choosing the form posts back the list box, whose name is given as PostBack's
                // target.
                var chosen = AsAdmin("Admin/AssignUserForms.aspx", Host.PostBack(page.Body, Target(page.Body, "UxListBoxForms"), form));
                Assert.True(chosen.Status == 200, chosen.Body);
                // The radio group's full name is the save button's name with UxButtonSave swapped
                // for AssignTo, so both must share the same prefix.
                string group = Field(chosen.Body, "UxButtonSave").Replace("UxButtonSave", "AssignTo");
                // Posts the group's UxOptionAllUsers choice and clicks Save.
                return AsAdmin("Admin/AssignUserForms.aspx", Host.PostBack(chosen.Body, "", group + "=UxOptionAllUsers&" + Field(chosen.Body, "UxButtonSave") + "=Save"));
            });

            Assert.True(saved.Status == 200, saved.Body);
            // The form row must record AllUsers.
            Assert.Equal("AllUsers", Scalar("SELECT \"AssignedTo\" FROM \"UserForm\" WHERE \"FormId\"::text = @p0", formId.ToString()));
        }

        // ---- Additional fields: define a field; assign fields to products ----

        [Fact]
        public void TextBoxFieldIsDefinedFromTheAdditionalFieldsPage()
        {
            string label = "label" + Unique();
            var added = Licensed(() =>
            {
                var page = AsAdmin("Admin/AdditionalFields.aspx");
                Assert.True(page.Status == 200, page.Body);
                // Switches the tab strip to tab 0, where fields are defined.
                var tab = AsAdmin("Admin/AdditionalFields.aspx", Host.PostBack(page.Body, Target(page.Body, "RadTabStrip1"), "__EVENTARGUMENT=0"));
                Assert.True(tab.Status == 200, tab.Body);
                // Adds a field with only its name filled in.
                return AsAdmin("Admin/AdditionalFields.aspx", Host.PostBack(tab.Body, "", Field(tab.Body, "UxTextBoxFieldName") + "=" + label + "&" + Field(tab.Body, "UxButtonAddField") + "=Add"));
            });

            Assert.True(added.Status == 200, added.Body);
            // The field is stored with the lower-case control type textbox on the localhost
            // portal, and the reply lists it.
            Assert.Equal("textbox", Scalar("SELECT a.\"ControlType\" FROM \"AdditionalField\" a JOIN \"Website\" w ON w.\"PortalId\" = a.\"PortalId\" WHERE w.\"Url\" = 'localhost' AND a.\"Label\" = @p0", label));
            Assert.Contains(">" + label + "<", added.Body); // listed
        }

        [Fact]
        public void FieldIsAssignedToAProductFromTheAssignAdditionalFieldsPage()
        {
            string label = "label" + Unique();
            // Seeds a product on the localhost portal; RETURNING hands back its id as text.
            string product = (string)Scalar("INSERT INTO \"Product\" (\"ProductId\", \"Name\", \"Deleted\", \"TemplateProduct\", \"EquitracProduct\", \"PortalId\") SELECT gen_random_uuid(), @p0, false, false, false, \"PortalId\" FROM \"Website\" WHERE \"Url\" = 'localhost' RETURNING \"ProductId\"::text", "product" + Unique());
            // Links the product to the portal with order 0, casting @p0 back to uuid.
            Scalar("INSERT INTO \"PortalProduct\" (\"PortalProductId\", \"PortalId\", \"ProductId\", \"Order\") SELECT gen_random_uuid(), \"PortalId\", @p0::uuid, 0 FROM \"Website\" WHERE \"Url\" = 'localhost'", product);
            // Seeds a textbox field with ControlId 9000 and the label; its id comes back as text.
            string field = (string)Scalar("INSERT INTO \"AdditionalField\" (\"AdditionalFieldId\", \"PortalId\", \"ControlType\", \"ControlId\", \"Label\") SELECT gen_random_uuid(), \"PortalId\", 'textbox', 9000, @p0 FROM \"Website\" WHERE \"Url\" = 'localhost' RETURNING \"AdditionalFieldId\"::text", label);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/AssignAddtionalFields.aspx");
                Assert.True(page.Status == 200, page.Body);
                string chosenProduct = Field(page.Body, "UxListBoxProducts") + "=" + product;
                // Choosing the product posts back its list box, and the reply must offer the
                // field.
                var chosen = AsAdmin("Admin/AssignAddtionalFields.aspx", Host.PostBack(page.Body, Target(page.Body, "UxListBoxProducts"), chosenProduct));
                Assert.Contains("value=\"" + field + "\"", chosen.Body);
                // Posts the available list with the field selected and the argument transfer,
                // after which the save assigns it.
                var moved = AsAdmin("Admin/AssignAddtionalFields.aspx", Host.PostBack(chosen.Body, Target(chosen.Body, "UxListBoxAvailable"), Field(chosen.Body, "UxListBoxAvailable") + "=" + field + "&__EVENTARGUMENT=transfer"));
                // Saves from the reply that holds the transferred field.
                return AsAdmin("Admin/AssignAddtionalFields.aspx", Host.PostBack(moved.Body, "", Field(moved.Body, "UxButtonSave") + "=Save"));
            });

            Assert.True(saved.Status == 200, saved.Body);
            // The assignment row keeps the label and display order 0.
            Assert.Equal(label + "|0", Scalar("SELECT \"Label\" || '|' || \"DisplayOrder\" FROM \"AdditionalFieldAssignment\" WHERE \"ProductId\"::text = @p0", product));
        }

        // ---- Error log: the selected portal's errors ----

        [Fact]
        public void PortalErrorsAreListedOnTheErrorDetailsPageAndOneIsShown()
        {
            // Two unique messages: one for this portal, one for another.
            string mine = "error" + Unique(), other = "error" + Unique();
            // An error on the localhost portal whose stack trace is 'trace of ' plus its message.
            Scalar("INSERT INTO \"ErrorDetails\" (\"ErrorId\", \"PortalId\", \"Username\", \"DateTime\", \"ErrorMessage\", \"StackTrace\") SELECT gen_random_uuid(), \"PortalId\", 'admin', now(), @p0, 'trace of ' || @p0 FROM \"Website\" WHERE \"Url\" = 'localhost'", mine);
            // An error under a new random portal id, which the page must not list.
            Scalar("INSERT INTO \"ErrorDetails\" (\"ErrorId\", \"PortalId\", \"Username\", \"DateTime\", \"ErrorMessage\") VALUES (gen_random_uuid(), gen_random_uuid(), 'admin', now(), @p0)", other);
            // Kept outside the lambda, so the list page can still be checked after Licensed
            // returns.
            Response page = null;
            var shown = Licensed(() =>
            {
                page = FromMenu("ErrorDetails.aspx");
                // Cuts the page at each <tr and takes the first piece that names this error; First
                // throws if none does.
                string row = page.Body.Split(new[] { "<tr" }, StringSplitOptions.None).First(r => r.Contains(mine));
                // Clicks that row's B_Select button by posting back its target.
                return AsAdmin("Admin/ErrorDetails.aspx", Host.PostBack(page.Body, Target(row, "B_Select")));
            });

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(mine, page.Body);
            Assert.DoesNotContain(other, page.Body); // another portal's error
            // The list must have an Error message column header.
            Assert.Contains(">Error message<", page.Body);
            // The selected error's stack trace is shown as an input value.
            Assert.Contains("value=\"trace of " + mine + "\"", shown.Body);
        }

        // ---- Account codes: a portal's account added and listed ----

        [Fact]
        public void AccountCodeIsAddedForAPortalFromTheAccountsPage()
        {
            // A new portal inserted directly by SQL with a unique name; its id comes back as text.
            string code = "acc" + Unique(), portal = (string)Scalar("INSERT INTO \"Portal\" (\"PortalId\", \"PortalName\", \"Culture\", \"MembershipProviderName\", \"Default\", \"AwaitingUpdate\") VALUES (gen_random_uuid(), @p0, 'en-GB', 'Database', false, false) RETURNING \"PortalId\"::text", "Adf" + Unique());
            var added = Licensed(() =>
            {
                // The Accounts page must be reachable from the menu.
                Assert.True(FromMenu("Accounts.aspx").Status == 200);
                // The portal is chosen by the portalid query, which is sent with each request.
                var page = AsAdmin("Admin/Accounts.aspx", null, "portalid=" + portal);
                // InitInsertButton opens the insert row.
                var insert = AsAdmin("Admin/Accounts.aspx", Host.PostBack(page.Body, Target(page.Body, "InitInsertButton")), "portalid=" + portal);
                // PerformInsertButton saves the new code with the description Printing.
                return AsAdmin("Admin/Accounts.aspx", Host.PostBack(insert.Body, Target(insert.Body, "PerformInsertButton"), Field(insert.Body, "TB_AccountCode") + "=" + code + "&" + Field(insert.Body, "TB_Description") + "=Printing"), "portalid=" + portal);
            });

            // The new code must be listed.
            Assert.Contains(">" + code + "<", added.Body);
            // @p0 is the code and @p1 the portal.
            Assert.Equal("Printing", Scalar("SELECT \"Description\" FROM \"Account\" WHERE \"PortalId\"::text = @p1 AND \"AccountCode\" = @p0", code, portal));
        }

        // ---- Account allocation: accounts given to a user ----

        [Fact]
        public void AccountIsAllocatedToAUserFromTheUserAccountsPage()
        {
            // NewHostUser runs through the site host and returns parts split on '|'; the second
            // part is the user id used below.
            string[] user = site.Host.Run(NewHostUser).Split('|');
            // An account on the localhost portal, with its id back as text.
            string account = (string)Scalar("INSERT INTO \"Account\" (\"AccountId\", \"PortalId\", \"AccountCode\", \"Description\") SELECT gen_random_uuid(), \"PortalId\", @p0, 'allocated' FROM \"Website\" WHERE \"Url\" = 'localhost' RETURNING \"AccountId\"::text", "acc" + Unique());
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/UserAccounts.aspx");
                Assert.True(page.Status == 200, page.Body);
                string chosenUser = Field(page.Body, "UxListUsers") + "=" + user[1];
                // Choosing the user posts back its list, whose reply must offer the account.
                var chosen = AsAdmin("Admin/UserAccounts.aspx", Host.PostBack(page.Body, Target(page.Body, "UxListUsers"), chosenUser));
                Assert.Contains("value=\"" + account + "\"", chosen.Body);
                // Transfers the account the same way the product test transfers its field, then
                // saves.
                var moved = AsAdmin("Admin/UserAccounts.aspx", Host.PostBack(chosen.Body, Target(chosen.Body, "UxListAccounts"), Field(chosen.Body, "UxListAccounts") + "=" + account + "&__EVENTARGUMENT=transfer"));
                return AsAdmin("Admin/UserAccounts.aspx", Host.PostBack(moved.Body, "", Field(moved.Body, "UxButtonSave") + "=Save"));
            });

            Assert.True(saved.Status == 200, saved.Body);
            // The user's UserAccount row must hold that account.
            Assert.Equal(account, Scalar("SELECT \"AccountId\"::text FROM \"UserAccount\" WHERE \"UserId\"::text = @p0", user[1]));
        }

        // ---- helpers ----

        static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>Posts the url-encoded form as multipart/form-data with one file under <paramref name="fileField"/>.</summary>
        Response Upload(string page, string form, string fileField, string fileName, string content)
        {
            // A fixed boundary, so nothing in the sent text may contain it.
            const string boundary = "----adminforms";
            var body = new StringBuilder();
            // Each URL-encoded pair becomes its own part, split at its first '=', so every pair
            // needs one.
            foreach (var pair in form.Split('&'))
            {
                int eq = pair.IndexOf('=');
                // Names and values are URL-decoded, because multipart parts carry raw text.
                body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + HttpUtility.UrlDecode(pair.Substring(0, eq)) + "\"\r\n\r\n" + HttpUtility.UrlDecode(pair.Substring(eq + 1)) + "\r\n");
            }
            // The file part comes last, followed by the closing boundary with its trailing "--".
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + Uri.UnescapeDataString(fileField) + "\"; filename=\"" + fileName + "\"\r\nContent-Type: text/xml\r\n\r\n" + content + "\r\n--" + boundary + "--\r\n");
            site.Host.Run(HostPortalSettings);
            // Sent as admin to localhost with the multipart content type naming the boundary.
            return site.Host.Send("POST", page, "", "localhost", body.ToString(), site.Host.SignIn("admin"), "multipart/form-data; boundary=" + boundary, null);
        }

        /// <summary>A form of the host portal with one text box field; its id.</summary>
        static Guid NewHostForm(string form, string field)
        {
            // The new form's id, also used to attach the field.
            Guid formId = Guid.NewGuid();
            // The form on the localhost portal; @p0 is the name and @p1 the id.
            Scalar("INSERT INTO \"UserForm\" (\"FormId\", \"PortalId\", \"FormName\", \"FormDescription\", \"Protected\", \"CreatedDate\") SELECT @p1, \"PortalId\", @p0, 'exported', false, now() FROM \"Website\" WHERE \"Url\" = 'localhost'", form, formId);
            // One TextBox field with display order 0 and width 400.
            Scalar("INSERT INTO \"UserFormsField\" (\"FieldId\", \"FormId\", \"FieldName\", \"FieldCaption\", \"FieldType\", \"DisplayOrder\", \"Width\", \"Mandatory\", \"Hidden\", \"Protected\") VALUES (gen_random_uuid(), @p1, @p0, 'Caption', 'TextBox', 0, 400, false, false, false)", field, formId);
            return formId;
        }

        /// <summary>An .xlsx of one sheet whose first column holds these cells (inline strings).</summary>
        static byte[] Xlsx(params string[] cells)
        {
            const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            // With leaveOpen true, the stream outlives the archive, so its bytes can still be read
            // after the using block.
            var stream = new MemoryStream();
            // The archive is only complete once this using block disposes it, which is why ToArray
            // comes afterwards.
            using (var zip = new Telerik.Windows.Zip.ZipArchive(stream, Telerik.Windows.Zip.ZipArchiveMode.Create, true, null))
            {
                // Writes one part; disposing the writer closes the entry's stream.
                void Part(string path, string text) { using (var w = new StreamWriter(zip.CreateEntry(path).Open())) w.Write(text); }
                // One sheet, whose r:id is rId1.
                Part("xl/workbook.xml", "<workbook xmlns=\"" + main + "\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                // rId1 points at worksheets/sheet1.xml, a target relative to the xl folder.
                Part("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                // Cell i goes into row i+1, column A, as an inline string; two cells give A1 and
                // A2.
                Part("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + main + "\"><sheetData>" + string.Concat(cells.Select((c, i) => "<row r=\"" + (i + 1) + "\"><c r=\"A" + (i + 1) + "\" t=\"inlineStr\"><is><t>" + c + "</t></is></c></row>")) + "</sheetData></worksheet>");
            }
            return stream.ToArray();
        }
    }
}
