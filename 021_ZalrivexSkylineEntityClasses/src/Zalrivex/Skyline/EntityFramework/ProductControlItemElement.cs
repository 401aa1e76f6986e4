/*
 * Joins a ControlItemId to an ElementId; its own id is the conventional key, and the row carries
 * no order column.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ProductControlItemElement
    {
        public Guid ProductControlItemElementId { get; set; }
        public Guid ControlItemId { get; set; }
        public Guid ElementId { get; set; }
    }
}
