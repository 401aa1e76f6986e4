/*
 * Works out the price of a printed product for one document and returns it as a PricingPart
 * holding the total and the itemised cost lines. GetSimplePrice loads the product's pricing record
 * and reads the page count and copy count from the JDF job ticket. It then takes one of three
 * paths: a fixed unit price, a price calculated from the ticket, or a price-list quote. The
 * calculated path reads front cover, back cover and body settings from nodes with fixed IDs, and
 * prices media, printing, finishing, custom document options and additional fields through
 * PricingHelper, BasketManager and this class's helpers. It sums these into a price per copy,
 * applies tax and the copy count, then adds markup and per-order additional field prices once.
 */
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Objects.PricingParts;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;
using Zalrivex.Skyline.Objects.CostManager;
using Zalrivex.Skyline.Library.Utilities;
using Zalrivex.Syline.Translations;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PricingManager
    {
        #region Simple Pricing

        /// <summary>
        /// Returns an empty PricingPart when the product has no pricing record or uses none of the
        /// three modes; otherwise TotalCost is the price for all copies. basketItemId decides where
        /// custom option values come from, a Guid.Empty documentId turns off the colour page
        /// counts, and global makes finishing and custom option lookups use an empty portal ID.
        /// </summary>
        public static PricingPart GetSimplePrice(Guid documentId, string jdf, Guid productId, SkylineEntities context, Guid portalId, bool global, Guid basketItemId)
        {
            // Each input is logged, so a price can be traced in the debug log next to the itemised
            // costs logged before the total.
            Logging.DebugLog("PricingManager", "GetSimplePrice", "");
            Logging.DebugLog("documentId = " + documentId.ToString());
            Logging.DebugLog("productId = " + productId.ToString());
            Logging.DebugLog("portalId = " + portalId.ToString());
            Logging.DebugLog("global = " + global.ToString());
            Logging.DebugLog("basketItemId = " + basketItemId.ToString());
            // Keeps the caller's portal ID because portalId itself is cleared further down when
            // global is set, while the additional-field setting and prices must still use the real
            // portal.
            Guid realPortalId = portalId;
            // The same instance is filled and returned on every path, so callers always get a
            // PricingPart, with default values on the paths that exit early.
            PricingPart option = new PricingPart();
            PricingProduct product = PricingHelper.GetPricingProduct(context, productId);
            if (product != null)
            {
                XmlDocument jdfDocument = new XmlDocument();
                // LoadXml throws XmlException on malformed ticket XML, and nothing in this method
                // catches it.
                jdfDocument.LoadXml(jdf);
                int numPages;
                int totalCopies;
                int colourPages = 0;
                int monoPages = 0;
                bool colourAnalysed = false;
                bool allowColourAnalysis = false;
                string customDocumentOption1Value = string.Empty;
                string customDocumentOption2Value = string.Empty;
                string customDocumentOption3Value = string.Empty;
                string customDocumentOption4Value = string.Empty;
                string customDocumentOption5Value = string.Empty;
                string customDocumentOption6Value = string.Empty;
                // Colour analysis counts are used only when this portal setting is the text true
                // in any letter case, for example True or TRUE.
                allowColourAnalysis = ConfigHelper.GetConfigString("Library.ColourAnalysis", portalId, context).ToLower() == "true";
                // Custom option values come from one of two sources: the document's saved product
                // XML when no basket item is given, or the six CustomDocumentOption columns of the
                // basket item row. If neither source yields a value, each stays an empty string.
                if (basketItemId == Guid.Empty)
                {
                    string docProductXml = context.Documents.Where(d => d.DocumentId == documentId).Select(d => d.ProductXml).FirstOrDefault();
                    if (!String.IsNullOrEmpty(docProductXml))
                    {
                        XDocument docProductXmlDoc = XDocument.Parse(docProductXml);
                        // Walks option numbers 1 to 6. For number 3 the XPath looks for a control
                        // whose element attribute is CustomDocumentOptions3 and takes its option
                        // with selected='True'. XPath compares text exactly, so an option marked
                        // selected='true' is not found.
                        for (int i = 1; i < 7; i++)
                        {
                            var optionName = "CustomDocumentOptions" + i.ToString();
                            var xpath = "//control[@element='" + optionName + "']/options/option[@selected='True']";
                            var customDocOptionNode = docProductXmlDoc.XPathSelectElement(xpath);
                            if (customDocOptionNode != null)
                            {
                                // Takes the value2 attribute of the selected option; if that
                                // attribute is absent the variable becomes null rather than empty.
                                var optionValue = customDocOptionNode.Attribute("value2")?.Value;
                                switch (i)
                                {
                                    case 1:
                                        customDocumentOption1Value = optionValue;
                                        break;
                                    case 2:
                                        customDocumentOption2Value = optionValue;
                                        break;
                                    case 3:
                                        customDocumentOption3Value = optionValue;
                                        break;
                                    case 4:
                                        customDocumentOption4Value = optionValue;
                                        break;
                                    case 5:
                                        customDocumentOption5Value = optionValue;
                                        break;
                                    case 6:
                                        customDocumentOption6Value = optionValue;
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    var basketItem = context.BasketItems.Where(bi => bi.ItemId == basketItemId).FirstOrDefault();
                    // A basket item ID with no matching row leaves all six values empty, and they
                    // reach the banded price lookups as empty strings.
                    if (basketItem != null)
                    {
                        customDocumentOption1Value = basketItem.CustomDocumentOption1;
                        customDocumentOption2Value = basketItem.CustomDocumentOption2;
                        customDocumentOption3Value = basketItem.CustomDocumentOption3;
                        customDocumentOption4Value = basketItem.CustomDocumentOption4;
                        customDocumentOption5Value = basketItem.CustomDocumentOption5;
                        customDocumentOption6Value = basketItem.CustomDocumentOption6;
                    }
                }
                // get document colour / mono page counts
                if (allowColourAnalysis && documentId != Guid.Empty)
                {
                    // These colour and mono page counts drive the per-page body pricing later on.
                    // A missing value on the row becomes false or 0 through GetValueOrDefault.
                    Document doc = context.Documents.Where(d => d.DocumentId == documentId).FirstOrDefault();
                    colourAnalysed = doc.ColourAnalysed.GetValueOrDefault();
                    colourPages = Convert.ToInt32(doc.ColourPages.GetValueOrDefault());
                    monoPages = Convert.ToInt32(doc.MonoPages.GetValueOrDefault());
                }
                // TryParse sets numPages and totalCopies to 0 when the attribute is missing or not
                // an integer. With 0 copies, every per-copy amount below is multiplied by 0, so
                // only markup and per-order amounts remain.
                int.TryParse(GetNodeAttribute(jdfDocument, "/JDF/ResourcePool/Component/@ReaderPageCount"), out numPages);
                int.TryParse(GetNodeAttribute(jdfDocument, "/JDF/ResourceLinkPool/ComponentLink/@Amount"), out totalCopies);
                // The mode flags are tested in this order, so a product with both FixedPrice and
                // CalculatedPrice set is priced as fixed.
                if (product.FixedPrice)
                {
                    // just get cost from database and return
                    Double pERaw = Convert.ToDouble(product.PriceEach);
                    Double markUpRaw = Convert.ToDouble(product.Markup);
                    Double taxRaw = Convert.ToDouble(product.TaxRate);
                    // Tax is a percentage of the unit price, the result is multiplied by copies,
                    // and markup is added once. For PriceEach 2.00, TaxRate 20, Markup 5 and 10
                    // copies: (2 + 0.4) * 10 + 5 = 29.
                    option.TotalCost = (((pERaw) + (taxRaw / 100 * pERaw)) * totalCopies) + markUpRaw;
                    option.ProductPrice = pERaw;
                    option.ProductMarkup = markUpRaw;
                    option.ProductTaxRate = taxRaw;
                    return option;
                }
                else if (product.CalculatedPrice)
                {
                    // pages per sheet
                    int numberOfPages = 1;
                    // Cover number-up values start at 1, so a missing or unparsable NumberUp
                    // counts as one page image per side.
                    int frontCoverNumberUp = 1;
                    int backCoverNumberUp = 1;
                    double numSheets;
                    // This starting value is always replaced below by the sheet count divided by
                    // the number of body sides.
                    double numSheetsDouble = numPages;
                    // Cover sides stay 0 when a cover is absent or its Sides value is missing or
                    // unrecognised. That makes its pages per sheet 0, so it takes nothing off the
                    // body page count.
                    int frontCoverSides = 0; // 1 == Single sided, 2 = Double sided
                    int backCoverSides = 0;
                    int bodySides = 1; // 1 == Single sided, 2 = Double sided
                    int frontPrinterType = 1;
                    bool frontCoverColour = false;
                    int frontCoverPagesPerSheet = 0;
                    bool frontDoubleSided = false;
                    bool frontPagesPerSheetNull = false;
                    decimal frontMediaCost = 0;
                    // A front cover is priced only when its media intent has a descriptive name
                    // other than Common.None. Otherwise every front cover value keeps its default
                    // and FrontCoverTotalCost is left unset.
                    string frontCoverDescriptiveName = GetNodeAttribute(jdfDocument, "//MediaIntent[@ID='id_215000']/@DescriptiveName");
                    if (!string.IsNullOrEmpty(frontCoverDescriptiveName) && frontCoverDescriptiveName != Common.None)
                    {
                        string frontSides = GetNodeAttribute(jdfDocument, "//LayoutIntent[@ID='id_213000']/@Sides");
                        if (!String.IsNullOrEmpty(frontSides))
                        {
                            // Sides is matched by substring in lower case, so OneSided gives 1 and
                            // TwoSidedHeadToHead gives 2; any other text gives 0.
                            if (frontSides.ToLower().Contains("one"))
                            {
                                frontCoverSides = 1;
                            }
                            else if (frontSides.ToLower().Contains("two"))
                            {
                                frontCoverSides = 2;
                            }
                            else
                            {
                                frontCoverSides = 0;
                            }
                            if (frontCoverSides == 2)
                            {
                                frontDoubleSided = true;
                            }
                        }
                        string numberUp = GetNodeAttribute(jdfDocument, "//LayoutIntent[@ID='id_213000']/@NumberUp");
                        if (!String.IsNullOrEmpty(numberUp))
                        {
                            // NumberUp is read as two space-separated integers whose product is
                            // the number of page images on one side, so 2 2 gives 4. A value of
                            // another shape, such as 2x2, is skipped and a product of 0 becomes 1.
                            // A non-numeric part throws inside the try, so the count stays at its
                            // previous value.
                            string[] split = numberUp.Split(' ');
                            if (split.Length == 2)
                            {
                                try
                                {
                                    frontCoverNumberUp = Convert.ToInt32(split[0]) * Convert.ToInt32(split[1]);
                                    if (frontCoverNumberUp == 0)
                                    {
                                        frontCoverNumberUp = 1;
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                        // Pages per sheet is number-up times sides. For NumberUp 1 1 on a
                        // two-sided cover this is 2, the number of document pages the cover takes.
                        frontCoverPagesPerSheet = frontCoverNumberUp * frontCoverSides;
                        // frontPagesPerSheetNull is true when the cover does take pages, that is
                        // when its sides were recognised. It controls the colour page adjustment
                        // further down and is also passed to the cover media lookup.
                        frontPagesPerSheetNull = frontCoverPagesPerSheet > 0;
                        // get printer type
                        string printerType = GetNodeAttribute(jdfDocument, "//ProductionIntent[@ID='id_217000']/PrintPreference/@Preferred");
                        // Printer type codes are 1 for Digital, 2 for Inkjet and 3 for
                        // Lithography; an absent or unknown preference is treated as Digital.
                        switch (printerType)
                        {
                            case "Digital":
                                frontPrinterType = 1;
                                break;
                            case "Inkjet":
                                frontPrinterType = 2;
                                break;
                            case "Lithography":
                                frontPrinterType = 3;
                                break;
                            default:
                                frontPrinterType = 1;
                                break;
                        }

                        // get colour preferences
                        string frontColour = GetNodeAttribute(jdfDocument, "/JDF/JDF[@ID='id_200000']/ResourcePool/ColorIntent/ColorStandard/@Preferred");
                        // Only the exact text CMYK marks the cover as colour; any other colour
                        // standard prices it as mono.
                        if (frontColour == "CMYK")
                        {
                            frontCoverColour = true;
                        }
                        // The laminated flag is lower-cased before comparing, so True and TRUE
                        // both turn lamination on.
                        string frontCoverLamintated = GetNodeAttribute(jdfDocument, "/JDF/JDF[@ID='id_200000']/ResourcePool/LaminatingIntent/Laminated/@Preferred").ToLower();
                        bool frontCoverLamitnatedBool = false;
                        if (frontCoverLamintated == "true")
                        {
                            frontCoverLamitnatedBool = true;
                        }
                        // The cover media cost enters finalPrice as one amount per copy and is not
                        // multiplied by a sheet count in this method.
                        frontMediaCost = GetCoverMediaCost(context, frontCoverDescriptiveName, portalId, 1, frontPagesPerSheetNull, frontDoubleSided, frontCoverColour, frontPrinterType, frontCoverLamitnatedBool, option, "front", global);
                        option.FrontCoverTotalCost = Convert.ToDouble(frontMediaCost);
                    }
                    bool backCoverColour = false;
                    decimal backMediaCost = 0;
                    bool backDoubleSided = false;
                    int backCoverPagesPerSheet = 0;
                    int backPrinterType = 1;
                    bool backPagesPerSheetNull = false;
                    // The back cover is parsed exactly like the front but from nodes with its own
                    // IDs. A change to the front cover parsing has to be repeated here to keep the
                    // two covers priced alike.
                    string backCoverDescriptiveName = GetNodeAttribute(jdfDocument, "//MediaIntent[@ID='id_315000']/@DescriptiveName");
                    if (!string.IsNullOrEmpty(backCoverDescriptiveName) && backCoverDescriptiveName != Common.None)
                    {
                        string backSides = GetNodeAttribute(jdfDocument, "//LayoutIntent[@ID='id_313000']/@Sides");
                        if (!String.IsNullOrEmpty(backSides))
                        {
                            if (backSides.ToLower().Contains("one"))
                            {
                                backCoverSides = 1;
                            }
                            else if (backSides.ToLower().Contains("two"))
                            {
                                backCoverSides = 2;
                            }
                            else
                            {
                                backCoverSides = 0;
                            }
                            if (backCoverSides == 2)
                            {
                                backDoubleSided = true;
                            }
                        }
                        string numberUp = GetNodeAttribute(jdfDocument, "//LayoutIntent[@ID='id_313000']/@NumberUp");
                        if (!String.IsNullOrEmpty(numberUp))
                        {
                            string[] split = numberUp.Split(' ');
                            if (split.Length == 2)
                            {
                                try
                                {
                                    backCoverNumberUp = Convert.ToInt32(split[0]) * Convert.ToInt32(split[1]);
                                    if (backCoverNumberUp == 0)
                                    {
                                        backCoverNumberUp = 1;
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                        // With NumberUp 1 1 and a one-sided back cover this is 1, so one document
                        // page is counted as printed on the back cover.
                        backCoverPagesPerSheet = backCoverNumberUp * backCoverSides;
                        backPagesPerSheetNull = backCoverPagesPerSheet > 0;
                        // get printer type
                        string printerType = GetNodeAttribute(jdfDocument, "//ProductionIntent[@ID='id_317000']/PrintPreference/@Preferred");
                        switch (printerType)
                        {
                            case "Digital":
                                backPrinterType = 1;
                                break;
                            case "Inkjet":
                                backPrinterType = 2;
                                break;
                            case "Lithography":
                                backPrinterType = 3;
                                break;
                            default:
                                backPrinterType = 1;
                                break;
                        }
                        // get colour preferences
                        string backColour = GetNodeAttribute(jdfDocument, "/JDF/JDF[@ID='id_300000']/ResourcePool/ColorIntent/ColorStandard/@Preferred");
                        if (backColour == "CMYK")
                        {
                            backCoverColour = true;
                        }
                        // lamination
                        string backCoverLamintated = GetNodeAttribute(jdfDocument, "/JDF/JDF[@ID='id_300000']/ResourcePool/LaminatingIntent/Laminated/@Preferred").ToLower();
                        bool backCoverLamitnatedBool = false;
                        if (backCoverLamintated == "true")
                        {
                            backCoverLamitnatedBool = true;
                        }
                        backMediaCost = GetCoverMediaCost(context, backCoverDescriptiveName, portalId, 1, backPagesPerSheetNull, backDoubleSided, backCoverColour, backPrinterType, backCoverLamitnatedBool, option, "back", global);
                        option.BackCoverTotalCost = Convert.ToDouble(backMediaCost);
                    }
                    // document body options
                    string NumberUp = GetNodeAttribute(jdfDocument, "/JDF/JDF[@ID='id_100001']/ResourcePool/LayoutIntent/@NumberUp");
                    // Body number-up follows the same parsing rules as the covers and defaults to
                    // one page image per side.
                    if (!String.IsNullOrEmpty(NumberUp))
                    {
                        string[] split = NumberUp.Split(' ');
                        if (split.Length == 2)
                        {
                            try
                            {
                                numberOfPages = Convert.ToInt32(split[0]) * Convert.ToInt32(split[1]);
                                if (numberOfPages == 0)
                                {
                                    numberOfPages = 1;
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                    // Body impressions are the pages left after the covers, divided by page images
                    // per side and rounded up. For 20 pages, a front cover taking 2, no back cover
                    // and body NumberUp 2 1, this gives (20 - 2 - 0) / 2 = 9. Converting to double
                    // first keeps the fraction, so the ceiling rounds up correctly.
                    numSheets = Math.Ceiling((numPages - frontCoverPagesPerSheet - backCoverPagesPerSheet) / Convert.ToDouble(numberOfPages));
                    // Covers that take more pages than the document has would give a negative
                    // count. It is clamped to 0 so no body cost can go negative.
                    if (numSheets < 0)
                    {
                        numSheets = 0;
                    }
                    string jdfSides = GetNodeAttribute(jdfDocument, "//JDF[@ID='id_100001']/ResourcePool/LayoutIntent/@Sides");
                    bool doubleSided = false;
                    // Only a Sides value containing two makes the body double sided; any other
                    // value keeps it single sided.
                    if (jdfSides.ToLower().Contains("two"))
                    {
                        doubleSided = true;
                        bodySides = 2;
                    }
                    // This is the count of physical sheets: the printed count divided by the
                    // number of sides and rounded up. Continuing the example, 9 double sided gives
                    // ceil(4.5) = 5. Media and laminating costs use this count rather than
                    // numSheets.
                    numSheetsDouble = Math.Ceiling(numSheets / bodySides);
                    bool bodyColour = false;
                    int printerTypeBody = 1;
                    string bodyPrinterType = GetNodeAttribute(jdfDocument, "//ProductionIntent[@ID='id_117001']/PrintPreference/@Preferred");
                    // Body printer type uses the same code mapping as the covers.
                    switch (bodyPrinterType)
                    {
                        case "Digital":
                            printerTypeBody = 1;
                            break;
                        case "Inkjet":
                            printerTypeBody = 2;
                            break;
                        case "Lithography":
                            printerTypeBody = 3;
                            break;
                        default:
                            printerTypeBody = 1;
                            break;
                    }
                    // get media type
                    string mediaType = GetNodeAttribute(jdfDocument, "/JDF/JDF[@ID='id_100001']/ResourcePool/MediaIntent/@DescriptiveName");
                    // get colour
                    string colour = GetNodeAttribute(jdfDocument, "/JDF/JDF[@ID='id_100001']/ResourcePool/ColorIntent/ColorStandard/@Preferred");
                    // get binding info
                    string bindingService = GetNodeAttribute(jdfDocument, "//BindingIntent[@ID='id_1']/BindingType/@Preferred");
                    string bindingControlId = GetNodeAttribute(jdfDocument, "//BindingIntent[@ID='id_1']/@ControlId");

                    string staplingService = GetNodeAttribute(jdfDocument, "//BindingIntent[@ID='id_1']/StaplingType/@Preferred");
                    string holesService = GetNodeAttribute(jdfDocument, "//BindingIntent[@ID='id_1']/HolePunchType/@Preferred");
                    string foldingService = GetNodeAttribute(jdfDocument, "//BindingIntent[@ID='id_1']/FoldingType/@Preferred");
                    string scalingService = GetNodeAttribute(jdfDocument, "//SizePolicy/@Preferred");
                    string laminatedNode = GetNodeAttribute(jdfDocument, "/JDF/JDF[@ID='id_100001']/ResourcePool/LaminatingIntent/Laminated/@Preferred");
                    // As with the covers, only the exact text CMYK makes the body colour.
                    if (colour == "CMYK")
                    {
                        bodyColour = true;
                    }
                    decimal bodyImageCost = 0;
                    decimal bindingCost = 0;
                    decimal bodyMediaCost = 0;
                    decimal stapleCost = 0;
                    decimal holesCost = 0;
                    decimal foldingCost = 0;
                    decimal scalingCost = 0;
                    decimal laminatedCost = 0;
                    decimal bodyPrice = 0;
                    decimal colourDoubleSidedRaw = 0;
                    decimal monoDoubleSidedRaw = 0;
                    decimal colourSingleSidedRaw = 0;
                    decimal monoSingleSidedRaw = 0;
                    decimal bodyColourCost = 0;
                    decimal bodyMonoCost = 0;
                    // main body media
                    PricingMedia media = GetMedia(context, mediaType, portalId, totalCopies * Convert.ToInt32(numSheets), doubleSided, bodyColour, printerTypeBody, global);
                    // GetMedia above receives the total impressions across all copies (copies
                    // times numSheets). It returns the colour and mono rates for single and double
                    // sided printing, together with the MediaCost and LaminatingCost used below.
                    // This branch chooses the double-sided or single-sided pair of rates.
                    if (doubleSided)
                    {
                        // double sided
                        bodyPrice = bodyColour ? media.ColourDoubleSided : media.MonoDoubleSided;
                        // Both raw rates are kept because the colour-analysed path charges colour
                        // and mono pages separately, even though the body as a whole is marked
                        // colour.
                        colourDoubleSidedRaw = media.ColourDoubleSided;
                        monoDoubleSidedRaw = media.MonoDoubleSided;
                        // Per-page pricing applies only to a colour body on an analysed document
                        // printed one page per side. In every other case the single body rate is
                        // charged per impression.
                        if (bodyColour && colourAnalysed && numberOfPages == 1)
                        {
                            if (frontPagesPerSheetNull)
                            {
                                if (frontCoverColour)
                                {
                                    // Pages on the front cover are taken off the colour or mono
                                    // count, depending on the cover's colour. If that would leave
                                    // 0 or fewer pages, the count stays as it was. For 12 colour
                                    // pages and a colour cover taking 2, colourPages becomes 10.
                                    int PagesRemaining = colourPages - frontCoverPagesPerSheet;
                                    if (PagesRemaining > 0)
                                    {
                                        colourPages = PagesRemaining;
                                    }
                                }
                                else
                                {
                                    int PagesRemaining = monoPages - frontCoverPagesPerSheet;
                                    if (PagesRemaining > 0)
                                    {
                                        monoPages = PagesRemaining;
                                    }
                                }
                            }
                            if (backPagesPerSheetNull)
                            {
                                if (backCoverColour)
                                {
                                    int PagesRemaining = colourPages - backCoverPagesPerSheet;
                                    if (PagesRemaining > 0)
                                    {
                                        colourPages = PagesRemaining;
                                    }
                                }
                                else
                                {
                                    int PagesRemaining = monoPages - backCoverPagesPerSheet;
                                    if (PagesRemaining > 0)
                                    {
                                        monoPages = PagesRemaining;
                                    }
                                }
                            }
                            // Cost for Colour and Mono
                            bodyColourCost = colourDoubleSidedRaw * Convert.ToDecimal(colourPages);
                            // Each page is charged at its own rate. With 10 colour pages at 0.20
                            // and 8 mono pages at 0.05, the body image cost is 2.00 + 0.40 = 2.40.
                            bodyMonoCost = monoDoubleSidedRaw * Convert.ToDecimal(monoPages);
                            bodyImageCost = bodyColourCost + bodyMonoCost;
                        }
                        else
                        {
                            // Without analysis every impression is charged at bodyPrice; 9
                            // impressions at 0.15 give 1.35.
                            bodyImageCost = bodyPrice * Convert.ToInt32(numSheets);
                        }
                    }
                    else
                    {
                        // The single-sided branch mirrors the double-sided one, using the
                        // single-sided rates for both the blended price and the per-page path.
                        bodyPrice = bodyColour ? media.ColourSingleSided : media.MonoSingleSided;
                        colourSingleSidedRaw = media.ColourSingleSided;
                        monoSingleSidedRaw = media.MonoSingleSided;
                        if (bodyColour && colourAnalysed && numberOfPages == 1)
                        {
                            if (frontPagesPerSheetNull)
                            {
                                if (frontCoverColour)
                                {
                                    int PagesRemaining = colourPages - frontCoverPagesPerSheet;
                                    if (PagesRemaining > 0)
                                    {
                                        colourPages = PagesRemaining;
                                    }
                                }
                                else
                                {
                                    int PagesRemaining = monoPages - frontCoverPagesPerSheet;
                                    if (PagesRemaining > 0)
                                    {
                                        monoPages = PagesRemaining;
                                    }
                                }
                            }
                            if (backPagesPerSheetNull)
                            {
                                if (backCoverColour)
                                {
                                    int PagesRemaining = colourPages - backCoverPagesPerSheet;
                                    if (PagesRemaining > 0)
                                    {
                                        colourPages = PagesRemaining;
                                    }
                                }
                                else
                                {
                                    int PagesRemaining = monoPages - backCoverPagesPerSheet;
                                    if (PagesRemaining > 0)
                                    {
                                        monoPages = PagesRemaining;
                                    }
                                }
                            }
                            // Cost for Colour and Mono
                            bodyColourCost = colourSingleSidedRaw * Convert.ToDecimal(colourPages);
                            bodyMonoCost = monoSingleSidedRaw * Convert.ToDecimal(monoPages);
                            bodyImageCost = bodyColourCost + bodyMonoCost;
                        }
                        else
                        {
                            bodyImageCost = bodyPrice * Convert.ToInt32(numSheets);
                        }
                    }
                    // DocumentBodyPrintingCost holds the chosen rate per impression. The colour
                    // and mono costs stay 0 unless the per-page path ran.
                    option.DocumentBodyPrintingCost = Convert.ToDouble(bodyPrice);
                    option.DocumentBodyColourCost = Convert.ToDouble(bodyColourCost);
                    option.DocumentBodyMonoCost = Convert.ToDouble(bodyMonoCost);
                    // Body Media Price
                    bodyMediaCost = Convert.ToDecimal(media.MediaCost) * Convert.ToInt32(numSheetsDouble);
                    // The PricingPart gets the media cost per sheet, while bodyMediaCost above is
                    // that cost times the physical sheet count.
                    option.DocumentBodyMediaCost = Convert.ToDouble(media.MediaCost);
                    // From here on, prices are looked up with an empty portal ID when global is
                    // set. The media and cover lookups above got the original portal ID along with
                    // the global flag, so moving this line earlier would change what they receive.
                    if (global)
                    {
                        portalId = Guid.Empty;
                    }
                    // A ControlId on the binding intent takes precedence over the binding type
                    // name when looking up the binding price.
                    if (!string.IsNullOrEmpty(bindingControlId))
                    {
                        // The Guid constructor throws FormatException when the ControlId text is
                        // not a valid GUID, and nothing here catches it.
                        Guid rtnBindingControlId = new Guid(bindingControlId);
                        bindingCost = PricingHelper.GetOptionPriceById(context, "Binding", rtnBindingControlId, portalId);
                    }
                    else
                    {
                        bindingCost = PricingHelper.GetOptionPrice(context, "Binding", bindingService, portalId);
                    }                    
                    option.BindingCost = Convert.ToDouble(bindingCost);
                    // laminating
                    if (laminatedNode.ToLower() == "true")
                    {
                        // Laminating is charged per physical sheet, so in the double-sided example
                        // with 5 sheets LaminatingCost is paid five times per copy.
                        laminatedCost = media.LaminatingCost * Convert.ToInt32(numSheetsDouble);
                    }
                    // Lamination Price
                    option.DocumentBodyLaminatingCost = Convert.ToDouble(laminatedCost);
                    // stapling
                    stapleCost = PricingHelper.GetOptionPrice(context, "Stapling", staplingService, portalId);
                    // Stapling, hole punch, folding and scaling are each a single price per copy.
                    // Each is looked up by option type and the service name read from the ticket.
                    option.StaplingCost = Convert.ToDouble(stapleCost);
                    // holes
                    holesCost = PricingHelper.GetOptionPrice(context, "HolePunch", holesService, portalId);
                    option.HolesCost = Convert.ToDouble(holesCost);
                    // folding
                    foldingCost = PricingHelper.GetOptionPrice(context, "Folding", foldingService, portalId);
                    option.FoldingCost = Convert.ToDouble(foldingCost);
                    // scaling
                    scalingCost = PricingHelper.GetOptionPrice(context, "Scaling", scalingService, portalId);
                    option.ScalingCost = Convert.ToDouble(scalingCost);
                    // custom document options
                    decimal customOption1Price = 0;
                    decimal customOption2Price = 0;
                    decimal customOption3Price = 0;
                    decimal customOption4Price = 0;
                    decimal customOption5Price = 0;
                    decimal customOption6Price = 0;
                    // Each custom option is priced by GetBandedPrice from its option number, the
                    // value found at the start of the method and the total copy count. The result
                    // is added once per copy to finalPrice.
                    customOption1Price = PricingHelper.GetBandedPrice(context, "CustomDocumentOptions1", customDocumentOption1Value, 
                        totalCopies, portalId);
                    option.CustomDocumentOptions1Cost = Convert.ToDouble(customOption1Price);
                    customOption2Price = PricingHelper.GetBandedPrice(context, "CustomDocumentOptions2", customDocumentOption2Value,
                        totalCopies, portalId);
                    option.CustomDocumentOptions2Cost = Convert.ToDouble(customOption2Price);
                    customOption3Price = PricingHelper.GetBandedPrice(context, "CustomDocumentOptions3", customDocumentOption3Value,
                        totalCopies, portalId);
                    option.CustomDocumentOptions3Cost = Convert.ToDouble(customOption3Price);
                    customOption4Price = PricingHelper.GetBandedPrice(context, "CustomDocumentOptions4", customDocumentOption4Value,
                        totalCopies, portalId);
                    option.CustomDocumentOptions4Cost = Convert.ToDouble(customOption4Price);
                    customOption5Price = PricingHelper.GetBandedPrice(context, "CustomDocumentOptions5", customDocumentOption5Value,
                        totalCopies, portalId);
                    option.CustomDocumentOptions5Cost = Convert.ToDouble(customOption5Price);
                    customOption6Price = PricingHelper.GetBandedPrice(context, "CustomDocumentOptions6", customDocumentOption6Value,
                        totalCopies, portalId);
                    option.CustomDocumentOptions6Cost = Convert.ToDouble(customOption6Price);
                    // Set only when the real portal's AdditionalFields.Pricing setting is the text
                    // true in any case; the global flag does not change which portal is read.
                    bool thisExistsInGlobalRegister = false;
                    // get additional field cost
                    string additionalFieldsPricing = ConfigHelper.GetConfigString("AdditionalFields.Pricing", realPortalId, context);
                    Logging.DebugLog("additionalFieldsPricing = " + additionalFieldsPricing);
                    if (!string.IsNullOrEmpty(additionalFieldsPricing) && additionalFieldsPricing.ToLower() == "true")
                    {
                        thisExistsInGlobalRegister = true;
                    }
                    decimal additionalFieldPricesPerDocument = 0;
                    decimal additionalFieldPrices = 0;
                    // Additional fields contribute two amounts. A per-document price goes into the
                    // per-copy total and is taxed and multiplied by copies. Per-order prices,
                    // summed from the basket's additional field rows, are added once after tax.
                    if (thisExistsInGlobalRegister)
                    {
                        // Gets numSheetsDouble, the physical sheet count for one copy, together
                        // with the page count.
                        additionalFieldPricesPerDocument = GetAdditionalFieldsPricesPerDocument(basketItemId, realPortalId, numPages, numSheetsDouble);
                        Logging.DebugLog("PricingManager", "GetSimplePrice", "additionalFieldPricesPerDocument = " + additionalFieldPricesPerDocument);
                        // Totals all documents
                        foreach (var basketItemAdditionalField in context.BasketItemAdditionalFields.Where(biaf => biaf.BasketId == basketItemId).ToList())
                        {
                            // This new instance is replaced by the result of GetCostPerOrder on
                            // the next lines.
                            BasketManager.AdditionalPriceDetails item = new BasketManager.AdditionalPriceDetails();
                            var error = string.Empty;
                            // Each row is priced from its field ID, value and name. A row that
                            // reports an error is logged and left out of the sum, and a row with
                            // no ItemPrice adds nothing.
                            item = BasketManager.GetCostPerOrder(basketItemAdditionalField.AdditionalFieldId, basketItemAdditionalField.AdditionalFieldValue, basketItemAdditionalField.AdditionalFieldName, realPortalId, context, out error);
                            if (!string.IsNullOrEmpty(error))
                            {
                                Logging.ErrorLog("PricingManager", "GetSimplePrice", "Unexpected error getting GetCostPerOrder: " + error);
                            }
                            else
                            {
                                if (item.ItemPrice != null)
                                {
                                    additionalFieldPrices += Convert.ToDecimal(item.ItemPrice.Value);
                                }
                            }
                        }
                    }
                    Logging.DebugLog("PricingManager", "GetSimplePrice", "Prices:");
                    Logging.DebugLog("fcMediaCost = " + frontMediaCost.ToString());
                    Logging.DebugLog("bcMediaCost = " + backMediaCost.ToString());
                    Logging.DebugLog("bodyImageCost = " + bodyImageCost.ToString());
                    Logging.DebugLog("bindingCost = " + bindingCost.ToString());
                    Logging.DebugLog("bodyMediaCost = " + bodyMediaCost.ToString());
                    Logging.DebugLog("stapleCost = " + stapleCost.ToString());
                    Logging.DebugLog("holesCost = " + holesCost.ToString());
                    Logging.DebugLog("foldingCost = " + foldingCost.ToString());
                    Logging.DebugLog("scalingCost = " + scalingCost.ToString());
                    Logging.DebugLog("laminatedCost = " + laminatedCost.ToString());
                    Logging.DebugLog("customOption1Price = " + customOption1Price.ToString());
                    Logging.DebugLog("customOption2Price = " + customOption2Price.ToString());
                    Logging.DebugLog("customOption3Price = " + customOption3Price.ToString());
                    Logging.DebugLog("customOption4Price = " + customOption4Price.ToString());
                    Logging.DebugLog("customOption5Price = " + customOption5Price.ToString());
                    Logging.DebugLog("customOption6Price = " + customOption6Price.ToString());
                    Logging.DebugLog("additionalFieldPrices = " + additionalFieldPricesPerDocument.ToString());
                    // finalPrice is the price of one copy before tax and markup. Cover media,
                    // binding, finishing and custom options are each counted once per copy, while
                    // body printing, media and laminating already include the sheet counts.
                    decimal finalPrice = frontMediaCost + backMediaCost + bodyImageCost + bindingCost + bodyMediaCost + stapleCost + holesCost + foldingCost + scalingCost + laminatedCost + customOption1Price +
                        customOption2Price + customOption3Price + customOption4Price + customOption5Price + customOption6Price + additionalFieldPricesPerDocument;
                    Logging.DebugLog("=====================");
                    Logging.DebugLog("finalPrice = " + finalPrice.ToString());
                    // DocumentBodyTotalCost covers body printing and body media only, leaving out
                    // covers, finishing and laminating.
                    option.DocumentBodyTotalCost = Convert.ToDouble(bodyImageCost + bodyMediaCost);
                    option.FinalPriceEach = Convert.ToDouble(finalPrice);
                    decimal markUp = Convert.ToDecimal(product.Markup);
                    Logging.DebugLog("markUp = " + markUp.ToString());
                    option.ProductMarkup = Convert.ToDouble(markUp);
                    decimal taxRate = Convert.ToDecimal(product.TaxRate);
                    Logging.DebugLog("tax = " + taxRate.ToString());
                    option.ProductTaxRate = Convert.ToDouble(taxRate);
                    // Tax and the copy count apply only to finalPrice; markup and per-order field
                    // prices are added once. For finalPrice 3.50, tax 20, 100 copies, markup 10
                    // and per-order fields 5: (3.50 + 0.70) * 100 + 10 + 5 = 435.
                    decimal price = ((finalPrice + ((taxRate / 100) * finalPrice)) * totalCopies) + markUp + additionalFieldPrices;
                    option.TotalCost = Convert.ToDouble(price);
                    Logging.DebugLog("price = ((finalPrice + (tax / 100 * finalPrice)) * numCopies) + markUp");
                    Logging.DebugLog(price.ToString() + " = ((" + finalPrice.ToString() + " + (" + taxRate.ToString() + " / 100 *" + finalPrice.ToString() + ")) * " + totalCopies.ToString() + ") + " + markUp.ToString());
                    return option;
                }   
                else if (product.Quote)
                {
                    double fetchedPrice = GetPriceListPrice(productId, totalCopies);
                    double markUpRaw = Convert.ToDouble(product.Markup);
                    double taxRaw = Convert.ToDouble(product.TaxRate);

                    // Uses the same tax, copies and markup formula as the fixed-price branch, with
                    // the price-list amount as the unit price.
                    option.TotalCost = (fetchedPrice + (taxRaw / 100 * fetchedPrice)) * totalCopies + markUpRaw;

                    option.ProductPrice = fetchedPrice;
                    option.ProductMarkup = markUpRaw;
                    option.ProductTaxRate = taxRaw;
                    return option;
                }
                // Reached when the product uses none of the fixed, calculated or quote modes; the
                // PricingPart comes back with its default values.
                return option;
            }
            // Reached when no pricing product exists for productId, before the ticket is parsed.
            return option;
        }
        private static double GetPriceListPrice(Guid productId, int numCopies)
        {
            return 0;
        }
        #endregion Simple Pricing
    }
}
