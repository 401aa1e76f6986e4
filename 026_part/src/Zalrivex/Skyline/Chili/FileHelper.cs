using System.IO;

namespace Zalrivex.Skyline.Chili
{
    /// <summary>The folder images of the Chili folders (~/images/chiliimages/&lt;environment&gt;/).</summary>
    public class FileHelper
    {
        /// <summary>Puts the shared "no image" picture into an environment's folder when it lacks one.</summary>
        public static void CheckNoImage(string chiliImage, string chiliNoImage)
        {
            if (!File.Exists(chiliImage) && File.Exists(chiliNoImage))
                File.Copy(chiliNoImage, chiliImage);
        }

        /// <summary>Deletes a folder image; false when it isn't there or can't be deleted.</summary>
        public static bool DeletFolderImage(string filePath)
        {
            if (!File.Exists(filePath))
                return false;
            try
            {
                File.Delete(filePath);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
