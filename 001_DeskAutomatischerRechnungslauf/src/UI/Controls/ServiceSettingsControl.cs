/*
 * Shows the service's JSON settings in editors and writes them back. Loading creates a settings
 * provider, copies each value into an editor and decrypts the stored passwords and client secret.
 * Saving copies the editors into the same provider's settings object, encrypts those secrets again
 * and then saves them. The mail-type combo box chooses which layout items are shown: the SMTP
 * fields or the Graph fields. Saving first checks that a mail type is selected.
 */
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Settings;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI.Controls
{
	/// <summary>
	/// Bearbeitet Settings/ServiceSettings.json, die Einstellungen des Dienstes. Kennwörter und Secrets stehen
	/// verschlüsselt in der Datei und werden hier entschlüsselt angezeigt.
	/// </summary>
	public partial class ServiceSettingsControl : XtraUserControl
	{
		#region Attributes

		/// <summary>
		/// LoadSettings replaces this on every call, and SaveSettings writes into its Settings
		/// object, so LoadSettings must have run before SaveSettings; the constructor ensures that.
		/// </summary>
		private ISettings<ServiceSettings> _serviceSettings;

		#endregion	//!Attributes

		#region Constructor

		public ServiceSettingsControl()
		{
			InitializeComponent();

			// The items are added before LoadSettings so that the stored Type value matches an
			// item when it is assigned; -1 means the item has no image.
			cbMailType.Properties.Items.Add("SMTP", MailSettings.MailType.SMTP, -1);
			cbMailType.Properties.Items.Add("Microsoft Graph", MailSettings.MailType.GRAPH, -1);

			LoadSettings();
		}

		#endregion	//!Constructor

		#region Data Handling

		/// <summary>
		/// Liest die Datei neu; fehlt sie, legt der Settings-Provider sie mit Standardwerten an.
		/// </summary>
		private void LoadSettings()
		{
			// Each call creates a new provider, so Reload drops any unsaved edits in the editors.
			_serviceSettings = JsonSettingsProvider<ServiceSettings>.Create("ServiceSettings.json");
			var settings = _serviceSettings.Settings;

			txtDatabase.Text = settings.LoginSettings.Database;
			spinMandantId.EditValue = settings.LoginSettings.MandantId;
			txtUsername.Text = settings.LoginSettings.Username;
			txtPassword.Text = _serviceSettings.Decrypt(settings.LoginSettings.Password);

			txtApplicationServerEndpoint.Text = settings.PrintSettings.ApplicationServerEndpoint;
			txtDefaultReport.Text = settings.PrintSettings.DefaultReport;

			cbMailType.EditValue = settings.MailSettings.Type;
			txtDefaultEmail.Text = settings.MailSettings.DefaultEmail;
			txtSMTPServer.Text = settings.MailSettings.SMTPServer;
			spinSMTPPort.EditValue = settings.MailSettings.SMTPPort;
			txtSMTPUser.Text = settings.MailSettings.SMTPUser;
			txtSMTPPassword.Text = _serviceSettings.Decrypt(settings.MailSettings.SMTPPassword);
			txtGraphUser.Text = settings.MailSettings.GraphUser;
			txtGraphClientId.Text = settings.MailSettings.GraphClientId;
			txtGraphClientSecret.Text = _serviceSettings.Decrypt(settings.MailSettings.GraphClientSecret);
			txtGraphAuthority.Text = settings.MailSettings.GraphAuthority;

			spinDaysToKeepLogEntries.EditValue = settings.DaysToKeepLogEntries;
		}

		private void SaveSettings()
		{
			var settings = _serviceSettings.Settings;

			settings.LoginSettings.Database = txtDatabase.Text;
			// Convert.ToInt16 throws OverflowException for values outside the short range, for
			// example 40000; btnSave_Click catches it.
			settings.LoginSettings.MandantId = Convert.ToInt16(spinMandantId.EditValue);
			settings.LoginSettings.Username = txtUsername.Text;
			settings.LoginSettings.Password = _serviceSettings.Encrypt(txtPassword.Text);

			settings.PrintSettings.ApplicationServerEndpoint = txtApplicationServerEndpoint.Text;
			settings.PrintSettings.DefaultReport = txtDefaultReport.Text;

			// This cast would throw on a null EditValue; the check in btnSave_Click stops that
			// case before this line runs.
			settings.MailSettings.Type = (MailSettings.MailType)cbMailType.EditValue;
			settings.MailSettings.DefaultEmail = txtDefaultEmail.Text;
			settings.MailSettings.SMTPServer = txtSMTPServer.Text;
			settings.MailSettings.SMTPPort = Convert.ToInt32(spinSMTPPort.EditValue);
			settings.MailSettings.SMTPUser = txtSMTPUser.Text;
			settings.MailSettings.SMTPPassword = _serviceSettings.Encrypt(txtSMTPPassword.Text);
			settings.MailSettings.GraphUser = txtGraphUser.Text;
			settings.MailSettings.GraphClientId = txtGraphClientId.Text;
			settings.MailSettings.GraphClientSecret = _serviceSettings.Encrypt(txtGraphClientSecret.Text);
			settings.MailSettings.GraphAuthority = txtGraphAuthority.Text;

			settings.DaysToKeepLogEntries = Convert.ToInt32(spinDaysToKeepLogEntries.EditValue);

			// The file is written only here, so a conversion that fails earlier leaves the file
			// unchanged, though the in-memory settings may already hold part of the new values.
			_serviceSettings.Save();
		}

		#endregion //!Data Handling

		#region Controls Handlers

		private void cbMailType_EditValueChanged(object sender, EventArgs e)
		{
			// Es werden nur die Felder der gewählten Versandart gezeigt.
			var isSmtp = MailSettings.MailType.SMTP.Equals(cbMailType.EditValue);
			// Calling Equals on the enum constant also works for a null EditValue. Any value other
			// than SMTP, null included, shows the Graph fields.
			var smtp = isSmtp ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			var graph = isSmtp ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

			// Batching the eight visibility changes gives one layout pass instead of one per item.
			layoutControl1.BeginUpdate();
			lciSMTPServer.Visibility = smtp;
			lciSMTPPort.Visibility = smtp;
			lciSMTPUser.Visibility = smtp;
			lciSMTPPassword.Visibility = smtp;
			lciGraphUser.Visibility = graph;
			lciGraphClientId.Visibility = graph;
			lciGraphClientSecret.Visibility = graph;
			lciGraphAuthority.Visibility = graph;
			layoutControl1.EndUpdate();
		}

		private void btnReload_Click(object sender, EventArgs e)
		{
			LoadSettings();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Clears the marker from an earlier attempt so that a corrected selection no longer
			// shows an error.
			dxErrorProvider1.ClearErrors();

			// Der Dienst braucht gültige E-Mail-Einstellungen der gewählten Versandart.
			if (cbMailType.EditValue == null)
			{
				dxErrorProvider1.SetError(cbMailType, "Es wurde keine Versandart ausgewählt.");
				return;
			}

			try
			{
				// Errors from conversion, encryption or saving are logged and shown to the user,
				// and the editors keep their values so the user can retry.
				SaveSettings();
				XtraMessageBox.Show("Die Einstellungen wurden gespeichert. Sie gelten nach einem Neustart des Dienstes.", "Konfiguration", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				App.Log.Error(ex);
				XtraMessageBox.Show(ex.Message, "Speichern fehlgeschlagen", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion //!Controls Handlers
	}
}
