/*
 * Shows the direct-start tasks in a grid and saves the ones the user ticks. Init must run before
 * LoadData or SaveData, because it creates the provider that both of them use. LoadData clears
 * every Start flag, so a load never begins with a task already ticked. SaveData passes only the
 * ticked tasks to the provider.
 */
using DevExpress.XtraEditors;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Core.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Desk.SageConnect.UI.Controls
{
    public partial class DirectStartControl : XtraUserControl, ISageConnectControl
    {
        #region MEMBERS

        private DirectStartProvider _provider;

        #endregion

        #region CTOR

        public DirectStartControl()
        {
            InitializeComponent();
        }

        #endregion

        #region METHODS


        #region ISageConnectControl Members

        public void Init(IFramework framework, ILogProvider log)
        {
            // The provider is kept for LoadData and SaveData, so calling either one before Init
            // fails.
            _provider = new DirectStartProvider(framework, log);
        }

        public void LoadData(int id, string name)
        {
            directStartTaskBindingSource.DataSource = _provider.LoadTasks();
            if(directStartTaskBindingSource.DataSource != null)
            {
                var values = directStartTaskBindingSource.DataSource as List<Core.Models.DirectStartTask>;
                if (values != null)
                {
                    foreach (var v in values)
                    {
                        // Start is cleared only when the provider returns a List of
                        // DirectStartTask. Any other collection type is bound unchanged.
                        v.Start = false;
                    }
                }
            }
            // Passing true makes the grid reread both its columns and its rows after the data
            // source is replaced.
            directStartTaskBindingSource.ResetBindings(true);
        }

        public void SaveData(int id, string name)
        {
            // Commits a checkbox edit that is still open into its bound task, so the Start check
            // below sees it.
            directStartTaskBindingSource.EndEdit();

            if (directStartTaskBindingSource.DataSource != null)
            {
                var tasks = directStartTaskBindingSource.DataSource as List<Core.Models.DirectStartTask>;

                if (tasks != null)
                {
                    // If nothing is ticked, nothing is saved and no message is shown. With three
                    // tasks and only the second ticked, a one-item list is passed.
                    if (tasks.Any(t => t.Start))
                    {
                        _provider.SaveTasks(tasks.Where(c => c.Start).ToList());

                        MessageboxProvider.ShowInfo("Direkter Start wurde gespeichert.");
                    }
                }
            }
        }

        public void BeforeClose(CancelEventArgs e)
        {
            
        }

        #endregion


        #endregion

    }
}
