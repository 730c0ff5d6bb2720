/*
 * Sends colored log lines and console commands to a local private message queue named after the
 * application. If the queue is missing, it is created and the Everyone group gets write and
 * receive rights. Each level method picks a color and goes through AddMessage to Send, which
 * serializes a MessagingLogMessage and drops any sending error. The constructor opens the queue
 * and Dispose releases it.
 */
using Desk.AutomatischerRechnungslauf.Core.Logging;
using Desk.Essentials;

using System;
using System.Messaging;
using System.Security.Principal;

namespace Desk.AutomatischerRechnungslauf.Core.Logging
{
    public class MessagingLogProvider : IDisposable
    {
        private MessageQueue _messageQueue = null;
        private readonly string _name = "Desk.AutomatischerRechnungslauf";

        public MessagingLogProvider()
        {
            InitMessaging();
        }

        private void InitMessaging()
        {
            _messageQueue = null;

            if (MessageQueue.Exists($".\\Private$\\{_name}") == false)
            {
                MessageQueue.Create($".\\Private$\\{_name}");
                _messageQueue = new MessageQueue($".\\Private$\\{_name}");

                SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                // The world SID is translated to its local account name, which depends on the
                // system language.
                string username = everyone.Translate(typeof(NTAccount)).Value;
                // Writing and receiving are granted only when the queue is created here; an existing
                // queue keeps its permissions.
                _messageQueue.SetPermissions(username, MessageQueueAccessRights.WriteMessage | MessageQueueAccessRights.ReceiveMessage);
            }
            else
            {
                _messageQueue = new MessageQueue($".\\Private$\\{_name}");
            }
        }

        public void AddMessage(MessagingLogColor color, string message)
        {
            Send(MessagingLogMessage.Create(message, color));
        }

        /// <summary>
        /// Virtual so that a subclass can change delivery; errors are swallowed so that logging
        /// never throws to the caller.
        /// </summary>
        protected virtual void Send(MessagingLogMessage data)
        {
            try
            {
                data.Message = data.Message.Left(2000000);
                System.Messaging.Message message = new System.Messaging.Message(data.ToString());
                // The queue drops a message that is not received within 30 minutes, so a reader
                // started later misses older entries.
                message.TimeToBeReceived = TimeSpan.FromMinutes(30);
                _messageQueue.Send(message);
            }
            catch
            {
            }
        }

        public void Info(string message)
        {
            this.AddMessage(MessagingLogColor.White, message);
        }

        public void Warning(string warning)
        {
            this.AddMessage(MessagingLogColor.Yellow, warning);
        }

        /// <summary>
        /// The exception overloads send the exception's full ToString text; a null exception passes
        /// a null message.
        /// </summary>
        public void Warning(Exception warning)
        {
            this.AddMessage(MessagingLogColor.Yellow, warning?.ToString());
        }

        public void Error(string message)
        {
            this.AddMessage(MessagingLogColor.Red, message);
        }

        public void Error(Exception err)
        {
            this.AddMessage(MessagingLogColor.Red, err?.ToString());
        }

        public void Critical(string error)
        {
            this.AddMessage(MessagingLogColor.Red, error);
        }

        public void Critical(Exception error)
        {
            this.AddMessage(MessagingLogColor.Red, error?.ToString());
        }

        public void Debug(string message)
        {
            this.AddMessage(MessagingLogColor.Gray, message);
        }

        /// <summary>
        /// Sends a CLEAR command message with no text to the receiving console.
        /// </summary>
        public void ClearConsole()
        { 
            Send(MessagingLogMessage.Create(MessagingLogSpecialCommand.CLEAR));
        }

        /// <summary>
        /// After disposal the queue is null, so a later Send fails inside its catch block and the
        /// message is lost.
        /// </summary>
        public void Dispose()
        {
            if (_messageQueue != null)
            {
                _messageQueue.Dispose();
                _messageQueue = null;
            }
        }
    }
}
