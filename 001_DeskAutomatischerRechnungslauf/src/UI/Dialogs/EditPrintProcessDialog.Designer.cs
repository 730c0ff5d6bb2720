namespace Desk.AutomatischerRechnungslauf.UI.Dialogs
{
    partial class EditPrintProcessDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ceActive = new DevExpress.XtraEditors.CheckEdit();
            this.txtDesignation = new DevExpress.XtraEditors.TextEdit();
            this.cePrinting = new DevExpress.XtraEditors.CheckEdit();
            this.cbPrinter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ceMailing = new DevExpress.XtraEditors.CheckEdit();
            this.txtOverrideMailReceiver = new DevExpress.XtraEditors.TextEdit();
            this.cePrintFallback = new DevExpress.XtraEditors.CheckEdit();
            this.txtSaveFileLocal = new DevExpress.XtraEditors.TextEdit();
            this.txtMemo = new DevExpress.XtraEditors.MemoEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciActive = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDesignation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPrinting = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPrinter = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMailing = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOverrideMailReceiver = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPrintFallback = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSaveFileLocal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMemo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDesignation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrinting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMailing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOverrideMailReceiver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrintFallback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSaveFileLocal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMemo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.ceActive);
            this.layoutControl1.Controls.Add(this.txtDesignation);
            this.layoutControl1.Controls.Add(this.cePrinting);
            this.layoutControl1.Controls.Add(this.cbPrinter);
            this.layoutControl1.Controls.Add(this.ceMailing);
            this.layoutControl1.Controls.Add(this.txtOverrideMailReceiver);
            this.layoutControl1.Controls.Add(this.cePrintFallback);
            this.layoutControl1.Controls.Add(this.txtSaveFileLocal);
            this.layoutControl1.Controls.Add(this.txtMemo);
            this.layoutControl1.Controls.Add(this.btnSave);
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(520, 336);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ceActive
            // 
            this.ceActive.Location = new System.Drawing.Point(12, 12);
            this.ceActive.Name = "ceActive";
            this.ceActive.Properties.Caption = "Aktiv";
            this.ceActive.Size = new System.Drawing.Size(496, 20);
            this.ceActive.StyleController = this.layoutControl1;
            this.ceActive.TabIndex = 0;
            // 
            // txtDesignation
            // 
            this.txtDesignation.Location = new System.Drawing.Point(127, 36);
            this.txtDesignation.Name = "txtDesignation";
            this.txtDesignation.Properties.MaxLength = 255;
            this.txtDesignation.Size = new System.Drawing.Size(381, 20);
            this.txtDesignation.StyleController = this.layoutControl1;
            this.txtDesignation.TabIndex = 1;
            // 
            // cePrinting
            // 
            this.cePrinting.Location = new System.Drawing.Point(12, 60);
            this.cePrinting.Name = "cePrinting";
            this.cePrinting.Properties.Caption = "Drucken";
            this.cePrinting.Size = new System.Drawing.Size(496, 20);
            this.cePrinting.StyleController = this.layoutControl1;
            this.cePrinting.TabIndex = 2;
            // 
            // cbPrinter
            // 
            this.cbPrinter.Location = new System.Drawing.Point(127, 84);
            this.cbPrinter.Name = "cbPrinter";
            this.cbPrinter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPrinter.Size = new System.Drawing.Size(381, 20);
            this.cbPrinter.StyleController = this.layoutControl1;
            this.cbPrinter.TabIndex = 3;
            // 
            // ceMailing
            // 
            this.ceMailing.Location = new System.Drawing.Point(12, 108);
            this.ceMailing.Name = "ceMailing";
            this.ceMailing.Properties.Caption = "E-Mail versenden";
            this.ceMailing.Size = new System.Drawing.Size(496, 20);
            this.ceMailing.StyleController = this.layoutControl1;
            this.ceMailing.TabIndex = 4;
            // 
            // txtOverrideMailReceiver
            // 
            this.txtOverrideMailReceiver.Location = new System.Drawing.Point(127, 132);
            this.txtOverrideMailReceiver.Name = "txtOverrideMailReceiver";
            this.txtOverrideMailReceiver.Size = new System.Drawing.Size(381, 20);
            this.txtOverrideMailReceiver.StyleController = this.layoutControl1;
            this.txtOverrideMailReceiver.TabIndex = 5;
            // 
            // cePrintFallback
            // 
            this.cePrintFallback.Location = new System.Drawing.Point(12, 156);
            this.cePrintFallback.Name = "cePrintFallback";
            this.cePrintFallback.Properties.Caption = "Druck bei E-Mail Fehler ausführen";
            this.cePrintFallback.Size = new System.Drawing.Size(496, 20);
            this.cePrintFallback.StyleController = this.layoutControl1;
            this.cePrintFallback.TabIndex = 6;
            // 
            // txtSaveFileLocal
            // 
            this.txtSaveFileLocal.Location = new System.Drawing.Point(127, 180);
            this.txtSaveFileLocal.Name = "txtSaveFileLocal";
            this.txtSaveFileLocal.Size = new System.Drawing.Size(381, 20);
            this.txtSaveFileLocal.StyleController = this.layoutControl1;
            this.txtSaveFileLocal.TabIndex = 7;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(127, 204);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(381, 60);
            this.txtMemo.StyleController = this.layoutControl1;
            this.txtMemo.TabIndex = 8;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(232, 288);
            this.btnSave.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnSave.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(136, 36);
            this.btnSave.StyleController = this.layoutControl1;
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Speichern";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(372, 288);
            this.btnCancel.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(136, 36);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Abbrechen";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciActive,
            this.lciDesignation,
            this.lciPrinting,
            this.lciPrinter,
            this.lciMailing,
            this.lciOverrideMailReceiver,
            this.lciPrintFallback,
            this.lciSaveFileLocal,
            this.lciMemo,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(520, 336);
            this.Root.TextVisible = false;
            // 
            // lciActive
            // 
            this.lciActive.Control = this.ceActive;
            this.lciActive.Location = new System.Drawing.Point(0, 0);
            this.lciActive.Name = "lciActive";
            this.lciActive.Size = new System.Drawing.Size(496, 24);
            this.lciActive.TextSize = new System.Drawing.Size(0, 0);
            this.lciActive.TextVisible = false;
            // 
            // lciDesignation
            // 
            this.lciDesignation.Control = this.txtDesignation;
            this.lciDesignation.Location = new System.Drawing.Point(0, 24);
            this.lciDesignation.Name = "lciDesignation";
            this.lciDesignation.Size = new System.Drawing.Size(496, 24);
            this.lciDesignation.Text = "Bezeichnung";
            this.lciDesignation.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciPrinting
            // 
            this.lciPrinting.Control = this.cePrinting;
            this.lciPrinting.Location = new System.Drawing.Point(0, 48);
            this.lciPrinting.Name = "lciPrinting";
            this.lciPrinting.Size = new System.Drawing.Size(496, 24);
            this.lciPrinting.TextSize = new System.Drawing.Size(0, 0);
            this.lciPrinting.TextVisible = false;
            // 
            // lciPrinter
            // 
            this.lciPrinter.Control = this.cbPrinter;
            this.lciPrinter.Location = new System.Drawing.Point(0, 72);
            this.lciPrinter.Name = "lciPrinter";
            this.lciPrinter.Size = new System.Drawing.Size(496, 24);
            this.lciPrinter.Text = "Drucker";
            this.lciPrinter.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciMailing
            // 
            this.lciMailing.Control = this.ceMailing;
            this.lciMailing.Location = new System.Drawing.Point(0, 96);
            this.lciMailing.Name = "lciMailing";
            this.lciMailing.Size = new System.Drawing.Size(496, 24);
            this.lciMailing.TextSize = new System.Drawing.Size(0, 0);
            this.lciMailing.TextVisible = false;
            // 
            // lciOverrideMailReceiver
            // 
            this.lciOverrideMailReceiver.Control = this.txtOverrideMailReceiver;
            this.lciOverrideMailReceiver.Location = new System.Drawing.Point(0, 120);
            this.lciOverrideMailReceiver.Name = "lciOverrideMailReceiver";
            this.lciOverrideMailReceiver.Size = new System.Drawing.Size(496, 24);
            this.lciOverrideMailReceiver.Text = "E-Mail Empfänger";
            this.lciOverrideMailReceiver.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciPrintFallback
            // 
            this.lciPrintFallback.Control = this.cePrintFallback;
            this.lciPrintFallback.Location = new System.Drawing.Point(0, 144);
            this.lciPrintFallback.Name = "lciPrintFallback";
            this.lciPrintFallback.Size = new System.Drawing.Size(496, 24);
            this.lciPrintFallback.TextSize = new System.Drawing.Size(0, 0);
            this.lciPrintFallback.TextVisible = false;
            // 
            // lciSaveFileLocal
            // 
            this.lciSaveFileLocal.Control = this.txtSaveFileLocal;
            this.lciSaveFileLocal.Location = new System.Drawing.Point(0, 168);
            this.lciSaveFileLocal.Name = "lciSaveFileLocal";
            this.lciSaveFileLocal.Size = new System.Drawing.Size(496, 24);
            this.lciSaveFileLocal.Text = "Lokale Datei";
            this.lciSaveFileLocal.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciMemo
            // 
            this.lciMemo.Control = this.txtMemo;
            this.lciMemo.Location = new System.Drawing.Point(0, 192);
            this.lciMemo.Name = "lciMemo";
            this.lciMemo.Size = new System.Drawing.Size(496, 64);
            this.lciMemo.Text = "Memo";
            this.lciMemo.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnSave;
            this.layoutControlItem1.Location = new System.Drawing.Point(220, 276);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(140, 40);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnCancel;
            this.layoutControlItem2.Location = new System.Drawing.Point(360, 276);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(140, 40);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 260);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(496, 16);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // EditPrintProcessDialog
            // 
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 336);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPrintProcessDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Druckprozess";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditPrintProcessDialog_FormClosing);
            this.Load += new System.EventHandler(this.EditPrintProcessDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDesignation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrinting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrinter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMailing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOverrideMailReceiver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrintFallback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSaveFileLocal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMemo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.CheckEdit ceActive;
        private DevExpress.XtraEditors.TextEdit txtDesignation;
        private DevExpress.XtraEditors.CheckEdit cePrinting;
        private DevExpress.XtraEditors.ComboBoxEdit cbPrinter;
        private DevExpress.XtraEditors.CheckEdit ceMailing;
        private DevExpress.XtraEditors.TextEdit txtOverrideMailReceiver;
        private DevExpress.XtraEditors.CheckEdit cePrintFallback;
        private DevExpress.XtraEditors.TextEdit txtSaveFileLocal;
        private DevExpress.XtraEditors.MemoEdit txtMemo;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lciActive;
        private DevExpress.XtraLayout.LayoutControlItem lciDesignation;
        private DevExpress.XtraLayout.LayoutControlItem lciPrinting;
        private DevExpress.XtraLayout.LayoutControlItem lciPrinter;
        private DevExpress.XtraLayout.LayoutControlItem lciMailing;
        private DevExpress.XtraLayout.LayoutControlItem lciOverrideMailReceiver;
        private DevExpress.XtraLayout.LayoutControlItem lciPrintFallback;
        private DevExpress.XtraLayout.LayoutControlItem lciSaveFileLocal;
        private DevExpress.XtraLayout.LayoutControlItem lciMemo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
    }
}
