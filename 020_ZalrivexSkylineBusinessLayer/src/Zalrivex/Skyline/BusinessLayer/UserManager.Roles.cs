using System;
using System.Data;
using Npgsql;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The roles of a membership application with their descriptions (aspnet_Roles), for the roles
    /// page and the order confirmation.
    /// </summary>
    public partial class UserManager
    {
        const string RolesOfApplication =
            "SELECT r.\"RoleId\", r.\"RoleName\", r.\"Description\" FROM dbo.\"aspnet_Roles\" r JOIN dbo.\"aspnet_Applications\" a ON a.\"ApplicationId\" = r.\"ApplicationId\" " +
            "WHERE a.\"LoweredApplicationName\" = @Application";

        /// <summary>The roles of the application (RoleId, RoleName, Description) by name, in table 0.</summary>
        public static DataSet GetAllRolesWithDescription(string applicationName)
        {
            DataSet roles = new DataSet();
            using (var connection = new NpgsqlConnection(MembershipConnection))
            using (var command = new NpgsqlCommand(RolesOfApplication + " ORDER BY r.\"RoleName\"", connection))
            {
                command.Parameters.AddWithValue("Application", (applicationName ?? string.Empty).ToLower());
                new NpgsqlDataAdapter(command).Fill(roles);
            }
            return roles;
        }

        /// <summary>The description of the application's role, empty when it has none.</summary>
        public static string GetRoleDescription(string applicationName, string roleName)
        {
            object description = RoleColumn(applicationName, roleName, "Description");
            return description == null || description is DBNull ? string.Empty : (string)description;
        }

        /// <summary>The id of the application's role, Guid.Empty when there is no such role.</summary>
        public static Guid GetRoleId(string applicationName, string roleName)
        {
            object id = RoleColumn(applicationName, roleName, "RoleId");
            return id == null || id is DBNull ? Guid.Empty : (Guid)id;
        }

        /// <summary>
        /// The roles of the user in the current portal's application, each in single quotes and
        /// separated by commas ("'Administrator','Editor'"); empty for an anonymous visitor.
        /// </summary>
        public static string GetUserRolesAsCommaSeparatedList(string userName)
        {
            if (string.IsNullOrEmpty(userName))
                return string.Empty;

            return string.Join(",", System.Array.ConvertAll(System.Web.Security.Roles.GetRolesForUser(userName), role => "'" + role + "'"));
        }

        private static object RoleColumn(string applicationName, string roleName, string column)
        {
            using (var connection = new NpgsqlConnection(MembershipConnection))
            using (var command = new NpgsqlCommand("SELECT q.\"" + column + "\" FROM (" + RolesOfApplication + ") q WHERE lower(q.\"RoleName\") = @Role", connection))
            {
                command.Parameters.AddWithValue("Application", (applicationName ?? string.Empty).ToLower());
                command.Parameters.AddWithValue("Role", (roleName ?? string.Empty).ToLower());
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        private static string MembershipConnection
        {
            get { return System.Configuration.ConfigurationManager.ConnectionStrings["SkylineMembership"].ConnectionString; }
        }
    }
}
