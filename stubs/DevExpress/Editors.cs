// Stands in for the DevExpress WinForms controls: the editors, each over the nearest WinForms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    internal static class EditHelper
    {
        /// <summary>Applies the appearance set on an editor's settings to the control.</summary>
        internal static void ApplyAppearance(Control control, AppearanceObject appearance)
        {
            if (appearance.HasFont) control.Font = appearance.Font;
            if (!appearance.ForeColor.IsEmpty) control.ForeColor = appearance.ForeColor;
            if (!appearance.BackColor.IsEmpty) control.BackColor = appearance.BackColor;
        }
    }

    public class TextEdit : TextBox
    {
        private RepositoryItemTextEdit properties;
        public event EventHandler EditValueChanged;
        public TextEdit() { Properties = CreateProperties(); }
        internal virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();
        public RepositoryItemTextEdit Properties
        {
            get => properties;
            protected set { properties = value; properties.OwnerChanged = ApplyProperties; }
        }
        public object StyleController { get; set; }
        public object MenuManager { get; set; }
        public virtual object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }
        protected virtual void ApplyProperties()
        {
            ReadOnly = properties.ReadOnly;
            if (properties.MaxLength > 0) MaxLength = properties.MaxLength;
            UseSystemPasswordChar = properties.UseSystemPasswordChar;
            if (properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center) TextAlign = HorizontalAlignment.Center;
            if (properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far) TextAlign = HorizontalAlignment.Right;
            EditHelper.ApplyAppearance(this, properties.Appearance);
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); OnEditValueChanged(); }
        protected void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; }
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    /// <summary>A text box with the editor's buttons at its right side.</summary>
    public class ButtonEdit : TextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            foreach (var old in Controls.OfType<Button>().ToList()) { Controls.Remove(old); old.Dispose(); }
            foreach (var editorButton in Properties.Buttons.Where(b => b.Visible && b.Kind != ButtonPredefines.Combo))
            {
                var button = new Button { Dock = DockStyle.Right, Width = 22, Cursor = Cursors.Default, Enabled = editorButton.Enabled, Image = editorButton.ImageOptions.Image };
                button.Text = button.Image != null ? "" : !string.IsNullOrEmpty(editorButton.Caption) ? editorButton.Caption
                    : editorButton.Kind == ButtonPredefines.Plus ? "+" : editorButton.Kind == ButtonPredefines.Search ? "?" : "...";
                button.Click += (s, e) => OnButtonClick(editorButton);
                Controls.Add(button);
            }
        }
        protected virtual void OnButtonClick(EditorButton button) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
    }

    /// <summary>Shows the checked values, joined by the separator; its button opens the list to check them.</summary>
    public class CheckedComboBoxEdit : ButtonEdit
    {
        public CheckedComboBoxEdit() { ReadOnly = true; Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis)); }
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        private string Separator => Properties.SeparatorChar + " ";
        public override object EditValue
        {
            get => Text;
            set
            {
                var values = (value?.ToString() ?? "").Split(Properties.SeparatorChar).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
                foreach (var item in Properties.Items)
                    item.CheckState = values.Contains(item.Value?.ToString()) ? CheckState.Checked : CheckState.Unchecked;
                Text = string.Join(Separator, values);
            }
        }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ReadOnly = true;
            Text = string.Join(Separator, Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value));
        }
        protected override void OnButtonClick(EditorButton button)
        {
            var list = new CheckedListBox { CheckOnClick = true, Width = Math.Max(Width, 200), Height = 200 };
            foreach (var item in Properties.Items) list.Items.Add(item, item.CheckState == CheckState.Checked);
            var host = new ToolStripControlHost(list) { AutoSize = false, Size = list.Size };
            var dropDown = new ToolStripDropDown();
            dropDown.Items.Add(host);
            dropDown.Closed += (s, e) =>
            {
                for (int i = 0; i < list.Items.Count; i++)
                    ((CheckedListBoxItem)list.Items[i]).CheckState = list.GetItemChecked(i) ? CheckState.Checked : CheckState.Unchecked;
                Text = string.Join(Separator, Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value));
            };
            dropDown.Show(this, new Point(0, Height));
            base.OnButtonClick(button);
        }
    }

    /// <summary>A combo box over the items of its settings; the value is the chosen item or the typed text.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public event EventHandler EditValueChanged;
        public ComboBoxEdit() { Properties.OwnerChanged = ApplyProperties; }
        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public object StyleController { get; set; }
        public object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : (Text.Length == 0 ? null : Text);
            set { if (value != null && Items.Contains(value)) SelectedItem = value; else { SelectedIndex = -1; Text = value?.ToString() ?? ""; } }
        }
        private void ApplyProperties()
        {
            var value = EditValue;
            Items.Clear();
            Items.AddRange(Properties.Items.ToArray());
            EditValue = value;
            Enabled = !Properties.ReadOnly;
            EditHelper.ApplyAppearance(this, Properties.Appearance);
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A drop-down list of items that each show a text for a value; the value is the chosen item's.</summary>
    public class ImageComboBoxEdit : ComboBox
    {
        public event EventHandler EditValueChanged;
        public ImageComboBoxEdit() { DropDownStyle = ComboBoxStyle.DropDownList; Properties.OwnerChanged = ApplyProperties; }
        public RepositoryItemImageComboBox Properties { get; } = new RepositoryItemImageComboBox();
        public object StyleController { get; set; }
        public string ErrorText { get; set; }
        public object EditValue
        {
            get => (SelectedItem as ImageComboBoxItem)?.Value;
            set => SelectedItem = Items.Cast<ImageComboBoxItem>().FirstOrDefault(i => Equals(i.Value, value));
        }
        private void ApplyProperties()
        {
            var value = EditValue;
            Items.Clear();
            Items.AddRange(Properties.Items.ToArray());
            EditValue = value;
            Enabled = !Properties.ReadOnly;
            EditHelper.ApplyAppearance(this, Properties.Appearance);
        }
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A number field; without limits set it takes any number.</summary>
    public class SpinEdit : NumericUpDown
    {
        public event EventHandler EditValueChanged;
        public SpinEdit() { Minimum = decimal.MinValue; Maximum = decimal.MaxValue; DecimalPlaces = 2; Properties.OwnerChanged = ApplyProperties; }
        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();
        public object StyleController { get; set; }
        public object EditValue { get => Value; set => Value = Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(value ?? 0m))); }
        private void ApplyProperties()
        {
            bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
            Minimum = limited ? Properties.MinValue : decimal.MinValue;
            Maximum = limited ? Properties.MaxValue : decimal.MaxValue;
            var format = Properties.EditFormat.FormatString ?? "";
            DecimalPlaces = !Properties.IsFloatValue ? 0 : format.Length == 2 && "fFnN".IndexOf(format[0]) >= 0 && char.IsDigit(format[1]) ? format[1] - '0' : 2;
            ReadOnly = Properties.ReadOnly;
            EditHelper.ApplyAppearance(this, Properties.Appearance);
        }
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A date field; an empty value leaves its check box unticked.</summary>
    public class DateEdit : DateTimePicker
    {
        public event EventHandler EditValueChanged;
        public DateEdit() { Format = DateTimePickerFormat.Short; ShowCheckBox = true; Properties.OwnerChanged = ApplyProperties; }
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public object StyleController { get; set; }
        public DateTime DateTime => Value;
        public object EditValue
        {
            get => Checked ? (object)Value : null;
            set { if (value == null) Checked = false; else { Value = Convert.ToDateTime(value); Checked = true; } EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        private void ApplyProperties() { Enabled = !Properties.ReadOnly; EditHelper.ApplyAppearance(this, Properties.Appearance); }
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A time of day field.</summary>
    public class TimeEdit : DateTimePicker
    {
        public event EventHandler EditValueChanged;
        public TimeEdit() { Format = DateTimePickerFormat.Time; ShowUpDown = true; Properties.OwnerChanged = ApplyProperties; }
        public RepositoryItemTimeEdit Properties { get; } = new RepositoryItemTimeEdit();
        public object StyleController { get; set; }
        public object EditValue { get => Value; set => Value = value == null ? DateTime.Today : Convert.ToDateTime(value); }
        private void ApplyProperties()
        {
            Enabled = !Properties.ReadOnly;
            if (Properties.DisplayFormat.FormatString == "t") { Format = DateTimePickerFormat.Custom; CustomFormat = "HH:mm"; }
            EditHelper.ApplyAppearance(this, Properties.Appearance);
        }
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties.OwnerChanged = ApplyProperties; }
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public object StyleController { get; set; }
        public object MenuManager { get; set; }
        public object EditValue { get => Checked; set => Checked = Convert.ToBoolean(value); }
        private void ApplyProperties()
        {
            Text = Properties.Caption;
            AutoCheck = !Properties.ReadOnly;
            EditHelper.ApplyAppearance(this, Properties.Appearance);
        }
    }

    /// <summary>A checked list of values with their texts.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl()
        {
            CheckOnClick = true;
            Items.Changed += (s, e) =>
            {
                base.Items.Clear();
                foreach (var item in Items) base.Items.Add(item, item.CheckState);
            };
        }
        public new CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public object StyleController { get; set; }
        public int CheckedItemsCount => CheckedItems.Count;
        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (ice.Index < base.Items.Count && base.Items[ice.Index] is CheckedListBoxItem item)
            {
                if (!item.Enabled) ice.NewValue = ice.CurrentValue;
                item.CheckState = ice.NewValue;
            }
            base.OnItemCheck(ice);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public object StyleController { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; Appearance.Changed += (s, e) => EditHelper.ApplyAppearance(this, Appearance); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle { get; set; }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl() { AppearanceCaption.Changed += (s, e) => EditHelper.ApplyAppearance(this, AppearanceCaption); }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance.Changed += (s, e) => EditHelper.ApplyAppearance(this, Appearance); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButtonImageOptions : ImageOptions { }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance.Changed += (s, e) => EditHelper.ApplyAppearance(this, Appearance);
            ImageOptions.Changed += (s, e) => { Image = ImageOptions.Image; ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public object StyleController { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
        public DefaultBoolean ShowFocusRectangle { get; set; }
    }
}
