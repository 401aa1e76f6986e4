/*
 * Exposes an ASMX web service through which a designer client signs users in, reads and edits
 * product definitions, controls, control items, elements, delivery and address forms and product
 * rules, and reports its own exceptions. Nearly every web method forwards its arguments to a
 * static manager class and returns the result unchanged. The constructor gets a per-request Entity
 * Framework context, sets LLBLGen serialization to fast mode and fills the application cache for
 * the current portal before any method runs. A few product methods pass that shared context on to
 * ProductManager. Portal configuration is built lazily through the Configuration property.
 * LogUnhandledException decodes a Base64 payload and deserializes it through a binder that limits
 * which types may appear.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using System.Web.Services;
using Zalrivex.ExceptionLogger;
using Zalrivex.Skyline.Resources.Language.Controls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.SkylineCache;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.HelperClasses.Esm;
using Zalrivex.Skyline.Webservice;
using Global = Zalrivex.Skyline.Web.Pages.Global;

/// <summary>
/// Declares conformance to WS-I Basic Profile 1.1, which ASMX enforces when it generates the
/// bindings, so web method names must stay unique within the class.
/// </summary>
[WebService(Namespace = "http://skyline.example/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class FormsCreator : BaseWebService
{
    // Skyline Entity Framework context
    private SkylineEntities context;

    /// <summary>
    /// Backing field for Configuration; it stays null until that property is first read on this
    /// instance.
    /// </summary>
    private ConfigManager configManager;

    /// <summary>
    /// Taken from application state in the constructor, after Global.FillCache has run for this
    /// portal.
    /// </summary>
    private readonly SkyCache skyCache;

    /// <summary>
    /// Constructor
    /// </summary>
    public FormsCreator()
    {
        // One context per request, so MoveElementOrderUp/Down, DeleteProduct, DeleteControlItem
        // and IsProductAPortalProduct all work against the same context when called on this
        // instance.
        context = ContextFactory.GetEfContextPerRequest ();

        // This is a static, process-wide LLBLGen setting; every construction assigns the same
        // value, so the order of requests does not matter.
        SD.LLBLGen.Pro.ORMSupportClasses.SerializationHelper.Optimization = SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast;

        // Must run before the Application.Get on the next line so that "cache" is populated; the
        // cast there throws InvalidCastException if the slot holds another type.
        Global.FillCache(PortalId);
        skyCache = (SkyCache)(Application.Get("cache"));
    }

    
    /// <summary>
    /// ASMX creates a new service instance for each call, so the ConfigManager for PortalId is
    /// built at most once per request and then reused.
    /// </summary>
    private ConfigManager Configuration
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
    public Guid ValidateUser(string username, string password, out bool isHost)
    {
        // The portal's application name scopes both the credential check and the later user id
        // lookup, so a user is matched only within this portal.
        string appName = PortalManager.GetPortal(PortalId).ApplicationName;
        System.Web.Security.MembershipProvider memberProvider = MembershipManager.GetPortalMembershipProvider(PortalId);

        // Active Directory providers keep their configured application name; any other provider is
        // pointed at the portal's application before validating.
        if (!MembershipManager.UsingActiveDirectoryAuthentication (memberProvider))
        {
            memberProvider.ApplicationName = appName;
        }

        // Every rejecting path returns Guid.Empty with isHost false, whether the password fails or
        // the role check below fails.
        if ( memberProvider.ValidateUser(username, password))
        {
            Guid userId = UserManager.GetUserId(username, appName);

            // Only Manager, Host or Administrator users get an id back. Roles.IsUserInRole uses
            // the configured role provider, not the membership provider chosen above.
            if (System.Web.Security.Roles.IsUserInRole(username, "Manager") ||
                System.Web.Security.Roles.IsUserInRole(username, "Host") ||
                System.Web.Security.Roles.IsUserInRole(username, "Administrator" )
                )
            {
                // With UseDefault on, Administrators are reported as hosts as well; with it off,
                // only the Host role sets isHost. For example, an Administrator gets true with
                // UseDefault on and false with it off, while a Manager gets false in both cases.
                if (Configuration.FormsCreator.UseDefault)
                {
                    if (System.Web.Security.Roles.IsUserInRole(username, "Host") ||
                        System.Web.Security.Roles.IsUserInRole(username, "Administrator" )
                    )
                    {
                        isHost = true;
                        return userId;
                    }
                    isHost = false;
                    return userId;

                }
                isHost = System.Web.Security.Roles.IsUserInRole(username, "Host");    
                
                return userId;
            }

            // Valid credentials without one of the three roles count as a failed sign-in.
            isHost = false;
            return Guid.Empty;
        }
        isHost = false;
        return Guid.Empty;
    }
    /// <summary>
    /// Reads the same UseDefault flag that ValidateUser uses to decide isHost.
    /// </summary>
    [WebMethod]
    public bool GetUseDefaultConfigSetting()
    {
        return Configuration.FormsCreator.UseDefault;
    }
    [WebMethod]
    public Guid GetPortalId()
    {
        return PortalId; 
    }
    [WebMethod]
    public EntityCollection GetAllPortals()
    {
        return PortalManager.GetAllPortals(); 
    }
    /// <summary>
    /// portalId is passed through unchanged, null included, as it is in every other portal-scoped
    /// query here.
    /// </summary>
    [WebMethod]
    public Guid? GetControlByNameAndGroupType(string name, string groupType, Guid? portalId)
    {
        return ProductManager.GetControlByNameAndGroupType(name, groupType, portalId);
    }
    [WebMethod]
    public EntityCollection GetControls(Guid? portalId)
    {
        EntityCollection coll = ProductManager.GetControls(portalId);
        return coll ;
    }
    [WebMethod]
    public EntityCollection GetElementControls(Guid? portalId)
    {
        EntityCollection coll = ProductManager.GetElementControls(portalId);
        return coll;
    }
    
    /// <summary>
    /// Uses GetControlWithItems, so the returned control comes with its items attached.
    /// </summary>
    [WebMethod]
    public ProductControlEntity GetControl(Guid controlId)
    {
        return ProductManager.GetControlWithItems (controlId);
    }
    [WebMethod]
    public ProductControlItemEntity GetControlItem(Guid itemId)
    {
        return ProductManager.GetProductControlItem(itemId);
    }
    [WebMethod]
    public EntityCollection GetElements(Guid? portalId)
    {
        EntityCollection coll = ProductManager.GetElements(portalId);
        return coll;
    }

    [WebMethod]
    public ArrayList GetProductImagesList()
    {
  
        return null;
    }
    [WebMethod]
    public byte[] GetProductImage(string imageName)
    {
        return null;
    }
    [WebMethod]
    public ProductEntity GetProduct(Guid productId)
    {
        return ProductManager.Get(productId);
           
    }
    [WebMethod]
    public string GetProductXmlForPartsControl(string productXml)
    {
        return ProductManager.GenerateProductXmlForPartsControl(productXml);
    }
    [WebMethod]
    public EntityCollection GetControlItemsUsingElement(Guid elementId)
    {
        return ProductManager.GetControlItemsUsingElement(elementId);
    }
    [WebMethod]
    public EntityCollection GetControlsUsingItem(Guid controlItemId)
    {
        return ProductManager.GetControlsUsingItem(controlItemId);
    }
    [WebMethod]
    public EntityCollection GetElementControlsUsingElement(Guid elementId)
    {
        return ProductManager.GetElementControlsUsingElement(elementId);
    }
    /// <summary>
    /// Returns the manager's DataTable as-is rather than an entity collection.
    /// </summary>
    [WebMethod]
    public DataTable GetProductsUsingControl(Guid controlId, string controlType)
    {
        return ProductManager.GetProductsUsingControl(controlId, controlType);
    }
    [WebMethod]
    public EntityCollection GetAllDeliveryForms(Guid? portalId)
    {
        return DeliveryTypeManager.GetTypesByPortalId(portalId);
    }
    [WebMethod]
    public EntityCollection GetAllAddressForms(Guid? portalId)
    {
        return DeliveryTemplateManager.GetTemplatesByPortalId(portalId);
    }
    [WebMethod]
    public DeliveryTypeEntity GetDeliveryForm(Guid deliveryFormId)
    {
        return DeliveryTypeManager.Get(deliveryFormId);
    }
    [WebMethod]
    public DeliveryTemplateEntity GetAddressForm(Guid addressFormId)
    {
        return DeliveryTemplateManager.Get(addressFormId);
    }
    [WebMethod]
    public EntityCollection GetProductRules(Guid productId)
    {
        // Rules are always read as RuleType.PartsControl. AddProductRules stores them under the
        // same type, so the two methods work as a pair.
        return RulesManager.GetProductRule(productId, RuleType.PartsControl);
    }

    [WebMethod]
    public Guid AddElement(string name, string type, string value, string customXpath, Guid? portalId, string locXml, int order)
    {
        return ProductManager.AddElement(name,type, value, customXpath, portalId, locXml,order );
    }
    [WebMethod]
    public Guid AddControl(string name, string caption, string controlType, string groupType, string elementType, Guid? portalId, Guid? parentControlId, string controlXML)
    {
        return ProductManager.AddControl(name, caption, controlType, groupType, portalId,parentControlId, controlXML);
    }
    [WebMethod]
    public Guid AddElementControl(string name, string caption, string controlType, string elementType, Guid? portalId, string controlXML)
    {
        return ProductManager.AddElementControl(name, caption, controlType, elementType, portalId, controlXML);   
    }
    [WebMethod]
    public Guid AddControlItem(string name, string xml, Guid? portalId)
    {
        // The manager takes portalId before the XML, so the argument order differs from this
        // method's signature.
        return ProductManager.AddControlItem(name, portalId,xml);
    }
    [WebMethod]
    public void  AddControlItemToControl(Guid controlItemId, Guid controlId, int order)
    {
        // Forwards to ProductManager.AddItemToControl; order is the position the manager assigns
        // to the item in the control.
        ProductManager.AddItemToControl(controlItemId, controlId, order);
    }
    [WebMethod]
    public void AddElementToElementControl(Guid elementId, Guid elementControlId, int order)
    {
        ProductManager.AddElementToControl(elementId, elementControlId, order);
    }
    [WebMethod]
    public void AddElementToControlItem(Guid controlItemId, Guid elementId)
    { 
        // The manager receives the control item id first and the element id second, matching this
        // method's parameter order.
        ProductManager.AddElementControlItem(controlItemId, elementId);
    }

    [WebMethod]
    public void AddProductImage(byte[] image, string name)
    {
       
    }

    [WebMethod]
    public Guid AddNewProduct(string name, string description, string image, string jdf, Guid? portalId, bool templateProduct)
    {
        return ProductManager.Add(name, description, image, jdf, portalId, templateProduct);
        
    }
    [WebMethod]
    public void AddProductRules(Guid productId, string ruleXml)
    {
        // Saved under RuleType.PartsControl, which is the type GetProductRules reads back.
        RulesManager.Add(productId, ruleXml, RuleType.PartsControl);
    }

    [WebMethod]
    public Guid AddAddressForm(string name, string description, string xml, Guid? portalid)
    {
        return DeliveryTemplateManager.Add (name, description, xml, portalid);
    }
    [WebMethod]
    public Guid  AddDeliveryForm(string name, string description, string xml, Guid? portalid)
    {
        return DeliveryTypeManager.Add(name, description, xml, portalid);
    }
    [WebMethod]
    public void MoveElementOrderUp( Guid elementId, Guid? portalId, string type)
    {
        // The element type is passed through, and the shared request context is handed to the
        // manager.
        ProductManager.MoveElementOrderUp (elementId, portalId, type, context);
    }
    [WebMethod]
    public void MoveElementOrderDown(Guid elementId, Guid? portalId, string type)
    {
        ProductManager.MoveElementOrderDown(elementId, portalId, type, context);
    }
    [WebMethod]
    public void UpdateControl(Guid controlId, string newCaption, string controlXML)
    {
        ProductManager.UpdateControl(controlId, newCaption, controlXML);
    }
    [WebMethod]
    public void UpdateElementControl(Guid controlId, string newCaption, string controlXML)
    {
        ProductManager.UpdateElementControl(controlId, newCaption, controlXML);
    }
    [WebMethod]
    public void UpdateControlItem(Guid controlItemId, string itemLocXml, string name)
    {
        ProductManager.UpdateControlItem(controlItemId, itemLocXml, name);
    }
    [WebMethod]
    public void UpdateProduct(Guid productId, string name, string description, string image, string productXml, bool templateProduct)
    {
        // String.Empty fills the manager argument between productXml and templateProduct, which
        // this method does not expose to callers.
        ProductManager.Update(productId, name, description, image, productXml, String.Empty, templateProduct);
    
    }

    [WebMethod]
    public void UpdateAddressForm(Guid addressId, string name, string description, string jdf)
    {
        DeliveryTemplateManager.Update(addressId, name, description, jdf);
    }
    [WebMethod]
    public void UpdateDeliveryForm(Guid typeId, string name, string description, string jdf)
    {
        DeliveryTypeManager.Update(typeId, name, description, jdf);
    }


    /// <summary>
    /// The form deletes return the manager's bool; the product and control deletes below return
    /// nothing.
    /// </summary>
    [WebMethod]
    public bool DeleteAddressForm(Guid addressFormId)
    {
        return DeliveryTemplateManager.Delete(addressFormId);
    }
    [WebMethod]
    public bool DeleteDeliveryForm(Guid deliveryFormId)
    {
        return DeliveryTypeManager.Delete(deliveryFormId);
    }
    [WebMethod]
    public void DeleteProduct(Guid productId, bool global)
    {
        // The global flag and the shared request context are both forwarded to the manager.
        ProductManager.DeleteProduct(productId, global, context);
    }
    [WebMethod]
    public void DeleteControl(Guid controlId)
    {
        ProductManager.DeleteControl(controlId);
    }
    [WebMethod]
    public void DeleteElementControl(Guid controlId)
    {
        ProductManager.DeleteElementControl(controlId);
    }
    [WebMethod]
    public void DeleteControlItem(Guid controlItemId)
    {
        // Unlike the other control deletes, this one also passes the request context.
        ProductManager.DeleteControlItem (controlItemId, context);
    }
    [WebMethod]
    public void RemoveItemFromControl(Guid controlId, Guid itemId)
    {
        ProductManager.RemoveItemFromControl (controlId, itemId);
    }
    [WebMethod]
    public void RemoveAllItemsFromControl(Guid controlId)
    {
        ProductManager.RemoveAllItemsFromControl (controlId);
    }
    [WebMethod]
    public void RemoveAllElementsFromElementControl(Guid controlId)
    {
        ProductManager.RemoveAllElementsFromElementControl (controlId);
    }
    [WebMethod]
    public void  RemoveElementFromItem(Guid controlId, Guid itemId)
    {
        ProductManager.RemoveElementFromItem (controlId, itemId);
    }
    [WebMethod]
    public void RemoveAllElementsFromItem(Guid itemId)
    {
        ProductManager.RemoveAllElementsFromItem(itemId);
    }
    [WebMethod]
    public bool ControlItemAlreadyExists(string name, Guid? portalId)
    {
        return ProductManager.ControlItemExistsAlready(name, portalId);
    }
    [WebMethod]
    public bool IsImageBeingUsed(string imageName)
    {
        
        // A freshly generated Guid matches no stored product, so in effect the check reports use
        // by any product at all.
        return ProductManager.IsImageBeingUsedOtherThanByCurrentProduct (imageName, Guid.NewGuid ());  // creating a new id for now to avoid errors
    }

    [WebMethod]
    public void DeleteProductImage(string imageName)
    {

    }

    [WebMethod]
    public void LogUnhandledException(string serialisedException)
    {
        // The payload must be Base64 of a binary-serialized Exception. A malformed string throws
        // FormatException, and a disallowed type throws SerializationException from the binder;
        // either one reaches the SOAP caller before anything is logged.
        Exception ex = DeSerializeException(serialisedException);

        ExceptionManager.HandleException(ex);


    }

    [WebMethod]
    public bool IsProductAPortalProduct(Guid productId)
    {
        return ProductManager.IsPortalProduct(productId, context);
    }
    /// <summary>
    /// Gathers display strings from four queries in a fixed order: item names, control captions,
    /// element-control captions, then element names. Duplicates are kept, and the list is empty
    /// when nothing matches.
    /// </summary>
    [WebMethod]
    public ArrayList GetAllItemsWithCommasIn(Guid? portalId)
    {
        ArrayList items = new ArrayList();

        EntityCollection itemsColl = ProductManager.GetAllProductControlItemsWithCommasIn(portalId);
        EntityCollection controlsColl = ProductManager.GetAllProductControlsWithCommasIn(portalId);
        EntityCollection elementControlsColl = ProductManager.GetAllProductElementsControlsWithCommasIn(portalId);
        EntityCollection elemnetsColl = ProductManager.GetAllProductElementsWithCommasIn(portalId);

        // The foreach casts every element to the typed entity, so an item of any other entity type
        // would throw InvalidCastException.
        foreach (ProductControlItemEntity item in itemsColl)
        {
                items.Add(item.Name);
        }
        foreach (ProductControlEntity item in controlsColl)
        {
            items.Add(item.Caption);
        }
        foreach (ProductElementControlEntity item in elementControlsColl)
        {
            items.Add(item.Caption);
        }
        foreach (ProductElementEntity item in elemnetsColl)
        {
            items.Add(item.Name);
        }
     

        return items;
    }

    private static Exception DeSerializeException(string exception)
    {
        byte[] b = Convert.FromBase64String(exception);
        System.IO.MemoryStream stream = new System.IO.MemoryStream(b);

        // The binder must be set before Deserialize so that every type named in the stream is
        // resolved through it.
        System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Binder = new ExceptionSerializationBinder();
        // The binder also admits strings and primitives, so a stream whose root is one of those
        // passes binding and then fails this cast with InvalidCastException.
        Exception x = (Exception) formatter.Deserialize(stream);
        return x;
    }

    /// <summary>
    /// Only lets exception types of assemblies already loaded, and the plain data they carry, be
    /// deserialized; no assembly that the client names is loaded.
    /// </summary>
    private sealed class ExceptionSerializationBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Finds the assembly by exact full name among those already loaded in the AppDomain and
        /// never loads one. A type name that contains a comma is refused. For example, a generic
        /// whose type arguments carry assembly names is rejected, while "System.ArgumentException"
        /// in the core library binds.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            System.Reflection.Assembly assembly = Array.Find(AppDomain.CurrentDomain.GetAssemblies(), a => a.FullName == assemblyName);
            Type type = assembly != null && typeName.IndexOf(',') < 0 ? assembly.GetType(typeName, false) : null;
            if (type != null && IsAllowed(type))
            {
                return type;
            }
            // Any type that cannot be resolved or is not allowed aborts the whole deserialization
            // rather than being skipped.
            throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
        }

        /// <summary>
        /// Array types are checked through their element type recursively, so string[] and int[][]
        /// pass. The prefix match on ListDictionaryInternal, the type behind Exception.Data, also
        /// admits its nested node type.
        /// </summary>
        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            return typeof(Exception).IsAssignableFrom(type)
                || type.IsPrimitive
                || type == typeof(string)
                || type == typeof(decimal)
                || type == typeof(DateTime)
                || type == typeof(Guid)
                || (type.FullName != null && type.FullName.StartsWith("System.Collections.ListDictionaryInternal", StringComparison.Ordinal));
        }
    }

}
