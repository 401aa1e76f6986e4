// Stand-in for the AJAX Control Toolkit's extender base (the toolkit is not available here): a
// control that renders nothing of its own and works on the control named by TargetControlID.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }

        protected Control FindSibling(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            return (NamingContainer ?? Page)?.FindControl(id);
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
