/*
 * Page class built on BasePage; its generated partial adds session state, Profile and Master
 * accessors.
 */
using Zalrivex.Skyline.Utility;
using Zalrivex.Skyline.Web.Pages;
using System.Web;
using System.Web.UI.WebControls;

public partial class pullprint_Default : BasePage
{

    private void Translate()
    {
    }

    private void CreateUi()
    {
    }
}
