/*
 * Shows one product's licence as German text lines in a read-only memo. The window title is the
 * product's title, or its name when the title is null. The constructor builds the text once from
 * the ProductData, and nothing is refreshed or written back.
 */
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using desk.LicensingSystem.Core.Models;

namespace desk.LicensingSystem.Manager.UI
{
    /// <summary>
    /// Read-only details of one licence: product, key, customer, expiry, features and parameters
    /// (among them the "step").
    /// </summary>
    internal class ProductDetailsDialog : XtraForm
    {
        private MemoEdit txtDetails;
        private SimpleButton btnClose;

        public ProductDetailsDialog(ProductData product)
        {
            InitializeComponent();
            Text = product.Title ?? product.Name;
            txtDetails.Text = BuildText(product).ToString();
        }

        private static StringBuilder BuildText(ProductData product)
        {
            // The product must have a licence: a null License throws at the first member access
            // below.
            var license = product.License;
            var sb = new StringBuilder();
            sb.AppendLine("Produkt: " + product.Name);
            sb.AppendLine("Titel: " + product.Title);
            sb.AppendLine("Lizenz: " + license.Key);
            // Null parts print as empty text, so a missing second customer line shows as "Kunde:
            // Name / ".
            sb.AppendLine("Kunde: " + license.Customer + " / " + license.Customer2);
            sb.AppendLine("Matchcode: " + license.Matchcode);
            // A null expiry date leaves the label with nothing after it, because ?. yields null
            // and concatenation treats null as empty.
            sb.AppendLine("Gültig bis: " + license.ExpiriDate?.ToShortDateString());
            sb.AppendLine("Gültig: " + (license.Valid ? "ja" : "nein") + (license.Offline ? " (Offline)" : string.Empty));
            sb.AppendLine("Aktiv für: " + license.ActiveFor);

            // The heading and its section are left out when the list is null or empty.
            if (license.Features != null && license.Features.Any())
            {
                sb.AppendLine();
                sb.AppendLine("Module:");
                // Features are sorted with their type's default comparer.
                foreach (var feature in license.Features.OrderBy(f => f))
                    sb.AppendLine("  " + feature);
            }

            if (license.Parameter != null && license.Parameter.Any())
            {
                sb.AppendLine();
                sb.AppendLine("Parameter:");
                // Each parameter is a pair of name (Item1) and value (Item2), sorted by name; for
                // example, the pair (usercount, 5) prints as "  usercount = 5".
                foreach (var parameter in license.Parameter.OrderBy(p => p.Item1))
                    sb.AppendLine("  " + parameter.Item1 + " = " + parameter.Item2);
            }

            return sb;
        }

        /// <summary>
        /// btnClose returns OK and is also the CancelButton, so Escape closes the dialog the same
        /// way.
        /// </summary>
        private void InitializeComponent()
        {
            txtDetails = new MemoEdit();
            btnClose = new SimpleButton();
            SuspendLayout();
            txtDetails.Location = new Point(12, 12);
            txtDetails.Name = "txtDetails";
            txtDetails.ReadOnly = true;
            txtDetails.Size = new Size(456, 300);
            txtDetails.TabIndex = 0;
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Location = new Point(332, 320);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(136, 36);
            btnClose.TabIndex = 1;
            btnClose.Text = "Schließen";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(480, 368);
            Controls.Add(txtDetails);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProductDetailsDialog";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
