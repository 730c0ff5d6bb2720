/*
 * Runs the licensing manager's main window: a session panel bound to a SessionStore and a grid of
 * ProductItem rows read through LizenzRegistryProvider, with menus and buttons that open dialogs
 * or call the registry provider and the Soap service. The constructor builds the controls and then
 * loads everything in a fixed order: images, title, window position, session, products. Once
 * shown, the Load handler checks the service configuration and offers to fetch licenses when no
 * products exist. Each change to the session or the product list is followed by RefreshSession or
 * UpdateProductState, which recompute the status icon and tooltip on the matching group caption.
 * The products and sessionStore fields are shared by every handler, and the two FormClosing
 * handlers save the window position and dispose the session store.
 */
#region desk.LicensingSystem 
using Desk.SageConnect.Core.UI;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Manager.Provider;
using desk.LicensingSystem.Manager.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Launcher;
using Messages;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Properties = desk.LicensingSystem.Manager.Properties;

#endregion desk.LicensingSystem 
namespace MainView
{
    using System.Text;

    /// <summary>
    /// Derives from XtraForm so the IconOptions SVG icon and the DevExpress bar, layout and grid
    /// controls built in InitializeComponent apply to this window.
    /// </summary>
    internal class MainForm : XtraForm
    {
        /// <summary>
        /// Created by LoadSession and used as the DataSource of bindingSourceSession; every session
        /// button calls into it, and it is disposed when the form closes. It is null until
        /// LoadSession has run inside the constructor.
        /// </summary>
        private SessionStore sessionStore;
        /// <summary>
        /// Rebuilt in full by each LoadProducts call, sorted by Title, and bound to
        /// bindingSourceProducts. It is null until the first load; UpdateProductState treats null
        /// and empty alike.
        /// </summary>
        private List<ProductItem> products;

        /// <summary>
        /// Container created in InitializeComponent; the binding sources and the bar manager are
        /// registered with it, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.FormAssistant formAssistant;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.SimpleButton buttonUpdate;
        private DevExpress.XtraEditors.SimpleButton buttonActivate;
        private DevExpress.XtraEditors.SimpleButton buttonDelete;
        private DevExpress.XtraEditors.SimpleButton buttonSavePassword;
        private DevExpress.XtraEditors.SimpleButton buttonModifyPassword;
        private DevExpress.XtraEditors.SimpleButton buttonCreateNew;
        private DevExpress.XtraEditors.SimpleButton buttonRefresh;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupSession;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemRefresh;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCreateNew;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemModifyPassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSavePassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemActivate;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemUpdate;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupProducts;
        private System.Windows.Forms.BindingSource bindingSourceSession;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAppIcon;
        private DevExpress.XtraBars.BarSubItem barSubItemMenu;
        private DevExpress.XtraBars.BarStaticItem barStaticItemTitle;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEnterLicense;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClose;
        private DevExpress.XtraGrid.GridControl gridControlProducts;
        private System.Windows.Forms.BindingSource bindingSourceProducts;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewProducts;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnActiveFor;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemGrid;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReadLicenses;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRefreshAll;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxActiveFor;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUsers;
        private DevExpress.XtraBars.BarButtonItem barButtonItemChangePassword;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDetails;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMainMenu;
        private DevExpress.XtraBars.BarSubItem barSubItemFile;
        private DevExpress.XtraBars.BarButtonItem menuItemEnterLicense;
        private DevExpress.XtraBars.BarButtonItem menuItemReadLicenses;
        private DevExpress.XtraBars.BarButtonItem menuItemDetails;
        private DevExpress.XtraBars.BarButtonItem menuItemUsers;
        private DevExpress.XtraBars.BarButtonItem menuItemSettings;
        private DevExpress.XtraBars.BarButtonItem menuItemChangePassword;
        private DevExpress.XtraBars.BarButtonItem menuItemClose;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItemEdit;
        private DevExpress.XtraBars.BarSubItem barSubItemExtras;
        private DevExpress.XtraBars.BarButtonItem menuItemConnectionTest;

        /// <summary>
        /// Reads Bootstrap.Context on every access; code that uses Bootstrap.Context directly
        /// reaches the same object.
        /// </summary>
        private desk.LicensingSystem.Core.ApplicationContext CurrentContext => Bootstrap.Context;

        public MainForm()
        {
            // Must come first, because LoadLayout writes to layout groups, bar items and binding
            // sources that only exist after this call.
            this.InitializeComponent();
            // Loading runs inside the constructor, so products is already filled when
            // MainForm_Load checks it for emptiness.
            this.LoadLayout();

            // The item stays linked in barSubItemMenu, but with Never visibility it cannot be
            // clicked from that menu.
            barButtonItemRefreshAll.Visibility = BarItemVisibility.Never;// Force to hide first!
        }

        #region Loaded 
        /// <summary>
        /// The order matters: RestoreWindowPosition subscribes its FormClosing handler before
        /// LoadSession subscribes its own. Because handlers run in subscription order, the window
        /// position is saved before the session store is disposed.
        /// </summary>
        private void LoadLayout()
        {
            CurrentContext.Log.Debug(Properties.Resources.MainDialog_Load_Information_load_main_dialog_layout);

            this.SetImages();
            this.SetTitle();

            this.RestoreWindowPosition();

            this.LoadSession();

            this.LoadProducts();

        }

        private void SetImages()
        {
            // Both groups start with the delete icon; RefreshSession and UpdateProductState
            // replace it once the real state is known.
            layoutGroupSession.CaptionImageOptions.SvgImage = Properties.Resources.actions_deletecircled;
            layoutGroupSession.CaptionImageOptions.SvgImageSize = new Size(16, 16);

            layoutGroupProducts.CaptionImageOptions.SvgImage = Properties.Resources.actions_deletecircled;
            layoutGroupProducts.CaptionImageOptions.SvgImageSize = new Size(16, 16);

            barButtonItemAppIcon.ImageOptions.SvgImage = Properties.Resources.Icon_Manager;
            // The form icon and the bar's app icon use the same manager image.
            IconOptions.SvgImage = Properties.Resources.Icon_Manager;
        }

        private void SetTitle()
        {
            // The title is the app name, then a version label from the resources, then the
            // version. Administrators get an extra suffix.
            this.Text = ApplicationData.AppName + Properties.Resources.MainDialog_NzmSJKZtBt_Appversion + ApplicationData.Version;
            
            if (ApplicationData.IsAdmin)
            {
                this.Text += Properties.Resources.MainDialog_NzmSJKZtBt_Administrator;
            }
        }

        private void RestoreWindowPosition()
        {
            // The designer sets StartPosition to Manual, so the bounds restored here are not
            // overridden when the form is shown.
            FormLifecycle.Restore(this);

            // Paired with Restore, so the bounds are written back on every close.
            this.FormClosing += MainDialog_FormClosing;
        }

        private void LoadSession()
        {
            CurrentContext.Log.Debug(Properties.Resources.MainDialog_p4lSMS6cgq_Information_load_licensings);

            // Each call makes a new store; the previous instance is not reused.
            sessionStore = new SessionStore();

            // Disposes the store on close. It runs after the position save because it was
            // subscribed later.
            this.FormClosing += MainDialog_FormClosing2;
            // Reloads the new store, binds it and sets the session group's icon.
            this.RefreshSession();
        }

        private void LoadProducts()
        {
            // Maps every registry product to a ProductItem and sorts by Title. OrderBy is stable,
            // so items with the same title keep the provider's order.
            products = new LizenzRegistryProvider(Bootstrap.Context).GetAllProducts().
                                                                        Select(product => new ProductItem(product)).
                                                                        OrderBy(a => a.Title).
                                                                        ToList();

            bindingSourceProducts.DataSource = products;
            // ResetBindings(true) also refreshes metadata. This is needed because a new list
            // instance replaces the old one instead of being changed in place.
            bindingSourceProducts.ResetBindings(true);
            // Recomputes the products caption icon for the new list.
            UpdateProductState();
        }

