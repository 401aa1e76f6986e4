/*
 * Loads option lists for one portal from the entity context into properties of Global, for use by
 * the Approval page. A single configuration row that belongs to no portal can send every query to
 * rows with a null PortalId instead. Each product-element list comes from its own query, filtered
 * by portal and a Type string and ordered by the order column. The paper list comes from a
 * separate table and is sorted by name.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using System.Data;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.DatabaseLayer;
using System.Web.SessionState;
using Zalrivex.Skyline.EntityFramework;
using System.Data.Entity;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Approval : BasePage, IRequiresSessionState
    {
        /// <summary>
        /// Fills the user's Global option lists for one portal. Each list is replaced by a fresh
        /// query result, so the values from any earlier call are discarded, and a type with no rows
        /// leaves an empty list, never null.
        /// </summary>
        private static void PopulateMediaOptions(Guid? portalId, SkylineEntities context)
        {
            // Only a configuration row with no portal is read. The key is lowercased before
            // comparison, so "FormsCreator.UseDefault" also matches. There is no OrderBy, so if
            // several rows match, which one FirstOrDefault returns is not fixed. With no matching
            // row the setting is null.
            string formsCreatorSetting = context.Configurations
                .Where(c => c.Key.ToLower() == "formscreator.usedefault" && c.PortalId == null)
                .Select(c => c.Value)
                .FirstOrDefault();

            // The null check guards the ToLower call. The match ignores case, so "True" or "TRUE"
            // switch to defaults, while "1" or "yes" leave the caller's portal in use.
            if (formsCreatorSetting != null
                && formsCreatorSetting.ToLower() == "true")
            {
                // This changes only the local parameter; the caller's value is unchanged. Every
                // query below now compares PortalId against null instead of the caller's portal. A
                // caller that already passes null gets the same result.
                portalId = null;
            }

            // Each assignment runs its own query when ToList is called, so this method makes
            // seventeen database round trips. The Type values must match the stored strings
            // exactly. Rows with equal order values have no fixed order among themselves.
            Global.BindingOptions = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Binding")
                .OrderBy(pe => pe.order)
                .ToList();
            // The six numbered custom lists differ only in the Type string and in the property
            // they fill.
            Global.CustomDocumentOptions1 = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions1")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.CustomDocumentOptions2 = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions2")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.CustomDocumentOptions3 = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions3")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.CustomDocumentOptions4 = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions4")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.CustomDocumentOptions5 = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions5")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.CustomDocumentOptions6 = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions6")
                .OrderBy(pe => pe.order)
                .ToList();
            // Type values do not always equal the property names. For example, "DeliveryMethod"
            // fills DeliveryMethods and "Folding" fills FoldingOptions.
            Global.DeliveryMethods = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "DeliveryMethod")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.Scaling = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Scaling")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.FoldingOptions = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Folding")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.HolePunchOptions = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "HolePunch")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.LaminatingOptions = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Laminating")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.PrintedSides = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "PrintedSides")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.PrinterTypes = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "PrinterType")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.PriorityOptions = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Priority")
                .OrderBy(pe => pe.order)
                .ToList();
            Global.StaplingOptions = context.ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Stapling")
                .OrderBy(pe => pe.order)
                .ToList();
            // This query has no Type filter, so every control item for the portal is included.
            // Unlike the lists above, it is ordered by Name rather than by the order column.
            Global.PaperList = context.ProductControlItems
                   .Where(pci => pci.PortalId == portalId)
                   .OrderBy(pci => pci.Name)  // Sort by the Name property
                   .ToList();
        }
    }
}
