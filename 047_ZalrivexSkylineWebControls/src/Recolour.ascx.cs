/*
 * Previews a stored PDF as a two-page book spread, with a chosen colour substituted into each page
 * image. The first load takes the document id from the "did" query string, prepares and empties
 * the Temp\Preview and Temp\Colour folders beside the PDF, records the page count and renders page
 * 1 as a lone right-hand page. Hidden fields carry the id, folder, page count and current page
 * across postbacks, and each handler rebuilds the folder from the id through GetDocumentDirectory.
 * Next renders and recolours the following one or two pages, Back only points the images at files
 * already in Temp\Colour, and changing the colour recolours page 1 and restarts.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;

using System.Drawing.Imaging;
using Telerik.Web.UI;
using System.IO;

using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityLayer.Environment;
using Zalrivex.Skyline.EntityLayer.Configuration;

using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.PdfHelper;





public partial class WebControls_Recolour : Zalrivex.Skyline.Web.Controls.ControlBase
{
    /// <summary>
    /// Created on demand by Page_Load or GetDocumentDirectory; it is not kept across postbacks.
    /// </summary>
    protected ConfigManager Configs;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel pnlLoading;

    protected System.Web.UI.WebControls.Image imgLeft;
    protected System.Web.UI.WebControls.Image imgRight; 

    protected RadComboBox UxColourPicker;
    protected XmlDataSource XmlDataSource1;
    protected System.Web.UI.WebControls.Button btnBack;
    protected System.Web.UI.WebControls.Button btnNext;
    protected HiddenField hfDocId;
    protected HiddenField hfDocPath;
    protected HiddenField hfPages;
    protected HiddenField hfCurrentPage;
    /// <summary>
    /// A single filter reused by every ColourImage call, with its properties overwritten each time.
    /// </summary>
    private ColorSubstitutionFilter filterData = new ColorSubstitutionFilter();   
    
    protected override void Page_Load(object sender, EventArgs e)
    {

        base.Page_Load(sender, e);

        // Setup runs only on the first request; postbacks rely on the hidden fields set here.
        if (!Page.IsPostBack)
        {
            UxColourPicker.LoadContentFile("/xml/jdfcolours.xml");
            // Stored before the id check, so the page number is "1" even when no document is
            // loaded.
            hfCurrentPage.Value = "1";
            
            string docid = Request.QueryString["did"];
            if (string.IsNullOrEmpty(docid))
                return;

            Configs = new ConfigManager(this.PortalId);
            string DocDirPath = GetDocumentDirectory(docid);
            if (DocDirPath == null)
                return;

            hfDocId.Value = docid;
            hfDocPath.Value = DocDirPath;

            string scratchDir = Path.Combine(DocDirPath, "Temp");
          
            // The Preview and Colour subfolders are created only together with Temp.
            if (!Directory.Exists(scratchDir))
            {
                try
                {
                    Directory.CreateDirectory(scratchDir);
                    Directory.CreateDirectory(Path.Combine(scratchDir, "Preview"));
                    Directory.CreateDirectory(Path.Combine(scratchDir, "Colour"));
                    
                }
                catch (Exception ex)
                {
                    // Any failure to create the folders sends the user to the site root instead of
                    // continuing.
                    Response.Redirect("/Default.aspx");
                }
            }

            // Emptying both folders removes renders and recolourings left by earlier visits, so
            // only images made in this session are shown.
            DirectoryInfo tmpPage = new DirectoryInfo(Path.Combine(scratchDir, "Preview"));
            foreach (FileInfo FI in tmpPage.GetFiles())
            {
                FI.Delete();
            }


            DirectoryInfo tmpAnaly = new DirectoryInfo(Path.Combine(scratchDir, "Colour"));
            foreach (FileInfo FI in tmpAnaly.GetFiles())
            {
                FI.Delete();
            }
            
            // need to get dll location for imageprocessor
            Zalrivex.Skyline.PdfHelper.Common.DllDirectory(HttpRuntime.BinDirectory);

            // Kept as text in hfPages, which btnNext parses to stop at the last page.
            int i = Zalrivex.Skyline.PdfHelper.Common.GetPdfPageCount(Path.Combine(DocDirPath, docid + ".pdf"));
            hfPages.Value = i.ToString();
            // get first page
            

            Render render = new Render();
            // INPORTANT: Define where we print to !
            string TEMP_SPACE = Path.Combine(DocDirPath, @"Temp\Preview");
            // start processes
            render.RenderPdfToImages(Path.Combine(hfDocPath.Value, hfDocId.Value + ".pdf"), TEMP_SPACE, 1, 72);
            // (only necessary to look like a book, enables ordering of pages)
            render.RenameImages(Path.Combine(DocDirPath, @"Temp\Preview"));

            // loading the original Image into the picture
            imgLeft.ImageUrl = "/images/spacer.gif";
            // Page 1 is shown alone on the right, with a blank left page as in a book, at the URL
            // of 00001.jpg in the document's Temp\Preview folder.
            imgRight.ImageUrl = Path.Combine("/Documents/", docid + "/Temp/Preview/00001.jpg");



        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        
    }

    private string GetDocumentDirectory(string docid)
    {
        // Rejects ".", ".." and any name containing a character that is invalid in a file name,
        // path separators included. The result is therefore a single folder directly under the
        // configured document directory, and null tells callers to stop.
        if (string.IsNullOrEmpty(docid) || docid == "." || docid == ".." || docid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            return null;

        if (Configs == null)
            Configs = new ConfigManager(this.PortalId);

        return Path.Combine(Configs.Document.Directory, docid);
    }

    private void ColourImage(string imageIn, string imageOut)
    {
        // SelectedValue is read as an HTML colour such as "#FF0000". The shared filter is then set
        // with opaque white as the source colour and the fixed threshold, and the using blocks
        // release both bitmaps once the result is saved to imageOut.
        System.Drawing.Color filterNewColor = System.Drawing.ColorTranslator.FromHtml(UxColourPicker.SelectedValue);


        // ------read in currently showing image ------------------------
        using (Bitmap img = (Bitmap)System.Drawing.Image.FromFile(imageIn))
        {
        filterData.SourceColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
        filterData.ThresholdValue = 63;
        filterData.NewColor = filterNewColor;
        


        // ------do magic with it ------------------------------------
        using (Bitmap newImg = ExtBitmap.ColorSubstitution(img, filterData))
            newImg.Save(imageOut);
        }
    }

    protected void btnNext_OnClick(object sender, EventArgs e)
    {
        

        // hfCurrentPage holds the right-hand page of the spread now shown, so the next spread
        // starts at p+1.
        int p = Convert.ToInt32(hfCurrentPage.Value);

        // The document check comes before hfPages is parsed, since hfPages stays empty when no
        // document was loaded.
        string docPath = GetDocumentDirectory(hfDocId.Value);
        if (docPath == null)
            return;

        int pages = Convert.ToInt32(hfPages.Value);
        if (p >= pages)
            return;
        // With 4 pages: from p=1, pages 2 and 3 are rendered and shown, and the stored page
        // becomes 3. From p=3 only page 4 is rendered, the right side gets the spacer and the
        // stored page becomes 5. From p=5 the p >= pages check returns without change.
        bool hasRight = p + 2 <= pages;

        Render render = new Render();
        // INPORTANT: Define where we print to !
        string TEMP_SPACE = Path.Combine(docPath, @"Temp\Preview");
        // start processes
        render.RenderPdfToImage(Path.Combine(docPath, hfDocId.Value + ".pdf"), TEMP_SPACE, p+1, hasRight ? p+2 : p+1, 72);
        // (only necessary to look like a book, enables ordering of pages)
        render.RenameImage(Path.Combine(docPath, @"Temp\Preview"), (p+1) + ".jpg");
        if (hasRight)
            render.RenameImage(Path.Combine(docPath, @"Temp\Preview"), (p+2) + ".jpg");

       
        // ------do magic with it ------------------------------------
        ColourImage(Path.Combine(docPath, @"Temp\Preview\" + (p + 1).ToString("D5") + ".jpg"), Path.Combine(docPath, @"Temp\Colour\" + (p + 1).ToString("D5") + ".jpg"));
        if (hasRight)
            ColourImage(Path.Combine(docPath, @"Temp\Preview\" + (p + 2).ToString("D5") + ".jpg"), Path.Combine(docPath, @"Temp\Colour\" + (p + 2).ToString("D5") + ".jpg"));
     
        // Both images now come from Temp\Colour, so Back can show them again without re-rendering.
        imgLeft.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (p + 1).ToString("D5") + ".jpg");
        imgRight.ImageUrl = hasRight ? Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (p + 2).ToString("D5") + ".jpg") : "/Images/spacer.gif";
        
        hfCurrentPage.Value = (p + 2).ToString();
        
    }

    protected void btnBack_OnClick(object sender, EventArgs e)
    {
        // A stored page of 5 gives p=3, showing pages 2 and 3; a stored page of 3 gives p=1, which
        // takes the else branch and shows page 1 alone on the right. Nothing is rendered here, so
        // the images must already exist in Temp\Colour.
        int p = Convert.ToInt32(hfCurrentPage.Value) - 2;
        if (p > 1)
        {
            imgLeft.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (p - 1).ToString("D5") + ".jpg");
            imgRight.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (p).ToString("D5") + ".jpg");
            
        }
        else
        {
            p = 1;
            imgLeft.ImageUrl = "/Images/spacer.gif";
            imgRight.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/" + (p).ToString("D5") + ".jpg");
        }
        // The stored page is the right-hand page of the spread now shown, never below 1.
        hfCurrentPage.Value = p.ToString();
        
    }


    protected void UxColourPicker_OnSelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        // After this reset, later spreads are recoloured with the new colour as Next renders them.
        hfCurrentPage.Value = "1";
        string docPath = GetDocumentDirectory(hfDocId.Value);
        if (docPath == null)
            return;
        ColourImage(Path.Combine(docPath, @"Temp\Preview\" + (1).ToString("D5") + ".jpg"), Path.Combine(docPath, @"Temp\Colour\" + (1).ToString("D5") + ".jpg"));
        imgLeft.ImageUrl = "/Images/spacer.gif";
        imgRight.ImageUrl = Path.Combine("/Documents/", hfDocId.Value + "/Temp/Colour/00001.jpg");

    }
}
