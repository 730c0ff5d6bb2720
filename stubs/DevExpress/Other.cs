// Stands in for the DevExpress WinForms controls: week day picker and the rich text editor with syntax highlighting.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraScheduler
{
    [Flags]
    public enum WeekDays
    {
        None = 0, Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64,
        WeekendDays = Sunday | Saturday, Workdays = Monday | Tuesday | Wednesday | Thursday | Friday, EveryDay = WeekendDays | Workdays
    }

    public enum FirstDayOfWeek { System, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }
}

namespace DevExpress.XtraScheduler.UI
{
    /// <summary>One check box per day of the week.</summary>
    public class WeekDaysCheckEdit : FlowLayoutPanel, ISupportInitialize
    {
        private readonly Dictionary<WeekDays, CheckBox> boxes = new Dictionary<WeekDays, CheckBox>();
        private FirstDayOfWeek firstDayOfWeek;
        private bool useAbbreviatedDayNames;

        public WeekDaysCheckEdit()
        {
            WrapContents = false;
            Appearance.Changed += (s, e) => XtraEditors.EditHelper.ApplyAppearance(this, Appearance);
            for (int i = 0; i < 7; i++) boxes[(WeekDays)(1 << i)] = new CheckBox { AutoSize = true, Margin = new Padding(2, 2, 0, 0) };
            ShowDays();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FirstDayOfWeek FirstDayOfWeek { get => firstDayOfWeek; set { firstDayOfWeek = value; ShowDays(); } }
        public bool UseAbbreviatedDayNames { get => useAbbreviatedDayNames; set { useAbbreviatedDayNames = value; ShowDays(); } }

        public WeekDays WeekDays
        {
            get => boxes.Where(b => b.Value.Checked).Aggregate(WeekDays.None, (all, b) => all | b.Key);
            set { foreach (var b in boxes) b.Value.Checked = (value & b.Key) != 0; }
        }

        private void ShowDays()
        {
            Controls.Clear();
            var names = CultureInfo.CurrentCulture.DateTimeFormat;
            int first = firstDayOfWeek == FirstDayOfWeek.System ? (int)names.FirstDayOfWeek : (int)firstDayOfWeek - 1;
            for (int i = 0; i < 7; i++)
            {
                int day = (first + i) % 7;
                var box = boxes[(WeekDays)(1 << day)];
                box.Text = useAbbreviatedDayNames ? names.AbbreviatedDayNames[day] : names.DayNames[day];
                Controls.Add(box);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    /// <summary>
    /// The limit is only stored, and FindAll matches the whole text with no length limit, unlike
    /// DevExpress, where longer matches may not be found.
    /// </summary>
    public class SearchOptions { public int RegExResultMaxGuaranteedLength { get; set; } = 128; }
    public class RichEditControlOptions { public SearchOptions Search { get; } = new SearchOptions(); }

    /// <summary>A rich text box whose document a syntax highlight service colours after each change.</summary>
    public class RichEditControl : RichTextBox
    {
        private Services.ISyntaxHighlightService highlighter;
        private bool highlighting;
        public RichEditControl() { Document = new API.Native.Document(this); }
        /// <summary>
        /// The view type is only stored, and the box looks the same for every value, unlike
        /// DevExpress, which switches between simple, draft and print layout views.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public API.Native.Document Document { get; }
        public void ReplaceService<T>(T service) where T : class
        {
            // Any service other than a syntax highlight service is ignored here, unlike
            // DevExpress, which replaces the registered service of that type.
            if (service is Services.ISyntaxHighlightService h) { highlighter = h; Highlight(); }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Highlight();
        }
        private void Highlight()
        {
            if (highlighter == null || highlighting) return;
            highlighting = true;
            try { highlighter.Execute(); } finally { highlighting = false; }
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    public interface ISyntaxHighlightService
    {
        void Execute();
        void ForceExecute();
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentPosition
    {
        private readonly int position;
        internal DocumentPosition(int position) { this.position = position; }
        public int ToInt() => position;
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int end) { Start = new DocumentPosition(start); End = new DocumentPosition(end); }
        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
    }

    public class SyntaxHighlightProperties { public Color? ForeColor { get; set; } }

    public class SyntaxHighlightToken
    {
        public SyntaxHighlightToken(int start, int length, SyntaxHighlightProperties properties) { Start = start; Length = length; Properties = properties; }
        public int Start { get; }
        public int Length { get; }
        public int End => Start + Length;
        public SyntaxHighlightProperties Properties { get; }
    }

    /// <summary>The text of a rich edit control: searched by patterns, coloured by tokens.</summary>
    public class Document
    {
        private readonly RichTextBox box;
        internal Document(RichTextBox box) { this.box = box; }
        public DocumentRange Range => new DocumentRange(0, box.TextLength);
        public DocumentRange[] FindAll(Regex regex) => regex.Matches(box.Text).Cast<Match>().Select(m => new DocumentRange(m.Index, m.Index + m.Length)).ToArray();
        public void ApplySyntaxHighlight(List<SyntaxHighlightToken> tokens)
        {
            int start = box.SelectionStart, length = box.SelectionLength;
            foreach (var token in tokens)
            {
                if (token.Start < 0 || token.End > box.TextLength || token.Properties.ForeColor == null) continue;
                box.Select(token.Start, token.Length);
                box.SelectionColor = token.Properties.ForeColor.Value;
            }
            box.Select(start, length);
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    internal static class TreeListNamespace { }
}

namespace DevExpress.XtraEditors.ListControls
{
    internal static class ListControlsNamespace { }
}
