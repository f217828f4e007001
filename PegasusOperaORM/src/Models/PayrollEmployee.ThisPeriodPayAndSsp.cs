/*
 * Declares part of the PayrollEmployee model: persisted decimal, date, text and flag fields, each
 * bound to a database column by Column, labelled by Display and, for most decimals, bounded by
 * Range for data-annotation validation. Each mapped property is followed by an underscore-named
 * twin carrying the raw column name. The twin is marked NotMapped so the mapper skips it, and
 * Obsolete with error true so any code still using it fails to compile with a message naming the
 * replacement. The class is partial and derives from CoreModelClass, so these members join those
 * declared elsewhere on the same type, and no logic runs beyond plain getters and setters.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class PayrollEmployee : CoreModelClass
    {
        /// <summary>
        /// Because the Obsolete flag is true, any reference to this member is a compile error
        /// rather than a warning, so no compiled code can use it; only reflection still sees it.
        /// NotMapped keeps it out of the column set, so it never competes with the mapped property
        /// for the same column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ThisPeriodGrossPay' instead.", true)]
        public virtual decimal _wn_totpay { get; set; }

        /// <summary>
        /// Range is inclusive and only checked when data-annotation validation runs; assignment
        /// itself accepts any decimal. For example 99999 and -9999 pass, while 100000 fails with
        /// the fixed ErrorMessage, which names neither the field nor the limits.
        /// </summary>
        [Column("wn_tothol")]
        [Display(Name = "TD Holiday Days")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateHolidayDays { get; set; }

        /// <summary>
        /// Removing a shim like this changes what old references see, from this message pointing at
        /// the new name to a plain unknown-member error.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ToDateHolidayDays' instead.", true)]
        public virtual decimal _wn_tothol { get; set; }

        /// <summary>
        /// The wide money range is asymmetric: -999,999,999 up to 9,999,999,999, one more digit on
        /// the positive side. So 1,000,000,000 passes while -1,000,000,000 fails validation.
        /// </summary>
        [Column("wn_roundbf")]
        [Display(Name = "Rounding B/Fwd")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RoundingBroughtForward { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RoundingBroughtForward' instead.", true)]
        public virtual decimal _wn_roundbf { get; set; }

        /// <summary>
        /// Range -99 to 999. The type is decimal, so fractional values such as 2.5 days pass;
        /// nothing here restricts them to whole numbers.
        /// </summary>
        [Column("wl_totsspd")]
        [Display(Name = "TDTP SSP Days")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodSspDays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodSspDays' instead.", true)]
        public virtual decimal _wl_totsspd { get; set; }

        /// <summary>
        /// Range -999 to 9999, one digit wider each way than the SSP days field above.
        /// </summary>
        [Column("wl_totabs")]
        [Display(Name = "TDTP Abs Days")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodAbsDays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodAbsDays' instead.", true)]
        public virtual decimal _wl_totabs { get; set; }

        /// <summary>
        /// The Column string, not the property name, decides which column is read and written.
        /// Renaming the property keeps storage intact as long as Column is unchanged, but the
        /// shim's Obsolete message is a plain string and must be edited by hand to match.
        /// </summary>
        [Column("wl_tgrspay")]
        [Display(Name = "TDTP Taxable Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodTaxablePay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodTaxablePay' instead.", true)]
        public virtual decimal _wl_tgrspay { get; set; }

        /// <summary>
        /// Same wide range as the other money amounts. A value outside it still loads and saves;
        /// only validation rejects it.
        /// </summary>
        [Column("wl_tottax")]
        [Display(Name = "TDTP Tax Paid")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodTaxPaid { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodTaxPaid' instead.", true)]
        public virtual decimal _wl_tottax { get; set; }

        /// <summary>
        /// Same wide money range as the other amounts in this file.
        /// </summary>
        [Column("wl_totpens")]
        [Display(Name = "TDTP Pension Paid")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodPensionPaid { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodPensionPaid' instead.", true)]
        public virtual decimal _wl_totpens { get; set; }

        [Column("wl_totsspr")]
        [Display(Name = "TDTP SSP Received")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodSspReceived { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodSspReceived' instead.", true)]
        public virtual decimal _wl_totsspr { get; set; }

        /// <summary>
        /// Same wide money range as the SSP Received amount above.
        /// </summary>
        [Column("wl_totsmp")]
        [Display(Name = "TDTP SMP Received")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodSmpReceived { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodSmpReceived' instead.", true)]
        public virtual decimal _wl_totsmp { get; set; }

        [Column("wl_totchrt")]
        [Display(Name = "TDTP Charity Paid")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodCharityPaid { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodCharityPaid' instead.", true)]
        public virtual decimal _wl_totchrt { get; set; }

        [Column("wl_totpenl")]
        [Display(Name = "TDTP Pensionable")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodPensionable { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodPensionable' instead.", true)]
        public virtual decimal _wl_totpenl { get; set; }

        /// <summary>
        /// Maps wl_totpay under the display label TP Gross Pay; the shim below points callers of
        /// _wl_totpay to this property name.
        /// </summary>
        [Column("wl_totpay")]
        [Display(Name = "TP Gross Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TPGrossPay2 { get; set; }

        /// <summary>
        /// The shim's type matches its target's type (decimal). That keeps the old member signature
        /// identical, so the only change callers meet is the compile error text.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TPGrossPay2' instead.", true)]
        public virtual decimal _wl_totpay { get; set; }

        /// <summary>
        /// Same -9999 to 99999 range used by the other holiday fields in this file.
        /// </summary>
        [Column("wl_tothol")]
        [Display(Name = "TDTP Holiday")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateThisPeriodHoliday { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodHoliday' instead.", true)]
        public virtual decimal _wl_tothol { get; set; }

        /// <summary>
        /// Same wide money range as the to-date amounts above.
        /// </summary>
        [Column("wl_txb")]
        [Display(Name = "TP Taxable Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodTaxablePay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodTaxablePay' instead.", true)]
        public virtual decimal _wl_txb { get; set; }

        [Column("wl_tax")]
        [Display(Name = "TP Tax")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodTax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodTax' instead.", true)]
        public virtual decimal _wl_tax { get; set; }

        /// <summary>
        /// Same wide money range as the other this-period amounts; nothing here derives net pay
        /// from the tax, NI or pension fields, so each value is stored as set.
        /// </summary>
        [Column("wl_net")]
        [Display(Name = "TP Net Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodNetPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodNetPay' instead.", true)]
        public virtual decimal _wl_net { get; set; }

        [Column("wl_erni")]
        [Display(Name = "TP ERS NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodEmployersNi { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodEmployersNi' instead.", true)]
        public virtual decimal _wl_erni { get; set; }

        [Column("wl_eeni")]
        [Display(Name = "TP EES NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodEmployeesNi { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodEmployeesNi' instead.", true)]
        public virtual decimal _wl_eeni { get; set; }

        /// <summary>
        /// Same wide money range as the other amounts.
        /// </summary>
        [Column("wl_cnoni")]
        [Display(Name = "TP C/O NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodContractedOutNi { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodContractedOutNi' instead.", true)]
        public virtual decimal _wl_cnoni { get; set; }

        [Column("wl_nien")]
        [Display(Name = "TP NIable Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodNiablePay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodNiablePay' instead.", true)]
        public virtual decimal _wl_nien { get; set; }

        [Column("wl_nieco")]
        [Display(Name = "TP C/O NIable Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodContractedOutNiablePay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodContractedOutNiablePay' instead.", true)]
        public virtual decimal _wl_nieco { get; set; }

        /// <summary>
        /// Same wide money range as the other amounts.
        /// </summary>
        [Column("wl_compee")]
        [Display(Name = "TP EES COMP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodEmployeesComp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodEmployeesComp' instead.", true)]
        public virtual decimal _wl_compee { get; set; }

        [Column("wl_comper")]
        [Display(Name = "TP ERS COMP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodEmployersComp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodEmployersComp' instead.", true)]
        public virtual decimal _wl_comper { get; set; }

        [Column("wl_pen")]
        [Display(Name = "TP Pension")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodPension { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodPension' instead.", true)]
        public virtual decimal _wl_pen { get; set; }

        [Column("wl_penbl")]
        [Display(Name = "TP Pensionable")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodPensionable { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodPensionable' instead.", true)]
        public virtual decimal _wl_penbl { get; set; }

        /// <summary>
        /// Same wide money range as the brought-forward rounding field near the top; the two are
        /// independent columns with no code linking them here.
        /// </summary>
        [Column("wl_roundcf")]
        [Display(Name = "Rounding C/Fwd")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RoundingCarryForward { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RoundingCarryForward' instead.", true)]
        public virtual decimal _wl_roundcf { get; set; }

        /// <summary>
        /// The SSP calculation gross-pay values are eight separate scalar properties, wn_ssp1 to
        /// wn_ssp8, not a collection. Code that walks them by position must name each property or
        /// use reflection, and any added slot needs its own column, Display and shim.
        /// </summary>
        [Column("wn_ssp1")]
        [Display(Name = "SSP 1 Calc Gross Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Ssp1CalculationGrossPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Ssp1CalculationGrossPay' instead.", true)]
        public virtual decimal _wn_ssp1 { get; set; }

        [Column("wn_ssp2")]
        [Display(Name = "SSP 2 Calc Gross Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Ssp2CalculationGrossPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Ssp2CalculationGrossPay' instead.", true)]
        public virtual decimal _wn_ssp2 { get; set; }

        [Column("wn_ssp3")]
        [Display(Name = "SSP 3 Calc Gross Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Ssp3CalculationGrossPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Ssp3CalculationGrossPay' instead.", true)]
        public virtual decimal _wn_ssp3 { get; set; }

        [Column("wn_ssp4")]
        [Display(Name = "SSP 4 Calc Gross Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Ssp4CalculationGrossPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Ssp4CalculationGrossPay' instead.", true)]
        public virtual decimal _wn_ssp4 { get; set; }

        [Column("wn_ssp5")]
        [Display(Name = "SSP 5 Calc Gross Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Ssp5CalculationGrossPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Ssp5CalculationGrossPay' instead.", true)]
        public virtual decimal _wn_ssp5 { get; set; }

        [Column("wn_ssp6")]
        [Display(Name = "SSP 6 Calc Gross Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Ssp6CalculationGrossPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Ssp6CalculationGrossPay' instead.", true)]
        public virtual decimal _wn_ssp6 { get; set; }

        [Column("wn_ssp7")]
        [Display(Name = "SSP 7 Calc Gross Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Ssp7CalculationGrossPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Ssp7CalculationGrossPay' instead.", true)]
        public virtual decimal _wn_ssp7 { get; set; }

        [Column("wn_ssp8")]
        [Display(Name = "SSP 8 Calc Gross Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Ssp8CalculationGrossPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Ssp8CalculationGrossPay' instead.", true)]
        public virtual decimal _wn_ssp8 { get; set; }

        /// <summary>
        /// The only decimal range here with a non-negative floor: 0 to 9 inclusive. For example
        /// 4.25 and 9 pass, while 9.5 and -1 fail.
        /// </summary>
        [Column("wn_ssprate")]
        [Display(Name = "SSP Rate")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspRate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SspRate' instead.", true)]
        public virtual decimal _wn_ssprate { get; set; }

        /// <summary>
        /// A nullable date with no validation attribute, so it can hold no value and any date
        /// passes validation.
        /// </summary>
        [Column("wn_sspdate")]
        [Display(Name = "LP Last SSP Date")]
        public virtual DateTime? LastperiodLastSspDate { get; set; }

        /// <summary>
        /// The shim keeps the nullable DateTime? type of its target.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastperiodLastSspDate' instead.", true)]
        public virtual DateTime? _wn_sspdate { get; set; }

        /// <summary>
        /// The this-period counterpart of the date above. It is a separate column and nothing in
        /// this code copies one into the other.
        /// </summary>
        [Column("wl_sspdate")]
        [Display(Name = "TP Last SSP Date")]
        public virtual DateTime? ThisPeriodLastSspDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodLastSspDate' instead.", true)]
        public virtual DateTime? _wl_sspdate { get; set; }

        /// <summary>
        /// Uses the same -99 to 999 range as the to-date SSP days field.
        /// </summary>
        [Column("wl_abstp")]
        [Display(Name = "TP Abs Days")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodAbsDays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodAbsDays' instead.", true)]
        public virtual decimal _wl_abstp { get; set; }

        /// <summary>
        /// Same -9999 to 99999 range as the other holiday fields.
        /// </summary>
        [Column("wl_holtp")]
        [Display(Name = "TP Holidays")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodHolidays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ThisPeriodHolidays' instead.", true)]
        public virtual decimal _wl_holtp { get; set; }

        /// <summary>
        /// There is no Required or length attribute on this string, so validation accepts null and
        /// text of any length. A value too long for the column is not caught by these annotations.
        /// </summary>
        [Column("wn_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _wn_memo { get; set; }

        /// <summary>
        /// Although called a number, this is a decimal bounded -99 to 999, so a fractional value
        /// such as 1.5 passes validation.
        /// </summary>
        [Column("wn_prof")]
        [Display(Name = "Profile Number")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ProfileNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProfileNumber' instead.", true)]
        public virtual decimal _wn_prof { get; set; }

        /// <summary>
        /// Same wide money range as the amounts above.
        /// </summary>
        [Column("wn_uelval")]
        [Display(Name = "U.E.Limit")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UELimit { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UELimit' instead.", true)]
        public virtual decimal _wn_uelval { get; set; }

        /// <summary>
        /// A non-nullable bool, so a newly constructed instance holds false until set, and it
        /// cannot represent an unknown state.
        /// </summary>
        [Column("wl_holip")]
        [Display(Name = "Holiday days flag")]
        public virtual bool HolidayDaysFlag { get; set; }

        /// <summary>
        /// The shim mirrors its target's bool type.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HolidayDaysFlag' instead.", true)]
        public virtual bool _wl_holip { get; set; }

        /// <summary>
        /// Same -9999 to 99999 range as the other holiday fields.
        /// </summary>
        [Column("wn_holent")]
        [Display(Name = "Holiday Entitlement")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HolidayEntitlement { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HolidayEntitlement' instead.", true)]
        public virtual decimal _wn_holent { get; set; }

        /// <summary>
        /// Same wide money range as the tax amounts above.
        /// </summary>
        [Column("wl_ktax")]
        [Display(Name = "Tax Not Deducted")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxNotDeducted { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxNotDeducted' instead.", true)]
        public virtual decimal _wl_ktax { get; set; }

        /// <summary>
        /// An unconstrained string: no Required, length or format check applies, so null, empty and
        /// any text pass validation.
        /// </summary>
        [Column("wn_bsref")]
        [Display(Name = "B/S Roll No.")]
        public virtual string BuildingSocietyRollNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BuildingSocietyRollNumber' instead.", true)]
        public virtual string _wn_bsref { get; set; }

        /// <summary>
        /// Also unconstrained, so an empty or null group code passes validation.
        /// </summary>
        [Column("wn_group")]
        [Display(Name = "Group")]
        public virtual string PayrollGroupCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _wn_group { get; set; }

        /// <summary>
        /// Non-nullable bool like the holiday flag, defaulting to false on a new instance.
        /// </summary>
        [Column("hr_onlyper")]
        [Display(Name = "Only Personnel Flag")]
        public virtual bool OnlyPersonnelFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OnlyPersonnelFlag' instead.", true)]
        public virtual bool _hr_onlyper { get; set; }

        /// <summary>
        /// The last property has no underscore twin, so no compile-time redirect exists for
        /// sq_crdate. The date is nullable and carries no validation attribute.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }
    }
}
