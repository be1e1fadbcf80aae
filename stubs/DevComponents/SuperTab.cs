// Stand-in for DevComponents DotNetBar SuperTab (namespace DevComponents.DotNetBar): the tab control on TabControl,
// each SuperTabItem shown by its SuperTabControlPanel as a tab page; hiding a tab item removes its page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
    }

    /// <summary>The buttons at the end of the tab strip; only kept.</summary>
    public class SuperTabControlBox
    {
        public string Name { get; set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection(null);
        public BaseItem MenuBox { get; } = new BaseItem();
        public BaseItem CloseBox { get; } = new BaseItem();
    }

    /// <summary>A tab; its page is its SuperTabControlPanel (AttachedControl).</summary>
    public class SuperTabItem : BaseItem
    {
        private SuperTabControlPanel panel;

        internal SuperTabControl Owner { get; set; }

        public Size FixedTabSize { get; set; }
        public bool GlobalItem { get; set; }

        public Control AttachedControl
        {
            get { return this.panel; }
            set
            {
                this.panel = value as SuperTabControlPanel;
                if (this.panel != null)
                {
                    this.panel.TabItem = this;
                }
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (this.panel != null)
                {
                    this.panel.Text = value;
                }
            }
        }

        protected override void OnVisibleChanged()
        {
            if (this.Owner != null)
            {
                this.Owner.SyncPages();
            }
        }
    }

    /// <summary>The page of a tab.</summary>
    public class SuperTabControlPanel : TabPage
    {
        private SuperTabItem tabItem;

        public SuperTabItem TabItem
        {
            get { return this.tabItem; }
            set
            {
                this.tabItem = value;
                if (value != null)
                {
                    if (value.AttachedControl != this)
                    {
                        value.AttachedControl = this;
                    }
                    this.Text = value.Text;
                    if (value.Owner != null)
                    {
                        value.Owner.SyncPages();
                    }
                }
            }
        }
    }

    /// <summary>The tab control; Tabs holds its tab items in order.</summary>
    public class SuperTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        private readonly List<SuperTabControlPanel> panels = new List<SuperTabControlPanel>();
        private SuperTabItem lastSelected;
        private bool syncing;

        public SuperTabControl()
        {
            this.Tabs = new SubItemsCollection(null, this.AttachTabs);
        }

        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        public SubItemsCollection Tabs { get; private set; }
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public eSuperTabStyle TabStyle { get; set; }
        public eTabStripAlignment TabAlignment { get; set; }
        public bool ReorderTabsEnabled { get; set; }
        public int TabHorizontalSpacing { get; set; }
        public int TabVerticalSpacing { get; set; }

        /// <summary>Size of every tab; a 0 height keeps the tabs' own height.</summary>
        public Size FixedTabSize
        {
            get { return this.ItemSize; }
            set
            {
                if (value.Width > 0 && value.Height > 0)
                {
                    this.SizeMode = TabSizeMode.Fixed;
                    this.ItemSize = value;
                }
            }
        }

        public Font SelectedTabFont { get; set; }

        public new SuperTabItem SelectedTab
        {
            get
            {
                SuperTabControlPanel page = base.SelectedTab as SuperTabControlPanel;
                return page == null ? null : page.TabItem;
            }
            set
            {
                if (value != null && value.AttachedControl is TabPage && this.TabPages.Contains((TabPage)value.AttachedControl))
                {
                    base.SelectedTab = (TabPage)value.AttachedControl;
                }
            }
        }

        /// <summary>Index of the selected tab among Tabs (among the pages when there are no Tabs).</summary>
        public int SelectedTabIndex
        {
            get { return this.Tabs.Count == 0 ? this.SelectedIndex : this.Tabs.IndexOf(this.SelectedTab); }
            set
            {
                if (this.Tabs.Count == 0)
                {
                    this.SelectedIndex = value;
                }
                else if (value >= 0 && value < this.Tabs.Count)
                {
                    this.SelectedTab = this.Tabs[value] as SuperTabItem;
                }
            }
        }

        /// <summary>Shows the pages of the visible tabs in the order of Tabs, then pages without a tab.</summary>
        internal void SyncPages()
        {
            List<TabPage> wanted = new List<TabPage>();
            foreach (BaseItem item in this.Tabs)
            {
                SuperTabItem tab = item as SuperTabItem;
                if (tab == null)
                {
                    continue;
                }
                tab.Owner = this;
                SuperTabControlPanel panel = tab.AttachedControl as SuperTabControlPanel;
                if (panel != null && tab.Visible && !wanted.Contains(panel))
                {
                    wanted.Add(panel);
                }
            }
            foreach (SuperTabControlPanel panel in this.panels)
            {
                if (panel.TabItem == null || !this.Tabs.Contains(panel.TabItem))
                {
                    if (!wanted.Contains(panel))
                    {
                        wanted.Add(panel);
                    }
                }
            }
            bool same = wanted.Count == this.TabPages.Count;
            for (int i = 0; same && i < wanted.Count; i++)
            {
                same = this.TabPages[i] == wanted[i];
            }
            if (same)
            {
                return;
            }
            TabPage selected = base.SelectedTab;
            this.syncing = true;
            try
            {
                this.TabPages.Clear();
                this.TabPages.AddRange(wanted.ToArray());
                if (selected != null && wanted.Contains(selected))
                {
                    base.SelectedTab = selected;
                }
            }
            finally
            {
                this.syncing = false;
            }
            this.RaiseSelectedTabChanged();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            SuperTabControlPanel panel = e.Control as SuperTabControlPanel;
            if (!this.syncing && panel != null && !this.panels.Contains(panel))
            {
                this.panels.Add(panel);
            }
        }

        protected override void OnCreateControl()
        {
            this.AttachTabs();
            base.OnCreateControl();
        }

        private void AttachTabs()
        {
            foreach (BaseItem item in this.Tabs)
            {
                SuperTabItem tab = item as SuperTabItem;
                if (tab != null)
                {
                    tab.Owner = this;
                    SuperTabControlPanel panel = tab.AttachedControl as SuperTabControlPanel;
                    if (panel != null && !this.panels.Contains(panel))
                    {
                        this.panels.Add(panel);
                    }
                }
            }
            this.SyncPages();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!this.syncing)
            {
                this.RaiseSelectedTabChanged();
            }
        }

        private void RaiseSelectedTabChanged()
        {
            SuperTabItem current = this.SelectedTab;
            if (current == this.lastSelected)
            {
                return;
            }
            this.lastSelected = current;
            if (this.SelectedTabChanged != null)
            {
                this.SelectedTabChanged(this, new SuperTabStripSelectedTabChangedEventArgs());
            }
        }
    }
}
