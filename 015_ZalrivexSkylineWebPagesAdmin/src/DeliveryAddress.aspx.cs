/*
 * Admin page for editing one product-XML record, either a delivery type or a delivery template
 * (address), in a shared form. hidType picks the record kind ("type" or "addr"), and hidID holds
 * the record's GUID, or is empty when a new record is being created. BindType and BindAddress load
 * an existing record into the name, description and XML boxes. On submit, the footer handler
 * checks the XML against a portal-configured schema and rewrites the product element's attributes
 * from the name and description boxes. It then adds or updates the record and redirects to the
 * matching list page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;

using ASP;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.SqlServerSpecific;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Jdf.Helpers;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
	public partial class Admin_DeliveryAddress : AdminBasePage, System.Web.SessionState.IRequiresSessionState
	{
		protected WebControls_AdminHeader adminheader;
		protected HiddenField hidID;
		protected HiddenField hidType;
		protected Label EditDeliveryAddressLabel;
		protected Label CreateDeliveryAddressLabel;
		protected Label EditDeliveryTypeLabel;
		protected Label CreateDeliveryTypeLabel;
		protected Label TypeNameLabel;
		protected Telerik.Web.UI.RadTextBox txtName;
		protected Label DescriptionLabel;
		protected Telerik.Web.UI.RadTextBox txtDescription;
		protected Label ProductsXMLLable;
		protected Telerik.Web.UI.RadTextBox txtJDF;
		protected Panel pnlError;
		protected WebControls_PortalSelector PortalSelector1;
		protected WebControls_AdminFooter AdminFooter1;

		protected ProfileCommon Profile
		{
			get
			{
				return (ProfileCommon)Context.Profile;
			}
		}


		protected global_asax ApplicationInstance
		{
			get
			{
				return (global_asax)Context.ApplicationInstance;
			}
		}


		public new MasterPage Master
		{
			get
			{
				return (MasterPage)base.Master;
			}
		}


		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Both flags are set after base.OnInit has run, so these values are the ones in effect
			// for this page.
			base.AllowHosts = true;
			base.AllowPortalAdmins = true;
		}


		private void AdminFooter1_submit(object sender, submitEventArgs e)
		{
			Zalrivex.Skyline.Jdf.Helpers.XmlHelper xmlHelper = new Zalrivex.Skyline.Jdf.Helpers.XmlHelper();
			// The schema location comes from the portal's configuration as a virtual path and is
			// mapped to a disk path on the next line.
			string path = ConfigHelper.GetConfig(Global.GlobalConfigs, "Jdf.ValidationSchema", base.PortalId);
			string schemaDocumentPath = base.Server.MapPath(path);
			if (xmlHelper.ValidProductXml(this.txtJDF.Text, schemaDocumentPath))
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				XmlDocumentFragment xmlDocumentFragment = xmlDocument.CreateDocumentFragment();
				// Whitespace around the XML and between its tags is removed before parsing; the
				// whitespace inside tags and text is kept as written.
				string innerXml = this.txtJDF.Text.Trim();
				// For example, "<product>\n  <a/>\n</product>" becomes "<product><a/></product>".
				innerXml = System.Text.RegularExpressions.Regex.Replace(innerXml, @">\s+<", "><");
				xmlDocumentFragment.InnerXml = innerXml;
				XmlNode xmlNode = xmlDocumentFragment.FirstChild;
				// A leading XML declaration is skipped so that the root element is the node
				// checked and saved.
				if (xmlNode.NodeType == XmlNodeType.XmlDeclaration)
				{
					xmlNode = xmlNode.NextSibling;
				}
				// The comparison lowercases the name, so "Product" or "PRODUCT" also passes; any
				// other root shows the error and stops before saving.
				if (xmlNode.Name.ToLower() != "product")
				{
					string text = "Product XML Errors";
					Literal literal = new Literal();
					literal.Text = string.Format("<strong>{0}</strong><br/><br/>", text);
					this.pnlError.Controls.Add(literal);
					literal = new Literal();
					literal.Text = "XML Entered does not contain a Product Definition";
					this.pnlError.Controls.Add(literal);
					this.pnlError.Visible = true;
					return;
				}

				try
				{
					Zalrivex.Skyline.XmlHelper.GetAttributeValue(xmlNode, "name");
				}
				catch
				{
				}
				try
				{
					Zalrivex.Skyline.XmlHelper.GetAttributeValue(xmlNode, "description");
				}
				catch
				{
				}
				// All existing attributes are dropped and only name and description are rebuilt
				// from the text boxes. For example, <product name="A" color="red"> with name box
				// "B" becomes <product name="B" description="...">.
				xmlNode.Attributes.RemoveAll();
				xmlNode.Attributes.Append(xmlDocument.CreateAttribute("name"));
				xmlNode.Attributes.Append(xmlDocument.CreateAttribute("description"));
				xmlNode.Attributes.GetNamedItem("name").Value = this.txtName.Text;
				xmlNode.Attributes.GetNamedItem("description").Value = this.txtDescription.Text;
				// A hidType value other than "type" or "addr" saves nothing and falls through to
				// RefreshSettings.
				string text2 = this.hidType.Value;
				if (text2 != null)
				{
					if (text2 == "type")
					{
						// An empty hidID creates a record under the portal chosen in
						// PortalSelector1. Otherwise hidID is parsed as a GUID, which throws
						// FormatException if it is malformed, and the record is updated without
						// changing its portal.
						if (this.hidID.Value == "")
						{
							DeliveryTypeManager.Add(this.txtName.Text, this.txtDescription.Text, xmlNode.OuterXml, PortalSelector1.Selected);
						}
						else
						{
							DeliveryTypeManager.Update(new Guid(this.hidID.Value), this.txtName.Text, this.txtDescription.Text, xmlNode.OuterXml);
						}
						// Response.Redirect with one argument ends the response, so the later code
						// does not run after a save.
						base.Response.Redirect("~/Admin/DeliveryTypes.aspx");
					}
					if (text2 == "addr")
					{
						if (this.hidID.Value == "")
						{
							DeliveryTemplateManager.Add(this.txtName.Text, this.txtDescription.Text, xmlNode.OuterXml, PortalSelector1.Selected);
						}
						else
						{
							DeliveryTemplateManager.Update(new Guid(this.hidID.Value), this.txtName.Text, this.txtDescription.Text, xmlNode.OuterXml);
						}
						base.Response.Redirect("~/Admin/DeliveryTemplates.aspx");
					}
				}
			}
			else
			{
				string text3 = "Product XML Errors";
				Literal literal = new Literal();
				literal.Text = string.Format("<strong>{0}</strong><br/><br/>", text3);
				this.pnlError.Controls.Add(literal);
				literal = new Literal();
				// The validator's collected schema errors are shown, and nothing is saved.
				literal.Text = xmlHelper.XmlErrors.ToString();
				this.pnlError.Controls.Add(literal);
				this.pnlError.Visible = true;
			}
			base.RefreshSettings();
		}


		protected void BindType()
		{
			// hidID must already hold the GUID of an existing delivery type; the fields filled
			// here are the ones the submit handler reads back.
			DeliveryTypeEntity entity = DeliveryTypeManager.Get(new Guid(this.hidID.Value));
			this.txtName.Text = entity.Name;
			this.txtDescription.Text = entity.Description;
			this.txtJDF.Text = entity.ProductXml;
		}


		protected void BindAddress()
		{
			// The delivery-template counterpart of BindType: it fills the same three fields from
			// the record whose GUID is in hidID.
			DeliveryTemplateEntity entity = DeliveryTemplateManager.Get(new Guid(this.hidID.Value));
			this.txtName.Text = entity.Name;
			this.txtDescription.Text = entity.Description;
			this.txtJDF.Text = entity.ProductXml;
		}
	}
}
