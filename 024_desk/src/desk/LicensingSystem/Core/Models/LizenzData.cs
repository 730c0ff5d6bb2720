/*
 * Holds one license record copied from a stored-license response, and derives expiry, enterprise,
 * default and blocked flags from its expiry date and type string.
 */
using System;

namespace desk.LicensingSystem.Core.Models;

public class LizenzData
{
	internal LizenzData()
	{
	}

	/// <summary>
	/// Copies each field one to one from the response, with no checks or conversion.
	/// </summary>
	internal LizenzData(GetDataResponseGetDataResultStoredLicense lizenz)
	{
		Features = lizenz.Features;
		AllFeatures = lizenz.AllFeatures;
		Parameter = lizenz.Parameter;
		Product = lizenz.Product;
		License = lizenz.License;
		Type = lizenz.Type;
		ExpiriDate = lizenz.ExpiriDate;
		Title = lizenz.Title;
		Matchcode = lizenz.Matchcode;
		CustomerId = lizenz.CustomerId;
		CustomerId2 = lizenz.CustomerId2;
		Note = lizenz.Note;
	}

	public string? Features { get; set; }

	public string? AllFeatures { get; set; }

	public string? Parameter { get; set; }

	public string? Product { get; set; }

	public string? Title { get; set; }

	public string? License { get; set; }

	public string? Type { get; set; }

	public DateTime? ExpiriDate { get; set; }

	public bool IsExpired
	{
		get
		{
			// A license with no expiry date never counts as expired; the check compares against
			// local time.
			if (ExpiriDate.HasValue)
			{
				return ExpiriDate.Value < DateTime.Now;
			}
			return false;
		}
	}

	/// <summary>
	/// A null Type gives false here, which makes IsDefault true.
	/// </summary>
	public bool IsEnterprise => Type?.StartsWith("UNREADABLE_STRING_1") ?? false;

	public bool IsDefault => !IsEnterprise;

	/// <summary>
	/// Unlike IsEnterprise, a null Type counts as blocked.
	/// </summary>
	public bool IsBlocked => Type?.EndsWith("UNREADABLE_STRING_2") ?? true;

	public string? Matchcode { get; set; }

	public string? CustomerId { get; set; }

	public string? CustomerId2 { get; set; }

	public string? Note { get; set; }
}
