/*
 * Puts one multi-line editor inside a titled group box that fills the control, and exposes the
 * editor's text through Memo for reading and writing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Desk.SageConnect.Core.UI.Controls
{
    /// <summary>
    /// Freitext-Notiz zu einem Task (DDGSC_Tasks.Memo).
    /// </summary>
    public class MemoControl : XtraUserControl
    {
        private IContainer components;
        private GroupControl gcMemo;
        private MemoEdit txtMemo;

        public MemoControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the editor's text directly with no copy kept, so the value is whatever
        /// the box shows at the moment of the call.
        /// </summary>
        public string Memo
        {
            get { return this.txtMemo.Text; }
            set { this.txtMemo.Text = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gcMemo = new GroupControl();
            this.txtMemo = new MemoEdit();
            ((ISupportInitialize)(this.gcMemo)).BeginInit();
            this.gcMemo.SuspendLayout();
            ((ISupportInitialize)(this.txtMemo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcMemo
            // 
            this.gcMemo.Controls.Add(this.txtMemo);
            this.gcMemo.Dock = DockStyle.Fill;
            this.gcMemo.Location = new Point(0, 0);
            this.gcMemo.Name = "gcMemo";
            this.gcMemo.Size = new Size(423, 253);
            this.gcMemo.TabIndex = 0;
            this.gcMemo.Text = "Notiz";
            // 
            // txtMemo
            // 
            this.txtMemo.Dock = DockStyle.Fill;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.TabIndex = 0;
            // 
            // MemoControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gcMemo);
            this.Name = "MemoControl";
            this.Size = new Size(423, 253);
            ((ISupportInitialize)(this.gcMemo)).EndInit();
            this.gcMemo.ResumeLayout(false);
            ((ISupportInitialize)(this.txtMemo.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
