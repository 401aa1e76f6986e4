// Stand-in for the workbook model of Telerik's spreadsheet library
// (Telerik.Windows.Documents.Spreadsheet), not available here: the sheets and cell values that
// XlsxFormatProvider reads from an .xlsx file, as far as the callers read them.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Telerik.Windows.Documents.Spreadsheet.PropertySystem;

namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    /// <summary>
    /// An empty cell gives null here, unlike Telerik's library, which gives an empty cell value
    /// object for it; code that reads Value must allow for both.
    /// </summary>
    public class Workbook
    {
        internal Workbook(IList<Worksheet> worksheets)
        {
            Worksheets = new WorksheetCollection(worksheets);
        }

        public WorksheetCollection Worksheets { get; }
    }

    public class WorksheetCollection : ReadOnlyCollection<Worksheet>
    {
        internal WorksheetCollection(IList<Worksheet> worksheets) : base(worksheets)
        {
        }
    }

    public class Worksheet
    {
        private readonly Dictionary<long, ICellValue> values = new Dictionary<long, ICellValue>();
        private int firstRow = int.MaxValue, firstColumn = int.MaxValue, lastRow = -1, lastColumn = -1;

        internal Worksheet()
        {
            Cells = new Cells(this);
        }

        public Cells Cells { get; }

        /// <summary>The range from the first to the last row and column that hold a value.</summary>
        public CellRange UsedCellRange
        {
            get
            {
                return lastRow < 0
                    ? new CellRange(0, 0)
                    : new CellRange(lastRow - firstRow + 1, lastColumn - firstColumn + 1);
            }
        }

        internal void SetValue(int rowIndex, int columnIndex, string rawValue)
        {
            values[Key(rowIndex, columnIndex)] = new CellValue(rawValue);
            if (rowIndex < firstRow) firstRow = rowIndex;
            if (rowIndex > lastRow) lastRow = rowIndex;
            if (columnIndex < firstColumn) firstColumn = columnIndex;
            if (columnIndex > lastColumn) lastColumn = columnIndex;
        }

        internal ICellValue GetValue(int rowIndex, int columnIndex)
        {
            ICellValue value;
            return values.TryGetValue(Key(rowIndex, columnIndex), out value) ? value : null;
        }

        private static long Key(int rowIndex, int columnIndex)
        {
            return ((long)rowIndex << 32) | (uint)columnIndex;
        }
    }

    public class CellRange
    {
        internal CellRange(int rowCount, int columnCount)
        {
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int RowCount { get; }

        public int ColumnCount { get; }
    }

    public class Cells
    {
        private readonly Worksheet worksheet;

        internal Cells(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public CellSelection this[int rowIndex, int columnIndex]
        {
            get { return new CellSelection(worksheet, rowIndex, columnIndex); }
        }
    }

    public class CellSelection
    {
        private readonly Worksheet worksheet;
        private readonly int rowIndex, columnIndex;

        internal CellSelection(Worksheet worksheet, int rowIndex, int columnIndex)
        {
            this.worksheet = worksheet;
            this.rowIndex = rowIndex;
            this.columnIndex = columnIndex;
        }

        /// <summary>The cell's value; Value is null for an empty cell.</summary>
        public RangePropertyValue<ICellValue> GetValue()
        {
            return new RangePropertyValue<ICellValue>(worksheet.GetValue(rowIndex, columnIndex));
        }
    }

    public interface ICellValue
    {
        /// <summary>The value as stored in the file (the text, or the number as written).</summary>
        string RawValue { get; }
    }

    internal class CellValue : ICellValue
    {
        public CellValue(string rawValue)
        {
            RawValue = rawValue;
        }

        public string RawValue { get; }
    }
}
