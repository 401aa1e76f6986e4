/*
 * Shows a stored PDF two pages at a time, with white swapped for a colour chosen in a picker. The
 * first request validates DocId, clears Temp/Preview and Temp/Colour under the document folder,
 * renders page 1 and shows it on the right. The id, folder, page count and current page then
 * travel in hidden fields, which Next, Back and the colour picker read on postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.IO;

using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.PdfHelper;

using ConfigHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper;

using System.Drawing.Imaging;

using Telerik.Web.UI;

public partial class Recolour : BasePage
{
    /// <summary>
    /// Reused by each ColourImage call, which overwrites all three settings before use.
    /// </summary>
    ColorSubstitutionFilter filterData = new ColorSubstitutionFilter() ;

    protected ConfigManager Configs;

    protected override void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            this.UxColourPicker.LoadContentFile("/xml/jdfcolours.xml");
            // Holds the right-hand page number: 1 at start, then 3, 5 and so on.
            this.hfCurrentPage.Value = "1";
            
            string documentId = Request.QueryString["DocId"];
            // A one-argument Response.Redirect ends the response, so nothing below runs for a
            // rejected id.
            if (!IsDocumentId(documentId))
            {
                Response.Redirect("/Default.aspx");
            }

            this.Configs = new ConfigManager(this.PortalId);
            string docdir = Path.Combine(this.Configs.Document.Directory, documentId);


            this.hfDocId.Value = documentId;
            // These values come back from the client, so postback handlers recheck them with
            // HasDocumentPath.
            this.hfDocPath.Value = docdir;

            string temp = Path.Combine(docdir, "Temp");
            if (!Directory.Exists(temp))
            {
                try
                {
                    Directory.CreateDirectory(temp);
                    Directory.CreateDirectory(Path.Combine(temp, "Preview"));
                    Directory.CreateDirectory(Path.Combine(temp, "Colour"));
                }
                catch (Exception ex)
                {
                    Response.Redirect("/Default.aspx");   
                }
            }

            //Delete Previous Images
            DirectoryInfo di = new DirectoryInfo(Path.Combine(temp, "Preview"));
            // Emptying both folders lets the File.Copy below run without overwrite.
            foreach (FileInfo file in di.GetFiles())
            {
                file.Delete();
            }
            di = new DirectoryInfo(Path.Combine(temp, "Colour"));
            foreach (FileInfo file in di.GetFiles())
            {
                file.Delete();
            }

            //Add API dll to dynamic link library path
            Zalrivex.Skyline.PdfHelper.Common.DllDirectory(System.Web.HttpRuntime.BinDirectory);
            

            //Get the page count.
            int pageCount = Zalrivex.Skyline.PdfHelper.Common.GetPdfPageCount(Path.Combine(docdir, documentId + ".pdf"));

            this.hfPages.Value = pageCount.ToString();          //Get the page count for navigation purposes


            Render render = new Render();
            string previewFolder = Path.Combine(docdir, "Temp\\Preview");
            render.RenderPdfToImages(Path.Combine(hfDocPath.Value, hfDocId.Value + ".pdf"), previewFolder, 1, 72);
            // Later code expects the rendered first page as Preview/00001.jpg.
            render.RenameImages(Path.Combine(docdir, "Temp\\Preview"));
            // Page 1 goes to Colour uncoloured; only a picker change recolours it.
            if (File.Exists(Path.Combine(temp, "Preview", "00001.jpg")))
                File.Copy(Path.Combine(temp, "Preview", "00001.jpg"), Path.Combine(temp, "Colour", "00001.jpg"));

            this.imgLeft.ImageUrl = "/images/spacer.gif";
            this.imgRight.ImageUrl = Path.Combine("/Documents/", documentId + "/Temp/Preview/00001.jpg");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Rejects null, empty, '.', '..' and ids holding any character invalid in a file name, which
    /// on Windows includes both slashes, so 'abc' passes but '..' and 'a\b' fail.
    /// </summary>
    private static bool IsDocumentId(string documentId)
    {
        return !String.IsNullOrEmpty(documentId)
            && documentId != "." && documentId != ".."
            && documentId.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
    }

    /// <summary>
    /// The id must still pass IsDocumentId and the posted folder must equal, ordinally, the
    /// portal's document directory combined with that id, so an altered folder value is refused.
    /// </summary>
    private bool HasDocumentPath()
    {
        return IsDocumentId(this.hfDocId.Value)
            && String.Equals(this.hfDocPath.Value, Path.Combine(new ConfigManager(this.PortalId).Document.Directory, this.hfDocId.Value), StringComparison.Ordinal);
    }

    private void ColourImage(string imageIn, string imageOut)
    {
        Color sourceColour = System.Drawing.ColorTranslator.FromHtml(this.UxColourPicker.SelectedValue);

        // Disposing the bitmaps releases the file handle that Bitmap.FromFile holds on imageIn.
        using (Bitmap sourceBitmap = (Bitmap)Bitmap.FromFile(imageIn))
        {
        // Opaque white is the source colour, 63 the threshold and the picked colour the
        // replacement.
        this.filterData.SourceColor = Color.FromArgb(255, 255, 255, 255);
        this.filterData.ThresholdValue = 63;
        this.filterData.NewColor = sourceColour;

        using (Bitmap resultBitmap = sourceBitmap.ColorSubstitution(this.filterData))
        {
            resultBitmap.Save(imageOut);
        }
        }
    }

    protected void RadColorPicker1_OnColorChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Shows the next pair: with current page c it renders pages c+1 and, if it exists, c+2 into
    /// Preview, renames them to five-digit names, colours them into Colour and shows them left and
    /// right. Example: with 4 pages and c=3, only page 4 is rendered, with a spacer on the right.
    /// </summary>
    protected void btnNext_OnClick(object sender, EventArgs e)
    {
        if (!this.HasDocumentPath())
        {
            return;
        }

        int currentPage = Convert.ToInt32(this.hfCurrentPage.Value);
        int pageCount = Convert.ToInt32(this.hfPages.Value);
        // At or past the last page the click does nothing.
        if (currentPage >= pageCount)
        {
            return;
        }
        int lastPage = Math.Min(currentPage + 2, pageCount);

        Render render = new Render();
        string previewFolder = Path.Combine(this.hfDocPath.Value, "Temp\\Preview");
        render.RenderPdfToImage(Path.Combine(hfDocPath.Value, hfDocId.Value + ".pdf"), previewFolder, currentPage + 1, lastPage, 72);
        render.RenameImage(Path.Combine(hfDocPath.Value, "Temp\\Preview"), (currentPage + 1) + ".jpg");
        if (lastPage > currentPage + 1)
        {
            render.RenameImage(Path.Combine(hfDocPath.Value, "Temp\\Preview"), (currentPage + 2) + ".jpg");
        }


        ColourImage(Path.Combine(hfDocPath.Value, "Temp\\Preview\\" + (currentPage + 1).ToString("D5") + ".jpg"), Path.Combine(hfDocPath.Value, "Temp\\Colour\\" + (currentPage + 1).ToString("D5") + ".jpg"));
        if (lastPage > currentPage + 1)
        {
            ColourImage(Path.Combine(hfDocPath.Value, "Temp\\Preview\\" + (currentPage + 2).ToString("D5") + ".jpg"), Path.Combine(hfDocPath.Value, "Temp\\Colour\\" + (currentPage + 2).ToString("D5") + ".jpg"));
        }

        this.imgLeft.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (currentPage + 1).ToString("D5") + ".jpg");
        this.imgRight.ImageUrl = lastPage > currentPage + 1 ? Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (currentPage + 2).ToString("D5") + ".jpg") : "/Images/spacer.gif";

        // Advances by two even when only one page was shown: c=3 of 4 stores 5, so Next then stops
        // and Back returns to pages 2 and 3.
        this.hfCurrentPage.Value = (currentPage + 2).ToString();
    }

    /// <summary>
    /// Reshows the pair before the current one from the Colour folder without rendering: c=5 shows
    /// pages 2 and 3 and stores 3; c=3 or less shows the spacer and page 1 and stores 1.
    /// </summary>
    protected void btnBack_OnClick(object sender, EventArgs e)
    {
        int currentPage = Convert.ToInt32(this.hfCurrentPage.Value);

        if (currentPage > 3)
        {
            this.imgLeft.ImageUrl = Path.Combine("/Documents/", this.hfDocId.Value + "/Temp/Colour/" + (currentPage - 3).ToString("D5") + ".jpg");
            this.imgRight.ImageUrl = Path.Combine("/Documents/", this.hfDocId.Value + "/Temp/Colour/" + (currentPage - 2).ToString("D5") + ".jpg");
        }
        else
        {
            this.imgLeft.ImageUrl = "/Images/spacer.gif";
            this.imgRight.ImageUrl = Path.Combine("/Documents/", this.hfDocId.Value + "/Temp/Colour/" + (1).ToString("D5") + ".jpg");
        }

        this.hfCurrentPage.Value = Math.Max(currentPage - 2, 1).ToString();
        

    }

    /// <summary>
    /// Only page 1 is recoloured here; later pages get the new colour when Next renders them again.
    /// </summary>
    protected void UxColourPicker_OnSelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        if (!this.HasDocumentPath())
        {
            return;
        }
        //Reset the page index for convenience
        this.hfCurrentPage.Value = "1";


        //Update the Colour preview of the current images.

        this.ColourImage(Path.Combine(hfDocPath.Value, "Temp\\Preview\\" + (1).ToString("D5") + ".jpg"), Path.Combine(hfDocPath.Value, "Temp\\Colour\\" + (1).ToString("D5") + ".jpg"));
        this.imgLeft.ImageUrl = "/Images/spacer.gif";
        this.imgRight.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/00001.jpg");
    }
}
