/*
 * Streams one page image of a document as the response. Page_Load resolves the portal's
 * configuration from the request host and reads docid, type and page from the query string. It
 * then picks a file inside the docid folder under the document directory and hands it to
 * RespondWithImage, which re-encodes it as GIF or JPEG. The type and pagenum fields hold the raw
 * query values, so Type and PageNum only reflect the request after Page_Load has assigned them.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using App_Code.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Library.Skyline.IO;
using Zalrivex.Skyline.Library.Utilities;
using Zalrivex.Skyline.Translations;
using DocumentManager = App_Code.BusinessLayer.DocumentManager;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Thumbnail : System.Web.UI.Page
    {
        #region Properties
        /// <summary>
        /// The configuration is built per request from the portal that matches the host name.
        /// </summary>
        protected Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager configs;

        private object type;
        private string docid;
        private object pagenum;


        /// <summary>
        /// Any type value at all yields "jpg", and only an absent value yields "gif".
        /// </summary>
        public string Type
        {
            get
            {
                if (type == null)
                {
                    return "gif";
                }

                return "jpg";
            }
        }

        /// <summary>
        /// The page defaults to 1 when absent, and page=3 gives 3. A non-numeric value makes
        /// int.Parse throw.
        /// </summary>
        public int PageNum
        {
            get
            {
                if (pagenum == null)
                {
                    return 1;
                }

                return int.Parse((string)pagenum);
            }
        }
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            Guid pgid = BusinessLayer.PortalManager.GetPortalId(Request.Url.Host, Global.GlobalWebsites);
            configs = new Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager(pgid);

            docid = Request.QueryString["docid"];
            type = Request.QueryString["type"];
            pagenum = Request.QueryString["page"];
            // A missing or malformed docid makes the Guid constructor throw before any file is
            // chosen.
            DocumentEntity document = BusinessLayer.DocumentManager.GetDocument(new Guid(docid));

            // The file number depends on PageNum, so pagenum must already be assigned above.
            string filenumber = BusinessLayer.DocumentManager.GetFileNumber(1000, this.PageNum);
            string ext = string.Empty;

            string file;
            if (type == null)
            {

                if (document.FinalExtension == ".zip")
                {
                    // The PNG icon is decoded and saved as GIF by RespondWithImage, so the gif
                    // content type matches the bytes sent.
                    file = Server.MapPath("Images/zipbig.png");
                    ext = "gif";
                }
                else
                {
                    // The GIF is preferred; if it is absent, the JPG path is used, and its
                    // existence is only checked below.
                    file = System.IO.Path.Combine(configs.Document.Directory, docid + "\\" + filenumber + ".gif");
                    ext = "gif";
                    if (!System.IO.File.Exists(file))
                    {
                        file = System.IO.Path.Combine(configs.Document.Directory, docid + "\\" + filenumber + ".jpg");
                        ext = "jpg";
                    }
                }
            }
            else
            {
                // Any type value selects the .jpeg file.
                file = System.IO.Path.Combine(configs.Document.Directory, docid + "\\" + filenumber + ".jpeg");
                ext = "jpeg";
            }

            // When no file exists, nothing is written and the response stays empty.
            if (System.IO.File.Exists(file))
            {
                RespondWithImage(file, ext);
            }
        }



        /// <summary>
        /// GIF output is used only for "gif", and every other extension is saved as JPEG; the
        /// content type comes from the extension, so "jpeg" gives image/jpeg.
        /// </summary>
        private void RespondWithImage(string file, string ex)
        {
            try
            {
                using (Bitmap image = (Bitmap)System.Drawing.Image.FromFile(file))
                {
                    // Clearing first ensures that only the image bytes are sent.
                    Response.Clear();
                    Response.BufferOutput = true;
                    Response.ContentType = "image/" + ex;
                    if (ex == "gif")
                    {
                        image.Save(this.Page.Response.OutputStream, System.Drawing.Imaging.ImageFormat.Gif);
                    }
                    else
                    {
                        image.Save(this.Page.Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
            }
            catch (Exception)
            {
                // defend against not returning image
            }
        }

    }
}
