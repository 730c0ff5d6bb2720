/*
 * Checks that the print-process list refuses to delete a print process that an invoice process
 * still points to, and deletes a free one after confirmation. Both providers are placed in a fresh
 * application context. The control is put on a shown form, and its private grid, view and delete
 * button are read by reflection. The Delete key goes straight to the view's key handler. Every
 * message box is answered Yes by Ui_MessageBoxes, whose recorded texts show which path the control
 * took.
 */
using Desk.AutomatischerRechnungslauf.Core.Context;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.UI.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ApplicationContext = Desk.AutomatischerRechnungslauf.Core.Context.ApplicationContext;

namespace Rechnungslauf.Tests
{
    [Collection("Ui")]
    public class Ui_PrintProcessSelectionTests
    {
        [Fact]
        public void A_print_process_in_use_by_an_invoice_process_is_not_deleted()
        {
            var context = ApplicationContext.Create();
            var connector = new Ui_Connector();
            var printProcesses = new Ui_PrintProcessProvider(connector,
                new PrintProcess { Id = 6, Designation = "Rechnung mailen" },
                new PrintProcess { Id = 5, Designation = "Rechnung drucken" });
            context.PrintProcessProvider = printProcesses;
            // Invoice process 1 refers to print process 5, so 5 counts as in use while 6 does not.
            context.InvoiceProcessProvider = new Ui_InvoiceProcessProvider(connector, new InvoiceProcess { Id = 1, PrintProcess = 5 });

            using (var form = new Form())
            using (var boxes = new Ui_MessageBoxes(DialogResult.Yes))
            {
                var control = new PrintProcessSelectionControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                var grid = Ui.Field<GridControl>(control, "gridControl");
                var view = Ui.Field<GridView>(control, "gridView");
                var btnDelete = Ui.Field<SimpleButton>(control, "btnDelete");

                // Row 1 is expected to hold Id 5. The disabled button cannot be clicked, so the
                // key handler makes the attempt, and it must end in the single refusal message
                // with nothing deleted.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Assert.False(btnDelete.Enabled);
                Ui.Call(control, "gridView_KeyDown", view, new KeyEventArgs(Keys.Delete));
                Assert.Empty(printProcesses.Deleted);
                Assert.Contains("nicht gelöscht", boxes.Texts.Single());

                // Row 0 holds the unused Id 6. The confirmation is answered Yes, and exactly that
                // row reaches the provider's Delete.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.True(btnDelete.Enabled);
                Ui.Call(control, "gridView_KeyDown", view, new KeyEventArgs(Keys.Delete));
                Assert.Equal(6, printProcesses.Deleted.Single().Id);
                Assert.Equal("Datensatz löschen?", boxes.Texts.Last());
            }
        }
    }
}
