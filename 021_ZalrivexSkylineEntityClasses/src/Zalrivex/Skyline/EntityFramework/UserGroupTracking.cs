/*
 * Pairs a UserId with a UserGroupId; UserGroupTrackingId is the conventional key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserGroupTracking
    {
        public Guid UserGroupTrackingId { get; set; }
        public Guid UserGroupId { get; set; }
        public Guid UserId { get; set; }
    }
}
