// Stands in for the DevExpress WinForms controls: common utility types (DevExpress.Utils and related namespaces).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum GroupStyle { Default, Inherited, Light, Normal, Title, Card }
    public enum Locations { Default, Top, Bottom, Left, Right }
    public enum ToolTipAnchor { Default, Object, Cursor }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning }
    public enum SvgImageColorizationMode { Default, None, CommonPalette, Full }

    /// <summary>Keeps the appearance options set on it.</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Keeps the appearance set on it; Changed tells the owning control to apply it.</summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor, backColor;
        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        /// <summary>
        /// Setting Font, ForeColor or BackColor leaves Options untouched in this stub, unlike
        /// DevExpress, which turns on the matching Use flag.
        /// </summary>
        public Font Font { get => font ?? Control.DefaultFont; set { font = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color BackColor { get => backColor; set { backColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color BorderColor { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        internal bool HasFont => font != null;
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class SuperToolTip { }

    /// <summary>Mouse event arguments that the grid raises for clicks.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
    }

    /// <summary>Image options of an element: the image and vector image set on it.</summary>
    public class ImageOptions
    {
        private Image image;
        public event EventHandler Changed;
        public Image Image { get => image; set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Image LargeImage { get; set; }
        public Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>A vector image as the resources hand it over; it is kept, not drawn.</summary>
    public class SvgImage { }
}

namespace DevExpress.Utils.Animation
{
    public class ZoomTransition { }
}

namespace DevExpress.Utils.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in new List<T>(items)) action(item);
        }
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    public static class StockIconHelper
    {
        /// <summary>The icon given is the icon shown.</summary>
        public static Icon GetWindows8AssociatedIcon(Icon icon) => icon;
    }
}

namespace DevExpress.Utils.Zip
{
    internal static class ZipNamespace { }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public class SelectionChangedEventArgs : EventArgs { }
}

namespace DevExpress.Data.Utils
{
    public enum EasingMode { EaseIn, EaseOut, EaseInOut }
}
