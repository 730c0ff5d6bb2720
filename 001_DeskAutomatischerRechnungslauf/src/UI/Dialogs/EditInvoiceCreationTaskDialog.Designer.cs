namespace Desk.AutomatischerRechnungslauf.UI.Dialogs
{
    partial class EditInvoiceCreationTaskDialog
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditInvoiceCreationTaskDialog));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.teTime = new DevExpress.XtraEditors.TimeEdit();
            this.teTimeFrom = new DevExpress.XtraEditors.TimeEdit();
            this.teTimeTo = new DevExpress.XtraEditors.TimeEdit();
            this.clbProcesses = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.cbMonthly = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbWeekly = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbTypesTime = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.weekDaysCheckEdit1 = new DevExpress.XtraScheduler.UI.WeekDaysCheckEdit();
            this.txtDesignation = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.ceActive = new DevExpress.XtraEditors.CheckEdit();
            this.cbKey = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbTypeDay = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.txtMemo = new DevExpress.XtraEditors.MemoEdit();
            this.txtInterval = new DevExpress.XtraEditors.SpinEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDaily = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciWeekly = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMonthly = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciInterval = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTimeFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTimeTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTimeFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTimeTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbProcesses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMonthly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWeekly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypesTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weekDaysCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesignation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDaily)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWeekly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMonthly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.teTime);
            this.layoutControl1.Controls.Add(this.teTimeFrom);
            this.layoutControl1.Controls.Add(this.teTimeTo);
            this.layoutControl1.Controls.Add(this.clbProcesses);
            this.layoutControl1.Controls.Add(this.cbMonthly);
            this.layoutControl1.Controls.Add(this.cbWeekly);
            this.layoutControl1.Controls.Add(this.cbTypesTime);
            this.layoutControl1.Controls.Add(this.weekDaysCheckEdit1);
            this.layoutControl1.Controls.Add(this.txtDesignation);
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.btnSave);
            this.layoutControl1.Controls.Add(this.ceActive);
            this.layoutControl1.Controls.Add(this.cbKey);
            this.layoutControl1.Controls.Add(this.cbTypeDay);
            this.layoutControl1.Controls.Add(this.txtMemo);
            this.layoutControl1.Controls.Add(this.txtInterval);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(773, 490);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // teTime
            // 
            this.teTime.EditValue = new System.DateTime(2016, 11, 29, 0, 0, 0, 0);
            this.teTime.Location = new System.Drawing.Point(96, 390);
            this.teTime.MaximumSize = new System.Drawing.Size(75, 0);
            this.teTime.MinimumSize = new System.Drawing.Size(75, 0);
            this.teTime.Name = "teTime";
            this.teTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teTime.Properties.DisplayFormat.FormatString = "t";
            this.teTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.teTime.Properties.EditFormat.FormatString = "t";
            this.teTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.teTime.Properties.MaskSettings.Set("mask", "t");
            this.teTime.Size = new System.Drawing.Size(75, 20);
            this.teTime.StyleController = this.layoutControl1;
            this.teTime.TabIndex = 21;
            // 
            // teTimeFrom
            // 
            this.teTimeFrom.EditValue = new System.DateTime(2016, 11, 29, 0, 0, 0, 0);
            this.teTimeFrom.Location = new System.Drawing.Point(96, 366);
            this.teTimeFrom.MaximumSize = new System.Drawing.Size(75, 0);
            this.teTimeFrom.MinimumSize = new System.Drawing.Size(75, 0);
            this.teTimeFrom.Name = "teTimeFrom";
            this.teTimeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teTimeFrom.Properties.DisplayFormat.FormatString = "t";
            this.teTimeFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.teTimeFrom.Properties.EditFormat.FormatString = "t";
            this.teTimeFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.teTimeFrom.Properties.MaskSettings.Set("mask", "t");
            this.teTimeFrom.Size = new System.Drawing.Size(75, 20);
            this.teTimeFrom.StyleController = this.layoutControl1;
            this.teTimeFrom.TabIndex = 19;
            // 
            // teTimeTo
            // 
            this.teTimeTo.EditValue = new System.DateTime(2016, 11, 29, 0, 0, 0, 0);
            this.teTimeTo.Location = new System.Drawing.Point(193, 366);
            this.teTimeTo.MaximumSize = new System.Drawing.Size(75, 0);
            this.teTimeTo.MinimumSize = new System.Drawing.Size(75, 0);
            this.teTimeTo.Name = "teTimeTo";
            this.teTimeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teTimeTo.Properties.DisplayFormat.FormatString = "t";
            this.teTimeTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.teTimeTo.Properties.EditFormat.FormatString = "t";
            this.teTimeTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.teTimeTo.Properties.MaskSettings.Set("mask", "t");
            this.teTimeTo.Size = new System.Drawing.Size(75, 20);
            this.teTimeTo.StyleController = this.layoutControl1;
            this.teTimeTo.TabIndex = 18;
            // 
            // clbProcesses
            // 
            this.clbProcesses.Location = new System.Drawing.Point(449, 172);
            this.clbProcesses.MaximumSize = new System.Drawing.Size(300, 0);
            this.clbProcesses.MinimumSize = new System.Drawing.Size(300, 186);
            this.clbProcesses.Name = "clbProcesses";
            this.clbProcesses.Size = new System.Drawing.Size(300, 238);
            this.clbProcesses.StyleController = this.layoutControl1;
            this.clbProcesses.TabIndex = 17;
            // 
            // cbMonthly
            // 
            this.cbMonthly.EditValue = "";
            this.cbMonthly.Location = new System.Drawing.Point(96, 220);
            this.cbMonthly.MaximumSize = new System.Drawing.Size(325, 0);
            this.cbMonthly.MinimumSize = new System.Drawing.Size(325, 0);
            this.cbMonthly.Name = "cbMonthly";
            this.cbMonthly.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMonthly.Properties.SeparatorChar = ';';
            this.cbMonthly.Size = new System.Drawing.Size(325, 20);
            this.cbMonthly.StyleController = this.layoutControl1;
            this.cbMonthly.TabIndex = 15;
            // 
            // cbWeekly
            // 
            this.cbWeekly.EditValue = "";
            this.cbWeekly.Location = new System.Drawing.Point(96, 196);
            this.cbWeekly.MaximumSize = new System.Drawing.Size(325, 0);
            this.cbWeekly.MinimumSize = new System.Drawing.Size(325, 0);
            this.cbWeekly.Name = "cbWeekly";
            this.cbWeekly.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbWeekly.Properties.SeparatorChar = ';';
            this.cbWeekly.Size = new System.Drawing.Size(325, 20);
            this.cbWeekly.StyleController = this.layoutControl1;
            this.cbWeekly.TabIndex = 14;
            // 
            // cbTypesTime
            // 
            this.cbTypesTime.Location = new System.Drawing.Point(96, 318);
            this.cbTypesTime.MaximumSize = new System.Drawing.Size(150, 0);
            this.cbTypesTime.MinimumSize = new System.Drawing.Size(150, 0);
            this.cbTypesTime.Name = "cbTypesTime";
            this.cbTypesTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTypesTime.Size = new System.Drawing.Size(150, 20);
            this.cbTypesTime.StyleController = this.layoutControl1;
            this.cbTypesTime.TabIndex = 13;
            this.cbTypesTime.EditValueChanged += new System.EventHandler(this.cbTypesTime_EditValueChanged);
            // 
            // weekDaysCheckEdit1
            // 
            this.weekDaysCheckEdit1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.weekDaysCheckEdit1.Appearance.Options.UseBackColor = true;
            this.weekDaysCheckEdit1.FirstDayOfWeek = DevExpress.XtraScheduler.FirstDayOfWeek.Monday;
            this.weekDaysCheckEdit1.Location = new System.Drawing.Point(96, 244);
            this.weekDaysCheckEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.weekDaysCheckEdit1.MaximumSize = new System.Drawing.Size(325, 0);
            this.weekDaysCheckEdit1.MinimumSize = new System.Drawing.Size(325, 0);
            this.weekDaysCheckEdit1.Name = "weekDaysCheckEdit1";
            this.weekDaysCheckEdit1.Size = new System.Drawing.Size(325, 20);
            this.weekDaysCheckEdit1.TabIndex = 12;
            this.weekDaysCheckEdit1.UseAbbreviatedDayNames = true;
            this.weekDaysCheckEdit1.WeekDays = DevExpress.XtraScheduler.WeekDays.Workdays;
            // 
            // txtDesignation
            // 
            this.txtDesignation.Location = new System.Drawing.Point(96, 74);
            this.txtDesignation.MaximumSize = new System.Drawing.Size(325, 0);
            this.txtDesignation.MinimumSize = new System.Drawing.Size(325, 0);
            this.txtDesignation.Name = "txtDesignation";
            this.txtDesignation.Properties.MaxLength = 250;
            this.txtDesignation.Size = new System.Drawing.Size(325, 20);
            this.txtDesignation.StyleController = this.layoutControl1;
            this.txtDesignation.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCancel.ImageOptions.SvgImage")));
            this.btnCancel.Location = new System.Drawing.Point(625, 426);
            this.btnCancel.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(136, 36);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Abbrechen";
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSave.ImageOptions.SvgImage")));
            this.btnSave.Location = new System.Drawing.Point(485, 426);
            this.btnSave.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnSave.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(136, 36);
            this.btnSave.StyleController = this.layoutControl1;
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Speichern";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ceActive
            // 
            this.ceActive.Location = new System.Drawing.Point(96, 50);
            this.ceActive.Name = "ceActive";
            this.ceActive.Properties.Caption = "Aktiv";
            this.ceActive.Size = new System.Drawing.Size(325, 20);
            this.ceActive.StyleController = this.layoutControl1;
            this.ceActive.TabIndex = 8;
            // 
            // cbKey
            // 
            this.cbKey.Location = new System.Drawing.Point(96, 98);
            this.cbKey.MaximumSize = new System.Drawing.Size(325, 0);
            this.cbKey.MinimumSize = new System.Drawing.Size(325, 0);
            this.cbKey.Name = "cbKey";
            this.cbKey.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbKey.Size = new System.Drawing.Size(325, 20);
            this.cbKey.StyleController = this.layoutControl1;
            this.cbKey.TabIndex = 10;
            this.cbKey.Visible = false;
            // 
            // cbTypeDay
            // 
            this.cbTypeDay.Location = new System.Drawing.Point(96, 172);
            this.cbTypeDay.MaximumSize = new System.Drawing.Size(150, 0);
            this.cbTypeDay.MinimumSize = new System.Drawing.Size(150, 0);
            this.cbTypeDay.Name = "cbTypeDay";
            this.cbTypeDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTypeDay.Size = new System.Drawing.Size(150, 20);
            this.cbTypeDay.StyleController = this.layoutControl1;
            this.cbTypeDay.TabIndex = 11;
            this.cbTypeDay.EditValueChanged += new System.EventHandler(this.cbTypeDay_EditValueChanged);
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(449, 50);
            this.txtMemo.MaximumSize = new System.Drawing.Size(300, 0);
            this.txtMemo.MinimumSize = new System.Drawing.Size(300, 68);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(300, 68);
            this.txtMemo.StyleController = this.layoutControl1;
            this.txtMemo.TabIndex = 16;
            // 
            // txtInterval
            // 
            this.txtInterval.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.txtInterval.Location = new System.Drawing.Point(96, 342);
            this.txtInterval.MaximumSize = new System.Drawing.Size(75, 0);
            this.txtInterval.MinimumSize = new System.Drawing.Size(75, 0);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtInterval.Properties.DisplayFormat.FormatString = "f0";
            this.txtInterval.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtInterval.Properties.EditFormat.FormatString = "f0";
            this.txtInterval.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtInterval.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.txtInterval.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.txtInterval.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.txtInterval.Properties.MinValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.txtInterval.Size = new System.Drawing.Size(75, 20);
            this.txtInterval.StyleController = this.layoutControl1;
            this.txtInterval.TabIndex = 20;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.layoutControlGroup3,
            this.layoutControlGroup4,
            this.layoutControlGroup1,
            this.layoutControlGroup2,
            this.layoutControlGroup5});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(773, 490);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnSave;
            this.layoutControlItem1.Location = new System.Drawing.Point(473, 414);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(140, 56);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnCancel;
            this.layoutControlItem2.Location = new System.Drawing.Point(613, 414);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(140, 56);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 414);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(473, 56);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(425, 122);
            this.layoutControlGroup3.Text = "Allgemein";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.ceActive;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(401, 24);
            this.layoutControlItem3.Text = " ";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.txtDesignation;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(401, 24);
            this.layoutControlItem4.Text = "Bezeichnung";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.cbKey;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(401, 24);
            this.layoutControlItem5.Text = "Schlüssel";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(60, 13);
            this.layoutControlItem5.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7});
            this.layoutControlGroup4.Location = new System.Drawing.Point(425, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(328, 122);
            this.layoutControlGroup4.Text = "Memo";
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.txtMemo;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(304, 72);
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.lciDaily,
            this.lciWeekly,
            this.lciMonthly});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 122);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(425, 146);
            this.layoutControlGroup1.Text = "Tage";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.cbTypeDay;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(401, 24);
            this.layoutControlItem6.Text = "Typ";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(60, 13);
            // 
            // lciDaily
            // 
            this.lciDaily.Control = this.weekDaysCheckEdit1;
            this.lciDaily.Location = new System.Drawing.Point(0, 72);
            this.lciDaily.Name = "lciDaily";
            this.lciDaily.Size = new System.Drawing.Size(401, 24);
            this.lciDaily.Text = " ";
            this.lciDaily.TextSize = new System.Drawing.Size(60, 13);
            // 
            // lciWeekly
            // 
            this.lciWeekly.Control = this.cbWeekly;
            this.lciWeekly.Location = new System.Drawing.Point(0, 24);
            this.lciWeekly.Name = "lciWeekly";
            this.lciWeekly.Size = new System.Drawing.Size(401, 24);
            this.lciWeekly.Text = " ";
            this.lciWeekly.TextSize = new System.Drawing.Size(60, 13);
            this.lciWeekly.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lciMonthly
            // 
            this.lciMonthly.Control = this.cbMonthly;
            this.lciMonthly.Location = new System.Drawing.Point(0, 48);
            this.lciMonthly.Name = "lciMonthly";
            this.lciMonthly.Size = new System.Drawing.Size(401, 24);
            this.lciMonthly.Text = " ";
            this.lciMonthly.TextSize = new System.Drawing.Size(60, 13);
            this.lciMonthly.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.lciInterval,
            this.lciTimeFrom,
            this.lciTimeTo,
            this.lciTime});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 268);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(425, 146);
            this.layoutControlGroup2.Text = "Uhrzeit";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.cbTypesTime;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(401, 24);
            this.layoutControlItem8.Text = "Typ";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(60, 13);
            // 
            // lciInterval
            // 
            this.lciInterval.Control = this.txtInterval;
            this.lciInterval.Location = new System.Drawing.Point(0, 24);
            this.lciInterval.Name = "lciInterval";
            this.lciInterval.Size = new System.Drawing.Size(401, 24);
            this.lciInterval.Text = " ";
            this.lciInterval.TextSize = new System.Drawing.Size(60, 13);
            this.lciInterval.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lciTimeFrom
            // 
            this.lciTimeFrom.Control = this.teTimeFrom;
            this.lciTimeFrom.Location = new System.Drawing.Point(0, 48);
            this.lciTimeFrom.Name = "lciTimeFrom";
            this.lciTimeFrom.Size = new System.Drawing.Size(151, 24);
            this.lciTimeFrom.Text = " ";
            this.lciTimeFrom.TextSize = new System.Drawing.Size(60, 13);
            this.lciTimeFrom.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lciTimeTo
            // 
            this.lciTimeTo.Control = this.teTimeTo;
            this.lciTimeTo.Location = new System.Drawing.Point(151, 48);
            this.lciTimeTo.Name = "lciTimeTo";
            this.lciTimeTo.Size = new System.Drawing.Size(250, 24);
            this.lciTimeTo.Text = "bis";
            this.lciTimeTo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lciTimeTo.TextSize = new System.Drawing.Size(13, 13);
            this.lciTimeTo.TextToControlDistance = 5;
            this.lciTimeTo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lciTime
            // 
            this.lciTime.Control = this.teTime;
            this.lciTime.Location = new System.Drawing.Point(0, 72);
            this.lciTime.Name = "lciTime";
            this.lciTime.Size = new System.Drawing.Size(401, 24);
            this.lciTime.Text = " ";
            this.lciTime.TextSize = new System.Drawing.Size(60, 13);
            this.lciTime.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem9});
            this.layoutControlGroup5.Location = new System.Drawing.Point(425, 122);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(328, 292);
            this.layoutControlGroup5.Text = "Rechnungsprozess";
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.clbProcesses;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(304, 242);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // EditInvoiceCreationTaskDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(773, 490);
            this.Controls.Add(this.layoutControl1);
            this.IconOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("EditInvoiceCreationTaskDialog.IconOptions.SvgImage")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditInvoiceCreationTaskDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Task - Bearbeiten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditInvoiceCreationTaskDialog_FormClosing);
            this.Load += new System.EventHandler(this.EditTaskDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTimeFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTimeTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbProcesses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMonthly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWeekly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypesTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weekDaysCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesignation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDaily)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWeekly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMonthly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        internal DevExpress.XtraEditors.TimeEdit teTime;
        internal DevExpress.XtraEditors.TimeEdit teTimeFrom;
        internal DevExpress.XtraEditors.TimeEdit teTimeTo;
        private DevExpress.XtraEditors.CheckedListBoxControl clbProcesses;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbMonthly;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbWeekly;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbTypesTime;
        private DevExpress.XtraScheduler.UI.WeekDaysCheckEdit weekDaysCheckEdit1;
        private DevExpress.XtraEditors.TextEdit txtDesignation;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.CheckEdit ceActive;
        private DevExpress.XtraEditors.ComboBoxEdit cbKey;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbTypeDay;
        private DevExpress.XtraEditors.MemoEdit txtMemo;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem lciDaily;
        private DevExpress.XtraLayout.LayoutControlItem lciWeekly;
        private DevExpress.XtraLayout.LayoutControlItem lciMonthly;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem lciInterval;
        private DevExpress.XtraLayout.LayoutControlItem lciTimeFrom;
        private DevExpress.XtraLayout.LayoutControlItem lciTimeTo;
        private DevExpress.XtraLayout.LayoutControlItem lciTime;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.SpinEdit txtInterval;
    }
}
