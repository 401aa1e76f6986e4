/*
 * Carries one portal's settings as serializable plain data with no logic, so any rule on these
 * values lives with whoever fills or reads it.
 */
namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// The columns of a Portal row, as plain data.
    /// </summary>
    [Serializable]
    public class Portals
    {
        public Guid PortalId { get; set; }
        public string PortalName { get; set; }
        public string Culture { get; set; }
        public bool Default { get; set; }
        public string MembershipProviderName { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? AutoDeleteDate { get; set; }
        public bool AwaitingUpdate { get; set; }
        /// <summary>
        /// Nullable, so unset is kept apart from false; readers must handle all three states.
        /// </summary>
        public bool? HTTPS { get; set; }
    }
}
