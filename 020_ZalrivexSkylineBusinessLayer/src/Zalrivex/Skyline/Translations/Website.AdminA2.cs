/*
 * Adds labels, validation messages and help texts for print stations, driver settings, portal
 * products and external account connections to the partial Website class. The help texts describe
 * the numbered slots that the connection's queries receive.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the print station, driver settings, portal products and external account pages.
    /// </summary>
    public partial class Website
    {
        public static string ShowAllPortalsSetToTrue { get { return "The print stations of this site and the portals each one serves."; } }
        public static string NumItemsPerPage { get { return "Items per page"; } }
        public static string PrintStationPC { get { return "Print station PC"; } }
        public static string AssignedPortals { get { return "Assigned portals"; } }
        public static string AddRemovePortalForPrintstation { get { return "Add or remove a portal for a print station"; } }
        public static string EmptyMessage { get { return "Message shown to the driver's users"; } }
        public static string AddProductToPortal { get { return "Add to portal"; } }
        public static string CopyGlobalProducts { get { return "Copy global products"; } }
        public static string ExternalAccountConnectionName { get { return "Connection name"; } }
        public static string ConnectionNameRequired { get { return "Please enter a connection name."; } }
        public static string ConnectionStringRequired { get { return "Please enter the connection string."; } }
        public static string SelectQueryRequired { get { return "Please enter the select query."; } }
        /// <summary>
        /// This is help text to display, not a format string to fill: it tells the admin that {0}
        /// gets the user name and {1} the user's roles. If it were passed to string.Format with
        /// arguments, its own markers would be replaced, so it has to be shown as it is.
        /// </summary>
        public static string SelectQueryDescription { get { return "{0} is replaced by the user name, {1} by the user's roles."; } }
        public static string AccountCodeValidationQuery { get { return "Account code validation query"; } }
        public static string AccountCodeValidationQueryRequired { get { return "Please enter the account code validation query."; } }
        /// <summary>
        /// Follows the same pattern with three slots, but here {0} is the account code, which moves
        /// the user name to {1} and the roles to {2}, unlike the select query above.
        /// </summary>
        public static string AccountCodeValidationQueryDescription { get { return "{0} is replaced by the account code, {1} by the user name, {2} by the user's roles."; } }
        public static string TestSettings { get { return "Test settings"; } }
    }
}
