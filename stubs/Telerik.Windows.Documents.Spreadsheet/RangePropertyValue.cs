// Stand-in for Telerik's spreadsheet library (Telerik.Windows.Documents.Spreadsheet), not
// available here: the value that a cell selection's GetValue returns.
namespace Telerik.Windows.Documents.Spreadsheet.PropertySystem
{
    public class RangePropertyValue<T>
    {
        internal RangePropertyValue(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
