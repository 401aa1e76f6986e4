namespace Zalrivex.Skyline.EntityLayer
{
    using System.Xml;

    /// <summary>
    /// Reads and writes single values of a JDF job ticket, addressed by an XPath (an attribute
    /// path such as /JDF/ResourceLinkPool/ComponentLink/@Amount, or an element path).
    /// </summary>
    public static class JdfHelper
    {
        /// <summary>
        /// Returns the value at xpath, or an empty string when the JDF is empty or has no such
        /// node.
        /// </summary>
        public static string GetJdfValue(string xpath, string jdf)
        {
            if (string.IsNullOrEmpty(jdf) || string.IsNullOrEmpty(xpath))
            {
                return string.Empty;
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(jdf);

            XmlNode node = doc.SelectSingleNode(xpath);
            if (node == null)
            {
                return string.Empty;
            }

            return node.NodeType == XmlNodeType.Element ? node.InnerText : (node.Value ?? string.Empty);
        }

        /// <summary>
        /// Sets the value at xpath and returns the new JDF text. A missing attribute is added to
        /// its element when that element exists; otherwise the JDF is returned unchanged.
        /// </summary>
        public static string UpdateJdf(string value, string jdf, string xpath)
        {
            if (string.IsNullOrEmpty(jdf) || string.IsNullOrEmpty(xpath))
            {
                return jdf;
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(jdf);

            XmlNode node = doc.SelectSingleNode(xpath);
            if (node != null)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    node.InnerText = value ?? string.Empty;
                }
                else
                {
                    node.Value = value ?? string.Empty;
                }

                return doc.OuterXml;
            }

            int attributeStart = xpath.LastIndexOf("/@");
            if (attributeStart > 0)
            {
                XmlElement element = doc.SelectSingleNode(xpath.Substring(0, attributeStart)) as XmlElement;
                if (element != null)
                {
                    element.SetAttribute(xpath.Substring(attributeStart + 2), value ?? string.Empty);
                    return doc.OuterXml;
                }
            }

            return jdf;
        }
    }
}
