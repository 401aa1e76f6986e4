/*
 * Prices the optional extras of a basket item and handles the quote workflow for orders. The
 * per-document and per-order methods read a basket item's additional-field rows and price each one
 * with GetAdditonalFieldPrice from checkbox or dropdown rates. They write each cost back to its
 * row and delete document field rows for fields the product no longer offers. GetCoverMediaCost
 * prices one cover and records its parts in a PricingPart. The quote methods use LLBLGen adapters
 * to list, save and complete quotes. QuoteComplete clears the order's awaiting flag before it
 * emails the customer.
 */
using Zalrivex.Skyline.CostManager.Businesslayer;
using Zalrivex.Skyline.CostManager.Databaselayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Jdf.Builders;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Library.DTOs.Pricing;
using Zalrivex.Skyline.NewCostManager.Businesslayer;
using Zalrivex.Skyline.NewCostManager.Databaselayer.Helpers;
using Zalrivex.Skyline.Objects.CostManager;
using Zalrivex.Skyline.Objects.EntityFramework;
using Zalrivex.Skyline.Objects.Pricing;
using Zalrivex.Skyline.Objects.PricingParts;
using Zalrivex.Skyline.SqlServerDataLayer;
using Ghostscript.NET;
using Ghostscript.NET.Processor;
using Ghostscript.NET.Rasterizer;
using HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Security;
using System.Xml;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PricingManager
    {
        #region CalculatePrice

        /// <summary>
        ///     Gets the addtional fields prices per document.
        /// </summary>
        /// <param name="basketItemId">The item identifier.</param>
        /// <returns></returns>
        private static decimal GetAdditionalFieldsPricesPerDocument(Guid basketItemId, Guid portalId, int numPages, double numSheets)
        {
            var classDebugHeader = "PricingManager";
            var methodDebugHeader = "GetAdditionalFieldsPricesPerDocument";
            Logging.DebugLog(classDebugHeader, methodDebugHeader, "basketItemId = " + basketItemId + " portalId = " + portalId + " numPages = " + numPages + " numShhets = " + numSheets);


            // The total starts at zero and is returned unchanged when the id is empty or the
            // basket item has no additional-field rows.
            var additionalFieldPrices = default(decimal);

            // An empty id returns before any database context is opened.
            if (basketItemId == Guid.Empty)
            {
                Logging.DebugLog("itemId == Guid.Empty additionalFieldPrices = 0");
                return additionalFieldPrices;
            }

            using (var context = new SkylineEntities())
            {
                // ToList loads the rows as tracked entities, so the loop can change their
                // AdditionalFieldCost and run more queries on the same context. SaveChanges then
                // writes those changes.
                var basketItemAdditionalFields =
                    context.BasketItemAdditionalFields.Where(dafs => dafs.BasketId == basketItemId).ToList();

                if (basketItemAdditionalFields.Any())
                {
                    Logging.DebugLog("basketItemAdditionalFields count = " +
                                     basketItemAdditionalFields.Count());
                    foreach (var basketItemAdditionalField in basketItemAdditionalFields)
                    {
                        var additionalFieldId = basketItemAdditionalField.AdditionalFieldId;
                        // The product id is looked up again on each pass, but it depends only on
                        // basketItemId, so every pass gets the same value.
                        var productId = context.BasketItems.Where(bi => bi.ItemId == basketItemId).Select(bi => bi.ProductId).FirstOrDefault();
                        Logging.DebugLog("Checking if addtional field ID '"+ additionalFieldId.ToString() + "' is still assigned to the product ID '"+ productId.ToString() + "'");

                        var productAdditionalFields = context.AdditionalFieldAssignments.Where(ada => ada.ProductId == productId && ada.AdditionalFieldId == additionalFieldId).FirstOrDefault();

                        // A field the product no longer offers is left out of the total. Its
                        // DocumentAdditionalFields row on the basket item's own document is
                        // removed, and the basket field row itself is kept.
                        if (productAdditionalFields == null)
                        {
                            Logging.DebugLog("The addtional field is no longer assinged to this product! Deleting it from the Document Additional Fields");
                            //Get it anyway
                            var documentId = context.BasketItems.Where(bi => bi.ItemId == basketItemId).Select(bi => bi.DocumentId).FirstOrDefault();
                            // The row to delete is matched by field id and by the basket item's
                            // own DocumentId. When no such row exists, nothing is removed.
                            var documentAdditionalField = context.DocumentAdditionalFields.Where(daf => daf.AdditionalFieldId == additionalFieldId && daf.DocumentId == documentId).FirstOrDefault();

                            if(documentAdditionalField != null)
                            {
                                // Remove only marks the row for deletion. It leaves the database
                                // when SaveChanges runs after the loop.
                                context.DocumentAdditionalFields.Remove(documentAdditionalField);
                            }
                            // Skipping the field adds nothing to the total and leaves its stored
                            // AdditionalFieldCost as it was.
                            continue;
                        }

                        var additionalFieldValue = basketItemAdditionalField.AdditionalFieldValue;
                        var additionalFieldPrice=GetAdditonalFieldPrice(portalId, additionalFieldId, additionalFieldValue, context, numPages, numSheets);
                        // The price is stored on the tracked row as a double, so the basket shows
                        // each field's cost apart from the summed total.
                        basketItemAdditionalField.AdditionalFieldCost = (double)additionalFieldPrice;
                        additionalFieldPrices += additionalFieldPrice;
                    }
                    // One SaveChanges commits both the cost updates and the staged removals. It
                    // runs only when rows were found, and if it throws, no total is returned.
                    context.SaveChanges();
                }
                else
                {
                    Logging.DebugLog("No basketItemAdditionalFields");
                }
            }

            return additionalFieldPrices;
        }

        /// <summary>
        /// Every unpriceable case returns zero: a null field id, a field not found for this portal,
        /// an unchecked or unparsable checkbox, an unmatched dropdown item, or any other control
        /// type. Otherwise the price is costPerPage × numPages + costPerDocument. For example, a
        /// ticked checkbox with 0.05 per page, 20 pages and 1.00 per document gives 0.05 × 20 +
        /// 1.00 = 2.00.
        /// </summary>
        public static decimal GetAdditonalFieldPrice(Guid portalId, Guid? additionalFieldId, string additionalFieldValue, SkylineEntities context, int numPages, double numSheets)
        {
            if (!additionalFieldId.HasValue)
            {
                return decimal.Zero;
            }
            // Filtering on PortalId as well means a field id that belongs to another portal prices
            // at zero.
            var additionalField = context.AdditionalFields.Where(af => af.PortalId == portalId && af.AdditionalFieldId == additionalFieldId).FirstOrDefault();

            if (additionalField == null)
            {
                return decimal.Zero;
            }

            var controlType = additionalField.ControlType;
            var controlId = additionalField.ControlId;

            Logging.DebugLog(
                "controlType = " + controlType);

            AdditionalDropdown ddlPrice = null;

            // The switch compares strings exactly and case-sensitively, so only "checkbox" and
            // "dropdown" are priced. A value such as "CheckBox" falls to the default and returns
            // zero.
            switch (controlType)
            {
                case "checkbox":
                    var additionalPriceTest = false;
                    // bool.TryParse accepts "true" in any letter case, with surrounding
                    // whitespace. Values such as "1", "on", null or empty fail the parse, leave
                    // the flag false, and make the field free.
                    bool.TryParse(additionalFieldValue, out additionalPriceTest);

                    if (!additionalPriceTest)
                    {
                        return decimal.Zero;
                    }
                    break;

                case "dropdown":
                    // The dropdown rate row is matched by portal, by the field's ControlId, and by
                    // the chosen value as exact Item text. The row is kept in ddlPrice for use
                    // after the switch.
                    ddlPrice = context.AdditionalDropdowns.Where(ad => ad.PortalId == portalId && ad.ControlId == controlId && ad.Item == additionalFieldValue).FirstOrDefault();

                    if (ddlPrice == null)
                    {
                        return decimal.Zero;
                    }
                    break;

                default:
                    return decimal.Zero;
            }

            // Only a ticked checkbox, or a dropdown whose ddlPrice was found, gets past the
            // switch. That is why the else branch can read ddlPrice without a null check.
            if (controlType == "checkbox")
            {
                // Missing rates count as zero through GetValueOrDefault, so a field with only a
                // per-document rate still prices correctly.
                var costPerPage = additionalField.CheckBoxCostPerPage.GetValueOrDefault();
                var costPerDoc = additionalField.CheckBoxCostPerDocument.GetValueOrDefault();
                var additionalPrice = (costPerPage * numPages) + costPerDoc;

                Logging.DebugLog(
                    "additionalPrice = " + additionalPrice + " (" + costPerPage + "*" + numPages + ")+" + costPerDoc);
                return (decimal)additionalPrice;
            }

            else
            {
                // The dropdown uses the rates on the chosen item's row, not on the field, so each
                // option can carry its own per-page and per-document cost.
                var costPerPage = ddlPrice.CostPerPage.GetValueOrDefault();
                var costPerDoc = ddlPrice.CostPerDocument.GetValueOrDefault();
                var additionalPrice = (costPerPage * numPages) + costPerDoc;

                Logging.DebugLog(
                    "additionalPrice = " + additionalPrice + " (" + costPerPage + "*" + numPages + ")+" + costPerDoc);
                return (decimal)additionalPrice;
            }

        }

        /// <summary>
        ///     Gets the addtional fields prices per order.
        /// </summary>
        /// <param name="basketItemId">The basket item identifier.</param>
        /// <returns></returns>
        private static decimal GetAdditionalFieldsPricesPerOrder(Guid basketItemId, Guid portalId, int numPages, double numSheets)
        {
            // Follows the same steps as GetAdditionalFieldsPricesPerDocument: the same rows,
            // assignment check, removal and pricing. Both methods therefore overwrite the same
            // AdditionalFieldCost values for a basket item, and the last one to run sets what is
            // stored.
            var classDebugHeader = "PricingManager";
            var methodDebugHeader = "GetAdditionalFieldsPricesPerOrder";
            Logging.DebugLog(classDebugHeader, methodDebugHeader, "basketItemId = " + basketItemId + " portalId = " + portalId + " numPages = " + numPages + " numShhets = " + numSheets);


            var additionalFieldPricesPerOrder = default(decimal);

            if (basketItemId == Guid.Empty)
            {
                Logging.DebugLog("itemId == Guid.Empty additionalFieldPricesPerOrder = 0");
                return additionalFieldPricesPerOrder;
            }

            using (var context = new SkylineEntities())
            {
                var basketItemAdditionalFields =
                    context.BasketItemAdditionalFields.Where(dafs => dafs.BasketId == basketItemId).ToList();

                if (basketItemAdditionalFields.Any())
                {
                    Logging.DebugLog("basketItemAdditionalFields count = " +
                                     basketItemAdditionalFields.Count());
                    foreach (var basketItemAdditionalField in basketItemAdditionalFields)
                    {
                        var additionalFieldId = basketItemAdditionalField.AdditionalFieldId;
                        var productId = context.BasketItems.Where(bi => bi.ItemId == basketItemId).Select(bi => bi.ProductId).FirstOrDefault();
                        Logging.DebugLog("Checking if addtional field ID '" + additionalFieldId.ToString() + "' is still assigned to the product ID '" + productId.ToString() + "'");

                        // The rule is the same as per document. A field no longer assigned to the
                        // product adds nothing, and its DocumentAdditionalFields row on the basket
                        // item's own document is removed.
                        var productAdditionalFields = context.AdditionalFieldAssignments.Where(ada => ada.ProductId == productId && ada.AdditionalFieldId == additionalFieldId).FirstOrDefault();

                        if (productAdditionalFields == null)
                        {
                            Logging.DebugLog("The addtional field is no longer assinged to this product! Deleting it from the Document Additional Fields");
                            //Get it anyway
                            var documentId = context.BasketItems.Where(bi => bi.ItemId == basketItemId).Select(bi => bi.DocumentId).FirstOrDefault();
                            var documentAdditionalField = context.DocumentAdditionalFields.Where(daf => daf.AdditionalFieldId == additionalFieldId && daf.DocumentId == documentId).FirstOrDefault();

                            if (documentAdditionalField != null)
                            {
                                context.DocumentAdditionalFields.Remove(documentAdditionalField);
                            }
                            continue;
                        }

                        var additionalFieldValue = basketItemAdditionalField.AdditionalFieldValue;
                        // The same numPages is applied to each field's per-page rate; there is no
                        // separate order-level rate here.
                        var additionalFieldPrice = GetAdditonalFieldPrice(portalId, additionalFieldId, additionalFieldValue, context, numPages, numSheets);
                        basketItemAdditionalField.AdditionalFieldCost = (double)additionalFieldPrice;
                        additionalFieldPricesPerOrder += additionalFieldPrice;
                    }
                    // Costs and removals are committed together, as in the per-document method.
                    context.SaveChanges();
                }
                else
                {
                    Logging.DebugLog("No basketItemAdditionalFields");
                }
            }

            return additionalFieldPricesPerOrder;

        }

        /// <summary>
        ///     Gets the custom option price.
        /// </summary>
        /// <param name="customDocumentOptionValue">The custom document option value.</param>
        /// <returns></returns>
        private static decimal GetCustomOptionPrice(string customDocumentOptionValue, SkylineEntities context)
        {
            // A null or empty option value returns zero without a query.
            if (string.IsNullOrEmpty(customDocumentOptionValue))
            {
                return decimal.Zero;
            }

            // Takes the first PricingOptions row whose Value matches, with no portal filter. When
            // nothing matches, FirstOrDefault on the projected Price gives zero.
            var customDocumentOptionPrice = context.PricingOptions.Where(po => po.Value == customDocumentOptionValue)
                .Select(po => po.Price)
                .FirstOrDefault();

            return customDocumentOptionPrice;
        }


        /// <summary>
        ///     Gets the cover media cost.
        /// </summary>
        /// <param name="mediaName">Name of the media.</param>
        /// <param name="printed">if set to <c>true</c> [printed].</param>
        /// <param name="doubleSided">if set to <c>true</c> [double sided].</param>
        /// <param name="colourPrint">if set to <c>true</c> [colour print].</param>
        /// <param name="printType"></param>
        /// <param name="laminated">if set to <c>true</c> [laminated].</param>
        /// <returns></returns>
        private static decimal GetCoverMediaCost(SkylineEntities context, string mediaName, Guid portalId, int totalPages, bool printed, bool doubleSided, bool colourPrint, int printType, bool laminated, PricingPart prices, string side, bool global)
        {
            // The media row is resolved from name, portal, page count, print type and the global
            // flag.
            PricingMedia media = PricingHelper.FindMedia(context, mediaName, portalId, totalPages, printType, global);
            // Laminating is charged only when the cover is laminated. Otherwise zero is both
            // returned and recorded.
            var laminatingCost = default(decimal);

            if (laminated)
            {
                laminatingCost = media.LaminatingCost;
            }

            // Only the exact string "front" selects the front fields. Any other side value,
            // including null, writes to the back cover fields.
            if (side == "front")
            {
                prices.FrontCoverLaminatingCost = Convert.ToDouble(laminatingCost);
                prices.FrontCoverMediaCost = Convert.ToDouble(media.MediaCost);
            }
            else
            {
                prices.BackCoverLaminatingCost = Convert.ToDouble(laminatingCost);
                prices.BackCoverMediaCost = Convert.ToDouble(media.MediaCost);
            }


            // The total is printing cost + media cost + laminating cost, and each part is also
            // written to the PricingPart. Double-sided printing charges the per-side rate twice.
            // For example, a double-sided colour front cover with ColourDoubleSided 0.30,
            // MediaCost 0.50 and LaminatingCost 0.20 records printing 0.60, media 0.50 and
            // laminating 0.20, and returns 1.30.
            if (printed)
            {
                //printed
                if (doubleSided)
                {
                    //prints on both sides
                    if (colourPrint)
                    {
                        //is colour printing
                        if (side == "front")
                        {
                            prices.FrontCoverPrintingCost = Convert.ToDouble(media.ColourDoubleSided * 2);
                        }
                        else
                        {
                            prices.BackCoverPrintingCost = Convert.ToDouble(media.ColourDoubleSided * 2);
                        }
                        return (media.ColourDoubleSided * 2) + media.MediaCost + laminatingCost;
                    }
                    if (side == "front")
                    {
                        prices.FrontCoverPrintingCost = Convert.ToDouble(media.MonoDoubleSided * 2);
                    }
                    else
                    {
                        prices.BackCoverPrintingCost = Convert.ToDouble(media.MonoDoubleSided * 2);
                    }
                    return (media.MonoDoubleSided * 2) + media.MediaCost + laminatingCost;
                }
                // Single-sided printing charges the single-sided rate once, in colour or mono.
                if (colourPrint)
                {
                    //is colour printing one sided
                    if (side == "front")
                    {
                        prices.FrontCoverPrintingCost = Convert.ToDouble(media.ColourSingleSided);
                    }
                    else
                    {
                        prices.BackCoverPrintingCost = Convert.ToDouble(media.ColourSingleSided);
                    }
                    return media.ColourSingleSided + media.MediaCost + laminatingCost;
                }
                else
                {
                    if (side == "front")
                    {
                        prices.FrontCoverPrintingCost = Convert.ToDouble(media.MonoSingleSided);
                    }
                    else
                    {
                        prices.BackCoverPrintingCost = Convert.ToDouble(media.MonoSingleSided);
                    }
                    return media.MonoSingleSided + media.MediaCost + laminatingCost;
                }
            }
            else
            {
                //no printing
                if (side == "front")
                {
                    prices.FrontCoverPrintingCost = 0;
                }
                else
                {
                    prices.BackCoverPrintingCost = 0;
                }


                return media.MediaCost + laminatingCost;
            }
        }

        /// <summary>
        ///     Gets the media.
        /// </summary>
        /// <param name="bodyMediaName">Name of the body media.</param>
        /// <param name="bodyDoubleSided">if set to <c>true</c> [body double sided].</param>
        /// <param name="printType">Type of the print.</param>
        /// <returns></returns>
        private static PricingMedia GetMedia(SkylineEntities context, string bodyMediaName, Guid portalId, int totalPages, bool bodyDoubleSided, bool colourPrint, int printType, bool global)
        {
            // A missing media row is replaced by a new PricingMedia, so callers always get an
            // object and read its default property values instead of null.
            return PricingHelper.FindMedia(context, bodyMediaName, portalId, totalPages, printType, global) ?? new PricingMedia();
        }

        /// <summary>
        ///     Gets the node attribute.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="attrib">The attribute.</param>
        /// <returns></returns>
        private static string GetNodeAttribute(XmlDocument doc,
            string attrib)
        {
            // attrib is used as an XPath expression. For a matched attribute or text node, Value
            // is its text. No match returns an empty string.
            var node = doc.SelectSingleNode(attrib);

            if (node != null)
            {
                return node.Value;
            }
            return string.Empty;
        }

        #endregion CalculatePrice




        /// <summary>
        /// Returns the portal's orders that are awaiting a quote and not pending confirmation,
        /// oldest order date first, with their order details preloaded.
        /// </summary>
        public static EntityCollection GetAllQuoteRequestsForPortal(Guid portalId)
        {
            var quotes = new EntityCollection(new OrderEntityFactory());

            var sorter = new SortExpression(OrderFields.OrderDate | SortOperator.Ascending);

            var prefetch = new PrefetchPath2((int)EntityType.OrderEntity)
                {
                    OrderEntity.PrefetchPathOrderDetail
                };
            // The three conditions added to PredicateExpression are combined with AND.
            var bucket = new RelationPredicateBucket
                {
                    PredicateExpression =
                        {
                            OrderFields.PortalId == portalId,
                            OrderFields.AwaitingQuote == true,
                            OrderFields.PendingConfirmation == false
                        }
                };


            using (var adapter = new DataAccessAdapter())
            {
                // A maximum of 0 items means no row limit, so every matching order is fetched.
                adapter.FetchEntityCollection(quotes, bucket, 0, sorter, prefetch);
            }

            return quotes;
        }

        /// <summary>
        /// Returns the user's order details whose orders are no longer awaiting a quote and whose
        /// price quote has no Approved value yet, sorted by order date.
        /// </summary>
        public static EntityCollection GetQuotes(Guid userId)
        {
            var quotes = new EntityCollection(new OrderDetailEntityFactory());

            var sorter = new SortExpression(OrderFields.OrderDate | SortOperator.Ascending);

            var prefetch = new PrefetchPath2((int)EntityType.OrderDetailEntity)
                {
                    OrderDetailEntity.PrefetchPathPriceQuote,
                    OrderDetailEntity.PrefetchPathOrder,
                    OrderDetailEntity.PrefetchPathProduct,
                    OrderDetailEntity.PrefetchPathDocument
                };
            // The inner joins to PriceQuote, Order and Product drop order details with no quote.
            // They also make the Order and PriceQuote fields usable in the filter and sort. The
            // left join keeps details that have no document.
            var bucket = new RelationPredicateBucket
                {
                    Relations =
                        {
                            OrderDetailEntity.Relations.PriceQuoteEntityUsingOrderDetailId,
                            OrderDetailEntity.Relations.OrderEntityUsingOrderId,
                            OrderDetailEntity.Relations.ProductEntityUsingProductId,
                            {
                                OrderDetailEntity.Relations.DocumentEntityUsingDocumentId,
                                JoinHint.Left
                            }
                        },
                    PredicateExpression =
                        {
                            OrderFields.UserId == userId,
                            OrderFields.AwaitingQuote == false,
                            PriceQuoteFields.Approved == DBNull.Value
                        }
                };


            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(quotes, bucket, 0, sorter, prefetch);
            }

            return quotes;
        }

        public static void AddQuotes(ArrayList quotes)
        {
            // Each element is cast to PriceQuoteEntity, so an element of another type throws an
            // InvalidCastException.
            foreach (PriceQuoteEntity foo in quotes)
            {
                // Each quote is saved with its own adapter and no shared transaction. Quotes saved
                // before a failure stay saved.
                using (var adapter = new DataAccessAdapter())
                {
                    adapter.SaveEntity(foo);
                }
            }
        }

        /// <summary>
        /// Send a mail out to notify the user that a quote is complete.
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public static bool QuoteComplete(SkylineEntities context, Guid orderId)
        {
            // The order is fetched by id to read its user and portal before being changed.
            var orderEntity = new OrderEntity(orderId);

            using (var ad = new DataAccessAdapter())
            {
                ad.FetchEntity(orderEntity);
            }

            var userId = orderEntity.UserId;
            var portalId = orderEntity.PortalId;
            using (var ad = new DataAccessAdapter())
            {
                // AwaitingQuote is cleared and saved before the email is built. The order leaves
                // the quote-request list even if sending later fails.
                orderEntity.AwaitingQuote = false;
                ad.SaveEntity(orderEntity);
            }

            // The recipient address comes from the membership record found by the user's user
            // name.
            var user = Membership.GetUser(UserManager.GetUser(userId).UserName);

            var mailTo = user.Email;

            // The body and subject come from the portal's CustomerNewQuote email settings. The
            // portal's template is then applied to the body.
            var body = CustomEmailManager.GetEmailContent(portalId, CustomEmailManager.EmailType.CustomerNewQuote);

            var subject = CustomEmailManager.GetEmailSubject(portalId, CustomEmailManager.EmailType.CustomerNewQuote);

            body = EmailTemplateManager.ApplyTemplateToEmail(portalId, body);

            var portal = new ConfigManager(portalId);
            portal.updateproperties();

            // Takes the first order detail id of the order. The join with Orders keeps only
            // details whose order row exists.
            var orderDetailId = context.OrderDetails.Where(od => od.OrderId == orderId).Join(context.Orders, od => od.OrderId, o => o.OrderId, (od, o) => od.OrderDetailId).FirstOrDefault();

            string emailErrorMessage;
            // Returns the send result, and the error message from the send is not used here.
            return Email.SendFormattedEmail(context, mailTo, subject, body, orderDetailId, portalId, out emailErrorMessage);
        }
    }
}
