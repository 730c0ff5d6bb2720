using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Desk.SageConnect.Administration.Contracts;
using Desk.SageConnect.Administration.Models;
using Desk.SageConnect.Administration.Provider;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.Metadata.UI.Views;

namespace Desk.SageConnect.Administration.Controls
{
    /// <summary>
    /// AppDesigner: zeigt den Metadaten-Editor (Definitionen unter Metadata\) und, wenn der
    /// Application Server das Passwort annimmt, dessen AppDesigner-Pakete.
    /// </summary>
    internal class MetaDataControl : XtraUserControl, IViewControl
    {
        private IMainView _mainView;
        private ApplicationServerProvider _applicationServer;
        private EditView _editView;

        private LabelControl lblApplicationServer;

        #region Constructor

        public MetaDataControl()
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
        /// Prüft das Passwort am Application Server und öffnet den Editor. Der Editor arbeitet auf
        /// den Dateien und ohne ERP-Anmeldung.
        /// </summary>
        public void Init(string password)
        {
            // Each call replaces the provider, which checks the password against the server.
            _applicationServer = new ApplicationServerProvider(password);

            if (_applicationServer.IsValid)
            {
                // The package feed and its entries may be null, and no names show "keine".
                feed packages = _applicationServer.GetRessources();
                string names = string.Join(", ", packages?.entry?.Select(e => e.title) ?? Enumerable.Empty<string>());
                lblApplicationServer.Text = $"Application Server {_applicationServer.BasicURL} - Pakete: {(string.IsNullOrEmpty(names) ? "keine" : names)}";
            }
            else
            {
                // A null Error is shown as no server set up.
                lblApplicationServer.Text = $"Application Server nicht verbunden: {_applicationServer.Error ?? "kein Application Server eingerichtet"}";
            }

            // The editor is opened even without a server, as it works on the definition files.
            // Fill plus BringToFront lets it take the space below the top label.
            _editView = new EditView(null, LogProvider.DefaultLogger) { Dock = DockStyle.Fill };
            this.Controls.Add(_editView);
            _editView.BringToFront();
        }

        /// <summary>
        /// Closing is always allowed before Init or without unsaved changes. Otherwise the user
        /// decides.
        /// </summary>
        public bool AllowClose()
        {
            if (_editView == null || !_editView.HasChanges) { return true; }

            return MessageboxProvider.AskYesNo($"Es gibt ungespeicherte Definitionen.{Environment.NewLine}Trotzdem schließen?");
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.lblApplicationServer = new LabelControl();
            this.SuspendLayout();
            // 
            // lblApplicationServer
            // 
            this.lblApplicationServer.AutoSize = false;
            this.lblApplicationServer.Dock = DockStyle.Top;
            this.lblApplicationServer.Name = "lblApplicationServer";
            this.lblApplicationServer.Padding = new Padding(10, 6, 0, 0);
            this.lblApplicationServer.Size = new System.Drawing.Size(900, 26);
            // 
            // MetaDataControl
            // 
            this.Controls.Add(this.lblApplicationServer);
            this.Name = "MetaDataControl";
            this.Size = new System.Drawing.Size(900, 600);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
