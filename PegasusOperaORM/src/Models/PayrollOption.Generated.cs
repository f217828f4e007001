#pragma warning disable 1591

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	using Pegasus.Opera3SE.Data.OperaORM.Core;

	// wparm
	public partial class PayrollOption : CoreModelClass
	{
		/// <summary>
		/// Shadows like this one hold no data. [NotMapped] stops Entity Framework from looking for
		/// a column for it, and the true argument to Obsolete turns any read or write of _wp_bacs
		/// into a compile error whose message names BacsFlag.
		/// </summary>
		[NotMapped] [Obsolete("Use property 'BacsFlag' instead.", true)] public virtual string _wp_bacs { get; set; }

		/// <summary>
		/// [Column] ties the property to its database column by that string. Renaming the C#
		/// property leaves the mapping intact, but editing the string points the property at a
		/// different column. No attribute here limits the value to the 40 characters in the
		/// trailing comment, so nothing in this class rejects a longer string before it is sent to
		/// the database.
		/// </summary>
		[Column("wp_bkacnam")]
		[Display(Name = "Cmpy Bank Acc Name")]
		public virtual string CmpyBankAccName { get; set; } // wp_bkacnam (length: 40)
		/// <summary>
		/// The shadow has the same type as the mapped property it shadows. Switching a caller over
		/// is therefore a rename only, with no conversion of the value.
		/// </summary>
		[NotMapped] [Obsolete("Use property 'CmpyBankAccName' instead.", true)] public virtual string _wp_bkacnam { get; set; }

		/// <summary>
		/// [Range(typeof(decimal), ...)] parses both strings as decimals and accepts values between
		/// them inclusive. Here 9999 and -999 pass, while 10000 or -1000 fail with the given
		/// message. The check runs only when DataAnnotations validation runs. Examples are
		/// Validator.TryValidateObject with validateAllProperties set to true, or Entity
		/// Framework's validation on SaveChanges when the context leaves it enabled.
		/// </summary>
		[Column("wp_bobcnum")]
		[Display(Name = "BOBS Customer Num.")]
		[Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BobsCustomerNum { get; set; } // wp_bobcnum (Precision=4)
		[NotMapped] [Obsolete("Use property 'BobsCustomerNum' instead.", true)] public virtual decimal _wp_bobcnum { get; set; }

		/// <summary>
		/// Every property in this class is virtual. This lets Entity Framework build
		/// change-tracking proxies for the entity when the class also meets the framework's other
		/// proxy rules.
		/// </summary>
		[Column("wp_bobstna")]
		[Display(Name = "BOBS Statmnt Narr.")]
		public virtual string BobsStatmntNarr { get; set; } // wp_bobstna (length: 35)
		[NotMapped] [Obsolete("Use property 'BobsStatmntNarr' instead.", true)] public virtual string _wp_bobstna { get; set; }

		[Column("wp_bobpyre")]
		[Display(Name = "BOBS Payment Ref.")]
		public virtual string BobsPaymentReference { get; set; } // wp_bobpyre (length: 35)
		[NotMapped] [Obsolete("Use property 'BobsPaymentReference' instead.", true)] public virtual string _wp_bobpyre { get; set; }

		/// <summary>
		/// Across the decimal fields, the lower bound has one digit fewer than the upper. For
		/// Precision=2 the accepted span is -9 to 99, so 99 passes and -10 fails.
		/// </summary>
		[Column("wp_bobappl")]
		[Display(Name = "BOBS App. Number")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BobsAppNumber { get; set; } // wp_bobappl (Precision=2)
		[NotMapped] [Obsolete("Use property 'BobsAppNumber' instead.", true)] public virtual decimal _wp_bobappl { get; set; }

		/// <summary>
		/// The accepted span runs from -999999999 to 9999999999, both well inside the decimal
		/// range. A value such as 10000000000 therefore fails validation instead of overflowing
		/// anything in .NET.
		/// </summary>
		[Column("wp_lowgros")]
		[Display(Name = "Low Gross Value")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LowGrossValue { get; set; } // wp_lowgros (Precision=11)
		[NotMapped] [Obsolete("Use property 'LowGrossValue' instead.", true)] public virtual decimal _wp_lowgros { get; set; }

		[Column("wp_lownet")]
		[Display(Name = "Low Net Value")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LowNetValue { get; set; } // wp_lownet (Precision=11)
		[NotMapped] [Obsolete("Use property 'LowNetValue' instead.", true)] public virtual decimal _wp_lownet { get; set; }

		/// <summary>
		/// The value is held as a plain decimal that this class does not scale or convert. Whatever
		/// units the column uses pass through unchanged, limited only by the -9999 to 99999 range
		/// check.
		/// </summary>
		[Column("wp_klimit")]
		[Display(Name = "Tax Regulatory % Limit")]
		[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal TaxRegulatoryPercentageLimit { get; set; } // wp_klimit (Precision=6)
		[NotMapped] [Obsolete("Use property 'TaxRegulatoryPercentageLimit' instead.", true)] public virtual decimal _wp_klimit { get; set; }

		/// <summary>
		/// The nominal-ledger account and cost-centre codes from here on are plain strings. This
		/// class declares no navigation property or foreign-key attribute for them, so any match to
		/// other records happens only through code that reads the text.
		/// </summary>
		[Column("wp_nlround")]
		[Display(Name = "Rounding NL Account")]
		public virtual string RoundingNominalLedgerAccountCode { get; set; } // wp_nlround (length: 10)
		[NotMapped] [Obsolete("Use property 'RoundingNominalLedgerAccountCode' instead.", true)] public virtual string _wp_nlround { get; set; }

		[Column("wp_nlerpc")]
		[Display(Name = "ERS Pens. NL Cre A/C")]
		public virtual string EmployersPensNominalLedgerCreAccountCode { get; set; } // wp_nlerpc (length: 10)
		[NotMapped] [Obsolete("Use property 'EmployersPensNominalLedgerCreAccountCode' instead.", true)] public virtual string _wp_nlerpc { get; set; }

		[Column("wp_nlholc")]
		[Display(Name = "Holiday NL Cre A/C")]
		public virtual string HolidayNominalLedgerCreAccountCode { get; set; } // wp_nlholc (length: 10)
		[NotMapped] [Obsolete("Use property 'HolidayNominalLedgerCreAccountCode' instead.", true)] public virtual string _wp_nlholc { get; set; }

		[Column("wp_cohol")]
		[Display(Name = "Days Company Holiday")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DaysCompanyHoliday { get; set; } // wp_cohol (Precision=2)
		[NotMapped] [Obsolete("Use property 'DaysCompanyHoliday' instead.", true)] public virtual decimal _wp_cohol { get; set; }

		/// <summary>
		/// This property is nullable, so a NULL column loads as null rather than DateTime.MinValue.
		/// The bool and decimal properties are not nullable, so each row needs a value in those
		/// columns or Entity Framework cannot materialize it.
		/// </summary>
		[Column("wp_slipdte")]
		[Display(Name = "Payslip Date")]
		public virtual DateTime? PayslipDate { get; set; } // wp_slipdte
		/// <summary>
		/// Like every shadow, this one keeps the old column-style name compiling into a clear error
		/// that names PayslipDate, rather than an unknown-member error.
		/// </summary>
		[NotMapped] [Obsolete("Use property 'PayslipDate' instead.", true)] public virtual DateTime? _wp_slipdte { get; set; }

		[Column("wp_nlcoid")]
		[Display(Name = "N/L Company Code")]
		public virtual string NominalLedgerCompanyCode { get; set; } // wp_nlcoid (length: 30)
		[NotMapped] [Obsolete("Use property 'NominalLedgerCompanyCode' instead.", true)] public virtual string _wp_nlcoid { get; set; }

		[Column("wp_ncnicst")]
		[Display(Name = "ER NI Cost Centre")]
		public virtual string EmployerNiCostCentreCode { get; set; } // wp_ncnicst (length: 10)
		[NotMapped] [Obsolete("Use property 'EmployerNiCostCentreCode' instead.", true)] public virtual string _wp_ncnicst { get; set; }

		[Column("wp_ncnieer")]
		[Display(Name = "ERS & EES NI CC")]
		public virtual string EmployersAndEmployeesNiCc { get; set; } // wp_ncnieer (length: 10)
		[NotMapped] [Obsolete("Use property 'EmployersAndEmployeesNiCc' instead.", true)] public virtual string _wp_ncnieer { get; set; }

		[Column("wp_ncpaye")]
		[Display(Name = "PAYE Cost Centre")]
		public virtual string PayeCostCentreCode { get; set; } // wp_ncpaye (length: 10)
		[NotMapped] [Obsolete("Use property 'PayeCostCentreCode' instead.", true)] public virtual string _wp_ncpaye { get; set; }

		[Column("wp_nccompr")]
		[Display(Name = "ERS COMP Cost Centre")]
		public virtual string EmployersCompCostCentre { get; set; } // wp_nccompr (length: 10)
		[NotMapped] [Obsolete("Use property 'EmployersCompCostCentre' instead.", true)] public virtual string _wp_nccompr { get; set; }

		[Column("wp_nccompe")]
		[Display(Name = "ERS & EES COMP CC")]
		public virtual string EmployersAndEmployeesCompCc { get; set; } // wp_nccompe (length: 10)
		[NotMapped] [Obsolete("Use property 'EmployersAndEmployeesCompCc' instead.", true)] public virtual string _wp_nccompe { get; set; }

		[Column("wp_ncwgcon")]
		[Display(Name = "Contra Cost Centre")]
		public virtual string ContraCostCentreCode { get; set; } // wp_ncwgcon (length: 10)
		[NotMapped] [Obsolete("Use property 'ContraCostCentreCode' instead.", true)] public virtual string _wp_ncwgcon { get; set; }

		[Column("wp_ncwgsus")]
		[Display(Name = "Suspense Cost Centre")]
		public virtual string SuspenseCostCentreCode { get; set; } // wp_ncwgsus (length: 10)
		[NotMapped] [Obsolete("Use property 'SuspenseCostCentreCode' instead.", true)] public virtual string _wp_ncwgsus { get; set; }

		[Column("wp_ncround")]
		[Display(Name = "Rounding Cost Centre")]
		public virtual string RoundingCostCentreCode { get; set; } // wp_ncround (length: 10)
		[NotMapped] [Obsolete("Use property 'RoundingCostCentreCode' instead.", true)] public virtual string _wp_ncround { get; set; }

		[Column("wp_ncerpc")]
		[Display(Name = "ERS Pens Cre A/C CC")]
		public virtual string EmployersPensCreCostCentreCode { get; set; } // wp_ncerpc (length: 10)
		[NotMapped] [Obsolete("Use property 'EmployersPensCreCostCentreCode' instead.", true)] public virtual string _wp_ncerpc { get; set; }

		[Column("wp_ncholc")]
		[Display(Name = "Hol. NL CRE A/C CC")]
		public virtual string HolNominalLedgerCreCostCentreCode { get; set; } // wp_ncholc (length: 10)
		[NotMapped] [Obsolete("Use property 'HolNominalLedgerCreCostCentreCode' instead.", true)] public virtual string _wp_ncholc { get; set; }

		/// <summary>
		/// A non-nullable bool starts as false on a new instance. A row built without setting the
		/// flag is therefore saved with false.
		/// </summary>
		[Column("wp_emphol")]
		[Display(Name = "Individual Hol Days")]
		public virtual bool IndividualHolDays { get; set; } // wp_emphol
		[NotMapped] [Obsolete("Use property 'IndividualHolDays' instead.", true)] public virtual bool _wp_emphol { get; set; }

		/// <summary>
		/// Because the value is stored as a decimal, whole numbers are not enforced. A value of
		/// 12.5 passes the -999 to 9999 range just as 12 does, since Range compares values rather
		/// than counting digits.
		/// </summary>
		[Column("wp_bobsbdc")]
		[Display(Name = "Next BOBS B/D/C No.")]
		[Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NextBobsBDCNumber { get; set; } // wp_bobsbdc (Precision=4)
		[NotMapped] [Obsolete("Use property 'NextBobsBDCNumber' instead.", true)] public virtual decimal _wp_bobsbdc { get; set; }

		/// <summary>
		/// The flag and the mask-code string below are separate columns. Nothing in this class
		/// keeps them consistent, so setting the flag without codes, or codes without the flag, is
		/// saved as given.
		/// </summary>
		[Column("wp_nlmask")]
		[Display(Name = "N/L mask flag")]
		public virtual bool NominalLedgerMaskFlag { get; set; } // wp_nlmask
		[NotMapped] [Obsolete("Use property 'NominalLedgerMaskFlag' instead.", true)] public virtual bool _wp_nlmask { get; set; }

		[Column("wp_mcodes")]
		[Display(Name = "N/L mask codes")]
		public virtual string NominalLedgerMaskCodes { get; set; } // wp_mcodes (length: 35)
		[NotMapped] [Obsolete("Use property 'NominalLedgerMaskCodes' instead.", true)] public virtual string _wp_mcodes { get; set; }

		[Column("wp_nmnicst")]
		[Display(Name = "ER NI N/L mask flag")]
		public virtual bool EmployerNiNominalLedgerMaskFlag { get; set; } // wp_nmnicst
		[NotMapped] [Obsolete("Use property 'EmployerNiNominalLedgerMaskFlag' instead.", true)] public virtual bool _wp_nmnicst { get; set; }

		[Column("wp_nmnieer")]
		[Display(Name = "EE NI N/L mask flag")]
		public virtual bool EmployeeNiNominalLedgerMaskFlag { get; set; } // wp_nmnieer
		[NotMapped] [Obsolete("Use property 'EmployeeNiNominalLedgerMaskFlag' instead.", true)] public virtual bool _wp_nmnieer { get; set; }

		[Column("wp_nmpaye")]
		[Display(Name = "PAYE N/L mask flag")]
		public virtual bool PayeNominalLedgerMaskFlag { get; set; } // wp_nmpaye
		[NotMapped] [Obsolete("Use property 'PayeNominalLedgerMaskFlag' instead.", true)] public virtual bool _wp_nmpaye { get; set; }

		[Column("wp_nmcompr")]
		[Display(Name = "ER COMP NL mask flag")]
		public virtual bool EmployerCompNominalLedgerMaskFlag { get; set; } // wp_nmcompr
		[NotMapped] [Obsolete("Use property 'EmployerCompNominalLedgerMaskFlag' instead.", true)] public virtual bool _wp_nmcompr { get; set; }

		[Column("wp_nmcompe")]
		[Display(Name = "EE COMP NL mask flag")]
		public virtual bool EmployeeCompNominalLedgerMaskFlag { get; set; } // wp_nmcompe
		[NotMapped] [Obsolete("Use property 'EmployeeCompNominalLedgerMaskFlag' instead.", true)] public virtual bool _wp_nmcompe { get; set; }

		[Column("wp_nmwgcon")]
		[Display(Name = "Contra N/L mask flag")]
		public virtual bool ContraNominalLedgerMaskFlag { get; set; } // wp_nmwgcon
		[NotMapped] [Obsolete("Use property 'ContraNominalLedgerMaskFlag' instead.", true)] public virtual bool _wp_nmwgcon { get; set; }

		[Column("wp_nmwgsus")]
		[Display(Name = "Suspense NL mask flg")]
		public virtual bool SuspenseNominalLedgerMaskFlg { get; set; } // wp_nmwgsus
		[NotMapped] [Obsolete("Use property 'SuspenseNominalLedgerMaskFlg' instead.", true)] public virtual bool _wp_nmwgsus { get; set; }

		[Column("wp_nmround")]
		[Display(Name = "Rounding NL mask flg")]
		public virtual bool RoundingNominalLedgerMaskFlg { get; set; } // wp_nmround
		[NotMapped] [Obsolete("Use property 'RoundingNominalLedgerMaskFlg' instead.", true)] public virtual bool _wp_nmround { get; set; }

		[Column("wp_nmerpc")]
		[Display(Name = "ERS Pens NL mask flg")]
		public virtual bool EmployersPensNominalLedgerMaskFlg { get; set; } // wp_nmerpc
		[NotMapped] [Obsolete("Use property 'EmployersPensNominalLedgerMaskFlg' instead.", true)] public virtual bool _wp_nmerpc { get; set; }

		[Column("wp_nmholc")]
		[Display(Name = "Hol Accr NL Mask flg")]
		public virtual bool HolAccrNominalLedgerMaskFlg { get; set; } // wp_nmholc
		[NotMapped] [Obsolete("Use property 'HolAccrNominalLedgerMaskFlg' instead.", true)] public virtual bool _wp_nmholc { get; set; }

		/// <summary>
		/// This one-character code is held as a string rather than a char. An empty string and null
		/// are different values here, and each is sent to the database as it stands.
		/// </summary>
		[Column("wp_group")]
		[Display(Name = "Group Code")]
		public virtual string PayrollGroupCode { get; set; } // wp_group (length: 1)
		[NotMapped] [Obsolete("Use property 'PayrollGroupCode' instead.", true)] public virtual string _wp_group { get; set; }

		[Column("wp_usegrp")]
		[Display(Name = "Use Groups Flag")]
		public virtual bool UseGroupsFlag { get; set; } // wp_usegrp
		[NotMapped] [Obsolete("Use property 'UseGroupsFlag' instead.", true)] public virtual bool _wp_usegrp { get; set; }

		[Column("wp_ccentre")]
		[Display(Name = "Blank Ctrl A/C CCtre")]
		public virtual bool BlankCtrlAccountCctre { get; set; } // wp_ccentre
		[NotMapped] [Obsolete("Use property 'BlankCtrlAccountCctre' instead.", true)] public virtual bool _wp_ccentre { get; set; }

		[Column("wp_eoyperm")]
		[Display(Name = "DSS EOY PERMIT NO")]
		public virtual string DssEoyPermitNo { get; set; } // wp_eoyperm (length: 12)
		[NotMapped] [Obsolete("Use property 'DssEoyPermitNo' instead.", true)] public virtual string _wp_eoyperm { get; set; }

		[Column("wp_eoycode")]
		[Display(Name = "DSS EOY CODE")]
		public virtual string DssEoyCode { get; set; } // wp_eoycode (length: 25)
		[NotMapped] [Obsolete("Use property 'DssEoyCode' instead.", true)] public virtual string _wp_eoycode { get; set; }

		[Column("wp_scon")]
		[Display(Name = "Default SCON")]
		public virtual string DefaultScon { get; set; } // wp_scon (length: 10)
		[NotMapped] [Obsolete("Use property 'DefaultScon' instead.", true)] public virtual string _wp_scon { get; set; }

		[Column("wp_txtonly")]
		[Display(Name = "Text only P/Sl Image")]
		public virtual bool TextOnlyPSlImage { get; set; } // wp_txtonly
		[NotMapped] [Obsolete("Use property 'TextOnlyPSlImage' instead.", true)] public virtual bool _wp_txtonly { get; set; }

		/// <summary>
		/// The current and old levels are two independent columns. No code in this class copies one
		/// into the other or keeps them in step, and each is checked separately against -9 to 99.
		/// </summary>
		[Column("wp_newtl")]
		[Display(Name = "NI PT Level")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiPtLevel { get; set; } // wp_newtl (Precision=2)
		[NotMapped] [Obsolete("Use property 'NiPtLevel' instead.", true)] public virtual decimal _wp_newtl { get; set; }

		[Column("wp_oldtl")]
		[Display(Name = "Old NI PT Level")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OldNiPtLevel { get; set; } // wp_oldtl (Precision=2)
		[NotMapped] [Obsolete("Use property 'OldNiPtLevel' instead.", true)] public virtual decimal _wp_oldtl { get; set; }

		/// <summary>
		/// This range starts at 0, unlike the other decimal ranges, so any negative value such as
		/// -1 fails validation. Values from 0 to 9 pass, and so do fractions such as 2.5, because
		/// the attribute compares values and does not count digits.
		/// </summary>
		[Column("wp_formtyp")]
		[Display(Name = "Default P14 form")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DefaultP14Form { get; set; } // wp_formtyp (Precision=1)
		[NotMapped] [Obsolete("Use property 'DefaultP14Form' instead.", true)] public virtual decimal _wp_formtyp { get; set; }

		[Column("wp_newetl")]
		[Display(Name = "UAP level")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal UapLevel { get; set; } // wp_newetl (Precision=2)
		[NotMapped] [Obsolete("Use property 'UapLevel' instead.", true)] public virtual decimal _wp_newetl { get; set; }

		[Column("wp_oldetl")]
		[Display(Name = "Old UAP level")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OldUapLevel { get; set; } // wp_oldetl (Precision=2)
		[NotMapped] [Obsolete("Use property 'OldUapLevel' instead.", true)] public virtual decimal _wp_oldetl { get; set; }

		/// <summary>
		/// The threshold and the percentage below share the range -9999 to 99999. For example,
		/// 123456 fails validation, while 99999.5 also fails because it exceeds the upper bound.
		/// </summary>
		[Column("wp_slthr")]
		[Display(Name = "New student loan thresh.")]
		[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewStudentLoanThresh { get; set; } // wp_slthr (Precision=6)
		[NotMapped] [Obsolete("Use property 'NewStudentLoanThresh' instead.", true)] public virtual decimal _wp_slthr { get; set; }

		[Column("wp_slperc")]
		[Display(Name = "New student loan %")]
		[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewStudentLoanPercentage { get; set; } // wp_slperc (Precision=6)
		[NotMapped] [Obsolete("Use property 'NewStudentLoanPercentage' instead.", true)] public virtual decimal _wp_slperc { get; set; }

		[Column("wp_p45std")]
		[Display(Name = "Pre-Printed P45's")]
		public virtual bool PrePrintedP45s { get; set; } // wp_p45std
		[NotMapped] [Obsolete("Use property 'PrePrintedP45s' instead.", true)] public virtual bool _wp_p45std { get; set; }

		[Column("wp_holpayl")]
		[Display(Name = "Holiday Pay List")]
		public virtual string HolidayPayList { get; set; } // wp_holpayl (length: 1)
		[NotMapped] [Obsolete("Use property 'HolidayPayList' instead.", true)] public virtual string _wp_holpayl { get; set; }

		/// <summary>
		/// With Precision=3 the accepted span is -99 to 999. A value of 1000 fails validation, and
		/// so does -100.
		/// </summary>
		[Column("wp_holpayn")]
		[Display(Name = "Holiday Pay Payment Number")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal HolidayPayPaymentNumber { get; set; } // wp_holpayn (Precision=3)
		[NotMapped] [Obsolete("Use property 'HolidayPayPaymentNumber' instead.", true)] public virtual decimal _wp_holpayn { get; set; }

		[Column("wp_holpayw")]
		[Display(Name = "Holiday Pay Weeks")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal HolidayPayWeeks { get; set; } // wp_holpayw (Precision=2)
		[NotMapped] [Obsolete("Use property 'HolidayPayWeeks' instead.", true)] public virtual decimal _wp_holpayw { get; set; }

		[Column("wp_holpayc")]
		[Display(Name = "C Week Hol Pay")]
		public virtual bool CWeekHolPay { get; set; } // wp_holpayc
		/// <summary>
		/// Removing this last shadow would change what callers see. Code written against
		/// _wp_holpayc would then fail with an unknown-member error instead of the obsolete message
		/// naming CWeekHolPay.
		/// </summary>
		[NotMapped] [Obsolete("Use property 'CWeekHolPay' instead.", true)] public virtual bool _wp_holpayc { get; set; }
	}
}
#pragma warning restore 1591
