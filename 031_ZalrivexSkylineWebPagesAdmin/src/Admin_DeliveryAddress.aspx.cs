/*
 * Edits a delivery type or delivery template, each stored as a name, a description and product
 * XML. On submit, the XML in txtJDF is checked against an XSD whose path comes from configuration.
 * If it is valid, the root product element's attributes are rebuilt from the name and description
 * boxes. hidType then picks the manager that saves it, and hidID chooses between add and update
 * before the page redirects to the matching list. Invalid XML, or a root that is not a product
 * element, fills pnlError instead. BindType and BindAddress load an existing record into the same
 * three text boxes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;

using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Controls;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
public partial class Admin_DeliveryAddress : AdminBasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);


    }
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        this.AllowHosts = true;
        this.AllowPortalAdmins = true;
    }
    private void AdminFooter1_submit(object sender, submitEventArgs e)
    {
        Zalrivex.Skyline.Jdf.Helpers.XmlHelper xmlHelper = new Zalrivex.Skyline.Jdf.Helpers.XmlHelper();
        // The config value is a virtual path, and MapPath turns it into the file path the
        // validator needs.
        string skylineJdfXsdValidationFile = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs, "Jdf.ValidationSchema", this.PortalId);
        var xsdPath = this.Server.MapPath(skylineJdfXsdValidationFile);
        if (xmlHelper.ValidProductXml(txtJDF.Text, xsdPath))
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlDocumentFragment xmlFragment = xmlDoc.CreateDocumentFragment();
            // Whitespace around and between elements is dropped before parsing, so it does not
            // turn into whitespace nodes; attribute values and text are kept as entered.
            var sourceProduct = txtJDF.Text;
            sourceProduct = System.Text.RegularExpressions.Regex.Replace(sourceProduct.Trim(), ">\\s+<", "><");
            xmlFragment.InnerXml = sourceProduct;
            System.Xml.XmlNode xmlProduct = xmlFragment.FirstChild;
            // When the text starts with an XML declaration, the product element is the node that
            // follows it.
            if (xmlProduct.NodeType == System.Xml.XmlNodeType.XmlDeclaration)
            {
                xmlProduct = xmlProduct.NextSibling;
            }

            // The element name is compared case-insensitively, so "Product" also passes.
            if (xmlProduct.Name.ToLower() != "product")
            {
                string errorlabel = "Product XML Errors";
                var literal = new Literal(); ;
                literal.Text = String.Format("<strong>{0}</strong><br/><br/>", errorlabel);
                pnlError.Controls.Add(literal);
                literal = new Literal();
                literal.Text = "XML Entered does not contain a Product Definition";
                pnlError.Controls.Add(literal);
                pnlError.Visible = true;
                return;
            }

            string productName = string.Empty;
            string productDescription = string.Empty;


            // An exception while reading an attribute leaves that value as an empty string.
            try
            {
                productName = Zalrivex.Skyline.XmlHelper.GetAttributeValue(xmlProduct, "name");
            }
            catch
            { }
            try
            {
                productDescription = Zalrivex.Skyline.XmlHelper.GetAttributeValue(xmlProduct, "description");
            }
            catch
            { }
            // Every attribute on the product element is removed, and only name and description are
            // recreated from the text boxes. Any other root attribute in the entered XML is lost.
            xmlProduct.Attributes.RemoveAll();
            xmlProduct.Attributes.Append(xmlDoc.CreateAttribute("name"));
            xmlProduct.Attributes.Append(xmlDoc.CreateAttribute("description"));
            xmlProduct.Attributes.GetNamedItem("name").Value = txtName.Text;
            xmlProduct.Attributes.GetNamedItem("description").Value = txtDescription.Text;

            switch (hidType.Value)
            {
                case "type":
                    // An empty hidID means a new record, added for the selected portal. Otherwise
                    // hidID must hold the Guid of the record to update.
                    if (hidID.Value == "")
                    {
                        DeliveryTypeManager.Add(txtName.Text, txtDescription.Text, xmlProduct.OuterXml, this.PortalSelector1.Selected);
                    }
                    else
                        DeliveryTypeManager.Update(new System.Guid(hidID.Value), txtName.Text, txtDescription.Text, xmlProduct.OuterXml);
                    // Response.Redirect ends the response here. So RefreshSettings below runs only
                    // after invalid XML or an unrecognised hidType.
                    Response.Redirect("~/Admin/DeliveryTypes.aspx");
                    break;
                case "addr":
                    if (hidID.Value == "")
                    {
                        DeliveryTemplateManager.Add(txtName.Text, txtDescription.Text, xmlProduct.OuterXml, this.PortalSelector1.Selected);
                    }
                    else
                        DeliveryTemplateManager.Update(new System.Guid(hidID.Value), txtName.Text, txtDescription.Text, xmlProduct.OuterXml);

                    Response.Redirect("~/Admin/DeliveryTemplates.aspx");
                    break;
                default:
                    break;
            }
        }
        else
        {
            string errorlabel = "Product XML Errors";
            var literal = new Literal(); ;
            literal.Text = String.Format("<strong>{0}</strong><br/><br/>", errorlabel);
            pnlError.Controls.Add(literal);

            literal = new Literal();
            literal.Text = xmlHelper.XmlErrors.ToString();
            pnlError.Controls.Add(literal);
            pnlError.Visible = true;
        }
        base.RefreshSettings();
    }

    protected void BindType()
    {
        // hidID must already hold the record's Guid, or the Guid constructor throws. BindAddress
        // below follows the same rule.
        var item = DeliveryTypeManager.Get(new Guid(hidID.Value));
        txtName.Text = item.Name;
        txtDescription.Text = item.Description;
		txtJDF.Text = item.ProductXml;
    }
    protected void BindAddress()
    {
        var item = DeliveryTemplateManager.Get(new Guid(hidID.Value));
        txtName.Text = item.Name;
        txtDescription.Text = item.Description;
        txtJDF.Text = item.ProductXml;
    }
}
}
