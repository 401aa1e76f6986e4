using System;
using System.IO.Compression;
using System.Linq;

namespace App_Code
{
    public class FileHelper
    {
        public FileHelper()
        {
        }

        public static string GetValidFolderName(string folderName)
        {

            var invalidChars = System.IO.Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':' }).ToArray();
            // This replaces characters that are not valid in a single name, including '\\', '/' and ':',
            // so the result contains no path separators.
            var validFolderName = new string(folderName.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());

            // Trim any trailing spaces
            validFolderName = validFolderName.Trim();

            // Ensure the folder name is not empty
            if (string.IsNullOrEmpty(validFolderName))
            {
                validFolderName = "folder"; // Replace with a default folder name if needed
            }
            // Ensure the folder name is not too long
            else if (validFolderName.Length > 248) // Maximum length for a folder name on NTFS
            {
                // Names longer than 248 characters are cut to exactly 248.
                validFolderName = validFolderName.Substring(0, 248);
            }

            return validFolderName;
        }

        // Function to replace invalid characters in file names
        public static string GetValidFileName(string fileName, string defaultFileName)
        {
            // Remove invalid characters from the file name
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            // Every character that is not valid in a file name becomes '_'. For example,
            // "a/b?.pdf" becomes "a_b_.pdf". A null fileName throws.
            string validFileName = new string(fileName.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());

            // Trim any trailing spaces
            validFileName = validFileName.Trim();

            // Ensure the file name is not empty
            if (string.IsNullOrEmpty(validFileName))
            {
                // A name that is blank after trimming falls back to the caller's default, which is
                // not checked itself.
                validFileName = defaultFileName; // Replace with a default file name if needed
            }
            // Ensure the file name is not too long
            else if (validFileName.Length > 255) // Maximum length for a file name on NTFS
            {
                // Cutting the name at 255 characters can drop the extension.
                validFileName = validFileName.Substring(0, 255);
            }

            return validFileName;
        }

        // Function to remove spaces from a string
        public static string RemoveSpaces(string input)
        {
            // This removes all whitespace, including tabs and newlines, not only spaces.
            return System.Text.RegularExpressions.Regex.Replace(input, @"\s+", "");
        }

        // Function to generate a unique file name in case of duplicates
        public static string GetUniqueFileName(string folderPath, string fileName)
        {
            string filePath = System.IO.Path.Combine(folderPath, fileName);
            string extension = System.IO.Path.GetExtension(fileName);
            string baseName = System.IO.Path.GetFileNameWithoutExtension(fileName);
            int count = 1;

            // Check if the file already exists
            while (System.IO.File.Exists(filePath))
            {
                // Generate a new file name with a suffix (e.g., "FileName (1).txt, FileName (2).txt")
                baseName = $"{System.IO.Path.GetFileNameWithoutExtension(fileName)} ({count})";
                fileName = baseName + extension;
                filePath = System.IO.Path.Combine(folderPath, fileName);
                count++;
            }

            return fileName;
        }

        /// <summary>
        /// This returns an empty string on success, or an error message, and never throws. Create
        /// mode fails if zipFilePath already exists.
        /// </summary>
        public static string CreateZipFile(string sourceFilePath, string zipFilePath)
        {
            try
            {
                using (var archive = System.IO.Compression.ZipFile.Open(zipFilePath, System.IO.Compression.ZipArchiveMode.Create))
                {
                    string entryName = System.IO.Path.GetFileName(sourceFilePath);
                    archive.CreateEntryFromFile(sourceFilePath, entryName);
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                return "Error creating zip file: " + ex.Message;
            }
        }

        /// <summary>
        /// This returns an empty string on success, or an error message. ExtractToDirectory throws
        /// if any extracted file already exists.
        /// </summary>
        public static string UnZipFile(string zipFilePath, string extractPath)
        {
            try
            {
                // Create the extract directory if it doesn't exist
                if (!System.IO.Directory.Exists(extractPath))
                {
                    System.IO.Directory.CreateDirectory(extractPath);
                }

                // Extract the files from the zip archive
                System.IO.Compression.ZipFile.ExtractToDirectory(zipFilePath, extractPath);

                return string.Empty;
            }
            catch (Exception ex)
            {
                return "Error unzipping file: " + ex.Message;
            }
        }

    }
}
