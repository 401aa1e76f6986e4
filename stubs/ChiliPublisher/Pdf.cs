// Stand-in for the PDFs the Chili publisher server renders from a document; part of the Chili
// stand-in (Main.asmx.cs).
using System;
using System.Collections.Generic;
using System.Text;

namespace ChiliPublisher
{
    /// <summary>The PDF of a document: one page per document page, each naming the document and the page.</summary>
    static class Pdf
    {
        public static byte[] Make(string name, int pages)
        {
            pages = Math.Max(1, pages);
            var text = (name ?? "").Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            var kids = new StringBuilder();
            for (int p = 1; p <= pages; p++)
            {
                // Each page shows only the document's name and page number in Helvetica, unlike
                // the Chili server, which renders the document's own content.
                var content = "BT /F1 24 Tf 72 720 Td (" + text + " - page " + p + ") Tj ET";
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                kids.Append(objects.Count).Append(" 0 R ");
            }
            objects[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var o in offsets)
                pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString());
        }
    }
}
