namespace Zalrivex.Skyline.PdfHelper
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.IO;

    /// <summary>
    /// PDF work for uploaded documents. Page counts come from PDFsharp; page images are drawn
    /// by poppler's pdftoppm (Debian poppler-utils), or by Ghostscript when pdftoppm is missing.
    /// </summary>
    public class Common
    {
        private const int ThumbnailWidth = 200;
        private const int ToolTimeoutMilliseconds = 120000;

        private static string dllDirectory;

        /// <summary>
        /// Names the folder (~/Lib) that holds the native PDF tools of the site. It is put in
        /// front of the PATH of this process, so tools placed there are found first.
        /// </summary>
        public static void DllDirectory(string directory)
        {
            if (string.IsNullOrEmpty(directory) || directory == dllDirectory || !Directory.Exists(directory))
            {
                return;
            }

            dllDirectory = directory;
            string path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            if (path.IndexOf(directory, StringComparison.OrdinalIgnoreCase) < 0)
            {
                Environment.SetEnvironmentVariable("PATH", directory + Path.PathSeparator + path);
            }
        }

        /// <summary>
        /// The number of pages of the PDF, or 0 when the file cannot be read as a PDF.
        /// </summary>
        public static int GetPdfPageCount(string filename)
        {
            try
            {
                using (PdfDocument document = PdfReader.Open(filename, PdfDocumentOpenMode.Import))
                {
                    return document.PageCount;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("PdfHelper.Common.GetPdfPageCount: " + filename + ": " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Draws the first page of the PDF as the document thumbnail, 00001.jpg in
        /// outputDirectory.
        /// </summary>
        public static void CreatePdfThumbnailImage(string pdfFilename, string outputDirectory)
        {
            string thumbnail = Path.Combine(outputDirectory, "00001.jpg");

            // pdftoppm adds the .jpg extension itself when -singlefile is given.
            string pdftoppmArguments = "-jpeg -f 1 -l 1 -singlefile -scale-to " + ThumbnailWidth + " " + Quote(pdfFilename) + " " + Quote(Path.Combine(outputDirectory, "00001"));
            if (RunTool("pdftoppm", pdftoppmArguments) && File.Exists(thumbnail))
            {
                return;
            }

            string gsArguments = "-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=jpeg -dFirstPage=1 -dLastPage=1 -r36 -sOutputFile=" + Quote(thumbnail) + " " + Quote(pdfFilename);
            if (RunTool("gs", gsArguments) && File.Exists(thumbnail))
            {
                return;
            }

            throw new InvalidOperationException("Unable to create the thumbnail of " + pdfFilename + ": neither pdftoppm nor gs produced it.");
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
                        Trace.TraceError("PdfHelper.Common: " + tool + " failed: " + errors);
                    }

                    return process.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                // The tool is not installed.
                Trace.TraceError("PdfHelper.Common: " + tool + " could not be started: " + ex.Message);
                return false;
            }
        }

        private static string Quote(string path)
        {
            return "\"" + path + "\"";
        }
    }
}
