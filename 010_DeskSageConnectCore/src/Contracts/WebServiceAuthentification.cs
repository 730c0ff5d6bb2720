/*
 * Authentication modes for a web-service call; each Description holds the label text for its mode.
 */
using System.ComponentModel;

namespace Desk.SageConnect.Core.Contracts
{
	public enum WebServiceAuthentification
	{
		[Description("Nichts")]
		None = 0,
		
		[Description("URL")]
		URL = 1,
		[Description("Basic")]
		Basic = 2,
		[Description("Credentials")]
		Credentials = 3
	}
}
