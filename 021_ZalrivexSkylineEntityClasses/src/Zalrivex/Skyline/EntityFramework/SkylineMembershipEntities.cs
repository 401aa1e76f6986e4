namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Data.Entity;

    /// <summary>
    /// The Entity Framework model of the ASP.NET membership tables (connection string "SkylineMembership"),
    /// the dbo.aspnet_* tables that the membership, role and profile providers use.
    /// </summary>
    public partial class SkylineMembershipEntities : DbContext
    {
        public SkylineMembershipEntities()
            : base("name=SkylineMembership")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<aspnet_Applications>().ToTable("aspnet_Applications", "dbo").HasKey(a => a.ApplicationId);
            modelBuilder.Entity<aspnet_Membership>().ToTable("aspnet_Membership", "dbo").HasKey(m => m.UserId);
            modelBuilder.Entity<aspnet_Users>().ToTable("aspnet_Users", "dbo").HasKey(u => u.UserId);
            modelBuilder.Entity<aspnet_UsersInRoles>().ToTable("aspnet_UsersInRoles", "dbo").HasKey(r => r.UsersInRolesId);
        }

        public virtual DbSet<aspnet_Applications> aspnet_Applications { get; set; }
        public virtual DbSet<aspnet_Membership> aspnet_Membership { get; set; }
        public virtual DbSet<aspnet_Users> aspnet_Users { get; set; }
        public virtual DbSet<aspnet_UsersInRoles> aspnet_UsersInRoles { get; set; }
    }
}
