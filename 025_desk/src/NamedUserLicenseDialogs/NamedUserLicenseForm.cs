/*
 * A dialog that shows one product's named-user list against its licensed user count, lets the user
 * edit that list, and writes it back when confirmed. The constructor builds the controls, then
 * LoadData fills the product title, the list box, the counts, the maintenance client and the
 * button states. The list box is the working state: every count and check is recomputed from its
 * items through GetUserNames and compared against the license's "usercount" parameter. Add, remove
 * and XML import change the list box and then refresh the counts and buttons. Closing with OK
 * checks the limit again, copies the list into the license and hands it to
 * LizenzRegistryProvider.SetNamedUsers.
 */
using Desk.SageConnect.Core.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using App.Selection;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Manager.Models;
using desk.LicensingSystem.Manager.Provider;
using NamedUserImport;
using Startup;

namespace NamedUserLicenseDialogs
{
    internal class NamedUserLicenseForm : XtraForm
    {
        /// <summary>
        /// Product whose license is read here and, on OK, changed in place; it is set once in the
        /// constructor before LoadData.
        /// </summary>
        private ProductData productData;

        /// <summary>
        /// Takes the first license parameter whose Item1 equals "usercount" ignoring case and
        /// parses its Item2. First throws if no such parameter exists, and int.Parse throws on
        /// non-numeric text. Because this is re-read on every count or button update, such a
        /// failure appears at each of those calls.
        /// </summary>
        private int GetMaxUserCount()
        {
            return int.Parse(this.productData.License.Parameter.First(x => x.Item1.ToLower() == "usercount").Item2);
        }

