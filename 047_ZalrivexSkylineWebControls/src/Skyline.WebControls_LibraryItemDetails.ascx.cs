/*
 * Shows one product, looked up by its id, as an image with a title and a description, and lets the
 * user go back to choosing a document type for an order. The parent page sets ProductId and
 * OrderId. At pre-render the control loads the product and writes its image path, name,
 * description and the translated basket caption. The new-product button closes the active tooltip
 * in the browser and redirects with the order id in the query string.
 */
using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Controls
{
    /// <summary>
    /// Shows the image, title and description of a product
    /// </summary>
    public class LibraryItemDetails : ControlBase
    {
        private string orderId;
        private Guid productId;

        protected Image ImageProduct;
        protected Label LabelTitle;
        protected Label LabelDescription;
        protected Button ButtonNewProduct;
        protected Button ButtonAddToBasket;

        public string OrderId
        {
            set { orderId = value; }
        }

        public Guid ProductId
        {
            set { productId = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Loading happens at pre-render, after the page's load events, so the values the
            // parent sets during its own load are already in place.
            setControl();
        }

        private void setControl()
        {
            ProductEntity p = ProductManager.Get(productId);
            ImageProduct.ImageUrl = "../Images/Products/" + p.Image;
            LabelTitle.Text = p.Name;
            LabelDescription.Text = p.Description;
            ButtonAddToBasket.Text = Website.AddToBasket;
        }

        protected void ButtonNewProduct_Click(object sender, EventArgs e)
        {
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "WebUserControlSript", "CloseActiveToolTip()", true);
            Response.Redirect("~/ChooseDocumentType.aspx?did=" + orderId + "&pg=1");
        }
    }
}
