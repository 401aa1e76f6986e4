/*
 * An extra named field value stored on a document, keyed to the document and to an
 * AdditionalFieldId, with an optional control number.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class DocumentAdditionalField
    {
        public Guid ID { get; set; }
        public Guid AdditionalFieldId { get; set; }
        public Guid DocumentId { get; set; }
        public string AdditionalFieldName { get; set; }
        public string AdditionalFieldValue { get; set; }
        public int? ControlId { get; set; }
    }
}
