namespace Desk.Buchungsimport.UI.Childs
{
    partial class ArtikelView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnSave = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            pnlDetail = new DevExpress.XtraEditors.PanelControl();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            oLArtikelBindingSource = new System.Windows.Forms.BindingSource(components);
            ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            textEdit2 = new DevExpress.XtraEditors.TextEdit();
            textEdit1 = new DevExpress.XtraEditors.TextEdit();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridViewArtikel = new DevExpress.XtraGrid.Views.Grid.GridView();
            colArtikelnummer = new DevExpress.XtraGrid.Columns.GridColumn();
            colMandant = new DevExpress.XtraGrid.Columns.GridColumn();
            colBezeichnung1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colBezeichnung2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colMatchcode = new DevExpress.XtraGrid.Columns.GridColumn();
            colMemo = new DevExpress.XtraGrid.Columns.GridColumn();
            colArtikelgruppe = new DevExpress.XtraGrid.Columns.GridColumn();
            colHersteller = new DevExpress.XtraGrid.Columns.GridColumn();
            colHArtikelnummer = new DevExpress.XtraGrid.Columns.GridColumn();
            colSteuerklasse = new DevExpress.XtraGrid.Columns.GridColumn();
            colErloescode = new DevExpress.XtraGrid.Columns.GridColumn();
            colVerkaufsmengeneinheit = new DevExpress.XtraGrid.Columns.GridColumn();
            colMengenberechnungVK = new DevExpress.XtraGrid.Columns.GridColumn();
            colLagermengeneinheit = new DevExpress.XtraGrid.Columns.GridColumn();
            colLagerfuehrung = new DevExpress.XtraGrid.Columns.GridColumn();
            colIstBestellartikel = new DevExpress.XtraGrid.Columns.GridColumn();
            colIstVerkaufsartikel = new DevExpress.XtraGrid.Columns.GridColumn();
            colStuecklistentyp = new DevExpress.XtraGrid.Columns.GridColumn();
            colChargenpflicht = new DevExpress.XtraGrid.Columns.GridColumn();
            colWarennummer = new DevExpress.XtraGrid.Columns.GridColumn();
            colAktiv = new DevExpress.XtraGrid.Columns.GridColumn();
            colArtikelart = new DevExpress.XtraGrid.Columns.GridColumn();
            pnlHeader = new DevExpress.XtraEditors.PanelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ((System.ComponentModel.ISupportInitialize)pnlDetail).BeginInit();
            pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)oLArtikelBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewArtikel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlHeader).BeginInit();
            pnlHeader.SuspendLayout();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnSave.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            btnSave.Appearance.Options.UseFont = true;
            btnSave.ImageOptions.Image = Desk.Buchungsimport.Properties.Resources.apply_16x16;
            btnSave.Location = new System.Drawing.Point(1039, 630);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(100, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "Speichern";
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            btnCancel.Appearance.Options.UseFont = true;
            btnCancel.ImageOptions.Image = Desk.Buchungsimport.Properties.Resources.cancel_16x16;
            btnCancel.Location = new System.Drawing.Point(1145, 630);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(100, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Abbrechen";
            btnCancel.Click += btnCancel_Click;
            // 
            // ribbonPage2
            // 
            ribbonPage2.Name = "ribbonPage2";
            ribbonPage2.Text = "ribbonPage2";
            // 
            // pnlDetail
            // 
            pnlDetail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlDetail.Appearance.BackColor = System.Drawing.Color.LightGray;
            pnlDetail.Appearance.Options.UseBackColor = true;
            pnlDetail.Controls.Add(groupControl1);
            pnlDetail.Controls.Add(gridControl1);
            pnlDetail.Location = new System.Drawing.Point(7, 75);
            pnlDetail.Name = "pnlDetail";
            pnlDetail.Size = new System.Drawing.Size(1238, 549);
            pnlDetail.TabIndex = 3;
            // 
            // groupControl1
            // 
            groupControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupControl1.Controls.Add(checkEdit1);
            groupControl1.Controls.Add(textEdit2);
            groupControl1.Controls.Add(textEdit1);
            groupControl1.Location = new System.Drawing.Point(5, 257);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(1228, 287);
            groupControl1.TabIndex = 1;
            groupControl1.Text = "Detailbereich";
            // 
            // checkEdit1
            // 
            checkEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", oLArtikelBindingSource, "Aktiv", true));
            checkEdit1.Location = new System.Drawing.Point(150, 106);
            checkEdit1.MenuManager = ribbonControl1;
            checkEdit1.Name = "checkEdit1";
            checkEdit1.Properties.Caption = "Aktiv";
            checkEdit1.Size = new System.Drawing.Size(51, 20);
            checkEdit1.TabIndex = 2;
            // 
            // oLArtikelBindingSource
            // 
            oLArtikelBindingSource.DataSource = typeof(OL.Data.Models.OLArtikel);
            // 
            // ribbonControl1
            // 
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbonControl1.ExpandCollapseItem, ribbonControl1.SearchEditItem });
            ribbonControl1.Location = new System.Drawing.Point(0, 0);
            ribbonControl1.MaxItemId = 1;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPage1 });
            ribbonControl1.Size = new System.Drawing.Size(1257, 30);
            ribbonControl1.StatusBar = ribbonStatusBar1;
            // 
            // ribbonPage1
            // 
            ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup1, ribbonPageGroup2 });
            ribbonPage1.Name = "ribbonPage1";
            ribbonPage1.Text = "ribbonPage1";
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.Text = "ribbonPageGroup1";
            // 
            // ribbonPageGroup2
            // 
            ribbonPageGroup2.Name = "ribbonPageGroup2";
            ribbonPageGroup2.Text = "ribbonPageGroup2";
            // 
            // ribbonStatusBar1
            // 
            ribbonStatusBar1.Location = new System.Drawing.Point(0, 664);
            ribbonStatusBar1.Name = "ribbonStatusBar1";
            ribbonStatusBar1.Ribbon = ribbonControl1;
            ribbonStatusBar1.Size = new System.Drawing.Size(1257, 26);
            // 
            // textEdit2
            // 
            textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("Text", oLArtikelBindingSource, "Bezeichnung1", true));
            textEdit2.Location = new System.Drawing.Point(5, 80);
            textEdit2.MenuManager = ribbonControl1;
            textEdit2.Name = "textEdit2";
            textEdit2.Size = new System.Drawing.Size(196, 20);
            textEdit2.TabIndex = 1;
            // 
            // textEdit1
            // 
            textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("Text", oLArtikelBindingSource, "Artikelnummer", true));
            textEdit1.Location = new System.Drawing.Point(5, 54);
            textEdit1.MenuManager = ribbonControl1;
            textEdit1.Name = "textEdit1";
            textEdit1.Size = new System.Drawing.Size(196, 20);
            textEdit1.TabIndex = 0;
            // 
            // gridControl1
            // 
            gridControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridControl1.DataSource = oLArtikelBindingSource;
            gridControl1.Location = new System.Drawing.Point(5, 5);
            gridControl1.MainView = gridViewArtikel;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(1228, 246);
            gridControl1.TabIndex = 0;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewArtikel });
            // 
            // gridViewArtikel
            // 
            gridViewArtikel.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colArtikelnummer, colMandant, colBezeichnung1, colBezeichnung2, colMatchcode, colMemo, colArtikelgruppe, colHersteller, colHArtikelnummer, colSteuerklasse, colErloescode, colVerkaufsmengeneinheit, colMengenberechnungVK, colLagermengeneinheit, colLagerfuehrung, colIstBestellartikel, colIstVerkaufsartikel, colStuecklistentyp, colChargenpflicht, colWarennummer, colAktiv, colArtikelart });
            gridViewArtikel.GridControl = gridControl1;
            gridViewArtikel.Name = "gridViewArtikel";
            gridViewArtikel.OptionsBehavior.Editable = false;
            gridViewArtikel.OptionsView.ShowGroupPanel = false;
            // 
            // colArtikelnummer
            // 
            colArtikelnummer.FieldName = "Artikelnummer";
            colArtikelnummer.Name = "colArtikelnummer";
            colArtikelnummer.Visible = true;
            colArtikelnummer.VisibleIndex = 0;
            colArtikelnummer.Width = 228;
            // 
            // colMandant
            // 
            colMandant.FieldName = "Mandant";
            colMandant.Name = "colMandant";
            // 
            // colBezeichnung1
            // 
            colBezeichnung1.FieldName = "Bezeichnung1";
            colBezeichnung1.Name = "colBezeichnung1";
            colBezeichnung1.Visible = true;
            colBezeichnung1.VisibleIndex = 1;
            colBezeichnung1.Width = 184;
            // 
            // colBezeichnung2
            // 
            colBezeichnung2.FieldName = "Bezeichnung2";
            colBezeichnung2.Name = "colBezeichnung2";
            // 
            // colMatchcode
            // 
            colMatchcode.FieldName = "Matchcode";
            colMatchcode.Name = "colMatchcode";
            colMatchcode.Visible = true;
            colMatchcode.VisibleIndex = 2;
            colMatchcode.Width = 393;
            // 
            // colMemo
            // 
            colMemo.FieldName = "Memo";
            colMemo.Name = "colMemo";
            // 
            // colArtikelgruppe
            // 
            colArtikelgruppe.FieldName = "Artikelgruppe";
            colArtikelgruppe.Name = "colArtikelgruppe";
            colArtikelgruppe.Visible = true;
            colArtikelgruppe.VisibleIndex = 3;
            colArtikelgruppe.Width = 231;
            // 
            // colHersteller
            // 
            colHersteller.FieldName = "Hersteller";
            colHersteller.Name = "colHersteller";
            colHersteller.Visible = true;
            colHersteller.VisibleIndex = 4;
            colHersteller.Width = 235;
            // 
            // colHArtikelnummer
            // 
            colHArtikelnummer.FieldName = "HArtikelnummer";
            colHArtikelnummer.Name = "colHArtikelnummer";
            // 
            // colSteuerklasse
            // 
            colSteuerklasse.FieldName = "Steuerklasse";
            colSteuerklasse.Name = "colSteuerklasse";
            // 
            // colErloescode
            // 
            colErloescode.Caption = "Erlöscode";
            colErloescode.FieldName = "Erloescode";
            colErloescode.Name = "colErloescode";
            // 
            // colVerkaufsmengeneinheit
            // 
            colVerkaufsmengeneinheit.FieldName = "Verkaufsmengeneinheit";
            colVerkaufsmengeneinheit.Name = "colVerkaufsmengeneinheit";
            colVerkaufsmengeneinheit.Visible = true;
            colVerkaufsmengeneinheit.VisibleIndex = 5;
            colVerkaufsmengeneinheit.Width = 225;
            // 
            // colMengenberechnungVK
            // 
            colMengenberechnungVK.FieldName = "MengenberechnungVK";
            colMengenberechnungVK.Name = "colMengenberechnungVK";
            colMengenberechnungVK.Visible = true;
            colMengenberechnungVK.VisibleIndex = 6;
            colMengenberechnungVK.Width = 175;
            // 
            // colLagermengeneinheit
            // 
            colLagermengeneinheit.FieldName = "Lagermengeneinheit";
            colLagermengeneinheit.Name = "colLagermengeneinheit";
            colLagermengeneinheit.Visible = true;
            colLagermengeneinheit.VisibleIndex = 7;
            colLagermengeneinheit.Width = 174;
            // 
            // colLagerfuehrung
            // 
            colLagerfuehrung.Caption = "Lagerführung";
            colLagerfuehrung.FieldName = "Lagerfuehrung";
            colLagerfuehrung.Name = "colLagerfuehrung";
            colLagerfuehrung.Visible = true;
            colLagerfuehrung.VisibleIndex = 8;
            colLagerfuehrung.Width = 149;
            // 
            // colIstBestellartikel
            // 
            colIstBestellartikel.FieldName = "IstBestellartikel";
            colIstBestellartikel.Name = "colIstBestellartikel";
            // 
            // colIstVerkaufsartikel
            // 
            colIstVerkaufsartikel.FieldName = "IstVerkaufsartikel";
            colIstVerkaufsartikel.Name = "colIstVerkaufsartikel";
            colIstVerkaufsartikel.Visible = true;
            colIstVerkaufsartikel.VisibleIndex = 9;
            colIstVerkaufsartikel.Width = 128;
            // 
            // colStuecklistentyp
            // 
            colStuecklistentyp.FieldName = "Stuecklistentyp";
            colStuecklistentyp.Name = "colStuecklistentyp";
            // 
            // colChargenpflicht
            // 
            colChargenpflicht.FieldName = "Chargenpflicht";
            colChargenpflicht.Name = "colChargenpflicht";
            // 
            // colWarennummer
            // 
            colWarennummer.FieldName = "Warennummer";
            colWarennummer.Name = "colWarennummer";
            // 
            // colAktiv
            // 
            colAktiv.FieldName = "Aktiv";
            colAktiv.Name = "colAktiv";
            colAktiv.Visible = true;
            colAktiv.VisibleIndex = 11;
            colAktiv.Width = 58;
            // 
            // colArtikelart
            // 
            colArtikelart.FieldName = "Artikelart";
            colArtikelart.Name = "colArtikelart";
            colArtikelart.Visible = true;
            colArtikelart.VisibleIndex = 10;
            colArtikelart.Width = 82;
            // 
            // pnlHeader
            // 
            pnlHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlHeader.Controls.Add(labelControl1);
            pnlHeader.Location = new System.Drawing.Point(7, 33);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new System.Drawing.Size(1238, 36);
            pnlHeader.TabIndex = 4;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Location = new System.Drawing.Point(5, 4);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(297, 29);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Stammdaten    -    Artikel";
            // 
            // ribbonPage3
            // 
            ribbonPage3.Name = "ribbonPage3";
            ribbonPage3.Text = "ribbonPage3";
            // 
            // ArtikelView
            // 
            AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1257, 690);
            Controls.Add(pnlHeader);
            Controls.Add(pnlDetail);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(ribbonStatusBar1);
            Controls.Add(ribbonControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MinimumSize = new System.Drawing.Size(843, 537);
            Name = "ArtikelView";
            Ribbon = ribbonControl1;
            RibbonVisibility = DevExpress.XtraBars.Ribbon.RibbonVisibility.Hidden;
            StatusBar = ribbonStatusBar1;
            Text = "Artikel View";
            Load += ArtikelView_Load;
            ((System.ComponentModel.ISupportInitialize)pnlDetail).EndInit();
            pnlDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)oLArtikelBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewArtikel).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnlHeader).EndInit();
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraEditors.PanelControl pnlDetail;
        private DevExpress.XtraEditors.PanelControl pnlHeader;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewArtikel;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private System.Windows.Forms.BindingSource oLArtikelBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colArtikelnummer;
        private DevExpress.XtraGrid.Columns.GridColumn colMandant;
        private DevExpress.XtraGrid.Columns.GridColumn colBezeichnung1;
        private DevExpress.XtraGrid.Columns.GridColumn colBezeichnung2;
        private DevExpress.XtraGrid.Columns.GridColumn colMatchcode;
        private DevExpress.XtraGrid.Columns.GridColumn colMemo;
        private DevExpress.XtraGrid.Columns.GridColumn colArtikelgruppe;
        private DevExpress.XtraGrid.Columns.GridColumn colHersteller;
        private DevExpress.XtraGrid.Columns.GridColumn colHArtikelnummer;
        private DevExpress.XtraGrid.Columns.GridColumn colSteuerklasse;
        private DevExpress.XtraGrid.Columns.GridColumn colErloescode;
        private DevExpress.XtraGrid.Columns.GridColumn colVerkaufsmengeneinheit;
        private DevExpress.XtraGrid.Columns.GridColumn colMengenberechnungVK;
        private DevExpress.XtraGrid.Columns.GridColumn colLagermengeneinheit;
        private DevExpress.XtraGrid.Columns.GridColumn colLagerfuehrung;
        private DevExpress.XtraGrid.Columns.GridColumn colIstBestellartikel;
        private DevExpress.XtraGrid.Columns.GridColumn colIstVerkaufsartikel;
        private DevExpress.XtraGrid.Columns.GridColumn colStuecklistentyp;
        private DevExpress.XtraGrid.Columns.GridColumn colChargenpflicht;
        private DevExpress.XtraGrid.Columns.GridColumn colWarennummer;
        private DevExpress.XtraGrid.Columns.GridColumn colAktiv;
        private DevExpress.XtraGrid.Columns.GridColumn colArtikelart;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.TextEdit textEdit1;
    }
}
