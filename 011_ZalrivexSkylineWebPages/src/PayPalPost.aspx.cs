/*
 * Sends the buyer to PayPal's cart checkout on the first load of this page, using the orderId and
 * amount from the query string. When both values are present, a hidden HTML form filled with the
 * portal's PayPal settings and the stored order is written straight to the response. A registered
 * script then submits that form in the browser. If either value is missing the request is
 * redirected to the home page. Postbacks render nothing extra.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using Zalrivex.Skyline.Web.Pages;

namespace Zalrivex.Skyline.Web.Pages
{
    /// <summary>
    /// PayPal Standard post form for payment
    /// </summary>
    public partial class PaymentControls_PayPalPost : BasePage
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Only the first request builds the form, so a postback never writes a second PayPal
            // form.
            if (!Page.IsPostBack)
            {
                // A redirect happens only when a parameter is absent; with both present but an
                // amount of "0" or empty, the page renders normally without a form.
                if (Request.QueryString["orderId"] != null && Request.QueryString["amount"] != null)
                {
                    string orderId;
                    string amountString = Request.QueryString["amount"];
                    orderId = Request.QueryString["orderId"];

                    // This is a literal string comparison, so "0" is skipped while "0.00" still
                    // produces a form.
                    if (amountString != "0" && amountString != string.Empty)
                    {
                        // The form markup is written before the page's own output, so it already
                        // exists in the document when the submit script looks up the id frmPP.
                        Response.Write(PayPalPostForm(amountString, orderId));

                        //execute submit function
                        PayPalPostScript();
                    }
                }
                else
                {
                    Response.Redirect("~/default.aspx");
                }
            }
        }

        #region Public Methods

        /// <summary>
        /// Get Paypal hidden post form filled to submit by JS
        /// </summary>
        /// <param name="transationAmount">The transaction amount - the cost for using service</param>
        /// <param name="orderId">Order ID</param>
        public string PayPalPostForm(string transationAmount, string orderId)
        {
            // Provider settings for the current portal supply the sandbox flag, receiving email
            // and currency used below.
            PortalPaymentProviderEntity providerParams = PaymentProviderManager.GetPortalPaymentProviderEntityByType(PortalId, PaymentProvider.Payal);
            
            EntityFramework.SkylineEntities context = UserManager.GetEfContextPerRequest();

            // new Guid throws a FormatException when the query value is not a GUID. The loaded
            // order supplies ShortOrderId for the item label and OrderId for the custom field.
            EntityFramework.Order order = OrderManager.GetOrder(new Guid(orderId), context);

            string submitAdr;

            // The sandbox flag switches the post target between PayPal's test and live endpoints.
            if (providerParams.Sandbox)
                submitAdr = "https://www.sandbox.paypal.com/cgi-bin/webscr";
            else
                submitAdr = "https://www.paypal.com/cgi-bin/webscr";
            
            //BasicParameters
            string payPalEmail = providerParams.PayPalEmail;
            string transactCurrency = providerParams.TransactionCurrency;
            string currentHost = Request.Url.Host;

            // The URLs come from the request host with a plain http scheme, so any port or
            // application path is dropped.
            string parameterReturnUrl = "http://" + currentHost + "/PaymentSuccess.aspx";
            string parameterCancelReturnUrl = "http://" + currentHost + "/PaymentUnsuccessful.aspx";
            string parameterNotifyUrl = "http://" + currentHost + "/PaypalReceiver/PayPalIPNReceiver.aspx";

            //Transaction information
            string amount = HttpUtility.HtmlAttributeEncode(transationAmount);

            System.Text.StringBuilder sbPayPalPostForm = new System.Text.StringBuilder();

            sbPayPalPostForm.Append("<Form name=\"frmPP\" id=\"frmPP\" action=\"" + submitAdr + "\" method=\"post\">");
            // With cmd _cart and upload 1, PayPal reads the cart items from this post, here a
            // single item indexed _1.
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"cmd\" value=\"_cart\">");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"upload\" value=\"1\">");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"business\" value=\"" + payPalEmail + "\">");            
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"currency_code\" value=\"" + transactCurrency + "\">");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"item_name_1\" value=\"order ID: " + order.ShortOrderId + "\">");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"no_shipping\" value=\"1\" />");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"amount_1\" value=\"" + amount + "\">");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"return\" value=\"" + parameterReturnUrl + "\" />");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"cancel_return\" value=\"" + parameterCancelReturnUrl + "\"  />");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"no_note\" value=\"1\"  />");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"notify_url\" value=\"" + parameterNotifyUrl + "\"  />");
            // rm 2 asks PayPal to send the buyer back to the return URL with a POST that carries
            // the payment variables.
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"rm\" value=\"2\"  />");
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"cbt\" value=\"" + Website.ContinueWithOrder + "\"  />");
            // custom carries the full order GUID through PayPal, so notifications sent to
            // notify_url can identify the order.
            sbPayPalPostForm.Append("     <input type=\"hidden\" name=\"custom\" value=\"" + order.OrderId + "\"  />");
            sbPayPalPostForm.Append("</Form>");

            return sbPayPalPostForm.ToString();
        }

        /// <summary>
        /// JavaScript function. Submits the generated post form.
        /// </summary>
        private void PayPalPostScript()
        {
            System.Text.StringBuilder sbScriptProcessing = new System.Text.StringBuilder();

            sbScriptProcessing.Append("<script language='javascript'>");
            sbScriptProcessing.Append("var ctlForm = document.getElementById('frmPP');");
            sbScriptProcessing.Append("ctlForm.submit();");
            sbScriptProcessing.Append("</script>");

            // The type and key pair PPSubmit means that registering the same block again within
            // one request adds no duplicate script.
            ClientScript.RegisterClientScriptBlock(typeof(Page), "PPSubmit", sbScriptProcessing.ToString());
        }

        #endregion
    }
}
