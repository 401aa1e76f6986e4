/*
 * Adds the texts for order numbering, custom pages, external account connections and product lists
 * to the partial Website class, each a static property that returns a fixed English literal.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the admin pages of 009, 006 and 008 (English).
    /// </summary>
    public partial class Website
    {
        public static string LastOrderNumber { get { return "Last order number"; } }
        public static string MustEnterOrderNumber { get { return "Please enter the last order number."; } }
        public static string OrderNumberDetailsSaved { get { return "The order number has been saved."; } }
        public static string AddNewCustomPage { get { return "Add a new custom page"; } }
        public static string NewExternalAccountsConnection { get { return "Add a new external accounts connection"; } }
        public static string AccountInUse { get { return "This account is in use and cannot be deleted."; } }
        public static string CannotDeleteCustomPage { get { return "This page is in use and cannot be deleted."; } }
        /// <summary>
        /// The text names the automatic pricing mode CostManager in parentheses, which ties this
        /// message to that mode's name.
        /// </summary>
        public static string pricingmodeneedstobesettoAutomatic { get { return "The pricing mode needs to be set to automatic (CostManager) to take payments."; } }
        public static string UserPrompt { get { return "User prompt"; } }
        public static string SearchButton { get { return "Show search button"; } }
        /// <summary>
        /// Exact and Partial form a pair of option labels and are meant to be read together as two
        /// choices of how to match.
        /// </summary>
        public static string Exact { get { return "Exact"; } }
        public static string Partial { get { return "Partial"; } }
        public static string IncorrectAccountCodeMessage { get { return "Incorrect account code message"; } }
        public static string PortalProducts { get { return "Portal products"; } }
        public static string GlobalProducts { get { return "Global products"; } }
    }
}
