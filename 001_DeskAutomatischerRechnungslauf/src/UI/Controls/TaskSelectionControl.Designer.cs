namespace Desk.AutomatischerRechnungslauf.UI.Controls
{
	partial class TaskSelectionControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			btnAdd = new DevExpress.XtraEditors.SimpleButton();
			btnEdit = new DevExpress.XtraEditors.SimpleButton();
			btnDelete = new DevExpress.XtraEditors.SimpleButton();
			btnRefresh = new DevExpress.XtraEditors.SimpleButton();
			gridControl = new DevExpress.XtraGrid.GridControl();
			invoiceCreationTaskBindingSource = new System.Windows.Forms.BindingSource(components);
			gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			colId = new DevExpress.XtraGrid.Columns.GridColumn();
			colActive = new DevExpress.XtraGrid.Columns.GridColumn();
			colDesignation = new DevExpress.XtraGrid.Columns.GridColumn();
			colKey = new DevExpress.XtraGrid.Columns.GridColumn();
			colExecutionPeriode = new DevExpress.XtraGrid.Columns.GridColumn();
			colExecuteTime = new DevExpress.XtraGrid.Columns.GridColumn();
			colInterval = new DevExpress.XtraGrid.Columns.GridColumn();
			colTimeFrom = new DevExpress.XtraGrid.Columns.GridColumn();
			colTimeTo = new DevExpress.XtraGrid.Columns.GridColumn();
			colMemo = new DevExpress.XtraGrid.Columns.GridColumn();
			Root = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
			layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(invoiceCreationTaskBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(Root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
			SuspendLayout();
			// 
			// layoutControl1
			// 
			layoutControl1.AllowCustomization = false;
			layoutControl1.Controls.Add(btnAdd);
			layoutControl1.Controls.Add(btnEdit);
			layoutControl1.Controls.Add(btnDelete);
			layoutControl1.Controls.Add(btnRefresh);
			layoutControl1.Controls.Add(gridControl);
			layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			layoutControl1.Location = new System.Drawing.Point(0, 0);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.Root = Root;
			layoutControl1.Size = new System.Drawing.Size(1067, 430);
			layoutControl1.TabIndex = 0;
			layoutControl1.Text = "layoutControl1";
			// 
			// btnAdd
			// 
			btnAdd.Location = new System.Drawing.Point(12, 12);
			btnAdd.MaximumSize = new System.Drawing.Size(136, 36);
			btnAdd.MinimumSize = new System.Drawing.Size(136, 36);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new System.Drawing.Size(136, 36);
			btnAdd.StyleController = layoutControl1;
			btnAdd.TabIndex = 5;
			btnAdd.Text = "Hinzufügen";
			btnAdd.Click += new System.EventHandler(btnAdd_Click);
			// 
			// btnEdit
			// 
			btnEdit.Enabled = false;
			btnEdit.Location = new System.Drawing.Point(152, 12);
			btnEdit.MaximumSize = new System.Drawing.Size(136, 36);
			btnEdit.MinimumSize = new System.Drawing.Size(136, 36);
			btnEdit.Name = "btnEdit";
			btnEdit.Size = new System.Drawing.Size(136, 36);
			btnEdit.StyleController = layoutControl1;
			btnEdit.TabIndex = 6;
			btnEdit.Text = "Bearbeiten";
			btnEdit.Click += new System.EventHandler(btnEdit_Click);
			// 
			// btnDelete
			// 
			btnDelete.Enabled = false;
			btnDelete.Location = new System.Drawing.Point(292, 12);
			btnDelete.MaximumSize = new System.Drawing.Size(136, 36);
			btnDelete.MinimumSize = new System.Drawing.Size(136, 36);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new System.Drawing.Size(136, 36);
			btnDelete.StyleController = layoutControl1;
			btnDelete.TabIndex = 7;
			btnDelete.Text = "Löschen";
			btnDelete.Click += new System.EventHandler(btnDelete_Click);
			// 
			// btnRefresh
			// 
			btnRefresh.Location = new System.Drawing.Point(1017, 12);
			btnRefresh.MaximumSize = new System.Drawing.Size(36, 36);
			btnRefresh.MinimumSize = new System.Drawing.Size(36, 36);
			btnRefresh.Name = "btnRefresh";
			btnRefresh.Size = new System.Drawing.Size(36, 36);
			btnRefresh.StyleController = layoutControl1;
			btnRefresh.TabIndex = 8;
			btnRefresh.Click += new System.EventHandler(btnRefresh_Click);
			// 
			// gridControl
			// 
			gridControl.DataSource = invoiceCreationTaskBindingSource;
			gridControl.Location = new System.Drawing.Point(12, 52);
			gridControl.MainView = gridView;
			gridControl.Name = "gridControl";
			gridControl.Size = new System.Drawing.Size(1043, 366);
			gridControl.TabIndex = 4;
			gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			gridView});
			// 
			// invoiceCreationTaskBindingSource
			// 
			invoiceCreationTaskBindingSource.DataSource = typeof(Desk.AutomatischerRechnungslauf.Core.Models.InvoiceCreationTask);
			// 
			// gridView
			// 
			gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			colId,
			colActive,
			colDesignation,
			colKey,
			colExecutionPeriode,
			colExecuteTime,
			colInterval,
			colTimeFrom,
			colTimeTo,
			colMemo});
			gridView.GridControl = gridControl;
			gridView.Name = "gridView";
			gridView.OptionsBehavior.Editable = false;
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(gridView_SelectionChanged);
			gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(gridView_KeyDown);
			gridView.DoubleClick += new System.EventHandler(gridView_DoubleClick);
			// 
			// colId
			// 
			colId.Caption = "#";
			colId.FieldName = "Id";
			colId.Name = "colId";
			colId.OptionsColumn.FixedWidth = true;
			colId.Visible = true;
			colId.VisibleIndex = 0;
			colId.Width = 50;
			// 
			// colActive
			// 
			colActive.Caption = "Aktiv";
			colActive.FieldName = "Active";
			colActive.Name = "colActive";
			colActive.OptionsColumn.FixedWidth = true;
			colActive.Visible = true;
			colActive.VisibleIndex = 1;
			colActive.Width = 50;
			// 
			// colDesignation
			// 
			colDesignation.Caption = "Bezeichnung";
			colDesignation.FieldName = "Designation";
			colDesignation.Name = "colDesignation";
			colDesignation.Visible = true;
			colDesignation.VisibleIndex = 2;
			colDesignation.Width = 200;
			// 
			// colKey
			// 
			colKey.Caption = "Schlüssel";
			colKey.FieldName = "Key";
			colKey.Name = "colKey";
			colKey.Visible = true;
			colKey.VisibleIndex = 3;
			colKey.Width = 120;
			// 
			// colExecutionPeriode
			// 
			colExecutionPeriode.Caption = "Zeitraum";
			colExecutionPeriode.FieldName = "ExecutionPeriode";
			colExecutionPeriode.Name = "colExecutionPeriode";
			colExecutionPeriode.Visible = true;
			colExecutionPeriode.VisibleIndex = 4;
			colExecutionPeriode.Width = 90;
			// 
			// colExecuteTime
			// 
			colExecuteTime.Caption = "Ausführung";
			colExecuteTime.FieldName = "ExecuteTime";
			colExecuteTime.Name = "colExecuteTime";
			colExecuteTime.Visible = true;
			colExecuteTime.VisibleIndex = 5;
			colExecuteTime.Width = 90;
			// 
			// colInterval
			// 
			colInterval.Caption = "Intervall / Uhrzeit";
			colInterval.FieldName = "Interval";
			colInterval.Name = "colInterval";
			colInterval.Visible = true;
			colInterval.VisibleIndex = 6;
			colInterval.Width = 110;
			// 
			// colTimeFrom
			// 
			colTimeFrom.Caption = "Von";
			colTimeFrom.FieldName = "TimeFrom";
			colTimeFrom.Name = "colTimeFrom";
			colTimeFrom.OptionsColumn.FixedWidth = true;
			colTimeFrom.Visible = true;
			colTimeFrom.VisibleIndex = 7;
			colTimeFrom.Width = 60;
			// 
			// colTimeTo
			// 
			colTimeTo.Caption = "Bis";
			colTimeTo.FieldName = "TimeTo";
			colTimeTo.Name = "colTimeTo";
			colTimeTo.OptionsColumn.FixedWidth = true;
			colTimeTo.Visible = true;
			colTimeTo.VisibleIndex = 8;
			colTimeTo.Width = 60;
			// 
			// colMemo
			// 
			colMemo.FieldName = "Memo";
			colMemo.Name = "colMemo";
			colMemo.Visible = true;
			colMemo.VisibleIndex = 9;
			colMemo.Width = 180;
			// 
			// Root
			// 
			Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			layoutControlItem1,
			layoutControlItem2,
			layoutControlItem3,
			layoutControlItem4,
			layoutControlItem5,
			emptySpaceItem1});
			Root.Name = "Root";
			Root.Size = new System.Drawing.Size(1067, 430);
			Root.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = gridControl;
			layoutControlItem1.Location = new System.Drawing.Point(0, 40);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new System.Drawing.Size(1047, 370);
			layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.Control = btnAdd;
			layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new System.Drawing.Size(140, 40);
			layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			layoutControlItem3.Control = btnEdit;
			layoutControlItem3.Location = new System.Drawing.Point(140, 0);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new System.Drawing.Size(140, 40);
			layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			layoutControlItem4.Control = btnDelete;
			layoutControlItem4.Location = new System.Drawing.Point(280, 0);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new System.Drawing.Size(140, 40);
			layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			layoutControlItem5.Control = btnRefresh;
			layoutControlItem5.Location = new System.Drawing.Point(1005, 0);
			layoutControlItem5.Name = "layoutControlItem5";
			layoutControlItem5.Size = new System.Drawing.Size(40, 40);
			layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem5.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new System.Drawing.Point(420, 0);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new System.Drawing.Size(585, 40);
			emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// TaskSelectionControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(layoutControl1);
			Name = "TaskSelectionControl";
			Size = new System.Drawing.Size(1067, 430);
			((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
			layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(invoiceCreationTaskBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(Root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
			ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup Root;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnRefresh;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private System.Windows.Forms.BindingSource invoiceCreationTaskBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colId;
		private DevExpress.XtraGrid.Columns.GridColumn colActive;
		private DevExpress.XtraGrid.Columns.GridColumn colDesignation;
		private DevExpress.XtraGrid.Columns.GridColumn colKey;
		private DevExpress.XtraGrid.Columns.GridColumn colExecutionPeriode;
		private DevExpress.XtraGrid.Columns.GridColumn colExecuteTime;
		private DevExpress.XtraGrid.Columns.GridColumn colInterval;
		private DevExpress.XtraGrid.Columns.GridColumn colTimeFrom;
		private DevExpress.XtraGrid.Columns.GridColumn colTimeTo;
		private DevExpress.XtraGrid.Columns.GridColumn colMemo;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
	}
}
