/*
 * Extension and helper methods that connect DevExpress editors to application behaviour. They
 * store typed values in image combo boxes and read them back, map booleans to layout item
 * visibility and back, install SQL highlighting in a rich edit control, and turn a button editor's
 * first button into a customer search trigger. The methods share no state with each other.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraRichEdit;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.UI.Models;
using System;

namespace Desk.SageConnect.Core.UI
{
    public static class DXExtensions
    {
        /// <summary>
        /// The item displays text and carries data as its edit value; image index -1 means the item
        /// shows no image.
        /// </summary>
        public static void AddItem<T>(this ImageComboBoxEdit combo, T data, string text)
        {
            combo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(text, data, -1));
        }

        /// <summary>
        /// Returns the selected value only when it is of type T, otherwise default(T); for example,
        /// reading an int value with GetItem&lt;string&gt; gives null.
        /// </summary>
        public static T GetItem<T>(this ImageComboBoxEdit combo)
        {
            var value = combo.EditValue;

            if (value == null)
            {
                return default(T);
            }

            if (value != null && value is T)
            {
                return (T)value;
            }


            return default(T);
        }

        public static LayoutVisibility ToLayoutVisibility(this bool value)
        {
            return value ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Only Always maps back to true, so values such as OnlyInCustomization come back as false
        /// and do not survive a round trip.
        /// </summary>
        public static bool ToBoolean(this LayoutVisibility value)
        {
            return (value == LayoutVisibility.Always);
        }

        public static void AddSQLSyntaxHighlight(RichEditControl control)
        {
            AddSQLSyntaxHighlight(control, 500);
        }

        /// <summary>
        /// Switches to draft view and sets the regex result length the highlight service's document
        /// searches rely on, then replaces the control's highlight service.
        /// </summary>
        public static void AddSQLSyntaxHighlight(RichEditControl control, int width)
        {
            control.ActiveViewType = RichEditViewType.Draft;
            control.Options.Search.RegExResultMaxGuaranteedLength = width;
            control.ReplaceService<DevExpress.XtraRichEdit.Services.ISyntaxHighlightService>(new SQLSyntaxHighlightService(control.Document));
        }

        public static void AddCustomerSearchFunction(this ButtonEdit edit, IFramework framework, ILogProvider log)
        {
            if (edit == null)
            {
                throw new ArgumentException("edit is null");
            }

            // Makes sure index 0 exists before the first button is repurposed as a Plus button.
            if (edit.Properties.Buttons.Count == 0)
            {
                edit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            }

            var button = edit.Properties.Buttons[0];
            button.Visible = true;
            button.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Plus;

            // The handler captures framework and log and creates a new SearchProvider on each
            // click; when the search returns null, the text stays unchanged.
            edit.ButtonClick += (s, e) =>
            {
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
                {
                    var provider = new SearchProvider(framework, log);
                    var result = provider.SearchCustomer();
                    if (result != null)
                    {
                        edit.Text = result.ToString();
                    }
                }
            };
        }
    }

}
