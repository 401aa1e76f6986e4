/*
 * Shows the product parts of one order detail. On the first request, the order detail named by the
 * ID query value is loaded and its product XML is passed to the parts control in the user's
 * language.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Jdf.WebControls;
using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class OrderDetailPreview : BasePage
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            closeButton.Text = Website.CloseThisWindow;
            if (!Page.IsPostBack && Request.QueryString["ID"] != null)
            {
                // An empty ID leaves the page without parts, while a value that is not a GUID
                // throws in the Guid constructor.
                if(Request.QueryString["ID"]==string.Empty)
                {
                    return;
                }
                Guid ODID = new Guid(Request.QueryString["ID"]);
                XmlDocument xDoc = new XmlDocument();
                OrderDetailEntity od = OrderManager.GetOrderDetail(ODID);
                xDoc.LoadXml(od.ProductXml.ToString());
                productParts.Culture = App_Code.PreferenceHelper.GetUserLanguage();
                productParts.LoadXML(xDoc);
            }
        }
    }
}
