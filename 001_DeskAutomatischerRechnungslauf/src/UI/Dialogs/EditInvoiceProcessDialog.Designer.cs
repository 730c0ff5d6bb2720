namespace Desk.AutomatischerRechnungslauf.UI.Dialogs
{
    partial class EditInvoiceProcessDialog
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
            this.spinIndex = new DevExpress.XtraEditors.SpinEdit();
            this.cbSourceDocumentTypes = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbDestinationDocumentType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cbCustomerGroups = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbCostCenters = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbPaymentConditions = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbPrintProcess = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cbDeliveryNoteDetermination = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.spinDeliveryDays = new DevExpress.XtraEditors.SpinEdit();
            this.cbOverrideDocumentDate = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.txtMemo = new DevExpress.XtraEditors.MemoEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciActive = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDesignation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIndex = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSourceDocumentTypes = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDestinationDocumentType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCustomerGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCostCenters = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPaymentConditions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPrintProcess = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDeliveryNoteDetermination = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDeliveryDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOverrideDocumentDate = new DevExpress.XtraLayout.LayoutControlItem();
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
            ((System.ComponentModel.ISupportInitialize)(this.lciIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSourceDocumentTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDestinationDocumentType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCustomerGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCostCenters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPaymentConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrintProcess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDeliveryNoteDetermination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDeliveryDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOverrideDocumentDate)).BeginInit();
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
            this.layoutControl1.Controls.Add(this.spinIndex);
            this.layoutControl1.Controls.Add(this.cbSourceDocumentTypes);
            this.layoutControl1.Controls.Add(this.cbDestinationDocumentType);
            this.layoutControl1.Controls.Add(this.cbCustomerGroups);
            this.layoutControl1.Controls.Add(this.cbCostCenters);
            this.layoutControl1.Controls.Add(this.cbPaymentConditions);
            this.layoutControl1.Controls.Add(this.cbPrintProcess);
            this.layoutControl1.Controls.Add(this.cbDeliveryNoteDetermination);
            this.layoutControl1.Controls.Add(this.spinDeliveryDays);
            this.layoutControl1.Controls.Add(this.cbOverrideDocumentDate);
            this.layoutControl1.Controls.Add(this.txtMemo);
            this.layoutControl1.Controls.Add(this.btnSave);
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(520, 432);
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
            // spinIndex
            // 
            this.spinIndex.Location = new System.Drawing.Point(127, 60);
            this.spinIndex.Name = "spinIndex";
            this.spinIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinIndex.Properties.IsFloatValue = false;
            this.spinIndex.Size = new System.Drawing.Size(381, 20);
            this.spinIndex.StyleController = this.layoutControl1;
            this.spinIndex.TabIndex = 2;
            // 
            // cbSourceDocumentTypes
            // 
            this.cbSourceDocumentTypes.Location = new System.Drawing.Point(127, 84);
            this.cbSourceDocumentTypes.Name = "cbSourceDocumentTypes";
            this.cbSourceDocumentTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSourceDocumentTypes.Size = new System.Drawing.Size(381, 20);
            this.cbSourceDocumentTypes.StyleController = this.layoutControl1;
            this.cbSourceDocumentTypes.TabIndex = 3;
            // 
            // cbDestinationDocumentType
            // 
            this.cbDestinationDocumentType.Location = new System.Drawing.Point(127, 108);
            this.cbDestinationDocumentType.Name = "cbDestinationDocumentType";
            this.cbDestinationDocumentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDestinationDocumentType.Size = new System.Drawing.Size(381, 20);
            this.cbDestinationDocumentType.StyleController = this.layoutControl1;
            this.cbDestinationDocumentType.TabIndex = 4;
            // 
            // cbCustomerGroups
            // 
            this.cbCustomerGroups.Location = new System.Drawing.Point(127, 132);
            this.cbCustomerGroups.Name = "cbCustomerGroups";
            this.cbCustomerGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCustomerGroups.Size = new System.Drawing.Size(381, 20);
            this.cbCustomerGroups.StyleController = this.layoutControl1;
            this.cbCustomerGroups.TabIndex = 5;
            // 
            // cbCostCenters
            // 
            this.cbCostCenters.Location = new System.Drawing.Point(127, 156);
            this.cbCostCenters.Name = "cbCostCenters";
            this.cbCostCenters.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCostCenters.Size = new System.Drawing.Size(381, 20);
            this.cbCostCenters.StyleController = this.layoutControl1;
            this.cbCostCenters.TabIndex = 6;
            // 
            // cbPaymentConditions
            // 
            this.cbPaymentConditions.Location = new System.Drawing.Point(127, 180);
            this.cbPaymentConditions.Name = "cbPaymentConditions";
            this.cbPaymentConditions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPaymentConditions.Size = new System.Drawing.Size(381, 20);
            this.cbPaymentConditions.StyleController = this.layoutControl1;
            this.cbPaymentConditions.TabIndex = 7;
            // 
            // cbPrintProcess
            // 
            this.cbPrintProcess.Location = new System.Drawing.Point(127, 204);
            this.cbPrintProcess.Name = "cbPrintProcess";
            this.cbPrintProcess.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPrintProcess.Size = new System.Drawing.Size(381, 20);
            this.cbPrintProcess.StyleController = this.layoutControl1;
            this.cbPrintProcess.TabIndex = 8;
            // 
            // cbDeliveryNoteDetermination
            // 
            this.cbDeliveryNoteDetermination.Location = new System.Drawing.Point(127, 228);
            this.cbDeliveryNoteDetermination.Name = "cbDeliveryNoteDetermination";
            this.cbDeliveryNoteDetermination.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDeliveryNoteDetermination.Size = new System.Drawing.Size(381, 20);
            this.cbDeliveryNoteDetermination.StyleController = this.layoutControl1;
            this.cbDeliveryNoteDetermination.TabIndex = 9;
            this.cbDeliveryNoteDetermination.EditValueChanged += new System.EventHandler(this.cbDeliveryNoteDetermination_EditValueChanged);
            // 
            // spinDeliveryDays
            // 
            this.spinDeliveryDays.Location = new System.Drawing.Point(127, 252);
            this.spinDeliveryDays.Name = "spinDeliveryDays";
            this.spinDeliveryDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinDeliveryDays.Properties.IsFloatValue = false;
            this.spinDeliveryDays.Properties.MaxValue = new decimal(new int[] {3650, 0, 0, 0});
            this.spinDeliveryDays.Size = new System.Drawing.Size(381, 20);
            this.spinDeliveryDays.StyleController = this.layoutControl1;
            this.spinDeliveryDays.TabIndex = 10;
            // 
            // cbOverrideDocumentDate
            // 
            this.cbOverrideDocumentDate.Location = new System.Drawing.Point(127, 276);
            this.cbOverrideDocumentDate.Name = "cbOverrideDocumentDate";
            this.cbOverrideDocumentDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbOverrideDocumentDate.Size = new System.Drawing.Size(381, 20);
            this.cbOverrideDocumentDate.StyleController = this.layoutControl1;
            this.cbOverrideDocumentDate.TabIndex = 11;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(127, 300);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(381, 60);
            this.txtMemo.StyleController = this.layoutControl1;
            this.txtMemo.TabIndex = 12;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(232, 384);
            this.btnSave.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnSave.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(136, 36);
            this.btnSave.StyleController = this.layoutControl1;
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "Speichern";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(372, 384);
            this.btnCancel.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(136, 36);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Abbrechen";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciActive,
            this.lciDesignation,
            this.lciIndex,
            this.lciSourceDocumentTypes,
            this.lciDestinationDocumentType,
            this.lciCustomerGroups,
            this.lciCostCenters,
            this.lciPaymentConditions,
            this.lciPrintProcess,
            this.lciDeliveryNoteDetermination,
            this.lciDeliveryDays,
            this.lciOverrideDocumentDate,
            this.lciMemo,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(520, 432);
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
            // lciIndex
            // 
            this.lciIndex.Control = this.spinIndex;
            this.lciIndex.Location = new System.Drawing.Point(0, 48);
            this.lciIndex.Name = "lciIndex";
            this.lciIndex.Size = new System.Drawing.Size(496, 24);
            this.lciIndex.Text = "Reihenfolge";
            this.lciIndex.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciSourceDocumentTypes
            // 
            this.lciSourceDocumentTypes.Control = this.cbSourceDocumentTypes;
            this.lciSourceDocumentTypes.Location = new System.Drawing.Point(0, 72);
            this.lciSourceDocumentTypes.Name = "lciSourceDocumentTypes";
            this.lciSourceDocumentTypes.Size = new System.Drawing.Size(496, 24);
            this.lciSourceDocumentTypes.Text = "Quellbelege";
            this.lciSourceDocumentTypes.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciDestinationDocumentType
            // 
            this.lciDestinationDocumentType.Control = this.cbDestinationDocumentType;
            this.lciDestinationDocumentType.Location = new System.Drawing.Point(0, 96);
            this.lciDestinationDocumentType.Name = "lciDestinationDocumentType";
            this.lciDestinationDocumentType.Size = new System.Drawing.Size(496, 24);
            this.lciDestinationDocumentType.Text = "Folgebeleg";
            this.lciDestinationDocumentType.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciCustomerGroups
            // 
            this.lciCustomerGroups.Control = this.cbCustomerGroups;
            this.lciCustomerGroups.Location = new System.Drawing.Point(0, 120);
            this.lciCustomerGroups.Name = "lciCustomerGroups";
            this.lciCustomerGroups.Size = new System.Drawing.Size(496, 24);
            this.lciCustomerGroups.Text = "Kundengruppen";
            this.lciCustomerGroups.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciCostCenters
            // 
            this.lciCostCenters.Control = this.cbCostCenters;
            this.lciCostCenters.Location = new System.Drawing.Point(0, 144);
            this.lciCostCenters.Name = "lciCostCenters";
            this.lciCostCenters.Size = new System.Drawing.Size(496, 24);
            this.lciCostCenters.Text = "Kostenstellen";
            this.lciCostCenters.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciPaymentConditions
            // 
            this.lciPaymentConditions.Control = this.cbPaymentConditions;
            this.lciPaymentConditions.Location = new System.Drawing.Point(0, 168);
            this.lciPaymentConditions.Name = "lciPaymentConditions";
            this.lciPaymentConditions.Size = new System.Drawing.Size(496, 24);
            this.lciPaymentConditions.Text = "Zahlungskonditionen";
            this.lciPaymentConditions.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciPrintProcess
            // 
            this.lciPrintProcess.Control = this.cbPrintProcess;
            this.lciPrintProcess.Location = new System.Drawing.Point(0, 192);
            this.lciPrintProcess.Name = "lciPrintProcess";
            this.lciPrintProcess.Size = new System.Drawing.Size(496, 24);
            this.lciPrintProcess.Text = "Druckprozess";
            this.lciPrintProcess.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciDeliveryNoteDetermination
            // 
            this.lciDeliveryNoteDetermination.Control = this.cbDeliveryNoteDetermination;
            this.lciDeliveryNoteDetermination.Location = new System.Drawing.Point(0, 216);
            this.lciDeliveryNoteDetermination.Name = "lciDeliveryNoteDetermination";
            this.lciDeliveryNoteDetermination.Size = new System.Drawing.Size(496, 24);
            this.lciDeliveryNoteDetermination.Text = "Lieferscheine";
            this.lciDeliveryNoteDetermination.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciDeliveryDays
            // 
            this.lciDeliveryDays.Control = this.spinDeliveryDays;
            this.lciDeliveryDays.Location = new System.Drawing.Point(0, 240);
            this.lciDeliveryDays.Name = "lciDeliveryDays";
            this.lciDeliveryDays.Size = new System.Drawing.Size(496, 24);
            this.lciDeliveryDays.Text = "Liefertage";
            this.lciDeliveryDays.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciOverrideDocumentDate
            // 
            this.lciOverrideDocumentDate.Control = this.cbOverrideDocumentDate;
            this.lciOverrideDocumentDate.Location = new System.Drawing.Point(0, 264);
            this.lciOverrideDocumentDate.Name = "lciOverrideDocumentDate";
            this.lciOverrideDocumentDate.Size = new System.Drawing.Size(496, 24);
            this.lciOverrideDocumentDate.Text = "Belegdatum";
            this.lciOverrideDocumentDate.TextSize = new System.Drawing.Size(110, 13);
            // 
            // lciMemo
            // 
            this.lciMemo.Control = this.txtMemo;
            this.lciMemo.Location = new System.Drawing.Point(0, 288);
            this.lciMemo.Name = "lciMemo";
            this.lciMemo.Size = new System.Drawing.Size(496, 64);
            this.lciMemo.Text = "Memo";
            this.lciMemo.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnSave;
            this.layoutControlItem1.Location = new System.Drawing.Point(220, 372);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(140, 40);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnCancel;
            this.layoutControlItem2.Location = new System.Drawing.Point(360, 372);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(140, 40);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 356);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(496, 16);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // EditInvoiceProcessDialog
            // 
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 432);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditInvoiceProcessDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rechnungsprozess";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditInvoiceProcessDialog_FormClosing);
            this.Load += new System.EventHandler(this.EditInvoiceProcessDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDesignation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSourceDocumentTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDestinationDocumentType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCustomerGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCostCenters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPaymentConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrintProcess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDeliveryNoteDetermination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDeliveryDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOverrideDocumentDate)).EndInit();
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
        private DevExpress.XtraEditors.SpinEdit spinIndex;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbSourceDocumentTypes;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbDestinationDocumentType;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbCustomerGroups;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbCostCenters;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbPaymentConditions;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbPrintProcess;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbDeliveryNoteDetermination;
        private DevExpress.XtraEditors.SpinEdit spinDeliveryDays;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbOverrideDocumentDate;
        private DevExpress.XtraEditors.MemoEdit txtMemo;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lciActive;
        private DevExpress.XtraLayout.LayoutControlItem lciDesignation;
        private DevExpress.XtraLayout.LayoutControlItem lciIndex;
        private DevExpress.XtraLayout.LayoutControlItem lciSourceDocumentTypes;
        private DevExpress.XtraLayout.LayoutControlItem lciDestinationDocumentType;
        private DevExpress.XtraLayout.LayoutControlItem lciCustomerGroups;
        private DevExpress.XtraLayout.LayoutControlItem lciCostCenters;
        private DevExpress.XtraLayout.LayoutControlItem lciPaymentConditions;
        private DevExpress.XtraLayout.LayoutControlItem lciPrintProcess;
        private DevExpress.XtraLayout.LayoutControlItem lciDeliveryNoteDetermination;
        private DevExpress.XtraLayout.LayoutControlItem lciDeliveryDays;
        private DevExpress.XtraLayout.LayoutControlItem lciOverrideDocumentDate;
        private DevExpress.XtraLayout.LayoutControlItem lciMemo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
    }
}
