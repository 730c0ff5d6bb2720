/*
 * Savable control exposing its settings wrapper, with hooks around saving and a cancellable close.
 */
using System.ComponentModel;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectSavableControl<TSettingsWrapper>
    {
        void BeforeSaveData();
        TSettingsWrapper Settings { get; }

        void AfterSaveDate();
        void BeforeClose(CancelEventArgs e);
    }
}
