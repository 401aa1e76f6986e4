/*
 * User control header that, on each page load, sets its BackButton hyperlink's text to the shared
 * translated Back string.
 */
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Translations;

/// <summary>
///		Summary description for ManagerHeader.
/// </summary>
public class WebControls_ManagerHeader : UserControl
{
    protected HyperLink BackButton;

    protected void Page_Load(System.Object sender, System.EventArgs e)
    {
        this.BackButton.Text = Zalrivex.Skyline.Translations.Common.Back;
    }
}
