/*
 * Records which Chili workspace applies to each portal and document, storing the workspace name
 * next to its Guid.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ChiliDocumentWorkspace
    {
        public Guid ChiliDocumentWorkspaceId { get; set; }
        public Guid PortalId { get; set; }
        public Guid DocumentId { get; set; }
        public Guid WorkspaceId { get; set; }
        public string WorkspaceName { get; set; }
    }
}
