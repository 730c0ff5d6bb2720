namespace Desk.AutomatischerRechnungslauf.UI.Controls
{
	partial class PrintProcessSelectionControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintProcessSelectionControl));
			layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			btnRefresh = new DevExpress.XtraEditors.SimpleButton();
			btnDelete = new DevExpress.XtraEditors.SimpleButton();
			btnCopie = new DevExpress.XtraEditors.SimpleButton();
			btnEdit = new DevExpress.XtraEditors.SimpleButton();
			gridControl = new DevExpress.XtraGrid.GridControl();
			printProcessBindingSource = new System.Windows.Forms.BindingSource(components);
			gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			colId = new DevExpress.XtraGrid.Columns.GridColumn();
			colMandant = new DevExpress.XtraGrid.Columns.GridColumn();
			colDesignation = new DevExpress.XtraGrid.Columns.GridColumn();
			colActive = new DevExpress.XtraGrid.Columns.GridColumn();
			colMemo = new DevExpress.XtraGrid.Columns.GridColumn();
			colPrinting = new DevExpress.XtraGrid.Columns.GridColumn();
			colPrinterName = new DevExpress.XtraGrid.Columns.GridColumn();
			colMailing = new DevExpress.XtraGrid.Columns.GridColumn();
			colOverrideMailReceiver = new DevExpress.XtraGrid.Columns.GridColumn();
			colPrintFallback = new DevExpress.XtraGrid.Columns.GridColumn();
			colSaveFileLocal = new DevExpress.XtraGrid.Columns.GridColumn();
			btnAdd = new DevExpress.XtraEditors.SimpleButton();
			Root = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
			layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(printProcessBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(Root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
			SuspendLayout();
			// 
			// layoutControl1
			// 
			layoutControl1.AllowCustomization = false;
			layoutControl1.Controls.Add(btnRefresh);
			layoutControl1.Controls.Add(btnDelete);
			layoutControl1.Controls.Add(btnCopie);
			layoutControl1.Controls.Add(btnEdit);
			layoutControl1.Controls.Add(gridControl);
			layoutControl1.Controls.Add(btnAdd);
			layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			layoutControl1.Location = new System.Drawing.Point(0, 0);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.Root = Root;
			layoutControl1.Size = new System.Drawing.Size(1067, 430);
			layoutControl1.TabIndex = 0;
			layoutControl1.Text = "layoutControl1";
			// 
			// btnRefresh
			// 
			btnRefresh.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRefresh.ImageOptions.SvgImage")));
			btnRefresh.Location = new System.Drawing.Point(1017, 12);
			btnRefresh.MaximumSize = new System.Drawing.Size(36, 36);
			btnRefresh.MinimumSize = new System.Drawing.Size(36, 36);
			btnRefresh.Name = "btnRefresh";
			btnRefresh.Size = new System.Drawing.Size(36, 36);
			btnRefresh.StyleController = layoutControl1;
			btnRefresh.TabIndex = 10;
			btnRefresh.Click += new System.EventHandler(btnRefresh_Click);
			// 
			// btnDelete
			// 
			btnDelete.Enabled = false;
			btnDelete.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnDelete.ImageOptions.SvgImage")));
			btnDelete.Location = new System.Drawing.Point(432, 12);
			btnDelete.MaximumSize = new System.Drawing.Size(136, 36);
			btnDelete.MinimumSize = new System.Drawing.Size(136, 36);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new System.Drawing.Size(136, 36);
			btnDelete.StyleController = layoutControl1;
			btnDelete.TabIndex = 8;
			btnDelete.Text = "Löschen";
			btnDelete.Click += new System.EventHandler(btnDelete_Click);
			// 
			// btnCopie
			// 
			btnCopie.Enabled = false;
			btnCopie.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCopie.ImageOptions.SvgImage")));
			btnCopie.Location = new System.Drawing.Point(292, 12);
			btnCopie.MaximumSize = new System.Drawing.Size(136, 36);
			btnCopie.MinimumSize = new System.Drawing.Size(136, 36);
			btnCopie.Name = "btnCopie";
			btnCopie.Size = new System.Drawing.Size(136, 36);
			btnCopie.StyleController = layoutControl1;
			btnCopie.TabIndex = 7;
			btnCopie.Text = "Kopieren";
			btnCopie.Click += new System.EventHandler(btnCopie_Click);
			// 
			// btnEdit
			// 
			btnEdit.Enabled = false;
			btnEdit.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnEdit.ImageOptions.SvgImage")));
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
			// gridControl
			// 
			gridControl.DataSource = printProcessBindingSource;
			gridControl.Location = new System.Drawing.Point(12, 52);
			gridControl.MainView = gridView;
			gridControl.Name = "gridControl";
			gridControl.Size = new System.Drawing.Size(1043, 366);
			gridControl.TabIndex = 4;
			gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			gridView});
			// 
			// printProcessBindingSource
			// 
			printProcessBindingSource.DataSource = typeof(Desk.AutomatischerRechnungslauf.Core.Models.PrintProcess);
			// 
			// gridView
			// 
			gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			colId,
			colMandant,
			colDesignation,
			colActive,
			colMemo,
			colPrinting,
			colPrinterName,
			colMailing,
			colOverrideMailReceiver,
			colPrintFallback,
			colSaveFileLocal});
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
			// colMandant
			// 
			colMandant.FieldName = "Mandant";
			colMandant.Name = "colMandant";
			// 
			// colDesignation
			// 
			colDesignation.Caption = "Bezeichnung";
			colDesignation.FieldName = "Designation";
			colDesignation.Name = "colDesignation";
			colDesignation.Visible = true;
			colDesignation.VisibleIndex = 2;
			colDesignation.Width = 151;
			// 
			// colActive
			// 
			colActive.Caption = "Aktiv";
			colActive.FieldName = "Active";
			colActive.Name = "colActive";
			colActive.OptionsColumn.FixedWidth = true;
			colActive.Visible = true;
			colActive.VisibleIndex = 1;
			// 
			// colMemo
			// 
			colMemo.FieldName = "Memo";
			colMemo.Name = "colMemo";
			colMemo.Visible = true;
			colMemo.VisibleIndex = 9;
			colMemo.Width = 179;
			// 
			// colPrinting
			// 
			colPrinting.Caption = "Drucken";
			colPrinting.FieldName = "Printing";
			colPrinting.Name = "colPrinting";
			colPrinting.OptionsColumn.FixedWidth = true;
			colPrinting.Visible = true;
			colPrinting.VisibleIndex = 3;
			// 
			// colPrinterName
			// 
			colPrinterName.Caption = "Drucker";
			colPrinterName.FieldName = "PrinterName";
			colPrinterName.Name = "colPrinterName";
			colPrinterName.Visible = true;
			colPrinterName.VisibleIndex = 4;
			colPrinterName.Width = 56;
			// 
			// colMailing
			// 
			colMailing.Caption = "E-Mail";
			colMailing.FieldName = "Mailing";
			colMailing.Name = "colMailing";
			colMailing.OptionsColumn.FixedWidth = true;
			colMailing.Visible = true;
			colMailing.VisibleIndex = 5;
			// 
			// colOverrideMailReceiver
			// 
			colOverrideMailReceiver.Caption = "E-Mail Empfänger";
			colOverrideMailReceiver.FieldName = "OverrideMailReceiver";
			colOverrideMailReceiver.Name = "colOverrideMailReceiver";
			colOverrideMailReceiver.Visible = true;
			colOverrideMailReceiver.VisibleIndex = 6;
			colOverrideMailReceiver.Width = 91;
			// 
			// colPrintFallback
			// 
			colPrintFallback.Caption = "Druck bei E-Mail Fehler ausführen";
			colPrintFallback.FieldName = "PrintFallback";
			colPrintFallback.Name = "colPrintFallback";
			colPrintFallback.Visible = true;
			colPrintFallback.VisibleIndex = 7;
			colPrintFallback.Width = 179;
			// 
			// colSaveFileLocal
			// 
			colSaveFileLocal.Caption = "Lokale Datei";
			colSaveFileLocal.FieldName = "SaveFileLocal";
			colSaveFileLocal.Name = "colSaveFileLocal";
			colSaveFileLocal.OptionsColumn.AllowEdit = false;
			colSaveFileLocal.OptionsColumn.FixedWidth = true;
			colSaveFileLocal.Visible = true;
			colSaveFileLocal.VisibleIndex = 8;
			colSaveFileLocal.Width = 85;
			// 
			// btnAdd
			// 
			btnAdd.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAdd.ImageOptions.SvgImage")));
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
			// Root
			// 
			Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			layoutControlItem1,
			layoutControlItem2,
			emptySpaceItem2,
			layoutControlItem3,
			layoutControlItem4,
			layoutControlItem5,
			layoutControlItem6});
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
			// emptySpaceItem2
			// 
			emptySpaceItem2.AllowHotTrack = false;
			emptySpaceItem2.Location = new System.Drawing.Point(560, 0);
			emptySpaceItem2.Name = "emptySpaceItem2";
			emptySpaceItem2.Size = new System.Drawing.Size(445, 40);
			emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem3
			// 
			layoutControlItem3.Control = btnEdit;
			layoutControlItem3.Location = new System.Drawing.Point(140, 0);
			layoutControlItem3.MaxSize = new System.Drawing.Size(140, 40);
			layoutControlItem3.MinSize = new System.Drawing.Size(140, 40);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new System.Drawing.Size(140, 40);
			layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			layoutControlItem4.Control = btnCopie;
			layoutControlItem4.Location = new System.Drawing.Point(280, 0);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new System.Drawing.Size(140, 40);
			layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			layoutControlItem5.Control = btnDelete;
			layoutControlItem5.Location = new System.Drawing.Point(420, 0);
			layoutControlItem5.Name = "layoutControlItem5";
			layoutControlItem5.Size = new System.Drawing.Size(140, 40);
			layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			layoutControlItem6.Control = btnRefresh;
			layoutControlItem6.Location = new System.Drawing.Point(1005, 0);
			layoutControlItem6.Name = "layoutControlItem6";
			layoutControlItem6.Size = new System.Drawing.Size(42, 40);
			layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem6.TextVisible = false;
			// 
			// PrintProcessSelectionControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(layoutControl1);
			Name = "PrintProcessSelectionControl";
			Size = new System.Drawing.Size(1067, 430);
			((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
			layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(printProcessBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(Root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
			ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup Root;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnCopie;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private System.Windows.Forms.BindingSource printProcessBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colId;
		private DevExpress.XtraGrid.Columns.GridColumn colMandant;
		private DevExpress.XtraGrid.Columns.GridColumn colDesignation;
		private DevExpress.XtraGrid.Columns.GridColumn colActive;
		private DevExpress.XtraGrid.Columns.GridColumn colMemo;
		private DevExpress.XtraGrid.Columns.GridColumn colPrinting;
		private DevExpress.XtraGrid.Columns.GridColumn colMailing;
		private DevExpress.XtraGrid.Columns.GridColumn colOverrideMailReceiver;
		private DevExpress.XtraGrid.Columns.GridColumn colPrintFallback;
		private DevExpress.XtraEditors.SimpleButton btnRefresh;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraGrid.Columns.GridColumn colPrinterName;
		private DevExpress.XtraGrid.Columns.GridColumn colSaveFileLocal;
	}
}
