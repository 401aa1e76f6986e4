/*
 * Renders one document of a library listing as a row or tile, and acts on that document when
 * asked. The hosting page sets the bound Document and the flags (view type, print, remote store,
 * colour analysis, must-preview, download, checkbox, rename) before rendering. OnPreRender then
 * reads the document, configuration, session and database to set up the title, thumbnail,
 * colour-analysis indicator, download and order links, and checkbox visibility. The checkbox and
 * the clickable thumbnail raise custom events to subscribers. Delete, Move, Copy and the thumbnail
 * click all read the document id that OnPreRender wrote into the hidden field and that came back
 * on postback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.IO;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Translations;
using Document = Zalrivex.Skyline.EntityFramework.Document;
using Zalrivex.Skyline.EntityLayer.Configuration;
using ConfigHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper;
using DocumentHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.DocumentHelper;
using Global = Zalrivex.Skyline.Web.Pages.Global;
using Website = Zalrivex.Skyline.Translations.Website;

namespace Zalrivex.Skyline.Web.Controls
{
    public class LibraryItem : ControlBase
    {
        #region Controls

        /// <summary>
        /// Holds the document id as a string, written in OnPreRender. DocumentId, Delete, Move,
        /// Copy and ClickableThumb_Click read it back, so they depend on a render having stored a
        /// valid Guid here.
        /// </summary>
        protected HiddenField hidId;
        /// <summary>
        /// Holds the document's final extension as written in OnPreRender and exposes it through
        /// DocumentType.
        /// </summary>
        protected HiddenField hfDocType;
        protected CheckBox chkDoc;
        protected HyperLink lnkPreview;
        protected HyperLink lnkDownload;
        protected HyperLink lnkInkCoverage;
        protected HtmlImage basketImg;
        protected HyperLink BasketHyperLink;
        protected HtmlImage linkPrint;
        protected HyperLink PrintHyperLink;
        protected HtmlGenericControl sp1;
        protected HtmlImage ThumbImage;
        protected HyperLink ThumbLink;
        protected ImageButton ClickableThumb;
        /// <summary>
        /// These Telerik buttons are the three-up counterparts of the small link icons. OnPreRender
        /// shows one set or the other depending on viewtype.
        /// </summary>
        protected Telerik.Web.UI.RadButton UxButtonOrder;
        protected Telerik.Web.UI.RadButton UxButtonDownload;
        protected Telerik.Web.UI.RadButton UxButtonAnalyse;
        protected Telerik.Web.UI.RadButton UxButtonPrint;
        protected HtmlGenericControl RightHandButton;
        protected HyperLink lnkRenameDocument;
        protected Label lblDocumentName;
        protected HtmlGenericControl uldocdetails;
        protected Label Description;
        protected Label Created;
        protected Literal CreatedText;
        protected HtmlGenericControl CreatedLi;
        protected Label Pages;
        protected Literal PagesText;
        protected HtmlGenericControl PagesLi;
        protected Label Size;
        protected Literal SizeText;
        protected HtmlGenericControl SizeLi;
        protected Label User;
        protected Literal UserText;
        protected HtmlGenericControl UserLi;
        protected HyperLink HyperLinkLibrary;
        protected Label LibraryName;
        protected HtmlGenericControl LibraryLi;
        protected HtmlGenericControl uldocdetails_description;
        protected Panel pnlLibraryItem;

        #endregion // Controls

        #region EventHandling Code

        #region Simple-Click Thumbnail
        /// <summary>
        /// Handlers receive only the document id, taken from hidId when the clickable thumbnail is
        /// pressed.
        /// </summary>
        public delegate void DocumentClickedEventHandler(System.Guid documentId);
        private DocumentClickedEventHandler DocumentClickedEvent;

        // Define the custom event.
        public event DocumentClickedEventHandler DocumentClick
        {
            add
            {
                // Delegate.Combine with a null first argument returns the new handler itself, so
                // the first subscriber needs no special case.
                DocumentClickedEvent =
                   (DocumentClickedEventHandler)System.Delegate.Combine(DocumentClickedEvent, value);
            }
            remove
            {
                // Delegate.Remove returns null once the last handler is removed.
                DocumentClickedEvent =
                   (DocumentClickedEventHandler)System.Delegate.Remove(DocumentClickedEvent, value);
            }
        }

        #endregion //Simple-Click Thumbnail

        #region Checkbox of the thumbnail is clicked

        /// <summary>
        /// This is the selected event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void selectedEventHandler(object sender, EventArgs e);
        private selectedEventHandler selectedEvent;

        /// <summary>
        /// Checkbox has been ' selected
        /// </summary>
        public event selectedEventHandler ListItemSelected
        {
            add
            {
                selectedEvent =
                   (selectedEventHandler)System.Delegate.Combine(selectedEvent, value);
            }
            remove
            {
                selectedEvent =
                   (selectedEventHandler)System.Delegate.Remove(selectedEvent, value);
            }
        }

        /// <summary>
        /// Relays the checkbox's own sender and arguments to ListItemSelected subscribers, so
        /// handlers receive the CheckBox rather than this control.
        /// </summary>
        protected void chkDoc_CheckedChanged(object sender, System.EventArgs e)
        {
            selectedEvent(sender, e);
        }

        #endregion  //  Checkbox of the thumbnail is clicked

        #endregion // Event Handling Code

        #region Member variables & properties

        /// <summary>
        /// OnPreRender skips all document-specific work when this is null; only the thumbnail
        /// layout overrides at the end still apply.
        /// </summary>
        private Document document;
        private string cssclass;
        private ViewType viewtype;
        private bool alternate;
        private bool mustpreview;
        private bool AllowPdfDownload;
        /// <summary>
        /// Recomputed on every OnPreRender from the portal setting "security.watermarkingenabled",
        /// compared case-insensitively with "true".
        /// </summary>
        public bool isWaterMarkEnabled;
        /// <summary>
        /// Used for the title width when greater than zero; otherwise listWidth is used. For
        /// example, titleWidth 0 and listWidth 300 give a 300 wide title.
        /// </summary>
        private int titleWidth;
        private int listWidth;
        private bool pullPrint;
        private bool remoteDocStore;
        private bool colourAnalysisOn;
        /// <summary>
        /// These four colour fields are only filled from the database when colourAnalysisOn is set;
        /// otherwise they keep false and zero for the render.
        /// </summary>
        private bool colourAnalysed;
        private int colourPages;
        private int monoPages;
        private int totalPages;
        private bool showLibraryName;
        private string highlightText;

        /// <summary>
        /// The configured default of 'Allow PDF Download'.  Required to know whether to show PDF files to Download...
        /// </summary>
        public bool AllowPDFDownload
        {
            set { AllowPdfDownload = value; }
        }

        /// <summary>
        /// Returns the hidden field's string, which stays empty until OnPreRender or a postback has
        /// filled it.
        /// </summary>
        public string DocumentId
        {
            get { return hidId.Value; }
        }

        /// <summary>
        /// Width of the document name, we want to display the full name to the user
        /// since we don't display thumbnail;
        /// </summary>
        public int TitleWidth
        {
            set
            {
                titleWidth = value;
            }

        }

        public int ListWidth
        {
            set
            {
                listWidth = value;
            }
        }
        /// <summary>
        /// Name of document (without extensions)
        /// </summary>
        public string DocumentName
        {
            // Returns the label text HTML-decoded, so encoded characters return to plain form. Any
            // mark tags kept by EncodeMarked remain in the result.
            get { return HttpUtility.HtmlDecode(lblDocumentName.Text); }
        }

        public bool MustPreview
        {
            set
            {
                mustpreview = value;
            }
        }
        public bool PullPrint
        {
            set
            {
                this.pullPrint = value;
            }
        }

        public bool RemoteDocStore
        {
            set
            {
                this.remoteDocStore = value;
            }
        }

        public bool ColourAnalysisOn
        {
            set
            {
                this.colourAnalysisOn = value;
            }
        }

        public bool ShowLibraryName
        {
            set
            {
                this.showLibraryName = value;
            }
        }

        /// <summary>
        /// Highlight keywords from search
        /// </summary>
        public string HighlightText
        {
            set
            {
                highlightText = value;
            }
        }

        // document has been viewed in a 3 up view - required to determine
        // if we show the simple click thumb image or send the user to the
        // BusinessOrder page
        public bool Previewed(Guid documentId)
        {
            // Asks DocumentHelper.DocumentPreviewed using the per-request EF context and the bound
            // document's id.
            var mydb = Skyline.Setup.Database.ContextFactory.GetEfContextPerRequest();
            return DocumentHelper.DocumentPreviewed(mydb, document.DocumentId);
        }

        /// <summary>
        /// The view type; the thumbnail view uses the two-up css, the modern three-up view the three-up css
        /// </summary>
        public ViewType ViewType
        {
            set
            {
                viewtype = value;
                // Maps the view type to a CSS class name. Thumbnail renders with "TwoUp",
                // ModernThreeUp with "ThreeUp", and every other value uses its own name, so List
                // gives "List".
                if (viewtype == ViewType.Thumbnail)
                {
                    cssclass = ViewType.TwoUp.ToString();
                }
                else if (viewtype == ViewType.ModernThreeUp)
                {
                    cssclass = ViewType.ThreeUp.ToString();
                }
                else
                {
                    cssclass = value.ToString();
                }

            }
        }

        /// <summary>
        /// Set and get the value for the check box whether it is checked
        /// </summary>
        public bool Selected
        {
            // Reads and writes the checkbox directly, so the value survives postbacks through the
            // checkbox's own state.
            set { chkDoc.Checked = value; }
            get { return chkDoc.Checked; }
        }

        /// <summary>
        /// Documente we are controlling...
        /// </summary>
        public Document Document
        {
            get
            {
                return document;
            }
            set
            {
                document = value;
            }
        }

        public bool OwnerViewing { get; set; }

        public bool AllUsersHaveFullControlOverLibrary { get; set; }

        public string DocumentType
        {
            get { return hfDocType.Value; }
        }

        public string AddToBasketImage
        {
            // Requires Document to be set. The returned path is relative to the images folder, and
            // OnPreRender adds the "~/images/" prefix.
            get
            {
                // blue image needs to be replaced with Green (has product)
                if (Document.ProductId.HasValue)
                {
                    return @"buttons/basket-green-20.png";
                }

                return @"buttons/basket-grey-20.png";
            }
        }

        public string AddToBasketImage16
        {
            get
            {
                // blue image needs to be replaced with Green (has product)
                if (Document.ProductId.HasValue)
                {
                    return @"buttons/basket-green-16.png";
                }

                return @"buttons/basket-grey-16.png";
            }
        }

        public string AddToBasketImageOver
        {
            get
            {
                // blue image needs to be replaced with Green (has product)
                if (Document.ProductId.HasValue)
                {
                    return @"buttons/BasketGreenOver.gif";
                }

                return @"buttons/BasketOver.gif";
            }
        }

        public string CssClass
        {
            get { return cssclass; }
        }

        public bool Alternate
        {
            set { alternate = value; }
        }

        public string AlternateCss
        {
            // Adds the "alternate" class for striped rows; it is combined with CssClass on the
            // panel in OnPreRender.
            get { return (!alternate) ? "" : "alternate"; }
        }

        /// <summary>
        /// Defaults to true. When false, OnPreRender leaves the rename link exactly as the markup
        /// declares it.
        /// </summary>
        private bool allowrename = true;
        public bool AllowRename
        {
            get { return allowrename; }
            set { allowrename = value; }
        }

        /// <summary>
        /// Defaults to true, but it only takes effect for users who pass the permission check at
        /// the end of OnPreRender.
        /// </summary>
        private bool showCheckbox = true;
        public bool ShowCheckbox
        {
            set
            {
                showCheckbox = value;
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// All document setup runs here rather than at load, so the property setters called by the
        /// hosting page have taken effect first.
        /// </summary>
        protected override void OnPreRender(System.EventArgs e)
        {
            // Base class OnPreRender.
            base.OnPreRender(e);

            UxButtonPrint.Visible = pullPrint;
            UxButtonAnalyse.ToolTip = Website.IdentifyColour;

            if (Document != null)
            {
                // Stores the id in a hidden field so Delete, Move, Copy and the thumbnail click
                // can recover it on postback.
                hidId.Value = Document.DocumentId.ToString();
                hfDocType.Value = Document.FinalExtension;

                #region Set values here...
                if (allowrename)
                {
                    // The rename icon is offered only to the library owner or the uploader, and
                    // only in the three-up views. List and thumbnail views hide it.
                    if (OwnerViewing || document.UploadedBy.Equals(CurrentUserGuid))
                    {
                        lnkRenameDocument.NavigateUrl = "../RenameDoc.aspx?id=" + Document.DocumentId;
                        lnkRenameDocument.ImageUrl = "/images/Edit.gif";

                        if (viewtype == ViewType.ThreeUp || viewtype == ViewType.ModernThreeUp)
                        {
                            // for list view we don't need the Rename Doc icon as the user can click on the Title to do this
                            lnkRenameDocument.Visible = true;
                        }
                        else
                        {
                            lnkRenameDocument.Visible = false;
                        }
                    }
                    else
                    {
                        lnkRenameDocument.Visible = false;
                    }
                }

                // Set document title
                lblDocumentName.Text = EncodeMarked(Document.FileName);
                // A positive titleWidth wins; otherwise listWidth is used, even if that is zero.
                lblDocumentName.Width = (titleWidth > 0) ? titleWidth : listWidth;
                lnkPreview.NavigateUrl = PreviewDoc();

                // we cannot preview a zip file
                if (document.FinalExtension.ToLower().Equals(".zip"))
                {
                    // Zip documents get a transparent spacer with no link or tooltip in place of
                    // both the preview and ink-coverage icons.
                    lnkPreview.NavigateUrl = string.Empty;
                    lnkPreview.ImageUrl = "/images/TransparentSpacer.gif";
                    lnkPreview.ToolTip = string.Empty;

                    lnkInkCoverage.NavigateUrl = string.Empty;
                    lnkInkCoverage.ImageUrl = "/images/TransparentSpacer.gif";
                    lnkInkCoverage.ToolTip = string.Empty;
                }

                // Set style 
                RightHandButton.Visible
                    = viewtype == ViewType.ThreeUp || viewtype == ViewType.ModernThreeUp;

                // once above stuff set then can look fo thumbnail orientation
                ClickableThumb.Visible
                    = (document.FinalExtension.ToLower().Equals(".pdf") |
                    document.FinalExtension.ToLower().Equals(".zip"))
                    && viewtype == ViewType.Thumbnail;

                ThumbLink.Visible
                    = (document.FinalExtension.ToLower().Equals(".pdf") |
                    document.FinalExtension.ToLower().Equals(".zip")) &&
                    viewtype != ViewType.List
                    && !(viewtype == ViewType.Thumbnail);

                string imagePath = string.Empty;

                #region Convert to JPG if no thumbnail

                // Creates a thumbnail when "00001.jpg" is missing but the document's PDF exists.
                // The steps are: render the PDF to images in the configured document directory,
                // rename the result, then resize it in place. The existence checks use the mapped
                // "/Documents/" virtual path while the rendering uses mgr.Document.Directory, so
                // both must point at the same folder.
                try
                {
                    // work out the full path of the file

                    imagePath = Server.MapPath("/Documents/" + Document.DocumentId + "/00001.jpg");

                    // work out the full path of the file
                    string pdfPath = Server.MapPath("/Documents/" + Document.DocumentId + "/" + Document.DocumentId + ".pdf");

                    // Check that the Jpg exists
                    if (!File.Exists(imagePath))
                    {
                        // if not then check to see if the PDF exists...

                        // if file exists then we can convert
                        if (File.Exists(pdfPath))
                        {
                            // set file
                            Zalrivex.Skyline.PdfHelper.Common.DllDirectory(HttpRuntime.BinDirectory);

                            // converter
                            Zalrivex.Skyline.PdfHelper.Render converter = new Zalrivex.Skyline.PdfHelper.Render();

                            // Config Manager
                            ConfigManager mgr = new ConfigManager(PortalId);

                            // Get document id
                            string docid = Path.Combine(mgr.Document.Directory, hidId.Value);

                            // Convert PDF to Image
                            converter.RenderPdfToImages(Path.Combine(docid, hidId.Value + ".pdf"), docid, 1, 72);

                            // rename the iamge - so that other threads don't pick up our file
                            // and and try to delete our open file whilst creating a thumbanil...
                            converter.RenameImage(docid, "1.jpg");

                            // Turn it into a thumbnail
                            ImageHelper.ResizeImage(System.Drawing.Imaging.ImageFormat.Jpeg
                                , Server.MapPath("/Documents/" + Document.DocumentId + "/00001.jpg"), 100);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any exception while mapping paths or generating the thumbnail redirects to
                    // the error page with the exception message. Response.Redirect ends the
                    // current response, so the rest of OnPreRender does not run.
                    Response.Redirect("~/Error/Error.aspx?error=IIS configuration error. The path to the Virtual Directory 'Documents' is not correct: " + exc.Message);
                }
                #endregion // Convert to Jpg if no thumbnail

                // Check if ColourAnalysis is on then show colouranalysishyperlink for each document.
                if (colourAnalysisOn)
                {
                    using (var mydb = new SkylineEntities())
                    {
                        // Uses its own context, disposed by the using block, to reread the
                        // document's stored colour-analysis results.
                        var documents = mydb.Documents
                            .Where(d => d.DocumentId == Document.DocumentId).FirstOrDefault();

                        //set the current number of colourPages, monoPages and total Pages.
                        // - we need this to change the hyperlink logo.
                        colourAnalysed = documents.ColourAnalysed ?? false;
                        // Null counts become zero, so an unanalysed or partially filled record
                        // follows the mono and zero-page paths.
                        colourPages = documents.ColourPages ?? 0;
                        monoPages = documents.MonoPages ?? 0;
                        totalPages = documents.NumberOfPages ?? 0;

                        // check if we have already colour analysed this document - if not then launch the job.
                        if (colourAnalysed)
                        {
                            // link to colouranalysis page.
                            lnkInkCoverage.NavigateUrl = "~/ColourAnalysis.aspx?ret=~/Libraries.aspx&did=" + Document.DocumentId;

                            // colour
                            if (totalPages == colourPages)
                            {
                                lnkInkCoverage.ImageUrl = @"/images/cmyk16.png";
                                lnkInkCoverage.ToolTip = Website.AllPagesContainSomeColour; // colour image
                                PagesText.Text += " " + Website.AllPagesContainSomeColour;          // colour image
                            }
                            // One page contains colour
                            else if (Convert.ToInt32(colourPages) == 1)
                            {
                                lnkInkCoverage.ImageUrl = @"/images/cmyk16.png";
                                lnkInkCoverage.ToolTip = Website.OnePageContainsColour;    // colour image
                                PagesText.Text += " " + Website.PageContainsSomeColour;             // colour image
                            }
                            // X number of the pages contain colour
                            else if (Convert.ToInt32(colourPages) > 0)
                            {
                                lnkInkCoverage.ImageUrl = @"/images/cmyk16.png";
                                lnkInkCoverage.ToolTip = colourPages + " " + Website.PagesContainSomeColour;
                                PagesText.Text += " " + colourPages + Website.PagesContainSomeColour;      // colour image
                            }
                            // mono
                            else
                            {
                                lnkInkCoverage.ImageUrl = @"/images/mono16.png";
                                lnkInkCoverage.ToolTip = Website.MonochromeDocument;
                            }
                        }
                        else
                        {
                            // display image for Zip...
                            if (document.FinalExtension == ".zip")
                            {
                                lnkInkCoverage.NavigateUrl = string.Empty;
                                lnkInkCoverage.ImageUrl = "/images/TransparentSpacer.gif";
                                lnkInkCoverage.ToolTip = string.Empty;

                                UxButtonAnalyse.Attributes.Add("Style", "visibility:hidden");
                            }
                            // in 3 up...
                            else if (viewtype == ViewType.ThreeUp || viewtype == ViewType.ModernThreeUp)
                            {
                                lnkInkCoverage.NavigateUrl = string.Empty;
                                lnkInkCoverage.ImageUrl = "/images/TransparentSpacer.gif";
                                lnkInkCoverage.ToolTip = string.Empty;
                            }
                            else
                            {
                                lnkInkCoverage.NavigateUrl = "~/ColourAnalysis.aspx?ret=~/Libraries.aspx&did=" + DocumentId;
                                lnkInkCoverage.ImageUrl = @"/images/prism-16.png";
                                lnkInkCoverage.ToolTip = Website.IdentifyColour;
                            }
                        }
                    }
                }
                else
                {
                    // These are set again further down from colourAnalysisOn, which gives the same
                    // result.
                    lnkInkCoverage.Visible = false;
                    UxButtonAnalyse.Visible = false;
                }

                // need to walnk down the dir structure to see if remote poss.
                imagePath = "/Documents/" + Document.DocumentId + "/00001.jpg";

                // if remote then need to get cached image.
                if (remoteDocStore)
                {
                    // For a remote store, the thumbnail is copied into a local cache. An empty
                    // result keeps the virtual path, which may then fall back to the
                    // missing-document image.
                    string localFile = DocumentManager.CopyThumbnailToCache(imagePath
                        , document.DocumentId, this.CurrentUserGuid);

                    if (!string.IsNullOrEmpty(localFile))
                    {
                        imagePath = localFile;
                    }
                }

                // Both branches pick images the same way: zip files get the large zip icon,
                // existing thumbnails are used as they are, and otherwise the missing-document
                // image is shown. Which control is visible was already decided by viewtype above.
                if (viewtype == ViewType.Thumbnail)
                {
                    if (ThumbLink.Visible)
                    {
                        if (document.FinalExtension.ToLower().Equals(".zip"))
                        {
                            ThumbImage.Src = "/images/zipbig.png";
                        }
                        else
                        {
                            if (File.Exists(Server.MapPath(imagePath)))
                            {
                                ThumbImage.Src = imagePath;
                            }
                            else
                            {
                                ThumbImage.Src = "/images/document-missing.png";
                            }
                        }
                    }

                    if (ClickableThumb.Visible)
                    {
                        if (document.FinalExtension.ToLower().Equals(".zip"))
                        {
                            ClickableThumb.ImageUrl = "/images/zipbig.png";
                        }
                        else
                        {
                            if (File.Exists(Server.MapPath(imagePath)))
                            {
                                ClickableThumb.ImageUrl = imagePath;
                            }
                            else
                            {
                                ClickableThumb.ImageUrl = "/images/document-missing.png";
                            }
                        }
                    }
                }
                else
                {
                    if (ThumbLink.Visible)
                    {
                        if (document.FinalExtension.ToLower().Equals(".zip"))
                        {
                            ThumbImage.Src = "/images/zipbig.png";
                        }
                        else
                        {
                            if (File.Exists(Server.MapPath(imagePath)))
                            {
                                ThumbImage.Src = imagePath;
                            }
                            else
                            {
                                ThumbImage.Src = "/images/document-missing.png";
                            }
                        }
                    }

                    if (ClickableThumb.Visible)
                    {
                        if (document.FinalExtension.ToLower().Equals(".zip"))
                        {
                            ClickableThumb.ImageUrl = "/images/zipbig.png";
                        }
                        else
                        {
                            if (File.Exists(Server.MapPath(imagePath)))
                            {
                                ClickableThumb.ImageUrl = imagePath;
                            }
                            else
                            {
                                ClickableThumb.ImageUrl = "/images/document-missing.png";
                            }
                        }
                    }
                }

                if (!AllowPdfDownload)
                {
                    // Hidden through a style attribute rather than Visible, so the button still
                    // renders and keeps its layout space. Its Visible flag is set separately
                    // below.
                    UxButtonDownload.Attributes.Add("Style", "visibility:hidden");
                }

                // we now need to be downloading the watermarked docs if we watermark - so we have to change the downloadlogic here...
                isWaterMarkEnabled = ConfigHelper.GetConfig(Global.GlobalConfigs, "security.watermarkingenabled", PortalId).ToLower() == "true";

                if (AllowPdfDownload)
                {
                    // Matches the extension exactly and case-sensitively, unlike the lower-cased
                    // checks above. Extensions other than ".pdf" and ".zip" leave the download
                    // links unset.
                    switch (Document.FinalExtension)
                    {
                        case (".pdf"):
                            if (!isWaterMarkEnabled)
                            {
                                lnkDownload.NavigateUrl = "../FileTypes/pdf.aspx?docid=" + Document.DocumentId;
                                UxButtonDownload.NavigateUrl = "../FileTypes/pdf.aspx?docid=" + Document.DocumentId;
                                lnkDownload.ImageUrl = "~/images/doctypes/pdf.gif";
                            }
                            else
                            {
                                lnkDownload.NavigateUrl = "../FileTypes/pdf.aspx?docid=" + Document.DocumentId;
                                UxButtonDownload.NavigateUrl = "../FileTypes/pdf.aspx?docid=" + Document.DocumentId;
                                lnkDownload.ImageUrl = "~/images/doctypes/pdf.gif";
                            }

                            break;
                        case (".zip"):
                            lnkDownload.NavigateUrl = "../FileTypes/ZIP.aspx?docid=" + Document.DocumentId;
                            UxButtonDownload.NavigateUrl = "../FileTypes/ZIP.aspx?docid=" + Document.DocumentId;
                            lnkDownload.ImageUrl = "~/images/doctypes/zip.gif";
                            // Clearing mustpreview here also changes the thumbnail and order link
                            // choices below. As a result, zip documents never get the must-preview
                            // alert when downloads are allowed.
                            MustPreview = false;
                            break;
                    }
                }




                // Overwritten with an empty class in Thumbnail view at the end of OnPreRender.
                pnlLibraryItem.CssClass = CssClass + " " + AlternateCss;

                // We want to populate the docdetails section also...
                if (viewtype == ViewType.ThreeUp || viewtype == ViewType.ModernThreeUp)
                {
                    // Only the three-up views show the details list, so the database and library
                    // lookups in PopulateDetails run only there.
                    PopulateDetails(colourPages, colourAnalysed);
                }

                // Hide or show elements based on the ViewType.
                Description.Visible = (viewtype == ViewType.ThreeUp || viewtype == ViewType.ModernThreeUp)
                    && !string.IsNullOrEmpty(document.Description);

                // Hide or show various buttons on the Libraryitem page
                BasketHyperLink.Visible = (viewtype != ViewType.ThreeUp && viewtype != ViewType.ModernThreeUp);
                // Small link icons belong to the non-three-up views, while the Telerik buttons
                // cover the three-up ones. Download and print also need their feature flags.
                lnkDownload.Visible = (viewtype != ViewType.ThreeUp && viewtype != ViewType.ModernThreeUp && AllowPdfDownload);
                linkPrint.Visible = (viewtype != ViewType.ThreeUp && viewtype != ViewType.ModernThreeUp && pullPrint);

                // show the colour analysis hyperlink.
                lnkInkCoverage.Visible = colourAnalysisOn;
                UxButtonAnalyse.Visible = colourAnalysisOn;
                UxButtonAnalyse.NavigateUrl = "~/ColourAnalysis.aspx?ret=~/Libraries.aspx&did=" + hidId.Value;
                if (colourAnalysed)
                {
                    UxButtonAnalyse.Text = Website.Colours;
                    // An analysed document shows the colour icon when any page is colour and the
                    // mono icon otherwise.
                    UxButtonAnalyse.Icon.SecondaryIconUrl = colourPages > 0 ? "/images/cmyk16.png" : "/images/mono16.png";
                }
                else
                {
                    UxButtonAnalyse.Text = Website.Analyse;
                    UxButtonAnalyse.Icon.SecondaryIconUrl = "~/images/prism-16.png";
                }

                UxButtonDownload.Visible = (viewtype == ViewType.ThreeUp || viewtype == ViewType.ModernThreeUp) && AllowPdfDownload;

                // Button admin
                UxButtonOrder.Icon.SecondaryIconUrl = "~/images/" + AddToBasketImage16;
                // The green basket means the document has a product; see AddToBasketImage.
                basketImg.Src = "~/images/" + AddToBasketImage;

                // Dims the basket image on hover. The filters.alpha assignment is the older
                // Internet Explorer form of the same opacity change.
                basketImg.Attributes.Add("onMouseOver", "this.style.opacity=0.4;this.filters.alpha.opacity=40");
                basketImg.Attributes.Add("onMouseOut", "this.style.opacity=1;this.filters.alpha.opacity=100");
                basketImg.Alt = Website.OrderThisDocument;

                // When the portal setting "library.click_thumbnail" is "preview"
                // (case-insensitive), the thumbnail keeps the preview script set just below. Any
                // other value lets the order rules decide the link.
                bool clickThumbAction = (ConfigHelper.GetConfig(Global.GlobalConfigs, "library.click_thumbnail", PortalId).ToLower() == "preview" ? true : false);
                bool resellerProduct = Document.ProductId != null;

                // Whether the document was previewed according to the database; this decides the
                // order and thumbnail links below.
                var docPreviewed = DocumentHelper.DocumentPreviewed(Skyline.Setup.Database.ContextFactory.GetEfContextPerRequest(), document.DocumentId);
                var docThumbnailViewed = DocumentHelper.DocumentPreviewed(Skyline.Setup.Database.ContextFactory.GetEfContextPerRequest(), document.DocumentId);
                // Filled from the "Previewed" session entry, a list of document ids previewed in
                // this session, when that entry exists.
                List<Guid> previewed = new List<Guid>();

                ThumbLink.NavigateUrl = this.PreviewDoc();

                if (document.FinalExtension.ToLower().Equals(".zip"))
                {
                    // Zip documents get no thumbnail link unless a branch below sets one.
                    ThumbLink.NavigateUrl = "";
                }


                // Priority order: a reseller product opens the product window with product id,
                // document id and page count. Next, a document previewed in the database or this
                // session goes to ChooseDocumentType. Next, must-preview shows the preview.
                // Otherwise the link goes to ChooseDocumentType. For example, an unpreviewed
                // non-product document with mustpreview set gets the preview script.
                if (!clickThumbAction)
                {
                    if (resellerProduct)
                    {
                        ThumbLink.NavigateUrl = "Javascript:openRadWindow('" + Document.ProductId + "','" + document.DocumentId + "','" + Document.NumberOfPages + "'); ";
                    }
                    else
                    {
                        if (this.Session["Previewed"] != null)
                        {
                            previewed = (List<Guid>)this.Session["Previewed"];
                        }

                        if (docPreviewed)
                        {
                            ThumbLink.NavigateUrl = "~/ChooseDocumentType.aspx?did=" + document.DocumentId + "&pg=" + Document.NumberOfPages;
                        }
                        else if (previewed.Contains(Document.DocumentId))
                        {
                            ThumbLink.NavigateUrl = "~/ChooseDocumentType.aspx?did=" + document.DocumentId + "&pg=" + Document.NumberOfPages;
                        }
                        else if (mustpreview)
                        {
                            ThumbLink.NavigateUrl = this.PreviewUrl();
                        }
                        else
                        {
                            ThumbLink.NavigateUrl = "~/ChooseDocumentType.aspx?did=" + document.DocumentId + "&pg=" + Document.NumberOfPages;
                        }
                    }
                }

                // Order links follow similar rules, except that an unpreviewed must-preview
                // document shows an alert instead of the preview. Only the database record counts
                // as previewed here; the session list does not.
                if (mustpreview)
                {
                    if (resellerProduct)
                    {
                        // Reseller Product
                        BasketHyperLink.NavigateUrl = "Javascript:openRadWindow('" + Document.ProductId + "','" + document.DocumentId + "','" + Document.NumberOfPages + "'); ";
                        UxButtonOrder.NavigateUrl = "Javascript:openRadWindow('" + Document.ProductId + "','" + document.DocumentId + "','" + Document.NumberOfPages + "'); ";
                    }
                    else
                    {
                        if (docPreviewed)
                        {
                            BasketHyperLink.NavigateUrl = "~/ChooseDocumentType.aspx?did=" + document.DocumentId + "&pg=" + Document.NumberOfPages;
                            UxButtonOrder.NavigateUrl = "~/ChooseDocumentType.aspx?did=" + document.DocumentId + "&pg=" + Document.NumberOfPages;
                        }
                        else
                        {
                            BasketHyperLink.NavigateUrl = "Javascript:alert('" + Website.BusinessStationaryMustPreview + "')";
                            UxButtonOrder.NavigateUrl = "Javascript:alert('" + Website.BusinessStationaryMustPreview + "')";
                        }
                    }
                }
                else
                {
                    if (resellerProduct)
                    {
                        // Reseller Product
                        BasketHyperLink.NavigateUrl = "Javascript:openRadWindow('" + Document.ProductId + "','" + document.DocumentId + "','" + Document.NumberOfPages + "'); ";
                        UxButtonOrder.NavigateUrl = "Javascript:openRadWindow('" + Document.ProductId + "','" + document.DocumentId + "','" + Document.NumberOfPages + "'); ";
                    }
                    else
                    {
                        BasketHyperLink.NavigateUrl = "~/ChooseDocumentType.aspx?did=" + document.DocumentId + "&pg=" + Document.NumberOfPages;
                        UxButtonOrder.NavigateUrl = "~/ChooseDocumentType.aspx?did=" + document.DocumentId + "&pg=" + Document.NumberOfPages;
                    }
                }

                // do not show check box UNLESS HOST or AMIND OR MEMBER OR OWNER of LIBRARY.
                if (document.UploadedBy.Equals(CurrentUserGuid) | OwnerViewing || isHost || isPortalAdmin)
                {
                    // only show them there are wanted...
                    chkDoc.Visible = showCheckbox;
                }
                else
                {
                    chkDoc.Visible = false;
                }
                #endregion //Set values here..
            }

            // Runs even without a document. It hides the title, details and right-hand buttons and
            // fixes the tile at 130 wide, overriding settings made above.
            if (viewtype == ViewType.Thumbnail)
            {
                sp1.Visible = false;
                ClickableThumb.Width = new Unit(130);
                lblDocumentName.Visible = false;
                pnlLibraryItem.Width = 130;
                pnlLibraryItem.CssClass = "";
                uldocdetails.Visible = false;
                RightHandButton.Visible = false;
            }
        }

        /// <summary>
        /// Requires Document.LibraryId to have a value. The OwnerViewing and
        /// AllUsersHaveFullControlOverLibrary values set here replace any values from the page. The
        /// rename check has already run, but the checkbox check in OnPreRender runs afterwards.
        /// </summary>
        private void PopulateDetails(int colourPages, bool colourAnalysed)
        {
            // This sets the document details to the desired values
            Zalrivex.Skyline.EntityClasses.LibraryEntity library = LibraryManager.GetLibrary(Document.LibraryId.Value);

            CreatedText.Text = Document.CreatedDate.ToShortDateString();

            // number of pages we want to decorate text with colour analysis outcome but
            // only if colour analysis is on and the document is colour analysed...
            if (!colourAnalysed)
            {
                // A null page count renders as empty text, because a nullable int without a value
                // formats as an empty string.
                PagesText.Text = Document.NumberOfPages.ToString();
            }
            else
            {
                // we have colouranalysed the document
                var numPages = Document.NumberOfPages ?? 0;

                // For 10 pages: 0 colour pages gives "10. " plus the mono text, 10 gives "10. "
                // plus the all-colour text, 1 gives "10, 1 " plus the singular text, and 3 gives
                // "10, 3 " plus the plural text.
                if (colourPages == 0)
                {
                    PagesText.Text = numPages + ". " + Website.MonochromeDocument;
                }
                else if (numPages == colourPages)
                {
                    PagesText.Text = numPages + ". " + Website.AllPagesContainSomeColour; // colour image
                }
                else if (colourPages == 1)
                {
                    PagesText.Text = numPages + ", " + colourPages + " " + Website.PageContainsSomeColour; // colour image
                }
                else
                {
                    PagesText.Text = numPages + ", " + colourPages + " " + Website.PagesContainSomeColour; // colour image
                }
            }

            // The user name is HTML-encoded because Literal writes its text unencoded.
            UserText.Text = HttpUtility.HtmlEncode(Document.User.UserName);
            SizeText.Text = LibraryManager.FileSizeDisplay(Document.FileSize);
            OwnerViewing = library.OwnerId == CurrentUserGuid;
            AllUsersHaveFullControlOverLibrary = library.AllUsersHaveFullControl;

            // Appends to the label's existing text, keeping the search marks through EncodeMarked.
            Description.Text += EncodeMarked(document.Description);
            Description.Width = new Unit(titleWidth);

            if (viewtype == ViewType.ModernThreeUp)
            {
                // The modern three-up view keeps only the description and library name rows.
                PagesLi.Visible = false;
                SizeLi.Visible = false;
                UserLi.Visible = false;
                CreatedLi.Visible = false;
            }

            if (showLibraryName)
            {
                LibraryLi.Visible = true;
                HyperLinkLibrary.Visible = true;

                var mydb = Skyline.Setup.Database.ContextFactory.GetEfContextPerRequest();

                LibraryName.Text = Website.LibraryName + ": " + HttpUtility.HtmlEncode(LibraryManager.GetLibraryName(document.LibraryId, mydb));
                // Carries the current "Searchtxt" query value, trimmed and empty when absent, into
                // the library link as SearchText.
                var searchString = HttpContext.Current.Request.QueryString["Searchtxt"];
                var selsearchString = (searchString ?? string.Empty).Trim();
                HyperLinkLibrary.NavigateUrl = "~/Libraries.aspx?lid=" + document.LibraryId + "&SearchText=" + selsearchString;
            }
        }

        /// <summary>
        /// The text HTML-encoded, the words a library search marked (&lt;mark&gt;) kept marked.
        /// </summary>
        private static string EncodeMarked(string text)
        {
            // HTML-encodes the text, then turns the encoded mark tags back into real ones. For
            // example, "A & <mark>B</mark>" becomes "A &amp; <mark>B</mark>". A null text becomes
            // an empty string.
            return (HttpUtility.HtmlEncode(text) ?? string.Empty).Replace("&lt;mark&gt;", "<mark>").Replace("&lt;/mark&gt;", "</mark>");
        }

        private string PreviewUrl()
        {
            // Builds a call to the page's DocumentPreview script with the document id. PreviewDoc
            // returns the same string.
            return "javascript:DocumentPreview('" + Document.DocumentId + "')";
        }


        private string PreviewDoc()
        {

            return "javascript:DocumentPreview('" + Document.DocumentId + "')";

        }

        #endregion // Event handling

        /// <summary>
        /// Select this control (check the checkbox)
        /// </summary>
        public void Select()
        {
            // Checks the box without raising ListItemSelected, because that event is raised only
            // by the checkbox's own change handler.
            chkDoc.Checked = true;
        }

        /// <summary>
        /// Allow to delete these documents;  
        /// </summary>
        public void Delete()
        {
            // Reads the upload and document directories from portal configuration and deletes by
            // the id in hidId. A hidId that is not a Guid makes the Guid constructor throw a
            // FormatException.
            string uploadfolder = ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.Directory", PortalId);
            string documentfolder = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", PortalId);
            DocumentManager.Delete(uploadfolder, documentfolder, new Guid(hidId.Value));
        }

        public void Move(Guid destination)
        {
            // Moves the document identified by hidId to the destination passed in.
            DocumentManager.Move(new Guid(hidId.Value), destination);
        }

        public void Copy(Guid destination)
        {
            // Copying needs the configured document directory, which is passed with the source id
            // from hidId and the destination.
            string documentfolder = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", PortalId);
            DocumentManager.Copy(new Guid(hidId.Value), destination, documentfolder);
        }

        // translate UI 
        private void TranslateUi()
        {
            // Sets the translated tooltips and labels. This runs during load, before OnPreRender
            // sets basketImg.Alt again to the same text.
            this.lnkPreview.ToolTip = Common.PreviewDocument;
            this.basketImg.Alt = Website.OrderThisDocument;
            this.lnkDownload.ToolTip = Common.DownloadPdf;
            this.Created.Text = Common.Created + ": ";
            this.Pages.Text = Common.Pages + ": ";
            this.Size.Text = Common.Size + ": ";
            this.User.Text = Common.Owner + ": ";
            this.UxButtonOrder.Text = Common.Order;
            this.UxButtonDownload.Text = Website.Download;
        }

        protected void ClickableThumb_Click(object sender, ImageClickEventArgs e)
        {
            // Raises DocumentClick with the id posted back in hidId, so subscribers get the
            // document behind the pressed thumbnail.
            DocumentClickedEvent(new Guid(hidId.Value));
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            // Translation runs on every load, so labels are set before OnPreRender appends to or
            // overrides any of them.
            TranslateUi();
        }
    }
}
