/*
 * Fetches an initialisation token from the configured CorePrint service on first load and exposes
 * it, with a product id, through public fields for the page markup. GetInitialToken makes the
 * blocking HTTP call and turns every failure into a string starting with "Error". Page_Load checks
 * that prefix before parsing the body as JSON, and each failure path redirects to the error page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Extensions;
using Zalrivex.Skyline.Web.Pages;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Zalrivex.Skyline.Staff.Web.Pages;
using System.Configuration;


public class Calviren_CalviRenEditor : Zalrivex.Skyline.Web.Pages.BasePage
{
    /// <summary>
    /// Set only on a first, non-postback load with a valid token; on postbacks it stays null.
    /// </summary>
    public string InitialToken;
    public int ProductId;

    protected Button Button1;
    protected Button LaunchEditorButton;


    protected override void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string result = GetInitialToken();
            // Response.Redirect with one argument ends the response by aborting the thread, so the
            // parse below runs only for a successful body.
            if (result.StartsWith("Error"))
            {
                // Handle error

                Response.Redirect("~/Error/Error.aspx?error=Error opening the editor|" + result);
            }

            // Parse the token from the result JSON
            JObject parsedResult = Newtonsoft.Json.Linq.JObject.Parse(result);
            // A body without a top-level "token" property also goes to the error page, with the
            // raw body appended.
            if (parsedResult["token"] != null)
            {
                string token = parsedResult["token"].ToString();
                // Use the token as needed
                InitialToken = token;
            }
            else
            {
                // Token not found in JSON
                Response.Redirect("~/Error/Error.aspx?error=Error opening the editor|" + result);

            }
            ProductId = 23932;
        }
    }
    private string GetInitialToken()
    {
        // API endpoint and parameters
        string url = ConfigurationManager.AppSettings["CorePrintUrl"] + "?key=YOUR_API_KEY&service=getinitialisetoken";
        string username = ConfigurationManager.AppSettings["CorePrintUsername"];
        string password = ConfigurationManager.AppSettings["CorePrintPassword"];

        try
        {
            using (HttpClient httpClient = new HttpClient())
            {
                // Create Basic Authentication header
                var byteArray = System.Text.Encoding.ASCII.GetBytes($"{username}:{password}");
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));

                // .Result blocks the request thread until the GET completes, and no timeout is
                // set, so HttpClient's default applies.
                HttpResponseMessage response = httpClient.GetAsync(url).Result;

                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    return result;
                }
                else

                {
                    // For example, a 401 with reason phrase Unauthorized gives "Error: 401 -
                    // Unauthorized", which Page_Load matches by its prefix.
                    return "Error: " + (int)response.StatusCode + " - " + response.ReasonPhrase;
                }
            }
        }
        catch (Exception ex)
        {
            return "Error: " + ex.Message;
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
