/*
 * Turns the product document kept in view state into a label and an input for each value-taking
 * control, then reads the posted values back into a fresh copy of that document. The same list of
 * inputs is built on render (CreateChildControls) and on read (Entered), in document order. Input
 * i gets the ID "c" + i, so the order in both places must match or values land on the wrong
 * control. LoadXML and Clear replace the stored text and mark the child controls for rebuilding.
 */
namespace Zalrivex.Skyline.Jdf.WebControls
{
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml;

    /// <summary>
    /// Shows the controls of a product document (&lt;product&gt;&lt;part type="..."&gt;&lt;control
    /// type="textbox|multilinetextbox|dropdown|radiobuttonv2|checkbox" name="..." value="..."&gt;)
    /// as inputs, and gives the document back with what the customer entered: Product as loaded,
    /// Order the same under an &lt;order&gt; root. The document is kept in view state, so a
    /// postback shows and reads the same controls without loading it again.
    /// </summary>
    [ToolboxData("<{0}:Parts runat=server></{0}:Parts>")]
    public class Parts : CompositeControl
    {
        /// <summary>The language the captions are shown in.</summary>
        public string Culture
        {
            get { return (string)ViewState["Culture"] ?? string.Empty; }
            set { ViewState["Culture"] = value; }
        }

        /// <summary>Shows the values without letting them change (the job ticket).</summary>
        public bool ReadOnly
        {
            // The boxed value in view state is null until set, so the ?? must come before the cast
            // to bool.
            get { return (bool)(ViewState["ReadOnly"] ?? false); }
            set { ViewState["ReadOnly"] = value; }
        }

        /// <summary>Shows every control of the document; this control shows them all in any case.</summary>
        public bool AllControlsVisible
        {
            get { return (bool)(ViewState["AllControlsVisible"] ?? false); }
            set { ViewState["AllControlsVisible"] = value; }
        }

        private string Xml
        {
            // Empty text stands for "no document"; Loaded then returns a document without a root.
            get { return (string)ViewState["Xml"] ?? string.Empty; }
            set { ViewState["Xml"] = value; }
        }

        public void LoadXML(XmlDocument document)
        {
            // A null document or one with no root element is stored as empty, so Inputs later
            // finds nothing.
            Xml = document == null || document.DocumentElement == null ? string.Empty : document.OuterXml;
            // Makes the next EnsureChildControls run CreateChildControls again over the new
            // document.
            ChildControlsCreated = false;
        }

        public void Clear()
        {
            Xml = string.Empty;
            ChildControlsCreated = false;
        }

        /// <summary>The loaded document with the values entered.</summary>
        public XmlDocument Product
        {
            // Each read parses the stored text again, so editing the returned document does not
            // change this control.
            get { return Entered(); }
        }

