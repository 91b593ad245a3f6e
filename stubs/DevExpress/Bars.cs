// Stand-in for DevExpress (commercial UI controls), written for Lannoza on plain Windows Forms.
// This file: DevExpress.XtraBars, the items shown by the ribbon and the status bar. Items only
// hold state and report changes; RibbonControl and RibbonStatusBar draw them.
using System;
using System.Drawing;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always = 0, Never = 1 }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs() { }
    }

    public class BarItemImageOptions
    {
        private readonly BarItem owner;
        private Image image, largeImage;

        internal BarItemImageOptions(BarItem owner) { this.owner = owner; }

        public Image Image { get { return image; } set { image = value; owner.OnChanged(); } }
        public Image LargeImage { get { return largeImage; } set { largeImage = value; owner.OnChanged(); } }
    }

    public class BarItem
    {
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;

        internal BarItem() { ImageOptions = new BarItemImageOptions(this); }

        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; OnChanged(); } }
        public BarItemImageOptions ImageOptions { get; private set; }
        // The older name of ImageOptions.Image: the same storage.
        public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }

        public event ItemClickEventHandler ItemClick;

        // Raised on every change of what the item shows; the controls showing it repaint.
        internal event EventHandler Changed;

        internal bool Shown { get { return visibility != BarItemVisibility.Never; } }

        internal void OnChanged()
        {
            var h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }

        // Called by the controls when the user clicks the item: only enabled, visible items report it.
        internal void PerformClick()
        {
            var h = ItemClick;
            if (enabled && Shown && h != null) h(this, new ItemClickEventArgs());
        }
    }

    public class BarButtonItem : BarItem
    {
        public RibbonItemStyles RibbonStyle { get; set; }
    }

    public class BarEditItem : BarItem
    {
        public DevExpress.XtraEditors.Repository.RepositoryItem Edit { get; set; }
        public int EditHeight { get; set; }
        public object EditValue { get; set; }
        public int EditWidth { get; set; }
    }

    public class RibbonGalleryBarItem : BarItem
    {
    }
}
