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
