/*
 * Collects database, mandant number, mandant, user, password and two login flags into a
 * LoginSettings instance and logs in with it. The constructors fill the editors from the settings
 * through ShowSettings. OK copies the editors back through ReadSettings, creates a Framework and
 * passes both to LoginProvider.Login. The dialog closes with DialogResult.OK and publishes the
 * framework only if that login does not throw. Cancel closes through the button's DialogResult and
 * leaves Framework untouched. The withPassword flag given at construction decides whether a stored
 * password is shown and kept.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Login.UI
{
    /// <summary>
    /// Anmeldedialog: Datenbank, Mandant, Benutzer und Passwort, wie LoginSettings sie hält. Mit OK
    /// wird über den LoginProvider angemeldet; das angemeldete Framework steht danach in Framework.
    /// </summary>
    public class LoginView : XtraForm
    {
        #region MEMBERS

        private readonly ILogProvider _log;

        /// <summary>
        /// Passwort in den Einstellungen behalten (vorbelegen und mitspeichern)?
        /// </summary>
        private readonly bool _withPassword;

        /// <summary>
        /// Nur ohne übergebene Einstellungen werden diese nach der Anmeldung gespeichert.
        /// </summary>
        private readonly bool _saveSettings;

        private System.ComponentModel.IContainer components = null;
        private LabelControl lblDatabase;
        private LabelControl lblMandantId;
        private LabelControl lblMandant;
        private LabelControl lblUser;
        private LabelControl lblPassword;
        private TextEdit txtDatabase;
        private SpinEdit spinMandantId;
        private TextEdit txtMandant;
        private TextEdit txtUser;
        private TextEdit txtPassword;
        private CheckEdit chkDomainLogin;
        private CheckEdit chkThirdParty;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        #endregion

        #region CTOR

        /// <summary>
        /// Anmeldung mit den gespeicherten Einstellungen; nach erfolgreicher Anmeldung werden sie gespeichert.
        /// </summary>
        public LoginView(ILogProvider log, bool withPassword)
            : this(log, LoginSettings.Load(), withPassword)
        {
            // This runs after the chained constructor has already filled the editors, so it only
            // changes btnOk_Click: settings loaded here are written back with Save after a
            // successful login.
            _saveSettings = true;
        }

        /// <summary>
        /// Anmeldung mit den übergebenen Einstellungen; die geänderten Einstellungen stehen danach in Login.
        /// </summary>
        public LoginView(ILogProvider log, LoginSettings settings, bool withPassword)
        {
            _log = log;
            _withPassword = withPassword;
            // A null settings argument falls back to an empty LoginSettings, so Login is never
            // null for ShowSettings and ReadSettings.
            Login = settings ?? new LoginSettings();

            // The editors must exist before ShowSettings writes into them; swapping these two
            // calls would hit null controls.
            InitializeComponent();
            ShowSettings();
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Das angemeldete Framework; null solange keine Anmeldung gelungen ist.
        /// </summary>
        public IFramework Framework { get; private set; }

        /// <summary>
        /// Die Anmeldedaten des Dialogs.
        /// </summary>
        public LoginSettings Login { get; private set; }

        #endregion

        #region METHODS

        private void ShowSettings()
        {
            txtDatabase.Text = Login.Database;
            spinMandantId.Value = Login.MandantId;
            txtMandant.Text = Login.Mandant;
            txtUser.Text = Login.User;
            // The stored password is shown only when withPassword is set and Pws is not empty. For
            // example, withPassword false gives an empty field even if a password is stored.
            txtPassword.Text = _withPassword && !string.IsNullOrEmpty(Login.Pws) ? Login.Password : string.Empty;
            // The CheckedChanged handler is already attached, so loading true here disables the
            // user and password fields. Loading false changes nothing and leaves them enabled.
            chkDomainLogin.Checked = Login.DomainLogin;
            chkThirdParty.Checked = Login.ThirdParty;
        }

        private void ReadSettings()
        {
            Login.Database = txtDatabase.Text;
            // The spin editor allows only whole numbers up to 32767, the largest short, so this
            // cast keeps the entered number.
            Login.MandantId = (short)spinMandantId.Value;
            Login.Mandant = txtMandant.Text;
            Login.User = txtUser.Text;
            // The password is always copied into Login because the login needs it. btnOk_Click
            // drops it afterwards if it is not to be kept.
            Login.Password = txtPassword.Text;
            Login.DomainLogin = chkDomainLogin.Checked;
            Login.ThirdParty = chkThirdParty.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Login must hold the current entries before LoginProvider.Login reads it.
            ReadSettings();

            // Declared outside the try so the catch can dispose a framework that was created but
            // failed to log in.
            Framework framework = null;
            try
            {
                framework = new Framework();
                LoginProvider.Login(framework, Login, _log);
            }
            catch (Exception ex)
            {
                // The dialog stays open so the entries can be corrected.
                _log.Error(ex);
                // The null-conditional covers a failure inside the Framework constructor, where
                // nothing was assigned yet.
                framework?.Dispose();
                XtraMessageBox.Show(ex.Message, "Anmeldung fehlgeschlagen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Clearing Pws after the login means a later Save stores no password unless
            // withPassword is set.
            if (!_withPassword)
            {
                Login.Pws = null;
            }

            if (_saveSettings)
            {
                // Only the constructor that loaded the settings itself saves them. With passed-in
                // settings, the caller reads the changed values from Login instead.
                Login.Save();
            }

            // Framework is set only here, so it stays null after failed attempts and on cancel.
            Framework = framework;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void chkDomainLogin_CheckedChanged(object sender, EventArgs e)
        {
            // A domain login uses the Windows account, so user and password are not needed.
            txtUser.Enabled = !chkDomainLogin.Checked;
            txtPassword.Enabled = !chkDomainLogin.Checked;
        }

        /// <summary>
        /// Framework is not disposed here; it remains with the code that opened the dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Tab order runs database, mandant number, mandant, Windows login, user, password, AddOn
        /// flag, then the buttons. Enter triggers btnOk through AcceptButton, and Escape closes
        /// through btnCancel's Cancel result.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDatabase = new DevExpress.XtraEditors.LabelControl();
            this.lblMandantId = new DevExpress.XtraEditors.LabelControl();
            this.lblMandant = new DevExpress.XtraEditors.LabelControl();
            this.lblUser = new DevExpress.XtraEditors.LabelControl();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtDatabase = new DevExpress.XtraEditors.TextEdit();
            this.spinMandantId = new DevExpress.XtraEditors.SpinEdit();
            this.txtMandant = new DevExpress.XtraEditors.TextEdit();
            this.txtUser = new DevExpress.XtraEditors.TextEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.chkDomainLogin = new DevExpress.XtraEditors.CheckEdit();
            this.chkThirdParty = new DevExpress.XtraEditors.CheckEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblDatabase
            // 
            this.lblDatabase.Location = new System.Drawing.Point(12, 15);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(110, 13);
            this.lblDatabase.Text = "Datenbank";
            // 
            // lblMandantId
            // 
            this.lblMandantId.Location = new System.Drawing.Point(12, 45);
            this.lblMandantId.Name = "lblMandantId";
            this.lblMandantId.Size = new System.Drawing.Size(110, 13);
            this.lblMandantId.Text = "Mandant-Nr.";
            // 
            // lblMandant
            // 
            this.lblMandant.Location = new System.Drawing.Point(12, 75);
            this.lblMandant.Name = "lblMandant";
            this.lblMandant.Size = new System.Drawing.Size(110, 13);
            this.lblMandant.Text = "Mandant";
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(12, 135);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(110, 13);
            this.lblUser.Text = "Benutzer";
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 165);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(110, 13);
            this.lblPassword.Text = "Passwort";
            // 
            // txtDatabase
            // 
            this.txtDatabase.Location = new System.Drawing.Point(130, 12);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(220, 20);
            this.txtDatabase.TabIndex = 0;
            // 
            // spinMandantId
            // 
            this.spinMandantId.Location = new System.Drawing.Point(130, 42);
            this.spinMandantId.Name = "spinMandantId";
            this.spinMandantId.Properties.IsFloatValue = false;
            this.spinMandantId.Properties.MaxValue = new decimal(new int[] { 32767, 0, 0, 0 });
            this.spinMandantId.Size = new System.Drawing.Size(100, 20);
            this.spinMandantId.TabIndex = 1;
            // 
            // txtMandant
            // 
            this.txtMandant.Location = new System.Drawing.Point(130, 72);
            this.txtMandant.Name = "txtMandant";
            this.txtMandant.Size = new System.Drawing.Size(220, 20);
            this.txtMandant.TabIndex = 2;
            // 
            // chkDomainLogin
            // 
            this.chkDomainLogin.Location = new System.Drawing.Point(130, 102);
            this.chkDomainLogin.Name = "chkDomainLogin";
            this.chkDomainLogin.Properties.Caption = "Windows-Anmeldung";
            this.chkDomainLogin.Size = new System.Drawing.Size(220, 20);
            this.chkDomainLogin.TabIndex = 3;
            this.chkDomainLogin.CheckedChanged += new System.EventHandler(this.chkDomainLogin_CheckedChanged);
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(130, 132);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(220, 20);
            this.txtUser.TabIndex = 4;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(130, 162);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(220, 20);
            this.txtPassword.TabIndex = 5;
            // 
            // chkThirdParty
            // 
            this.chkThirdParty.Location = new System.Drawing.Point(130, 192);
            this.chkThirdParty.Name = "chkThirdParty";
            this.chkThirdParty.Properties.Caption = "Als AddOn anmelden";
            this.chkThirdParty.Size = new System.Drawing.Size(220, 20);
            this.chkThirdParty.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(194, 230);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "Anmelden";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(275, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Abbrechen";
            // 
            // LoginView
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(364, 265);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.lblMandantId);
            this.Controls.Add(this.lblMandant);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtDatabase);
            this.Controls.Add(this.spinMandantId);
            this.Controls.Add(this.txtMandant);
            this.Controls.Add(this.chkDomainLogin);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkThirdParty);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Anmeldung";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
