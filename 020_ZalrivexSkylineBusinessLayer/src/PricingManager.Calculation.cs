/*
 * Computes print-job prices from a JDF job ticket and turns XML pricing formulas into query text.
 * The static-field price methods follow one order: ClearPricePartsCosts resets the shared static
 * cost fields, and SetStaticDocumentValues fills them from the JDF and the price parts.
 * TotalPartCost then runs for the front cover, back cover and document body, and
 * TotalPrintingCharge combines those totals with the document quantity; TotalDeliveryCost or
 * MainFormula finish the result. Because these fields are static, each such call replaces whatever
 * the previous call left there. GetFirstQuery walks a formula document through ProcessPricingNode,
 * which turns each element kind into a text fragment, and GetQueryFromArrayList joins the
 * fragments with spaces.
 */
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Syslog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using EntityLibrary = Zalrivex.Skyline.EntityLayer;
using MainPriceItem = Zalrivex.Skyline.Library.PricingEnums.MainPriceItem;
using StaticPriceItem = Zalrivex.Skyline.Library.PricingEnums.StaticPriceItem;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PricingManager
    {
        #region Public Methods

        /// <summary>
        /// Builds a name-and-value listing of every cost input and derived total for one JDF, each
        /// entry written as "EnumName|value". Enum values are concatenated by name, so an entry
        /// looks like "FrontCoverTotal|12.5". Entries that are not totals are the raw strings left
        /// in the static fields.
        /// </summary>
        public static ArrayList GetTableOfTestValues(string jdf, Guid? portalId)
        {
            // The reset must come first, so that no value from an earlier document survives into
            // this one.
            ClearPricePartsCosts();

            // The formulas are loaded here for the portal, whereas the basket methods receive an
            // already built hashtable from their caller.
            var pricePartHash = GetAllPricingFormulas(portalId);

            // Every static field read below is set by this call, so it must run before any of the
            // parses that follow.
            SetStaticDocumentValues(jdf, pricePartHash);

            var xpath = new Xpath();

            var tableValuesArr = new ArrayList();

            // Each part total is formatted with the en-GB number format, so the decimal separator
            // is a dot. The strings are parsed again with cultureFormat when they feed the
            // printing charge.
            var calculatedFrontCoverCost = TotalPartCost(int.Parse(frontcoverclicks), double.Parse(frontcoverprintingcost, cultureFormat), double.Parse(frontcovermediacost, cultureFormat), int.Parse(frontcoversheets), double.Parse(frontcoverlaminatingcost, cultureFormat), double.Parse(additionalfrontcovercost, cultureFormat), double.Parse(frontcoverlabourcost, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            var calculatedBackCoverCost = TotalPartCost(int.Parse(backcoverclicks), double.Parse(backcoverprintingcost, cultureFormat), double.Parse(backcovermediacost, cultureFormat), int.Parse(backcoversheets), double.Parse(backcoverlaminatingcost, cultureFormat), double.Parse(additionalbackcovercost, cultureFormat), double.Parse(backcoverlabourcost, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            var calculatedDocumentBodyCost = TotalPartCost(int.Parse(documentbodyclicks), double.Parse(documentbodyprintingcost, cultureFormat), double.Parse(documentbodymediacost, cultureFormat), int.Parse(documentbodysheets), double.Parse(documentbodylaminatingcost, cultureFormat), double.Parse(additionaldocumentbodycost, cultureFormat), double.Parse(documentbodylabourcost, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);

            // Quantity comes from the JDF: "jdfdocumentquantity" loses its "jdf" text and becomes
            // the Xpath property "documentquantity". Body, front and back totals go in that order,
            // after product price and quantity.
            var calculatedPrintingCost = TotalPrintingCharge(double.Parse(productprice, cultureFormat), int.Parse(GetJdfValueFromName("jdfdocumentquantity", jdf, xpath)), double.Parse(calculatedDocumentBodyCost, cultureFormat), double.Parse(calculatedFrontCoverCost, cultureFormat), double.Parse(calculatedBackCoverCost, cultureFormat), double.Parse(bindingcost, cultureFormat), double.Parse(additionalproductcost, cultureFormat), double.Parse(additionalfulldocumentcost, cultureFormat), double.Parse(scalingcost, cultureFormat), double.Parse(productmarkup, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            // Delivery is computed only from the priority cost, delivery cost and delivery tax
            // fields, independently of the printing charge.
            var calculatedDeliveryCost = TotalDeliveryCost(double.Parse(prioritycost, cultureFormat), double.Parse(deliverycost, cultureFormat), double.Parse(deliverytax, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);

            // The entry order mixes sheets, totals and clicks rather than grouping them, so
            // consumers must look entries up by name and not by position.
            tableValuesArr.Add(StaticPriceItem.DocumentBodySheets + "|" + documentbodysheets);
            tableValuesArr.Add(StaticPriceItem.BackCoverTotal + "|" + calculatedBackCoverCost);
            tableValuesArr.Add(StaticPriceItem.FrontCoverSheets + "|" + frontcoversheets);
            tableValuesArr.Add(StaticPriceItem.FrontCoverTotal + "|" + calculatedFrontCoverCost);
            tableValuesArr.Add(StaticPriceItem.PrintingTotal + "|" + calculatedPrintingCost);
            tableValuesArr.Add(StaticPriceItem.BackCoverSheets + "|" + backcoversheets);
            tableValuesArr.Add(StaticPriceItem.DocumentBodyTotal + "|" + calculatedDocumentBodyCost);
            tableValuesArr.Add(StaticPriceItem.DeliveryTotal + "|" + calculatedDeliveryCost);
            tableValuesArr.Add(StaticPriceItem.BackCoverClicks + "|" + backcoverclicks);
            tableValuesArr.Add(StaticPriceItem.FrontCoverClicks + "|" + frontcoverclicks);
            tableValuesArr.Add(StaticPriceItem.DocumentBodyClicks + "|" + documentbodyclicks);
            tableValuesArr.Add(MainPriceItem.DocumentBodyPrintingCost + "|" + documentbodyprintingcost);
            tableValuesArr.Add(MainPriceItem.FrontCoverPrintingCost + "|" + frontcoverprintingcost);
            tableValuesArr.Add(MainPriceItem.BackCoverPrintingCost + "|" + backcoverprintingcost);
            tableValuesArr.Add(StaticPriceItem.DocumentBodyNonePrintedSheets + "|" + documentbodynoneprintedsheets);
            tableValuesArr.Add(StaticPriceItem.FrontCoverNonePrintedSheets + "|" + frontcovernoneprintedsheets);
            tableValuesArr.Add(StaticPriceItem.BackCoverNonePrintedSheets + "|" + backcovernoneprintedsheets);
            tableValuesArr.Add(MainPriceItem.DocumentBodyMediaCost + "|" + documentbodymediacost);
            tableValuesArr.Add(MainPriceItem.FrontCoverMediaCost + "|" + frontcovermediacost);
            tableValuesArr.Add(MainPriceItem.BackCoverMediaCost + "|" + backcovermediacost);
            tableValuesArr.Add(MainPriceItem.TaxRate + "|" + producttaxrate);
            tableValuesArr.Add(MainPriceItem.FrontCoverLaminatingCost + "|" + frontcoverlaminatingcost);
            tableValuesArr.Add(MainPriceItem.BackCoverLaminatingCost + "|" + backcoverlaminatingcost);
            tableValuesArr.Add(MainPriceItem.DocumentBodyLaminatingCost + "|" + documentbodylaminatingcost);
            tableValuesArr.Add(MainPriceItem.AdditionalFrontCoverCost + "|" + additionalfrontcovercost);
            tableValuesArr.Add(MainPriceItem.AdditionalBackCoverCost + "|" + additionalbackcovercost);
            tableValuesArr.Add(MainPriceItem.AdditionalDocumentBodyCost + "|" + additionaldocumentbodycost);
            tableValuesArr.Add(MainPriceItem.FrontCoverLabourCost + "|" + frontcoverlabourcost);
            tableValuesArr.Add(MainPriceItem.BackCoverLabourCost + "|" + backcoverlabourcost);
            tableValuesArr.Add(MainPriceItem.DocumentBodyLabourCost + "|" + documentbodylabourcost);
            tableValuesArr.Add(MainPriceItem.AdditionalProductCost + "|" + additionalproductcost);
            tableValuesArr.Add(MainPriceItem.BindingCost + "|" + bindingcost);
            tableValuesArr.Add(MainPriceItem.AdditionalBundleCost + "|" + additionalfulldocumentcost);
            tableValuesArr.Add(MainPriceItem.ScalingCost + "|" + scalingcost);
            tableValuesArr.Add(MainPriceItem.Markup + "|" + productmarkup);
            tableValuesArr.Add(MainPriceItem.DeliveryCost + "|" + deliverycost);
            tableValuesArr.Add(MainPriceItem.PriorityCost + "|" + prioritycost);
            tableValuesArr.Add(MainPriceItem.DeliveryTaxRate + "|" + deliverytax);

            return tableValuesArr;
        }

        /// <summary>
        /// Same calculation as GetTableOfTestValues, but it returns a typed list whose entries
        /// separate name and value with a single space instead of a pipe.
        /// </summary>
        public static List<string> GetTableOfTestValues2(string jdf, Guid? portalId)
        {
            var list = new List<string>();

            ClearPricePartsCosts();

            var pricePartHash = GetAllPricingFormulas(portalId);

            SetStaticDocumentValues(jdf, pricePartHash);

            var xpath = new Xpath();

            var calculatedFrontCoverCost = TotalPartCost(int.Parse(frontcoverclicks), double.Parse(frontcoverprintingcost, cultureFormat), double.Parse(frontcovermediacost, cultureFormat), int.Parse(frontcoversheets), double.Parse(frontcoverlaminatingcost, cultureFormat), double.Parse(additionalfrontcovercost, cultureFormat), double.Parse(frontcoverlabourcost, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            var calculatedBackCoverCost = TotalPartCost(int.Parse(backcoverclicks), double.Parse(backcoverprintingcost, cultureFormat), double.Parse(backcovermediacost, cultureFormat), int.Parse(backcoversheets), double.Parse(backcoverlaminatingcost, cultureFormat), double.Parse(additionalbackcovercost, cultureFormat), double.Parse(backcoverlabourcost, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            var calculatedDocumentBodyCost = TotalPartCost(int.Parse(documentbodyclicks), double.Parse(documentbodyprintingcost, cultureFormat), double.Parse(documentbodymediacost, cultureFormat), int.Parse(documentbodysheets), double.Parse(documentbodylaminatingcost, cultureFormat), double.Parse(additionaldocumentbodycost, cultureFormat), double.Parse(documentbodylabourcost, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);

            var calculatedPrintingCost = TotalPrintingCharge(double.Parse(productprice, cultureFormat), int.Parse(GetJdfValueFromName("jdfdocumentquantity", jdf, xpath)), double.Parse(calculatedDocumentBodyCost, cultureFormat), double.Parse(calculatedFrontCoverCost, cultureFormat), double.Parse(calculatedBackCoverCost, cultureFormat), double.Parse(bindingcost, cultureFormat), double.Parse(additionalproductcost, cultureFormat), double.Parse(additionalfulldocumentcost, cultureFormat), double.Parse(scalingcost, cultureFormat), double.Parse(productmarkup, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            var calculatedDeliveryCost = TotalDeliveryCost(double.Parse(prioritycost, cultureFormat), double.Parse(deliverycost, cultureFormat), double.Parse(deliverytax, cultureFormat)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);

            // An enum name contains no spaces, so the first space in each entry marks where the
            // value begins.
            list.Add(StaticPriceItem.DocumentBodySheets.ToString() + " " + documentbodysheets);
            list.Add(StaticPriceItem.BackCoverTotal.ToString() + " " + calculatedBackCoverCost);
            list.Add(StaticPriceItem.FrontCoverSheets.ToString() + " " + frontcoversheets);
            list.Add(StaticPriceItem.FrontCoverTotal.ToString() + " " + calculatedFrontCoverCost);
            list.Add(StaticPriceItem.PrintingTotal.ToString() + " " + calculatedPrintingCost);
            list.Add(StaticPriceItem.BackCoverSheets.ToString() + " " + backcoversheets);
            list.Add(StaticPriceItem.DocumentBodyTotal.ToString() + " " + calculatedDocumentBodyCost);
            list.Add(StaticPriceItem.DeliveryTotal.ToString() + " " + calculatedDeliveryCost);
            list.Add(StaticPriceItem.BackCoverClicks.ToString() + " " + backcoverclicks);
            list.Add(StaticPriceItem.FrontCoverClicks.ToString() + " " + frontcoverclicks);
            list.Add(StaticPriceItem.DocumentBodyClicks.ToString() + " " + documentbodyclicks);
            list.Add(MainPriceItem.DocumentBodyPrintingCost.ToString() + " " + documentbodyprintingcost);
            list.Add(MainPriceItem.FrontCoverPrintingCost.ToString() + " " + frontcoverprintingcost);
            list.Add(MainPriceItem.BackCoverPrintingCost.ToString() + " " + backcoverprintingcost);
            list.Add(StaticPriceItem.DocumentBodyNonePrintedSheets.ToString() + " " + documentbodynoneprintedsheets);
            list.Add(StaticPriceItem.FrontCoverNonePrintedSheets.ToString() + " " + frontcovernoneprintedsheets);
            list.Add(StaticPriceItem.BackCoverNonePrintedSheets.ToString() + " " + backcovernoneprintedsheets);
            list.Add(MainPriceItem.DocumentBodyMediaCost.ToString() + " " + documentbodymediacost);
            list.Add(MainPriceItem.FrontCoverMediaCost.ToString() + " " + frontcovermediacost);
            list.Add(MainPriceItem.BackCoverMediaCost.ToString() + " " + backcovermediacost);
            list.Add(MainPriceItem.TaxRate.ToString() + " " + producttaxrate);
            list.Add(MainPriceItem.FrontCoverLaminatingCost.ToString() + " " + frontcoverlaminatingcost);
            list.Add(MainPriceItem.BackCoverLaminatingCost.ToString() + " " + backcoverlaminatingcost);
            list.Add(MainPriceItem.DocumentBodyLaminatingCost.ToString() + " " + documentbodylaminatingcost);
            list.Add(MainPriceItem.AdditionalFrontCoverCost.ToString() + " " + additionalfrontcovercost);
            list.Add(MainPriceItem.AdditionalBackCoverCost.ToString() + " " + additionalbackcovercost);
            list.Add(MainPriceItem.AdditionalDocumentBodyCost.ToString() + " " + additionaldocumentbodycost);
            list.Add(MainPriceItem.FrontCoverLabourCost.ToString() + " " + frontcoverlabourcost);
            list.Add(MainPriceItem.BackCoverLabourCost.ToString() + " " + backcoverlabourcost);
            list.Add(MainPriceItem.DocumentBodyLabourCost.ToString() + " " + documentbodylabourcost);
            list.Add(MainPriceItem.AdditionalProductCost.ToString() + " " + additionalproductcost);
            list.Add(MainPriceItem.BindingCost.ToString() + " " + bindingcost);
            list.Add(MainPriceItem.AdditionalBundleCost.ToString() + " " + additionalfulldocumentcost);
            list.Add(MainPriceItem.ScalingCost.ToString() + " " + scalingcost);
            list.Add(MainPriceItem.Markup.ToString() + " " + productmarkup);
            list.Add(MainPriceItem.DeliveryCost.ToString() + " " + deliverycost);
            list.Add(MainPriceItem.PriorityCost.ToString() + " " + prioritycost);
            list.Add(MainPriceItem.DeliveryTaxRate.ToString() + " " + deliverytax);

            return list;
        }

        /// <summary>
        /// Sums the tax-inclusive price of every item in a basket, using the caller's price parts
        /// for each item's JDF.
        /// </summary>
        public static decimal ReturnStaticTotalBasketPrice(Guid basketId, Guid? portalId, Hashtable pricePartsHashTable, SkylineEntities context, out bool priceError)
        {
            // CalculateBasketItemPrice resets the fields again for each item, so this reset
            // matters only when the basket is empty.
            ClearPricePartsCosts();
            decimal price = decimal.Zero;

            var basketItems = BasketManager.GetBasketItems(basketId, context);

            priceError = false;
            bool itemPriceError;
            foreach (var basketItem in basketItems)
            {
                // priceError is set when any item reports a pricing error. An empty basket
                // returns 0 with priceError false.
                price = price + CalculateBasketItemPrice(basketItem.Jdf, portalId, pricePartsHashTable, out itemPriceError);
                priceError = priceError || itemPriceError;
            }
            // Math.Round on decimal uses banker's rounding by default: 12.34565 becomes 12.3456
            // because the kept digit 6 is already even.
            price = Math.Round(price, 4);
            return price;
        }

        /// <summary>
        /// Prices one JDF: three part totals, then the printing charge with quantity, markup and
        /// extras, then MainFormula applies the product tax rate.
        /// </summary>
        public static decimal CalculateBasketItemPrice(string jdf, Guid? portalId, Hashtable priceParts, out bool priceError)
        {
            ClearPricePartsCosts();

            // The caller supplies the price parts, so the static fields reflect that hashtable
            // rather than formulas freshly loaded for portalId.
            SetStaticDocumentValues(jdf, priceParts);

            var xpath = new Xpath();

            // The totals stay as doubles here and are not put through the string round-trip that
            // the test-table methods use.
            double frontCoverCost = TotalPartCost(int.Parse(frontcoverclicks), double.Parse(frontcoverprintingcost, cultureFormat), double.Parse(frontcovermediacost, cultureFormat), int.Parse(frontcoversheets), double.Parse(frontcoverlaminatingcost, cultureFormat), double.Parse(additionalfrontcovercost, cultureFormat), double.Parse(frontcoverlabourcost, cultureFormat));
            double backCoverCost = TotalPartCost(int.Parse(backcoverclicks), double.Parse(backcoverprintingcost, cultureFormat), double.Parse(backcovermediacost, cultureFormat), int.Parse(backcoversheets), double.Parse(backcoverlaminatingcost, cultureFormat), double.Parse(additionalbackcovercost, cultureFormat), double.Parse(backcoverlabourcost, cultureFormat));
            double documentBodyCost = TotalPartCost(int.Parse(documentbodyclicks), double.Parse(documentbodyprintingcost, cultureFormat), double.Parse(documentbodymediacost, cultureFormat), int.Parse(documentbodysheets), double.Parse(documentbodylaminatingcost, cultureFormat), double.Parse(additionaldocumentbodycost, cultureFormat), double.Parse(documentbodylabourcost, cultureFormat));

            // Argument order matters: product price, JDF quantity, body, front cover, back cover,
            // binding, additional product, additional bundle, scaling, markup.
            double printingCost = TotalPrintingCharge(double.Parse(productprice, cultureFormat), int.Parse(GetJdfValueFromName("jdfdocumentquantity", jdf, xpath)), documentBodyCost, frontCoverCost, backCoverCost, double.Parse(bindingcost, cultureFormat), double.Parse(additionalproductcost, cultureFormat), double.Parse(additionalfulldocumentcost, cultureFormat), double.Parse(scalingcost, cultureFormat), double.Parse(productmarkup, cultureFormat));

            decimal totalPrice = decimal.Zero;

            // MainFormula's double result is turned into text and parsed with the current culture;
            // when parsing fails, TryParse leaves totalPrice at zero.
            Decimal.TryParse(MainFormula(printingCost, double.Parse(producttaxrate, cultureFormat)).ToString(), out totalPrice);
            // The shared pricingError flag is copied out as it stands after the calls above, so it
            // describes this item only.
            priceError = pricingError;
            return totalPrice;
        }

        /// <summary>
        /// Delivery is charged once per order, not per item, and is read from the static delivery
        /// fields that the basket's first JDF sets.
        /// </summary>
        public static decimal CalculateOrderDeliveryCost(Guid basketId, Guid? portalId, Hashtable pricePartsHashTable, SkylineEntities context)
        {
            decimal totalDeliveryPrice = decimal.Zero;
            // An empty basket skips all field updates and returns zero.
            if (BasketManager.GetBasketItems(basketId, context).Any())
            {
                ClearPricePartsCosts();

                // Only the first matching item's JDF is read, so priority and delivery choices on
                // other items have no effect on the charge.
                SetStaticDocumentValues(context.BasketItems.Where(bi => bi.BasketId == basketId).Select(bi => bi.Jdf).FirstOrDefault(), pricePartsHashTable);

                // The double is formatted and then parsed with the current culture on both sides,
                // so the round-trip keeps its decimal separator.
                totalDeliveryPrice = decimal.Parse(TotalDeliveryCost(double.Parse(prioritycost, cultureFormat), double.Parse(deliverycost, cultureFormat), double.Parse(deliverytax, cultureFormat)).ToString());

                return totalDeliveryPrice;
            }

            return totalDeliveryPrice;
        }

        /// <summary>
        /// Works out delivery by reading the priority and delivery-method choices straight from the
        /// JDF and looking up their option prices per portal. It does not use the static price-part
        /// fields.
        /// </summary>
        public static decimal CalculateOrderDeliveryCostV2(Guid basketId, Guid? portalId, SkylineEntities context)
        {
            decimal totalDeliveryPrice = decimal.Zero;

            // A missing portal id is passed to the lookups as Guid.Empty.
            Guid portalIdValue = (portalId.HasValue) ? portalId.GetValueOrDefault() : Guid.Empty;

            var basketItems = BasketManager.GetBasketItems(basketId, context);
            if (basketItems.Any())
            {
                // As in CalculateOrderDeliveryCost, only the first item's JDF decides the delivery
                // charge.
                var jdf = context.BasketItems.Where(bi => bi.BasketId == basketId).Select(bi => bi.Jdf).FirstOrDefault();

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(jdf);

                // Both keys come from the DeliveryIntent whose ID is 'id_2': the preferred service
                // level under DropIntent, and the preferred Method.
                var priorityKey = GetNodeAttribute(doc, "//DeliveryIntent[@ID='id_2']/DropIntent/ServiceLevel/@Preferred");
                var deliveryMethodKey = GetNodeAttribute(doc, "//DeliveryIntent[@ID='id_2']/Method/@Preferred");

                // The option groups are looked up by the literal names "Priority" and
                // "DeliveryMethod", with the JDF keys as option keys.
                decimal priorityCost = Zalrivex.Skyline.DatabaseLayer.Helpers.PricingHelper.GetOptionPrice(context, "Priority", priorityKey, portalIdValue);
                decimal deliveryCost = Zalrivex.Skyline.DatabaseLayer.Helpers.PricingHelper.GetOptionPrice(context, "DeliveryMethod", deliveryMethodKey, portalIdValue);

                // Unlike CalculateOrderDeliveryCost, the sum adds no delivery tax; it is just the
                // two option prices.
                totalDeliveryPrice += priorityCost + deliveryCost;
            }

            return totalDeliveryPrice;
        }

        /// <summary>
        /// Turns a pricing formula document into a single text query, filling in JDF values,
        /// constants and stored part prices.
        /// </summary>
        public static string GetFirstQuery(XmlDocument xml, string jdf, Guid? portalId, Hashtable pricePartsHashTable)
        {
            var xpath = new Xpath();

            var queryArr = new ArrayList();

            // Enumerating an XmlDocument visits its top-level nodes, which can include an XML
            // declaration; node names that match no branch yield an empty string.
            foreach (XmlNode node in xml)
            {
                // A "price" wrapper is unwrapped one level, so its children become the top-level
                // fragments of the query.
                if (node.Name.ToLower() == "price")
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        string query = ProcessPricingNode(childNode, jdf, xpath, portalId, pricePartsHashTable);
                        queryArr.Add(query);
                    }
                }
                else
                {
                    string query = ProcessPricingNode(node, jdf, xpath, portalId, pricePartsHashTable);
                    queryArr.Add(query);
                }
            }

            // The fragments are joined with single spaces, and every "elseif" in the result
            // becomes "else if".
            return GetQueryFromArrayList(queryArr);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Translates one formula element, by its lower-cased name, into a query fragment,
        /// recursing through "if" bodies and "(" operators. Any other name leaves the list empty
        /// and returns an empty string.
        /// </summary>
        private static string ProcessPricingNode(XmlNode node, string jdf, Xpath xpath, Guid? portalId, Hashtable pricePartsHashTable)
        {
            var queryArr = new ArrayList();

            // An "if" node wraps its children; for example
            // if/jdf(12)/operator(">")/numberconstant(10)/then/return/numberconstant(5) gives "if
            // 12 > 10 then", a newline, "return 5", then "end if".
            if (node.Name.ToLower() == "if")
            {
                queryArr.Add(node.Name);

                string condition = ReturnIfValue(node, xpath, jdf, portalId, pricePartsHashTable);
                queryArr.Add(condition);

                // The closing "end if" is emitted here rather than read from the XML, so every if
                // element closes itself.
                queryArr.Add(Environment.NewLine + "end if" + Environment.NewLine);
            }
            else if (node.Name.ToLower() == "elseif" || node.Name.ToLower() == "else")
            {
                // "else" gets a newline on both sides, but "elseif" only before it, because its
                // condition follows on the same line.
                if (node.Name.ToLower() == "else")
                {
                    queryArr.Add(Environment.NewLine + node.Name + Environment.NewLine);
                }
                else
                {
                    queryArr.Add(Environment.NewLine + node.Name);
                }
            }
            else if (node.Name.ToLower() == "operator")
            {
                // A "(" operator holds a sub-expression as child nodes; it is rendered recursively
                // and wrapped, giving text such as "( a + b )".
                if (node.Attributes["type"].Value == "(")
                {
                    queryArr.Add("(");

                    string returnValue = ReturnBracketsValue(node.ChildNodes, xpath, jdf, portalId, pricePartsHashTable);
                    queryArr.Add(returnValue);

                    queryArr.Add(")");
                }
                else
                {
                    // Any other operator's type attribute text is copied as it is, for example ">"
                    // or "*".
                    string type = node.Attributes["type"].Value;
                    queryArr.Add(type);
                }
            }
            else if (node.Name.ToLower() == "and" || node.Name.ToLower() == "or" || node.Name.ToLower() == "return")
            {
                // "return" starts a new line while "and" and "or" stay inline with the condition.
                if (node.Name.ToLower() == "return")
                {
                    queryArr.Add(Environment.NewLine + node.Name);
                }
                else
                {
                    queryArr.Add(node.Name);
                }
            }
            else if (node.Name.ToLower() == "then")
            {
                // The newline after "then" puts the branch body on its own line.
                queryArr.Add(node.Name + Environment.NewLine);
            }
            else if (node.Name.ToLower() == "jdf")
            {
                // A jdf node's value is looked up through the Xpath property its name refers to,
                // and it is already lower-cased at this point.
                string jdfName = node.Attributes["name"].Value;
                string jdfValue = GetJdfValue(node, jdf, xpath);
                string returnValue = string.Empty;
                // "-1" is not parsable to a number, so numup values are always passed as strings
                if (jdfName.ToLower().Contains("numup"))
                {
                    returnValue = "\"" + jdfValue + "\"";
                }
                else
                {
                    // decimal.Parse uses the current culture; the value is then re-emitted in
                    // en-GB format, so "12" stays "12" and the query always uses a dot as
                    // separator.
                    try
                    {
                        var currentDecimalValue = decimal.Parse(jdfValue);
                        returnValue = currentDecimalValue.ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);
                    }
                    catch (Exception)
                    {
                    }

                    // This runs even after a numeric match; because values are lower-cased, "true"
                    // becomes "True" and "false" becomes "False".
                    try
                    {
                        returnValue = bool.Parse(jdfValue).ToString();
                    }
                    catch (Exception)
                    {
                    }

                    // Anything that is neither a number nor a boolean is quoted so the query
                    // treats it as text.
                    if (returnValue == string.Empty)
                    {
                        returnValue = "\"" + jdfValue + "\"";
                    }
                }

                queryArr.Add(returnValue);
            }
            else if (node.Name.ToLower() == "control")
            {
                // The three known control types all give the value attribute as a string, which is
                // quoted below.
                Object value = ReturnControlValue(node);

                // Types are compared exactly, so only string and decimal values produce output.
                if (value.GetType() == typeof(string))
                {
                    string returnValue = value.ToString();
                    queryArr.Add("\"" + returnValue + "\"");
                }
                else if (value.GetType() == typeof(decimal))
                {
                    decimal returnValue = (decimal)value;

                    queryArr.Add(returnValue.ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat));
                }
            }
            else if (node.Name.ToLower() == "part")
            {
                // Part nodes take the price already stored for that part name; GetPartValue throws
                // when none is stored.
                string partValue = GetPartValue(node, jdf, xpath, portalId, pricePartsHashTable);
                queryArr.Add(partValue);
            }
            else if (node.Name.ToLower() == "numberconstant")
            {
                // A numeric constant goes through decimal.Parse, which throws on non-numeric text,
                // and is then re-emitted in en-GB format.
                string constantValue = decimal.Parse(ConstantValue(node, pricePartsHashTable)).ToString(CultureInfo.GetCultureInfo("en-GB").NumberFormat);
                queryArr.Add(constantValue);
            }
            else if (node.Name.ToLower() == "stringconstant")
            {
                // String constants are quoted without escaping, so the constant text is placed
                // between the quotes exactly as it is.
                string constantValue = ConstantValue(node, pricePartsHashTable);
                queryArr.Add("\"" + constantValue + "\"");
            }

            return GetQueryFromArrayList(queryArr);
        }

        /// <summary>
        /// Renders the children of a "(" operator in document order; the caller adds the
        /// surrounding brackets.
        /// </summary>
        private static string ReturnBracketsValue(XmlNodeList bracket, Xpath xpath, string jdf, Guid? portalId, Hashtable pricePartsHashTable)
        {
            var bracketValue = new ArrayList();

            foreach (XmlNode node in bracket)
            {
                bracketValue.Add(ProcessPricingNode(node, jdf, xpath, portalId, pricePartsHashTable));
            }

            return GetQueryFromArrayList(bracketValue);
        }

        /// <summary>
        /// Renders the children of an if element, including its then, return, elseif and else
        /// children, so the whole branch structure sits inside one if fragment.
        /// </summary>
        private static string ReturnIfValue(XmlNode condition, Xpath xpath, string jdf, Guid? portalId, Hashtable pricePartsHashTable)
        {
            var returnValues = new ArrayList();

            // A node that is not "if", or that has no children, gives an empty string.
            if (condition.Name.ToLower() == "if" && condition.HasChildNodes)
            {
                foreach (XmlNode node in condition.ChildNodes)
                {
                    returnValues.Add(ProcessPricingNode(node, jdf, xpath, portalId, pricePartsHashTable));
                }
            }

            return GetQueryFromArrayList(returnValues);
        }

        /// <summary>
        /// Reads a control's value attribute for the label, textbox and numberbox control types;
        /// any other controltype returns null.
        /// </summary>
        private static Object ReturnControlValue(XmlNode node)
        {
            object value = null;

            // The controltype match is case-sensitive, unlike the element-name checks in
            // ProcessPricingNode.
            switch (node.Attributes["controltype"].Value)
            {
                case "label":
                    value = node.Attributes["value"].Value;
                    break;

                case "textbox":
                    value = node.Attributes["value"].Value;
                    break;

                case "numberbox":
                    value = node.Attributes["value"].Value;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Uses the node's name attribute, for example "jdfdocumentquantity", as the key passed to
        /// GetJdfValueFromName.
        /// </summary>
        private static string GetJdfValue(XmlNode node, string jdf, Xpath xpath)
        {
            return GetJdfValueFromName(node.Attributes["name"].Value, jdf, xpath);
        }

        /// <summary>
        /// Maps a formula name to an XPath held on an Xpath property, then reads that path from the
        /// JDF text.
        /// </summary>
        private static string GetJdfValueFromName(string name, string jdf, Xpath xpath)
        {
            // Every "jdf" in the lower-cased name is removed, and the property is matched
            // case-insensitively; a name with no matching property makes GetProperty return null,
            // and the GetValue call then throws.
            string xp = xpath.GetType().GetProperty(name.ToLower().Replace("jdf", string.Empty), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase).GetValue(xpath, null).ToString();

            // The result is lower-cased, which is why the boolean check in ProcessPricingNode sees
            // "true" and "false".
            return EntityLibrary.JdfHelper.GetJdfValue(xp, jdf).ToLower();
        }

        /// <summary>
        /// Returns the stored price for a part; the result depends only on the part name and what
        /// GetStoredPart holds.
        /// </summary>
        private static string GetPartValue(XmlNode node, string jdf, Xpath xpath, Guid? portalId, Hashtable priceParts)
        {
            bool subtask = false;

            // A "global" attribute must be "true" or "false" in any case; other text makes
            // bool.Parse throw.
            if (node.Attributes["global"] != null)
            {
                subtask = bool.Parse(node.Attributes["global"].Value);
            }

            string partName = node.Attributes["name"].Value;
            // An empty or null stored value counts as missing on both paths below.
            string price = GetStoredPart(partName);

            // A global part and a local part return the same stored value; they differ only in the
            // exception message when that value is missing.
            if (subtask)
            {
                if (string.IsNullOrEmpty(price))
                {
                    throw new Exception("Global Part " + partName + " is missing");
                }

                return price;
            }

            if (!string.IsNullOrEmpty(price))
            {
                return price;
            }

            throw new Exception("There is not a stored value available for: " + partName);
        }

        /// <summary>
        /// Loads a price part by name and portal and returns the constantvalue of its query; a
        /// missing part gives an empty string.
        /// </summary>
        private static string GetConstantValue(string name, Guid? portalId)
        {
            string constvalue = string.Empty;

            PricePartEntity pricePart = GetPricePart(name, portalId);
            if (pricePart == null)
            {
                return string.Empty;
            }
            XmlDocument xpartquery = new XmlDocument();
            xpartquery.LoadXml(pricePart.PricePartQuery);
            // Each top-level node of the part query overwrites constvalue, so the last one wins.
            foreach (XmlNode node in xpartquery)
            {
                constvalue = node.Attributes["constantvalue"].Value;
            }

            return constvalue;
        }

        /// <summary>
        /// The value of a constant node: its own constantvalue, or, where the node only names the
        /// constant (as the formula editor writes it), the value of the constant of that name among
        /// the price parts.
        /// </summary>
        private static string ConstantValue(XmlNode node, Hashtable priceParts)
        {
            // An inline constantvalue takes priority over any constant of the same name among the
            // price parts.
            if (node.Attributes["constantvalue"] != null)
            {
                return node.Attributes["constantvalue"].Value;
            }
            XmlDocument constant = new XmlDocument();
            // Hashtable keys are lower-case part names, and each value is an XML string whose root
            // element carries the constantvalue attribute.
            constant.LoadXml((string)priceParts[node.Attributes["name"].Value.ToLower()]);
            return constant.DocumentElement.Attributes["constantvalue"].Value;
        }

        /// <summary>
        /// Joins fragments with single spaces and rewrites "elseif" to "else if"; for example
        /// ["if", "a &gt; 1", "then"] becomes "if a &gt; 1 then".
        /// </summary>
        private static string GetQueryFromArrayList(ArrayList arr)
        {
            string query = string.Empty;

            foreach (object obj in arr)
            {
                // Once text exists, every further item adds a space, even an empty one, so empty
                // fragments can leave doubled spaces.
                if (query != string.Empty)
                {
                    query = query + " " + obj;
                }
                else
                {
                    // Leading nulls and empty strings add nothing, so the result never begins with
                    // a space.
                    if (obj == null)
                    {
                        query = string.Empty;
                    }
                    else
                        query = obj.ToString();
                }
            }

            // The replacement acts on the whole text, including quoted values, so any "elseif"
            // inside a string constant changes too.
            return query.Replace("elseif", "else if");
        }

        #endregion Private Methods
    }
}
