// Stand-in for DevExpress.XtraTab: a WinForms TabControl that hides the pages whose PageVisible is false
// and raises SelectedPageChanged.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Left }

    public enum TabOrientation { Default, Horizontal }

    public class TabPageChangedEventArgs : System.EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage page)
        {
            Page = page;
        }

        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;

        internal XtraTabControl Owner { get; set; }

        /// <summary>
        /// Stored only and never drawn, unlike a DevExpress tab page, which shows its Image in the
        /// tab header.
        /// </summary>
        public Image Image { get; set; }

        public bool PageVisible
        {
            get => _pageVisible;
            set
            {
                _pageVisible = value;
                Owner?.ShowPages();
            }
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly List<XtraTabPage> _pages = new List<XtraTabPage>();
        private XtraTabPage _selectedPage;
        private TabHeaderLocation _headerLocation;
        private TabOrientation _headerOrientation;
        private DefaultBoolean _showTabHeader = DefaultBoolean.Default;

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get => (XtraTabPage)SelectedTab;
            set => SelectedTab = value;
        }

        public TabHeaderLocation HeaderLocation
        {
            get => _headerLocation;
            set
            {
                _headerLocation = value;
                Alignment = value == TabHeaderLocation.Left ? TabAlignment.Left : TabAlignment.Top;
            }
        }

        /// <summary>
        /// Horizontal: the headers' texts are drawn across, also when the headers stand at the left.
        /// </summary>
        public TabOrientation HeaderOrientation
        {
            get => _headerOrientation;
            set
            {
                _headerOrientation = value;
                DrawMode = value == TabOrientation.Horizontal ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
                if (value == TabOrientation.Horizontal && Alignment == TabAlignment.Left)
                {
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(30, 125);
                }
            }
        }

        public DefaultBoolean ShowTabHeader
        {
            get => _showTabHeader;
            set
            {
                _showTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
            }
        }

        /// <summary>
        /// Empty here, whereas the DevExpress XtraTabControl defers layout updates between
        /// BeginInit and EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage page && !_pages.Contains(page))
            {
                _pages.Add(page);
                page.Owner = this;
                ShowPages();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            if (page != _selectedPage)
            {
                _selectedPage = page;
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(page));
            }
        }

        internal void ShowPages()
        {
            var visible = _pages.Where(page => page.PageVisible).ToList();
            foreach (var page in _pages)
            {
                if (!page.PageVisible)
                {
                    TabPages.Remove(page);
                }
                else if (!TabPages.Contains(page))
                {
                    TabPages.Insert(visible.IndexOf(page), page);
                }
            }
        }
    }
}
