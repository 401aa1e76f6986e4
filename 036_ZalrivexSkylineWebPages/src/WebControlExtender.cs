/*
 * Searches a control tree depth-first for the first control with a matching ID, checking each node
 * before its children.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Zalrivex.Skyline.Web.Pages
{
    public static class WebControlExtender
    {
        public static Control FindControlRecursive(this Control root, string id)
        {
            if (root.ID == id)
            {
                return root;
            }

            foreach (Control control in root.Controls)
            {
                Control foundControl = FindControlRecursive(control, id);
                if (foundControl != null)
                {
                    return foundControl;
                }
            }

            // Null when no control in this subtree has the ID.
            return null;
        }
    }
}
