/*
 * Shows and edits a paged grid of customer and goods number pairs kept through the RGBlackList
 * agent, with adding, deleting, batch generation, Excel export and selection helpers. On load,
 * ToolbarSetting builds the toolbar, and ShowData binds an empty table with the query's columns to
 * the grid through the shared _dsMain dataset. The find button sends the record count to pageBar1,
 * whose GetData event loads a page into a new _dsMain and rebinds the grid. Edits are allowed only
 * in the AddNew or Edit state; ValidatingEditor and the Enter-key pickers fill the name columns.
 * Save sends only _dsMain's changes to RGBlackList.SaveData and then queries again. Each change of
 * CurrentEditStatus is followed by SetControlStatus, which needs _BarManager to exist already.
 */
using System;
using System.Drawing.Printing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Controls;
using Torvoza.Common;
using Torvoza.Core;
using Torvoza.Eip;
using Torvoza.Fgs.Agent;

namespace Torvoza.Base
{
    public partial class RGBlackListForm : FormBill
    {
        #region IniData

        /// <summary>
        /// Stays null until ToolbarSetting runs in the Load handler, so SetControlStatus and
        /// ToolbarNew_Click must not run before it.
        /// </summary>
        ToolbarManager _BarManager = null;
        /// <summary>
        /// Holds the dataset the grid is bound to. ShowData and pageBar1_GetData replace it,
        /// SetgvBlackListData adds rows to its first table, and Save reads its pending changes.
        /// </summary>
        DataSet _dsMain = null;
        /// <summary>
        /// Used as the module label in the operation log and as the prefix of the default export
        /// file name.
        /// </summary>
        const string ModuleName = "退货黑名单";
        const string FileName = "Torvoza.Base.RGBlackList.dll";

        #endregion

