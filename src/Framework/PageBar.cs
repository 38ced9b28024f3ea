/*
 * Keeps the paging state of a list and draws its controls; the page rows come from whoever handles
 * GetData, which reads PageIndex and PageSize after each move. The owner calls Initialize to fill
 * the size choice, then SetPageData with the record count. Every button press and size change goes
 * through ShowPage, which recomputes the page count, clamps the index and raises GetData.
 */
using System;
using System.Windows.Forms;

namespace Torvoza.Controls
{
    /// <summary>
    /// The page bar of a list: first, previous, next and last page, the page size, the record and page count, and a
    /// refresh button. Each page to show raises GetData; PageIndex is 0-based.
    /// </summary>
    public class PageBar : UserControl
    {
        public delegate void OnGetDataEventHander(object sender, EventArgs e);

        readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        readonly Button btnFirst = new Button(), btnPrevious = new Button(), btnNext = new Button(), btnLast = new Button(), btnRefresh = new Button();
        readonly ComboBox cboPageSize = new ComboBox();
        readonly Label lblInfo = new Label();
        /// <summary>
        /// Set while Initialize fills and selects the size list, so that selection raises no page
        /// change before PageSize is set.
        /// </summary>
        bool initializing;

        public PageBar()
        {
            panel.Dock = DockStyle.Fill;
            panel.WrapContents = false;
            AddButton(btnFirst, "btnFirst", "首页", delegate { ShowPage(0); });
            AddButton(btnPrevious, "btnPrevious", "上一页", delegate { ShowPage(PageIndex - 1); });
            AddButton(btnNext, "btnNext", "下一页", delegate { ShowPage(PageIndex + 1); });
            AddButton(btnLast, "btnLast", "末页", delegate { ShowPage(PageCount - 1); });
            cboPageSize.Name = "cboPageSize";
            cboPageSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPageSize.Width = 60;
            cboPageSize.SelectedIndexChanged += delegate
            {
                if (initializing)
                    return;
                // An index past PageSizeList can only be the 全部 entry, which becomes int.MaxValue
                // so every record fits on one page.
                PageSize = cboPageSize.SelectedIndex < PageSizeList.Length ? PageSizeList[cboPageSize.SelectedIndex] : int.MaxValue;
                ShowPage(0);
            };
            panel.Controls.Add(cboPageSize);
            lblInfo.AutoSize = true;
            lblInfo.Margin = new Padding(6, 8, 6, 0);
            panel.Controls.Add(lblInfo);
            // Refresh raises GetData again for the current page with the stored RecordCount; it
            // does not count the records again.
            AddButton(btnRefresh, "btnRefresh", "刷新", delegate { ShowPage(PageIndex); });
            Controls.Add(panel);
        }

        void AddButton(Button button, string name, string text, EventHandler click)
        {
            button.Name = name;
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            panel.Controls.Add(button);
        }

        public event OnGetDataEventHander GetData;

        /// <summary>Offers the choice 全部 (all records on one page) after the page sizes.</summary>
        public bool IsHaveAllRecord { get; set; }
        public bool IsPageMode { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int PageCount { get; set; }
        public int RecordCount { get; set; }
        public int[] PageSizeList { get; set; }

        public bool VisibleRefreshButton
        {
            get { return btnRefresh.Visible; }
            set { btnRefresh.Visible = value; }
        }

        /// <summary>Fills the page-size choice (20, 50, 100, 200 unless PageSizeList is set) and takes the first.</summary>
        public void Initialize()
        {
            if (PageSizeList == null)
                PageSizeList = new int[] { 20, 50, 100, 200 };
            initializing = true;
            cboPageSize.Items.Clear();
            foreach (int size in PageSizeList)
                cboPageSize.Items.Add(size);
            if (IsHaveAllRecord)
                cboPageSize.Items.Add("全部");
            cboPageSize.SelectedIndex = 0;
            initializing = false;
            PageSize = PageSizeList[0];
            ShowInfo();
        }

        /// <summary>Takes the number of records and shows the first page.</summary>
        public void SetPageData(int recordCount)
        {
            // Initialize must run first, because PageSize starts at 0 and ShowPage divides by it
            // when there are records.
            RecordCount = recordCount;
            ShowPage(0);
        }

        void ShowPage(int pageIndex)
        {
            // This is the ceiling of records over page size, so 45 records at 20 per page give 44
            // / 20 + 1 = 3 pages. Subtracting first keeps int.MaxValue from overflowing, and that
            // page size gives 1 page.
            PageCount = RecordCount == 0 ? 0 : (RecordCount - 1) / PageSize + 1;
            // The index is clamped into range, so index 5 of 3 pages becomes 2; with no records
            // PageCount − 1 is −1 and the index settles at 0.
            PageIndex = Math.Max(0, Math.Min(pageIndex, PageCount - 1));
            ShowInfo();
            if (GetData != null)
                GetData(this, EventArgs.Empty);
        }

        void ShowInfo()
        {
            // Shows the page 1-based, or 0 of 0 when there are no records, and disables the
            // buttons that would leave the range.
            lblInfo.Text = string.Format("共 {0} 条记录，第 {1}/{2} 页", RecordCount, PageCount == 0 ? 0 : PageIndex + 1, PageCount);
            btnFirst.Enabled = btnPrevious.Enabled = PageIndex > 0;
            btnNext.Enabled = btnLast.Enabled = PageIndex < PageCount - 1;
        }
    }
}
