using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Npgsql;
using Skyline.TestHost;
using Xunit;

namespace Skyline.Tests
{
    /// <summary>
    /// The forms settings, assign-forms, additional-fields, error-log and account-allocation admin
    /// pages (009, 006, 032), driven as the signed-in host administrator.
    /// </summary>
    [Collection("site")]
    public class AdminFormsTests
    {
        const string Global = "Zalrivex.Skyline.Web.Pages.Global";
        const string Db = "Host=127.0.0.1;Port=5432;Database=skyline;Username=skyline;Password=skyline";
        readonly SiteFixture site;
        public AdminFormsTests(SiteFixture site) { this.site = site; }

        Response AsAdmin(string page, string form = null, string query = "")
        {
            site.Host.Run(HostPortalSettings);
            return site.Host.Send(form == null ? "GET" : "POST", page, query, "localhost", form, site.Host.SignIn("admin"));
        }

        /// <summary>The page behind its link on the Admin home menu (<paramref name="href"/> as the menu renders it).</summary>
        Response FromMenu(string href)
        {
            var home = AsAdmin("Admin/Default.aspx");
            Assert.Contains("href=\"" + href + "\"", home.Body);
            return AsAdmin("Admin/" + href);
        }

        T Licensed<T>(Func<T> run)
        {
            site.Host.SetStatic(Global, "isLicensed", true);
            try { return run(); }
            finally { site.Host.SetStatic(Global, "isLicensed", false); }
        }

        // ---- Forms settings: define fields ----

        [Fact]
        public void TextBoxFieldIsAddedToANewFormFromTheFormsSettingsPage()
        {
            string form = "form" + Unique(), field = "field" + Unique();
            var added = Licensed(() =>
            {
                var page = FromMenu("FormsSettings.aspx");
                Assert.True(page.Status == 200, page.Body);
                string header = Name(page.Body, "UxTextboxFormName") + "=" + form + "&" + Name(page.Body, "UxTextboxFormDescription") + "=About+" + form;
                var tab = AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(page.Body, Target(page.Body, "UxTabStripFields"), header + "&__EVENTARGUMENT=3"));
                Assert.True(tab.Status == 200, tab.Body);
                Assert.Matches("UxTextBoxName\">Field name</label><input[^>]*placeholder=\"Enter a field name\"", tab.Body);
                Assert.Matches("UxButtonAddFieldToForm\"[^>]*value=\"Add to form\"", tab.Body);
                return AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(tab.Body, "", header + "&" + Name(tab.Body, "UxTextBoxName") + "=" + field
                    + "&" + Name(tab.Body, "UxTextBoxCaption") + "=Your+" + field + "&" + Name(tab.Body, "UxButtonAddFieldToForm") + "=Add"));
            });

