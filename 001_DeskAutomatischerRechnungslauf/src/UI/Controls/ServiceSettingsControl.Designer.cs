namespace Desk.AutomatischerRechnungslauf.UI.Controls
{
    partial class ServiceSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lblLogin = new DevExpress.XtraEditors.LabelControl();
            this.txtDatabase = new DevExpress.XtraEditors.TextEdit();
            this.spinMandantId = new DevExpress.XtraEditors.SpinEdit();
            this.txtUsername = new DevExpress.XtraEditors.TextEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPrint = new DevExpress.XtraEditors.LabelControl();
            this.txtApplicationServerEndpoint = new DevExpress.XtraEditors.TextEdit();
            this.txtDefaultReport = new DevExpress.XtraEditors.TextEdit();
            this.lblMail = new DevExpress.XtraEditors.LabelControl();
            this.cbMailType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.txtDefaultEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtSMTPServer = new DevExpress.XtraEditors.TextEdit();
            this.spinSMTPPort = new DevExpress.XtraEditors.SpinEdit();
            this.txtSMTPUser = new DevExpress.XtraEditors.TextEdit();
            this.txtSMTPPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtGraphUser = new DevExpress.XtraEditors.TextEdit();
            this.txtGraphClientId = new DevExpress.XtraEditors.TextEdit();
            this.txtGraphClientSecret = new DevExpress.XtraEditors.TextEdit();
            this.txtGraphAuthority = new DevExpress.XtraEditors.TextEdit();
            this.lblLog = new DevExpress.XtraEditors.LabelControl();
            this.spinDaysToKeepLogEntries = new DevExpress.XtraEditors.SpinEdit();
            this.btnReload = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLblLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDatabase = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMandantId = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUsername = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblPrint = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciApplicationServerEndpoint = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDefaultReport = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblMail = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMailType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDefaultEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSMTPServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSMTPPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSMTPUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSMTPPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGraphUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGraphClientId = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGraphClientSecret = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGraphAuthority = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblLog = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDaysToKeepLogEntries = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMandantId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApplicationServerEndpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDefaultReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMailType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDefaultEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSMTPServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSMTPPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSMTPUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSMTPPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGraphUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGraphClientId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGraphClientSecret)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGraphAuthority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDaysToKeepLogEntries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.lblLogin);
            this.layoutControl1.Controls.Add(this.txtDatabase);
            this.layoutControl1.Controls.Add(this.spinMandantId);
            this.layoutControl1.Controls.Add(this.txtUsername);
            this.layoutControl1.Controls.Add(this.txtPassword);
            this.layoutControl1.Controls.Add(this.lblPrint);
            this.layoutControl1.Controls.Add(this.txtApplicationServerEndpoint);
            this.layoutControl1.Controls.Add(this.txtDefaultReport);
            this.layoutControl1.Controls.Add(this.lblMail);
            this.layoutControl1.Controls.Add(this.cbMailType);
            this.layoutControl1.Controls.Add(this.txtDefaultEmail);
            this.layoutControl1.Controls.Add(this.txtSMTPServer);
            this.layoutControl1.Controls.Add(this.spinSMTPPort);
            this.layoutControl1.Controls.Add(this.txtSMTPUser);
            this.layoutControl1.Controls.Add(this.txtSMTPPassword);
            this.layoutControl1.Controls.Add(this.txtGraphUser);
            this.layoutControl1.Controls.Add(this.txtGraphClientId);
            this.layoutControl1.Controls.Add(this.txtGraphClientSecret);
            this.layoutControl1.Controls.Add(this.txtGraphAuthority);
            this.layoutControl1.Controls.Add(this.lblLog);
            this.layoutControl1.Controls.Add(this.spinDaysToKeepLogEntries);
            this.layoutControl1.Controls.Add(this.btnReload);
            this.layoutControl1.Controls.Add(this.btnSave);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(560, 612);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lblLogin
            // 
            this.lblLogin.Location = new System.Drawing.Point(12, 20);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblLogin.Appearance.Options.UseFont = true;
            this.lblLogin.Size = new System.Drawing.Size(536, 20);
            this.lblLogin.Text = "Sage-Anmeldung des Dienstes";
            this.lblLogin.TabIndex = 0;
            // 
            // txtDatabase
            // 
            this.txtDatabase.Location = new System.Drawing.Point(147, 44);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(401, 20);
            this.txtDatabase.StyleController = this.layoutControl1;
            this.txtDatabase.TabIndex = 1;
            // 
            // spinMandantId
            // 
            this.spinMandantId.Location = new System.Drawing.Point(147, 68);
            this.spinMandantId.Name = "spinMandantId";
            this.spinMandantId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMandantId.Properties.IsFloatValue = false;
            this.spinMandantId.Properties.MaxValue = new decimal(new int[] {32767, 0, 0, 0});
            this.spinMandantId.Size = new System.Drawing.Size(401, 20);
            this.spinMandantId.StyleController = this.layoutControl1;
            this.spinMandantId.TabIndex = 2;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(147, 92);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(401, 20);
            this.txtUsername.StyleController = this.layoutControl1;
            this.txtUsername.TabIndex = 3;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(147, 116);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(401, 20);
            this.txtPassword.StyleController = this.layoutControl1;
            this.txtPassword.TabIndex = 4;
            // 
            // lblPrint
            // 
            this.lblPrint.Location = new System.Drawing.Point(12, 148);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPrint.Appearance.Options.UseFont = true;
            this.lblPrint.Size = new System.Drawing.Size(536, 20);
            this.lblPrint.Text = "Druck";
            this.lblPrint.TabIndex = 5;
            // 
            // txtApplicationServerEndpoint
            // 
            this.txtApplicationServerEndpoint.Location = new System.Drawing.Point(147, 172);
            this.txtApplicationServerEndpoint.Name = "txtApplicationServerEndpoint";
            this.txtApplicationServerEndpoint.Size = new System.Drawing.Size(401, 20);
            this.txtApplicationServerEndpoint.StyleController = this.layoutControl1;
            this.txtApplicationServerEndpoint.TabIndex = 6;
            // 
            // txtDefaultReport
            // 
            this.txtDefaultReport.Location = new System.Drawing.Point(147, 196);
            this.txtDefaultReport.Name = "txtDefaultReport";
            this.txtDefaultReport.Size = new System.Drawing.Size(401, 20);
            this.txtDefaultReport.StyleController = this.layoutControl1;
            this.txtDefaultReport.TabIndex = 7;
            // 
            // lblMail
            // 
            this.lblMail.Location = new System.Drawing.Point(12, 228);
            this.lblMail.Name = "lblMail";
            this.lblMail.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblMail.Appearance.Options.UseFont = true;
            this.lblMail.Size = new System.Drawing.Size(536, 20);
            this.lblMail.Text = "E-Mail";
            this.lblMail.TabIndex = 8;
            // 
            // cbMailType
            // 
            this.cbMailType.Location = new System.Drawing.Point(147, 252);
            this.cbMailType.Name = "cbMailType";
            this.cbMailType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMailType.Size = new System.Drawing.Size(401, 20);
            this.cbMailType.StyleController = this.layoutControl1;
            this.cbMailType.TabIndex = 9;
            this.cbMailType.EditValueChanged += new System.EventHandler(this.cbMailType_EditValueChanged);
            // 
            // txtDefaultEmail
            // 
            this.txtDefaultEmail.Location = new System.Drawing.Point(147, 276);
            this.txtDefaultEmail.Name = "txtDefaultEmail";
            this.txtDefaultEmail.Size = new System.Drawing.Size(401, 20);
            this.txtDefaultEmail.StyleController = this.layoutControl1;
            this.txtDefaultEmail.TabIndex = 10;
            // 
            // txtSMTPServer
            // 
            this.txtSMTPServer.Location = new System.Drawing.Point(147, 300);
            this.txtSMTPServer.Name = "txtSMTPServer";
            this.txtSMTPServer.Size = new System.Drawing.Size(401, 20);
            this.txtSMTPServer.StyleController = this.layoutControl1;
            this.txtSMTPServer.TabIndex = 11;
            // 
            // spinSMTPPort
            // 
            this.spinSMTPPort.Location = new System.Drawing.Point(147, 324);
            this.spinSMTPPort.Name = "spinSMTPPort";
            this.spinSMTPPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSMTPPort.Properties.IsFloatValue = false;
            this.spinSMTPPort.Properties.MaxValue = new decimal(new int[] {65535, 0, 0, 0});
            this.spinSMTPPort.Size = new System.Drawing.Size(401, 20);
            this.spinSMTPPort.StyleController = this.layoutControl1;
            this.spinSMTPPort.TabIndex = 12;
            // 
            // txtSMTPUser
            // 
            this.txtSMTPUser.Location = new System.Drawing.Point(147, 348);
            this.txtSMTPUser.Name = "txtSMTPUser";
            this.txtSMTPUser.Size = new System.Drawing.Size(401, 20);
            this.txtSMTPUser.StyleController = this.layoutControl1;
            this.txtSMTPUser.TabIndex = 13;
            // 
            // txtSMTPPassword
            // 
            this.txtSMTPPassword.Location = new System.Drawing.Point(147, 372);
            this.txtSMTPPassword.Name = "txtSMTPPassword";
            this.txtSMTPPassword.Properties.UseSystemPasswordChar = true;
            this.txtSMTPPassword.Size = new System.Drawing.Size(401, 20);
            this.txtSMTPPassword.StyleController = this.layoutControl1;
            this.txtSMTPPassword.TabIndex = 14;
            // 
            // txtGraphUser
            // 
            this.txtGraphUser.Location = new System.Drawing.Point(147, 396);
            this.txtGraphUser.Name = "txtGraphUser";
            this.txtGraphUser.Size = new System.Drawing.Size(401, 20);
            this.txtGraphUser.StyleController = this.layoutControl1;
            this.txtGraphUser.TabIndex = 15;
            // 
            // txtGraphClientId
            // 
            this.txtGraphClientId.Location = new System.Drawing.Point(147, 420);
            this.txtGraphClientId.Name = "txtGraphClientId";
            this.txtGraphClientId.Size = new System.Drawing.Size(401, 20);
            this.txtGraphClientId.StyleController = this.layoutControl1;
            this.txtGraphClientId.TabIndex = 16;
            // 
            // txtGraphClientSecret
            // 
            this.txtGraphClientSecret.Location = new System.Drawing.Point(147, 444);
            this.txtGraphClientSecret.Name = "txtGraphClientSecret";
            this.txtGraphClientSecret.Properties.UseSystemPasswordChar = true;
            this.txtGraphClientSecret.Size = new System.Drawing.Size(401, 20);
            this.txtGraphClientSecret.StyleController = this.layoutControl1;
            this.txtGraphClientSecret.TabIndex = 17;
            // 
            // txtGraphAuthority
            // 
            this.txtGraphAuthority.Location = new System.Drawing.Point(147, 468);
            this.txtGraphAuthority.Name = "txtGraphAuthority";
            this.txtGraphAuthority.Size = new System.Drawing.Size(401, 20);
            this.txtGraphAuthority.StyleController = this.layoutControl1;
            this.txtGraphAuthority.TabIndex = 18;
            // 
            // lblLog
            // 
            this.lblLog.Location = new System.Drawing.Point(12, 500);
            this.lblLog.Name = "lblLog";
            this.lblLog.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblLog.Appearance.Options.UseFont = true;
            this.lblLog.Size = new System.Drawing.Size(536, 20);
            this.lblLog.Text = "Protokoll";
            this.lblLog.TabIndex = 19;
            // 
            // spinDaysToKeepLogEntries
            // 
            this.spinDaysToKeepLogEntries.Location = new System.Drawing.Point(147, 524);
            this.spinDaysToKeepLogEntries.Name = "spinDaysToKeepLogEntries";
            this.spinDaysToKeepLogEntries.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinDaysToKeepLogEntries.Properties.IsFloatValue = false;
            this.spinDaysToKeepLogEntries.Properties.MaxValue = new decimal(new int[] {3650, 0, 0, 0});
            this.spinDaysToKeepLogEntries.Size = new System.Drawing.Size(401, 20);
            this.spinDaysToKeepLogEntries.StyleController = this.layoutControl1;
            this.spinDaysToKeepLogEntries.TabIndex = 20;
            // 
            // btnReload
            // 
            this.btnReload.Location = new System.Drawing.Point(272, 564);
            this.btnReload.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnReload.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(136, 36);
            this.btnReload.StyleController = this.layoutControl1;
            this.btnReload.TabIndex = 21;
            this.btnReload.Text = "Verwerfen";
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(412, 564);
            this.btnSave.MaximumSize = new System.Drawing.Size(136, 36);
            this.btnSave.MinimumSize = new System.Drawing.Size(136, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(136, 36);
            this.btnSave.StyleController = this.layoutControl1;
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "Speichern";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLblLogin,
            this.lciDatabase,
            this.lciMandantId,
            this.lciUsername,
            this.lciPassword,
            this.lciLblPrint,
            this.lciApplicationServerEndpoint,
            this.lciDefaultReport,
            this.lciLblMail,
            this.lciMailType,
            this.lciDefaultEmail,
            this.lciSMTPServer,
            this.lciSMTPPort,
            this.lciSMTPUser,
            this.lciSMTPPassword,
            this.lciGraphUser,
            this.lciGraphClientId,
            this.lciGraphClientSecret,
            this.lciGraphAuthority,
            this.lciLblLog,
            this.lciDaysToKeepLogEntries,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(560, 612);
            this.Root.TextVisible = false;
            // 
            // lciLblLogin
            // 
            this.lciLblLogin.Control = this.lblLogin;
            this.lciLblLogin.Location = new System.Drawing.Point(0, 8);
            this.lciLblLogin.Name = "lciLblLogin";
            this.lciLblLogin.Size = new System.Drawing.Size(536, 24);
            this.lciLblLogin.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblLogin.TextVisible = false;
            // 
            // lciDatabase
            // 
            this.lciDatabase.Control = this.txtDatabase;
            this.lciDatabase.Location = new System.Drawing.Point(0, 32);
            this.lciDatabase.Name = "lciDatabase";
            this.lciDatabase.Size = new System.Drawing.Size(536, 24);
            this.lciDatabase.Text = "Datenbank";
            this.lciDatabase.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciMandantId
            // 
            this.lciMandantId.Control = this.spinMandantId;
            this.lciMandantId.Location = new System.Drawing.Point(0, 56);
            this.lciMandantId.Name = "lciMandantId";
            this.lciMandantId.Size = new System.Drawing.Size(536, 24);
            this.lciMandantId.Text = "Mandant";
            this.lciMandantId.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciUsername
            // 
            this.lciUsername.Control = this.txtUsername;
            this.lciUsername.Location = new System.Drawing.Point(0, 80);
            this.lciUsername.Name = "lciUsername";
            this.lciUsername.Size = new System.Drawing.Size(536, 24);
            this.lciUsername.Text = "Benutzer";
            this.lciUsername.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciPassword
            // 
            this.lciPassword.Control = this.txtPassword;
            this.lciPassword.Location = new System.Drawing.Point(0, 104);
            this.lciPassword.Name = "lciPassword";
            this.lciPassword.Size = new System.Drawing.Size(536, 24);
            this.lciPassword.Text = "Passwort";
            this.lciPassword.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciLblPrint
            // 
            this.lciLblPrint.Control = this.lblPrint;
            this.lciLblPrint.Location = new System.Drawing.Point(0, 136);
            this.lciLblPrint.Name = "lciLblPrint";
            this.lciLblPrint.Size = new System.Drawing.Size(536, 24);
            this.lciLblPrint.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblPrint.TextVisible = false;
            // 
            // lciApplicationServerEndpoint
            // 
            this.lciApplicationServerEndpoint.Control = this.txtApplicationServerEndpoint;
            this.lciApplicationServerEndpoint.Location = new System.Drawing.Point(0, 160);
            this.lciApplicationServerEndpoint.Name = "lciApplicationServerEndpoint";
            this.lciApplicationServerEndpoint.Size = new System.Drawing.Size(536, 24);
            this.lciApplicationServerEndpoint.Text = "Applikationsserver";
            this.lciApplicationServerEndpoint.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciDefaultReport
            // 
            this.lciDefaultReport.Control = this.txtDefaultReport;
            this.lciDefaultReport.Location = new System.Drawing.Point(0, 184);
            this.lciDefaultReport.Name = "lciDefaultReport";
            this.lciDefaultReport.Size = new System.Drawing.Size(536, 24);
            this.lciDefaultReport.Text = "Standard-Bericht";
            this.lciDefaultReport.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciLblMail
            // 
            this.lciLblMail.Control = this.lblMail;
            this.lciLblMail.Location = new System.Drawing.Point(0, 216);
            this.lciLblMail.Name = "lciLblMail";
            this.lciLblMail.Size = new System.Drawing.Size(536, 24);
            this.lciLblMail.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblMail.TextVisible = false;
            // 
            // lciMailType
            // 
            this.lciMailType.Control = this.cbMailType;
            this.lciMailType.Location = new System.Drawing.Point(0, 240);
            this.lciMailType.Name = "lciMailType";
            this.lciMailType.Size = new System.Drawing.Size(536, 24);
            this.lciMailType.Text = "Versandart";
            this.lciMailType.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciDefaultEmail
            // 
            this.lciDefaultEmail.Control = this.txtDefaultEmail;
            this.lciDefaultEmail.Location = new System.Drawing.Point(0, 264);
            this.lciDefaultEmail.Name = "lciDefaultEmail";
            this.lciDefaultEmail.Size = new System.Drawing.Size(536, 24);
            this.lciDefaultEmail.Text = "Absender";
            this.lciDefaultEmail.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciSMTPServer
            // 
            this.lciSMTPServer.Control = this.txtSMTPServer;
            this.lciSMTPServer.Location = new System.Drawing.Point(0, 288);
            this.lciSMTPServer.Name = "lciSMTPServer";
            this.lciSMTPServer.Size = new System.Drawing.Size(536, 24);
            this.lciSMTPServer.Text = "SMTP-Server";
            this.lciSMTPServer.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciSMTPPort
            // 
            this.lciSMTPPort.Control = this.spinSMTPPort;
            this.lciSMTPPort.Location = new System.Drawing.Point(0, 312);
            this.lciSMTPPort.Name = "lciSMTPPort";
            this.lciSMTPPort.Size = new System.Drawing.Size(536, 24);
            this.lciSMTPPort.Text = "SMTP-Port";
            this.lciSMTPPort.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciSMTPUser
            // 
            this.lciSMTPUser.Control = this.txtSMTPUser;
            this.lciSMTPUser.Location = new System.Drawing.Point(0, 336);
            this.lciSMTPUser.Name = "lciSMTPUser";
            this.lciSMTPUser.Size = new System.Drawing.Size(536, 24);
            this.lciSMTPUser.Text = "SMTP-Benutzer";
            this.lciSMTPUser.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciSMTPPassword
            // 
            this.lciSMTPPassword.Control = this.txtSMTPPassword;
            this.lciSMTPPassword.Location = new System.Drawing.Point(0, 360);
            this.lciSMTPPassword.Name = "lciSMTPPassword";
            this.lciSMTPPassword.Size = new System.Drawing.Size(536, 24);
            this.lciSMTPPassword.Text = "SMTP-Passwort";
            this.lciSMTPPassword.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciGraphUser
            // 
            this.lciGraphUser.Control = this.txtGraphUser;
            this.lciGraphUser.Location = new System.Drawing.Point(0, 384);
            this.lciGraphUser.Name = "lciGraphUser";
            this.lciGraphUser.Size = new System.Drawing.Size(536, 24);
            this.lciGraphUser.Text = "Graph-Benutzer";
            this.lciGraphUser.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciGraphClientId
            // 
            this.lciGraphClientId.Control = this.txtGraphClientId;
            this.lciGraphClientId.Location = new System.Drawing.Point(0, 408);
            this.lciGraphClientId.Name = "lciGraphClientId";
            this.lciGraphClientId.Size = new System.Drawing.Size(536, 24);
            this.lciGraphClientId.Text = "Graph-Client-Id";
            this.lciGraphClientId.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciGraphClientSecret
            // 
            this.lciGraphClientSecret.Control = this.txtGraphClientSecret;
            this.lciGraphClientSecret.Location = new System.Drawing.Point(0, 432);
            this.lciGraphClientSecret.Name = "lciGraphClientSecret";
            this.lciGraphClientSecret.Size = new System.Drawing.Size(536, 24);
            this.lciGraphClientSecret.Text = "Graph-Client-Secret";
            this.lciGraphClientSecret.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciGraphAuthority
            // 
            this.lciGraphAuthority.Control = this.txtGraphAuthority;
            this.lciGraphAuthority.Location = new System.Drawing.Point(0, 456);
            this.lciGraphAuthority.Name = "lciGraphAuthority";
            this.lciGraphAuthority.Size = new System.Drawing.Size(536, 24);
            this.lciGraphAuthority.Text = "Graph-Authority";
            this.lciGraphAuthority.TextSize = new System.Drawing.Size(130, 13);
            // 
            // lciLblLog
            // 
            this.lciLblLog.Control = this.lblLog;
            this.lciLblLog.Location = new System.Drawing.Point(0, 488);
            this.lciLblLog.Name = "lciLblLog";
            this.lciLblLog.Size = new System.Drawing.Size(536, 24);
            this.lciLblLog.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblLog.TextVisible = false;
            // 
            // lciDaysToKeepLogEntries
            // 
            this.lciDaysToKeepLogEntries.Control = this.spinDaysToKeepLogEntries;
            this.lciDaysToKeepLogEntries.Location = new System.Drawing.Point(0, 512);
            this.lciDaysToKeepLogEntries.Name = "lciDaysToKeepLogEntries";
            this.lciDaysToKeepLogEntries.Size = new System.Drawing.Size(536, 24);
            this.lciDaysToKeepLogEntries.Text = "Aufbewahrung (Tage)";
            this.lciDaysToKeepLogEntries.TextSize = new System.Drawing.Size(130, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnReload;
            this.layoutControlItem1.Location = new System.Drawing.Point(260, 552);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(140, 40);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnSave;
            this.layoutControlItem2.Location = new System.Drawing.Point(400, 552);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(140, 40);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 536);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(536, 16);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // ServiceSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ServiceSettingsControl";
            this.Size = new System.Drawing.Size(560, 612);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMandantId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApplicationServerEndpoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDefaultReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMailType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDefaultEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSMTPServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSMTPPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSMTPUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSMTPPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGraphUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGraphClientId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGraphClientSecret)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGraphAuthority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDaysToKeepLogEntries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.LabelControl lblLogin;
        private DevExpress.XtraEditors.TextEdit txtDatabase;
        private DevExpress.XtraEditors.SpinEdit spinMandantId;
        private DevExpress.XtraEditors.TextEdit txtUsername;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblPrint;
        private DevExpress.XtraEditors.TextEdit txtApplicationServerEndpoint;
        private DevExpress.XtraEditors.TextEdit txtDefaultReport;
        private DevExpress.XtraEditors.LabelControl lblMail;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbMailType;
        private DevExpress.XtraEditors.TextEdit txtDefaultEmail;
        private DevExpress.XtraEditors.TextEdit txtSMTPServer;
        private DevExpress.XtraEditors.SpinEdit spinSMTPPort;
        private DevExpress.XtraEditors.TextEdit txtSMTPUser;
        private DevExpress.XtraEditors.TextEdit txtSMTPPassword;
        private DevExpress.XtraEditors.TextEdit txtGraphUser;
        private DevExpress.XtraEditors.TextEdit txtGraphClientId;
        private DevExpress.XtraEditors.TextEdit txtGraphClientSecret;
        private DevExpress.XtraEditors.TextEdit txtGraphAuthority;
        private DevExpress.XtraEditors.LabelControl lblLog;
        private DevExpress.XtraEditors.SpinEdit spinDaysToKeepLogEntries;
        private DevExpress.XtraEditors.SimpleButton btnReload;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraLayout.LayoutControlItem lciLblLogin;
        private DevExpress.XtraLayout.LayoutControlItem lciDatabase;
        private DevExpress.XtraLayout.LayoutControlItem lciMandantId;
        private DevExpress.XtraLayout.LayoutControlItem lciUsername;
        private DevExpress.XtraLayout.LayoutControlItem lciPassword;
        private DevExpress.XtraLayout.LayoutControlItem lciLblPrint;
        private DevExpress.XtraLayout.LayoutControlItem lciApplicationServerEndpoint;
        private DevExpress.XtraLayout.LayoutControlItem lciDefaultReport;
        private DevExpress.XtraLayout.LayoutControlItem lciLblMail;
        private DevExpress.XtraLayout.LayoutControlItem lciMailType;
        private DevExpress.XtraLayout.LayoutControlItem lciDefaultEmail;
        private DevExpress.XtraLayout.LayoutControlItem lciSMTPServer;
        private DevExpress.XtraLayout.LayoutControlItem lciSMTPPort;
        private DevExpress.XtraLayout.LayoutControlItem lciSMTPUser;
        private DevExpress.XtraLayout.LayoutControlItem lciSMTPPassword;
        private DevExpress.XtraLayout.LayoutControlItem lciGraphUser;
        private DevExpress.XtraLayout.LayoutControlItem lciGraphClientId;
        private DevExpress.XtraLayout.LayoutControlItem lciGraphClientSecret;
        private DevExpress.XtraLayout.LayoutControlItem lciGraphAuthority;
        private DevExpress.XtraLayout.LayoutControlItem lciLblLog;
        private DevExpress.XtraLayout.LayoutControlItem lciDaysToKeepLogEntries;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
    }
}
