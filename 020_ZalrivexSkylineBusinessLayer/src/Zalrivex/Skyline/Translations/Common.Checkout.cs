namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Common texts of the storefront's basket and checkout pages (English).
    /// </summary>
    public partial class Common
    {
        public static string Document { get { return "Document"; } }
        public static string Product { get { return "Product"; } }
        public static string Quantity { get { return "Quantity"; } }
        public static string Price { get { return "Price"; } }
        public static string Next { get { return "Next"; } }
    }
}
