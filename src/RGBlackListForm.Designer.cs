namespace Torvoza.Base
{
    partial class RGBlackListForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFull;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReverseSelect;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClear;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private Torvoza.Controls.DevGridControl dgvBlackList;
        private Torvoza.Controls.DevGridView gvBlackList;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private Torvoza.Controls.PageBar pageBar1;
        private FilterRGBlackList filterRGBlackList1;
        private DevExpress.XtraEditors.SimpleButton btnFind;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RGBlackListForm));
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemFull = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReverseSelect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClear = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.filterRGBlackList1 = new Torvoza.Base.FilterRGBlackList();
            this.pageBar1 = new Torvoza.Controls.PageBar();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnFind = new DevExpress.XtraEditors.SimpleButton();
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
            this.barDockControl1.Size = new System.Drawing.Size(812, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 415);
            this.barDockControl2.Size = new System.Drawing.Size(812, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 415);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(812, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 415);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.filterRGBlackList1);
            this.panelControl1.Controls.Add(this.pageBar1);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 241);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(812, 147);
            this.panelControl1.TabIndex = 9;
            // 
            // filterRGBlackList1
            // 
            this.filterRGBlackList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterRGBlackList1.Location = new System.Drawing.Point(2, 28);
            this.filterRGBlackList1.Name = "filterRGBlackList1";
            this.filterRGBlackList1.Size = new System.Drawing.Size(808, 82);
            this.filterRGBlackList1.TabIndex = 2;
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
            this.pageBar1.Size = new System.Drawing.Size(808, 26);
            this.pageBar1.TabIndex = 1;
            this.pageBar1.VisibleRefreshButton = false;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnFind);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(2, 110);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(808, 35);
            this.panelControl2.TabIndex = 0;
            // 
            // btnFind
            // 
            this.btnFind.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
            this.btnFind.Location = new System.Drawing.Point(2, 2);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(72, 31);
            this.btnFind.TabIndex = 0;
            this.btnFind.Text = "查询(&Q)";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // dgvBlackList
            // 
            this.dgvBlackList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBlackList.Location = new System.Drawing.Point(0, 31);
            this.dgvBlackList.MainView = this.gvBlackList;
            this.dgvBlackList.Name = "dgvBlackList";
            this.dgvBlackList.Size = new System.Drawing.Size(812, 210);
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
            // RGBlackListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 415);
            this.Controls.Add(this.dgvBlackList);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "RGBlackListForm";
            this.Text = "退货黑名单";
            this.Load += new System.EventHandler(this.FormRGBlackList_Load);
            this.Controls.SetChildIndex(this.barDockControl1, 0);
            this.Controls.SetChildIndex(this.barDockControl2, 0);
            this.Controls.SetChildIndex(this.barDockControl4, 0);
            this.Controls.SetChildIndex(this.barDockControl3, 0);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.dgvBlackList, 0);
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
