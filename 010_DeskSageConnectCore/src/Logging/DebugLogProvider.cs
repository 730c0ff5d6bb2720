/*
 * Messaging log bound to one fixed queue name, built only through Create.
 */
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Logging
{
	internal class DebugLogProvider : MessagingLogProvider
	{
		public static DebugLogProvider Create() => new DebugLogProvider();

		private DebugLogProvider() : base("Desk.SageConnect.Default")
		{
		}
	}
}
