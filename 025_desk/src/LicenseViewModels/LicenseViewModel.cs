/*
 * Flattens a ProductData and its License into plain properties for display. The constructor copies
 * each value once and joins the features and parameters into one sorted string. It clears the
 * expiry date when the license flag is true, and nothing re-reads the source afterwards. Equality
 * and hashing depend on Key alone.
 */
using desk.LicensingSystem.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LicenseViewModels
{
    internal class LicenseViewModel
	{
		private ProductData data;

		private string name;

		private string title;

		private string activeFor;

		private bool valid;

		private bool enterprise;

		private DateTime? expiriDate;

		private string key;

		private string features;

		private bool offline;

		private string note;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		public string ActiveFor
		{
			get
			{
				return activeFor;
			}
			set
			{
				activeFor = value;
			}
		}

		/// <summary>
		/// True when ActiveFor has any non-whitespace text; the two combined flags below split this
		/// active case by Valid.
		/// </summary>
		private bool IsActiveFor => !string.IsNullOrWhiteSpace(ActiveFor);

		public bool Valid
		{
			get
			{
				return valid;
			}
			set
			{
				valid = value;
			}
		}

		public bool ActiveAndValid => IsActiveFor && Valid;

		public bool ActiveAndInvalid => IsActiveFor && !Valid;

		public bool Enterprise
		{
			get
			{
				return enterprise;
			}
			set
			{
				enterprise = value;
			}
		}

		public DateTime? ExpiriDate
		{
			get
			{
				return expiriDate;
			}
			set
			{
				expiriDate = value;
			}
		}

		public string Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public string Features
		{
			get
			{
				return features;
			}
			set
			{
				features = value;
			}
		}

		public bool Offline
		{
			get
			{
				return offline;
			}
			set
			{
				offline = value;
			}
		}

		/// <summary>
		/// Marked non-bindable and non-browsable, so binding and property grids skip it; it returns
		/// the same object given to the constructor.
		/// </summary>
		[Bindable(false)]
		[Browsable(false)]
		public ProductData ProductData => data;

		public string Note
		{
			get
			{
				return note;
			}
			set
			{
				note = value;
			}
		}

		public LicenseViewModel(ProductData productData)
		{
			data = productData;
			Name = data.Name;
			Title = data.Title;
			ActiveFor = data.License.ActiveFor;
			Valid = data.License.Valid;
			Enterprise = data.License.Enterprise;
			ExpiriDate = data.License.ExpiriDate;
			Key = data.License.Key;
			List<string> parts = new List<string>();
			if (data.License != null && data.License.Features != null && data.License.Features.Any())
			{
				foreach (string k in data.License.Features.OrderBy((string k) => k))
				{
					parts.Add(k.ToString());
				}
			}
			if (data.License != null && data.License.Parameter != null && data.License.Parameter.Any())
			{
				// Parameter entries follow all features, ordered by Item1, and each is added
				// through its own ToString.
				foreach (var o in from k in data.License.Parameter
				orderby k.Item1
				select k)
				{
					parts.Add(o.ToString());
				}
			}
			// For features {"b", "a"} and no parameters this gives "a, b"; with neither, the
			// result is an empty string rather than null.
			Features = (parts.Any() ? string.Join(", ", parts) : string.Empty);
			Offline = data.License.Offline;
			Note = data.License.Note;
			// Runs after ExpiriDate was copied, so a true Flag overrides it with null; a null or
			// false Flag keeps the copied date.
			if (data.License.Flag.HasValue && data.License.Flag.Value)
			{
				ExpiriDate = null;
			}
		}

		/// <summary>
		/// Only Key is compared: instances whose other fields differ are still equal, and two
		/// instances with null keys are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			LicenseViewModel other = obj as LicenseViewModel;
			return other != null && Key == other.Key;
		}

		public override int GetHashCode()
		{
			// Hashes Key alone to match Equals; a null Key adds 0, leaving just the constant.
			return 990326508 + EqualityComparer<string>.Default.GetHashCode(Key);
		}
	}
}
