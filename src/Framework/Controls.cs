using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Controls
{
    /// <summary>
    /// The base form of the modules that keep a list: a toolbar, a status bar, the image list of the toolbar's glyphs,
    /// a context menu and the edit state, which starts as List.
    /// </summary>
    public class FormBill : Form
    {
        /// <summary>List (Finish) is viewing, Add (AddNew) and Edit are editing.</summary>
        public enum EditStatus { List, Finish = List, Add, AddNew = Add, Edit }

        protected Bar barNavigation = new Bar();
        protected Bar barStatus = new Bar();
        protected ImageList imageList1 = new ImageList();
        protected PopupMenu popupMenuContext = new PopupMenu();

        public FormBill()
        {
            barNavigation.Dock = DockStyle.Top;
            barStatus.Dock = DockStyle.Bottom;
            Controls.Add(barNavigation);
            Controls.Add(barStatus);
        }

        protected EditStatus CurrentEditStatus { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            // The bars are docked first, so that they stay outside the controls of the module.
            barStatus.SendToBack();
            barNavigation.SendToBack();
            base.OnLoad(e);
        }
    }

    public enum ToolbarItems { New, Edit, Save, Cancel, Delete, Export, Other1, Other2, Other3 }

    /// <summary>Builds a form's toolbar and switches its buttons with the edit state, which the status bar shows.</summary>
    public class ToolbarManager
    {
        static readonly Dictionary<ToolbarItems, string> Captions = new Dictionary<ToolbarItems, string>
        {
            { ToolbarItems.New, "新增(&N)" }, { ToolbarItems.Edit, "修改(&M)" }, { ToolbarItems.Save, "保存(&S)" },
            { ToolbarItems.Cancel, "取消(&C)" }, { ToolbarItems.Delete, "删除(&D)" }, { ToolbarItems.Export, "导出(&X)" },
            { ToolbarItems.Other1, "其他1" }, { ToolbarItems.Other2, "其他2" }, { ToolbarItems.Other3, "其他3" },
        };

        readonly Bar bar;
        readonly ImageList imageList;
        readonly ToolStripLabel status = new ToolStripLabel();
        readonly Dictionary<ToolbarItems, BarButtonItem> items = new Dictionary<ToolbarItems, BarButtonItem>();

        public ToolbarManager(Bar bar, ImageList imageList, Bar statusBar)
        {
            this.bar = bar;
            this.imageList = imageList;
            statusBar.Items.Add(status);
        }

        /// <summary>One button per shown item, in order; an item of the grouped list starts a new group.</summary>
        public void InitToolbar(ToolbarItems[] shownItems, ToolbarItems[] groupedItems)
        {
            foreach (ToolbarItems item in shownItems)
            {
                if (bar.Items.Count > 0 && Array.IndexOf(groupedItems, item) >= 0)
                    bar.Items.Add(new ToolStripSeparator());
                BarButtonItem button = new BarButtonItem();
                button.Caption = Captions[item];
                button.Glyph = imageList.Images[item == ToolbarItems.Edit ? "Modify" : item.ToString()];
                items[item] = button;
                bar.AddItem(button);
            }
        }

        public BarButtonItem GetBarItem(ToolbarItems item)
        {
            return items[item];
        }

        public void SetBarItemEnable(ToolbarItems item, bool enabled)
        {
            if (items.ContainsKey(item))
                items[item].Enabled = enabled;
        }

        /// <summary>Viewing: New and Edit on, Save and Cancel off; adding or editing: the reverse.</summary>
        public void SetBarItemStatus(FormBill.EditStatus editStatus)
        {
            bool viewing = editStatus == FormBill.EditStatus.List;
            SetBarItemEnable(ToolbarItems.New, viewing);
            SetBarItemEnable(ToolbarItems.Edit, viewing);
            SetBarItemEnable(ToolbarItems.Save, !viewing);
            SetBarItemEnable(ToolbarItems.Cancel, !viewing);
            status.Text = viewing ? "浏览状态" : editStatus == FormBill.EditStatus.Add ? "新增状态" : "编辑状态";
        }
    }

    public class DevGridControl : GridControl
    {
    }

    /// <summary>
    /// The grid view of the framework: moving down past the last row adds a row (AllowAddRow), Ctrl+Delete removes
    /// the focused row (AllowDeleteRow, asking first with ShowDeleteMessage), editable cells are tinted
    /// (AllowSetEditColumnColor) and numeric zeros show blank unless DisplayZeros.
    /// </summary>
    public class DevGridView : GridView
    {
        public DevGridView()
        {
            DisplayZeros = true;
        }

        public bool AllowAddRow { get; set; }
        public bool AllowDeleteRow { get; set; }
        public bool ShowDeleteMessage { get; set; }
        public bool AllowSetEditColumnColor { get; set; }
        public bool DisplayZeros { get; set; }

        public void NewRow()
        {
            AddNewRow();
        }

        protected override void OnGridControlSet()
        {
            base.OnGridControlSet();
            GridControl.CellFormatting += delegate (object sender, DataGridViewCellFormattingEventArgs e)
            {
                object value = e.Value;
                if (!DisplayZeros && (value is int || value is long || value is short || value is decimal || value is double || value is float)
                    && Convert.ToDecimal(value) == 0)
                {
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                }
                if (AllowSetEditColumnColor && !GridControl.Columns[e.ColumnIndex].ReadOnly)
                    e.CellStyle.BackColor = Color.LightYellow;
            };
        }

        protected override bool ProcessKey(KeyEventArgs e)
        {
            if (base.ProcessKey(e))
                return true;
            if (!OptionsBehavior.Editable)
                return false;
            if (e.KeyCode == Keys.Down && AllowAddRow && FocusedRowHandle == RowCount - 1)
            {
                AddNewRow();
                return true;
            }
            if (e.KeyData == (Keys.Control | Keys.Delete) && AllowDeleteRow && GetFocusedDataRow() != null)
            {
                if (!ShowDeleteMessage || MessageBox.Show("确定要删除当前行吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    GetFocusedDataRow().Delete();
                return true;
            }
            return false;
        }
    }
}
