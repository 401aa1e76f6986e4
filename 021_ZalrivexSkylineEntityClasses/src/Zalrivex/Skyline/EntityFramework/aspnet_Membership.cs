/*
 * Maps a few dbo.aspnet_Membership columns; SkylineMembershipEntities makes UserId the key, not
 * ApplicationId, so each user has one row.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>The membership details of a user (dbo.aspnet_Membership).</summary>
    public partial class aspnet_Membership
    {
        public Guid ApplicationId { get; set; }
        public Guid UserId { get; set; }
        public string LoweredEmail { get; set; }
        public DateTime LastLoginDate { get; set; }
    }
}
