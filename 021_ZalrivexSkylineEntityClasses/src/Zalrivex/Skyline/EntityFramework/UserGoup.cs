/*
 * A portal's user group with a nullable UserGroupParentId, a Visible flag and a nullable Position;
 * OnModelCreating keys it on UserGroupId.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserGoup
    {
        public Guid UserGroupId { get; set; }
        public Guid? UserGroupParentId { get; set; }
        public Guid PortalId { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int? Position { get; set; }
    }
}
