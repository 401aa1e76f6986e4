/*
 * Serves as the SOAP web service behind the print station client. It covers order and job queries,
 * documents and thumbnails, print locations, user login checks, status and email text, pricing
 * tracking and reports, and print station registration and preferences. Almost every web method
 * hands its arguments straight to a business layer manager or helper and returns the result
 * unchanged. The lazily built Configuration and the per-instance entity context are the only state
 * that methods share. Many queries branch on ShowAllPortalsByDefault: when set they return data
 * for all portals or stations, otherwise only what is assigned to the given print station and
 * user.
 */
using Zalrivex.ExceptionLogger;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.BusinessLayer.PrintStation;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using LicenseHelper;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.SkylineCache;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.Web.Pages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Web.Services;
using System.Web.Security;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Globalization;
using System.Data;
using Global = Zalrivex.Skyline.Web.Pages.Global;
using DocumentManager = Zalrivex.Skyline.BusinessLayer.PrintStation.DocumentManager;
using OrderFields = Zalrivex.Skyline.DatabaseLayer.HelperClasses.OrderFields;

namespace Zalrivex.Skyline.Webservice
{
    /// <summary>
    /// Each instance fills the global cache for the current PortalId on construction, so every web
    /// method below runs against a loaded cache and a fresh entity context.
    /// </summary>
    [WebService(Namespace = "http://printservice.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Zalrivex.Skyline.Web.Pages.Global..ctor()")]
    public class Printstation : BaseWebService
    {
        /// <summary>
        /// Taken from the application-wide store under the key "cache" after Global.FillCache has
        /// run, so it reads the cache that the fill just populated.
        /// </summary>
        private readonly SkyCache skyCache;
        /// <summary>
        /// Entity Framework context created once per service instance and passed to the helpers
        /// that query through it, such as the ORM job lists, status updates, tracking checks and
        /// the customer email lookup.
        /// </summary>
        private SkylineEntities context;

        /// <summary>
        /// Standard constructor. Creates the cache if it doesn't exist.
        /// Loads global objects such as websites and configs.
        /// </summary>
        public Printstation()
        {
            // Sets the LLBLGen serialization mode process-wide before any entity collection is
            // built or returned by the web methods.
            SD.LLBLGen.Pro.ORMSupportClasses.SerializationHelper.Optimization = SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast;
            // Must run before the cache is read on the next line, because that read expects the
            // application store to already hold it.
            Global.FillCache(PortalId);
            // The cast throws if the application slot holds something other than a SkyCache, and
            // yields null if the slot is empty.
            skyCache = (SkyCache)HttpContext.Current.Application.Get("cache");
            // Built last, once the cache is in place; every method that passes context uses this
            // same instance.
            context = new SkylineEntities();
        }

        [WebMethod]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Webservice methods should not be static")]
        public byte[] GetXpaths()
        {
            // Returns the raw bytes of the xpaths configuration file so the client can parse it
            // itself; the file is opened read-only and read in full.
            BinaryReader binReader = new BinaryReader(File.Open(Server.MapPath("~/configs/xpaths.xml"), FileMode.Open, FileAccess.Read));

            binReader.BaseStream.Position = 0;
            // The length is converted to int because ReadBytes takes an int count, so a file over
            // int.MaxValue bytes makes Convert.ToInt32 throw OverflowException.
            var binFile = binReader.ReadBytes(Convert.ToInt32(binReader.BaseStream.Length));
            binReader.Close();

            return binFile;
        }
        
        [WebMethod]
        public OrderDetailEntity GetOrderDetail(Guid orderDetailId)
        {
            return OrderManager.GetOrderDetail(orderDetailId);
        }

        [WebMethod]
        public string GetVersionNumber()
        {
            return BusinessLayer.PrintstationManager.GetVserionNumber();
        }

        [WebMethod]
        public void DeleteTempThumbnails()
        {
            try
            {
                string p = Server.MapPath("/TempImages/");

                DirectoryInfo d = new DirectoryInfo(p);

                // Removes thumbnails that GetDocumentThumbnail left in TempImages once they are
                // old enough, based on the creation time of each file.
                foreach (FileInfo fi in d.GetFiles())
                {
                    DateTime dtNow = System.DateTime.Now;
                    DateTime fiCrTh = fi.CreationTime;

                    // A file is deleted only once five minutes have passed since it was created;
                    // for example, a file created at 10:00 survives a call at 10:04 and is removed
                    // by a call at 10:06.
                    if (fiCrTh.AddMinutes(5) < dtNow)
                    {
                        fi.Delete();
                    }
                }
            }
            catch (Exception exc) { }// do nothing
        }

        [WebMethod]
        public void DeleteTempThumbnail(Guid documentId)
        {
            try
            {
                string p = Server.MapPath("/TempImages/");
                // Removes the single JPEG that GetDocumentThumbnail produced for this id; the name
                // is the Guid followed by ".jpeg".
                File.Delete(Path.Combine(p, documentId + ".jpeg"));
            }
            catch (Exception exc) { }// do nothing
        }

