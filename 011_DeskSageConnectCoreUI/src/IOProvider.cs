/*
 * Static wrappers around the Windows API Code Pack common dialogs for choosing a file to open, a
 * file name to save, or a folder. Each overload configures a dialog from FileDialogOptions or an
 * initial directory and shows it modally. It returns the chosen path, or string.Empty when the
 * dialog does not end with Ok. The using blocks dispose of the dialog on both paths.
 */
using Desk.SageConnect.Core.UI.Models;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Linq;

namespace Desk.SageConnect.Core.UI
{
    public class IOProvider
    {
        public static string ShowOpenFileDialog()
        {
            return ShowOpenFileDialog(new FileDialogOptions());
        }

        /// <summary>
        /// options is dereferenced directly, so it must not be null; each filter entry is a pair of
        /// display name (Item1) and extension list (Item2).
        /// </summary>
        public static string ShowOpenFileDialog(FileDialogOptions options)
        {
            using (var dialog = new CommonOpenFileDialog())
            {
                dialog.Title = options.Title;
                dialog.IsFolderPicker = false;
                dialog.InitialDirectory = options.InitialDirectory;
                dialog.DefaultFileName = options.Filename;

                // A null or empty filter list adds no filters to the dialog.
                if (options.Filter != null && options.Filter.Any())
                {
                    foreach (var f in options.Filter)
                    {
                        dialog.Filters.Add(new CommonFileDialogFilter(f.Item1, f.Item2));
                    }
                }

                // Any result other than Ok falls through to string.Empty, so callers check for an
                // empty string, not for null.
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    return dialog.FileName;
                }
            }

            return string.Empty;
        }

        public static string ShowSafeFileDialog()
        {
            return ShowSafeFileDialog(new FileDialogOptions());
        }

        /// <summary>
        /// Builds a save dialog from the same options as the open dialog, without the folder-picker
        /// flag.
        /// </summary>
        public static string ShowSafeFileDialog(FileDialogOptions options)
        {
            using (var dialog = new CommonSaveFileDialog())
            {
                dialog.Title = options.Title;
                dialog.InitialDirectory = options.InitialDirectory;
                dialog.DefaultFileName = options.Filename;

                if (options.Filter != null && options.Filter.Any())
                {
                    foreach (var f in options.Filter)
                    {
                        dialog.Filters.Add(new CommonFileDialogFilter(f.Item1, f.Item2));
                    }
                }

                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    return dialog.FileName;
                }
            }

            return string.Empty;
        }

        public static string ShowFolderBrowserDialog()
        {
            return ShowFolderBrowserDialog(string.Empty);
        }

        /// <summary>
        /// With IsFolderPicker set, FileName holds the chosen folder path.
        /// </summary>
        public static string ShowFolderBrowserDialog(string initialDirectory)
        {
            using (var dialog = new CommonOpenFileDialog())
            {
                dialog.IsFolderPicker = true;         

                // A null, empty or whitespace directory leaves the dialog's own start location in
                // place.
                if (string.IsNullOrWhiteSpace(initialDirectory) == false)
                {
                    dialog.InitialDirectory = initialDirectory;
                }
                
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    return dialog.FileName;
                }
            }

            return string.Empty;
        }
    }
}
