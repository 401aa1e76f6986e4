/*
 * Measures the per-page CMYK ink coverage of PDFs by running the Ghostscript console program as a
 * child process and parsing its text output. GetGhostscriptVersionInfo only checks that the
 * program starts and exits with code 0 for --version. GetInkCoverage runs the inkcov device over a
 * page range, and both methods get the program name from GhostscriptCommand.
 */
namespace Zalrivex.Skyline.BusinessLayer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using Zalrivex.Skyline.BusinessLayer.DocumentProcessing;
    using Zalrivex.Skyline.Library.Debugging;

    /// <summary>
    /// Ghostscript work on documents (colour analysis), measured by the Ghostscript command line
    /// (gs) with its inkcov device.
    /// </summary>
    public static class Ghostscript
    {
        /// <summary>
        /// Ten minutes (600000 ms), used only as the wait limit for ink coverage.
        /// </summary>
        private const int TimeoutMilliseconds = 600000;

        /// <summary>
        /// Describes the Ghostscript named by dllPath, or returns null when there is none: the
        /// measuring is done by the Ghostscript command line, so it is there when that runs.
        /// </summary>
        public static global::Ghostscript.NET.GhostscriptVersionInfo GetGhostscriptVersionInfo(string dllPath)
        {
            try
            {
                // Success depends only on this command running; dllPath is not checked and is only
                // passed into the returned object.
                ProcessStartInfo startInfo = new ProcessStartInfo(GhostscriptCommand(), "--version");
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.RedirectStandardOutput = true;
                using (Process process = Process.Start(startInfo))
                {
                    // Draining the output before WaitForExit keeps the child process from blocking
                    // on a full pipe.
                    process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return process.ExitCode == 0 ? new global::Ghostscript.NET.GhostscriptVersionInfo(dllPath) : null;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Process.Start throws Win32Exception when the executable cannot be found or
                // started, and that case is reported as no Ghostscript.
                return null;
            }
        }

        /// <summary>
        /// Measures the ink coverage of pages firstPage to lastPage of the PDF. The result is
        /// keyed by page number; a page Ghostscript reports no valid figures for is marked not
        /// valid.
        /// </summary>
        public static Dictionary<int, InkCoverage> GetInkCoverage(string pdfFilename, int firstPage, int lastPage, global::Ghostscript.NET.GhostscriptVersionInfo version)
        {
            var results = new Dictionary<int, InkCoverage>();
            // An empty or reversed range, such as pages 5 to 3, returns an empty dictionary
            // without starting Ghostscript.
            if (lastPage < firstPage)
            {
                return results;
            }

            // The file name is wrapped in quotes so that a path with spaces stays one argument,
            // and -sOutputFile=- sends the figures to standard output.
            string arguments = "-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=inkcov -sOutputFile=- -dFirstPage=" + firstPage + " -dLastPage=" + lastPage + " \"" + pdfFilename + "\"";

            ProcessStartInfo startInfo = new ProcessStartInfo(GhostscriptCommand(), arguments);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;

            string output;
            using (Process process = Process.Start(startInfo))
            {
                // Standard error is read in the background while standard output is read here, so
                // neither pipe can fill up and stall the child.
                var errorsRead = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd();
                if (!process.WaitForExit(TimeoutMilliseconds))
                {
                    process.Kill();
                    throw new TimeoutException("Ghostscript did not finish the ink coverage of " + pdfFilename);
                }

                if (process.ExitCode != 0)
                {
                    // A non-zero exit is only logged, and whatever output arrived is still parsed
                    // below.
                    Logging.ErrorLog("Ghostscript", "GetInkCoverage", pdfFilename + ": " + errorsRead.Result);
                }
            }

            // One line per page: " 0.01234  0.02345  0.03456  0.04567 CMYK OK".
            int page = firstPage;
            // Page numbers are counted, not read. For pages 3 to 5, the three CMYK lines are keyed
            // 3, 4 and 5, and skipped lines do not advance the count.
            foreach (string line in output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 5 || parts[4] != "CMYK")
                {
                    continue;
                }

                var coverage = new InkCoverage { Page = page };
                double c, m, y, k;
                // The non-short-circuit & makes all four parses run, so c, m, y and k are always
                // assigned, and a failed parse leaves its figure at 0. A line is valid only if all
                // four parses succeed and it ends with OK, so a line ending in CMYK alone keeps
                // its figures but is marked not valid.
                coverage.IsValid = double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out c)
                                   & double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out m)
                                   & double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)
                                   & double.TryParse(parts[3], NumberStyles.Float, CultureInfo.InvariantCulture, out k)
                                   && parts.Length > 5 && parts[5] == "OK";
                coverage.C = c;
                coverage.M = m;
                coverage.Y = y;
                coverage.K = k;

                results[page] = coverage;
                page++;
            }

            return results;
        }

        private static string GhostscriptCommand()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Windows uses the console builds, chosen by the bitness of this process, and
                // other platforms use gs.
                return Environment.Is64BitProcess ? "gswin64c" : "gswin32c";
            }

            return "gs";
        }
    }
}
