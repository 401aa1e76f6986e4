/*
 * A named delivery template with a description, product XML and a Default flag; it belongs to one
 * portal or, when PortalId is null, to none.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class DeliveryTemplate
    {
        public Guid DeliveryTemplateId { get; set; }
        public Guid? PortalId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ProductXml { get; set; }
        public bool Default { get; set; }
    }
}
