/*
 * Builds a price breakdown for an order and saves it as one order-level tracking record plus one
 * record per order line. For each line it reads the JDF job XML to get the copy count and the
 * chosen priority and delivery options. It then gets a per-copy price from GetSimplePrice, adds
 * the product's markup and tax from the PricingProducts table, and fills an item tracking entity
 * whose costs are mostly scaled by copies. Intermediate prices pass through static string fields
 * shared by every caller, so the per-item loop runs under a static lock. After the loop the order
 * total is worked out, and the order record is saved first, then each item record.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Objects.PricingParts;
using Zalrivex.Skyline.SqlServerDataLayer;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PricingManager
    {
        /// <summary>
        /// Costs are written to and parsed from strings with this en-GB culture, so a value such as
        /// 12.5 round-trips with a '.' decimal separator whatever the thread culture is.
        /// </summary>
        private static IFormatProvider cultureFormat = CultureInfo.CreateSpecificCulture("en-GB");
        /// <summary>
        /// Price parts are held as strings in static fields, so every call and thread shares them;
        /// the item loop writes them only while holding pricingLock.
        /// </summary>
        private static string backcoverprintedsides = "0";
        private static string frontcoverprintedsides = "0";
        private static string documentbodyprintedsides = "0";
        private static string backcovernoneprintedsheets = "0";
        private static string frontcovernoneprintedsheets = "0";
        private static string documentbodynoneprintedsheets = "0";
        private static string backcoverclicks = "0";
        private static string documentbodyclicks = "0";
        private static string frontcoverclicks = "0";
        private static string backcoverimages = "0";
        private static string documentbodyimages = "0";
        private static string frontcoverimages = "0";
        private static string backcoverpages = "0";
        private static string documentbodypages = "0";
        private static string frontcoverpages = "0";
        private static string backcoversheets = "0";
        private static string documentbodysheets = "0";
        private static string frontcoversheets = "0";
        private static string totalbackcoversheets = "0";
        private static string totaldocumentbodysheets = "0";
        private static string totalfrontcoversheets = "0";
        private static string totaldocumentsheets = "0";
        private static string totalbodycost = "0";
        private static string totalfrontcovercost = "0";
        private static string totalbackcovercost = "0";
        private static string bindingcost = "0";
        private static string productmarkup = "0";
        private static string backcoverprintingcost = "0";
        private static string documentbodyprintingcost = "0";
        private static string documentBodyColourCost = "0";
        private static string documentBodyMonoCost = "0";
        private static string frontcoverprintingcost = "0";
        private static string backcoverlaminatingcost = "0";
        private static string documentbodylaminatingcost = "0";
        private static string frontcoverlaminatingcost = "0";
        private static string productprice = "0";
        private static string backcoverlabourcost = "0";
        private static string documentbodylabourcost = "0";
        private static string frontcoverlabourcost = "0";
        private static string backcovermediacost = "0";
        private static string documentbodymediacost = "0";
        private static string frontcovermediacost = "0";
        private static string additionalfrontcovercost = "0";
        private static string additionalbackcovercost = "0";
        private static string additionaldocumentbodycost = "0";
        private static string additionalfulldocumentcost = "0";
        private static string additionalproductcost = "0";
        private static string scalingcost = "0";
        private static string producttaxrate = "0";
        private static string prioritycost = "0";
        private static string deliverycost = "0";
        private static string deliverytax = "0";
        private static bool pricingError = false;
        /// <summary>
        /// Guards the shared static price-part fields during the per-item loop.
        /// </summary>
        private static readonly object pricingLock = new object();

        /// <summary>
        /// Add prices to tracking from cost manager.
        /// </summary>
        /// <param name="orderId">Order identifier.</param>
        /// <param name="pricingPortalGuid">Pricing portal I.</param>
        public static void AddPricesToTrackingFromCostManager(Guid orderId, Guid? pricingPortalGuid, SkylineEntities context, bool global)
        {
            EntityCollection orderDetails = OrderManager.GetOrderDetailsWithoutXml(orderId);
            // One id links the order record to every item record created in this call.
            Guid orderPriceTrackingIdTemp = Guid.NewGuid();
            double fullOrderCost = 0;
            // Reassigned on every item, so after the loop it holds only the last item's priority
            // plus delivery cost.
            double ehtherCost = 0;
            ArrayList orderItemTracking = new ArrayList();
            var orderPriceTracking = new OrderPriceTrackingEntity();
            orderPriceTracking.OrderId = orderId;
            orderPriceTracking.OrderPriceId = orderPriceTrackingIdTemp;
            // The lock covers only the foreach; the database saves below run after it is released.
            lock (pricingLock)
            foreach (OrderDetailEntity orderItem in orderDetails)
            {
                Guid? documentId = orderItem.DocumentId;
                // Guid.Empty stands in when the line has no document.
                Guid documentGuid = documentId ?? Guid.Empty;
                string strJdf = orderItem.Jdf;

                int copies = 0;
                double productMarkUp = 0;
                double productMarkUpTax = 0;
                double productCostTotal = 0;

                double backCoverPrintingCost = 0;
                double docBodyPrintingCost = 0;
                double frontCoverPrintingCost = 0;

                Xpath jdfXpath = new Xpath();
                // The copy count multiplies most of the costs below; int.Parse throws if the JDF
                // value isn't a whole number.
                copies = int.Parse(GetJdfValueFromName("jdfdocumentquantity", strJdf, jdfXpath));

                ClearPricePartsCosts();

                Guid pricingPortal = Guid.Empty;

                // Without a portal id, option prices are looked up with Guid.Empty.
                if (pricingPortalGuid.HasValue)
                {
                    pricingPortal = pricingPortalGuid.Value;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(strJdf);

                // Both option ids come from the DeliveryIntent with ID id_2: the ServiceLevel
                // Preferred attribute under DropIntent gives the priority, and the Method
                // Preferred attribute gives the delivery method.
                var priorityDropId = GetNodeAttribute(xmlDoc,"//DeliveryIntent[@ID='id_2']/DropIntent/ServiceLevel/@Preferred");

                var deliveryDropId = GetNodeAttribute(xmlDoc, "//DeliveryIntent[@ID='id_2']/Method/@Preferred");

                documentId = orderItem.ProductId;
                // .Value throws InvalidOperationException when the line has no ProductId.
                Guid productId = documentId.Value;

                // Option prices are turned into en-GB strings so that the double.Parse and
                // decimal.Parse calls below, using the same culture, read them back.
                prioritycost = PricingHelper.GetOptionPrice(context, "Priority", priorityDropId, pricingPortal).ToString(cultureFormat);
                deliverycost = PricingHelper.GetOptionPrice(context, "DeliveryMethod", deliveryDropId, pricingPortal).ToString(cultureFormat);

                PricingPart pricing = new PricingPart();

                string strXml = strJdf;

                documentId = orderItem.ProductId;

                // Returns per-copy figures; FinalPriceEach becomes the base cost for markup and
                // tax.
                pricing = GetSimplePrice(documentGuid, strXml, documentId.Value, context, pricingPortal, global, Guid.Empty);

                productCostTotal = pricing.FinalPriceEach;

                // FirstOrDefault yields 0 when no PricingProducts row matches, so the product then
                // gets no markup.
                double markupValue = context.PricingProducts.Where(pp => pp.ProductId == productId).Select(pp => pp.Markup).FirstOrDefault();

                // Markup is a percentage of the base cost: a base of 10 with Markup 20 gives 2.
                productMarkUp = productCostTotal * (markupValue / 100);

                double taxRate = context.PricingProducts.Where(pp => pp.ProductId == productId).Select(pp => pp.TaxRate).FirstOrDefault();
                // Tax is charged on cost plus markup: (10 + 2) with TaxRate 20 gives 2.4.
                productMarkUpTax = (productCostTotal + productMarkUp) * (taxRate / 100);

                docBodyPrintingCost = pricing.DocumentBodyTotalCost;
                frontCoverPrintingCost = pricing.FrontCoverTotalCost;
                backCoverPrintingCost = pricing.BackCoverTotalCost;

                // Formatted with the current culture; the matching decimal.Parse further down also
                // uses the current culture.
                bindingcost = pricing.BindingCost.ToString();

                backcoverprintingcost = pricing.BackCoverPrintingCost.ToString(cultureFormat);
                frontcoverprintingcost = pricing.FrontCoverPrintingCost.ToString(cultureFormat);
                documentbodyprintingcost = pricing.DocumentBodyPrintingCost.ToString(cultureFormat);

                documentBodyColourCost = pricing.DocumentBodyColourCost.ToString(cultureFormat);
                documentBodyMonoCost = pricing.DocumentBodyMonoCost.ToString(cultureFormat);

                backcoverlaminatingcost = pricing.BackCoverLaminatingCost.ToString(cultureFormat);
                frontcoverlaminatingcost = pricing.FrontCoverLaminatingCost.ToString(cultureFormat);
                documentbodylaminatingcost = pricing.DocumentBodyLaminatingCost.ToString(cultureFormat);

                productprice = pricing.ProductPrice.ToString(cultureFormat);

                backcovermediacost = pricing.BackCoverMediaCost.ToString(cultureFormat);
                frontcovermediacost = pricing.FrontCoverMediaCost.ToString(cultureFormat);
                documentbodymediacost = pricing.DocumentBodyMediaCost.ToString(cultureFormat);

                scalingcost = pricing.ScalingCost.ToString(cultureFormat);

                try
                {
                    // If either option string fails to parse, both options count as 0 for this
                    // item.
                    ehtherCost = double.Parse(prioritycost, cultureFormat) + double.Parse(deliverycost, cultureFormat);
                }
                catch (Exception)
                {
                    ehtherCost = 0;
                }

                // Per-copy total after markup and tax, for example 10 + 2.4 + 2 = 14.4.
                productCostTotal = productCostTotal + productMarkUpTax + productMarkUp;
                var orderpricesetting = new OrderItemPriceTrackingEntity();
                orderpricesetting.OrderPriceId = orderPriceTrackingIdTemp;
                orderpricesetting.OrderDetailId = orderItem.OrderDetailId;
                // The double goes through an en-GB string to become a decimal and is then scaled
                // by copies.
                orderpricesetting.TotalBodyCost = decimal.Parse(docBodyPrintingCost.ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat) * copies;
                orderpricesetting.TotalFrontCoverCost = decimal.Parse(frontCoverPrintingCost.ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat) * copies;
                orderpricesetting.TotalBackCoverCost = decimal.Parse(backCoverPrintingCost.ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat) * copies;
                orderpricesetting.Binding = decimal.Parse(bindingcost) * copies;
                // Markup is stored per copy and is not multiplied by copies.
                orderpricesetting.ProductMarkUp = decimal.Parse(productMarkUp.ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat);
                // backcoverclicks, frontcoverclicks and backcoversheets are not assigned in this
                // method, so these products use whatever the shared fields hold when the item is
                // processed.
                orderpricesetting.BackCoverPrintingCost = decimal.Parse(backcoverprintingcost, cultureFormat) * int.Parse(backcoverclicks) * copies;
                orderpricesetting.FrontCoverPrintingCost = decimal.Parse(frontcoverprintingcost, cultureFormat) * int.Parse(frontcoverclicks) * copies;
                orderpricesetting.FrontCoverMediaCost = decimal.Parse(frontcovermediacost, cultureFormat) * copies;
                orderpricesetting.FrontCoverLaminating = decimal.Parse(frontcoverlaminatingcost, cultureFormat) * copies;
                orderpricesetting.BodyPrintingCost = decimal.Parse(documentbodyprintingcost, cultureFormat) * copies;
                orderpricesetting.BodyMediaCost = decimal.Parse(documentbodymediacost, cultureFormat) * copies;
                orderpricesetting.BodyLaminating = decimal.Parse(documentbodylaminatingcost, cultureFormat) * copies;
                // This assignment replaces the value set a few lines above, so the stored back
                // cover printing cost is the per-copy printing cost times copies.
                orderpricesetting.BackCoverPrintingCost = decimal.Parse(backcoverprintingcost, cultureFormat) * copies;
                orderpricesetting.BackCoverMediaCost = decimal.Parse(backcovermediacost, cultureFormat) * int.Parse(backcoversheets) * copies;
                orderpricesetting.BackCoverLaminating = decimal.Parse(backcoverlaminatingcost, cultureFormat) * int.Parse(backcoversheets) * copies;
                // A product price of -1 is kept as -1 rather than multiplied; a price of 5 with 3
                // copies is stored as 15.
                orderpricesetting.ProductPrice = decimal.Parse(productprice, cultureFormat) == -1 ? -1 : decimal.Parse(productprice, cultureFormat) * copies;
                // Labour and additional costs are always recorded as zero here.
                orderpricesetting.BackCoverLabour = decimal.Zero;
                orderpricesetting.FrontCoverLabour = decimal.Zero;
                orderpricesetting.BodyLabour = decimal.Zero;
                orderpricesetting.AdditionalBackCoverCost = decimal.Zero;
                orderpricesetting.AdditionalFrontCoverCost = decimal.Zero;
                orderpricesetting.AdditionalBodyCost = decimal.Zero;
                // Scaling is stored as returned, not multiplied by copies.
                orderpricesetting.Scaling = decimal.Parse(scalingcost, cultureFormat);
                orderpricesetting.ProductTax = decimal.Parse(productMarkUpTax.ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat);
                // With a per-copy total of 14.4 and 3 copies, TotalItemCost is 43.2.
                orderpricesetting.TotalItemCost = decimal.Parse(productCostTotal.ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat) * copies;
                // Only the first item whose delivery cost is non-zero sets the order's delivery
                // charge; later items leave it unchanged.
                if (orderPriceTracking.Delivery == 0)
                {
                    orderPriceTracking.Delivery = decimal.Parse(deliverycost, cultureFormat);
                }

                if (orderPriceTracking.Priority == 0)
                {
                    orderPriceTracking.Priority = decimal.Parse(prioritycost, cultureFormat);
                }

                // The order total builds up in double and is converted to decimal only after the
                // loop.
                fullOrderCost = fullOrderCost + (productCostTotal * copies);

                orderItemTracking.Add(orderpricesetting);
            }

            orderPriceTracking.DeliveryTax = decimal.Zero;
            // The items' totals plus the last item's priority and delivery cost: 43.2 + 5 gives
            // 48.2.
            orderPriceTracking.FullOrderCost = decimal.Parse((fullOrderCost + ehtherCost).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat);
            // The order record is saved before the item records that carry its OrderPriceId.
            using (DataAccessAdapter dataAccessAdapter = new DataAccessAdapter())
            {
                dataAccessAdapter.SaveEntity(orderPriceTracking);
                foreach (OrderItemPriceTrackingEntity orderSaveitem in orderItemTracking)
                {
                    dataAccessAdapter.SaveEntity(orderSaveitem);
                }
            }
        }
    }
}
