/*
 * Joins a ControlId to a ControlItemId with an int order; the key follows EF's convention, and no
 * navigation properties link the rows.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ProductControlControlItem
    {
        public Guid ProductControlControlItemId { get; set; }
        public Guid ControlId { get; set; }
        public Guid ControlItemId { get; set; }
        public int order { get; set; }
    }
}
