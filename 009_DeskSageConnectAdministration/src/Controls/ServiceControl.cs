using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Desk.Essentials;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Desk.SageConnect.Administration.Contracts;
using Desk.SageConnect.Administration.Provider;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.UI;

namespace Desk.SageConnect.Administration.Controls
{
    /// <summary>
    /// Bearbeitet eine Dienstinstanz (Services\&lt;Schlüssel&gt;): die Configuration.json über
    /// ServiceSettings mit ihren Mandanten-Verbindungen und die Wiederherstellungsoptionen des
    /// Windows-Dienstes.
    /// </summary>
    internal class ServiceControl : XtraUserControl, IViewControl
    {
        private IMainView _mainView;
        private string _path;
        private ServiceSettings _settings;
        private BindingList<ClientConnectionServiceSettings> _connections;
        private System.Windows.Forms.BindingSource _connectionSource;

        /// <summary>
        /// Stand der Einstellungen beim Laden bzw. letzten Speichern; AllowClose vergleicht damit.
        /// </summary>
        private string _savedState;

        private TextEdit txtServiceKey;
        private ComboBoxEdit cbServiceType;
        private TextEdit txtHost;
        private SpinEdit spPort;
        private CheckEdit chkUseHttps;
        private CheckEdit chkDebug;
        private SpinEdit spMaxRequests;
        private GridControl gridConnections;
        private GridView gvConnections;
        private TextEdit txtPassword;
        private SimpleButton btnAddConnection;
        private SimpleButton btnRemoveConnection;
        private ComboBoxEdit[] cbFailureActions;
        private SpinEdit[] spFailureDelays;
        private SimpleButton btnRecovery;
        private SimpleButton btnSave;
        private SimpleButton btnDelete;

        #region Constructor

        public ServiceControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public

        public void SetMainView(IMainView mainView)
        {
            _mainView = mainView;
        }

        /// <summary>
        /// Lädt die Configuration.json der Instanz im Ordner path (ohne Datei: die Vorgaben).
        /// </summary>
        public void Init(string path)
        {
            _path = path;
            _settings = ServiceSettings.Load(path);

            // The list wraps the settings' own ClientConnections, so rows added or removed in the
            // grid change _settings directly. AllowNew lets the grid append rows.
            _connections = new BindingList<ClientConnectionServiceSettings>(_settings.ClientConnections) { AllowNew = true };
            _connectionSource.DataSource = _connections;

            txtServiceKey.Text = _settings.ServiceKey;
            cbServiceType.EditValue = _settings.ServiceType.ToString();
            txtHost.Text = _settings.Host;
            spPort.EditValue = _settings.Port;
            chkUseHttps.Checked = _settings.UseHttps;
            chkDebug.Checked = _settings.Debug;
            spMaxRequests.EditValue = _settings.MaxUserRequestPerSecond;

            // Der Standard-Dienst ist die Vorlage aller Instanzen und kann nicht gelöscht werden.
            btnDelete.Enabled = !IsDefault;

            // The baseline is taken only after every editor is filled, so AllowClose sees no
            // change until the user edits something.
            _savedState = CurrentState();
        }

        public bool AllowClose()
        {
            // _settings is null once the instance folder is deleted, so a deleted service closes
            // without asking.
            if (_settings == null || CurrentState() == _savedState) { return true; }

            return MessageboxProvider.AskYesNo($"Die Änderungen am Dienst '{ServiceName}' wurden nicht gespeichert.{Environment.NewLine}Trotzdem schließen?");
        }

        #endregion

        #region private Functions

        /// <summary>
        /// The instance key is the last path segment. "Default" matches in any letter case.
        /// </summary>
        private bool IsDefault => _path.Split('\\', '/').Last().ToLower() == "default";

        /// <summary>
        /// Windows service name of the instance, e.g. Services\Kunde1 gives
        /// "Desk.SageConnect.Service.Kunde1".
        /// </summary>
        private string ServiceName => $"Desk.SageConnect.Service.{_path.Split('\\', '/').Last()}";

        /// <summary>
        /// Überträgt die Eingaben in die Einstellungen.
        /// </summary>
        private void ReadControls()
        {
            // Commits a cell still being edited in the grid into its connection, so that edit is
            // not missed by the save or the change check.
            _connectionSource.EndEdit();

            // If nothing is selected in the combo, the type falls back to ServiceType.Service.
            _settings.ServiceType = (ServiceType)Enum.Parse(typeof(ServiceType), cbServiceType.EditValue?.ToString() ?? nameof(ServiceType.Service));
            _settings.Host = txtHost.Text;
            _settings.Port = Convert.ToInt32(spPort.EditValue);
            _settings.UseHttps = chkUseHttps.Checked;
            _settings.Debug = chkDebug.Checked;
            _settings.MaxUserRequestPerSecond = Convert.ToInt32(spMaxRequests.EditValue);
        }

        /// <summary>
        /// ReadControls writes the editors into _settings even for a mere comparison, so unsaved
        /// edits are already in memory. The state covers the whole JSON, connections included.
        /// </summary>
        private string CurrentState()
        {
            ReadControls();
            return _settings.SerializeJson();
        }