        /// <summary>The loaded document with the values entered, under an &lt;order&gt; root.</summary>
        public XmlDocument Order
        {
            get
            {
                // The <order> document gets the product root's attributes and deep copies of its
                // children; the product root's own name is dropped, and with no root the result is
                // a bare <order/>.
                XmlDocument product = Entered();
                XmlDocument order = new XmlDocument();
                XmlElement root = order.CreateElement("order");
                order.AppendChild(root);
                if (product.DocumentElement != null)
                {
                    foreach (XmlAttribute attribute in product.DocumentElement.Attributes)
                    {
                        root.SetAttribute(attribute.Name, attribute.Value);
                    }

                    foreach (XmlNode child in product.DocumentElement.ChildNodes)
                    {
                        root.AppendChild(order.ImportNode(child, true));
                    }
                }

                return order;
            }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        private XmlDocument Loaded()
        {
            XmlDocument document = new XmlDocument();
            if (Xml.Length > 0)
            {
                // A new document is parsed on every call; text that is not well-formed XML makes
                // LoadXml throw.
                document.LoadXml(Xml);
            }

            return document;
        }

        /// <summary>The controls that take a value: control elements with a type and no controls inside.</summary>
        private static List<XmlElement> Inputs(XmlDocument document)
        {
            List<XmlElement> inputs = new List<XmlElement>();
            if (document.DocumentElement == null)
            {
                return inputs;
            }

            // Finds control elements with a type attribute at any depth under the root's part
            // children, in document order; that order fixes each input's index.
            foreach (XmlElement control in document.DocumentElement.SelectNodes("part//control[@type]"))
            {
                // A control that holds other controls is a group and takes no value itself.
                if (control.SelectSingleNode("control") == null)
                {
                    inputs.Add(control);
                }
            }

            return inputs;
        }

        private static string Kind(XmlElement control)
        {
            // Lower-cased so that, for example, "DropDown" matches the "dropdown" case.
            return control.GetAttribute("type").ToLowerInvariant();
        }

        private XmlDocument Entered()
        {
            XmlDocument document = Loaded();
            // Without a postback nothing has been posted, so the stored values are returned as
            // they are.
            if (Page == null || !Page.IsPostBack)
            {
                return document;
            }

            EnsureChildControls();
            List<XmlElement> inputs = Inputs(document);
            for (int i = 0; i < inputs.Count; i++)
            {
                // This is the posted name of the child with ID "c" + i; for example, UniqueID
                // "ctl00$parts" with separator '$' gives "ctl00$parts$c2" for the third input.
                string key = UniqueID + IdSeparator + "c" + i;
                string posted = Page.Request.Form[key];
                if (Kind(inputs[i]) == "checkbox")
                {
                    // An unchecked checkbox posts no field, so a missing key means "false" and any
                    // posted value means "true".
                    inputs[i].SetAttribute("value", posted != null ? "true" : "false");
                }
                else if (posted != null)
                {
                    // A missing field, as from a disabled read-only input that the browser does
                    // not submit, keeps the stored value.
                    inputs[i].SetAttribute("value", posted);
                }
            }

            return document;
        }

        protected override void CreateChildControls()
        {
            // Removes the inputs of an earlier build so a rebuild after LoadXML does not add them
            // twice.
            Controls.Clear();
            List<XmlElement> inputs = Inputs(Loaded());
            for (int i = 0; i < inputs.Count; i++)
            {
                XmlElement control = inputs[i];
                string value = control.GetAttribute("value");
                string caption = control.GetAttribute("caption");
                // The caption falls back to the name attribute; AssociatedControlID points at the
                // input added right after this label.
                Controls.Add(new Label { Text = caption.Length > 0 ? caption : control.GetAttribute("name"), AssociatedControlID = "c" + i });

                switch (Kind(control))
                {
                    case "dropdown":
                    case "radiobuttonv2":
                    case "radiobutton":
                        DropDownList list = new DropDownList { ID = "c" + i };
                        // Options are read either from an options child element or as direct
                        // children of the control.
                        foreach (XmlElement option in control.SelectNodes("options/option|option"))
                        {
                            string optionValue = option.GetAttribute("value");
                            string text = option.GetAttribute("text");
                            ListItem item = new ListItem(text.Length > 0 ? text : optionValue, optionValue);
                            // A stored value takes precedence over the selected attribute; for
                            // example, with value "A4" and options A3 (selected="true") and A4,
                            // only A4 is selected.
                            item.Selected = value.Length > 0 ? optionValue == value : option.GetAttribute("selected").ToLower() == "true";
                            list.Items.Add(item);
                        }

                        Controls.Add(list);
                        break;
                    case "checkbox":
                        Controls.Add(new CheckBox { ID = "c" + i, Checked = value.ToLower() == "true" });
                        break;
                    // Textbox, multilinetextbox and any type not listed above all become a text
                    // box.
                    default:
                        TextBox box = new TextBox { ID = "c" + i, Text = value };
                        if (Kind(control).StartsWith("multiline"))
                        {
                            box.TextMode = TextBoxMode.MultiLine;
                        }

                        Controls.Add(box);
                        break;
                }

                // The last child added is the input, because its label was added before it.
                if (ReadOnly)
                {
                    ((WebControl)Controls[Controls.Count - 1]).Enabled = false;
                }
            }
        }
    }
}
