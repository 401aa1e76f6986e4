namespace Zalrivex.Skyline.Library
{
    /// <summary>
    /// The enums of the Price Manager (PricingManager).
    /// </summary>
    public static class PricingEnums
    {
        /// <summary>
        /// The price parts that make up an item price. The member names label the values in the
        /// Price Manager test tables.
        /// </summary>
        public enum MainPriceItem
        {
            DocumentBodyPrintingCost,
            FrontCoverPrintingCost,
            BackCoverPrintingCost,
            DocumentBodyMediaCost,
            FrontCoverMediaCost,
            BackCoverMediaCost,
            DocumentBodyLaminatingCost,
            FrontCoverLaminatingCost,
            BackCoverLaminatingCost,
            AdditionalDocumentBodyCost,
            AdditionalFrontCoverCost,
            AdditionalBackCoverCost,
            DocumentBodyLabourCost,
            FrontCoverLabourCost,
            BackCoverLabourCost,
            AdditionalProductCost,
            AdditionalBundleCost,
            BindingCost,
            ScalingCost,
            Markup,
            TaxRate,
            DeliveryCost,
            PriorityCost,
            DeliveryTaxRate
        }

        /// <summary>
        /// Values computed from the JDF and the price parts (sheets, clicks and totals).
        /// </summary>
        public enum StaticPriceItem
        {
            DocumentBodySheets,
            FrontCoverSheets,
            BackCoverSheets,
            DocumentBodyNonePrintedSheets,
            FrontCoverNonePrintedSheets,
            BackCoverNonePrintedSheets,
            DocumentBodyClicks,
            FrontCoverClicks,
            BackCoverClicks,
            DocumentBodyTotal,
            FrontCoverTotal,
            BackCoverTotal,
            PrintingTotal,
            DeliveryTotal
        }
    }
}
