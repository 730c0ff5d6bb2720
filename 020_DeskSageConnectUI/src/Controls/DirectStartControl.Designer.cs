namespace Desk.SageConnect.UI.Controls
{
    partial class DirectStartControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gcDirectStart = new DevExpress.XtraGrid.GridControl();
            this.directStartTaskBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvDirectStart = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.directStartProviderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcDirectStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.directStartTaskBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDirectStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.directStartProviderBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.gcDirectStart);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1286, 632);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // gcDirectStart
            // 
            this.gcDirectStart.DataSource = this.directStartTaskBindingSource;
            this.gcDirectStart.Location = new System.Drawing.Point(2, 2);
            this.gcDirectStart.MainView = this.gvDirectStart;
            this.gcDirectStart.Name = "gcDirectStart";
            this.gcDirectStart.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1});
            this.gcDirectStart.Size = new System.Drawing.Size(1282, 628);
            this.gcDirectStart.TabIndex = 4;
            this.gcDirectStart.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDirectStart});
            // 
            // directStartTaskBindingSource
            // 
            this.directStartTaskBindingSource.DataSource = typeof(Desk.SageConnect.Core.Models.DirectStartTask);
            // 
            // gvDirectStart
            // 
            this.gvDirectStart.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStart,
            this.colId,
            this.colActive,
            this.colName,
            this.colKey,
            this.colMemo});
            this.gvDirectStart.GridControl = this.gcDirectStart;
            this.gvDirectStart.Name = "gvDirectStart";
            this.gvDirectStart.OptionsCustomization.AllowGroup = false;
            this.gvDirectStart.OptionsMenu.EnableColumnMenu = false;
            this.gvDirectStart.OptionsView.RowAutoHeight = true;
            this.gvDirectStart.OptionsView.ShowAutoFilterRow = true;
            this.gvDirectStart.OptionsView.ShowGroupPanel = false;
            // 
            // colStart
            // 
            this.colStart.Caption = "Starten";
            this.colStart.FieldName = "Start";
            this.colStart.Name = "colStart";
            this.colStart.OptionsColumn.FixedWidth = true;
            this.colStart.Visible = true;
            this.colStart.VisibleIndex = 0;
            this.colStart.Width = 50;
            // 
            // colId
            // 
            this.colId.Caption = "Id";
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.AllowEdit = false;
            this.colId.OptionsColumn.AllowFocus = false;
            this.colId.OptionsColumn.FixedWidth = true;
            this.colId.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.colId.OptionsColumn.ReadOnly = true;
            this.colId.OptionsColumn.TabStop = false;
            this.colId.Visible = true;
            this.colId.VisibleIndex = 1;
            this.colId.Width = 50;
            // 
            // colActive
            // 
            this.colActive.Caption = "Aktiv";
            this.colActive.FieldName = "Active";
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowEdit = false;
            this.colActive.OptionsColumn.AllowFocus = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.colActive.OptionsColumn.ReadOnly = true;
            this.colActive.OptionsColumn.TabStop = false;
            this.colActive.Visible = true;
            this.colActive.VisibleIndex = 2;
            this.colActive.Width = 50;
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.OptionsColumn.TabStop = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 4;
            this.colName.Width = 382;
            // 
            // colKey
            // 
            this.colKey.Caption = "Server";
            this.colKey.FieldName = "Key";
            this.colKey.Name = "colKey";
            this.colKey.OptionsColumn.AllowEdit = false;
            this.colKey.OptionsColumn.AllowFocus = false;
            this.colKey.OptionsColumn.FixedWidth = true;
            this.colKey.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.colKey.OptionsColumn.ReadOnly = true;
            this.colKey.OptionsColumn.TabStop = false;
            this.colKey.Visible = true;
            this.colKey.VisibleIndex = 3;
            this.colKey.Width = 214;
            // 
            // colMemo
            // 
            this.colMemo.Caption = "Memo";
            this.colMemo.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colMemo.FieldName = "Memo";
            this.colMemo.Name = "colMemo";
            this.colMemo.OptionsColumn.AllowEdit = false;
            this.colMemo.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.colMemo.OptionsColumn.TabStop = false;
            this.colMemo.Visible = true;
            this.colMemo.VisibleIndex = 5;
            this.colMemo.Width = 509;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(1286, 632);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gcDirectStart;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1286, 632);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // directStartProviderBindingSource
            // 
            this.directStartProviderBindingSource.DataSource = typeof(Desk.SageConnect.Core.Provider.DirectStartProvider);
            // 
            // DirectStartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "DirectStartControl";
            this.Size = new System.Drawing.Size(1286, 632);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcDirectStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.directStartTaskBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDirectStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.directStartProviderBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraGrid.GridControl gcDirectStart;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDirectStart;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.BindingSource directStartProviderBindingSource;
        private System.Windows.Forms.BindingSource directStartTaskBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colKey;
        private DevExpress.XtraGrid.Columns.GridColumn colMemo;
        private DevExpress.XtraGrid.Columns.GridColumn colStart;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
    }
}
