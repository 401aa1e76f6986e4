/*
 * Builds a page-image gallery for one PDF document named by the DocId query string. On the first
 * request it records the preview, remembers the document ID in the session and counts the PDF's
 * pages. It renders page images into the document's Preview folder when too few exist, then binds
 * a table of image URLs to the gallery. The first image's aspect ratio sets the thumbnail height,
 * and LoadImages caps the rows at the configured thumbnail count, optionally pointing them at a
 * per-user cache copy. All of this runs in OnInit, and only when the request is not a postback.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.PdfHelper;

public partial class DocumentPreview : Zalrivex.Skyline.Web.Pages.BasePage
{
    /// <summary>
    /// Portal-scoped configuration, assigned only on non-postback requests; it supplies the
    /// document storage directory.
    /// </summary>
    protected Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager Configs;
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!Page.IsPostBack)
        {
            Configs = new ConfigManager(PortalId);

            string docid = Request.QueryString["DocId"];

            if (string.IsNullOrEmpty(docid))
            {
                Response.Redirect("~/Error/Error.aspx?error=Unable to find the document ID");
            }

            // new Guid throws FormatException when DocId is present but not a GUID, so a malformed
            // ID fails here before any session or file work.
            DocumentHelper.SaveDocumentPreview(GetEfContext(), new Guid(docid));
            List<Guid> guidList;
            // Session["Previewed"] holds the distinct IDs of documents opened in this session; the
            // Contains check keeps each ID once.
            if (Session["Previewed"] != null)
            {
                guidList = (List<Guid>)Session["Previewed"];
                if (!guidList.Contains(new Guid(docid)))
                {
                    guidList.Add(new Guid(docid));
                }
            }
            else
            {
                guidList = new List<Guid>();
                guidList.Add(new Guid(docid));
            }

            Session["Previewed"] = guidList;

            // On disk each document has a folder named after its ID, holding <id>.pdf and a
            // Preview subfolder; previewPath is a site-relative URL, mapped with Server.MapPath
            // for counting and used as-is in image links.
            string basePath = Path.Combine(Configs.Document.Directory, docid);

            string previewPath = "/Documents/" + docid + "/Preview";
            // Fallback thumbnail count, kept when the setting is missing or not a number because
            // the catch below swallows the conversion error.
            int numThumbs = 20;

            // Passes the site's Lib folder to the PDF helper before any page counting or
            // rendering.
            Zalrivex.Skyline.PdfHelper.Common.DllDirectory(Server.MapPath("~/Lib"));
            var pageCount = Zalrivex.Skyline.PdfHelper.Common.GetPdfPageCount(Path.Combine(basePath, docid + ".pdf"));
            try
            {
                string ApplicationSettingThumbNails = ConfigHelper.GetConfig(Zalrivex.Skyline.Web.Pages.Global.GlobalConfigs, "library.initial_thumbnails", PortalId);
                // "all" in any letter case means one thumbnail per page, so a 35-page PDF gets
                // numThumbs 35.
                numThumbs = ApplicationSettingThumbNails.ToLower() == "all" ? pageCount : Convert.ToInt32(ApplicationSettingThumbNails);
            }
            catch (Exception)
            {
            }

            var existingImages = NumberOfExistingImages(Server.MapPath(previewPath));
            Render p = new Render();
            // && binds tighter than ||, so this renders when images are both incomplete and under
            // the limit, or when none exist; with 30 pages and a limit of 20, 10 existing images
            // trigger rendering but 20 do not.
            if (existingImages != pageCount && existingImages < numThumbs || existingImages == 0)
            {
                p.RenderPdfToImages(Path.Combine(basePath, docid + ".pdf"), Path.Combine(basePath, "Preview"), numThumbs, 72);
            }
            // Renaming runs on every load, even when nothing was rendered, and the next line reads
            // the first page from 00001.jpg.
            p.RenameImages(Path.Combine(basePath, "Preview"));
            // Thumbnail height comes from the first page's aspect ratio; GetSize returns 0 when
            // that file cannot be read.
            Unit pageSize = GetSize(Path.Combine(basePath, "Preview/00001.jpg"));
            RadImageGallery1.ThumbnailsAreaSettings.ThumbnailHeight = pageSize;
            RadImageGallery1.DataSource = LoadImages(previewPath, docid, numThumbs, pageCount);

        }

    }

    protected override void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Counts every file in the folder, of any type; a missing folder counts as zero, which forces
    /// rendering.
    /// </summary>
    private int NumberOfExistingImages(string path)
    {
        return Directory.Exists(path) ? Directory.GetFiles(path, "*").Length : 0;
    }

    /// <summary>
    /// Returns height as a percentage of width, as a pixel Unit: an 850x1100 image gives
    /// 100*1100/850 ≈ 129.4. Any failure to open the image yields 0.
    /// </summary>
    private Unit GetSize(string path)
    {
        try
        {
            using (Bitmap img = new Bitmap(path))
            {
                double height = img.Height;
                double width = img.Width;
                Unit size = new Unit(100 * (height / width));
                return size;
            }
        }
        catch (Exception)
        {
            return new Unit(0);
        }
    }

    /// <summary>
    /// Builds rows with Title, Description, ImageData and ThumbnailData, where image and thumbnail
    /// share one URL. A zero page count or any error reading the folder yields a single placeholder
    /// row instead.
    /// </summary>
    private DataTable LoadImages(string previewPath, string documentId, int numThumbs, int docPages)
    {
        DataTable table = new DataTable();
        table.Columns.Add("Title", typeof(string));
        table.Columns.Add("Description", typeof(string));
        table.Columns.Add("ImageData", typeof(string));
        table.Columns.Add("ThumbnailData", typeof(string));

        string limitText = string.Empty;

        bool CacheThumbnail = CacheThumbnails();
        if (CacheThumbnail)
        {
            // With caching on, the previews are copied to a location tied to the current user, and
            // the returned path replaces the original for both listing and links.
            previewPath = DocumentManager.CopyPreviewsToCache(previewPath, documentId, CurrentUserGuid);
        }

        if (docPages == 0)
        {
            table.Rows.Add(new object[] { string.Empty, limitText, "/images/document-missing.png", "/images/document-missing.png" });
            return table;
        }

        try
        {
            var dir = new DirectoryInfo(Server.MapPath(previewPath));
            // Name order matches page order for zero-padded names such as 00001.jpg.
            FileInfo[] files = dir.GetFiles().OrderBy(p => p.Name).ToArray();

            // The "first N pages" note goes into every row's description only when the PDF has
            // more pages than are listed.
            if (docPages > numThumbs)
            {
                limitText = Website.ShowingFirstPagesOnly.Replace("{number}", numThumbs.ToString());
            }

            int counter = 1;
            foreach (var file in files)
            {
                string path = Path.Combine(previewPath, file.Name);
                // "00012.jpg" in a 30-page PDF becomes the title "12 - 30".
                string title = Path.GetFileNameWithoutExtension(file.Name).TrimStart('0') + " - " + docPages;
                table.Rows.Add(new object[] { title, limitText, path, path });
                counter++;
                // counter starts at 1 and is checked after each add, so this stops at numThumbs
                // rows, yet at least one row is added whenever a file exists.
                if (counter > numThumbs)
                {
                    break;
                }
            }
        }
        catch (Exception)
        {
            table.Rows.Add(new object[] { string.Empty, limitText, "/images/document-missing.png", "/images/document-missing.png" });
        }

        return table;
    }

    /// <summary>
    /// Reads Library.CacheThumbnails; when it is absent it stores "False" and returns false, and
    /// any text that is not a boolean also counts as false.
    /// </summary>
    private bool CacheThumbnails()
    {
        string configValue = ConfigHelper.GetConfigString("Library.CacheThumbnails", null, GetEfContext());
        if (string.IsNullOrEmpty(configValue))
        {
            ConfigHelper.SaveConfigString("Library.CacheThumbnails", "False", null, GetEfContext());
            return false;
        }
        bool returnValue = false;
        bool.TryParse(configValue, out returnValue);
        return returnValue;
    }
}
