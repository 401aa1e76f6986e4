namespace Zalrivex.Skyline
{
    using System.Xml;
    using Zalrivex.Skyline.Jdf.Parts;

    public partial class XmlHelper
    {
        /// <summary>
        /// The first node that the XPath selects from the given node (an absolute path searches
        /// the node's whole document), or null.
        /// </summary>
        public static XmlNode Find(XmlNode node, string xpath)
        {
            return node == null ? null : node.SelectSingleNode(xpath);
        }

        /// <summary>
        /// The parts of the given type in a product or order document (&lt;part type="..."&gt;),
        /// the type compared regardless of case; null when the document has none.
        /// </summary>
        public static XmlNodeList GetPartOfType(XmlDocument document, PartType partType)
        {
            if (document == null || document.DocumentElement == null)
            {
                return null;
            }

            string name = PartTypes.Name(partType);
            XmlNodeList parts = document.SelectNodes("//part[translate(@type,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='" + name + "']");
            return parts.Count == 0 ? null : parts;
        }
    }
}
