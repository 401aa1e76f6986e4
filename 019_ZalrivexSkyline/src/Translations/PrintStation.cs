namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// The print station's texts (English).
    /// </summary>
    public class PrintStation
    {
        public static string Error { get { return "Error"; } }
    }
}
