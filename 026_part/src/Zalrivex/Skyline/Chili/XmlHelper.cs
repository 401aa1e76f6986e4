using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Zalrivex.Skyline.Chili
{
    /// <summary>Reads the XML replies of the Chili publisher server.</summary>
    public class XmlHelper
    {
        /// <summary>The values of an attribute on every element of the given name in the reply (the root included).</summary>
        public static List<string> GetValues(string xml, string elementName, string attributeName)
        {
            return XElement.Parse(xml).DescendantsAndSelf(elementName)
                .Select(e => (string)e.Attribute(attributeName)).Where(v => v != null).ToList();
        }
    }
}
