/*
 * Shows the loaded licence of the booking import as text in a small fixed dialog.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Desk.Buchungsimport.UI
{
    /// <summary>
    /// Zeigt die Lizenz des Buchungsimports (Tools.License.LicInformation).
    /// </summary>
    public partial class LicenseInfoView : XtraForm
    {
        public LicenseInfoView()
        {
            InitializeComponent();
        }

        private void LicenseInfoView_Load(object sender, EventArgs e)
        {
            var lic = Tools.License.LicInformation;
            // Null when the licence settings are missing, the server cannot be reached, the
            // product is unknown or loading threw.
            if (lic == null)
            {
                labelInfo.Text = "Keine Lizenzinformationen vorhanden.";
                return;
            }

            // The expiry date is shown as a short date in the current culture. Null features show
            // "-".
            labelInfo.Text = string.Format("Gültig: {0}\r\nKunde: {1} ({2})\r\nGültig bis: {3:d}\r\nOffline: {4}\r\nFeatures: {5}",
                lic.Valid ? "Ja" : "Nein", lic.Customer, lic.Matchcode, lic.ExpiriDate, lic.Offline ? "Ja" : "Nein",
                lic.Features == null ? "-" : string.Join(", ", lic.Features));
        }

        #region [Designer]

        private IContainer components = null;
        private LabelControl labelInfo;
        private SimpleButton btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the label to fill the form and the Close button to the bottom. The button's
        /// DialogResult OK, together with its role as AcceptButton, closes the modal dialog on a
        /// click or Enter.
        /// </summary>
        private void InitializeComponent()
        {
            labelInfo = new LabelControl();
            btnClose = new SimpleButton();
            SuspendLayout();
            // 
            // labelInfo
            // 
            labelInfo.Dock = DockStyle.Fill;
            labelInfo.Name = "labelInfo";
            labelInfo.Padding = new Padding(12);
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Dock = DockStyle.Bottom;
            btnClose.Name = "btnClose";
            btnClose.Text = "Schließen";
            // 
            // LicenseInfoView
            // 
            AcceptButton = btnClose;
            ClientSize = new System.Drawing.Size(420, 220);
            Controls.Add(labelInfo);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseInfoView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Lizenzinformationen";
            Load += new EventHandler(LicenseInfoView_Load);
            ResumeLayout(false);
        }

        #endregion
    }
}
