/*
 * A status that an order line can have within one portal: its name and user-facing text, display
 * order, email settings, and bool flags for the stage it marks and where it is shown.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class OrderDetailStatus
    {
        public Guid OrderDetailStatusId { get; set; }
        public Guid PortalId { get; set; }
        public string StatusName { get; set; }
        public string EndUserDisplay { get; set; }
        /// <summary>
        /// Deleted is a flag, so a status marked this way still exists as a row.
        /// </summary>
        public bool Deleted { get; set; }
        public bool EmailUser { get; set; }
        public string EmailSubject { get; set; }
        public string EmailContent { get; set; }
        /// <summary>
        /// DisplayOrder is nullable, so a status may have no position at all.
        /// </summary>
        public int? DisplayOrder { get; set; }
        public bool InitialStatus { get; set; }
        public bool Downloaded { get; set; }
        public bool InProduction { get; set; }
        public bool QueryOutstanding { get; set; }
        public bool Printed { get; set; }
        public bool Complete { get; set; }
        public bool Archived { get; set; }
        public bool AwaitingPaperOriginals { get; set; }
        /// <summary>
        /// PaperOriginalsRecieved must be used with the spelling it has here.
        /// </summary>
        public bool PaperOriginalsRecieved { get; set; }
        public bool AllowDelete { get; set; }
        public bool ShowPrintStation { get; set; }
        public bool ShowUser { get; set; }
    }
}
