// The namespace is written "Syline" as the pricing code imports it.
namespace Zalrivex.Syline.Translations
{
    /// <summary>
    /// Common texts (English).
    /// </summary>
    public class Common
    {
        public static string None { get { return "None"; } }
    }
}
