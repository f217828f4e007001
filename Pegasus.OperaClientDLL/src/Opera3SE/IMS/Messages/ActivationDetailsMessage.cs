/*
 * Carries licence activation details, such as company, address, licence counts and activation
 * date, together with the active modules and features. Each active element is identified by a long
 * code, and ActiveElementModel derives its short code and its kind from the first two characters
 * of that code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public class ActivationDetailsMessage : MessageBase
	{
		public ActivationDetailsMessage()
		{
			TypeDescription = GetType().FullName;
		}

		public bool Success { get; set; }
		public string MessageText { get; set; }

		public string CompanyName { get; set; }
		public string AddressLine1 { get; set; }
		public string AddressLine2 { get; set; }
		public string AddressLine3 { get; set; }
		public string AddressLine4 { get; set; }
		public string AddressLine5 { get; set; }
		public string PostCode { get; set; }
		public string LicenceNumber { get; set; }
		public string VersionNumber { get; set; }
		public int NoOfUsers { get; set; }
		public int NoOfCompanies { get; set; }
		public int NoOfEmployees { get; set; }
		public DateTime? ActivationDate { get; set; }
		public List<ActiveElementModel> ActiveModulesAndFeatures { get; set; } = new List<ActiveElementModel>();

		/// <summary>
		/// Compares LongCode exactly and case-sensitively. It returns false while the list, which
		/// starts empty, has no matching entry.
		/// </summary>
		public bool ContainsModuleOrFeature(string elementLongCode)
		{
			return ActiveModulesAndFeatures.Any(e => e.LongCode == elementLongCode);
		}

		public enum ActiveElementTypes
		{
			Module,
			Feature,
			Other
		}

		[Serializable]
		public class ActiveElementModel
		{
			public string LongCode { get; set; }
			public string DisplayName { get; set; }

			/// <summary>
			/// Returns the second character of LongCode, or a space when LongCode is null or
			/// shorter than two characters. For example, "MAB" gives 'A' and "M" gives a space.
			/// </summary>
			public char ShortCode
			{
				get
				{
					var checkedElement = ' ';

					if (!string.IsNullOrEmpty(LongCode) && (LongCode.Length > 1))
						checkedElement = LongCode[1];

					return checkedElement;
				}
			}

			/// <summary>
			/// Classifies by the first character of LongCode: 'M' is Module, 'F' is Feature, and
			/// anything else is Other. A null or empty code reads as a space and so also gives
			/// Other.
			/// </summary>
			public ActiveElementTypes ElementType
			{
				get
				{
					var checkedElement = ' ';
					if (!string.IsNullOrEmpty(LongCode) && (LongCode.Length > 0))
						checkedElement = LongCode[0];

					var retVal = ActiveElementTypes.Other;
					switch (checkedElement)
					{
						case 'M':
							retVal = ActiveElementTypes.Module;
							break;
						case 'F':
							retVal = ActiveElementTypes.Feature;
							break;
					}
					return retVal;
				}
			}
		}
	}
}
