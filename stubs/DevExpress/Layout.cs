// Stands in for the DevExpress WinForms controls: the layout control, a panel holding its controls with their captions.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum LayoutMode { Regular, Flow, Table }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AutoSizeWithMargins }

    public class OptionsTableLayoutItem { public int ColumnIndex { get; set; } public int RowIndex { get; set; } }
    /// <summary>
    /// These values are only stored, and no tooltip or icon appears for the item, unlike
    /// DevExpress, which shows them for the item's caption.
    /// </summary>
    public class OptionsToolTip
    {
        public bool EnableIconToolTip { get; set; }
        public string ToolTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; }
    }
    public class ColumnDefinition { public SizeType SizeType { get; set; } public double Width { get; set; } }
    public class RowDefinition { public SizeType SizeType { get; set; } public double Height { get; set; } }
    public class OptionsTableLayoutGroup
    {
        public ChangingCollection<ColumnDefinition> ColumnDefinitions { get; } = new ChangingCollection<ColumnDefinition>();
        public ChangingCollection<RowDefinition> RowDefinitions { get; } = new ChangingCollection<RowDefinition>();
    }

    /// <summary>A place in the layout: where it sits, its size and caption.</summary>
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        internal Action Changed;
        private string text = "";
        private bool textVisible = true, enabled = true;
        private LayoutVisibility visibility;
        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        private Size minSize;
        public Size MinSize { get => minSize.IsEmpty && this is LayoutControlGroup group ? group.ItemsExtent() : minSize; set => minSize = value; }
        public Size MaxSize { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public Locations TextLocation { get; set; }
        public bool AllowHotTrack { get; set; }
        public string Text { get => text; set { text = value; Changed?.Invoke(); } }
        public bool TextVisible { get => textVisible; set { textVisible = value; Changed?.Invoke(); } }
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Changed?.Invoke(); } }
        public virtual bool Enabled { get => enabled; set { enabled = value; Changed?.Invoke(); } }
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
        public OptionsToolTip OptionsToolTip { get; } = new OptionsToolTip();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;
        public Control Control { get => control; set { control = value; Changed?.Invoke(); } }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public override bool Enabled { get => base.Enabled; set { base.Enabled = value; if (control != null) control.Enabled = value; } }
    }

    public class EmptySpaceItem : BaseLayoutItem { }
    public class SimpleLabelItem : BaseLayoutItem { }
    /// <summary>
    /// Separators and empty space items draw nothing here, unlike DevExpress, which paints a
    /// separator as a line.
    /// </summary>
    public class SimpleSeparator : BaseLayoutItem { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup() { Items.Changed += (s, e) => Changed?.Invoke(); }
        public ChangingCollection<BaseLayoutItem> Items { get; } = new ChangingCollection<BaseLayoutItem>();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public GroupStyle GroupStyle { get; set; }
        public LayoutMode LayoutMode { get; set; }
        public Utils.Padding Padding { get; set; }
        public ImageOptions CaptionImageOptions { get; } = new ImageOptions();
        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();

        /// <summary>Size the group's items take up (their farthest right and bottom edges plus the margin around them).</summary>
        internal Size ItemsExtent()
        {
            int width = 0, height = 0;
            foreach (var item in Items)
            {
                width = Math.Max(width, item.Location.X + item.Size.Width);
                height = Math.Max(height, item.Location.Y + item.Size.Height);
            }
            return new Size(width + 24, height + 24);
        }

        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            foreach (var item in Items)
            {
                yield return item;
                if (item is LayoutControlGroup group)
                    foreach (var inner in group.AllItems()) yield return inner;
            }
        }
    }

    /// <summary>A panel holding the layout's controls where the designer placed them, each with its caption;
    /// controls that were given no place are stacked one under another.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// Captions here are Label child controls added to Controls, unlike DevExpress, where the
        /// layout control paints item and group captions itself, so code that walks Controls will
        /// also meet these labels.
        /// </summary>
        private LayoutControlGroup root;
        private readonly Dictionary<LayoutControlItem, Label> captions = new Dictionary<LayoutControlItem, Label>();
        private readonly Dictionary<LayoutControlGroup, Label> groupCaptions = new Dictionary<LayoutControlGroup, Label>();
        private readonly Dictionary<SimpleLabelItem, Label> labelItems = new Dictionary<SimpleLabelItem, Label>();
        private int updating;
        private bool arranging;
        private readonly Dictionary<Control, Rectangle> designed = new Dictionary<Control, Rectangle>();
        private SizeF scale = new SizeF(1f, 1f);

        public LayoutControl() { }
        /// <summary>
        /// This value is only stored, so no customization form or menu is ever offered, unlike
        /// DevExpress, where true lets the user rearrange items at runtime.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public LayoutControlGroup Root { get => root; set { root = value; Hook(root); } }

        private void Hook(BaseLayoutItem item)
        {
            if (item == null) return;
            item.Changed = () => { if (item is LayoutControlGroup g) foreach (var i in g.Items) Hook(i); Arrange(); };
            if (item is LayoutControlGroup group) foreach (var inner in group.Items) Hook(inner);
        }

        private IEnumerable<LayoutControlItem> ControlItems() => root?.AllItems().OfType<LayoutControlItem>().Where(i => i.Control != null) ?? Enumerable.Empty<LayoutControlItem>();

        public BaseLayoutItem GetItemByControl(Control control) => ControlItems().FirstOrDefault(i => i.Control == control);

        public void BeginUpdate() => updating++;
        public void EndUpdate() { updating--; Arrange(); }
        public void BeginInit() => updating++;
        public void EndInit() { updating--; Arrange(); }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Arrange();
        }

        private void Arrange()
        {
            if (updating > 0 || root == null || arranging) return;
            arranging = true;
            try { ArrangeItems(); } finally { arranging = false; }
        }

        /// <summary>Once shown, follows the layout's size: positions and wide controls stretch with the width,
        /// narrow ones (buttons) keep their size, the tallest controls take the extra height and those below them (or in the lower half) move.</summary>
        private void FitToSize(List<Control> controls)
        {
            if (!IsHandleCreated || root.Size.Width <= 0 || root.Size.Height <= 0 || ClientSize.Width <= 0 || ClientSize.Height <= 0) return;
            foreach (var control in controls) if (!designed.ContainsKey(control)) designed[control] = control.Bounds;
            // Controls stretch or move by fixed cut-offs of 150 pixels wide and 40 pixels tall,
            // unlike DevExpress, which sizes items from their MinSize, MaxSize and size constraint
            // settings.
            double sx = ClientSize.Width / (root.Size.Width * scale.Width);
            int dh = ClientSize.Height - (int)(root.Size.Height * scale.Height);
            var tall = controls.Select(c => designed[c]).Where(b => b.Height > 40).ToList();
            int stretchLine = tall.Count > 0 ? tall.Max(b => b.Bottom) : (int)(root.Size.Height * scale.Height / 2);
            foreach (var control in controls)
            {
                var b = designed[control];
                if (b.Width > 150) { b.X = (int)(b.X * sx); b.Width = (int)(b.Width * sx); }
                else b.X = (int)(b.Right * sx) - b.Width;
                if (b.Height > 40 && b.Bottom == stretchLine) b.Height = Math.Max(b.Height + dh, 20);
                else if (b.Top >= stretchLine) b.Y += dh;
                control.Bounds = b;
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            scale = new SizeF(scale.Width * factor.Width, scale.Height * factor.Height);
            base.ScaleControl(factor, specified);
        }

        /// <summary>Shows the label items of a group, placed from a control of the same group.</summary>
        private void ShowLabelItems(LayoutControlGroup group)
        {
            var anchor = group.Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control != null && i.Control.Visible);
            foreach (var item in group.Items.OfType<SimpleLabelItem>())
            {
                if (!labelItems.TryGetValue(item, out var label))
                {
                    label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
                    labelItems[item] = label;
                    Controls.Add(label);
                }
                label.Text = item.Text ?? "";
                // Only Never hides a label item here, so OnlyInCustomization items still show at
                // runtime, unlike DevExpress, which shows them only while the layout is being
                // customized.
                label.Visible = anchor != null && item.Visibility != LayoutVisibility.Never;
                if (!label.Visible) continue;
                int textOffset = anchor.TextVisible && !string.IsNullOrWhiteSpace(anchor.Text) && anchor.TextLocation != Locations.Top ? anchor.TextSize.Width + anchor.TextToControlDistance : 0;
                var origin = new Point(anchor.Control.Left - textOffset - anchor.Location.X, anchor.Control.Top - anchor.Location.Y);
                label.Bounds = new Rectangle(origin.X + item.Location.X, origin.Y + item.Location.Y, Math.Max(item.Size.Width, 20), Math.Max(item.Size.Height, label.PreferredHeight));
            }
        }

        private void ArrangeItems()
        {
            var items = ControlItems().ToList();
            bool placed = items.Any(i => i.Control.Location != Point.Empty);
            if (placed) FitToSize(items.Select(i => i.Control).ToList());
            int y = 4;
            foreach (var item in items)
            {
                bool visible = item.Visibility != LayoutVisibility.Never && item.Visibility != LayoutVisibility.OnlyInCustomization;
                item.Control.Visible = visible;
                if (!captions.TryGetValue(item, out var label))
                {
                    label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
                    captions[item] = label;
                    Controls.Add(label);
                }
                label.Text = item.Text ?? "";
                label.Visible = visible && item.TextVisible && !string.IsNullOrWhiteSpace(item.Text);
                int textWidth = Math.Max(item.TextSize.Width, TextRenderer.MeasureText(label.Text, Font).Width);
                bool top = item.TextLocation == Locations.Top;
                if (!placed)
                {
                    int left = label.Visible && !top ? textWidth + 8 : 4;
                    if (label.Visible && top) y += label.PreferredHeight + 2;
                    if (visible) item.Control.Bounds = new Rectangle(left, y, Math.Max(ClientSize.Width - left - 4, 40), item.Control.Height);
                    if (visible) y += item.Control.Height + 6;
                }
                label.Bounds = top
                    ? new Rectangle(item.Control.Left, item.Control.Top - label.PreferredHeight - 2, Math.Max(item.Control.Width, textWidth), label.PreferredHeight)
                    : new Rectangle(Math.Max(item.Control.Left - textWidth - 6, 0), item.Control.Top, textWidth + 2, Math.Max(item.Control.Height, label.PreferredHeight));
            }
            foreach (var group in new[] { root }.Concat(root.AllItems().OfType<LayoutControlGroup>()))
                ShowLabelItems(group);
            foreach (var group in root.AllItems().OfType<LayoutControlGroup>())
            {
                var shown = group.AllItems().OfType<LayoutControlItem>().Where(i => i.Control != null && i.Control.Visible).Select(i => i.Control.Bounds)
                    .Concat(group.AllItems().OfType<SimpleLabelItem>().Where(labelItems.ContainsKey).Select(i => labelItems[i]).Where(l => l.Visible).Select(l => l.Bounds)).ToList();
                if (!groupCaptions.TryGetValue(group, out var caption))
                {
                    caption = new Label { AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
                    groupCaptions[group] = caption;
                    Controls.Add(caption);
                }
                caption.Text = group.Text ?? "";
                // Groups get only a bold caption label and no frame or caption bar, unlike
                // DevExpress, which paints group borders; here the caption appears only when the
                // designer placed the controls.
                caption.Visible = placed && shown.Count > 0 && group.TextVisible && group.GroupBordersVisible && !string.IsNullOrWhiteSpace(group.Text);
                if (caption.Visible) caption.Location = new Point(shown.Min(b => b.Left), Math.Max(shown.Min(b => b.Top) - caption.PreferredHeight - 4, 0));
            }
        }
    }
}