        /// <summary>
        /// Sets the products caption icon from the loaded items, grouped by Title. Titles where
        /// every item is invalid are skipped. A title with at least one valid item but no ActiveFor
        /// value gets the warning icon. A title with an invalid item whose ActiveFor is set gets
        /// the error icon. The first title that matches stops the scan, and its name goes into the
        /// tooltip. Example: title A has one valid item and one invalid item, both with blank
        /// ActiveFor, so it gets the warning. If the invalid item had ActiveFor "x", it would get
        /// the error. When no title matches, the check icon shows; an empty list shows no icon.
        /// </summary>
        private void UpdateProductState()
        {
            if (products != null && products.Any())
            {
                // Distinct keeps first-seen order, and the list is sorted, so the first problem
                // title in sort order decides the message.
                foreach (var title in products.Select(product => product.Title).Distinct().ToList())
                {
                    var sameTitle = products.Where(product => product.Title == title).ToList();

                    // Reads as "at least one item with this title is valid".
                    if (!sameTitle.All(k => !k.Valid))
                    {
                        if (sameTitle.Count(k => !String.IsNullOrWhiteSpace(k.ActiveFor)) == 0)
                        {
                            layoutGroupProducts.CaptionImageOptions.SvgImage = Properties.Resources.warning;

                            layoutGroupProducts.OptionsToolTip.ToolTipTitle = Properties.Resources.MainDialog_D8HnBFyxW_Attantion_no_license_valid;
                            layoutGroupProducts.OptionsToolTip.ToolTip = Properties.Resources.MainDialog_D8HnBFyxW_Attantion_no_license_valid_1 + title;
                            layoutGroupProducts.OptionsToolTip.EnableIconToolTip = true;
                            layoutGroupProducts.OptionsToolTip.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Warning;
                            return;
                        }
                        else if (sameTitle.Any(k => !String.IsNullOrWhiteSpace(k.ActiveFor) && !k.Valid))
                        {
                            layoutGroupProducts.CaptionImageOptions.SvgImage = Properties.Resources.actions_deletecircled;

                            layoutGroupProducts.OptionsToolTip.ToolTipTitle = Properties.Resources.MainDialog_D8HnBFyxW_Attantion_no_license_valid_2;
                            layoutGroupProducts.OptionsToolTip.ToolTip = Properties.Resources.MainDialog_D8HnBFyxW_Attantion_no_license_valid_3 + title;
                            layoutGroupProducts.OptionsToolTip.EnableIconToolTip = true;
                            layoutGroupProducts.OptionsToolTip.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Error;
                            return;
                        }
                    }
                }

                layoutGroupProducts.CaptionImageOptions.SvgImage = Properties.Resources.actions_checkcircled;

                layoutGroupProducts.OptionsToolTip.ToolTipTitle = String.Empty;
                layoutGroupProducts.OptionsToolTip.ToolTip = String.Empty;
                layoutGroupProducts.OptionsToolTip.EnableIconToolTip = true;
            } 
            else
            {
                layoutGroupProducts.CaptionImageOptions.SvgImage = null;
            }
        }

        /// <summary>
        /// Runs when the form first loads. If the web service settings are incomplete, it warns and
        /// opens SettingsDialog modally before doing anything else.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            IServiceConfiguration configuration = Bootstrap.Context.ServiceConfiguration;
            if (!configuration.IsFilled)
            {
                MessageboxProvider.ShowWarning(Properties.Resources.MainDialog_ReadFromAPITest_Information_you_need_first_to_configure_webservice_properties + Environment.NewLine +
                                               Properties.Resources.ReadFromAPI_Attention_you_will_then_switch_to_settings_store_the_required_information_and_try_again);

                // Switch to Settingsview
                using (SettingsDialog settingsDialog = new SettingsDialog())
                {
                    settingsDialog.ShowDialog(this);
                }
            }

            // Checked again after the dialog. If the user left the settings incomplete, the rest
            // is skipped and no read is offered.
            if (configuration.IsFilled)
            {
                // Only an empty or missing product list leads to the three-choice prompt.
                if (products == null || products.Count == 0)
                {
                    // Show messagebox
                    XtraMessageBoxArgs messageBoxArgs = new XtraMessageBoxArgs
                    {
                        Caption = ApplicationData.AppName,
                        Icon = DevExpress.Utils.Drawing.Helpers.StockIconHelper.GetWindows8AssociatedIcon(SystemIcons.Warning),
                        Text = Properties.Resources.ReadFromAPI_AttentionNoSoftwareDetect_No_software_detected + Environment.NewLine +
                               Properties.Resources.ReadFromAPI_AttentionNoSoftwareDetect_Should_software_be_received_from_licensing_software,
                        Buttons = new DialogResult[]
                        {
                            DialogResult.OK,
                            DialogResult.Retry,
                            DialogResult.Cancel
                        }
                    };
                    // Relabels the standard buttons: OK means read from the service, Retry means
                    // manual entry, and Cancel means abort.
                    messageBoxArgs.Showing += delegate (object showingSender, XtraMessageShowingArgs showingArgs)
                    {
                        showingArgs.Buttons[DialogResult.OK].Text = Properties.Resources.MainDialog_ReadFromAPITest_Information_Read;
                        showingArgs.Buttons[DialogResult.Retry].Text = Properties.Resources.MainDialog_ReadFromAPITest_Retry;
                        showingArgs.Buttons[DialogResult.Cancel].Text = Properties.Resources.MainDialog_ReadFromAPITest_Information_Abort;
                    };

                    var result = XtraMessageBox.Show(messageBoxArgs);

                    // OK fetches licenses from the service, Retry opens manual license entry, and
                    // Cancel does nothing.
                    if (result == DialogResult.OK)
                    {
                        ReadLicensesFromService();
                    }
                    else if (result == DialogResult.Retry)
                    {
                        ShowLicenseEntry();
                    }
                }
            }
        }
        #endregion Loaded 

