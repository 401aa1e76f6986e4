// Stand-in for Telerik's spreadsheet library (Telerik.Windows.Documents.Spreadsheet), not
// available here: XlsxFormatProvider reads an .xlsx file (an Office Open XML zip) through
// System.IO.Compression: its sheets in order and each cell's stored value (shared strings,
// inline strings, numbers, booleans and formula results as written).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx
{
    public class XlsxFormatProvider
    {
        private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private static readonly XNamespace RelationshipId = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace PackageRelationships = "http://schemas.openxmlformats.org/package/2006/relationships";

        public Workbook Import(Stream input)
        {
            using (var package = new ZipArchive(input, ZipArchiveMode.Read, true))
            {
                var sharedStrings = ReadSharedStrings(package);
                var targets = ReadPart(package, "xl/_rels/workbook.xml.rels")
                    .Root.Elements(PackageRelationships + "Relationship")
                    .ToDictionary(r => (string)r.Attribute("Id"), r => (string)r.Attribute("Target"));

                var worksheets = new List<Worksheet>();
                foreach (var sheet in ReadPart(package, "xl/workbook.xml").Root.Element(Main + "sheets").Elements(Main + "sheet"))
                {
                    var worksheet = new Worksheet();
                    var target = targets[(string)sheet.Attribute(RelationshipId + "id")];
                    var path = target.StartsWith("/") ? target.Substring(1) : "xl/" + target;
                    ReadCells(ReadPart(package, path), sharedStrings, worksheet);
                    worksheets.Add(worksheet);
                }
                return new Workbook(worksheets);
            }
        }

        private static XDocument ReadPart(ZipArchive package, string path)
        {
            var entry = package.GetEntry(path);
            if (entry == null)
                return null;
            using (var stream = entry.Open())
                return XDocument.Load(stream);
        }

        private static List<string> ReadSharedStrings(ZipArchive package)
        {
            var document = ReadPart(package, "xl/sharedStrings.xml");
            if (document == null)
                return new List<string>();
            return document.Root.Elements(Main + "si").Select(Text).ToList();
        }

        /// <summary>The text of a string item: its own t, or its rich-text runs' t (phonetic runs left out).</summary>
        private static string Text(XElement item)
        {
            return string.Concat(item.Descendants(Main + "t")
                .Where(t => t.Parent.Name != Main + "rPh")
                .Select(t => t.Value));
        }

        private static void ReadCells(XDocument document, List<string> sharedStrings, Worksheet worksheet)
        {
            var sheetData = document.Root.Element(Main + "sheetData");
            if (sheetData == null)
                return;

            int rowIndex = -1;
            foreach (var row in sheetData.Elements(Main + "row"))
            {
                var r = (string)row.Attribute("r");
                rowIndex = r != null ? int.Parse(r) - 1 : rowIndex + 1;

                int columnIndex = -1;
                foreach (var cell in row.Elements(Main + "c"))
                {
                    var reference = (string)cell.Attribute("r");
                    columnIndex = reference != null ? ColumnIndex(reference) : columnIndex + 1;

                    // Every cell is stored as text. Telerik's provider keeps numbers, booleans and
                    // dates as typed values with their number formats, so here a date stays its
                    // serial number as a string.
                    var value = CellText(cell, sharedStrings);
                    if (value != null)
                        worksheet.SetValue(rowIndex, columnIndex, value);
                }
            }
        }

        private static string CellText(XElement cell, List<string> sharedStrings)
        {
            var v = (string)cell.Element(Main + "v");
            switch ((string)cell.Attribute("t"))
            {
                case "s":
                    return v == null ? null : sharedStrings[int.Parse(v)];
                case "inlineStr":
                    var inline = cell.Element(Main + "is");
                    return inline == null ? null : Text(inline);
                case "b":
                    return v == null ? null : (v == "1" ? "TRUE" : "FALSE");
                default:
                    // Formulas are not read: only the cached result in v is kept, whereas
                    // Telerik's provider imports the formula itself.
                    return v;
            }
        }

        /// <summary>The zero-based column of a cell reference such as "AB12".</summary>
        private static int ColumnIndex(string reference)
        {
            int column = 0;
            foreach (var c in reference)
            {
                if (!char.IsLetter(c))
                    break;
                column = column * 26 + (char.ToUpperInvariant(c) - 'A' + 1);
            }
            return column - 1;
        }
    }
}
