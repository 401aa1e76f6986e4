// Stand-in for Telerik UI for WinForms' RadGridView (Telerik.WinControls.UI.dll), not available
// here: a DataGridView bound through DataSource; its columns add MinWidth and MaxWidth, and
// MasterTemplate carries the template settings the designer and callers write.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode
    {
        None
    }

    public class TableViewDefinition
    {
    }

    public class GridViewTemplate : ISupportInitialize
    {
        private readonly DataGridView grid;

        public GridViewTemplate(DataGridView grid)
        {
            this.grid = grid;
        }

        public TableViewDefinition ViewDefinition { get; set; }

        private GridViewAutoSizeColumnsMode autoSizeColumnsMode;

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return autoSizeColumnsMode; }
            set
            {
                autoSizeColumnsMode = value;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class GridViewDataColumn
    {
        private readonly RadGridView grid;
        private readonly DataGridViewColumn column;

        internal GridViewDataColumn(RadGridView grid, DataGridViewColumn column)
        {
            this.grid = grid;
            this.column = column;
        }

        public int Width
        {
            get { return column.Width; }
            set { column.Width = value; }
        }

        public int MinWidth
        {
            get { return column.MinimumWidth; }
            set { column.MinimumWidth = value; }
        }

        public int MaxWidth
        {
            get { return grid.GetMaxWidth(column); }
            set { grid.SetMaxWidth(column, value); }
        }
    }

    public class GridViewColumnCollection
    {
        private readonly RadGridView grid;

        internal GridViewColumnCollection(RadGridView grid)
        {
            this.grid = grid;
        }

        public GridViewDataColumn this[int index]
        {
            // Each read wraps the DataGridView column in a new object, so two reads of the same
            // index never give the same instance, unlike Telerik's grid, which keeps its column
            // objects.
            get { return new GridViewDataColumn(grid, ((DataGridView)grid).Columns[index]); }
        }
    }

    public class RadGridView : DataGridView
    {
        private readonly Dictionary<DataGridViewColumn, int> maxWidths = new Dictionary<DataGridViewColumn, int>();

        public RadGridView()
        {
            MasterTemplate = new GridViewTemplate(this);
        }

        public GridViewTemplate MasterTemplate { get; }

        public new GridViewColumnCollection Columns
        {
            get { return new GridViewColumnCollection(this); }
        }

        internal int GetMaxWidth(DataGridViewColumn column)
        {
            int width;
            return maxWidths.TryGetValue(column, out width) ? width : 0;
        }

        internal void SetMaxWidth(DataGridViewColumn column, int width)
        {
            maxWidths[column] = width;
            if (width > 0 && column.Width > width)
                column.Width = width;
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            int width = GetMaxWidth(e.Column);
            if (width > 0 && e.Column.Width > width)
                e.Column.Width = width;
            base.OnColumnWidthChanged(e);
        }
    }
}
