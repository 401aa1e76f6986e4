/*
 * Saves a delivery type or a delivery template from an admin form whose text boxes hold the
 * product XML, name and description. On submit, the XML is validated against a schema whose path
 * comes from the portal's Jdf.ValidationSchema config. Invalid XML, or XML whose root is not a
 * product element, is reported in pnlError. For valid XML, the root's attributes are replaced with
 * the form's name and description, and its outer XML is added or updated through
 * DeliveryTypeManager or DeliveryTemplateManager, chosen by hidType; an empty hidID means a new
 * record. BindType and BindAddress load an existing record's fields back into the form using
 * hidID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MyMembershipProvider;
using System.Xml;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using System.Xml.Serialization;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.DatabaseLayer.SmartKit;
using Zalrivex.Skyline.Jdf;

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
        void AdminFooter1_submit(object sender, Zalrivex.Skyline.Web.Controls.submitEventArgs e)
        {
            Zalrivex.Skyline.Jdf.Helpers.XmlHelper xmlHelper = new Zalrivex.Skyline.Jdf.Helpers.XmlHelper();

            string schema = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.ValidationSchema", PortalId);
            // The config value is a virtual path, mapped here to a physical file for validation.
            string schemaPath = Server.MapPath(schema);

            if (xmlHelper.ValidProductXml(txtJDF.Text, schemaPath))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources referenced by the XML, such as DTDs, are
                // not fetched while parsing.
                doc.XmlResolver = null;
                XmlDocumentFragment fragment = doc.CreateDocumentFragment();

                // Line breaks and the whitespace between tags are stripped so they do not turn into
                // whitespace nodes; otherwise FirstChild could be text rather than the product element.
                var str = txtJDF.Text.Replace(Environment.NewLine, "");
                // Example: a product tag followed by a newline and indentation and then a part tag
                // ends up as the two tags side by side.
                str =  System.Text.RegularExpressions.Regex.Replace(str, ">\\s+<", "><").Trim();
                fragment.InnerXml = str;

                var xmlnode = fragment.FirstChild;
                // A leading XML declaration is skipped so that xmlnode points at the root element.
                if(xmlnode.NodeType  == XmlNodeType.XmlDeclaration)
                {
                    xmlnode = xmlnode.NextSibling;
                }
                // The comparison ignores case, so Product or PRODUCT also pass.
                if (xmlnode.Name.ToLower()  != "product")
                {
                    string errors = "Product XML Errors";
                    Literal headerLiteral = new Literal();
                    headerLiteral.Text = string.Format("<strong>{0}</strong><br/><br/>", errors);
                    pnlError.Controls.Add(headerLiteral);

                    Literal literal = new Literal();
                    literal.Text = "XML Entered does not contain a Product Definition";
                    pnlError.Controls.Add(literal);
                    
                    pnlError.Visible = true;
                    return;
                }

                var aName = string.Empty;
                var aDescription = string.Empty;
                // Any exception from the lookup leaves aName empty, and the same holds for
                // aDescription below.
                try
                {
                    aName = Skyline.XmlHelper.GetAttributeValue(xmlnode, "name");
                }
                catch
                {
 
                }
                try
                {
                    aDescription = Skyline.XmlHelper.GetAttributeValue(xmlnode, "description");
                }
                catch
                {

                }

                // Every attribute on the root is dropped and only name and description are added
                // back with the form's values. The stored XML therefore carries the form's name
                // and description, not the ones typed into the XML.
                xmlnode.Attributes.RemoveAll();
                xmlnode.Attributes.Append(doc.CreateAttribute("name"));
                xmlnode.Attributes.Append(doc.CreateAttribute("description"));

                xmlnode.Attributes.GetNamedItem("name").Value = txtName.Text;
                xmlnode.Attributes.GetNamedItem("description").Value= txtDescription.Text;


                // hidType picks the target: "type" for delivery types and "addr" for delivery
                // templates. Any other value saves nothing and falls through to RefreshSettings.
                switch (hidType.Value)
                {
                    case "type":
                        if (hidID.Value == "")
                        {
                            DeliveryTypeManager.Add(txtName.Text, txtDescription.Text, xmlnode.OuterXml, this.PortalSelector1.Selected);
                        }
                        else
                        {
                            DeliveryTypeManager.Update(new System.Guid(this.hidID.Value), this.txtName.Text, this.txtDescription.Text, xmlnode.OuterXml);
                        }
                        // Response.Redirect with one argument ends the request, so after a
                        // successful save the code following the switch does not run.
                        Response.Redirect("~/Admin/DeliveryTypes.aspx");
                        break;
                    case "addr":
                        if (hidID.Value == "")
                        {
                            DeliveryTemplateManager.Add(txtName.Text, txtDescription.Text, xmlnode.OuterXml, this.PortalSelector1.Selected);
                        }
                        else
                        {
                            DeliveryTemplateManager.Update(new System.Guid(this.hidID.Value), this.txtName.Text, this.txtDescription.Text, xmlnode.OuterXml);
                        }
                        Response.Redirect("~/Admin/DeliveryTemplates.aspx");
                        break;
                }
            }

            else
            {
                string errors = "Product XML Errors";
                Literal headerLiteral = new Literal();
                headerLiteral.Text = string.Format("<strong>{0}</strong><br/><br/>", errors);
                pnlError.Controls.Add(headerLiteral);

                Literal literal = new Literal();
                literal.Text = xmlHelper.XmlErrors.ToString();
                pnlError.Controls.Add(literal);
                pnlError.Visible = true;
                
            }

            // Reached when validation fails or when hidType matched neither case.
            RefreshSettings();
        }
        protected void BindType()
        {

            // hidID must hold a valid Guid that identifies the record being edited; the same holds
            // in BindAddress.
            DeliveryTypeEntity type = DeliveryTypeManager.Get(new Guid(hidID.Value));
            txtName.Text = type.Name;
            txtDescription.Text = type.Description;
            txtJDF.Text = type.ProductXml;
        }
        protected void BindAddress()
        {

            DeliveryTemplateEntity address = DeliveryTemplateManager.Get(new Guid(hidID.Value));
            txtName.Text = address.Name;
            txtDescription.Text = address.Description;
            txtJDF.Text = address.ProductXml;
            
        }
    }
}
