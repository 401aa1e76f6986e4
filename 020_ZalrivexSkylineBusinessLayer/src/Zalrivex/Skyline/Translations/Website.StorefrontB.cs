namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the storefront's library permissions and account-code pages (English).
    /// </summary>
    public partial class Website
    {
        public static string ManageUserRolesForCatalogue { get { return "Manage the users and roles of this catalogue"; } }
        public static string AssignedRoles { get { return "Assigned roles"; } }
        public static string AssignedUsers { get { return "Assigned users"; } }
        public static string NoRolesAssigned { get { return "No roles assigned"; } }
        public static string NoUsersAssigned { get { return "No users assigned"; } }
        public static string NoAccountsAllocatedToUser { get { return "No accounts have been allocated to you."; } }
        public static string ExternalAccountsNotAvailableMessage { get { return "The accounts are not available at the moment. Please try again later."; } }
        public static string NoAccountsMessage { get { return "There are no accounts to choose from."; } }
    }

    /// <summary>
    /// Column names of the account-code page's search (English).
    /// </summary>
    public partial class Common
    {
        public static string AccountCode { get { return "Account code"; } }
        public static string Detail { get { return "Detail"; } }
    }

    /// <summary>
    /// Texts of the Pharos order summary (English).
    /// </summary>
    public partial class Pricing
    {
        public static string Priority { get { return "Priority"; } }
        public static string Delivery { get { return "Delivery"; } }
    }
}
