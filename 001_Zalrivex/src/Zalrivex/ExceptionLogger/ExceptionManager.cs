using System;
using Zalrivex.Skyline.Library.Debugging;

namespace Zalrivex.ExceptionLogger
{
    /// <summary>
    /// Records the unhandled exceptions that the desktop tools send to the web services
    /// (LogUnhandledException of FormsCreator and Printstation) in the site's error log.
    /// </summary>
    public static class ExceptionManager
    {
        public static void HandleException(Exception ex)
        {
            if (ex == null)
                return;

            Logging.ErrorLog(ex.Source, ex.TargetSite == null ? null : ex.TargetSite.Name, ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
        }
    }
}
