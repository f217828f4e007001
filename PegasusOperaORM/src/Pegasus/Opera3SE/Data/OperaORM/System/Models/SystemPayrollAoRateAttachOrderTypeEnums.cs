using System;
using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
	/// <summary>
	/// The codes are the stored text labels. Member names do not follow the labels, for example
	/// CTAEO maps to "TAEO".
	/// </summary>
	public enum SystemPayrollAoRateAttachOrderTypeEnums : UInt64
	{
		[EnumMember(Value = "CSA/EO")]
		CCAEO = 16545637548269329348, // CSA/EO - ccaeo

		[EnumMember(Value = "CSA/TAEO")]
		CcaeoCtaeo = 8089875522876786807, // CSA/TAEO - ccaeoctaeo

		[EnumMember(Value = "TAEO")]
		CTAEO = 3241140879165433015, // TA/EO - ctaeo

		[EnumMember(Value = "Earnings Arrestment")]
		EA = 6534416454820697238, // Earnings Arrestment - ea

		[EnumMember(Value = "County Court Administration Order")]
		CMA = 6618658034435746139, // County Court Administration Order - cma

		[EnumMember(Value = "Management of Child Support Order – CMEC")]
		MCF = 1552385867995399288, // Management of Child Support Order - CMEC - mcf

		[EnumMember(Value = "Deduction from Earnings Order 2012 (Text)")]
		DEO2012 = 831568997249386627, // Deduction from Earnings Order 2012 (Text) - deo2012

		[EnumMember(Value = "Deduction from Earning Order 2012 (Table)")]
		DEATable = 7199272910352099130, // Deduction from Earning Order 2012 (Table) - deatable

		[EnumMember(Value = "Fixed Amount Deduction")]
		DEAFixed = 10261180682250355739, // Fixed Amount Deduction - deafixed

		[EnumMember(Value = "Higher Rate Deduction")]
		DEAHigher = 8834117057947640345, // Higher Rate Deduction - deahigher

		[EnumMember(Value = "")]
		Unknown = 16785132881343879304 // Totally unknown
	}

}
