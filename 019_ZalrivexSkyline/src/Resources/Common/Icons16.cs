using System.Drawing;

namespace Zalrivex.Skyline.Resources.Common
{
    /// <summary>
    /// The 16x16 button icons of the Windows tools. The resource files are not in the repository,
    /// so each icon is drawn once, on first use.
    /// </summary>
    public class Icons16
    {
        private static Bitmap edit, save, plus, delete;

        /// <summary>A pencil.</summary>
        public static Bitmap Edit
        {
            get { return edit ?? (edit = Draw(g => { using (var pen = new Pen(Color.DarkGoldenrod, 3)) g.DrawLine(pen, 3, 13, 13, 3); g.FillPolygon(Brushes.Black, new[] { new Point(1, 15), new Point(2, 11), new Point(5, 14) }); })); }
        }

        /// <summary>A disk.</summary>
        public static Bitmap Save
        {
            get { return save ?? (save = Draw(g => { g.FillRectangle(Brushes.RoyalBlue, 1, 1, 14, 14); g.FillRectangle(Brushes.White, 4, 2, 8, 5); g.FillRectangle(Brushes.LightGray, 4, 10, 8, 5); })); }
        }

        /// <summary>A green plus.</summary>
        public static Bitmap Plus
        {
            get { return plus ?? (plus = Draw(g => { g.FillRectangle(Brushes.ForestGreen, 6, 2, 4, 12); g.FillRectangle(Brushes.ForestGreen, 2, 6, 12, 4); })); }
        }

        /// <summary>A red cross.</summary>
        public static Bitmap Delete
        {
            get { return delete ?? (delete = Draw(g => { using (var pen = new Pen(Color.Firebrick, 3)) { g.DrawLine(pen, 3, 3, 13, 13); g.DrawLine(pen, 13, 3, 3, 13); } })); }
        }

        private static Bitmap Draw(System.Action<Graphics> paint)
        {
            var icon = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(icon))
            {
                paint(g);
            }
            return icon;
        }
    }
}
