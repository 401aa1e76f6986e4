using System.Drawing;

namespace Zalrivex.Skyline.Resources.CostManager
{
    /// <summary>
    /// CostManager's images. The resource files are not in the repository, so the title is drawn
    /// once, on first use.
    /// </summary>
    public class Images
    {
        private static Bitmap costManager;

        /// <summary>
        /// The title of the main window.
        /// </summary>
        public static Bitmap CostManager
        {
            get { return costManager ?? (costManager = Common.Images.Text("CostManager", 300, 48)); }
        }
    }
}
