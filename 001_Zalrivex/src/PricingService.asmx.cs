using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Objects.CostManager;
using Zalrivex.Skyline.Webservice;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.BusinessLayer;
using System.Web.Security;
using System.Reflection;

/// <summary>
/// ASMX web service for pricing data that delegates most work to PricingHelper and PortalHelper;
/// each method opens its own SkylineEntities context only for the length of the call.
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class PricingService : BaseWebService
{

    public PricingService()
    {
    }

    [WebMethod]
    public string GetAssemblyVersion()
    {
        // Reports the version of the assembly that contains this service, not the version of any
        // referenced helper library.
        return Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }

    [WebMethod]
    public bool AddMediaBandingItem(Guid mediaId, Guid portalId, int from, int to, decimal colourSingleSided, decimal colourDoubleSided, decimal monoSingleSided, decimal monoDoubleSided, decimal mediaCost, decimal laminatingCost, int printerType)
    {
        // The context is disposed when the method returns, so the helper's result is serialized
        // after the context is already gone.
        using (var db = new SkylineEntities())
        {
            return PricingHelper.AddMediaBandingItem(db, mediaId, portalId, from, to, colourSingleSided, colourDoubleSided, monoSingleSided, monoDoubleSided, mediaCost, laminatingCost, printerType);
        }
    }

    [WebMethod]
    public bool DeleteMediaItems(Guid mediaId, int printerType)
    {
        using (var db = new SkylineEntities())
        {
            return PricingHelper.DeleteMediaItems(db, mediaId, printerType);
        }
    }

    [WebMethod]
    public bool AddBandingItem(Guid elementId, Guid portalId, string name, string value, string type, decimal price, int order, int? from, int? to)
    {
        // No context is created here; the helper receives only the raw values.
        return PricingHelper.AddBandingItem(elementId, portalId, name, value, type, price, order, from, to);
    }

    [WebMethod]
    public int DeleteItems(Guid elementId)
    {
        // Stays -1 when no rows match the element, so callers can tell "nothing deleted" apart
        // from a real order value.
        int order = -1;
        try
        {
            using (var db = new SkylineEntities())
            {
                var items = db.PricingOptions.Where(po => po.ElementId == elementId).ToList();
                // Captures the Order of the first row the query returns, not the smallest one; for
                // rows returned with Order 4 then 2 the result is 4, and a null Order gives 0.
                if (items.Any())
                {
                    foreach (var item in items)
                    {
                        //Get the first order - this will be the order of the newly inserted portal option
                        if (order == -1)
                            order = item.Order ?? 0;
                        db.PricingOptions.Remove(item);
                    }
                }
                // All removals are committed together by this single SaveChanges; it also runs
                // when nothing was removed.
                db.SaveChanges();
            }
            return order;
        }
        catch (Exception)
        {

            // If saving fails after the rows were read, the captured order is still returned even
            // though no rows were deleted.
            return order;
        }

    }

    [WebMethod]
    public bool CheckGloalProducts()
    {
        using (var db = new SkylineEntities())
        {

            // The method name is misspelled, but it forwards to CheckGlobalProducts.
            return PricingHelper.CheckGlobalProducts(db);
        }
    }

    [WebMethod]
    public decimal GetOptionPrice(string type, string name, Guid portalId)
    {
        using (var db = new SkylineEntities())
        {
            return PricingHelper.GetOptionPrice(db, type, name, portalId);
        }
    }

    [WebMethod]
    public List<CustomOptionTitle> GetCustomOptionTitles(Guid portalId)
    {
        using (var db = new SkylineEntities())
        {

            var clientTitles = PricingHelper.GetCustomOptionTitles(db, portalId);
            return clientTitles;
        }
    }

    [WebMethod]
    public bool UpdateOptionPrice(Guid elementId, decimal price)
    {
        try
        {
            using (var db = new SkylineEntities())
            {
                // Only the first row for the element is repriced; other rows sharing the ElementId
                // keep their old price.
                var item = db.PricingOptions.Where(po => po.ElementId == elementId).FirstOrDefault();
                if (item != null)
                {
                    item.Price = price;
                    db.SaveChanges();
                }
            }
            // Returns true even when no row matched, so true does not mean that a price changed;
            // only an exception gives false.
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    [WebMethod]
    public PricingMedia FindMedisItem(string paperName, Guid portalId, int qty, int printType, bool globalPricing)
    {
        using (var db = new SkylineEntities())
        {
            // The globalPricing flag is passed straight through, and the helper decides which
            // media rows to search.
            var item = PricingHelper.FindMedia(db, paperName, portalId, qty, printType, globalPricing);

            return item;
        }
    }

    [WebMethod]
    public bool PricingAddEditSingleMediaItem(Guid mediaId, decimal colourSingleSided, decimal colourDoubleSided, decimal monoSingleSided, decimal monoDoubleSided, decimal mediaCost, decimal laminatingCost)
    {
        using (var db = new SkylineEntities())
        {
            return PricingHelper.AddEditSingleMediaItem(db, mediaId, colourSingleSided, colourDoubleSided, monoSingleSided, monoDoubleSided, mediaCost, laminatingCost);
        }
    }

    [WebMethod]
    public bool UpdatePricingProduct(Guid pricingProductId, bool calcPrice, bool fixedPrice, decimal priceEach, double markUp, double taxRate)
    {
        using (var db = new SkylineEntities())
        {
            return PricingHelper.UpdatePricingProduct(db, pricingProductId, calcPrice, fixedPrice, priceEach, markUp, taxRate);
        }
    }

    [WebMethod]
    public List<PricingOptions> GetOptionsByPortal(Guid portalId)
    {
        using (var db = new SkylineEntities())
        {
            // This empty list is always replaced by one of the two queries below.
            System.Collections.Generic.List<PricingOptions> items = new List<PricingOptions>();
            //Check if we arte getting the base portal options
            if (portalId == Guid.Empty)
            {
                // Sorts by Type, then Order, then QtyFrom so that quantity bands of one option
                // appear in ascending order, and copies the nine listed fields into new
                // PricingOptions objects.
                items = db.PricingOptions.Where(po => po.PortalId == Guid.Empty).OrderBy(po => po.Type).ThenBy(po => po.Order).ThenBy(po => po.QtyFrom).Select(po => new PricingOptions
                {
                    ElementId = po.ElementId,
                    PortalId = po.PortalId,
                    Name = po.Name,
                    Value = po.Value,
                    Type = po.Type,
                    Price = po.Price,
                    Order = po.Order,
                    QtyTo = po.QtyTo,
                    QtyFrom = po.QtyFrom
                }).ToList();

                return items;
            }

            // Same ordering and projection as the base branch, filtered to the requested portal.
            items = db.PricingOptions.Where(po => po.PortalId == portalId).OrderBy(po => po.Type).ThenBy(po => po.Order).ThenBy(po => po.QtyFrom).Select(po => new PricingOptions
            {
                ElementId = po.ElementId,
                PortalId = po.PortalId,
                Name = po.Name,
                Value = po.Value,
                Type = po.Type,
                Price = po.Price,
                Order = po.Order,
                QtyTo = po.QtyTo,
                QtyFrom = po.QtyFrom
            }).ToList();
            return items;
        }

    }

    [WebMethod]
    public List<PricingMedia> GetMediaItem(Guid mediaItemId, int printerType)
    {
        using (var db = new SkylineEntities())
        {
            var item = PricingHelper.GetMediaItem(db, mediaItemId, printerType);
            return item;
        }
    }

    [WebMethod]
    public List<OptionCost> GetOptionItems(Guid elementId, Guid portalId)
    {
        // As with AddBandingItem, no context is opened here.
        return PricingHelper.GetOptionItems(elementId, portalId);
    }

    [WebMethod]
    public List<MediaCosting> GetMediaByPortal(Guid portalId, int printerId)
    {
        using (var db = new SkylineEntities())
        {

            return PricingHelper.GetMediaByPortal(db, portalId, printerId);
        }
    }

    [WebMethod]
    public List<ProductCost> GetProductsByPortal(Guid portalId)
    {
        using (var db = new SkylineEntities())
        {

            return PricingHelper.GetProductsByPortal(db, portalId);
        }
    }

    [WebMethod]
    public bool AddExistingPorducts(Guid portalId)
    {
        using (var db = new SkylineEntities())
        {
            // The method name is misspelled, but it forwards to AddExistingProducts for the given
            // portal.
            return PricingHelper.AddExistingProducts(db, portalId);
        }

    }

        [WebMethod]
        public Guid GetPortalGuidFromUrl(string url)
        {
            using (var db = new SkylineEntities())
            {
                // Resolves a portal id from a URL through PortalHelper.
                return PortalHelper.GetPortalGuidFromUrl(db, url);
            }
        }

        [WebMethod]
        public bool UseHttps(Guid portalId)
        {
            using (var db = new SkylineEntities())
            {
                // Tells the caller whether the portal is set to use HTTPS.
                return PortalHelper.PortalUsesHttps(db, portalId);
            }
        }

    [WebMethod]
    public Guid ValidateUser(string username, string password, out bool validUser, out bool globalUser)
    {
        // PortalId comes from BaseWebService rather than from a parameter, so the portal is fixed
        // by the service context.
        var applicationName = PortalManager.GetPortal(PortalId).ApplicationName;
        MembershipProvider memberProvider = MembershipManager.GetPortalMembershipProvider(PortalId);
        // The portal's application name is set only for non-Active Directory providers, which
        // scopes the credential check to this portal's users.
        if (!MembershipManager.UsingActiveDirectoryAuthentication(memberProvider))
        {
            memberProvider.ApplicationName = applicationName;
        }

        if (memberProvider.ValidateUser(username, password))
        {
            globalUser = false;
            // The user id is looked up by name within the same application name used above.
            var userId = UserManager.GetUserId(username, applicationName);
            // Host or Administrator makes the user global. For example, a Manager-only user gets
            // globalUser false and validUser true.
            if (Roles.IsUserInRole(username, "Host") || Roles.IsUserInRole(username, "Administrator"))
            {
                globalUser = true;
            }
            else
            {
                globalUser = false;
            }
            // Manager, Administrator or Host makes the user valid; these role checks use the
            // static Roles API, not the membership provider chosen above.
            if (Roles.IsUserInRole(username, "Manager") || Roles.IsUserInRole(username, "Administrator") || Roles.IsUserInRole(username, "Host"))
            {
                validUser = true;
                return userId;
            }
            else
            {
                validUser = false;
                // A user with correct credentials but none of these roles still gets a real id
                // back, so callers must check validUser rather than a non-empty Guid.
                return userId;
            }
        }
        // Wrong credentials give Guid.Empty with both out flags false; C# requires both out
        // parameters to be set on every return path.
        validUser = false;
        globalUser = false;
        return System.Guid.Empty;
    }
}
