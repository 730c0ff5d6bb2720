/*
 * Child settings control typed by its settings object: it loads that object, gets hooks before and
 * after saving, and can cancel closing.
 */
using System.ComponentModel;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectSavableChildControl<TSettings>
    {
        void Init(IFramework framework, ILogProvider log);

        void LoadData(TSettings data);

        void BeforeSaveData();

        void AfterSaveDate();

        void BeforeClose(CancelEventArgs e);
    }
}
