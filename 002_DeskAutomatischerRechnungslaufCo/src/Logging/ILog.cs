/*
 * A logging contract with four levels, where errors can be logged either as text or as an
 * exception.
 */
using System;

namespace Desk.AutomatischerRechnungslauf.Core.Logging
{
    public interface ILog
    {
        void Info(string message);
        void Warning(string message);
        void Debug(string message);
        void Error(string message);
        void Error(Exception exception);
    }
}