            Assert.True(added.Status == 200, added.Body);
            Assert.Equal("TextBox|Your " + field + "|400|" + form, Scalar("SELECT f.\"FieldType\" || '|' || f.\"FieldCaption\" || '|' || f.\"Width\" || '|' || u.\"FormName\" FROM \"UserFormsField\" f JOIN \"UserForm\" u ON u.\"FormId\" = f.\"FormId\" JOIN \"Website\" w ON w.\"PortalId\" = u.\"PortalId\" WHERE w.\"Url\" = 'localhost' AND f.\"FieldName\" = @value", field));
        }

        // ---- Forms settings: export and import ----

        [Fact]
        public void FormIsExportedAndImportedBackAsACopy()
        {
            string form = "form" + Unique(), field = "field" + Unique();
            Guid formId = NewHostForm(form, field);
            var imported = Licensed(() =>
            {
                var page = AsAdmin("Admin/FormsSettings.aspx", null, "formid=" + formId);
                Assert.True(page.Status == 200, page.Body);
                var exported = AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(page.Body, "", Name(page.Body, "UxButtonExportForm") + "=Export"), "formid=" + formId);
                Assert.True(exported.Status == 302, exported.Body);
                string zip = HttpUtility.UrlDecode(exported.Headers["Location"]);
                Assert.EndsWith("/Forms/Host/" + form + ".zip", zip);
                Assert.True(File.Exists(Path.Combine(SiteFixture.WebDir, "Forms", "Host", form + ".zip")));
                string xml = File.ReadAllText(Path.Combine(SiteFixture.WebDir, "Forms", "Host", form + ".xml")); // the zip's one entry, left beside it
                Assert.Contains("FieldName=\"" + field + "\"", xml);

                var fresh = AsAdmin("Admin/FormsSettings.aspx");
                return Upload("Admin/FormsSettings.aspx", Host.PostBack(fresh.Body, ""), Name(fresh.Body, "Upload"), form + ".xml", xml);
            });

            Assert.True(imported.Status == 200, imported.Body);
            Assert.Equal(field, Scalar("SELECT f.\"FieldName\" FROM \"UserFormsField\" f JOIN \"UserForm\" u ON u.\"FormId\" = f.\"FormId\" WHERE u.\"FormName\" = @value AND u.\"FormId\" <> @p0", form + " Copy", formId));
        }

        // ---- Forms settings: search box data from a spreadsheet ----

        [Fact]
        public void SearchBoxValuesAreLoadedFromAPortalSpreadsheet()
        {
            string sheet = "search" + Unique() + ".xlsx", value = "value" + Unique();
            string folder = Path.Combine(SiteFixture.WebDir, "App_Data", "SearchBoxFiles", Scalar("SELECT \"PortalId\"::text FROM \"Website\" WHERE \"Url\" = @value", "localhost"));
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, sheet), Xlsx(value, "other-" + value));
            try
            {
                var loaded = Licensed(() =>
                {
                    var page = AsAdmin("Admin/FormsSettings.aspx");
                    string header = Name(page.Body, "UxTextboxFormName") + "=searchform&" + Name(page.Body, "UxTextboxFormDescription") + "=described";
                    var tab = AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(page.Body, Target(page.Body, "UxTabStripFields"), header + "&__EVENTARGUMENT=12"));
                    Assert.Contains(sheet, tab.Body);
                    // sheet 1, column 1, no header row: the defaults the tab sets
                    return AsAdmin("Admin/FormsSettings.aspx", Host.PostBack(tab.Body, "", Name(tab.Body, "UxDropdownExcelList") + "=" + sheet
                        + "&" + Name(tab.Body, "UxButtonLoadSearchData") + "=Load"));
                });

                Assert.True(loaded.Status == 200, loaded.Body);
                string options = Regex.Match(loaded.Body, "<select[^>]*UxDropdownSearch.*?</select>", RegexOptions.Singleline).Value;
                Assert.Contains(">" + value + "<", options);
                Assert.Contains(">other-" + value + "<", options);
            }
            finally { File.Delete(Path.Combine(folder, sheet)); }
        }

        // ---- Assign forms: to all users ----

        [Fact]
        public void FormIsAssignedToAllUsersFromTheAssignFormsPage()
        {
            Guid formId = NewHostForm("form" + Unique(), "field" + Unique());
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/AssignUserForms.aspx");
                Assert.True(page.Status == 200, page.Body);
                Assert.Contains("value=\"" + formId + "\"", page.Body);
                string form = Name(page.Body, "UxListBoxForms") + "=" + formId;
                var chosen = AsAdmin("Admin/AssignUserForms.aspx", Host.PostBack(page.Body, Target(page.Body, "UxListBoxForms"), form));
                Assert.True(chosen.Status == 200, chosen.Body);
                string group = Name(chosen.Body, "UxButtonSave").Replace("UxButtonSave", "AssignTo");
                return AsAdmin("Admin/AssignUserForms.aspx", Host.PostBack(chosen.Body, "", form + "&" + group + "=UxOptionAllUsers&" + Name(chosen.Body, "UxButtonSave") + "=Save"));
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Equal("AllUsers", Scalar("SELECT \"AssignedTo\" FROM \"UserForm\" WHERE \"FormId\"::text = @value", formId.ToString()));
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
                var tab = AsAdmin("Admin/AdditionalFields.aspx", Host.PostBack(page.Body, Target(page.Body, "RadTabStrip1"), "__EVENTARGUMENT=0"));
                Assert.True(tab.Status == 200, tab.Body);
                return AsAdmin("Admin/AdditionalFields.aspx", Host.PostBack(tab.Body, "", Name(tab.Body, "UxTextBoxFieldName") + "=" + label + "&" + Name(tab.Body, "UxButtonAddField") + "=Add"));
            });

            Assert.True(added.Status == 200, added.Body);
            Assert.Equal("textbox", Scalar("SELECT a.\"ControlType\" FROM \"AdditionalField\" a JOIN \"Website\" w ON w.\"PortalId\" = a.\"PortalId\" WHERE w.\"Url\" = 'localhost' AND a.\"Label\" = @value", label));
            Assert.Contains(">" + label + "<", added.Body); // listed
        }

        [Fact]
        public void FieldIsAssignedToAProductFromTheAssignAdditionalFieldsPage()
        {
            string label = "label" + Unique();
            string product = Scalar("INSERT INTO \"Product\" (\"ProductId\", \"Name\", \"Deleted\", \"TemplateProduct\", \"EquitracProduct\", \"PortalId\") SELECT gen_random_uuid(), @value, false, false, false, \"PortalId\" FROM \"Website\" WHERE \"Url\" = 'localhost' RETURNING \"ProductId\"::text", "product" + Unique());
            Scalar("INSERT INTO \"PortalProduct\" (\"PortalProductId\", \"PortalId\", \"ProductId\", \"Order\") SELECT gen_random_uuid(), \"PortalId\", @value::uuid, 0 FROM \"Website\" WHERE \"Url\" = 'localhost'", product);
            string field = Scalar("INSERT INTO \"AdditionalField\" (\"AdditionalFieldId\", \"PortalId\", \"ControlType\", \"ControlId\", \"Label\") SELECT gen_random_uuid(), \"PortalId\", 'textbox', 9000, @value FROM \"Website\" WHERE \"Url\" = 'localhost' RETURNING \"AdditionalFieldId\"::text", label);
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/AssignAddtionalFields.aspx");
                Assert.True(page.Status == 200, page.Body);
                string chosenProduct = Name(page.Body, "UxListBoxProducts") + "=" + product;
                var chosen = AsAdmin("Admin/AssignAddtionalFields.aspx", Host.PostBack(page.Body, Target(page.Body, "UxListBoxProducts"), chosenProduct));
                Assert.Contains("value=\"" + field + "\"", chosen.Body);
                var moved = AsAdmin("Admin/AssignAddtionalFields.aspx", Host.PostBack(chosen.Body, Target(chosen.Body, "UxListBoxAvailable"), chosenProduct + "&" + Name(chosen.Body, "UxListBoxAvailable") + "=" + field + "&__EVENTARGUMENT=transfer"));
                // the moved field stays selected in the list it went to, as a browser posts it
                return AsAdmin("Admin/AssignAddtionalFields.aspx", Host.PostBack(moved.Body, "", chosenProduct + "&" + Name(moved.Body, "UxListBoxSelected") + "=" + field + "&" + Name(moved.Body, "UxButtonSave") + "=Save"));
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Equal(label + "|0", Scalar("SELECT \"Label\" || '|' || \"DisplayOrder\" FROM \"AdditionalFieldAssignment\" WHERE \"ProductId\"::text = @value", product));
        }

        // ---- Error log: the selected portal's errors ----

        [Fact]
        public void PortalErrorsAreListedOnTheErrorDetailsPageAndOneIsShown()
        {
            string mine = "error" + Unique(), other = "error" + Unique();
            Scalar("INSERT INTO \"ErrorDetails\" (\"ErrorId\", \"PortalId\", \"Username\", \"DateTime\", \"ErrorMessage\", \"StackTrace\") SELECT gen_random_uuid(), \"PortalId\", 'admin', now(), @value, 'trace of ' || @value FROM \"Website\" WHERE \"Url\" = 'localhost'", mine);
            Scalar("INSERT INTO \"ErrorDetails\" (\"ErrorId\", \"PortalId\", \"Username\", \"DateTime\", \"ErrorMessage\") VALUES (gen_random_uuid(), gen_random_uuid(), 'admin', now(), @value)", other);
            Response page = null;
            var shown = Licensed(() =>
            {
                page = FromMenu("ErrorDetails.aspx");
                string row = page.Body.Split(new[] { "<tr" }, StringSplitOptions.None).First(r => r.Contains(mine));
                return AsAdmin("Admin/ErrorDetails.aspx", Host.PostBack(page.Body, Target(row, "B_Select")));
            });

            Assert.True(page.Status == 200, page.Body);
            Assert.Contains(mine, page.Body);
            Assert.DoesNotContain(other, page.Body); // another portal's error
            Assert.Contains("value=\"trace of " + mine + "\"", shown.Body);
        }

        // ---- Account codes: a portal's account added and listed ----

        [Fact]
        public void AccountCodeIsAddedForAPortalFromTheAccountsPage()
        {
            string code = "acc" + Unique(), portal = Scalar("INSERT INTO \"Portal\" (\"PortalId\", \"PortalName\", \"Culture\", \"MembershipProviderName\", \"Default\", \"AwaitingUpdate\") VALUES (gen_random_uuid(), @value, 'en-GB', 'Database', false, false) RETURNING \"PortalId\"::text", "Adf" + Unique());
            var added = Licensed(() =>
            {
                Assert.True(FromMenu("Accounts.aspx").Status == 200);
                var page = AsAdmin("Admin/Accounts.aspx", null, "portalid=" + portal);
                var insert = AsAdmin("Admin/Accounts.aspx", Host.PostBack(page.Body, Target(page.Body, "InitInsertButton")), "portalid=" + portal);
                return AsAdmin("Admin/Accounts.aspx", Host.PostBack(insert.Body, Target(insert.Body, "PerformInsertButton"), Name(insert.Body, "TB_AccountCode") + "=" + code + "&" + Name(insert.Body, "TB_Description") + "=Printing"), "portalid=" + portal);
            });

            Assert.Contains(">" + code + "<", added.Body);
            Assert.Equal("Printing", Scalar("SELECT \"Description\" FROM \"Account\" WHERE \"PortalId\"::text = @p0 AND \"AccountCode\" = @value", code, portal));
        }

        // ---- Account allocation: accounts given to a user ----

        [Fact]
        public void AccountIsAllocatedToAUserFromTheUserAccountsPage()
        {
            string[] user = site.Host.Run(AdminATests.NewHostUser).Split('|');
            string account = Scalar("INSERT INTO \"Account\" (\"AccountId\", \"PortalId\", \"AccountCode\", \"Description\") SELECT gen_random_uuid(), \"PortalId\", @value, 'allocated' FROM \"Website\" WHERE \"Url\" = 'localhost' RETURNING \"AccountId\"::text", "acc" + Unique());
            var saved = Licensed(() =>
            {
                var page = AsAdmin("Admin/UserAccounts.aspx");
                Assert.True(page.Status == 200, page.Body);
                string chosenUser = Name(page.Body, "UxListUsers") + "=" + user[1];
                var chosen = AsAdmin("Admin/UserAccounts.aspx", Host.PostBack(page.Body, Target(page.Body, "UxListUsers"), chosenUser));
                Assert.Contains("value=\"" + account + "\"", chosen.Body);
                var moved = AsAdmin("Admin/UserAccounts.aspx", Host.PostBack(chosen.Body, Target(chosen.Body, "UxListAccounts"), chosenUser + "&" + Name(chosen.Body, "UxListAccounts") + "=" + account + "&__EVENTARGUMENT=transfer"));
                return AsAdmin("Admin/UserAccounts.aspx", Host.PostBack(moved.Body, "", chosenUser + "&" + Name(moved.Body, "UxButtonSave") + "=Save"));
            });

            Assert.True(saved.Status == 200, saved.Body);
            Assert.Equal(account, Scalar("SELECT \"AccountId\"::text FROM \"UserAccount\" WHERE \"UserId\"::text = @value", user[1]));
        }

        // ---- helpers ----

        static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>The posted name of the control with this id (escaped for a form body).</summary>
        static string Name(string html, string id) => Uri.EscapeDataString(Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value);

        /// <summary>The postback target of a control with this id (a tab strip, a list).</summary>
        static string Target(string html, string id) => Regex.Match(html, "__doPostBack\\((?:&#39;|')([^&']*\\$" + id + ")(?:&#39;|')").Groups[1].Value;

        /// <summary>Posts the url-encoded form as multipart/form-data with one file under <paramref name="fileField"/>.</summary>
        Response Upload(string page, string form, string fileField, string fileName, string content)
        {
            const string boundary = "----adminforms";
            var body = new StringBuilder();
            foreach (var pair in form.Split('&'))
            {
                int eq = pair.IndexOf('=');
                body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + HttpUtility.UrlDecode(pair.Substring(0, eq)) + "\"\r\n\r\n" + HttpUtility.UrlDecode(pair.Substring(eq + 1)) + "\r\n");
            }
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + Uri.UnescapeDataString(fileField) + "\"; filename=\"" + fileName + "\"\r\nContent-Type: text/xml\r\n\r\n" + content + "\r\n--" + boundary + "--\r\n");
            site.Host.Run(HostPortalSettings);
            return site.Host.Send("POST", page, "", "localhost", body.ToString(), site.Host.SignIn("admin"), "multipart/form-data; boundary=" + boundary, null);
        }

        /// <summary>A form of the host portal with one text box field; its id.</summary>
        static Guid NewHostForm(string form, string field)
        {
            Guid formId = Guid.NewGuid();
            Scalar("INSERT INTO \"UserForm\" (\"FormId\", \"PortalId\", \"FormName\", \"FormDescription\", \"Protected\", \"CreatedDate\") SELECT @p0, \"PortalId\", @value, 'exported', false, now() FROM \"Website\" WHERE \"Url\" = 'localhost'", form, formId);
            Scalar("INSERT INTO \"UserFormsField\" (\"FieldId\", \"FormId\", \"FieldName\", \"FieldCaption\", \"FieldType\", \"DisplayOrder\", \"Width\", \"Mandatory\", \"Hidden\", \"Protected\") VALUES (gen_random_uuid(), @p0, @value, 'Caption', 'TextBox', 0, 400, false, false, false)", field, formId);
            return formId;
        }

        /// <summary>An .xlsx of one sheet whose first column holds these cells (inline strings).</summary>
        static byte[] Xlsx(params string[] cells)
        {
            const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            var stream = new MemoryStream();
            using (var zip = new Telerik.Windows.Zip.ZipArchive(stream, Telerik.Windows.Zip.ZipArchiveMode.Create, true, null))
            {
                void Part(string path, string text) { using (var w = new StreamWriter(zip.CreateEntry(path).Open())) w.Write(text); }
                Part("xl/workbook.xml", "<workbook xmlns=\"" + main + "\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Part("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Part("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + main + "\"><sheetData>" + string.Concat(cells.Select((c, i) => "<row r=\"" + (i + 1) + "\"><c r=\"A" + (i + 1) + "\" t=\"inlineStr\"><is><t>" + c + "</t></is></c></row>")) + "</sheetData></worksheet>");
            }
            return stream.ToArray();
        }

        static string Scalar(string sql, string value, params object[] more)
        {
            using (var connection = new NpgsqlConnection(Db))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("value", value);
                for (int i = 0; i < more.Length; i++) command.Parameters.AddWithValue("p" + i, more[i]);
                object result = command.ExecuteScalar();
                return result == null || result is DBNull ? null : result.ToString();
            }
        }

        /// <summary>The settings every signed-in page of the host portal reads (its menu tabs read the pricing mode).</summary>
        static void HostPortalSettings()
        {
            using (var context = new Zalrivex.Skyline.EntityFramework.SkylineEntities())
            {
                Guid host = context.Websites.Single(w => w.Url == "localhost").PortalId;
                foreach (var setting in new[] { new[] { "Pricing.Mode", "Off" }, new[] { "Portal.Timezone", "Europe/London" } })
                    if (!context.Configurations.Any(c => c.PortalId == host && c.Key == setting[0]))
                        context.Configurations.Add(new Zalrivex.Skyline.EntityFramework.Configuration { ConfigurationId = Guid.NewGuid(), PortalId = host, Key = setting[0], Value = setting[1] });
                context.SaveChanges();
                Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetGlobalConfigs(context);
            }
        }
    }
}
