/*
 * Static helpers that show DevExpress message boxes with a fixed button set and icon for each
 * purpose. For questions, they reduce the result to a bool. Every overload without a title uses
 * ApplicationData.AppName. All calls end in the four-argument Show, which calls
 * XtraMessageBox.Show. The delete prompts use fixed German texts in the Yes/No warning style.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Desk.SageConnect.Core.UI
{
    public class MessageboxProvider
    {

        /// <summary>
        /// Expression-bodied, so it is read on each access, and later boxes pick up any change to
        /// the application name.
        /// </summary>
        private static string TITEL => ApplicationData.AppName;

        public static void ShowInfo(string text)
        {
            ShowInfo(text, TITEL);
        }

        public static void ShowInfo(string text, string titel)
        {
            Show(text, titel, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(string text)
        {
            ShowWarning(text, TITEL);
        }

        public static void ShowWarning(string text, string titel)
        {
            Show(text, titel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowError(string text)
        {
            ShowError(text, TITEL);
        }

        public static void ShowError(string text, string titel)
        {
            Show(text, titel, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(Exception ex)
        {
            ShowError(ex, TITEL);
        }

        /// <summary>
        /// Only the exception's Message is shown; the exception type, inner exceptions and stack
        /// trace are not.
        /// </summary>
        public static void ShowError(Exception ex, string titel)
        {
            Show(ex.Message, titel, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool AskYesNo(string text)
        {
            return AskYesNo(text, TITEL);
        }

        public static bool AskYesNo(string text,  string titel)
        {
            // Any result other than Yes counts as false.
            return Show(text, titel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static bool AskYesNoWarning(string text)
        {
            return AskYesNoWarning(text, TITEL);
        }

        public static bool AskYesNoWarning(string text, string titel)
        {
            return Show(text, titel, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        public static bool AskContinue(string text)
        {
            return AskContinue(text, TITEL);
        }

        public static bool AskContinue(string text, string titel)
        {
            // Uses OK/Cancel buttons with a warning icon; only OK returns true.
            return Show(text, titel, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
        }

        public static bool AskDelete()
        {
            return AskYesNoWarning("Möchten Sie den ausgewählten Datensatz wirklich löschen?", TITEL);
        }

        /// <summary>
        /// The name is concatenated between the quotes as given; a null name produces empty quotes.
        /// </summary>
        public static bool AskDelete(string name)
        {
            return AskYesNoWarning("Möchten Sie den ausgewählten Datensatz '" + name + "' wirklich löschen?", TITEL);
        }

        public static bool AskDeleteMulti()
        {
            return AskYesNoWarning("Möchten Sie die ausgewählten Datensätze wirklich löschen?", TITEL);
        }

        public static DialogResult AskYesNoCancel(string text)
        {
            return AskYesNoCancel(text, TITEL);
        }

        /// <summary>
        /// Returns the DialogResult unreduced because the answer has three outcomes (Yes, No,
        /// Cancel) that a bool cannot hold.
        /// </summary>
        public static DialogResult AskYesNoCancel(string text, string title)
        {
            return Show(text, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult Show(string text)
        {
            return Show(text, TITEL);
        }

        public static DialogResult Show(string text, string titel)
        {
            return Show(text, titel, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string titel, MessageBoxButtons buttons)
        {
            // MessageBoxIcon.None shows the box without an icon.
            return Show(text, titel, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string titel, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return XtraMessageBox.Show(text, titel, buttons, icon);
        }
    }
}
