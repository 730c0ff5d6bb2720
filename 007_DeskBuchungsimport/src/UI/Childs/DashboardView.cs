/*
 * Fills one label with the Mandant id and the names of licensed and unlicensed plug-ins when the
 * MDI dashboard loads.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Desk.Buchungsimport.UI.Childs
{
    /// <summary>
    /// Übersicht im MDI-Bereich: angemeldeter Mandant und die geladenen PlugIns.
    /// </summary>
    public partial class DashboardView : XtraForm
    {
        public DashboardView()
        {
            InitializeComponent();
        }

        private void DashboardView_Load(object sender, EventArgs e)
        {
            var plugIns = PlugIn.Loader.DeskPlugIns;
            // A null Mandant leaves the id empty. A null or empty plug-in list shows "-". The
            // unlicensed list is read through Count directly, so it is expected to be non-null.
            labelInfo.Text = string.Format("Mandant: {0}\r\n\r\nLizenzierte PlugIns: {1}\r\nNicht lizenzierte PlugIns: {2}",
                OL.Manager.Mandant?.Id,
                plugIns == null || plugIns.Count == 0 ? "-" : string.Join(", ", plugIns.Select(p => p.Name)),
                PlugIn.Loader.UnlicensedPlugIns.Count == 0 ? "-" : string.Join(", ", PlugIn.Loader.UnlicensedPlugIns.Select(p => p.Name)));
        }

        #region [Designer]

        private IContainer components = null;
        private LabelControl labelInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the label across the whole form and hooks DashboardView_Load, which sets the text.
        /// </summary>
        private void InitializeComponent()
        {
            labelInfo = new LabelControl();
            SuspendLayout();
            // 
            // labelInfo
            // 
            labelInfo.Dock = DockStyle.Fill;
            labelInfo.Name = "labelInfo";
            labelInfo.Padding = new Padding(20);
            // 
            // DashboardView
            // 
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(labelInfo);
            Name = "DashboardView";
            Text = "Dashboard";
            Load += new EventHandler(DashboardView_Load);
            ResumeLayout(false);
        }

        #endregion
    }
}
