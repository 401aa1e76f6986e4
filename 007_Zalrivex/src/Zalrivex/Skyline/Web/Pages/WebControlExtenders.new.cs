/*
 * Depth-first search of a control tree that checks the root, then each child subtree in order,
 * returning the first control whose ID equals id, or null if none does.
 */
using System.Web.UI;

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
            foreach (Control ctrl in root.Controls)
            {
                var foundCtrl = FindControlRecursive(ctrl, id);
                if (foundCtrl != null)
                {
                    return foundCtrl;
                }
            }
            return null;
        }
    }
}
