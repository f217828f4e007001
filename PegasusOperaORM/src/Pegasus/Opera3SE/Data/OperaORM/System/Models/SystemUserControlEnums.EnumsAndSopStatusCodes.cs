using System;
using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
	/// <summary>
	/// The codes are full text labels that must match the stored text exactly.
	/// </summary>
	public enum SystemUserControlDesktopImageDefaultEnums : UInt64
	{
		[EnumMember( Value = "Default" )]
		Default = 13883284910906546554, // Default

		[EnumMember( Value = "Enabled" )]
		Enabled = 15728324601060184576, // Enabled

		[EnumMember( Value = "Disabled" )]
		Disabled = 12490100160166622649, // Disabled

		[EnumMember( Value = "" )]
		Unknown = 16785132881343879304 // Totally unknown
	}

	/// <summary>
	/// The numbers match SystemCompanyControlDesktopStyleEnums, but Streched maps to the text
	/// "Streched" here, not "Stretched".
	/// </summary>
	public enum SystemUserControlDesktopImageStyleEnums : UInt64
	{
		[EnumMember( Value = "Centred" )]
		Centred = 10808244558855700793, // Centred

		[EnumMember( Value = "Tiled" )]
		Tiled = 11415034544503589426, // Tiled

		[EnumMember( Value = "Streched" )]
		Streched = 5406185685236477612, // Stretched

		[EnumMember( Value = "" )]
		Unknown = 16785132881343879304 // Totally unknown
	}

	/// <summary>
	/// The codes are full text labels, including the parentheses in the print option.
	/// </summary>
	public enum SystemUserControlRepeatInvEmailPrintEnums : UInt64
	{
		[EnumMember( Value = "Not Set" )]
		NotSet = 13197580836323914746, // Not Set

		[EnumMember( Value = "Email Only" )]
		EmailOnly = 11758620509397368418, // EmailOnly

		[EnumMember( Value = "Print (Non Email Only)" )]
		PrintNonEmailOnly = 15155274201367232042, // Print (Non Email Only)

		[EnumMember( Value = "Both" )]
		Both = 12285755407080295443, // Both

		[EnumMember( Value = "" )]
		Unknown = 16785132881343879304 // Totally unknown
	}

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemUserControlSopStatusCodes
    {
        /// <summary>
        /// Single-letter sales document status codes. D here means delivery note, unlike the D
        /// codes in other classes.
        /// </summary>
        public const string Document = "U";
        public const string Quote = "Q";
        public const string Proforma = "P";
        public const string Order = "O";
        public const string DeliveryNote = "D";
        public const string Invoice = "I";
        public const string CreditNote = "C";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemUserControlSopStatusEnums : ulong
    {
        /// <summary>
        /// Order, Invoice and CreditNote have the same numbers as the matching members of other
        /// enums in this layer.
        /// </summary>
        [EnumMember(Value = SystemUserControlSopStatusCodes.Document)]
        Document = 18145524108395627785, // U
        [EnumMember(Value = SystemUserControlSopStatusCodes.Quote)]
        Quote = 13450877884714618564, // Q
        [EnumMember(Value = SystemUserControlSopStatusCodes.Proforma)]
        Proforma = 17143397861726655620, // P
        [EnumMember(Value = SystemUserControlSopStatusCodes.Order)]
        Order = 6585206663928234146, // O
        [EnumMember(Value = SystemUserControlSopStatusCodes.DeliveryNote)]
        DeliveryNote = 12540327901586801712, // D
        [EnumMember(Value = SystemUserControlSopStatusCodes.Invoice)]
        Invoice = 6345637896475471430, // I
        [EnumMember(Value = SystemUserControlSopStatusCodes.CreditNote)]
        CreditNote = 12378605521087069353, // C

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

	/// <summary>
	/// The codes are the text labels Small and Large.
	/// </summary>
	public enum SystemUserControlToolbarsizeEnums : UInt64
	{
		[EnumMember( Value = "Small" )]
		Small = 1536964871500226598, // Small

		[EnumMember( Value = "Large" )]
		Large = 12874786279232071994, // Large

		[EnumMember( Value = "" )]
		Unknown = 16785132881343879304 // Totally unknown
	}

	/// <summary>
	/// Weekly and Monthly have the same numbers as the pay frequency enum.
	/// </summary>
	public enum SystemUserControlVersionCheckingEnums : UInt64
	{
		[EnumMember( Value = "Never" )]
		Never = 2503404744453946222, // Never

		[EnumMember( Value = "Every Login" )]
		EveryLogin = 552309083500009715, // Every Login

		[EnumMember( Value = "Weekly" )]
		Weekly = 15398816317245367660, // Weekly

		[EnumMember( Value = "Fortnightly" )]
		Fortnightly = 6234192805521334789, // Fortnightly

		[EnumMember( Value = "Monthly" )]
		Monthly = 6353755542693032080, // Monthly

		[EnumMember( Value = "" )]
		Unknown = 16785132881343879304 // Totally unknown
	}
}
