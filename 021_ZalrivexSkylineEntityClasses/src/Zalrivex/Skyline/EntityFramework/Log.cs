/*
 * A log entry: source, computer, integer message level and event id, message and time, optionally
 * tied to one portal.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Log
    {
        public Guid LogId { get; set; }
        public Guid? PortalId { get; set; }
        public string Source { get; set; }
        public string computer { get; set; }
        public int MessageLevel { get; set; }
        public int EventId { get; set; }
        public string Message { get; set; }
        public DateTime DateTime { get; set; }
    }
}
