// Stands in for the DevExpress WinForms controls: wait forms, splash screens, overlays and flyout dialogs.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public enum FluentLoadingIndicatorType { Dots, Ring }
    public enum FluentSplashScreenCommand { UpdateOptions, SubscribeToCustomEvents }

    public class FluentSplashScreenOptions
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string RightFooter { get; set; }
        public string LeftFooter { get; set; }
        public FluentLoadingIndicatorType LoadingIndicatorType { get; set; }
        public Color OpacityColor { get; set; }
        public int Opacity { get; set; }
        public Utils.ImageOptions LogoImageOptions { get; } = new Utils.ImageOptions();
    }

    public interface IOverlaySplashScreenHandle : IDisposable
    {
        void Close();
    }

    /// <summary>Covers a control while work runs: it is disabled and shows the wait cursor until closed.</summary>
    internal class OverlayHandle : IOverlaySplashScreenHandle
    {
        private Control control;
        private readonly bool wasEnabled;
        internal OverlayHandle(Control control)
        {
            this.control = control;
            if (control == null) return;
            wasEnabled = control.Enabled;
            control.UseWaitCursor = true;
            control.Enabled = false;
        }
        public void Close()
        {
            if (control == null) return;
            control.UseWaitCursor = false;
            control.Enabled = wasEnabled;
            control = null;
        }
        public void Dispose() => Close();
    }

    /// <summary>A small window with a title, a text and footers, shown while the program waits.</summary>
    internal class WaitForm : Form
    {
        private readonly Label title = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font(Control.DefaultFont.FontFamily, 14f), TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label footer = new Label { Dock = DockStyle.Bottom, Height = 36 };
        private readonly PictureBox logo = new PictureBox { Dock = DockStyle.Left, SizeMode = PictureBoxSizeMode.CenterImage, Width = 80 };

        internal WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(450, 160);
            Padding = new Padding(12);
            Controls.Add(text);
            Controls.Add(logo);
            Controls.Add(footer);
            Controls.Add(title);
        }

        internal void Apply(string caption, string description, string footerText, Image image)
        {
            if (caption != null) title.Text = caption;
            if (description != null) text.Text = description;
            if (footerText != null) footer.Text = footerText;
            if (image != null) logo.Image = image;
            Refresh();
        }
    }

    public class SplashScreenManager
    {
        private static WaitForm waitForm;
        private readonly WaitForm form;
        private SplashScreenManager(WaitForm form) { this.form = form; }

        /// <summary>The manager of the splash screen shown now, or null.</summary>
        public static SplashScreenManager Default { get; private set; }

        /// <summary>
        /// No overlay is drawn in this stub: the control is only disabled and given the wait
        /// cursor, whereas DevExpress paints an overlay with a loading indicator over it.
        /// </summary>
        public static IOverlaySplashScreenHandle ShowOverlayForm(Control owner) => new OverlayHandle(owner);

        /// <summary>
        /// The form runs on the calling thread here, hence the Refresh calls; DevExpress shows its
        /// wait form on a thread of its own.
        /// </summary>
        public static void ShowDefaultWaitForm(string caption, string description)
        {
            CloseDefaultSplashScreen();
            waitForm = new WaitForm();
            waitForm.Apply(caption, description, null, null);
            waitForm.Show();
            waitForm.Refresh();
        }

        public static void CloseDefaultSplashScreen()
        {
            waitForm?.Close();
            waitForm?.Dispose();
            waitForm = null;
        }

        /// <summary>
        /// parentForm and useFadeIn are ignored in this stub.
        /// </summary>
        public static void ShowFluentSplashScreen(FluentSplashScreenOptions options, Form parentForm = null, bool useFadeIn = true)
        {
            CloseForm();
            var form = new WaitForm();
            if (options.OpacityColor != Color.Empty) form.BackColor = options.OpacityColor;
            form.Apply(options.Title, options.Subtitle, string.Join(Environment.NewLine, new[] { options.RightFooter, options.LeftFooter }.Where(f => !string.IsNullOrEmpty(f))), options.LogoImageOptions.Image);
            form.Show();
            form.Refresh();
            Default = new SplashScreenManager(form);
        }

        public void SendCommand(FluentSplashScreenCommand command, object arg)
        {
            if (command == FluentSplashScreenCommand.UpdateOptions && arg is FluentSplashScreenOptions options)
                form.Apply(options.Title, options.Subtitle, options.RightFooter, options.LogoImageOptions.Image);
        }

        public static void CloseForm() => CloseForm(true);

        /// <summary>
        /// The flag is ignored and nothing is thrown in this stub, unlike DevExpress, which throws
        /// when the flag is true and no form is shown.
        /// </summary>
        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            Default?.form.Close();
            Default?.form.Dispose();
            Default = null;
            CloseDefaultSplashScreen();
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Customization
{
    public enum FlyoutStyle { Popup, MessageBox }

    public class FlyoutProperties
    {
        public Size ButtonSize { get; set; }
        public FlyoutStyle Style { get; set; }
    }

    public static class FlyoutDialog
    {
        /// <summary>Asks the action's question with one button per command; gives the chosen command's result.</summary>
        public static DialogResult Show(Form owner, Views.WindowsUI.FlyoutAction action, FlyoutProperties properties)
        {
            var answers = action.Commands.Select(c => new System.Collections.Generic.KeyValuePair<string, DialogResult>(c.Text, c.Result));
            using (var form = new XtraEditors.MessageForm(action.Caption, action.Description, action.Image, answers))
                return form.ShowDialog(owner);
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
    public class FlyoutCommand
    {
        public string Text { get; set; }
        public DialogResult Result { get; set; }
    }

    public class FlyoutAction
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public System.Collections.Generic.List<FlyoutCommand> Commands { get; } = new System.Collections.Generic.List<FlyoutCommand>();
    }
}
