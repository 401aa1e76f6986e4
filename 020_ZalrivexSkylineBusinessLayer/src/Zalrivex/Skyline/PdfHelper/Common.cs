namespace Zalrivex.Skyline.PdfHelper
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.IO;

    /// <summary>
    /// PDF work for uploaded documents. Page counts come from PDFsharp; page images are drawn
    /// by poppler's pdftoppm, or by Ghostscript when pdftoppm is missing.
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
        /// outputDirectory, and every page as the page images that the book, the previews and
        /// the thumbnail handler read, 00001.jpeg, 00002.jpeg, ... (72 dpi).
        /// </summary>
        public static void CreatePdfThumbnailImage(string pdfFilename, string outputDirectory)
        {
            CreateThumbnail(pdfFilename, outputDirectory);

            string pages = Path.Combine(outputDirectory, "Pages");
            new Render().RenderPdfToImages(pdfFilename, pages, GetPdfPageCount(pdfFilename), 72);
            foreach (string image in Directory.GetFiles(pages, "*.jpg"))
            {
                File.Move(image, Path.Combine(outputDirectory, int.Parse(Path.GetFileNameWithoutExtension(image)).ToString("D5") + ".jpeg"));
            }

            Directory.Delete(pages);
        }

        private static void CreateThumbnail(string pdfFilename, string outputDirectory)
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

        /// <summary>
        /// Inserts a blank page, the size of the page it follows (else of the first page), so that it
        /// becomes page <paramref name="pageNumber"/> (1-based) of the PDF. Returns the new page
        /// count, or 0 when the file cannot be changed.
        /// </summary>
        public static int AddPdfPage(string filename, int pageNumber)
        {
            try
            {
                using (PdfDocument document = PdfReader.Open(new MemoryStream(File.ReadAllBytes(filename)), PdfDocumentOpenMode.Modify))
                {
                    int index = Math.Max(0, Math.Min(pageNumber - 1, document.PageCount));
                    PdfPage model = document.PageCount == 0 ? null : document.Pages[Math.Max(0, index - 1)];
                    PdfPage blank = document.InsertPage(index);
                    if (model != null)
                    {
                        blank.Width = model.Width;
                        blank.Height = model.Height;
                    }
                    int pageCount = document.PageCount;
                    document.Save(filename);
                    return pageCount;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("PdfHelper.Common.AddPdfPage: " + filename + ": " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Removes page <paramref name="pageNumber"/> (1-based) of the PDF. Returns the new page
        /// count (at least 1 on success), or 0 when the page or the file cannot be changed.
        /// </summary>
        public static int DeletePdfPage(string filename, int pageNumber)
        {
            try
            {
                using (PdfDocument document = PdfReader.Open(new MemoryStream(File.ReadAllBytes(filename)), PdfDocumentOpenMode.Modify))
                {
                    if (pageNumber < 1 || pageNumber > document.PageCount || document.PageCount == 1)
                    {
                        return 0;
                    }
                    document.Pages.RemoveAt(pageNumber - 1);
                    int pageCount = document.PageCount;
                    document.Save(filename);
                    return pageCount;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("PdfHelper.Common.DeletePdfPage: " + filename + ": " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Writes the pages of the PDFs, in list order, into one new PDF. Returns its page count, or 0
        /// when one of the files cannot be read.
        /// </summary>
        public static int MergePdfs(System.Collections.Generic.List<string> filenames, string outputFilename)
        {
            try
            {
                using (PdfDocument merged = new PdfDocument())
                {
                    foreach (string filename in filenames)
                    {
                        using (PdfDocument document = PdfReader.Open(filename, PdfDocumentOpenMode.Import))
                        {
                            foreach (PdfPage page in document.Pages)
                            {
                                merged.AddPage(page);
                            }
                        }
                    }
                    int pageCount = merged.PageCount;
                    merged.Save(outputFilename);
                    return pageCount;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("PdfHelper.Common.MergePdfs: " + outputFilename + ": " + ex.Message);
                return 0;
            }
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
