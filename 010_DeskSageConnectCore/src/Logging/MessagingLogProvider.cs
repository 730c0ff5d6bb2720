/*
 * Sends log lines as MSMQ messages to a local private queue named after the provider. Each log
 * method maps its level to a PrimitivColor and passes through AddMessage and Send, both of which
 * subclasses can override. One queue handle is opened in the constructor and held until Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Messaging;
using System.Security.Principal;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;

namespace Desk.SageConnect.Core.Logging
{
	public class MessagingLogProvider : ILogProvider, IDisposable
	{
		public static ILogProvider CreateLogProvider(string name) => new MessagingLogProvider(name);
		
		private MessageQueue _messageQueue;

		private string _name;

		protected MessagingLogProvider(string name) 
		{
			InitMessaging(name);
		}


		private void InitMessaging(string name)
		{
			_name = name;
			_messageQueue = null;

			// Creating a missing queue also grants the Everyone group write and receive rights;
			// the group name is resolved from its well-known SID, so this works under any Windows
			// language.
			if (!MessageQueue.Exists(@".\Private$\" + _name))
			{
				MessageQueue.Create(@".\Private$\" + _name);

				_messageQueue = new MessageQueue(@".\Private$\" + _name);

				var sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
				string everyone = sid.Translate(typeof(NTAccount)).Value;
				_messageQueue.SetPermissions(everyone, MessageQueueAccessRights.WriteMessage | MessageQueueAccessRights.ReceiveMessage);
			}
			else
			{
				_messageQueue = new MessageQueue(@".\Private$\" + _name);
			}
		}

		public void Debug(string message) =>
			AddMessage(PrimitivColor.Gray, message);

		public void Info(string message) =>
			AddMessage(PrimitivColor.White, message);

		public void Warning(string warning) =>
			AddMessage(PrimitivColor.Yellow, warning);

		/// <summary>
		/// Exceptions are logged through ToString, which includes the stack trace; a null exception
		/// is passed on as null.
		/// </summary>
		public void Warning(Exception warning) =>
			AddMessage(PrimitivColor.Yellow, warning?.ToString());

		public void Error(string message) =>
			AddMessage(PrimitivColor.Red, message);

		public void Error(Exception err) =>
			AddMessage(PrimitivColor.Red, err?.ToString());

		/// <summary>
		/// Critical uses the same red as Error, so the two cannot be told apart by color.
		/// </summary>
		public void Critical(string error) =>
			AddMessage(PrimitivColor.Red, error);

		public void Critical(Exception error) =>
			AddMessage(PrimitivColor.Red, error?.ToString());

		protected virtual void AddMessage(PrimitivColor color, string message) =>
			Send(MessagingLogObject.Create(color, message));

		protected virtual void Send(MessagingLogObject data)
		{
			var msg = new Message(data.ToString())
			{
				TimeToBeReceived = TimeSpan.FromMinutes(30)
			};
			_messageQueue.Send(msg);
		}

		public void Dispose()
		{
			// Send needs the queue, so no log call may follow Dispose; a second Dispose does
			// nothing.
			if (_messageQueue != null)
			{
				_messageQueue.Dispose();
				_messageQueue = null;
			}
		}
	}
}
