/*
 * Holds the connection and customer settings for the licensing service. Customer values are
 * trimmed on read, and IsFilled decides whether the settings are complete enough to use.
 */
using desk.LicensingSystem.Core.Contracts;

namespace desk.LicensingSystem.Core.Models;

public class ServiceConfiguration : IServiceConfiguration
{
	private string? customerId;

	private string? customer;

	public int LocalPort { get; set; } = 4025;

	public string? LocalHost { get; set; }

	/// <summary>
	/// Stores the raw value but returns it trimmed, and returns an empty string for null or blank
	/// input; for example, "  A1 " reads back as "A1".
	/// </summary>
	public string? CustomerId
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(customerId))
			{
				return customerId.Trim();
			}
			return string.Empty;
		}
		set
		{
			customerId = value;
		}
	}

	public string? Customer
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(customer))
			{
				return customer.Trim();
			}
			return string.Empty;
		}
		set
		{
			customer = value;
		}
	}

	public string? System { get; set; }

	public string? SystemName { get; set; }

	public string? LicensingURL { get; set; } = "UNREADABLE_STRING_5";

	public bool DisableOnlineService { get; set; }

	/// <summary>
	/// Customer and CustomerId are empty here, so IsFilled is false for Default until they are set.
	/// </summary>
	public static ServiceConfiguration Default => new ServiceConfiguration
	{
		Customer = "",
		CustomerId = "",
		LocalPort = 4025,
		LocalHost = "UNREADABLE_STRING_3",
		System = "",
		SystemName = "",
		LicensingURL = "UNREADABLE_STRING_4"
	};

	/// <summary>
	/// Requires non-blank customer, id, host and URL, and a port above 1024; for example, 4025
	/// passes and 1024 fails.
	/// </summary>
	public bool IsFilled
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(Customer) && !string.IsNullOrWhiteSpace(CustomerId) && !string.IsNullOrWhiteSpace(LocalHost) && !string.IsNullOrWhiteSpace(LicensingURL))
			{
				return LocalPort > 1024;
			}
			return false;
		}
	}

	/// <summary>
	/// LocalHost stays null and LicensingURL is empty, so IsFilled is always false for this
	/// instance.
	/// </summary>
	public static ServiceConfiguration Empty => new ServiceConfiguration
	{
		Customer = string.Empty,
		CustomerId = string.Empty,
		LocalPort = 4025,
		System = string.Empty,
		SystemName = string.Empty,
		LicensingURL = string.Empty
	};
}
