namespace Zalrivex.Skyline.Library.Debugging
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Web.Hosting;

    /// <summary>
    /// Writes debug and error lines through System.Diagnostics.Trace. Error lines are also
    /// appended to App_Data/Logs/Skyline.log under the site root (or the application base
    /// directory outside a web host).
    /// </summary>
    public static class Logging
    {
        private static readonly object fileLock = new object();

        public static void DebugLog(string message)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message, "Debug");
        }

        public static void DebugLog(string className, string methodName, string message)
        {
            DebugLog(className + "." + methodName + ": " + message);
        }

        public static void ErrorLog(string className, string methodName, string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ERROR " + className + "." + methodName + ": " + message;
            Trace.TraceError(line);

            try
            {
                string root = HostingEnvironment.IsHosted ? HostingEnvironment.ApplicationPhysicalPath : AppDomain.CurrentDomain.BaseDirectory;
                string folder = Path.Combine(root, "App_Data", "Logs");
                Directory.CreateDirectory(folder);

                lock (fileLock)
                {
                    File.AppendAllText(Path.Combine(folder, "Skyline.log"), line + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                // A log that cannot be written must not break the caller.
                Trace.TraceError("Logging.ErrorLog could not write the log file: " + ex.Message);
            }
        }
    }
}
