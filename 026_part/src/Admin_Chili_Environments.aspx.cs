/*
 * Lets an admin link each portal listed in a Telerik grid to a Chili environment, or unlink it. On
 * first load the page shows the hosted-publisher panel when a publisher.lic file exists in the
 * site root; otherwise it shows the server-details panel, and CheckChiliConfig asks the Chili web
 * service for an API key and hides the grid if there is no config or the request fails. When a row
 * enters edit mode, ItemDataBound fills its dropdown from GetEnvironments, which requests a fresh
 * key and the environment list. UpdateCommand then adds, changes or deletes the portal's
 * ChiliPortal row, adds or removes the portal's "Chili" tabs to match, and keeps the edited row
 * index in Session["selIndex"].
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Security;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using Zalrivex.Skyline.Chili;
using Zalrivex.Skyline.EntityFramework;
using Telerik.Web.UI;

using IxveNix;

public partial class Admin_Chili_Environments : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
	/// <summary>
	/// Set to true whenever a row is put in edit mode or saved.
	/// </summary>
	private bool isSelected;
	/// <summary>
	/// Holds the whole XML string returned by GenerateApiKey in CheckChiliConfig, not just the key.
	/// </summary>
	private string chiliKey;

	protected override void OnInit(EventArgs e)
	{

		base.OnInit(e);

		AllowHosts = true;

	}

	protected override void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);

		if (!IsPostBack)
		{
			// When publisher.lic is present, the server-details panel and the key check stay
			// hidden until UxButtonUnlock_Click succeeds.
			var hostedPublisher = File.Exists(Server.MapPath("~/publisher.lic"));

			PanelHostedPublisher.Visible = hostedPublisher;
			PanelPublisherServerDetails.Visible = !hostedPublisher;
			UxLabel1.Text = Zalrivex.Skyline.Translations.Website.LinkChilitoPortal;

			if (!hostedPublisher) CheckChiliConfig();
		}
	}


	private void CheckChiliConfig()
	{
		using (var db = new SkylineEntities())
		{
			// Only the first ChiliConfig row is used, and no ordering is applied.
			var chiliConfig = db.ChiliConfigs.Select(p => p).FirstOrDefault();

			if (chiliConfig == null || string.IsNullOrEmpty(chiliConfig.WsUrl))
			{
				RadGrid1.Visible = false;
				this.UxLabel1.Text = "The Chili Server details have not been set";
				return;
			}

			main productServices = new main();
			productServices.Url = chiliConfig.WsUrl;

			if (chiliConfig.UseProxy == true)
			{
				var bypass = chiliConfig.ProxyBypass ?? false;
				var proxyString = chiliConfig.ProxyUrl + ":" + chiliConfig.ProxyPort;
				WebProxy webProxy = new WebProxy(proxyString, bypass);

				if (!string.IsNullOrEmpty(chiliConfig.ProxyUsername))
				{
					var credentials = new NetworkCredential();
					credentials.UserName = chiliConfig.ProxyUsername;
					credentials.Password = chiliConfig.ProxyPassword;
					webProxy.Credentials = credentials;
				}

				productServices.Proxy = webProxy;
			}

			try
			{
				// Call the WebService and get the Api key.This generates an Api Key for the username, password and profile.
				chiliKey = productServices.GenerateApiKey(chiliConfig.WsEnvironment, chiliConfig.WsUser, chiliConfig.WsPassword);

				// The service answers with XML; any "false" among the apiKey succeeded values
				// counts as a failure, and the first errorMessage value is shown.
				var succeeded = XmlHelper.GetValues(chiliKey, "apiKey", "succeeded");

				if (succeeded.Any(val => val == "false"))
				{
					var errorMessage = XmlHelper.GetValues(chiliKey, "apiKey", "errorMessage");
					RadGrid1.Visible = false;
					this.UxLabel1.Text = "Unable to connect to the Chili Server. Please check the settings in Admin / Chili Server.  " + errorMessage[0];
					return;
				}
			}
			catch (WebException ex)
			{
				// Only WebException is handled here; other exception types thrown by the call or
				// by XmlHelper are not caught in this method.
				RadGrid1.Visible = false;
				this.UxLabel1.Text = "Error connecting to the Chili Server: " + ex.Message;
				return;
			}

			RadGrid1.Visible = true;
		}
	}

	/// <summary>
	/// Builds the same service client and proxy as CheckChiliConfig but does not test for a missing
	/// config row or empty URL before using them.
	/// </summary>
	private List<string> GetEnvironments()
	{
		using (var db = new SkylineEntities())
		{
			var chiliConfig = db.ChiliConfigs.Select(p => p).FirstOrDefault();

			var productServices = new main();
			productServices.Url = chiliConfig.WsUrl;

			if (chiliConfig.UseProxy == true)
			{
				var bypass = chiliConfig.ProxyBypass ?? false;
				var proxyString = chiliConfig.ProxyUrl + ":" + chiliConfig.ProxyPort;
				WebProxy webProxy = new WebProxy(proxyString, bypass);

				if (!string.IsNullOrEmpty(chiliConfig.ProxyUsername))
				{
					var credentials = new NetworkCredential();
					credentials.UserName = chiliConfig.ProxyUsername;
					credentials.Password = chiliConfig.ProxyPassword;
					webProxy.Credentials = credentials;
				}

				productServices.Proxy = webProxy;
			}

			var apiKeyXml = productServices.GenerateApiKey(chiliConfig.WsEnvironment, chiliConfig.WsUser, chiliConfig.WsPassword);

			var xmlDoc = new System.Xml.XmlDocument();
			// Unlike CheckChiliConfig, this reads the key from the key attribute of the returned
			// root element and passes it to EnvironmentList.
			xmlDoc.LoadXml(apiKeyXml);

			var environmentXml = productServices.EnvironmentList(xmlDoc.DocumentElement.GetAttribute("key"));

			var environments = XmlHelper.GetValues(environmentXml, "item", "name").ToList();

			// Names are sorted before "Not Linked" is put first, so C, A becomes Not Linked, A, C;
			// UpdateCommand treats that first entry as the unlink choice.
			environments.Sort();
			environments.Insert(0, "Not Linked");

			return environments;
		}
	}

	protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
	{

		if (e.Item is GridDataItem && e.Item.IsInEditMode)
		{
			var item = (GridDataItem)e.Item;

			var environmentDropdown = (DropDownList)item.FindControl("EnvironmentDropDown");

			if (environmentDropdown != null)
			{
				// A new API key and environment list are requested every time a row enters edit
				// mode.
				environmentDropdown.DataSource = GetEnvironments();
				try
				{
					// SelectedValue is set before DataBind so the binding applies it; if
					// Environment is null or not in the list, the exception path selects "Not
					// Linked" instead.
					var selectedEnvironment = DataBinder.Eval(item.DataItem, "Environment").ToString();
					environmentDropdown.SelectedValue = selectedEnvironment;
					environmentDropdown.DataBind();
				}
				catch (Exception)
				{
					environmentDropdown.SelectedValue = "Not Linked";
					environmentDropdown.DataBind();
				}

			}

			// Only rows being edited, not a new row being inserted, record their index.
			if (!e.Item.OwnerTableView.IsItemInserted)
			{
				Session["selIndex"] = e.Item.ItemIndex;
			}

			e.Item.Selected = true;
			isSelected = true;
		}
	}

	protected void RadGrid1_UpdateCommand(object sender, GridCommandEventArgs e)
	{
		var editForm = e.Item as GridEditableItem;
		// The portal id comes from the grid's PortalID data key for this row index.
		var portalId = new Guid(editForm.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["PortalID"].ToString());

		var environment = editForm.FindControl("EnvironmentDropDown") as DropDownList;

		if (environment != null)
		{
			var environmentString = environment.SelectedValue;

			var context = GetEfContext();

			// If several ChiliPortal rows share the portal, only the one with the lowest
			// Environment is updated or removed.
			var chiliPortal = context.ChiliPortals.Where(cp => cp.PortalId == portalId).OrderBy(cp => cp.Environment).FirstOrDefault();

			if (chiliPortal != null)
			{
				// Unlinking deletes the link first, then every Chili tab of the portal.
				if (environmentString == "Not Linked")
				{
					context.ChiliPortals.Remove(chiliPortal);
					context.SaveChanges();
					RemoveChiliTabs(context, portalId);
					RadGrid1.Rebind();
					return;
				}

				chiliPortal.PortalId = portalId;
				chiliPortal.Environment = environmentString;
				context.SaveChanges();
				Session["selIndex"] = e.Item.ItemIndex;
				isSelected = true;
				RadGrid1.Rebind();
				return;
			}

			// No existing link and "Not Linked" chosen, so there is nothing to store.
			if (environmentString == "Not Linked")
			{
				RadGrid1.Rebind();
				return;
			}

			var newChiliPortal = new ChiliPortal();
			newChiliPortal.ChiliPortalId = Guid.NewGuid();
			newChiliPortal.PortalId = portalId;
			newChiliPortal.Environment = environmentString;

			context.ChiliPortals.Add(newChiliPortal);
			context.SaveChanges();
			AddChiliTabs(context, portalId);
			Session["selIndex"] = e.Item.ItemIndex;
			isSelected = true;
			RadGrid1.Rebind();
		}
	}

	private void AddChiliTabs(SkylineEntities context, Guid portalId)
	{
		// Adds one Chili tab per portal language; languages that already have a tab named Chili
		// are skipped, so repeat calls add no duplicates.
		var languages = context.Languages.Where(l => l.PortalId == portalId).Select(l => l.Language1).ToList();
		var tabs = context.Tabs.Where(t => t.PortalId == portalId).ToList();

		foreach (var language in languages)
		{
			var webLanguage = tabs.Where(te => te.Name == "Chili" && te.Language == language).Select(te => te.Language).FirstOrDefault();

			if (string.IsNullOrEmpty(webLanguage))
			{
				var tab = new Tab();
				tab.TabId = Guid.NewGuid();
				tab.PortalId = portalId;
				tab.Name = "Chili";
				tab.Title = "Products";
				tab.Url = "/Chili.aspx";
				tab.Language = language;
				tab.Order = 99;
				context.Tabs.Add(tab);
			}
		}

		context.SaveChanges();
	}

	private void RemoveChiliTabs(SkylineEntities context, Guid portalId)
	{
		// Removes every tab named Chili for the portal, in all languages.
		var tabs = context.Tabs.Where(t => t.PortalId == portalId && t.Name == "Chili").ToList();
		if (tabs.Any())
		{
			context.Tabs.RemoveRange(tabs);
		}

		context.SaveChanges();
	}

	protected void UxButtonUnlock_Click(object sender, EventArgs e)
	{
		// Any other entry shows the error label and leaves the hosted panel in place.
		if (UxTextBoxPublisherPassword.Text != "UNLOCK_PASSWORD_PLACEHOLDER")
		{
			UxLabelPasswordError.Visible = true;
			return;
		}

		UxLabelPasswordError.Visible = false;

		PanelHostedPublisher.Visible = false;
		PanelPublisherServerDetails.Visible = true;

		// Unlocking runs the same key check as a normal first load without a licence file, then
		// rebinds the grid.
		CheckChiliConfig();

		RadGrid1.Rebind();
	}
}