        private Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager configManager;
        /// <summary>
        /// Builds the ConfigManager for PortalId on first use and reuses it for the rest of the
        /// instance's life, so all the ShowAllPortalsByDefault and FormsCreator checks in one call
        /// read the same object.
        /// </summary>
        private Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager Configuration
        {
            get
            {
                if (configManager == null)
                {
                    configManager = new ConfigManager(PortalId);
                }
                return configManager;
            }
        }

        [WebMethod]
        public EntityCollection GetOrdersByPrintstation(Guid psid, int count, bool assigned, bool unassigned, Guid currentUserGuid)
        {
            // When all portals are shown, the caller's user id is not passed on; only the assigned
            // variant narrows the orders by currentUserGuid.
            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                return BusinessLayer.PrintStation.OrderDetailManager.GetOrdersByPrintStation(count, psid, assigned, unassigned, Configuration);
            }
            else
            {
                return BusinessLayer.PrintStation.OrderDetailManager.GetAssignedOrdersByPrintStation(count, psid, assigned, unassigned, Configuration, currentUserGuid);
            }
        }

        [WebMethod]
        public EntityCollection GetOrders(int count, bool unassigned, Guid currentUserGuid, Guid printStationId)
        {
            // Same split as GetOrdersByPrintstation: the printStationId and currentUserGuid
            // arguments are only used when orders are limited to assigned ones.
            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                return BusinessLayer.PrintStation.OrderDetailManager.GetOrders(count, unassigned, Configuration);
            }
            else
            {
                return BusinessLayer.PrintStation.OrderDetailManager.GetAssignedOrders(count, unassigned, Configuration, currentUserGuid, printStationId);
            }
        }

        [WebMethod]
        public OrderDetailEntity GetOrderDetails(Guid OrderDetailId)
        {
            return BusinessLayer.OrderDetailManager.GetOrderDetails(OrderDetailId);
        }

        [WebMethod]
        public byte[] GetDocument(Guid orderDetailID)
        {
            return DocumentManager.GetDocumentBytes(orderDetailID);
        }

        #region Print Locations

        [WebMethod]
        public EntityCollection GetPrintLocations(Guid id)
        {
            return PrintLocationManager.GetPrintLocations(id);
        }

        [WebMethod]
        public PrintLocationEntity GetPrintLocation(Guid id)
        {
            return PrintLocationManager.GetPrintLocation(id);
        }

        [WebMethod]
        public void AddPrintLocation(PrintLocationEntity ent)
        {
            PrintLocationManager.AddPrintLocation(ent);
        }

        [WebMethod]
        public void UpdatePrintLocation(PrintLocationEntity ent)
        {
            PrintLocationManager.UpdatePrintLocation(ent);
        }

        [WebMethod]
        public void DeletePrintLocation(Guid id)
        {
            PrintLocationManager.DeletePrintLocation(id);
        }

        #endregion Print Locations

        [WebMethod]
        public void LogUnhandledException(string serialisedException)
        {
            // The client sends the exception as a base64 string of binary-serialized data. Invalid
            // base64 throws before anything is logged, and any type the binder rejects aborts
            // deserialization with a SerializationException.
            Exception ex = DeSerializeException(serialisedException);

            ExceptionManager.HandleException(ex);
        }

        [WebMethod]
        public Guid ValidateUser(string username, string password, out bool flag)
        {
            // The portal's application name is read before the provider so it can be applied to
            // the provider and used for the user id lookup.
            string app = PortalManager.GetPortal(PortalId).ApplicationName;
            System.Web.Security.MembershipProvider mp = MembershipManager.GetPortalMembershipProvider(PortalId);

            // With no membership provider for the portal, the login fails with flag false and an
            // empty Guid.
            if (mp == null)
            {
                flag = false;
                return Guid.Empty;
            }

            // if we're not using active directory authentication we can set the membership provider
            if (!MembershipManager.UsingActiveDirectoryAuthentication(mp))
            {
                // Setting ApplicationName scopes both ValidateUser and the user lookup that
                // follows to this portal's membership application.
                mp.ApplicationName = app;
            }

            // Valid credentials always return the user's id. The flag then reports whether the
            // user also holds one of the four staff-level roles.
            if (mp.ValidateUser(username, password))
            {
                Guid id = UserManager.GetUserId(username, app);

                // Any one of Staff, Manager, Admin or Host is enough; the checks stop at the first
                // role that matches.
                if (Roles.IsUserInRole(username, "Staff") ||
                    Roles.IsUserInRole(username, "Manager") ||
                    Roles.IsUserInRole(username, "Admin") ||
                    Roles.IsUserInRole(username, "Host"))
                {
                    flag = true;
                    return id;    
                }
            
                // Valid credentials without a qualifying role still return the real user id, so
                // callers must check the flag and not just whether the Guid is empty.
                flag = false;
                return id;
            }
        
            flag = false;
            return Guid.Empty;
        }

        [WebMethod]
        public Guid ValidateAzureUser(string username, string authToken, out bool loginOk)
        {
            // Each rejection path below sets loginOk to false, writes a debug log entry starting
            // with "!" and returns Guid.Empty, so the log shows which check failed.
            if (string.IsNullOrEmpty(authToken))
            {
                loginOk = false;
                Logging.DebugLog("PrintStation", "ValidateAzureUser", "! authToken is empty");
                return Guid.Empty;
            }

            // The decrypted token must have the form "date~username", exactly one separator and
            // two fields; for example "a~b~c" splits into three fields and is rejected.
            string s = Encryption.Decrypt(authToken);
         
            if (!s.Contains("~"))
            {
                loginOk = false;
                Logging.DebugLog("PrintStation", "ValidateAzureUser", "! authToken does not contain the correct seperator");
                return Guid.Empty;
            }
            
            // Split keeps empty entries, so a token of just "~" gives two empty fields that pass
            // this count check and then fail the date parse.
            string[] fields = s.Split(new char[] { '~' });

            if (fields.Length != 2)
            {
                loginOk = false;
                Logging.DebugLog("PrintStation", "ValidateAzureUser", "! authToken does not contain the right number of fields");
                return Guid.Empty;
            }

            string tokenDate;
            string tokenUsername;
            
            try
            {
                tokenDate = fields[0];
                tokenUsername = fields[1];
            }
            catch (Exception e)
            {
                loginOk = false;
                Logging.DebugLog("PrintStation", "ValidateAzureUser", "! Error reading the authToken fields");
                return Guid.Empty;
            }

            Logging.DebugLog("PrintStation", "ValidateAzureUser", "Attempting to parse strings using " + System.Globalization.CultureInfo.CurrentCulture.Name + " culture");
            Logging.DebugLog("PrintStation", "ValidateAzureUser", "tokenDate = '" + tokenDate + "'");
            Logging.DebugLog("PrintStation", "ValidateAzureUser", "tokenUsername = '" + tokenUsername + "'");

            DateTime date;

            // The date is parsed with the server's current culture, which is why that culture name
            // is logged above; a token whose date was written in a different format can fail here.
            if(!DateTime.TryParse(tokenDate, out date)){
                loginOk = false;
                Logging.DebugLog("PrintStation", "ValidateAzureUser", "! Error converting the authToken date");
                return Guid.Empty;
            }

            // The age of the token is measured against UTC now. A token whose date is 2 days and 1
            // hour old gives TotalDays of about 2.04, which is over 2, so it counts as expired.
            var now = DateTime.UtcNow;
            var diff = now - date;

            Logging.DebugLog("PrintStation", "ValidateAzureUser", "diff.TotalDays = '" + diff.TotalDays + "'");

            if (diff.TotalDays > 2)
            {
                loginOk = false;
                Logging.DebugLog("PrintStation", "ValidateAzureUser", "! authToken has expired");
                return Guid.Empty;
            }

            // validate the username
            if (tokenUsername != username)
            {
                loginOk = false;
                Logging.DebugLog("PrintStation", "ValidateAzureUser", "! authToken username invalid");
                return Guid.Empty;
            }

            Logging.DebugLog("PrintStation", "ValidateAzureUser", "authToken validated");
            
            // OK at this point the username and authToken are valid
            // need to get the user guid and check it has the right role

            string app = PortalManager.GetPortal(PortalId).ApplicationName;
            System.Web.Security.MembershipProvider mp = MembershipManager.GetPortalMembershipProvider(PortalId);

            if (mp == null)
            {
                loginOk = false;
                Logging.DebugLog("PrintStation", "ValidateAzureUser", "! CurrentMembershipProvider == null");
                return Guid.Empty;
            }

            // if we're not using active directory authentication we can set the membership provider
            if (!MembershipManager.UsingActiveDirectoryAuthentication(mp))
            {
                mp.ApplicationName = app;
            }

            // From here the token is accepted. The provider is scoped as in ValidateUser, but the
            // password is not checked again; only the role is.
            Guid id = UserManager.GetUserId(username, app);

            // Unlike ValidateUser, only the Staff role grants access on this path.
            if (Roles.IsUserInRole(username, "Staff"))
            {
                loginOk = true;
                Logging.DebugLog("PrintStation", "ValidateAzureUser", "Azure User validated");
                return id;
            }

            // As in ValidateUser, a user without the role still gets the real id back, with
            // loginOk false.
            loginOk = false;
            Logging.DebugLog("PrintStation", "ValidateAzureUser", "! Azure User is not in a valid role");
            return id;
        }

        private static Exception DeSerializeException(string exception)
        {
            // Throws FormatException when the input is not valid base64.
            byte[] b = Convert.FromBase64String(exception); //转为数组

            MemoryStream stream = new MemoryStream(b);
            // The custom binder decides every type in the stream, so only the types
            // ExceptionBinder allows can be created.
            IFormatter formatter = new BinaryFormatter { Binder = new ExceptionBinder() };

            Exception ex = (Exception)formatter.Deserialize(stream);

            return ex;
        }

        /// <summary>
        /// Only lets exception types of assemblies already loaded, and the simple values they carry,
        /// be deserialized; no assembly that the client names is loaded.
        /// </summary>
        private sealed class ExceptionBinder : SerializationBinder
        {
            /// <summary>
            /// Looks the assembly up by exact full name among those already loaded in the app
            /// domain; an unknown assembly makes the lookup return null and is never loaded.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                System.Reflection.Assembly assembly = Array.Find(AppDomain.CurrentDomain.GetAssemblies(), a => a.FullName == assemblyName);
                // A type name containing a comma, as assembly-qualified generic arguments have, is
                // refused outright. GetType with false returns null for unknown names, so both
                // cases reach the exception below.
                Type type = assembly != null && typeName.IndexOf(',') < 0 ? assembly.GetType(typeName, false) : null;

                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type not allowed: " + typeName);
                }

                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, recursively, so a string[][] passes as
            /// string and an object[] fails.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                // ListDictionaryInternal is matched by name because it is the internal type that
                // backs Exception.Data and cannot be named with typeof.
                return type.IsPrimitive
                    || type.IsEnum
                    || type == typeof(string)
                    || type == typeof(decimal)
                    || type == typeof(DateTime)
                    || type == typeof(Guid)
                    || typeof(Exception).IsAssignableFrom(type)
                    || type.FullName == "System.Collections.ListDictionaryInternal";
            }
        }

        [WebMethod]
        public Guid GetPrintStationId(string servername)
        {
            // Looks the station up by server name and registers it on first contact, so repeat
            // calls with the same name return the same id.
            Guid id = BusinessLayer.PrintStation.PrintstationManager.GetPrintStationId(servername);
            if (id == Guid.Empty)
            {
                id = BusinessLayer.PrintStation.PrintstationManager.AddPrintStation(servername);//add to printstation
                // A newly added station is linked to the current portal only when configuration
                // asks for it; existing stations are never re-linked here.
                if (Configuration.PrintStation.AutomaticallyAssignToPortal)
                {
                    BusinessLayer.PrintStation.PrintstationManager.AddPortalToPrintStation(id, PortalId);
                }
            }
            return id;
        }
        
        [WebMethod]
        public bool DoesPSExist(string servername)
        {
            // Same lookup as GetPrintStationId but read-only: an unknown server name gives false
            // and nothing is added.
            Guid id1 = BusinessLayer.PrintStation.PrintstationManager.GetPrintStationId(servername);
            if (id1 == Guid.Empty)
                return false;
            return true;

        }

        [WebMethod]
        public int GetNumberOfPrintStations()
        {
            return BusinessLayer.PrintStation.PrintstationManager.GetNumberOfPrinStations();
        }

        [WebMethod]
        public int GetNumberOfPrintStationLicences()
        {
            // Reads the print station count from the global license object.
            return License.GetNumberPrintStations(Global.License);
        }

        [WebMethod]
        public int GetPrintStationsLeft()
        {
            EntityCollection printstations = BusinessLayer.PrintStation.PrintstationManager.GetPrintStations();
            
            var count = printstations.Count;
            
            var licences = Global.PrintStationLicences;
            
            return 999;
        }

        [WebMethod]
        public string GetPrintStationName(Guid printStationId)
        {
            return BusinessLayer.PrintStation.PrintstationManager.GetPrintStationName(printStationId);
        }

        [WebMethod]
        public void MovePrintstation(Guid orderdetailid, Guid newprintstationid)
        {
            BusinessLayer.PrintStation.OrderDetailManager.MovePrintstation(orderdetailid, newprintstationid);
        }

        [WebMethod]
        public EntityCollection GetPrintStations(Guid printstationid, Guid CurrentUserGuid)
        {
            // With all portals shown, every print station is returned and both Guid arguments are
            // ignored.
            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                return BusinessLayer.PrintStation.PrintstationManager.GetPrintStations();
            }
            else
            {
                return BusinessLayer.PrintStation.PrintstationManager.GetAssignedPrintStations(printstationid, CurrentUserGuid);
            }
        }

        [WebMethod]
        public EntityCollection GetAllPortalJobs(Guid printstationid, Guid CurrentUserGuid)
        {
            // Both branches pass a DataSet of portal ids to the same GetAllPortalJobs call; only
            // how that set is built differs.
            DataSet portalsView = new DataSet();

            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                // Get ALL of the portals

                var allPortals = PortalHelper.GetAllPortals(context);

                // Builds a one-column table of portal ids in the shape the job query takes, one
                // row per portal.
                var portalIdTable = new DataTable();
                portalIdTable.Columns.Add(new DataColumn("PortalId", typeof(Guid)));

                // Add a PortalId row to the table for each one.
                foreach (Portal p in allPortals)
                {
                    var r = portalIdTable.NewRow();
                    r[0] = p.PortalId;
                    portalIdTable.Rows.Add(r);
                }

                // The table is attached only when at least one portal exists, so with no portals
                // GetAllPortalJobs receives a DataSet with no tables.
                if (portalIdTable.Rows.Count > 0)
                {
                    portalsView.Tables.Add(portalIdTable);
                }

                return BusinessLayer.PrintStation.OrderDetailManager.GetAllPortalJobs(portalsView);
            }
            else
            {
                // The assigned-portals view is built by the business layer from the print station
                // and user, and replaces the empty DataSet created above.
                portalsView = BusinessLayer.PrintStation.PrintstationManager.GetAssignedPortalsView(printstationid, CurrentUserGuid);
                return BusinessLayer.PrintStation.OrderDetailManager.GetAllPortalJobs(portalsView);
            }
        }

        [WebMethod]
        public DataSet GetPortalsView(Guid printstationid, Guid CurrentUserGuid)
        {
            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                return null;
            }

            return null;
        }

        [WebMethod]
        public DataSet GetPrintStationsView(Guid printstationid, Guid CurrentUserGuid)
        {

            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                return BusinessLayer.PrintStation.PrintstationManager.GetPrintStationsView();
            }
            else
            {
                return BusinessLayer.PrintStation.PrintstationManager.GetAssignedPrintStationsView(printstationid, CurrentUserGuid);
            }

        }

        [WebMethod]
        public DataSet GetStatusView(Guid printstationid, Guid CurrentUserGuid)
        {

            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                return BusinessLayer.PrintStation.PrintstationManager.GetStatusView(printstationid);
            }
            else
            {
                return BusinessLayer.PrintStation.PrintstationManager.GetAssignedPortalsStatusView(printstationid, CurrentUserGuid);
            }
        }

        [WebMethod]
        public EntityCollection GetStatae()
        {
            return OrderDetailStatusManager.GetAllStatuses();
        }

        [WebMethod]
        public EntityCollection GetStatuses(Guid PortalID)
        {
            EntityCollection StatusColletion = OrderDetailStatusManager.GetStatusesByPortal(PortalID);
            return StatusColletion;
        }

        [WebMethod]
        public void UpdateOrderStatus(Guid orderdetailid, Guid statusid)
        {
            // Runs through this instance's shared context, unlike most order updates here, which
            // manage their own data access.
            BusinessLayer.PrintStation.OrderDetailManager.UpdateOrderDetailStatus(context, orderdetailid, statusid);
        }

        [WebMethod]
        public void UpdateJdf(Guid orderDetailId, string jdfxml, Guid? ProductID, decimal Price)
        {
            BusinessLayer.PrintStation.OrderDetailManager.UpdateJdf(orderDetailId, jdfxml, ProductID, Price);
        }

        [WebMethod]
        public OrderDetailStatusEntity GetOrderStatusEntity(Guid statusid)
        {
            return OrderDetailStatusManager.GetStatusEntity(statusid);
        }

        [WebMethod]
        public Guid GetPortalIDByOrderDetailID(Guid orderDetailID)
        {
            return BusinessLayer.PrintStation.OrderDetailManager.GetPortalIdFromOrderDetail(orderDetailID);
        }

        [WebMethod]
        public Guid? GetPortalIDByOrderDetailStatusID(Guid orderDetailStatusID)
        {
            return OrderDetailStatusManager.GetPortalIdFromOrderDetailStatusId(orderDetailStatusID);
        }
        
        [WebMethod]
        public string TranslateValue(Guid? portalId, string pageName, string name, string culture, string subculture, string type, string defaultvalue)
        {
            return ResourceStrings.TranslateValue(portalId, pageName, name, culture, subculture, type, defaultvalue);
        }

        [WebMethod]
        public void ApplyEmailTemplateAndSendEmail(string toEmail, string subject, string body, Guid portalId)
        {
            // Always sends HTML mail by calling sendAnEmail with isHTML set to true.
            sendAnEmail(toEmail, subject, body, true, portalId);
        }

        [WebMethod]
        public void sendAnEmail(string toEmail, string subject, string body, bool isHTML, Guid portalId)
        {
            
            // Sender address and SMTP server settings are all read per portal, so one service can
            // send mail for several portals.
            string from = ConfigurationManager.GetValue("email.fromaddress", portalId);
            string smtpServer = ConfigurationManager.GetValue("email.smtpserver", portalId);
            string smtpUsername = ConfigurationManager.GetValue("email.smtpusername", portalId);
            string smtpPassword = ConfigurationManager.GetValue("email.smtppassword", portalId);

            // apply template
            body = EmailTemplateManager.ApplyTemplateToEmail(portalId, body);

            // The body passed here already has the portal's email template applied.
            Zalrivex.Skyline.Library.Email.SendEmail(toEmail, from, subject, body, isHTML, smtpServer, smtpUsername, smtpPassword);
        }


        [WebMethod]
        public string TranslateStatusEmailMessage(Guid portalId, string culture, string subculture)
        {

            EntityCollection websitesCollection = WebsiteManager.GetWebsites(portalId);

            // Uses the first website registered for the portal to build the link; any other
            // websites are ignored.
            WebsiteEntity websiteEntity = websitesCollection[0] as WebsiteEntity;
            var URL = websiteEntity.Url;
            

            
            // The translated or default text holds a {0} placeholder that is filled twice with the
            // orders page address, built from the scheme prefix, the website URL and
            // "/orders.aspx".
            return string.Format(ResourceStrings.TranslateValue(portalId, "OrderStatuses", "OrderStatusChangedEmail", culture, subculture, "email", "The Status has changed on your order! Please go to <a href='{0}'>{0}</a> to view."), "http://" + URL + "/orders.aspx");

        }

        [WebMethod]
        public string TranslateStatusEmailSubject(Guid portalId, string culture, string subculture)
        {
            return ResourceStrings.TranslateValue(portalId, "OrderStatuses", "OrderStatusChangedEmailSubject", culture, subculture, "email", "From Skyline.");
        }

        [WebMethod]
        public bool OrderExists(Guid orderDetailId)
        {
            return BusinessLayer.OrderDetailManager.DoesOrderDetailExist(orderDetailId);
        }

        [WebMethod]
        public string GetUsersEmail(Guid orderDetailId)
        {
            // Takes the customer email from the first job ticket tracking row for the order
            // detail; with no matching row the result is null.
            string email = context.JobTicketTrackings
                .Where(jtt => jtt.OrderDetailId == orderDetailId)
                .Select(jtt => jtt.CustomerEmail)
                .FirstOrDefault();

            return email;
        }

        [WebMethod]
        public string GetUsersEmailFromId(Guid userId)
        {
            UserEntity user = UserManager.GetUser(userId);

            // An unknown user id gives an empty string, not null.
            if (user == null)
            {
                return string.Empty;
            }

            return user.Email;

        }
        
        [WebMethod]
        public void StorePrintStationPreferences(Guid PrintStationId, string Preferences)
        {
            // Preferences are stored as the opaque string the client sends, and
            // GetPrintStationPreferences returns them the same way.
            BusinessLayer.PrintStation.PrintstationManager.StorePreference(Preferences, PrintStationId);
        }

        [WebMethod]
        public string GetPrintStationPreferences(Guid PrintStationId)
        {
            return BusinessLayer.PrintStation.PrintstationManager.GetPreferences(PrintStationId);
        }

        [WebMethod]
        public string GetPrintStationCulture(Guid PrintStationId)
        {
            return BusinessLayer.PrintStation.PrintstationManager.GetCulture(PrintStationId);
        }

        [WebMethod]
        public void SavePrintStationCulture(Guid PrintStationId, String culture)
        {
            BusinessLayer.PrintStation.PrintstationManager.SaveCulture(PrintStationId, culture);
        }

        [WebMethod]
        public EntityCollection GetJDFPropertyTranslations(string culture, string subCulture)
        {
            // Passes null as the portal and "jdfProperties" as the page, so the strings are read
            // without a portal.
            return LocalisationManager.GetLocalisedStrings(null, "jdfProperties", culture, subCulture, false);
        }

        [WebMethod]
        public EntityCollection GetLatestOrderDetailTrackingInfo(Guid orderDetailId)
        {
            return TrackingManager.GetLatestJobTicketTrackingInformationForOrderDetail(orderDetailId);
        }

        [WebMethod]
        public EntityCollection GetLatestOrderDetailTrackingInfoMultipleSelection(Guid[] orderDetailId)
        {
            return TrackingManager.GetLatestJobTicketTrackingInformationForOrderDetailMultipleSelection(orderDetailId);
        }

        [WebMethod]
        public EntityCollection GetLatestPriceTrackingInfo(Guid orderDetailId)
        {
            return TrackingManager.GetLatestOrderPriceTrackingFromOrderDetailId(orderDetailId);
        }

        [WebMethod]
        public EntityCollection GetOrderStatusChanges(Guid orderDetailId)
        {
            return OrderStatusTrackingManager.GetStatusChanges(orderDetailId);
        }

        [WebMethod]
        public bool CheckPrintedTracking(Guid orderDetailId)
        {
            return BusinessLayer.PrintStation.PrintstationManager.CheckPrintedTracking(orderDetailId, context);
        }

        [WebMethod]
        public EntityCollection GetAllProductElements()
        {
            return ProductManager.GetAllElements();
        }

        [WebMethod]
        public EntityCollection GetAllProductElementsByPortalCollection(Guid printstationid, Guid CurrentUserGuid)
        {
            DataSet portalsView = new DataSet();

            // With all portals shown, the station's portals come from GetPortals and the user id
            // is not used; otherwise only the portals assigned to both station and user are kept.
            // The same choice is repeated in the two product methods below.
            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                portalsView = BusinessLayer.PrintStation.PrintstationManager.GetPortals(printstationid);
            }
            else
            {
                portalsView = BusinessLayer.PrintStation.PrintstationManager.GetAssignedPortals(printstationid, CurrentUserGuid);
            }
            // The FormsCreator UseDefault setting is passed through as the last argument;
            // GetProductSetting returns the same flag to the client.
            if (Configuration.FormsCreator.UseDefault)
            {
                return ProductManager.GetAllElementsByPortalCollection(portalsView, true);
            }
            return ProductManager.GetAllElementsByPortalCollection(portalsView, false);
        }

        [WebMethod]
        public bool GetProductSetting()
        {
            return Configuration.FormsCreator.UseDefault;
        }

        [WebMethod]
        public EntityCollection GetAllProducts()
        {
            return ProductManager.GetAllProducts();
        }

        [WebMethod]
        public EntityCollection GetAllProductsPortalCollection(Guid printstationid, Guid CurrentUserGuid)
        {
            DataSet portalsView = new DataSet();

            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                portalsView = BusinessLayer.PrintStation.PrintstationManager.GetPortals(printstationid);
            }
            else
            {
                portalsView = BusinessLayer.PrintStation.PrintstationManager.GetAssignedPortals(printstationid, CurrentUserGuid);
            }

            if (Configuration.FormsCreator.UseDefault)
            {
                return ProductManager.GetAllProductsByPortalCollection(portalsView, true);
            }
            return ProductManager.GetAllProductsByPortalCollection(portalsView, false);

        }

        [WebMethod]
        public EntityCollection GetAllMediaControls()
        {
            return ProductManager.GetAllMediaControls();
        }

        [WebMethod]
        public EntityCollection GetAllMediaControlsByPortalCollection(Guid printstationid, Guid CurrentUserGuid)
        {
            DataSet portalsView = new DataSet();

            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                portalsView = BusinessLayer.PrintStation.PrintstationManager.GetPortals(printstationid);
            }
            else
            {
                portalsView = BusinessLayer.PrintStation.PrintstationManager.GetAssignedPortals(printstationid, CurrentUserGuid);
            }
            if (Configuration.FormsCreator.UseDefault)
            {
                return ProductManager.GetAllMediaControlsByPortalCollection(portalsView, true);
            }

            return ProductManager.GetAllMediaControlsByPortalCollection(portalsView, false);

        }

        [WebMethod]
        public Guid SavePricing(Guid orderId, decimal deliveryCost, decimal priorityCost, decimal deliveryTaxAmount, decimal fullOrderCost, Guid? userId, System.Collections.ArrayList AdditionalPrices)
        {
            // The order-level price is recorded first because the additional prices are attached
            // to the id it returns.
            Guid guidprice = TrackingManager.AddNewOrderPriceToTracking(orderId, deliveryCost, priorityCost, deliveryTaxAmount, fullOrderCost, userId);
            // The additional prices arrive as an untyped ArrayList and are handed on unchanged.
            TrackingManager.AddAdditionalPricesToTracking(guidprice, AdditionalPrices);
            return guidprice;

        }

        [WebMethod]
        public void SaveOrderItemPricing(Guid orderPriceId, Guid orderDetailId, decimal bodyMediaCost, decimal bodyPrintingCost, decimal bodyLaminatingCost, decimal bodyLabourCost, decimal bodyAdditionalCost, decimal bodyTotalCost, decimal fCMediaCost, decimal fCPrintingCost, decimal fCLaminatingCost, decimal fCLabourCost, decimal fCAdditionalCost, decimal fCTotalCost, decimal bCMediaCost, decimal bCPrintingCost, decimal bCLaminatingCost, decimal bCLabourCost, decimal bCAdditionalCost, decimal bCTotalCost, decimal bindingCost, decimal additionalEach, decimal additional, decimal productMarkUp, decimal taxAmount, decimal totalItemCost, decimal productPrice, decimal scalingCost)
        {
            TrackingManager.AddNewOrderDetailPricesToTracking(orderPriceId, orderDetailId, bodyMediaCost, bodyPrintingCost, bodyLaminatingCost, bodyLabourCost, bodyAdditionalCost, bodyTotalCost, fCMediaCost, fCPrintingCost, fCLaminatingCost, fCLabourCost, fCAdditionalCost, fCTotalCost, bCMediaCost, bCPrintingCost, bCLaminatingCost, bCLabourCost, bCAdditionalCost, bCTotalCost, bindingCost, additionalEach, additional, productMarkUp, taxAmount, totalItemCost, productPrice, scalingCost);
        }

        [WebMethod]
        public DataTable GetCurrentJobsByStatus(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            return (TrackingManager.GetCurrentJobsByStatus(portalId, fromDate, toDate));
        }

        [WebMethod]
        public DataTable GetAllPrintedOrderDetails(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            return (TrackingManager.GetAllPrintedOrderDetails(portalId, fromDate, toDate));
        }

        [WebMethod]
        public DataTable GetJobTicketReport(Guid orderDetailId)
        {
            return (TrackingManager.GetJobTicketDetailed(orderDetailId));
        }

        [WebMethod]
        public DataTable GetCompletedOrders(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            return (TrackingManager.GetCompletedOrders(portalId, fromDate, toDate));
        }

        [WebMethod]
        public DataTable GetCompletedOrderPrices(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            return (TrackingManager.GetCompletedOrderPrices(portalId, fromDate, toDate));
        }

        [WebMethod]
        public DataTable GetCompletedOrdersSummary(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            return (TrackingManager.GetCompletedOrdersSummary(portalId, fromDate, toDate));
        }

        [WebMethod]
        public DataTable GetCompletedJobsWithoutPrice(Guid portalId, DateTime fromDate, DateTime toDate)
        {
            return (TrackingManager.GetCompletedJobsWithoutPrice(portalId, fromDate, toDate));
        }

        [WebMethod]
        public string GetProductImage(Guid orderDetailId)
        {
            return BusinessLayer.OrderDetailManager.GetProductImageNameFromOrderDetail(orderDetailId, context);
        }

        [WebMethod]
        public DataTable GetOrderDetailsToPrint(Guid orderId)
        {
            return TrackingManager.GetOrderConfirmation(orderId);
        }

        [WebMethod]
        public EntityCollection GetSelectedProductElementWithPortalid(System.Guid Portalid)
        {
            return (ProductManager.GetElements(Portalid));
        }

        [WebMethod]
        public DataTable GetOrderToPrintPrice(Guid orderId)
        {
            return TrackingManager.GetOrderDetailsToPrintPrices(orderId);
        }

        [WebMethod]
        public bool AllowTransferToPrintStations()
        {
            return Configuration.PrintStation.AllPsSeeEachOther;
        }

        [WebMethod]
        public bool GetDocumentThumbnail(string host, string id)
        {
            // Removes the plain-HTTP scheme prefix so the host can be matched against the cached
            // websites to find its portal.
            host = host.Replace("http://", "");
            Guid PortalIDGuid = PortalManager.GetPortalId(host, Global.GlobalWebsites);

            // The thumbnail folder is the document directory configured for that portal, combined
            // with the id the caller supplies.
            string documentDirectory = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", PortalIDGuid);
            string path = System.IO.Path.Combine(documentDirectory, id);

            // Rejects an id that resolves outside the document directory, such as one containing
            // "..", before any directory is listed.
            if (!IsWithinDirectory(documentDirectory, path))
            {
                return false;
            }

            DirectoryInfo d = new DirectoryInfo(path);

            string ext = string.Empty;

            // GIF thumbnails are preferred; JPEGs are only looked for when the folder holds no
            // GIF, and ext records which kind was found.
            FileInfo[] Files = d.GetFiles("*.gif");

            ext = ".gif";
            if (Files.Length <= 0)
            {
                Files = d.GetFiles("*.jpeg");
                ext = ".jpeg";
            }


            string fname = string.Empty;
            // Only the first matching file is used, and the loop breaks right after it.
            foreach (System.IO.FileInfo f in Files)
            {
                fname = f.FullName;
                break;
            }

            if (!Directory.Exists(Server.MapPath("TempImages")))
            {
                Directory.CreateDirectory(Server.MapPath("TempImages"));
            }

            // Checks that the temp copy named from id and ext stays inside TempImages before
            // writing there.
            if (!IsWithinDirectory(Server.MapPath("\\TempImages\\"), Server.MapPath("\\TempImages\\" + id + ext)))
            {
                return false;
            }

            // Overwrites any earlier temp copy for the same id.
            File.Copy(fname, Server.MapPath("\\TempImages\\" + id + ext), true);//we have saved the file in temp directory

            // A GIF is converted to JPEG and the copied GIF deleted, so either way the result is
            // the id.jpeg file that DeleteTempThumbnail and DeleteTempThumbnails remove.
            if (ext == ".gif")
            {
                //converting into .jpeg/.jpg
                try
                {
                    System.Drawing.Image img = System.Drawing.Image.FromFile(Server.MapPath("\\TempImages\\" + id + ext));
                    img.Save(Server.MapPath("\\TempImages\\" + id + ".jpeg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                    img.Dispose();//to dispose this image from the memory
                    File.Delete(Server.MapPath("\\TempImages\\" + id + ext));
                }
                catch (Exception EX)
                {

                }
            }

            return true;
        }

        /// <summary>
        /// Both paths are resolved to absolute form before comparing, so ".." segments are
        /// collapsed first. For example, base "C:\docs" with path "C:\docs\..\x" resolves to
        /// "C:\x", which does not start with "C:\docs\", so the result is false.
        /// </summary>
        private static bool IsWithinDirectory(string baseDirectory, string path)
        {
            // An empty base falls back to "." and so resolves against the process's current
            // directory.
            string root = string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory;
            // A trailing separator is added so that a sibling such as "C:\docs2" does not count as
            // being inside "C:\docs".
            string fullBase = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // With an empty base, the path is combined with "." so it resolves relative to the
            // same root.
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? Path.Combine(root, path) : path);

            // The comparison ignores case, matching how Windows paths are compared.
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        [WebMethod]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "ext", Justification = "webservice method")]
        public OrderDetailStatuses[] GetStatusesWithOrm(Guid PortalID)
        {
            OrderDetailStatuses[] Ors = Zalrivex.Skyline.DatabaseLayer.Helpers.OrderDetailStatusHelper.GetStatusesByPortalWithOrm(PortalID, context);
            return Ors;
        }

        [WebMethod]
        public List<OrderFields> GetAllPortalJobsWithOrm(Guid printstationId, Guid currentUserGuid)
        {
            // ORM counterpart of GetAllPortalJobs: it works with a plain list of portal ids
            // instead of a DataSet, through the shared context.
            List<Guid> portalIds;

            if (Configuration.PrintStation.ShowAllPortalsByDefault)
            {
                // Get ALL of the portals
                portalIds = PrintStationProxyHelper.GetAllPortalIds(context);

                // With all portals shown, the station and user arguments are not used.
                return PrintStationProxyHelper.GetAllPortalJobs(portalIds, context);
            }

            // Otherwise the ids are limited to portals assigned to this print station and user
            // before the jobs are fetched.
            portalIds = PrintStationProxyHelper.GetAssignedPortalIds(printstationId, currentUserGuid, context);

            return PrintStationProxyHelper.GetAllPortalJobs(portalIds, context);
        }
    }
}
