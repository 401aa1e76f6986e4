/*
 * Lets an admin pick a portal and add products to it. Each handler rebuilds the lists and the
 * Products1 control from the portal chosen in PortalSelector1. The FormsCreator.UseDefault
 * setting, read for the current PortalId rather than the selected portal, decides between global
 * and portal-specific products. BindAvailableProducts fills the list of products not yet
 * allocated, and the default-products list when defaults are off. SetLoadDefaultVisibility reads
 * that list's item count, so it is called after BindAvailableProducts.
 */
using System;
using System.Data.Entity;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Zalrivex.Skyline.DatabaseLayer;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// Implements PortalAdmin_Products.aspx page. Contains producs controls, used to modify the produccts.
    /// </summary>
    public partial class PortalAdmin_Products : AdminBasePage
    {
        protected WebControls_AdminHeader adminheader;
        protected WebControls_PortalSelector PortalSelector1;
        protected Label UxLabelProducts;
        protected Label UxLabelGlobalProducts;
        protected RadListBox AvailableProductsList;
        protected RadListBox AvailableProductsList2;
        protected RadButton UxButtonLoad;
        protected RadButton UxButtonRefresh;
        protected RadButton UxButtonCopy;
        protected RadButton UxButtonProductCategories;
        protected Products Products1;
        protected WebControls_AdminFooter AdminFooter1;

        protected override void OnInit(EventArgs e)
        {
            // Call basePage's OnInit method, then allow hosts and portal admins on this page.
            base.OnInit(e);
            AllowHosts = true; // If they are admin, they are already allowed to this portal anyway, so why not.
            AllowPortalAdmins = true;
        }

        /// <summary>
        /// Shows the copy-global-products controls only when defaults are off, the not-allocated
        /// list is empty, and the selected portal has no elements and no controls. For example,
        /// defaults off, zero items, zero elements and zero controls makes them visible; one
        /// element keeps them hidden.
        /// </summary>
        private void SetLoadDefaultVisibility()
        {
            var visible = false;

            var usedefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));

            UxLabelProducts.Text = usedefault ? Translations.Website.GlobalProducts : Translations.Website.PortalProducts;
            if(AvailableProductsList.Items.Count == 0 && !usedefault)
            {
                // The && short-circuits, so controls are only fetched when the portal has no
                // elements.
                visible = ProductManager.GetElements(new Guid(PortalSelector1.Selected.ToString())).Count == 0 &&
                          ProductManager.GetControls(new Guid(PortalSelector1.Selected.ToString())).Count == 0;
            }

            UxLabelGlobalProducts.Visible = visible;
            AvailableProductsList2.Visible = visible;
            UxButtonCopy.Visible = visible;

            // Only hosts see the portal selector, so other admins work on the portal it already
            // holds.
            PortalSelector1.Visible = Global.IsHost();
        }
        
        /// <summary>
        /// Points the Products1 control at the selected portal and tells it whether to show global
        /// products. The Guid constructor throws a FormatException if the selection is not a GUID.
        /// </summary>
        private void BindProducts()
        {
            var useDefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));

            Products1.PortalID = new Guid(PortalSelector1.Selected.ToString());
            Products1.Global = useDefault; 
            Products1.ShowAll = true;
            Products1.BindProducts();
        }

        /// <summary>
        /// When the portalSelector changes selection, this will rebind the products.
        /// </summary>
        protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BindAvailableProducts();
            BindProducts();
            SetLoadDefaultVisibility();
        }

        private void BindAvailableProducts()
        {
            var selected = new Guid(PortalSelector1.Selected.ToString());

            var context = GetEfContext();

            var useDefault = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId));
            
            // The second list is filled only when defaults are not in use, which is when it can be
            // shown. Otherwise it keeps whatever it was bound to before.
            if(!useDefault)
            {
                var defaultProducts = ProductManager.GetAllDefaultProducts(context);
                
                AvailableProductsList2.DataSource = defaultProducts;
                AvailableProductsList2.DataTextField = "Name";
                AvailableProductsList2.DataValueField = "ProductId";
                AvailableProductsList2.DataBind();
            }

            // The not-allocated list follows the same useDefault switch, so it lists global or
            // portal products to match the label set in SetLoadDefaultVisibility.
            var productsNotAllocated = ProductManager.GetProductsNotAllocated(selected, useDefault, context);

            AvailableProductsList.DataSource = productsNotAllocated;
            AvailableProductsList.DataTextField = "Name";
            AvailableProductsList.DataValueField = "ProductId";
            AvailableProductsList.DataBind();
        }

        /// <summary>
        /// Copies the default products to the selected portal.
        /// </summary>
        protected void CopyDefaultProductsToPortal(object sender, EventArgs e)
        {
            // After copying, both lists are rebound before SetLoadDefaultVisibility runs, so the
            // copy controls hide once the portal has products.
            ProductManager.CopyAllDefaultsToPortal(new Guid(PortalSelector1.Selected.ToString()), base.GetEfContext());
            BindProducts();
            BindAvailableProducts();
            SetLoadDefaultVisibility();
        }
		
		/// <summary>
		/// Sets the button and global-products label texts from the translation tables.
		/// </summary>
		private void Translate()
		{
			UxButtonLoad.Text = Translations.Website.AddProductToPortal;
			UxLabelGlobalProducts.Text = Translations.Website.GlobalProducts;
			UxButtonRefresh.Text = Translations.Common.Refresh;
            UxButtonCopy.Text =Translations.Website.CopyGlobalProducts;
		}



        protected void UxButtonProductCategories_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Admin/ProductCategories.aspx");
        }


        /// <summary>
        /// Adds every selected item in the not-allocated list to the selected portal. If an item
        /// value or the portal selection is not a GUID, the method returns at once: items already
        /// added stay added, later items are skipped, and no rebind happens. For example, with
        /// three items selected and a bad value on the second, only the first is added.
        /// </summary>
        protected void UxButtonLoad_Click(object sender, EventArgs e)
        {
            foreach (RadListBoxItem loadItem in AvailableProductsList.Items)
            {
                if (loadItem.Selected)
                {
                    Guid productId;
                    if (!Guid.TryParse(loadItem.Value, out productId))
                    {
                        return;
                    }
                    Guid selected;
                    if (!Guid.TryParse(PortalSelector1.Selected.ToString(), out selected))
                    {
                        return;
                    }

                    ProductManager.AddToPortal(productId, selected, base.GetEfContext());
                }

            }
            // Rebinding removes the newly added products from the not-allocated list and shows
            // them in Products1.
            BindProducts();
            BindAvailableProducts();
        }

        /// <summary>
        /// Rebinds both views from the current selection without changing any data.
        /// </summary>
        protected void UxButtonRefresh_Click(object sender, EventArgs e)
        {
            BindProducts();
            BindAvailableProducts();
        }
    }
}
