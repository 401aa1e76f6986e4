/*
 * Lets a user edit one or more stored PDF documents page by page and save the result as one new
 * document. On first load the session's Concat table (directory key, title value) feeds BindList,
 * which fills the document list box, and BindBook, which copies each document's PDF and preview
 * images into a per-user working folder under ~/Concatenation and shows them as a book. Deleting
 * pages or adding blanks only deletes images from that folder or copies blank images into it, so
 * no PDF changes until the merge button is pressed. ButtonConcatenate_Click then compares the
 * remaining image names with each PDF's page count to insert and delete pages, merges the PDFs in
 * list box order and registers the result as a new document in the upload directory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library.DataLayer.Utility;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web;
using Zalrivex.Skyline.PdfHelper;
using Zalrivex.Skyline.BusinessLayer;

using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing;


namespace Zalrivex.Skyline.Web.Pages
{
    public class Concatenate : BasePage
    {
        /// <summary>
        /// Holds a document title between postbacks; UxBook_ItemDataBound updates it while the book
        /// binds, and the delete and add-page handlers pass it to BindThumbnails as the title to
        /// show.
        /// </summary>
        protected HiddenField HidDocName;
        protected RadAjaxManager RadAjaxManager1;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Label LabelErrorMessageTitle;
        protected Label LabelErrorMessage;
        protected Panel PanelError;
        protected RadLabel UxLabelTitle;
        protected RadLabel UxLabelNewDocumentName;
        protected TextBox UxTextboxFilename;
        protected RequiredFieldValidator rvfTitle;
        protected Button ButtonConcatenate;
        protected Button ButtonBack;
        protected Repeater UxBook;
        protected HtmlGenericControl UxBindingLeft;
        protected HtmlGenericControl UxBindingRight;
        protected RadButton UxButtonReload;
        protected RadLabel UxLabelDocumentTitle;
        protected RadLabel UxLabelDocumentPages;
        protected RadListBox ListBoxFiles;
        protected RadListView UxThumnails;
        protected RadButton UxButtonDelete;
        protected RadLabel UxLabelAddBlankPage;
        protected RadioButton UxBefore;
        protected RadioButton UxAfter;
        protected RadLabel UxLabelSelectedPage;
        protected RadButton UxButtonAddPage;
        /// <summary>
        /// Keeps the LibraryId query value across postbacks so the merge step can file the new
        /// document in that library.
        /// </summary>
        protected HiddenField HfLibraryId;
        protected RadAjaxPanel RadAjaxPanel1;

        /// <summary>
        /// Typed access to the master page so its LanguageHasChanged event can be subscribed.
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        #region Page_Load

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            // Subscribed on every request, postbacks included, because event subscriptions do not
            // survive between requests.
            Master.LanguageHasChanged += MasterPage_LanguageChanged;

            // Texts and bindings are set only on the first load; on postbacks the controls keep
            // their state.
            if (!IsPostBack)
            {
                //rvfTitle
                rvfTitle.ErrorMessage = Zalrivex.Skyline.Translations.Common.Required;
                ButtonConcatenate.Visible = true;
                ButtonConcatenate.Text = Zalrivex.Skyline.Translations.Common.Merge;
                ButtonBack.Visible = true;
                ButtonBack.Text = Zalrivex.Skyline.Translations.Common.Cancel;

                // Without the session table nothing is bound and the page stays empty.
                if (Session["Concat"] != null)
                {
                    try
                    {
                        Hashtable ht = new Hashtable();
                        // The cast throws if the session value is not a Hashtable; the catch below
                        // handles that along with any file or PDF error raised while binding.
                        ht = (Hashtable)Session["Concat"];

                        HfLibraryId.Value = Request.QueryString["LibraryId"];
                        //Page id rules
                        // One document selection - Single document
                        // Multi document selection - Concatenate document(s)
                        BindList(ht);
                        // BindBook builds the per-user working folder that the list box items, the
                        // thumbnails and the merge step all read from.
                        BindBook(ht);
                    }
                    catch (Exception)
                    {
                        // Every editing button is disabled, so a half-built working folder cannot
                        // be edited or merged.
                        ShowMessageBox("There was a problem loading one of the documents. Please try again", Zalrivex.Skyline.Translations.Website.Error);
                        ButtonConcatenate.Enabled = false;
                        UxButtonAddPage.Enabled = false;
                        UxButtonDelete.Enabled = false;
                        UxButtonReload.Enabled = false;
                    }
                }
            }
        }

        #endregion

        #region Data Binding

        /// <summary>
        /// Databind the Listbox of Filenames
        /// </summary>
        /// <param name="ht"></param>
        protected void BindList(Hashtable ht)
        {
            // Returning here also skips selecting index 0 at the end, which would throw on an
            // empty list.
            if (ht.Count < 1)
            {
                ShowMessageBox(Zalrivex.Skyline.Translations.Website.NoDocumentSelected, Zalrivex.Skyline.Translations.Website.Error);
                return;
            }

            // Set custom texts if 1 document is selected for editing
            if (ht.Count == 1)
            {
                // The button text set here is also the switch ButtonConcatenate_Click checks: only
                // "Merge" demands at least two documents.
                UxLabelTitle.Text = "Edit document";
                UxLabelNewDocumentName.Text = "New document name";
                ButtonConcatenate.Text = "Save";
                ListBoxFiles.AllowDelete = false;
                ListBoxFiles.AllowReorder = true;
            }
            else
            {
                UxLabelTitle.Text = "Edit and merge documents";
                UxLabelNewDocumentName.Text = "New merged document name";
                ButtonConcatenate.Text = "Merge";
            }

            // Bind the listbox
            foreach (DictionaryEntry el in ht)
            {
                // Entries come in Hashtable enumeration order, which need not match the order they
                // were added; each key is a document directory relative to the document root and
                // each value its title.
                var documentTitle = el.Value.ToString();
                var directory = el.Key.ToString();

                var documentRootDirectory = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", PortalId);
                var item = new RadListBoxItem(documentTitle, directory);
                
                // set ImageUrl for dragging and dropping documents
                var filename = Path.Combine(documentRootDirectory, Path.Combine(directory, "Thumb.gif"));
                // Thumb.gif is made once and reused: if it is absent, the first page image,
                // 00001.gif or else 00001.jpg, is scaled to 51 by 64 and saved as Thumb.gif beside
                // it.
                if (!File.Exists(filename))
                {
                    var filename2 = Path.Combine(documentRootDirectory, Path.Combine(directory, "00001.gif"));
                    if (!File.Exists(filename2))
                    {
                        filename2 = Path.Combine(documentRootDirectory, Path.Combine(directory, "00001.jpg"));
                    }
                    App_Code.ImageHelper.ResizeImage(filename2, filename, 51, 64, System.Drawing.Imaging.ImageFormat.Gif);
                }

                // The list box image is served through ConcatThumbnails.aspx with the absolute
                // thumbnail path as the query value.
                item.ImageUrl = "ConcatThumbnails.aspx?FileName= " + filename;
                ListBoxFiles.Items.Add(item);
            }

            // The first item is then selected, matching the thumbnails BindBook shows, which
            // belong to the first entry of the same unchanged table.
            ListBoxFiles.DataBind();

            // Reset listbox to index 0
            ListBoxFiles.Items[0].Selected = true;
        }

        /// <summary>
        /// Bind the book
        /// </summary>
        /// <param name="ht"></param>
        protected void BindBook(Hashtable ht)
        {
            // An empty table leaves the book and working folder untouched.
            if (ht.Count < 1)
                return;

            string defaultDocumentTitle = string.Empty;
            string defaultDocumentFile = string.Empty;

            List<ListItem> list = new List<ListItem>();
            
            // PDF root
            var pdfRootDirectory = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", PortalId);

            // Create temp dir
            string tempDir = Path.Combine(Server.MapPath("~/Concatenation"), CurrentUserGuid.ToString());
            // Clearing an existing folder matters: the File.Copy calls below do not overwrite, so
            // a leftover copy from an earlier visit would throw.
            if (Directory.Exists(tempDir))
                DeleteAllFilesAndFolder(tempDir);
            else
                Directory.CreateDirectory(tempDir);
            
            foreach (DictionaryEntry el in ht)
            {
                string directory = el.Key.ToString();
                string documentTitle = el.Value.ToString();

                // Source PDF
                string sSource = Path.Combine(pdfRootDirectory, directory);
                // The PDF is expected at <root>/<dir>/<dir>.pdf, so directory abc gives
                // abc/abc.pdf.
                var pdfFilename = Path.Combine(sSource, directory + ".pdf");

                // get the document page count - used to verify that all thumbs exist
                Zalrivex.Skyline.PdfHelper.Common.DllDirectory(HttpContext.Current.Server.MapPath("~/Lib"));
                // The page count is read after pointing the PDF helper at ~/Lib, and is used here
                // only to warn about missing preview images.
                var pageCount = Zalrivex.Skyline.PdfHelper.Common.GetPdfPageCount(pdfFilename);
                var previewSource = Path.Combine(sSource, "Preview");

                // Create a submission temp directory to store the docs
                string sSubTemp = Path.Combine(tempDir, directory);
                // The first entry processed becomes the one whose thumbnails are shown;
                // defaultDocumentTitle receives the directory and defaultDocumentFile the title,
                // matching BindThumbnails' (path, documentName) order.
                if (string.IsNullOrEmpty(defaultDocumentTitle))
                {
                    defaultDocumentTitle = directory;
                    defaultDocumentFile = documentTitle;
                }

                if (!Directory.Exists(sSubTemp))
                    Directory.CreateDirectory(sSubTemp);

                // The PDF copy sits beside its image folder as <dir>.pdf; ButtonConcatenate_Click
                // edits and merges this copy, never the stored original.
                string sSubPdf = Path.Combine(tempDir, directory + ".pdf");
                File.Copy(pdfFilename, sSubPdf);

                //number of images exits
                int imageCount = NumberOfExistingImages(previewSource);
                // Fewer preview files than pages only warns; loading continues.
                if (imageCount < pageCount)
                {
                    ShowMessageBox("Some of the thumbnail images are missing for the document " + documentTitle, "Missing Thumbnails");
                }

                if (Directory.Exists(previewSource))
                {
                    // Loop thru each image in the source dir and add control
                    string[] files = Directory.GetFiles(previewSource);
                    // Each copied image becomes one book page tagged with its document title,
                    // which UxBook_ItemDataBound uses to mark where each document starts.
                    foreach (string file in files)
                    {
                        string filename = Path.GetFileName(file);
                        var destfile = Path.Combine(sSubTemp, filename);
                        File.Copy(file, destfile);
                        string path = string.Format("~/Concatenation/{0}/{1}/{2}", CurrentUserGuid, directory, filename);
                        list.Add(new ListItem(documentTitle, path));
                    }
                }
            }

            UxBook.DataSource = list;
            UxBook.DataBind();
            
            // Set Thumbnails for default document
            BindThumbnails(defaultDocumentTitle, defaultDocumentFile);
        }
        #endregion

        #region Helper Methods
        // Bind the documents in the book from the listbox items
        // This is used after modifications are made to the book and it must be refreshed
        private void BindBook()
        {
            // Rebuilds the book from what is already in the working folder, without copying
            // anything again.
            if (ListBoxFiles.Items.Count < 1)
                return;

            List<ListItem> list = new List<ListItem>();

            // Walks the list box in its current order, so after a reorder the book follows the new
            // order, and deleted pages and added blanks show up because only surviving files are
            // listed.
            foreach (RadListBoxItem el in ListBoxFiles.Items)
            {
                var directory = el.Value;
                string documentTitle = el.Text;

                // Source PDF
                string sourcePath = Server.MapPath("~/Concatenation/" + CurrentUserGuid + "/" + directory);
                // A missing working folder for any document abandons the whole rebuild and leaves
                // the book as it was.
                if (!Directory.Exists(sourcePath))
                    return;

                // Loop thru each image in the source dir and add control
                string[] files = Directory.GetFiles(sourcePath);
                foreach (string file in files)
                {
                    var filename = Path.GetFileName(file);
                    string path = string.Format("~/Concatenation/{0}/{1}/{2}", CurrentUserGuid, directory, filename);
                    list.Add(new ListItem(documentTitle, path));
                }
            }

            // Rebind the book
            UxBook.DataSource = list;
            UxBook.DataBind();
        }

        /// <summary>
        /// Counts every file in the folder, not only images; a missing folder counts as zero.
        /// </summary>
        private int NumberOfExistingImages(string path)
        {
            // Source PDF
            if (Directory.Exists(path))
            {
                return Directory.GetFiles(path, "*").Length;
            }
            return 0;
        }

        /// <summary>
        /// Populate listview
        /// </summary>
        /// <param name="path"></param>
        /// <param name="documentName"></param>
        protected void BindThumbnails(string path, string documentName)
        {
            // Fills the thumbnail list view for one document's working folder and sets its title
            // and page count labels.
            List<ListItem> list = new List<ListItem>();

            // Path to thumbs
            var root = Server.MapPath("~/Concatenation/" + CurrentUserGuid + "/" + path);

            // Directory.GetFiles throws if the working folder is missing; during the first load
            // the catch in Page_Load turns that into the error message.
            string[] files = Directory.GetFiles(root);
            foreach (string file in files)
            {
                var filename = Path.GetFileNameWithoutExtension(file);
                // Page images carry five-digit numbers, so trimming zeros gives the page label:
                // 00012.jpg gives 12.
                filename = filename.TrimStart('0');

                // check if it's a blank sheet
                if (filename.Contains("_blank"))
                {
                    // Blank images keep the number of the page they follow: 00003_blank gives 3,
                    // and 00000_blank, a blank before page 1, gives an empty label.
                    int idx = filename.IndexOf("_blank");
                    filename = filename.Substring(0, idx);
                }
                var thumb = Path.GetFileName(file);
                var path2 = string.Format("~/Concatenation/{0}/{1}/{2}", CurrentUserGuid, path, thumb);

                // displayPage ends up equal to the trimmed label, for example "12".
                string displayPage = String.Format(filename, "D3");

                list.Add(new ListItem(displayPage, path2));
            }

            UxLabelDocumentTitle.Text = documentName;
            // Blank images are included in the count; only counts above one get the plural, so
            // zero reads "0 page".
            UxLabelDocumentPages.Text = list.Count > 1 ? (list.Count + " pages") : (list.Count + " page");

            // Bind the Listview
            UxThumnails.DataSource = list;
            UxThumnails.DataBind();
        }

        /// <summary>
        /// Sets the styles of the book binding
        /// </summary>
        protected void SetBinding()
        {
            // Both binding edges get the same background image and z-index.
            UxBindingLeft.Attributes["style"] = "background-image: url('images/list-16.png'); z-index:10";
            UxBindingRight.Attributes["style"] = "background-image: url('images/list-16.png'); z-index:10";
        }
        #endregion

        #region Button Clicks

        /// <summary>
        /// Applies the page changes and merges the documents
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ButtonConcatenate_Click(object sender, EventArgs e)
        {
            // This relies on BindList: with one document the button reads "Save", so a single
            // document may be saved on its own.
            if (ButtonConcatenate.Text == "Merge" && ListBoxFiles.Items.Count < 2)
            {
                ShowMessageBox(Zalrivex.Skyline.Translations.Website.SelectMoreThanOneDocToConcat, Zalrivex.Skyline.Translations.Website.Error);
                return;
            }

            if (ListBoxFiles.Items.Count == 0)
                return;

            // Hide controls
            ButtonConcatenate.Visible = false;
            // Hiding the merge button stops a second submit; any later ShowMessageBox call shows
            // the error panel again.
            PanelError.Visible = false;

            #region Delete extra Pages
            // Get list of PDFs
            List<string> lstPdfs = new List<string>();
            foreach (RadListBoxItem el in ListBoxFiles.Items)
            {
                // Directory of images
                var directory = el.Value;
                string documentTitle = el.Text;

                int delCount = 0;
                int delCount_PDF = 0;
                int pageCount = 0;

                #region Merge PDFs
                var path = Server.MapPath("~/Concatenation/" + CurrentUserGuid + "/" + directory);
                var file = Server.MapPath("~/Concatenation/" + CurrentUserGuid + "/" + directory + ".pdf");
                // Each document's working PDF joins the merge list in list box order, so the
                // merged file follows the user's ordering.
                lstPdfs.Add(file);
                // Neither this warning nor the page count warning below stops the loop.
                if (!Directory.Exists(path))
                {
                    ShowMessageBox("There was a problem accessing the thumbnails directory", "Unexpected error");
                }

                // Number of pages in PDF
                pageCount = Common.GetPdfPageCount(file);
                if (pageCount == 0)
                {
                    ShowMessageBox("There was a problem getting the number of pages in the document " + documentTitle, "Unexpected error");
                }

                // Only the names matter below: pages are looked up with Contains, so the sort
                // order does not change the result.
                var files = Directory.GetFiles(path).OrderBy(f => f);
                var images = new List<string>();

                // Get the filename off images
                foreach (var img in files)
                {
                    var thumb = Path.GetFileName(img);
                    images.Add(thumb);
                }

                // Walks the original page numbers 1 to pageCount and edits the PDF in place;
                // delCount counts pages inserted so far and delCount_PDF pages deleted, so id = x
                // + delCount - delCount_PDF is where original page x now sits.
                for (int x = 1; x < pageCount + 1; x++)
                {
                    // look for a blank page first
                    // if blank page exists then add a page

                    if (images.Contains("00000_blank.jpg"))
                    {
                        // 00000_blank.jpg stands for a blank before page 1; it is removed from the
                        // name list once handled, so it is inserted only once, at position 1.
                        var idx = images.FindIndex(a => a.Equals("00000_blank.jpg"));

                        if (idx == -1)
                            ShowMessageBox("There was a problem adding a page to the document " + documentTitle, "PDF Merge Error");

                        images.RemoveAt(idx);
                        Common.AddPdfPage(file, 1);
                        delCount++;
                    }

                    // Example: three pages, 00001_blank.jpg added, 00002.jpg deleted. x=1: id 1,
                    // blank inserted at 2, delCount 1. x=2: id 3, the original page 2, deleted,
                    // delCount_PDF 1. x=3: id 3, the original page 3 after the shift.
                    var id = x + delCount - delCount_PDF;
                    var verifyThumb = x.ToString().PadLeft(5, '0') + ".jpg";
                    var verifyBlank = x.ToString().PadLeft(5, '0') + "_blank.jpg";

                    // Inserting after position id leaves page x at id, so the delete check below
                    // can still use id even when a blank was added.
                    if (images.Contains(verifyBlank))
                    {
                        //add blank page
                        var result = Zalrivex.Skyline.PdfHelper.Common.AddPdfPage(file, id + 1);
                        if (result < 1)
                        {
                            ShowMessageBox("There was a problem inserting a blank page into the document " + documentTitle, "PDF Merge Error");
                        }
                        delCount++;
                    }

                    // A page whose image was removed by UxButtonDelete_OnClick is dropped from the
                    // PDF.
                    if (!images.Contains(verifyThumb))
                    {
                        //delete page from PDF
                        var result2 = Zalrivex.Skyline.PdfHelper.Common.DeletePdfPage(file, id);
                        if (result2 < 1)
                        {
                            ShowMessageBox("There was a problem deleting a page from the document " + documentTitle, "PDF Merge Error");
                        }
                        delCount_PDF++;
                    }
                }
                #endregion
            }
            #endregion

            #region Add filename and directory
            // The suffix check is case-sensitive, so "Report.PDF" becomes "Report.PDF.pdf".
            var newFilename = UxTextboxFilename.Text;
            if (!newFilename.EndsWith(".pdf"))
                newFilename += ".pdf";

            // Write PDF pages order to result pdf
            string tempDir = Server.MapPath("~/Concatenation/" + CurrentUserGuid);
            // Path.GetFileName keeps only the name part of the typed text, so the merged file
            // lands in the user's working folder.
            string mergedFile = Path.Combine(tempDir, Path.GetFileName(newFilename));

            // Check to see if a single doc or more than one doc
            int result1 = 0;
            if (lstPdfs.Count > 0)
            {
                // A positive result from MergePdfs counts as success.
                result1 = Common.MergePdfs(lstPdfs, mergedFile);
            }
            else
            {
                string pdfFile = lstPdfs[0];
                if (File.Exists(pdfFile))
                    File.Copy(pdfFile, mergedFile);
            }
            #endregion

            #region Move File
            // If successful, move new file to upload
            if (result1 > 0)
            {
                // Get Guid
                Guid libraryId;
                // The document is registered and copied to the upload directory under its new id
                // only when the stored library id parses as a Guid.
                if (Guid.TryParse(HfLibraryId.Value, out libraryId))
                {
                    var docId = DocumentManager.AddNewDocument(CurrentUserGuid, newFilename, libraryId, PortalId, GetEfContext());

                    // Move
                    string destFile = Path.Combine(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.Directory", Guid.Empty), docId + ".pdf");

                    File.Copy(mergedFile, destFile);
                }

                ShowMessageBox("Your edited document has been submitted to the Conversion Queue and will be in your library shortly", "Sent to Conversion Queue");
                // After submission the back button is hidden too; the merge button was already
                // hidden above.
                ButtonBack.Visible = false;
            }
            else
            {
                ShowMessageBox("There was a problem merging these documents. Please check that the PDF's are valid", "Invalid PDF files");
            }

            #endregion
        }

        // Delete all files and folders in temp directory
        private void DeleteAllFilesAndFolder(string tempDir)
        {
            // Data sources are cleared before files are deleted; the folder itself is kept and
            // only its contents removed.
            UxThumnails.DataSource = null; UxThumnails.Rebind();
            UxBook.DataSource = null;

            DirectoryInfo directory = new DirectoryInfo(tempDir);
            // delete files
            foreach (FileInfo file in directory.GetFiles()) file.Delete();
            // delete sub dirs
            foreach (DirectoryInfo subDirectory in directory.GetDirectories()) subDirectory.Delete(true);
        }

        /// <summary>
        /// Picks a template blank PDF from ~/DefaultDocuments named after a working PDF's paper
        /// size and orientation.
        /// </summary>
        protected string GetBlankSize(string filename)
        {
            // e.g. Letter-P.pdf
            var paperSize = "A4";
            //Portrait Landscape
            var orientation = "P";
            var xdim = 0;
            var ydim = 0;
            var rotation = 0;

            // Get PDF information

            try
            {
                // Any failure reading the PDF leaves both sizes at 0, which PaperSize maps to A4,
                // and rotation at 0, which gives portrait.
                Neevia.PDFinfo pdfInfo = new Neevia.PDFinfoClass();
                pdfInfo.openPDF(Server.MapPath("~/Concatenation/" + filename + ".pdf"));
                var pageCount = pdfInfo.PageCount;
                // Rotation is read from the last page while the size comes from page 1.
                rotation = pdfInfo.get_Pages(pageCount).Rotation;
                // The int casts truncate, so 595.3 becomes 595 before the exact string match in
                // PaperSize.
                xdim = (int)pdfInfo.get_Pages(1).MediaBox.Right;
                ydim = (int)pdfInfo.get_Pages(1).MediaBox.Bottom;
            }
            catch (Exception)
            {
            }

            paperSize = PaperSize(xdim + " " + ydim);
            // Only 0 and 90 are recognised; any other rotation keeps the default "P".
            switch (rotation)
            {
                case 0:
                    orientation = "P";
                    break;
                case 90:
                    orientation = "L";
                    break;
            }

            // Example: a 612 by 792 page with rotation 90 gives Letter-L.pdf.
            string result = paperSize + "-" + orientation + ".pdf";
            return Server.MapPath("~/DefaultDocuments/" + result);
        }

        // Move the file to Skyline Upload directory
        private void MoveFileToSkyline(Guid tempDocID)
        {
            try
            {
                // Moves ~/Concatenation/<id>.pdf into the portal's upload directory; an
                // IOException, such as an existing target, is ignored while other exceptions
                // propagate.
                File.Move(Server.MapPath("~/Concatenation/" + tempDocID + ".pdf"), Path.Combine(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.Directory", PortalId), tempDocID + ".pdf"));
            }
            catch (IOException)
            {
            }
        }

        private string PaperSize(string val)
        {
            // Keys are "width height" in PDF points and must match exactly; most entries list
            // portrait dimensions only, so a landscape box like "842 595" falls to the A4 default.
            switch (val)
            {
                case "612 792": 
                    return "Letter";
                case "792 1224":
                    return "Tabloid";
                case "1224 792":
                    return "Ledger";
                case "612 1008": 
                    return "Legal";
                case "396 612": 
                    return "Statement";
                case "540 720": 
                    return "Executive";
                case "1190 1684":
                    return "A2";
                case "842 1190":
                    return "A3";
                case "595 842": 
                    return "A4";
                case "420 595":  
                    return "A5";
                case "729 1032": 
                    return "B4";
                case "516 729":
                    return "B5";
                case "612 936":
                    return "Folio";
                case "610 780": 
                    return "Quarto";
                case "907 1276":
                    return "A3Extra";
                default:
                    return "A4"; 
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Fires when a new document is selected in the listbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ListBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get selected value
            var directory = ListBoxFiles.SelectedValue;
            // The value is the document's directory under the working folder and the text its
            // title.
            string documentTitle = ListBoxFiles.SelectedItem.Text;
            BindThumbnails(directory, documentTitle);
        }

        protected void UxButtonDelete_OnClick(object sender, EventArgs e)
        {
            // Get list of checked pages
            List<string> lstCheckedOut = new List<string>();
            foreach (RadListViewDataItem item in UxThumnails.Items)
            {
                // Controls are found by ID in each list view item; the label text is the page
                // label produced by BindThumbnails.
                var label = item.FindControl("UxLabelPageNUmber") as Label;
                var chkCheckOut = item.FindControl("UxCheckboxDoc") as CheckBox;
                if (chkCheckOut.Checked)
                {
                    var val = label.Text;
                    var blank = label.Attributes["style"];
                    // The red style set by UxThumnails_ItemDataBound is the only sign that a
                    // thumbnail is a blank, so this style text must stay in step with that
                    // handler.
                    if (!string.IsNullOrEmpty(blank) && blank.Contains("color: Red"))
                    {
                        lstCheckedOut.Add(val + "_blank");
                    }
                    else
                    {
                        lstCheckedOut.Add(val);
                    }
                }
            }
            
            // nothing selected
            if (lstCheckedOut.Count == 0)
                return;
            
            var tempPath = string.Empty;
            // Delete items
            var path = ListBoxFiles.SelectedValue;
            if (string.IsNullOrEmpty(path))
                return;
            
            tempPath = Server.MapPath("~/Concatenation/" + CurrentUserGuid + "/" + path);

            // Names are rebuilt by padding: "3" gives 00003.jpg, "3_blank" gives 00003_blank.jpg,
            // and the empty label of a leading blank becomes "_blank", padded to 00000_blank.jpg.
            foreach (string item in lstCheckedOut)
            {
                string file;
                if (item.Contains("_blank"))
                {
                    file = item.PadLeft(11, '0') + ".jpg";
                }
                else
                {
                    file = item.PadLeft(5, '0') + ".jpg";
                }
                var filePath = Path.Combine(tempPath, file);

                // A missing file ends the whole handler, skipping the remaining items and the
                // rebind.
                if (!File.Exists(filePath))
                    return;

                // Only the working image is deleted; the merge step reads its absence as a page to
                // remove from the PDF.
                File.Delete(filePath);
            }

            // Bind the book
            BindThumbnails(path, HidDocName.Value);
        }

        protected void UxButtonAddPage_Click(object sender, EventArgs e)
        {
            // Directory
            var directory = ListBoxFiles.SelectedValue;
            if (string.IsNullOrEmpty(directory))
                return;
            
            // if count < 1 return
            List<string> lstChecked = new List<string>();
            foreach (RadListViewDataItem item in UxThumnails.Items)
            {
                var label = item.FindControl("UxLabelPageNUmber") as Label;
                var chkCheckOut = item.FindControl("UxCheckboxDoc") as CheckBox;
                if (chkCheckOut.Checked)
                {
                    var val = label.Text;
                    lstChecked.Add(val);
                }
            }
            
            if (lstChecked.Count == 0)
                return;

            var path = Server.MapPath("~/Concatenation/" + CurrentUserGuid + "/" + directory);

            foreach (string item in lstChecked)
            {
                // Each checked label is turned back into a page image name, "7" giving 00007.jpg;
                // labels without such a file are skipped.
                var file = item.PadLeft(5, '0') + ".jpg";
                var filePath = Path.Combine(path, file);
                if (!File.Exists(filePath))
                    continue;

                int width;
                int height;
                using (var image = System.Drawing.Image.FromFile(filePath))
                {
                    width = image.Width;
                    height = image.Height;
                }
                string blankDoc;
                
                // The blank's shape follows the page image: taller than wide takes the portrait
                // blank, square or wider the landscape one.
                if (height > width)
                {
                    blankDoc = Server.MapPath("~/booklet/images/blank_portrait.jpg");
                }
                else
                {
                    blankDoc = Server.MapPath("~/booklet/images/blank_landscape.jpg");
                }

                // A missing template ends the handler without rebinding.
                if (!File.Exists(blankDoc))
                    return;

                // Before page n is stored as after page n - 1: page 1 with Before gives
                // 00000_blank.jpg, the leading blank the merge step puts at position 1, while
                // After gives 00001_blank.jpg.
                var imageNumber = Convert.ToInt32(item);
                if (UxBefore.Checked)
                    imageNumber--;

                var imageName = imageNumber.ToString().PadLeft(5, '0') + "_blank.jpg";

                string outputFile = Path.Combine(path, imageName);
                // At most one blank per position; an existing one is left as it is.
                if (!File.Exists(outputFile))
                {
                    File.Copy(blankDoc, outputFile);
                }
            }

            // Bind the book
            BindThumbnails(directory, HidDocName.Value);
        }


        protected void UxBook_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            HtmlGenericControl test = e.Item.FindControl("UxPageTitle") as HtmlGenericControl;
            ListItem listItem = e.Item.DataItem as ListItem;
            // Only the first page of each run of pages with the same title gets a rel attribute
            // naming the document; after binding, HidDocName keeps the last title seen.
            if (HidDocName.Value != listItem.Text)
            {
                HidDocName.Value = listItem.Text;
                test.Attributes.Add("rel", HidDocName.Value);
            }
        }

        protected void ListBoxFiles_Reordered(object sender, RadListBoxEventArgs e)
        {
            Hashtable ht = new Hashtable();

            var items = ListBoxFiles.Items.ToList();
            foreach (RadListBoxItem item in items)
            {
                var directory = item.Value;
                var documentTitle = item.Text;
            }
        }


        #endregion


        protected void UxThumnails_ItemDataBound(object sender, RadListViewItemEventArgs e)
        {
            // Change color of blank thumbnail images
            System.Web.UI.WebControls.Image item = e.Item.FindControl("UxImageThumbnail") as System.Web.UI.WebControls.Image;
            Label test = e.Item.FindControl("UxLabelPageNUmber") as Label;

            var url = item.ImageUrl;
            // Blank images are those whose URL contains "_blank"; their page label is styled red,
            // which UxButtonDelete_OnClick reads back.
            if (url.Contains("_blank"))
            {
                test.Attributes.Add("style", "color: Red; border: 1px solid Red; background-color: White");
            }
        }

        /// <summary>
        /// Rebuilds the book from the list box order and the working folder, picking up reorders,
        /// deletions and added blanks.
        /// </summary>
        protected void UxButtonReload_Click(object sender, EventArgs e)
        {
            // Reload the book
            BindBook();
        }

        public void ShowMessageBox(string message, string title)
        {
            // Shows the message as an Ajax alert and also in the error panel with its title.
            RadAjaxPanel1.Alert(message);
            PanelError.Visible = true;
            LabelErrorMessageTitle.Text = title;
            LabelErrorMessage.Text = message;
        }
    }
}
