/*
 * Signs the user in to a Sage database. On load it creates one connector and fills the database
 * list from it. Choosing a database refills the Mandant list from that database's Mandantors. The
 * login button checks the input and passes the shared connector to ApplicationContext.Login. It
 * sets OK and closes only when the login succeeds.
 */
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI.Dialogs
{
	/// <summary>
	/// Anmeldung an der Sage-Datenbank. Bei OK hält der ApplicationContext den angemeldeten Connector.
	/// </summary>
	public partial class LoginDialog : XtraForm
	{
		#region Attributes

		/// <summary>
		/// Created in Load and reused for the login. It stays null if creation failed there, and
		/// the login click then creates it again.
		/// </summary>
		private ISageConnector _sageConnector;
		/// <summary>
		/// Starts empty, and a null result is replaced with an empty list, so the loops and the
		/// lookup below still work after a failed load.
		/// </summary>
		private List<SageLoginDatabase> _databases = new List<SageLoginDatabase>();

		#endregion	//!Attributes

		#region Constructor

		public LoginDialog()
		{
			InitializeComponent();
		}

		#endregion	//!Constructor

		#region Initialization

		private void LoginDialog_Load(object sender, EventArgs e)
		{
			try
			{
				_sageConnector = App.ApplicationContext.CreateSageConnector();
				_databases = _sageConnector.GetLoginDatabases() ?? new List<SageLoginDatabase>();
			}
			catch (Exception ex)
			{
				// Ohne Datenbankliste bleiben die Felder frei einzugeben.
				App.Log.Error(ex);
				XtraMessageBox.Show(ex.Message, "Anmeldung", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			foreach (var database in _databases)
				cbDatabase.Properties.Items.Add(database.DatabaseName);

			// Setting EditValue raises EditValueChanged, so the Mandant list for the first
			// database is filled as well.
			if (cbDatabase.Properties.Items.Count > 0)
				cbDatabase.EditValue = cbDatabase.Properties.Items[0];
		}

		#endregion //!Initialization

		#region Controls Handlers

		private void cbDatabase_EditValueChanged(object sender, EventArgs e)
		{
			// Cleared first, so Mandants of the previous database never remain. A typed name that
			// is not in the list leaves the list empty.
			cbMandant.Properties.Items.Clear();

			var database = _databases.FirstOrDefault(d => d.DatabaseName == cbDatabase.EditValue?.ToString());
			if (database == null) return;

			// Anzeige "Id - Name"; beim Anmelden zählt die Id vor dem Bindestrich.
			foreach (var mandant in database.Mandantors)
				cbMandant.Properties.Items.Add($"{mandant.Key} - {mandant.Value}");

			if (cbMandant.Properties.Items.Count > 0)
				cbMandant.EditValue = cbMandant.Properties.Items[0];
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			dxErrorProvider1.ClearErrors();
			bool isBreak = false;

			var database = cbDatabase.EditValue?.ToString();
			if (string.IsNullOrWhiteSpace(database))
			{
				dxErrorProvider1.SetError(cbDatabase, "Es wurde keine Datenbank ausgewählt.");
				isBreak = true;
			}

			short mandantId;
			// The Id is the text before the first hyphen. "12 - Name" gives "12 " and then 12. A
			// null value, a typed name without a number, or an Id outside the short range such as
			// 40000 fails the parse.
			if (!short.TryParse(cbMandant.EditValue?.ToString().Split('-')[0].Trim(), out mandantId))
			{
				dxErrorProvider1.SetError(cbMandant, "Es wurde kein Mandant ausgewählt.");
				isBreak = true;
			}

			if (string.IsNullOrWhiteSpace(txtUser.Text))
			{
				dxErrorProvider1.SetError(txtUser, "Der Benutzer darf nicht leer sein.");
				isBreak = true;
			}

			// The password is not checked and may be empty.
			if (isBreak) return;

			bool success;
			string error = null;
			try
			{
				UITools.ShowWaitForm("Anmeldung", "Bitte warten...");

				if (_sageConnector == null)
					_sageConnector = App.ApplicationContext.CreateSageConnector();

				// Returns whether the login succeeded. On failure, error may carry the reason.
				success = App.ApplicationContext.Login(_sageConnector, database, mandantId, txtUser.Text, txtPassword.Text, out error);
			}
			catch (Exception ex)
			{
				App.Log.Error(ex);
				success = false;
				error = ex.Message;
			}
			finally
			{
				// Runs even when Login throws, so the wait form never stays open.
				UITools.CloseWaitForm();
			}

			if (!success)
			{
				// Falls back to a general message when no reason was returned.
				XtraMessageBox.Show(error ?? "Die Anmeldung ist fehlgeschlagen.", "Anmeldung fehlgeschlagen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// OK is set only here. Cancel comes from the designer-set DialogResult of btnCancel.
			DialogResult = DialogResult.OK;
			Close();
		}

		#endregion //!Controls Handlers
	}
}
