// Stand-in for the rest of the Debenu Quick PDF Library 11.15 DLL wrapper (DebenuPDFLibraryDLL1115),
// the outside code around the piece in 001_Zalrivex/src/DebenuPDFLibraryDLL1115/PDFLibrary.cs.
// It is compiled into the site with that piece (one partial class). The native library is not
// loaded here and the stand-in is never unlocked: UnlockKey refuses every key, so Unlocked() stays
// 0 and, as in the locked library, the page functions do nothing and return 0.
using System.IO;

namespace DebenuPDFLibraryDLL1115
{
    /// <summary>The native library's entry points (never loaded by the stand-in).</summary>
    class DLL
    {
        public int DebenuPDFLibraryUseUnsafeContentStreams(int instanceID, int safetyLevel) { return 0; }
    }

    public partial class PDFLibrary
    {
        private DLL dll;
        private int instanceID;
        private readonly bool found;

        public PDFLibrary(string dllFileName)
        {
            found = File.Exists(dllFileName);
        }

        public bool LibraryLoaded() { return found; }

        /// <summary>Refuses every key: no key unlocks the stand-in.</summary>
        public int UnlockKey(string licenseKey) { return 0; }

        public int Unlocked() { return 0; }

        public int LoadFromFile(string fileName, string password) { return 0; }
        public int SaveToFile(string fileName) { return 0; }
        public int PageCount() { return 0; }
        public int SelectPage(int pageNumber) { return 0; }
        public double PageWidth() { return 0; }
        public double PageHeight() { return 0; }
        public int SetOrigin(int origin) { return 0; }
        public int SetMeasurementUnits(int measurementUnits) { return 0; }
        public int AddStandardFont(int standardFontID) { return 0; }
        public int SelectFont(int fontID) { return 0; }
        public int SetTextAlign(int textAlign) { return 0; }
        public int SetTextSize(double textSize) { return 0; }
        public int SetTextColor(double red, double green, double blue) { return 0; }
        public int SetTransparency(int transparency) { return 0; }
        public int DrawRotatedText(double left, double top, double angle, string text) { return 0; }
    }
}
