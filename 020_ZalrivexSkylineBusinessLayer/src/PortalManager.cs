using System;
using System.Collections.Generic;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityLayer.Configuration;
using System.Transactions;
using System.Linq;
using System.Web.Security;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// Class that exposes the methods available for the Portals Manager
    /// </summary>
    public class PortalManager
    {
        public static PortalEntity GetPortal(Guid portalId)
        {
            PortalEntity portal = new PortalEntity(portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(portal);
            }

            return portal;
        }

        public static Portal GetPortal(Guid portalId, SkylineEntities context)
        {
            return (context.Portals.Where(p => p.PortalId == portalId).FirstOrDefault());
        }

        public static Guid GetPortalIdFromUrl(string portalUrl, SkylineEntities context)
        {
            // Gives Guid.Empty when no website has this exact url.
            return (context.Websites.Where(w => w.Url == portalUrl).Select(w => w.PortalId).FirstOrDefault<Guid>());  
        }

        /// <summary>
        /// Finds the portal whose whitelisted url matches the host name
        /// </summary>
        /// <param name="host">The host name from the web request</param>
        /// <param name="websites">The list of whitelisted websites</param>
        /// <returns>A guid of the portal with a matching whitelisted url</returns>
        public static Guid GetPortalId(string host, List<Website> websites)
        {
            // Returns Guid.Empty for a null or empty list, and FirstOrDefault also gives
            // Guid.Empty when no url matches, so callers cannot tell these cases apart.
            if (websites == null)
                return Guid.Empty;

            if (websites.Count == 0)
                return Guid.Empty;

            return websites.Where(w => w.Url == host)
                           .Select(w=> w.PortalId)
                           .FirstOrDefault<Guid>();
        }

        public static string GetPortalName(string host, List<Website> websites)
        {
            // Starts as an unfetched entity so that an unmatched host falls through to the empty
            // name check and throws.
            PortalEntity p = new PortalEntity();
            foreach (Website website in websites)
            {
                if (host == website.Url)
                {
                    p = GetPortal(website.PortalId);
                    break;
                }
            }

            // Check we actually have a port name returned
            string retVal = p.PortalName;
            if (string.IsNullOrEmpty(retVal))
                throw new System.ApplicationException("No Portal has been configured to catch the URL: " + host);

            return retVal;
        }
        public static string GetPortalApplicationName(string host)
        {
            // Get the url for this host
            EntityCollection websiteCol = WebsiteManager.GetWebsites(host);
            PortalEntity p;
            try
            {
                // Only a NullReferenceException is turned into the configuration error; an empty
                // collection raises an index error that passes through unchanged.
                p = GetPortal(((WebsiteEntity)websiteCol[0]).PortalId);
            }
            catch (NullReferenceException)
            {
                throw new System.ApplicationException("No Portal has been configured to catch the URL: " + host);
            }

            // Check we actually have a port name returned
            string retVal = p.ApplicationName;
            if (string.IsNullOrEmpty(retVal))
                throw new System.ApplicationException("No Portal has been configured to catch the URL: " + host);

            return retVal;
        }

        /// <summary>
        /// Get all the portals stored in the website
        /// </summary>
        /// <returns>All portals stored in the website</returns>
        public static EntityCollection GetAllPortals()
        {
            EntityCollection portals = new EntityCollection(new PortalEntityFactory());

            SortExpression sorter = new SortExpression(PortalFields.PortalName | SortOperator.Ascending);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(portals, null, 0, sorter);
            }

            return portals;
        }

        public static List<Portals> GetAllPortals(SkylineEntities context)
        {
            return (context.Portals.Select(p => new Portals() { PortalId = p.PortalId, PortalName = p.PortalName, Culture = p.Culture, Default = p.Default, MembershipProviderName = p.MembershipProviderName, ExpiryDate = (DateTime?)p.ExpiryDate, AutoDeleteDate = (DateTime?)p.AutoDeleteDate, AwaitingUpdate = p.AwaitingUpdate, HTTPS = p.HTTPS }).ToList());   
        }

        /// <summary>
        /// Get all the portals and websites stored in the database
        /// </summary>
        /// <returns></returns>
        public static EntityCollection GetAllPortalsAndWebsites()
        {
            EntityCollection portals = new EntityCollection(new PortalEntityFactory());

            IPrefetchPath2 path = new PrefetchPath2((int)EntityType.PortalEntity);
            path.Add(PortalEntity.PrefetchPathWebsite);

            SortExpression sorter = new SortExpression(PortalFields.PortalName | SortOperator.Ascending);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(portals, null, 0, sorter, path);
            }

            return portals;
        }

        /// <summary>
        /// Delete all the entries in the database for this portal - the websites, users, products, orders etc etc. 
        /// </summary>
        public static void Delete(SkylineEntities context, Guid portalId, MembershipProvider provider, string membershipConnection)
        {
            var applicationName = provider.ApplicationName;

            try
            {
                // Every delete below runs in one ambient transaction; if any step throws, Complete
                // is never reached and the database changes roll back, but the session value and
                // any file system state are not covered.
                using (TransactionScope scope = new TransactionScope())
                {
                    // get the portal entityu
                    PortalEntity portal = GetPortal(portalId);

                    var portalAppName = portal.ApplicationName;

                    // Delete all the database references to the portal

                    PrintstationManager.DeletePortaFromStaff(portalId);

                    PrintstationManager.DeletePortalFromPrintStations(portalId);

                    ConfigurationManager.DeletePortalConfigs(portalId);

                    SecurityGroupManager.DeletePortalSecurityGroups(portalId);

                    LocalisationManager.DeletePortalLocalisations(portalId);

                    LanguageManager.DeletePortalLanguages(portalId);

                    TrackingManager.DeleteAllTrackingForPortal(portalId);

                    OrderManager.DeletePortalOrders(portalId);

                    BasketManager.DeletePortalBaskets(portalId);

                    ProductManager.RemovePortalProducts(portalId);

                    ProductManager.DeleteAllControlsAndElementsRelatedToPortal(portalId);

                    OrderNumberManager.DeletePortalOrderNumber(portalId);

                    MenuManager.DeleteFromPortal(portalId);

                    AccountManager.DeleteAllPortalAccounts(portalId);

                    OrderDetailStatusManager.DeleteAllPortalStatuses(portalId);

                    ThemeManager.DeletePortalTheme(portalId);

                    PricingManager.DeletePortalPricing(portalId);

                    ReportQueryManager.DeletePortalReportQuery(portalId);

                    DeliveryTemplateManager.RemoveTemplatesFromPortalUsers(portalAppName, context);

                    DeliveryTemplateManager.DeleteDeliveryTemplateFromPortal(portalId);

                    DeliveryTypeManager.DeleteDeliveryTypeFromPortal(portalId);

                    MediaTemplateManager.DeleteMediaTemplatesByPortal(portalId);

                    TemplateLibraryManager.DeletePortalTemplateLibraries(portalId);

                    // Delete all the suers and roles attatched to this portal 

                    List<UserSettings> users = UserHelper.GetAllUsersInApplication(portalAppName, context);
                    // The session value lets code running during the user deletes below see the
                    // portal's application name instead of the caller's; it is reset to an empty
                    // string only after the finally block, so it is left set if anything throws.
                    System.Web.HttpContext.Current.Session["TempApplicationName"] = portalAppName;
                    
                    foreach (UserSettings user in users)
                    {
                        // The user settings row is removed only when the membership provider
                        // reports the user was deleted, so a failed membership delete leaves that
                        // user's settings in place.
                        if (provider.DeleteUser(user.UserName, true))
                        {
                            UserManager.DeleteUser(context, user.UserId);
                        }
                    }
                    // The role names are read after the application name is switched, so they
                    // come from the portal's application, and each is then deleted from it.
                    System.Web.Security.Roles.ApplicationName = portalAppName;
                    string[] allRoles = System.Web.Security.Roles.GetAllRoles();

                    foreach (string role in allRoles)
                    {
                        System.Web.Security.Roles.DeleteRole(role, false);
                    }
                    
                    // Delete all the associated websites
                    foreach (WebsiteEntity website in WebsiteManager.GetWebsites(portalId))
                    {
                        WebsiteManager.Delete(((WebsiteEntity)website).WebsiteId);
                    }


                    // The portal row is deleted after every dependent record above, so the
                    // dependent rows go before the row they belong to.
                    using (DataAccessAdapter adapter = new DataAccessAdapter())
                    {
                        adapter.DeleteEntity(portal);
                        // Uses provider.ApplicationName, which is the caller's application name
                        // and not necessarily portalAppName.
                        MembershipManager.DeleteApplicationFromMembershipTables(provider.ApplicationName, membershipConnection);    
                    }
            
                    string path = System.IO.Path.Combine(System.Web.HttpContext.Current.Server.MapPath("~/PortalImages"), portalId.ToString());
                    bool directoryExists = System.IO.Directory.Exists(path);
                    scope.Complete();
                }
            }
            finally
            {
                // Restores the provider and Roles application names to the values captured on
                // entry, whether or not the delete succeeded, so later membership calls on this
                // request act on the caller's application again.
                provider.ApplicationName = applicationName;
                System.Web.Security.Roles.ApplicationName = applicationName;
            }
            System.Web.HttpContext.Current.Session["TempApplicationName"] = "";
        }
        
        /// <summary>
        /// Update the portal
        /// </summary>
        public static void Update(Guid portalId, string portalName, string membershipProvider, DateTime? expiryDate, DateTime? autoDeleteDate)
        {
            PortalEntity portal = new PortalEntity(portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(portal);

                portal.MembershipProviderName = membershipProvider;
                portal.ExpiryDate = expiryDate;
                portal.AutoDeleteDate = autoDeleteDate;

                adapter.SaveEntity(portal);
            }
        }

        /// <summary>
        /// Add a new portal
        /// </summary>
        /// <returns>The portal Id of the newly added item</returns>
        public static Guid Add(string name, string url, string adminUsername, string adminPassword, string adminEmail, MembershipProvider provider, SkylineEntities context, DateTime? expiryDate, DateTime? autoDeleteDate)
        {
            // The key used when creating the administrator's membership user
            Guid applicationId = Guid.NewGuid();
            Guid portalId = Guid.NewGuid();

            // Trim the incoming name so no spaces are introduced
            string _name = name.Trim();

            // Wrap all this in a transaction - as we have more than one table to alter
            using (TransactionScope scope = new TransactionScope())
            {
                // Create the portal object
                Portal p = new Portal();
                p.PortalId = portalId;
                p.PortalName = _name;
                p.MembershipProviderName = MembershipManager.MembershipProviderType.Database.ToString();
                p.Default = false;
                p.AutoDeleteDate = autoDeleteDate;
                p.ExpiryDate = expiryDate;

                //Create the portal website object
                Website ws = new Website();

                ws.WebsiteId = Guid.NewGuid();

                ws.PortalId = p.PortalId;

                ws.Url = url;
                
                // create the portal images directory
                string portalsImagesDir = System.Web.HttpContext.Current.Server.MapPath("~/PortalImages");
                portalsImagesDir = System.IO.Path.Combine(portalsImagesDir, p.PortalId.ToString());

                if (!System.IO.Directory.Exists(portalsImagesDir))
                {
                    System.IO.Directory.CreateDirectory(portalsImagesDir);
                }

                // Portal and website are saved together so a website never exists without its
                // portal inside this transaction.
                context.Portals.Add(p);
                context.Websites.Add(ws);
                context.SaveChanges();

                // Create the administrator user
                MembershipCreateStatus status;
                // The administrator is created under applicationId, a fresh key not stored on the
                // portal; the same key is passed to SetupNewUser below to link the user's
                // settings.
                Membership.CreateUser(adminUsername, adminPassword, adminEmail, null, null, true, applicationId, out status);

                if (status != MembershipCreateStatus.Success)
                {
                    // Disposing the scope without Complete rolls back the portal and website rows
                    // saved above; the images directory created earlier is not removed.
                    scope.Dispose();                    
                    throw new ApplicationException("Error creating user: " + status.ToString());
                }

                // Role names are derived from portalId, so each portal gets its own set of seven
                // roles; the administrator is added to five of them, not to the host or user
                // roles.
                Roles.CreateRole(SecurityGroupManager.GetAdministratorName(portalId));
                Roles.CreateRole(SecurityGroupManager.GetHostName(portalId));
                Roles.CreateRole(SecurityGroupManager.GetApproverName(portalId));
                Roles.CreateRole(SecurityGroupManager.GetEditorName(portalId));
                Roles.CreateRole(SecurityGroupManager.GetManagerName(portalId));
                Roles.CreateRole(SecurityGroupManager.GetStaffName(portalId));
                Roles.CreateRole(SecurityGroupManager.GetUserName(portalId));

                // Add the user to the administrator, approver, editor, staff and manager roles
                Roles.AddUserToRole(adminUsername, SecurityGroupManager.GetAdministratorName(portalId));
                Roles.AddUserToRole(adminUsername, SecurityGroupManager.GetApproverName(portalId));
                Roles.AddUserToRole(adminUsername, SecurityGroupManager.GetEditorName(portalId));
                Roles.AddUserToRole(adminUsername, SecurityGroupManager.GetStaffName(portalId));
                Roles.AddUserToRole(adminUsername, SecurityGroupManager.GetManagerName(portalId));

                scope.Complete();
            }

            // Create the user settings - relating to his membership
            // Now setup all the references between the users and the NEW portal
            UserManager.SetupNewUser(adminUsername, applicationId, _name);

            // Lastly Add System order statuses to the database
            OrderDetailStatusManager.AddAllSystemStatusesToPortal(portalId);

            // return the newly created portal Id
            return portalId;
        }

        public static DateTime? GetPortalExpiryDate(Guid portalId)
        {
            PortalEntity portal = new PortalEntity(portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(portal);
            }

            return portal.ExpiryDate;
        }

        public static void DoAutoDeletes(SkylineEntities context, string membershipConnectionstring, ConfigManager configs, MembershipProvider currentMembershipProvider)
        {
            EntityCollection portalCollection = GetAllPortals();
            DateTime today = System.DateTime.Now;

            foreach (PortalEntity portal in portalCollection)
            {

                // Portals with no auto delete date are never removed here.
                if (portal.AutoDeleteDate.HasValue)
                {
                    // set to the end of the auto delete day
                    if ((System.DateTime.Parse(System.DateTime.Parse(portal.AutoDeleteDate.ToString()).ToShortDateString() + " 23:59")) < today)
                    {
                        // Each portal is deleted in its own transaction, so an exception on one
                        // portal stops the loop and leaves later portals untouched while earlier
                        // deletes stay committed.
                        PortalManager.Delete(context, portal.PortalId, currentMembershipProvider, membershipConnectionstring);
                    }
                }                
            }
        }

        public static bool AwaitingUpdate(Guid portalId)
        {
            PortalEntity portal = new PortalEntity(portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(portal);
            }

            return portal.AwaitingUpdate;
        }

        /// <summary>
        /// Loads the whole entity and saves it back, so it makes one fetch and one save per call;
        /// PutAllPortalsInUpdateMode does this for every portal.
        /// </summary>
        public  static void ChangedAwaitingUpdateMode(Guid portalId, bool newMode)
        {
            PortalEntity portal = GetPortal(portalId);
            portal.AwaitingUpdate = newMode;
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(portal);
            }
        }

        public static void PutAllPortalsInUpdateMode()
        {
            // get all portals
            EntityCollection allPortals = GetAllPortals();
            foreach (PortalEntity portal in allPortals)
            {
                ChangedAwaitingUpdateMode(portal.PortalId, true);
            }
        }


        /// <summary>
        /// Clone a portal (from the currentPortalId), returns an error message if unsuccessful,
        ///  or if successful, an empty string
        /// </summary>
        /// <param name="currentPortalId"></param>
        /// <param name="newPortalId"></param>
        /// <returns>Empty if successful, otherwise the error message</returns>
        public static string ClonePortal(Guid currentPortalId, Guid newPortalId)
        {
            // do the images folder first
            string copyResult = CopyImagesFolder(currentPortalId, newPortalId);
            if (!string.IsNullOrEmpty(copyResult))
                return copyResult;
            // next the localisations
            copyResult = CopyPortalLocalisations(currentPortalId, newPortalId);

            if (!string.IsNullOrEmpty(copyResult))
                return copyResult;
            CopyPortalTheme(currentPortalId, newPortalId);

            // now the config settings
            CopyPortalConfigSettings(currentPortalId, newPortalId);

            return string.Empty;
        }

        private static void CopyPortalTheme(Guid currentPortalId, Guid newPortalId)
        {
            string themePath = ThemeManager.Selected(currentPortalId);
            ThemeManager.Selected(newPortalId, themePath);
        }

        private static string CopyPortalLocalisations(Guid currentPortalId, Guid newPortalId)
        {
            // Clone the portal localisations
            // Get the localisations and languages for the existing portal
            try
            {
                EntityCollection localisations = LocalisationManager.GetAllPortalLocalisedValues(currentPortalId);
                EntityCollection languages = LanguageManager.GetAllPortalLanguages(currentPortalId);

                // add the languages to the new portal
                foreach (LanguageEntity lang in languages)
                {
                    LanguageManager.AddLanguage(newPortalId, lang.Language);
                }
                // enumerate the new set of languages
                EntityCollection newLanguages = LanguageManager.GetAllPortalLanguages(newPortalId);
                foreach (LocalisationEntity local in localisations)
                {
                    int languageId = local.LanguageId.Value;

                    // Every occurrence of the source portal id text in the value is replaced with
                    // the new id, so links into the source portal's image folder point at the
                    // copied folder.
                    string value = CreatePortalValue(currentPortalId, newPortalId, local.Value);

                    // must identify from the new language list a corresponding lang Id (as the new language Id's may not match the old Ids)
                    List<int> oldLanguageRow = languages.FindMatches(LanguageFields.LanguageId == local.LanguageId);
                    // When no old language row matches, the source language id is used as it is.
                    if (oldLanguageRow.Count == 1)
                    {
                        string newLanguage = ((LanguageEntity)languages[oldLanguageRow[0]]).Language;
                        List<int> newLanguageRow = newLanguages.FindMatches(LanguageFields.Language == newLanguage);
                        if (newLanguageRow.Count == 1)
                        {
                            languageId = ((LanguageEntity)newLanguages[newLanguageRow[0]]).LanguageId;
                        }
                        else
                        {
                            throw new Exception("There is more than one language for the same locale");
                        }
                    }
                    else if (oldLanguageRow.Count > 1)
                    {
                        throw new Exception("There is more than one language for the same locale");
                    }

                    LocalisationManager.CreateLocalisedValue(newPortalId, languageId, local.Namespace, local.Key, value, local.Type);
                }

            }

            catch (Exception ex)
            {
                // The message is HTML encoded so it can be shown on a page directly.
                return System.Web.HttpUtility.HtmlEncode(ex.Message);
            }

            return string.Empty;
        }

        private static string CreatePortalValue(Guid existingPortalId, Guid newPortalId, string existingString)
        {
            // replaces all the references to the source portal to the receiving portal.
            return existingString.Replace(existingPortalId.ToString(), newPortalId.ToString());
        }

        private static string CopyImagesFolder(Guid existingPortalId, Guid newPortalId)
        {
            System.Web.HttpServerUtility server = System.Web.HttpContext.Current.Server;
            string source = server.MapPath("~/portalimages/" + existingPortalId.ToString());

            string destination = server.MapPath("~/portalimages/" + newPortalId.ToString());

            if (!System.IO.Directory.Exists(destination))		//did not exist
            {
                System.IO.Directory.CreateDirectory(destination);		//create destination
            }

            try
            {
                // if the source dir does not exist, then create it

                if (!System.IO.Directory.Exists(source))
                {
                    System.IO.Directory.CreateDirectory(source);
                }

                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(source);
                foreach (System.IO.FileInfo fi in di.GetFiles())
                    fi.CopyTo(System.IO.Path.Combine(destination, fi.Name));
            }

            catch (Exception ex)
            {
                return System.Web.HttpUtility.HtmlEncode("Error copying Images folder: " + ex.Message);
            }

            return string.Empty;
        }
      
        private static void CopyPortalConfigSettings(Guid currentPortalID, Guid newPortalId)
        {
            // enumerate the config settings and save to the new portal
            EntityCollection configs = ConfigurationManager.GetPortalSpecificConfigSettings(currentPortalID);

            foreach (ConfigurationEntity config in configs)
            {
                // Only the portal specific settings are copied, each written under the same key
                // for the new portal.
                ConfigurationManager.Update(newPortalId, config.Value, config.Key);
            }
        }
    }
}
