/*
 * Streams one page image of a document as the response body. Page_Load finds the portal from the
 * request host to load its configuration, then reads the docid, type and page query values. It
 * builds a file path under the configured document directory from the docid and a name derived
 * from the page number. With no type it tries .gif, then .jpg, or uses a bundled zip icon for zip
 * documents; with any type it uses .jpeg. RespondWithImage then loads the chosen file and
 * re-encodes it into the response, ignoring any failure.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using System.Drawing;
using System.Drawing.Imaging;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Thumbnail : System.Web.UI.Page
    {
        protected ConfigManager configs;
        /// <summary>
        /// Raw "type" query value; only whether it is null affects behaviour.
        /// </summary>
        private object type;
        private string docid;
        /// <summary>
        /// Raw "page" query string, parsed on demand by PageNum.
        /// </summary>
        private object pagenum;

        /// <summary>
        /// Yields "gif" when no type value was given and "jpg" otherwise, whatever the value's
        /// content.
        /// </summary>
        public string Type
        {
            get
            {
                if (this.type == null)
                {
                    return "gif";
                }
                else
                {
                    return "jpg";
                }
            }
        }

        public int PageNum
        {
            get
            {
                if (this.pagenum == null)
                {
                    return 1;
                }
                else
                {
                    // The query string is parsed as an integer, so "3" gives 3; a non-numeric
                    // value throws FormatException.
                    return int.Parse((string)pagenum);
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The configuration is per portal, and the portal is resolved from the host name the
            // request arrived on.
            Guid portalGuid = Zalrivex.Skyline.BusinessLayer.PortalManager.GetPortalId(Request.Url.Host, Global.GlobalWebsites);
            configs = new Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager(portalGuid);
            docid = Request.QueryString["docid"];
            this.type = Request.QueryString["type"];
            this.pagenum = Request.QueryString["page"];
            // A missing or malformed docid makes the Guid constructor throw before any file is
            // looked up.
            DocumentEntity document = Zalrivex.Skyline.BusinessLayer.DocumentManager.GetDocument(new Guid(docid));
            // The same base name is used for every candidate extension below.
            string zeroed = Zalrivex.Skyline.BusinessLayer.DocumentManager.GetFileNumber(1000, this.PageNum);
            string extention = string.Empty;
            string file;

            if (this.type == null)
            {
                if (document.FinalExtension == ".zip")
                {
                    // Marking the PNG icon as "gif" makes RespondWithImage re-encode it as GIF, so
                    // the bytes match the content type.
                    file = Server.MapPath("images/zipbig.png");
                    extention = "gif";
                }
                else
                {
                    //go get them and send then to writer
                    file = System.IO.Path.Combine(configs.Document.Directory, docid, zeroed + ".gif");
                    extention = "gif";
                    //if the GIF file does not exist then use the JPG
                    if (!System.IO.File.Exists(file))
                    {
                        file = System.IO.Path.Combine(configs.Document.Directory, docid, zeroed + ".jpg");
                        extention = "jpg";
                    }
                }
            }
            else
            {
                // Any type value, even an empty string, selects the .jpeg file.
                file = System.IO.Path.Combine(configs.Document.Directory, docid, zeroed + ".jpeg");
                extention = "jpeg";
            }
            // If the file does not exist, no image is written and the page's normal output is sent
            // instead.
            if (System.IO.File.Exists(file))
                RespondWithImage(file, extention);
        }

        /// <summary>
        /// Respond With the Image
        /// </summary>
        private void RespondWithImage(string file, string ex)
        {
            try
            {
                using (Bitmap image = (Bitmap)Bitmap.FromFile(file))
                {
                    // Discards any page output buffered so far so only image bytes reach the
                    // client.
                    Response.Clear();
                    Response.BufferOutput = true;
                    // Produces "image/gif", "image/jpg" or "image/jpeg", depending on the
                    // extension chosen in Page_Load.
                    Response.ContentType = "image/" + ex;

                    // Save down the bitmap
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
            }
        }
    }
}
