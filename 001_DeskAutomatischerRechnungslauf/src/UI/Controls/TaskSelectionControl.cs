/*
 * Shows invoice creation tasks in a read-only grid and lets the user add, edit, delete and reload
 * them. LoadAll fetches every task from the application context's provider and replaces the
 * binding source data, which rebinds the grid. EditTask opens the edit dialog and, on OK, saves
 * and reloads; DeleteTask asks for confirmation, deletes and reloads. Grid selection turns the
 * edit and delete buttons on or off, and double-click or the Delete key reach the same paths.
 */
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.UI.Dialogs;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI.Controls
{
	public partial class TaskSelectionControl : XtraUserControl
	{
		#region Attributes

		private readonly UITools _UITools;

		/// <summary>
		/// True only while the constructor runs, so the first LoadAll shows no waiter.
		/// </summary>
		private bool initCall = true;

		#endregion	//!Attributes

		#region Constructor

		public TaskSelectionControl()
		{
			// LoadAll needs both the waiter helper and the binding source, so these must exist
			// before the first load.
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
				// If GetAll throws, this assignment is skipped and the grid keeps the list it had
				// before.
				invoiceCreationTaskBindingSource.DataSource = InvoiceCreationTaskProvider.GetAll();
			}
			catch (Exception ex)
			{
				// Die Ansicht bleibt offen (leer) und zeigt den Fehler, z.B. wenn die Datenbank nicht erreichbar ist.
				App.Log.Error(ex);
				// Shows the outer message and the innermost exception's message; with no inner
				// exception both lines are the same.
				XtraMessageBox.Show($"{ex.Message}{Environment.NewLine}{ex.GetBaseException().Message}", "Fehler beim Laden", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				_UITools.HideWaiter();
			}
		}

		#endregion //!Initialization

		#region Properties

		private Core.Database.InvoiceCreationTaskProvider InvoiceCreationTaskProvider => App.ApplicationContext.InvoiceCreationTaskProvider;

		#endregion //!Properties

		#region Data Handling

		private void EditTask(InvoiceCreationTask task)
		{
			// Null öffnet den Dialog für einen neuen Task.
			using (EditInvoiceCreationTaskDialog dlg = new EditInvoiceCreationTaskDialog(task))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						_UITools.ShowWaiter();
						// dlg.Task is used rather than task, because for a new entry the dialog
						// supplies the object.
						InvoiceCreationTaskProvider.Save(dlg.Task);
						// LoadAll hides the waiter in its own finally, so the HideWaiter below
						// runs a second time after it.
						LoadAll();
						invoiceCreationTaskBindingSource.ResetBindings(false);
					}
					finally
					{
						_UITools.HideWaiter();
					}
				}
			}
		}

		private void DeleteTask(InvoiceCreationTask task)
		{
			if (XtraMessageBox.Show("Datensatz löschen?", "Löschen bestätigen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					_UITools.ShowWaiter();
					InvoiceCreationTaskProvider.Delete(task);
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
			EditTask(null);
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			// With no focused row, or a row that is not a task, the cast yields null and nothing
			// happens.
			InvoiceCreationTask task = gridView.GetFocusedRow() as InvoiceCreationTask;
			if (task != null)
			{
				EditTask(task);
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			InvoiceCreationTask task = gridView.GetFocusedRow() as InvoiceCreationTask;
			if (task != null)
			{
				DeleteTask(task);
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
				var task = view.GetFocusedRow() as InvoiceCreationTask;
				if (task != null)
				{
					DeleteTask(task);
				}
			}
		}

		private void gridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			var task = view.GetFocusedRow() as InvoiceCreationTask;
			btnEdit.Enabled = task != null;
			btnDelete.Enabled = task != null;
		}

		private void gridView_DoubleClick(object sender, EventArgs e)
		{
			DevExpress.Utils.DXMouseEventArgs m = e as DevExpress.Utils.DXMouseEventArgs;
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			// The hit test decides whether the double-click landed on a row or elsewhere, such as
			// a header.
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(m.Location);

			if (view.HasColumnErrors) return;
			if (info.InRow || info.InRowCell)
			{
				// Uses the row under the mouse, not the focused row.
				InvoiceCreationTask task = view.GetRow(info.RowHandle) as InvoiceCreationTask;
				if (task != null)
				{
					EditTask(task);
				}
			}
		}

		#endregion //!Grid-Handling

		#endregion //!Controls Handlers
	}
}
