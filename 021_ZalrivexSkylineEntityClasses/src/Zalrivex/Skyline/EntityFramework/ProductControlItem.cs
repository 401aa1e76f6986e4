/*
 * A control item row with an optional portal and ItemLocXML text; OnModelCreating declares its
 * ControlItemId key, which no convention finds.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ProductControlItem
    {
        public Guid ControlItemId { get; set; }
        public Guid? PortalId { get; set; }
        public string Name { get; set; }
        public string ItemLocXML { get; set; }
    }
}
