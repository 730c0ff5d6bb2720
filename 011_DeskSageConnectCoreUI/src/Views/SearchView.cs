/*
 * Builds a search dialog whose title and column captions come from a SearchViewModel. When the
 * search button is clicked or Return is pressed, it runs the model's SearchFor delegate on the
 * typed text and binds the returned list to a read-only grid. Result is always the grid's focused
 * row, read afresh on each access. A double-click on a row or OK closes with DialogResult.OK, and
 * the closing handler refuses OK while no row is focused, so a caller that gets OK can rely on
 * Result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Desk.SageConnect.Core.UI.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Desk.SageConnect.Core.UI.Views
{
    /// <summary>
    /// Suchdialog: sucht über model.SearchFor und zeigt die Treffer mit den Spaltenüberschriften
    /// des Models. Result ist die gewählte Zeile.
    /// </summary>
    public class SearchView : XtraForm
    {
        /// <summary>
        /// Kept for Search, which calls SearchFor on every search.
        /// </summary>
        private readonly SearchViewModel _model;

        private IContainer components;
        private ButtonEdit btnSearch;
        private DevExpress.XtraGrid.GridControl gcSearch;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSearch;
        private DevExpress.XtraGrid.Columns.GridColumn colKey;
        private DevExpress.XtraGrid.Columns.GridColumn colValue1;
        private DevExpress.XtraGrid.Columns.GridColumn colValue2;
        private DevExpress.XtraGrid.Columns.GridColumn colValue3;
        private DevExpress.XtraGrid.Columns.GridColumn colValue4;
        private DevExpress.XtraGrid.Columns.GridColumn colValue5;
        private PanelControl pnlButtons;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private BindingSource searchViewResultBindingSource;

        /// <summary>
        /// Null when the grid is empty or nothing is focused, for example before the first search.
        /// </summary>
        public SearchViewResult Result => gvSearch.GetFocusedRow() as SearchViewResult;

        /// <summary>
        /// InitializeComponent shows only Key and Value1, so Value2 to Value5 appear only when the
        /// model's matching flag is true.
        /// </summary>
        public SearchView(SearchViewModel model)
        {
            InitializeComponent();
            _model = model;

            this.Text = "Suche " + model.Name;
            colKey.Caption = model.DesignationKey;
            colValue1.Caption = model.Desgination1;
            colValue2.Caption = model.Desgination2;
            colValue3.Caption = model.Desgination3;
            colValue4.Caption = model.Desgination4;
            colValue5.Caption = model.Desgination5;
            colValue2.Visible = model.Desgination2Visible;
            colValue3.Visible = model.Desgination3Visible;
            colValue4.Visible = model.Desgination4Visible;
            colValue5.Visible = model.Desgination5Visible;
        }

        /// <summary>
        /// The grid shows whatever the model's search returns for the current text; an empty text
        /// is passed on as is, and the search decides what it means.
        /// </summary>
        private void Search()
        {
            // With no SearchFor the call yields null and the grid is emptied instead of throwing;
            // ResetBindings(true) makes the grid re-read even if the same list instance comes
            // back.
            searchViewResultBindingSource.DataSource = _model.SearchFor?.Invoke(btnSearch.Text);
            searchViewResultBindingSource.ResetBindings(true);
        }

        private void btnSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            Search();
        }

        private void btnSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return starts a search; all other keys are left to the editor.
            if (e.KeyCode == Keys.Return)
            {
                Search();
            }
        }

        /// <summary>
        /// Closes only when a row is focused, so an empty grid ignores double-clicks.
        /// </summary>
        private void gvSearch_DoubleClick(object sender, EventArgs e)
        {
            if (Result != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The check also applies when Enter triggers btnOk as AcceptButton; a close with Cancel is
        /// never blocked.
        /// </summary>
        private void SearchView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK without a chosen row keeps the dialog open, so OK always comes with a Result.
            if (DialogResult == DialogResult.OK && Result == null)
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BindingSource first gets typeof(SearchViewResult), so the grid knows the fields
        /// before any search. The column FieldName strings must match the SearchViewResult property
        /// names, or those columns stay empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnSearch = new ButtonEdit();
            this.gcSearch = new DevExpress.XtraGrid.GridControl();
            this.gvSearch = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlButtons = new PanelControl();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.searchViewResultBindingSource = new BindingSource(this.components);
            ((ISupportInitialize)(this.btnSearch.Properties)).BeginInit();
            ((ISupportInitialize)(this.gcSearch)).BeginInit();
            ((ISupportInitialize)(this.gvSearch)).BeginInit();
            ((ISupportInitialize)(this.pnlButtons)).BeginInit();
            ((ISupportInitialize)(this.searchViewResultBindingSource)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = DockStyle.Top;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Properties.Buttons.Add(new EditorButton());
            this.btnSearch.Properties.Buttons[0].Kind = ButtonPredefines.Search;
            this.btnSearch.TabIndex = 0;
            this.btnSearch.ButtonClick += new ButtonPressedEventHandler(this.btnSearch_ButtonClick);
            this.btnSearch.KeyDown += new KeyEventHandler(this.btnSearch_KeyDown);
            // 
            // gcSearch
            // 
            this.gcSearch.DataSource = this.searchViewResultBindingSource;
            this.gcSearch.Dock = DockStyle.Fill;
            this.gcSearch.MainView = this.gvSearch;
            this.gcSearch.Name = "gcSearch";
            this.gcSearch.TabIndex = 1;
            this.gcSearch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSearch});
            // 
            // gvSearch
            // 
            this.gvSearch.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKey,
            this.colValue1,
            this.colValue2,
            this.colValue3,
            this.colValue4,
            this.colValue5});
            this.gvSearch.GridControl = this.gcSearch;
            this.gvSearch.Name = "gvSearch";
            this.gvSearch.OptionsView.ShowGroupPanel = false;
            this.gvSearch.DoubleClick += new EventHandler(this.gvSearch_DoubleClick);
            // 
            // colKey
            // 
            this.colKey.FieldName = "Key";
            this.colKey.Name = "colKey";
            this.colKey.OptionsColumn.AllowEdit = false;
            this.colKey.OptionsColumn.ReadOnly = true;
            this.colKey.Visible = true;
            // 
            // colValue1
            // 
            this.colValue1.FieldName = "Value1";
            this.colValue1.Name = "colValue1";
            this.colValue1.OptionsColumn.AllowEdit = false;
            this.colValue1.OptionsColumn.ReadOnly = true;
            this.colValue1.Visible = true;
            // 
            // colValue2
            // 
            this.colValue2.FieldName = "Value2";
            this.colValue2.Name = "colValue2";
            this.colValue2.OptionsColumn.AllowEdit = false;
            this.colValue2.OptionsColumn.ReadOnly = true;
            // 
            // colValue3
            // 
            this.colValue3.FieldName = "Value3";
            this.colValue3.Name = "colValue3";
            this.colValue3.OptionsColumn.AllowEdit = false;
            this.colValue3.OptionsColumn.ReadOnly = true;
            // 
            // colValue4
            // 
            this.colValue4.FieldName = "Value4";
            this.colValue4.Name = "colValue4";
            this.colValue4.OptionsColumn.AllowEdit = false;
            this.colValue4.OptionsColumn.ReadOnly = true;
            // 
            // colValue5
            // 
            this.colValue5.FieldName = "Value5";
            this.colValue5.Name = "colValue5";
            this.colValue5.OptionsColumn.AllowEdit = false;
            this.colValue5.OptionsColumn.ReadOnly = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(800, 40);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(570, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(110, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(685, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(110, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Abbrechen";
            // 
            // searchViewResultBindingSource
            // 
            this.searchViewResultBindingSource.DataSource = typeof(SearchViewResult);
            // 
            // SearchView
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.gcSearch);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.btnSearch);
            this.Name = "SearchView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.SearchView_FormClosing);
            ((ISupportInitialize)(this.btnSearch.Properties)).EndInit();
            ((ISupportInitialize)(this.gcSearch)).EndInit();
            ((ISupportInitialize)(this.gvSearch)).EndInit();
            ((ISupportInitialize)(this.pnlButtons)).EndInit();
            ((ISupportInitialize)(this.searchViewResultBindingSource)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
