using System.Reflection;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PrintstationManager
    {
        /// <summary>
        /// The version of the business layer (the site's build) the print station talks to.
        /// </summary>
        public static string GetVserionNumber()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