        /// <summary>
        /// Builds a new list on each call from the list box items' ToString values and skips blank
        /// or whitespace-only entries, so it can be empty but is never null.
        /// </summary>
        private List<string> GetUserNames()
        {
            List<string> list = new List<string>();
            foreach (object item in lbxUserNames.Items)
            {
                if (!string.IsNullOrWhiteSpace(item.ToString()))
                {
                    list.Add(item.ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// InitializeComponent must run first so the controls exist, and productData must be set
        /// before LoadData because every loader reads it.
        /// </summary>
        public NamedUserLicenseForm(ProductData data)
        {
            this.InitializeComponent();
            this.productData = data;
            this.LoadData();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // Sizes the client area to the root layout group's minimum size so the whole layout
            // fits.
            this.ClientSize = this.rootGroup.MinSize;
        }

        private void LoadData()
        {
            this.teProductName.Text = this.productData.Title;
            // The list must be filled before UpdateCounts and UpdateButtons, since both count the
            // list box items.
            this.LoadUserList();
            this.UpdateCounts();
            this.LoadMaintenanceClient();
            this.UpdateButtons();
        }

        private void UpdateCounts()
        {
            int num = this.GetMaxUserCount();
            List<string> namedUser = this.GetUserNames();
            int num2 = (namedUser == null) ? 0 : namedUser.Count<string>();
            // Example: usercount 5 with 3 names shows 5, 3 and 2. A loaded list larger than the
            // limit gives a negative value, for example 5 and 7 shows -2.
            int num3 = num - num2;
            this.teUserCount.Text = num.ToString();
            this.teNamedUsers.Text = num2.ToString();
            this.teRemainingNamedUsers.Text = num3.ToString();
        }

        private void LoadUserList()
        {
            // Clearing first keeps a reload from duplicating entries. A null NamedUser leaves the
            // list empty, and whitespace-only names are dropped.
            lbxUserNames.Items.Clear();
            if (this.productData.License.NamedUser != null)
            {
                foreach (string text in this.productData.License.NamedUser)
                {
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        lbxUserNames.Items.Add(text);
                    }
                }
            }
        }

        private void LoadMaintenanceClient()
        {
            // The maintenance client is read from a registry provider built on the shared program
            // context and is display-only.
            SageRegistryProvider sageRegistryProvider = new SageRegistryProvider(Program.CurrentContext);
            this.teWartungsclient.Text = sageRegistryProvider.WartungsClient;
        }

        private void UpdateButtons()
        {
            // Remove is enabled only while an item is selected.
            this.btnUserDel.Enabled = (this.lbxUserNames.Items.Count > 0 && this.lbxUserNames.SelectedItem != null);
            // Add is enabled only while the list is below the limit, for example 4 of 5 enabled
            // and 5 of 5 disabled. OnAddUserClick does not check the limit itself, so it relies on
            // this.
            this.btnUserAdd.Enabled = (this.GetUserNames().Count < this.GetMaxUserCount());
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // btnOk carries DialogResult.OK, so only that path validates and saves. Cancel or
            // Escape closes without writing anything.
            if (base.DialogResult == DialogResult.OK)
            {
                // A list loaded from the license can already exceed the limit. Setting e.Cancel
                // keeps the dialog open so names can be removed first.
                if (this.GetUserNames().Count > this.GetMaxUserCount())
                {
                    MessageboxProvider.ShowError("Die angegebene Anzahl von Benutzern wurde nicht eingehalten");
                    e.Cancel = true;
                    return;
                }
                // The list must be assigned before SetNamedUsers is called, because the provider
                // receives the whole productData.
                this.productData.License.NamedUser = this.GetUserNames();
                new LizenzRegistryProvider(Program.CurrentContext).SetNamedUsers(this.productData);
            }
        }

        private void OnAddUserClick(object sender, EventArgs e)
        {
            // An empty, whitespace-only or cancelled input is ignored.
            string enteredName = XtraInputBox.Show(string.Empty, base.Text, string.Empty);
            if (!string.IsNullOrWhiteSpace(enteredName))
            {
                if (enteredName.Contains("\r\n"))
                {
                    MessageboxProvider.ShowError("Der Name enthält ungültige Zeicheln.");
                    return;
                }
                // The duplicate test ignores case and surrounding spaces, so " Anna" matches
                // "anna".
                if (Enumerable.Any<string>(this.GetUserNames(), (string name) => name.ToLower().Trim() == enteredName.ToLower().Trim()))
                {
                    MessageboxProvider.ShowError("Der angegebene Name existiert bereits.");
                    return;
                }
                // The name is stored trimmed, which keeps later duplicate checks consistent.
                this.lbxUserNames.Items.Add(enteredName.Trim());
                this.UpdateCounts();
                this.UpdateButtons();
            }
        }

        private void OnRemoveUserClick(object sender, EventArgs e)
        {
            if (this.lbxUserNames.SelectedItem != null)
            {
                // Removing an item changes the selection, so the buttons are refreshed afterwards.
                this.lbxUserNames.Items.Remove(this.lbxUserNames.SelectedItem);
                this.UpdateCounts();
                this.UpdateButtons();
            }
        }

        private void OnImportClick(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Felduser-Datei importieren";
                openFileDialog.Filter = "Felduser-Datei (*.xml)|*.xml|Alle Dateien (*.*)|*.*";
                openFileDialog.FilterIndex = 0;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string fileName = openFileDialog.FileName;
                    try
                    {
                        Program.CurrentContext.Log.Debug("start import: " + fileName);
                        // Any exception while loading or walking the parsed XML is caught below,
                        // logged and shown to the user.
                        namedusers loadedUsers = namedusers.Load(fileName);
                        List<NamedUserRecord> list = new List<NamedUserRecord>();
                        namedusersType[] array = (loadedUsers != null) ? loadedUsers.type : null;
                        foreach (namedusersType namedusersType in array)
                        {
                            Program.CurrentContext.Log.Debug("nup: " + namedusersType.name);
                            namedusersTypeNameduser[] nameduser = namedusersType.nameduser;
                            for (int j = 0; j < nameduser.Length; j++)
                            {
                                namedusersTypeNameduser namedusersTypeNameduser = nameduser[j];
                                Program.CurrentContext.Log.Debug("nu: " + namedusersTypeNameduser.name);
                                // Each record pairs a nameduser entry's name with the name of its
                                // enclosing type as Source.
                                list.Add(new NamedUserRecord
                                {
                                    Name = namedusersTypeNameduser.name,
                                    Source = namedusersType.name
                                });
                            }
                        }
                        // An empty result skips selection and falls through to the "none found"
                        // message.
                        if (Enumerable.Any<NamedUserRecord>(list))
                        {
                            using (SelectionForm importForm = new SelectionForm(list))
                            {
                                if (importForm.ShowDialog(this) == DialogResult.OK)
                                {
                                    // From here on only the records picked in the selection form
                                    // are used.
                                    list = importForm.GetSelectedRecords();
                                    // Confirmation is required because the existing list is
                                    // cleared before import.
                                    if (MessageboxProvider.AskYesNoWarning("Möchten Sie die ausgewählten Felduser importieren? (Es werden zunächst alle bestehenden Felduser gelöscht)"))
                                    {
                                        this.lbxUserNames.Items.Clear();
                                        using (List<NamedUserRecord>.Enumerator enumerator2 = list.GetEnumerator())
                                        {
                                            while (enumerator2.MoveNext())
                                            {
                                                NamedUserRecord record = enumerator2.Current;
                                                // Skips names already added, ignoring case and
                                                // spaces, and stops adding once the limit is
                                                // reached. For example, with limit 3 and 5 distinct
                                                // selections only the first 3 are kept.
                                                if (!Enumerable.Any<string>(this.GetUserNames(), (string name) => name.ToLower().Trim() == record.Name.ToLower().Trim()) && this.GetUserNames().Count < this.GetMaxUserCount())
                                                {
                                                    this.lbxUserNames.Items.Add(record.Name.Trim());
                                                }
                                            }
                                        }
                                        this.UpdateCounts();
                                        this.UpdateButtons();
                                    }
                                }
                                // Returns whether or not the import was confirmed, so the "none
                                // found" message appears only for an empty file.
                                return;
                            }
                        }
                        MessageboxProvider.ShowInfo("Es wurden keine Felduser im XML gefunden.");
                    }
                    catch (Exception ex)
                    {
                        Program.CurrentContext.Log.Error(ex);
                        MessageboxProvider.ShowError("Fehler beim Einlesen der Felduser" + Environment.NewLine + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container when disposing, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The DialogResult values on btnOk and btnCancel drive OnFormClosing,
        /// and the Load and FormClosing handlers are attached near the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(NamedUserLicenseForm));
            DevExpress.XtraLayout.ColumnDefinition columnDefinition = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition2 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition3 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition4 = new DevExpress.XtraLayout.RowDefinition();
            this.formAssistant = new DevExpress.XtraBars.FormAssistant();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lbxUserNames = new DevExpress.XtraEditors.ListBoxControl();
            this.btnUserImport = new DevExpress.XtraEditors.SimpleButton();
            this.btnUserDel = new DevExpress.XtraEditors.SimpleButton();
            this.btnUserAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.teProductName = new DevExpress.XtraEditors.TextEdit();
            this.teUserCount = new DevExpress.XtraEditors.TextEdit();
            this.teNamedUsers = new DevExpress.XtraEditors.TextEdit();
            this.teRemainingNamedUsers = new DevExpress.XtraEditors.TextEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.teWartungsclient = new DevExpress.XtraEditors.TextEdit();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gProduct = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lbiProductName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.liProductName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbiUserCount = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lbiNamedUsers = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lbiUserRemaining = new DevExpress.XtraLayout.SimpleLabelItem();
            this.liUserCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.liNamedUsers = new DevExpress.XtraLayout.LayoutControlItem();
            this.liRemainingNamedUsers = new DevExpress.XtraLayout.LayoutControlItem();
            this.gUserList = new DevExpress.XtraLayout.LayoutControlGroup();
            this.liUserNames = new DevExpress.XtraLayout.LayoutControlItem();
            this.liUserAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.liUserDel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceUserButtons = new DevExpress.XtraLayout.EmptySpaceItem();
            this.liUserImport = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.liSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.liCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.gLicense = new DevExpress.XtraLayout.LayoutControlGroup();
            this.liWartungsclient = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl1.BeginInit();
            this.layoutControl1.SuspendLayout();
            this.lbxUserNames.BeginInit();
            this.teProductName.Properties.BeginInit();
            this.teUserCount.Properties.BeginInit();
            this.teNamedUsers.Properties.BeginInit();
            this.teRemainingNamedUsers.Properties.BeginInit();
            this.teWartungsclient.Properties.BeginInit();
            this.rootGroup.BeginInit();
            this.gProduct.BeginInit();
            this.lbiProductName.BeginInit();
            this.liProductName.BeginInit();
            this.lbiUserCount.BeginInit();
            this.lbiNamedUsers.BeginInit();
            this.lbiUserRemaining.BeginInit();
            this.liUserCount.BeginInit();
            this.liNamedUsers.BeginInit();
            this.liRemainingNamedUsers.BeginInit();
            this.gUserList.BeginInit();
            this.liUserNames.BeginInit();
            this.liUserAdd.BeginInit();
            this.liUserDel.BeginInit();
            this.emptySpaceUserButtons.BeginInit();
            this.liUserImport.BeginInit();
            this.emptySpaceBottom.BeginInit();
            this.liSave.BeginInit();
            this.liCancel.BeginInit();
            this.gLicense.BeginInit();
            this.liWartungsclient.BeginInit();
            base.SuspendLayout();
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.lbxUserNames);
            this.layoutControl1.Controls.Add(this.btnUserImport);
            this.layoutControl1.Controls.Add(this.btnUserDel);
            this.layoutControl1.Controls.Add(this.btnUserAdd);
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.teProductName);
            this.layoutControl1.Controls.Add(this.teUserCount);
            this.layoutControl1.Controls.Add(this.teNamedUsers);
            this.layoutControl1.Controls.Add(this.teRemainingNamedUsers);
            this.layoutControl1.Controls.Add(this.btnOk);
            this.layoutControl1.Controls.Add(this.teWartungsclient);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.rootGroup;
            this.layoutControl1.Size = new System.Drawing.Size(479, 601);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            this.lbxUserNames.Location = new System.Drawing.Point(24, 298);
            this.lbxUserNames.MinimumSize = new System.Drawing.Size(0, 235);
            this.lbxUserNames.Name = "lbxUserNames";
            this.lbxUserNames.Size = new System.Drawing.Size(431, 239);
            this.lbxUserNames.StyleController = this.layoutControl1;
            this.lbxUserNames.TabIndex = 13;
            this.btnUserImport.ImageOptions.SvgImage = (SvgImage) componentResourceManager.GetObject("btnUserImport.SvgImage");
            this.btnUserImport.Location = new System.Drawing.Point(319, 258);
            this.btnUserImport.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnUserImport.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnUserImport.Name = "btnUserImport";
            this.btnUserImport.Size = new System.Drawing.Size(136, 36);
            this.btnUserImport.StyleController = this.layoutControl1;
            this.btnUserImport.TabIndex = 12;
            this.btnUserImport.Text = "Importieren";
            this.btnUserImport.Click += this.OnImportClick;
            this.btnUserDel.ImageOptions.SvgImage = (SvgImage) componentResourceManager.GetObject("btnUserDel.SvgImage");
            this.btnUserDel.Location = new System.Drawing.Point(164, 258);
            this.btnUserDel.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnUserDel.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnUserDel.Name = "btnUserDel";
            this.btnUserDel.Size = new System.Drawing.Size(136, 36);
            this.btnUserDel.StyleController = this.layoutControl1;
            this.btnUserDel.TabIndex = 11;
            this.btnUserDel.Text = "Entfernen";
            this.btnUserDel.Click += this.OnRemoveUserClick;
            this.btnUserAdd.ImageOptions.SvgImage = (SvgImage) componentResourceManager.GetObject("btnUserAdd.SvgImage");
            this.btnUserAdd.Location = new System.Drawing.Point(24, 258);
            this.btnUserAdd.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnUserAdd.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnUserAdd.Name = "btnUserAdd";
            this.btnUserAdd.Size = new System.Drawing.Size(136, 36);
            this.btnUserAdd.StyleController = this.layoutControl1;
            this.btnUserAdd.TabIndex = 10;
            this.btnUserAdd.Text = "Hinzufügen";
            this.btnUserAdd.Click += this.OnAddUserClick;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImageOptions.SvgImage = (SvgImage) componentResourceManager.GetObject("btnCancel.SvgImage");
            this.btnCancel.Location = new System.Drawing.Point(331, 553);
            this.btnCancel.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(136, 36);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Abbrechen";
            this.teProductName.Location = new System.Drawing.Point(241, 46);
            this.teProductName.Name = "teProductName";
            this.teProductName.Properties.AllowFocused = false;
            this.teProductName.Properties.ReadOnly = true;
            this.teProductName.Properties.UseReadOnlyAppearance = false;
            this.teProductName.Size = new System.Drawing.Size(214, 20);
            this.teProductName.StyleController = this.layoutControl1;
            this.teProductName.TabIndex = 4;
            this.teProductName.TabStop = false;
            this.teUserCount.Location = new System.Drawing.Point(241, 70);
            this.teUserCount.Name = "teUserCount";
            this.teUserCount.Properties.AllowFocused = false;
            this.teUserCount.Properties.Appearance.Options.UseTextOptions = true;
            this.teUserCount.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.teUserCount.Properties.ReadOnly = true;
            this.teUserCount.Properties.UseReadOnlyAppearance = false;
            this.teUserCount.Size = new System.Drawing.Size(214, 20);
            this.teUserCount.StyleController = this.layoutControl1;
            this.teUserCount.TabIndex = 5;
            this.teUserCount.TabStop = false;
            this.teNamedUsers.Location = new System.Drawing.Point(241, 94);
            this.teNamedUsers.Name = "teNamedUsers";
            this.teNamedUsers.Properties.AllowFocused = false;
            this.teNamedUsers.Properties.Appearance.Options.UseTextOptions = true;
            this.teNamedUsers.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.teNamedUsers.Properties.ReadOnly = true;
            this.teNamedUsers.Properties.UseReadOnlyAppearance = false;
            this.teNamedUsers.Size = new System.Drawing.Size(214, 20);
            this.teNamedUsers.StyleController = this.layoutControl1;
            this.teNamedUsers.TabIndex = 6;
            this.teNamedUsers.TabStop = false;
            this.teRemainingNamedUsers.Location = new System.Drawing.Point(241, 118);
            this.teRemainingNamedUsers.Name = "teRemainingNamedUsers";
            this.teRemainingNamedUsers.Properties.AllowFocused = false;
            this.teRemainingNamedUsers.Properties.Appearance.Options.UseTextOptions = true;
            this.teRemainingNamedUsers.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.teRemainingNamedUsers.Properties.ReadOnly = true;
            this.teRemainingNamedUsers.Properties.UseReadOnlyAppearance = false;
            this.teRemainingNamedUsers.Size = new System.Drawing.Size(214, 20);
            this.teRemainingNamedUsers.StyleController = this.layoutControl1;
            this.teRemainingNamedUsers.TabIndex = 7;
            this.teRemainingNamedUsers.TabStop = false;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.ImageOptions.SvgImage = (SvgImage) componentResourceManager.GetObject("btnOk.SvgImage");
            this.btnOk.Location = new System.Drawing.Point(191, 553);
            this.btnOk.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnOk.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(136, 36);
            this.btnOk.StyleController = this.layoutControl1;
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "Speichern";
            this.teWartungsclient.Location = new System.Drawing.Point(24, 188);
            this.teWartungsclient.Name = "teWartungsclient";
            this.teWartungsclient.Properties.AllowFocused = false;
            this.teWartungsclient.Properties.NullText = "Nicht angefordert";
            this.teWartungsclient.Properties.ReadOnly = true;
            this.teWartungsclient.Properties.UseReadOnlyAppearance = false;
            this.teWartungsclient.Size = new System.Drawing.Size(431, 20);
            this.teWartungsclient.StyleController = this.layoutControl1;
            this.teWartungsclient.TabIndex = 14;
            this.teWartungsclient.TabStop = false;
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.gProduct, this.gUserList, this.emptySpaceBottom, this.liSave, this.liCancel, this.gLicense });
            this.rootGroup.Name = "Root";
            this.rootGroup.Size = new System.Drawing.Size(479, 601);
            this.rootGroup.TextVisible = false;
            this.gProduct.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.gProduct.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lbiProductName, this.liProductName, this.lbiUserCount, this.lbiNamedUsers, this.lbiUserRemaining, this.liUserCount, this.liNamedUsers, this.liRemainingNamedUsers });
            this.gProduct.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.gProduct.Location = new System.Drawing.Point(0, 0);
            this.gProduct.Name = "autogeneratedGroup0";
            columnDefinition.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition.Width = 100.0;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition2.Width = 100.0;
            this.gProduct.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] { columnDefinition, columnDefinition2 });
            rowDefinition.Height = 24.0;
            rowDefinition.SizeType = System.Windows.Forms.SizeType.AutoSize;
            rowDefinition2.Height = 24.0;
            rowDefinition2.SizeType = System.Windows.Forms.SizeType.AutoSize;
            rowDefinition3.Height = 24.0;
            rowDefinition3.SizeType = System.Windows.Forms.SizeType.AutoSize;
            rowDefinition4.Height = 24.0;
            rowDefinition4.SizeType = System.Windows.Forms.SizeType.AutoSize;
            this.gProduct.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] { rowDefinition, rowDefinition2, rowDefinition3, rowDefinition4 });
            this.gProduct.Size = new System.Drawing.Size(459, 142);
            this.gProduct.Text = "Produktdaten";
            this.lbiProductName.AllowHotTrack = false;
            this.lbiProductName.Location = new System.Drawing.Point(0, 0);
            this.lbiProductName.Name = "lbiProductName";
            this.lbiProductName.Size = new System.Drawing.Size(217, 24);
            this.lbiProductName.Text = "Produkt";
            this.lbiProductName.TextSize = new System.Drawing.Size(178, 13);
            this.liProductName.Control = this.teProductName;
            this.liProductName.Location = new System.Drawing.Point(217, 0);
            this.liProductName.Name = "liProductName";
            this.liProductName.OptionsTableLayoutItem.ColumnIndex = 1;
            this.liProductName.Size = new System.Drawing.Size(218, 24);
            this.liProductName.TextSize = new System.Drawing.Size(0, 0);
            this.liProductName.TextVisible = false;
            this.lbiUserCount.AllowHotTrack = false;
            this.lbiUserCount.Location = new System.Drawing.Point(0, 24);
            this.lbiUserCount.Name = "lbiUserCount";
            this.lbiUserCount.OptionsTableLayoutItem.RowIndex = 1;
            this.lbiUserCount.Size = new System.Drawing.Size(217, 24);
            this.lbiUserCount.Text = "Anzahl Anwender";
            this.lbiUserCount.TextSize = new System.Drawing.Size(178, 13);
            this.lbiNamedUsers.AllowHotTrack = false;
            this.lbiNamedUsers.Location = new System.Drawing.Point(0, 48);
            this.lbiNamedUsers.Name = "lbiNamedUsers";
            this.lbiNamedUsers.OptionsTableLayoutItem.RowIndex = 2;
            this.lbiNamedUsers.Size = new System.Drawing.Size(217, 24);
            this.lbiNamedUsers.Text = "Felduser";
            this.lbiNamedUsers.TextSize = new System.Drawing.Size(178, 13);
            this.lbiUserRemaining.AllowHotTrack = false;
            this.lbiUserRemaining.Location = new System.Drawing.Point(0, 72);
            this.lbiUserRemaining.Name = "lbiUserRemaining";
            this.lbiUserRemaining.OptionsTableLayoutItem.RowIndex = 3;
            this.lbiUserRemaining.Size = new System.Drawing.Size(217, 24);
            this.lbiUserRemaining.Text = "Verbleibende Anwender";
            this.lbiUserRemaining.TextSize = new System.Drawing.Size(178, 13);
            this.liUserCount.Control = this.teUserCount;
            this.liUserCount.Location = new System.Drawing.Point(217, 24);
            this.liUserCount.Name = "liUserCount";
            this.liUserCount.OptionsTableLayoutItem.ColumnIndex = 1;
            this.liUserCount.OptionsTableLayoutItem.RowIndex = 1;
            this.liUserCount.Size = new System.Drawing.Size(218, 24);
            this.liUserCount.TextSize = new System.Drawing.Size(0, 0);
            this.liUserCount.TextVisible = false;
            this.liNamedUsers.Control = this.teNamedUsers;
            this.liNamedUsers.Location = new System.Drawing.Point(217, 48);
            this.liNamedUsers.Name = "liNamedUsers";
            this.liNamedUsers.OptionsTableLayoutItem.ColumnIndex = 1;
            this.liNamedUsers.OptionsTableLayoutItem.RowIndex = 2;
            this.liNamedUsers.Size = new System.Drawing.Size(218, 24);
            this.liNamedUsers.TextSize = new System.Drawing.Size(0, 0);
            this.liNamedUsers.TextVisible = false;
            this.liRemainingNamedUsers.Control = this.teRemainingNamedUsers;
            this.liRemainingNamedUsers.Location = new System.Drawing.Point(217, 72);
            this.liRemainingNamedUsers.Name = "liRemainingNamedUsers";
            this.liRemainingNamedUsers.OptionsTableLayoutItem.ColumnIndex = 1;
            this.liRemainingNamedUsers.OptionsTableLayoutItem.RowIndex = 3;
            this.liRemainingNamedUsers.Size = new System.Drawing.Size(218, 24);
            this.liRemainingNamedUsers.TextSize = new System.Drawing.Size(0, 0);
            this.liRemainingNamedUsers.TextVisible = false;
            this.gUserList.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.gUserList.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.liUserNames, this.liUserAdd, this.liUserDel, this.emptySpaceUserButtons, this.liUserImport });
            this.gUserList.Location = new System.Drawing.Point(0, 212);
            this.gUserList.Name = "gUserList";
            this.gUserList.Size = new System.Drawing.Size(459, 329);
            this.gUserList.Text = "Felduser";
            this.liUserNames.Control = this.lbxUserNames;
            this.liUserNames.Location = new System.Drawing.Point(0, 40);
            this.liUserNames.Name = "liUserNames";
            this.liUserNames.Size = new System.Drawing.Size(435, 243);
            this.liUserNames.TextSize = new System.Drawing.Size(0, 0);
            this.liUserNames.TextVisible = false;
            this.liUserAdd.Control = this.btnUserAdd;
            this.liUserAdd.Location = new System.Drawing.Point(0, 0);
            this.liUserAdd.Name = "liUserAdd";
            this.liUserAdd.Size = new System.Drawing.Size(140, 40);
            this.liUserAdd.TextSize = new System.Drawing.Size(0, 0);
            this.liUserAdd.TextVisible = false;
            this.liUserDel.Control = this.btnUserDel;
            this.liUserDel.Location = new System.Drawing.Point(140, 0);
            this.liUserDel.Name = "liUserDel";
            this.liUserDel.Size = new System.Drawing.Size(140, 40);
            this.liUserDel.TextSize = new System.Drawing.Size(0, 0);
            this.liUserDel.TextVisible = false;
            this.emptySpaceUserButtons.AllowHotTrack = false;
            this.emptySpaceUserButtons.Location = new System.Drawing.Point(280, 0);
            this.emptySpaceUserButtons.Name = "EmptySpaceItem";
            this.emptySpaceUserButtons.Size = new System.Drawing.Size(15, 40);
            this.emptySpaceUserButtons.TextSize = new System.Drawing.Size(0, 0);
            this.liUserImport.Control = this.btnUserImport;
            this.liUserImport.Location = new System.Drawing.Point(295, 0);
            this.liUserImport.Name = "liUserImport";
            this.liUserImport.Size = new System.Drawing.Size(140, 40);
            this.liUserImport.TextSize = new System.Drawing.Size(0, 0);
            this.liUserImport.TextVisible = false;
            this.emptySpaceBottom.AllowHotTrack = false;
            this.emptySpaceBottom.Location = new System.Drawing.Point(0, 541);
            this.emptySpaceBottom.Name = "EmptySpaceItem";
            this.emptySpaceBottom.Size = new System.Drawing.Size(179, 40);
            this.emptySpaceBottom.TextSize = new System.Drawing.Size(0, 0);
            this.liSave.Control = this.btnOk;
            this.liSave.Location = new System.Drawing.Point(179, 541);
            this.liSave.Name = "liSave";
            this.liSave.Size = new System.Drawing.Size(140, 40);
            this.liSave.TextSize = new System.Drawing.Size(0, 0);
            this.liSave.TextVisible = false;
            this.liCancel.Control = this.btnCancel;
            this.liCancel.Location = new System.Drawing.Point(319, 541);
            this.liCancel.Name = "liCancel";
            this.liCancel.Size = new System.Drawing.Size(140, 40);
            this.liCancel.TextSize = new System.Drawing.Size(0, 0);
            this.liCancel.TextVisible = false;
            this.gLicense.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.gLicense.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.liWartungsclient });
            this.gLicense.Location = new System.Drawing.Point(0, 142);
            this.gLicense.Name = "gLicense";
            this.gLicense.Size = new System.Drawing.Size(459, 70);
            this.gLicense.Text = "Lizenz";
            this.liWartungsclient.Control = this.teWartungsclient;
            this.liWartungsclient.Location = new System.Drawing.Point(0, 0);
            this.liWartungsclient.Name = "liWartungsclient";
            this.liWartungsclient.Size = new System.Drawing.Size(435, 24);
            this.liWartungsclient.TextSize = new System.Drawing.Size(0, 0);
            this.liWartungsclient.TextVisible = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new System.Drawing.Size(479, 601);
            base.Controls.Add(this.layoutControl1);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.IconOptions.SvgImage = (SvgImage) componentResourceManager.GetObject("$this.IconOptions.SvgImage");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Import";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Felduser";
            base.FormClosing += this.OnFormClosing;
            base.Load += this.OnFormLoad;
            this.layoutControl1.EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.lbxUserNames.EndInit();
            this.teProductName.Properties.EndInit();
            this.teUserCount.Properties.EndInit();
            this.teNamedUsers.Properties.EndInit();
            this.teRemainingNamedUsers.Properties.EndInit();
            this.teWartungsclient.Properties.EndInit();
            this.rootGroup.EndInit();
            this.gProduct.EndInit();
            this.lbiProductName.EndInit();
            this.liProductName.EndInit();
            this.lbiUserCount.EndInit();
            this.lbiNamedUsers.EndInit();
            this.lbiUserRemaining.EndInit();
            this.liUserCount.EndInit();
            this.liNamedUsers.EndInit();
            this.liRemainingNamedUsers.EndInit();
            this.gUserList.EndInit();
            this.liUserNames.EndInit();
            this.liUserAdd.EndInit();
            this.liUserDel.EndInit();
            this.emptySpaceUserButtons.EndInit();
            this.liUserImport.EndInit();
            this.emptySpaceBottom.EndInit();
            this.liSave.EndInit();
            this.liCancel.EndInit();
            this.gLicense.EndInit();
            this.liWartungsclient.EndInit();
            base.ResumeLayout(false);
        }
        
        private IContainer components;

        private FormAssistant formAssistant;

        private LayoutControl layoutControl1;

        private LayoutControlGroup rootGroup;

        private TextEdit teProductName;

        private TextEdit teUserCount;

        private TextEdit teNamedUsers;

        private TextEdit teRemainingNamedUsers;

        private LayoutControlGroup gProduct;

        private SimpleLabelItem lbiProductName;

        private LayoutControlItem liProductName;

        private SimpleLabelItem lbiUserCount;

        private SimpleLabelItem lbiNamedUsers;

        private SimpleLabelItem lbiUserRemaining;

        private LayoutControlItem liUserCount;

        private LayoutControlItem liNamedUsers;

        private LayoutControlItem liRemainingNamedUsers;

        /// <summary>
        /// Holds the names being edited and is the only source for counts, limits and the saved
        /// list.
        /// </summary>
        private ListBoxControl lbxUserNames;

        private SimpleButton btnUserImport;

        private SimpleButton btnUserDel;

        private SimpleButton btnUserAdd;

        private SimpleButton btnCancel;

        private SimpleButton btnOk;

        private LayoutControlGroup gUserList;

        private LayoutControlItem liUserNames;

        private EmptySpaceItem emptySpaceUserButtons;

        private EmptySpaceItem emptySpaceBottom;

        private LayoutControlItem liSave;

        private LayoutControlItem liCancel;

        private LayoutControlItem liUserAdd;

        private LayoutControlItem liUserDel;

        private LayoutControlItem liUserImport;

        /// <summary>
        /// Read-only display of the maintenance client loaded in LoadMaintenanceClient.
        /// </summary>
        private TextEdit teWartungsclient;

        private LayoutControlGroup gLicense;

        private LayoutControlItem liWartungsclient;
    }
}
