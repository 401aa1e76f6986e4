/*
 * Relays an image whose address is stored in session under ImageUrl. The whole image is
 * downloaded, written to the response as JPEG, and the response is then ended.
 */
using System;
using System.Net;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Library = Zalrivex.Skyline.Library.Utilities;
using PreferenceHelper = App_Code.PreferenceHelper;
using ServerConfig = App_Code.ServerConfig;
using Jdf = Zalrivex.Skyline.Library.Utilities.Jdf;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer.Exceptions;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.HelperClasses;
using FileSize = Zalrivex.Skyline.Library.Utilities.FileSize;
using DocumentManager = App_Code.BusinessLayer.DocumentManager;
using ResourceStrings = Zalrivex.Skyline.Translations.Website;

public partial class ChiliPreview : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // A missing session value makes ToString throw before any download starts.
        string url = Session["ImageUrl"].ToString();
        byte[] img;
        using (WebClient client = new WebClient())
        {
            // The full image is held in memory, and a failed download throws at this point.
            img = client.DownloadData(url);
        }

        // The content type is always JPEG, whatever format the source returns.
        Response.ContentType = "image/jpeg";

        Response.OutputStream.Write(img, 0, img.Length);
        Response.Flush();
        // Ending the response stops page processing, so no markup follows the image bytes.
        Response.End();
    }
}
