using System;

namespace Desk.MailSystem.Core.Contracts
{
    /// <summary>
    /// Protokollierung des Mailsystems; wird vom Aufrufer gesetzt.
    /// </summary>
    public interface ILogger
    {
        void Initialize(LogLevel level);
        void Debug(string message);
        void Info(string information);
        void Warn(string warning);
        void Warn(Exception warning);
        void Error(string error);
        void Error(Exception error);
    }
}
