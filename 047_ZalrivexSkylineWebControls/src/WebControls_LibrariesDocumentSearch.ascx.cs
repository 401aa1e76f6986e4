/*
 * Renders one document from a library search as a tile, a list row or a grid row, and raises
 * events when the user clicks its thumbnail, its library link or its selection checkbox. The
 * hosting list sets Document, ViewType, SearchKeyWords and the permission flags before rendering.
 * At pre-render the control stores the document id and extension in hidden fields, builds the
 * thumbnail, the rename link and the highlighted name, and in grid and upload-list views fills the
 * detail list. After a postback, DocumentId and DocumentType read those hidden fields back.
 * Subscribers are kept in private delegates that the click handlers invoke directly.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using System.Text.RegularExpressions;


namespace Zalrivex.Skyline.Web.Controls
{
    /// <summary>
    /// Displays a single document found by a library search
    /// </summary>
    public class WebControls_LibrariesDocumentSearch : ControlBase
    {
        #region Public Variables
        public delegate void DocumentClickedEventHandler(Guid documentId);
        public delegate void LibraryClickedEventHandler(Guid LibraryId);
        public delegate void selectedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Backing store for SearchKeyWords; each entry is highlighted in the document name and
        /// description, ignoring case.
        /// </summary>
        public string[] Searchkeywrod;
        public bool Previewed;
        
        #endregion Public Variables
        /// <summary>
        /// Invocation list behind DocumentClick. ClickableThumb_Click invokes it without a null
        /// check, so a handler must be attached before the thumbnail is clicked.
        /// </summary>
        private DocumentClickedEventHandler DocumentClickedEvent;
        /// <summary>
        /// Invoked by both library buttons with the Guid parsed from their CommandArgument.
        /// </summary>
        private LibraryClickedEventHandler LibraryClickedEvent;
        /// <summary>
        /// Invoked by chkDoc_CheckedChanged, which passes the checkbox and its event args through
        /// unchanged.
        /// </summary>
        private selectedEventHandler selectedEvent;
        #region Private Declarations
        private EntityFramework.Document document;
        /// <summary>
        /// CSS class name chosen by the ViewType setter and exposed through CssClass.
        /// </summary>
        private string cssclass;
        private ViewType viewtype;
        private bool alternate;
        private bool mustpreview;
        private bool allowpdfdownload;
        /// <summary>
        /// Rename is on by default. When the host turns it off, pre-render skips the rename block
        /// and the link keeps the visibility the markup gives it.
        /// </summary>
        private bool allowrename = true;
        public Boolean isWaterMarkEnabled ;
        public bool Selected, ShowCheckbox;
        #endregion Private Declarations

        #region Controls

        protected HiddenField hidId;
        protected HiddenField hfDocType;
        protected HtmlImage ThumbImage;
        protected HyperLink ThumbLink;
        protected ImageButton ClickableThumb;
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
        protected HtmlGenericControl uldocdetails_description1;
        protected LinkButton LibraryBtn;
        protected ImageButton LibraryImgBtn;
        protected HtmlGenericControl LibButton;
        protected Panel pnlLibraryItem;

        #endregion Controls

        #region Events

        /// <summary>
        /// Custom accessors keep subscribers in DocumentClickedEvent so the control can invoke them
        /// from its own handlers.
        /// </summary>
        public event DocumentClickedEventHandler DocumentClick
        {
            add
            {
                DocumentClickedEvent = (DocumentClickedEventHandler)System.Delegate.Combine(DocumentClickedEvent, value);
            }

            remove
            {
                DocumentClickedEvent = (DocumentClickedEventHandler)System.Delegate.Remove(DocumentClickedEvent, value);
            }
        }

        public event LibraryClickedEventHandler LibraryClick
        {
            add
            {
                LibraryClickedEvent = (LibraryClickedEventHandler)System.Delegate.Combine(LibraryClickedEvent, value);
            }

            remove
            {
                LibraryClickedEvent = (LibraryClickedEventHandler)System.Delegate.Remove(LibraryClickedEvent, value);
            }
        }

        public event selectedEventHandler ListItemSelected
        {
            add
            {
                selectedEvent = (selectedEventHandler)System.Delegate.Combine(selectedEvent, value);
            }

            remove
            {
                selectedEvent = (selectedEventHandler)System.Delegate.Remove(selectedEvent, value);
            }
        }

        #endregion Events

        #region PageProperties

        public string[] SearchKeyWords {
            get { return Searchkeywrod; }
            set { Searchkeywrod = value; }
        }

        public bool AllowPDFDownload
        {
            set { allowpdfdownload = value; }
        }

        public string DocumentId
        {
            get { return hidId.Value; }
        }

        public string DocumentName
        {
            get { return lblDocumentName.Text; }
        }

        public bool MustPreview
        {
            set { mustpreview = value; }
        }

        public ViewType ViewType
        {
            set
            {
                viewtype = value;
                // Tile items take the List class and upload-list items take the Grid class; every
                // other view uses its own name, so Grid gives "Grid".
                if (viewtype == ViewType.Tile)
                {
                    cssclass = ViewType.List.ToString();
                }
                else if (viewtype == ViewType.UploadList) // UploadList view
                {
                    cssclass = ViewType.Grid.ToString();
                }
                else
                {
                    cssclass = value.ToString();
                }
            }
        }

        public EntityFramework.Document Document
        {
            get { return document; }
            set { document = value; }
        }

		/// <summary>
		/// Set if the viewer is the document owner i.e. My Documents list
		/// </summary>
		public bool OwnerViewing { get; set; }
		/// <summary>
		/// Set if the Library has allow all users to have full control
		/// </summary>
		public bool AllUsersHaveFullControlOverLibrary { get; set; }

        public string DocumentType
        {
            get { return hfDocType.Value; }
        }

        public string AddToBasketImage
        {
            get
            {
                // Grey basket icon for a document never ordered, green once LastOrderedDate has a
                // value. Document must be set before this is read.
                if (!Document.LastOrderedDate.HasValue)
                {
                    return "buttons/basket-grey-20.png"; }
                else
                {
                    return "buttons/basket-green-20.png"; }
            }

        }

        public string AddToBasketImageOver
        {
            get
            {
                if (!Document.LastOrderedDate.HasValue)
                {
                    return "buttons/BasketOver.gif";
                }
                else
                {
                    return "buttons/BasketGreenOver.gif";
                }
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
            get
            {
                // Appended to the panel class at pre-render to give alternating rows a different
                // style.
                if (alternate)
                {
                    return "alternate";
                }

                return "";
            }
        }

        public bool AllowRename {
            get { return allowrename; }
            set { allowrename = value; }
        }

        #endregion PageProperties

        #region Control

        protected override void Page_Load(object sender, EventArgs e)
        {

            base.Page_Load(sender, e);
            // Event wiring is not persisted between requests, so the handlers are attached on
            // every load; without this the library buttons would not raise LibraryClick on
            // postback.
            LibraryBtn.Click += LibraryBtn_Click;
            LibraryImgBtn.Click += LibraryImgBtn_Click;

            

        }

        private void LibraryBtn_Click(object sender, EventArgs e)
        {
            LinkButton b = (LinkButton)sender;
            // CommandArgument holds the library id written at pre-render when the button was
            // rendered. new Guid throws if it is empty or not a Guid.
            LibraryClickedEvent(new Guid(b.CommandArgument));
        }
        private void LibraryImgBtn_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton b = (ImageButton)sender;
            LibraryClickedEvent(new Guid(b.CommandArgument));
        }

        protected void chkDoc_CheckedChanged(object sender, EventArgs e)
        {
            selectedEvent(sender, e);
            
        }
        
        public string highlight(string Description)
        {
            // Null or empty text is returned unchanged. Otherwise the whole text is HTML-encoded
            // first, so the inserted spans are the only markup in the result.
            if (string.IsNullOrEmpty(Description))
                return Description;
            Description = HttpUtility.HtmlEncode(Description);
            if (SearchKeyWords == null)
                return Description;
            foreach (string keyWord in SearchKeyWords)
            {
                // The keyword is encoded the same way before escaping, so it matches the encoded
                // text. "$0" keeps the matched casing; for example, keyword "tax" turns "Tax &
                // VAT" into "<span class="highlight">Tax</span> &amp; VAT".
                Description = Regex.Replace(Description, Regex.Escape(HttpUtility.HtmlEncode(keyWord)), String.Format("<span class=\"highlight\">{0}</span>", "$0"), RegexOptions.IgnoreCase);
            }
            return Description;
        }
        /// <summary>
        /// Highlights file names the same way; the bool only tells this overload apart from the
        /// description one. Only an empty string is returned early here.
        /// </summary>
        public string highlight(string Filename, bool flag)
        {
            if (Filename == string.Empty)
                return Filename;
            Filename = HttpUtility.HtmlEncode(Filename);
            if (SearchKeyWords == null)
                return Filename;
            foreach (string keyWord in SearchKeyWords)
            {
                Filename = Regex.Replace(Filename, Regex.Escape(HttpUtility.HtmlEncode(keyWord)), String.Format("<span class=\"highlight\">{0}</span>", "$0"), RegexOptions.IgnoreCase);
            }
            return Filename;
        }


        protected override void OnPreRender(EventArgs e)
        {
            // Captions are translated only on the first request and rely on view state to keep
            // their text on postbacks.
            if (!IsPostBack)
            {
                TranslateUi();
            }
            base.OnPreRender(e); 
            // Without a Document nothing document-specific is written, and only the tile sizing at
            // the end still applies.
            if (Document != null)
            {
                hidId.Value = Document.DocumentId.ToString();
                // The hidden fields let DocumentId and DocumentType answer after a postback, even
                // when the host has not set Document again.
                hfDocType.Value = Document.FinalExtension;


                if (allowrename)
                {
                    // The rename link shows only for the owner view or the uploader, and only in
                    // grid and upload-list views. OwnerViewing here still holds the host's value,
                    // because PopulateDetails assigns it later in this method. The
                    // non-short-circuit | always evaluates UploadedBy.
                    if (OwnerViewing | document.UploadedBy.Equals(CurrentUserGuid))
                    {
                        lnkRenameDocument.NavigateUrl = "../RenameDoc.aspx?id=" + Document.DocumentId.ToString();
                        lnkRenameDocument.ImageUrl = "/images/Edit.gif";
                        if (viewtype == ViewType.Grid || viewtype == ViewType.UploadList)
                        {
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

                // The displayed name is HTML-encoded and keyword-highlighted.
                lblDocumentName.Text = highlight(Document.FileName, false);

                // Document.LibraryId must have a value here, or .Value throws.
                LibraryImgBtn.CommandArgument = Document.LibraryId.Value.ToString();
                LibraryBtn.CommandArgument = Document.LibraryId.Value.ToString();

                // preview button
                
                ClickableThumb.Visible = ((document.FinalExtension.ToLower().Equals(".pdf")) | (document.FinalExtension.ToLower().Equals(".zip"))) &&
                                                viewtype == ViewType.Tile;
                // Only PDF and ZIP documents get a thumbnail. Tile view uses the clickable image
                // button, and other views except NoThumbnail use the link, so at most one of the
                // two is shown.
                ThumbLink.Visible = ((document.FinalExtension.ToLower().Equals(".pdf"))| (document.FinalExtension.ToLower().Equals(".zip"))) && viewtype != ViewType.NoThumbnail &&
                                            !(viewtype == ViewType.Tile);


                // Every thumbnail source follows the same rule: a fixed icon for ZIP files,
                // otherwise the first page image 00001.gif if it exists on disk, else 00001.jpg
                // without checking. The tile and non-tile branches differ only in their view.
                if (viewtype == ViewType.Tile)
                {
                    if (ThumbLink.Visible)
                    {

                        if (document.FinalExtension.ToLower().Equals(".zip"))
                        {
                            ThumbImage.Src = "/images/zipbig.png";
                        }
                        else
                        {
                            // MapPath turns the site-relative path into a disk path so the GIF can
                            // be checked. A document folder holding only 00001.jpg falls through
                            // to the JPG URL.
                            string file = Server.MapPath("/Documents/" + Document.DocumentId + "/00001.gif");
                            FileInfo file2 = new FileInfo(file);
                            if (file2.Exists)
                            {
                                ThumbImage.Src = "/Documents/" + Document.DocumentId + "/00001.gif";
                            }
                            else
                            {
                                ThumbImage.Src = "/Documents/" + Document.DocumentId + "/00001.jpg";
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
                            string file = Server.MapPath("/Documents/" + Document.DocumentId + "/00001.gif");
                            FileInfo file2 = new FileInfo(file);
                            if (file2.Exists)
                            {
                                ClickableThumb.ImageUrl = "/Documents/" + Document.DocumentId + "/00001.gif";
                            }
                            else
                            {
                                ClickableThumb.ImageUrl = "/Documents/" + Document.DocumentId + "/00001.jpg";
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
                            string file = Server.MapPath("/Documents/" + Document.DocumentId + "/00001.gif");
                            FileInfo file2 = new FileInfo(file);
                            if (file2.Exists)
                            {
                                ThumbImage.Src = "/Documents/" + Document.DocumentId + "/00001.gif";
                            }
                            else
                            {
                                ThumbImage.Src = "/Documents/" + Document.DocumentId + "/00001.jpg";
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
                            string file = Server.MapPath("/Documents/" + Document.DocumentId + "/00001.gif");
                            FileInfo file2 = new FileInfo(file);
                            if (file2.Exists)
                            {
                                ClickableThumb.ImageUrl = "/Documents/" + Document.DocumentId + "/00001.gif";
                            }
                            else
                            {
                                ClickableThumb.ImageUrl = "/Documents/" + Document.DocumentId + "/00001.jpg";
                            }
                        }
                    }
                }

                // Watermarking is on only when the portal setting equals "true", in any case; any
                // other value turns it off.
                if (ConfigHelper.GetConfig(Web.Pages.Global.GlobalConfigs, "security.watermarkingenabled", PortalId).ToLower()
                    == "true")
                    isWaterMarkEnabled = true;
                else
                    isWaterMarkEnabled = false;

                // Joins the view class and the alternate class, for example "Grid alternate", or
                // "List " for a plain row. Tile view clears it again at the end of this method.
                pnlLibraryItem.CssClass = this.CssClass + " " + this.AlternateCss;
                
                if (viewtype == ViewType.Grid || viewtype == ViewType.UploadList)
                {
                    // The detail fields are loaded only in the views that show them.
                    PopulateDetails();
                }

                // The description appears only in grid and upload-list views, and only when it is
                // not empty.
                Description.Visible = ((viewtype == ViewType.Grid || viewtype == ViewType.UploadList) & !string.IsNullOrEmpty(document.Description));
            }

            // Tile layout is applied even without a Document: a fixed 130-pixel width, a hidden
            // name and details, and no panel class.
            if (viewtype == ViewType.Tile)
            {
                ClickableThumb.Width = Unit.Pixel(130);
                lblDocumentName.Visible = false;
                pnlLibraryItem.Width = Unit.Pixel(130);
                pnlLibraryItem.CssClass = "";
                uldocdetails.Visible = false;
            }
        }


        private void PopulateDetails()
        {
            // Needs Document.LibraryId to have a value. The library supplies the owner and
            // full-control flags below and overwrites what the host set.
            LibraryEntity library = LibraryManager.GetLibrary(Document.LibraryId.Value);

            // The short date format follows the current culture.
            CreatedText.Text = Document.CreatedDate.ToShortDateString();
            PagesText.Text = Document.NumberOfPages.ToString();
            

            // The user name is HTML-encoded; an empty name leaves the label's existing text.
            if (!string.IsNullOrEmpty(Document.User.UserName))
            {
                UserText.Text = HttpUtility.HtmlEncode(Document.User.UserName); 
            }
            

            // The library name goes on the link button that raises LibraryClick.
            LibraryBtn.Text = HttpUtility.HtmlEncode(Document.Library.Name);
            SizeText.Text = LibraryManager.FileSizeDisplay(Document.FileSize);

            // These flags are set after the rename check in OnPreRender has run, so they only
            // affect code that reads them afterwards.
            OwnerViewing = (library.OwnerId == CurrentUserGuid);
            AllUsersHaveFullControlOverLibrary = library.AllUsersHaveFullControl;

            Description.Text = highlight(document.Description); 

            // Upload lists hide the created, pages, size and owner items even though they were
            // filled above.
            if (viewtype == ViewType.UploadList)
            {
                PagesLi.Visible = false;
                SizeLi.Visible = false;
                UserLi.Visible = false;
                CreatedLi.Visible = false;
            }

        }

        private string PreviewURL(bool showorder)
        {
            // Builds a javascript: call with the quoted id, a lower-case true or false, and the
            // page count. For showorder true and 12 pages it ends in ",true,12)".
            return "javascript:DocPreview('" + Document.DocumentId.ToString() + "'," + showorder.ToString().ToLower() + ","
                + Document.NumberOfPages.ToString() + ")";
        }

        #endregion Control


        private void TranslateUi()
        {
            // Captions of the four detail items, each followed by a colon and a space.
            Created.Text = Common.Created + ": ";
            Pages.Text = Common.Pages + ": ";
            Size.Text = Common.Size + ": ";
            User.Text = Common.Owner + ": ";
        }

        protected void ClickableThumb_Click(object sender, ImageClickEventArgs e)
        {
                // Uses the id stored in hidId when the control was last rendered; new Guid throws
                // if the field is empty.
                DocumentClickedEvent(new Guid(hidId.Value));
        }
    }

}
