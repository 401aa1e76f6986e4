/*
 * Previews a single order line. On the first request with an ID query value, it loads the order
 * detail, parses its product XML and hands that XML to the productParts control along with the
 * user's language. The close button text is set on every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using PreferenceHelper = App_Code.PreferenceHelper;
using ResourceStrings = Zalrivex.Skyline.Translations.Website;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class OrderDetailPreview :BasePage
    {
        #region Event handlers

        /// <summary>
        /// Handler for the Page_Init event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">An EventArgs that contains the event data</param>
        protected void Page_Init(object sender, EventArgs e)
        {
            // This runs on postbacks too, so the translated text is always applied.
            this.closeButton.Text = ResourceStrings.CloseThisWindow;

            // Pre-load?
            if ((!Page.IsPostBack) && (Request.QueryString["ID"] != null))
            {
                // An empty ID is treated as having nothing to preview.
                if (Request.QueryString["ID"] == string.Empty)
                {
                    return;
                }

                // A malformed ID makes the Guid constructor throw.
                Guid orderDetailsId = new Guid(Request.QueryString["ID"]);
                
                // Load the data
                XmlDocument productXml = new XmlDocument();

                OrderDetailEntity orderDetail = OrderManager.GetOrderDetail(orderDetailsId);

                // The stored product XML is converted to a string and parsed, and invalid XML
                // throws here.
                productXml.LoadXml(orderDetail.ProductXml.ToString());
                
                // Send the data to the preview
                productParts.Culture = PreferenceHelper.GetUserLanguage();
                productParts.LoadXML(productXml);

            }

        }

        #endregion
    }
}
