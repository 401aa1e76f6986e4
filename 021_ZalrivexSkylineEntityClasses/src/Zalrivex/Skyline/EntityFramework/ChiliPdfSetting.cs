/*
 * Records which Chili PDF setting applies to each portal and document, keeping both the setting's
 * Guid and its name.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ChiliPdfSetting
    {
        public Guid ChiliPdfSettingId { get; set; }
        public Guid PortalId { get; set; }
        public Guid DocumentId { get; set; }
        public Guid PdfSettingId { get; set; }
        public string PdfSettingName { get; set; }
    }
}
