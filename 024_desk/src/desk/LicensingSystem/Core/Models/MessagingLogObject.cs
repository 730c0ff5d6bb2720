/*
 * Holds one log entry for messaging, carrying either a command or a colored text message, and
 * renders it as XML through ToString.
 */
using System;
using Desk.Essentials;
using desk.LicensingSystem.Core.Contracts;

namespace desk.LicensingSystem.Core.Models;

public class MessagingLogObject
{
	public static MessagingLogObject Create(PrimitivCommands command)
	{
		return new MessagingLogObject
		{
			Command = command
		};
	}

	public static MessagingLogObject Create(PrimitivColor color, string message)
	{
		return new MessagingLogObject
		{
			Color = color,
			Message = message
		};
	}

	public DateTime Time { get; set; }

	public PrimitivColor Color { get; set; }

	public PrimitivCommands Command { get; set; }

	public string? Message { get; set; }

	public override string ToString()
	{
		return this.SerializeXML();
	}

	/// <summary>
	/// Both Create factories go through this constructor, so every entry is stamped with its local
	/// creation time.
	/// </summary>
	public MessagingLogObject()
	{
		Time = DateTime.Now;
	}
}
