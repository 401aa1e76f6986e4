namespace Zalrivex.Skyline
{
    using System.Text.RegularExpressions;
    using System.Xml;

    /// <summary>
    /// Edits of product XML (the &lt;order&gt;&lt;part type="..."&gt; document of an order item).
    /// Declared in the Zalrivex.Skyline namespace (the admin pages name Zalrivex.Skyline.XmlHelper),
    /// where the managers and the pages under Zalrivex.Skyline find it before their imports.
    /// </summary>
    public partial class XmlHelper
    {
        private static readonly Regex partType = new Regex(@"^//part\[@type='([^']*)'\]$");
        private static readonly Regex partIdPlaceHolder = new Regex(@"\{partid(?:\s*\+\s*(\d+))?\}", RegexOptions.IgnoreCase);

        /// <summary>
        /// Puts the given part nodes in place of the part that partTypeXpath selects in the
        /// product XML (a "//part[@type='...']" path matches the type regardless of case) and
        /// returns the new XML. Returns null when the product XML has no such
        /// part or no nodes are given, so nothing was updated.
        /// </summary>
        public static string updateJdfNodes(string productXml, string partTypeXpath, XmlNodeList nodes)
        {
            if (string.IsNullOrEmpty(productXml) || nodes == null || nodes.Count == 0)
            {
                return null;
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(productXml);

            Match type = partType.Match(partTypeXpath);
            XmlNode part = doc.SelectSingleNode(!type.Success ? partTypeXpath
                : "//part[translate(@type,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='" + type.Groups[1].Value.ToLowerInvariant() + "']");
            if (part == null || part.ParentNode == null)
            {
                return null;
            }

            foreach (XmlNode node in nodes)
            {
                part.ParentNode.InsertBefore(doc.ImportNode(node, true), part);
            }

            part.ParentNode.RemoveChild(part);

            return doc.OuterXml;
        }

        /// <summary>
        /// Replaces the part placeholders of a JDF write: {partid} becomes the part id and
        /// {partid+N} the part id plus N (so "id_{partid+13000}" is "id_213000" for part 200000).
        /// </summary>
        public static string ReplaceXmlPlaceHolders(string text, int partId)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return partIdPlaceHolder.Replace(text, match => (partId + (match.Groups[1].Success ? int.Parse(match.Groups[1].Value) : 0)).ToString());
        }
    }
}
