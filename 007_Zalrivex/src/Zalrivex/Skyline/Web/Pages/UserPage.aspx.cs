/*
 * Runs a user page linked to a menu entry. On first load, the edit image opens the page for the
 * menuId query value through a client script, and the delete button asks for confirmation. On
 * every request, the master's pre-render ties the edit and delete controls to the master page's
 * edit mode. Deleting redirects to the site root.
 */
using System;
using System.Web;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.BusinessLayer.Workflow;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.EntityClasses;
using Zalrivex.Skyline.EntityLayer.HelperClasses;
using Zalrivex.Skyline.Jdf;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.CacheKey;
using Zalrivex.Skyline.Library.Helpers;
using Zalrivex.Skyline.Library.Validation;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages.Cart.Helpers;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Telerik.Web.UI;
using System.Linq.Expressions;
using Zalrivex.Skyline.Library.DynamicPaths;
using Zalrivex.Skyline.Web.Controls.WebControls;
using Control = System.Web.UI.Control;
using HyperLink = System.Web.UI.WebControls.HyperLink;
using Panel = System.Web.UI.WebControls.Panel;
using Type = System.Type;

namespace Zalrivex.Skyline.Web.Pages
{
	public partial class UserPage : BasePage
	{
		protected override void Page_Load(object sender, EventArgs e)
		{
			base.Page_Load(sender, e);
			this.Master.LanguageHasChanged += this.MasterPage_LanguageChanged;

			if (!this.IsPostBack)
			{
				string menuId = Request.QueryString["menuId"];
				// The menuId is encoded so that quotes or backslashes stay inside the
				// single-quoted script argument. A missing value encodes to an empty string.
				this.editorModeImage.Attributes.Add("OnClick", "openUserPage('" + HttpUtility.JavaScriptStringEncode(menuId) + "')");

				test.Mode = System.Web.UI.WebControls.LiteralMode.PassThrough;
				test.Text = "TODO:";

				// Returning the script's result lets a false answer cancel the button's postback.
				this.deleteButton.Attributes.Add("onclick", "return confirm_delete();");
			}
			// This is hooked on every request, postbacks included, so visibility is set late,
			// after event handlers have run.
			Master.PreRender += Master_PreRender;

		}

		private void Master_PreRender(object sender, EventArgs e)
		{
			this.SetEditVisibility();
		}

		protected void DeleteClick(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string menuId = Request.QueryString["menuId"];
			// With a single argument, Response.Redirect ends the current response after sending
			// the redirect.
			Response.Redirect("/");
		}

		/// <summary>
		/// Both controls follow the master's IsEditMode, so they are hidden whenever edit mode is
		/// off.
		/// </summary>
		private void SetEditVisibility()
		{
			MasterPage master = (MasterPage)this.Page.Master;
			this.editorModeImage.Visible = master.IsEditMode;
			this.deleteButton.Visible = master.IsEditMode;
		}
	}
}
