/*
 * Shows how many pages of one document, named by the "did" query string, are in colour or
 * monochrome, with a per-page ink grid bound to that document's InkCoverage.xml. On first load it
 * takes the counts from the database record if that record is marked as analysed. Otherwise it
 * reads them from the XML file and saves them back to the record, or, if there is no XML, asks
 * DocumentManager to analyse the stored PDF. SetColourAnalysisValues always reads the database
 * record, so the record must be updated before it is called. Grid events shade the ink cells, and
 * the Back button only redirects to return URLs on this host.
 */
using System;
using System.Data.Entity;
using System.IO;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Xml.XPath;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Library.Pdf;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Translations;
using Website = Zalrivex.Skyline.Translations.Website;
using Document=Zalrivex.Skyline.EntityFramework.Document;

public partial class ColourAnalysis : BasePage
{

#region Properties

    #region Profile

    /// <summary>
    /// Casts the current request's profile to the typed ProfileCommon so profile fields can be read
    /// without casts.
    /// </summary>
    protected new ProfileCommon Profile
    {
        get
        {
            return (ProfileCommon) HttpContext.Current.Profile;
        }
    }

    #endregion

    #region Application

    /// <summary>
    /// Gets the current instance of the global.asax ASP.NET application
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)HttpContext.Current.ApplicationInstance;
        }
    }
    #endregion

    /// <summary>
    /// The typed master is needed to reach its LanguageHasChanged event.
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
    }
#endregion

