// Stand-in for DevExpress.XtraGrid (not the vendor's code): a grid control and its grid view on DataGridView, with
// only the members this project calls and the editing rules its forms rely on:
// - ValidatingEditor runs before a typed value reaches the row; Valid = false keeps the editor open and
//   HasColumnErrors true until the value is corrected.
// - ValidateRow runs when a changed row loses focus or on UpdateCurrentRow; Valid = false raises
//   InvalidRowException, keeps the focus on the row and leaves HasColumnErrors true.
// - EditingValue is the open editor's value, else the focused cell's; KeyDown is raised for Enter whether or not a
//   cell is being edited, before the grid moves on.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid control: a DataGridView driven by its main view.</summary>
    public class GridControl : DataGridView
    {
        BaseView mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ViewCollection = new List<BaseView>();
        }

        public List<BaseView> ViewCollection { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                    value.GridControl = this;
            }
        }

        GridView View { get { return mainView as GridView; } }

        // Every move of the current cell passes here: leaving a row posts the open editor, then validates the row.
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (View != null && CurrentCell != null && rowIndex >= 0 && rowIndex != CurrentCell.RowIndex)
            {
                if (IsCurrentCellInEditMode && !EndEdit())
                    return false;
                if (!View.ValidateFocusedRow())
                    return false;
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            return (View != null && View.ProcessKey(e)) || base.ProcessDataGridViewKey(e);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A grid column bound to one field of the view's table.</summary>
    public class GridColumn : DataGridViewColumn
    {
        internal GridColumn(DataColumn column)
            : base(column.DataType == typeof(bool) ? (DataGridViewCell)new DataGridViewCheckBoxCell() : new GridCell())
        {
            Name = DataPropertyName = HeaderText = column.ColumnName;
            // Columns cannot be sorted by clicking the header in this stub, unlike DevExpress,
            // where grid columns sort on click by default.
            SortMode = DataGridViewColumnSortMode.NotSortable;
            OptionsColumn = new OptionsColumn(this);
        }

        public string FieldName { get { return DataPropertyName; } }
        public string Caption { get { return HeaderText; } set { HeaderText = value; } }
        public OptionsColumn OptionsColumn { get; private set; }
        public RepositoryItemComboBox ColumnEdit { get; set; }

        internal void UpdateReadOnly()
        {
            GridControl grid = DataGridView as GridControl;
            GridView view = grid == null ? null : grid.MainView as GridView;
            ReadOnly = !(OptionsColumn.AllowEdit && view != null && view.OptionsBehavior.Editable);
        }
    }

    public class OptionsColumn
    {
        readonly GridColumn column;
        bool allowEdit = true;

        internal OptionsColumn(GridColumn column) { this.column = column; }

        public bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; column.UpdateReadOnly(); }
        }
    }

    /// <summary>A text cell, edited in a combo box when its column has a ColumnEdit.</summary>
    class GridCell : DataGridViewTextBoxCell
    {
        RepositoryItemComboBox Item
        {
            get
            {
                GridColumn column = OwningColumn as GridColumn;
                return column == null ? null : column.ColumnEdit;
            }
        }

        public override Type EditType { get { return Item != null ? typeof(ComboBoxEdit) : base.EditType; } }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle style)
        {
            if (Item == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, style);
            else
                ((ComboBoxEdit)DataGridView.EditingControl).Load(Item, initialFormattedValue);
        }

        public override object Clone()
        {
            return new GridCell();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl grid;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return grid; }
            set
            {
                if (grid == value)
                    return;
                grid = value;
                value.MainView = this;
                OnGridControlSet();
            }
        }

        protected virtual void OnGridControlSet() { }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress, where they hold back
        /// the view's updates until initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs() { Valid = true; }

        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText) { ErrorText = errorText; }

        public string ErrorText { get; set; }
        public ExceptionMode ExceptionMode { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }

        public int RowHandle { get; private set; }
    }

    public class OptionsBehavior
    {
        readonly GridView view;
        bool editable = true;

        internal OptionsBehavior(GridView view) { this.view = view; }

        public bool Editable
        {
            get { return editable; }
            set { editable = value; view.OnEditableChanged(); }
        }
    }

    public class OptionsNavigation
    {
        public bool EnterMoveNextColumn { get; set; }
    }

    public class OptionsSelection
    {
        readonly GridView view;
        bool multiSelect;

        internal OptionsSelection(GridView view) { this.view = view; }

        public bool InvertSelection { get; set; }

        public bool MultiSelect
        {
            get { return multiSelect; }
            set
            {
                multiSelect = value;
                if (view.GridControl != null)
                    view.GridControl.MultiSelect = value;
            }
        }
    }

    public class OptionsView
    {
        /// <summary>
        /// ColumnAutoWidth, ShowFooter and ShowGroupPanel are only stored in this stub and change
        /// nothing. In DevExpress they fit the columns to the view's width and show the footer and
        /// the group panel.
        /// </summary>
        public bool ColumnAutoWidth { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; }
    }

    public class GridColumnCollection
    {
        readonly GridView view;

        internal GridColumnCollection(GridView view) { this.view = view; }

        /// <summary>The column of that field, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn column in view.GridControl.Columns)
                    if (column.FieldName == fieldName)
                        return column;
                return null;
            }
        }
    }

    /// <summary>The view of a grid control: columns kept in step with the bound DataTable, focus, editing, events.</summary>
    public class GridView : BaseView
    {
        DataTable table;
        // The focused row once one of its values changed; ValidateRow runs when it is left.
        DataRow changedRow;
        bool validatingEditor;
        GridColumn pendingFocusColumn;

        public GridView()
        {
            OptionsBehavior = new OptionsBehavior(this);
            OptionsNavigation = new OptionsNavigation();
            OptionsSelection = new OptionsSelection(this);
            OptionsView = new OptionsView();
            Columns = new GridColumnCollection(this);
        }

        public OptionsBehavior OptionsBehavior { get; private set; }
        public OptionsNavigation OptionsNavigation { get; private set; }
        public OptionsSelection OptionsSelection { get; private set; }
        public OptionsView OptionsView { get; private set; }
        public GridColumnCollection Columns { get; private set; }
        public bool HasColumnErrors { get; private set; }

        public event InitNewRowEventHandler InitNewRow;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseUp;

        protected override void OnGridControlSet()
        {
            GridControl.MultiSelect = OptionsSelection.MultiSelect;
            GridControl.DataSourceChanged += delegate { BindTable(); };
            GridControl.CellValidating += OnCellValidating;
            GridControl.MouseUp += delegate (object sender, MouseEventArgs e)
            {
                if (MouseUp != null)
                    MouseUp(this, e);
            };
        }

        public int RowCount { get { return GridControl.Rows.Count; } }

        public int FocusedRowHandle
        {
            get { return GridControl.CurrentCell == null ? -1 : GridControl.CurrentCell.RowIndex; }
            set
            {
                if (value >= 0 && value < RowCount)
                    GridControl.CurrentCell = GridControl.Rows[value].Cells[FocusedColumn.Index];
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                DataGridViewCell cell = GridControl.CurrentCell;
                return cell != null ? (GridColumn)GridControl.Columns[cell.ColumnIndex] : VisibleColumn(0);
            }
            set
            {
                // Set while the editor is being validated: the editor is closed and the focus moved afterwards.
                if (validatingEditor)
                    pendingFocusColumn = value;
                else if (FocusedRowHandle >= 0)
                    GridControl.CurrentCell = GridControl.Rows[FocusedRowHandle].Cells[value.Index];
            }
        }

        public object EditingValue
        {
            get
            {
                if (GridControl.IsCurrentCellInEditMode)
                    return ((IDataGridViewEditingControl)GridControl.EditingControl).EditingControlFormattedValue;
                return GridControl.CurrentCell == null ? null : GridControl.CurrentCell.Value;
            }
            set
            {
                ComboBoxEdit combo = GridControl.EditingControl as ComboBoxEdit;
                if (combo != null && GridControl.IsCurrentCellInEditMode)
                    combo.EditValue = value;
                else
                    SetRowCellValue(FocusedRowHandle, FocusedColumn.FieldName, value);
            }
        }

        public int GetRowHandle(int dataIndex)
        {
            DataRow row = table.Rows[dataIndex];
            for (int handle = 0; handle < RowCount; handle++)
                if (GetDataRow(handle) == row)
                    return handle;
            return -1;
        }

        DataRow GetDataRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= RowCount)
                return null;
            DataRowView item = GridControl.Rows[rowHandle].DataBoundItem as DataRowView;
            return item == null ? null : item.Row;
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            DataRow row = GetFocusedDataRow();
            return row == null ? null : row[fieldName];
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(FocusedRowHandle, column.FieldName, value);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row == null)
                return;
            row[fieldName] = value ?? DBNull.Value;
            if (rowHandle == FocusedRowHandle)
            {
                changedRow = row;
                // The open editor of that cell shows the new value, so that posting it keeps the value.
                if (GridControl.IsCurrentCellInEditMode && FocusedColumn.FieldName == fieldName)
                    ((IDataGridViewEditingControl)GridControl.EditingControl).EditingControlFormattedValue = Convert.ToString(value);
            }
            GridControl.InvalidateRow(rowHandle);
        }

        public bool PostEditor()
        {
            return GridControl.EndEdit();
        }

        /// <summary>Validates the focused row and ends its edit, so that the table holds its values.</summary>
        public bool UpdateCurrentRow()
        {
            if (GridControl.IsCurrentCellInEditMode || !ValidateFocusedRow())
                return false;
            if (GridControl.DataSource != null)
                GridControl.BindingContext[GridControl.DataSource].EndCurrentEdit();
            return true;
        }

        /// <summary>Appends a row to the table, focuses it (and the grid) and raises InitNewRow.</summary>
        public void AddNewRow()
        {
            if (table == null || (FocusedRowHandle >= 0 && (!PostEditor() || !ValidateFocusedRow())))
                return;
            // The new row goes straight into the table and gets an ordinary handle, the last row's
            // index, which InitNewRow receives. In DevExpress a new row is the new item row, which
            // keeps its own special handle until it is posted.
            table.Rows.Add(table.NewRow());
            int handle = RowCount - 1;
            FocusedRowHandle = handle;
            GridControl.Focus();
            changedRow = GetDataRow(handle);
            if (InitNewRow != null)
                InitNewRow(this, new InitNewRowEventArgs(handle));
        }

        public void ClearSelection()
        {
            GridControl.ClearSelection();
        }

        public void BestFitColumns()
        {
            GridControl.AutoResizeColumns();
        }

        internal bool ValidateFocusedRow()
        {
            DataRow row = GetFocusedDataRow();
            if (row == null || row != changedRow)
                return true;
            ValidateRowEventArgs e = new ValidateRowEventArgs();
            if (ValidateRow != null)
                ValidateRow(this, e);
            HasColumnErrors = !e.Valid;
            if (e.Valid)
            {
                changedRow = null;
                return true;
            }
            InvalidRowExceptionEventArgs error = new InvalidRowExceptionEventArgs(e.ErrorText);
            if (InvalidRowException != null)
                InvalidRowException(this, error);
            // The message box shows only the error text with an OK button. The default message in
            // DevExpress also asks whether to correct the value and, on No, discards the row's
            // changes.
            if (error.ExceptionMode == ExceptionMode.DisplayError)
                MessageBox.Show(e.ErrorText);
            return false;
        }

        /// <summary>Raises KeyDown; Enter then moves to the next column when EnterMoveNextColumn is set.</summary>
        protected internal virtual bool ProcessKey(KeyEventArgs e)
        {
            if (KeyDown != null)
                KeyDown(this, e);
            // A handler may have shown a dialog, after which Mono leaves the focus elsewhere.
            if (!GridControl.ContainsFocus)
                GridControl.Focus();
            if (e.Handled)
                return true;
            if (e.KeyCode != Keys.Enter || !OptionsNavigation.EnterMoveNextColumn || GridControl.CurrentCell == null)
                return false;
            GridColumn next = VisibleColumn(FocusedColumn.Index + 1);
            int handle = FocusedRowHandle;
            if (next == null)
            {
                next = VisibleColumn(0);
                handle++;
            }
            if (handle < RowCount)
                GridControl.CurrentCell = GridControl.Rows[handle].Cells[next.Index];
            else
                PostEditor();
            return true;
        }

        // The first visible column from that index on (Mono's DataGridViewColumnCollection leaves GetNextColumn unimplemented).
        GridColumn VisibleColumn(int index)
        {
            for (; index < GridControl.Columns.Count; index++)
                if (GridControl.Columns[index].Visible)
                    return (GridColumn)GridControl.Columns[index];
            return null;
        }

        void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!GridControl.IsCurrentCellInEditMode)
                return;
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ComboBoxEdit combo = GridControl.EditingControl as ComboBoxEdit;
            validatingEditor = true;
            try
            {
                if (combo != null && ((GridColumn)GridControl.Columns[e.ColumnIndex]).ColumnEdit.OnValidating(combo))
                    args.Valid = false;
                else if (ValidatingEditor != null)
                    ValidatingEditor(this, args);
            }
            finally
            {
                validatingEditor = false;
            }
            HasColumnErrors = !args.Valid;
            e.Cancel = !args.Valid;
            if (args.Valid)
                changedRow = GetDataRow(e.RowIndex);
            if (pendingFocusColumn != null)
            {
                GridColumn column = pendingFocusColumn;
                pendingFocusColumn = null;
                GridControl.BeginInvoke((MethodInvoker)delegate
                {
                    GridControl.CancelEdit();
                    HasColumnErrors = false;
                    FocusedColumn = column;
                });
            }
        }

        internal void OnEditableChanged()
        {
            if (GridControl == null)
                return;
            if (!OptionsBehavior.Editable)
            {
                GridControl.CancelEdit();
                HasColumnErrors = false;
                changedRow = null;
            }
            foreach (GridColumn column in GridControl.Columns)
                column.UpdateReadOnly();
            GridControl.Invalidate();
        }

        void BindTable()
        {
            if (table != null)
                table.Columns.CollectionChanged -= OnTableColumnsChanged;
            table = GridControl.DataSource as DataTable;
            changedRow = null;
            HasColumnErrors = false;
            if (table != null)
                table.Columns.CollectionChanged += OnTableColumnsChanged;
            OnTableColumnsChanged(null, null);
        }

        // Keeps one column per field of the table: columns of fields that are gone are removed, new fields added.
        void OnTableColumnsChanged(object sender, CollectionChangeEventArgs e)
        {
            DataGridViewColumnCollection columns = GridControl.Columns;
            // Columns follow the table's fields on every rebind and every change to its columns,
            // and a column is dropped once its field is gone. DevExpress instead fills columns
            // from the source only when the view has none, and it keeps columns whose field is
            // missing.
            for (int i = columns.Count - 1; i >= 0; i--)
                if (table == null || !table.Columns.Contains(columns[i].DataPropertyName))
                    columns.RemoveAt(i);
            if (table != null)
                foreach (DataColumn column in table.Columns)
                    if (Columns[column.ColumnName] == null)
                        columns.Add(new GridColumn(column));
            foreach (GridColumn column in columns)
                column.UpdateReadOnly();
        }
    }
}
