/*
 * Shows two kinds of busy indicators on WinForms forms through the DevExpress SplashScreenManager.
 * The instance methods keep one overlay over the Parent form and count nested ShowWaiter and
 * HideWaiter calls, so the overlay closes only when every show has been matched by a hide. The
 * static methods drive one shared fluent splash screen. That splash can close itself when a given
 * form is first shown, can have its right footer text changed while it is open, and takes its tint
 * colour from the active skin's SVG palette.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Desk.SageConnect.Core.UI
{
    public class WaitViewProvider
    {
        private IOverlaySplashScreenHandle _handle;
        /// <summary>
        /// Holds the number of ShowWaiter calls not yet matched by HideWaiter. It is meaningful
        /// only while _handle is set.
        /// </summary>
        private int _counter;
        public Form Parent { get; set; }
        /// <summary>
        /// Parent is read at each call, so changing Parent affects the next overlay and leaves an
        /// open one in place.
        /// </summary>
        private Form _parent => this.Parent;

        public void ShowWaiter()
        {
            // For example, Show, Show, Hide leaves the counter at 1 and the overlay open; a second
            // Hide brings it to 0 and closes the overlay.
            if (this._handle == null)
            {
                this._handle = SplashScreenManager.ShowOverlayForm(_parent);
                this._counter = 1;
            }
            else
            {
                ++this._counter;
            }
        }
        public void HideWaiter()
        {
            // A HideWaiter call with no overlay open drives the counter below zero. This does no
            // harm, because the next ShowWaiter sees a null handle and resets the counter to 1.
            --this._counter;
            if (this._counter > 0 || this._handle == null)
                return;
            this._handle.Close();
            this._handle.Dispose();
            // Clearing the handle lets the next ShowWaiter open a fresh overlay instead of only
            // counting.
            this._handle = (IOverlaySplashScreenHandle)null;
        }

        public static void ShowAutoCloseSplashScreen(Form autoCloseOnShoForm,string overridename = null, string overrideversion = null)
        {
            // If a splash form is already active, the call does nothing, and the Shown handler is
            // not attached either.
            if (SplashScreenManager.Default == null)
            {
                SplashScreenManager.ShowFluentSplashScreen(new FluentSplashScreenOptions()
                {
                    Title = overridename ?? ApplicationData.AppName,
                    Subtitle = overrideversion??"Version "+ApplicationData.ShortVersion,
                    RightFooter = "Starte...",
                    LeftFooter = "© Beispielfirma AG alle Rechte vorbehalten. Die Nutzung dieser Software unterliegt den Beispielfirma-Nutzungsbedingungen, die bei der Installation akzeptiert und auf https://beispielfirma.example aufgeführt sind.",
                    LoadingIndicatorType = FluentLoadingIndicatorType.Dots,
                    OpacityColor = FromVectorSkin,
                    Opacity = 120,
                    LogoImageOptions = { Image = global::Desk.SageConnect.Core.UI.Properties.Resources.logo_jpb_64 }
}, parentForm: autoCloseOnShoForm, useFadeIn: false);
                // With no form given, the splash stays open until HideSplashScreen is called.
                if(autoCloseOnShoForm!=null)
                {
                    autoCloseOnShoForm.Shown += AutoCloseOnShoForm_Shown;
                }

            }
        }

        public void ShowSplashScreen(Form autoCloseOnShoForm, string overridename = null, string overrideversion = null)
        {
            // A null argument falls back to Parent, so the splash closes when that form is first
            // shown.
            ShowAutoCloseSplashScreen(autoCloseOnShoForm ?? _parent, overridename, overrideversion);
        }


        /// <summary>
        /// Closes whatever splash form is active, then detaches itself so that later Shown events
        /// on the same form do nothing.
        /// </summary>
        private static void AutoCloseOnShoForm_Shown(object sender, EventArgs e)
        {
            HideSplashScreen();
            (sender as Form).Shown -= AutoCloseOnShoForm_Shown;
        }

        /// <summary>
        /// Looks for the "DefaultSkinPalette" palette first and the "Normal" palette second. In
        /// each it prefers "Key Paint" over "Accent Paint". Presence is tested on CommonSkin's
        /// palettes while the palette is read from the current skin. Any exception, or no match,
        /// yields Color.Empty.
        /// </summary>
        private static Color FromVectorSkin
        {
            get
            {
                try
                {
                    Skin currentSkin = CommonSkins.GetSkin(UserLookAndFeel.Default);
                    if (currentSkin != null && currentSkin.SvgPalettes != null)
                    {
                        if (currentSkin.SvgPalettes.Any())
                        {
                            if (currentSkin.CommonSkin.SvgPalettes.Any(a => a.Key.Name == "DefaultSkinPalette"))
                            {
                                var skinSvgPalette = currentSkin.SvgPalettes["DefaultSkinPalette"];
                                if (skinSvgPalette.Colors != null)
                                {
                                    if (skinSvgPalette.Colors.Any(a => a.Name == "Key Paint"))
                                    {
                                        return skinSvgPalette["Key Paint"].Value;
                                    }
                                }
                                if (skinSvgPalette.Colors != null)
                                {
                                    if (skinSvgPalette.Colors.Any(a => a.Name == "Accent Paint"))
                                    {
                                        return skinSvgPalette["Accent Paint"].Value;
                                    }
                                }
                                // Once "DefaultSkinPalette" is found, "Normal" is not tried, even
                                // when the first palette has neither colour.
                                return Color.Empty;
                            }
                        }
                        if (currentSkin != null && currentSkin.SvgPalettes != null)
                        {
                            if (currentSkin.SvgPalettes.Any())
                            {
                                if (currentSkin.CommonSkin.SvgPalettes.Any(a => a.Key.Name == "Normal"))
                                {
                                    var skinSvgPalette = currentSkin.SvgPalettes["Normal"];
                                    if (skinSvgPalette.Colors != null)
                                    {
                                        if (skinSvgPalette.Colors.Any(a => a.Name == "Key Paint"))
                                        {
                                            return skinSvgPalette["Key Paint"].Value;
                                        }
                                    }
                                    if (skinSvgPalette.Colors != null)
                                    {
                                        if (skinSvgPalette.Colors.Any(a => a.Name == "Accent Paint"))
                                        {
                                            return skinSvgPalette["Accent Paint"].Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
                return Color.Empty;
            }
        }

        /// <summary>
        /// Sends only a RightFooter value with the update command. The call does nothing when no
        /// splash form is active.
        /// </summary>
        public static void SetSplashScreenMessage(string text)
        {
            if (SplashScreenManager.Default != null)
            {
                SplashScreenManager.Default.SendCommand(FluentSplashScreenCommand.UpdateOptions, new FluentSplashScreenOptions()
                {
                    RightFooter = text
                });
            }
        }

        /// <summary>
        /// The null check makes this a no-op when no splash form is active, so the method can be
        /// called again after the splash has already closed.
        /// </summary>
        public static void HideSplashScreen()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
        }
    }
}
