/*
 * Modal dialog that collects the type, name, region, provider and entry type for a new definition.
 * Both combos are filled from enum names and preselected. The properties parse or trim the current
 * editor values on each read. The OK handler will not close without a name.
 */
using DevExpress.XtraEditors;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.UI;
using System;
using System.Windows.Forms;

namespace Desk.SageConnect.Metadata.UI.Views;
/// <summary>
/// Asks for type, name, region, provider and entry type of a new definition.
/// </summary>
internal class NewMetadataView : XtraForm
{
    private ComboBoxEdit cbType;
    private TextEdit txtName;
    private TextEdit txtRegion;
    private TextEdit txtProvider;
    private ComboBoxEdit cbEntryType;
    private SimpleButton btnOk;
    private SimpleButton btnCancel;

    #region Constructor

    public NewMetadataView()
    {
        InitializeComponent();

        cbType.Properties.Items.AddRange(Enum.GetNames(typeof(DataType)));
        cbType.EditValue = nameof(DataType.Import);
        cbEntryType.Properties.Items.AddRange(Enum.GetNames(typeof(EntryType)));
        cbEntryType.EditValue = nameof(EntryType.Verkauf);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Parsed on each read. The constructor preselects a value and the drop-down-list style limits
    /// the choice to enum names, so the parse gets a valid name.
    /// </summary>
    public DataType PluginType => (DataType)Enum.Parse(typeof(DataType), cbType.EditValue.ToString());

    public string PluginName => txtName.Text.Trim();

    public string PluginRegion => txtRegion.Text.Trim();

    public string PluginProvider => txtProvider.Text.Trim();

    public EntryType EntryType => (EntryType)Enum.Parse(typeof(EntryType), cbEntryType.EditValue.ToString());

    #endregion

    #region Buttons

    /// <summary>
    /// A definition needs a name; the dialog stays open without one.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        // The trimmed name is checked, so a name of only spaces counts as missing.
        if (string.IsNullOrWhiteSpace(PluginName))
        {
            MessageboxProvider.ShowWarning("Bitte geben Sie einen Namen ein.");
            return;
        }

        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    #endregion

    #region Designer

    /// <summary>
    /// Each label and editor pair sits 30 pixels below the last. Five rows end with y at 162, which
    /// places the buttons at 167 and sets the client height to 207.
    /// </summary>
    private void InitializeComponent()
    {
        this.cbType = new ComboBoxEdit();
        this.txtName = new TextEdit();
        this.txtRegion = new TextEdit();
        this.txtProvider = new TextEdit();
        this.cbEntryType = new ComboBoxEdit();
        this.btnOk = new SimpleButton();
        this.btnCancel = new SimpleButton();
        this.SuspendLayout();

        int y = 12;
        foreach (var (text, editor) in new (string, Control)[] { ("Typ", cbType), ("Name", txtName), ("Region", txtRegion), ("Anbieter", txtProvider), ("Belegart", cbEntryType) })
        {
            this.Controls.Add(new LabelControl { Text = text, Location = new System.Drawing.Point(12, y + 3) });
            editor.SetBounds(100, y, 240, 22);
            this.Controls.Add(editor);
            y += 30;
        }
        this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbEntryType.DropDownStyle = ComboBoxStyle.DropDownList;
        // 
        // btnOk
        // 
        this.btnOk.SetBounds(160, y + 5, 85, 27);
        this.btnOk.Name = "btnOk";
        this.btnOk.Text = "OK";
        this.btnOk.Click += new EventHandler(this.btnOk_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.SetBounds(255, y + 5, 85, 27);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Text = "Abbrechen";
        // 
        // NewMetadataView
        // 
        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(355, y + 45);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "NewMetadataView";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Neue Definition";
        this.ResumeLayout(false);
    }

    #endregion
}
