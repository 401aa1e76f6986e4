namespace Zalrivex.Skyline.Jdf
{
    using System.IO;
    using System.Web.Hosting;
    using System.Xml;

    /// <summary>
    /// Builds the JDF job ticket of an order item from the JDF template and the product XML.
    /// The product XML carries the JDF writes that the product builder put in it
    /// (&lt;write select="xpath" type="xquery" value="..."/&gt; under a control, or under one
    /// option of a control).
    /// </summary>
    public class Manager
    {
        /// <summary>
        /// Applies every write of the product XML to a copy of the template and returns the JDF
        /// text. A write under an option applies only when that option is the chosen one (the
        /// control's value names it; with no value, the option marked selected="true"). A write with no
        /// value of its own writes the control's value. jdfTemplate is the template's XML, or
        /// the path of a file (a virtual path "~/..." is allowed) that holds it.
        /// </summary>
        public static string GetJDF(string productXml, string jdfTemplate)
        {
            XmlDocument jdf = new XmlDocument();
            jdf.LoadXml(ReadTemplate(jdfTemplate));

            XmlDocument product = new XmlDocument();
            product.LoadXml(productXml);

            foreach (XmlNode node in product.SelectNodes("//write"))
            {
                XmlElement write = node as XmlElement;
                if (write == null)
                {
                    continue;
                }

                XmlElement control = Ancestor(write, "control");
                XmlElement option = Ancestor(write, "option");
                if (option != null && !IsChosen(option, control))
                {
                    continue;
                }

                string select = write.GetAttribute("select");
                if (string.IsNullOrEmpty(select))
                {
                    continue;
                }

                string value = write.GetAttribute("value");
                if (string.IsNullOrEmpty(value) && control != null)
                {
                    value = control.GetAttribute("value");
                }

                SetValue(jdf, select, value);
            }

            return jdf.OuterXml;
        }

        private static string ReadTemplate(string jdfTemplate)
        {
            string template = (jdfTemplate ?? string.Empty).Trim();
            if (template.StartsWith("<"))
            {
                return template;
            }

            string path = template.StartsWith("~") && HostingEnvironment.IsHosted ? HostingEnvironment.MapPath(template) : template;
            return File.ReadAllText(path);
        }

        private static XmlElement Ancestor(XmlNode node, string name)
        {
            for (XmlNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                if (parent.NodeType == XmlNodeType.Element && parent.Name == name)
                {
                    return (XmlElement)parent;
                }
            }

            return null;
        }

        private static bool IsChosen(XmlElement option, XmlElement control)
        {
            if (control != null && control.GetAttribute("value").Length > 0)
            {
                return control.GetAttribute("value") == option.GetAttribute("value");
            }

            return option.GetAttribute("selected").ToLower() == "true";
        }

        /// <summary>
        /// Sets the node at select; a missing attribute is added to its element when the element
        /// exists. A path that matches nothing is left alone.
        /// </summary>
        private static void SetValue(XmlDocument jdf, string select, string value)
        {
            XmlNodeList targets;
            try
            {
                targets = jdf.SelectNodes(select);
            }
            catch (System.Xml.XPath.XPathException)
            {
                return;
            }

            if (targets.Count > 0)
            {
                foreach (XmlNode target in targets)
                {
                    if (target.NodeType == XmlNodeType.Element)
                    {
                        target.InnerText = value;
                    }
                    else
                    {
                        target.Value = value;
                    }
                }

                return;
            }

            int attributeStart = select.LastIndexOf("/@");
            if (attributeStart > 0)
            {
                foreach (XmlNode element in jdf.SelectNodes(select.Substring(0, attributeStart)))
                {
                    XmlElement target = element as XmlElement;
                    if (target != null)
                    {
                        target.SetAttribute(select.Substring(attributeStart + 2), value);
                    }
                }
            }
        }
    }
}
