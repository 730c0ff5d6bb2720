/*
 * Shows all print processes in a read-only grid and lets the user add, edit, copy, delete and
 * reload them. Every change goes through EditPrintProcessDialog, then the provider saves it and
 * LoadAll replaces the grid's data with a fresh read. Deleting is blocked while any invoice
 * process refers to the print process's Id. The initCall flag only changes whether LoadAll shows
 * the waiter.
 */
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.UI.Dialogs;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI.Controls
{
	public partial class PrintProcessSelectionControl : XtraUserControl
	{
		#region Attributes

		private readonly UITools _UITools;

		#endregion	//!Attributes

		#region Constructor

		/// <summary>
		/// initCall is still true here because field initializers run before the constructor body,
		/// so the first LoadAll shows no waiter; later calls do.
		/// </summary>
		public PrintProcessSelectionControl()
		{
			_UITools = new UITools(this);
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
				// Replaces the whole data source rather than merging, so any row object held from
				// before is no longer the one bound to the grid.
				printProcessBindingSource.DataSource = PrintProcessProvider.GetAll();
			}
			catch (Exception ex)
			{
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

		/// <summary>
		/// Resolved from the application context on each access, not cached.
		/// </summary>
		private Core.Database.PrintProcessProvider PrintProcessProvider => App.ApplicationContext.PrintProcessProvider;

		#endregion //!Properties

		#region Data Handling

		/// <summary>
		/// An Id of 0 or less counts as unsaved, so it can have no references. Otherwise every
		/// invoice process is loaded on each call and checked for a matching PrintProcess value.
		/// </summary>
		private bool IsUsed(PrintProcess process)
		{
			if (process.Id <= 0) return false;
			return App.ApplicationContext.InvoiceProcessProvider.GetAll().Any(a => a.PrintProcess == process.Id);
		}

		/// <summary>
		/// Both the Delete button and the Delete key lead here, so the usage check also covers the
		/// key path, where the button's enabled state plays no part. Unlike LoadAll there is no
		/// catch: an exception from Delete leaves the method once the waiter is hidden.
		/// </summary>
		private void DeletePrintProcess(PrintProcess process)
		{
			if (IsUsed(process))
			{
				XtraMessageBox.Show("Der Druck-Prozess hat noch eine aktive Zuordnung und kann somit nicht gelöscht werden.", "Löschen nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (XtraMessageBox.Show("Datensatz löschen?", "Löschen bestätigen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					_UITools.ShowWaiter();
					PrintProcessProvider.Delete(process);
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

		private bool initCall = true;

		#region Buttons

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Passing null to the dialog is the add case; the dialog supplies the new
			// PrintProcess.
			using (EditPrintProcessDialog dlg = new EditPrintProcessDialog(null))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						_UITools.ShowWaiter();
						PrintProcessProvider.Save(dlg.PrintProcess);
						LoadAll();
						// With false, bound values are refreshed but the schema is not re-read.
						printProcessBindingSource.ResetBindings(false);
					}
					finally
					{
						_UITools.HideWaiter();
					}
				}
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			// The focused row object goes straight to the dialog, so edits act on the listed
			// instance.
			PrintProcess process = gridView.GetFocusedRow() as PrintProcess;
			if (process != null)
			{
				using (EditPrintProcessDialog dlg = new EditPrintProcessDialog(process))
				{
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						try
						{
							_UITools.ShowWaiter();
							PrintProcessProvider.Save(dlg.PrintProcess);
							LoadAll();
							printProcessBindingSource.ResetBindings(false);
						}
						finally
						{
							_UITools.HideWaiter();
						}
					}
				}
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			PrintProcess process = gridView.GetFocusedRow() as PrintProcess;
			if (process != null)
			{
				DeletePrintProcess(process);
			}
		}

		private void btnCopie_Click(object sender, EventArgs e)
		{
			// Commits any pending edit on the current item before it is copied.
			printProcessBindingSource.EndEdit();
			PrintProcess process = gridView.GetFocusedRow() as PrintProcess;
			if (process != null)
			{
				// The dialog edits the copy, so cancelling leaves the listed row unchanged.
				process = process.Copy();
				using (EditPrintProcessDialog dlg = new EditPrintProcessDialog(process))
				{
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						try
						{
							_UITools.ShowWaiter();
							PrintProcessProvider.Save(dlg.PrintProcess);
							LoadAll();
							printProcessBindingSource.ResetBindings(false);
						}
						finally
						{
							_UITools.HideWaiter();
						}
					}
				}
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
			if (e.KeyCode == Keys.Delete)
			{
				var process = view.GetFocusedRow() as PrintProcess;
				if (process != null)
				{
					DeletePrintProcess(process);
				}
			}
		}

		private void gridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			var process = view.GetFocusedRow() as PrintProcess;
			if (process != null)
			{
				btnEdit.Enabled = true;
				// Delete is enabled only for unreferenced processes. This runs IsUsed, and so
				// reads all invoice processes, on every selection change.
				btnDelete.Enabled = !IsUsed(process);
				btnCopie.Enabled = true;
			}
			else
			{
				btnEdit.Enabled = false;
				btnCopie.Enabled = false;
				btnDelete.Enabled = false;
			}
		}

		private void gridView_DoubleClick(object sender, EventArgs e)
		{
			DevExpress.Utils.DXMouseEventArgs m = e as DevExpress.Utils.DXMouseEventArgs;
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			// Hit-tests the click position so that double-clicks on headers or empty space do
			// nothing.
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(m.Location);

			if (view.HasColumnErrors) return;
			if (info.InRow || info.InRowCell)
			{
				// Uses the row under the mouse, which may differ from the focused row.
				PrintProcess invoiceModule = view.GetRow(info.RowHandle) as PrintProcess;
				if (invoiceModule != null)
				{
					using (EditPrintProcessDialog dlg = new EditPrintProcessDialog(invoiceModule))
					{
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							try
							{
								_UITools.ShowWaiter();
								PrintProcessProvider.Save(dlg.PrintProcess);
								LoadAll();
								printProcessBindingSource.ResetBindings(false);
							}
							finally
							{
								_UITools.HideWaiter();
							}
						}
					}
				}
			}
		}

		#endregion //!Grid-Handling

		#endregion //!Controls Handlers
	}
}
