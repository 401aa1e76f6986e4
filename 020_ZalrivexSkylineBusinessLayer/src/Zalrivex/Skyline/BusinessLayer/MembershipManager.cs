using System;
using System.Linq;
using System.Web.Security;
using Npgsql;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// Chooses the membership provider a portal signs its users in with: the site's database
    /// provider, or a named provider of the site configuration (for instance Active Directory).
    /// </summary>
    public class MembershipManager
    {
        /// <summary>
        /// The kinds of sign-in a portal can use. The name is stored in Portal.MembershipProviderName.
        /// </summary>
        public enum MembershipProviderType
        {
            Database,
            ActiveDirectory,
            SQL,
            AppFabric
        }

        /// <summary>
        /// Gets the name of the membership provider the portal uses (Portal.MembershipProviderName),
        /// or an empty string for an unknown portal.
        /// </summary>
        public static string GetMembershipProviderName(Guid portalId, SkylineEntities context)
        {
            return context.Portals.Where(p => p.PortalId == portalId).Select(p => p.MembershipProviderName).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Gets the membership provider of the portal: the default (database) provider when the
        /// portal names none or names Database, otherwise the configured provider of that name
        /// (null when the site configuration has no such provider).
        /// </summary>
        public static MembershipProvider GetPortalMembershipProvider(Guid portalId)
        {
            string providerName;
            using (var context = new SkylineEntities())
            {
                providerName = context.Portals.Where(p => p.PortalId == portalId).Select(p => p.MembershipProviderName).FirstOrDefault();
            }

            if (string.IsNullOrEmpty(providerName) || providerName == MembershipProviderType.Database.ToString() || providerName == MembershipProviderType.SQL.ToString())
                return Membership.Provider;

            return Membership.Providers[providerName];
        }

        public static bool UsingActiveDirectoryAuthentication(MembershipProvider provider)
        {
            return provider is ActiveDirectoryMembershipProvider;
        }

        public static bool UsingDatabaseAuthentication(MembershipProvider provider)
        {
            return provider is SqlMembershipProvider;
        }

        /// <summary>
        /// Deletes a membership application with all its users, memberships, profiles and roles from
        /// the membership tables that the connection string points to.
        /// </summary>
        public static void DeleteApplicationFromMembershipTables(string applicationName, string membershipConnection)
        {
            // The statements go to the server as one batch, so they are applied together.
            const string application = "SELECT \"ApplicationId\" FROM dbo.\"aspnet_Applications\" WHERE \"LoweredApplicationName\" = @Name";
            string sql =
                "DELETE FROM dbo.\"aspnet_Profile\" WHERE \"UserId\" IN (SELECT \"UserId\" FROM dbo.\"aspnet_Users\" WHERE \"ApplicationId\" IN (" + application + "));" +
                "DELETE FROM dbo.\"aspnet_UsersInRoles\" WHERE \"RoleId\" IN (SELECT \"RoleId\" FROM dbo.\"aspnet_Roles\" WHERE \"ApplicationId\" IN (" + application + "));" +
                "DELETE FROM dbo.\"aspnet_Membership\" WHERE \"ApplicationId\" IN (" + application + ");" +
                "DELETE FROM dbo.\"aspnet_Users\" WHERE \"ApplicationId\" IN (" + application + ");" +
                "DELETE FROM dbo.\"aspnet_Roles\" WHERE \"ApplicationId\" IN (" + application + ");" +
                "DELETE FROM dbo.\"aspnet_Applications\" WHERE \"LoweredApplicationName\" = @Name;";

            using (var connection = new NpgsqlConnection(membershipConnection))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("Name", applicationName.ToLower());
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
