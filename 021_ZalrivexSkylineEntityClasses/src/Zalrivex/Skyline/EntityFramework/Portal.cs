/*
 * A portal: name, culture, default flag, membership provider name, optional expiry and auto-delete
 * dates, an awaiting-update flag and a nullable HTTPS flag.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Portal
    {
        public Guid PortalId { get; set; }
        public string PortalName { get; set; }
        public string Culture { get; set; }
        public bool Default { get; set; }
        public string MembershipProviderName { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? AutoDeleteDate { get; set; }
        public bool AwaitingUpdate { get; set; }
        public bool? HTTPS { get; set; }
    }
}
