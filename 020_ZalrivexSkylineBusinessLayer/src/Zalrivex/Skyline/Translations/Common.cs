namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Common texts of the web site (English).
    /// </summary>
    public class Common
    {
        public static string Admin { get { return "Admin"; } }
        public static string Downloads { get { return "Downloads"; } }
        public static string Edit { get { return "Edit"; } }
        public static string Management { get { return "Management"; } }
        public static string None { get { return "None"; } }
        public static string Preferences { get { return "Preferences"; } }
        public static string VewBasket { get { return "View Basket"; } }
    }
}
