namespace Zalrivex.Skyline.Objects.PricingParts
{
    using System;

    /// <summary>
    /// The parts of a simple price (PricingManager.GetSimplePrice): the cost of each part of the
    /// document and of each finishing option, and the totals.
    /// </summary>
    [Serializable]
    public class PricingPart
    {
        public double ProductPrice { get; set; }
        public double ProductMarkup { get; set; }
        public double ProductTaxRate { get; set; }

        public double FrontCoverPrintingCost { get; set; }
        public double FrontCoverMediaCost { get; set; }
        public double FrontCoverLaminatingCost { get; set; }
        public double FrontCoverTotalCost { get; set; }

        public double BackCoverPrintingCost { get; set; }
        public double BackCoverMediaCost { get; set; }
        public double BackCoverLaminatingCost { get; set; }
        public double BackCoverTotalCost { get; set; }

        public double DocumentBodyPrintingCost { get; set; }
        public double DocumentBodyColourCost { get; set; }
        public double DocumentBodyMonoCost { get; set; }
        public double DocumentBodyMediaCost { get; set; }
        public double DocumentBodyLaminatingCost { get; set; }
        public double DocumentBodyTotalCost { get; set; }

        public double BindingCost { get; set; }
        public double StaplingCost { get; set; }
        public double HolesCost { get; set; }
        public double FoldingCost { get; set; }
        public double ScalingCost { get; set; }

        public double CustomDocumentOptions1Cost { get; set; }
        public double CustomDocumentOptions2Cost { get; set; }
        public double CustomDocumentOptions3Cost { get; set; }
        public double CustomDocumentOptions4Cost { get; set; }
        public double CustomDocumentOptions5Cost { get; set; }
        public double CustomDocumentOptions6Cost { get; set; }

        /// <summary>The price of one copy before tax and markup.</summary>
        public double FinalPriceEach { get; set; }

        /// <summary>The price of all copies with tax and markup.</summary>
        public double TotalCost { get; set; }
    }
}
