namespace Zalrivex.Skyline.Library
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Bitmap work of the recolour preview.
    /// </summary>
    public static class ExtBitmap
    {
        /// <summary>
        /// A copy of the bitmap in which every pixel whose red, green and blue each lie within
        /// ThresholdValue of SourceColor takes NewColor; the other pixels stay as they are.
        /// </summary>
        public static Bitmap ColorSubstitution(this Bitmap sourceBitmap, ColorSubstitutionFilter filterData)
        {
            Bitmap resultBitmap = new Bitmap(sourceBitmap.Width, sourceBitmap.Height, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(resultBitmap))
            {
                graphics.DrawImage(sourceBitmap, new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height));
            }

            BitmapData data = resultBitmap.LockBits(new Rectangle(0, 0, resultBitmap.Width, resultBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);

            Color source = filterData.SourceColor;
            Color replacement = filterData.NewColor;
            int threshold = filterData.ThresholdValue;
            for (int row = 0; row < data.Height; row++)
            {
                for (int offset = row * data.Stride; offset < row * data.Stride + data.Width * 4; offset += 4)
                {
                    // 32bppArgb is stored blue, green, red, alpha.
                    if (Math.Abs(pixels[offset] - source.B) <= threshold
                        && Math.Abs(pixels[offset + 1] - source.G) <= threshold
                        && Math.Abs(pixels[offset + 2] - source.R) <= threshold)
                    {
                        pixels[offset] = replacement.B;
                        pixels[offset + 1] = replacement.G;
                        pixels[offset + 2] = replacement.R;
                        pixels[offset + 3] = replacement.A;
                    }
                }
            }

            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            resultBitmap.UnlockBits(data);
            return resultBitmap;
        }
    }
}
