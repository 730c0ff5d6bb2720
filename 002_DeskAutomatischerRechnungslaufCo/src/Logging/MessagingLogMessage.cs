/*
 * Builds log entries for the message queue: either a colored text line or a special command with
 * no text.
 */
using Desk.Essentials;

using System;

namespace Desk.AutomatischerRechnungslauf.Core.Logging
{
    /// <summary>
    /// One log entry sent through the message queue, serialized as JSON by ToString, as MessagingLogReader reads it.
    /// </summary>
    public class MessagingLogMessage
    {
        public MessagingLogColor Color { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Stamped with local time when the object is constructed, not when it is sent.
        /// </summary>
        public DateTime Timestamp { get; set; } = DateTime.Now;
        public MessagingLogSpecialCommand SpecialCommand { get; set; }

        public static MessagingLogMessage Create(MessagingLogSpecialCommand command)
        {
            // Message stays null and Color keeps its enum default, so only SpecialCommand carries
            // meaning here.
            return new MessagingLogMessage() { SpecialCommand = command };
        }

        public static MessagingLogMessage Create(string message, MessagingLogColor color)
        {
            return new MessagingLogMessage() { Message = message, Color = color };
        }

        /// <summary>
        /// The level helpers set the color: green for info, red for error, white for debug and
        /// yellow for warning.
        /// </summary>
        public static MessagingLogMessage CreateInfo(string message)
        {
            return new MessagingLogMessage() { Message = message, Color = MessagingLogColor.Green };
        }

        public static MessagingLogMessage CreateError(string message)
        {
            return new MessagingLogMessage() { Message = message, Color = MessagingLogColor.Red };
        }

        public static MessagingLogMessage CreateDebug(string message)
        {
            return new MessagingLogMessage() { Message = message, Color = MessagingLogColor.White };
        }

        public static MessagingLogMessage CreateWarn(string message)
        {
            return new MessagingLogMessage() { Message = message, Color = MessagingLogColor.Yellow };
        }

        public override string ToString()
        {
            // Uses the Desk.Essentials SerializeJson extension, and this string becomes the queue
            // message body.
            return this.SerializeJson();
        }
    }
}
