/*
 * Builds the main window: a left accordion lists services, which are folders under
 * AppPath\Services, plus an AppDesigner entry, and the panel on the right hosts one control at a
 * time. After the designer setup, the constructor fills the service list from disk. Clicking a
 * service opens a ServiceControl for its folder. "New service" asks for a key, checks it, copies
 * the Default folder, stores the key in the copied settings and adds a button for it. AppDesigner
 * asks for a password and opens a MetaDataControl. Every change of the panel goes through
 * ShowControl, which lets the current IViewControl refuse to close and disposes the old control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Desk.SageConnect.Administration.Properties;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Desk.SageConnect.Administration.Controls;
using Desk.SageConnect.Administration.Contracts;
using Desk.SageConnect.Administration.Provider;
using IOProvider = Desk.SageConnect.Administration.Provider.IOProvider;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.Login.UI;

namespace Desk.SageConnect.Administration.Views
{
    internal class MainView : XtraForm, IMainView
    {
        /// <summary>
        /// The control now shown in panel1; it is null until the first one is shown, and only
        /// ShowControl replaces it.
        /// </summary>
        private System.Windows.Forms.Control _currentControl = null;

        private System.ComponentModel.IContainer components = null;
        private FormAssistant formAssistant1;
        private AccordionControl accordionControl1;
        private AccordionControlElement bgServices;
        private AccordionControlElement btnDefaultService;
        private AccordionControlElement btnAddService;
        private System.Windows.Forms.Panel panel1;
        private BarStaticItem lblCurrent;
        private FluentDesignFormContainer fluentDesignFormContainer1;
        private AccordionControlElement bgMeta;

        #region Constructor

        public MainView()
        {
            WaitViewProvider.ShowAutoCloseSplashScreen(this, null, $"Service Administration{Environment.NewLine}Version {ApplicationData.ShortVersion}");

            InitializeComponent();
            // Has to run after InitializeComponent, because it uses bgServices, btnDefaultService
            // and btnAddService.
            populateUI();
        }

        #endregion

        #region IMainView Members

        /// <summary>
        /// ButtonTypeEnum.Service does nothing. For Services, the key is compared
        /// case-insensitively with each service button's Tag, which is a full folder path for
        /// service buttons, so the caller must pass that path. If several match, only the last is
        /// removed.
        /// </summary>
        public void RemoveButton(ButtonTypeEnum type, string key)
        {
            switch (type)
            {
                case ButtonTypeEnum.Service:
                    break;
                case ButtonTypeEnum.Services:
                    AccordionControlElement AccordionElement = this.bgServices;
                    AccordionControlElement btn = null;

                    foreach (AccordionControlElement b in AccordionElement.Elements)
                    {
                        if (b.Tag != null && !string.IsNullOrWhiteSpace(b.Tag.ToString()) && b.Tag.ToString().ToLower() == key.ToLower()) { btn = b; }
                    }

                    if (btn != null)
                        AccordionElement.Elements.Remove(btn);

                    break;
            }

        }

        #endregion

        #region private Functions

        private void populateUI()
        {
            populateDefault();
            populateServices();
        }

        private void populateDefault()
        {
            // The Default service's folder is fixed at AppPath\Services\Default.
            string src = Path.Combine(ApplicationData.AppPath, "Services", "Default");

            if (Directory.Exists(src))
            {
                // The button's Tag holds the folder path, so the shared btnService_Click can open
                // it like any other service.
                btnDefaultService.Tag = src;
            }
            else
            {
                // Without Default there is nothing to copy a new service from, so both the Default
                // button and the add button are disabled.
                btnAddService.Enabled = false;
                btnDefaultService.Enabled = false;
                MessageboxProvider.ShowError($"Achtung! Der Standard Dienst wurde nicht gefunden.{Environment.NewLine}Bitte führen Sie das Liveupdate aus.");
            }
        }

        /// <summary>
        /// Without a Services folder (before the update was run) no service entries are added.
        /// </summary>
        private void populateServices()
        {
            if (!Directory.Exists(Path.Combine(ApplicationData.AppPath, "Services")))
                return;

            // GetDirectories returns full paths; the button text and Name are later cut from the
            // last segment.
            string[] Services = Directory.GetDirectories(Path.Combine(ApplicationData.AppPath, "Services"));

            if (Services != null && Services.Any())
            {
                // btnAddService is taken out and appended again after the loop, so it always stays
                // below the service buttons.
                bgServices.Elements.Remove(btnAddService);

                foreach (string item in Services)
                {
                    // Skips the Default folder because the designer already provides its button;
                    // the test runs on the lower-cased full path, so any folder whose name ends in
                    // "default" is skipped too.
                    if (!item.ToLower().EndsWith("default"))
                    {
                        AccordionControlElement btn = new AccordionControlElement();

                        btn.ImageOptions.SvgImage = Resources.addfile;
                        btn.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
                        // For "C:\App\Services\Shop1" the last segment is "Shop1", so the button
                        // is named "btnAddServer_Shop1" and shows "Shop1".
                        btn.Name = $"btnAddServer_{item.Split('\\', '/').Last()}";
                        btn.Style = ElementStyle.Item;
                        btn.Text = item.Split('\\', '/').Last();
                        btn.Click += btnService_Click;
                        btn.Tag = item;

                        bgServices.Elements.Add(btn);
                    }
                }


                bgServices.Elements.Add(btnAddService);
            }
        }

        #endregion

        #region Buttons

        private void btnAddService_Click(object sender, EventArgs e)
        {
            // Asks the open control first; if it refuses to close, no prompt appears and nothing
            // is created.
            if (_currentControl != null)
            {
                IViewControl aa = _currentControl as IViewControl;

                if (aa != null && !aa.AllowClose()) { return; }
            }

            string key = XtraInputBox.Show("Neuen Dienst erstellen", this.Text, "");

            // An empty key or a cancelled prompt ends the method without a message.
            if (!string.IsNullOrWhiteSpace(key))
            {
                // Trimming comes before the checks, so " Shop1 " is accepted as "Shop1", while
                // "Shop 1" is still refused for its inner space.
                key = key.Trim();

                // "default" is reserved in any casing, because that folder is the template and is
                // never listed as a service.
                if (key.ToLower() == "default")
                {
                    MessageboxProvider.ShowError($"Der Schlüssel '{key}' ist nicht erlaubt."); return;
                }

                if (key.Contains(" "))
                {
                    MessageboxProvider.ShowError($"Der Schlüssel '{key}' ist nicht erlaubt.{Environment.NewLine}Leerzeichen sind nicht gestattet."); return;
                }

                // This local name hides System.IO.Path, which is why System.IO.Path is written out
                // in full below.
                string Path = System.IO.Path.Combine(ApplicationData.AppPath, "Services", key);

                if (Directory.Exists(Path))
                {
                    MessageboxProvider.ShowError($"Der Schlüssel '{key}' ist ungültig.{Environment.NewLine}Dieser Schlüssel wurde bereits vergeben."); return;
                }

                // Runs after the existence check, so an invalid name is reported only if no folder
                // of that name exists.
                if (!IOProvider.IsValidFilename(key))
                {
                    MessageboxProvider.ShowError($"Der Schlüssel '{key}' ist ungültig.{Environment.NewLine}Ungültige Zeichen: {string.Join(", ", IOProvider.GetInvalidChars(key))}"); return;
                }

                IOverlaySplashScreenHandle waitHandle = SplashScreenManager.ShowOverlayForm(this);

                try
                {
                    // The new service starts as a full copy of Default; only ServiceKey is then
                    // changed in the settings loaded from the copy.
                    IOProvider.Copy(System.IO.Path.Combine(ApplicationData.AppPath, "Services", "Default"), Path);

                    ServiceSettings setting = ServiceSettings.Load(Path);
                    setting.ServiceKey = key;
                    setting.Save();

                    // Removed and appended again so the add button stays last after the new entry.
                    bgServices.Elements.Remove(btnAddService);

                    AccordionControlElement btn = new AccordionControlElement();

                    btn.ImageOptions.SvgImage = Resources.addfile;
                    btn.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
                    btn.Name = $"btnAddServer_{key}";
                    btn.Style = ElementStyle.Item;
                    btn.Text = key;
                    btn.Click += btnService_Click;
                    btn.Tag = Path;

                    bgServices.Elements.Add(btn);

                    bgServices.Elements.Add(btnAddService);

                    // Opens the new service at once; ShowControl asks the current control again
                    // here.
                    this.ShowServiceControl(Path);
                }
                finally
                {
                    // Runs in finally, so the overlay closes even when copying or saving throws;
                    // the exception still propagates after that.
                    waitHandle.Close();
                    waitHandle.Dispose();
                    waitHandle = null;
                }
            }
        }

        private void btnService_Click(object sender, EventArgs e)
        {
            // A button without a Tag gives a null path, which ShowServiceControl ignores.
            ShowServiceControl(((AccordionControlElement)sender).Tag?.ToString());
        }
        #endregion

        #region Controls

        private void ShowServiceControl(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) { return; }

            IOverlaySplashScreenHandle waitHandle = SplashScreenManager.ShowOverlayForm(this);

            try
            {
                // The control is built and initialized before the current one is asked to close;
                // if that one refuses, the new control is disposed unused.
                ServiceControl control = new ServiceControl();
                control.Init(path);
                control.SetMainView(this);

                if (ShowControl(control))
                {
                    // The title ends with the folder name, e.g. "...Administration -
                    // Dienste\Shop1".
                    this.Text = $@"Desk.SageConnect Administration - Dienste\{path.Split('\\', '/').Last()}";
                }
                else
                {
                    control.Dispose();
                    control = null;
                }
            }
            finally
            {
                waitHandle.Close();
                waitHandle.Dispose();
                waitHandle = null;
            }



        }

        private void ShowMetaControl(string password)
        {
            IOverlaySplashScreenHandle waitHandle = SplashScreenManager.ShowOverlayForm(this);

            try
            {
                MetaDataControl control = new MetaDataControl();
                // The password from the AppDesigner dialog goes to MetaDataControl.Init; this view
                // does not check it itself.
                control.Init(password);
                control.SetMainView(this);

                if (ShowControl(control))
                {
                    this.Text = "Desk.SageConnect Administration - AppDesinger";
                }
                else
                {
                    control.Dispose();
                    control = null;
                }
            }
            finally
            {
                waitHandle.Close();
                waitHandle.Dispose();
                waitHandle = null;
            }
        }

        /// <summary>
        /// Returns false and changes nothing if the current IViewControl refuses to close;
        /// otherwise the old control is removed from panel1 and disposed before the new one is
        /// docked to fill the panel.
        /// </summary>
        private bool ShowControl(System.Windows.Forms.Control controlToDisplay)
        {
            if (_currentControl != null)
            {
                IViewControl aa = _currentControl as IViewControl;

                if (aa != null && !aa.AllowClose()) { return false; }

                panel1.Controls.Remove(_currentControl);
                _currentControl.Dispose();
                _currentControl = null;
            }

            _currentControl = controlToDisplay;
            _currentControl.Show();

            controlToDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Controls.Add(_currentControl);

            return true;
        }

        #endregion

        private void bgMeta_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog; only an OK result opens the AppDesigner view,
            // and its password is read before disposal.
            using (AppDesignerPassword dialog = new AppDesignerPassword())
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ShowMetaControl(dialog.Password);
                }
            }
        }

        #region Designer

        /// <summary>
        /// Disposes only the designer components here; the controls the form contains are disposed
        /// by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the accordion docked left at 260 pixels wide, with panel1 filling the rest.
        /// bgServices starts with only the Default and add buttons, and service buttons are added
        /// later by populateServices.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.formAssistant1 = new FormAssistant();
            this.accordionControl1 = new AccordionControl();
            this.bgServices = new AccordionControlElement();
            this.btnDefaultService = new AccordionControlElement();
            this.btnAddService = new AccordionControlElement();
            this.lblCurrent = new BarStaticItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fluentDesignFormContainer1 = new FluentDesignFormContainer();
            this.bgMeta = new AccordionControlElement();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // accordionControl1
            // 
            this.accordionControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.accordionControl1.Elements.AddRange(new AccordionControlElement[] {
            this.bgServices,
            this.bgMeta});
            this.accordionControl1.Location = new System.Drawing.Point(0, 0);
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.OptionsMinimizing.AllowMinimizeMode = DefaultBoolean.False;
            this.accordionControl1.ScrollBarMode = ScrollBarMode.Default;
            this.accordionControl1.Size = new System.Drawing.Size(260, 654);
            this.accordionControl1.TabIndex = 1;
            this.accordionControl1.ViewType = AccordionControlViewType.HamburgerMenu;
            // 
            // bgServices
            // 
            this.bgServices.Elements.AddRange(new AccordionControlElement[] {
            this.btnDefaultService,
            this.btnAddService});
            this.bgServices.Expanded = true;
            this.bgServices.ImageOptions.SvgImage = ((SvgImage)(resources.GetObject("bgServices.ImageOptions.SvgImage")));
            this.bgServices.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.bgServices.Name = "bgServices";
            this.bgServices.Text = "Dienste";
            // 
            // btnDefaultService
            // 
            this.btnDefaultService.ImageOptions.SvgImage = ((SvgImage)(resources.GetObject("btnDefaultService.ImageOptions.SvgImage")));
            this.btnDefaultService.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.btnDefaultService.Name = "btnDefaultService";
            this.btnDefaultService.Style = ElementStyle.Item;
            this.btnDefaultService.Text = "Default";
            this.btnDefaultService.Click += new System.EventHandler(this.btnService_Click);
            // 
            // btnAddService
            // 
            this.btnAddService.ImageOptions.SvgImage = ((SvgImage)(resources.GetObject("btnAddService.ImageOptions.SvgImage")));
            this.btnAddService.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.btnAddService.Name = "btnAddService";
            this.btnAddService.Style = ElementStyle.Item;
            this.btnAddService.Text = "<Neuer Dienst>";
            this.btnAddService.Click += new System.EventHandler(this.btnAddService_Click);
            // 
            // lblCurrent
            // 
            this.lblCurrent.Id = 0;
            this.lblCurrent.Name = "lblCurrent";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(260, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(911, 654);
            this.panel1.TabIndex = 3;
            // 
            // fluentDesignFormContainer1
            // 
            this.fluentDesignFormContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fluentDesignFormContainer1.Location = new System.Drawing.Point(260, 0);
            this.fluentDesignFormContainer1.Name = "fluentDesignFormContainer1";
            this.fluentDesignFormContainer1.Size = new System.Drawing.Size(911, 654);
            this.fluentDesignFormContainer1.TabIndex = 4;
            // 
            // bgMeta
            // 
            this.bgMeta.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.bgMeta.ImageOptions.SvgImage = ((SvgImage)(resources.GetObject("bgMeta.ImageOptions.SvgImage")));
            this.bgMeta.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.bgMeta.Name = "bgMeta";
            this.bgMeta.Style = ElementStyle.Item;
            this.bgMeta.Text = "AppDesigner";
            this.bgMeta.Click += new System.EventHandler(this.bgMeta_Click);
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1171, 654);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.fluentDesignFormContainer1);
            this.Controls.Add(this.accordionControl1);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("MainView.IconOptions.Icon")));
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Desk.SageConnect Administration";
            this.TransparencyKey = System.Drawing.Color.FromArgb(71, 71, 71);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
