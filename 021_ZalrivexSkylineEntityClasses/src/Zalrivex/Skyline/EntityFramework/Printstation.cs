/*
 * A print station row, with its Guid key, server name and preferences text as settable properties.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Printstation
    {
        public Guid PrintstationId { get; set; }
        public string ServerName { get; set; }
        public string Preferences { get; set; }
    }
}
