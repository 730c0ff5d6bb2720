/*
 * Edits an InvoiceProcess in a DevExpress dialog. On Load it fills the pick lists from the invoice
 * process and print process providers, then shows the object's current values. On an OK close it
 * validates the required fields and writes the edited values back into that same object.
 * PopulateChecked and GetChecked convert between the model's key lists and the checked combo
 * items: the key is each item's value and the description is what the user sees. A failed check
 * marks the field on dxErrorProvider1 and cancels the close, so the object is written to only
 * after every check passes.
 */
using Desk.AutomatischerRechnungslauf.Core.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI.Dialogs
{
	/// <summary>
	/// Bearbeitet einen Rechnungsprozess mit den Auswahllisten des InvoiceProcessProvider. Der Dialog speichert
	/// nicht; der Aufrufer speichert InvoiceProcess bei OK.
	/// </summary>
	public partial class EditInvoiceProcessDialog : XtraForm
	{
		#region Properties

		/// <summary>
		/// This is the caller's own instance, or a new active one. It is changed in place, so the
		/// caller reads its edits from here after OK.
		/// </summary>
		public InvoiceProcess InvoiceProcess { get; }

		/// <summary>
		/// Resolved from App.ApplicationContext on every access rather than cached.
		/// </summary>
		private Core.Database.InvoiceProcessProvider InvoiceProcessProvider => App.ApplicationContext.InvoiceProcessProvider;

		#endregion //!Properties

		#region Constructor

		public EditInvoiceProcessDialog(InvoiceProcess invoiceProcess)
		{
			InitializeComponent();
			// Null öffnet den Dialog für einen neuen Rechnungsprozess.
			InvoiceProcess = invoiceProcess ?? new InvoiceProcess() { Active = true };
		}

		#endregion	//!Constructor

		#region Initialization

		private void EditInvoiceProcessDialog_Load(object sender, EventArgs e)
		{
			// Each provider list maps key to description. Stored keys that the provider no longer
			// returns are dropped by PopulateChecked.
			PopulateChecked(cbSourceDocumentTypes, InvoiceProcessProvider.GetSourceDocumentTypes(), InvoiceProcess.SourceDocumentTypes);
			PopulateChecked(cbCustomerGroups, InvoiceProcessProvider.GetCustomerGroups(), InvoiceProcess.CustomerGroups);
			PopulateChecked(cbCostCenters, InvoiceProcessProvider.GetCostCenters(), InvoiceProcess.CostCenters);
			PopulateChecked(cbPaymentConditions, InvoiceProcessProvider.GetPayentConditions(), InvoiceProcess.PaymentConditions);

			// The key becomes the item's edit value and the dictionary value is the shown text. An
			// image index of -1 means the item has no image.
			foreach (var documentType in InvoiceProcessProvider.GetDestinationDocumentTypes())
				cbDestinationDocumentType.Properties.Items.Add(documentType.Value, documentType.Key, -1);

			// 0 = kein Druckprozess: der erzeugte Beleg wird weder gedruckt noch gemailt.
			cbPrintProcess.Properties.Items.Add("(kein Druckprozess)", 0, -1);
			foreach (var printProcess in App.ApplicationContext.PrintProcessProvider.GetAll())
				cbPrintProcess.Properties.Items.Add(printProcess.Designation, printProcess.Id, -1);

			cbDeliveryNoteDetermination.Properties.Items.Add("Lieferscheine älter als n Tage", DeliveryNoteDetermination.DeliveryDays, -1);
			cbDeliveryNoteDetermination.Properties.Items.Add("Lieferscheine vor heute", DeliveryNoteDetermination.DocumentsBeforeToday, -1);
			cbDeliveryNoteDetermination.Properties.Items.Add("Lieferscheine des aktuellen Monats", DeliveryNoteDetermination.CurrentMonth, -1);
			cbDeliveryNoteDetermination.Properties.Items.Add("Lieferscheine des Vormonats", DeliveryNoteDetermination.LastMonth, -1);

			cbOverrideDocumentDate.Properties.Items.Add("Belegdatum nicht ändern", OverrideDocumentDate.None, -1);
			cbOverrideDocumentDate.Properties.Items.Add("Letzter Tag des Vormonats", OverrideDocumentDate.LastDayLastMonth, -1);
			cbOverrideDocumentDate.Properties.Items.Add("Letzter Tag des aktuellen Monats", OverrideDocumentDate.LastDayCurrentMonth, -1);

			// The items are added before these values are set, so each EditValue can match an
			// existing item.
			ceActive.Checked = InvoiceProcess.Active;
			txtDesignation.Text = InvoiceProcess.Designation;
			spinIndex.EditValue = InvoiceProcess.Index;
			cbDestinationDocumentType.EditValue = InvoiceProcess.DestinationDocumentType;
			cbPrintProcess.EditValue = InvoiceProcess.PrintProcess;
			cbDeliveryNoteDetermination.EditValue = InvoiceProcess.DeliveryNoteDetermination;
			spinDeliveryDays.EditValue = InvoiceProcess.DeliveryDays;
			cbOverrideDocumentDate.EditValue = InvoiceProcess.OverrideDocumentDate;
			txtMemo.Text = InvoiceProcess.Memo;
		}

		/// <summary>
		/// Füllt eine Mehrfachauswahl (Wert = Schlüssel, Anzeige = Bezeichnung) und hakt die gespeicherten Werte an.
		/// </summary>
		private static void PopulateChecked(CheckedComboBoxEdit edit, Dictionary<string, string> values, List<string> selected)
		{
			// Contains compares strings exactly, so a stored key checks its item only when the
			// case matches too.
			foreach (var value in values)
				edit.Properties.Items.Add(value.Key, value.Value, selected != null && selected.Contains(value.Key) ? CheckState.Checked : CheckState.Unchecked, true);

			// Only keys still offered reach the edit value. For example, a selection of {"A","X"}
			// with offered keys {A,B} gives "A".
			edit.EditValue = string.Join(", ", (selected ?? new List<string>()).Where(values.ContainsKey));
		}

		private static List<string> GetChecked(CheckedComboBoxEdit edit)
		{
			// Reads the items' check states, not the EditValue text, and returns keys in item
			// order. Gives an empty list when nothing is checked.
			return edit.Properties.Items.OfType<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value.ToString()).ToList();
		}

		#endregion //!Initialization

		#region Controls Handlers

		/// <summary>
		/// Equals on the boxed enum is false when EditValue is null, so the days field is also
		/// hidden when nothing is selected.
		/// </summary>
		private void cbDeliveryNoteDetermination_EditValueChanged(object sender, EventArgs e)
		{
			// Die Anzahl Tage gilt nur für die Ermittlung nach Liefertagen.
			lciDeliveryDays.Visibility = DeliveryNoteDetermination.DeliveryDays.Equals(cbDeliveryNoteDetermination.EditValue)
				? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
				: DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
		}

		/// <summary>
		/// Runs on every close. Any result other than OK returns at once and leaves InvoiceProcess
		/// unchanged.
		/// </summary>
		private void EditInvoiceProcessDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Prüfung und Übernahme nur beim Schließen mit OK.
			if (DialogResult != DialogResult.OK)
				return;

			// Clears marks left from an earlier failed OK attempt.
			dxErrorProvider1.ClearErrors();
			// Every check runs before the close is cancelled, so all invalid fields are marked at
			// the same time.
			bool isBreak = false;

			if (string.IsNullOrWhiteSpace(txtDesignation.Text))
			{
				dxErrorProvider1.SetError(txtDesignation, "Die Bezeichnung darf nicht leer sein.");
				isBreak = true;
			}

			if (!GetChecked(cbSourceDocumentTypes).Any())
			{
				dxErrorProvider1.SetError(cbSourceDocumentTypes, "Es wurde keine Quellbelegart ausgewählt.");
				isBreak = true;
			}

			if (cbDestinationDocumentType.EditValue == null)
			{
				dxErrorProvider1.SetError(cbDestinationDocumentType, "Es wurde keine Folgebelegart ausgewählt.");
				isBreak = true;
			}

			if (cbDeliveryNoteDetermination.EditValue == null)
			{
				dxErrorProvider1.SetError(cbDeliveryNoteDetermination, "Es wurde keine Lieferscheinermittlung ausgewählt.");
				isBreak = true;
			}

			if (isBreak)
			{
				// Keeps the dialog open and skips the write-back below.
				e.Cancel = true;
				return;
			}

			InvoiceProcess.Active = ceActive.Checked;
			InvoiceProcess.Designation = txtDesignation.Text;
			InvoiceProcess.Index = Convert.ToInt32(spinIndex.EditValue);
			InvoiceProcess.SourceDocumentTypes = GetChecked(cbSourceDocumentTypes);
			// EditValue is not null here because the check above cancels the close in that case.
			InvoiceProcess.DestinationDocumentType = cbDestinationDocumentType.EditValue.ToString();
			InvoiceProcess.CustomerGroups = GetChecked(cbCustomerGroups);
			InvoiceProcess.CostCenters = GetChecked(cbCostCenters);
			InvoiceProcess.PaymentConditions = GetChecked(cbPaymentConditions);
			// Null falls back to 0, the "no print process" item. Otherwise the value must be the
			// int Id that Load added.
			InvoiceProcess.PrintProcess = cbPrintProcess.EditValue == null ? 0 : (int)cbPrintProcess.EditValue;
			InvoiceProcess.DeliveryNoteDetermination = (DeliveryNoteDetermination)cbDeliveryNoteDetermination.EditValue;
			// The days are saved even when the field is hidden for other determination modes.
			InvoiceProcess.DeliveryDays = Convert.ToInt32(spinDeliveryDays.EditValue);
			// Null falls back to None, which leaves the document date unchanged.
			InvoiceProcess.OverrideDocumentDate = cbOverrideDocumentDate.EditValue == null ? OverrideDocumentDate.None : (OverrideDocumentDate)cbOverrideDocumentDate.EditValue;
			InvoiceProcess.Memo = txtMemo.Text;
		}

		#endregion //!Controls Handlers
	}
}
