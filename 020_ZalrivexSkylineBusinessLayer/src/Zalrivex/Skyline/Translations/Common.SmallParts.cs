namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the smaller storefront pages: job ticket, library item order (English).
    /// </summary>
    public partial class Common
    {
        public static string AddToBasket { get { return "Add to basket"; } }
        public static string NewOrder { get { return "New order"; } }
        public static string OrderNumber { get { return "Order number"; } }
        public static string PriceEstimate { get { return "Price estimate"; } }
        public static string RequiredDate { get { return "Required date"; } }
        public static string Status { get { return "Status"; } }
    }
}
