namespace Zalrivex.Skyline.Jdf.Helpers
{
    using System.Xml;
    using Zalrivex.Skyline.Jdf.Parts;

    /// <summary>
    /// The XML look-ups of the checkout pages that import Zalrivex.Skyline.Jdf.Helpers; the work
    /// is Zalrivex.Skyline.XmlHelper's.
    /// </summary>
    public class XmlHelper
    {
        public static XmlNode Find(XmlNode node, string xpath)
        {
            return Zalrivex.Skyline.XmlHelper.Find(node, xpath);
        }

        public static XmlNodeList GetPartOfType(XmlDocument document, PartType partType)
        {
            return Zalrivex.Skyline.XmlHelper.GetPartOfType(document, partType);
        }

        /// <summary>
        /// The parts whose type is exactly the given name (&lt;part type="Delivery"&gt;; the delivery page
        /// from a database tries "Delivery", then "delivery"); null when the document has none.
        /// </summary>
        public static XmlNodeList GetDeliveryPart(XmlDocument document, string partType)
        {
            if (document == null || document.DocumentElement == null)
            {
                return null;
            }

            XmlNodeList parts = document.SelectNodes("//part[@type='" + partType + "']");
            return parts.Count == 0 ? null : parts;
        }
    }

    /// <summary>The look-ups called on an order document itself (jdfOrder.GetPartOfType(...)).</summary>
    public static class XmlDocumentExtensions
    {
        public static XmlNodeList GetPartOfType(this XmlDocument document, PartType partType)
        {
            return Zalrivex.Skyline.XmlHelper.GetPartOfType(document, partType);
        }
    }
}
