/*
 * Read through SkylineMembershipEntities, which maps this type to its table and keys it on UserId,
 * a name no convention matches; the same UserId value keys aspnet_Membership rows.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>A membership user (dbo.aspnet_Users).</summary>
    public partial class aspnet_Users
    {
        /// <summary>
        /// Matches aspnet_Applications.ApplicationId; no navigation property exists, so queries
        /// join on it explicitly.
        /// </summary>
        public Guid ApplicationId { get; set; }
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public string LoweredUserName { get; set; }
        public string MobileAlias { get; set; }
        public bool IsAnonymous { get; set; }
        public DateTime LastActivityDate { get; set; }
    }
}
