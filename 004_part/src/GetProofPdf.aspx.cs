/*
 * Fetches a proof PDF for a posted numeric orderId from the external print service and stores it
 * under ~/Temp. Page_Load sends requests to the error page if they are not POST, lack orderId, or
 * have an orderId that is not an integer, and otherwise blocks on GetCalvirenPdf. That method
 * POSTs a small JSON request with Basic auth. On success it writes the returned bytes to a file
 * named after the id; on failure it takes the first h1 heading from the HTML error body with
 * ExtractH1 and passes that text to the error page.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Zalrivex.Skyline.Web.Pages; // BasePage
using Newtonsoft.Json.Linq;

public partial class Calviren_GetProofPdf : BasePage
{
    /// <summary>
    /// Same rule as for creation: anything but POST goes to the error page.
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
            string orderIdString = Request.Form["orderId"];

            if (string.IsNullOrEmpty(orderIdString))
            {
                Response.Redirect("~/Error/Error.aspx");
                Response.End();
                return;
            }

            int orderId;
            // TryParse rejects text that is not a number or is out of range for int, such as "12a"
            // or "3000000000".
            if (!int.TryParse(orderIdString, out orderId))
            {
                Response.Redirect("~/Error/Error.aspx");
                Response.End();
                return;
            }

            // Call async method
            Task.Run(async () => await GetCalvirenPdf(orderId)).GetAwaiter().GetResult();
        }
    }

    private async Task GetCalvirenPdf(int orderId)
    {
        using (HttpClient client = new HttpClient())
        {
            client.Timeout = TimeSpan.FromSeconds(30);

            string username = ConfigurationManager.AppSettings["CorePrintUsername"];
            string password = ConfigurationManager.AppSettings["CorePrintPassword"];

            string url = ConfigurationManager.AppSettings["CorePrintUrl"] + @"?key=YOUR-API-KEY&service=getproof";
            // For orderId 42 this maps ~/Temp/Calviren_42.pdf to a physical path, so a later
            // request for the same id overwrites the earlier file.
            string localFile = Server.MapPath("~/Temp/Calviren_" + orderId + ".pdf");

            // Basic auth
            var credentials = Encoding.ASCII.GetBytes($"{username}:{password}");
            client.DefaultRequestHeaders.Authorization =
                new System.Net.Http.Headers.AuthenticationHeaderValue(
                    "Basic", Convert.ToBase64String(credentials));

            // JSON body
            var jsonObject = new JObject();
            // Only page 1 is requested, and the service receives the posted orderId as
            // orderlineid; base64 and proofstamp are sent as the strings "false", not as JSON
            // booleans.
            jsonObject["mimetype"] = "pdf";
            jsonObject["base64"] = "false";
            jsonObject["page"] = 1;
            jsonObject["orderlineid"] = orderId;
            jsonObject["proofstamp"] = "false";

            // Formatting.None serializes the object as compact single-line JSON.
            var jsonString = jsonObject.ToString(Newtonsoft.Json.Formatting.None);
            var content = new StringContent(jsonString);
            content.Headers.ContentType =
                new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var response = await client.PostAsync(url, content).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                // Write the raw PDF data to temp file
                byte[] pdfBytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                // WriteAllBytes creates the file or replaces it, and it throws if the Temp folder
                // does not exist.
                File.WriteAllBytes(localFile, pdfBytes);
            }
            else
            {
                // Get the HTML response string.
                string responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                var error = ExtractH1(responseString);

                // The heading text is appended without encoding; if no heading was found, the null
                // adds nothing and the URL ends in "error=".
                Response.Redirect("~/Error/Error.aspx?error=" + error, false);
            }
        }
    }

    /// <summary>
    /// The non-greedy, case-insensitive pattern returns the text inside the first h1, so
    /// "&lt;H1&gt;Not Found&lt;/H1&gt;" gives "Not Found". An h1 tag with attributes, or heading
    /// text that spans lines, does not match and yields null.
    /// </summary>
    private static string ExtractH1(string error)
    {
        // This will match anything inside <h1>...</h1>, non-greedy, ignoring case
        System.Text.RegularExpressions.Match match =
            System.Text.RegularExpressions.Regex.Match(
                error,
                "<h1>(.*?)</h1>",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        if (match.Success)
            return match.Groups[1].Value;

        // No <h1> found
        return null;
    }
}
