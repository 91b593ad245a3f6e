// Stand-in for DevExpress (commercial UI controls), written for Lannoza on plain Windows Forms.
// This file: DevExpress.XtraGrid. GridControl is a read-only DataGridView that shows its GridView's
// columns; row handles are the displayed row indexes; CheckBoxRowSelect adds a tick column.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new List<GridLevelNode>(); }
        public List<GridLevelNode> Nodes { get; private set; }
        /// <summary>
        /// RelationName and the child nodes are only held here and no detail views are ever shown,
        /// unlike DevExpress, where level nodes with a relation name show master-detail rows.
        /// </summary>
        public string RelationName { get; set; }
    }

    public class GridControl : DataGridView
    {
        private const string CheckColumn = "\u0001check";
        private readonly HashSet<object> ticked = new HashSet<object>();
        private BaseView mainView;
        private bool built;

        public GridControl()
        {
            AutoGenerateColumns = false;
            // The grid is always read-only in this stub, whatever OptionsBehavior.Editable or
            // ReadOnly hold; in DevExpress, Editable, which is true by default, lets the user edit
            // cells in place.
            ReadOnly = true;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = SystemColors.Window;
            ViewCollection = new List<BaseView>();
            RepositoryItems = new List<RepositoryItem>();
            LevelTree = new GridLevelNode();
        }

        public List<BaseView> ViewCollection { get; private set; }
        public List<RepositoryItem> RepositoryItems { get; private set; }
        public GridLevelNode LevelTree { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                mainView = value;
                var view = value as GridView;
                if (view != null) view.GridControl = this;
                built = false;
                if (IsHandleCreated) BuildColumns();
            }
        }

        public void RefreshDataSource()
        {
            if (!built) BuildColumns();
            if (DataSource != null && BindingContext != null)
            {
                var cm = BindingContext[DataSource, DataMember] as CurrencyManager;
                if (cm != null) cm.Refresh();
            }
            SyncTicks();
        }

        internal bool CheckMode
        {
            get
            {
                var view = mainView as GridView;
                return view != null && view.OptionsSelection.MultiSelect
                    && view.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect;
            }
        }

        // Replaces the grid's columns by the view's visible ones, in VisibleIndex order.
        internal void BuildColumns()
        {
            var view = mainView as GridView;
            if (view == null) return;
            built = true;
            Columns.Clear();
            AutoGenerateColumns = view.Columns.Count == 0;
            MultiSelect = view.OptionsSelection.MultiSelect && !CheckMode;
            if (CheckMode)
                Columns.Add(new DataGridViewCheckBoxColumn
                {
                    Name = CheckColumn, HeaderText = "", Width = 30, AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                    Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable
                });
            foreach (var c in view.Columns.Where(c => c != null && c.Visible).OrderBy(c => c.VisibleIndex))
                Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = c.Name ?? c.FieldName, DataPropertyName = c.FieldName, HeaderText = c.Caption ?? c.FieldName,
                    FillWeight = c.Width > 0 ? c.Width : 75, MinimumWidth = 20
                });
            SyncTicks();
        }

        private bool IsCheckColumn(int index) { return index >= 0 && index < Columns.Count && Columns[index].Name == CheckColumn; }

        private static object Key(DataGridViewRow row)
        {
            var drv = row.DataBoundItem as DataRowView;
            return drv != null ? drv.Row : row.DataBoundItem;
        }

        internal bool IsTicked(int index)
        {
            var key = Key(Rows[index]);
            return key != null && ticked.Contains(key);
        }

        private void Tick(int index, bool on)
        {
            var key = Key(Rows[index]);
            if (key == null) return;
            if (on) ticked.Add(key); else ticked.Remove(key);
            Rows[index].Cells[CheckColumn].Value = on;
        }

        private bool AllTicked { get { return RowCount > 0 && Enumerable.Range(0, RowCount).All(IsTicked); } }

        private void SyncTicks()
        {
            if (!Columns.Contains(CheckColumn)) return;
            foreach (DataGridViewRow row in Rows) row.Cells[CheckColumn].Value = IsTicked(row.Index);
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!built) BuildColumns();
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            ticked.Clear();
            if (!built) BuildColumns();
            base.OnDataSourceChanged(e);
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            SyncTicks();
        }

        protected override void OnSorted(EventArgs e)
        {
            base.OnSorted(e);
            SyncTicks();
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && IsCheckColumn(e.ColumnIndex)) Tick(e.RowIndex, !IsTicked(e.RowIndex));
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (e.Button != MouseButtons.Left || !IsCheckColumn(e.ColumnIndex)) return;
            bool all = AllTicked;
            for (int i = 0; i < RowCount; i++) Tick(i, !all);
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int row = CurrentCellAddress.Y;
            if (e.KeyCode == Keys.Space && CheckMode && row >= 0) { Tick(row, !IsTicked(row)); e.Handled = true; }
            base.OnKeyDown(e);
        }

        // The tick column's header is a select-all box.
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex != -1 || !IsCheckColumn(e.ColumnIndex)) return;
            var r = e.CellBounds;
            using (var b = new SolidBrush(ColumnHeadersDefaultCellStyle.BackColor)) e.Graphics.FillRectangle(b, r);
            ControlPaint.DrawBorder(e.Graphics, r, GridColor, ButtonBorderStyle.Solid);
            ControlPaint.DrawCheckBox(e.Graphics, new Rectangle(r.X + (r.Width - 13) / 2, r.Y + (r.Height - 13) / 2, 13, 13),
                AllTicked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            e.Handled = true;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public GridColumn() { VisibleIndex = -1; }

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are independent in this stub, so setting one leaves the other
        /// unchanged and a column shows only when Visible is true; in DevExpress, a VisibleIndex of
        /// -1 means hidden and setting Visible changes VisibleIndex.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        /// <summary>
        /// Width serves only as a fill weight in BuildColumns, so columns share the grid's width in
        /// proportion to it; in DevExpress, Width is the column's width in pixels.
        /// </summary>
        public int Width { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component
    {
        internal BaseView() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { RowFocus = 2, RowFullFocus = 3 }

    public enum GridMultiSelectMode { CheckBoxRowSelect = 2 }

    public class GridOptionsBehavior
    {
        internal GridOptionsBehavior() { Editable = true; }
        public bool Editable { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsSelection
    {
        internal GridOptionsSelection() { EnableAppearanceFocusedCell = true; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        /// <summary>
        /// Both selector options are only held: the tick column's header box is drawn whenever
        /// check-box selection is on, unlike DevExpress, where setting them to False hides the
        /// boxes.
        /// </summary>
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
    }

    public class GridOptionsView
    {
        internal GridOptionsView() { ShowGroupPanel = true; }
        /// <summary>
        /// Only held in this stub, which never draws a group panel, unlike DevExpress, which shows
        /// one above the rows while this is true, as it is by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
    }

    // The columns and options of a grid, and its rows read through row handles.
    public class GridView : BaseView, ISupportInitialize
    {
        private const int InvalidRowHandle = int.MinValue;
        private GridControl grid;

        public GridView()
        {
            Columns = new List<GridColumn>();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsSelection = new GridOptionsSelection();
            OptionsView = new GridOptionsView();
        }

        public List<GridColumn> Columns { get; private set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string Name { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsView OptionsView { get; private set; }

        public GridControl GridControl
        {
            get { return grid; }
            set { if (grid == value) return; grid = value; if (value != null) value.MainView = this; }
        }

        public int RowCount { get { return grid == null ? 0 : grid.RowCount; } }

        public int FocusedRowHandle
        {
            get
            {
                if (grid == null || grid.RowCount == 0) return InvalidRowHandle;
                int row = grid.CurrentCellAddress.Y;
                return row >= 0 && row < grid.RowCount ? row : 0;
            }
            set
            {
                if (!Valid(value)) return;
                var cell = grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) grid.CurrentCell = cell;
            }
        }

        private bool Valid(int rowHandle) { return grid != null && rowHandle >= 0 && rowHandle < grid.RowCount; }

        private object Item(int rowHandle) { return Valid(rowHandle) ? grid.Rows[rowHandle].DataBoundItem : null; }

        // Any field of the data source, shown or not; null for an invalid handle or unknown field.
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var item = Item(rowHandle);
            if (item == null || fieldName == null) return null;
            var property = TypeDescriptor.GetProperties(item).Find(fieldName, true);
            return property == null ? null : property.GetValue(item);
        }

        public DataRow GetDataRow(int rowHandle)
        {
            var drv = Item(rowHandle) as DataRowView;
            return drv == null ? null : drv.Row;
        }

        // Ticked rows with check-box selection, selected rows with multi-select, else the focused row.
        public int[] GetSelectedRows()
        {
            if (grid == null) return new int[0];
            if (grid.CheckMode) return Enumerable.Range(0, grid.RowCount).Where(grid.IsTicked).ToArray();
            if (OptionsSelection.MultiSelect)
                return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
            int focused = FocusedRowHandle;
            return Valid(focused) ? new[] { focused } : new int[0];
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { if (grid != null) grid.BuildColumns(); }
    }
}
