/*
 * Shows return-blacklist entries in a paged, filterable grid and lets the user edit, delete,
 * batch-generate and export them. Each entry is keyed by channel (Customer_ID), goods number,
 * color ID, inner length (Long) and size. On load, the toolbar and page bar are wired up and an
 * empty table is bound to fix the grid's columns; the find button passes a match count to
 * pageBar1, whose GetData handler loads one page into _dsMain and rebinds the grid. In edit
 * states, cell validation checks channel and goods numbers through agent lookups, and the color
 * and length combos narrow the size list. Save checks the rows, sends only the changed rows to
 * RGBlackListBySize.SaveData, then queries again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Controls;
using Torvoza.Core;
using Torvoza.Common;
using Torvoza.Eip;
using Torvoza.Fgs;
using Torvoza.Fgs.Agent;
using Agent = Torvoza.Fgs.Agent;
using DevExpress.XtraEditors.Repository;
using System.IO;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;


namespace Torvoza.Base
{
    /// <summary>
    /// 尺码退货黑名单查询
    /// </summary>
    public class RGBlackListFormBySize : FormBill
    {
        /// <summary>
        /// ModuleName and FileName are passed to RecordOperateLogData so that batch-generate and
        /// save actions are logged against this screen.
        /// </summary>
        private const string ModuleName = "退货黑名单(尺码)";
        private const string FileName = "Torvoza.Base.RGBlackList.dll";

        /// <summary>
        /// Fills the color, length and size combo editors for a goods number; used by both
        /// InitEditors and RefreshSizeListByColorLong.
        /// </summary>
        Dictionary dictionary = new Dictionary();
        /// <summary>
        /// The three combo editors are created fresh on every InitEditors call; ricbSize's item
        /// list is later narrowed in place by RefreshSizeListByColorLong.
        /// </summary>
        RepositoryItemComboBox ricbSize = null;
        RepositoryItemComboBox ricbLong = null;
        RepositoryItemComboBox ricbColor = null;

        #region Constructor
        public RGBlackListFormBySize()
        {
            InitializeComponent();
        }
        #endregion

        #region Member

        /// <summary>
        /// Created in ToolbarSetting; SetControlStatus calls into it, so ToolbarSetting has to run
        /// before the first status change, as the Load handler does.
        /// </summary>
        ToolbarManager _BarManager = null;
        /// <summary>
        /// Its first table is what the grid is bound to; ShowData and every pageBar1_GetData
        /// replace the whole DataSet, so row changes only survive while the same page stays loaded.
        /// </summary>
        DataSet _dsMain = null;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFull;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReverseSelect;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClear;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevGridControl dgvBlackList;
        private DevGridView gvBlackList;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private PageBar pageBar1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private FilterRGBlackList filterRGBlackList1;
        private DevExpress.XtraEditors.SimpleButton btnFind;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Function

        /// <summary>
        /// 初始化工具条按钮
        /// </summary>
        private void ToolbarSetting()
        {

            // ToolbarManager对应于工具条管理
            _BarManager = new ToolbarManager(barNavigation, imageList1, barStatus);
            _BarManager.InitToolbar(
                new ToolbarItems[] { 
                    ToolbarItems.New,
                    ToolbarItems.Save,
                    ToolbarItems.Cancel, 
                    ToolbarItems.Delete ,
                    ToolbarItems.Other1,
                    ToolbarItems.Other2,
                    ToolbarItems.Export
                },
                new ToolbarItems[] { ToolbarItems.Save, ToolbarItems.Other1, ToolbarItems.Other2, ToolbarItems.Export });

            // Other1 becomes the batch-generate command and Other2 the export command; Other2's
            // click goes to ToolbarExport_Click below.
            _BarManager.GetBarItem(ToolbarItems.Other1).Caption = LanguageManager.GetLanguage("", "", "批量生成黑名单(尺码)");
            _BarManager.GetBarItem(ToolbarItems.Other2).Caption = LanguageManager.GetLanguage("", "", "导出");
            

            _BarManager.GetBarItem(ToolbarItems.Save).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarSave_Click);
            _BarManager.GetBarItem(ToolbarItems.Cancel).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarCancel_Click);
            _BarManager.GetBarItem(ToolbarItems.New).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarNew_Click);
            // The New item is relabelled as Edit; its handler switches to Add status and only adds
            // a blank row when the grid is empty.
            _BarManager.GetBarItem(ToolbarItems.New).Caption = LanguageManager.GetLanguage("", "Eidt", "编辑(&E)");
            _BarManager.GetBarItem(ToolbarItems.Delete).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarDelete_Click);
            _BarManager.GetBarItem(ToolbarItems.Other1).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarOther1_Click);
            _BarManager.GetBarItem(ToolbarItems.Other2).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarExport_Click);
           
            // 页绑定事件
            pageBar1.IsHaveAllRecord = true;
        }

        /// <summary>
        /// Only an OK from the batch dialog does anything: the dialog's ResultData is added through
        /// AddBlackListData, then btnFind_Click(null, null) reruns the current filter so the new
        /// entries show, and the action is logged last. Cancelling the dialog leaves the grid and
        /// the log untouched.
        /// </summary>
        private void ToolbarOther1_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ByBatchFormNew bbf = new ByBatchFormNew();
            if (bbf.ShowDialog() == DialogResult.OK)
            {
                DataSet dsnew = bbf.ResultData;
                RGBlackListBySize.AddBlackListData(dsnew);
                XtraMessageBox.Show(
                    LanguageManager.GetLanguage("", "SaveSucceed", "批量生成黑名单成功！"),
                    "",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                btnFind_Click(null, null);
                BusinessCommon.RecordOperateLogData((short)OperateUserAction.FunctionAction, FileName, ModuleName, "批量生成黑名单", "", "");
            }
        }

        /// <summary>
        /// Exports the table bound to the grid, which holds only the currently loaded page. Nothing
        /// happens for an empty or unbound grid, and the success message appears only when
        /// ExportData returns true, meaning a file was written.
        /// </summary>
        private void ToolbarExport_Click(object sender, EventArgs e)
        {
            DataTable dtMain = (DataTable)dgvBlackList.DataSource;
            if (dtMain != null && dtMain.Rows.Count > 0)
            {
                if (ExportData(dtMain))
                    BusinessCommon.ShowMessage("导出成功!", "提示");
            }
        }
        /// <summary>
        /// Writes the nine blacklist columns to an .xls workbook through NPOI. Header captions go
        /// in sheet row 0 and data row i goes in sheet row i+1. Returns false only when the save
        /// dialog is cancelled.
        /// </summary>
        private bool ExportData(DataTable dtMain)
        {
            SaveFileDialog saveFile = new SaveFileDialog();
            // The suggested name is the fixed title plus a 14-digit timestamp from the
            // yyyyMMddHHmmss pattern, so repeated exports get distinct default names.
            saveFile.FileName = string.Format("{0}_{1}.xls", "退货黑名单(按尺码)", DateTime.Now.ToString("yyyyMMddHHmmss"));
            saveFile.DefaultExt = "xls";
            saveFile.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                string filename = saveFile.FileName;
                HSSFWorkbook workbook = new HSSFWorkbook();
                HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet("Sheet1");
                // NPOI measures DefaultColumnWidth in characters, so every column starts about 15
                // characters wide.
                sheet.DefaultColumnWidth = 15;//设置列的宽度
                // The header captions below must stay in the same order as the cells written in
                // the data loop, or the captions will sit over the wrong values.
                HSSFRow rowSize = (HSSFRow)sheet.CreateRow(0);//创建第一列，存储数据的标题
                int columnIndex = 0;
                //数据的标题
                rowSize.CreateCell(columnIndex).SetCellValue("渠道编号");
                columnIndex++;
                rowSize.CreateCell(columnIndex).SetCellValue("渠道简称");
                columnIndex++;
                rowSize.CreateCell(columnIndex).SetCellValue("货号");
                columnIndex++;
                rowSize.CreateCell(columnIndex).SetCellValue("货品名称");
                columnIndex++;
                rowSize.CreateCell(columnIndex).SetCellValue("颜色编号");
                columnIndex++;
                rowSize.CreateCell(columnIndex).SetCellValue("颜色说明");
                columnIndex++;
                rowSize.CreateCell(columnIndex).SetCellValue("内长");
                columnIndex++;
                rowSize.CreateCell(columnIndex).SetCellValue("尺码");
                columnIndex++;
                rowSize.CreateCell(columnIndex).SetCellValue("备注");
                columnIndex++;
                //数据的内容
                for (int i = 0; i < dtMain.Rows.Count; i++)
                {
                    // columnIndex is reset for each record so every data row starts at column 0;
                    // for example, record 0 lands on sheet row 1, with Customer_ID in column 0 and
                    // Remark in column 8.
                    columnIndex = 0;
                    rowSize = (HSSFRow)sheet.CreateRow(i + 1);//添加第i+1行

                    // Every field goes through ConvertToString, so all cells, including
                    // numeric-looking IDs and sizes, are stored as text.
                    rowSize.CreateCell(columnIndex).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Customer_ID"]));
                    columnIndex++;
                    rowSize.CreateCell(columnIndex).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Abbrev"]));
                    columnIndex++;
                    rowSize.CreateCell(columnIndex).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Goods_No"]));
                    columnIndex++;
                    rowSize.CreateCell(columnIndex).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Goods_Name"]));
                    columnIndex++;
                    rowSize.CreateCell(columnIndex).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["ColorID"]));
                    columnIndex++;
                    rowSize.CreateCell(columnIndex).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Color"]));
                    columnIndex++;
                    rowSize.CreateCell(columnIndex).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Long"]));
                    columnIndex++;
                    rowSize.CreateCell(columnIndex).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Size"]));
                    columnIndex++;
                    rowSize.CreateCell(columnIndex).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Remark"]));
                    columnIndex++;
                }
                //写入Excel
                using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    workbook.Write(stream);
                    stream.Close();
                }
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Copies rows whose Selected flag is true from the given table into _dsMain's first table.
        /// Any row whose five key values already match a grid row is skipped, and each copied row
        /// gets the fixed remark text.
        /// </summary>
        private void SetgvBlackListData(DataTable dt)
        {
            // The filter expression needs dt to have a boolean column named Selected; the grid's
            // own flag column is named Select, so this reads the incoming table's column.
            DataRow[] drs = dt.Select("Selected = true");
            foreach (DataRow dr in drs)
            {
                int index = GenericCommon.GridViewCheckRecordExist(
                            new string[] { "Customer_ID", "Goods_No", "ColorID", "Long", "Size" },
                            new object[] { ConvertService.ConvertToString(dr["Customer_ID"]),
                            ConvertService.ConvertToString(dr["Goods_No"]), ConvertService.ConvertToString(dr["ColorID"]), 
                            ConvertService.ConvertToString(dr["Long"]), ConvertService.ConvertToString(dr["Size"])}, gvBlackList);

                // An index of -1 means no grid row matches all five key values, so only new
                // combinations are added and a key already shown is never added twice.
                if (index == -1)
                {
                    DataRow drOut = _dsMain.Tables[0].NewRow();
                    drOut["Customer_ID"] = dr["Customer_ID"];
                    drOut["Abbrev"] = dr["Abbrev"];
                    drOut["Goods_No"] = dr["Goods_No"];
                    drOut["Goods_Name"] = dr["Goods_Name"];
                    drOut["ColorID"] = dr["ColorID"]; 
                    drOut["Color"] = dr["Color"];
                    drOut["Long"] = dr["Long"];
                    drOut["Size"] = dr["Size"];
                    drOut["Remark"] = "非退货货品";
                    _dsMain.Tables[0].Rows.Add(drOut);
                }
            }
        }

        /// <summary>
        /// 工具条，取消按钮调用函数
        /// </summary>
        private void ToolbarCancel_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 把编辑状态设置为查看状态
            this.CurrentEditStatus = EditStatus.List;
            // Status is switched before the changes are rejected. RejectChanges then undoes every
            // edit, addition and deletion made to the bound table since it was loaded or last
            // accepted.
            SetControlStatus(CurrentEditStatus);
            ((DataTable)dgvBlackList.DataSource).RejectChanges();
        }

        /// <summary>
        /// 工具条，保存按钮调用函数
        /// </summary>
        private void ToolbarSave_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // PostEditor commits the value in the open cell editor and UpdateCurrentRow pushes the
            // focused row into its DataRow, so the checks below see the user's latest input. A
            // pending column error stops the save before anything is sent.
            gvBlackList.PostEditor();
            gvBlackList.UpdateCurrentRow();

            if (gvBlackList.HasColumnErrors)
                return;

            #region 赋值数据
            //赋值数据
            DataRow drMain = null;
            if (_dsMain != null)
            {

                // Rows are walked backwards because calling Delete on a newly added row removes it
                // from the collection outright, which would shift the index of later rows in a
                // forward loop.
                for (int i = _dsMain.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    drMain = _dsMain.Tables[0].Rows[i];
                    if (drMain.RowState != DataRowState.Deleted && drMain.RowState != DataRowState.Detached)
                    {
                        string custID = ConvertService.ConvertToString(drMain["Customer_ID"]);
                        // A row without a channel counts as a blank placeholder, such as the empty
                        // row added by the Edit button, and is dropped instead of being rejected.
                        if (string.IsNullOrEmpty(custID))
                        {
                            drMain.Delete();
                            continue;
                        }
                        string goodsno = ConvertService.ConvertToString(drMain["Goods_No"]);
                        string colorID = ConvertService.ConvertToString(drMain["ColorID"]);
                        string longno = ConvertService.ConvertToString(drMain["Long"]);
                        string size = ConvertService.ConvertToString(drMain["Size"]);
                        // A row that has a channel but lacks any of goods number, color, length or
                        // size gets focus and stops the whole save, so nothing is sent;
                        // GetRowHandle maps the table index i to the grid's row handle for
                        // focusing.
                        if (string.IsNullOrEmpty(goodsno) || string.IsNullOrEmpty(colorID) || string.IsNullOrEmpty(longno) || string.IsNullOrEmpty(size))
                        {
                            this.gvBlackList.FocusedRowHandle = this.gvBlackList.GetRowHandle(i);
                            this.gvBlackList.ClearSelection();
                            BusinessCommon.ShowMessage("货号、颜色编号、内长、尺码不允许为空！", "");
                            return;
                        }
                    }
                }

                // GetChanges returns null when no row was added, edited or deleted; Clone then
                // supplies an empty DataSet with the same schema, so SaveData always receives a
                // non-null set.
                DataSet dsm = _dsMain.GetChanges();
                if (dsm == null)
                {
                    dsm = _dsMain.Clone();
                }
                RGBlackListBySize.SaveData(dsm);

                XtraMessageBox.Show(
                   LanguageManager.GetLanguage("", "SaveSucceed", "保存成功！"),
                   "",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk);
                // The query is rerun so the grid shows the stored state, including rows whose
                // values were filled in on save.
                btnFind_Click(null, null);
            }
            // AcceptChanges marks every row of the current set as unchanged, so a later GetChanges
            // or Cancel only covers edits made after this point.
            _dsMain.AcceptChanges();
            #endregion

            // After a save the screen goes back to read-only list mode, and the save is logged.
            this.CurrentEditStatus = EditStatus.List;
            SetControlStatus(this.CurrentEditStatus);
            BusinessCommon.RecordOperateLogData((short)OperateUserAction.FunctionAction, FileName, ModuleName, "保存", "", "");
        }

        /// <summary>
        /// 工具条，新建按钮调用函数
        /// </summary>
        private void ToolbarNew_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 把编辑状态设置为编辑新记录状态
            this.CurrentEditStatus = EditStatus.Add;
            // The Add branch of SetControlStatus makes the grid editable; existing rows become
            // editable in place, and a blank row is added only when there are none.
            SetControlStatus(this.CurrentEditStatus);
            if (gvBlackList.RowCount == 0)
                gvBlackList.NewRow();
            // Delete is enabled here, after the status change, because the Add branch of
            // SetControlStatus does not enable it.
            _BarManager.SetBarItemEnable(ToolbarItems.Delete, true);
        }

        /// <summary>
        /// 工具条，删除按钮调用函数
        /// </summary>
        private void ToolbarDelete_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The editor is committed first, so a Select checkbox ticked just before clicking
            // Delete is counted.
            gvBlackList.PostEditor();
            gvBlackList.UpdateCurrentRow();
            DataTable dt = (DataTable)dgvBlackList.DataSource;
            // The backward loop keeps indexes valid when newly added rows disappear on Delete.
            // Rows already marked Deleted are skipped because their fields cannot be read. Other
            // rows are only marked here and are removed from storage when Save sends GetChanges.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (dt.Rows[i].RowState == DataRowState.Deleted)
                    continue;
                if (ConvertService.ConvertToBool(dt.Rows[i]["Select"]))
                {
                    dt.Rows[i].Delete();
                }
            }
        }

        /// <summary>
        /// 根据当前编辑状态，设置控件的是否可以编辑状态
        /// </summary>
        /// <param name="currentEditStatus">当前编辑状态</param>
        private void SetControlStatus(EditStatus currentEditStatus)
        {
            // List makes the grid read-only, enables Find, batch generate and export, and disables
            // Delete. Add and Edit reverse that, so neither a new query nor a batch run can
            // replace _dsMain while edits are pending. Any other status only reaches
            // SetBarItemStatus.
            switch (currentEditStatus)
            {
                // 查看状态
                case EditStatus.List:
                    this.gvBlackList.OptionsBehavior.Editable = false;
                    btnFind.Enabled = true;
                    _BarManager.SetBarItemEnable(ToolbarItems.Other1, true);
                    _BarManager.SetBarItemEnable(ToolbarItems.Other2, true);
                    _BarManager.SetBarItemEnable(ToolbarItems.Delete, false);
                    break;
                // 编辑状态
                case EditStatus.Add:
                case EditStatus.Edit:
                    this.gvBlackList.OptionsBehavior.Editable = true;
                    btnFind.Enabled = false;
                    // Only these four columns are made editable. Abbrev, Goods_Name and Color stay
                    // locked by GridSetting because they are filled from lookups and the color
                    // combo.
                    this.gvBlackList.Columns["ColorID"].OptionsColumn.AllowEdit=true;
                    this.gvBlackList.Columns["Long"].OptionsColumn.AllowEdit = true;
                    this.gvBlackList.Columns["Size"].OptionsColumn.AllowEdit = true;
                    this.gvBlackList.Columns["Remark"].OptionsColumn.AllowEdit = true;
                    _BarManager.SetBarItemEnable(ToolbarItems.Other1, false);
                    _BarManager.SetBarItemEnable(ToolbarItems.Other2, false);

                    break;
            }
            _BarManager.SetBarItemStatus(currentEditStatus);
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData()
        {
            // Builds an empty grid with the right columns. A page is queried with a condition that
            // Abbrev equals the "#NULL#" marker, using page 0 and size 100, and Clear then
            // discards whatever came back, so only the schema is kept.
            QueryManager qm = new QueryManager();
            qm.Clear();
            qm.AddCondition("Abbrev", "#NULL#", QueryManager.ConditionType.Equal);
            DataTable dt = RGBlackListBySize.FindByPage(qm.QueryCondition, 0, 100);
            dt.Clear();
            _dsMain = GenericCommon.GetDataTableDataSet(dt);
            // Replaces DBNull with false in every boolean column, so checkbox columns show an
            // unchecked value instead of an empty one.
            foreach (DataRow dr in _dsMain.Tables[0].Rows)
            {
                for (int i = 0; i < _dsMain.Tables[0].Columns.Count; i++)
                {
                    if (_dsMain.Tables[0].Columns[i].DataType == typeof(bool)
                        && dr[i].Equals(DBNull.Value))
                    {
                        dr[i] = false;
                    }
                }
            }
            // Each name column is moved directly after its ID column so the grid shows them as
            // pairs; for example, with Goods_No at ordinal 2, Goods_Name moves to 3. The export
            // reads fields by name and is not affected by this order.
            _dsMain.Tables[0].Columns["Goods_Name"].SetOrdinal(_dsMain.Tables[0].Columns["Goods_No"].Ordinal + 1);
            _dsMain.Tables[0].Columns["Abbrev"].SetOrdinal(_dsMain.Tables[0].Columns["Customer_ID"].Ordinal + 1);
            _dsMain.Tables[0].Columns["Color"].SetOrdinal(_dsMain.Tables[0].Columns["ColorID"].Ordinal + 1);
            dgvBlackList.DataSource = _dsMain.Tables[0];
            // The selection column is added and GridSetting applied only after binding, since
            // GridSetting looks up columns such as RowNumber and Abbrev that exist only once the
            // table is bound.
            GenericCommon.GridViewAppendSelectField(gvBlackList, "");
            GridSetting();
            gvBlackList.BestFitColumns();
        }

        /// <summary>
        /// 自定义gridview校验规则
        /// </summary>
        private void gvBlackList_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // Reads the five key values of the focused row and asks GridViewCheckRecordExist for
            // the index of a grid row holding the same combination.
            string Customer_ID = ConvertService.ConvertToString(gvBlackList.GetFocusedRowCellValue("Customer_ID"));
            string Goods_No = ConvertService.ConvertToString(gvBlackList.GetFocusedRowCellValue("Goods_No"));
            string ColorID = ConvertService.ConvertToString(gvBlackList.GetFocusedRowCellValue("ColorID"));
            string Long = ConvertService.ConvertToString(gvBlackList.GetFocusedRowCellValue("Long"));
            string Size = ConvertService.ConvertToString(gvBlackList.GetFocusedRowCellValue("Size"));
            int index = GenericCommon.GridViewCheckRecordExist(
                           new string[] { "Customer_ID", "Goods_No", "ColorID", "Long", "Size" },
                           new object[] { Customer_ID, Goods_No, ColorID,Long,Size },
                           gvBlackList);

            // The duplicate check applies only when at least one key field has a value, so a
            // completely blank row always passes. The message shows index + 1, so a match at index
            // 4 is reported as row 5.
            if (!string.IsNullOrEmpty(Customer_ID) || !string.IsNullOrEmpty(Goods_No) || !string.IsNullOrEmpty(ColorID)
                || !string.IsNullOrEmpty(Long) || !string.IsNullOrEmpty(Size))
            {
                if (index != -1)
                {
                    BusinessCommon.ShowMessage(LanguageManager.GetLanguage(
                        "", "", "渠道编号、货号、颜色、内长、尺码存在重复行" + (index + 1).ToString() + "，请检查！"), "");
                    e.Valid = false;
                    e.ErrorText = "渠道编号、货号、颜色、内长、尺码不能重复，请检查！";
                }
            }
        }
        /// <summary>
        /// 重写校验失败
        /// </summary>
        private void gvBlackList_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction suppresses the grid's own error prompt because ValidateRow already showed a
            // message; the row still counts as invalid.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// 赋值默认值
        /// </summary>
        private void gvBlackList_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            // When the focused row has no goods number, the combo editors are rebuilt for an empty
            // goods number before the defaults are written.
            string goodsno = ConvertService.ConvertToString(gvBlackList.GetFocusedRowCellValue("Goods_no"));
            if (goodsno == null || goodsno == "")
            {
                InitEditors("");
            }
            // Every new row starts with the fixed remark text and an unticked Select flag.
            gvBlackList.SetRowCellValue(e.RowHandle, "Remark", "非退货货品");
            gvBlackList.SetRowCellValue(e.RowHandle, "Select", false);
        }

        /// <summary>
        /// 货号、颜色、内长、尺码的初始模板
        /// </summary>
        private void InitEditors(string goodsno)
        {
            // Three new combo editors are created and filled for the given goods number, then
            // attached to the ColorID, Long and Size columns. Typing is disabled in each, so only
            // listed items can be chosen. The color and length combos trigger the size-list
            // refresh, and the size combo runs ricbSize_Validating.
            ricbColor = new RepositoryItemComboBox();
            dictionary.GetDictColor(ricbColor, goodsno);
            ricbColor.SelectedIndexChanged += new EventHandler(ricbColor_SelectedIndexChanged);
            gvBlackList.Columns["ColorID"].ColumnEdit = ricbColor;
            ricbColor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ricbLong = new RepositoryItemComboBox();
            dictionary.GetDictLong(ricbLong, goodsno);
            ricbLong.SelectedIndexChanged += new EventHandler(ricbLong_SelectedIndexChanged); 
            gvBlackList.Columns["Long"].ColumnEdit = ricbLong;
            ricbLong.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ricbSize = new RepositoryItemComboBox();
            dictionary.GetDictSize(ricbSize, goodsno);
            gvBlackList.Columns["Size"].ColumnEdit = ricbSize; 
            ricbSize.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ricbSize.Validating += new CancelEventHandler(ricbSize_Validating); 
        }

        /// <summary>
        /// Keeps the size editor from closing until the row has a color and then a length. Color is
        /// checked first, focus moves to the missing column, and e.Cancel keeps the editor open.
        /// </summary>
        private void ricbSize_Validating(object sender, CancelEventArgs e)
        {
            string Color = ConvertService.ConvertToString(gvBlackList.GetFocusedRowCellValue("ColorID")).Trim();
            if (string.IsNullOrEmpty(Color))
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage("", "", "请输入颜色"), "");
                gvBlackList.FocusedColumn = gvBlackList.Columns["ColorID"];
                e.Cancel = true;
            }
            else
            {
                string Long = ConvertService.ConvertToString(gvBlackList.GetFocusedRowCellValue("Long")).Trim();
                if (string.IsNullOrEmpty(Long))
                {
                    BusinessCommon.ShowMessage(LanguageManager.GetLanguage("", "", "请输入内长"), "");
                    gvBlackList.FocusedColumn = gvBlackList.Columns["Long"];
                    e.Cancel = true;
                }
            }
        }
        private void ricbSize_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 颜色选择改变触发事件
        /// </summary>
        private void ricbColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Color items have the form "ID：name" with a full-width colon, and only the ID part is
            // kept in the cell. For example, "01：Red" stores "01" and writes "Red" to the Color
            // cell. Text without that colon is kept whole and gets an empty name.
            string result = gvBlackList.EditingValue.ToString().Trim();
            string[] colorParts = result.Split('：');

            string colorID = colorParts[0];
            gvBlackList.EditingValue = colorID;

            string colorName=GetColorNameByID(colorID);
            gvBlackList.SetRowCellValue(gvBlackList.FocusedRowHandle, "Color",colorName);
            // The new color ID is passed in directly because the row cell may not hold it yet; the
            // empty length makes the refresh read the length from the row.
            RefreshSizeListByColorLong(colorID, "");
        }

        private void RefreshSizeListByColorLong(string colorID, string longNo)
        {
            // Returns without touching the size list when no data row is focused, or when the
            // goods number, color or length is missing. An empty colorID or longNo argument means
            // the value is taken from the focused row.
            if (gvBlackList.FocusedRowHandle < 0)
                return;

            DataRow curRow = gvBlackList.GetFocusedDataRow();
            string goodNo = ConvertService.ConvertToString(curRow["Goods_No"]).Trim();
            if (string.IsNullOrEmpty(goodNo))
                return;
            if (colorID == "")
                colorID = ConvertService.ConvertToString(curRow["ColorID"]).Trim();
            if (string.IsNullOrEmpty(colorID))
                return;
            if (longNo == "")
                longNo = ConvertService.ConvertToString(curRow["Long"]).Trim();
            if (string.IsNullOrEmpty(longNo))
                return;
            // The size list is rebuilt from the goods' full size set, then each size is removed
            // for which CheckGoodsSizeCancelBySize returns true for this goods number, color,
            // length and size class. The loop runs backwards so removals do not shift the items
            // still to be checked.
            string sizeClass = BusinessCommon.GetSizeClassByGoodsNo(goodNo);
            ricbSize.Items.Clear();
            dictionary.GetDictSize(ricbSize, goodNo); 

            for (int i = ricbSize.Items.Count - 1; i >= 0; i--)
            {
                string size = ConvertService.ConvertToString(ricbSize.Items[i]);
                if (BusinessCommon.CheckGoodsSizeCancelBySize(goodNo, colorID, longNo, size, sizeClass))
                {
                    ricbSize.Items.Remove(size); 
                }
            }
             
        }

        /// <summary>
        /// 内长选择改变触发事件
        /// </summary>
        private void ricbLong_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is the in-place combo editor, so its Text is the newly chosen length even
            // before the row cell is updated, and the refresh uses it instead of the cell value.
            string longNo = ((DevExpress.XtraEditors.ComboBoxEdit)sender).Text;
            RefreshSizeListByColorLong("", longNo);
        }

        private string GetColorNameByID(string colorID)
        {
            // Scans the items of the ColorID column's current combo, splitting each on the
            // full-width colon. Items without the colon are skipped, the last item whose ID part
            // matches wins, and an empty string is returned when none matches.
            RepositoryItemComboBox ricb = (RepositoryItemComboBox)gvBlackList.Columns["ColorID"].ColumnEdit;
            string[] colorName;
            string returnColorName = "";
            foreach (string item in ricb.Items)
            {
                colorName = item.Split('：');
                if (colorName.Length > 1)
                {
                    if (colorName[0] == colorID)
                    {
                        returnColorName = colorName[1];
                    }
                }
            }
            return returnColorName;
        }

        private void gvBlackList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // Empty values pass with no lookup. A Customer_ID must be found by the customer agent,
            // and its Abbrev is then copied into the row.
            string value = ConvertService.ConvertToString(e.Value);
            if (!string.IsNullOrEmpty(value))
            {
                if (gvBlackList.FocusedColumn.FieldName == "Customer_ID")
                {
                    DataTable dt = Agent.Customer.SelectData(value, "Customer_ID,Abbrev");
                    if (!(dt.Rows.Count > 0))
                    {
                        BusinessCommon.ShowMessage(
                                   LanguageManager.GetLanguage("", "", "该渠道编号不存在！"),
                                   "");
                        e.Valid = false;
                        e.ErrorText = "该渠道编号不存在";
                        return;
                    }
                    else
                    {
                        DataRow drShop = dt.Rows[0];
                        //根据当前编辑值的不同，设置其它列的值
                        gvBlackList.SetFocusedRowCellValue(gvBlackList.Columns["Abbrev"], drShop["Abbrev"]);
                    }
                }

                // A Goods_No must exist and must pass IsExistByCustBrand for the current user;
                // only then is Goods_Name filled in. Either failure marks the value invalid, shows
                // a message and keeps the editor open.
                if (gvBlackList.FocusedColumn.FieldName == "Goods_No")
                {
                    DataTable dt = Agent.Goods.Select(value, null, "Goods_No,Goods_Name");
                    if (dt.Rows.Count <= 0)
                    {
                        BusinessCommon.ShowMessage(
                                    LanguageManager.GetLanguage("", "", "该货号不存在！"),
                                    "");
                        e.Valid = false;
                        e.ErrorText = "该货号不存在";
                        return;
                    }
                    bool goodsUsedInfo = Agent.Goods.IsExistByCustBrand("", GlobalObject.UserID, value);
                    if (!goodsUsedInfo)
                    {
                        e.Valid = false;
                        e.ErrorText = LanguageManager.GetLanguage("Common", "noGoods_no");
                        BusinessCommon.ShowMessage(e.ErrorText, "");
                        return;
                    }
                    else
                    {
                        DataRow drGoods = dt.Rows[0];
                        //根据当前编辑值的不同，设置其它列的值
                        gvBlackList.SetFocusedRowCellValue(gvBlackList.Columns["Goods_Name"], drGoods["Goods_Name"]); 
                    }
                }
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// 窗体的Load事件调用函数
        /// </summary>
        private void FormRGBlackList_Load(object sender, EventArgs e)
        {
            // ToolbarSetting runs first because SetControlStatus uses _BarManager. The page bar
            // handler is attached before Initialize, and ShowData binds the empty schema before
            // status is applied again to the grid's actual columns.
            ToolbarSetting();
            SetControlStatus(CurrentEditStatus);
            pageBar1.GetData += new Torvoza.Controls.PageBar.OnGetDataEventHander(pageBar1_GetData);
            pageBar1.Initialize();
            gvBlackList.OptionsBehavior.Editable = false;
            ShowData();
            gvBlackList.OptionsSelection.MultiSelect = true;
            SetControlStatus(CurrentEditStatus);
            gvBlackList.MouseUp += new MouseEventHandler(gvBlackList_MouseUp);
        }
        private void gvBlackList_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter on an empty Customer_ID cell opens a channel picker listing the
            // current user's customers, and the chosen row fills ID and abbreviation. Pressing
            // Enter on an empty Goods_No cell opens a goods picker, and the choice fills number
            // and name and rebuilds the combo editors for that goods number. Each picker is
            // disposed whether or not it returned OK.
            if (e.KeyCode == Keys.Return)
            {
                if (gvBlackList.FocusedColumn.FieldName == "Customer_ID")
                {
                    if (ConvertService.ConvertToString(gvBlackList.EditingValue) == "")
                    {
                        SelectForm sf = new SelectForm();
                        sf.FormID = "AcceptGoods";
                        sf.Text = "选择渠道";
                        sf.FilterFieldID = "ShopID";
                        sf.FilterTagID = "渠道编号";
                        sf.FilterTable = BusinessCommon.GetCustomerList(GlobalObject.UserID, false, null);
                        sf.FieldCaptionList = new string[] { "渠道编号", "渠道简称", "渠道名称" };
                        sf.FieldList = new string[] { "Customer_ID", "Abbrev", "Customer_Na" };
                        if (sf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            DataRow drShop = sf.DataRowReturn;
                            gvBlackList.SetRowCellValue(gvBlackList.FocusedRowHandle, "Customer_ID", ConvertService.ConvertToString(drShop["Customer_ID"]));
                            gvBlackList.SetRowCellValue(gvBlackList.FocusedRowHandle, "Abbrev", ConvertService.ConvertToString(drShop["Abbrev"]));
                        }
                        sf.Dispose();
                    }
                }
                if (gvBlackList.FocusedColumn.FieldName == "Goods_No")
                {
                    if (ConvertService.ConvertToString(gvBlackList.EditingValue) == "")
                    {
                        FormFilterTableGoods sf = new FormFilterTableGoods();
                        sf.FormID = "AcceptGoods";
                        sf.Text = LanguageManager.GetLanguage("Common", "PleaseSelectOneRow");
                        sf.FilterTagID = LanguageManager.GetLanguage("Common", "GoodsOrZhuJiMa");
                        if (sf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            DataRow drGoods = sf.DataRowReturn;
                            gvBlackList.SetRowCellValue(gvBlackList.FocusedRowHandle, "Goods_No", ConvertService.ConvertToString(drGoods["GoodsID"]));
                            gvBlackList.SetRowCellValue(gvBlackList.FocusedRowHandle, "Goods_Name", ConvertService.ConvertToString(drGoods["GoodsName"]));
                            InitEditors(ConvertService.ConvertToString(drGoods["GoodsID"]));
                        }
                        sf.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// The pending edit is committed first so a just-ticked box is not overwritten, and deleted
        /// rows are skipped because their fields cannot be written. Every other row in the bound
        /// table gets Select set to true.
        /// </summary>
        private void barButtonItemFull_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            gvBlackList.PostEditor();
            gvBlackList.UpdateCurrentRow();
            DataTable dt = (DataTable)dgvBlackList.DataSource;
            if (GenericCommon.IsHasRow(dt))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    dr["Select"] = true;
                }
            }
        }
        /// <summary>
        /// Flips each non-deleted row's Select flag, with ConvertToBool deciding the current state;
        /// a ticked row becomes unticked and the rest become ticked.
        /// </summary>
        private void barButtonItemReverseSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            gvBlackList.PostEditor();
            gvBlackList.UpdateCurrentRow();
            DataTable dt = (DataTable)dgvBlackList.DataSource;
            if (GenericCommon.IsHasRow(dt))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    if (ConvertService.ConvertToBool(dr["Select"]))
                        dr["Select"] = false;
                    else
                        dr["Select"] = true;
                }
            }
        }
        /// <summary>
        /// Unticks Select on every non-deleted row of the bound table.
        /// </summary>
        private void barButtonItemClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            gvBlackList.PostEditor();
            gvBlackList.UpdateCurrentRow();
            DataTable dt = (DataTable)dgvBlackList.DataSource;
            if (GenericCommon.IsHasRow(dt))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    dr["Select"] = false;
                }
            }
        }
        /// <summary>
        /// The select-all, invert and clear menu opens only on a right-click while the screen is in
        /// an edit state; it is placed at the cursor's screen position.
        /// </summary>
        private void gvBlackList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //编辑状态没有右键菜单
            if (this.CurrentEditStatus == EditStatus.List)
                return;

            if (e.Button == MouseButtons.Right)
            {
                this.popupMenu1.ShowPopup(Control.MousePosition);
            }
 
        }

        /// <summary>
        /// 查询按钮点击事件
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            // Only the total number of matches is fetched here and handed to the page bar; the
            // rows themselves are loaded in pageBar1_GetData using the same filter control.
            int dataCount = RGBlackListBySize.FindCount(filterRGBlackList1.GetFilter());
            pageBar1.SetPageData(dataCount);
            gvBlackList.BestFitColumns();
        }
        /// <summary>
        /// PageBar的GetData就会调用该函数
        /// </summary>
        private void pageBar1_GetData(object sender, EventArgs e)
        {
            // Loads the page given by PageIndex and PageSize under the current filter, rebuilds
            // _dsMain, and applies the same column reordering as ShowData. Grid settings and
            // control status are then applied again, because rebinding creates new grid columns.
            DataTable dt = RGBlackListBySize.FindByPage(filterRGBlackList1.GetFilter(), pageBar1.PageIndex, pageBar1.PageSize);
            _dsMain = GenericCommon.GetDataTableDataSet(dt);
            _dsMain.Tables[0].Columns["Goods_Name"].SetOrdinal(_dsMain.Tables[0].Columns["Goods_No"].Ordinal + 1);
            _dsMain.Tables[0].Columns["Abbrev"].SetOrdinal(_dsMain.Tables[0].Columns["Customer_ID"].Ordinal + 1);
            _dsMain.Tables[0].Columns["Color"].SetOrdinal(_dsMain.Tables[0].Columns["ColorID"].Ordinal + 1);
            dgvBlackList.DataSource = _dsMain.Tables[0];
            GenericCommon.GridViewAppendSelectField(gvBlackList, "");

            GridSetting();
            SetControlStatus(CurrentEditStatus);
        }

        /// <summary>
        /// GridView样式
        /// </summary>
        private void GridSetting()
        {
            // The name columns are read-only because they are filled from the channel and goods
            // lookups and from the color combo, and the technical RowNumber column is hidden. The
            // two caption arrays are matched by position, so they must keep the same length and
            // order.
            gvBlackList.Columns["Abbrev"].OptionsColumn.AllowEdit = false;
            gvBlackList.Columns["Goods_Name"].OptionsColumn.AllowEdit = false;
            gvBlackList.Columns["Color"].OptionsColumn.AllowEdit = false;
            gvBlackList.Columns["RowNumber"].Visible = false;
            LanguageManager.GridViewSetCaption(this.gvBlackList, "",
               new string[] { "Select", "Customer_ID", "Abbrev", "Goods_No", "Goods_Name", "Long", "ColorID", "Color", "Size", "Remark" },
               new string[] { "选择", "渠道编号", "渠道简称", "货号", "货品名称", "内长", "颜色编号", "颜色", "尺码", "备注" });

        }
        #endregion

        #region Designer

        /// <summary>
        /// components is disposed only on an explicit dispose; the base form then releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the grid fills the space above a bottom panel that holds the page
        /// bar, the filter control and the find button. It also sets up the right-click menu and
        /// attaches the grid's row, editor and key handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RGBlackListFormBySize));
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.barButtonItemFull = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReverseSelect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClear = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.filterRGBlackList1 = new FilterRGBlackList();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnFind = new DevExpress.XtraEditors.SimpleButton();
            this.pageBar1 = new Torvoza.Controls.PageBar();
            this.dgvBlackList = new Torvoza.Controls.DevGridControl();
            this.gvBlackList = new Torvoza.Controls.DevGridView();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuContext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlackList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBlackList)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "First");
            this.imageList1.Images.SetKeyName(1, "Previous");
            this.imageList1.Images.SetKeyName(2, "Next");
            this.imageList1.Images.SetKeyName(3, "Last");
            this.imageList1.Images.SetKeyName(4, "New");
            this.imageList1.Images.SetKeyName(5, "Modify");
            this.imageList1.Images.SetKeyName(6, "Delete");
            this.imageList1.Images.SetKeyName(7, "Save");
            this.imageList1.Images.SetKeyName(8, "Cancel");
            this.imageList1.Images.SetKeyName(9, "Find");
            this.imageList1.Images.SetKeyName(10, "Print");
            this.imageList1.Images.SetKeyName(11, "Post");
            this.imageList1.Images.SetKeyName(12, "Exit");
            this.imageList1.Images.SetKeyName(13, "GoodsSize");
            this.imageList1.Images.SetKeyName(14, "Info");
            this.imageList1.Images.SetKeyName(15, "Barcode");
            this.imageList1.Images.SetKeyName(16, "Copy");
            this.imageList1.Images.SetKeyName(17, "Export");
            this.imageList1.Images.SetKeyName(18, "Import");
            this.imageList1.Images.SetKeyName(19, "AssignSize");
            this.imageList1.Images.SetKeyName(20, "Disabled");
            this.imageList1.Images.SetKeyName(21, "Charge");
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFull),
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReverseSelect),
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemClear)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonItemFull
            // 
            this.barButtonItemFull.Caption = "全选";
            this.barButtonItemFull.Id = 0;
            this.barButtonItemFull.Name = "barButtonItemFull";
            this.barButtonItemFull.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFull_ItemClick);
            // 
            // barButtonItemReverseSelect
            // 
            this.barButtonItemReverseSelect.Caption = "反选";
            this.barButtonItemReverseSelect.Id = 1;
            this.barButtonItemReverseSelect.Name = "barButtonItemReverseSelect";
            this.barButtonItemReverseSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemReverseSelect_ItemClick);
            // 
            // barButtonItemClear
            // 
            this.barButtonItemClear.Caption = "清空";
            this.barButtonItemClear.Id = 2;
            this.barButtonItemClear.Name = "barButtonItemClear";
            this.barButtonItemClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClear_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItemFull,
                this.barButtonItemReverseSelect,
                this.barButtonItemClear});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(744, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 405);
            this.barDockControl2.Size = new System.Drawing.Size(744, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 405);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(744, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 405);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.filterRGBlackList1);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.pageBar1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 240);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(744, 143);
            this.panelControl1.TabIndex = 9;
            // 
            // filterRGBlackList1
            // 
            this.filterRGBlackList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterRGBlackList1.Location = new System.Drawing.Point(2, 28);
            this.filterRGBlackList1.Name = "filterRGBlackList1";
            this.filterRGBlackList1.Size = new System.Drawing.Size(740, 81);
            this.filterRGBlackList1.TabIndex = 3;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnFind);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(2, 109);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(740, 32);
            this.panelControl2.TabIndex = 2;
            // 
            // btnFind
            // 
            this.btnFind.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
            this.btnFind.Location = new System.Drawing.Point(2, 2);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(80, 28);
            this.btnFind.TabIndex = 0;
            this.btnFind.Text = "查询(&Q)";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // pageBar1
            // 
            this.pageBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pageBar1.IsHaveAllRecord = false;
            this.pageBar1.IsPageMode = true;
            this.pageBar1.Location = new System.Drawing.Point(2, 2);
            this.pageBar1.Name = "pageBar1";
            this.pageBar1.PageCount = 0;
            this.pageBar1.PageIndex = 0;
            this.pageBar1.PageSize = 0;
            this.pageBar1.PageSizeList = null;
            this.pageBar1.RecordCount = 0;
            this.pageBar1.Size = new System.Drawing.Size(740, 26);
            this.pageBar1.TabIndex = 0;
            this.pageBar1.VisibleRefreshButton = true;
            // 
            // dgvBlackList
            // 
            this.dgvBlackList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBlackList.Location = new System.Drawing.Point(0, 26);
            this.dgvBlackList.MainView = this.gvBlackList;
            this.dgvBlackList.Name = "dgvBlackList";
            this.dgvBlackList.Size = new System.Drawing.Size(744, 214);
            this.dgvBlackList.TabIndex = 10;
            this.dgvBlackList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gvBlackList});
            // 
            // gvBlackList
            // 
            this.gvBlackList.AllowAddRow = true;
            this.gvBlackList.AllowDeleteRow = true;
            this.gvBlackList.AllowSetEditColumnColor = true;
            this.gvBlackList.DisplayZeros = false;
            this.gvBlackList.GridControl = this.dgvBlackList;
            this.gvBlackList.Name = "gvBlackList";
            this.gvBlackList.OptionsNavigation.EnterMoveNextColumn = true;
            this.gvBlackList.OptionsSelection.InvertSelection = true;
            this.gvBlackList.OptionsView.ColumnAutoWidth = false;
            this.gvBlackList.OptionsView.ShowFooter = true;
            this.gvBlackList.OptionsView.ShowGroupPanel = false;
            this.gvBlackList.ShowDeleteMessage = true;
            this.gvBlackList.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gvBlackList_InitNewRow);
            this.gvBlackList.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gvBlackList_InvalidRowException);
            this.gvBlackList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gvBlackList_ValidateRow);
            this.gvBlackList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvBlackList_KeyDown);
            this.gvBlackList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvBlackList_ValidatingEditor);
            // 
            // RGBlackListFormBySize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 405);
            this.Controls.Add(this.dgvBlackList);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "RGBlackListFormBySize";
            this.Text = "退货黑名单";
            this.Load += new System.EventHandler(this.FormRGBlackList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuContext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlackList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBlackList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
