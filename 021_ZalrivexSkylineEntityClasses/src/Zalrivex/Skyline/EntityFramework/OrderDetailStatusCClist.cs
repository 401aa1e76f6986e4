/*
 * Holds a CClist string for one order line status, under its own key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class OrderDetailStatusCClist
    {
        public Guid OrderDetailStatusCClistId { get; set; }
        public Guid OrderDetailStatusId { get; set; }
        public string CClist { get; set; }
    }
}
