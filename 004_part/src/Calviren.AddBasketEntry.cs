using System;
using System.Linq;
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

/// <summary>
/// Receives the finished editor document as a POST, adds it to the print service basket, then posts
/// the new basket entry id to CreateOrder.aspx.
/// </summary>
public class Calviren_AddBasketEntry : Zalrivex.Skyline.Web.Pages.BasePage
{
    public string InitialToken;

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

            // Get the data from the form
            string jsonData = Request.Form["jsonData"];
            string initialToken = Request.Form["initialToken"];
            string productId = Request.Form["productId"];

            // Returns null after starting a redirect when jsonData is missing or malformed; the
            // null check below then skips the API call.
            string documentSnapshot = ExtractSnapshot(jsonData);

            // Call the API to manipulate the encoded data
            if (!string.IsNullOrEmpty(documentSnapshot) && !String.IsNullOrEmpty(initialToken))
            {
                // Blocks the request thread until the basket call completes, so the redirect below
                // runs only after CallCalvirenApi returns.
                bool written = Task.Run(() => CallCalvirenApi(initialToken, documentSnapshot, productId)).GetAwaiter().GetResult();
                // Redirect to CreateOrder.aspx, unless CallCalvirenApi has already written the form or
                // redirected to the error page.
                // CompleteRequest finishes the request without the ThreadAbortException that
                // Redirect(url, true) would raise.
                if (!written)
                    Response.Redirect("CreateOrder.aspx", false);
                Context.ApplicationInstance.CompleteRequest();
            }
        }

    }

    /// <summary>
    /// On success this writes the auto-post form and returns true; on a failed status it redirects
    /// to the error page and returns true. On a missing id it returns false without writing
    /// anything, and the caller's redirect to CreateOrder.aspx then applies.
    /// </summary>
    private async Task<bool> CallCalvirenApi(string initialToken, string snapshot, string productId)
    {
        using (var httpClient = new HttpClient())
        {

            httpClient.Timeout = TimeSpan.FromSeconds(30); // Set timeout

            // API endpoint and parameters
            string url = ConfigurationManager.AppSettings["CorePrintUrl"] + "?key=YOUR_API_KEY&service=addbasketentry";
            string username = ConfigurationManager.AppSettings["CorePrintUsername"];
            string password = ConfigurationManager.AppSettings["CorePrintPassword"];


            // Create Basic Authentication header
            var byteArray = System.Text.Encoding.ASCII.GetBytes($"{username}:{password}");
            httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));

            // The snapshot is parsed again so that it is embedded as a JSON object rather than as
            // an escaped string.
            JObject parsedJson = JObject.Parse(snapshot);

            // Construct the first-level JSON object
            JObject firstLevelObject = new JObject();

            firstLevelObject["productid"] = productId;
            firstLevelObject["costcentre"] = "Optional";
            firstLevelObject["quantity"] = 1;
            firstLevelObject["documentsnapshot"] = parsedJson;

            // Construct the second-level JSON object
            JObject secondLevelObject = new JObject();
            // The service expects entries keyed by index; a single entry always sits under "0",
            // for example {"0":{"productid":"23932","quantity":1,...}}.
            secondLevelObject["0"] = firstLevelObject;

            // Create the content for the request

            var content = new StringContent(secondLevelObject.ToString());
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            // Make the PUT request and get the response
            var response = await httpClient.PutAsync(url, content).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                string responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                var jsonString = responseContent;

                JObject parsedResponseJson = JObject.Parse(jsonString);

                if (parsedResponseJson["0"] != null && parsedResponseJson["0"]["id"] != null)
                {
                    int id = (int)parsedResponseJson["0"]["id"];

                    // Applying the id to a json object that can be parsed by CreateOrder.aspx
                    JObject outerObject = new JObject();
                    outerObject["0"] = id;

                    JObject entriesObject = new JObject();
                    entriesObject["entries"] = outerObject;

                    // Produces the same shape as entriesObject; with id 517 the value is
                    // {"entries":{"0":517}}. It is HTML-encoded below because the value sits
                    // inside a single-quoted attribute.
                    string modifiedJsonString = "{\"entries\":{\"0\":" + id + "}}";

                    // Getting CreateOrder.aspx to bypass the Reserve Proof stage
                    string script = "<html><body onload='document.forms[0].submit()'>" +
                                    "<form method='post' action='CreateOrder.aspx'>" +
                                    "<input type='hidden' name='json' value='" + HttpUtility.HtmlEncode(modifiedJsonString) + "' />" +
                                    "</form>" +
                                    "</body></html>";
                    Response.Clear();
                    Response.ContentType = "text/html";
                    Response.Write(script);
                    return true;
                }
                else
                {
                    Console.WriteLine("ID not found in JSON.");
                }
            }
            else
            {
                string responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                Response.Redirect("~/Error/Error.aspx?error=" + HttpUtility.UrlEncode("Error adding the design to the basket|" + response.StatusCode), false);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The editor posts "address" as a JSON string, so it is parsed into a nested object in place;
    /// for example "address":"{\"city\":\"X\"}" becomes "address":{"city":"X"}.
    /// </summary>
    private string ExtractSnapshot(string json)
    {
        try
        {
            JObject jsonObject = JsonConvert.DeserializeObject<JObject>(json);

            // A missing "address" is left unchanged. A non-null value that is not valid JSON
            // throws and ends up in the catch block.
            if (jsonObject["address"] != null)
            {
                string addressJson = (string)jsonObject["address"];
                JObject innerJsonObject = JObject.Parse(addressJson);
                jsonObject["address"] = innerJsonObject;
            }

            // Convert the processed JSON back to a string
            return jsonObject.ToString();
        }
        catch (Exception e)
        {
            // Redirect without false ends the response here, so the null return reaches the caller
            // only if the redirect does not abort the thread.
            Response.Redirect("~/Error/Error.aspx?error=" + HttpUtility.UrlEncode(e.Message));
            return null;
        }
    }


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
}
