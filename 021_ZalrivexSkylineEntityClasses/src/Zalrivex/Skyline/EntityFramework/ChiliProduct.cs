/*
 * Links a document in a portal to a product, each by Guid, under its own key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ChiliProduct
    {
        public Guid ChiliProductId { get; set; }
        public Guid PortalId { get; set; }
        public Guid DocumentId { get; set; }
        public Guid ProductId { get; set; }
    }
}
