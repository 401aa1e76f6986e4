namespace Zalrivex.Skyline.Jdf.Parts
{
    /// <summary>
    /// The part types of a product or order document that the checkout pages look up
    /// (&lt;part type="Delivery"&gt;). The lower-case members name the same parts.
    /// </summary>
    public enum PartType
    {
        Delivery = 0,
        DeliveryType = 1,
        delivery = Delivery,
        delivertype = DeliveryType
    }

    internal static class PartTypes
    {
        /// <summary>The part's type attribute, lower case.</summary>
        internal static string Name(PartType partType)
        {
            return partType == PartType.DeliveryType ? "deliverytype" : "delivery";
        }
    }
}
