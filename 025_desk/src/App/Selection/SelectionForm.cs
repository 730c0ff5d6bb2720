/*
 * Shows a list of NamedUserRecord items in a grid where the user ticks rows by checkbox, then
 * closes with OK or Cancel. The constructor hands the list to the grid through a binding source.
 * After the dialog closes, callers read the ticked rows with GetSelectedRecords. Closing with an
 * OK result is refused while nothing is ticked.
 */
using Desk.Essentials;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Localization;
using desk.LicensingSystem.Manager.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace App.Selection
{
    internal class SelectionForm : XtraForm
    {
        private IContainer components;
        private FormAssistant formAssistant;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutRoot;
        private EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraGrid.GridControl gridControl;
        private GridView gridView;
        private SimpleButton cancelButton;
        private SimpleButton okButton;
        private LayoutControlItem cancelButtonItem;
        private LayoutControlItem okButtonItem;
        private LayoutControlItem gridItem;
        private BindingSource bindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn firstColumn;
        private DevExpress.XtraGrid.Columns.GridColumn secondColumn;

        public List<NamedUserRecord> GetSelectedRecords()
        {
            // Turns each selected row handle into its row object and drops handles whose row is
            // null or not a NamedUserRecord.
            return (from IndexedRow2<int, NamedUserRecord> c in gridView.GetSelectedRows().Select((int a) => new IndexedRow2<int, NamedUserRecord>(a, gridView.GetRow(a) as NamedUserRecord))
                    where c.obj != null
                    select c.obj).ToList();
        }

        public SelectionForm(List<NamedUserRecord> records)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates bindingSource and points it only at
            // the record type.
            bindingSource.DataSource = records;
        }

        private void SelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An OK with no rows ticked keeps the form open. Cancel always closes.
            if (base.DialogResult == DialogResult.OK && GetSelectedRecords().Count == 0)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectionForm));
            formAssistant = new FormAssistant();
            layoutControl = new LayoutControl();
            layoutRoot = new LayoutControlGroup();
            emptySpaceItem = new EmptySpaceItem();
            cancelButton = new SimpleButton();
            okButton = new SimpleButton();
            cancelButtonItem = new LayoutControlItem();
            okButtonItem = new LayoutControlItem();
            gridControl = new DevExpress.XtraGrid.GridControl();
            gridView = new GridView();
            gridItem = new LayoutControlItem();
            bindingSource = new BindingSource(components);
            firstColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            secondColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)layoutRoot).BeginInit();
            ((ISupportInitialize)emptySpaceItem).BeginInit();
            ((ISupportInitialize)cancelButtonItem).BeginInit();
            ((ISupportInitialize)okButtonItem).BeginInit();
            ((ISupportInitialize)gridControl).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            ((ISupportInitialize)gridItem).BeginInit();
            ((ISupportInitialize)bindingSource).BeginInit();
            SuspendLayout();
            layoutControl.AllowCustomization = false;
            layoutControl.Controls.Add(gridControl);
            layoutControl.Controls.Add(cancelButton);
            layoutControl.Controls.Add(okButton);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = ResourceText.wS9mwycxVv(662611193 ^ 662610097);
            layoutControl.Root = layoutRoot;
            layoutControl.Size = new System.Drawing.Size(530, 450);
            layoutControl.TabIndex = 0;
            layoutControl.Text = ResourceText.wS9mwycxVv(unchecked(-931355599 + -1209142488) ^ -2140499183);
            layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutRoot.GroupBordersVisible = false;
            layoutRoot.Items.AddRange(new BaseLayoutItem[] { emptySpaceItem, cancelButtonItem, okButtonItem, gridItem });
            layoutRoot.Name = ResourceText.wS9mwycxVv(270567212 ^ 270566212);
            layoutRoot.Size = new System.Drawing.Size(530, 450);
            layoutRoot.TextVisible = false;
            emptySpaceItem.AllowHotTrack = false;
            emptySpaceItem.Location = new System.Drawing.Point(0, 390);
            emptySpaceItem.Name = ResourceText.wS9mwycxVv(~1726347575 ^ -1726348612);
            emptySpaceItem.Size = new System.Drawing.Size(230, 40);
            emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.ImageOptions.SvgImage = (SvgImage)resources.GetObject(ResourceText.wS9mwycxVv(unchecked(-1144648682 - 2104444978) ^ 1045874204));
            cancelButton.Location = new System.Drawing.Point(382, 402);
            cancelButton.MaximumSize = new System.Drawing.Size(136, 36);
            cancelButton.MinimumSize = new System.Drawing.Size(136, 36);
            cancelButton.Name = ResourceText.wS9mwycxVv(-1545684983 >> 4 ^ -96604742);
            cancelButton.Size = new System.Drawing.Size(136, 36);
            cancelButton.StyleController = layoutControl;
            cancelButton.TabIndex = 11;
            cancelButton.Text = ResourceText.wS9mwycxVv(-48556346 ^ -48557930);
            okButton.DialogResult = DialogResult.OK;
            okButton.ImageOptions.SvgImage = (SvgImage)resources.GetObject(ResourceText.wS9mwycxVv(unchecked(288174990 - -801678422) ^ 1089851778));
            okButton.Location = new System.Drawing.Point(242, 402);
            okButton.MaximumSize = new System.Drawing.Size(136, 36);
            okButton.MinimumSize = new System.Drawing.Size(136, 36);
            okButton.Name = ResourceText.wS9mwycxVv(1146924152 ^ 1146923736);
            okButton.Size = new System.Drawing.Size(136, 36);
            okButton.StyleController = layoutControl;
            okButton.TabIndex = 10;
            okButton.Text = ResourceText.wS9mwycxVv(-538966174 ^ -538967604);
            cancelButtonItem.Control = cancelButton;
            cancelButtonItem.Location = new System.Drawing.Point(370, 390);
            cancelButtonItem.Name = ResourceText.wS9mwycxVv(unchecked(950297755 + 714781) ^ 951011350);
            cancelButtonItem.Size = new System.Drawing.Size(140, 40);
            cancelButtonItem.TextSize = new System.Drawing.Size(0, 0);
            cancelButtonItem.TextVisible = false;
            okButtonItem.Control = okButton;
            okButtonItem.Location = new System.Drawing.Point(230, 390);
            okButtonItem.Name = ResourceText.wS9mwycxVv(1146924152 ^ 1146923346);
            okButtonItem.Size = new System.Drawing.Size(140, 40);
            okButtonItem.TextSize = new System.Drawing.Size(0, 0);
            okButtonItem.TextVisible = false;
            gridControl.DataSource = bindingSource;
            gridControl.Location = new System.Drawing.Point(12, 12);
            gridControl.MainView = gridView;
            gridControl.Name = ResourceText.wS9mwycxVv(-393106916 ^ -393116926);
            gridControl.Size = new System.Drawing.Size(506, 386);
            gridControl.TabIndex = 12;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { firstColumn, secondColumn });
            gridView.GridControl = gridControl;
            gridView.Name = ResourceText.wS9mwycxVv(unchecked(-1376436345 - -967010602) ^ -409435745);
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsCustomization.AllowColumnResizing = false;
            gridView.OptionsCustomization.AllowGroup = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            gridView.OptionsSelection.UseIndicatorForSelection = false;
            gridView.OptionsView.ShowAutoFilterRow = true;
            gridView.OptionsView.ShowGroupPanel = false;
            gridItem.Control = gridControl;
            gridItem.Location = new System.Drawing.Point(0, 0);
            gridItem.Name = ResourceText.wS9mwycxVv(-2035281618 ^ -2035280726);
            gridItem.Size = new System.Drawing.Size(510, 390);
            gridItem.TextSize = new System.Drawing.Size(0, 0);
            gridItem.TextVisible = false;
            bindingSource.DataSource = typeof(NamedUserRecord);
            firstColumn.Caption = ResourceText.wS9mwycxVv(~1726347575 ^ -1726337034);
            firstColumn.FieldName = ResourceText.wS9mwycxVv(1881036971 ^ 1881043427);
            firstColumn.Name = ResourceText.wS9mwycxVv(-1319683445 ^ -1319693357);
            firstColumn.OptionsColumn.AllowEdit = false;
            firstColumn.OptionsColumn.AllowFocus = false;
            firstColumn.OptionsColumn.ReadOnly = true;
            firstColumn.OptionsColumn.TabStop = false;
            firstColumn.Visible = true;
            firstColumn.VisibleIndex = 1;
            firstColumn.Width = 151;
            secondColumn.FieldName = ResourceText.wS9mwycxVv(-1873094235 ^ -1873088309);
            secondColumn.Name = ResourceText.wS9mwycxVv(1717727363 ^ 1717721593);
            secondColumn.OptionsColumn.AllowEdit = false;
            secondColumn.OptionsColumn.AllowFocus = false;
            secondColumn.OptionsColumn.ReadOnly = true;
            secondColumn.OptionsColumn.TabStop = false;
            secondColumn.Visible = true;
            secondColumn.VisibleIndex = 2;
            secondColumn.Width = 295;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(530, 450);
            base.Controls.Add(layoutControl);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.IconOptions.SvgImage = (SvgImage)resources.GetObject(ResourceText.wS9mwycxVv(-181318965 << 1 ^ -362628070));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = ResourceText.wS9mwycxVv(-377280797 ^ -377286905);
            base.StartPosition = FormStartPosition.CenterParent;
            Text = ResourceText.wS9mwycxVv(-951066344 ^ -1093852135 ^ 2038624019);
            FormClosing += new FormClosingEventHandler(SelectionForm_FormClosing);
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)layoutRoot).EndInit();
            ((ISupportInitialize)emptySpaceItem).EndInit();
            ((ISupportInitialize)cancelButtonItem).EndInit();
            ((ISupportInitialize)okButtonItem).EndInit();
            ((ISupportInitialize)gridControl).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)gridItem).EndInit();
            ((ISupportInitialize)bindingSource).EndInit();
            ResumeLayout(false);
        }
    }
}
