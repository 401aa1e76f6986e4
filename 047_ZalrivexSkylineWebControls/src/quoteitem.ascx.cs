/*
 * Renders one price quote for an order line as a tile or wide tile, with preview, download, accept
 * and reject controls. The hosting page supplies the data either as one positional
 * EntityCollection or through OrderDetailEntity and PriceQuoteEntity, plus layout settings such as
 * ViewType and Alternate. OnPreRender turns that state into control values, and writes the order
 * detail and price quote ids into hidden fields only when an order detail was bound. On a later
 * postback the accept and reject handlers read those hidden fields back, call the pricing or order
 * business layer and redirect to MyQuotes.aspx.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Globalization;

namespace Zalrivex.Skyline.Web.Controls
{
    public partial class QuoteItem : Zalrivex.Skyline.Web.Controls.ControlBase
        {
        
        
#region "Events"

        public delegate void DocumentClickedEventHandler(Guid documentId);
        public event DocumentClickedEventHandler DocumentClick;

        public delegate void AcceptClickedEventHandler(Guid OrderDetailID, Guid priceQuoteId);
        public event AcceptClickedEventHandler AcceptClicked;

      


        public delegate void RejectClickedEventHandler(Guid OrderDetailID);
        public event RejectClickedEventHandler RejectClicked;

#endregion
#region Declarations
bool allowrename = true;
public bool Previewed;
private Zalrivex.Skyline.EntityClasses.DocumentEntity document;
private Zalrivex.Skyline.EntityClasses.OrderDetailEntity orderdetail;
private Zalrivex.Skyline.EntityClasses.OrderEntity order;
private Zalrivex.Skyline.EntityClasses.PriceQuoteEntity priceQuote;

private string quotecommnet;
private string quoteprice;
private string orderdetailid;
private string orderid;
private string pid;

private DateTime orderdate;

private Zalrivex.Skyline.HelperClasses.EntityCollection entCollection;

private string cssclass;
private ViewType viewtype;
private bool alternate;
private bool mustpreview;
private bool allowpdfdownload = false;
#endregion

#region Properties
/// <summary>
/// Unpacks a positional collection: index 0 must hold the PriceQuoteEntity, index 1 the
/// OrderDetailEntity and index 3 the DocumentEntity, while index 2 is not read. A different layout
/// fails at the casts. The quote price and notes are cached as strings for rendering.
/// </summary>
public Zalrivex.Skyline.HelperClasses.EntityCollection EntityCollection {
    set {
        this.entCollection = value;


        this.document = (Zalrivex.Skyline.EntityClasses.DocumentEntity)this.entCollection[3];
        this.orderdetail = (Zalrivex.Skyline.EntityClasses.OrderDetailEntity)this.entCollection[1];
        this.order = this.orderdetail.Order;

        Zalrivex.Skyline.EntityClasses.PriceQuoteEntity PriceQuoteEntity = this.priceQuote = (Zalrivex.Skyline.EntityClasses.PriceQuoteEntity)this.entCollection[0];

        quotecommnet = PriceQuoteEntity.QuoteNotes.ToString();
        quoteprice = PriceQuoteEntity.Quote.ToString();
    }
}
public bool AllowPDFDownload {
    set { 
        allowpdfdownload = value; 
    }
}
public string DocumentId {
    get { return hidId.Value; }
}
public string DocumentName {
    get { return this.lblRename.Text; }
}

public bool MustPreview {
    set {
        mustpreview = value; 
    }
}
/// <summary>
/// Stores the view and derives the panel's CSS class. Tile2 maps to "Tile", TileWide2 maps to
/// "TileWide", and any other value uses its own name. Both variants of a layout therefore share
/// styling, while viewtype still tells them apart.
/// </summary>
public ViewType ViewType {
    set {
        viewtype = value;
        if (viewtype == ViewType.Tile2) { cssclass = ViewType.Tile.ToString(); }
        else if (viewtype == ViewType.TileWide2) { cssclass = ViewType.TileWide.ToString(); }
        else { cssclass = value.ToString(); }
    }
}
/// <summary>
/// DocumentEntity EntityProperty, populates fields from the document property when set.
/// </summary>
/// <returns></returns>
public Zalrivex.Skyline.EntityClasses.DocumentEntity DocumentEntity {
    get { return this.document; }
    set {
        this.document = value;
    }
}

public Zalrivex.Skyline.EntityClasses.OrderDetailEntity OrderDetailEntity {
    get { return this.orderdetail; }
    set {
        this.orderdetail = value;
        this.order = value.Order;
        // Looks up the document by id when the order detail has one. Otherwise it clears any
        // document set earlier, so setting this property after DocumentEntity replaces that
        // document.
        if (this.orderdetail.DocumentId != null) {
            this.document = Zalrivex.Skyline.BusinessLayer.DocumentManager.GetDocument(orderdetail.DocumentId.Value);
        } else {
            document = null;
        }
    }
}

public Zalrivex.Skyline.EntityClasses.PriceQuoteEntity PriceQuoteEntity {
    get { return this.priceQuote; }
    set {
        // Refreshes the cached price and notes strings. QuotePrice and QuoteCommnet set afterwards
        // still override them.
        this.priceQuote = value;
        this.quoteprice = priceQuote.Quote.ToString();
        this.quotecommnet = priceQuote.QuoteNotes.ToString();

    }
}

public string QuotePrice {
    get { return quoteprice; }
    set {
        this.quoteprice = value;
    }
}

public string QuoteCommnet {
    get { return quotecommnet; }
    set {
        this.quotecommnet = value;
    }
}

public string OrderDetailID { get { return null; } set { } }


/// <summary>
/// PopulateDetails overwrites this during prerender whenever an order detail is bound.
/// </summary>
public bool OwnerViewing { get; set; }
public bool AllUsersHaveFullControlOverLibrary { get; set; }

public string DocumentType {
    get { return this.hfDocType.Value; }
}
public string AcceptImage {
    get { return "buttons/accept.png"; }
}

public string AcceptImageOver {
    get { return "buttons/accept.png"; }
}

public string RejectImage {
    get { return "buttons/reject.png"; }
}
public string RejectImageOver {
    get { return "buttons/reject.png"; }
}



public string CssClass { get { return cssclass; } }

public bool Alternate {
    set { this.alternate = value; }
}
/// <summary>
/// OnPreRender appends this to CssClass. For example, Tile view with Alternate set gives "Tile
/// alternate".
/// </summary>
public string AlternateCss {
    get {
        if (alternate) {
            return "alternate";
        }
        return "";
    }
}

public bool AllowRename {
    get { return this.allowrename; }
    set { this.allowrename = value; }
}
#endregion

#region "Events"
protected override void  Page_Load(object sender, System.EventArgs e)
{
    base.Page_Load(sender, e);
}

protected override void  OnPreRender(System.EventArgs e)
{
    // Tooltips are set only on first load. On postbacks the values kept in view state are reused.
    if (IsPostBack == false) {
        TranslateUi();
    }
    base.OnPreRender(e);

    if (document != null) {
        // This must run before PreviewURL is called below, because PreviewURL reads the document
        // id back from this hidden field.
        hidId.Value = document.DocumentId.ToString();
        hfDocType.Value = document.FinalExtension;
    }
    // Filled only where the page binds the item; a postback that doesn't rebind renders the values kept in view state.
    if (orderdetail != null) {
        
        // Also keeps the id as a string for the job ticket popup script below.
        HiOrderDetailId.Value = orderdetailid = orderdetail.OrderDetailId.ToString();

        // Assumes a price quote was supplied alongside the order detail. The accept handler later
        // reads this id back.
        HiPriceQuoteId.Value = priceQuote.PriceQuoteId.ToString();

        pid = this.order.PortalId.ToString();
        orderid = order.ShortOrderId.ToString();

        orderdate = Convert.ToDateTime(order.OrderDate, System.Globalization.CultureInfo.CurrentCulture);

        // Falls back to the JDF document name when no document is attached.
        lblRename.Text = document == null ? orderdetail.JdfDocumentName : document.FileName;
        ThumbLink1.NavigateUrl = PreviewURL(false);
        lnkPreview.Attributes.Add("onclick", "window.open('/Printstation/Jobticket.aspx?orderDetailId=" + orderdetailid + "&Pid=" + pid + "','','width=750, height=400, toolbar=0,scrollbars=yes,');");
        if ((document != null)) {
            // Zip documents keep the popup script but get no link target or tooltip. With no
            // document, the link shows a transparent spacer instead.
            if (document.FinalExtension.ToLower().Equals(".zip")) {
                lnkPreview.NavigateUrl = string.Empty;
                lnkPreview.ToolTip = string.Empty;
            }
        } else {
            lnkPreview.NavigateUrl = string.Empty;
            lnkPreview.ImageUrl = "/images/TransparentSpacer.gif";
            lnkPreview.ToolTip = string.Empty;
        }
        // The right-hand button shows only in the wide views. PopulateDetails also turns it on for
        // TileWide2.
        RightHandButton.Visible = viewtype == ViewType.TileWide || viewtype == ViewType.TileWide2;
       

        // Because | binds tighter than &&, this reads as (pdf or zip) and (Tile2 or TileWide2). A
        // .pdf in Tile view stays hidden, while a .zip in TileWide2 is shown. Without a document
        // the thumbnail always shows the no-preview image.
        if ((document != null)) { ThumbLink1.Visible = document.FinalExtension.ToLower().Equals(".pdf") | document.FinalExtension.ToLower().Equals(".zip") && viewtype == ViewType.Tile2 | viewtype == ViewType.TileWide2; } else {
            ThumbLink1.Visible = true;

            ThumbLink1.ImageUrl = "/images/NoPreview.png";
        }

        if ((document  != null) && (ThumbLink1.Visible))
        {
            if (document.FinalExtension.ToLower().Equals(".zip")) {
                ThumbLink1.ImageUrl = "/images/zipbig.png";
            } else {
                // Other extensions show the 00001.jpg image from the document's folder under
                // /Documents.
                ThumbLink1.ImageUrl = "/Documents/" + document.DocumentId + "/00001.jpg";
            }

        }
        if ((document != null)) {
            lnkDownload.Visible = allowpdfdownload;

            if (lnkDownload.Visible) {
                // Only exact ".pdf" and ".zip" values get a URL and icon here, since this
                // comparison is not lowered like the checks above.
                switch (document.FinalExtension) {
                    case ".pdf":
                        lnkDownload.NavigateUrl = "../pdf.pdf?id=" + document.DocumentId.ToString();
                        lnkDownload.ImageUrl = "~/images/doctypes/pdf.gif";
                        break;
                    case ".zip":
                        lnkDownload.NavigateUrl = "../FileTypes/ZIP.aspx?docid=" + document.DocumentId.ToString();
                        lnkDownload.ImageUrl = "~/images/doctypes/zip.gif";
                        break;
                }
            }

        } else {
            lnkDownload.Visible = false;
        }
       
        
        // With Alternate unset this yields the class name plus a trailing space, e.g. "TileWide ".
        pnlLibraryItem.CssClass = this.CssClass + " " + AlternateCss;

        PopulateDetails();

       

        // Shown only in Tile2 and the wide views, and only when the notes are non-empty.
        lblQuoteComment.Visible = ( viewtype == ViewType.TileWide || viewtype == ViewType.TileWide2 || viewtype == ViewType.Tile2) && quotecommnet.Length > 0;
        lblQuoteComment.Text = orderid;


        lblQuotePrice.Visible = true;

        description.Text = quotecommnet;


        Created.Text = orderdate.ToShortDateString();

        // Parses the cached string in the current culture, the same culture Quote.ToString used,
        // and prints two decimals. For example, 12.5 becomes "12.50".
        string quote = String.Format("{0:0.00}", decimal.Parse(quoteprice));

        lblQuotePrice.Text = quote;
        //buttons
        AcceptHyperLink.Text = Zalrivex.Skyline.Translations.Website.Approve;
        rejectbutton.Text = Zalrivex.Skyline.Translations.Website.Reject;

        if (document != null) {
            if (document.OrderInformationPresent) {
                if (Zalrivex.Skyline.BusinessLayer.DocumentManager.DocumentAttachedToTemplateProduct(document.DocumentId))
                {
                    return;
                }
            }
        }
    }
}
#endregion

/// <summary>
/// Derives the owner and full-control flags from the document's library by comparing the library
/// owner with the current user's guid. With no document, or a document without a library, both
/// flags become false. In TileWide2 it also shows the created-date item and the right-hand button.
/// </summary>
private void PopulateDetails()
{
    if (document != null) {
        if (document.LibraryId != null) {
            Zalrivex.Skyline.EntityClasses.LibraryEntity theLibrary = Zalrivex.Skyline.BusinessLayer.LibraryManager.GetLibrary(document.LibraryId.Value);
            OwnerViewing = theLibrary.OwnerId == CurrentUserGuid;
            AllUsersHaveFullControlOverLibrary = theLibrary.AllUsersHaveFullControl;
        } else {
            OwnerViewing = false;
            AllUsersHaveFullControlOverLibrary = false;
        }
    } else {
        OwnerViewing = false;
        AllUsersHaveFullControlOverLibrary = false;
    }
    lblQuoteComment.Text =QuoteCommnet;

    if (viewtype == ViewType.TileWide2) {
        CreatedLi.Visible = true;
        RightHandButton.Visible = true;
    }
}

/// <summary>
/// Reloads the document from the id in hidId, replacing the document field. It builds a script URL
/// such as javascript:DocumentPreview('&lt;id&gt;',false,3) for a three-page document. With no id
/// it returns an empty string.
/// </summary>
private string PreviewURL(bool showorder)
{
    string previewUrl = string.Empty;

    if (hidId.Value != string.Empty) {
        document = (Zalrivex.Skyline.EntityClasses.DocumentEntity)Zalrivex.Skyline.BusinessLayer.DocumentManager.GetDocument(new Guid(hidId.Value));

        previewUrl = "javascript:DocumentPreview('" + document.DocumentId.ToString() + "'," + showorder.ToString().ToLower() + "," + document.NumberOfPages.ToString() + ")";
    }
    return previewUrl;
}

private void TranslateUi()
{
    lnkPreview.ToolTip = Zalrivex.Skyline.Translations.Common.PreviewDocument;
    lnkDownload.ToolTip = Zalrivex.Skyline.Translations.Common.DownloadPdf;
}
#region Events
/// <summary>
/// Runs on postback, when hidId holds the value rendered earlier, and redirects the browser to the
/// preview script URL.
/// </summary>
protected void ClickableThumb_Click(object sender, ImageClickEventArgs e)
{
    Response.Redirect(PreviewURL(false));
}
 
#endregion
/// <summary>
/// Both ids come from hidden fields filled in OnPreRender. An empty field makes the Guid
/// constructor throw before the quote is approved.
/// </summary>
protected void AcceptHyperLink_Click(object sender, EventArgs e)
{
    Zalrivex.Skyline.BusinessLayer.PricingManager.ApproveAQuote(new Guid(HiPriceQuoteId.Value), new Guid(HiOrderDetailId.Value));
    Response.Redirect("MyQuotes.aspx");

}
/// <summary>
/// Rejecting deletes the order detail identified by the hidden field, then returns to the quotes
/// list.
/// </summary>
protected void RejectHyperLink1_Click(object sender, EventArgs e)
{
    Zalrivex.Skyline.BusinessLayer.OrderManager.DeleteOrderDetail(new Guid(HiOrderDetailId.Value));
    Response.Redirect("MyQuotes.aspx");

}
/// <summary>
/// Takes the same steps as RejectHyperLink1_Click, for the reject button whose text is set in
/// OnPreRender.
/// </summary>
protected void rejectbutton_Click(object sender, EventArgs e)
{
    Zalrivex.Skyline.BusinessLayer.OrderManager.DeleteOrderDetail(new Guid(HiOrderDetailId.Value));
    Response.Redirect("MyQuotes.aspx");

}
}

}
