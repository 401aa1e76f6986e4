/*
 * Accepts a POSTed order id, asks the configured CorePrint service for that order's lines, and
 * replies with a self-submitting HTML form that posts an id to GetProofPdf.aspx. Page_Load
 * validates the request and blocks on GetGetOrderLines. That method makes the authenticated GET,
 * takes the id of the entry keyed "0", and passes it to PostToGetProofPdfAndRedirect, which writes
 * the form. Invalid requests go to the error page, while a failed call or a missing id throws out
 * of Page_Load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Zalrivex.Skyline.Web.Extensions;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Staff.Web.Pages;
using System.Configuration;

public class Calviren_GetOrderLines : Zalrivex.Skyline.Web.Pages.BasePage
{
    protected ProfileCommon Profile
    {
        get { return (ProfileCommon)base.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
    }

    protected override void Page_Load(object sender, EventArgs e)
    {
        
        // Only POST is accepted, because the order id is read from Request.Form.
        if (Request.HttpMethod != "POST")
        {
            Response.Redirect("~/Error/Error.aspx");
            Response.End();
            return;
        }
        if (!IsPostBack)
        {
            string orderIdStr = Request.Form["orderId"];
            if (string.IsNullOrEmpty(orderIdStr))
            {
                Response.Redirect("~/Error/Error.aspx");
                Response.End();
                return;
            }
            int orderId;
            // A non-numeric value such as "12a" fails TryParse and is redirected just like a
            // missing one, before any service call.
            if (!int.TryParse(orderIdStr, out orderId))
            {
                Response.Redirect("~/Error/Error.aspx");
                Response.End();
                return;
            }
            // Blocks the request thread until the lookup and form writing finish;
            // GetAwaiter().GetResult() rethrows an exception from GetGetOrderLines as itself, not
            // wrapped in an AggregateException.
            Task.Run(async () =>
            {
                await GetGetOrderLines(orderId);
            }).GetAwaiter().GetResult();
        }
    }

    private async Task GetGetOrderLines(int orderId)
    {
        using (var httpClient = new HttpClient())
        {
            httpClient.Timeout = TimeSpan.FromSeconds(30); // Set timeout

            // Basic authentication credentials
            string username = ConfigurationManager.AppSettings["CorePrintUsername"];
            string password = ConfigurationManager.AppSettings["CorePrintPassword"];

            // API endpoint
            string url = ConfigurationManager.AppSettings["CorePrintUrl"] + $"?key=YOUR_API_KEY&service=getorderlines&orderid={orderId}";

            // Create Basic Authentication header
            var byteArray = System.Text.Encoding.ASCII.GetBytes($"{username}:{password}");
            httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
            
            HttpResponseMessage response = await httpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                string responseContent = await response.Content.ReadAsStringAsync();
                string json = responseContent;

                JObject jsonResponse = JObject.Parse(json);

                // For a response such as {"0":{"id":57}}, 57 is the value posted on to
                // GetProofPdf.aspx as orderId.
                if (jsonResponse["0"] != null && jsonResponse["0"]["id"] != null)
                {
                    int id = (int)jsonResponse["0"]["id"];
                    PostToGetProofPdfAndRedirect(id);
                }
                else
                {
                    throw new Exception("ID not found in JSON.");
                }
                
            }
            else
            {
                string responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // Nothing in this class catches these exceptions, so they propagate out of
                // Page_Load.
                throw new Exception("Failed to get Order Lines: " + responseContent);
            }
        }
    }

    private void PostToGetProofPdfAndRedirect(int orderId)
    {
        // Clear drops any markup already buffered so that only the auto-submitting form reaches
        // the browser; the page has no markup of its own.
        Response.Clear();
        Response.ContentType = "text/html";

        string script = "<html><body onload='document.forms[0].submit()'>" +
                        "<form method='post' action='GetProofPdf.aspx'>" +
                        "<input type='hidden' name='orderId' value='" + HttpUtility.HtmlEncode(orderId) + "' />" +
                        "</form>" +
                        "<noscript><input type='submit' value='Click here to continue' /></noscript>" +
                        "</body></html>";

        Response.Write(script);
        // CompleteRequest skips the pipeline events after the handler, and unlike Response.End it
        // raises no ThreadAbortException.
        Context.ApplicationInstance.CompleteRequest();
    }
}
