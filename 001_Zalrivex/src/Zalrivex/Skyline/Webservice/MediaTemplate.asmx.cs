/*
 * Exposes a SOAP web service over the Skyline business layer for media templates, template library
 * folders, products and user sign-in checks. Nearly every web method passes its arguments to a
 * static manager class and returns that result unchanged, so the real rules live in those
 * managers. The constructor switches LLBLGen serialization to its fast mode, fills the portal
 * cache and takes the shared cache from application state, and ASMX runs this for each service
 * instance it creates. Portal configuration is loaded lazily on first use. ValidateUser is the one
 * method with its own decisions, combining membership validation with a role check.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework.DatabaseSpecific;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.SkylineCache;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Exception = System.Exception;
using Global = Zalrivex.Skyline.Web.Pages.Global;

namespace Zalrivex.Skyline.Webservice
{
    [WebService(Namespace = "http://skyline.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class MediaTemplate : BaseWebService
    {
        private ConfigManager configManager;
        /// <summary>
        /// Shared cache read from application state under the key "cache"; the cast throws if that
        /// entry holds another type.
        /// </summary>
        private readonly SkyCache skyCache;
        public MediaTemplate()
        {
            // This sets a process-wide static option, so it affects all LLBLGen serialization in
            // the application, not only this service.
            SD.LLBLGen.Pro.ORMSupportClasses.SerializationHelper.Optimization = SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast;

            // Called before the cache is read from application state, using the PortalId supplied
            // by the base class.
            Global.FillCache(PortalId);
            skyCache = (SkyCache)HttpContext.Current.Application.Get("cache");
        }

        /// <summary>
        /// Creates the ConfigManager for PortalId on first access and reuses it for the rest of
        /// this instance's life.
        /// </summary>
        private ConfigManager Configuration
        {
            get
            {
                if(configManager == null)
                {
                    configManager = new ConfigManager(PortalId);
                }
                return configManager;
            }
        }

        /// <summary>
        /// Returns wether the default products should be used in the form creator to present products to the user
        /// </summary>
        [WebMethod]
        public bool UseDefaultProducts()
        {
            // Reads the UseDefault flag from the FormsCreator section of the portal configuration.
            return Configuration.FormsCreator.UseDefault;
        }

        [WebMethod]
        public EntityCollection GetPortalProducts(Guid? portalId)
        {

            // A null portalId is passed on unchanged; how it is treated is up to
            // MediaTemplateManager.
            EntityCollection data = MediaTemplateManager.GetPortalProducts(portalId);
            return data;
        }       

        [WebMethod]
        public Guid AddNewProduct(string name, string description, string image, string xml, Guid? portalId, bool templateProduct)
        {
            return ProductManager.Add(name,  description,  image,  xml,portalId, templateProduct);
        }

        [WebMethod]
        public ProductEntity GetProduct(Guid productId)
        {
            return ProductManager.Get(productId);
        }

        [WebMethod]
        public string GetVersionNumber()
        {
            return PrintstationManager.GetVserionNumber();
        }

        [WebMethod]
        public Guid ValidateUser(string username, string password)
        {
            // The portal's application name scopes both password validation and the later user id
            // lookup.
            string baseAppName = PortalManager.GetPortal(PortalId).ApplicationName;
            
            var membershipProvider = MembershipManager.GetPortalMembershipProvider(PortalId);
            
            // Only providers that are not Active Directory get the portal application name
            // assigned; Active Directory providers keep their own setting.
            if (!MembershipManager.UsingActiveDirectoryAuthentication(membershipProvider))
            {
                membershipProvider.ApplicationName = baseAppName;
            }
           
                bool valid = membershipProvider.ValidateUser(username, password);
            
          
            if(valid)
            {
                // The id is resolved from the username within the portal's application, matching
                // the scope used for validation.
                Guid userId= UserManager.GetUserId(username, baseAppName);
                 // Roles.IsUserInRole uses the configured default role provider. For example, a
                 // valid user in "Manager" gets their id back, while a valid user in none of the
                 // four roles gets Guid.Empty.
                 if (System.Web.Security.Roles.IsUserInRole(username,"Staff") || System.Web.Security.Roles.IsUserInRole(username, "Manager") || System.Web.Security.Roles.IsUserInRole(username, "Admin") || System.Web.Security.Roles.IsUserInRole(username, "Host"))
                {
                    return userId;
                }
                // A valid login without a staff-level role returns the same Guid.Empty as a wrong
                // password, so callers cannot tell the two cases apart.
                return Guid.Empty;
            }
            return Guid.Empty;

        }

        [WebMethod]
        public Guid GetPortalIdFromName(string portal)
        {
            // The name is resolved only among the sites in Global.GlobalWebsites.
            return PortalManager.GetPortalId(portal,Global.GlobalWebsites);
        }

        [WebMethod]
        public void AddTemplate(Guid templateId, int folderId, Guid productId, byte[] thumbnail, string title,
            string description, string xml, Guid portalId, Guid uploadedBy)
        {
            MediaTemplateManager.AddTemplate(templateId,folderId, productId, thumbnail, title, description, xml,portalId, uploadedBy);
        }

        [WebMethod]
        public void UpdateTemplateLibraryId(int templateId, int folderId)
        {
            TemplateLibraryManager.UpdateTemplateFolder(templateId, folderId);
        }

        [WebMethod]
        public void RenameLibraryFolder(int folderId, string name)
        {
            TemplateLibraryManager.RenameFolder(folderId, name);
        }

        [WebMethod]
        public MediaTemplateEntity GetTempalt(int templateId)
        {
            return MediaTemplateManager.GetMediaTemplate(templateId);
        }

        [WebMethod]
        public MediaTemplateEntity GetTemplateXml(int templateId)
        {
            return MediaTemplateManager.GetTemplateXml(templateId);
        }



        [WebMethod]
        public EntityCollection GetTemplateLibraryByPortal(Guid portalId)
        {
            return TemplateLibraryManager.GetTemplateLibraryByPortal(portalId);
        }

        [WebMethod]
        public void AddTemplateLibrary(Guid portalId, string name, int? parentId,int index)
        {
            TemplateLibraryManager.AddTemplateLibrary(portalId, name,parentId, index);
        }

        [WebMethod]
        public void DeleteTemplateFolder(int folderId)
        {
            // The templates in the folder are deleted first, and the folder record is deleted
            // after them.
            TemplateLibraryManager.DeleteTemplatesInFolder(folderId);
            TemplateLibraryManager.DeleteLibraryFolder(folderId);
        }

        [WebMethod]
        public void DeleteTemplate(int templateId)
        {
            TemplateLibraryManager.DeleteTemplate(templateId);
            
        }

        [WebMethod]
        public void UpdateTemplate(string templateName, string templateDesc, int templateId, int folderId, Guid productId, byte[] image, string xml)
        {
            TemplateLibraryManager.UpdateTemplate(templateName, templateDesc, templateId, folderId, productId, image, xml);
        }

        [WebMethod]
        public EntityCollection GetTemplatesByPortal(Guid portalId)
        {
            return MediaTemplateManager.GetMediaTemplatesByPortal(portalId);
        }

        [WebMethod]
        public EntityCollection GetTemplatesByFolder(int folderId)
        {
            return MediaTemplateManager.GetTemplatesByFolder(folderId);
        }

        [WebMethod]
        public byte[] GetLibraryImage(int templateId)
        {
            MediaTemplateEntity template = MediaTemplateManager.GetMediaTemplate(templateId);
            // Returns null when no template exists for the id; otherwise returns the stored
            // thumbnail bytes, which may themselves be null.
            if (template != null)
            {
                return template.Thumbnail;
            }
            return null;
        }

        [WebMethod]
        public void DeleteProduct(Guid productId)
        {
            ProductManager.Delete(productId);
        }

        /// <summary>
        /// The parent is nullable here, while UpdateLibraryParentAndOrder below requires one, so
        /// only this method can pass a null parent.
        /// </summary>
        [WebMethod]
        public void UpdateLibraryOrder(int? parentId, int order, int templateLibraryId)
        {
            TemplateLibraryManager.UpdateLibraryOrder(parentId, order, templateLibraryId);
        }

        [WebMethod]
        public void UpdateLibraryParentAndOrder(int parentId, int order, int templateLibraryId)
        {
            // Sets the parent and the position in one call.
            TemplateLibraryManager.UpdateLibraryParentAndOrder(parentId, order, templateLibraryId);
        }
    }
}
