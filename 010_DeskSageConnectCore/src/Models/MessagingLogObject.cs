using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using System;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Objekt mit dem die Abläufe für den sendenden Plugins protokolliert werden.
    /// </summary>
    public class MessagingLogObject
    {
        /// <summary>
        /// Entry for a command to the text window; Color and Message stay at their defaults.
        /// </summary>
        public static MessagingLogObject Create(PrimitivCommands command)
        {
            return new MessagingLogObject() { Command = command };
        }

        /// <summary>
        /// Entry for a coloured text line; Command keeps its default value.
        /// </summary>
        public static MessagingLogObject Create(PrimitivColor color, string message)
        {
            return new MessagingLogObject() { Color = color, Message = message };
        }
        /// <summary>
        /// Protokollzeit
        /// </summary>
        public DateTime Time { get; set; } = DateTime.Now;

        /// <summary>
        /// Farbe für das Textfenster
        /// </summary>
        public PrimitivColor Color { get; set; }
        /// <summary>
        /// Nachricht
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Anweisung für das Textfenster
        /// </summary>
        public PrimitivCommands Command { get; set; }
        /// <summary>
        /// Serialisierte Form des Objektes.
        /// </summary>
        public override string ToString()
        {
            // The string form is JSON, as the log console reads it.
            return this.SerializeJson();
        }
    }
}
