/*
 * Adds fixed English captions for order statuses to the partial Common class as read-only static
 * properties.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the order statuses page (Admin/OrderStatuses.aspx): the kinds of system status (English).
    /// </summary>
    public partial class Common
    {
        /// <summary>
        /// Common is partial, so every property name, such as Name and Deleted here, must be unique
        /// across all its parts or the class will not compile.
        /// </summary>
        public static string Name { get { return "Name"; } }
        public static string AwaitingPaperOriginals { get { return "Awaiting Paper Originals"; } }
        public static string PaperOriginalsRecieved { get { return "Paper Originals Received"; } }
        public static string InitialStatus { get { return "Initial Status"; } }
        public static string Downloaded { get { return "Downloaded"; } }
        public static string QueryOutstanding { get { return "Query Outstanding"; } }
        public static string InProduction { get { return "In Production"; } }
        public static string Archived { get { return "Archived"; } }
        public static string Deleted { get { return "Deleted"; } }
    }
}
