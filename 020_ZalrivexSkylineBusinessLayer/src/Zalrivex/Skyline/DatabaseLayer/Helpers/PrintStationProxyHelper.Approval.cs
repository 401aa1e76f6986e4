/*
 * Reads, prices and saves an ordered item's job for the approval page. GetJobTicketDetails and
 * SaveJobTicketFields both use the tracking row that LastTicket picks, which is the one with the
 * latest DateChanged. They also use the body, front cover and back cover media rows that share
 * that row's tracking id, so a later read shows what a save wrote. GetSimplePrice finds the
 * product by name, turns the edited fields into job ticket XML with Jdf, and passes both to
 * PricingManager. UpdateDocumentPrice sums the stored line prices, so on an order with several
 * lines the edited line's price must already be saved by SaveJobTicketFields to count.
 */
using System;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The job ticket of an ordered item as the approval page reads, prices and saves it: the last
    /// job ticket tracking row of the order detail, its body and cover media rows, and the order detail.
    /// </summary>
    public partial class PrintStationProxyHelper
    {
        /// <summary>
        /// Builds the approval view of one order detail by merging the order detail row, its last
        /// job ticket and that ticket's media rows; any of these may be missing, and the fields
        /// from a missing row stay null.
        /// </summary>
        public static OrderDetailFields GetJobTicketDetails(Guid orderDetailId, SkylineEntities context)
        {
            // The order detail's billing code values win over the ticket's whenever they are not
            // null. Price falls back from the line to the ticket and then to 0, so a missing line
            // with a ticket priced 12.50 shows 12.50.
            var line = context.OrderDetails.FirstOrDefault(od => od.OrderDetailId == orderDetailId);
            var ticket = LastTicket(orderDetailId, context);
            // The media rows are looked up only when a ticket exists, by that ticket's tracking
            // id; the first match is used if several rows share it.
            var body = ticket == null ? null : context.DocumentBodyTrackings.FirstOrDefault(t => t.TrackingID == ticket.TrackingId);
            var front = ticket == null ? null : context.DocumentFrontCoverTrackings.FirstOrDefault(t => t.TrackingId == ticket.TrackingId);
            var back = ticket == null ? null : context.DocumentBackCoverTrackings.FirstOrDefault(t => t.TrackingId == ticket.TrackingId);
            var fields = new OrderDetailFields
            {
                AccountCode = line != null && line.BillingCode != null ? line.BillingCode : ticket?.BillingCode,
                AccountCodeName = line != null && line.BillingCodeName != null ? line.BillingCodeName : ticket?.BillingCodeName,
                AccountCodeDescription = line != null && line.BillingCodeDescription != null ? line.BillingCodeDescription : ticket?.BillingCodeDescription,
                Price = line?.Price ?? ticket?.Price ?? 0m,
                DateRequired = ticket?.DateRequired,
                DocumentUserNotes = ticket?.DocumentUserNotes,
                ChangeNotes = ticket?.ChangeNotes,
                NamePrefix = ticket?.CustomerPrefix,
                FirstName = ticket?.CustomerFirstName,
                FamilyName = ticket?.CustomerFamilyName,
                EmailAddress = ticket?.CustomerEmail,
                PhoneNumber = ticket?.CustomerPhone,
                OrganisationName = ticket?.CustomerCompanyName,
                Street = ticket?.Street,
                City = ticket?.City,
                Region = ticket?.Region,
                PostCode = ticket?.PostCode,
                BindingType = ticket?.BindingType,
                Priority = ticket?.ServiceLevel,
                DeliveryMethod = ticket?.DeliveryMethod,
                Scaling = ticket?.Scaling,
                FoldingType = ticket?.Folding,
                HolePunchingType = ticket?.HolePunch,
                StaplingType = ticket?.Stapling,
                BodyPaperName = body?.MediaName,
                BodyPrintedSidesType = body?.PrintedSides,
                BodyPrinterType = body?.PrinterType,
                BodyLaminated = body?.Laminated ?? string.Empty,
                FrontCoverPaperName = front?.MediaName,
                FrontCoverPrintedSidesType = front?.PrintedSides,
                FrontCoverPrinterType = front?.PrinterType,
                FrontCoverLaminated = front?.Laminated ?? string.Empty,
                BackCoverPaperName = back?.MediaName,
                BackCoverPrintedSidesType = back?.PrintedSides,
                BackCoverPrinterType = back?.PrinterType,
                BackCoverLaminated = back?.Laminated ?? string.Empty,
                CustomOption1 = line?.CustomDocumentOption1Value,
                CustomOption2 = line?.CustomDocumentOption2Value,
                CustomOption3 = line?.CustomDocumentOption3Value,
                CustomOption4 = line?.CustomDocumentOption4Value,
                CustomOption5 = line?.CustomDocumentOption5Value,
                CustomOption6 = line?.CustomDocumentOption6Value
            };
            // Runs after the object is complete and receives line and ticket as they are, so it
            // must cope with either being null.
            AddPrintingValues(fields, orderDetailId, line, ticket, context);
            return fields;
        }

        /// <summary>
        /// The media of the paper of that name (the portal's, or the shared ones for a null portal),
        /// read off the attributes of its product control item; empty values for an unknown paper.
        /// </summary>
        public static PaperDetails GetPaperDetails(Guid? portalId, SkylineEntities context, string paperName)
        {
            // Matches on portal and exact name; a null portalId compares against rows with no
            // portal, which are the shared papers.
            var xml = context.ProductControlItems.Where(p => p.PortalId == portalId && p.Name == paperName).Select(p => p.ItemLocXML).FirstOrDefault();
            XElement item = null;
            // Malformed XML is swallowed and treated like an empty one, so the caller gets empty
            // strings rather than an exception.
            try { item = string.IsNullOrEmpty(xml) ? null : XElement.Parse(xml); } catch (System.Xml.XmlException) { }
            // Takes the first attribute with that local name anywhere in the element or its
            // descendants, in document order. For example, <Item><Media
            // MediaType='Coated'/></Item> gives MediaType "Coated" and empty strings for the other
            // fields.
            Func<string, string> value = name => item == null ? string.Empty
                : (string)item.DescendantsAndSelf().Attributes().FirstOrDefault(a => a.Name.LocalName == name) ?? string.Empty;
            return new PaperDetails
            {
                MediaType = value("MediaType"),
                MediaColour = value("MediaColour"),
                MediaWeight = value("MediaWeight"),
                FinishedSize = value("FinishedSize"),
                NumUp = value("NumUp"),
                ProductionType = value("ProductionType")
            };
        }

        /// <summary>
        /// Prices the job through the pricing manager: the product of that name (the portal's, or a shared
        /// one when PortalId is empty) with a job ticket made from the fields.
        /// </summary>
        public static SimplePrice GetSimplePrice(PriceFields fields, SkylineEntities context)
        {
            Guid portalId;
            // When PortalId does not parse as a Guid, the pricing is global and TryParse leaves
            // portalId as Guid.Empty, which is the portal id that global prices are stored under.
            bool global = !Guid.TryParse(fields.PortalId, out portalId);
            Guid? productPortalId = global ? (Guid?)null : portalId;
            // Only non-deleted products match; when none is found, FirstOrDefault yields
            // Guid.Empty, which the next check treats as "no such product".
            var productId = context.Products.Where(p => p.Name == fields.Product && p.PortalId == productPortalId && !p.Deleted).Select(p => p.ProductId).FirstOrDefault();
            if (productId == Guid.Empty)
            {
                return new SimplePrice { Error = true, ErrorCause = "No product named " + fields.Product };
            }
            // Any exception from pricing becomes an error result carrying its message, so the
            // caller always gets a SimplePrice back.
            try
            {
                var price = PricingManager.GetSimplePrice(Guid.Empty, Jdf(fields), productId, context, portalId, global, Guid.Empty);
                return new SimplePrice { TotalCost = price.TotalCost };
            }
            catch (Exception ex)
            {
                return new SimplePrice { Error = true, ErrorCause = ex.Message };
            }
        }

        /// <summary>The job ticket (JDF) of the fields, with the nodes the pricing manager reads.</summary>
        private static string Jdf(PriceFields f)
        {
            // Escapes every text value for use inside a quoted XML attribute, so a quote or an
            // ampersand in a paper name cannot break the markup.
            Func<string, string> a = v => SecurityElement.Escape(v ?? string.Empty);
            // Opens a cover's nested JDF and ResourcePool with media, layout and colour intents
            // but leaves both open; the caller appends the laminating intent and the closing tags.
            Func<string, string, string, string, string, string, string> cover = (id, media, layout, paper, sides, colour) =>
                "<JDF ID='" + id + "'><ResourcePool><MediaIntent ID='" + media + "' DescriptiveName='" + a(paper) + "'/><LayoutIntent ID='" + layout + "' Sides='" + a(sides) + "'/>" +
                "<ColorIntent><ColorStandard Preferred='" + a(colour) + "'/></ColorIntent>";
            // The outer JDF holds the page count and copy amount, followed by three nested JDF
            // nodes: the body (id_100001, carrying the binding options) and the front and back
            // covers (id_200000 and id_300000). The whole string closes with the outer </JDF>.
            return "<JDF><ResourcePool><Component ReaderPageCount='" + f.Pages + "'/></ResourcePool><ResourceLinkPool><ComponentLink Amount='" + f.Copies + "'/></ResourceLinkPool>" +
                "<JDF ID='id_100001'><ResourcePool><LayoutIntent Sides='" + a(f.BodyPrintedSides) + "'/><MediaIntent DescriptiveName='" + a(f.BodyPaperName) + "'/>" +
                "<ColorIntent><ColorStandard Preferred='" + a(f.BodyPrinterColour) + "'/></ColorIntent><LaminatingIntent><Laminated Preferred='" + a(f.BodyLaminating) + "'/></LaminatingIntent>" +
                "<BindingIntent ID='id_1'><BindingType Preferred='" + a(f.Binding) + "'/><StaplingType Preferred='" + a(f.Stapling) + "'/><HolePunchType Preferred='" + a(f.HolePunching) + "'/><FoldingType Preferred='" + a(f.Folding) + "'/></BindingIntent></ResourcePool></JDF>" +
                cover("id_200000", "id_215000", "id_213000", f.FrontCoverPaperName, f.FrontCoverPrintedSides, f.FrontCoverPrinterColour) +
                "<LaminatingIntent><Laminated Preferred='" + a(f.FrontCoverLaminating) + "'/></LaminatingIntent></ResourcePool></JDF>" +
                cover("id_300000", "id_315000", "id_313000", f.BackCoverPaperName, f.BackCoverPrintedSides, f.BackCoverPrinterColour) +
                "<LaminatingIntent><Laminated Preferred='" + a(f.BackCoverLaminating) + "'/></LaminatingIntent></ResourcePool></JDF></JDF>";
        }

        /// <summary>
        /// Saves the job values an approver edited: on the order detail, on its last job ticket tracking
        /// row (dated now) and on the body and cover media rows of that ticket.
        /// </summary>
        public static bool SaveJobTicketFields(OrderFields fields, SkylineEntities context, DateTime localDateTime)
        {
            // A missing order detail or ticket is skipped rather than reported; the method still
            // saves whatever it found and returns true.
            var line = context.OrderDetails.FirstOrDefault(od => od.OrderDetailId == fields.OrderDetailId);
            if (line != null)
            {
                line.BillingCode = fields.AccountCode;
                line.BillingCodeName = fields.AccountName;
                line.BillingCodeDescription = fields.AccountDescription;
                line.Price = fields.DocumentPrice;
                line.CustomDocumentOption1Value = fields.CustomDocumentOption1;
                line.CustomDocumentOption2Value = fields.CustomDocumentOption2;
                line.CustomDocumentOption3Value = fields.CustomDocumentOption3;
                line.CustomDocumentOption4Value = fields.CustomDocumentOption4;
                line.CustomDocumentOption5Value = fields.CustomDocumentOption5;
                line.CustomDocumentOption6Value = fields.CustomDocumentOption6;
            }
            // Takes the same row GetJobTicketDetails reads. Setting DateChanged to localDateTime
            // keeps it the last ticket as long as that time is not earlier than the other rows'
            // dates.
            var ticket = LastTicket(fields.OrderDetailId, context);
            if (ticket != null)
            {
                ticket.DateChanged = localDateTime;
                ticket.NumberOfPages = fields.Pages;
                ticket.DocumentQuantity = fields.Copies;
                ticket.TotalNumberOfPages = fields.TotalPages;
                ticket.Price = fields.DocumentPrice;
                ticket.BillingCode = fields.AccountCode;
                ticket.BillingCodeName = fields.AccountName;
                ticket.BillingCodeDescription = fields.AccountDescription;
                ticket.DateRequired = fields.RequiredDate;
                ticket.BindingType = fields.Binding;
                ticket.ServiceLevel = fields.Priority;
                ticket.DeliveryMethod = fields.DeliveryMethod;
                ticket.Scaling = fields.Scaling;
                ticket.Folding = fields.Folding;
                ticket.HolePunch = fields.HolePunching;
                ticket.Stapling = fields.Stapling;
                ticket.DocumentUserNotes = fields.Notes;
                ticket.ChangeNotes = fields.ChangeNotes;
                ticket.CustomerPrefix = fields.NamePrefix;
                ticket.CustomerFirstName = fields.FirstName;
                ticket.CustomerFamilyName = fields.SurName;
                ticket.CustomerEmail = fields.EmailAddress;
                ticket.CustomerPhone = fields.PhoneNumber;
                ticket.CustomerCompanyName = fields.CompanyName;
                ticket.Street = fields.Street;
                ticket.City = fields.City;
                ticket.Region = fields.CustomerRegion;
                ticket.PostCode = fields.PostCode;
                // The media rows are written only when a ticket exists, since they are found by
                // its tracking id. A row that does not exist is not created.
                var body = context.DocumentBodyTrackings.FirstOrDefault(t => t.TrackingID == ticket.TrackingId);
                if (body != null)
                {
                    body.MediaName = fields.BodyPaperName; body.PrintedSides = fields.BodyPrintedSides; body.PrinterType = fields.BodyPrinterColour;
                    body.MediaType = fields.BodyMediaType; body.MediaColour = fields.BodyPaperColour; body.MediaWeight = fields.BodyPaperWeight;
                    body.FinishedSize = fields.BodyPaperSize; body.NumUp = fields.BodyNumUp; body.ProductionType = fields.BodyProductionType; body.Laminated = fields.BodyLaminating;
                }
                var front = context.DocumentFrontCoverTrackings.FirstOrDefault(t => t.TrackingId == ticket.TrackingId);
                if (front != null)
                {
                    front.MediaName = fields.FrontCoverPaperName; front.PrintedSides = fields.FrontCoverPrintedSides; front.PrinterType = fields.FrontCoverPrinterColour;
                    front.MediaType = fields.FrontCoverMediaType; front.MediaColour = fields.FrontCoverPaperColour; front.MediaWeight = fields.FrontCoverPaperWeight;
                    front.FinishedSize = fields.FrontCoverPaperSize; front.NumUp = fields.FrontCoverNumUp; front.ProductionType = fields.FrontCoverProductionType; front.Laminated = fields.FrontCoverLaminating;
                }
                var back = context.DocumentBackCoverTrackings.FirstOrDefault(t => t.TrackingId == ticket.TrackingId);
                if (back != null)
                {
                    back.MediaName = fields.BackCoverPaperName; back.PrintedSides = fields.BackCoverPrintedSides; back.PrinterType = fields.BackCoverPrinterColour;
                    back.MediaType = fields.BackCoverMediaType; back.MediaColour = fields.BackCoverPaperColour; back.MediaWeight = fields.BackCoverPaperWeight;
                    back.FinishedSize = fields.BackCoverPaperSize; back.NumUp = fields.BackCoverNumUp; back.ProductionType = fields.BackCoverProductionType; back.Laminated = fields.BackCoverLaminating;
                }
            }
            // All edits to the line, the ticket and the media rows are saved in one SaveChanges
            // call.
            context.SaveChanges();
            return true;
        }

        /// <summary>
        /// Sets the price of an order from the edited line: that line's new price plus the prices of the
        /// order's other lines (the edited line was saved before).
        /// </summary>
        public static void UpdateDocumentPrice(decimal totalPrice, Guid orderId, SkylineEntities context)
        {
            var order = context.Orders.FirstOrDefault(o => o.OrderId == orderId);
            if (order == null) return;
            // Reads the prices as they are stored, counting a null price as 0.
            var prices = context.OrderDetails.Where(od => od.OrderId == orderId).Select(od => od.Price ?? 0m).ToList();
            // With more than one line the order price is the sum of the stored line prices, and
            // totalPrice is ignored: lines of 10 and 15 give 25. With one line or none, totalPrice
            // is used as given.
            order.Price = prices.Count > 1 ? prices.Sum() : totalPrice;
            context.SaveChanges();
        }

        private static JobTicketTracking LastTicket(Guid orderDetailId, SkylineEntities context)
        {
            // The newest row by DateChanged is the current ticket; null when the order detail has
            // no tracking rows.
            return context.JobTicketTrackings.Where(j => j.OrderDetailId == orderDetailId).OrderByDescending(j => j.DateChanged).FirstOrDefault();
        }
    }
}
