/*
 * Admin page that edits a delivery type or a delivery template, each stored as product XML with a
 * name and a description. On submit, the XML is checked against a schema whose path comes from
 * portal config. The product element's attributes are then replaced with the name and description
 * fields, and the result is saved through DeliveryTypeManager or DeliveryTemplateManager, chosen
 * by the hidden type field. An empty hidden id means add; any other value updates that record.
 * BindType and BindAddress load an existing record into the same three text boxes.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Xml;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Security;
using Zalrivex.Skyline.Web.Pages.Global;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.EntityClasses;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_DeliveryAddress : AdminBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        private void AdminFooter1_submit(object sender, Controls.submitEventArgs e)
        {
            var xmlHelper = new Zalrivex.Skyline.Jdf.Helpers.XmlHelper();

            // The config value is a site-relative path, so MapPath turns it into the physical path
            // of the schema file.
            string pvs = ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.ValidationSchema", PortalId);
            string _pvs = Server.MapPath(pvs);

            if (xmlHelper.ValidProductXml(txtJDF.Text, _pvs))
            {
                var xDoc = new XmlDocument();
                // With no resolver, parsing the fragment does not fetch external resources named
                // in the XML.
                xDoc.XmlResolver = null;
                var validJDF = xDoc.CreateDocumentFragment();

                // Whitespace around the XML and between its tags is removed before parsing; the
                // whitespace inside tags and text is kept as written.
                string xmlText = txtJDF.Text.Trim();
                // For example, "<product>" followed by a newline and "  <a/>" becomes
                // "<product><a/>".
                xmlText = System.Text.RegularExpressions.Regex.Replace(xmlText, @">\s+<", "><");
                validJDF.InnerXml = xmlText;
                var node = validJDF.FirstChild;
                // A leading XML declaration is skipped, so the check below looks at the first real
                // node.
                if (node.NodeType == XmlNodeType.XmlDeclaration)
                {
                    node = node.NextSibling;
                }

                // The name is compared in lower case, so "Product" or "PRODUCT" also pass. Any
                // other first node is reported in pnlError and nothing is saved.
                if (node.Name.ToLower() != "product")
                {
                    string description = "Product XML Errors";
                    var literal = new Literal();
                    literal.Text = String.Format("<strong>{0}</strong><br/><br/>", description);
                    pnlError.Controls.Add(literal);
                    literal = new Literal();
                    literal.Text = "XML Entered does not contain a Product Definition";
                    pnlError.Controls.Add(literal);
                    pnlError.Visible = true;
                    return;
                }
                var productName = string.Empty;
                var productDescription = string.Empty;
                try
                {
                    productName = Zalrivex.Skyline.XmlHelper.GetAttributeValue(node, "name");
                }
                catch
                {
                    //product name not in jdf xml
                }
                try
                {
                    productDescription = Zalrivex.Skyline.XmlHelper.GetAttributeValue(node, "description");
                }
                catch
                {
                    //product description not in jdf xml
                }
                // All attributes of the product node are dropped, including any besides name and
                // description. Only those two are written back, with values taken from the text
                // boxes.
                node.Attributes.RemoveAll();

                node.Attributes.Append(xDoc.CreateAttribute("name"));
                node.Attributes.Append(xDoc.CreateAttribute("description"));
                node.Attributes.GetNamedItem("name").Value = this.txtName.Text;
                node.Attributes.GetNamedItem("description").Value = this.txtDescription.Text;

                // A hidType other than "type" or "addr" saves nothing and falls through to
                // RefreshSettings.
                switch (hidType.Value)
                {
                    case "type":
                        if (hidID.Value == "")
                        {
                            // A new record is given the portal chosen in the selector; the Update
                            // calls below are not passed a portal.
                            DeliveryTypeManager.Add(txtName.Text, txtDescription.Text, node.OuterXml, this.PortalSelector1.Selected);
                        }
                        else
                        {
                            DeliveryTypeManager.Update(new Guid(hidID.Value), txtName.Text, txtDescription.Text, node.OuterXml);
                        }
                        // Response.Redirect ends the response here, so RefreshSettings runs only
                        // on the paths where nothing was saved.
                        Response.Redirect("~/Admin/DeliveryTypes.aspx");
                        break;
                    case "addr":
                        if (hidID.Value == "")
                        {
                            DeliveryTemplateManager.Add(txtName.Text, txtDescription.Text, node.OuterXml, this.PortalSelector1.Selected);
                        }
                        else
                        {
                            DeliveryTemplateManager.Update(new Guid(hidID.Value), txtName.Text, txtDescription.Text, node.OuterXml);
                        }
                        Response.Redirect("~/Admin/DeliveryTemplates.aspx");
                        break;
                    default:
                        break;
                }

            }
            else
            {
                // Schema validation failed, so the messages gathered by XmlHelper are shown in
                // pnlError.
                string description = "Product XML Errors";
                var literal = new Literal();
                literal.Text = String.Format("<strong>{0}</strong><br/><br/>", description);
                pnlError.Controls.Add(literal);
                literal = new Literal();
                literal.Text = xmlHelper.XmlErrors.ToString();
                pnlError.Controls.Add(literal);
                pnlError.Visible = true;
            }
            RefreshSettings();
        }

        protected void BindType()
        {
            // hidID must hold a Guid string; an empty or malformed value throws in the Guid
            // constructor.
            var dType = DeliveryTypeManager.Get(new Guid(hidID.Value));
            this.txtName.Text = dType.Name;
            this.txtDescription.Text = dType.Description;
            this.txtJDF.Text = dType.ProductXml;
        }

        protected void BindAddress()
        {
            var dAddr = DeliveryTemplateManager.Get(new Guid(hidID.Value));
            this.txtName.Text = dAddr.Name;
            this.txtDescription.Text = dAddr.Description;
            this.txtJDF.Text = dAddr.ProductXml;
        }
    }
}
