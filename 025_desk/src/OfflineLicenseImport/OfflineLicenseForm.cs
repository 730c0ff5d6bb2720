/*
 * Dialog that imports an offline license from a JSON file and stores it when the user confirms.
 * The constructor shows the current system values from Program.CurrentContext in read-only fields.
 * cmdFindLizenz_Click reads the chosen file into the OfflineLizenz field and enables OK only when
 * that read succeeds. Form_FormClosing then converts that field and writes it, but only if the
 * dialog closes with OK.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using desk.LicensingSystem.Core.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.Linq;
using System.Text;
using desk.LicensingSystem.Core.Provider;
using Startup;

namespace OfflineLicenseImport
{
    internal class OfflineLicenseForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared between the file handler and FormClosing; a failed read overwrites it with null,
        /// so an earlier good license is dropped and cannot be written.
        /// </summary>
        OfflineLicense OfflineLizenz = null;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton cmdOk;
        private DevExpress.XtraEditors.SimpleButton cmdCancel;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOk;
        private DevExpress.XtraEditors.TextEdit txtSystemName;
        private DevExpress.XtraEditors.TextEdit txtSystem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSystem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSystemName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSystem;
        private DevExpress.XtraEditors.SimpleButton cmdFindLizenz;
        private DevExpress.XtraEditors.MemoEdit txtLizenz;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupLizenz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFindLizenz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLizenz;

        public OfflineLicenseForm()
        {
            InitializeComponent();
            txtSystem.Text = Program.CurrentContext.ServiceConfiguration.System;
            txtSystemName.Text = Program.CurrentContext.ServiceConfiguration.SystemName;
        }



        private void cmdFindLizenz_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "JSON-Dateien (*.json)|*.json|Alle Dateien (*.*)|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = openFileDialog.FileName;
                    if (File.Exists(filePath))
                    {
                        // The check ignores case, so "LIC.JSON" passes; a file picked through the
                        // all-files filter without this extension is ignored and leaves text,
                        // field and OK state as they were.
                        if (filePath.ToLower().EndsWith(".json"))
                        {

                            // Cleared first so text from an earlier file never stays visible
                            // beside new results.
                            txtLizenz.Text = string.Empty;
                            OfflineLizenseProvider offlineLizenseProvider = new OfflineLizenseProvider(Program.CurrentContext);
                            List<string> genericResult = new List<string>();
                            // The provider fills genericResult with messages; a null return means
                            // the read failed.
                            this.OfflineLizenz = offlineLizenseProvider.ReadOfflineLicenseFromFile(filePath, genericResult);
                            if (OfflineLizenz == null)
                            {
                                // Each collected message becomes one memo line, so the user sees
                                // why the import failed.
                                txtLizenz.Lines = genericResult.ToArray();
                                cmdOk.Enabled = false;
                                return;
                            }
                            OfflineLizenseProvider jk = new OfflineLizenseProvider(Program.CurrentContext);
                            
                            // OK is enabled only on this path, after OfflineLizenz holds a parsed
                            // license.
                            txtLizenz.Text = jk.GenerateLicenseText(OfflineLizenz).ToString();
                            cmdOk.Enabled = true;
                        }
                    }

                }
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Cancel, the title-bar close or any other non-OK result skips the write; the null
            // check covers OK without a loaded license.
            if ((DialogResult == DialogResult.OK) && (OfflineLizenz != null))
            {
                LizenzRegistryProvider lizenzRegistryProvider = new LizenzRegistryProvider(Program.CurrentContext);                
                // The license is converted to LizenzData before WriteOfflineLicense stores it.
                LizenzData lizenzData = new OfflineLizenseProvider(Program.CurrentContext).Convert(OfflineLizenz);
                lizenzRegistryProvider.WriteOfflineLicense(lizenzData);                
            }
        
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cmdOk starts disabled and carries DialogResult.OK, so clicking it closes the form and
        /// runs Form_FormClosing; cmdCancel closes with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfflineLicenseForm));
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cmdOk = new DevExpress.XtraEditors.SimpleButton();
            this.cmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this.txtSystemName = new DevExpress.XtraEditors.TextEdit();
            this.txtSystem = new DevExpress.XtraEditors.TextEdit();
            this.cmdFindLizenz = new DevExpress.XtraEditors.SimpleButton();
            this.txtLizenz = new DevExpress.XtraEditors.MemoEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupSystem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSystemName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSystem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupLizenz = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemFindLizenz = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLizenz = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSystemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSystem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLizenz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSystemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupLizenz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFindLizenz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLizenz)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.cmdOk);
            this.layoutControl1.Controls.Add(this.cmdCancel);
            this.layoutControl1.Controls.Add(this.txtSystemName);
            this.layoutControl1.Controls.Add(this.txtSystem);
            this.layoutControl1.Controls.Add(this.cmdFindLizenz);
            this.layoutControl1.Controls.Add(this.txtLizenz);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(625, 514);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "";
            // 
            // cmdOk
            // 
            this.cmdOk.AllowFocus = false;
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Enabled = false;
            this.cmdOk.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("cmdOk.ImageOptions.SvgImage")));
            this.cmdOk.Location = new System.Drawing.Point(337, 466);
            this.cmdOk.MaximumSize = new System.Drawing.Size(136, 36);
            this.cmdOk.MinimumSize = new System.Drawing.Size(136, 36);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.cmdOk.Size = new System.Drawing.Size(136, 36);
            this.cmdOk.StyleController = this.layoutControl1;
            this.cmdOk.TabIndex = 4;
            this.cmdOk.Text = "";
            // 
            // cmdCancel
            // 
            this.cmdCancel.AllowFocus = false;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("cmdCancel.ImageOptions.SvgImage")));
            this.cmdCancel.Location = new System.Drawing.Point(477, 466);
            this.cmdCancel.MaximumSize = new System.Drawing.Size(136, 36);
            this.cmdCancel.MinimumSize = new System.Drawing.Size(136, 36);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.cmdCancel.Size = new System.Drawing.Size(136, 36);
            this.cmdCancel.StyleController = this.layoutControl1;
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "";
            // 
            // txtSystemName
            // 
            this.txtSystemName.Location = new System.Drawing.Point(79, 46);
            this.txtSystemName.Name = "txtSystemName";
            this.txtSystemName.Properties.ReadOnly = true;
            this.txtSystemName.Properties.UseReadOnlyAppearance = false;
            this.txtSystemName.Size = new System.Drawing.Size(522, 20);
            this.txtSystemName.StyleController = this.layoutControl1;
            this.txtSystemName.TabIndex = 6;
            // 
            // txtSystem
            // 
            this.txtSystem.Location = new System.Drawing.Point(79, 70);
            this.txtSystem.Name = "txtSystem";
            this.txtSystem.Properties.ReadOnly = true;
            this.txtSystem.Properties.UseReadOnlyAppearance = false;
            this.txtSystem.Size = new System.Drawing.Size(522, 20);
            this.txtSystem.StyleController = this.layoutControl1;
            this.txtSystem.TabIndex = 7;
            // 
            // cmdFindLizenz
            // 
            this.cmdFindLizenz.AllowFocus = false;
            this.cmdFindLizenz.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("cmdFindLizenz.ImageOptions.SvgImage")));
            this.cmdFindLizenz.Location = new System.Drawing.Point(24, 140);
            this.cmdFindLizenz.Name = "cmdFindLizenz";
            this.cmdFindLizenz.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.cmdFindLizenz.Size = new System.Drawing.Size(114, 36);
            this.cmdFindLizenz.StyleController = this.layoutControl1;
            this.cmdFindLizenz.TabIndex = 8;
            this.cmdFindLizenz.Text = "";
            this.cmdFindLizenz.Click += new System.EventHandler(this.cmdFindLizenz_Click);
            // 
            // txtLizenz
            // 
            this.txtLizenz.Location = new System.Drawing.Point(142, 140);
            this.txtLizenz.Name = "txtLizenz";
            this.txtLizenz.Properties.ReadOnly = true;
            this.txtLizenz.Properties.UseReadOnlyAppearance = false;
            this.txtLizenz.Size = new System.Drawing.Size(459, 310);
            this.txtLizenz.StyleController = this.layoutControl1;
            this.txtLizenz.TabIndex = 9;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItemCancel,
            this.layoutControlItemOk,
            this.layoutControlGroupSystem,
            this.layoutControlGroupLizenz});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(625, 514);
            this.Root.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 454);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(325, 40);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemCancel
            // 
            this.layoutControlItemCancel.Control = this.cmdCancel;
            this.layoutControlItemCancel.Location = new System.Drawing.Point(465, 454);
            this.layoutControlItemCancel.Name = "layoutControlItemCancel";
            this.layoutControlItemCancel.Size = new System.Drawing.Size(140, 40);
            this.layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancel.TextVisible = false;
            // 
            // layoutControlItemOk
            // 
            this.layoutControlItemOk.Control = this.cmdOk;
            this.layoutControlItemOk.Location = new System.Drawing.Point(325, 454);
            this.layoutControlItemOk.Name = "layoutControlItemOk";
            this.layoutControlItemOk.Size = new System.Drawing.Size(140, 40);
            this.layoutControlItemOk.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOk.TextVisible = false;
            // 
            // layoutControlGroupSystem
            // 
            this.layoutControlGroupSystem.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.layoutControlGroupSystem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSystemName,
            this.layoutControlItemSystem});
            this.layoutControlGroupSystem.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSystem.Name = "layoutControlGroupSystem";
            this.layoutControlGroupSystem.Size = new System.Drawing.Size(605, 94);
            this.layoutControlGroupSystem.Text = "";
            // 
            // layoutControlItemSystemName
            // 
            this.layoutControlItemSystemName.Control = this.txtSystemName;
            this.layoutControlItemSystemName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSystemName.Name = "layoutControlItemSystemName";
            this.layoutControlItemSystemName.Size = new System.Drawing.Size(581, 24);
            this.layoutControlItemSystemName.Text = "";
            this.layoutControlItemSystemName.TextSize = new System.Drawing.Size(43, 13);
            // 
            // layoutControlItemSystem
            // 
            this.layoutControlItemSystem.Control = this.txtSystem;
            this.layoutControlItemSystem.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemSystem.Name = "layoutControlItemSystem";
            this.layoutControlItemSystem.Size = new System.Drawing.Size(581, 24);
            this.layoutControlItemSystem.Text = "";
            this.layoutControlItemSystem.TextSize = new System.Drawing.Size(43, 13);
            // 
            // layoutControlGroupLizenz
            // 
            this.layoutControlGroupLizenz.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.layoutControlGroupLizenz.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem2,
            this.layoutControlItemFindLizenz,
            this.layoutControlItemLizenz});
            this.layoutControlGroupLizenz.Location = new System.Drawing.Point(0, 94);
            this.layoutControlGroupLizenz.Name = "layoutControlGroupLizenz";
            this.layoutControlGroupLizenz.Size = new System.Drawing.Size(605, 360);
            this.layoutControlGroupLizenz.Text = "";
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 40);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(118, 274);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemFindLizenz
            // 
            this.layoutControlItemFindLizenz.Control = this.cmdFindLizenz;
            this.layoutControlItemFindLizenz.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFindLizenz.Name = "layoutControlItemFindLizenz";
            this.layoutControlItemFindLizenz.Size = new System.Drawing.Size(118, 40);
            this.layoutControlItemFindLizenz.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFindLizenz.TextVisible = false;
            // 
            // layoutControlItemLizenz
            // 
            this.layoutControlItemLizenz.Control = this.txtLizenz;
            this.layoutControlItemLizenz.Location = new System.Drawing.Point(118, 0);
            this.layoutControlItemLizenz.Name = "layoutControlItemLizenz";
            this.layoutControlItemLizenz.Size = new System.Drawing.Size(463, 314);
            this.layoutControlItemLizenz.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLizenz.TextVisible = false;
            // 
            // OfflineLicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 514);
            this.Controls.Add(this.layoutControl1);
            this.IconOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("OfflineLicenseForm.IconOptions.SvgImage")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OfflineLicenseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSystemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSystem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLizenz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSystemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupLizenz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFindLizenz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLizenz)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
