namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ChiliDocumentWorkspace
    {
        public Guid ChiliDocumentWorkspaceId { get; set; }
        public Guid PortalId { get; set; }
    }
}
