// Stand-in for Telerik.Web.UI's RadLabel (Telerik UI for ASP.NET AJAX is not available here):
// a plain Label.
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadLabel : Label
    {
        public RenderMode RenderMode { get; set; }
    }
}
