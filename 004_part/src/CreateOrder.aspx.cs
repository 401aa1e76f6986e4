/*
 * Forwards a posted JSON order to the external print service and, if the service reports the order
 * as created, sends the browser on to GetOrderLines.aspx with the new order's id and number.
 * Page_Load accepts only POST requests that carry a "json" form field, checks that the field
 * parses as JSON, and then blocks while CallCreateOrderAsync sends the text unchanged as a
 * Basic-authenticated PUT. A created order gets an auto-submitting HTML form from
 * PostToGetOrderLinesAndRedirect, and every other outcome redirects to the error page.
 * PostToGetProofPdfAsync separately posts the same two values to GetProofPdf.aspx from the server
 * side.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Zalrivex.Skyline.Web.Pages;   // BasePage
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class Calviren_CreateOrder : BasePage
{
    /// <summary>
    /// Non-POST requests go to the error page, and Response.End together with return stops the rest
    /// of the handler from running.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        if (Request.HttpMethod != "POST")
        {
            Response.Redirect("~/Error/Error.aspx");
            Response.End();

            return;
        }

        if (!IsPostBack)
        {
            string json = Request.Form["json"];

            // A missing or empty field sends nothing out; JObject.Parse throws on malformed text,
            // so only JSON that parses reaches the print service.
            if (!string.IsNullOrEmpty(json))
            {
                // Validate the posted JSON
                JObject jsonObject = JObject.Parse(json);

                // Run the async method and block till completion.
                Task.Run(async () => await CallCreateOrderAsync(json)).GetAwaiter().GetResult();
            }
        }
    }

    /// <summary>
    /// The endpoint is the CorePrintUrl setting followed by a fixed query string that selects the
    /// createorder service.
    /// </summary>
    private async Task CallCreateOrderAsync(string json)
    {
        string url = ConfigurationManager.AppSettings["CorePrintUrl"] + @"?key=YOUR-API-KEY&service=createorder";
        string username = ConfigurationManager.AppSettings["CorePrintUsername"];
        string password = ConfigurationManager.AppSettings["CorePrintPassword"];

        using (HttpClient client = new HttpClient())
        {
            // When the 30-second timeout runs out, HttpClient throws, and the exception reaches
            // Page_Load through GetResult.
            client.Timeout = TimeSpan.FromSeconds(30);

            // Basic auth header
            var authValue = System.Convert.ToBase64String(Encoding.ASCII.GetBytes(
                $"{username}:{password}"));
            // The header value is the ASCII bytes of "username:password" in base64; for example
            // "a:b" becomes "YTpi".
            client.DefaultRequestHeaders.Authorization =
                new System.Net.Http.Headers.AuthenticationHeaderValue(
                    "Basic", authValue);

            // JSON content
            var content = new StringContent(json);
            // Replaces the text/plain content type that StringContent sets by default.
            content.Headers.ContentType =
                new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            // Perform PUT
            var response = await client.PutAsync(url, content).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                // Get the response string
                var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // Json.NET fills the lower-case properties by matching the response's JSON keys by
                // name.
                var returnfromCall = JsonConvert.DeserializeObject<OrderResponse>(responseString);

                string orderId = returnfromCall.orderid;
                string orderNumber = returnfromCall.ordernumber;
                string action = returnfromCall.action;

                // The comparison lowercases the value, so "Created" and "CREATED" also count, and
                // any other value goes to the error page.
                if(action.ToLower() == "created")
                {
                    PostToGetOrderLinesAndRedirect(orderId, orderNumber);
                }
                else
                {
                    // Passing false leaves the response running instead of ending it at once.
                    Response.Redirect("~/Error/Error.aspx", false);
                }
            }
            else
            {
                Response.Redirect("~/Error/Error.aspx", false);
            }
        }
    }

    /// <summary>
    /// The property names match the keys in the print service's createorder reply.
    /// </summary>
    public class OrderResponse
    {
        public string orderid { get; set; }
        public string ordernumber { get; set; }
        public string action { get; set; }
    }

    /// <summary>
    /// Clears any buffered output and writes a page whose onload submits a hidden form, so the
    /// browser itself carries orderId and orderNumber to GetOrderLines.aspx as a POST; HtmlEncode
    /// keeps quotes in the values from closing the attribute early.
    /// </summary>
    private void PostToGetOrderLinesAndRedirect(string orderId, string orderNumber)
    {
        Response.Clear();
        Response.ContentType = "text/html";

        // The HTML code for the auto-submitting form
        string html =
            "<html>" +
            "<body onload='document.forms[0].submit()'>" +
            "<form method='post' action='GetOrderLines.aspx'>" +
            // POST your parameters in hidden inputs
            "<input type='hidden' name='orderId' value='" + HttpUtility.HtmlEncode(orderId) + "' />" +
            "<input type='hidden' name='orderNumber' value='" + HttpUtility.HtmlEncode(orderNumber) + "' />" +
            "</form>" +
            "<noscript><input type='submit' value='Click here to continue' /></noscript>" +
            "</body></html>";

        Response.Write(html);
        // CompleteRequest skips the rest of the pipeline without aborting the thread, so the HTML
        // that was written is still sent.
        Context.ApplicationInstance.CompleteRequest();
    }

    /// <summary>
    /// The server itself sends a form POST to GetProofPdf.aspx, with the address resolved against
    /// the current request's URL, and throws on any status outside 2xx.
    /// </summary>
    public async Task PostToGetProofPdfAsync(string orderId, string orderNumber)
    {
        // Build the target URL
        string targetUrl = new Uri(Request.Url, ResolveUrl("GetProofPdf.aspx")).ToString();

        using (var client = new HttpClient())
        {
            // Build the form parameters
            var postParameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("orderId", orderId),
                new KeyValuePair<string, string>("orderNumber", orderNumber)
            };

            // Encodes the two pairs as application/x-www-form-urlencoded, for example
            // orderId=42&orderNumber=A1.
            var formContent = new FormUrlEncodedContent(postParameters);

            // POST to GetProofPdf.aspx
            HttpResponseMessage response = await client.PostAsync(targetUrl, formContent)
                                                       .ConfigureAwait(false);

            // Check the response or handle it as needed
            if (response.IsSuccessStatusCode)
            {
                var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            else
            {
                // Handle errors
                throw new Exception("Error posting to GetPdfProof.aspx: " + response.StatusCode);
            }
        }
    }
}
