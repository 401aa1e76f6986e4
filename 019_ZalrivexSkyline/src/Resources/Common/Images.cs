using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zalrivex.Skyline.Resources.Common
{
    /// <summary>
    /// The common images of the Windows tools. The resource files are not in the repository, so
    /// each image is drawn once, on first use.
    /// </summary>
    public class Images
    {
        private static Bitmap bg;
        private static Bitmap skylineLogo;

        /// <summary>
        /// The background of the main window's content.
        /// </summary>
        public static Bitmap Bg
        {
            get
            {
                if (bg == null)
                {
                    bg = new Bitmap(64, 256);
                    using (var g = Graphics.FromImage(bg))
                    using (var brush = new LinearGradientBrush(new Rectangle(0, 0, 64, 256), Color.White, Color.FromArgb(205, 215, 230), LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, 0, 0, 64, 256);
                    }
                }
                return bg;
            }
        }

        public static Bitmap SkylineLogo
        {
            get { return skylineLogo ?? (skylineLogo = Text("Skyline", 200, 48)); }
        }

        /// <summary>
        /// A title image: the text on a transparent ground.
        /// </summary>
        internal static Bitmap Text(string text, int width, int height)
        {
            var image = new Bitmap(width, height);
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, height / 2f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.DrawString(text, font, Brushes.SteelBlue, 4, (height - font.Height) / 2f);
            }
            return image;
        }
    }
}
