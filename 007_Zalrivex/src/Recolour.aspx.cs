/*
 * Previews a PDF from the portal's document directory as JPEG page images and recolours them with
 * a colour picked from a list. The first load checks the DocId, creates or empties the
 * Temp/Preview and Temp/Colour folders, renders page 1 into Preview and shows it on the right.
 * Hidden fields carry the document id, its folder, the page count and the current right-hand page
 * across postbacks. Next renders, recolours and shows two more pages; Back only points the images
 * at files already in Colour; changing the colour recolours page 1 and starts again there.
 */
using System;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.PdfHelper;

public partial class Recolour : Zalrivex.Skyline.Web.Pages.BasePage
{
    /// <summary>
    /// Shared by every ColourImage call, which resets its source colour, threshold and new colour
    /// each time.
    /// </summary>
    ColorSubstitutionFilter filterData = new ColorSubstitutionFilter();

    protected override void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            UxColourPicker.LoadContentFile("/xml/jdfcolours.xml");
            // hfCurrentPage holds the highest page on screen; page 1 starts alone on the right.
            hfCurrentPage.Value = "1";
            string docId = Request.QueryString["DocId"];
            if (String.IsNullOrEmpty(docId))
            {
                // Response.Redirect(string) ends the response, so later steps never run with an
                // empty DocId.
                Response.Redirect("/Default.aspx");
            }
            Configs = new Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager(base.PortalId);
            // DocumentPath returns null when the id resolves outside the configured document
            // directory.
            string fullPath = DocumentPath(Configs.Document.Directory, docId);
            if (fullPath == null)
            {
                Response.Redirect("/Default.aspx");
            }
            hfDocId.Value = docId;
            hfDocPath.Value = fullPath;
            string tempDirectory = Path.Combine(fullPath, "Temp");
            // The Preview and Colour folders are only created together with Temp, when Temp itself
            // is missing.
            if (!Directory.Exists(tempDirectory))
            {
                try
                {
                    Directory.CreateDirectory(tempDirectory);
                    Directory.CreateDirectory(Path.Combine(tempDirectory, "Preview"));
                    Directory.CreateDirectory(Path.Combine(tempDirectory, "Colour"));
                }
                catch (Exception)
                {
                    Response.Redirect("/Default.aspx");
                }
            }
            // Both folders are emptied so images left by an earlier visit are not shown, and so
            // the File.Copy below, which does not overwrite, finds no existing 00001.jpg.
            System.IO.DirectoryInfo di4 = new DirectoryInfo(Path.Combine(tempDirectory, "Preview"));
            foreach (FileInfo file in di4.GetFiles())
            {
                file.Delete();
            }
            System.IO.DirectoryInfo di5 = new DirectoryInfo(Path.Combine(tempDirectory, "Colour"));
            foreach (FileInfo file in di5.GetFiles())
            {
                file.Delete();
            }
            Zalrivex.Skyline.PdfHelper.Common.DllDirectory(HttpRuntime.BinDirectory);
            // The count is kept in hfPages and bounds btnNext.
            int pages = Common.GetPdfPageCount(Path.Combine(fullPath, docId + ".pdf"));
            hfPages.Value = pages.ToString();
            Render PdfConvert = new Render();
            string folderForImages = Path.Combine(fullPath, "Temp\\Preview");
            PdfConvert.RenderPdfToImages(Path.Combine(hfDocPath.Value, hfDocId.Value + ".pdf"), folderForImages, 1, 72);
            PdfConvert.RenameImages(Path.Combine(fullPath, "Temp\\Preview"));
            // Page 1 is copied uncoloured into Colour so that Back to page 1 finds a file there.
            if (File.Exists(Path.Combine(tempDirectory, "Preview", "00001.jpg")))
                File.Copy(Path.Combine(tempDirectory, "Preview", "00001.jpg"), Path.Combine(tempDirectory, "Colour", "00001.jpg"));
            imgLeft.ImageUrl = "/images/spacer.gif";
            // Path.Combine adds no separator after the trailing '/', so docId "42" gives
            // "/Documents/42/Temp/Preview/00001.jpg".
            imgRight.ImageUrl = Path.Combine("/Documents/", docId + "/Temp/" + "Preview/00001.jpg");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Combines the base directory and id, resolves both to full paths and accepts only a result
    /// under the root plus a trailing separator; it returns the combined, not the resolved, path.
    /// With base C:\Docs, "abc" passes, "..\x" resolves to C:\x and "." resolves to C:\Docs, and
    /// both give null, as does any path the framework rejects with an exception.
    /// </summary>
    private static string DocumentPath(string baseDirectory, string docId)
    {
        if (String.IsNullOrEmpty(docId))
            return null;
        try
        {
            string path = Path.Combine(baseDirectory ?? String.Empty, docId);
            string root = Path.GetFullPath(String.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase) ? path : null;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Recomputes the folder from configuration and hfDocId and requires an ordinal match with
    /// hfDocPath, so handlers that check it do nothing if either hidden field was changed on the
    /// client.
    /// </summary>
    private bool HasDocumentPath()
    {
        string baseDirectory = new Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager(base.PortalId).Document.Directory;
        string path = DocumentPath(baseDirectory, hfDocId.Value);
        return path != null && String.Equals(path, hfDocPath.Value, StringComparison.Ordinal);
    }
    /// <summary>
    /// Parses the picker's value as an HTML colour and sets the filter to white as source,
    /// threshold 63 and the picked colour as replacement. It saves the bitmap that
    /// ColorSubstitution returns to imageOut, then disposes both bitmaps.
    /// </summary>
    private void ColourImage(string imageIn, string imageOut)
    {
        imageIn = imageIn.Replace('\\', Path.DirectorySeparatorChar); imageOut = imageOut.Replace('\\', Path.DirectorySeparatorChar);
        Color c = System.Drawing.ColorTranslator.FromHtml(UxColourPicker.SelectedValue);
        Bitmap sourceimage1 = (Bitmap)System.Drawing.Image.FromFile(imageIn);
        filterData.SourceColor = Color.FromArgb(255, 255, 255, 255);
        filterData.ThresholdValue = 63;
        filterData.NewColor = c;
        Bitmap newImage = ExtBitmap.ColorSubstitution(sourceimage1, filterData);
        newImage.Save(imageOut);
        newImage.Dispose();
        sourceimage1.Dispose();
    }

    protected void RadColorPicker1_OnColorChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// From page 1 of 5: lastPage is 3, pages 2 and 3 are rendered, renamed and recoloured, shown
    /// left and right, and 3 is stored. From 3 of 4 only page 4 is rendered, the right side gets
    /// the spacer and 5 is stored, so the next click returns at the page check.
    /// </summary>
    protected void btnNext_OnClick(object sender, EventArgs e)
    {
        if (!HasDocumentPath())
            return;
        int currentPage = Convert.ToInt32(hfCurrentPage.Value);
        int pages = Convert.ToInt32(hfPages.Value);
        if (currentPage >= pages)
            return;
        int lastPage = Math.Min(currentPage + 2, pages);
        Render PdfConvert = new Render();
        string folderForImages = Path.Combine(hfDocPath.Value, "Temp\\Preview");
        PdfConvert.RenderPdfToImage(Path.Combine(hfDocPath.Value, hfDocId.Value + ".pdf"), folderForImages, currentPage + 1, lastPage, 72);
        // Later steps read the five-digit name, e.g. page 2 as 00002.jpg.
        PdfConvert.RenameImage(Path.Combine(hfDocPath.Value, "Temp\\Preview"), (currentPage + 1) + ".jpg");
        if (lastPage > currentPage + 1)
            PdfConvert.RenameImage(Path.Combine(hfDocPath.Value, "Temp\\Preview"), (currentPage + 2) + ".jpg");
        ColourImage(Path.Combine(hfDocPath.Value, "Temp\\Preview\\" + (currentPage + 1).ToString("D5") + ".jpg"), Path.Combine(hfDocPath.Value, "Temp\\Colour\\" + (currentPage + 1).ToString("D5") + ".jpg"));
        if (lastPage > currentPage + 1)
            ColourImage(Path.Combine(hfDocPath.Value, "Temp\\Preview\\" + (currentPage + 2).ToString("D5") + ".jpg"), Path.Combine(hfDocPath.Value, "Temp\\Colour\\" + (currentPage + 2).ToString("D5") + ".jpg"));
        imgLeft.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (currentPage + 1).ToString("D5") + ".jpg");
        imgRight.ImageUrl = lastPage > currentPage + 1 ? Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (currentPage + 2).ToString("D5") + ".jpg") : "/Images/spacer.gif";
        hfCurrentPage.Value = (currentPage + 2).ToString();
    }
    protected void btnBack_OnClick(object sender, EventArgs e)
    {
        // Moving back from right-hand page n shows pages n-3 and n-2 from the Colour folder and stores n-2.
        int currentPage = Convert.ToInt32(hfCurrentPage.Value);
        // Back neither renders nor checks the document path; it only changes image URLs and the
        // stored page.
        if (currentPage <= 1)
            return;
        // From 3 this gives 1: the spacer on the left and Colour/00001.jpg on the right.
        currentPage = Math.Max(currentPage - 2, 1);
        if (currentPage > 1)
        {
            imgLeft.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (currentPage - 1).ToString("D5") + ".jpg");
            imgRight.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (currentPage).ToString("D5") + ".jpg");
        }
        else
        {
            imgLeft.ImageUrl = "/Images/spacer.gif";
            imgRight.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (currentPage).ToString("D5") + ".jpg");
        }
        hfCurrentPage.Value = currentPage.ToString();
    }

    /// <summary>
    /// Only page 1 is recoloured here; the other files in Colour are rewritten when Next reaches
    /// their pages again.
    /// </summary>
    protected void UxColourPicker_OnSelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
    {
        if (!HasDocumentPath())
            return;
        hfCurrentPage.Value = "1";
        // Reads the Preview/00001.jpg rendered on first load.
        ColourImage(Path.Combine(hfDocPath.Value, "Temp\\Preview\\" + (1).ToString("D5") + ".jpg"), Path.Combine(hfDocPath.Value, "Temp\\Colour\\" + (1).ToString("D5") + ".jpg"));
        imgLeft.ImageUrl = "/Images/spacer.gif";
        imgRight.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/00001.jpg");
    }
}
