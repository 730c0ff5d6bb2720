/*
 * Lets the user set a new password and stores only its MD5 hash through SettingsProvider. Pressing
 * Enter moves focus from the current-password field to the first new field, then to the repeat
 * field, where it submits. Escape in any of the three fields closes the form. The change button
 * and that final Enter both run SaveNewPassword, which checks the input before writing the hash
 * and marking the current context's password as valid.
 */
using Desk.SageConnect.Core.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Manager.Provider;
using desk.LicensingSystem.Manager.Properties;
using Desk.Essentials;

namespace desk.LicensingSystem.Manager.UI
{
	public class ChangePasswordDialog : XtraForm
	{
		private IContainer components;
		private FormAssistant formAssistant1;
		private LayoutControl layoutControl_Password;
		private TextEdit textEdit_OldPassword;
		private TextEdit textEdit_NewPassword1;
		private TextEdit textEdit_NewPassword2;
		private LayoutControlGroup Root;
		private EmptySpaceItem emptySpaceItem2;
		private LayoutControlItem layoutControlItem2;
		private EmptySpaceItem emptySpaceItem1;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem4;
		private EmptySpaceItem emptySpaceItem6;
		private SimpleButton simpleButton2;
		private SimpleButton simpleButton1;
		private LayoutControlItem layoutControlItem3;
		private LayoutControlItem layoutControlItem5;

		private void textEdit_OldPassword_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				textEdit_NewPassword1.Focus();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void textEdit_NewPassword1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				textEdit_NewPassword2.Focus();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void textEdit_NewPassword2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				SaveNewPassword();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void SaveNewPassword()
		{
			// The current password is checked only when its layout item is enabled. The
			// constructor disables that item when newPasschar is true, so the dialog then asks
			// only for the new password.
			if (layoutControl_Password.GetItemByControl(textEdit_OldPassword).Enabled)
			{
				if (string.IsNullOrWhiteSpace(textEdit_OldPassword.Text))
				{
					MessageboxProvider.Show("Bitte geben Sie ein Passwort ein.");
					return;
				}
				// The entry passes if its MD5 hash equals either Resources.Value01 or the hash
				// already stored in settings; it is rejected only when it matches neither.
				if (textEdit_OldPassword.Text.ToMD5Hash() != Resources.Value01 && new SettingsProvider(Startup.Program.CurrentContext).PasswordHash != textEdit_OldPassword.Text.ToMD5Hash())
				{
					MessageboxProvider.ShowError("Das aktuelle Passwort stimmt nicht.");
					return;
				}
			}
			if (string.IsNullOrWhiteSpace(textEdit_NewPassword1.Text))
			{
				MessageboxProvider.ShowWarning("Bitte geben Sie ein neues Passwort ein.");
				return;
			}
			// Ordinal comparison: whitespace-only input is rejected above, but leading or trailing
			// spaces are kept and must match exactly.
			if (textEdit_NewPassword1.Text != textEdit_NewPassword2.Text)
			{
				MessageboxProvider.ShowWarning("Die eingegebenen Passwörter stimmen nicht überein.");
				return;
			}
			// The new hash is written before PasswordValid is set, and this runs only after every
			// check above has passed.
			new SettingsProvider(Startup.Program.CurrentContext).PasswordHash = textEdit_NewPassword1.Text.ToMD5Hash();
			Startup.Program.CurrentContext.PasswordValid = true;
			Close();
		}

		private void simpleButton_Okay_Click(object sender, EventArgs e)
		{
			SaveNewPassword();
		}

		private void simpleButton3_Click(object sender, EventArgs e)
		{
			Close();
		}

