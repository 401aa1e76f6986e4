/*
 * Loads the print and media option lists for one portal from the database and stores them on
 * Global for later binding. A global configuration flag is read first, and when it is set to true
 * the portal is ignored so the shared default rows are loaded instead. Each product-element list
 * is filtered by an exact Type string and sorted by its order column. The paper list comes from a
 * separate table and is sorted by name. Every list is a separate query run on the same context,
 * one after another.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.DatabaseLayer;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Admin_Orders : ManagerBasePage
    {
        /// <summary>
        /// The context must still be open when this is called. Reassigning portalId only changes
        /// the local copy, so the caller's value is unchanged.
        /// </summary>
        private static void PopulateMediaOptions(Guid? portalId, SkylineEntities context)
        {
            // Lowercasing the key makes the key match case-insensitive, and only the global row,
            // with a null PortalId, is read. No matching row gives null, which leaves portalId as
            // passed.
            var option = context.Configurations.Where(c => c.Key.ToLower() == "formscreator.usedefault" && c.PortalId == null).Select(c => c.Value).FirstOrDefault();
            // This guard keeps ToLower from running on a missing value.
            if (option != null)
            {
                // A value of "True" lowercases to "true" and switches every query below to the
                // defaults. Any other text, such as "yes", keeps the portal's own rows.
                if (option.ToLower() == "true")
                    portalId = null;
            }

            // Each list is reassigned on every call, and Global holds one set per user session, so the
            // last portal loaded replaces earlier ones. When portalId is null, EF's default null
            // semantics match rows whose PortalId is null, which are the shared defaults. A type
            // with no rows gives an empty list, not null.
            Global.BindingOptions = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Binding")
                .OrderBy(pe => pe.order)
                .ToList();

            // The six custom document lists differ only in the numeric suffix of their Type
            // string.
            Global.CustomDocumentOptions1 = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions1")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.CustomDocumentOptions2 = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions2")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.CustomDocumentOptions3 = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions3")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.CustomDocumentOptions4 = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions4")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.CustomDocumentOptions5 = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions5")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.CustomDocumentOptions6 = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "CustomDocumentOptions6")
                .OrderBy(pe => pe.order)
                .ToList();

            // The Type literal here is the singular "DeliveryMethod", and it must match the stored
            // value exactly.
            Global.DeliveryMethods = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "DeliveryMethod")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.Scaling = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Scaling")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.FoldingOptions = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Folding")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.HolePunchOptions = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "HolePunch")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.LaminatingOptions = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Laminating")
                .OrderBy(pe => pe.order)
                .ToList();

            // Printed sides are ordered like the rest, by the order column rather than
            // alphabetically.
            Global.PrintedSides = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "PrintedSides")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.PrinterTypes = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "PrinterType")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.PriorityOptions = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Priority")
                .OrderBy(pe => pe.order)
                .ToList();

            Global.StaplingOptions = context
                .ProductElements
                .Where(pe => pe.PortalId == portalId && pe.Type == "Stapling")
                .OrderBy(pe => pe.order)
                .ToList();

            // This query has no Type filter, so every control item for the portal is included, and
            // it is sorted by Name instead of order.
            Global.PaperList = context
                .ProductControlItems
                .Where(pci => pci.PortalId == portalId)
                .OrderBy(pci => pci.Name)
                .ToList();
        }
    }
}
