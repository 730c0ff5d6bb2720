/*
 * Two service kinds: plain service or REST.
 */
namespace Desk.SageConnect.Core.Models
{
	public enum ServiceType
	{
		Service,
		Rest
	}
}
