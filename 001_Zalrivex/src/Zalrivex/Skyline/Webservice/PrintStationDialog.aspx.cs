/*
 * An ASMX SOAP service that hands the print station dialog its lookup lists, such as papers,
 * printed sides, products, printer and finishing types, priorities and delivery methods, plus
 * account details and an order detail's status. The constructor prepares serialization and the
 * application cache for this instance's portal. Each web method delegates to a static
 * ProductManager, AccountManager or OrderManager call and returns the result unchanged. Only
 * getproducts consults portal configuration, which is re-read each time the Configuration property
 * is accessed.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SkylineCache;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.EntityClasses;
using System.Web.SessionState;
using System.Web.Services;
using System.Web.Services.Protocols;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.EntityFramework;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.Webservice
{
    /// <summary>
    /// Each [WebMethod] below is published under this namespace and follows WS-I Basic Profile 1.1.
    /// </summary>
    [WebService(Namespace = "http://webservice.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class PrintStationDialog : Zalrivex.Skyline.Webservice.BaseWebService
    {
        /// <summary>
        /// Assigned once in the constructor from the application-wide "cache" entry.
        /// </summary>
        private readonly Zalrivex.Skyline.SkylineCache.SkyCache skyCache;
        private ConfigManager configManager;

        public PrintStationDialog()
            : base()
        {

            // A static setting, so it is reassigned every time an instance of this service is
            // constructed.
            SerializationHelper.Optimization = SerializationOptimization.Fast;
            Zalrivex.Skyline.Web.Pages.Global.FillCache(this.PortalId);
            // FillCache runs first with this instance's PortalId; the cast throws if the "cache"
            // entry holds another type.
            skyCache = (Zalrivex.Skyline.SkylineCache.SkyCache)Application.Get("cache");
        }

        private ConfigManager Configuration
        {
            get
            {
                // Created lazily, once per service instance, using the PortalId known at
                // construction rather than any method argument.
                if (configManager == null)
                {
                    configManager = new Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager(this.PortalId);
                }
                configManager.updateproperties();  //always get the latest to ensure changes are applied
                return configManager;
            }
        }

        /// <summary>
        /// Uses the caller-supplied PortalId, which may differ from this instance's own PortalId.
        /// </summary>
        [WebMethod]
        public EntityCollection getpapers(Guid PortalId)
        {
            EntityCollection papers =  ProductManager.Getpapers(PortalId);
            return papers;
        }


        [WebMethod]
        public EntityCollection getprintedsides(Guid PortalId)
        {
            EntityCollection printedSides = ProductManager.GetPrintedSides(PortalId);
            return printedSides;
        }

        [WebMethod]
        public EntityCollection getproducts(Guid PortalId)
        {
            EntityCollection products = null;
            // Reading Configuration refreshes its properties first. If UseDefault is true, the
            // PortalId argument is ignored and the unfiltered product list is returned.
            if (Configuration.FormsCreator.UseDefault)
            {
                products = ProductManager.GetProducts();
            }
            else
            {
                products = ProductManager.GetProductsByPortalId(PortalId );
            }
            return products;
        }

        [WebMethod]
        public EntityCollection getprintertypes(System.Guid PortalId)
        {
            EntityCollection printerTypes =  ProductManager.GetPrinterTypes(PortalId);
            return printerTypes;
        }

        /// <summary>
        /// Looked up by account code alone, with no portal filter.
        /// </summary>
        [WebMethod]
        public EntityCollection getaccountdetail(string accountcode)
        {
            EntityCollection accountdetail = AccountManager.GetAccountDetail(accountcode);
            return accountdetail;
        }

        [WebMethod]
        public Guid getOrderDetailStatusId(Guid orderdetailid)
        {
            // Reading .Value throws InvalidOperationException when the order detail has no status
            // id.
            return OrderManager.GetOrderDetail(orderdetailid).OrderDetailStatusId.Value;
        }

        [WebMethod]
        public EntityCollection getbindingtypes(System.Guid PortalId)
        {
            EntityCollection bindingTypes = ProductManager.GetBindingTypes(PortalId);
            return bindingTypes;
        }

        [WebMethod]
        public EntityCollection getfoldingtypes(System.Guid PortalId)
        {
            EntityCollection foldingTypes = ProductManager.GetFoldingTypes(PortalId);
            return foldingTypes;
        }

        [WebMethod]
        public EntityCollection getstaplingtypes(System.Guid PortalId)
        {
            EntityCollection StaplingTypes = ProductManager.GetStaplingTypes(PortalId);
            return StaplingTypes;
        }

        [WebMethod]
        public EntityCollection getholepunchings(System.Guid PortalId)
        {
            EntityCollection holePunchings = ProductManager.GetHolePunchingTypes(PortalId);
            return holePunchings;
        }

        [WebMethod]
        public EntityCollection getprioritytypes(System.Guid PortalId)
        {
            EntityCollection priorityTypes = ProductManager.GetPriorityTypes(PortalId);
            return priorityTypes;
        }

        /// <summary>
        /// Delivery methods are filtered by the supplied portal in the same way as the other lookup
        /// lists.
        /// </summary>
        [WebMethod]
        public EntityCollection getdeliverymethods(System.Guid PortalId)
        {
            EntityCollection DeliveryMethods = ProductManager.GetDeliveryMethods(PortalId);
            return DeliveryMethods;
        }
    }
}
