// Stand-in for DevExpress.XtraEditors (not the vendor's code): panels, buttons, the message box and the combo box
// editor on System.Windows.Forms, with only the members this project calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButton : Button
    {
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>
    /// The in-place editor of a <see cref="RepositoryItemComboBox"/> column: the grid shows it in the cell being
    /// edited, and it raises the repository item's events with itself as the sender.
    /// </summary>
    public class ComboBoxEdit : ComboBox, IDataGridViewEditingControl
    {
        RepositoryItemComboBox properties;
        object editValue;
        bool loading;

        /// <summary>Fills the editor from the repository item and shows the cell's value.</summary>
        internal void Load(RepositoryItemComboBox item, object value)
        {
            loading = true;
            properties = item;
            DropDownStyle = item.TextEditStyle == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            Items.Clear();
            Items.AddRange(item.Items.ToArray());
            EditingControlFormattedValue = value;
            loading = false;
        }

        /// <summary>A value set by code while the editor is open; it is what the cell receives.</summary>
        internal object EditValue
        {
            get { return editValue; }
            set { editValue = value; EditingControlValueChanged = true; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (loading)
                return;
            editValue = null;
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            properties.OnSelectedIndexChanged(this);
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor { get { return Cursors.Default; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public object EditingControlFormattedValue
        {
            get { return editValue ?? Text; }
            set
            {
                bool wasLoading = loading;
                loading = true;
                editValue = null;
                Text = Convert.ToString(value);
                loading = wasLoading;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle style)
        {
            Font = style.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            Keys key = keyData & Keys.KeyCode;
            return DroppedDown || key == Keys.Up || key == Keys.Down;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode { DisplayError, NoAction }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
            Valid = true;
        }

        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of a combo box column: its items and the events of its editor.</summary>
    public class RepositoryItemComboBox
    {
        public RepositoryItemComboBox()
        {
            Items = new List<object>();
        }

        public List<object> Items { get; private set; }
        public TextEditStyles TextEditStyle { get; set; }

        public event EventHandler SelectedIndexChanged;
        public event CancelEventHandler Validating;

        internal void OnSelectedIndexChanged(ComboBoxEdit editor)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(editor, EventArgs.Empty);
        }

        /// <summary>Raises Validating for the open editor; true when a handler cancels leaving it.</summary>
        internal bool OnValidating(ComboBoxEdit editor)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (Validating != null)
                Validating(editor, e);
            return e.Cancel;
        }
    }
}
