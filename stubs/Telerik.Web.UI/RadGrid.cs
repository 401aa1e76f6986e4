// Stand-in for Telerik.Web.UI's RadGrid and its table view, items, columns, settings and event
// arguments (Telerik UI for ASP.NET AJAX is not available here). The grid is a plain
// CompositeDataBoundControl rendering an HTML table: it asks for its rows through NeedDataSource
// (first load, Rebind, paging, sorting, edit commands), raises ItemCreated/ItemDataBound per row,
// keeps the data keys, edit rows and page in view state, and turns the Command events that the
// buttons of its rows bubble up into ItemCommand and the Edit/Update/Cancel/Delete/InitInsert/
// PerformInsert/RebindGrid/Select/Sort/Page commands. Editing is in place: a bound column's cell holds a RadTextBox.
// Columns added by code are kept in view state too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : CompositeDataBoundControl
    {
        private GridTableView masterTableView;
        private bool bound;

        public RadGrid()
        {
            AutoGenerateColumns = true;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView
        {
            get { return masterTableView ?? (masterTableView = new GridTableView(this)); }
        }

        public GridColumnCollection Columns
        {
            get { return MasterTableView.Columns; }
        }

        public GridDataItemCollection Items
        {
            get { return MasterTableView.Items; }
        }

        public bool AllowPaging { get; set; }
        public bool AllowSorting { get; set; }
        public bool AllowMultiRowSelection { get; set; }

        /// <summary>With a DataSourceID: Update, PerformInsert and Delete go to the data source's Update/Insert/Delete.</summary>
        public bool AllowAutomaticUpdates { get; set; }
        public bool AllowAutomaticInserts { get; set; }
        public bool AllowAutomaticDeletes { get; set; }
        public bool AutoGenerateColumns { get; set; }
        /// <summary>
        /// No footer row is built whatever this holds; Telerik renders a footer row when it is
        /// true.
        /// </summary>
        public bool ShowFooter { get; set; }
        public CultureInfo Culture { get; set; }

        public int PageSize
        {
            get { return MasterTableView.PageSize; }
            set { MasterTableView.PageSize = value; }
        }

        public int CurrentPageIndex
        {
            get { return MasterTableView.CurrentPageIndex; }
            set { MasterTableView.CurrentPageIndex = value; }
        }

        /// <summary>The number of rows of all pages when the data source holds one page only.</summary>
        public int VirtualItemCount
        {
            get { return MasterTableView.VirtualItemCount; }
            set { MasterTableView.VirtualItemCount = value; }
        }

        private GridClientSettings clientSettings;
        public GridClientSettings ClientSettings
        {
            get { return clientSettings ?? (clientSettings = new GridClientSettings()); }
        }

        public GridItemCollection SelectedItems
        {
            get { return new GridItemCollection(Items.Where(i => i.Selected)); }
        }

        /// <summary>The first data key of the first selected row.</summary>
        public object SelectedValue
        {
            get
            {
                var item = Items.Cast<GridDataItem>().FirstOrDefault(i => i.Selected);
                var keys = MasterTableView.DataKeyNames;
                return item == null || keys.Length == 0 ? null : item.GetDataKeyValue(keys[0]);
            }
        }

        private GridExportSettings exportSettings;
        public GridExportSettings ExportSettings
        {
            get { return exportSettings ?? (exportSettings = new GridExportSettings()); }
        }

        private GridGroupingSettings groupingSettings;
        public GridGroupingSettings GroupingSettings
        {
            get { return groupingSettings ?? (groupingSettings = new GridGroupingSettings()); }
        }

        private GridFilterMenu filterMenu;
        public GridFilterMenu FilterMenu
        {
            get { return filterMenu ?? (filterMenu = new GridFilterMenu()); }
        }

        public event EventHandler<GridNeedDataSourceEventArgs> NeedDataSource;
        public event EventHandler<GridItemEventArgs> ItemCreated;
        public event EventHandler<GridItemEventArgs> ItemDataBound;
        public event EventHandler<GridCommandEventArgs> ItemCommand;
        public event EventHandler<GridCommandEventArgs> EditCommand;
        public event EventHandler<GridCommandEventArgs> InsertCommand;
        public event EventHandler<GridCommandEventArgs> UpdateCommand;
        public event EventHandler<GridCommandEventArgs> DeleteCommand;
        public event EventHandler<GridSortCommandEventArgs> SortCommand;
        public event EventHandler<GridPageChangedEventArgs> PageIndexChanged;
        public event EventHandler<GridColumnCreatedEventArgs> ColumnCreated;
        public event EventHandler<GridDetailTableDataBindEventArgs> DetailTableDataBind;
        public event EventHandler SelectedIndexChanged;

        /// <summary>Asks the page for the rows again (NeedDataSource) and binds them.</summary>
        public void Rebind()
        {
            DataSource = null;
            DataBind();
        }

        protected override void PerformSelect()
        {
            if (DataSource == null && string.IsNullOrEmpty(DataSourceID))
            {
                NeedDataSource?.Invoke(this, new GridNeedDataSourceEventArgs());
            }
            bound = true;
            base.PerformSelect();
        }

        protected override void OnPreRender(EventArgs e)
        {
            // The first request binds by itself, as does a grid that has never held rows yet.
            if (!bound && ViewState["_!ItemCount"] == null)
            {
                DataBind();
            }
            base.OnPreRender(e);
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            Controls.Add(MasterTableView);
            return MasterTableView.CreateItems(dataSource, dataBinding);
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            var e = args as GridCommandEventArgs;
            if (e == null)
            {
                return false;
            }
            ItemCommand?.Invoke(this, e);
            if (e.Canceled)
            {
                return true;
            }
            var view = e.Item.OwnerTableView;
            switch (e.CommandName)
            {
                case "Edit":
                    EditCommand?.Invoke(this, e);
                    if (!e.Canceled)
                    {
                        view.EditIndexes = new[] { e.Item.ItemIndex };
                        Rebind();
                    }
                    break;
                case "Update":
                    UpdateCommand?.Invoke(this, e);
                    if (!e.Canceled && AllowAutomaticUpdates && !string.IsNullOrEmpty(DataSourceID))
                        GetData().Update(Keys(e.Item), Values(e.Item), null, Done);
                    if (!e.Canceled)
                    {
                        view.EditIndexes = view.EditIndexes.Where(i => i != e.Item.ItemIndex);
                        Rebind();
                    }
                    break;
                case "Cancel":
                    view.ClearEditItems();
                    view.IsItemInserted = false;
                    Rebind();
                    break;
                case "Delete":
                    DeleteCommand?.Invoke(this, e);
                    if (!e.Canceled && AllowAutomaticDeletes && !string.IsNullOrEmpty(DataSourceID))
                        GetData().Delete(Keys(e.Item), null, Done);
                    if (!e.Canceled)
                    {
                        Rebind();
                    }
                    break;
                case "InitInsert":
                    view.IsItemInserted = true;
                    Rebind();
                    break;
                case "RebindGrid":
                    Rebind();
                    break;
                case "Select":
                    if (!AllowMultiRowSelection)
                        foreach (GridItem item in view.Items)
                            item.Selected = false;
                    e.Item.Selected = true;
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case "PerformInsert":
                    InsertCommand?.Invoke(this, e);
                    if (!e.Canceled && AllowAutomaticInserts && !string.IsNullOrEmpty(DataSourceID))
                        GetData().Insert(Values(e.Item), Done);
                    if (!e.Canceled)
                    {
                        view.IsItemInserted = false;
                        Rebind();
                    }
                    break;
                case "Sort":
                    var sort = (GridSortCommandEventArgs)e;
                    SortCommand?.Invoke(this, sort);
                    if (!sort.Canceled)
                    {
                        view.SortExpressions.Clear();
                        if (sort.NewSortOrder != GridSortOrder.None)
                        {
                            view.SortExpressions.AddSortExpression(new GridSortExpression { FieldName = sort.SortExpression, SortOrder = sort.NewSortOrder });
                        }
                        Rebind();
                    }
                    break;
                case "Page":
                    var arg = (string)e.CommandArgument;
                    // Only "Next", "Prev" and page numbers are handled here, and any other
                    // argument goes to int.Parse; Telerik also pages on "First" and "Last". A
                    // number is one-based, so "3" gives index 2.
                    var newIndex = arg == "Next" ? view.CurrentPageIndex + 1 : arg == "Prev" ? view.CurrentPageIndex - 1 : int.Parse(arg) - 1;
                    var page = new GridPageChangedEventArgs(e.Item, e.CommandSource, newIndex);
                    PageIndexChanged?.Invoke(this, page);
                    if (!page.Canceled)
                    {
                        view.CurrentPageIndex = newIndex;
                        Rebind();
                    }
                    break;
            }
            return true;
        }

        private static IDictionary Keys(GridItem item) => item.ItemIndex < 0 ? new Hashtable() : item.OwnerTableView.DataKeyValues[item.ItemIndex];

        private static IDictionary Values(GridItem item)
        {
            var values = new Hashtable();
            ((GridEditableItem)item).ExtractValues(values);
            return values;
        }

        /// <summary>A data source's failure is the page's.</summary>
        private static bool Done(int affected, Exception exception) => false;

        internal void EnsureItems() => EnsureChildControls();

        internal bool Tracking => IsTrackingViewState;

        /// <summary>The columns added to the master table by code are kept in view state, as the grid keeps them.</summary>
        protected override object SaveViewState()
        {
            ViewState["CodeColumns"] = MasterTableView.Columns.Where(c => c.AddedInCode).Select(c => new[] { c.GetType().FullName, c.UniqueName, c.HeaderText,
                (c as GridBoundColumn)?.DataField, (c as GridBoundColumn)?.DataFormatString }).ToArray();
            return base.SaveViewState();
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            foreach (var c in (string[][])ViewState["CodeColumns"] ?? new string[0][])
            {
                var column = (GridColumn)Activator.CreateInstance(GetType().Assembly.GetType(c[0]));
                MasterTableView.Columns.Add(column);
                column.UniqueName = c[1];
                column.HeaderText = c[2];
                if (column is GridBoundColumn)
                {
                    ((GridBoundColumn)column).DataField = c[3];
                    ((GridBoundColumn)column).DataFormatString = c[4];
                }
            }
        }

        /// <summary>The table views keep their state (keys, edit rows, page, sort) with the grid's.</summary>
        internal StateBag State => ViewState;

        internal void OnItemCreated(GridItem item) => ItemCreated?.Invoke(this, new GridItemEventArgs(item));

        internal void OnItemDataBound(GridItem item) => ItemDataBound?.Invoke(this, new GridItemEventArgs(item));

        internal void OnColumnCreated(GridColumn column, GridTableView view) => ColumnCreated?.Invoke(this, new GridColumnCreatedEventArgs(column, view));

        internal void OnDetailTableDataBind(GridTableView detail, GridDataItem parent) => DetailTableDataBind?.Invoke(this, new GridDetailTableDataBindEventArgs(detail, parent));

        /// <summary>Writes the rows of the visible bound columns as CSV (ExportSettings) and ends the response.</summary>
        internal void ExportToCsv(GridTableView view)
        {
            var settings = ExportSettings;
            var delimiter = settings.Csv.ColumnDelimiter == GridCsvDelimiter.Semicolon ? ";" : settings.Csv.ColumnDelimiter == GridCsvDelimiter.Tab ? "\t"
                : settings.Csv.ColumnDelimiter == GridCsvDelimiter.VerticalBar ? "|" : settings.Csv.ColumnDelimiter == GridCsvDelimiter.Colon ? ":"
                : settings.Csv.ColumnDelimiter == GridCsvDelimiter.NewLine ? Environment.NewLine : ",";
            Func<string, string> field = s => settings.Csv.EncloseDataWithQuotes ? "\"" + (s ?? "").Replace("\"", "\"\"") + "\"" : s;
            var sb = new StringBuilder();
            foreach (var row in ExportRows(view))
            {
                sb.Append(string.Join(delimiter, row.Select(field))).Append("\r\n");
            }
            WriteExport(sb.ToString(), "text/csv", ".csv");
        }

        /// <summary>Writes the rows as an HTML table that Excel opens, and ends the response.</summary>
        internal void ExportToExcel(GridTableView view)
        {
            var sb = new StringBuilder("<table>");
            foreach (var row in ExportRows(view))
            {
                sb.Append("<tr>").Append(string.Concat(row.Select(c => "<td>" + HttpUtility.HtmlEncode(c) + "</td>"))).Append("</tr>");
            }
            WriteExport(sb.Append("</table>").ToString(), "application/vnd.ms-excel", ".xls");
        }

        private IEnumerable<IEnumerable<string>> ExportRows(GridTableView view)
        {
            if (ExportSettings.IgnorePaging)
            {
                view.AllowPaging = false;
                AllowPaging = false;
            }
            // A grid the page binds itself (no NeedDataSource, no data source control) exports the rows it holds.
            if (NeedDataSource != null || !string.IsNullOrEmpty(DataSourceID))
                Rebind();
            var columns = view.RenderColumns.Where(c => c.Visible && c.Display && c is GridBoundColumn).Cast<GridBoundColumn>().ToList();
            yield return columns.Select(c => c.HeaderText ?? c.DataField);
            foreach (GridDataItem item in view.Items)
            {
                yield return columns.Select(c => HttpUtility.HtmlDecode(item[c.UniqueName].Text).Replace("\u00a0", ""));
            }
        }

        private void WriteExport(string content, string contentType, string extension)
        {
            var response = Page.Response;
            response.Clear();
            response.ContentType = contentType;
            var disposition = ExportSettings.OpenInNewWindow ? "attachment" : "inline";
            response.AddHeader("Content-Disposition", disposition + "; filename=\"" + (ExportSettings.FileName ?? ID) + extension + "\"");
            response.Write(content);
            response.End();
        }
    }

    /// <summary>
    /// The table of a grid: its columns, data keys, items, paging, sorting and edit state.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class GridTableView : WebControl, INamingContainer
    {
        private GridColumnCollection columns;
        private readonly GridDataItemCollection items = new GridDataItemCollection();
        private readonly List<GridItem> allItems = new List<GridItem>();

        public GridTableView() : this(null)
        {
        }

        public GridTableView(RadGrid owner) : base(HtmlTextWriterTag.Table)
        {
            OwnerGrid = owner;
            columns = new GridColumnCollection(this);
            PageSize = 10;
        }

        public RadGrid OwnerGrid { get; internal set; }

        private StateBag State
        {
            get { return OwnerGrid == null ? ViewState : OwnerGrid.State; }
        }

        /// <summary>A detail table's copy under one row keeps its state under its own prefix.</summary>
        private string stateKey;

        private string Key(string name)
        {
            return (stateKey ?? Name ?? "") + "." + name;
        }

        public string Name { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        private GridTableViewCollection detailTables;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableViewCollection DetailTables
        {
            get { return detailTables ?? (detailTables = new GridTableViewCollection(OwnerGrid)); }
        }

        /// <summary>Rows of a detail table; set by the page in DetailTableDataBind.</summary>
        public object DataSource { get; set; }

        /// <summary>The row a detail table belongs to.</summary>
        public GridDataItem ParentItem { get; internal set; }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; } = new string[0];

        public GridDataKeyArray DataKeyValues
        {
            get { return new GridDataKeyArray(StoredKeys); }
        }

        private ArrayList StoredKeys
        {
            get { return (ArrayList)State[Key("Keys")] ?? new ArrayList(); }
            set { State[Key("Keys")] = value; }
        }

        public GridDataItemCollection Items
        {
            get
            {
                OwnerGrid?.EnsureItems();
                return items;
            }
        }

        public GridItem[] GetItems(GridItemType itemType)
        {
            OwnerGrid?.EnsureItems();
            return allItems.Where(i => i.ItemType == itemType).ToArray();
        }

        /// <summary>The declared columns, or the generated ones when the grid generates them.</summary>
        public GridColumn[] RenderColumns
        {
            get { return columns.Concat(autoColumns).ToArray(); }
        }

        private readonly List<GridColumn> autoColumns = new List<GridColumn>();

        public GridColumn GetColumn(string uniqueName)
        {
            var column = GetColumnSafe(uniqueName);
            if (column == null)
            {
                throw new GridException("Cannot find a column with UniqueName '" + uniqueName + "'");
            }
            return column;
        }

        public GridColumn GetColumnSafe(string uniqueName)
        {
            return RenderColumns.FirstOrDefault(c => c.UniqueName == uniqueName);
        }

        public int PageSize
        {
            get { return (int?)State[Key("PageSize")] ?? 10; }
            set { State[Key("PageSize")] = value; }
        }

        /// <summary>Set when the rows bound are the current page only: then they are the whole page and this the total.</summary>
        public int VirtualItemCount
        {
            get { return (int?)State[Key("VirtualItemCount")] ?? 0; }
            set { State[Key("VirtualItemCount")] = value; }
        }

        public int CurrentPageIndex
        {
            get { return (int?)State[Key("Page")] ?? 0; }
            set { State[Key("Page")] = value; }
        }

        public bool AllowPaging
        {
            get { return (bool?)State[Key("AllowPaging")] ?? (OwnerGrid != null && OwnerGrid.AllowPaging); }
            set { State[Key("AllowPaging")] = value; }
        }

        public bool AllowSorting
        {
            get { return (bool?)State[Key("AllowSorting")] ?? (OwnerGrid != null && OwnerGrid.AllowSorting); }
            set { State[Key("AllowSorting")] = value; }
        }

        /// <summary>
        /// Not read here, so no filtering row is built; Telerik adds a filter box per column when
        /// this is true.
        /// </summary>
        public bool AllowFilteringByColumn { get; set; }

        private bool? autoGenerateColumns;
        /// <summary>Whether the table generates a column per field; the grid's setting unless set here.</summary>
        public bool AutoGenerateColumns
        {
            get { return autoGenerateColumns ?? (OwnerGrid != null && OwnerGrid.AutoGenerateColumns); }
            set { autoGenerateColumns = value; }
        }

        /// <summary>Kept for the callers that clear it; rows are not filtered here.</summary>
        public string FilterExpression { get; set; }

        public string NoMasterRecordsText { get; set; }
        public string NoDetailRecordsText { get; set; }
        public GridGroupLoadMode GroupLoadMode { get; set; }

        private GridPagerStyle pagerStyle;
        public GridPagerStyle PagerStyle
        {
            get { return pagerStyle ?? (pagerStyle = new GridPagerStyle()); }
        }

        /// <summary>Where the command row (add a record, refresh) stands: above the rows or nowhere.</summary>
        public GridCommandItemDisplay CommandItemDisplay { get; set; }

        private GridCommandItemSettings commandItemSettings;
        public GridCommandItemSettings CommandItemSettings
        {
            get { return commandItemSettings ?? (commandItemSettings = new GridCommandItemSettings()); }
        }

        public bool IsItemInserted
        {
            get { return (bool?)State[Key("Inserted")] ?? false; }
            set { State[Key("Inserted")] = value; }
        }

        internal IEnumerable<int> EditIndexes
        {
            get { return (int[])State[Key("Edit")] ?? new int[0]; }
            set { State[Key("Edit")] = value.ToArray(); }
        }

        public void ClearEditItems()
        {
            EditIndexes = new int[0];
        }

        public GridSortExpressionCollection SortExpressions
        {
            get
            {
                var sorts = (GridSortExpressionCollection)State[Key("Sort")];
                if (sorts == null)
                {
                    State[Key("Sort")] = sorts = new GridSortExpressionCollection();
                }
                // The collection changes in place, so it is saved with the page every time.
                State.SetItemDirty(Key("Sort"), true);
                return sorts;
            }
        }

        public void Rebind()
        {
            OwnerGrid.Rebind();
        }

        public void ExportToCSV()
        {
            OwnerGrid.ExportToCsv(this);
        }

        public void ExportToExcel()
        {
            OwnerGrid.ExportToExcel(this);
        }

        internal int CreateItems(IEnumerable data, bool dataBinding)
        {
            Controls.Clear();
            items.Clear();
            allItems.Clear();
            var rows = (data ?? new object[0]).Cast<object>(); // a grid given no rows at all shows none
            if (dataBinding)
            {
                rows = Sort(rows.ToList());
                GenerateColumns(rows.FirstOrDefault());
            }
            else
            {
                RestoreGeneratedColumns();
            }

            var list = rows.ToList();
            var total = dataBinding ? list.Count : (int?)State[Key("Total")] ?? list.Count;
            if (dataBinding)
            {
                State[Key("Total")] = total;
                // Here any VirtualItemCount above zero makes the bound rows a single page; Telerik
                // applies it for custom paging only when AllowCustomPaging is set, and this stub
                // has no such setting.
                if (AllowPaging && VirtualItemCount > 0)
                {
                    total = VirtualItemCount;
                    State[Key("Total")] = total;
                }
                else if (AllowPaging)
                {
                    var pages = Math.Max(1, (total + PageSize - 1) / PageSize);
                    CurrentPageIndex = Math.Min(Math.Max(CurrentPageIndex, 0), pages - 1);
                    list = list.Skip(CurrentPageIndex * PageSize).Take(PageSize).ToList();
                }
            }

            var visible = RenderColumns.Where(c => c.Visible).ToList();
            var all = RenderColumns.ToList(); // a column that is not Visible keeps its (unrendered) cells, as in the grid
            if (CommandItemDisplay != GridCommandItemDisplay.None)
            {
                var command = new GridCommandItem(this);
                command.Build(Math.Max(1, visible.Count));
                Controls.Add(command);
                allItems.Add(command);
            }
            AddItem(new GridHeaderItem(this), all, null, dataBinding);
            if (IsItemInserted)
            {
                AddItem(new GridDataItem(this, -1, GridItemType.EditItem) { IsInEditMode = true }, all, null, dataBinding);
            }

            var keys = dataBinding ? new ArrayList() : StoredKeys;
            if (dataBinding)
            {
                StoredKeys = keys; // filled row by row, so an ItemDataBound handler reads its row's keys
            }
            for (var i = 0; i < list.Count; i++)
            {
                var edit = EditIndexes.Contains(i);
                var type = edit ? GridItemType.EditItem : i % 2 == 0 ? GridItemType.Item : GridItemType.AlternatingItem;
                var item = new GridDataItem(this, i, type) { IsInEditMode = edit, DataItem = list[i] };
                if (dataBinding)
                {
                    var key = new Hashtable();
                    foreach (var name in DataKeyNames)
                    {
                        key[name] = DataBinder.Eval(list[i], name);
                    }
                    keys.Add(key);
                }
                items.Add(item);
                AddItem(item, all, list[i], dataBinding);
                // Every data row gets its detail tables built, bound and shown on each binding.
                // Telerik collapses them by default (HierarchyDefaultExpanded false) and, in its
                // default load mode, binds a detail table only when its row is expanded.
                if (detailTables != null && detailTables.Count > 0)
                {
                    AddDetailTables(item, visible.Count, dataBinding);
                }
            }
            if (dataBinding)
            {
                StoredKeys = keys;
            }

            if (list.Count == 0)
            {
                var row = new GridItem(this, -1, GridItemType.NoRecordsItem);
                row.Cells.Add(new GridTableCell { ColumnSpan = Math.Max(1, visible.Count), Text = HttpUtility.HtmlEncode(ParentItem == null ? NoMasterRecordsText ?? "No records to display." : NoDetailRecordsText ?? "No child records to display.") });
                Controls.Add(row);
            }
            if (AllowPaging && total > PageSize)
            {
                var pager = new GridPagerItem(this, total);
                pager.Build(Math.Max(1, visible.Count));
                Controls.Add(pager);
                allItems.Add(pager);
            }
            return list.Count;
        }

        private void AddItem(GridItem item, List<GridColumn> columns, object dataItem, bool dataBinding)
        {
            // the two structural cells before the declared columns (expand, row indicator), unrendered
            item.Cells.Add(new GridTableCell { Column = GridStructuralColumn.Expand, Visible = false });
            item.Cells.Add(new GridTableCell { Column = GridStructuralColumn.RowIndicator, Visible = false });
            foreach (var column in columns)
            {
                var cell = new GridTableCell { Column = column, Visible = column.Visible };
                if (!column.Display)
                {
                    cell.Style[HtmlTextWriterStyle.Display] = "none";
                }
                item.Cells.Add(cell);
                column.InitializeCell(cell, item);
            }
            Controls.Add(item);
            allItems.Add(item);
            OwnerGrid.OnItemCreated(item);
            if (dataBinding)
            {
                if (item is GridDataItem && item.ItemIndex >= 0)
                {
                    foreach (var cell in item.Cells.Cast<GridTableCell>().Where(c => !(c.Column is GridStructuralColumn)).ToList())
                    {
                        cell.Column.FillCell(cell, item, dataItem);
                    }
                }
                item.DataBind();
                OwnerGrid.OnItemDataBound(item);
            }
        }

        /// <summary>Generates a bound column per field of the first row, as the grid does by default.</summary>
        private void GenerateColumns(object first)
        {
            autoColumns.Clear();
            var fields = new List<string>();
            if (AutoGenerateColumns && first != null)
            {
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(first))
                {
                    fields.Add(property.Name);
                }
            }
            State[Key("AutoColumns")] = fields.ToArray();
            foreach (var field in fields)
            {
                var column = new GridBoundColumn { DataField = field, HeaderText = field, SortExpression = field, Owner = this };
                autoColumns.Add(column);
                OwnerGrid.OnColumnCreated(column, this);
            }
        }

        private void RestoreGeneratedColumns()
        {
            autoColumns.Clear();
            foreach (var field in (string[])State[Key("AutoColumns")] ?? new string[0])
            {
                autoColumns.Add(new GridBoundColumn { DataField = field, HeaderText = field, SortExpression = field, Owner = this });
            }
        }

        /// <summary>
        /// The row under a data row that holds its detail tables (shown expanded): per declared
        /// detail table a copy with its columns, bound to the rows set on the declared table or in
        /// DetailTableDataBind, and rebuilt on postback from the number of rows it held.
        /// </summary>
        private void AddDetailTables(GridDataItem parent, int span, bool dataBinding)
        {
            var nested = new GridNestedViewItem(this);
            var cell = new GridTableCell { ColumnSpan = Math.Max(1, span) };
            nested.Cells.Add(cell);
            Controls.Add(nested);
            parent.ChildItem = nested;
            for (var d = 0; d < detailTables.Count; d++)
            {
                var declared = detailTables[d];
                var detail = new GridTableView(OwnerGrid) { Name = declared.Name, DataKeyNames = declared.DataKeyNames, ParentItem = parent };
                detail.columns = declared.columns;
                detail.autoGenerateColumns = declared.autoGenerateColumns;
                detail.NoDetailRecordsText = declared.NoDetailRecordsText;
                detail.stateKey = (stateKey ?? Name ?? "") + "/" + parent.ItemIndex + "/" + d;
                cell.Controls.Add(detail);
                nested.NestedTableViews.Add(detail);
                if (dataBinding)
                {
                    detail.DataSource = declared.DataSource;
                    OwnerGrid.OnDetailTableDataBind(detail, parent);
                    State[detail.Key("Rows")] = detail.CreateItems(Rows(detail.DataSource), true);
                }
                else
                {
                    detail.CreateItems(new object[(int?)State[detail.Key("Rows")] ?? 0], false);
                }
            }
        }

        /// <summary>The rows of a detail table's source; a list source (a DataSet) gives its first list.</summary>
        private static IEnumerable Rows(object source)
        {
            var listSource = source as IListSource;
            if (listSource == null)
            {
                return source as IEnumerable;
            }
            var list = listSource.GetList();
            if (!listSource.ContainsListCollection)
            {
                return list;
            }
            var lists = ((ITypedList)list).GetItemProperties(new PropertyDescriptor[0]);
            return lists.Count == 0 ? null : (IEnumerable)lists[0].GetValue(list[0]);
        }

        private IEnumerable<object> Sort(List<object> rows)
        {
            IOrderedEnumerable<object> sorted = null;
            foreach (GridSortExpression sort in SortExpressions)
            {
                Func<object, object> key = row => DataBinder.Eval(row, sort.FieldName);
                var comparer = Comparer<object>.Create((a, b) => a == null ? (b == null ? 0 : -1) : b == null ? 1 : Comparer.Default.Compare(a, b));
                sorted = sorted == null
                    ? (sort.SortOrder == GridSortOrder.Descending ? rows.OrderByDescending(key, comparer) : rows.OrderBy(key, comparer))
                    : (sort.SortOrder == GridSortOrder.Descending ? sorted.ThenByDescending(key, comparer) : sorted.ThenBy(key, comparer));
            }
            return sorted ?? (IEnumerable<object>)rows;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            RenderChildren(writer);
            writer.RenderEndTag();
        }
    }

    public class GridTableViewCollection : Collection<GridTableView>
    {
        private readonly RadGrid owner;

        internal GridTableViewCollection(RadGrid owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, GridTableView item)
        {
            item.OwnerGrid = owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>The data keys of a table's rows by item index, each a name/value table.</summary>
    public class GridDataKeyArray
    {
        private readonly ArrayList keys;

        internal GridDataKeyArray(ArrayList keys)
        {
            this.keys = keys;
        }

        public Hashtable this[int index]
        {
            get { return (Hashtable)keys[index]; }
        }
    }

    public class GridException : Exception
    {
        public GridException(string message) : base(message)
        {
        }
    }

    public enum GridItemType
    {
        Item,
        AlternatingItem,
        Header,
        Footer,
        Pager,
        EditItem,
        EditFormItem,
        GroupHeader,
        NoRecordsItem,
        NestedView,
        CommandItem
    }

    /// <summary>
    /// Only None and Top exist here; Telerik also offers Bottom and TopAndBottom.
    /// </summary>
    public enum GridCommandItemDisplay
    {
        None,
        Top
    }

    /// <summary>A row of the grid's table.</summary>
    public class GridItem : TableRow, INamingContainer
    {
        internal GridItem(GridTableView owner, int itemIndex, GridItemType itemType)
        {
            OwnerTableView = owner;
            ItemIndex = itemIndex;
            ItemType = itemType;
        }

        public GridTableView OwnerTableView { get; private set; }

        /// <summary>The row's position among the data rows of its table (-1 for other rows).</summary>
        public int ItemIndex { get; private set; }

        public GridItemType ItemType { get; private set; }

        public object DataItem { get; set; }

        public bool IsInEditMode { get; internal set; }

        /// <summary>Whether the row is in edit mode; set it and rebind to open or close the editors.</summary>
        public bool Edit
        {
            get { return IsInEditMode; }
            set
            {
                var others = OwnerTableView.EditIndexes.Where(i => i != ItemIndex);
                OwnerTableView.EditIndexes = value ? others.Concat(new[] { ItemIndex }) : others;
            }
        }

        /// <summary>Selected rows: the row's select check box, where the table has one.</summary>
        public virtual bool Selected
        {
            get
            {
                var box = Cells.Cast<GridTableCell>().Where(c => c.Column is GridClientSelectColumn).SelectMany(c => c.Controls.OfType<CheckBox>()).FirstOrDefault();
                return box != null ? box.Checked : (bool?)ViewState["Selected"] ?? false;
            }
            set
            {
                var box = Cells.Cast<GridTableCell>().Where(c => c.Column is GridClientSelectColumn).SelectMany(c => c.Controls.OfType<CheckBox>()).FirstOrDefault();
                if (box != null)
                    box.Checked = value;
                ViewState["Selected"] = value;
            }
        }

        /// <summary>The cell of the column with this UniqueName.</summary>
        public TableCell this[string columnUniqueName]
        {
            get
            {
                var cell = Cells.Cast<GridTableCell>().FirstOrDefault(c => c.Column.UniqueName == columnUniqueName);
                if (cell == null)
                {
                    throw new GridException("Cannot find a cell bound to column name '" + columnUniqueName + "'");
                }
                return cell;
            }
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            var command = args as CommandEventArgs;
            if (command == null || args is GridCommandEventArgs)
            {
                return false;
            }
            GridCommandEventArgs e = command.CommandName == "Sort"
                ? new GridSortCommandEventArgs(this, source, command)
                : new GridCommandEventArgs(this, source, command);
            RaiseBubbleEvent(this, e);
            return true;
        }
    }

    public class GridEditableItem : GridItem
    {
        internal GridEditableItem(GridTableView owner, int itemIndex, GridItemType itemType) : base(owner, itemIndex, itemType)
        {
        }

        public object GetDataKeyValue(string keyName)
        {
            return ItemIndex < 0 ? null : OwnerTableView.DataKeyValues[ItemIndex][keyName];
        }

        /// <summary>The edited values of the bound columns by data field; empty text is null, a check box column's is a bool.</summary>
        public void ExtractValues(IDictionary newValues)
        {
            // Only the text boxes of bound columns and the check boxes of check box columns are
            // read; Telerik also takes the two-way bound fields of template columns.
            foreach (GridTableCell cell in Cells)
            {
                var bound = cell.Column as GridBoundColumn;
                if (bound != null && !bound.ReadOnly)
                {
                    var editor = cell.Controls.OfType<TextBox>().FirstOrDefault();
                    if (editor != null)
                    {
                        newValues[bound.DataField] = editor.Text.Length == 0 ? null : editor.Text;
                    }
                    else if (bound is GridCheckBoxColumn)
                    {
                        newValues[bound.DataField] = cell.Controls.OfType<CheckBox>().First().Checked;
                    }
                }
            }
        }
    }

    public class GridDataItem : GridEditableItem
    {
        internal GridDataItem(GridTableView owner, int itemIndex, GridItemType itemType) : base(owner, itemIndex, itemType)
        {
        }

        private GridNestedViewItem childItem;

        /// <summary>The row that holds this row's detail tables (none when its table declares none).</summary>
        public GridNestedViewItem ChildItem
        {
            get { return childItem ?? (childItem = new GridNestedViewItem(OwnerTableView)); }
            internal set { childItem = value; }
        }
    }

    public class GridNestedViewItem : GridItem
    {
        internal GridNestedViewItem(GridTableView owner) : base(owner, -1, GridItemType.NestedView)
        {
        }

        public List<GridTableView> NestedTableViews { get; } = new List<GridTableView>();
    }

    /// <summary>A row of an edit form; this grid edits in place, so no such row is made.</summary>
    public class GridEditFormItem : GridEditableItem
    {
        internal GridEditFormItem(GridTableView owner, int itemIndex) : base(owner, itemIndex, GridItemType.EditFormItem)
        {
        }
    }

    /// <summary>The header row of a group; this grid does not group, so no such row is made.</summary>
    public class GridGroupHeaderItem : GridItem
    {
        internal GridGroupHeaderItem(GridTableView owner) : base(owner, -1, GridItemType.GroupHeader)
        {
        }

        public TableCell DataCell
        {
            get { return Cells[Cells.Count - 1]; }
        }
    }

    public class GridHeaderItem : GridItem
    {
        internal GridHeaderItem(GridTableView owner) : base(owner, -1, GridItemType.Header)
        {
        }
    }

    /// <summary>The command row: add a record (InitInsert) and refresh (RebindGrid), with the texts of CommandItemSettings.</summary>
    public class GridCommandItem : GridItem
    {
        internal GridCommandItem(GridTableView owner) : base(owner, -1, GridItemType.CommandItem)
        {
        }

        internal void Build(int span)
        {
            var cell = new GridTableCell { ColumnSpan = span };
            Cells.Add(cell);
            var settings = OwnerTableView.CommandItemSettings;
            cell.Controls.Add(new LinkButton { ID = "InitInsertButton", Text = HttpUtility.HtmlEncode(settings.AddNewRecordText ?? "Add new record"), CommandName = "InitInsert", CausesValidation = false });
            cell.Controls.Add(new LinkButton { ID = "RebindGridButton", Text = HttpUtility.HtmlEncode(settings.RefreshText ?? "Refresh"), CommandName = "RebindGrid", CausesValidation = false });
        }
    }

    /// <summary>The pager row: previous, page numbers and next, each a "Page" command.</summary>
    public class GridPagerItem : GridItem
    {
        internal GridPagerItem(GridTableView owner, int count) : base(owner, -1, GridItemType.Pager)
        {
            Paging = new GridPagingManager { DataSourceCount = count };
        }

        public GridPagingManager Paging { get; private set; }

        /// <summary>
        /// PagerStyle's Mode and PagerTextFormat are not read, so the row always holds previous,
        /// the page numbers and next; Telerik lays out the pager according to its Mode.
        /// </summary>
        internal void Build(int span)
        {
            var cell = new GridTableCell { ColumnSpan = span };
            Cells.Add(cell);
            var view = OwnerTableView;
            var pages = (Paging.DataSourceCount + view.PageSize - 1) / view.PageSize;
            if (view.CurrentPageIndex > 0)
                cell.Controls.Add(new LinkButton { Text = "&lt;", CommandName = "Page", CommandArgument = "Prev" });
            for (var p = 1; p <= pages; p++)
            {
                if (p - 1 == view.CurrentPageIndex)
                    cell.Controls.Add(new Label { Text = p.ToString() });
                else
                    cell.Controls.Add(new LinkButton { Text = p.ToString(), CommandName = "Page", CommandArgument = p.ToString() });
                cell.Controls.Add(new LiteralControl(" "));
            }
            if (view.CurrentPageIndex < pages - 1)
                cell.Controls.Add(new LinkButton { Text = "&gt;", CommandName = "Page", CommandArgument = "Next" });
        }
    }

    public class GridPagingManager
    {
        public int DataSourceCount { get; internal set; }
    }

    public class GridTableCell : TableCell
    {
        public GridColumn Column { get; internal set; }

        // a column hidden after its cells were made (in the grid's PreRender) renders none of them
        protected override void Render(HtmlTextWriter writer)
        {
            if (Column == null || Column.Visible) base.Render(writer);
        }
    }

    public class GridItemCollection : IEnumerable<GridItem>
    {
        protected readonly List<GridItem> items;

        internal GridItemCollection(IEnumerable<GridItem> items)
        {
            this.items = items.ToList();
        }

        public int Count
        {
            get { return items.Count; }
        }

        public GridItem this[int index]
        {
            get { return items[index]; }
        }

        public IEnumerator<GridItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridDataItemCollection : GridItemCollection
    {
        internal GridDataItemCollection() : base(new GridItem[0])
        {
        }

        internal void Add(GridDataItem item) => items.Add(item);

        internal void Clear() => items.Clear();

        public new GridDataItem this[int index]
        {
            get { return (GridDataItem)items[index]; }
        }

        public new IEnumerator<GridDataItem> GetEnumerator() => items.Cast<GridDataItem>().GetEnumerator();
    }

    /// <summary>The columns of a table view, declared in the markup or added by code.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridTableView owner;

        internal GridColumnCollection(GridTableView owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.Owner = owner;
            item.AddedInCode = owner.OwnerGrid != null && owner.OwnerGrid.Tracking;
            base.InsertItem(index, item);
        }

        public GridColumn FindByUniqueName(string uniqueName)
        {
            var column = FindByUniqueNameSafe(uniqueName);
            if (column == null)
            {
                throw new GridException("Cannot find a column with UniqueName '" + uniqueName + "'");
            }
            return column;
        }

        public GridColumn FindByUniqueNameSafe(string uniqueName)
        {
            return this.FirstOrDefault(c => c.UniqueName == uniqueName);
        }
    }

    /// <summary>A column of the grid: its header and the content of its cells.</summary>
    public abstract class GridColumn
    {
        private string uniqueName;

        protected GridColumn()
        {
            Visible = true;
            Display = true;
        }

        public GridTableView Owner { get; internal set; }

        /// <summary>Added once the grid tracks its view state (by code, not by the markup).</summary>
        internal bool AddedInCode { get; set; }

        public virtual string UniqueName
        {
            get { return uniqueName; }
            set { uniqueName = value; }
        }

        public string HeaderText { get; set; }
        public string SortExpression { get; set; }

        /// <summary>False leaves the column out; Display false keeps it hidden in the page.</summary>
        public bool Visible { get; set; }
        public bool Display { get; set; }

        private TableItemStyle headerStyle;
        public TableItemStyle HeaderStyle
        {
            get { return headerStyle ?? (headerStyle = new TableItemStyle()); }
        }

        internal virtual void InitializeCell(GridTableCell cell, GridItem item)
        {
            if (item is GridHeaderItem)
            {
                cell.ApplyStyle(HeaderStyle);
                if (Owner.AllowSorting && !string.IsNullOrEmpty(SortExpression))
                {
                    var current = Owner.SortExpressions.Cast<GridSortExpression>().FirstOrDefault(s => s.FieldName == SortExpression);
                    var next = current == null ? GridSortOrder.Ascending : current.SortOrder == GridSortOrder.Ascending ? GridSortOrder.Descending : GridSortOrder.None;
                    cell.Controls.Add(new LinkButton { Text = HttpUtility.HtmlEncode(HeaderText), CommandName = "Sort", CommandArgument = SortExpression + "|" + next });
                }
                else
                {
                    cell.Text = HttpUtility.HtmlEncode(HeaderText ?? "");
                }
            }
        }

        internal virtual void FillCell(GridTableCell cell, GridItem item, object dataItem)
        {
        }
    }

    /// <summary>The grid's own columns before the declared ones: the expand and the row-indicator column.</summary>
    internal class GridStructuralColumn : GridColumn
    {
        internal static readonly GridStructuralColumn Expand = new GridStructuralColumn { UniqueName = "ExpandColumn" };
        internal static readonly GridStructuralColumn RowIndicator = new GridStructuralColumn { UniqueName = "RowIndicator" };
    }

    public class GridBoundColumn : GridColumn
    {
        public string DataField { get; set; }
        public string DataFormatString { get; set; }
        public bool ReadOnly { get; set; }

        /// <summary>Without a UniqueName of its own, the column is known by its data field.</summary>
        public override string UniqueName
        {
            get { return base.UniqueName ?? DataField; }
            set { base.UniqueName = value; }
        }

        internal override void InitializeCell(GridTableCell cell, GridItem item)
        {
            base.InitializeCell(cell, item);
            if (item is GridDataItem && item.IsInEditMode && !ReadOnly)
            {
                cell.Controls.Add(new RadTextBox { ID = "TB_" + UniqueName });
            }
        }

        internal override void FillCell(GridTableCell cell, GridItem item, object dataItem)
        {
            var value = dataItem == null ? null : DataBinder.Eval(dataItem, DataField);
            var text = value == null || value is DBNull ? "" : string.IsNullOrEmpty(DataFormatString)
                ? Convert.ToString(value, Owner.OwnerGrid.Culture ?? CultureInfo.CurrentCulture)
                : string.Format(Owner.OwnerGrid.Culture ?? CultureInfo.CurrentCulture, DataFormatString, value);
            var editor = cell.Controls.OfType<TextBox>().FirstOrDefault();
            if (editor != null)
                editor.Text = text;
            else
                cell.Text = text.Length == 0 ? "&nbsp;" : text;
        }
    }

    /// <summary>A column of command buttons (links) whose Command bubbles to the grid.</summary>
    public class GridButtonColumn : GridColumn
    {
        public string CommandName { get; set; }
        public string Text { get; set; }
        public string ConfirmText { get; set; }
        /// <summary>ImageButton puts an image button (ImageUrl) in the cell instead of a link.</summary>
        public GridButtonColumnType ButtonType { get; set; }
        public string ImageUrl { get; set; }

        internal override void InitializeCell(GridTableCell cell, GridItem item)
        {
            base.InitializeCell(cell, item);
            if (item is GridDataItem)
            {
                // PushButton gives a link here, just as LinkButton does; Telerik renders a push
                // button for it.
                IButtonControl button = ButtonType == GridButtonColumnType.ImageButton
                    ? (IButtonControl)new ImageButton { ID = "B_" + UniqueName, ImageUrl = ImageUrl, AlternateText = Text ?? CommandName }
                    : new LinkButton { ID = "B_" + UniqueName, Text = HttpUtility.HtmlEncode(Text ?? CommandName) };
                button.CommandName = CommandName;
                if (!string.IsNullOrEmpty(ConfirmText))
                    ((IAttributeAccessor)button).SetAttribute("onclick", "return confirm('" + HttpUtility.JavaScriptStringEncode(ConfirmText) + "');");
                cell.Controls.Add((Control)button);
            }
        }
    }

    public enum GridButtonColumnType
    {
        LinkButton,
        ImageButton,
        PushButton
    }

    /// <summary>A bound column shown as a check box per row, read-only outside edit mode.</summary>
    public class GridCheckBoxColumn : GridBoundColumn
    {
        internal override void InitializeCell(GridTableCell cell, GridItem item)
        {
            if (item is GridDataItem)
                cell.Controls.Add(new CheckBox { ID = "CB_" + UniqueName, Enabled = item.IsInEditMode && !ReadOnly });
            else
                base.InitializeCell(cell, item);
        }

        internal override void FillCell(GridTableCell cell, GridItem item, object dataItem)
        {
            var value = dataItem == null ? null : DataBinder.Eval(dataItem, DataField);
            cell.Controls.OfType<CheckBox>().First().Checked = value is bool && (bool)value;
        }
    }

    /// <summary>The Edit link of a row; in edit mode its Update (Insert) and Cancel links.</summary>
    public class GridEditCommandColumn : GridColumn
    {
        internal override void InitializeCell(GridTableCell cell, GridItem item)
        {
            base.InitializeCell(cell, item);
            if (!(item is GridDataItem))
                return;
            if (!item.IsInEditMode)
            {
                cell.Controls.Add(new LinkButton { ID = "EditButton", Text = "Edit", CommandName = "Edit" });
                return;
            }
            var insert = item.ItemIndex < 0;
            cell.Controls.Add(new LinkButton { ID = insert ? "PerformInsertButton" : "UpdateButton", Text = insert ? "Insert" : "Update", CommandName = insert ? "PerformInsert" : "Update" });
            cell.Controls.Add(new LinkButton { ID = "CancelButton", Text = "Cancel", CommandName = "Cancel", CausesValidation = false });
        }
    }

    /// <summary>A check box per row that selects the row (see GridItem.Selected).</summary>
    public class GridClientSelectColumn : GridColumn
    {
        internal override void InitializeCell(GridTableCell cell, GridItem item)
        {
            base.InitializeCell(cell, item);
            // The header check box is created but selects nothing here; in Telerik it selects or
            // clears every row.
            if (item is GridDataItem || item is GridHeaderItem)
                cell.Controls.Add(new CheckBox { ID = "S_" + UniqueName });
        }
    }

    /// <summary>A column whose data cells hold the controls of its ItemTemplate, bound with their row.</summary>
    public class GridTemplateColumn : GridColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate ItemTemplate { get; set; }

        /// <summary>The controls of a row in edit mode (the ItemTemplate's when there is none).</summary>
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate EditItemTemplate { get; set; }

        internal override void InitializeCell(GridTableCell cell, GridItem item)
        {
            base.InitializeCell(cell, item);
            var template = item.IsInEditMode && EditItemTemplate != null ? EditItemTemplate : ItemTemplate;
            if (item is GridDataItem && template != null)
                template.InstantiateIn(cell);
        }
    }

    /// <summary>
    /// Base of the custom text editors of a column (a subclass builds its controls in the
    /// container and reads its text back).
    /// </summary>
    public abstract class GridTextColumnEditor
    {
        public Control ContainerControl { get; set; }
        public abstract bool IsInitialized { get; }
        public abstract string Text { get; set; }
        protected abstract void LoadControlsFromContainer();
        protected abstract void AddControlsToContainer();
    }

    public enum GridSortOrder
    {
        None,
        Ascending,
        Descending
    }

    [Serializable]
    public class GridSortExpression
    {
        public string FieldName { get; set; }
        public GridSortOrder SortOrder { get; set; }
    }

    [Serializable]
    public class GridSortExpressionCollection : IEnumerable
    {
        private readonly List<GridSortExpression> expressions = new List<GridSortExpression>();

        public void AddSortExpression(GridSortExpression expression)
        {
            expressions.RemoveAll(e => e.FieldName == expression.FieldName);
            expressions.Add(expression);
        }

        public bool ContainsExpression(string expression)
        {
            return expressions.Any(e => e.FieldName == expression);
        }

        public void Clear() => expressions.Clear();

        public IEnumerator GetEnumerator() => expressions.GetEnumerator();
    }

    public enum GridPagerMode
    {
        NextPrev,
        NumericPages,
        NextPrevAndNumeric
    }

    public class GridPagerStyle
    {
        public GridPagerMode Mode { get; set; }
        public string PagerTextFormat { get; set; }
    }

    public class GridCommandItemSettings
    {
        public string AddNewRecordText { get; set; }
        public string RefreshText { get; set; }
    }

    public enum GridGroupLoadMode
    {
        Server,
        Client
    }

    public class GridGroupingSettings
    {
        public bool CaseSensitive { get; set; }
    }

    /// <summary>The filter menu of the grid's columns; its items are the filter functions offered.</summary>
    public class GridFilterMenu
    {
        public List<RadMenuItem> Items { get; } = new List<RadMenuItem>();
    }

    public enum GridCsvDelimiter
    {
        Comma,
        Semicolon,
        Tab,
        NewLine,
        VerticalBar,
        Colon
    }

    public class GridClientSettings
    {
        public GridClientSelectingSettings Selecting { get; } = new GridClientSelectingSettings();
    }

    public class GridClientSelectingSettings
    {
        /// <summary>
        /// Not read, so clicking a row selects nothing here; Telerik selects the row on the client
        /// when this is true.
        /// </summary>
        public bool AllowRowSelect { get; set; }
    }

    public class GridExportSettings
    {
        public string FileName { get; set; }
        public bool OpenInNewWindow { get; set; }
        public bool IgnorePaging { get; set; }
        /// <summary>
        /// Not read; the export always holds only the text of the visible bound columns.
        /// </summary>
        public bool ExportOnlyData { get; set; }
        public GridCsvSettings Csv { get; } = new GridCsvSettings();
    }

    public class GridCsvSettings
    {
        public GridCsvDelimiter ColumnDelimiter { get; set; }
        /// <summary>
        /// Defaults to false here, so fields are written without quotes unless this is set;
        /// Telerik's default is true.
        /// </summary>
        public bool EncloseDataWithQuotes { get; set; }
    }

    public class GridNeedDataSourceEventArgs : EventArgs
    {
        internal GridNeedDataSourceEventArgs()
        {
        }

        /// <summary>False: a detail table is bound through DetailTableDataBind, not NeedDataSource.</summary>
        public bool IsFromDetailTable
        {
            // Always false here; Telerik sets it to true when NeedDataSource is raised to rebind a
            // detail table.
            get { return false; }
        }
    }

    public class GridItemEventArgs : EventArgs
    {
        internal GridItemEventArgs(GridItem item)
        {
            Item = item;
        }

        public GridItem Item { get; private set; }
    }

    public class GridCommandEventArgs : CommandEventArgs
    {
        internal GridCommandEventArgs(GridItem item, object commandSource, CommandEventArgs e) : base(e)
        {
            Item = item;
            CommandSource = commandSource;
        }

        public GridItem Item { get; private set; }
        public object CommandSource { get; private set; }

        /// <summary>Set by a handler to stop the grid's own follow-up (leaving edit mode, rebinding).</summary>
        public bool Canceled { get; set; }
    }

    public class GridSortCommandEventArgs : GridCommandEventArgs
    {
        internal GridSortCommandEventArgs(GridItem item, object commandSource, CommandEventArgs e) : base(item, commandSource, e)
        {
            var parts = ((string)e.CommandArgument ?? "").Split('|');
            SortExpression = parts[0];
            NewSortOrder = parts.Length > 1 ? (GridSortOrder)Enum.Parse(typeof(GridSortOrder), parts[1]) : GridSortOrder.Ascending;
        }

        public string SortExpression { get; private set; }
        public GridSortOrder NewSortOrder { get; private set; }
    }

    public class GridPageChangedEventArgs : GridCommandEventArgs
    {
        internal GridPageChangedEventArgs(GridItem item, object commandSource, int newPageIndex)
            : base(item, commandSource, new CommandEventArgs("Page", newPageIndex))
        {
        }
    }

    public class GridColumnCreatedEventArgs : EventArgs
    {
        internal GridColumnCreatedEventArgs(GridColumn column, GridTableView view)
        {
            Column = column;
            OwnerTableView = view;
        }

        public GridColumn Column { get; private set; }
        public GridTableView OwnerTableView { get; private set; }
    }

    public class GridDetailTableDataBindEventArgs : EventArgs
    {
        internal GridDetailTableDataBindEventArgs(GridTableView detailTableView, GridDataItem parent)
        {
            DetailTableView = detailTableView;
        }

        public GridTableView DetailTableView { get; private set; }
    }
}
