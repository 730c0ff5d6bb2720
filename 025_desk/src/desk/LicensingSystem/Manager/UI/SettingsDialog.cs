/*
 * Shows the service connection settings held in the current application context's
 * ServiceConfiguration in a modal form and writes the user's edits back when the form closes with
 * OK. Load fills the editors from ServiceConfiguration; FormClosing compares each editor with the
 * stored value, logs every change as a warning and collects a German summary line for it. The new
 * values go both to ServiceConfiguration and to a SettingsProvider built for the same context.
 * Finally an ini file next to the executable is rebuilt from the provider's host and port. Cancel
 * or any other close result skips all of this.
 */
using Desk.SageConnect.Core.UI;
using DevExpress.XtraEditors;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Manager.Provider;
using Startup;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace desk.LicensingSystem.Manager.UI
{
	public class SettingsDialog : XtraForm
	{
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.FormAssistant formAssistant;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceButtons;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceBottom;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemOk;
        private DevExpress.XtraEditors.TextEdit txtCustomer;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCustomer;
        private DevExpress.XtraEditors.TextEdit txtCustomerID;
        private DevExpress.XtraEditors.TextEdit txtLicensingURL;
        /// <summary>
        /// Whole-number editor limited to 1024–65535 by InitializeComponent and starting at 1024.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinLocalPort;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCustomerID;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemLicensingURL;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemLocalPort;
        private DevExpress.XtraLayout.SimpleSeparator separatorHost;
        private DevExpress.XtraLayout.SimpleSeparator separatorCustomer;
        private DevExpress.XtraEditors.TextEdit txtLocalHost;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemLocalHost;
        private DevExpress.XtraEditors.CheckEdit chkDisableOnlineService;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDisableOnlineService;

		public SettingsDialog()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// Fills the editors before the form is shown, so a reopened dialog starts from the values
        /// saved last time.
        /// </summary>
        private void SettingsDialog_Load(object sender, EventArgs e)
        {
            var proxy = Program.CurrentContext.ServiceConfiguration;
            txtCustomer.Text = proxy.Customer;
            txtCustomerID.Text = proxy.CustomerId;
            txtLicensingURL.Text = proxy.LicensingURL;
            spinLocalPort.EditValue = proxy.LocalPort;
            txtLocalHost.Text = proxy.LocalHost;
            chkDisableOnlineService.Checked = proxy.DisableOnlineService;

            // Shrinks the form to the smallest size the layout allows, replacing the designer's
            // 593x259 client size.
            ClientSize = layoutRoot.MinSize;
        }

        /// <summary>
        /// Runs on every close, but saves only when DialogResult is OK, which btnOk sets. Cancel,
        /// Esc (mapped to btnCancel) and the title-bar close leave every stored value unchanged.
        /// </summary>
        private void SettingsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                var app = Program.CurrentContext;
                var serviceProxy = app.ServiceConfiguration;
                // The provider's current values are the baseline for the host, port, URL and
                // online-service comparisons below.
                var provider = new SettingsProvider(app);

                var sb = new StringBuilder();

                if (serviceProxy.Customer != txtCustomer.Text)
                {
                    app.Log.Warn("Settings: New Customer = " + txtCustomer.Text);
                    sb.AppendLine("Kunde geändert");
                }
                // Customer and CustomerId are compared with the in-memory configuration and
                // assigned to both targets whether or not they changed. The later fields are
                // compared with the provider and assigned only when they differ.
                serviceProxy.Customer = txtCustomer.Text;
                provider.Customer = txtCustomer.Text;

                if (serviceProxy.CustomerId != txtCustomerID.Text)
                {
                    app.Log.Warn("Settings: New CustomerID = " + txtCustomerID.Text);
                    sb.AppendLine("Kunden-ID geändert");
                }
                serviceProxy.CustomerId = txtCustomerID.Text;
                provider.CustomerId = txtCustomerID.Text;

                if (provider.LicensingURL != txtLicensingURL.Text)
                {
                    app.Log.Warn("Settings: New LicensingURL = " + txtLicensingURL.Text);
                    serviceProxy.LicensingURL = txtLicensingURL.Text;
                    provider.LicensingURL = txtLicensingURL.Text;
                    sb.AppendLine("Lizenz-URL geändert");
                }

                if (provider.LocalHost != txtLocalHost.Text)
                {
                    app.Log.Warn("Settings: New LocalHost = " + txtLocalHost.Text);
                    serviceProxy.LocalHost = txtLocalHost.Text;
                    provider.LocalHost = txtLocalHost.Text;
                    sb.AppendLine("Lokaler Host geändert");
                }

                // The spin range keeps the value a whole number between 1024 and 65535, so the
                // conversion to int cannot overflow.
                if (provider.LocalPort != Convert.ToInt32(spinLocalPort.Value))
                {
                    app.Log.Warn($"Settings: New LocalPort = {Convert.ToInt32(spinLocalPort.Value)}");
                    serviceProxy.LocalPort = Convert.ToInt32(spinLocalPort.Value);
                    provider.LocalPort = Convert.ToInt32(spinLocalPort.Value);
                    sb.AppendLine("Lokaler Port geändert");
                }

                // A stored null counts as false. With null stored and the box unchecked, nothing
                // is written and no change is reported.
                if (provider.DisableOnlineService.GetValueOrDefault() != chkDisableOnlineService.Checked)
                {
                    app.Log.Warn($"Settings: Disable OnlineService = {chkDisableOnlineService.Checked}");
                    serviceProxy.DisableOnlineService = chkDisableOnlineService.Checked;
                    provider.DisableOnlineService = chkDisableOnlineService.Checked;
                    sb.AppendLine("Onlinedienst-Einstellung geändert");
                }

                string message = sb.ToString();

                // The builder stays empty when nothing changed, so no message box appears.
                if (!string.IsNullOrWhiteSpace(message))
                {
                    MessageboxProvider.ShowWarning("Neue Daten gespeichert" + Environment.NewLine + message);
                }

                // The ini file is deleted and rewritten on every OK, even when no setting changed.
                // Host and port come from the provider after the updates above. For example, host
                // "localhost" and port 1024 give "IP = localhost" and "Port = 1024" under
                // [Customer], below an empty [Service] section.
                string iniFileName = Path.Combine(Application.StartupPath, "desk.Manager.Service.ini");
                if (File.Exists(iniFileName))
                {
                    File.Delete(iniFileName);
                }

                var builder = new StringBuilder();
                builder.AppendLine("[Service]");
                builder.AppendLine();
                builder.AppendLine("[Customer]");
                builder.AppendLine("IP = " + provider.LocalHost);
                builder.AppendLine($"Port = {provider.LocalPort}");
                File.WriteAllText(iniFileName, builder.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer component container when it was created, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and sets the OK and Cancel dialog results and the spin range. It hooks
        /// Load and FormClosing, so both handlers depend on this call in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.formAssistant = new DevExpress.XtraBars.FormAssistant();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.txtCustomer = new DevExpress.XtraEditors.TextEdit();
            this.txtCustomerID = new DevExpress.XtraEditors.TextEdit();
            this.txtLicensingURL = new DevExpress.XtraEditors.TextEdit();
            this.spinLocalPort = new DevExpress.XtraEditors.SpinEdit();
            this.txtLocalHost = new DevExpress.XtraEditors.TextEdit();
            this.chkDisableOnlineService = new DevExpress.XtraEditors.CheckEdit();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceButtons = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemCustomer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemCustomerID = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemLicensingURL = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemLocalPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.separatorHost = new DevExpress.XtraLayout.SimpleSeparator();
            this.emptySpaceBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.separatorCustomer = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutItemLocalHost = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemDisableOnlineService = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicensingURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLocalPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocalHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableOnlineService.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCustomerID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLicensingURL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLocalPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLocalHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDisableOnlineService)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.btnCancel);
            this.layoutControl.Controls.Add(this.btnOk);
            this.layoutControl.Controls.Add(this.txtCustomer);
            this.layoutControl.Controls.Add(this.txtCustomerID);
            this.layoutControl.Controls.Add(this.txtLicensingURL);
            this.layoutControl.Controls.Add(this.spinLocalPort);
            this.layoutControl.Controls.Add(this.txtLocalHost);
            this.layoutControl.Controls.Add(this.chkDisableOnlineService);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(593, 259);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCancel.ImageOptions.SvgImage")));
            this.btnCancel.Location = new System.Drawing.Point(445, 211);
            this.btnCancel.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(136, 36);
            this.btnCancel.StyleController = this.layoutControl;
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Abbrechen";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOk.ImageOptions.SvgImage")));
            this.btnOk.Location = new System.Drawing.Point(305, 211);
            this.btnOk.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnOk.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(136, 36);
            this.btnOk.StyleController = this.layoutControl;
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(158, 12);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(423, 20);
            this.txtCustomer.StyleController = this.layoutControl;
            this.txtCustomer.TabIndex = 6;
            // 
            // txtCustomerID
            // 
            this.txtCustomerID.Location = new System.Drawing.Point(158, 36);
            this.txtCustomerID.Name = "txtCustomerID";
            this.txtCustomerID.Size = new System.Drawing.Size(423, 20);
            this.txtCustomerID.StyleController = this.layoutControl;
            this.txtCustomerID.TabIndex = 7;
            // 
            // txtLicensingURL
            // 
            this.txtLicensingURL.EditValue = "";
            this.txtLicensingURL.Location = new System.Drawing.Point(158, 61);
            this.txtLicensingURL.MinimumSize = new System.Drawing.Size(320, 0);
            this.txtLicensingURL.Name = "txtLicensingURL";
            this.txtLicensingURL.Size = new System.Drawing.Size(423, 20);
            this.txtLicensingURL.StyleController = this.layoutControl;
            this.txtLicensingURL.TabIndex = 8;
            // 
            // spinLocalPort
            // 
            this.spinLocalPort.EditValue = new decimal(new int[] { 1024, 0, 0, 0 });
            this.spinLocalPort.Location = new System.Drawing.Point(531, 86);
            this.spinLocalPort.MaximumSize = new System.Drawing.Size(50, 0);
            this.spinLocalPort.MinimumSize = new System.Drawing.Size(50, 0);
            this.spinLocalPort.Name = "spinLocalPort";
            this.spinLocalPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.spinLocalPort.Properties.DisplayFormat.FormatString = "d";
            this.spinLocalPort.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinLocalPort.Properties.EditFormat.FormatString = "d";
            this.spinLocalPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinLocalPort.Properties.IsFloatValue = false;
            this.spinLocalPort.Properties.MaskSettings.Set("mask", "d");
            this.spinLocalPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.spinLocalPort.Properties.MinValue = new decimal(new int[] { 1024, 0, 0, 0 });
            this.spinLocalPort.Size = new System.Drawing.Size(50, 20);
            this.spinLocalPort.StyleController = this.layoutControl;
            this.spinLocalPort.TabIndex = 9;
            // 
            // txtLocalHost
            // 
            this.txtLocalHost.Location = new System.Drawing.Point(158, 86);
            this.txtLocalHost.Name = "txtLocalHost";
            this.txtLocalHost.Size = new System.Drawing.Size(369, 20);
            this.txtLocalHost.StyleController = this.layoutControl;
            this.txtLocalHost.TabIndex = 10;
            // 
            // chkDisableOnlineService
            // 
            this.chkDisableOnlineService.Location = new System.Drawing.Point(158, 110);
            this.chkDisableOnlineService.Name = "chkDisableOnlineService";
            this.chkDisableOnlineService.Properties.Caption = "";
            this.chkDisableOnlineService.Size = new System.Drawing.Size(423, 20);
            this.chkDisableOnlineService.StyleController = this.layoutControl;
            this.chkDisableOnlineService.TabIndex = 11;
            // 
            // layoutRoot
            // 
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.emptySpaceButtons,
                this.layoutItemCancel,
                this.layoutItemOk,
                this.layoutItemCustomer,
                this.layoutItemCustomerID,
                this.layoutItemLicensingURL,
                this.layoutItemLocalPort,
                this.separatorHost,
                this.emptySpaceBottom,
                this.separatorCustomer,
                this.layoutItemLocalHost,
                this.layoutItemDisableOnlineService});
            this.layoutRoot.Name = "layoutRoot";
            this.layoutRoot.Size = new System.Drawing.Size(593, 259);
            this.layoutRoot.TextVisible = false;
            // 
            // emptySpaceButtons
            // 
            this.emptySpaceButtons.AllowHotTrack = false;
            this.emptySpaceButtons.Location = new System.Drawing.Point(0, 199);
            this.emptySpaceButtons.Name = "emptySpaceButtons";
            this.emptySpaceButtons.Size = new System.Drawing.Size(293, 40);
            this.emptySpaceButtons.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutItemCancel
            // 
            this.layoutItemCancel.Control = this.btnCancel;
            this.layoutItemCancel.Location = new System.Drawing.Point(433, 199);
            this.layoutItemCancel.Name = "layoutItemCancel";
            this.layoutItemCancel.Size = new System.Drawing.Size(140, 40);
            this.layoutItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemCancel.TextVisible = false;
            // 
            // layoutItemOk
            // 
            this.layoutItemOk.Control = this.btnOk;
            this.layoutItemOk.Location = new System.Drawing.Point(293, 199);
            this.layoutItemOk.Name = "layoutItemOk";
            this.layoutItemOk.Size = new System.Drawing.Size(140, 40);
            this.layoutItemOk.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemOk.TextVisible = false;
            // 
            // layoutItemCustomer
            // 
            this.layoutItemCustomer.Control = this.txtCustomer;
            this.layoutItemCustomer.Location = new System.Drawing.Point(0, 0);
            this.layoutItemCustomer.Name = "layoutItemCustomer";
            this.layoutItemCustomer.Size = new System.Drawing.Size(573, 24);
            this.layoutItemCustomer.Text = "Kunde";
            this.layoutItemCustomer.TextSize = new System.Drawing.Size(134, 13);
            // 
            // layoutItemCustomerID
            // 
            this.layoutItemCustomerID.Control = this.txtCustomerID;
            this.layoutItemCustomerID.Location = new System.Drawing.Point(0, 24);
            this.layoutItemCustomerID.Name = "layoutItemCustomerID";
            this.layoutItemCustomerID.Size = new System.Drawing.Size(573, 24);
            this.layoutItemCustomerID.Text = "Kunden-ID";
            this.layoutItemCustomerID.TextSize = new System.Drawing.Size(134, 13);
            // 
            // layoutItemLicensingURL
            // 
            this.layoutItemLicensingURL.Control = this.txtLicensingURL;
            this.layoutItemLicensingURL.Location = new System.Drawing.Point(0, 49);
            this.layoutItemLicensingURL.Name = "layoutItemLicensingURL";
            this.layoutItemLicensingURL.Size = new System.Drawing.Size(573, 24);
            this.layoutItemLicensingURL.Text = "Lizenz-URL";
            this.layoutItemLicensingURL.TextSize = new System.Drawing.Size(134, 13);
            // 
            // layoutItemLocalPort
            // 
            this.layoutItemLocalPort.Control = this.spinLocalPort;
            this.layoutItemLocalPort.Location = new System.Drawing.Point(519, 74);
            this.layoutItemLocalPort.Name = "layoutItemLocalPort";
            this.layoutItemLocalPort.Size = new System.Drawing.Size(54, 24);
            this.layoutItemLocalPort.Text = "Port";
            this.layoutItemLocalPort.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemLocalPort.TextVisible = false;
            // 
            // separatorHost
            // 
            this.separatorHost.AllowHotTrack = false;
            this.separatorHost.Location = new System.Drawing.Point(0, 73);
            this.separatorHost.Name = "separatorHost";
            this.separatorHost.Size = new System.Drawing.Size(573, 1);
            // 
            // emptySpaceBottom
            // 
            this.emptySpaceBottom.AllowHotTrack = false;
            this.emptySpaceBottom.Location = new System.Drawing.Point(0, 122);
            this.emptySpaceBottom.Name = "emptySpaceBottom";
            this.emptySpaceBottom.Size = new System.Drawing.Size(573, 77);
            this.emptySpaceBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // separatorCustomer
            // 
            this.separatorCustomer.AllowHotTrack = false;
            this.separatorCustomer.Location = new System.Drawing.Point(0, 48);
            this.separatorCustomer.Name = "separatorCustomer";
            this.separatorCustomer.Size = new System.Drawing.Size(573, 1);
            // 
            // layoutItemLocalHost
            // 
            this.layoutItemLocalHost.Control = this.txtLocalHost;
            this.layoutItemLocalHost.Location = new System.Drawing.Point(0, 74);
            this.layoutItemLocalHost.Name = "layoutItemLocalHost";
            this.layoutItemLocalHost.Size = new System.Drawing.Size(519, 24);
            this.layoutItemLocalHost.Text = "Lokaler Host / Port";
            this.layoutItemLocalHost.TextSize = new System.Drawing.Size(134, 13);
            // 
            // layoutItemDisableOnlineService
            // 
            this.layoutItemDisableOnlineService.Control = this.chkDisableOnlineService;
            this.layoutItemDisableOnlineService.Location = new System.Drawing.Point(0, 98);
            this.layoutItemDisableOnlineService.Name = "layoutItemDisableOnlineService";
            this.layoutItemDisableOnlineService.Size = new System.Drawing.Size(573, 24);
            this.layoutItemDisableOnlineService.Text = "Onlinedienst deaktivieren";
            this.layoutItemDisableOnlineService.TextSize = new System.Drawing.Size(134, 13);
            // 
            // SettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(593, 259);
            this.Controls.Add(this.layoutControl);
            this.IconOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("SettingsDialog.IconOptions.SvgImage")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsDialog_FormClosing);
            this.Load += new System.EventHandler(this.SettingsDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicensingURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLocalPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocalHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableOnlineService.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCustomerID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLicensingURL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLocalPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLocalHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDisableOnlineService)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
