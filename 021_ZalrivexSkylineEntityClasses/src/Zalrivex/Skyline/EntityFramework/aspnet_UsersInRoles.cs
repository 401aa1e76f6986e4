namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>A user's membership of a role (dbo.aspnet_UsersInRoles).</summary>
    public partial class aspnet_UsersInRoles
    {
        public Guid UsersInRolesId { get; set; }
        public Guid UserId { get; set; }
        public Guid RoleId { get; set; }
    }
}