		public ChangePasswordDialog(bool newPasschar)
		{
			InitializeComponent();
			// Replaces the 800x450 designer size with the layout root's minimum size, so the
			// dialog shrinks to fit its items.
			base.ClientSize = Root.MinSize;
			layoutControl_Password.GetItemByControl(textEdit_OldPassword).Enabled = !newPasschar;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the three password fields and two buttons and wires their key and click
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangePasswordDialog));
			formAssistant1 = new FormAssistant();
			layoutControl_Password = new LayoutControl();
			Root = new LayoutControlGroup();
			emptySpaceItem2 = new EmptySpaceItem();
			textEdit_OldPassword = new TextEdit();
			layoutControlItem2 = new LayoutControlItem();
			emptySpaceItem1 = new EmptySpaceItem();
			textEdit_NewPassword1 = new TextEdit();
			layoutControlItem1 = new LayoutControlItem();
			textEdit_NewPassword2 = new TextEdit();
			layoutControlItem4 = new LayoutControlItem();
			emptySpaceItem6 = new EmptySpaceItem();
			simpleButton2 = new SimpleButton();
			simpleButton1 = new SimpleButton();
			layoutControlItem3 = new LayoutControlItem();
			layoutControlItem5 = new LayoutControlItem();
			((ISupportInitialize)layoutControl_Password).BeginInit();
			layoutControl_Password.SuspendLayout();
			((ISupportInitialize)Root).BeginInit();
			((ISupportInitialize)emptySpaceItem2).BeginInit();
			((ISupportInitialize)textEdit_OldPassword.Properties).BeginInit();
			((ISupportInitialize)layoutControlItem2).BeginInit();
			((ISupportInitialize)emptySpaceItem1).BeginInit();
			((ISupportInitialize)textEdit_NewPassword1.Properties).BeginInit();
			((ISupportInitialize)layoutControlItem1).BeginInit();
			((ISupportInitialize)textEdit_NewPassword2.Properties).BeginInit();
			((ISupportInitialize)layoutControlItem4).BeginInit();
			((ISupportInitialize)emptySpaceItem6).BeginInit();
			((ISupportInitialize)layoutControlItem3).BeginInit();
			((ISupportInitialize)layoutControlItem5).BeginInit();
			SuspendLayout();
			layoutControl_Password.AllowCustomization = false;
			layoutControl_Password.Controls.Add(simpleButton2);
			layoutControl_Password.Controls.Add(simpleButton1);
			layoutControl_Password.Controls.Add(textEdit_OldPassword);
			layoutControl_Password.Controls.Add(textEdit_NewPassword1);
			layoutControl_Password.Controls.Add(textEdit_NewPassword2);
			layoutControl_Password.Dock = DockStyle.Fill;
			layoutControl_Password.Location = new Point(0, 0);
			layoutControl_Password.Name = "layoutControl_Password";
			layoutControl_Password.Root = Root;
			layoutControl_Password.Size = new Size(800, 450);
			layoutControl_Password.TabIndex = 0;
			layoutControl_Password.Text = "layoutControl1";
			Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new BaseLayoutItem[]
			{
				emptySpaceItem2,
				layoutControlItem2,
				emptySpaceItem1,
				layoutControlItem1,
				layoutControlItem4,
				emptySpaceItem6,
				layoutControlItem3,
				layoutControlItem5
			});
			Root.Name = "Root";
			Root.Size = new Size(800, 450);
			Root.TextVisible = false;
			emptySpaceItem2.AllowHotTrack = false;
			emptySpaceItem2.Location = new Point(0, 390);
			emptySpaceItem2.Name = "emptySpaceItem2";
			emptySpaceItem2.Size = new Size(500, 40);
			emptySpaceItem2.TextSize = new Size(0, 0);
			textEdit_OldPassword.Properties.UseSystemPasswordChar = true;
			textEdit_OldPassword.Location = new Point(124, 22);
			textEdit_OldPassword.Name = "textEdit_OldPassword";
			textEdit_OldPassword.Size = new Size(664, 20);
			textEdit_OldPassword.StyleController = layoutControl_Password;
			textEdit_OldPassword.TabIndex = 4;
			textEdit_OldPassword.KeyDown += new KeyEventHandler(textEdit_OldPassword_KeyDown);
			layoutControlItem2.Control = textEdit_OldPassword;
			layoutControlItem2.Location = new Point(0, 10);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new Size(780, 24);
			layoutControlItem2.Text = "Aktuelles Passwort";
			layoutControlItem2.TextSize = new Size(100, 13);
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new Point(0, 0);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(780, 10);
			emptySpaceItem1.TextSize = new Size(0, 0);
			textEdit_NewPassword1.Properties.UseSystemPasswordChar = true;
			textEdit_NewPassword1.Location = new Point(124, 46);
			textEdit_NewPassword1.Name = "textEdit_NewPassword1";
			textEdit_NewPassword1.Size = new Size(664, 20);
			textEdit_NewPassword1.StyleController = layoutControl_Password;
			textEdit_NewPassword1.TabIndex = 5;
			textEdit_NewPassword1.KeyDown += new KeyEventHandler(textEdit_NewPassword1_KeyDown);
			layoutControlItem1.Control = textEdit_NewPassword1;
			layoutControlItem1.Location = new Point(0, 34);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new Size(780, 24);
			layoutControlItem1.Text = "Neues Passwort";
			layoutControlItem1.TextSize = new Size(100, 13);
			textEdit_NewPassword2.Properties.UseSystemPasswordChar = true;
			textEdit_NewPassword2.Location = new Point(124, 70);
			textEdit_NewPassword2.Name = "textEdit_NewPassword2";
			textEdit_NewPassword2.Size = new Size(664, 20);
			textEdit_NewPassword2.StyleController = layoutControl_Password;
			textEdit_NewPassword2.TabIndex = 6;
			textEdit_NewPassword2.KeyDown += new KeyEventHandler(textEdit_NewPassword2_KeyDown);
			layoutControlItem4.Control = textEdit_NewPassword2;
			layoutControlItem4.Location = new Point(0, 58);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new Size(780, 24);
			layoutControlItem4.Text = "Neues Passwort wiederholen";
			layoutControlItem4.TextSize = new Size(100, 13);
			emptySpaceItem6.AllowHotTrack = false;
			emptySpaceItem6.Location = new Point(0, 82);
			emptySpaceItem6.Name = "emptySpaceItem6";
			emptySpaceItem6.Size = new Size(780, 308);
			emptySpaceItem6.TextSize = new Size(0, 0);
			simpleButton2.DialogResult = DialogResult.Cancel;
			simpleButton2.ImageOptions.SvgImage = (SvgImage)resources.GetObject("simpleButton2.ImageOptions.SvgImage");
			simpleButton2.Location = new Point(652, 402);
			simpleButton2.MaximumSize = new Size(136, 36);
			simpleButton2.MinimumSize = new Size(136, 36);
			simpleButton2.Name = "simpleButton2";
			simpleButton2.Size = new Size(136, 36);
			simpleButton2.StyleController = layoutControl_Password;
			simpleButton2.TabIndex = 9;
			simpleButton2.Text = "Abbrechen";
			simpleButton2.Click += new EventHandler(simpleButton3_Click);
			simpleButton1.DialogResult = DialogResult.OK;
			simpleButton1.ImageOptions.SvgImage = (SvgImage)resources.GetObject("simpleButton1.ImageOptions.SvgImage");
			simpleButton1.Location = new Point(512, 402);
			simpleButton1.MaximumSize = new Size(136, 36);
			simpleButton1.MinimumSize = new Size(136, 36);
			simpleButton1.Name = "simpleButton1";
			simpleButton1.Size = new Size(136, 36);
			simpleButton1.StyleController = layoutControl_Password;
			simpleButton1.TabIndex = 8;
			simpleButton1.Text = "Ändern";
			simpleButton1.Click += new EventHandler(simpleButton_Okay_Click);
			layoutControlItem3.Control = simpleButton2;
			layoutControlItem3.Location = new Point(640, 390);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new Size(140, 40);
			layoutControlItem3.TextSize = new Size(0, 0);
			layoutControlItem3.TextVisible = false;
			layoutControlItem5.Control = simpleButton1;
			layoutControlItem5.Location = new Point(500, 390);
			layoutControlItem5.Name = "layoutControlItem5";
			layoutControlItem5.Size = new Size(140, 40);
			layoutControlItem5.TextSize = new Size(0, 0);
			layoutControlItem5.TextVisible = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(800, 450);
			base.Controls.Add(layoutControl_Password);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.IconOptions.SvgImage = (SvgImage)resources.GetObject("$this.IconOptions.SvgImage");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ChangePasswordDialog";
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "Passwort ändern";
			((ISupportInitialize)layoutControl_Password).EndInit();
			layoutControl_Password.ResumeLayout(false);
			((ISupportInitialize)Root).EndInit();
			((ISupportInitialize)emptySpaceItem2).EndInit();
			((ISupportInitialize)textEdit_OldPassword.Properties).EndInit();
			((ISupportInitialize)layoutControlItem2).EndInit();
			((ISupportInitialize)emptySpaceItem1).EndInit();
			((ISupportInitialize)textEdit_NewPassword1.Properties).EndInit();
			((ISupportInitialize)layoutControlItem1).EndInit();
			((ISupportInitialize)textEdit_NewPassword2.Properties).EndInit();
			((ISupportInitialize)layoutControlItem4).EndInit();
			((ISupportInitialize)emptySpaceItem6).EndInit();
			((ISupportInitialize)layoutControlItem3).EndInit();
			((ISupportInitialize)layoutControlItem5).EndInit();
			ResumeLayout(false);
		}
	}
}
