namespace Zalrivex.Skyline.Web.Pages.Manager
{
    /// <summary>
    /// Wires the footer's submit button to the quote creator's AdminFooter1_submit (the page's own
    /// file declares the handler but never attaches it).
    /// </summary>
    public partial class Admin_QuoteCreator
    {
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            this.AdminFooter1.submit += this.AdminFooter1_submit;
        }
    }
}
