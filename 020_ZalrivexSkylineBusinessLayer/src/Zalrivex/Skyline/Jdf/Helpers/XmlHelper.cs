namespace Zalrivex.Skyline.Jdf.Helpers
{
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using Zalrivex.Skyline.Jdf.Parts;

    /// <summary>
    /// The XML look-ups of the checkout pages that import Zalrivex.Skyline.Jdf.Helpers; the work
    /// is Zalrivex.Skyline.XmlHelper's.
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// The errors the last ValidProductXml call found, as HTML (the admin page shows them),
        /// one per line.
        /// </summary>
        public StringBuilder XmlErrors { get; } = new StringBuilder();

        /// <summary>
        /// Checks product XML against the XML schema in the file schemaPath (the setting
        /// Jdf.ValidationSchema): false, with the errors in XmlErrors, when the XML is not well
        /// formed or breaks the schema.
        /// </summary>
        public bool ValidProductXml(string xml, string schemaPath)
        {
            XmlErrors.Clear();

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.XmlResolver = null;
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(null, schemaPath);
            settings.ValidationEventHandler += (sender, e) =>
            {
                if (e.Severity == XmlSeverityType.Error)
                {
                    XmlErrors.AppendFormat("Line {0}, position {1}: {2}<br/>", e.Exception.LineNumber, e.Exception.LinePosition, WebUtility.HtmlEncode(e.Message));
                }
            };

            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(xml ?? string.Empty), settings))
                {
                    while (reader.Read())
                    {
                    }
                }
            }
            catch (XmlException ex)
            {
                XmlErrors.AppendFormat("{0}<br/>", WebUtility.HtmlEncode(ex.Message));
            }

            return XmlErrors.Length == 0;
        }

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
