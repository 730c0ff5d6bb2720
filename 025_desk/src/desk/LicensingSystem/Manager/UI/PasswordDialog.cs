/*
 * Shows a password prompt and, once the typed text matches the stored hash, marks the shared
 * application context as logged in and closes. Enter in the text box and the login button both run
 * the same check. Escape, the cancel button and the form's CancelButton close without touching the
 * context. Callers learn the outcome from the context's PasswordValid flag, not from a dialog
 * result; SessionStore.Activate, for example, reloads its state after the dialog.
 */
using Desk.SageConnect.Core.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ApplicationContext = desk.LicensingSystem.Core.ApplicationContext;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Manager.Provider;
using Desk.Essentials;

namespace desk.LicensingSystem.Manager.UI
{
	/// <summary>
	/// Login window: the manager opens only after the stored password was entered here.
	/// </summary>
	public class PasswordDialog : XtraForm
	{
		private LayoutControl layoutControl_Password;
		private TextEdit textEdit_Password;
		private SimpleButton simpleButton_Okay;
		private SimpleButton simpleButton_Cancel;
		private LayoutControlGroup Root;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItem3;
		private EmptySpaceItem emptySpaceItem1;

		public PasswordDialog()
		{
			InitializeComponent();
			// Root.MinSize is the smallest size the layout needs, so the client area is shrunk to
			// fit the items after InitializeComponent set it to 420x100.
			base.ClientSize = Root.MinSize;
		}

		/// <summary>
		/// True when a password is stored and the MD5 hash of the input equals it.
		/// </summary>
		public static bool IsPasswordValid(ApplicationContext context, string password)
		{
			string passwordHash = new SettingsProvider(context).PasswordHash;
			// An empty stored hash rejects every input, and an empty input is rejected before it
			// is hashed; the final comparison is ordinal and case-sensitive.
			return !string.IsNullOrWhiteSpace(passwordHash) && !string.IsNullOrEmpty(password) && password.ToMD5Hash() == passwordHash;
		}

		private void CheckPassword()
		{
			// Whitespace-only input gets a prompt rather than a wrong-password error, and the text
			// is kept.
			if (string.IsNullOrWhiteSpace(textEdit_Password.Text))
			{
				MessageboxProvider.Show("Bitte geben Sie ein Passwort ein.");
				return;
			}
			if (!IsPasswordValid(Startup.Program.CurrentContext, textEdit_Password.Text))
			{
				MessageboxProvider.ShowError("Das Passwort stimmt nicht.");
				// A wrong entry clears the box so the next try starts empty, while the dialog
				// stays open.
				textEdit_Password.Text = string.Empty;
				return;
			}
			// This is the only place in the dialog where the flag is set; closing by any other
			// path leaves it as it was.
			Startup.Program.CurrentContext.PasswordValid = true;
			Close();
		}

		private void textEdit_Password_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				CheckPassword();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void simpleButton_Okay_Click(object sender, EventArgs e)
		{
			CheckPassword();
		}

		private void simpleButton_Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			layoutControl_Password = new LayoutControl();
			Root = new LayoutControlGroup();
			textEdit_Password = new TextEdit();
			simpleButton_Okay = new SimpleButton();
			simpleButton_Cancel = new SimpleButton();
			layoutControlItem1 = new LayoutControlItem();
			layoutControlItem2 = new LayoutControlItem();
			layoutControlItem3 = new LayoutControlItem();
			emptySpaceItem1 = new EmptySpaceItem();
			((ISupportInitialize)layoutControl_Password).BeginInit();
			layoutControl_Password.SuspendLayout();
			((ISupportInitialize)Root).BeginInit();
			SuspendLayout();
			layoutControl_Password.AllowCustomization = false;
			layoutControl_Password.Controls.Add(textEdit_Password);
			layoutControl_Password.Controls.Add(simpleButton_Okay);
			layoutControl_Password.Controls.Add(simpleButton_Cancel);
			layoutControl_Password.Dock = DockStyle.Fill;
			layoutControl_Password.Location = new Point(0, 0);
			layoutControl_Password.Name = "layoutControl_Password";
			layoutControl_Password.Root = Root;
			layoutControl_Password.Size = new Size(420, 100);
			layoutControl_Password.TabIndex = 0;
			Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new BaseLayoutItem[]
			{
				layoutControlItem1,
				emptySpaceItem1,
				layoutControlItem2,
				layoutControlItem3
			});
			Root.Name = "Root";
			Root.Size = new Size(420, 100);
			Root.TextVisible = false;
			textEdit_Password.Properties.UseSystemPasswordChar = true;
			textEdit_Password.Location = new Point(124, 12);
			textEdit_Password.Name = "textEdit_Password";
			textEdit_Password.Size = new Size(284, 20);
			textEdit_Password.StyleController = layoutControl_Password;
			textEdit_Password.TabIndex = 1;
			textEdit_Password.KeyDown += new KeyEventHandler(textEdit_Password_KeyDown);
			layoutControlItem1.Control = textEdit_Password;
			layoutControlItem1.Location = new Point(0, 0);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new Size(400, 24);
			layoutControlItem1.Text = "Passwort";
			layoutControlItem1.TextSize = new Size(100, 13);
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new Point(0, 24);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(120, 40);
			emptySpaceItem1.TextSize = new Size(0, 0);
			simpleButton_Okay.Location = new Point(132, 36);
			simpleButton_Okay.MaximumSize = new Size(136, 36);
			simpleButton_Okay.MinimumSize = new Size(136, 36);
			simpleButton_Okay.Name = "simpleButton_Okay";
			simpleButton_Okay.Size = new Size(136, 36);
			simpleButton_Okay.StyleController = layoutControl_Password;
			simpleButton_Okay.TabIndex = 2;
			simpleButton_Okay.Text = "Anmelden";
			simpleButton_Okay.Click += new EventHandler(simpleButton_Okay_Click);
			layoutControlItem2.Control = simpleButton_Okay;
			layoutControlItem2.Location = new Point(120, 24);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new Size(140, 40);
			layoutControlItem2.TextSize = new Size(0, 0);
			layoutControlItem2.TextVisible = false;
			simpleButton_Cancel.DialogResult = DialogResult.Cancel;
			simpleButton_Cancel.Location = new Point(272, 36);
			simpleButton_Cancel.MaximumSize = new Size(136, 36);
			simpleButton_Cancel.MinimumSize = new Size(136, 36);
			simpleButton_Cancel.Name = "simpleButton_Cancel";
			simpleButton_Cancel.Size = new Size(136, 36);
			simpleButton_Cancel.StyleController = layoutControl_Password;
			simpleButton_Cancel.TabIndex = 3;
			simpleButton_Cancel.Text = "Abbrechen";
			simpleButton_Cancel.Click += new EventHandler(simpleButton_Cancel_Click);
			layoutControlItem3.Control = simpleButton_Cancel;
			layoutControlItem3.Location = new Point(260, 24);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new Size(140, 40);
			layoutControlItem3.TextSize = new Size(0, 0);
			layoutControlItem3.TextVisible = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = simpleButton_Cancel;
			base.ClientSize = new Size(420, 100);
			base.Controls.Add(layoutControl_Password);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "PasswordDialog";
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "Anmeldung";
			((ISupportInitialize)layoutControl_Password).EndInit();
			layoutControl_Password.ResumeLayout(false);
			((ISupportInitialize)Root).EndInit();
			ResumeLayout(false);
		}
	}
}
