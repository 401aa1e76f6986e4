/*
 * Links a ProductId to an optional ProductCategoryId and an optional portal, plus a Global flag;
 * with no navigation properties, queries join on the ids.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ProductCategoryProduct
    {
        public Guid ProductCategoryProductId { get; set; }
        public Guid? PortalId { get; set; }
        public Guid ProductId { get; set; }
        public bool Global { get; set; }
        public Guid? ProductCategoryId { get; set; }
    }
}
