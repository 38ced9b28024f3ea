// Stand-in for DevExpress.XtraBars (not the vendor's code): bars, bar items and popup menus built on ToolStrip and
// ContextMenuStrip, with only the members this project calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }

        public BarItem Item { get; private set; }
    }

    /// <summary>A command shown as a button on each bar and as an entry of each menu that links it.</summary>
    public class BarItem : Component
    {
        readonly List<ToolStripItem> links = new List<ToolStripItem>();
        string caption;
        bool enabled = true;
        Image glyph;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get { return caption; } set { caption = value; UpdateLinks(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateLinks(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; UpdateLinks(); } }

        public event ItemClickEventHandler ItemClick;

        internal ToolStripItem CreateLink(bool inMenu)
        {
            ToolStripItem link = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            link.Click += delegate
            {
                if (enabled && ItemClick != null)
                    ItemClick(this, new ItemClickEventArgs(this));
            };
            links.Add(link);
            UpdateLinks();
            return link;
        }

        void UpdateLinks()
        {
            foreach (ToolStripItem link in links)
            {
                link.Text = caption;
                link.Enabled = enabled;
                link.Image = glyph;
            }
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>A toolbar or status bar.</summary>
    public class Bar : ToolStrip
    {
        public void AddItem(BarItem item)
        {
            Items.Add(item.CreateLink(false));
        }
    }

    public class BarDockControl : Control
    {
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager()
        {
            DockControls = new List<BarDockControl>();
            Items = new List<BarItem>();
        }

        public BarManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public List<BarDockControl> DockControls { get; private set; }
        public Control Form { get; set; }
        public List<BarItem> Items { get; private set; }
        public int MaxItemId { get; set; }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress, where they suspend the
        /// manager's updates while it is being initialized and then resume them.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }

        public BarItem Item { get; private set; }
    }

    /// <summary>A context menu of the linked bar items.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip menu;

        public PopupMenu()
        {
            LinksPersistInfo = new List<LinkPersistInfo>();
        }

        public PopupMenu(IContainer container) : this()
        {
            container.Add(this);
        }

        public List<LinkPersistInfo> LinksPersistInfo { get; private set; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        public void ShowPopup(Point screenPoint)
        {
            // The menu is built only once, on the first ShowPopup, so links added to
            // LinksPersistInfo later never appear in this stub. DevExpress instead shows the
            // popup's current links.
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                foreach (LinkPersistInfo link in LinksPersistInfo)
                    menu.Items.Add(link.Item.CreateLink(true));
            }
            menu.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
