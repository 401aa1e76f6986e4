/*
 * A document type name and file extension, belonging to one portal or, when PortalId is null, to
 * none.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class DocumentType
    {
        public Guid DocumentTypeId { get; set; }
        public string DocumentType1 { get; set; }
        public string Extension { get; set; }
        public Guid? PortalId { get; set; }
    }
}
