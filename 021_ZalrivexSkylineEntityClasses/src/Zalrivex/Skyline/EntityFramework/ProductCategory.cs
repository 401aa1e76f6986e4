/*
 * A portal's named product category with an int Order; EF finds the ProductCategoryId key by its
 * naming convention.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ProductCategory
    {
        public Guid ProductCategoryId { get; set; }
        public Guid PortalId { get; set; }
        public string CategoryName { get; set; }
        public int Order { get; set; }
    }
}