#region Page Events

    protected override void Page_Load(object sender, EventArgs e)
    {
        // Attached before the postback check because event subscriptions do not last between
        // requests; later requests would not see language changes without it.
        Master.LanguageHasChanged += MasterPage_LanguageChanged;

        // Everything below runs only on the first request; later postbacks depend on the hidden
        // fields and labels set here.
        if (Page.IsPostBack) return;

        CreateUi();
        Translate();
                 
        string documentId = Request.QueryString["did"];
        string returnUrl = Request.QueryString["ret"];
        // Guid.Empty means "no usable id" and turns off both the database lookup and the PDF
        // analysis branch.
        Guid documentGuid = Guid.Empty;
        
        // colour
        bool colourHasBeenAnalysed = false;
        string xmlLocation = string.Empty;
       

        // Thumbnail Image
        thumbNail.ImageUrl = "/Thumbnail.aspx?docid=" + documentId;

        //Store return url for "Back" button
        ReturnUrl.Value = returnUrl;

        string documentDirectory = ConfigHelper.GetConfigString("document.directory", null, GetEfContext());

        if (!string.IsNullOrEmpty(documentId))
        {
            hiddenDocumentId.Value = documentId;
            UxButtonDownload.NavigateUrl = "../FileTypes/pdf.aspx?docid=" + documentId;
            // xmlLocation is only set when the id parses as a Guid; an empty location skips every
            // XML branch below.
            if (Guid.TryParse(documentId, out documentGuid))
                xmlLocation = Server.MapPath("/Documents/" + documentId + "/InkCoverage.xml");
        }

        // get document ink coverage details if available in SkylineWeb
        if (documentGuid != Guid.Empty)
        {
            using (var entities = new SkylineEntities())
            {
                var document = entities.Documents.Where(d => d.DocumentId == documentGuid).FirstOrDefault();
                if (document != null)
                {
                    // A null ColourAnalysed flag counts as not analysed.
                    colourHasBeenAnalysed = document.ColourAnalysed ?? false;
                    if (colourHasBeenAnalysed)
                        SetColourAnalysisValues(documentId);
                }
            }
        }

        // Not analysed yet: use the existing XML if there is one, otherwise analyse the PDF from
        // the document store.
        if (!colourHasBeenAnalysed)
        {
            // get from InkCoverage.xml - if available
            if (string.IsNullOrEmpty(xmlLocation) || !System.IO.File.Exists(xmlLocation))
            {
                // get values from document store - may not be available
                if (documentGuid != Guid.Empty)
                {
                    // For example, a directory of D:\docs gives D:\docs\<id>\<id>.pdf for the
                    // source file.
                    var orderStore = Path.Combine(documentDirectory, documentId);
                    var pdfFilename = Path.Combine(orderStore, documentId + ".pdf");
                    // Points the PDF helper at the site's Lib folder before the analysis call is
                    // made.
                    Zalrivex.Skyline.PdfHelper.Common.DllDirectory(Server.MapPath("~/Lib"));
                    try
                    {
                        var result = DocumentManager.GetColourAnalysis(pdfFilename, documentId, PortalId);
                        // The analysis must report success and also leave the XML file behind; in
                        // any other case the grid is bound to empty.xml so it shows no rows.
                        if (result && !string.IsNullOrEmpty(xmlLocation) && System.IO.File.Exists(xmlLocation))
                        {
                            SetColourAnalysisValues(documentId);
                            XmlDataSource.DataFile = xmlLocation;
                        }
                        else
                        {
                            XmlDataSource.DataFile = "./empty.xml";
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.ErrorLog("ColourAnalysis", "GetColourAnalysis", ex.ToString());
                        Logging.ErrorLog("ColourAnalysis", "GetColourAnalysis", "pdfFilename = " + pdfFilename);
                        Logging.ErrorLog("ColourAnalysis", "GetColourAnalysis", "documentId = " + documentId);
                        Logging.ErrorLog("ColourAnalysis", "GetColourAnalysis", "PortalId = " + PortalId);
                        // Response.Redirect(string) ends the response, so nothing after this runs
                        // on failure.
                        Response.Redirect("~/Error/Error.aspx?error=The document colour analysis service is currently experiencing high demand. Please resubmit your order");
                    }
                }
            }
            else
            {
                // use least complicated path as we already have values in InkCoverage.xml that we can use to POPULATE DATABASE VALUES.
                XDocument xdoc = XDocument.Load(xmlLocation);
                // Expects a root Document element with integer Colour and Monochrome attributes;
                // if either attribute is missing or not a number, an exception is thrown.
                string v = ((XElement)xdoc.XPathSelectElement("/Document")).Attribute("Colour").Value;
                var c = Convert.ToInt32(v);
                v = ((XElement)xdoc.XPathSelectElement("/Document")).Attribute("Monochrome").Value;
                var m = Convert.ToInt32(v);
                using (var entities = new SkylineEntities())
                {
                    var document = entities.Documents.Where(d => d.DocumentId == documentGuid).FirstOrDefault();
                    if (document != null)
                    {
                        // Marking the record as analysed means the next load takes the quicker
                        // database branch.
                        document.ColourAnalysed = true;
                        document.ColourPages = c;
                        document.MonoPages = m;
                        entities.SaveChanges();
                    }
                }
                SetColourAnalysisValues(documentId);
            }
        }
        else if (!string.IsNullOrEmpty(xmlLocation) && System.IO.File.Exists(xmlLocation))
        {
            // Already analysed in the database: only the grid's data file has to be set.
            XmlDataSource.DataFile = xmlLocation;
        }
    }

    /// <summary>
    /// Deletes only the files at the top of the folder and leaves subfolders alone; it returns
    /// false on the first failure, and files already deleted stay deleted.
    /// </summary>
    private bool DeleteAllPreviews(string previewPath)
    {
        DirectoryInfo dirInfo = new DirectoryInfo(previewPath);

        try
        {
            foreach (FileInfo file in dirInfo.EnumerateFiles())
            {
                file.Delete();
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// A folder that does not exist counts as 0 files, not as an error.
    /// </summary>
    private int NumberOfExistingImages(string path)
    {
        return Directory.Exists(path) ? Directory.GetFiles(path, "*").Length : 0;
    }

    /// <summary>
    /// Fills the fixed captions from the translation resources in the current language.
    /// </summary>
    private void Translate()
    {
        uxLabelDocName.Text = Website.DocumentName + ": ";
        UxLabelDocPages.Text = Website.Pages + ": ";
        UxLabelColourPagesTitle.Text = Website.PagesWithColour;
        UxLabelMonoPagesTitle.Text = Website.MonochromePages;
        UxLabelColourAnalysis.Text = Website.ColourAnalysis;
        UxButtonDownload.Text = Website.Download;
        UxButtonBack.Text = Common.Back;
        UxButtonOrder.Text = Common.Order;
    }

    private void CreateUi()
    {
       
    }

    #endregion

#region Routines

    /// <summary>
    /// Copies the file name, page count and colour/mono counts from the database record into the
    /// labels. The id must be a valid Guid, which every caller in Page_Load has already checked. If
    /// no record is found, the panel is hidden and both counts show 0.
    /// </summary>
    private void SetColourAnalysisValues(string documentId)
    {
        using (var entities = new SkylineEntities())
        {
            var colourHasBeenAnalysed = false;
            var numberOfColourPages = 0;
            var numberOfMonochromePages = 0;

            var documentGuid = new Guid(documentId);
            var document = entities.Documents.Where(d => d.DocumentId == documentGuid).FirstOrDefault();
            if (document != null)
            {
                SelectedDocumentName.Text = document.FileName;
                UxLabelPages.Text = document.NumberOfPages.ToString();
                colourHasBeenAnalysed = document.ColourAnalysed ?? false;
                numberOfColourPages = document.ColourPages ?? 0;
                numberOfMonochromePages = document.MonoPages ?? 0;
            }
            // The details panel is shown only when the record is marked as analysed.
            ColourDetailsPanel.Visible = colourHasBeenAnalysed;
            UxLabelColourPages.Text = numberOfColourPages.ToString();
            UxLabelMonoPages.Text = numberOfMonochromePages.ToString();
        }
    }

#endregion

#region Events


#region Buttons

    /// <summary>
    /// Goes back to the stored return URL with the document id as a fragment, for example
    /// /Orders.aspx#&lt;id&gt;, so the previous page can find that document.
    /// </summary>
    protected void UxButtonBack_Click(object sender, EventArgs e)
    {
        var documentId = hiddenDocumentId.Value;
        var returnUrl = ReturnUrl.Value;
        // A return URL that is not local is replaced by the site root.
        if (!IsLocalReturnUrl(returnUrl))
            returnUrl = "~/";
        Response.Redirect(returnUrl + "#" + documentId);
    }

    private bool IsLocalReturnUrl(string url)
    {
        if (string.IsNullOrEmpty(url)) return true;
        var normalised = url.Trim().Replace('\\', '/');
        if (normalised.StartsWith("//")) return false;
        if (normalised.StartsWith("/")) return true;
        Uri absolute;
        if (!Uri.TryCreate(normalised, UriKind.Absolute, out absolute)) return true;
        return (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps)
            && string.Equals(absolute.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
    }

#endregion



#endregion

#region Routines

    /// <summary>
    /// Gives a green basket icon when the document has ProductXml and a grey one otherwise.
    /// hiddenDocumentId must hold a Guid, and Page_Load only sets it when "did" is given.
    /// </summary>
    public string AddToBasketImage16
    {
        get
        {
            var documentGuid = new Guid(hiddenDocumentId.Value);
            using (SkylineEntities entities = new SkylineEntities())
            {
                var productXml = entities.Documents
                    .Where(d => d.DocumentId == documentGuid)
                    .Select(d => d.ProductXml).FirstOrDefault();
                return (productXml != null) ? "buttons/basket-green-16.png" : "buttons/basket-grey-16.png";
            }
        }
    }

#endregion

    /// <summary>
    /// For each data row, cells with an ink value above zero are shaded and made bold, and the
    /// monochrome cell's text is replaced with a translated label. Text that cannot be parsed
    /// counts as 0; for example, cyan "0.5" and black "" in a colour row shade only the cyan cell.
    /// </summary>
    protected void UxGridDetails_ItemDataBound(object sender, GridItemEventArgs e)
    {
      
      if (e.Item is GridDataItem)
        {
            GridDataItem item = e.Item as GridDataItem;
            var textCyan = item["cyan"].Text;
            var textMagenta = item["magenta"].Text;
            var textYellow = item["yellow"].Text;
            var textBlack = item["black"].Text;
                       
            // Only the exact text "false" counts as a colour page; any other value, including
            // "False", is treated as monochrome.
            if (item["monochrome"].Text == "false")
            {
                double numCyan = 0;
                double numMagenta = 0;
                double numYellow = 0;
                double numBlack = 0;
                double.TryParse(textCyan, out numCyan);
                double.TryParse(textMagenta, out numMagenta);
                double.TryParse(textYellow, out numYellow);
                double.TryParse(textBlack, out numBlack);
                if (numCyan > 0)
                {
                    item["cyan"].BackColor = Color.Cyan;
                    item["cyan"].Font.Bold = true;

                }
                if (numMagenta > 0)
                {
                    item["magenta"].BackColor = Color.Magenta;
                    item["magenta"].Font.Bold = true;

                }
                if (numYellow > 0)
                {
                    item["yellow"].BackColor = Color.Yellow;
                    item["yellow"].Font.Bold = true;

                }
                if (numBlack > 0)
                {
                    item["black"].BackColor = Color.DarkGray;
                    item["black"].Font.Bold = true;

                }
                item["monochrome"].Text = Website.Colour;
            }
            else
            {
                // Monochrome rows look only at black ink and use a lighter grey than colour rows
                // do.
                double numBlack = 0;
                double.TryParse(textBlack, out numBlack);
                if (numBlack > 0)
                {
                    item["black"].BackColor = Color.LightGray;
                    item["black"].Font.Bold = true;
                }
                item["monochrome"].Text = Website.Monochrome;
            }
        }
    }

    /// <summary>
    /// Relies on the header item existing. It renames the monochrome column's header to the
    /// Analysis caption and hides the valid column.
    /// </summary>
    protected void UxGridDetails_PreRender(object sender, EventArgs e)
    {
        GridHeaderItem headerItem = UxGridDetails.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
        headerItem["monochrome"].Text = Website.Analysis;
        UxGridDetails.MasterTableView.GetColumn("valid").Visible = false;
    }

    /// <summary>
    /// Reading AddToBasketImage16 queries the database each time the button renders.
    /// </summary>
    protected void UxButtonOrder_PreRender(object sender, EventArgs e)
    {
        UxButtonOrder.Icon.SecondaryIconUrl = "~/images/" + AddToBasketImage16;
    }

}
