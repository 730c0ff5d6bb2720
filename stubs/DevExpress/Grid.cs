// Stands in for the DevExpress WinForms controls: the grid, over a DataGridView that shows its data source.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors
{
    public enum FormatCondition { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    public class FormatConditionRuleBase { }

    /// <summary>A rule that matches cells holding a value.</summary>
    public class FormatConditionRuleValue : FormatConditionRuleBase
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatCondition Condition { get; set; }
        public string PredefinedName { get; set; }
        public object Value1 { get; set; }
        /// <summary>
        /// Only Equal and NotEqual can match in this stub; Between, Less, Greater, Expression and
        /// the rest always give false, and PredefinedName is ignored, unlike DevExpress, which
        /// evaluates every condition and applies predefined appearances.
        /// </summary>
        internal bool IsMatch(object value)
        {
            if (Condition == FormatCondition.Equal) return Equals(value, Value1) || Equals(value?.ToString(), Value1?.ToString());
            if (Condition == FormatCondition.NotEqual) return !Equals(value?.ToString(), Value1?.ToString());
            return false;
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridFormatRule
    {
        public string Name { get; set; }
        public GridColumn Column { get; set; }
        public bool ApplyToRow { get; set; }
        public bool StopIfTrue { get; set; }
        public FormatConditionRuleBase Rule { get; set; }
    }

    public class GridSummaryItem
    {
        public Data.SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(Data.SummaryItemType summaryType, string fieldName, string displayFormat)
        { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
    }

    /// <summary>The grid: a DataGridView showing its data source as its main view lays it out.</summary>
    public class GridControl : DataGridView
    {
        private BaseView mainView;
        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
        }
        public BaseView MainView { get => mainView; set { mainView = value; value?.Attach(this); } }
        public ChangingCollection<BaseView> ViewCollection { get; } = new ChangingCollection<BaseView>();
        public ChangingCollection<RepositoryItem> RepositoryItems { get; } = new ChangingCollection<RepositoryItem>();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        internal Action Changed;
        private bool allowEdit = true, readOnly;
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        /// <summary>
        /// AllowFocus, FixedWidth, Printable, TabStop and ShowInCustomizationForm are only stored
        /// in this stub and change nothing in the grid, while DevExpress applies each of them.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        public bool FixedWidth { get; set; }
        public DefaultBoolean Printable { get; set; }
        public bool TabStop { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A column of a view: the field it shows, its caption, place and width.</summary>
    public class GridColumn
    {
        private string caption, fieldName;
        private int visibleIndex = -1, width = 75;
        internal GridView View;
        public GridColumn() { OptionsColumn.Changed = Changed; }
        private void Changed() => View?.SyncColumns();
        public string Name { get; set; }
        public string Caption { get => caption; set { caption = value; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; Changed(); } }
        public bool Visible
        {
            get => visibleIndex >= 0;
            set { if (value != Visible) VisibleIndex = value ? (View?.Columns.Max(c => c.VisibleIndex) ?? -1) + 1 : -1; }
        }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        /// <summary>
        /// Summary items are kept but never calculated or shown in this stub, unlike DevExpress,
        /// which displays them in the view footer.
        /// </summary>
        public ChangingCollection<GridSummaryItem> Summary { get; } = new ChangingCollection<GridSummaryItem>();
    }

    public class GridColumnCollection : ChangingCollection<GridColumn>
    {
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName || c.Name == fieldName);
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    /// <summary>A view of a grid: it lays the grid out.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        public GridControl GridControl { get => gridControl; set { if (value != gridControl) { gridControl = value; if (value != null) Attach(value); } } }
        public string Name { get; set; }
        internal virtual void Attach(GridControl grid) { gridControl = grid; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsBehavior { internal Action Changed; private bool editable = true; public bool Editable { get => editable; set { editable = value; Changed?.Invoke(); } } }
    public class GridOptionsSelection
    {
        internal Action Changed;
        private bool multiSelect;
        public bool MultiSelect { get => multiSelect; set { multiSelect = value; Changed?.Invoke(); } }
        /// <summary>
        /// MultiSelectMode and UseIndicatorForSelection are ignored in this stub, where the grid
        /// always selects full rows, so CellSelect and CheckBoxRowSelect behave like RowSelect,
        /// unlike DevExpress.
        /// </summary>
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }
    /// <summary>
    /// The view options are only stored in this stub: no group panel, auto filter row or footer is
    /// shown and rows keep their height, unlike DevExpress, which applies each option.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public bool RowAutoHeight { get; set; }
    }
    /// <summary>
    /// Grouping, sorting, column moving and resizing, and the column menu are not governed by these
    /// flags in this stub, while DevExpress enables or disables each feature by them.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }

    /// <summary>The table view of a grid: its columns, options, the focused and selected rows.</summary>
    public class GridView : BaseView
    {
        private GridControl attached;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event Data.SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;

        public GridView()
        {
            Columns.Changed += (s, e) => { foreach (var c in Columns) c.View = this; SyncColumns(); };
            OptionsBehavior.Changed = ApplyOptions;
            OptionsSelection.Changed = ApplyOptions;
        }
        public GridView(GridControl grid) : this() { GridControl = grid; }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public ChangingCollection<GridFormatRule> FormatRules { get; } = new ChangingCollection<GridFormatRule>();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        /// <summary>
        /// This stub always reports no column errors, unlike DevExpress, which reports the errors
        /// set on the view's columns.
        /// </summary>
        public bool HasColumnErrors => false;

        internal override void Attach(GridControl grid)
        {
            base.Attach(grid);
            if (attached == grid) return;
            attached = grid;
            grid.MouseDoubleClick += (s, e) => DoubleClick?.Invoke(this, new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new Data.SelectionChangedEventArgs());
            grid.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, grid.Columns[e.ColumnIndex].Tag as GridColumn, grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            };
            grid.CurrentCellDirtyStateChanged += (s, e) => { if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            grid.CellFormatting += OnCellFormatting;
            ApplyOptions();
            SyncColumns();
        }

        private void ApplyOptions()
        {
            if (attached == null) return;
            attached.ReadOnly = !OptionsBehavior.Editable;
            attached.MultiSelect = OptionsSelection.MultiSelect;
        }

        /// <summary>Lays the grid's columns out as this view's visible columns; with none, the grid shows every field.</summary>
        internal void SyncColumns()
        {
            if (attached == null) return;
            var visible = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            attached.AutoGenerateColumns = Columns.Count == 0;
            if (Columns.Count == 0) return;
            attached.Columns.Clear();
            foreach (var column in visible)
            {
                // Every column becomes a text box column in this stub, so ColumnEdit is ignored
                // and a bool field shows as text, unlike DevExpress, which uses the column's
                // repository editor.
                var gridColumn = new DataGridViewTextBoxColumn
                {
                    Name = column.Name ?? column.FieldName,
                    DataPropertyName = column.FieldName,
                    HeaderText = column.Caption ?? column.FieldName,
                    Width = Math.Max(column.Width, 5),
                    ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly,
                    Tag = column,
                };
                gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                attached.Columns.Add(gridColumn);
            }
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var row = attached.Rows[e.RowIndex];
            foreach (var rule in FormatRules)
            {
                if (!(rule.Rule is FormatConditionRuleValue condition) || rule.Column == null) continue;
                var cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.OwningColumn.Tag == rule.Column);
                if (cell == null || !condition.IsMatch(cell.Value)) continue;
                if (!rule.ApplyToRow && attached.Columns[e.ColumnIndex].Tag != rule.Column) continue;
                if (!condition.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = condition.Appearance.ForeColor;
                if (!condition.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = condition.Appearance.BackColor;
                if (rule.StopIfTrue) break;
            }
        }

        public object GetRow(int rowHandle) => attached != null && rowHandle >= 0 && rowHandle < attached.Rows.Count ? attached.Rows[rowHandle].DataBoundItem : null;

        public object GetFocusedRow() => attached?.CurrentRow?.DataBoundItem;

        public int[] GetSelectedRows()
        {
            if (attached == null) return new int[0];
            var rows = attached.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
            return rows.Length == 0 && attached.CurrentRow != null ? new[] { attached.CurrentRow.Index } : rows;
        }

        public int SelectedRowsCount => GetSelectedRows().Length;

        public ViewInfo.GridHitInfo CalcHitInfo(Point point)
        {
            var hit = attached?.HitTest(point.X, point.Y);
            return new ViewInfo.GridHitInfo(hit != null && hit.RowIndex >= 0 ? hit.RowIndex : -1, hit != null && hit.Type == DataGridViewHitTestType.Cell);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle, bool inRowCell) { RowHandle = rowHandle; InRowCell = inRowCell; }
        public int RowHandle { get; }
        public bool InRow => RowHandle >= 0;
        public bool InRowCell { get; }
    }
}
