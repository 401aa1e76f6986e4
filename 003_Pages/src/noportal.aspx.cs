using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Setup.Presentation;

public partial class NoPortal : System.Web.UI.Page
{
}
