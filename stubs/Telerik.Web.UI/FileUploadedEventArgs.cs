// Stand-in for Telerik.Web.UI's FileUploadedEventArgs and UploadedFile (Telerik UI for ASP.NET
// AJAX is not available here): the file that an upload control received, over the framework's
// HttpPostedFile.
using System;
using System.IO;
using System.Web;

namespace Telerik.Web.UI
{
    public class FileUploadedEventArgs : EventArgs
    {
        internal FileUploadedEventArgs(UploadedFile file)
        {
            File = file;
        }

        public UploadedFile File { get; private set; }
    }

    public class UploadedFile
    {
        private readonly HttpPostedFile postedFile;

        internal UploadedFile(HttpPostedFile postedFile)
        {
            this.postedFile = postedFile;
        }

        /// <summary>
        /// The name the browser sent; some browsers send the whole client path.
        /// </summary>
        public string FileName
        {
            get { return postedFile.FileName; }
        }

        /// <summary>
        /// The file name without any client path.
        /// </summary>
        public string GetName()
        {
            var name = FileName ?? string.Empty;
            var cut = name.LastIndexOfAny(new[] { '\\', '/' });
            return cut < 0 ? name : name.Substring(cut + 1);
        }

        /// <summary>The extension of the file name, with its dot.</summary>
        public string GetExtension()
        {
            return Path.GetExtension(GetName());
        }

        public string GetNameWithoutExtension()
        {
            return Path.GetFileNameWithoutExtension(GetName());
        }

        public void SaveAs(string fileName)
        {
            SaveAs(fileName, true);
        }

        public void SaveAs(string fileName, bool overwrite)
        {
            if (!overwrite && System.IO.File.Exists(fileName))
            {
                throw new IOException("The file " + fileName + " already exists.");
            }

            postedFile.SaveAs(fileName);
        }
    }
}