        #region Bottom Button 
        /// <summary>
        /// Re-reads the store and recomputes the session icon without changing anything.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshSession();
        }

        private void buttonCreateNew_Click(object sender, EventArgs e)
        {
            // Each store action that changes data is followed by RefreshSession, so the bound
            // buttons and the caption icon reflect the new state.
            sessionStore.CreateNew();

            RefreshSession();
        }

        private void buttonModifyPassword_Click(object sender, EventArgs e)
        {
            sessionStore.ModifyPassword();

            RefreshSession();
        }

        private void buttonSavePassword_Click(object sender, EventArgs e)
        {
            sessionStore.SavePassword();

            RefreshSession();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            sessionStore.Delete();

        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            sessionStore.Activate();
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            sessionStore.Update();

            RefreshSession();
        }
        #endregion Bottom Button 

        #region Toolstrip and Layout 
        /// <summary>
        /// Persists the window bounds so the next RestoreWindowPosition can apply them.
        /// </summary>
        private void MainDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormLifecycle.Save(this);
        }

        private void MainDialog_FormClosing2(object sender, FormClosingEventArgs e)
        {
            // Releases the store that LoadSession created.
            sessionStore.Dispose();
        }

        private void barButtonItemClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wired to the app icon's double click, so double-clicking the icon closes the window.
        /// </summary>
        private void mainMenuBarButtonClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the settings modally and disposes the dialog once it closes.
        /// </summary>
        private void settingsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Switch to Settingsview
            using (SettingsDialog settingsDialog = new SettingsDialog())
            {
                settingsDialog.ShowDialog(this);
            }
        }

        private void readLicenses_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReadLicensesFromService();
        }

        private void enterLicense_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowLicenseEntry();
        }
        #endregion Toolstrips 

        #region Gridview 
        /// <summary>
        /// Deletes the checked rows when the Delete key is pressed. The grid uses checkbox
        /// multi-select, so the selected rows are the ticked ones. Only rows that are ProductItem
        /// with non-null Data count; other row handles, such as the auto-filter row, are dropped.
        /// One item gets a confirmation naming its name and key; several get a confirmation with
        /// their count. Each confirmed item is removed from the registry and, unless
        /// DisableOnlineService is set, from the online service. The list is then reloaded.
        /// </summary>
        private void gridViewProducts_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is GridView gridView)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    var selectedRows = gridView.GetSelectedRows();
                    if (selectedRows.Count() == 0)
                    {
                        // Abort!
                        return;
                    }

                    // Is real row?
                    var selectedItems = selectedRows.
                                        Select(index => new { index = index, row = gridView.GetRow(index) as ProductItem }).
                                        Where(x => x.row != null && x.row.Data != null).
                                        Select(x => x.row);

                    if (selectedItems.Count() == 0)
                    {
                        // Abort!
                        return;
                    }

                    // one item was selected
                    if (selectedItems.Count() == 1)
                    {
                        var item = selectedItems.First();

                        // Ask
                        if (MessageboxProvider.AskYesNoWarning(Properties.Resources.MainDialog_MhpYVWhwgO_Attention0 +
                                                                item.Name + Properties.Resources.MainDialog_MhpYVWhwgO_Attention1 +
                                                                item.Key + Properties.Resources.MainDialog_MhpYVWhwgO_Attention2))
                        {
                            // Removes the entry from the registry first. The online removal below
                            // is skipped when the online service is disabled.
                            new LizenzRegistryProvider(Bootstrap.Context).Delete(item.Data);

                            // The client is created even when the online call is skipped.
                            var soap = new Soap(Bootstrap.Context);
                            if (!Bootstrap.Context.ServiceConfiguration.DisableOnlineService)
                            {
                                soap.RemoveDetail(item.Key, item.Name);
                            }

                            // Reloads from the registry so the grid and the caption icon drop the
                            // deleted item.
                            LoadProducts();
                        }
                    }
                    // More than one item was selected
                    else
                    {
                        // The count in the prompt comes from the filtered items, not the raw
                        // selection.
                        if (MessageboxProvider.AskYesNoWarning(String.Format(Properties.Resources.MainDialog_MhpYVWhwgO_Attention3, selectedItems.Count())))
                        {
                            var registryProvider = new LizenzRegistryProvider(Bootstrap.Context);
                            var soap = new Soap(Bootstrap.Context);
                            foreach (var app in selectedItems)
                            {
                                registryProvider.Delete(app.Data);
                                if (!Bootstrap.Context.ServiceConfiguration.DisableOnlineService)
                                {
                                    soap.RemoveDetail(app.Key, app.Name);
                                }
                            }

                            LoadProducts();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only edits to the ActiveFor column are persisted. The new value is written through
        /// SetActiveFor using a ProductData that carries just the item's name and license key.
        /// </summary>
        private void gridViewProducts_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (sender is GridView gridView && e.Column == gridColumnActiveFor)
            {
                if (gridView.GetRow(e.RowHandle) is ProductItem app)
                {
                    // A null cell value becomes an empty string, the same as the blank entry in
                    // the combo box.
                    string activeFor = e.Value?.ToString() ?? String.Empty;
                    new LizenzRegistryProvider(CurrentContext).SetActiveFor(new ProductData
                    {
                        Name = app.Name,
                        License = new LicenseData { Key = app.Key }
                    }, activeFor);


                    // Reloads from the registry so the grid shows the stored value and the caption
                    // state is recomputed.
                    LoadProducts();
                }
            }

            // Runs for every cell change, including changes in columns that are not persisted.
            UpdateProductState();
        }

        private void bindingSourceProducts_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            UpdateProductState();
        }

        /// <summary>
        /// Wired to bindingSourceProducts.PositionChanged, so moving between rows also recomputes
        /// the caption state.
        /// </summary>
        private void bindingSourceProducts_PositionChanged(object sender, EventArgs e)
        {
            UpdateProductState();
        }
        #endregion Gridview 

        #region Buttons 

        /// <summary>
        /// Opens manual license entry and reloads products only when the dialog returns OK.
        /// </summary>
        private void ShowLicenseEntry()
        {
            using (var view = new LicenseEntryDialog())
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    LoadProducts();
                }
            }
        }

        /// <summary>
        /// Fetches the license list from the Soap service, writes it into the registry through
        /// WriteLicenses, and reloads the grid. An overlay covers the form during the call. Any
        /// exception is logged and shown as an error box, and the overlay is always closed.
        /// </summary>
        private void ReadLicensesFromService()
        {
            // Show Hourclass
            IOverlaySplashScreenHandle overlayHandle = DevExpress.XtraSplashScreen.SplashScreenManager.ShowOverlayForm(this);

            try
            {
                CurrentContext.Log.Info(Properties.Resources.MainDialog_ReadFromAPI_Info_read_licensings);

                List<LizenzData> licenses = new Soap(Bootstrap.Context).ReadLicenseData();
                // The grid is loaded from the registry rather than from the service result, so
                // only what WriteLicenses stored appears.
                new LizenzRegistryProvider(Bootstrap.Context).WriteLicenses(licenses);
                LoadProducts();

                CurrentContext.Log.Info(Properties.Resources.MainDialog_ReadFromAPI_Info_Reading_licensings);
            }
            catch (Exception ex)
            {
                CurrentContext.Log.Error(ex);
                MessageboxProvider.ShowError(LocalizedText.Get(-44923678 ^ -44921268) + Environment.NewLine +
                    Properties.Resources.MainDialog_AddAasActivation_Error_Please_try_again);
            }
            finally
            {
                overlayHandle.Close();
                overlayHandle.Dispose();
                overlayHandle = null;
            }
        }

        /// <summary>
        /// Re-reads the session store and sets the session group's icon. Valid shows the check icon
        /// with no tooltip. No data shows the delete icon with a tooltip. Data that is not valid
        /// shows the warning icon with a tooltip. IsValid is tested first, so a valid store never
        /// reaches the HasData check.
        /// </summary>
        private void RefreshSession()
        {
            sessionStore.Reload();
            bindingSourceSession.DataSource = sessionStore;
            // The session buttons have properties data-bound to bindingSourceSession, so resetting
            // the bindings here updates them from the store.
            bindingSourceSession.ResetBindings(true);

            if (sessionStore.IsValid())
            {
                layoutGroupSession.CaptionImageOptions.SvgImage = Properties.Resources.actions_checkcircled;

                layoutGroupSession.OptionsToolTip.ToolTipTitle = String.Empty;
                layoutGroupSession.OptionsToolTip.ToolTip = String.Empty;
                layoutGroupSession.OptionsToolTip.EnableIconToolTip = true;
                return;
            }

            if (!sessionStore.HasData())
            {
                layoutGroupSession.CaptionImageOptions.SvgImage = Properties.Resources.actions_deletecircled;

                layoutGroupSession.OptionsToolTip.ToolTipTitle = LocalizedText.Get(unchecked(-1269707815 - 84354720) ^ -1354060535);
                layoutGroupSession.OptionsToolTip.ToolTip = LocalizedText.Get(1389480127 ^ 1389478767);
                layoutGroupSession.OptionsToolTip.EnableIconToolTip = true;
                return;
            }

            layoutGroupSession.CaptionImageOptions.SvgImage = Properties.Resources.warning;

            layoutGroupSession.OptionsToolTip.ToolTipTitle = LocalizedText.Get(~-223790540 ^ 223789603);
            layoutGroupSession.OptionsToolTip.ToolTip = LocalizedText.Get(-535851003 ^ -535847927);
            layoutGroupSession.OptionsToolTip.EnableIconToolTip = true;
        }

        /// <summary>
        /// Reloads only from the local registry; the service is not contacted.
        /// </summary>
        private void refreshAllLicenses_ItemClick(object sender, ItemClickEventArgs e)
        {
            LoadProducts();
        }

        /// <summary>
        /// Opens the user dialog modally and disposes it afterwards.
        /// </summary>
        private void AddUser_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (UserDialog userDialog = new UserDialog())
            {
                userDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the password dialog modally; the false argument is passed through as is.
        /// </summary>
        private void changePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var changePasswordDialog = new ChangePasswordDialog(false))
            {
                changePasswordDialog.ShowDialog(this);
            }
        }
        #endregion Buttons 
        #region Floating ContextMenu 

        /// <summary>
        /// Decides whether the details item is enabled when the menu opens. With more than one
        /// checked row it is disabled. With none checked, it is enabled only if the focused row is
        /// a ProductItem. With exactly one checked row, the product is looked up again in the
        /// registry by license key. It is enabled only if the license has a "step" parameter
        /// (matched case-insensitively) whose value parses as an integer above zero. Example:
        /// ("Step", "3") enables it, while ("step", "0") or ("step", "abc") leave it disabled.
        /// </summary>
        private void productMenu_Popup(object sender, EventArgs e)
        {
            if (gridViewProducts.SelectedRowsCount > 1)
            {
                barButtonItemDetails.Enabled = false;
            }    
            else
            {
                if (gridViewProducts.SelectedRowsCount == 0)
                {
                    var focusedItem = gridViewProducts.GetFocusedRow() as ProductItem;
                    if (focusedItem != null)
                    {
                        if (focusedItem != null)
                        {
                            barButtonItemDetails.Enabled = true;
                            return;
                        }
                    }
                }

                if (gridViewProducts.SelectedRowsCount == 0)
                {
                    barButtonItemDetails.Enabled = false;
                }
                else
                {
                    // Get object
                    var selectedItem = gridViewProducts.GetRow(gridViewProducts.GetSelectedRows().First()) as ProductItem;

                    if (selectedItem != null)
                    {
                        // SingleOrDefault throws when two registry products share a key, so keys
                        // are expected to be unique.
                        var product = new LizenzRegistryProvider(Bootstrap.Context).GetAllProducts().Where(p => p.License.Key == selectedItem.Key).SingleOrDefault();

                        if (product != null && product.License != null && product.License.Parameter != null)
                        {
                            // Enable if license with parameter "step" available
                            if (product.License.Parameter.Any(kv => kv.Item1.ToLower() == "step" && !String.IsNullOrWhiteSpace(kv.Item2) && Int32.TryParse(kv.Item2, out var step) && step > 0))
                            {
                                barButtonItemDetails.Enabled = true;
                                return;
                            }
                        }
                    }

                    barButtonItemDetails.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Opens details for exactly one product. Several checked rows give an error. With none
        /// checked, the focused row is used instead. ShowProductDetails applies the step check
        /// itself.
        /// </summary>
        private void showDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (gridViewProducts.SelectedRowsCount > 1)
            {
                MessageboxProvider.ShowError(Properties.Resources.MainDialog_xYdc3SyhBy_Error_only_one_item_ant_be_selected);
                return;
            }

            if (gridViewProducts.SelectedRowsCount == 0)
            {
                if (gridViewProducts.GetFocusedRow() is ProductItem app && app != null)
                {
                    ShowProductDetails(app);
                }
                else
                {
                    MessageboxProvider.ShowError(Properties.Resources.MainDialog_xYdc3SyhBy_Error_a_problem_occured_while_viewing_the_item);
                }

                return;
            }

            // Get object
            var selectedItem = gridViewProducts.GetRow(gridViewProducts.GetSelectedRows().First()) as ProductItem;
            if (selectedItem != null)
            {
                ShowProductDetails(selectedItem);
            }
        }

        /// <summary>
        /// Reloads the product from the registry by license key and reports an error if it or its
        /// license is missing. The details dialog opens only for a license with a "step" parameter
        /// above zero; otherwise nothing is shown.
        /// </summary>
        private void ShowProductDetails(ProductItem item)
        {
            var product = new LizenzRegistryProvider(Bootstrap.Context).GetAllProducts().Where(p => p.License.Key == item.Key).SingleOrDefault();

            if (product == null || product.License == null)
            {
                MessageboxProvider.ShowError(Properties.Resources.MainDialog_xYdc3SyhBy_Error_object_is_Null);

                return;
            }

            if (product.License.Parameter != null)
            {
                if (product.License.Parameter.Any(kv => kv.Item1.ToLower() == "step" && !String.IsNullOrWhiteSpace(kv.Item2) && Int32.TryParse(kv.Item2, out var step) && step > 0))
                {
                    using (ProductDetailsDialog detailsDialog = new ProductDetailsDialog(product))
                    { 
                        detailsDialog.ShowDialog();
                    }
                }
            }
        }
        #endregion Floating Contextmenu 
        #region Tests 

        /// <summary>
        /// Tests the online service in two stages, showing an overlay meanwhile. CheckAPIConnection
        /// runs first. Ping runs only if that succeeds. In both results, Item1 is the success flag
        /// and Item2 is the detail text. Any failure or exception sets finished, so the collected
        /// text is shown as an error; otherwise it is shown as information. Example: the connection
        /// works and the ping fails, so two lines are shown in an error box.
        /// </summary>
        private void RDS_OnlinetestClick(object sender, ItemClickEventArgs e)
        {
            var finished = false;
            StringBuilder message = new StringBuilder();

            IOverlaySplashScreenHandle overlayHandle = DevExpress.XtraSplashScreen.SplashScreenManager.ShowOverlayForm(this);
            try
            {
                var soap = new Soap(CurrentContext);

                var connectionResult = soap.CheckAPIConnection();
                if (connectionResult.Item1)
                {
                    message.AppendLine(Properties.Resources.MainDialog_RdsOnlinetestClick_SOAP_API_Connection_works);
                }
                else
                {
                    finished = true;
                    message.AppendLine(Properties.Resources.MainDialog_RdsOnlinetestClick_SOAP_API_Connection_does_not_work + connectionResult.Item2);
                }

                if (!finished)
                {
                    var pingResult = soap.Ping();
                    if (pingResult.Item1)
                    {
                        message.AppendLine(Properties.Resources.MainDialog_RdsOnlinetestClick_Ping_API_Connection_works + pingResult.Item2 + Properties.Resources.MainDialog_RdsOnlinetestClick_Informations__Services_is_working);
                    }
                    else
                    {
                        finished = true;
                        message.AppendLine(Properties.Resources.MainDialog_RdsOnlinetestClick_Ping_API_Endpoint + pingResult.Item2 + Properties.Resources.MainDialog_RdsOnlinetestClick_does_not_answer);
                    }
                }
            }
            catch (System.Exception ex)
            {
                finished = true;

                // An exception discards any lines already collected, so only the exception text is
                // shown.
                message = new StringBuilder();
                message.AppendLine(Properties.Resources.MainDialog_RdsOnlinetestClick_The_following_exception_was_returned);
                message.AppendLine(ex.Message);
            }
            finally
            {
                // The overlay is closed before the message box opens, so the box is not covered.
                if (overlayHandle != null)
                {
                    overlayHandle.Close();
                    overlayHandle.Dispose();
                    overlayHandle = null;
                }
            }

            // finished is only set on failure, so it selects an error box rather than an
            // information box.
            if (finished)
            {
                MessageboxProvider.ShowError(message.ToString());
            }
            else
            {
                MessageboxProvider.ShowInfo(message.ToString());
            }
        }
        #endregion Tests 

        #region Designer 
        /// <summary>
        /// Disposes the designer container, which holds the binding sources and the bar manager,
        /// then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the window: a session card with seven buttons above a products card holding the
        /// grid, and a top main menu with File, Edit and Extras submenus plus a connection test
        /// item. The grid has 11 columns, checkbox multi-select and three row format rules. Moving,
        /// resizing, grouping and sorting of columns are turned off, so rows keep the order set by
        /// LoadProducts. The designer also wires the Load, click, key, cell-change and popup
        /// handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule1 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue1 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule2 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue2 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule3 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue3 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnActiveFor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxActiveFor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.formAssistant = new DevExpress.XtraBars.FormAssistant();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.gridControlProducts = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceProducts = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewProducts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.bindingSourceSession = new System.Windows.Forms.BindingSource(this.components);
            this.buttonActivate = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSavePassword = new DevExpress.XtraEditors.SimpleButton();
            this.buttonModifyPassword = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCreateNew = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutGroupSession = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutItemRefresh = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemCreateNew = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemModifyPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSavePassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemActivate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemUpdate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroupProducts = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.barButtonItemAppIcon = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemMenu = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemEnterLicense = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReadLicenses = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUsers = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemChangePassword = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClose = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRefreshAll = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemTitle = new DevExpress.XtraBars.BarStaticItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.barSubItemFile = new DevExpress.XtraBars.BarSubItem();
            this.menuItemEnterLicense = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemReadLicenses = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemClose = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemEdit = new DevExpress.XtraBars.BarSubItem();
            this.menuItemDetails = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemUsers = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemExtras = new DevExpress.XtraBars.BarSubItem();
            this.menuItemSettings = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemChangePassword = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.menuItemConnectionTest = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxActiveFor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSession)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSession)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCreateNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemModifyPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSavePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemActivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumn9
            // 
            this.gridColumn9.FieldName = LocalizedText.Get(1232820990 ^ 1232819224);
            this.gridColumn9.Name = LocalizedText.Get(unchecked(-976133634 - 1300338318) ^ 2018493562);
            this.gridColumn9.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnActiveFor
            // 
            this.gridColumnActiveFor.Caption = LocalizedText.Get(-1498010278 ^ 1652887192 ^ -1003279114);
            this.gridColumnActiveFor.ColumnEdit = this.repositoryItemComboBoxActiveFor;
            this.gridColumnActiveFor.FieldName = LocalizedText.Get(367641412 << 3 ^ -1353837206);
            this.gridColumnActiveFor.Name = LocalizedText.Get(1046084958 << 5 ^ -885021536);
            this.gridColumnActiveFor.OptionsColumn.FixedWidth = true;
            this.gridColumnActiveFor.Visible = true;
            this.gridColumnActiveFor.VisibleIndex = 2;
            this.gridColumnActiveFor.Width = 94;
            // 
            // repositoryItemComboBoxActiveFor
            // 
            this.repositoryItemComboBoxActiveFor.AutoHeight = false;
            this.repositoryItemComboBoxActiveFor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxActiveFor.Items.AddRange(new object[] {
            "",
            LocalizedText.Get(unchecked(1772154377 - 123247740) ^ 1648910075)});
            this.repositoryItemComboBoxActiveFor.Name = LocalizedText.Get(-1215585777 ^ -1215582835);
            // 
            // gridColumn10
            // 
            this.gridColumn10.FieldName = LocalizedText.Get(unchecked(1854157318 + 2115497135) ^ -325316311);
            this.gridColumn10.Name = LocalizedText.Get(991047397 ^ 991043929);
            this.gridColumn10.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = LocalizedText.Get(-315535399 ^ -315539397);
            this.gridColumn3.FieldName = LocalizedText.Get(1919569020 ^ 1919566734);
            this.gridColumn3.Name = LocalizedText.Get(1267870847 >> 4 ^ 79246023);
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.OptionsColumn.TabStop = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 41;
            // 
            // gridColumn8
            // 
            this.gridColumn8.FieldName = LocalizedText.Get(177080891 ^ 177084975);
            this.gridColumn8.Name = LocalizedText.Get(123257032 ^ 123261166);
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.OptionsColumn.AllowFocus = false;
            this.gridColumn8.OptionsColumn.FixedWidth = true;
            this.gridColumn8.OptionsColumn.ReadOnly = true;
            this.gridColumn8.OptionsColumn.TabStop = false;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 4;
            this.gridColumn8.Width = 45;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.gridControlProducts);
            this.layoutControl.Controls.Add(this.buttonUpdate);
            this.layoutControl.Controls.Add(this.buttonActivate);
            this.layoutControl.Controls.Add(this.buttonDelete);
            this.layoutControl.Controls.Add(this.buttonSavePassword);
            this.layoutControl.Controls.Add(this.buttonModifyPassword);
            this.layoutControl.Controls.Add(this.buttonCreateNew);
            this.layoutControl.Controls.Add(this.buttonRefresh);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 24);
            this.layoutControl.Name = LocalizedText.Get(-491200664 ^ -491201390);
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(1226, 542);
            this.layoutControl.TabIndex = 4;
            this.layoutControl.Text = LocalizedText.Get(unchecked(-(1722463571)) ^ -1722463913);
            // 
            // gridControlProducts
            // 
            this.gridControlProducts.DataSource = this.bindingSourceProducts;
            this.gridControlProducts.Location = new System.Drawing.Point(24, 132);
            this.gridControlProducts.MainView = this.gridViewProducts;
            this.gridControlProducts.Name = LocalizedText.Get(454605015 ^ 454600937);
            this.gridControlProducts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit,
            this.repositoryItemComboBoxActiveFor});
            this.gridControlProducts.Size = new System.Drawing.Size(1178, 386);
            this.gridControlProducts.TabIndex = 0;
            this.gridControlProducts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProducts});
            // 
            // bindingSourceProducts
            // 
            this.bindingSourceProducts.DataSource = typeof(ProductItem);
            this.bindingSourceProducts.PositionChanged += new System.EventHandler(this.bindingSourceProducts_PositionChanged);
            // 
            // gridViewProducts
            // 
            this.gridViewProducts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumnActiveFor,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11});
            gridFormatRule1.ApplyToRow = true;
            gridFormatRule1.Column = this.gridColumn9;
            gridFormatRule1.Name = LocalizedText.Get(1935312322 ^ 1935316364);
            formatConditionRuleValue1.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue1.PredefinedName = LocalizedText.Get(-1951447386 ^ -1951443246);
            formatConditionRuleValue1.Value1 = true;
            gridFormatRule1.Rule = formatConditionRuleValue1;
            gridFormatRule1.StopIfTrue = true;
            gridFormatRule2.ApplyToRow = true;
            gridFormatRule2.Column = this.gridColumnActiveFor;
            gridFormatRule2.Name = LocalizedText.Get(1831954752 ^ 1831958994);
            formatConditionRuleValue2.Appearance.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.Warning;
            formatConditionRuleValue2.Appearance.Options.UseForeColor = true;
            formatConditionRuleValue2.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue2.Value1 = false;
            gridFormatRule2.Rule = formatConditionRuleValue2;
            gridFormatRule3.ApplyToRow = true;
            gridFormatRule3.Column = this.gridColumn10;
            gridFormatRule3.Name = LocalizedText.Get(1248730616 ^ 1248726354);
            formatConditionRuleValue3.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue3.PredefinedName = LocalizedText.Get(-1278415658 ^ -1278411752);
            formatConditionRuleValue3.Value1 = true;
            gridFormatRule3.Rule = formatConditionRuleValue3;
            this.gridViewProducts.FormatRules.Add(gridFormatRule1);
            this.gridViewProducts.FormatRules.Add(gridFormatRule2);
            this.gridViewProducts.FormatRules.Add(gridFormatRule3);
            this.gridViewProducts.GridControl = this.gridControlProducts;
            this.gridViewProducts.Name = LocalizedText.Get(-101286095 ^ -101290033);
            this.gridViewProducts.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewProducts.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewProducts.OptionsCustomization.AllowGroup = false;
            this.gridViewProducts.OptionsCustomization.AllowSort = false;
            this.gridViewProducts.OptionsMenu.EnableColumnMenu = false;
            this.gridViewProducts.OptionsSelection.MultiSelect = true;
            this.gridViewProducts.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewProducts.OptionsView.ShowAutoFilterRow = true;
            this.gridViewProducts.OptionsView.ShowFooter = true;
            this.gridViewProducts.OptionsView.ShowGroupPanel = false;
            this.gridViewProducts.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewProducts_CellValueChanged);
            this.gridViewProducts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewProducts_KeyDown);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = LocalizedText.Get(unchecked(1958035032 - 1360561622) ^ 597469580);
            this.gridColumn1.FieldName = LocalizedText.Get(251061419 ^ 251065765);
            this.gridColumn1.Name = LocalizedText.Get(-1772068134 >> 5 ^ -55373302);
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.OptionsColumn.TabStop = false;
            this.gridColumn1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, LocalizedText.Get(1154784259 ^ 1154780429), LocalizedText.Get(-1010575783 ^ -1010579607))});
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 149;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = LocalizedText.Get(unchecked(-880232870 - -1957910788) ^ 1077681764);
            this.gridColumn4.FieldName = LocalizedText.Get(unchecked(1645796411 - -914581519) ^ -1734584976);
            this.gridColumn4.Name = LocalizedText.Get(991047397 ^ 991051703);
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.AllowFocus = false;
            this.gridColumn4.OptionsColumn.FixedWidth = true;
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.OptionsColumn.TabStop = false;
            this.gridColumn4.Width = 60;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = LocalizedText.Get(1998691570 ^ 1998687618);
            this.gridColumn5.ColumnEdit = this.repositoryItemDateEdit;
            this.gridColumn5.DisplayFormat.FormatString = LocalizedText.Get(865221197 ^ 865217477);
            this.gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn5.FieldName = LocalizedText.Get(-1897069321 ^ -1046439968 ^ 1330479769);
            this.gridColumn5.Name = LocalizedText.Get(1077050087 ^ 1077046081);
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.OptionsColumn.AllowFocus = false;
            this.gridColumn5.OptionsColumn.FixedWidth = true;
            this.gridColumn5.OptionsColumn.ReadOnly = true;
            this.gridColumn5.OptionsColumn.TabStop = false;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 5;
            // 
            // repositoryItemDateEdit
            // 
            this.repositoryItemDateEdit.AutoHeight = false;
            this.repositoryItemDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit.Name = LocalizedText.Get(832150468 ^ 832145920);
            this.repositoryItemDateEdit.NullText = LocalizedText.Get(-186381027 ^ -186376981);
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = LocalizedText.Get(-583780784 ^ -583785404);
            this.gridColumn6.FieldName = LocalizedText.Get(unchecked(-1269707815 - 84354720) ^ -1354057965);
            this.gridColumn6.Name = LocalizedText.Get(-162747243 ^ -162742623);
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.AllowFocus = false;
            this.gridColumn6.OptionsColumn.FixedWidth = true;
            this.gridColumn6.OptionsColumn.ReadOnly = true;
            this.gridColumn6.OptionsColumn.TabStop = false;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 6;
            this.gridColumn6.Width = 250;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = LocalizedText.Get(1266256199 ^ 1266260739);
            this.gridColumn7.FieldName = LocalizedText.Get(1707798342 << 1 ^ -879375142);
            this.gridColumn7.Name = LocalizedText.Get(190225547 << 6 ^ -710463318);
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.OptionsColumn.AllowFocus = false;
            this.gridColumn7.OptionsColumn.ReadOnly = true;
            this.gridColumn7.OptionsColumn.TabStop = false;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 8;
            this.gridColumn7.Width = 106;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = LocalizedText.Get(unchecked(212366722 - -1812154588) ^ 2024516826);
            this.gridColumn11.FieldName = LocalizedText.Get(-683498611 ^ -683495139);
            this.gridColumn11.Name = LocalizedText.Get(524076334 ^ 524081074);
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.OptionsColumn.AllowFocus = false;
            this.gridColumn11.OptionsColumn.ReadOnly = true;
            this.gridColumn11.OptionsColumn.TabStop = false;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 7;
            this.gridColumn11.Width = 117;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.AllowFocus = false;
            this.buttonUpdate.DataBindings.Add(new System.Windows.Forms.Binding(LocalizedText.Get(-122276479 ^ -122280133), this.bindingSourceSession, LocalizedText.Get(177080891 ^ 177084663), true));
            this.buttonUpdate.DataBindings.Add(new System.Windows.Forms.Binding(LocalizedText.Get(1123334054 ^ 1123329346), this.bindingSourceSession, LocalizedText.Get(-1088111643 ^ -1088116459), true));
            this.buttonUpdate.Enabled = false;
            this.buttonUpdate.Location = new System.Drawing.Point(1066, 46);
            this.buttonUpdate.MaximumSize = new System.Drawing.Size(136, 36);
            this.buttonUpdate.MinimumSize = new System.Drawing.Size(136, 36);
            this.buttonUpdate.Name = LocalizedText.Get(-1479408897 ^ -1479405079);
            this.buttonUpdate.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonUpdate.Size = new System.Drawing.Size(136, 36);
            this.buttonUpdate.StyleController = this.layoutControl;
            this.buttonUpdate.TabIndex = 20;
            this.buttonUpdate.Text = LocalizedText.Get(-1278415658 ^ -1278410760);
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // bindingSourceSession
            // 
            this.bindingSourceSession.DataSource = typeof(SessionStore);
            // 
            // buttonActivate
            // 
            this.buttonActivate.AllowFocus = false;
            this.buttonActivate.DataBindings.Add(new System.Windows.Forms.Binding(LocalizedText.Get(832150468 ^ 832145790), this.bindingSourceSession, LocalizedText.Get(-583780784 ^ -583785190), true));
            this.buttonActivate.Enabled = false;
            this.buttonActivate.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(-2075219722 << 1 ^ 144523912))));
            this.buttonActivate.Location = new System.Drawing.Point(926, 46);
            this.buttonActivate.MaximumSize = new System.Drawing.Size(136, 36);
            this.buttonActivate.MinimumSize = new System.Drawing.Size(136, 36);
            this.buttonActivate.Name = LocalizedText.Get(unchecked(-1072164154 + -956733986) ^ -2028901628);
            this.buttonActivate.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonActivate.Size = new System.Drawing.Size(136, 36);
            this.buttonActivate.StyleController = this.layoutControl;
            this.buttonActivate.TabIndex = 1;
            this.buttonActivate.Text = LocalizedText.Get(529139385 ^ 529143049);
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.AllowFocus = false;
            this.buttonDelete.DataBindings.Add(new System.Windows.Forms.Binding(LocalizedText.Get(unchecked(-1462858180 + 352547236) ^ -1110315686), this.bindingSourceSession, LocalizedText.Get(363926543 ^ 363923393), true));
            this.buttonDelete.Enabled = false;
            this.buttonDelete.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(unchecked(-1462858180 + 352547236) ^ -1110316018))));
            this.buttonDelete.Location = new System.Drawing.Point(786, 46);
            this.buttonDelete.MaximumSize = new System.Drawing.Size(136, 36);
            this.buttonDelete.MinimumSize = new System.Drawing.Size(136, 36);
            this.buttonDelete.Name = LocalizedText.Get(~-459975745 ^ 459978866);
            this.buttonDelete.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonDelete.Size = new System.Drawing.Size(136, 36);
            this.buttonDelete.StyleController = this.layoutControl;
            this.buttonDelete.TabIndex = 18;
            this.buttonDelete.Text = LocalizedText.Get(unchecked(542256820 - 1379497275) ^ -837243597);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonSavePassword
            // 
            this.buttonSavePassword.AllowFocus = false;
            this.buttonSavePassword.DataBindings.Add(new System.Windows.Forms.Binding(LocalizedText.Get(524076334 ^ 524081044), this.bindingSourceSession, LocalizedText.Get(-2030027316 ^ -2030032474), true));
            this.buttonSavePassword.Enabled = false;
            this.buttonSavePassword.Location = new System.Drawing.Point(346, 46);
            this.buttonSavePassword.MaximumSize = new System.Drawing.Size(136, 36);
            this.buttonSavePassword.MinimumSize = new System.Drawing.Size(136, 36);
            this.buttonSavePassword.Name = LocalizedText.Get(1831954752 ^ 1831959868);
            this.buttonSavePassword.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonSavePassword.Size = new System.Drawing.Size(136, 36);
            this.buttonSavePassword.StyleController = this.layoutControl;
            this.buttonSavePassword.TabIndex = 17;
            this.buttonSavePassword.Text = LocalizedText.Get(unchecked(-778823632 + 1597835940) ^ 819017306);
            this.buttonSavePassword.Click += new System.EventHandler(this.buttonSavePassword_Click);
            // 
            // buttonModifyPassword
            // 
            this.buttonModifyPassword.AllowFocus = false;
            this.buttonModifyPassword.DataBindings.Add(new System.Windows.Forms.Binding(LocalizedText.Get(-186381027 ^ -186376281), this.bindingSourceSession, LocalizedText.Get(299572426 << 4 ^ 498194432), true));
            this.buttonModifyPassword.Enabled = false;
            this.buttonModifyPassword.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(unchecked(-1462858180 + 352547236) ^ -1110316200))));
            this.buttonModifyPassword.Location = new System.Drawing.Point(206, 46);
            this.buttonModifyPassword.MaximumSize = new System.Drawing.Size(136, 36);
            this.buttonModifyPassword.MinimumSize = new System.Drawing.Size(136, 36);
            this.buttonModifyPassword.Name = LocalizedText.Get(-1178044066 ^ -894257993 ^ 1937430805);
            this.buttonModifyPassword.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonModifyPassword.Size = new System.Drawing.Size(136, 36);
            this.buttonModifyPassword.StyleController = this.layoutControl;
            this.buttonModifyPassword.TabIndex = 16;
            this.buttonModifyPassword.Text = LocalizedText.Get(unchecked(-42413385 - 1087136407) ^ -1129552588);
            this.buttonModifyPassword.Click += new System.EventHandler(this.buttonModifyPassword_Click);
            // 
            // buttonCreateNew
            // 
            this.buttonCreateNew.AllowFocus = false;
            this.buttonCreateNew.DataBindings.Add(new System.Windows.Forms.Binding(LocalizedText.Get(unchecked(-(-419826803)) ^ 419831497), this.bindingSourceSession, LocalizedText.Get(377925563 ^ 377928341), true));
            this.buttonCreateNew.Enabled = false;
            this.buttonCreateNew.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(-1010575783 ^ -1010580709))));
            this.buttonCreateNew.Location = new System.Drawing.Point(66, 46);
            this.buttonCreateNew.MaximumSize = new System.Drawing.Size(136, 36);
            this.buttonCreateNew.MinimumSize = new System.Drawing.Size(136, 36);
            this.buttonCreateNew.Name = LocalizedText.Get(unchecked(1772154377 - 123247740) ^ 1648903183);
            this.buttonCreateNew.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonCreateNew.Size = new System.Drawing.Size(136, 36);
            this.buttonCreateNew.StyleController = this.layoutControl;
            this.buttonCreateNew.TabIndex = 15;
            this.buttonCreateNew.Text = LocalizedText.Get(unchecked(1854157318 + 2115497135) ^ -325317853);
            this.buttonCreateNew.Click += new System.EventHandler(this.buttonCreateNew_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.AllowFocus = false;
            this.buttonRefresh.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(-199603066 ^ -199599826))));
            this.buttonRefresh.Location = new System.Drawing.Point(24, 46);
            this.buttonRefresh.MaximumSize = new System.Drawing.Size(36, 36);
            this.buttonRefresh.MinimumSize = new System.Drawing.Size(36, 36);
            this.buttonRefresh.Name = LocalizedText.Get(-1178044066 ^ -894257993 ^ 1937430547);
            this.buttonRefresh.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonRefresh.Size = new System.Drawing.Size(36, 36);
            this.buttonRefresh.StyleController = this.layoutControl;
            this.buttonRefresh.TabIndex = 14;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // layoutRoot
            // 
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutGroupSession,
            this.layoutGroupProducts});
            this.layoutRoot.Name = LocalizedText.Get(1123334054 ^ 1123333052);
            this.layoutRoot.Size = new System.Drawing.Size(1226, 542);
            this.layoutRoot.TextVisible = false;
            // 
            // layoutGroupSession
            // 
            this.layoutGroupSession.CaptionImageOptions.SvgImage = Properties.Resources.actions_deletecircled;
            this.layoutGroupSession.CaptionImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.layoutGroupSession.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.layoutGroupSession.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem,
            this.layoutItemRefresh,
            this.layoutItemCreateNew,
            this.layoutItemModifyPassword,
            this.layoutItemSavePassword,
            this.layoutItemDelete,
            this.layoutItemActivate,
            this.layoutItemUpdate});
            this.layoutGroupSession.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupSession.Name = LocalizedText.Get(unchecked(1436825316 + 1717747309) ^ -1140399247);
            this.layoutGroupSession.Size = new System.Drawing.Size(1206, 86);
            this.layoutGroupSession.Text = LocalizedText.Get(unchecked(1028622047 + -127183682) ^ 901434839);
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(462, 0);
            this.emptySpaceItem.Name = LocalizedText.Get(unchecked(-(1714343621)) ^ -1714342509);
            this.emptySpaceItem.Size = new System.Drawing.Size(300, 40);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutItemRefresh
            // 
            this.layoutItemRefresh.Control = this.buttonRefresh;
            this.layoutItemRefresh.Location = new System.Drawing.Point(0, 0);
            this.layoutItemRefresh.Name = LocalizedText.Get(unchecked(245213306 + 392963527) ^ 638175777);
            this.layoutItemRefresh.Size = new System.Drawing.Size(42, 40);
            this.layoutItemRefresh.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemRefresh.TextVisible = false;
            // 
            // layoutItemCreateNew
            // 
            this.layoutItemCreateNew.Control = this.buttonCreateNew;
            this.layoutItemCreateNew.Location = new System.Drawing.Point(42, 0);
            this.layoutItemCreateNew.Name = LocalizedText.Get(-510270129 ^ -510271085);
            this.layoutItemCreateNew.Size = new System.Drawing.Size(140, 40);
            this.layoutItemCreateNew.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemCreateNew.TextVisible = false;
            // 
            // layoutItemModifyPassword
            // 
            this.layoutItemModifyPassword.Control = this.buttonModifyPassword;
            this.layoutItemModifyPassword.Location = new System.Drawing.Point(182, 0);
            this.layoutItemModifyPassword.Name = LocalizedText.Get(1294017793 ^ 1294016567);
            this.layoutItemModifyPassword.Size = new System.Drawing.Size(140, 40);
            this.layoutItemModifyPassword.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemModifyPassword.TextVisible = false;
            // 
            // layoutItemSavePassword
            // 
            this.layoutItemSavePassword.Control = this.buttonSavePassword;
            this.layoutItemSavePassword.Location = new System.Drawing.Point(322, 0);
            this.layoutItemSavePassword.Name = LocalizedText.Get(23429189 ^ 23430701);
            this.layoutItemSavePassword.Size = new System.Drawing.Size(140, 40);
            this.layoutItemSavePassword.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemSavePassword.TextVisible = false;
            // 
            // layoutItemDelete
            // 
            this.layoutItemDelete.Control = this.buttonDelete;
            this.layoutItemDelete.Location = new System.Drawing.Point(762, 0);
            this.layoutItemDelete.Name = LocalizedText.Get(unchecked(1958035032 - 1360561622) ^ 597474834);
            this.layoutItemDelete.Size = new System.Drawing.Size(140, 40);
            this.layoutItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemDelete.TextVisible = false;
            // 
            // layoutItemActivate
            // 
            this.layoutItemActivate.Control = this.buttonActivate;
            this.layoutItemActivate.Location = new System.Drawing.Point(902, 0);
            this.layoutItemActivate.Name = LocalizedText.Get(~-1498017942 ^ 1498015469);
            this.layoutItemActivate.Size = new System.Drawing.Size(140, 40);
            this.layoutItemActivate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemActivate.TextVisible = false;
            // 
            // layoutItemUpdate
            // 
            this.layoutItemUpdate.Control = this.buttonUpdate;
            this.layoutItemUpdate.Location = new System.Drawing.Point(1042, 0);
            this.layoutItemUpdate.Name = LocalizedText.Get(~-1498017942 ^ 1498015285);
            this.layoutItemUpdate.Size = new System.Drawing.Size(140, 40);
            this.layoutItemUpdate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemUpdate.TextVisible = false;
            // 
            // layoutGroupProducts
            // 
            this.layoutGroupProducts.CaptionImageOptions.SvgImage = Properties.Resources.actions_deletecircled;
            this.layoutGroupProducts.CaptionImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.layoutGroupProducts.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.layoutGroupProducts.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemGrid});
            this.layoutGroupProducts.Location = new System.Drawing.Point(0, 86);
            this.layoutGroupProducts.Name = LocalizedText.Get(-1897069321 ^ -1046439968 ^ 1330480607);
            this.layoutGroupProducts.Size = new System.Drawing.Size(1206, 436);
            this.layoutGroupProducts.Text = LocalizedText.Get(-884207661 ^ -884205263);
            // 
            // layoutItemGrid
            // 
            this.layoutItemGrid.Control = this.gridControlProducts;
            this.layoutItemGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutItemGrid.Name = LocalizedText.Get(1471031702 ^ 1471037280);
            this.layoutItemGrid.Size = new System.Drawing.Size(1182, 390);
            this.layoutItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemGrid.TextVisible = false;
            // 
            // barButtonItemAppIcon
            // 
            this.barButtonItemAppIcon.Caption = LocalizedText.Get(-1954333284 ^ -1954338174);
            this.barButtonItemAppIcon.Id = 0;
            this.barButtonItemAppIcon.ImageOptions.SvgImage = Properties.Resources.Icon_Manager;
            this.barButtonItemAppIcon.Name = LocalizedText.Get(-199603066 ^ -199599188);
            this.barButtonItemAppIcon.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mainMenuBarButtonClose_ItemClick);
            // 
            // barSubItemMenu
            // 
            this.barSubItemMenu.Caption = LocalizedText.Get(~-396312999 ^ 396318434);
            this.barSubItemMenu.Id = 1;
            this.barSubItemMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEnterLicense),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReadLicenses),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemDetails, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSettings, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemChangePassword, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemClose, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRefreshAll)});
            this.barSubItemMenu.Name = LocalizedText.Get(-1124850188 ^ 1221780387 ^ -198782713);
            this.barSubItemMenu.Popup += new System.EventHandler(this.productMenu_Popup);
            // 
            // barButtonItemEnterLicense
            // 
            this.barButtonItemEnterLicense.Caption = LocalizedText.Get(-1124850188 ^ 1221780387 ^ -198782659);
            this.barButtonItemEnterLicense.Id = 3;
            this.barButtonItemEnterLicense.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(unchecked(-976133634 - 1300338318) ^ 2018499792))));
            this.barButtonItemEnterLicense.Name = LocalizedText.Get(unchecked(245213306 + 392963527) ^ 638179741);
            this.barButtonItemEnterLicense.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.enterLicense_ItemClick);
            // 
            // barButtonItemReadLicenses
            // 
            this.barButtonItemReadLicenses.Caption = LocalizedText.Get(-186381027 ^ -186377487);
            this.barButtonItemReadLicenses.Id = 0;
            this.barButtonItemReadLicenses.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(unchecked(550092249 + 776749068) ^ 1326835149))));
            this.barButtonItemReadLicenses.Name = LocalizedText.Get(~1399882656 ^ -1399888857);
            this.barButtonItemReadLicenses.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.readLicenses_ItemClick);
            // 
            // barButtonItemDetails
            // 
            this.barButtonItemDetails.Caption = LocalizedText.Get(1988607357 ^ 1988601313);
            this.barButtonItemDetails.Id = 0;
            this.barButtonItemDetails.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(unchecked(-(1452038184)) ^ -1452032230))));
            this.barButtonItemDetails.Name = LocalizedText.Get(unchecked(1772154377 - 123247740) ^ 1648904327);
            this.barButtonItemDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showDetails_ItemClick);
            // 
            // barButtonItemUsers
            // 
            this.barButtonItemUsers.Caption = LocalizedText.Get(1077050087 ^ 1077044161);
            this.barButtonItemUsers.Id = 0;
            this.barButtonItemUsers.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(38450895 ^ 38449053))));
            this.barButtonItemUsers.Name = LocalizedText.Get(-1728785824 >> 1 ^ -864391008);
            this.barButtonItemUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddUser_ItemClick);
            // 
            // barButtonItemSettings
            // 
            this.barButtonItemSettings.Caption = LocalizedText.Get(196090003 ^ 196084017);
            this.barButtonItemSettings.Id = 4;
            this.barButtonItemSettings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(1267870847 >> 4 ^ 79248135))));
            this.barButtonItemSettings.Name = LocalizedText.Get(-1004026585 ^ -1004019935);
            this.barButtonItemSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.settingsBarButtonItem_ItemClick);
            // 
            // barButtonItemChangePassword
            // 
            this.barButtonItemChangePassword.Caption = LocalizedText.Get(199660360 ^ 199657832);
            this.barButtonItemChangePassword.Id = 0;
            this.barButtonItemChangePassword.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(1077050087 ^ 1077043365))));
            this.barButtonItemChangePassword.Name = LocalizedText.Get(-2030027316 ^ -2030033064);
            this.barButtonItemChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.changePassword_ItemClick);
            // 
            // barButtonItemClose
            // 
            this.barButtonItemClose.Caption = LocalizedText.Get(1935312322 ^ 1935318904);
            this.barButtonItemClose.Id = 5;
            this.barButtonItemClose.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(-2107605873 << 3 ^ 319028916))));
            this.barButtonItemClose.Name = LocalizedText.Get(-199603066 ^ -199600246);
            this.barButtonItemClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClose_ItemClick);
            // 
            // barButtonItemRefreshAll
            // 
            this.barButtonItemRefreshAll.Caption = LocalizedText.Get(-1677156446 ^ -1677163390);
            this.barButtonItemRefreshAll.Id = 0;
            this.barButtonItemRefreshAll.Name = LocalizedText.Get(unchecked(-1462858180 + 352547236) ^ -1110317858);
            this.barButtonItemRefreshAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshAllLicenses_ItemClick);
            // 
            // barStaticItemTitle
            // 
            this.barStaticItemTitle.Caption = LocalizedText.Get(~1573835494 ^ -1573833145);
            this.barStaticItemTitle.Id = 2;
            this.barStaticItemTitle.ItemAppearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.barStaticItemTitle.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItemTitle.Name = LocalizedText.Get(1266256199 ^ 1266258487);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMainMenu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemFile,
            this.menuItemEnterLicense,
            this.menuItemReadLicenses,
            this.menuItemDetails,
            this.menuItemUsers,
            this.menuItemSettings,
            this.menuItemChangePassword,
            this.menuItemClose,
            this.barSubItemEdit,
            this.barSubItemExtras,
            this.menuItemConnectionTest});
            this.barManager.MainMenu = this.barMainMenu;
            this.barManager.MaxItemId = 13;
            // 
            // barMainMenu
            // 
            this.barMainMenu.BarName = LocalizedText.Get(-683498611 ^ -683493367);
            this.barMainMenu.DockCol = 0;
            this.barMainMenu.DockRow = 0;
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItemFile, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItemEdit, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItemExtras, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuItemConnectionTest, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMainMenu.OptionsBar.DisableClose = true;
            this.barMainMenu.OptionsBar.DisableCustomization = true;
            this.barMainMenu.OptionsBar.DrawDragBorder = false;
            this.barMainMenu.OptionsBar.MultiLine = true;
            this.barMainMenu.OptionsBar.UseWholeRow = true;
            this.barMainMenu.Text = LocalizedText.Get(-1897069321 ^ -1046439968 ^ 1330481299);
            // 
            // barSubItemFile
            // 
            this.barSubItemFile.Caption = LocalizedText.Get(1711889872 ^ 1711884948);
            this.barSubItemFile.DrawMenuSideStrip = DevExpress.Utils.DefaultBoolean.True;
            this.barSubItemFile.Id = 0;
            this.barSubItemFile.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(-1088111643 ^ -1088118657))));
            this.barSubItemFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuItemEnterLicense, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuItemReadLicenses, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuItemClose, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barSubItemFile.Name = LocalizedText.Get(1517859790 ^ -980667065 ^ -1611358871);
            // 
            // menuItemEnterLicense
            // 
            this.menuItemEnterLicense.Caption = LocalizedText.Get(-1453365908 ^ -1453362682);
            this.menuItemEnterLicense.Id = 1;
            this.menuItemEnterLicense.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(-510270129 ^ -510263627))));
            this.menuItemEnterLicense.Name = LocalizedText.Get(-203266880 ^ -203261818);
            this.menuItemEnterLicense.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.enterLicense_ItemClick);
            // 
            // menuItemReadLicenses
            // 
            this.menuItemReadLicenses.Caption = LocalizedText.Get(-909416913 ^ -909413949);
            this.menuItemReadLicenses.Id = 2;
            this.menuItemReadLicenses.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(1711889872 ^ 1711882678))));
            this.menuItemReadLicenses.Name = LocalizedText.Get(1998691570 ^ 1998684224);
            this.menuItemReadLicenses.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.readLicenses_ItemClick);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Caption = LocalizedText.Get(-516502258 ^ -516499532);
            this.menuItemClose.Id = 7;
            this.menuItemClose.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(1294017793 ^ 1294023123))));
            this.menuItemClose.Name = LocalizedText.Get(unchecked(1958035032 - 1360561622) ^ 597468572);
            this.menuItemClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClose_ItemClick);
            // 
            // barSubItemEdit
            // 
            this.barSubItemEdit.Caption = LocalizedText.Get(865221197 ^ 865216371);
            this.barSubItemEdit.Id = 10;
            this.barSubItemEdit.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(-583780784 ^ -583783678))));
            this.barSubItemEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuItemDetails, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuItemUsers, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barSubItemEdit.Name = LocalizedText.Get(~-515781320 ^ 515780447);
            // 
            // menuItemDetails
            // 
            this.menuItemDetails.Caption = LocalizedText.Get(1581265419 ^ 1581263511);
            this.menuItemDetails.Id = 3;
            this.menuItemDetails.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(unchecked(-(-2050102957)) ^ 2050099999))));
            this.menuItemDetails.ImageOptions.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
            this.menuItemDetails.Name = LocalizedText.Get(-1243212382 ^ -1243215780);
            this.menuItemDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showDetails_ItemClick);
            // 
            // menuItemUsers
            // 
            this.menuItemUsers.Caption = LocalizedText.Get(1341524786 ^ 1341526548);
            this.menuItemUsers.Id = 4;
            this.menuItemUsers.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(unchecked(-(-2050102957)) ^ 2050099379))));
            this.menuItemUsers.Name = LocalizedText.Get(46175052 ^ 46173478);
            this.menuItemUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddUser_ItemClick);
            // 
            // barSubItemExtras
            // 
            this.barSubItemExtras.Caption = LocalizedText.Get(-315535399 ^ -315535021);
            this.barSubItemExtras.Id = 11;
            this.barSubItemExtras.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(unchecked(1418310561 + -309881180) ^ 1108432095))));
            this.barSubItemExtras.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuItemSettings, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuItemChangePassword, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barSubItemExtras.Name = LocalizedText.Get(unchecked(1436825316 + 1717747309) ^ -1140397135);
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Caption = LocalizedText.Get(-325542604 ^ -325548906);
            this.menuItemSettings.Id = 5;
            this.menuItemSettings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(-162747243 ^ -162745745))));
            this.menuItemSettings.Name = LocalizedText.Get(865221197 ^ 865215755);
            this.menuItemSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.settingsBarButtonItem_ItemClick);
            // 
            // menuItemChangePassword
            // 
            this.menuItemChangePassword.Caption = LocalizedText.Get(-1010575783 ^ -1010578311);
            this.menuItemChangePassword.Id = 6;
            this.menuItemChangePassword.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(unchecked(212366722 - -1812154588) ^ 2024513848))));
            this.menuItemChangePassword.Name = LocalizedText.Get(-1472388295 ^ -1472381813);
            this.menuItemChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.changePassword_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(1226, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 566);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(1226, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 542);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1226, 24);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 542);
            // 
            // menuItemConnectionTest
            // 
            this.menuItemConnectionTest.Caption = LocalizedText.Get(-583780784 ^ -583784062);
            this.menuItemConnectionTest.Id = 12;
            this.menuItemConnectionTest.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(LocalizedText.Get(251061419 ^ 251053235))));
            this.menuItemConnectionTest.Name = LocalizedText.Get(-1004026585 ^ -1004018355);
            this.menuItemConnectionTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RDS_OnlinetestClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1226, 566);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.SvgImage = Properties.Resources.Icon_Manager;
            this.MinimumSize = new System.Drawing.Size(950, 550);
            this.Name = LocalizedText.Get(1935312322 ^ 1935320402);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = LocalizedText.Get(-1772068134 >> 5 ^ -55368782);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxActiveFor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSession)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSession)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCreateNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemModifyPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSavePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemActivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Designer 
    }
}