        #endregion

        #region Buttons

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                ReadControls();
                _settings.Save();
                // The baseline is rebuilt after writing, so it is exactly what Save stored.
                _savedState = CurrentState();

                MessageboxProvider.ShowInfo($"Die Einstellungen des Dienstes '{ServiceName}' wurden gespeichert.");
            }
            catch (Exception ex)
            {
                MessageboxProvider.ShowError(ex);
            }
        }

        private void btnAddConnection_Click(object sender, EventArgs e)
        {
            // New connections start active.
            _connectionSource.Add(new ClientConnectionServiceSettings { Active = true });
        }

        private void btnRemoveConnection_Click(object sender, EventArgs e)
        {
            // Does nothing when the grid has no current row.
            if (_connectionSource.Current is ClientConnectionServiceSettings connection && MessageboxProvider.AskDelete($"{connection.Database} - {connection.Mandant}"))
            {
                _connectionSource.RemoveCurrent();
            }
        }

        /// <summary>
        /// Setzt die Aktionen nach dem ersten, zweiten und jedem weiteren Fehler am installierten Dienst.
        /// </summary>
        private void btnRecovery_Click(object sender, EventArgs e)
        {
            try
            {
                // The delay spinners hold minutes, sent as milliseconds: 1 gives 60000, the
                // maximum of 1440 gives 86400000. Index i pairs each action with its delay: first
                // failure, second failure, then every further failure.
                FailureAction[] actions = cbFailureActions
                    .Select((cb, i) => new FailureAction((ServiceRecoveryOptionHelper.RecoverAction)Enum.Parse(typeof(ServiceRecoveryOptionHelper.RecoverAction), cb.EditValue.ToString()), Convert.ToInt32(spFailureDelays[i].EditValue) * 60000))
                    .ToArray();

                // Applies to the installed service by name, whether or not the settings were
                // saved.
                ServiceRecoveryOptionHelper.ChangeRecoveryOption(ServiceName, actions);

                MessageboxProvider.ShowInfo($"Die Wiederherstellung des Dienstes '{ServiceName}' wurde gesetzt.");
            }
            catch (Exception ex)
            {
                MessageboxProvider.ShowError(ex);
            }
        }

        /// <summary>
        /// Löscht den Ordner der Instanz; der installierte Dienst bleibt davon unberührt.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The default instance is refused here as well, not only through the disabled button.
            if (IsDefault || !MessageboxProvider.AskDelete(_path.Split('\\', '/').Last())) { return; }

            try
            {
                Directory.Delete(_path, true);

                // Marks the control as deleted for AllowClose. Disabling it stops further edits on
                // a folder that no longer exists.
                _settings = null;
                _mainView?.RemoveButton(ButtonTypeEnum.Services, _path);
                this.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageboxProvider.ShowError(ex);
            }
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.txtServiceKey = new TextEdit();
            this.cbServiceType = new ComboBoxEdit();
            this.txtHost = new TextEdit();
            this.spPort = new SpinEdit();
            this.chkUseHttps = new CheckEdit();
            this.chkDebug = new CheckEdit();
            this.spMaxRequests = new SpinEdit();
            this.gridConnections = new GridControl();
            this.gvConnections = new GridView();
            this.txtPassword = new TextEdit();
            this.btnAddConnection = new SimpleButton();
            this.btnRemoveConnection = new SimpleButton();
            this.btnRecovery = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.btnDelete = new SimpleButton();
            this._connectionSource = new System.Windows.Forms.BindingSource();
            this.SuspendLayout();

            int y = 15;
            AddRow("Dienstschlüssel", this.txtServiceKey, ref y);
            this.txtServiceKey.Properties.ReadOnly = true;
            AddRow("Diensttyp", this.cbServiceType, ref y);
            this.cbServiceType.Properties.Items.AddRange(Enum.GetNames(typeof(ServiceType)));
            this.cbServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            AddRow("Host", this.txtHost, ref y);
            AddRow("Port", this.spPort, ref y);
            this.spPort.DecimalPlaces = 0;
            this.spPort.Minimum = 1;
            this.spPort.Maximum = 65535;
            AddRow("Max. Anfragen je Benutzer/Sek.", this.spMaxRequests, ref y);
            this.spMaxRequests.DecimalPlaces = 0;
            this.spMaxRequests.Minimum = 1;
            this.spMaxRequests.Maximum = 1000;
            this.chkUseHttps.Text = "HTTPS verwenden";
            this.chkUseHttps.SetBounds(230, y, 200, 22);
            this.chkDebug.Text = "Debug";
            this.chkDebug.SetBounds(440, y, 200, 22);
            this.Controls.Add(this.chkUseHttps);
            this.Controls.Add(this.chkDebug);
            y += 40;

            // 
            // gridConnections
            // 
            AddLabel("Mandanten-Verbindungen", 15, y);
            y += 22;
            this.gvConnections.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = nameof(ClientConnectionServiceSettings.Active), Caption = "Aktiv", Visible = true, Width = 50 },
                new GridColumn { FieldName = nameof(ClientConnectionServiceSettings.Database), Caption = "Datenbank", Visible = true, Width = 160 },
                new GridColumn { FieldName = nameof(ClientConnectionServiceSettings.MandantId), Caption = "Mandant-ID", Visible = true, Width = 80 },
                new GridColumn { FieldName = nameof(ClientConnectionServiceSettings.Mandant), Caption = "Mandant", Visible = true, Width = 160 },
                new GridColumn { FieldName = nameof(ClientConnectionServiceSettings.User), Caption = "Benutzer", Visible = true, Width = 120 },
                new GridColumn { FieldName = nameof(ClientConnectionServiceSettings.DomainLogin), Caption = "Domänen-Login", Visible = true, Width = 100 },
                new GridColumn { FieldName = nameof(ClientConnectionServiceSettings.ThirdParty), Caption = "Drittanbieter", Visible = true, Width = 90 }
            });
            this.gridConnections.MainView = this.gvConnections;
            this.gridConnections.DataSource = this._connectionSource;
            this.gridConnections.SetBounds(15, y, 780, 150);
            this.gridConnections.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Controls.Add(this.gridConnections);
            y += 158;

            AddLabel("Passwort", 15, y + 3);
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.SetBounds(230, y, 200, 22);
            this.txtPassword.DataBindings.Add("Text", this._connectionSource, nameof(ClientConnectionServiceSettings.Password), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.Controls.Add(this.txtPassword);
            this.btnAddConnection.Text = "Verbindung hinzufügen";
            this.btnAddConnection.SetBounds(445, y, 170, 25);
            this.btnAddConnection.Click += new EventHandler(this.btnAddConnection_Click);
            this.btnRemoveConnection.Text = "Verbindung entfernen";
            this.btnRemoveConnection.SetBounds(625, y, 170, 25);
            this.btnRemoveConnection.Click += new EventHandler(this.btnRemoveConnection_Click);
            this.Controls.Add(this.btnAddConnection);
            this.Controls.Add(this.btnRemoveConnection);
            y += 45;

            // 
            // Wiederherstellung
            // 
            AddLabel("Wiederherstellung des Windows-Dienstes (Verzögerung in Minuten)", 15, y);
            y += 25;
            string[] failures = { "Erster Fehler", "Zweiter Fehler", "Weitere Fehler" };
            this.cbFailureActions = new ComboBoxEdit[failures.Length];
            this.spFailureDelays = new SpinEdit[failures.Length];
            for (int i = 0; i < failures.Length; i++)
            {
                this.cbFailureActions[i] = new ComboBoxEdit();
                this.cbFailureActions[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbFailureActions[i].Properties.Items.AddRange(new object[] { nameof(ServiceRecoveryOptionHelper.RecoverAction.None), nameof(ServiceRecoveryOptionHelper.RecoverAction.Restart), nameof(ServiceRecoveryOptionHelper.RecoverAction.Reboot) });
                AddRow(failures[i], this.cbFailureActions[i], ref y);
                this.cbFailureActions[i].EditValue = nameof(ServiceRecoveryOptionHelper.RecoverAction.Restart);
                this.spFailureDelays[i] = new SpinEdit();
                this.spFailureDelays[i].DecimalPlaces = 0;
                this.spFailureDelays[i].Minimum = 0;
                this.spFailureDelays[i].Maximum = 1440;
                this.spFailureDelays[i].EditValue = 1;
                this.spFailureDelays[i].SetBounds(445, y - 30, 80, 22);
                this.Controls.Add(this.spFailureDelays[i]);
            }
            this.btnRecovery.Text = "Wiederherstellung setzen";
            this.btnRecovery.SetBounds(230, y, 200, 25);
            this.btnRecovery.Click += new EventHandler(this.btnRecovery_Click);
            this.Controls.Add(this.btnRecovery);
            y += 50;

            this.btnSave.Text = "Speichern";
            this.btnSave.SetBounds(15, y, 150, 30);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnDelete.Text = "Dienst löschen";
            this.btnDelete.SetBounds(175, y, 150, 30);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            // 
            // ServiceControl
            // 
            this.AutoScroll = true;
            this.Name = "ServiceControl";
            this.Size = new System.Drawing.Size(820, y + 50);
            this.ResumeLayout(false);
        }

        private void AddLabel(string text, int x, int y)
        {
            this.Controls.Add(new LabelControl { Text = text, Location = new System.Drawing.Point(x, y) });
        }

        /// <summary>
        /// Label at x 15, editor at x 230, rows 30 apart. The failure delay spinners use y - 30 to
        /// sit beside the row just added.
        /// </summary>
        private void AddRow(string text, System.Windows.Forms.Control editor, ref int y)
        {
            AddLabel(text, 15, y + 3);
            editor.SetBounds(230, y, 200, 22);
            this.Controls.Add(editor);
            y += 30;
        }

        #endregion
    }
}
