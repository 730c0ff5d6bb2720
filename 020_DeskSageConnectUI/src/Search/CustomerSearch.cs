/*
 * A customer lookup dialog: text typed into the search edit goes to the presenter when the user
 * presses Enter or clicks the edit's button, the presenter fills the shared model, and the model's
 * DataChanged event rebinds the grid. Callers read the result through SelectedCustomer, which is
 * the focused row, or SelectedDocuments, which are the checked rows when MultiSelect is on. A
 * double-click on a customer row closes the dialog with OK. The closing handler keeps the dialog
 * open when OK is chosen with no row focused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.UI.Models;
using Desk.SageConnect.UI.Presenter;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Desk.SageConnect.UI.Search
{
    public class CustomerSearch : XtraForm
    {
        /// <summary>
        /// The presenter receives this same instance and writes search results into it; the form
        /// only reads Data when DataChanged fires.
        /// </summary>
        private readonly CustomerSearchModel _model;
        private readonly CustomerSearchPresenter _presenter;

        private IContainer components;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.GridControl gcCustomerSearch;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCustomerSearch;
        private ButtonEdit btnSearch;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private BindingSource documentBaseDataBindingSource;
        private BindingSource documentAccountDataBindingSource;
        private BindingSource customerDataBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colKundennummer;
        private DevExpress.XtraGrid.Columns.GridColumn colMatchcode;
        private DevExpress.XtraGrid.Columns.GridColumn colAnrede;
        private DevExpress.XtraGrid.Columns.GridColumn colName1;
        private DevExpress.XtraGrid.Columns.GridColumn colStrasse;
        private DevExpress.XtraGrid.Columns.GridColumn colLand;
        private DevExpress.XtraGrid.Columns.GridColumn colPLZ;
        private DevExpress.XtraGrid.Columns.GridColumn colOrt;

        /// <summary>
        /// Null when no row is focused or the focused row is not a CustomerData, since the cast
        /// uses as.
        /// </summary>
        public CustomerData SelectedCustomer => gvCustomerSearch.GetFocusedRow() as CustomerData;

        /// <summary>
        /// In multi-select mode each selected row handle is mapped back to its row, so rows 0 and 3
        /// checked give a two-entry list. In single mode the list holds the focused customer or is
        /// empty.
        /// </summary>
        public System.Collections.Generic.List<CustomerData> SelectedDocuments
        {
            get
            {
                if (MultiSelect)
                {
                    var result = gvCustomerSearch.GetSelectedRows().Select(c => gvCustomerSearch.GetRow(c) as CustomerData).ToList();
                    if (result == null && SelectedCustomer != null)
                        return new System.Collections.Generic.List<CustomerData> { SelectedCustomer };

                    return result ?? new System.Collections.Generic.List<CustomerData>();
                }

                if (SelectedCustomer != null)
                    return new System.Collections.Generic.List<CustomerData> { SelectedCustomer };

                return new System.Collections.Generic.List<CustomerData>();
            }
        }

        /// <summary>
        /// Turning this on also switches to checkbox row selection; turning it off leaves
        /// MultiSelectMode unchanged.
        /// </summary>
        public bool MultiSelect
        {
            get => gvCustomerSearch.OptionsSelection.MultiSelect;
            set
            {
                if (value)
                {
                    gvCustomerSearch.OptionsSelection.MultiSelect = true;
                    gvCustomerSearch.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
                }
                else
                {
                    gvCustomerSearch.OptionsSelection.MultiSelect = false;
                }
            }
        }

        public CustomerSearch(IFramework framework, ILogProvider log)
        {
            InitializeComponent();
            _model = new CustomerSearchModel();
            _presenter = new CustomerSearchPresenter(this, framework, log, _model);
            // The handler is attached only after the presenter is built, so a DataChanged raised
            // during presenter construction would not reach the grid.
            _model.DataChanged += ModelDataChanged;
        }

        public CustomerSearch(string filter, IFramework framework, ILogProvider log)
        {
            InitializeComponent();
            _model = new CustomerSearchModel();
            // Same wiring as the other constructor, except that the filter string is also passed
            // to the presenter.
            _presenter = new CustomerSearchPresenter(this, filter, framework, log, _model);
            _model.DataChanged += ModelDataChanged;
        }

        private void ModelDataChanged(object sender, EventArgs e)
        {
            customerDataBindingSource.DataSource = _model.Data;
            // Passing true tells bound controls that the schema may have changed too, so the grid
            // refreshes even when Data is the same list instance with new contents.
            customerDataBindingSource.ResetBindings(true);
        }

        private void btnSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            _presenter.Search(btnSearch.Text);
        }

        private void btnSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return starts a search; other keys are left to the editor.
            if (e.KeyCode == Keys.Return)
            {
                _presenter.Search(btnSearch.Text);
            }
        }

        private void gvDocumentSearch_DoubleClick(object sender, EventArgs e)
        {
            var me = e as DXMouseEventArgs;
            var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Hit-testing at the click point keeps double-clicks on column headers or empty grid
            // space from closing the dialog.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridView.CalcHitInfo(me.Location);
            if (gridView.HasColumnErrors) return;

            if (info.InRow || info.InRowCell)
            {
                if (gridView.GetRow(info.RowHandle) is CustomerData)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void DocumentSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            // btnOk also sets DialogResult.OK, so clicking it with nothing focused lands here and
            // the close is cancelled; Cancel closes normally.
            if (DialogResult == DialogResult.OK && SelectedCustomer == null)
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The container owns the binding sources created with it in InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run before the model and presenter are created in the constructors. It binds the
        /// grid to customerDataBindingSource and makes each of the eight columns read-only and
        /// unfocusable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerSearch));
            EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gcCustomerSearch = new DevExpress.XtraGrid.GridControl();
            this.documentAccountDataBindingSource = new BindingSource(this.components);
            this.gvCustomerSearch = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnSearch = new ButtonEdit();
            this.btnCancel = new SimpleButton();
            this.btnOk = new SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.documentBaseDataBindingSource = new BindingSource(this.components);
            this.customerDataBindingSource = new BindingSource(this.components);
            this.colKundennummer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMatchcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAnrede = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStrasse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPLZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrt = new DevExpress.XtraGrid.Columns.GridColumn();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.gcCustomerSearch)).BeginInit();
            ((ISupportInitialize)(this.documentAccountDataBindingSource)).BeginInit();
            ((ISupportInitialize)(this.gvCustomerSearch)).BeginInit();
            ((ISupportInitialize)(this.btnSearch.Properties)).BeginInit();
            ((ISupportInitialize)(this.Root)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((ISupportInitialize)(this.documentBaseDataBindingSource)).BeginInit();
            ((ISupportInitialize)(this.customerDataBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.gcCustomerSearch);
            this.layoutControl1.Controls.Add(this.btnSearch);
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.btnOk);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            // 
            // gcCustomerSearch
            // 
            this.gcCustomerSearch.DataSource = this.customerDataBindingSource;
            resources.ApplyResources(this.gcCustomerSearch, "gcCustomerSearch");
            this.gcCustomerSearch.MainView = this.gvCustomerSearch;
            this.gcCustomerSearch.Name = "gcCustomerSearch";
            this.gcCustomerSearch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCustomerSearch});
            // 
            // documentAccountDataBindingSource
            // 
            this.documentAccountDataBindingSource.DataSource = typeof(DocumentAccountData);
            // 
            // gvCustomerSearch
            // 
            this.gvCustomerSearch.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKundennummer,
            this.colMatchcode,
            this.colAnrede,
            this.colName1,
            this.colStrasse,
            this.colLand,
            this.colPLZ,
            this.colOrt});
            this.gvCustomerSearch.GridControl = this.gcCustomerSearch;
            this.gvCustomerSearch.Name = "gvCustomerSearch";
            this.gvCustomerSearch.OptionsSelection.MultiSelect = true;
            this.gvCustomerSearch.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvCustomerSearch.OptionsView.ShowGroupPanel = false;
            this.gvCustomerSearch.DoubleClick += new EventHandler(this.gvDocumentSearch_DoubleClick);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Properties.Appearance.Font = ((Font)(resources.GetObject("btnSearch.Properties.Appearance.Font")));
            this.btnSearch.Properties.Appearance.Options.UseFont = true;
            resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
            this.btnSearch.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("btnSearch.Properties.Buttons"))), resources.GetString("btnSearch.Properties.Buttons1"), ((int)(resources.GetObject("btnSearch.Properties.Buttons2"))), ((bool)(resources.GetObject("btnSearch.Properties.Buttons3"))), ((bool)(resources.GetObject("btnSearch.Properties.Buttons4"))), ((bool)(resources.GetObject("btnSearch.Properties.Buttons5"))), editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("btnSearch.Properties.Buttons6"), resources.GetObject("btnSearch.Properties.Buttons7"), ((SuperToolTip)(resources.GetObject("btnSearch.Properties.Buttons8"))), ((ToolTipAnchor)(resources.GetObject("btnSearch.Properties.Buttons9"))))});
            this.btnSearch.StyleController = this.layoutControl1;
            this.btnSearch.ButtonClick += new ButtonPressedEventHandler(this.btnSearch_ButtonClick);
            this.btnSearch.KeyDown += new KeyEventHandler(this.btnSearch_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCancel.ImageOptions.SvgImage")));
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.layoutControl1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnOk.ImageOptions.SvgImage")));
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.layoutControl1;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.layoutControlItem3});
            this.Root.Name = "Root";
            this.Root.Size = new Size(957, 510);
            this.Root.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0, 450);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(657, 40);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnOk;
            this.layoutControlItem1.Location = new Point(657, 450);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(140, 40);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnCancel;
            this.layoutControlItem2.Location = new Point(797, 450);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(140, 40);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnSearch;
            this.layoutControlItem4.Location = new Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new Size(937, 44);
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.TextSize = new Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.gcCustomerSearch;
            this.layoutControlItem3.Location = new Point(0, 44);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(937, 406);
            this.layoutControlItem3.TextSize = new Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // documentBaseDataBindingSource
            // 
            this.documentBaseDataBindingSource.DataSource = typeof(DocumentBaseData);
            // 
            // customerDataBindingSource
            // 
            this.customerDataBindingSource.DataSource = typeof(CustomerData);
            // 
            // colKundennummer
            // 
            resources.ApplyResources(this.colKundennummer, "colKundennummer");
            this.colKundennummer.FieldName = "Kundennummer";
            this.colKundennummer.Name = "colKundennummer";
            this.colKundennummer.OptionsColumn.AllowEdit = false;
            this.colKundennummer.OptionsColumn.AllowFocus = false;
            this.colKundennummer.OptionsColumn.FixedWidth = true;
            this.colKundennummer.OptionsColumn.ReadOnly = true;
            this.colKundennummer.OptionsColumn.TabStop = false;
            // 
            // colMatchcode
            // 
            resources.ApplyResources(this.colMatchcode, "colMatchcode");
            this.colMatchcode.FieldName = "Matchcode";
            this.colMatchcode.Name = "colMatchcode";
            this.colMatchcode.OptionsColumn.AllowEdit = false;
            this.colMatchcode.OptionsColumn.AllowFocus = false;
            this.colMatchcode.OptionsColumn.ReadOnly = true;
            this.colMatchcode.OptionsColumn.TabStop = false;
            // 
            // colAnrede
            // 
            resources.ApplyResources(this.colAnrede, "colAnrede");
            this.colAnrede.FieldName = "Anrede";
            this.colAnrede.Name = "colAnrede";
            this.colAnrede.OptionsColumn.AllowEdit = false;
            this.colAnrede.OptionsColumn.AllowFocus = false;
            this.colAnrede.OptionsColumn.FixedWidth = true;
            this.colAnrede.OptionsColumn.ReadOnly = true;
            this.colAnrede.OptionsColumn.TabStop = false;
            // 
            // colName1
            // 
            resources.ApplyResources(this.colName1, "colName1");
            this.colName1.FieldName = "Name1";
            this.colName1.Name = "colName1";
            this.colName1.OptionsColumn.AllowEdit = false;
            this.colName1.OptionsColumn.AllowFocus = false;
            this.colName1.OptionsColumn.ReadOnly = true;
            this.colName1.OptionsColumn.TabStop = false;
            // 
            // colStrasse
            // 
            resources.ApplyResources(this.colStrasse, "colStrasse");
            this.colStrasse.FieldName = "Strasse";
            this.colStrasse.Name = "colStrasse";
            this.colStrasse.OptionsColumn.AllowEdit = false;
            this.colStrasse.OptionsColumn.AllowFocus = false;
            this.colStrasse.OptionsColumn.ReadOnly = true;
            this.colStrasse.OptionsColumn.TabStop = false;
            // 
            // colLand
            // 
            resources.ApplyResources(this.colLand, "colLand");
            this.colLand.FieldName = "Land";
            this.colLand.Name = "colLand";
            this.colLand.OptionsColumn.AllowEdit = false;
            this.colLand.OptionsColumn.AllowFocus = false;
            this.colLand.OptionsColumn.FixedWidth = true;
            this.colLand.OptionsColumn.ReadOnly = true;
            this.colLand.OptionsColumn.TabStop = false;
            // 
            // colPLZ
            // 
            resources.ApplyResources(this.colPLZ, "colPLZ");
            this.colPLZ.FieldName = "PLZ";
            this.colPLZ.Name = "colPLZ";
            this.colPLZ.OptionsColumn.AllowEdit = false;
            this.colPLZ.OptionsColumn.AllowFocus = false;
            this.colPLZ.OptionsColumn.FixedWidth = true;
            this.colPLZ.OptionsColumn.ReadOnly = true;
            this.colPLZ.OptionsColumn.TabStop = false;
            // 
            // colOrt
            // 
            resources.ApplyResources(this.colOrt, "colOrt");
            this.colOrt.FieldName = "Ort";
            this.colOrt.Name = "colOrt";
            this.colOrt.OptionsColumn.AllowEdit = false;
            this.colOrt.OptionsColumn.AllowFocus = false;
            this.colOrt.OptionsColumn.FixedWidth = true;
            this.colOrt.OptionsColumn.ReadOnly = true;
            this.colOrt.OptionsColumn.TabStop = false;
            // 
            // CustomerSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.IconOptions.Icon = ((Icon)(resources.GetObject("CustomerSearch.IconOptions.Icon")));
            this.Name = "CustomerSearch";
            this.FormClosing += new FormClosingEventHandler(this.DocumentSearch_FormClosing);
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.gcCustomerSearch)).EndInit();
            ((ISupportInitialize)(this.documentAccountDataBindingSource)).EndInit();
            ((ISupportInitialize)(this.gvCustomerSearch)).EndInit();
            ((ISupportInitialize)(this.btnSearch.Properties)).EndInit();
            ((ISupportInitialize)(this.Root)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((ISupportInitialize)(this.documentBaseDataBindingSource)).EndInit();
            ((ISupportInitialize)(this.customerDataBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
