/*
 * Places a product in a portal, with an integer Order that gives its position there.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class PortalProduct
    {
        public Guid PortalProductId { get; set; }
        public Guid PortalId { get; set; }
        public Guid ProductId { get; set; }
        public int Order { get; set; }
    }
}
