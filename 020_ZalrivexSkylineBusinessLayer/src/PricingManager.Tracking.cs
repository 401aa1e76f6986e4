/*
 * Prices orders and maintains a portal's price parts through LLBLGen adapters. GetPartsUsingPart
 * finds other price parts whose XML query names a given part, escaping that name for both the
 * XQuery literal and the SQL text it ends up in. IsPricePartAssigned and DeletePortalPricing read
 * and remove a portal's part links, parts and sections. AddPricesToTrackingFromEntities walks each
 * order detail under pricingLock and fills class-level cost strings from its JDF and the portal's
 * formulas. It derives item and order totals from them, then saves one order tracking row followed
 * by its item rows.
 */
using System.Data;
using Zalrivex.Skyline.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.BusinessLayer.Expressions;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PricingManager
    {
        /// <summary>
        /// Returns a DataTable with one row per other price part whose PricePartQuery XML contains
        /// a price, numberconstant or stringconstant element whose name attribute equals the
        /// lowercased partName.
        /// </summary>
        public static System.Data.DataTable GetPartsUsingPart(string partName, System.Guid currentPartId)
        {
            // The name is lowercased before matching, so the search only finds elements whose name
            // attribute is stored in lowercase. For example, partName Ink gives the XPath
            // //price[@name="ink"].
            string partNameLiteral = EscapeXQueryStringLiteral(partName.ToLower());
            string strToCheck = "//price[@name=\"" + partNameLiteral + "\"]";
            string strToCheckFromStringConst = "//numberconstant[@name=\"" + partNameLiteral + "\"]";
            string stringConstantPrint = "//stringconstant[@name=\"" + partNameLiteral + "\"]";

            // this next bit makes sure that if a single ' appears in the description, it still works.
            strToCheck = strToCheck.Replace("'", "''");
            // Example: a part named O'Neil becomes //numberconstant[@name="o''neil"] after this
            // doubling.
            strToCheckFromStringConst = strToCheckFromStringConst.Replace("'", "''");
            stringConstantPrint = stringConstantPrint.Replace("'", "''");
            // Five columns: the part id, its name, and three copies of PricePartQuery. The
            // expressions set below replace those copies, and the aliases keep them apart in the
            // returned table.
            ResultsetFields resultFields = new ResultsetFields(5);
            resultFields.DefineField(PricePartFields.PricePartId, 0);
            resultFields.DefineField(PricePartFields.Name, 1);
            resultFields.DefineField(PricePartFields.PricePartQuery, 2, "priceQuery");
            resultFields.DefineField(PricePartFields.PricePartQuery, 3, "numberConst");
            resultFields.DefineField(PricePartFields.PricePartQuery, 4, "stringConst");

            // All three checks run against the same XML column, each for one element kind. Their
            // results are compared with 1 in the filter below.
            XQueryExpression expression = new XQueryExpression(PricePartFields.PricePartQuery, strToCheck, XQueryExpression.QueryMethods.Exist);
            XQueryExpression expression2 = new XQueryExpression(PricePartFields.PricePartQuery, strToCheckFromStringConst, XQueryExpression.QueryMethods.Exist);
            XQueryExpression expression3 = new XQueryExpression(PricePartFields.PricePartQuery, stringConstantPrint, XQueryExpression.QueryMethods.Exist);
            resultFields[2].SetExpression(expression);
            resultFields[3].SetExpression(expression2);
            resultFields[4].SetExpression(expression3);

            IRelationPredicateBucket filter = new RelationPredicateBucket();

            // The three existence tests are grouped with OR before the id test is ANDed on. A part
            // therefore matches if any one kind of reference is found, and the part being edited
            // never lists itself.
            PredicateExpression pe = new PredicateExpression();
            pe.Add(((EntityField2)resultFields[2]) == 1);
            pe.AddWithOr(((EntityField2)resultFields[3]) == 1);
            pe.AddWithOr(((EntityField2)resultFields[4]) == 1);
            filter.PredicateExpression.Add(pe);
            filter.PredicateExpression.AddWithAnd(((EntityField2)resultFields[0]) != currentPartId);

            System.Data.DataTable dt = new DataTable();
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // Arguments: no row limit (0), no sorting, duplicates allowed and no grouping. The
                // three flag columns show which kind of reference matched for each row.
                adapter.FetchTypedList(resultFields, dt, filter, 0, null, true, null);
            }
            return dt;
        }

        /// <summary>
        /// Only ampersand and double quote are escaped here. Apostrophes are left alone because the
        /// caller doubles them afterwards for SQL.
        /// </summary>
        private static string EscapeXQueryStringLiteral(string value)
        {
            // Ampersand must be replaced first, or the "&" inside the "&quot;" added for a quote
            // would be escaped again. Example: a"b&c becomes a&quot;b&amp;c.
            return value.Replace("&", "&amp;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// Fetches every link row for this part and portal pair and reports true when at least one
        /// exists. An id with no link rows gives false.
        /// </summary>
        public static bool IsPricePartAssigned(System.Guid pricePartId, System.Guid portalId)
        {
            EntityCollection pricingCollection = new EntityCollection(new PortalPricePartEntityFactory());

            IRelationPredicateBucket firstfilter = new RelationPredicateBucket();

            firstfilter.PredicateExpression.Add(PortalPricePartFields.PortalId == portalId);
            firstfilter.PredicateExpression.Add(PortalPricePartFields.PricePartId == pricePartId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pricingCollection, firstfilter);
            }

            if (pricingCollection.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds VB source text for a function numup, one statement per line joined with
        /// Environment.NewLine. In that code, numup("3 4") splits on the space and returns 3 * 4 =
        /// 12, and an empty string returns 1.
        /// </summary>
        private static string ReturnPredefinedFunctions()
        {
            string function = "Public Function numup(ByVal numberup As String) As Integer" + System.Environment.NewLine;
            function += "if numberup <> string.empty then" + System.Environment.NewLine;
            function += "Dim numbers As String() = numberup.Split(\" \")" + System.Environment.NewLine;
            function += "Dim num1 As Integer = Integer.Parse(numbers(0))" + System.Environment.NewLine;
            function += "Dim num2 As Integer = Integer.Parse(numbers(1))" + System.Environment.NewLine;
            function += "Return num1 * num2" + System.Environment.NewLine;
            function += "Else" + System.Environment.NewLine;
            function += "Return 1" + System.Environment.NewLine;
            function += "End If" + System.Environment.NewLine;
            function += "End Function" + System.Environment.NewLine;
            return function;
        }

        public static void DeletePortalPricing(System.Guid portalId)
        {
            // One adapter serves every fetch, update and delete below, and they run in the order
            // written.
            DataAccessAdapter adapter = new DataAccessAdapter();
            #region Delete Prices
            EntityCollection pricingCollection = new EntityCollection(new PortalPricePartEntityFactory());

            IRelationPredicateBucket firstfilter = new RelationPredicateBucket();

            firstfilter.PredicateExpression.Add(PortalPricePartFields.PortalId == portalId);

            // The portal's price part links are fetched and then deleted before the parts
            // themselves.
            adapter.FetchEntityCollection(pricingCollection, firstfilter);
            adapter.DeleteEntityCollection(pricingCollection);
            #endregion
            #region Delete Parts
            EntityCollection partnCollection = new EntityCollection(new PricePartEntityFactory());
            IRelationPredicateBucket secondfilter = new RelationPredicateBucket();
            secondfilter.PredicateExpression.Add(PricePartFields.PortalId == portalId);
            // Removes every price part whose PortalId is this portal.
            adapter.FetchEntityCollection(partnCollection, secondfilter);
            adapter.DeleteEntityCollection(partnCollection);
            #endregion
            #region Delete Associated Sections
            EntityCollection sectionCollec = new EntityCollection(new PriceSectionEntityFactory());
            IRelationPredicateBucket thirdfilter = new RelationPredicateBucket();
            thirdfilter.PredicateExpression.Add(PriceSectionFields.PortalId == portalId);
            adapter.FetchEntityCollection(sectionCollec, thirdfilter);
            // For each of the portal's sections, one direct UPDATE sets PortalId to null on any
            // price part still in that section. The template entity has only PortalId set, so only
            // that column is written.
            foreach (PriceSectionEntity entity in sectionCollec)
            {
                PricePartEntity pricepart = new PricePartEntity();
                pricepart.PortalId = null;
                IRelationPredicateBucket filter = new RelationPredicateBucket();
                filter.PredicateExpression.Add(PricePartFields.PriceSectionId == entity.PriceSectionId);
                adapter.UpdateEntitiesDirectly(pricepart, filter);
            }
            // Sections are deleted only after the loop has detached the parts that reference them.
            adapter.DeleteEntityCollection(sectionCollec);
            #endregion
        }

        public static string GetControlId(string controlType)
        {
            // Guid.ToString gives 32 hex digits in five hyphenated groups. Replacing the hyphens
            // leaves digits, letters and four underscores after the controlType prefix, for
            // example btn3f2a..._....
            return controlType + System.Guid.NewGuid().ToString().Replace("-", "_");
        }

        public static void AddPricesToTrackingFromEntities(System.Guid orderId, System.Guid? pricingPortalGuid, SkylineEntities context)
        {

            // orderPriceId ties the single tracking row to every item row saved at the end.
            EntityCollection orderCollection = OrderManager.GetOrderDetailsWithoutXml(orderId);

            System.Guid orderPriceId = System.Guid.NewGuid();

            // The portal's formulas are fetched once and reused for every order detail.
            System.Collections.Hashtable allformulas = GetAllPricingFormulas(pricingPortalGuid);
            double totalcost = 0;
            double totalDeliveryCost = 0;
            System.Collections.ArrayList CollectionToSave = new System.Collections.ArrayList();
            OrderPriceTrackingEntity trackingEntity = new OrderPriceTrackingEntity();
            trackingEntity.OrderId = orderId;
            trackingEntity.OrderPriceId = orderPriceId;
            // The lock covers the whole loop. One thread at a time runs the sequence of clearing,
            // setting and reading the class-level values such as backcoverclicks for each detail.
            lock (pricingLock)
            foreach (OrderDetailEntity orderDetail in orderCollection)
            {
                string xmlString = orderDetail.Jdf;
                int documentQuantity = 0;
                double taxCost = 0;
                double taxDeliveryCost = 0;
                double totalItemCost = 0;
                double totalBackCoverCost = 0;
                double totalFrontCoverCost = 0;
                double totalBodyCost = 0;

                Zalrivex.Skyline.EntityLayer.Configuration.Xpath configXpath = new Zalrivex.Skyline.EntityLayer.Configuration.Xpath();
                // int.Parse throws if the JDF quantity is missing or not a whole number, which
                // stops the whole order before anything is saved.
                documentQuantity = int.Parse(GetJdfValueFromName("jdfdocumentquantity", xmlString, configXpath));

                // These two calls must run before the parses below, which read the class-level
                // strings such as backcoverclicks and productprice.
                ClearPricePartsCosts();
                SetStaticDocumentValues(xmlString, allformulas);

                // Each TotalPartCost call receives clicks, printing cost, media cost, sheets,
                // laminating, additional and labour for one part of the document, in that order.
                totalBackCoverCost = TotalPartCost(
                    int.Parse(backcoverclicks),
                    double.Parse(backcoverprintingcost, cultureFormat),
                    double.Parse(backcovermediacost, cultureFormat),
                    int.Parse(backcoversheets),
                    double.Parse(backcoverlaminatingcost, cultureFormat),
                    double.Parse(additionalbackcovercost, cultureFormat),
                    double.Parse(backcoverlabourcost, cultureFormat));

                totalFrontCoverCost = TotalPartCost(
                    int.Parse(frontcoverclicks),
                    double.Parse(frontcoverprintingcost, cultureFormat),
                    double.Parse(frontcovermediacost, cultureFormat),
                    int.Parse(frontcoversheets),
                    double.Parse(frontcoverlaminatingcost, cultureFormat),
                    double.Parse(additionalfrontcovercost, cultureFormat),
                    double.Parse(frontcoverlabourcost, cultureFormat));

                totalBodyCost = TotalPartCost(
                    int.Parse(documentbodyclicks),
                    double.Parse(documentbodyprintingcost, cultureFormat),
                    double.Parse(documentbodymediacost, cultureFormat),
                    int.Parse(documentbodysheets),
                    double.Parse(documentbodylaminatingcost, cultureFormat),
                    double.Parse(additionaldocumentbodycost, cultureFormat),
                    double.Parse(documentbodylabourcost, cultureFormat));

                // ProductMarkUpAmount below receives exactly the same ten arguments as this call,
                // so the two stay consistent.
                double totalPrintingcharge = TotalPrintingCharge(
                    double.Parse(productprice, cultureFormat),
                    documentQuantity,
                    totalBodyCost,
                    totalFrontCoverCost,
                    totalBackCoverCost,
                    double.Parse(bindingcost, cultureFormat),
                    double.Parse(additionalproductcost, cultureFormat),
                    double.Parse(additionalfulldocumentcost, cultureFormat),
                    double.Parse(scalingcost, cultureFormat),
                    double.Parse(productmarkup, cultureFormat));

                // Assigned, not added, on each pass. FullOrderCost therefore uses the delivery
                // total computed for the last order detail.
                totalDeliveryCost = TotalDeliveryCost(
                    double.Parse(prioritycost, cultureFormat),
                    double.Parse(deliverycost, cultureFormat),
                    double.Parse(deliverytax, cultureFormat));

                double productmarkupAmount = ProductMarkUpAmount(
                    double.Parse(productprice, cultureFormat),
                    documentQuantity,
                    totalBodyCost,
                    totalFrontCoverCost,
                    totalBackCoverCost,
                    double.Parse(bindingcost, cultureFormat),
                    double.Parse(additionalproductcost, cultureFormat),
                    double.Parse(additionalfulldocumentcost, cultureFormat),
                    double.Parse(scalingcost, cultureFormat),
                    double.Parse(productmarkup, cultureFormat));

                // Delivery tax is a percentage of priority plus delivery. For example, priority 5
                // and delivery 10 at a rate of 20 give (15 / 100) * 20 = 3.
                taxDeliveryCost = ((double.Parse(prioritycost, cultureFormat) + double.Parse(deliverycost, cultureFormat)) / 100) * double.Parse(deliverytax, cultureFormat);

                // For example, a printing charge of 200 at a tax rate of 20 gives 40, so
                // totalItemCost becomes 240.
                taxCost = (totalPrintingcharge / 100) * double.Parse(producttaxrate, cultureFormat);

                totalItemCost = totalPrintingcharge + taxCost;

                OrderItemPriceTrackingEntity itemtrack = new OrderItemPriceTrackingEntity();
                itemtrack.OrderPriceId = orderPriceId;
                itemtrack.OrderDetailId = orderDetail.OrderDetailId;
                // Each double is turned into decimal by formatting it as text with en-GB number
                // format and parsing it back with cultureFormat. Both formats must read the
                // decimal separator the same way.
                itemtrack.TotalBodyCost = decimal.Parse(totalBodyCost.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat) * documentQuantity;
                itemtrack.TotalFrontCoverCost = decimal.Parse(totalFrontCoverCost.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat) * documentQuantity;
                itemtrack.TotalBackCoverCost = decimal.Parse(totalBackCoverCost.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat) * documentQuantity;
                itemtrack.Binding = decimal.Parse(bindingcost, cultureFormat) * documentQuantity;
                itemtrack.ProductMarkUp = decimal.Parse(productmarkupAmount.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat);
                // Printing cost scales by clicks and quantity. For example, 0.05 * 100 clicks * 10
                // copies = 50.
                itemtrack.BackCoverPrintingCost = decimal.Parse(backcoverprintingcost, cultureFormat) * int.Parse(backcoverclicks) * documentQuantity;
                itemtrack.FrontCoverPrintingCost = decimal.Parse(frontcoverprintingcost, cultureFormat) * int.Parse(frontcoverclicks) * documentQuantity;
                itemtrack.BodyPrintingCost = decimal.Parse(documentbodyprintingcost, cultureFormat) * int.Parse(documentbodyclicks) * documentQuantity;
                itemtrack.BackCoverLaminating = decimal.Parse(backcoverlaminatingcost, cultureFormat) * int.Parse(backcoversheets) * documentQuantity;
                itemtrack.FrontCoverLaminating = decimal.Parse(frontcoverlaminatingcost, cultureFormat) * int.Parse(frontcoversheets) * documentQuantity;
                itemtrack.BodyLaminating = decimal.Parse(documentbodylaminatingcost, cultureFormat) * int.Parse(documentbodysheets) * documentQuantity;

                // A product price of -1 is stored as -1 rather than multiplied by the quantity.
                itemtrack.ProductPrice = decimal.Parse(productprice, cultureFormat) == -1 ? -1 : decimal.Parse(productprice, cultureFormat) * documentQuantity;

                itemtrack.BackCoverLabour = decimal.Parse(backcoverlabourcost, cultureFormat) * documentQuantity;
                itemtrack.FrontCoverLabour = decimal.Parse(frontcoverlabourcost, cultureFormat) * documentQuantity;
                itemtrack.BodyLabour = decimal.Parse(documentbodylabourcost, cultureFormat) * documentQuantity;
                itemtrack.BackCoverMediaCost = decimal.Parse(backcovermediacost, cultureFormat) * int.Parse(backcoversheets) * documentQuantity;
                itemtrack.FrontCoverMediaCost = decimal.Parse(frontcovermediacost, cultureFormat) * int.Parse(frontcoversheets) * documentQuantity;
                itemtrack.BodyMediaCost = decimal.Parse(documentbodymediacost, cultureFormat) * int.Parse(documentbodysheets) * documentQuantity;
                itemtrack.AdditionalBackCoverCost = decimal.Parse(additionalbackcovercost, cultureFormat) * int.Parse(backcoversheets) * documentQuantity;
                itemtrack.AdditionalFrontCoverCost = decimal.Parse(additionalfrontcovercost, cultureFormat) * int.Parse(frontcoversheets) * documentQuantity;
                itemtrack.AdditionalBodyCost = decimal.Parse(additionaldocumentbodycost, cultureFormat) * int.Parse(documentbodysheets) * documentQuantity;
                // Scaling, ProductMarkUp, ProductTax and TotalItemCost are stored as computed,
                // without multiplying by documentQuantity.
                itemtrack.Scaling = decimal.Parse(scalingcost, cultureFormat);
                itemtrack.ProductTax = decimal.Parse(taxCost.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat);
                itemtrack.TotalItemCost = decimal.Parse(totalItemCost.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat);

                // The order-level delivery, priority and delivery tax take their value from the
                // first order detail that yields a non-zero amount. Later details do not overwrite
                // it.
                if (trackingEntity.Delivery == decimal.Zero)
                {
                    trackingEntity.Delivery = decimal.Parse(deliverycost, cultureFormat);
                }
                if (trackingEntity.Priority == decimal.Zero)
                {
                    trackingEntity.Priority = decimal.Parse(prioritycost, cultureFormat);
                }
                if (trackingEntity.DeliveryTax == decimal.Zero)
                {
                    trackingEntity.DeliveryTax = decimal.Parse(taxDeliveryCost.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat);
                }
                totalcost += totalItemCost;
                CollectionToSave.Add(itemtrack);
            }
            // Full order cost is the sum of every item's cost including tax, plus the delivery
            // total described above.
            trackingEntity.FullOrderCost = decimal.Parse((totalcost + totalDeliveryCost).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat), cultureFormat);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The tracking row is saved before its items, each of which carries the same
                // orderPriceId.
                adapter.SaveEntity(trackingEntity);
                foreach (OrderItemPriceTrackingEntity entity in CollectionToSave)
                {
                    adapter.SaveEntity(entity);
                }
            }
        }
    }
}