        public RGBlackListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the toolbar from two ToolbarItems arrays and connects each button to its handler.
        /// Other1 and Other2 get new captions for batch generation and export.
        /// </summary>
        private void ToolbarSetting()
        {
            this._BarManager = new ToolbarManager(this.barNavigation, this.imageList1, this.barStatus);
            this._BarManager.InitToolbar(new ToolbarItems[] 
            {
                ToolbarItems.Edit, ToolbarItems.Save, ToolbarItems.Cancel, ToolbarItems.Delete,
                ToolbarItems.Other1, ToolbarItems.Other2, ToolbarItems.Other3
            }, new ToolbarItems[] 
            {
                ToolbarItems.Save, ToolbarItems.Other1, ToolbarItems.Other2, ToolbarItems.Other3
            }
            );

            _BarManager.GetBarItem(ToolbarItems.Other1).Caption = LanguageManager.GetLanguage(string.Empty, string.Empty, "批量生成黑名单");
            _BarManager.GetBarItem(ToolbarItems.Other2).Caption = LanguageManager.GetLanguage(string.Empty, string.Empty, "导出");

            //添加事件
            this._BarManager.GetBarItem(ToolbarItems.Save).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolbarSave_Click);
            this._BarManager.GetBarItem(ToolbarItems.Cancel).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolbarCancel_Click);
            // The Edit button goes to ToolbarNew_Click, so it puts the form into AddNew.
            // SetControlStatus handles Edit and AddNew in the same branch.
            this._BarManager.GetBarItem(ToolbarItems.Edit).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolbarNew_Click);
            _BarManager.GetBarItem(ToolbarItems.Edit).Caption = LanguageManager.GetLanguage(string.Empty, "Eidt", "编辑(&E)");
            this._BarManager.GetBarItem(ToolbarItems.Delete).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolbarDelete_Click);

            this._BarManager.GetBarItem(ToolbarItems.Other1).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolbarOther1_Click);
            this._BarManager.GetBarItem(ToolbarItems.Other2).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolbarExport_Click);
            // This overrides the false value set in the designer and runs before the Load handler
            // calls pageBar1.Initialize.
            pageBar1.IsHaveAllRecord = true;
        }

        /// <summary>
        /// Opens the batch dialog. On OK, the returned dataset goes straight to
        /// RGBlackList.AddBlackListData without passing through the grid. The list is then
        /// refreshed with the current filter and a log entry is written. Nothing happens if the
        /// dialog is cancelled.
        /// </summary>
        private void ToolbarOther1_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ByBatchForm frm =new ByBatchForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DataSet ds = frm.GetData();
                RGBlackList.AddBlackListData(ds);
                XtraMessageBox.Show(LanguageManager.GetLanguage(string.Empty, "SaveSucceed", "批量生成黑名单成功！"), string.Empty,
             MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Called with null sender and args only to query again. btnFind_Click does not use
                // either of them.
                btnFind_Click(null, null);
                BusinessCommon.RecordOperateLogData((short)OperateUserAction.FunctionAction, FileName, ModuleName,
                                       "批量生成黑名单",
                                       string.Empty,
                                       string.Empty);
            }
        }
        /// <summary>
        /// Exports the table bound to the grid. A null or empty table does nothing and shows no
        /// message.
        /// </summary>
        private void ToolbarExport_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)this.dgvBlackList.DataSource;
            if (dt != null && dt.Rows.Count > 0)
            {
                if (ExportData(dt))
                    BusinessCommon.ShowMessage("导出成功!", "提示");
            }
        }

        /// <summary>
        /// Writes an .xls workbook with one sheet. Row 0 holds five Chinese headers, and each
        /// DataTable row i goes to sheet row i+1 with the same five columns in the same order.
        /// Every value is converted to a string first, so all cells hold text. Returns false when
        /// the user cancels the save dialog, so the caller shows no success message.
        /// </summary>
        private bool ExportData(DataTable dtMain)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The default name is the module name, an underscore and a fourteen-digit local
            // timestamp from year to second.
            saveFileDialog.FileName = string.Format("{0}_{1}.xls", ModuleName, System.DateTime.Now.ToString("yyyyMMddHHmmss"));
            saveFileDialog.DefaultExt = "xls";
            saveFileDialog.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName;

                NPOI.HSSF.UserModel.HSSFWorkbook hssfworkbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.HSSF.UserModel.HSSFSheet sheet1 = (NPOI.HSSF.UserModel.HSSFSheet)hssfworkbook.CreateSheet("Sheet1");
                // A width of 15 characters is applied to every column that has no width set.
                sheet1.DefaultColumnWidth = 15;
                NPOI.HSSF.UserModel.HSSFRow row1 = (NPOI.HSSF.UserModel.HSSFRow)sheet1.CreateRow(0);
                int colI = 0;
                row1.CreateCell(colI).SetCellValue("渠道编号");
                colI++;
                row1.CreateCell(colI).SetCellValue("渠道简称");
                colI++;
                row1.CreateCell(colI).SetCellValue("货号");
                colI++;
                row1.CreateCell(colI).SetCellValue("货品名称");
                colI++;
                row1.CreateCell(colI).SetCellValue("备注");
                colI++;
                for (int i = 0; i < dtMain.Rows.Count; i++)
                {
                    colI = 0;
                    row1 = (NPOI.HSSF.UserModel.HSSFRow)sheet1.CreateRow(i + 1);
                    row1.CreateCell(colI).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Customer_ID"]));
                    colI++;
                    row1.CreateCell(colI).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Abbrev"]));
                    colI++;
                    row1.CreateCell(colI).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Goods_No"]));
                    colI++;
                    row1.CreateCell(colI).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Goods_Name"]));
                    colI++;
                    row1.CreateCell(colI).SetCellValue(ConvertService.ConvertToString(dtMain.Rows[i]["Remark"]));
                    colI++;
                }
                // FileMode.Create overwrites a file of the same name that already exists.
                using (FileStream fileO = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    hssfworkbook.Write(fileO);
                    fileO.Close();
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Adds one row for each pair in the cross product of the Customer and Goods tables. For
        /// example, 2 customers and 3 goods give 6 candidate pairs. A pair is added only when
        /// GridViewCheckRecordExist returns -1 for that Customer_ID and Goods_No in the grid. Added
        /// rows get the same default remark that InitNewRow sets. A null dataset adds nothing.
        /// </summary>
        private void SetgvBlackListData(DataSet ds)
        {
            if (ds != null)
            {
                foreach (DataRow drCust in ds.Tables["Customer"].Rows)
                {
                    foreach (DataRow drGood in ds.Tables["Goods"].Rows)
                    {
                        int iFindRow = GenericCommon.GridViewCheckRecordExist(
                                                        new string[2] { "Customer_ID", "Goods_No" },
                                                        new object[2] { ConvertService.ConvertToString(drCust["Customer_ID"]), ConvertService.ConvertToString(drGood["Goods_No"]) },
                                                        this.gvBlackList
                                                        );
                        if (iFindRow == -1)
                        {
                            DataRow dr = _dsMain.Tables[0].NewRow();
                            dr["Customer_ID"] = drCust["Customer_ID"];
                            dr["Goods_No"] = drGood["Goods_No"];
                            dr["Abbrev"] = drCust["Abbrev"];
                            dr["Goods_Name"] = drGood["Goods_Name"];
                            dr["Remark"] = "非退货货品";
                            _dsMain.Tables[0].Rows.Add(dr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns to Finish and calls RejectChanges on the bound table. Added rows are dropped,
        /// and modified or deleted rows go back to their state at the last AcceptChanges or load.
        /// </summary>
        private void ToolbarCancel_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.CurrentEditStatus = EditStatus.Finish;
            SetControlStatus(this.CurrentEditStatus);
            ((DataTable)this.dgvBlackList.DataSource).RejectChanges();
        }

        /// <summary>
        /// Commits the open editor, drops rows that lack either key, and sends only the changed
        /// rows to the agent. It then queries again and returns the form to Finish.
        /// </summary>
        private void ToolbarSave_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //将未保存的edit中的数据提交到dataTable中
            this.gvBlackList.PostEditor();
            this.gvBlackList.UpdateCurrentRow();

            // Stops before anything is saved when a cell still holds an error, for example one set
            // by ValidatingEditor.
            if (this.gvBlackList.HasColumnErrors)
                return;

            DataRow drTag;
            if (_dsMain != null)
            {
                // Runs backwards because Delete on an Added row detaches it and removes it from
                // Rows. A forward loop would then skip the row that moves into its index.
                for (int i = _dsMain.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    drTag = _dsMain.Tables[0].Rows[i];
                    // Field values of a Deleted row cannot be read in its current version, so
                    // these rows are skipped.
                    if (drTag.RowState == DataRowState.Deleted || drTag.RowState == DataRowState.Detached)
                        continue;

                    string customerId = ConvertService.ConvertToString(drTag["Customer_ID"]);
                    string goodNo = ConvertService.ConvertToString(drTag["Goods_No"]);
                    // A row missing either key is marked deleted and is not saved. An example is
                    // the blank starter row created by ToolbarNew_Click and never filled.
                    if (string.IsNullOrEmpty(customerId) || string.IsNullOrEmpty(goodNo))
                    {
                        drTag.Delete();
                    }
                }
                // GetChanges returns null when nothing changed. Clone then gives an empty dataset
                // with the same schema, so SaveData always receives a dataset.
                DataSet changeDs = _dsMain.GetChanges();
                if (changeDs == null)
                    changeDs = _dsMain.Clone();
                RGBlackList.SaveData(changeDs);

                XtraMessageBox.Show(LanguageManager.GetLanguage(string.Empty, "SaveSucceed", "保存成功！"), string.Empty,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnFind_Click(null, null);
            }
            // Marks all rows of _dsMain as unchanged, so the next GetChanges reports only later
            // edits.
            _dsMain.AcceptChanges();
    
            this.CurrentEditStatus = EditStatus.Finish;
            SetControlStatus(this.CurrentEditStatus);
            BusinessCommon.RecordOperateLogData((short)OperateUserAction.FunctionAction, FileName, ModuleName,
                                       "保存",
                                       string.Empty,
                                       string.Empty);
        }

        /// <summary>
        /// Puts the form into AddNew, which makes the grid editable. An empty grid gets one row to
        /// type into. Delete is enabled here because SetControlStatus leaves it unchanged in the
        /// editing states.
        /// </summary>
        private void ToolbarNew_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.CurrentEditStatus = EditStatus.AddNew;
            SetControlStatus(this.CurrentEditStatus);
            // This applies only when the grid shows no rows. Otherwise the user adds rows through
            // the grid itself.
            if (this.gvBlackList.RowCount == 0)
                this.gvBlackList.NewRow();

            this._BarManager.SetBarItemEnable(ToolbarItems.Delete, true);
        }

        /// <summary>
        /// Deletes every row whose Select cell is true, working from the end of the table. Added
        /// rows disappear at once, and loaded rows become Deleted so that Save sends them to the
        /// agent. Nothing reaches the agent until Save.
        /// </summary>
        private void ToolbarDelete_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.gvBlackList.PostEditor();
            this.gvBlackList.UpdateCurrentRow();
            DataTable dt = (DataTable)this.dgvBlackList.DataSource;
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (dt.Rows[i].RowState == DataRowState.Deleted)
                    continue;
                if (ConvertService.ConvertToBool(dt.Rows[i]["Select"]))
                    dt.Rows[i].Delete();
            }
        }

        #region 设置按钮是否可用

        /// <summary>
        /// In Finish the grid is read-only, find, batch and export are enabled, and delete is
        /// disabled. In Edit or AddNew the grid is editable and find, batch and export are
        /// disabled. ToolbarManager then applies its own handling of the same status.
        /// </summary>
        private void SetControlStatus(FormBill.EditStatus currentEditStatus)
        {
            switch (currentEditStatus)
            {
                case FormBill.EditStatus.Finish:
                    {
                        //记录录入状态
                        this.gvBlackList.OptionsBehavior.Editable = false;
                        //列表页元素是否可用
                        this.btnFind.Enabled = true;
                        this._BarManager.SetBarItemEnable(ToolbarItems.Other1, true);
                        this._BarManager.SetBarItemEnable(ToolbarItems.Other2, true);
                        this._BarManager.SetBarItemEnable(ToolbarItems.Delete, false);
                    }
                    break;
                case FormBill.EditStatus.Edit:
                case FormBill.EditStatus.AddNew:
                    {
                        //记录录入状态
                        this.gvBlackList.OptionsBehavior.Editable = true;
                        //列表页元素可用状况
                        this.btnFind.Enabled = false;
                        this._BarManager.SetBarItemEnable(ToolbarItems.Other1, false);
                        this._BarManager.SetBarItemEnable(ToolbarItems.Other2, false);
                    }
                    break;
            }
            this._BarManager.SetBarItemStatus(currentEditStatus);
        }

        #endregion

        #region 事件

        /// <summary>
        /// Fetches up to 100 rows matching an Abbrev condition with the value #NULL# and then
        /// clears them. The grid therefore starts with the result's columns but no rows until a
        /// find is run.
        /// </summary>
        private void ShowData()
        {
            QueryManager cm = new QueryManager();
            cm.Clear();
            cm.AddCondition("Abbrev", "#NULL#", QueryManager.ConditionType.Equal);
            DataTable dtMain = RGBlackList.FindByPage(cm.QueryCondition, 0, 100);//首次加载只加载前100条
            dtMain.Clear();
            //把业务库的数据集转至界面显示的数据集中
            _dsMain = GenericCommon.GetDataTableDataSet(dtMain);
            //将布尔空值处理为false
            foreach (DataRow dr in _dsMain.Tables[0].Rows)
            {
                for (int i = 0; i < _dsMain.Tables[0].Columns.Count; i++)
                {
                    if (_dsMain.Tables[0].Columns[i].DataType == typeof(bool) && dr[i].Equals(DBNull.Value))
                    {
                        dr[i] = false;
                    }
                }
            }
            // Moves each name column to sit right after its number column. For example, if
            // Goods_No is at ordinal 2, Goods_Name moves to 3.
            _dsMain.Tables[0].Columns["Goods_Name"].SetOrdinal(_dsMain.Tables[0].Columns["Goods_No"].Ordinal + 1);
            _dsMain.Tables[0].Columns["Abbrev"].SetOrdinal(_dsMain.Tables[0].Columns["Customer_ID"].Ordinal + 1);
            //数据源设定
            dgvBlackList.DataSource = _dsMain.Tables[0];
            // Called again after every rebind, followed by GridSetting, because each bind attaches
            // a new table to the grid.
            GenericCommon.GridViewAppendSelectField(this.gvBlackList, "");
            GridSetting();
            this.gvBlackList.BestFitColumns();
        }

        private void gvBlackList_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
        }

        private void gvBlackList_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            // Stops the grid's default error dialog for a rejected row. ValidatingEditor shows its
            // own message instead.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void gvBlackList_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // New rows get the same default remark as batch-generated rows, and an unchecked
            // Select so the delete and selection handlers read false.
            this.gvBlackList.SetRowCellValue(e.RowHandle, "Remark", "非退货货品");
            this.gvBlackList.SetRowCellValue(e.RowHandle, "Select", false);
        }

        /// <summary>
        /// Checks a typed Customer_ID or Goods_No against the agents and fills the matching name
        /// column. An empty value is let through, which lets the Enter-key pickers in KeyDown
        /// handle empty cells.
        /// </summary>
        private void gvBlackList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            string valueTag = ConvertService.ConvertToString(e.Value);
            if(!string.IsNullOrEmpty(valueTag))
            {
                if(this.gvBlackList.FocusedColumn.FieldName == "Customer_ID")
                {
                    // Only the first returned row is used to fill Abbrev.
                    DataTable dt = Torvoza.Fgs.Agent.Customer.SelectData(valueTag, "Customer_ID,Abbrev");
                    if (dt.Rows.Count > 0)
                    {
                        DataRow drTag = dt.Rows[0];
                        this.gvBlackList.SetFocusedRowCellValue(this.gvBlackList.Columns["Abbrev"], drTag["Abbrev"]);
                    }
                    else
                    {
                        BusinessCommon.ShowMessage(LanguageManager.GetLanguage(string.Empty, string.Empty, "该渠道编号不存在！"), string.Empty);

                        // Setting Valid to false keeps the editor open with the error text, so
                        // Save's HasColumnErrors check stops the save.
                        e.Valid = false;
                        e.ErrorText = "该渠道编号不存在";
                        return;
                    }
                }
                if(this.gvBlackList.FocusedColumn.FieldName == "Goods_No")
                {
                    DataTable dtGoods = Torvoza.Fgs.Agent.Goods.Select(valueTag, null, "Goods_No,Goods_Name");
                    if (dtGoods.Rows.Count > 0)
                    {
                        //判断 货号是否存在
                        if (!Torvoza.Fgs.Agent.Goods.IsExistByCustBrand(string.Empty, GlobalObject.UserID, valueTag))
                        {
                            //商品不存在
                            e.Valid = false;
                            e.ErrorText = LanguageManager.GetLanguage("Common", "noGoods_no");
                            BusinessCommon.ShowMessage(e.ErrorText, string.Empty);
                            return;                            
                        }
                       
                        DataRow drGood = dtGoods.Rows[0];
                        this.gvBlackList.SetFocusedRowCellValue(this.gvBlackList.Columns["Goods_Name"], drGood["Goods_Name"]);
                    }
                    else
                    {
                        BusinessCommon.ShowMessage(LanguageManager.GetLanguage(string.Empty, string.Empty, "该货号不存在！"), string.Empty);

                        e.Valid = false;
                        e.ErrorText = "该货号不存在";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// ToolbarSetting must run first because SetControlStatus uses _BarManager. The GetData
        /// handler is attached before Initialize. After ShowData rebinds the grid, the status is
        /// applied again.
        /// </summary>
        private void FormRGBlackList_Load(object sender, EventArgs e)
        {
            this.ToolbarSetting();
            SetControlStatus(this.CurrentEditStatus);

            pageBar1.GetData += new Torvoza.Controls.PageBar.OnGetDataEventHander(pageBar1_GetData);
            pageBar1.Initialize();

            this.gvBlackList.OptionsBehavior.Editable = false;
            //显示数据
            ShowData();
            this.gvBlackList.OptionsSelection.MultiSelect = true;
            //设置状态栏提示
            SetControlStatus(this.CurrentEditStatus);
            // Right-click handling is attached here, not in the designer. It only works in the
            // editing states.
            this.gvBlackList.MouseUp += new MouseEventHandler(gvBlackList_MouseUp);
        }

        /// <summary>
        /// Pressing Enter on an empty Customer_ID or Goods_No cell opens a picker and writes the
        /// chosen number and name into the focused row. A chosen pair that already exists is
        /// refused and the row is left unchanged.
        /// </summary>
        private void gvBlackList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {                
                if (this.gvBlackList.FocusedColumn.FieldName == "Customer_ID")
                {
                    if (ConvertService.ConvertToString(this.gvBlackList.EditingValue) == "")
                    {
                        SelectForm frmSelect = new SelectForm();
                        frmSelect.FormID = "AcceptGoods";
                        frmSelect.Text = "选择渠道";
                        frmSelect.FilterFieldID = "ShopID";
                        frmSelect.FilterTagID = "渠道编号";
                        frmSelect.FilterTable = BusinessCommon.GetCustomerList(GlobalObject.UserID, false, null);
                        frmSelect.FieldCaptionList = new string[] { "渠道编号", "渠道简称", "渠道名称" };
                        frmSelect.FieldList = new string[] { "Customer_ID", "Abbrev", "Customer_Na" };
                        if (frmSelect.ShowDialog() == DialogResult.OK)
                        {
                            DataRow dr = frmSelect.DataRowReturn;
                            string currentCustId = ConvertService.ConvertToString(this.gvBlackList.GetFocusedRowCellValue("Customer_ID"));
                            string selectGoodsno = ConvertService.ConvertToString(this.gvBlackList.GetFocusedRowCellValue("Goods_No"));
                            // The agent check runs only when the row already has the other key and
                            // the choice differs from the current value. For example, a row with
                            // C1 and A1 where the user picks C2 calls CheckExist("C2","A1").
                            // Picking C1 again skips the check.
                            if (!string.IsNullOrWhiteSpace(ConvertService.ConvertToString(dr["Customer_ID"])) && !string.IsNullOrWhiteSpace(selectGoodsno)
                                && !currentCustId.Equals(ConvertService.ConvertToString(dr["Customer_ID"])))
                            {
                                //判断该选中的 店铺编号对应的数据是否存在

                                bool isExist = RGBlackList.CheckExist(ConvertService.ConvertToString(dr["Customer_ID"]), selectGoodsno);

                                if (isExist)
                                {
                                    //店铺编号和货号已存在
                                    BusinessCommon.ShowMessage(LanguageManager.GetLanguage(string.Empty, string.Empty, "该店铺编号和货号已存在，请重新选择！"), string.Empty);
                                    // The picker is disposed before this early return as well, as
                                    // it is on the normal path below.
                                    frmSelect.Dispose();
                                    return;
                                }
                            }

                            this.gvBlackList.SetRowCellValue(this.gvBlackList.FocusedRowHandle, "Customer_ID", ConvertService.ConvertToString(dr["Customer_ID"]));
                            this.gvBlackList.SetRowCellValue(this.gvBlackList.FocusedRowHandle, "Abbrev", ConvertService.ConvertToString(dr["Abbrev"]));
                        }
                        frmSelect.Dispose();
                    }
                }
                if (this.gvBlackList.FocusedColumn.FieldName == "Goods_No")
                {
                    if (ConvertService.ConvertToString(this.gvBlackList.EditingValue) == "")
                    {
                        FormFilterTableGoods frm = new FormFilterTableGoods();
                        frm.FormID = "AcceptGoods";
                        frm.Text = LanguageManager.GetLanguage("Common", "PleaseSelectOneRow");
                        frm.FilterTagID = LanguageManager.GetLanguage("Common", "GoodsOrZhuJiMa");
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            DataRow dr = frm.DataRowReturn;
                            string currentCustId = ConvertService.ConvertToString(this.gvBlackList.GetFocusedRowCellValue("Customer_ID"));
                            string selectGoodsno = ConvertService.ConvertToString(this.gvBlackList.GetFocusedRowCellValue("Goods_No"));
                            // This mirrors the customer case with the roles swapped. The row's
                            // Customer_ID must be present, and the picked GoodsID must differ from
                            // the current Goods_No.
                            if (!string.IsNullOrWhiteSpace(ConvertService.ConvertToString(dr["GoodsID"])) && !string.IsNullOrWhiteSpace(currentCustId)
                                && !selectGoodsno.Equals(ConvertService.ConvertToString(dr["GoodsID"])))
                            {
                                //判断该选中的 店铺编号对应的数据是否存在

                                bool isExist = RGBlackList.CheckExist(currentCustId, ConvertService.ConvertToString(dr["GoodsID"]));

                                if (isExist)
                                {
                                    //店铺编号和货号已存在
                                    BusinessCommon.ShowMessage(LanguageManager.GetLanguage(string.Empty, string.Empty, "该店铺编号和货号已存在，请重新选择！"), string.Empty);
                                    frm.Dispose();
                                    return;
                                }
                            }
                            // The goods picker returns GoodsID and GoodsName. They are written to
                            // the Goods_No and Goods_Name columns.
                            this.gvBlackList.SetRowCellValue(this.gvBlackList.FocusedRowHandle, "Goods_No", ConvertService.ConvertToString(dr["GoodsID"]));
                            this.gvBlackList.SetRowCellValue(this.gvBlackList.FocusedRowHandle, "Goods_Name", ConvertService.ConvertToString(dr["GoodsName"]));
                        }
                        frm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Checks Select on every row that is not Deleted. Writing to a Deleted row would throw.
        /// The open editor is posted first so that a value still being typed is not lost.
        /// </summary>
        private void barButtonItemFull_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.gvBlackList.PostEditor();
            this.gvBlackList.UpdateCurrentRow();

            DataTable dtMain = (DataTable)this.dgvBlackList.DataSource;
            if (GenericCommon.IsHasRow(dtMain))
            {
                foreach (DataRow dr in dtMain.Rows)
                    if (dr.RowState != DataRowState.Deleted)
                        dr["Select"] = true;
            }
        }

        /// <summary>
        /// Flips Select on each row that is not Deleted. A null Select counts as false through
        /// ConvertToBool, so it becomes true.
        /// </summary>
        private void barButtonItemReverseSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.gvBlackList.PostEditor();
            this.gvBlackList.UpdateCurrentRow();

            DataTable dtMain = (DataTable)this.dgvBlackList.DataSource;

            if (GenericCommon.IsHasRow(dtMain))
            {
                foreach (DataRow dr in dtMain.Rows)
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    else if (ConvertService.ConvertToBool(dr["Select"]))
                        dr["Select"] = false;
                    else
                        dr["Select"] = true;
            }
        }

        /// <summary>
        /// Unchecks Select on every row that is not Deleted.
        /// </summary>
        private void barButtonItemClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.gvBlackList.PostEditor();
            this.gvBlackList.UpdateCurrentRow();

            DataTable dtMain = (DataTable)this.dgvBlackList.DataSource;

            if (GenericCommon.IsHasRow(dtMain))
            {
                foreach (DataRow dr in dtMain.Rows)
                    if (dr.RowState != DataRowState.Deleted)
                        dr["Select"] = false;
            }
        }

        /// <summary>
        /// Shows the select-all, invert and clear menu at the cursor, only on a right click and
        /// only while the form is not in Finish.
        /// </summary>
        private void gvBlackList_MouseUp(object sender, MouseEventArgs e)
        {
            if (CurrentEditStatus == EditStatus.Finish)
                return;

            if (e.Button == MouseButtons.Right)
            {
                popupMenu1.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Gets the number of records matching the filter and passes it to the page bar. The page's
        /// rows are loaded by pageBar1_GetData using the bar's PageIndex and PageSize.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            int count = RGBlackList.FindCount(this.filterRGBlackList1.GetFilter());
            this.pageBar1.SetPageData(count);
            this.gvBlackList.BestFitColumns();
        }

        /// <summary>
        /// Loads the current page for the filter and builds a new _dsMain from it. The grid is then
        /// bound to the new table, so unsaved changes in the previous dataset are no longer shown
        /// or saved.
        /// </summary>
        private void pageBar1_GetData(object sender, EventArgs e)
        {
            DataTable result =RGBlackList.FindByPage(this.filterRGBlackList1.GetFilter(), this.pageBar1.PageIndex, this.pageBar1.PageSize);       
            _dsMain = GenericCommon.GetDataTableDataSet(result);
            _dsMain.Tables[0].Columns["Goods_Name"].SetOrdinal(_dsMain.Tables[0].Columns["Goods_No"].Ordinal + 1);
            _dsMain.Tables[0].Columns["Abbrev"].SetOrdinal(_dsMain.Tables[0].Columns["Customer_ID"].Ordinal + 1);            
            dgvBlackList.DataSource = _dsMain.Tables[0];
            GenericCommon.GridViewAppendSelectField(this.gvBlackList, "");
            GridSetting();
            SetControlStatus(this.CurrentEditStatus);
        }

        /// <summary>
        /// Abbrev and Goods_Name are read-only because ValidatingEditor and the pickers fill them
        /// from the number columns. RowNumber is hidden. Captions are matched to the six field
        /// names by position.
        /// </summary>
        private void GridSetting()
        {
            this.gvBlackList.Columns["Abbrev"].OptionsColumn.AllowEdit = false;
            this.gvBlackList.Columns["Goods_Name"].OptionsColumn.AllowEdit = false;
            this.gvBlackList.Columns["RowNumber"].Visible = false;

            LanguageManager.GridViewSetCaption(this.gvBlackList, string.Empty, new string[] 
            {"Select", "Customer_ID", "Abbrev", "Goods_No","Goods_Name", "Remark" },
            new string[] {"选择", "渠道编号", "渠道简称", "货号", "货品名称", "备注"});
        
        }
        #endregion
    }
}
