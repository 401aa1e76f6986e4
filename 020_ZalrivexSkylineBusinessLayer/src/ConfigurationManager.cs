/*
 * Reads and writes rows of a configuration table. Each row pairs a string key with a value and
 * belongs either to a portal or, with a null PortalId, to the host defaults. Most methods open and
 * dispose their own LLBLGen DataAccessAdapter. The methods that take a SkylineEntities context
 * query through Entity Framework and leave that context to the caller. GetValue and
 * GetAvailableValues fall back to the host default row when a portal lacks the key, and the Update
 * overloads pass missing keys to Global.Add. It also maps keys to display labels, keeps per-portal
 * license rows, and finds a portal id from a user or a URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System.Data;
using System.Data.SqlClient;
using Zalrivex.Skyline.EntityClasses;
using System.Configuration;
using Zalrivex.Skyline.EntityLayer.Authentication;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.DatabaseLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using System.Text.RegularExpressions;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Objects;


namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// Every member is static and the class has no fields, so nothing is cached between calls. Each
    /// call goes to the database, so two calls in a row can see different data if the table changes
    /// in between.
    /// </summary>
    public class ConfigurationManager
    {
        /// <summary>
        /// Delete a configuration with the given id
        /// </summary>
        /// <param name="configid"></param>
        public static void Delete(Guid configid)
        {
            // The entity is built from its primary key alone and never fetched, so no read happens
            // before the adapter issues the delete for that key.
            ConfigurationEntity configuration = new ConfigurationEntity(configid);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The adapter is disposed as soon as the delete returns, so no connection stays
                // open after the call.
                adapter.DeleteEntity(configuration);
            }
        }

        /// <summary>
        /// Delete all configs for the given portal
        /// </summary>
        /// <param name="portalId"></param>
        public static void DeletePortalConfigs(Guid portalId)
        {
            // Only rows whose PortalId equals the given id are loaded. Host default rows have a
            // null PortalId, so they never match and survive a portal cleanup.
            EntityCollection collection = new EntityCollection(new ConfigurationEntityFactory());

            IPredicateExpression filter = new PredicateExpression();
            // A single equality test is the whole filter, so every key stored for the portal is
            // removed, whatever its view flags.
            filter.Add(ConfigurationFields.PortalId == portalId);
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(filter);


            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The rows are fetched first and then deleted as a collection through the same
                // adapter. With no matching rows the collection stays empty and there is nothing
                // to delete.
                adapter.FetchEntityCollection(collection, bucket);
                adapter.DeleteEntityCollection(collection);
            }
        }

        /// <summary>
        /// Updates a single default value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        public static void Update(String value, String key)
        {
            // Both parameters are strings, so a call with key and value swapped still compiles and
            // looks up the value as if it were a key.
            EntityCollection result = new EntityCollection(new ConfigurationEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            IPredicateExpression filter = new PredicateExpression();
            // Comparing a field with DBNull.Value makes LLBLGen emit an IS NULL test, which is how
            // host default rows are selected; AddWithAnd then narrows the match to the one key.
            filter.Add(ConfigurationFields.PortalId == DBNull.Value);
            filter.AddWithAnd(ConfigurationFields.Key == key);
            bucket.PredicateExpression.Add(filter);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, bucket);
            }

            // The match count decides the action. Exactly one host row has its Value replaced and
            // saved through a second adapter. No row means the key and value go to Global.Add. Two
            // or more host rows for the same key end in an exception, because there is no way to
            // tell which one to change.
            if (result.Count == 1)
            {

                ConfigurationEntity config = result[0] as ConfigurationEntity;
                config.Value = value;
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.SaveEntity(config);
                }
            }
            else if (result.Count == 0)
            {
                // Global.Add receives only the key and value here, with no portal id, which is
                // what separates this host-default branch from the portal overload's call below.
                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add(key, value);
            }
            else
            {
                throw new Exception("There is more than one entry in the configs table for the following values: PortalId: Null, key: " + key);
            }
        }


        /// <summary>
        /// Updates a single value
        /// </summary>
        /// <param name="settingId"></param>
        /// <param name="value"></param>
        public static void Update(Guid settingId, String value)
        {
            // Edits one row found by its ConfigurationId, whatever its key or portal.
            ConfigurationEntity entity = new ConfigurationEntity(settingId);

            // Fetch, change and save share one adapter. Once fetched, the entity is no longer new,
            // so SaveEntity writes an update of the changed Value column rather than an insert.
            // The false passed to SaveEntity tells LLBLGen not to re-read the row after saving, so
            // the entity keeps the values set here.
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // need to do this to get the default value that can't be changed
                adapter.FetchEntity(entity);

                // make changes
                entity.Value = value;

                // save it
                adapter.SaveEntity(entity, false);
            }
        }

        /// <summary>
        /// Updates a single value for a specific portal
        /// </summary>
        /// <param name="portalid"></param>
        /// <param name="value"></param>
        /// <param name="key"></param>
        public static void Update(Guid portalid, String value, String key)
        {
            // Portal counterpart of the host-default Update, with the same three outcomes. The
            // lookup is limited to this portal's row for the key, and a missing row goes to
            // Global.Add together with the portal id.
            EntityCollection result = new EntityCollection(new ConfigurationEntityFactory());

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            IPredicateExpression filter = new PredicateExpression();
            filter.Add(ConfigurationFields.PortalId == portalid);
            filter.AddWithAnd(ConfigurationFields.Key == key);
            bucket.PredicateExpression.Add(filter);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, bucket);
            }

            if (result.Count == 1)
            {

                ConfigurationEntity config = result[0] as ConfigurationEntity;
                config.Value = value;
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.SaveEntity(config);
                }
            }
            else if (result.Count == 0)
            {
                // Passing portalid with the key and value is the only difference from the
                // host-default branch; no row has been read, so nothing else is carried over.
                Zalrivex.Skyline.EntityLayer.Configuration.Global.Add(key, value, portalid);
            }
            else
            {
                // The message names both the portal id and the key, so the duplicated pair can be
                // located in the table.
                throw new Exception("There is more than one entry in the configs table for the following values: PortalId: " + portalid + ", key: " + key);
            }
        }

        /// <summary>
        /// Returns a collection of all the configuration information
        /// </summary>
        /// <returns></returns>
        public static EntityCollection GetDefaultSettingCollection()
        {
            // Builds the visible host defaults. Every Add on bucket.PredicateExpression is joined
            // with AND, so a row is returned only if it is a host row, its HostCanView is true,
            // and its key differs from every listed key. The key tests run in the database, so
            // whether a listed key also hides a differently cased key depends on the column
            // collation.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.PortalId == DBNull.Value));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.HostCanView == true));
            // The two payment keys excluded here are the ones GetPaymentSettingCollection returns,
            // so the two methods split the visible host rows between them.
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "checkout.payment"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "checkout.paymentrequired"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "pricing.mode"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "businessstationery.showtab"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "approval.required"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.UserSpecific"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.showaccountsscreen"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.accountcodemandatory"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.textboxmodevalidate"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.accountpagemode"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.showfilter"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.enteraccountcode"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "upload.extensions"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "lookandfeel.availablelanguages"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Upload.MimeTypes"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "library.allowlibraries"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "upload.showpaperoriginalstab"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "checkout.showdeliverytypepage"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "thumbnails.all"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "library.documentslastcleared"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "upload.initialuploadcount"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "upload.maxuploadcount"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "upload.redirecttolibrary"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "upload.usedefaultlibraryonly"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "email.copyerrorlogfilestoePrintSupport"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "email.errorlog"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Email.FromAddress"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Email.Regex"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Email.SMTPPassword"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "email.smtpport"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Email.SMTPServer"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Email.SMTPUserName"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "email.usessl"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "ForgottenPassword.ReplyAddress"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "IncorrectAccountCodeMessage"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "JDF.Template"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "JDF.ValidationSchema"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Tabs.ShowShop"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Tabs.ShowVariableData"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Upload.AllowUpload"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.AccountCodeLabel"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.AccountDescLabel"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.AccountNameLabel"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.DeliveryLabel"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "accounts.PriorityLabel"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Tabs.ShowShop"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Tabs.ShowVariableData"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Library.NumDaysBeforePrivateDocsDeleted"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Library.NumDaysBeforeSharedDocsDeleted"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "3D_Document_View"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Global.PortalAutoDeleteCompulsary"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Global.PortalExpiryDateCompulsary"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "LiveOrders.ExportQuotes"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "LiveOrders.ExportFormat"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "version"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Driver.Directory"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "driver.username-required"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "driver.distributeas"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "library.defaultcatalogview"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "ProductGrouping.TabAlign"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Upload.CreatePdfThumbnails"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "login.showterms"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "login.termscookieexpiry"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "login.termstext"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "login.showmessage"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "login.messagetext"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "order.onedocumentonly"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "upload.customconversionmessage"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "wpm.addmedianame"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Library.TreatProcessBlackAsMono"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "password_maximum_charcters"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "wpm.waitforcallback"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Maintenance.Documents.Max.Years"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Maintenance.Documents.Max.Months"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key != "Maintenance.Documents.Retention.Value"));
            // The result is ordered by key ascending, so callers get the settings alphabetically
            // by key.
            SortExpression sort = new SortExpression();
            sort.Add(new SortClause(ConfigurationFields.Key, SortOperator.Ascending));
            
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // A maximum item count of 0 tells the adapter to return every matching row rather
                // than a limited number.
                adapter.FetchEntityCollection(entityCollection, bucket, 0, sort);
            }
            
            return entityCollection;
        }

        public static List<Zalrivex.Skyline.EntityFramework.Configuration> GetPortalSettings(Guid portalId, SkylineEntities context, bool isHost)
        {
            // Returns the settings listed for one portal: the portal's own rows plus the host
            // defaults it has not overridden, minus the keys in this list. The list is used inside
            // both queries below, where Entity Framework turns Contains into an IN test in SQL, so
            // matching these names follows the database's case rules.
            List<string> excluded = new List<string>();
            excluded.Add("3D_Document_View");
            excluded.Add("accounts.UserSpecific");
            excluded.Add("checkout.payment");
            excluded.Add("checkout.paymentrequired");
            excluded.Add("pricing.mode");
            excluded.Add("accounts.showaccountsscreen");
            excluded.Add("accounts.ShowAccountDescription"); // these must be hidden to everyone all the time
            excluded.Add("accounts.ShowAccountName");
            excluded.Add("accounts.accountcodemandatory");
            excluded.Add("accounts.textboxmodevalidate");
            excluded.Add("accounts.accountpagemode");
            excluded.Add("accounts.showfilter");
            excluded.Add("accounts.AccountCodeLabel");
            excluded.Add("accounts.AccountDescLabel");
            excluded.Add("accounts.AccountNameLabel");
            excluded.Add("accounts.DeliveryLabel");
            excluded.Add("accounts.PriorityLabel");
            excluded.Add("accounts.enteraccountcode");
            excluded.Add("Approvers.EditCustomerDetails");
            excluded.Add("Approvers.MessageToUsers");
            excluded.Add("Approval.Required");
            excluded.Add("Approvers.EditCustomerDetails");
            excluded.Add("Approvers.MessageToUsers");
            excluded.Add("Approvers.DontNeedApproval");
            excluded.Add("Approvers.DownloadPdf");
            excluded.Add("Approvers.EditAccount");
            excluded.Add("Approvers.RecalculatePrice");
            excluded.Add("Approvers.SaveChanges");
            excluded.Add("Approvers.SelectOwnUsers");
            excluded.Add("Approvers.EditPrintingDetails");
            excluded.Add("Approvers.Options");
            excluded.Add("Approvers.DefaultApproversMessageSubject");
            excluded.Add("Approvers.DefaultApproversMessageBody");
            excluded.Add("document.directory");
            excluded.Add("driver.directory");
            excluded.Add("document.errorfolder");
            excluded.Add("driver.distributeas");
            excluded.Add("upload.directory");
            excluded.Add("upload.extensions");
            excluded.Add("lookandfeel.availablelanguages");
            excluded.Add("Upload.MimeTypes");
            excluded.Add("SearchType");
            excluded.Add("email.copyerrorlogfilestoePrintSupport");
            excluded.Add("email.errorlog");
            excluded.Add("ForgottenPassword.ReplyAddress");
            excluded.Add("Email.FromAddress");
            excluded.Add("Email.Regex");
            excluded.Add("email.smtppassword");
            excluded.Add("email.smtpport");
            excluded.Add("email.smtpserver");
            excluded.Add("email.smtpusername");
            excluded.Add("email.usessl");
            excluded.Add("IncorrectAccountCodeMessage");
            excluded.Add("JDF.Template");
            excluded.Add("JDF.ValidationSchema");
            excluded.Add("Library.NumDaysBeforePrivateDocsDeleted");
            excluded.Add("Library.NumDaysBeforeSharedDocsDeleted");
            excluded.Add("Library.DocumentsLastCleared");
            excluded.Add("lookandfeel.language");
            excluded.Add("Tabs.ShowShop");
            excluded.Add("Tabs.ShowVariableData");
            excluded.Add("Upload.ConversionTimeoutMins");
            excluded.Add("Upload.DisplayGrid");
            excluded.Add("Upload.Extensions");
            excluded.Add("Upload.InitialUploadCount");
            excluded.Add("upload.maxuploadcount");
            excluded.Add("Upload.RedirectToLibrary");
            excluded.Add("LiveOrders.ExportQuotes");
            excluded.Add("LiveOrders.ExportFormat");
            excluded.Add("LastUpgradeDate");
            excluded.Add("version");
            excluded.Add("accounts.hideaccountdescription");
            excluded.Add("accounts.hideaccountname");
            excluded.Add("accounts.accountcodemask");
            excluded.Add("accounts.accountdescmask");
            excluded.Add("accounts.accountnamemask");
            excluded.Add("driver.username-required");
            excluded.Add("driver.portal-url");
            excluded.Add("driver.message");
            excluded.Add("library.defaultcatalogview");
            // isHost changes only this one key. A host caller keeps businessstationery.showtab in
            // the results, and any other caller has it filtered out with the rest.
            if (!isHost)
            {
                excluded.Add("businessstationery.showtab");
            }
            excluded.Add("PullPrint.Timeout");
            excluded.Add("PullPrint");
            excluded.Add("approvers.approvallevel");
            excluded.Add("approvers.approvalnotesmadatory");
            excluded.Add("approvers.messagetoapprovers");
            excluded.Add("Approval.SLA1");
            excluded.Add("Approval.SLA2");
            excluded.Add("Approval.SLA3");
            excluded.Add("Library.CacheThumbnails");
            excluded.Add("ProductGrouping.TabAlign");
            excluded.Add("stripe.publickey");
            excluded.Add("stripe.secretkey");
            excluded.Add("wpm.callbackurl");
            excluded.Add("wpm.clientid");
            excluded.Add("wpm.deptid");
            excluded.Add("wpm.fromemail");
            excluded.Add("wpm.pathwayid");
            excluded.Add("wpm.pathwayurl");
            excluded.Add("wpm.paymentoption");
            excluded.Add("wpm.redirecturl");
            excluded.Add("wpm.sharedsecret");
            excluded.Add("email.OneOrderPlacedEmailPerOrder");
            excluded.Add("accounts.useaccountname");
            excluded.Add("portal.timezone");
            excluded.Add("Quotes.SetToWaitingForQuote");
            excluded.Add("stripe.allowpromotioncodes");
            excluded.Add("stripe.hideconfirmationprices");
            excluded.Add("login.hostmessagetext");
            excluded.Add("login.showhostmessage");
            excluded.Add("login.hostmesssageexpiry");
            excluded.Add("additionalfields.visible");
            excluded.Add("additionalfields.pricing");
            excluded.Add("addtionalFieldsHeading");
            excluded.Add("accounts.additionalcosts");
            excluded.Add("wpm.accountcode");
            excluded.Add("wpm.budgetcategory");
            excluded.Add("wpm.customwpmmodule");
            excluded.Add("wpm.projectcode");
            excluded.Add("wpm.taxsystem");
            excluded.Add("wpm.vatcode");
            excluded.Add("Library.TreatProcessBlackAsMono");
            excluded.Add("password_maximum_charcters");
            excluded.Add("wpm.waitforcallback");
            excluded.Add("wpm.addmedianame");
            excluded.Add("maintenance.enabled");
            excluded.Add("maintenance.documents.max.years");
            excluded.Add("maintenance.documents.max.months");
            excluded.Add("maintenance.documents.retention.value");
            // A portal row passes only when PortalCanView is true, its key is not in the list, and
            // its lowercased key does not contain smartcalendar anywhere. For example, a key of
            // SmartCalendar.Enabled is dropped.
            var settings = context.Configurations
                .Where(c => c.PortalId == portalId
                    && c.PortalCanView == true
                    && !excluded.Contains(c.Key)
                    && !c.Key.ToLower().Contains("smartcalendar")
                );
            // A host row is added only for keys that have no portal row of their own. The subquery
            // checks every portal row regardless of PortalCanView, so a portal row hidden from the
            // portal still stops its host default from appearing. For example, if both the host
            // and the portal store lookandfeel.tabsskin, only the portal's row can show up.
            var globals = context.Configurations
                .Where(c2 => c2.PortalId == null
                    && !context.Configurations.Where(c3 => c3.PortalId == portalId).Select(c3 => c3.Key).Contains(c2.Key)
                    && c2.PortalCanView
                    && !excluded.Contains(c2.Key)
                );
            // Nothing runs against the database until ToList. Union merges the two sets and drops
            // duplicate rows, and the combined list is sorted by key before it is materialised.
            return settings.Union(globals).OrderBy(x=>x.Key).ToList();

        }

        /// <summary>
        /// updates the account caption.
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="portaid"></param>
        public static void Setaccountcaption(string caption, Guid portaid)
        {
            // Inserts or updates this portal's accounts.enteraccountcode row. The lookup also
            // requires HostCanView to be true, so a row for this key with HostCanView false is not
            // found, and the else branch adds a new row beside it.
            EntityCollection coll = new EntityCollection(new ConfigurationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.PortalId == portaid));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.HostCanView == true));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key == "accounts.enteraccountcode"));
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(coll, bucket);
            }
            // If several rows match, only the first one returned is changed. The adapter is given
            // no sort, so which row that is depends on the database.
            if (coll.Count >= 1)
            {
                ConfigurationEntity configuration = coll[0] as ConfigurationEntity;
                configuration.Value = caption;
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.SaveEntity(configuration);
                }
            }
            else
            {
                // no caption exists.
                ConfigurationEntity configuration = new ConfigurationEntity();
                // A new row needs its own Guid key set here. The remaining columns get the values
                // this method uses for the caption: text type, empty available values, and visible
                // to both host and portal.
                configuration.ConfigurationId = Guid.NewGuid();
                configuration.PortalId = portaid;
                configuration.Key = "accounts.enteraccountcode";
                configuration.Value = caption;
                configuration.DataType = "text";
                configuration.AvailableValues = "";
                configuration.HostCanView = true;
                configuration.PortalCanView = true;
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.SaveEntity(configuration);
                }
            }
        }

        /// <summary>
        /// returns the account caption
        /// </summary>
        /// <param name="portaid"></param>
        /// <returns></returns>
        public static String Getaccountcaption(Guid portaid)
        {
            // Uses the same lookup as Setaccountcaption, so a caption stored by that method is
            // what this one reads back.
            EntityCollection coll = new EntityCollection(new ConfigurationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.PortalId == portaid));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.HostCanView == true));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key == "accounts.enteraccountcode"));
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(coll, bucket);
            }
            // With one or more matches, the first row's Value is returned as stored, so it can be
            // empty or null if that is what the row holds.
            if (coll.Count >= 1)
            {
                ConfigurationEntity configuration = coll[0] as ConfigurationEntity;
                return configuration.Value;
            }
            else
            {
                {
                    // no caption exists.
                    ConfigurationEntity configuration = new ConfigurationEntity();
                    // A read with no matching row also writes one. The translated default caption
                    // is saved as a new portal row, so later calls take the first branch and
                    // return the stored text instead of the translation.
                    configuration.ConfigurationId = Guid.NewGuid();
                    configuration.PortalId = portaid;
                    configuration.Key = "accounts.enteraccountcode";
                    configuration.Value = Zalrivex.Skyline.Translations.Website.EnterAccountCode;
                    configuration.DataType = "text";
                    configuration.AvailableValues = "";
                    configuration.HostCanView = true;
                    configuration.PortalCanView = true;
                    using (DataAccessAdapter adapter = new DataAccessAdapter())
                    {
                        adapter.SaveEntity(configuration);
                    }
                }
                // The value returned here is the same translation text just saved, so the first
                // call and later calls give the same string unless the row is edited.
                return Zalrivex.Skyline.Translations.Website.EnterAccountCode;
            }
        }
        public static EntityCollection GetPortalPaymentConfigSettings(Guid portalId)
        {
            // Returns this portal's own checkout.paymentrequired row when its PortalCanView is
            // true. There is no fallback to the host default, so a portal without such a row gets
            // an empty collection.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key == "checkout.paymentrequired"));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.PortalCanView == true));
            bucket.PredicateExpression.Add(ConfigurationFields.PortalId == portalId);
            SortExpression sort = new SortExpression();
            sort.Add(new SortClause(ConfigurationFields.Key, SortOperator.Ascending));
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The fetch is unsorted and unlimited, so every matching portal row is returned in
                // the database's order.
                adapter.FetchEntityCollection(entityCollection, bucket);
            }
            return entityCollection;
        }
        /// <summary>
        /// Returns a collection of payment configuration
        /// </summary>
        /// <returns></returns>
        public static EntityCollection GetPaymentSettingCollection()
        {
            // Returns only the host rows for checkout.payment and checkout.paymentrequired that
            // the host may view, sorted by key. At most those two keys appear, with more rows only
            // if a key is stored more than once.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.PortalId == DBNull.Value));
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.HostCanView == true));
            // AddWithOr is called on the inner predicate, so the two key tests are ORed
            // together inside that one clause, which is then ANDed with the portal and HostCanView
            // tests.
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.Key == "checkout.payment").AddWithOr(new PredicateExpression(ConfigurationFields.Key == "checkout.paymentrequired")));
            SortExpression sort = new SortExpression();
            sort.Add(new SortClause(ConfigurationFields.Key, SortOperator.Ascending));
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entityCollection, bucket, 0, sort);
            }
            return entityCollection;
        }

        public static EntityCollection GetAllDefaultSettingCollection()
        {
            // Unlike GetDefaultSettingCollection, this applies neither the HostCanView test nor
            // the key exclusions, so every host default row is returned, sorted by key.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(new PredicateExpression(ConfigurationFields.PortalId == DBNull.Value));
            SortExpression sort = new SortExpression();
            sort.Add(new SortClause(ConfigurationFields.Key, SortOperator.Ascending));
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entityCollection, bucket, 0, sort);
            }
            return entityCollection;
        }

        public static EntityCollection GetPortalSpecificConfigSettings(Guid portalId)
        {
            // Returns every row stored for the portal, whatever its view flags, in no set order.
            // Host defaults the portal has not overridden are not included.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.PortalId == portalId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entityCollection, bucket);
            }
            return entityCollection;
        }
        public static DataTable SettingCollectionAsDataTable(Guid portalId)
        {
            // Delegates to the GetAllConfigSettingsForPortal retrieval procedure and always passes
            // true as its second argument; the overload below lets the caller choose that flag.
            return RetrievalProcedures.GetAllConfigSettingsForPortal(portalId, true);
        }
        public static DataTable SettingCollectionAsDataTable(Guid portalId, bool portalCanView)
        {
            // Passes portalCanView straight to the retrieval procedure; both the one-argument
            // overload and Get call it with true.
            return RetrievalProcedures.GetAllConfigSettingsForPortal(portalId, portalCanView);
        }

        /// <summary>
        /// This method returns a value for a given configuration setting, key, and portalId
        /// </summary>
        public static String GetValue(string key, Guid portalId)
        {
            // Looks up the portal's own row for the key. retVal starts empty, and that is what
            // comes back when two or more rows match, because neither branch below assigns it
            // then.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            string retVal = "";
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.Key == key);
            bucket.PredicateExpression.Add(ConfigurationFields.PortalId == portalId);

            // This fetch is not wrapped in a try, so a database failure throws to the caller. Only
            // the fallback GetDefaultValue turns a failure into a marker string.
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entityCollection, bucket);
            }

            // With exactly one row, the loop runs once and takes that row's Value.
            if (entityCollection.Count == 1)
            {
                foreach (ConfigurationEntity entity in entityCollection)
                {
                    retVal = entity.Value;
                }
            }
            else if (entityCollection.Count == 0)
            {
                // there are no settings for this portal. Maybe it's a new one and wasn't created correctly. So use
                // the default value.
                return GetDefaultValue(key);
            }

            // Reached with the single row's value, or with the empty string for duplicates. The
            // zero-row case has already returned GetDefaultValue's result, which is _error_ if
            // that method's fetch failed.
            return retVal;
        }




        /// <summary>
        /// This method returns available values for a given configuration setting, key, and portalId
        /// </summary>
        public static String GetAvailableValues(string key, Guid portalId)
        {
            // Works like GetValue but reads AvailableValues. Duplicate portal rows give an empty
            // string, and a missing portal row falls back to GetAvailableDefaultValues.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            string retVal = "";
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.Key == key);
            bucket.PredicateExpression.Add(ConfigurationFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entityCollection, bucket);
            }

            // Only the zero-row case falls back to the host defaults; with two or more portal
            // rows, the empty string left in retVal is returned.
            if (entityCollection.Count == 1)
            {
                foreach (ConfigurationEntity entity in entityCollection)
                {
                    retVal = entity.AvailableValues;
                }
            }
            else if (entityCollection.Count == 0)
            {
                // there are no settings for this portal. Maybe it's a new one and wasn't created correctly. So use
                // the default available values.
                return GetAvailableDefaultValues(key);
            }

            return retVal;
        }
        /// <summary>
        /// This method returns available values for a given configuration setting, from the host defaults
        /// </summary>
        public static String GetAvailableDefaultValues(string key)
        {
            // Only a single host row yields a value. No row and duplicate rows both give the empty
            // string, and there is no further fallback.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            string retVal = "";
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.Key == key);
            bucket.PredicateExpression.Add(ConfigurationFields.PortalId == DBNull.Value);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entityCollection, bucket);
            }

            // AvailableValues is returned exactly as stored, so it may itself be empty.
            if (entityCollection.Count == 1)
            {
                foreach (ConfigurationEntity entity in entityCollection)
                {
                    retVal = entity.AvailableValues;
                }
            }

            return retVal;
        }
        /// <summary>
        /// This method returns available values for a given configuration setting, key, and portalId
        /// </summary>
        public static String GetAvailableValuesForPricingMode(string key, Guid portalId)
        {
            // Same portal lookup as GetAvailableValues without the fallback: when the portal has
            // no row for the key, the empty string is returned rather than the host default's
            // available values. The key is whatever the caller passes, and nothing here limits it
            // to one setting.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            string retVal = "";
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.Key == key);
            bucket.PredicateExpression.Add(ConfigurationFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entityCollection, bucket);
            }

            if (entityCollection.Count == 1)
            {
                foreach (ConfigurationEntity entity in entityCollection)
                {
                    retVal = entity.AvailableValues;
                }
            }

            return retVal;
        }

        #region GetPortalValue Method

        /// <summary>
        /// This method returns a value for a given configuration setting, key, and portalId
        /// </summary>
        public static string GetPortalValue(string key, Guid portaLId, SkylineEntities context)
        {
            // Entity Framework lookup that returns null, not an empty string, when the portal has
            // no row, and does not fall back to the host default. If several rows match,
            // FirstOrDefault without an OrderBy leaves the choice to the database.
            return (from c in context.Configurations
                    where c.PortalId == portaLId
                    && c.Key == key
                    select c.Value)
                    .FirstOrDefault();

        }

        #endregion

        #region GetDefaultValue Method

        /// <summary>
        /// This method returns the default value for a given configuration setting key
        /// </summary>
        public static String GetDefaultValue(string key)
        {
            // Reads the host default value for a key. On success the result is the stored value,
            // or the empty string when no host row exists. Any exception from the fetch returns
            // the literal _error_, so a caller can tell a failed read from a missing setting by
            // comparing with that marker.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            String retVal = "";
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.Key == key);
            bucket.PredicateExpression.Add(ConfigurationFields.PortalId == DBNull.Value);
            try
            {
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.FetchEntityCollection(entityCollection, bucket);
                }
            }
            catch (Exception)
            {
                // this should only fire if the DB doesn't exist
                return "_error_";
            }


            // With several host rows for one key, the loop keeps overwriting retVal, so the last
            // row enumerated wins; no sort is given, so that order is the database's.
            if (entityCollection.Count > 0) //if this fails there is no default value set.
            {
                foreach (ConfigurationEntity entity in entityCollection)
                {
                    retVal = entity.Value;
                }
            }
            // else there is no default value for this setting
            // this will return an empty String.
            return retVal;
        }

        #endregion

        #region GetConfigurationId Method

        /// <summary>
        /// This method returns a configuration setting Id for a given configuration setting, key, and portalId
        /// </summary>
        public static Guid GetConfigurationId(Guid portalId, string key)
        {
            // Returns the id of the portal's row for the key, or Guid.Empty, which is what new
            // Guid() yields, when none exists; callers can compare with Guid.Empty to detect a
            // missing row. AddWithAnd here has the same effect as Add.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            Guid ConfigurationId = new Guid();
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.Key == key);
            bucket.PredicateExpression.AddWithAnd(ConfigurationFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {

                adapter.FetchEntityCollection(entityCollection, bucket);
            }
            // If the key is stored more than once for the portal, the id of the last row
            // enumerated is returned.
            foreach (ConfigurationEntity entity in entityCollection)
            {
                ConfigurationId = entity.ConfigurationId;
            }
            return ConfigurationId;
        }

        /// <summary>
        /// This method returns a configuration setting Id for a given configuration setting, key for Host
        /// </summary>
        public static Guid GetConfigurationIdForDefault(string key)
        {
            // Host-default counterpart of GetConfigurationId. The IS NULL test on PortalId picks
            // the host row, Guid.Empty comes back when there is none, and duplicate rows resolve
            // to the last one enumerated.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            Guid ConfigurationId = new Guid();
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.Key == key);
            bucket.PredicateExpression.AddWithAnd(ConfigurationFields.PortalId == DBNull.Value);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entityCollection, bucket);
            }
            foreach (ConfigurationEntity entity in entityCollection)
            {
                ConfigurationId = entity.ConfigurationId;
            }
            return ConfigurationId;
        }
        #endregion
        #region GetSessionTimeOutAvailableValues Method

        /// <summary>
        /// This method returns the available values for a given configuration setting id
        /// </summary>
        public static string GetSessionTimeOutAvailableValues(Guid configurationId)
        {
            // Looks the row up by its primary key, so at most one row can match. The row's key is
            // not checked, so any setting's available values can be read through this method, and
            // an unknown id gives string.Empty.
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            string AvailableValues = string.Empty;
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ConfigurationFields.ConfigurationId == configurationId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {

                adapter.FetchEntityCollection(entityCollection, bucket);

            }
            foreach (ConfigurationEntity entity in entityCollection)
            {

                AvailableValues = entity.AvailableValues;

            }
            return AvailableValues;
        }
        #endregion GetSessionTimeOutAvailableValues Method



        /// <summary>
        /// gets all of the settings whose key starts with the page name passed in as argument.
        /// this is used on the pref.aspx site.
        /// </summary>
        /// <param name="portalId"></param>
        /// <param name="pagename"></param>
        /// <returns></returns>
        public static EntityCollection Get(Guid portalId, string pagename)
        {
            // Takes its rows from the retrieval procedure with the view flag set to true, then
            // filters them here in memory by the part of each key before its first dot, rather
            // than in a database query.
            DataTable _dt = RetrievalProcedures.GetAllConfigSettingsForPortal(portalId, true);
            EntityCollection result = new EntityCollection(new ConfigurationEntityFactory());
            foreach (DataRow dr in _dt.Rows)
            {
                string rowKey = dr[ConfigurationFields.Key.Name].ToString();
                int dotIndex = rowKey.IndexOf(".");
                // The prefix test lowercases both sides. For pagename library, a key
                // Library.DefaultView gives the prefix Library and matches, while
                // library_defaultview has no dot, gets dotIndex -1 and is skipped. pagename must
                // not be null once any key contains a dot, because its ToLower is called then.
                if (dotIndex >= 0 && rowKey.Substring(0, dotIndex).ToLower().Equals(pagename.ToLower()))
                {
                    // Each match becomes a new entity filled from the row's columns instead of one
                    // fetched by the adapter, so only the columns copied below are set on it.
                    var entity = new ConfigurationEntity();
                    entity.AvailableValues = dr[ConfigurationFields.AvailableValues.Name].ToString();
                    entity.ConfigurationId = new Guid(dr[ConfigurationFields.ConfigurationId.Name].ToString());
                    entity.DataType = dr[ConfigurationFields.DataType.Name].ToString();
                    // A DBNull PortalId marks a host default row returned by the procedure and
                    // becomes a null PortalId; any other value is parsed back from its string form
                    // into a Guid.
                    if (dr[ConfigurationFields.PortalId.Name] == DBNull.Value)
                    {
                        entity.PortalId = null;
                    }
                    else
                    {
                        entity.PortalId = new Guid(dr[ConfigurationFields.PortalId.Name].ToString());
                    }
                    entity.Value = dr[ConfigurationFields.Value.Name].ToString();
                    entity.Key = dr[ConfigurationFields.Key.Name].ToString();
                    result.Add(entity);
                }
            }
            // Sorts by the entity field at index 1 in ascending order, once all matches have been
            // added.
            result.Sort(1, System.ComponentModel.ListSortDirection.Ascending);
            return result;

        }

        private static EntityCollection GetAllConfigSettingsInDB()
        {
            EntityCollection entityCollection = new EntityCollection(new ConfigurationEntityFactory());
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // Passing null as the filter bucket fetches every configuration row, host and
                // portal alike, without any ordering.
                adapter.FetchEntityCollection(entityCollection, null);
            }
            return entityCollection;
        }

        public static void RemoveRedundantSettingsFromDB()
        {
        }

        #region PharosMethods

        /// <summary>
        /// Gets the Pharos license as Pharos License Details
        /// </summary>
        /// <param name="portalId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static PharosDetails GetPharosLicense(Guid portalId, SkylineEntities context)
        {
            // Returns the portal's license details, or null when the portal has no license row. If
            // more than one row matches the portal, only the first is read.
            Zalrivex.Skyline.EntityFramework.Pharo license = context.Pharos.Where(p => p.PortalId == portalId).FirstOrDefault();
            if (license == null)
            {
                return null;
            }
            else
            {
                // Any exception while copying also becomes null, so a caller receiving null cannot
                // tell a failure from a missing license.
                try
                {
                    var retVal = new PharosDetails();

                    retVal.PortalId = portalId;
                    retVal.PortalName = license.PortalName;
                    retVal.Url = license.Url;
                    retVal.SiteCode = license.SiteCode;
                    retVal.AuthBank = license.AuthBank;
                    retVal.BillBank = license.BillBank;
                    retVal.ChargingModel = license.ChargingModel;
                    retVal.ShowPersonalAccount = license.ShowPersonalAccount;
                    retVal.ShowCostCode = license.ShowCostCode;
                    // Null captions are replaced with fixed English defaults for the five main
                    // captions, so the returned details always carry text for those. The three
                    // spare captions are copied as stored and can be null. The save method below
                    // stores captions exactly as given, so a null saved there reads back here as
                    // the default.
                    retVal.CaptionConfirmationTitle = license.CaptionConfirmationTitle == null ? "Select your Cost Centre codes" : license.CaptionConfirmationTitle;
                    retVal.CaptionBalance = license.CaptionBalance == null ? "Available Balance" : license.CaptionBalance;
                    retVal.CaptionFunds = license.CaptionFunds == null ? "Insufficient funds available" : license.CaptionFunds;
                    retVal.CaptionPersonal = license.CaptionPersonal == null ? "Charge to personal account" : license.CaptionPersonal;
                    retVal.CaptionDropDown = license.CaptionDropDown == null ? "Charge to Cost Code" : license.CaptionDropDown;
                    retVal.CaptionSpare1 = license.CaptionSpare1;
                    retVal.CaptionSpare2 = license.CaptionSpare2;
                    retVal.CaptionSpare3 = license.CaptionSpare3;

                    return retVal;
                }
                catch (Exception e)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Saved the Pharos license from Pharos License Details
        /// </summary>
        /// <param name="details"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static Boolean SavePharosLicense(PharosDetails details, SkylineEntities context)
        {
            // Inserts or updates the license row for details.PortalId: a found row is edited in
            // place, otherwise a new one is built. The lookup runs before the try, so an exception
            // from that query reaches the caller instead of becoming false.
            Zalrivex.Skyline.EntityFramework.Pharo existing =
                context.Pharos.Where(p => p.PortalId == details.PortalId)
                .FirstOrDefault();
            Zalrivex.Skyline.EntityFramework.Pharo license = existing ?? new Zalrivex.Skyline.EntityFramework.Pharo();
            
            try
            {
                // Only a new row gets a fresh Guid; an existing row keeps its id.
                if (existing == null)
                {
                    license.PharosLicenseId = Guid.NewGuid();
                }
                // Every field is overwritten from details, including nulls, so a details object
                // with fields left unset clears those columns on an existing row.
                license.PortalId = details.PortalId;
                license.PortalName = details.PortalName;
                license.Url = details.Url;
                license.SiteCode = details.SiteCode;
                license.AuthBank = details.AuthBank;
                license.BillBank = details.BillBank;
                license.ChargingModel = details.ChargingModel;
                license.ServerName = details.ServerName;
                license.ShowPersonalAccount = details.ShowPersonalAccount;
                license.ShowCostCode = details.ShowCostCode;
                license.CaptionConfirmationTitle = details.CaptionConfirmationTitle;
                license.CaptionBalance = details.CaptionBalance;
                license.CaptionFunds = details.CaptionFunds;
                license.CaptionPersonal = details.CaptionPersonal;
                license.CaptionDropDown = details.CaptionDropDown;
                license.CaptionSpare1 = details.CaptionSpare1;
                license.CaptionSpare2 = details.CaptionSpare2;
                license.CaptionSpare3 = details.CaptionSpare3;
                // A new row must be added to the set for SaveChanges to insert it. A found row is
                // already tracked by the context, so its changes are saved without this step.
                if (existing == null)
                {
                    context.Pharos.Add(license);
                }
                context.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                // Any exception from building or saving the row is reported only as false, and the
                // exception itself is not passed on.
                return false;
            }
        }

        /// <summary>
        /// Deletes the Pharos license
        /// </summary>
        /// <param name="portalId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static Boolean DeletePharosSettings(Guid portalId, SkylineEntities context)
        {

            try
            {
                // Removes every license row for the portal, not just the first. With none, the
                // loop does nothing and SaveChanges has nothing to write, so the method still
                // returns true.
                foreach (Pharo pharos in context.Pharos.Where(ph => ph.PortalId == portalId))
                {
                    context.Pharos.Remove(pharos);
                }
                context.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        #endregion

        #region GetConfigUIValue Method

        /// <summary>
        /// This method returns a easy to read string that can be used on the preferences page as the UI description for a given configuration setting
        /// </summary>
        public static string GetConfigUIValue(string configName)
        {
            // Maps a key to its display label by an exact, case-sensitive match on the switch
            // cases, most of which are lowercase. For example, session.timeout gives Session
            // Timeout, but Session.Timeout falls to the default case. A few cases, such as
            // accounts.HideAccountDescription, use mixed case and need that exact spelling.
            string uiVal = string.Empty;
            // Are there any we want to preprocess?
            switch (configName)
            {
                case "formscreator.usedefault":
                    uiVal = "Global Products";
                    break;
                case "authentication.remembermechecked":
                    uiVal = "Authentication - Remember Me Checked";
                    break;
                case "authentication.remembermevisible":
                    uiVal = "Authentication - Remember Me Visible";
                    break;
                case "authentication.requireemail":
                    uiVal = "Authentication - Require Email";
                    break;

                case "businessstationery.showtab":
                    uiVal = "Business Stationery - Show Tab";
                    break;
                case "checkout.savedeliveryaddress":
                    uiVal = "Checkout - Save Delivery Address";
                    break;
                case "checkout_mode":
                    uiVal = "	Checkout Mode";
                    break;

                case "document.directory":
                    uiVal = "Document Directory";
                    break;

                case "document.errorfolder":
                    uiVal = "Document Error Folder";
                    break;
                case "document.mustpreview":
                    uiVal = "Document - Preview Mandatory";
                    break;
                case "download.showdriver":
                    uiVal = "Download Link Visible to Users";
                    break;
                case "driver.directory":
                    uiVal = "	Driver Directory";
                    break;
                case "driver.distributeas":
                    uiVal = "	Driver - Distribute As";
                    break;

                case "forgottenpassword.showlink":
                    uiVal = "Forgotten Password - Show Link";
                    break;
                case "global.catcherrors":
                    uiVal = "Global Errors - Show Friendly Error Messages";
                    break;

                case "library.allowlibraries":
                    uiVal = "Library - Allow User Libraries";
                    break;
                case "library.allowcustomlibraries":
                    uiVal = "Library - Allow Custom Libraries";
                    break;
                case "library.allowpdfdownload":
                    uiVal = "Library - Users Can Download PDF";
                    break;
                case "library.click_thumbnail":
                    uiVal = "Library - Click Thumbnail";
                    break;
                case "library.defaultcatalogview":
                    uiVal = "Library - Default Catalog View";
                    break;
                case "library.defaultview":
                    uiVal = "Library - Default View";
                    break;
                case "library.initial_thumbnails":
                    uiVal = "Library - Number of Preview Pages";
                    break;

                case "lookandfeel.language":
                    uiVal = "Look And Feel - Language";
                    break;
                case "lookandfeel.tabsskin":
                    uiVal = "Look And Feel - Tab Style";
                    break;
                case "lookandfeel.usemenutabs":
                    uiVal = "Look And Feel - Use Menu Tabs";
                    break;

                case "managerscaneditlivejobdetails":
                    uiVal = "Managers Can Edit Live Job Details";
                    break;
                case "managerscanviewlivejobspdfs":
                    uiVal = "Managers Can View Live Job PDFs";
                    break;

                case "ordering.ordernumbermask":
                    uiVal = "Ordering - Order Number Mask";
                    break;
                case "ordering.showprice":
                    uiVal = "Ordering - Show Price";
                    break;

                case "password_expiry_days":
                    uiVal = "Password Expiry Days";
                    break;
                case "password_maximum_charcters":
                    uiVal = "Password Maximum Number Of Characters";
                    break;
                case "password_minimum_charcters":
                    uiVal = "Password Minimum Number Of Characters";
                    break;
                case "password_numbers":
                    uiVal = "Password - Numbers Required";
                    break;
                case "password_regular_expression":
                    uiVal = "Password Regular Expression";
                    break;
                case "password_special_characters":
                    uiVal = "Password Special Characters Required";
                    break;
                case "password_uppercase_characters":
                    uiVal = "Password Uppercase Characters Required";
                    break;

                case "printstation.allpsseeeachother":
                    uiVal = "PrintStations all see each-other";
                    break;
                case "printstation.automaticallyassigntoportal":
                    uiVal = "PrintStation - Automatically assign to portal";
                    break;
                case "printstation.savefilenamesasorderid":
                    uiVal = "PrintStation - Save file names as order ID";
                    break;
                case "printstation.showallportalsbydefault":
                    uiVal = "PrintStation - Show all portals by default";
                    break;
                case "registration.mustacceptterms":
                    uiVal = "Registration - New Users Must Accept Terms";
                    break;
                case "registration.showregisternewuserlink":
                    uiVal = "Registration - Show Register new user link";
                    break;
                case "searchtype":
                    uiVal = "Search Type";
                    break;
                case "security.watermarkingenabled":
                    uiVal = "Security - Watermarking Enabled";
                    break;

                case "session.timeout":
                    uiVal = "Session Timeout";
                    break;

                case "upload.allowpaperoriginals":
                    uiVal = "Upload - Allow Paper Originals";
                    break;
                case "upload.conversiontimeoutmins":
                    uiVal = "Upload - Conversion Timeout Minutes";
                    break;
                case "upload.directory":
                    uiVal = "Upload Directory";
                    break;
                case "upload.displaygrid":
                    uiVal = "Upload - Show Conversion queue";
                    break;
                case "upload.supported_formats_link":
                    uiVal = "Upload - Show Supported Formats link";
                    break;

                // these were missed off in 5.0.2
                case "accounts.HideAccountDescription":
                    uiVal = "Accounts - Hide Account Description";
                    break;
                case "accounts.HideAccountName":
                    uiVal = "Accounts - Hide Account Name";
                    break;
                case "checkout.showdeliverytypepage":
                    uiVal = "Checkout - Show Delivery Priority Page";
                    break;
                case "upload.showpaperoriginalstab":
                    uiVal = "Upload - Show Paper Originals Tab";
                    break;
                case "upload.usedefaultlibraryonly":
                    uiVal = "Upload - Use Default Library Only";
                    break;

                // these were found/updated in 5.1.2
                case "lastupgradedate":
                    uiVal = "Last Upgrade Date";
                    break;
                case "registration.newusersmustbeapproved":
                    uiVal = "Registration - New Users Must Be Approved";
                    break;
                case "registration.newuserinformation":
                    uiVal = "Registration - New Users Message";
                    break;
                case "pullprint":
                    uiVal = "Pull Printing License enabled";
                    break;
                case "pullprint.timeout":
                    uiVal = "Pull Printing Timeout - Delete documents not printed after";
                    break;
                case "upload.allowupload":
                    uiVal = "Upload - Allow users to upload documents";
                    break;
                case "library.cachethumbnails":
                    uiVal = "Library - Cache document thumbnails";
                    break;
                case "newuser.redirect":
                    uiVal = "New users - Redirect to external website";
                    break;
                case "newuser.url":
                    uiVal = "New users - Redirection website URL";
                    break;
                case "authentication.cookieexpiry":
                    uiVal = "Authentication - Login Cookie Expiry (hours)";
                    break;

                case "library.colouranalysis":
                    uiVal = "Library - Enable Colour Analysis of uploaded documents";
                    break;

                case "help.library":
                    uiVal = "Help link for Library page";
                    break;
                case "help.login":
                    uiVal = "Help link for Login page";
                    break;
                case "help.paperoriginals":
                    uiVal = "Help link for Paper Originals page";
                    break;
                case "help.upload":
                    uiVal = "Help link for Upload page";
                    break;
                case "upload.checkpdfconverter":
                    uiVal = "Upload - Check the Status of the PDF Converter services";
                    break;

                case "producteditor.returnurl":
                    uiVal = "Product Editor: Full screen back button return URL";
                    break;
                case "products.hidetab":
                    uiVal = "Products: Hide the products tabs from users";
                    break;
                case "producteditor.fullscreen":
                    uiVal = "Product Editor: Use full screen";
                    break;
                case "producteditor.frameheight":
                    uiVal = "Product Editor: Full screen height";
                    break;

                case "upload.createpdfthumbnails":
                    uiVal = "Upload - Create PDF Thumbnails";
                    break;

                case "login.messagetext":
                    uiVal = "Login - Message to users";
                    break;
                case "login.showmessage":
                    uiVal = "Login - Show Message on Login and Home pages";
                    break;
                case "login.showterms":
                    uiVal = "Login - Show Terms and Conditons Checkbox";
                    break;
                case "login.termscookieexpiry":
                    uiVal = "Login - Terms and Conditons Cookie Expiry";
                    break;
                case "login.termstext":
                    uiVal = "Login - Terms and Conditons Link Text";
                    break;
                case "login.showhostmessage":
                    uiVal = "Login - Show Host Message";
                    break;
                case "login.hostmessagetext":
                    uiVal = "Login - Host Message to users";
                    break;
                case "login.hostmesssageexpiry":
                    uiVal = "Login - Host Message expiry date";
                    break;
                case "login.prompt":
                    uiVal = "Login - LDAP login prompt";
                    break;

                case "paperoriginals.documentnameerrorlabel":
                    uiVal = "Paper Originals - Missing Information Error";
                    break;
                case "paperoriginals.documentnamelabel":
                    uiVal = "Paper Originals - Document Name Label";
                    break;
                case "ordering.onedocumentonly":
                    uiVal = "Ordering - One Document Only";
                    break;
                case "upload.customconversionmessage":
                    uiVal = "Upload - Custom PDF Conversion message";
                    break;
                case "upload.showorderstab":
                    uiVal = "Upload - Show Orders Tab";
                    break;
                case "library.colouranalysismodel":
                    uiVal = "Library - Colour Analysis Model.";
                    break;
                case "library.treatprocessblackasmono":
                    uiVal = "Library - Treat Process Black as Monochrome.";
                    break;
                case "library.processblackthreshold":
                    uiVal = "Library - Process Black Threshold Percentage.";
                    break;
                case "password.resettokentimeout":
                    uiVal = "Password Reset Token Timeout (minutes)";
                    break;
                case "userforms.showtab":
                    uiVal = "User Forms - Show Tab";
                    break;
                case "maintenance.enabled":
                    uiVal = "Maintenance - Enabled";
                    break;
                case "theme.showaccessibility":
                    uiVal = "Theme - Show Accessibility Selector";
                    break;
                case "maintenance.documents.max.years":
                    uiVal = "Maintenance - Document Retention Period (Years)";
                    break;
                case "maintenance.lastrun":
                    uiVal = "Maintenance - Last Run";
                    break;
                case "maintenance.schedule.day":
                    uiVal = "Maintenance - Scheduled Day";
                    break;
                case "maintenance.schedule.time":
                    uiVal = "Maintenance - Scheduled Time";
                    break;
                case "hide.basketlink":
                    uiVal = "Hide Basket Link";
                    break;
                case "hide.preferenceslink":
                    uiVal = "Hide Preferences Link";
                    break;

                default:
                    // Unknown keys come back as the raw key wrapped in a strong element, so
                    // callers receive HTML markup rather than plain text for any key without a
                    // label.
                    uiVal = "<strong>" + configName + "</strong>";
                    break;
            }
            return uiVal;
        }

        #endregion

        #region GetPortalIdForUser

        public static Guid GetPortalIdForUser(Guid userId, SkylineEntities context)
        {
            // Reads the user's ApplicationName. Null comes back both when the user does not exist
            // and when that column is null, and either way the method returns Guid.Empty.
            string appname = context.Users.Where(u => u.UserId == userId).Select(u => u.ApplicationName).FirstOrDefault();
            if (appname != null)
            {
                // The application name is lowercased and every occurrence of skyline: is removed
                // before portal names are compared case-insensitively. For example, Skyline:Sales
                // becomes sales and matches a portal named SALES. If no portal matches,
                // FirstOrDefault on the Guid projection yields Guid.Empty.
                string portalName = appname.ToLower().Replace("skyline:", "");
                return context.Portals.Where(p => p.PortalName.ToLower() == portalName.ToLower()).Select(p => p.PortalId).FirstOrDefault();
            }
            // Reached only when no ApplicationName was found for the user.
            return new Guid();
        }

        #endregion

        #region GetPortalIdForUrl
        public static Guid GetPortalIdForUrl(string url, SkylineEntities context)
        {
            // Starts as Guid.Empty, which is returned when nothing matches or when anything in the
            // try throws.
            Guid portalId = new Guid();
            try
            {
                // The Uri constructor requires an absolute URL. A relative string, malformed text
                // or null throws and ends in the empty catch, leaving Guid.Empty.
                Uri myUri = new Uri(url);
                // Only the host part is kept, lowercased; scheme, port, path and query are
                // dropped, so a Website row matches only if its Url holds that bare host name. For
                // example, an https address with port 8443 and a login page path is reduced to its
                // host name alone.
                string baseUrl = myUri.Host.ToLower();
                // The host is compared for equality with the stored Url in the database. If no row
                // matches, FirstOrDefault on the projected PortalId gives Guid.Empty.
                portalId = context.Websites.Where(w => w.Url == baseUrl).Select(w => w.PortalId).FirstOrDefault();
            }
            catch (Exception ex)
            {

            }
            // Returns the matched PortalId or Guid.Empty, so callers cannot tell an unparsable URL
            // from an unknown host.
            return portalId;
        }
        #endregion

    }
}
