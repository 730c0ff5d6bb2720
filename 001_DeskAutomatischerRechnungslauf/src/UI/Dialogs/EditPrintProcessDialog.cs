/*
 * Loads the given print process into the editors when the form opens, checks the input only when
 * the dialog is closed with OK, and then writes the editor values back into the same object.
 * Closing any other way, or failing a check, leaves PrintProcess unchanged, so the caller can test
 * DialogResult before it saves.
 */
using Desk.AutomatischerRechnungslauf.Core.Models;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI.Dialogs
{
	/// <summary>
	/// Bearbeitet einen Druckprozess. Der Dialog speichert nicht; der Aufrufer speichert PrintProcess bei OK.
	/// </summary>
	public partial class EditPrintProcessDialog : XtraForm
	{
		#region Properties

		/// <summary>
		/// Either the instance the caller passed in or a new active one. It is changed in place,
		/// and only after a valid OK close.
		/// </summary>
		public PrintProcess PrintProcess { get; }

		#endregion //!Properties

		#region Constructor

		public EditPrintProcessDialog(PrintProcess printProcess)
		{
			InitializeComponent();
			// Null öffnet den Dialog für einen neuen Druckprozess.
			PrintProcess = printProcess ?? new PrintProcess() { Active = true };
		}

		#endregion	//!Constructor

		#region Initialization

		private void EditPrintProcessDialog_Load(object sender, EventArgs e)
		{
			// The printer list is filled before the stored values are assigned below.
			foreach (var printer in App.ApplicationContext.PrintProcessProvider.GetAvailablePrinter())
				cbPrinter.Properties.Items.Add(printer);

			ceActive.Checked = PrintProcess.Active;
			txtDesignation.Text = PrintProcess.Designation;
			cePrinting.Checked = PrintProcess.Printing;
			cbPrinter.EditValue = PrintProcess.PrinterName;
			ceMailing.Checked = PrintProcess.Mailing;
			txtOverrideMailReceiver.Text = PrintProcess.OverrideMailReceiver;
			cePrintFallback.Checked = PrintProcess.PrintFallback;
			txtSaveFileLocal.Text = PrintProcess.SaveFileLocal;
			txtMemo.Text = PrintProcess.Memo;
		}

		#endregion //!Initialization

		#region Controls Handlers

		private void EditPrintProcessDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Prüfung und Übernahme nur beim Schließen mit OK.
			if (DialogResult != DialogResult.OK)
				return;

			// Removes markers left by an earlier failed OK attempt.
			dxErrorProvider1.ClearErrors();
			// Collects every failure instead of stopping at the first one, so all invalid fields
			// are marked together.
			bool isBreak = false;

			if (string.IsNullOrWhiteSpace(txtDesignation.Text))
			{
				dxErrorProvider1.SetError(txtDesignation, "Die Bezeichnung darf nicht leer sein.");
				isBreak = true;
			}

			// Ein Drucker wird gebraucht, wenn gedruckt wird, auch nur als Ersatz für eine fehlgeschlagene E-Mail.
			if ((cePrinting.Checked || (ceMailing.Checked && cePrintFallback.Checked)) &&
				string.IsNullOrWhiteSpace(cbPrinter.EditValue?.ToString()))
			{
				dxErrorProvider1.SetError(cbPrinter, "Es wurde kein Drucker ausgewählt.");
				isBreak = true;
			}

			if (isBreak)
			{
				// Keeps the dialog open for corrections. None of the values have been copied yet.
				e.Cancel = true;
				return;
			}

			PrintProcess.Active = ceActive.Checked;
			PrintProcess.Designation = txtDesignation.Text;
			PrintProcess.Printing = cePrinting.Checked;
			// Can become null when nothing is selected, which passes the check above only if the
			// process neither prints nor uses print fallback.
			PrintProcess.PrinterName = cbPrinter.EditValue?.ToString();
			PrintProcess.Mailing = ceMailing.Checked;
			PrintProcess.OverrideMailReceiver = txtOverrideMailReceiver.Text;
			PrintProcess.PrintFallback = cePrintFallback.Checked;
			PrintProcess.SaveFileLocal = txtSaveFileLocal.Text;
			PrintProcess.Memo = txtMemo.Text;
		}

		#endregion //!Controls Handlers
	}
}
