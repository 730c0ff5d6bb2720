namespace Desk.Buchungsimport.UI.Childs
{
    partial class ZahlungsartSettingsView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitel = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.propertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.cboxBelegFeldMatch = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cboxUserfields = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.chkUserfieldForMatching = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboxBelegFeldMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboxUserfields.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserfieldForMatching.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitel
            // 
            this.labelTitel.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 20F, System.Drawing.FontStyle.Bold);
            this.labelTitel.Appearance.Options.UseFont = true;
            this.labelTitel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelTitel.Location = new System.Drawing.Point(12, 13);
            this.labelTitel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelTitel.Name = "labelTitel";
            this.labelTitel.Size = new System.Drawing.Size(256, 37);
            this.labelTitel.TabIndex = 8;
            this.labelTitel.Text = " Einstellungen - {0} ";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.ImageOptions.Image = global::Desk.Buchungsimport.Properties.Resources.cancel_16x16;
            this.btnCancel.Location = new System.Drawing.Point(907, 564);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 28);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.propertyGridControl);
            this.groupControl1.Location = new System.Drawing.Point(12, 93);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(504, 466);
            this.groupControl1.TabIndex = 10;
            this.groupControl1.Text = "Allgemeine Einstellungen";
            // 
            // propertyGridControl
            // 
            this.propertyGridControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.propertyGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridControl.Location = new System.Drawing.Point(2, 27);
            this.propertyGridControl.Name = "propertyGridControl";
            this.propertyGridControl.Size = new System.Drawing.Size(500, 437);
            this.propertyGridControl.TabIndex = 12;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnSave.Appearance.Options.UseFont = true;
            this.btnSave.ImageOptions.Image = global::Desk.Buchungsimport.Properties.Resources.apply_16x16;
            this.btnSave.Location = new System.Drawing.Point(784, 565);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(117, 28);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Speichern";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(19, 41);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(323, 32);
            this.labelControl6.TabIndex = 15;
            this.labelControl6.Text = "Bitte wählen Sie ein Feld aus dem Beleg aus, \r\nwelches für das Matching verwendet" +
    " werden soll:\r\n";
            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.Controls.Add(this.cboxBelegFeldMatch);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Location = new System.Drawing.Point(520, 93);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(504, 116);
            this.groupControl2.TabIndex = 16;
            this.groupControl2.Text = "Beleg-Matching";
            // 
            // cboxBelegFeldMatch
            // 
            this.cboxBelegFeldMatch.Location = new System.Drawing.Point(19, 79);
            this.cboxBelegFeldMatch.Name = "cboxBelegFeldMatch";
            this.cboxBelegFeldMatch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.cboxBelegFeldMatch.Properties.Appearance.Options.UseFont = true;
            this.cboxBelegFeldMatch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxBelegFeldMatch.Size = new System.Drawing.Size(323, 22);
            this.cboxBelegFeldMatch.TabIndex = 18;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.panelControl1.Controls.Add(this.cboxUserfields);
            this.panelControl1.Controls.Add(this.chkUserfieldForMatching);
            this.panelControl1.Location = new System.Drawing.Point(520, 215);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(504, 342);
            this.panelControl1.TabIndex = 16;
            // 
            // cboxUserfields
            // 
            this.cboxUserfields.Enabled = false;
            this.cboxUserfields.Location = new System.Drawing.Point(19, 31);
            this.cboxUserfields.Name = "cboxUserfields";
            this.cboxUserfields.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.cboxUserfields.Properties.Appearance.Options.UseFont = true;
            this.cboxUserfields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxUserfields.Size = new System.Drawing.Size(323, 22);
            this.cboxUserfields.TabIndex = 17;
            // 
            // chkUserfieldForMatching
            // 
            this.chkUserfieldForMatching.Location = new System.Drawing.Point(19, 5);
            this.chkUserfieldForMatching.Name = "chkUserfieldForMatching";
            this.chkUserfieldForMatching.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.chkUserfieldForMatching.Properties.Appearance.Options.UseFont = true;
            this.chkUserfieldForMatching.Properties.Caption = "Benutzerdefiniertes-Feld verwenden";
            this.chkUserfieldForMatching.Size = new System.Drawing.Size(323, 20);
            this.chkUserfieldForMatching.TabIndex = 0;
            this.chkUserfieldForMatching.CheckedChanged += new System.EventHandler(this.chkUserfieldForMatching_CheckedChanged);
            // 
            // ZahlungsartSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1047, 606);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.labelTitel);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(1047, 606);
            this.Name = "ZahlungsartSettingsView";
            this.Text = "Zahlungsart-Einstellung";
            this.Load += new System.EventHandler(this.ZahlungsartSettingsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboxBelegFeldMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboxUserfields.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserfieldForMatching.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DevExpress.XtraEditors.LabelControl labelTitel;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit chkUserfieldForMatching;
        private DevExpress.XtraEditors.ImageComboBoxEdit cboxBelegFeldMatch;
        private DevExpress.XtraEditors.ImageComboBoxEdit cboxUserfields;
    }
}
