/*
 * English column headers, filter choices and messages for the manager's live orders, approval,
 * pricing, quote and report pages, each returned by a static getter as a fixed literal. The part
 * merges into the partial Website class, so its names must not repeat in any other Website part,
 * though other classes may reuse them.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the live orders, approval, pricing, quote and report pages of the manager (English).
    /// </summary>
    public partial class Website
    {
        /// <summary>
        /// Same name and value as Common.AccountCode. The two live in different classes, so both
        /// compile and each can be reworded on its own.
        /// </summary>
        public static string AccountCode { get { return "Account code"; } }
        public static string ConfirmDeleteSelectedRecord { get { return "Confirm delete selected record"; } }
        /// <summary>
        /// Contains, EndsWith, StartsWith and NoFilter are display texts only; nothing in them sets
        /// how a filter compares values.
        /// </summary>
        public static string Contains { get { return "Contains"; } }
        public static string Copies { get { return "Copies"; } }
        public static string CreateQuote { get { return "Create quote"; } }
        public static string DateRequired { get { return "Date required"; } }
        public static string DateSubmitted { get { return "Date submitted"; } }
        public static string Document { get { return "Document"; } }
        public static string DocumentName { get { return "Document name"; } }
        public static string EndsWith { get { return "Ends with"; } }
        public static string Laminated { get { return "Laminated"; } }
        /// <summary>
        /// The number 100 is written into the literal and not taken from any count, so it stays as
        /// written whatever number of orders a page loads.
        /// </summary>
        public static string Latest100Orders { get { return "Latest100 orders"; } }
        public static string NoFilter { get { return "No filter"; } }
        public static string Norecordstodisplay { get { return "No records to display"; } }
        public static string Notes { get { return "Notes"; } }
        public static string NumberOfItems { get { return "Number of items"; } }
        public static string OrderDate { get { return "Order date"; } }
        public static string OrderDetailId { get { return "Order detail ID"; } }
        public static string OrderId { get { return "Order ID"; } }
        public static string Pages { get { return "Pages"; } }
        public static string PleaseEnterDescriptionForQuery { get { return "Please enter description for query"; } }
        public static string PleaseEnterNameForQuery { get { return "Please enter name for query"; } }
        /// <summary>
        /// Pricing.Priority has the same name and text in another class; editing this one leaves
        /// that one unchanged.
        /// </summary>
        public static string Priority { get { return "Priority"; } }
        public static string ProblemSavingJobTicket { get { return "Problem saving job ticket"; } }
        public static string Product { get { return "Product"; } }
        public static string Quantity { get { return "Quantity"; } }
        public static string Quote { get { return "Quote"; } }
        public static string ReportName { get { return "Report name"; } }
        public static string Required { get { return "Required"; } }
        public static string ShowAll { get { return "Show all"; } }
        public static string ShowAllStatuses { get { return "Show all statuses"; } }
        public static string ShowDeletedJobs { get { return "Show deleted jobs"; } }
        public static string StartsWith { get { return "Starts with"; } }
        public static string TotalPages { get { return "Total pages"; } }
        public static string UnableToSendQuoteEmail { get { return "Unable to send quote email"; } }
        public static string Username { get { return "Username"; } }
        public static string View { get { return "View"; } }
    }
}
