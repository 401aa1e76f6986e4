/*
 * Handles a PayPal Instant Payment Notification posted to this page and records its outcome
 * against an order. During Page_Init it looks up the portal's PayPal settings from the request
 * host, copies the posted fields into instance fields, and posts the whole form back to PayPal
 * with cmd=_notify-validate. Only when PayPal answers VERIFIED does it check for an
 * already-processed transaction id and then update the order named by the custom field. Completed
 * payments must also match the portal's receiver email, currency and order price, while other
 * statuses update the order directly.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Net;
using System.IO;
using System.Data.Sql;
using System.Web.Profile;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using System.Data.SqlClient;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.HelperClasses;

public partial class PaypalReceiver_PayPalIPNRecevier : System.Web.UI.Page
{
    private string CmdString = null;
    private string objHttp = null;
    private string OrderID = null;
    private string Txn_id = null;
    private string Payment_status = null;
    private string Receiver_email = null;
    private string Item_name = null;
    private string Item_number = null;
    private string Quantity = null;
    private string Invoice = null;
    private string Custom = null;

    private string Payment_gross = null;
    private string Payer_email = null;
    private string Pending_reason = null;
    private string Payment_date = null;
    private string Payment_fee = null;
    private string Txn_type = null;
    private string First_name = null;
    private string Last_name = null;
    private string Address_street = null;
    private string Address_city = null;
    private string Address_state = null;
    private string Address_zip = null;
    private string Address_country = null;
    private string Address_status = null;
    private string Payer_status = null;
    private string Payer_id = null;
    private string Payment_type = null;
    private string Notify_version = null;
    private string Verify_sign = null;

    private string Subscr_date = null;
    private string Period1 = null;
    private string Period2 = null;
    private string Period3 = null;
    private string Amount1 = null;
    private string Amount2 = null;
    private string Amount3 = null;
    private string Recurring = null;
    private string Reattempt = null;
    private string Retry_at = null;
    private string Recur_times = null;
    private string Username = null;
    private string Password = null;
    private string Subscr_id = null;


    /// <summary>
    /// Body of PayPal's validation reply; only the exact strings VERIFIED and INVALID are matched
    /// below.
    /// </summary>
    private string response = null;

    /// <summary>
    /// All processing happens in Init, so the order is updated before any page rendering.
    /// </summary>
    private void Page_Init(object sender, EventArgs e)
    {
        // The portal is found from the host name, and its payment provider entity supplies the
        // expected receiver email, the sandbox flag and the transaction currency used later.
        Guid portalId = PortalManager.GetPortalId(HttpContext.Current.Request.Url.Host, Zalrivex.Skyline.Web.Pages.Global.GlobalWebsites);
        PortalPaymentProviderEntity pe = PaymentProviderManager.GetPortalPaymentProviderEntity(portalId);
        string paypalID = pe.PayPalEmail;
        bool IsPaypalSandboxEnabled = pe.Sandbox;

        // The posted form is captured as a URL-encoded string so it can be echoed back unchanged
        // to PayPal for validation.
        string strFormValues = Request.Form.ToString();

        //Get Product's Information
        Txn_id = Request.Form["txn_id"];
        Receiver_email = Request.Form["receiver_email"];
        // Reads the numbered field item_name1 rather than item_name.
        Item_name = Request.Form["item_name1"];
        Item_number = Request.Form["item_number"];
        Quantity = Request.Form["quantity"];
        Invoice = Request.Form["invoice"];
        Custom = Request.Form["custom"];
        //Invoice and Custom
        //Invoice
        //Invoice variable is never used and not required as the reference to the order is hold in custom variable.
        //Custom
        //Order ID is passed in Custom variable

        //Get Payer's Information
        Payment_status = Request.Form["payment_status"];
        Pending_reason = Request.Form["pending_reason"];
        // Only the Pending branch below reads the reason, so for every other status it is replaced
        // with a single space.
        if (Payment_status != "Pending")
        {
            Pending_reason = " ";
        }
        Payment_date = Request.Form["payment_date"];
        Payment_fee = Request.Form["payment_fee"];
        Payment_gross = Request.Form["payment_gross"];
        Txn_type = Request.Form["txn_type"];

        First_name = Request.Form["first_name"];
        Last_name = Request.Form["last_name"];
        Address_street = Request.Form["address_street"];
        Address_city = Request.Form["address_city"];
        Address_state = Request.Form["address_state"];
        Address_zip = Request.Form["address_zip"];
        Address_country = Request.Form["address_country"];
        Address_status = Request.Form["address_status"];
        Payer_email = Request.Form["payer_email"];
        Payer_status = Request.Form["payer_status"];
        Payer_id = Request.Form["payer_id"];
        Payment_type = Request.Form["payment_type"];
        Notify_version = Request.Form["notify_version"];
        Verify_sign = Request.Form["verify_sign"];

        string sSandBoxUrl = "https://www.sandbox.paypal.com/cgi-bin/webscr";
        string sPayPalUrl = "https://www.paypal.com/cgi-bin/webscr";
        string sValidationUrlBase;
        // The portal's sandbox flag picks which PayPal endpoint validates the notification.
        if (IsPaypalSandboxEnabled)
        {
            sValidationUrlBase = sSandBoxUrl;
        }
        else
        {
            sValidationUrlBase = sPayPalUrl;
        }

        // For Paypal to validate in the paypal master log
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(sValidationUrlBase);


        req.Method = "POST";
        // The extra 21 is the length of "&cmd=_notify-validate", which is appended only
        // afterwards; ContentLength has to be set before the request stream is opened.
        req.ContentLength = strFormValues.Length + 21;
        req.ContentType = "application/x-www-form-urlencoded";


        // Write Header
        StreamWriter stOut = null;

        stOut = new System.IO.StreamWriter(req.GetRequestStream());

        // Append the prefix _notify-validate to the HTTP Page
        strFormValues += "&cmd=_notify-validate";

        // Writes the stream of data to PayPal Payment Page
        stOut.Write(strFormValues);
        // Closing the writer completes the request body, which must happen before GetResponse is
        // called.
        stOut.Close();

        // GetResponse throws a WebException for error statuses, so a failed call ends the method
        // with an exception instead of reaching the status check.
        HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
        using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
        {
            response = sr.ReadToEnd();
            sr.Close();
        }


        if (resp.StatusCode == HttpStatusCode.OK)
        {
            // Any reply text other than exactly VERIFIED or INVALID matches neither case and
            // leaves the order untouched.
            switch (response)
            {
                case "VERIFIED":
                    // Orders already carrying this transaction id are looked up to skip duplicate
                    // notifications.
                    EntityCollection orders = Zalrivex.Skyline.BusinessLayer.PaymentProviderManager.GetOrdersWithTransactionId(Txn_id);

                    // With one match, a status of "completed" (any case) means the notification
                    // was already applied and processing stops; otherwise the break only leaves
                    // the foreach and processing continues to the status switch.
                    if (orders.Count == 1)
                    {
                        foreach (OrderEntity order in orders)
                        {
                            if (order.PaymentStatus.ToLower() == "completed")
                            {
                                return;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else if (orders.Count > 1)
                    {
                        // More than one order with the same transaction id stops processing
                        // without any update; zero matches falls through to the status switch.
                        return;
                    }
                    // Statuses are compared case-sensitively, so "completed" in lower case would
                    // fall to the default branch.
                    switch (Payment_status)
                    {
                        case "Completed":
                            // All four checks must pass: receiver email equals the portal's PayPal
                            // email, mc_currency equals its currency, mc_gross parses with
                            // invariant culture, and it is at least the order price. For example
                            // "25.00" against a price of 25.00 passes, "24.99" does not; if
                            // GetOrder returns null the lifted comparison is false and nothing is
                            // recorded.
                            if (Receiver_email == paypalID && Request.Form["mc_currency"] == pe.TransactionCurrency
                                && decimal.TryParse(Request.Form["mc_gross"], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal gross)
                                && gross >= OrderManager.GetOrder(new Guid(Custom), Zalrivex.Skyline.Setup.Database.ContextFactory.GetEfContextPerRequest())?.Price)
                            {
                                // Even a fully checked Completed payment changes the order only
                                // for the "cart" transaction type.
                                switch (Txn_type)
                                {
                                    case "cart":
                                        BasketManager.SetOrderConfirmed(new Guid(Custom));
                                        // The Completed path passes the flags false, true, whereas
                                        // every other status passes true, false.
                                        BasketManager.SetOrderPaymentConfirmedStatus(false, true, new Guid(Custom), "completed", Txn_id);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case "Pending":
                            // Any Pending notification marks the order confirmed first, whatever
                            // the reason.
                            BasketManager.SetOrderConfirmed(new Guid(Custom));
                            // Each known reason is stored as "pending-" plus the reason.
                            switch (Pending_reason)
                            {
                                case "echeck":
                                    BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "pending-echeck", Txn_id);
                                    break;
                                case "intl":
                                    BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "pending-intl", Txn_id);
                                    break;
                                case "verify":
                                    BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "pending-verify", Txn_id);
                                    break;
                                case "address":
                                    BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "pending-address", Txn_id);
                                    break;
                                case "upgrade":
                                    BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "pending-upgrade", Txn_id);
                                    break;
                                case "unilateral":
                                    BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "pending-unilateral", Txn_id);
                                    break;
                                case "paymentreview":
                                    BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "pending-paymentreview", Txn_id);
                                    break;
                                case "other":
                                    BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "pending-other", Txn_id);
                                    break;
                                default:
                                    // Any other reason is stored as the fixed text
                                    // "pending-Pending_reason", not with the reason's value.
                                    BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "pending-Pending_reason", Txn_id);
                                    break;
                            }
                            break;
                        case "Failed":
                            // Failed, Denied and Reversed also mark the order confirmed and record
                            // the status name as given.
                            BasketManager.SetOrderConfirmed(new Guid(Custom));
                            BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "Failed", Txn_id);
                            break;
                        case "Denied":
                            BasketManager.SetOrderConfirmed(new Guid(Custom));
                            BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "Denied", Txn_id);
                            break;
                        case "Reversed":
                            BasketManager.SetOrderConfirmed(new Guid(Custom));
                            BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), "Reversed", Txn_id);
                            break;
                        default:
                            // Unlisted statuses are stored verbatim, so "Refunded" would be saved
                            // as "Refunded".
                            BasketManager.SetOrderConfirmed(new Guid(Custom));
                            BasketManager.SetOrderPaymentConfirmedStatus(true, false, new Guid(Custom), Payment_status, Txn_id);
                            break;
                    }
                    break;


                // An INVALID reply makes no change to any order.
                case "INVALID":
                    break;
            }
        }

    }
}
