/*
 * Records which Chili view preference applies to each portal and document, keeping both the
 * preference's Guid and its name.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ChiliViewPreference
    {
        public Guid ChiliViewPreferenceId { get; set; }
        public Guid PortalId { get; set; }
        public Guid DocumentId { get; set; }
        public Guid ViewPreferenceId { get; set; }
        public string ViewPreferenceName { get; set; }
    }
}
