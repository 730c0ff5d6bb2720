using System;

namespace desk.LicensingSystem.Core.Contracts
{
    /// <summary>
    /// Logger of the licensing system; the Name lets a caller-supplied logger replace a built-in
    /// one ("SIMPLE", "FILE") in the LogProvider.
    /// </summary>
    public interface ILogger : IDisposable
    {
        string Name { get; }

        void Debug(string message);

        void Info(string message);

        void Warn(string message);

        void Error(string message);

        void Error(Exception ex);
    }
}
