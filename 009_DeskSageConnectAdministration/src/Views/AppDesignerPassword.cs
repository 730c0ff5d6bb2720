using System;
using DevExpress.XtraEditors;

namespace Desk.SageConnect.Administration.Views
{
    /// <summary>
    /// Fragt das Passwort des AppDesigners (Benutzer "AppDesigner" am Application Server) ab.
    /// </summary>
    internal class AppDesignerPassword : XtraForm
    {
        private LabelControl lblPassword;
        private TextEdit txtPassword;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        #region Constructor

        public AppDesignerPassword()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read after ShowDialog returns OK. Enter and Escape close the dialog through AcceptButton
        /// and CancelButton, with no click handler.
        /// </summary>
        public string Password => txtPassword.Text;

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.lblPassword = new LabelControl();
            this.txtPassword = new TextEdit();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 15);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Passwort";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(90, 12);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(220, 22);
            this.txtPassword.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(130, 50);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 27);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Abbrechen";
            // 
            // AppDesignerPassword
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(325, 90);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppDesignerPassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AppDesigner";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
