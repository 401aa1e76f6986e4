namespace Zalrivex.Skyline.Library
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    /// <summary>
    /// Turns a drawn page image of a library document into its thumbnail.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Scales the image in the file to the given width, keeping its proportions, and saves it
        /// over the same file in the given format. An image already that narrow stays as it is.
        /// </summary>
        public static void ResizeImage(ImageFormat format, string path, int width)
        {
            byte[] original = File.ReadAllBytes(path);
            using (var stream = new MemoryStream(original))
            using (var image = Image.FromStream(stream))
            {
                if (image.Width <= width)
                {
                    return;
                }

                int height = (int)((long)image.Height * width / image.Width);
                using (var thumbnail = new Bitmap(image, new Size(width, height)))
                {
                    thumbnail.Save(path, format);
                }
            }
        }
    }
}
