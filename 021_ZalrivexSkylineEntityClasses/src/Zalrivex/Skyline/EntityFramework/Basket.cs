/*
 * Ties a basket key to the user and portal it belongs to, by Guid only.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Basket
    {
        public Guid BasketId { get; set; }
        public Guid UserId { get; set; }
        public Guid PortalId { get; set; }
    }
}
