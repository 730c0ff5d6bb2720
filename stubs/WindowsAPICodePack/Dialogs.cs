// Stands in for the Windows API Code Pack common file dialogs, over the WinForms file and folder dialogs.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None, Ok, Cancel }

    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList) { DisplayName = displayName; ExtensionList = extensionList; }
        public string DisplayName { get; }
        public string ExtensionList { get; }

        /// <summary>The filter as the WinForms dialogs take it, e.g. "Text (*.txt)|*.txt".</summary>
        internal string ToFilterString()
        {
            var patterns = string.Join(";", Array.ConvertAll(ExtensionList.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries),
                e => { e = e.Trim(); return e.StartsWith("*") ? e : e.StartsWith(".") ? "*" + e : "*." + e; }));
            return $"{DisplayName} ({patterns})|{patterns}";
        }
    }

    public abstract class CommonFileDialog : IDisposable
    {
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultFileName { get; set; }
        public string FileName { get; protected set; }
        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

        protected string FilterString => string.Join("|", new System.Collections.Generic.List<CommonFileDialogFilter>(Filters).ConvertAll(f => f.ToFilterString()));

        protected CommonFileDialogResult Show(FileDialog dialog)
        {
            dialog.Title = Title;
            dialog.InitialDirectory = InitialDirectory;
            dialog.FileName = DefaultFileName;
            dialog.Filter = FilterString;
            if (dialog.ShowDialog() != DialogResult.OK) return CommonFileDialogResult.Cancel;
            FileName = dialog.FileName;
            return CommonFileDialogResult.Ok;
        }

        public abstract CommonFileDialogResult ShowDialog();
        /// <summary>
        /// Dispose is empty in this stub, whereas the Code Pack's CommonFileDialog releases its
        /// native dialog object there.
        /// </summary>
        public void Dispose() { }
    }

    public class CommonOpenFileDialog : CommonFileDialog
    {
        public bool IsFolderPicker { get; set; }

        public override CommonFileDialogResult ShowDialog()
        {
            if (!IsFolderPicker)
                using (var dialog = new OpenFileDialog()) return Show(dialog);
            using (var dialog = new FolderBrowserDialog { Description = Title ?? "", SelectedPath = InitialDirectory ?? "" })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return CommonFileDialogResult.Cancel;
                FileName = dialog.SelectedPath;
                return CommonFileDialogResult.Ok;
            }
        }
    }

    public class CommonSaveFileDialog : CommonFileDialog
    {
        public override CommonFileDialogResult ShowDialog()
        {
            using (var dialog = new SaveFileDialog()) return Show(dialog);
        }
    }
}
