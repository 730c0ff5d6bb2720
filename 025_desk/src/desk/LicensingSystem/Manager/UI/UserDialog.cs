/*
 * Lists valid licensed products that carry a usercount parameter, showing each by title (or name)
 * with its licence key, and opens the named-user form for the one selected. The rows of the list
 * box and the products list share indexes, so the selected index picks the product directly. Once
 * the named-user form closes, the list is loaded again so that its changes show up.
 */
using Desk.SageConnect.Core.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Manager.Provider;
using NamedUserLicenseDialogs;

namespace desk.LicensingSystem.Manager.UI
{
    /// <summary>
    /// Lists the valid licences that carry a "usercount" parameter and opens the named-user form
    /// of the one picked.
    /// </summary>
    internal class UserDialog : XtraForm
    {
        private ListBoxControl lbxLicenses;
        private SimpleButton btnOpen;
        private SimpleButton btnClose;
        /// <summary>
        /// Kept in the same order as lbxLicenses.Items and rebuilt by each LoadProducts call.
        /// </summary>
        private List<ProductData> products;

        public UserDialog()
        {
            InitializeComponent();
            LoadProducts();
        }

        private void LoadProducts()
        {
            // Parameter names match regardless of case, so "UserCount" qualifies; products without
            // a licence or parameters are dropped before the name is checked.
            products = new LizenzRegistryProvider(Startup.Program.CurrentContext).GetAllProducts()
                .Where(p => p.License != null && p.License.Valid && p.License.Parameter != null &&
                            p.License.Parameter.Any(kv => kv.Item1.ToLower() == "usercount"))
                .OrderBy(p => p.Title)
                .ToList();

            lbxLicenses.Items.Clear();
            foreach (var product in products)
            {
                lbxLicenses.Items.Add((product.Title ?? product.Name) + " (" + product.License.Key + ")");
            }
            // With no matching product the button is disabled; a double-click on the empty list
            // still reaches OnOpenClick, which stops at the selection check.
            btnOpen.Enabled = products.Any();
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected.
            if (lbxLicenses.SelectedIndex < 0)
            {
                MessageboxProvider.ShowInfo("Bitte wählen Sie eine Lizenz aus.");
                return;
            }

            using (var form = new NamedUserLicenseForm(products[lbxLicenses.SelectedIndex]))
            {
                form.ShowDialog(this);
            }
            LoadProducts();
        }

        private void InitializeComponent()
        {
            lbxLicenses = new ListBoxControl();
            btnOpen = new SimpleButton();
            btnClose = new SimpleButton();
            SuspendLayout();
            lbxLicenses.Location = new Point(12, 12);
            lbxLicenses.Name = "lbxLicenses";
            lbxLicenses.Size = new Size(396, 200);
            lbxLicenses.TabIndex = 0;
            lbxLicenses.DoubleClick += new EventHandler(OnOpenClick);
            btnOpen.Location = new Point(132, 220);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(136, 36);
            btnOpen.TabIndex = 1;
            btnOpen.Text = "Benutzer bearbeiten";
            btnOpen.Click += new EventHandler(OnOpenClick);
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(272, 220);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(136, 36);
            btnClose.TabIndex = 2;
            btnClose.Text = "Schließen";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(420, 268);
            Controls.Add(lbxLicenses);
            Controls.Add(btnOpen);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UserDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Benutzer";
            ResumeLayout(false);
        }
    }
}
