// Stand-in for the interop types of Neevia's PDFinfo COM component (not available here): the
// PDFinfo interface and its PDFinfoClass, with the members Concatenate.aspx calls (open a PDF,
// its page count, a page's rotation and media box). The page facts are read with PDFsharp.
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Neevia
{
    public interface PDFinfo
    {
        void openPDF(string fileName);
        int PageCount { get; }
        PDFpage get_Pages(int pageNumber);
    }

    public class PDFinfoClass : PDFinfo
    {
        private PdfDocument document;

        public void openPDF(string fileName)
        {
            document = PdfReader.Open(fileName, PdfDocumentOpenMode.Import);
        }

        public int PageCount => document.PageCount;

        /// <summary>Page <paramref name="pageNumber"/>, 1-based.</summary>
        public PDFpage get_Pages(int pageNumber)
        {
            PdfPage page = document.Pages[pageNumber - 1];
            return new PDFpage
            {
                Rotation = page.Rotate,
                MediaBox = new PDFrect { Right = page.MediaBox.X2, Bottom = page.MediaBox.Y2 }
            };
        }
    }

    public class PDFpage
    {
        public int Rotation { get; set; }
        public PDFrect MediaBox { get; set; }
    }

    public class PDFrect
    {
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}
