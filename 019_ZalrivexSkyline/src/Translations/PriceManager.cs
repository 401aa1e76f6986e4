/*
 * Gives the price editor's English captions for its cost kinds, price type and test pricing as
 * fixed literals.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// The price editor's texts (English).
    /// </summary>
    public class PriceManager
    {
        public static string CostPerDocument { get { return "Cost Per Document"; } }
        public static string CostPerOrder { get { return "Cost Per Order"; } }
        public static string CostPerPage { get { return "Cost Per Page"; } }
        public static string PriceType { get { return "Price Type"; } }
        public static string TestPricing { get { return "Test Pricing"; } }
    }
}
