/*
 * Lists the stored invoice processes in a read-only grid and lets the user add, edit and delete
 * them. Rows come from the InvoiceProcessProvider on App.ApplicationContext and are placed into
 * the binding source that the grid is bound to. Adding and editing go through
 * EditInvoiceProcessDialog, and deleting first asks for confirmation. After every save or delete,
 * LoadAll re-reads the whole list. The Edit and Delete buttons follow the grid's focused row.
 */
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.UI.Dialogs;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI.Controls
{
	public partial class InvoiceProcessSelectionControl : XtraUserControl
	{
		#region Attributes

		private readonly UITools _UITools;

		/// <summary>
		/// Stays true only while the constructor's first LoadAll runs, so that this load shows no
		/// waiter; HideWaiter in its finally block is still called.
		/// </summary>
		private bool initCall = true;

		#endregion	//!Attributes

		#region Constructor

		public InvoiceProcessSelectionControl()
		{
			_UITools = new UITools(this);
			// Must come before LoadAll, because the binding source that LoadAll fills is created
			// here.
			InitializeComponent();
			LoadAll();
			initCall = false;
		}

		#endregion	//!Constructor

		#region Initialization

		private void LoadAll()
		{
			try
			{
				if (!initCall) _UITools.ShowWaiter();
				// Swaps in a fresh list from the provider instead of changing the current one, so
				// the grid shows exactly what is stored.
				invoiceProcessBindingSource.DataSource = InvoiceProcessProvider.GetAll();
			}
			catch (Exception ex)
			{
				// Die Ansicht bleibt offen (leer) und zeigt den Fehler, z.B. wenn die Datenbank nicht erreichbar ist.
				App.Log.Error(ex);
				XtraMessageBox.Show($"{ex.Message}{Environment.NewLine}{ex.GetBaseException().Message}", "Fehler beim Laden", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				_UITools.HideWaiter();
			}
		}

		#endregion //!Initialization

		#region Properties

		private Core.Database.InvoiceProcessProvider InvoiceProcessProvider => App.ApplicationContext.InvoiceProcessProvider;

		#endregion //!Properties

		#region Data Handling

		private void EditInvoiceProcess(InvoiceProcess process)
		{
			// Null öffnet den Dialog für einen neuen Rechnungsprozess.
			using (EditInvoiceProcessDialog dlg = new EditInvoiceProcessDialog(process))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						_UITools.ShowWaiter();
						// Saves the dialog's InvoiceProcess rather than the process passed in. A
						// failing Save is not caught here; the finally block only hides the
						// waiter.
						InvoiceProcessProvider.Save(dlg.InvoiceProcess);
						LoadAll();
						invoiceProcessBindingSource.ResetBindings(false);
					}
					finally
					{
						_UITools.HideWaiter();
					}
				}
			}
		}

		private void DeleteInvoiceProcess(InvoiceProcess process)
		{
			// Nothing is deleted and nothing is reloaded unless the user answers Yes.
			if (XtraMessageBox.Show("Datensatz löschen?", "Löschen bestätigen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					_UITools.ShowWaiter();
					InvoiceProcessProvider.Delete(process);
					LoadAll();
				}
				finally
				{
					_UITools.HideWaiter();
				}
			}
		}

		#endregion //!Data Handling

		#region Controls Handlers

		#region Buttons

		private void btnAdd_Click(object sender, EventArgs e)
		{
			EditInvoiceProcess(null);
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			// The focused row can be null, for example when the grid is empty, so editing is
			// skipped then.
			InvoiceProcess process = gridView.GetFocusedRow() as InvoiceProcess;
			if (process != null)
			{
				EditInvoiceProcess(process);
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			InvoiceProcess process = gridView.GetFocusedRow() as InvoiceProcess;
			if (process != null)
			{
				DeleteInvoiceProcess(process);
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			LoadAll();
		}

		#endregion //!Buttons

		#region Grid-Handling

		private void gridView_KeyDown(object sender, KeyEventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			// Takes the same path as the Delete button, including the confirmation prompt.
			if (e.KeyCode == Keys.Delete)
			{
				var process = view.GetFocusedRow() as InvoiceProcess;
				if (process != null)
				{
					DeleteInvoiceProcess(process);
				}
			}
		}

		private void gridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			var process = view.GetFocusedRow() as InvoiceProcess;
			// Both buttons start disabled in the designer and are enabled only while the focused
			// row is an InvoiceProcess.
			btnEdit.Enabled = process != null;
			btnDelete.Enabled = process != null;
		}

		private void gridView_DoubleClick(object sender, EventArgs e)
		{
			DevExpress.Utils.DXMouseEventArgs m = e as DevExpress.Utils.DXMouseEventArgs;
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(m.Location);

			if (view.HasColumnErrors) return;
			// Only double-clicks on a row or cell open the editor; clicks on headers or empty grid
			// space are ignored.
			if (info.InRow || info.InRowCell)
			{
				InvoiceProcess process = view.GetRow(info.RowHandle) as InvoiceProcess;
				if (process != null)
				{
					EditInvoiceProcess(process);
				}
			}
		}

		#endregion //!Grid-Handling

		#endregion //!Controls Handlers
	}
}
