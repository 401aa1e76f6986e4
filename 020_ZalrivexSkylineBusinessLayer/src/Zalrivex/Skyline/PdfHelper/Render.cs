namespace Zalrivex.Skyline.PdfHelper
{
    using System;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Draws PDF pages as JPEG images for the previews (recolour, library thumbnails, document
    /// preview), with poppler's pdftoppm, or Ghostscript when pdftoppm is
    /// missing. Page n is first written as "n.jpg"; RenameImage(s) then gives it the five-digit
    /// name ("00001.jpg") under which the pages look for it.
    /// </summary>
    public class Render
    {
        private const int ToolTimeoutMilliseconds = 120000;

        /// <summary>
        /// Draws pages 1 to pageCount of the PDF into outputDirectory.
        /// </summary>
        public void RenderPdfToImages(string pdfFilename, string outputDirectory, int pageCount, int dpi)
        {
            RenderPdfToImage(pdfFilename, outputDirectory, 1, pageCount, dpi);
        }

        /// <summary>
        /// Draws pages firstPage to lastPage of the PDF into outputDirectory; pages past the end
        /// of the document are left out.
        /// </summary>
        public void RenderPdfToImage(string pdfFilename, string outputDirectory, int firstPage, int lastPage, int dpi)
        {
            pdfFilename = LocalPath(pdfFilename);
            outputDirectory = LocalPath(outputDirectory);
            Directory.CreateDirectory(outputDirectory);

            int pages = Common.GetPdfPageCount(pdfFilename);
            for (int page = Math.Max(firstPage, 1); page <= Math.Min(lastPage, pages); page++)
            {
                string image = Path.Combine(outputDirectory, page + ".jpg");
                if (RunTool("pdftoppm", "-jpeg -r " + dpi + " -f " + page + " -l " + page + " -singlefile " + Quote(pdfFilename) + " " + Quote(Path.Combine(outputDirectory, page.ToString())))
                    && File.Exists(image))
                {
                    continue;
                }

                if (!RunTool("gs", "-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=jpeg -r" + dpi + " -dFirstPage=" + page + " -dLastPage=" + page + " -sOutputFile=" + Quote(image) + " " + Quote(pdfFilename))
                    || !File.Exists(image))
                {
                    throw new InvalidOperationException("Unable to draw page " + page + " of " + pdfFilename + ": neither pdftoppm nor gs produced it.");
                }
            }
        }

        /// <summary>
        /// Gives every drawn page image in the directory ("n.jpg") its five-digit name.
        /// </summary>
        public void RenameImages(string directory)
        {
            directory = LocalPath(directory);
            foreach (string file in Directory.GetFiles(directory, "*.jpg"))
            {
                RenameImage(directory, Path.GetFileName(file));
            }
        }

        /// <summary>
        /// Gives one drawn page image ("n.jpg") its five-digit name ("0000n.jpg"), replacing an
        /// older image of that page.
        /// </summary>
        public void RenameImage(string directory, string imageName)
        {
            directory = LocalPath(directory);
            int page;
            if (!int.TryParse(Path.GetFileNameWithoutExtension(imageName), out page) || Path.GetFileNameWithoutExtension(imageName).Length >= 5)
            {
                return;
            }

            string source = Path.Combine(directory, imageName);
            string target = Path.Combine(directory, page.ToString("D5") + Path.GetExtension(imageName));
            if (!File.Exists(source))
            {
                return;
            }

            if (File.Exists(target))
            {
                File.Delete(target);
            }

            File.Move(source, target);
        }

        // The callers build folder names with Windows separators ("Temp\Preview").
        private static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        private static bool RunTool(string tool, string arguments)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(tool, arguments);
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardOutput = true;

                using (Process process = Process.Start(startInfo))
                {
                    var errorsRead = process.StandardError.ReadToEndAsync();
                    process.StandardOutput.ReadToEnd();
                    string errors = errorsRead.Result;
                    if (!process.WaitForExit(ToolTimeoutMilliseconds))
                    {
                        process.Kill();
                        return false;
                    }

                    if (process.ExitCode != 0)
                    {
                        Trace.TraceError("PdfHelper.Render: " + tool + " failed: " + errors);
                    }

                    return process.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                // The tool is not installed.
                Trace.TraceError("PdfHelper.Render: " + tool + " could not be started: " + ex.Message);
                return false;
            }
        }

        private static string Quote(string path)
        {
            return "\"" + path + "\"";
        }
    }
}
