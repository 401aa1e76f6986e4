namespace Zalrivex.Skyline
{
    using System;
    using System.Xml;

    public partial class XmlHelper
    {
        /// <summary>
        /// The value of the node's attribute of that name; a node without it throws (the admin
        /// pages that read a product's name and description catch that).
        /// </summary>
        public static string GetAttributeValue(XmlNode node, string attributeName)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[attributeName];
            if (attribute == null)
            {
                throw new ArgumentException("The node " + node.Name + " has no attribute " + attributeName + ".");
            }

            return attribute.Value;
        }
    }
}
