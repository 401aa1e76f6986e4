// Stand-in for the Ghostscript.NET library (not served here): the version description of the
// Ghostscript native library that the callers name by its path. The work itself is done by
// Debian's `gs` program (see BusinessLayer.Ghostscript).
namespace Ghostscript.NET
{
    public class GhostscriptVersionInfo
    {
        public GhostscriptVersionInfo(string dllPath)
        {
            DllPath = dllPath;
        }

        public string DllPath { get; }
    }
}
