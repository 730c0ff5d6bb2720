// Stands in for the DevExpress WinForms controls: accordion menu, tab controls, tabbed MDI and property grid.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars.Navigation
{
    public enum AccordionControlViewType { Standard, HamburgerMenu }
    public enum ElementStyle { Group, Item }
    public enum ScrollBarMode { Default, Auto, Touch, Hidden }
    public enum ShowFilterControl { Never, Always, Auto }
    public enum HeaderElementType { ContextButtons, HeaderControl, Image, Text }
    public enum HeaderElementAlignment { Left, Right }

    public class HeaderElementInfo
    {
        public HeaderElementInfo(HeaderElementType type) { Type = type; }
        public HeaderElementInfo(HeaderElementType type, HeaderElementAlignment alignment) { Type = type; Alignment = alignment; }
        public HeaderElementType Type { get; }
        public HeaderElementAlignment Alignment { get; }
    }

    public class AccordionElementAppearance
    {
        public AppearanceObject Default { get; } = new AppearanceObject();
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    public class AccordionControlAppearance { public AppearanceObject AccordionControl { get; } = new AppearanceObject(); }
    public class AccordionOptionsMinimizing { public DefaultBoolean AllowMinimizeMode { get; set; } }

    /// <summary>The elements of an accordion or of an element; an element added here leaves its former list.</summary>
    public class AccordionControlElementCollection : ChangingCollection<AccordionControlElement>
    {
        internal AccordionControl Control;
        internal AccordionControlElement OwnerElement;
        internal AccordionControl OwningControl => Control ?? OwnerElement?.AccordionControl;
        protected override void InsertItem(int index, AccordionControlElement item)
        {
            if (item.Collection != null && item.Collection != this) item.Collection.Remove(item);
            item.Collection = this;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A group or item of the accordion menu.</summary>
    public class AccordionControlElement : Component
    {
        private string text = "";
        private bool expanded, enabled = true, visible = true;
        internal AccordionControlElementCollection Collection;
        private AccordionControl control;
        public event EventHandler Click;
        public AccordionControlElement() { Elements.OwnerElement = this; Elements.Changed += (s, e) => AccordionControl?.ShowElements(); }
        public AccordionControlElement(ElementStyle style) : this() { Style = style; }
        public AccordionControl AccordionControl { get => control ?? Collection?.OwningControl; internal set => control = value; }
        public AccordionControlElementCollection Elements { get; } = new AccordionControlElementCollection();
        public string Name { get; set; }
        public string Text { get => text; set { text = value; AccordionControl?.ShowElements(); } }
        public bool Expanded { get => expanded; set { expanded = value; AccordionControl?.ShowElements(); } }
        public bool Enabled { get => enabled; set { enabled = value; AccordionControl?.ShowElements(); } }
        public bool Visible { get => visible; set { visible = value; AccordionControl?.ShowElements(); } }
        public object Tag { get; set; }
        public int Height { get; set; }
        public ElementStyle Style { get; set; }
        public Image Image { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public AccordionElementAppearance Appearance { get; } = new AccordionElementAppearance();
        public ChangingCollection<HeaderElementInfo> HeaderTemplate { get; } = new ChangingCollection<HeaderElementInfo>();
        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class AccordionControlSeparator : AccordionControlElement { }

    /// <summary>The accordion menu, shown as a tree: groups hold items, a click on an element raises its Click.</summary>
    public class AccordionControl : TreeView, ISupportInitialize
    {
        /// <summary>
        /// The menu is a plain TreeView, so view type, scroll bar mode, filter, minimizing options,
        /// appearances, element images and header templates are stored but never shown, unlike
        /// DevExpress, which paints them.
        /// </summary>
        private int updating;
        public AccordionControl()
        {
            Elements.Control = this;
            Elements.Changed += (s, e) => ShowElements();
            ShowLines = false;
            FullRowSelect = true;
            HideSelection = false;
            ItemHeight = 28;
        }
        public AccordionControlElementCollection Elements { get; } = new AccordionControlElementCollection();
        public AccordionControlViewType ViewType { get; set; }
        public ScrollBarMode ScrollBarMode { get; set; }
        public ShowFilterControl ShowFilterControl { get; set; }
        public AccordionOptionsMinimizing OptionsMinimizing { get; } = new AccordionOptionsMinimizing();
        public new AccordionControlAppearance Appearance { get; } = new AccordionControlAppearance();

        public AccordionControlElement AddGroup() => Add(ElementStyle.Group);
        public AccordionControlElement AddItem() => Add(ElementStyle.Item);
        private AccordionControlElement Add(ElementStyle style)
        {
            var element = new AccordionControlElement(style) { AccordionControl = this };
            Elements.Add(element);
            return element;
        }

        public void BeginInit() => updating++;
        public void EndInit() { updating--; ShowElements(); }

        internal void ShowElements()
        {
            if (updating > 0) return;
            BeginUpdate();
            Nodes.Clear();
            AddNodes(Nodes, Elements);
            EndUpdate();
        }

        private void AddNodes(TreeNodeCollection nodes, IEnumerable<AccordionControlElement> elements)
        {
            // Separators are left out of the tree here, unlike DevExpress, which draws them as
            // divider lines.
            foreach (var element in elements.Where(e => e.Visible && !(e is AccordionControlSeparator)))
            {
                var node = new TreeNode(element.Text) { Tag = element };
                if (!element.Enabled) node.ForeColor = SystemColors.GrayText;
                nodes.Add(node);
                AddNodes(node.Nodes, element.Elements);
                if (element.Expanded) node.Expand();
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Node.Tag is AccordionControlElement element && element.Enabled) element.OnClick();
        }
    }
}

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageAndTabControlHeader, InTabControlHeader }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class XtraTabPage : TabPage
    {
        /// <summary>
        /// Page images are only stored, and DevExpress shows them in the tab header.
        /// </summary>
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public DefaultBoolean ShowCloseButton { get; set; }
    }

    public class TransitionOptions
    {
        public DefaultBoolean AllowTransition { get; set; }
        public Data.Utils.EasingMode EasingMode { get; set; }
        public object TransitionType { get; set; }
    }

    /// <summary>A tab control; a middle click or double click on a tab header asks to close that page.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public event EventHandler CloseButtonClick;
        public event TabPageChangingEventHandler SelectedPageChanging;
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        /// <summary>
        /// These options are only stored, so pages switch without animation, unlike DevExpress,
        /// which animates the change when AllowTransition is on.
        /// </summary>
        public TransitionOptions Transition { get; } = new TransitionOptions();
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
        public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedIndex = value; }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            var args = new TabPageChangingEventArgs(SelectedTabPage, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
            base.OnSelecting(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Middle) AskClose(e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            AskClose(e.Location);
        }

        /// <summary>
        /// This stub draws no close buttons, so closing is requested by a middle click or double
        /// click on a header; in DevExpress, CloseButtonClick comes from the close button drawn on
        /// the tab.
        /// </summary>
        private void AskClose(Point location)
        {
            for (int i = 0; i < TabCount; i++)
            {
                if (!GetTabRect(i).Contains(location) || !(TabPages[i] is XtraTabPage page)) continue;
                if (page.ShowCloseButton != DefaultBoolean.False && ClosePageButtonShowMode != ClosePageButtonShowMode.Default)
                    CloseButtonClick?.Invoke(this, new ViewInfo.ClosePageButtonEventArgs(page));
            }
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(XtraTabPage page) { Page = page; }
        public XtraTabPage Page { get; }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public class XtraMdiTabPageAppearance { public AppearanceObject Header { get; } = new AppearanceObject(); }

    public class XtraMdiTabPage
    {
        internal XtraMdiTabPage(Form child) { MdiChild = child; }
        public Form MdiChild { get; }
        public XtraMdiTabPageAppearance Appearance { get; } = new XtraMdiTabPageAppearance();
    }

    /// <summary>Keeps one page per child window of its MDI form; the selected page is the active child.</summary>
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        private Form mdiParent;
        private readonly List<XtraMdiTabPage> pages = new List<XtraMdiTabPage>();
        public event EventHandler SelectedPageChanged;
        public XtraTabbedMdiManager() { }
        public XtraTabbedMdiManager(IContainer container) { container?.Add(this); }
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public XtraTab.ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public Form MdiParent
        {
            get => mdiParent;
            set { mdiParent = value; if (value != null) value.MdiChildActivate += (s, e) => OnChildActivate(); }
        }
        public IEnumerable<XtraMdiTabPage> Pages { get { Refresh(); return pages.ToList(); } }
        public XtraMdiTabPage SelectedPage
        {
            get { Refresh(); return pages.FirstOrDefault(p => p.MdiChild == mdiParent?.ActiveMdiChild); }
            set { value?.MdiChild.Activate(); }
        }
        private void Refresh()
        {
            var children = mdiParent?.MdiChildren ?? new Form[0];
            pages.RemoveAll(p => !children.Contains(p.MdiChild));
            foreach (var child in children.Where(c => pages.All(p => p.MdiChild != c))) pages.Add(new XtraMdiTabPage(child));
        }
        private void OnChildActivate()
        {
            var child = mdiParent.ActiveMdiChild;
            // This stub draws no tab strip, unlike DevExpress, so the activated child is maximized
            // to fill the parent instead.
            if (child != null && child.WindowState != FormWindowState.Maximized) child.WindowState = FormWindowState.Maximized;
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>
    /// It is built on the WinForms PropertyGrid here, unlike DevExpress, whose PropertyGridControl
    /// is a vertical grid with its own editors.
    /// </summary>
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraDialogs
{
    internal static class DialogsNamespace { }
}
