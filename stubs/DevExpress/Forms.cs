// Stands in for the DevExpress WinForms controls: forms, user controls, message and input boxes, file dialog, error provider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum FormBorderEffect { Default, None, Shadow, Glow }

    /// <summary>The icon options of a form; an icon set on them becomes the form's icon.</summary>
    public class FormIconOptions
    {
        private readonly Form form;
        internal FormIconOptions(Form form) { this.form = form; }
        /// <summary>
        /// Setting Image or SvgImage in this stub only stores the value and leaves the form's icon
        /// unchanged; only Icon reaches the form, unlike DevExpress, where these images are shown
        /// as the form's icon.
        /// </summary>
        public Image Image { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Icon Icon { get => form.Icon; set { if (value != null) form.Icon = value; } }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
            Appearance.Changed += (s, e) => EditHelper.ApplyAppearance(this, Appearance);
        }
        public FormIconOptions IconOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// The border effect is stored but never drawn in this stub, while DevExpress draws the
        /// chosen shadow or glow around the form.
        /// </summary>
        public FormBorderEffect FormBorderEffect { get; set; }
    }

    public class XtraUserControl : UserControl { }

    /// <summary>A plain dialog: a text, an optional icon and one button per answer.</summary>
    internal class MessageForm : Form
    {
        internal readonly Dictionary<DialogResult, SimpleButton> Buttons = new Dictionary<DialogResult, SimpleButton>();

        internal MessageForm(string caption, string text, Image image, IEnumerable<KeyValuePair<string, DialogResult>> answers)
        {
            Text = caption ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);
            var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var content = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            if (image != null) content.Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.AutoSize });
            content.Controls.Add(new Label { Text = text ?? "", AutoSize = true, MaximumSize = new Size(500, 0), Padding = new Padding(6) });
            var list = new List<KeyValuePair<string, DialogResult>>(answers);
            list.Reverse();
            foreach (var answer in list)
            {
                var button = new SimpleButton { Text = answer.Key, DialogResult = answer.Value, AutoSize = true };
                Buttons[answer.Value] = button;
                buttonPanel.Controls.Add(button);
                if (answer.Value == DialogResult.Cancel || answer.Value == DialogResult.No) CancelButton = button;
            }
            if (list.Count > 0) AcceptButton = Buttons[list[list.Count - 1].Value];
            Controls.Add(content);
            Controls.Add(buttonPanel);
        }

        internal static IEnumerable<KeyValuePair<string, DialogResult>> Answers(params DialogResult[] results)
        {
            foreach (var result in results) yield return new KeyValuePair<string, DialogResult>(result.ToString(), result);
        }
    }

    public class XtraMessageShowingArgs : EventArgs
    {
        internal XtraMessageShowingArgs(Dictionary<DialogResult, SimpleButton> buttons) { Buttons = buttons; }
        public Dictionary<DialogResult, SimpleButton> Buttons { get; }
    }

    public class XtraMessageBoxArgs
    {
        public string Caption { get; set; }
        public string Text { get; set; }
        public Icon Icon { get; set; }
        public DialogResult[] Buttons { get; set; } = { DialogResult.OK };
        public event EventHandler<XtraMessageShowingArgs> Showing;
        internal void OnShowing(object sender, XtraMessageShowingArgs e) => Showing?.Invoke(sender, e);
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// This overload shows the standard Windows message box in this stub, not the skinned
        /// DevExpress dialog.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => MessageBox.Show(text, caption, buttons, icon);

        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            using (var form = new MessageForm(args.Caption, args.Text, args.Icon?.ToBitmap(), MessageForm.Answers(args.Buttons)))
            {
                args.OnShowing(form, new XtraMessageShowingArgs(form.Buttons));
                return form.ShowDialog();
            }
        }
    }

    public static class XtraInputBox
    {
        /// <summary>Asks for a text; gives null when the dialog is cancelled.</summary>
        public static string Show(string prompt, string title, string defaultResponse)
        {
            using (var form = new MessageForm(title, prompt, null, MessageForm.Answers(DialogResult.OK, DialogResult.Cancel)))
            {
                var box = new TextBox { Text = defaultResponse ?? "", Dock = DockStyle.Top, Width = 300 };
                form.Controls.Add(box);
                box.BringToFront();
                return form.ShowDialog() == DialogResult.OK ? box.Text : null;
            }
        }
    }

    public class XtraOpenFileDialog : Component
    {
        private readonly OpenFileDialog dialog = new OpenFileDialog();
        public XtraOpenFileDialog() { }
        public XtraOpenFileDialog(IContainer container) { container?.Add(this); }
        public string FileName => dialog.FileName;
        public DialogResult ShowDialog() => dialog.ShowDialog();
        protected override void Dispose(bool disposing) { if (disposing) dialog.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : base(container) { }
        public void ClearErrors() => Clear();
    }
}
