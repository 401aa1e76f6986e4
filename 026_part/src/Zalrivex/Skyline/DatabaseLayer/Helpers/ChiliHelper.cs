using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// What a portal does with the Chili publisher's documents: the workspace, view preference and
    /// PDF export setting assigned to each document (with the portal's defaults, kept as portal
    /// settings), the product a document is ordered as, and the working copies the editor pages
    /// make (ChiliTemps), deleted from the server later.
    /// </summary>
    public class ChiliHelper
    {
        const string DefaultWorkspaceKey = "Chili.DefaultWorkspace";
        const string DefaultViewKey = "Chili.DefaultView";
        const string DefaultPdfKey = "Chili.DefaultPdfExport";

        /// <summary>Records a working copy made on the server.</summary>
        public static void AddChiliTemp(SkylineEntities context, Guid documentId)
        {
            context.ChiliTemps.Add(new ChiliTemp { ChiliTempId = documentId, Created = DateTime.Now });
            context.SaveChanges();
        }

        /// <summary>The working copies made at least <paramref name="days"/> days ago.</summary>
        public static List<Guid> GetTempFilesToDelete(SkylineEntities context, int days)
        {
            var before = DateTime.Now.AddDays(-days);
            return context.ChiliTemps.Where(t => t.Created <= before).Select(t => t.ChiliTempId).ToList();
        }

        public static void DeleteTempFile(SkylineEntities context, Guid documentId)
        {
            context.ChiliTemps.RemoveRange(context.ChiliTemps.Where(t => t.ChiliTempId == documentId).ToList());
            context.SaveChanges();
        }

        /// <summary>The documents that the portal sells as a product (ChiliProducts).</summary>
        public static List<Guid> GetAssignedProducts(SkylineEntities context, Guid portalId)
        {
            return context.ChiliProducts.Where(p => p.PortalId == portalId).Select(p => p.DocumentId).ToList();
        }

        /// <summary>The product a document is ordered as (the first portal's assignment).</summary>
        public static ChiliProduct GetAssignedProduct(SkylineEntities context, Guid documentId)
        {
            return context.ChiliProducts.FirstOrDefault(p => p.DocumentId == documentId);
        }

        public static ChiliDocumentWorkspace GetAssignedWorkspace(SkylineEntities context, Guid documentId, Guid portalId)
        {
            return context.ChiliDocumentWorkspaces.FirstOrDefault(w => w.DocumentId == documentId && w.PortalId == portalId);
        }

        public static ChiliPdfSetting GetAssignedPdfSetting(SkylineEntities context, Guid documentId, Guid portalId)
        {
            return context.ChiliPdfSettings.FirstOrDefault(s => s.DocumentId == documentId && s.PortalId == portalId);
        }

        /// <summary>The id of the document's view preference; empty when none is assigned.</summary>
        public static string GetAssignedViewPreferenceId(SkylineEntities context, Guid documentId, Guid portalId)
        {
            var view = context.ChiliViewPreferences.FirstOrDefault(v => v.DocumentId == documentId && v.PortalId == portalId);
            return view == null ? string.Empty : view.ViewPreferenceId.ToString();
        }

        /// <summary>The name of the document's view preference; null when none is assigned.</summary>
        public static string GetAssignedViewPreference(SkylineEntities context, Guid documentId, Guid portalId)
        {
            var view = context.ChiliViewPreferences.FirstOrDefault(v => v.DocumentId == documentId && v.PortalId == portalId);
            return view == null ? null : view.ViewPreferenceName;
        }

        public static void AddWorkspaceToDocument(SkylineEntities context, Guid documentId, Guid workspaceId, string workspaceName, Guid portalId)
        {
            var row = GetAssignedWorkspace(context, documentId, portalId);
            if (row == null)
                context.ChiliDocumentWorkspaces.Add(row = new ChiliDocumentWorkspace { ChiliDocumentWorkspaceId = Guid.NewGuid(), DocumentId = documentId, PortalId = portalId });
            row.WorkspaceId = workspaceId;
            row.WorkspaceName = workspaceName;
            context.SaveChanges();
        }

        public static void AddViewToDocument(SkylineEntities context, Guid documentId, Guid viewPreferenceId, string viewPreferenceName, Guid portalId)
        {
            var row = context.ChiliViewPreferences.FirstOrDefault(v => v.DocumentId == documentId && v.PortalId == portalId);
            if (row == null)
                context.ChiliViewPreferences.Add(row = new ChiliViewPreference { ChiliViewPreferenceId = Guid.NewGuid(), DocumentId = documentId, PortalId = portalId });
            row.ViewPreferenceId = viewPreferenceId;
            row.ViewPreferenceName = viewPreferenceName;
            context.SaveChanges();
        }

        public static void AddPdfSettingToDocument(SkylineEntities context, Guid documentId, Guid pdfSettingId, string pdfSettingName, Guid portalId)
        {
            var row = GetAssignedPdfSetting(context, documentId, portalId);
            if (row == null)
                context.ChiliPdfSettings.Add(row = new ChiliPdfSetting { ChiliPdfSettingId = Guid.NewGuid(), DocumentId = documentId, PortalId = portalId });
            row.PdfSettingId = pdfSettingId;
            row.PdfSettingName = pdfSettingName;
            context.SaveChanges();
        }

        /// <summary>Takes the document's workspace away; false when it had none.</summary>
        public static bool RemoveAssignedWorkspace(SkylineEntities context, Guid documentId, Guid portalId)
        {
            var rows = context.ChiliDocumentWorkspaces.Where(w => w.DocumentId == documentId && w.PortalId == portalId).ToList();
            if (!rows.Any())
                return false;
            context.ChiliDocumentWorkspaces.RemoveRange(rows);
            context.SaveChanges();
            return true;
        }

        public static Guid GetDefaultWorkspace(SkylineEntities context, Guid portalId) => GetDefault(context, DefaultWorkspaceKey, portalId);

        public static Guid GetDefaultView(SkylineEntities context, Guid portalId) => GetDefault(context, DefaultViewKey, portalId);

        public static Guid GetDefaultPdfExport(SkylineEntities context, Guid portalId) => GetDefault(context, DefaultPdfKey, portalId);

        public static void SetDefaultWorkspace(SkylineEntities context, Guid portalId, Guid workspaceId) => ConfigHelper.SaveConfigString(DefaultWorkspaceKey, workspaceId.ToString(), portalId, context);

        public static void SetDefaultView(SkylineEntities context, Guid portalId, Guid viewPreferenceId) => ConfigHelper.SaveConfigString(DefaultViewKey, viewPreferenceId.ToString(), portalId, context);

        public static void SetDefaultPdf(SkylineEntities context, Guid portalId, Guid pdfSettingId) => ConfigHelper.SaveConfigString(DefaultPdfKey, pdfSettingId.ToString(), portalId, context);

        /// <summary>A default kept as the portal's setting; Guid.Empty when none is set.</summary>
        static Guid GetDefault(SkylineEntities context, string key, Guid portalId)
        {
            Guid id;
            return Guid.TryParse(ConfigHelper.GetPortalConfig(context, key, portalId), out id) ? id : Guid.Empty;
        }
    }
}
