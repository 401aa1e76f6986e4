// Stand-in for Telerik's RadPersistenceManager: keeps the state of the page's tree views (the
// selected and the expanded nodes, by value) in the session under StorageProviderKey, and puts it
// back on LoadState.
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

namespace Telerik.Web.UI
{
    public class RadPersistenceManager : Control
    {
        public string StorageProviderKey { get; set; }

        /// <summary>
        /// Only the selected and expanded nodes of each RadTreeView on the page are saved, into
        /// session state. Telerik's manager saves the controls listed in its persistence settings
        /// through a storage provider, which by default is a file under App_Data.
        /// </summary>
        public void SaveState()
        {
            Page.Session["RadPersistenceManager:" + StorageProviderKey] = Trees(Page).ToDictionary(t => t.UniqueID,
                t => t.GetAllNodes().Where(n => n.Selected || n.Expanded).Select(n => (n.Selected ? "s:" : "e:") + n.Value).ToList());
        }

        public void LoadState()
        {
            var state = Page.Session["RadPersistenceManager:" + StorageProviderKey] as Dictionary<string, List<string>>;
            if (state == null)
                return;
            foreach (var tree in Trees(Page))
            {
                List<string> nodes;
                if (!state.TryGetValue(tree.UniqueID, out nodes))
                    continue;
                foreach (var node in tree.GetAllNodes())
                {
                    node.Selected = nodes.Contains("s:" + node.Value);
                    node.Expanded = node.Expanded || nodes.Contains("e:" + node.Value);
                }
            }
        }

        static IEnumerable<RadTreeView> Trees(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is RadTreeView)
                    yield return (RadTreeView)child;
                foreach (var tree in Trees(child))
                    yield return tree;
            }
        }
    }
}
