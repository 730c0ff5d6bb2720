// Stands in for the DevExpress WinForms controls: behaviors, look-and-feel and skins (kept as set, not drawn).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.Utils.Behaviors
{
    /// <summary>A behavior attached to a control: kept with what it was made from.</summary>
    public class Behavior
    {
        public Type SourceType { get; }
        public object[] Parameters { get; }
        internal Behavior(Type sourceType, object[] parameters) { SourceType = sourceType; Parameters = parameters; }
        internal virtual void Attach(object target, IContainer container) { }
    }

    public class BehaviorManager : Component, ISupportInitialize
    {
        private readonly IContainer container = new Container();
        private readonly Dictionary<object, Behavior[]> behaviors = new Dictionary<object, Behavior[]>();
        public BehaviorManager() { }
        public BehaviorManager(IContainer container) { container?.Add(this); }
        public void SetBehaviors(object target, Behavior[] items)
        {
            behaviors[target] = items;
            foreach (var item in items) item.Attach(target, container);
        }
        protected override void Dispose(bool disposing) { if (disposing) container.Dispose(); base.Dispose(disposing); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Behaviors.Common
{
    public enum DateTimeShowMode { Date, Time, DateTime }
    public enum FileIconSize { Small, Large, ExtraLarge, Jumbo }
    public enum CompletionMode { None, Inline, DropDown, InlineDropDown }
    public enum Storage { Registry, File, Stream }

    public class TimeFormatOptions { public int FontSizeDelta { get; set; } }
    public class DateFormatOptions { }

    /// <summary>Shows the current time (shifted by the offset) in a bar item's caption, updated every second.</summary>
    public class ClockBehavior : Behavior
    {
        private readonly TimeSpan offset;
        private readonly DateTimeShowMode mode;
        private ClockBehavior(Type source, object[] parameters, TimeSpan offset, DateTimeShowMode mode) : base(source, parameters) { this.offset = offset; this.mode = mode; }

        public static Behavior Create(Type source, TimeFormatOptions time, DateFormatOptions date, TimeSpan offset, DateTimeShowMode mode)
            => new ClockBehavior(source, new object[] { time, date, offset, mode }, offset, mode);

        internal override void Attach(object target, IContainer container)
        {
            if (!(target is XtraBars.BarItem item)) return;
            var timer = new System.Windows.Forms.Timer(container) { Interval = 1000 };
            void Show()
            {
                var now = DateTime.Now + offset;
                item.Caption = mode == DateTimeShowMode.Date ? now.ToShortDateString() : mode == DateTimeShowMode.Time ? now.ToLongTimeString() : now.ToString();
            }
            timer.Tick += (s, e) => Show();
            Show();
            timer.Start();
        }
    }

    public static class SnapWindowBehavior
    {
        public static Behavior Create(Type source, Controls.SnapOptions options) => new Behavior(source, new object[] { options });
    }

    public static class FileIconBehavior
    {
        public static Behavior Create(Type source, FileIconSize size, Image defaultImage, Image invalidImage)
            => new Behavior(source, new object[] { size, defaultImage, invalidImage });
    }

    public static class FilePathBehavior
    {
        public static Behavior Create(Type source, FileIconSize size, Image defaultImage, Image invalidImage, CompletionMode mode, object filter)
            => new Behavior(source, new object[] { size, defaultImage, invalidImage, mode, filter });
    }

    public static class PersistenceBehavior
    {
        public static Behavior Create(Type source, string path, Storage storage, DefaultBoolean restoreLayout)
            => new Behavior(source, new object[] { path, storage, restoreLayout });
    }
}

namespace DevExpress.Utils.BehaviorSource
{
    public class SnapWindowBehaviorSourceForForm { }
    public class PersistenceBehaviorSourceForControl { }
}

namespace DevExpress.Utils.Controls
{
    public class SnapOptions
    {
        public int SnapThreshold { get; set; }
        public DefaultBoolean SnapToScreen { get; set; }
    }
}

namespace DevExpress.XtraBars.Behaviors
{
    public class ClockBehaviorSourceForBarStaticItem { }
}

namespace DevExpress.XtraEditors.Behaviors
{
    public class FileIconBehaviorSourceForTextEdit { }
    public class FilePathBehaviorSourceForTextEdit { }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The look and feel chosen for the application: the skin names are kept.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; private set; } = "";
        public string PaletteName { get; private set; } = "";
        public void SetSkinStyle(string skinName, string paletteName) { SkinName = skinName; PaletteName = paletteName; }
    }

    /// <summary>Colors the skins give for icons and texts.</summary>
    public static class DXSkinColors
    {
        public static class IconColors
        {
            public static Color Red => Color.FromArgb(0xD1, 0x1C, 0x1C);
            public static Color Blue => Color.FromArgb(0x11, 0x77, 0xD7);
            public static Color Green => Color.FromArgb(0x03, 0x9C, 0x23);
        }

        public static class ForeColors
        {
            public static Color DisabledText => SystemColors.GrayText;
            public static Color Hyperlink => Color.FromArgb(0x00, 0x66, 0xCC);
            public static Color Warning => Color.FromArgb(0xE0, 0x8A, 0x00);
        }
    }
}

namespace DevExpress.Skins
{
    public class SvgPaletteKey { public string Name { get; set; } }
    public class SvgColor { public string Name { get; set; } public Color Value { get; set; } }

    public class SvgPalette
    {
        public List<SvgColor> Colors { get; } = new List<SvgColor>();
        public SvgColor this[string name] => Colors.Find(c => c.Name == name);
    }

    public class SvgPaletteCollection : Dictionary<SvgPaletteKey, SvgPalette>
    {
        public SvgPalette this[string name] { get { foreach (var p in this) if (p.Key.Name == name) return p.Value; return null; } }
    }

    /// <summary>A skin: the stand-in draws no skin, so it has no palettes.</summary>
    public class Skin
    {
        public SvgPaletteCollection SvgPalettes { get; } = new SvgPaletteCollection();
        public Skin CommonSkin => this;
    }

    public static class CommonSkins
    {
        private static readonly Skin skin = new Skin();
        public static Skin GetSkin(LookAndFeel.UserLookAndFeel lookAndFeel) => skin;
    }
}
