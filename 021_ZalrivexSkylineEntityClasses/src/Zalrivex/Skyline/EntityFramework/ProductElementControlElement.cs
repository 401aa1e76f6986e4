/*
 * Joins an ElementControlId to an ElementId with an int order; the key follows EF's convention,
 * and only the ids connect the rows.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ProductElementControlElement
    {
        public Guid ProductElementControlElementId { get; set; }
        public Guid ElementControlId { get; set; }
        public Guid ElementId { get; set; }
        public int order { get; set; }
    }
}
