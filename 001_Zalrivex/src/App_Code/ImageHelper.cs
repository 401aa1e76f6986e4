/*
 * Produces a resized copy of an image file: the source is loaded, rotated twice by 180 degrees so
 * its pixels end in their starting orientation, shrunk with GetThumbnailImage to the given size,
 * and saved in the requested format.
 */
using System;
using System.Web;


namespace App_Code
{
    public class ImageHelper
    {

        public static void ResizeImage(string originalPath, string destPath, int width, int height, System.Drawing.Imaging.ImageFormat format)
        {
            try { 
            System.Drawing.Image originalImage = System.Drawing.Image.FromFile(originalPath);
            originalImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
            originalImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
            System.Drawing.Image thumbnailImage = originalImage.GetThumbnailImage(width, height, null, IntPtr.Zero);
            originalImage.Dispose();
            thumbnailImage.Save(destPath, format);
            thumbnailImage.Dispose();
        }catch(Exception){

        }
    }
    }
}
