/*
 * Maps a set of payroll option columns onto typed properties of the partial PayrollOption entity,
 * so Entity Framework can read and write them, and attaches display labels and numeric bounds for
 * DataAnnotations validation. Each stored value appears twice. One is a mapped property bound to
 * its database column through Column. The other is a NotMapped alias named after that column,
 * whose getter and setter forward to the mapped property, so both names share one value. The
 * aliases carry Obsolete with the error flag set, so compiling any direct reference to them fails
 * and callers must use the mapped names. Range limits are checked only when validation runs over
 * the object; plain assignment never enforces them.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class PayrollOption : CoreModelClass
    {
        /// <summary>
        /// The decimal Range bounds are parsed from the strings when validation runs and are
        /// inclusive, so 999999999999 passes while 1000000000000 fails. The lower bound has one
        /// digit fewer than the upper: -99999999999 passes, -100000000000 fails. The same pair of
        /// bounds is used below wherever an amount carries twelve nines.
        /// </summary>
        [Column("wp_oealimt")]
        [Display(Name = "Old Emp. Allw. Limit")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldEmpAllwLimit { get; set; }
        /// <summary>
        /// NotMapped keeps Entity Framework from binding this alias as a second column named
        /// _wp_oealimt. Obsolete with true turns any compiled reference into an error, though
        /// reflection can still reach it, and a write that way lands in OldEmpAllwLimit.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OldEmpAllwLimit' instead.", true)]
        public virtual decimal _wp_oealimt { get => OldEmpAllwLimit; set => OldEmpAllwLimit = value; }

        /// <summary>
        /// This is a separate column from OldEmpAllwLimit with identical bounds. Nothing in this
        /// class copies one into the other, so each must be set on its own.
        /// </summary>
        [Column("wp_ealimt")]
        [Display(Name = "Emp. Allw. Limit")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllwLimit { get; set; }
        /// <summary>
        /// The getter and setter both forward to EmpAllwLimit, so the alias stores nothing of its
        /// own and cannot drift from the mapped value.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmpAllwLimit' instead.", true)]
        public virtual decimal _wp_ealimt { get => EmpAllwLimit; set => EmpAllwLimit = value; }

        /// <summary>
        /// Bool columns here declare no Range, so true and false both pass validation. A newly
        /// constructed object starts with false until loaded or assigned.
        /// </summary>
        [Column("wp_aeprp")]
        [Display(Name = "AE PRP Definition")]
        public virtual bool AePrpDefinition { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AePrpDefinition' instead.", true)]
        public virtual bool _wp_aeprp { get => AePrpDefinition; set => AePrpDefinition = value; }

        /// <summary>
        /// Although it is declared as decimal, the -9 to 99 bounds admit fractions: 4.5 passes,
        /// 99.5 fails because it exceeds 99, and -10 fails because it is below -9.
        /// </summary>
        [Column("wp_prvdr")]
        [Display(Name = "Pen. Provider Link")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PensionProviderLink { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PensionProviderLink' instead.", true)]
        public virtual decimal _wp_prvdr { get => PensionProviderLink; set => PensionProviderLink = value; }

        /// <summary>
        /// No Required, length or Range attribute is declared on this string, so null, empty and
        /// long values all pass validation at this level.
        /// </summary>
        [Column("wp_npenpc")]
        [Display(Name = "Pen. Pay Code")]
        public virtual string PensionPayCode { get; set; }
        /// <summary>
        /// Forwards both ways to PensionPayCode, so the two names share one reference; assigning
        /// null through either leaves both null.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PensionPayCode' instead.", true)]
        public virtual string _wp_npenpc { get => PensionPayCode; set => PensionPayCode = value; }

        /// <summary>
        /// Plain flag column; no other property in this class reads it.
        /// </summary>
        [Column("wp_inceadr")]
        [Display(Name = "Include EE Address in RTI")]
        public virtual bool IncludeEmployeeAddressInRti { get; set; }
        [NotMapped]
        [Obsolete("Use property 'IncludeEmployeeAddressInRti' instead.", true)]
        public virtual bool _wp_inceadr { get => IncludeEmployeeAddressInRti; set => IncludeEmployeeAddressInRti = value; }

        /// <summary>
        /// Only a display label is attached, not an e-mail format check, so any text, including an
        /// empty string, passes validation.
        /// </summary>
        [Column("wp_smladdr")]
        [Display(Name = "Sender's e-mail address")]
        public virtual string SendersEmailAddress { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SendersEmailAddress' instead.", true)]
        public virtual string _wp_smladdr { get => SendersEmailAddress; set => SendersEmailAddress = value; }

        /// <summary>
        /// This is stored independently of SendersEmailAddress. Setting one does not set or check
        /// the other.
        /// </summary>
        [Column("wp_smlname")]
        [Display(Name = "Sender's e-mail name")]
        public virtual string SendersEmailName { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SendersEmailName' instead.", true)]
        public virtual string _wp_smlname { get => SendersEmailName; set => SendersEmailName = value; }

        /// <summary>
        /// The five-digit bounds -9999 to 99999 apply here. For example, 12345.67 passes, 100000
        /// fails and -10000 fails. Many thresholds and percentages below reuse this pair.
        /// </summary>
        [Column("wp_oslthr2")]
        [Display(Name = "Old stud loan 2 thr")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldStudLoan2Thr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldStudLoan2Thr' instead.", true)]
        public virtual decimal _wp_oslthr2 { get => OldStudLoan2Thr; set => OldStudLoan2Thr = value; }

        /// <summary>
        /// A percentage field shares the threshold bounds rather than 0 to 100, so 150 passes
        /// validation and so does a negative value down to -9999.
        /// </summary>
        [Column("wp_oslper2")]
        [Display(Name = "Old student loan 2 %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldStudentLoan2Percentage { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldStudentLoan2Percentage' instead.", true)]
        public virtual decimal _wp_oslper2 { get => OldStudentLoan2Percentage; set => OldStudentLoan2Percentage = value; }

        /// <summary>
        /// The -9 to 99 bounds match PensionProviderLink. A whole number such as 3 passes, while
        /// 100 fails.
        /// </summary>
        [Column("wp_bsrtpt2")]
        [Display(Name = "UK BR Pointer 2")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UkBrPointer2 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UkBrPointer2' instead.", true)]
        public virtual decimal _wp_bsrtpt2 { get => UkBrPointer2; set => UkBrPointer2 = value; }

        /// <summary>
        /// This is a separate column from OldStudLoan2Thr with identical bounds. Changing one
        /// leaves the other untouched.
        /// </summary>
        [Column("wp_slthr2")]
        [Display(Name = "New stud loan 2 thr")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewStudLoan2Thr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewStudLoan2Thr' instead.", true)]
        public virtual decimal _wp_slthr2 { get => NewStudLoan2Thr; set => NewStudLoan2Thr = value; }

        /// <summary>
        /// The bounds are the same -9 to 99 as the UK pointer fields. Being decimal, 1.5 still
        /// passes, because Range compares the value, not its scale.
        /// </summary>
        [Column("wp_bsrtps")]
        [Display(Name = "Scot. BR Pointer 1")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ScotBrPointer1 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ScotBrPointer1' instead.", true)]
        public virtual decimal _wp_bsrtps { get => ScotBrPointer1; set => ScotBrPointer1 = value; }

        /// <summary>
        /// This mirrors OldStudentLoan2Percentage column for column and bound for bound. Validation
        /// treats 250 as acceptable here too.
        /// </summary>
        [Column("wp_slper2")]
        [Display(Name = "New student loan 2 %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewStudentLoan2Percentage { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewStudentLoan2Percentage' instead.", true)]
        public virtual decimal _wp_slper2 { get => NewStudentLoan2Percentage; set => NewStudentLoan2Percentage = value; }

        /// <summary>
        /// Bounds match ScotBrPointer1, so 99 passes and 99.01 fails.
        /// </summary>
        [Column("wp_bsrts2")]
        [Display(Name = "Scot. BR Pointer 2")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ScotBrPointer2 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ScotBrPointer2' instead.", true)]
        public virtual decimal _wp_bsrts2 { get => ScotBrPointer2; set => ScotBrPointer2 = value; }

        /// <summary>
        /// The -99 to 999 bounds sit between the pointer and threshold ranges. For example, 999
        /// passes, 1000 fails and -100 fails.
        /// </summary>
        [Column("wp_psseoyp")]
        [Display(Name = "PSS retain periods")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PssRetainPeriods { get; set; }
        /// <summary>
        /// Forwards to PssRetainPeriods, so reading through the alias always returns the current
        /// mapped value.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PssRetainPeriods' instead.", true)]
        public virtual decimal _wp_psseoyp { get => PssRetainPeriods; set => PssRetainPeriods = value; }

        /// <summary>
        /// The five-digit limit bounds apply, so 100000 is rejected when validation runs while
        /// 99999 is accepted.
        /// </summary>
        [Column("wp_klimit2")]
        [Display(Name = "Tax Regulatory % Limit 2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxRegulatoryPercentageLimit2 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TaxRegulatoryPercentageLimit2' instead.", true)]
        public virtual decimal _wp_klimit2 { get => TaxRegulatoryPercentageLimit2; set => TaxRegulatoryPercentageLimit2 = value; }

        /// <summary>
        /// The two Scot limit columns below share TaxRegulatoryPercentageLimit2's bounds. This
        /// class enforces no ordering between limit 1 and limit 2, so limit 1 may exceed limit 2.
        /// </summary>
        [Column("wp_limits1")]
        [Display(Name = "Scot. Tax Regulatory % Limit 1")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ScotTaxRegulatoryPercentageLimit1 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ScotTaxRegulatoryPercentageLimit1' instead.", true)]
        public virtual decimal _wp_limits1 { get => ScotTaxRegulatoryPercentageLimit1; set => ScotTaxRegulatoryPercentageLimit1 = value; }

        /// <summary>
        /// This is validated independently of ScotTaxRegulatoryPercentageLimit1. A value of -9999
        /// passes even if limit 1 is positive.
        /// </summary>
        [Column("wp_limits2")]
        [Display(Name = "Scot. Tax Regulatory % Limit 2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ScotTaxRegulatoryPercentageLimit2 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ScotTaxRegulatoryPercentageLimit2' instead.", true)]
        public virtual decimal _wp_limits2 { get => ScotTaxRegulatoryPercentageLimit2; set => ScotTaxRegulatoryPercentageLimit2 = value; }

        /// <summary>
        /// There is no length or format rule, so any code text or null passes validation here.
        /// </summary>
        [Column("wp_etcdes")]
        [Display(Name = "New Scot. ET code")]
        public virtual string NewScotEtCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewScotEtCode' instead.", true)]
        public virtual string _wp_etcdes { get => NewScotEtCode; set => NewScotEtCode = value; }

        /// <summary>
        /// Stored separately from NewScotEtCode. Copying between them is not done by this class.
        /// </summary>
        [Column("wp_oetcdes")]
        [Display(Name = "Old Scot. ET code")]
        public virtual string OldScotEtCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldScotEtCode' instead.", true)]
        public virtual string _wp_oetcdes { get => OldScotEtCode; set => OldScotEtCode = value; }

        /// <summary>
        /// The rate uses the five-digit bounds, not a 0 to 100 range, so 150 passes validation.
        /// </summary>
        [Column("wp_olvrate")]
        [Display(Name = "Old Appr. Levy Rate")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldApprLevyRate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldApprLevyRate' instead.", true)]
        public virtual decimal _wp_olvrate { get => OldApprLevyRate; set => OldApprLevyRate = value; }

        /// <summary>
        /// This has the same bounds as OldApprLevyRate. The two values are independent columns.
        /// </summary>
        [Column("wp_lvrate")]
        [Display(Name = "Appr. Levy Rate")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ApprLevyRate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ApprLevyRate' instead.", true)]
        public virtual decimal _wp_lvrate { get => ApprLevyRate; set => ApprLevyRate = value; }

        /// <summary>
        /// Allowance amounts use the twelve-digit bounds, so 1000000000000 fails and -99999999999
        /// passes.
        /// </summary>
        [Column("wp_olvalw")]
        [Display(Name = "Old Appr. Levy Allw.")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldApprLevyAllw { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldApprLevyAllw' instead.", true)]
        public virtual decimal _wp_olvalw { get => OldApprLevyAllw; set => OldApprLevyAllw = value; }

        /// <summary>
        /// This matches OldApprLevyAllw in bounds. It has its own column and no link to the rate
        /// fields.
        /// </summary>
        [Column("wp_lvalw")]
        [Display(Name = "Appr. Levy Allw.")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ApprLevyAllw { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ApprLevyAllw' instead.", true)]
        public virtual decimal _wp_lvalw { get => ApprLevyAllw; set => ApprLevyAllw = value; }

        /// <summary>
        /// The post-grad threshold uses the five-digit bounds, so 99999.99 fails because it exceeds
        /// 99999.
        /// </summary>
        [Column("wp_oplthr")]
        [Display(Name = "Old Post Grad Thr")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldPostGradThr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldPostGradThr' instead.", true)]
        public virtual decimal _wp_oplthr { get => OldPostGradThr; set => OldPostGradThr = value; }

        /// <summary>
        /// Percentages share the threshold bounds, so validation alone does not keep this at or
        /// below 100.
        /// </summary>
        [Column("wp_oplper")]
        [Display(Name = "Old Post Grad %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldPostGradPercentage { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldPostGradPercentage' instead.", true)]
        public virtual decimal _wp_oplper { get => OldPostGradPercentage; set => OldPostGradPercentage = value; }

        /// <summary>
        /// This is a separate column from OldPostGradThr with identical bounds.
        /// </summary>
        [Column("wp_plthr")]
        [Display(Name = "New Post Grad Thr")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewPostGradThr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewPostGradThr' instead.", true)]
        public virtual decimal _wp_plthr { get => NewPostGradThr; set => NewPostGradThr = value; }

        /// <summary>
        /// This has the same bounds as OldPostGradPercentage. Each percentage is validated on its
        /// own.
        /// </summary>
        [Column("wp_plper")]
        [Display(Name = "New Post Grad %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewPostGradPercentage { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewPostGradPercentage' instead.", true)]
        public virtual decimal _wp_plper { get => NewPostGradPercentage; set => NewPostGradPercentage = value; }

        /// <summary>
        /// This flag is stored and validated with no reference to OldEaOverValue. The value below
        /// keeps whatever it holds whether the flag is true or false.
        /// </summary>
        [Column("wp_oeaovr")]
        [Display(Name = "Old EA overridden")]
        public virtual bool OldEaOverridden { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldEaOverridden' instead.", true)]
        public virtual bool _wp_oeaovr { get => OldEaOverridden; set => OldEaOverridden = value; }

        /// <summary>
        /// Twelve-digit bounds apply, so a value of 0 passes even when the flag above is true.
        /// </summary>
        [Column("wp_oeaovv")]
        [Display(Name = "Old EA over. value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldEaOverValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldEaOverValue' instead.", true)]
        public virtual decimal _wp_oeaovv { get => OldEaOverValue; set => OldEaOverValue = value; }

        /// <summary>
        /// As with the Old pair, this flag does not constrain NewEaOverValue in this class.
        /// </summary>
        [Column("wp_eaovr")]
        [Display(Name = "New EA overridden")]
        public virtual bool NewEaOverridden { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewEaOverridden' instead.", true)]
        public virtual bool _wp_eaovr { get => NewEaOverridden; set => NewEaOverridden = value; }

        /// <summary>
        /// This is validated against the twelve-digit bounds regardless of NewEaOverridden.
        /// </summary>
        [Column("wp_eaovv")]
        [Display(Name = "New EA over. value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewEaOverValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewEaOverValue' instead.", true)]
        public virtual decimal _wp_eaovv { get => NewEaOverValue; set => NewEaOverValue = value; }

        /// <summary>
        /// Twelve-digit bounds apply here, so -100000000000 fails and 999999999999 passes.
        /// </summary>
        [Column("wp_oeaer")]
        [Display(Name = "Old ER's NIC Limit")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldErsNicLimit { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldErsNicLimit' instead.", true)]
        public virtual decimal _wp_oeaer { get => OldErsNicLimit; set => OldErsNicLimit = value; }

        /// <summary>
        /// This is a separate column from OldErsNicLimit with identical bounds.
        /// </summary>
        [Column("wp_eaaer")]
        [Display(Name = "New ER's NIC Limit")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewErsNicLimit { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewErsNicLimit' instead.", true)]
        public virtual decimal _wp_eaaer { get => NewErsNicLimit; set => NewErsNicLimit = value; }

        /// <summary>
        /// This flag and OldLevyOverValue are independent columns. Neither property reads the
        /// other.
        /// </summary>
        [Column("wp_olvovr")]
        [Display(Name = "Old Levy overridden")]
        public virtual bool OldLevyOverridden { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldLevyOverridden' instead.", true)]
        public virtual bool _wp_olvovr { get => OldLevyOverridden; set => OldLevyOverridden = value; }

        /// <summary>
        /// This is stored and checked against twelve-digit bounds whatever OldLevyOverridden holds.
        /// </summary>
        [Column("wp_olvovv")]
        [Display(Name = "Old Levy over. value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldLevyOverValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldLevyOverValue' instead.", true)]
        public virtual decimal _wp_olvovv { get => OldLevyOverValue; set => OldLevyOverValue = value; }

        /// <summary>
        /// It pairs by name with NewLevyOvrValue, but the class enforces no link between them.
        /// </summary>
        [Column("wp_lvovr")]
        [Display(Name = "New Levy overridden")]
        public virtual bool NewLevyOverridden { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewLevyOverridden' instead.", true)]
        public virtual bool _wp_lvovr { get => NewLevyOverridden; set => NewLevyOverridden = value; }

        /// <summary>
        /// The twelve-digit bounds match the other override values in this class.
        /// </summary>
        [Column("wp_lvovv")]
        [Display(Name = "New Levy ovr. value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewLevyOvrValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewLevyOvrValue' instead.", true)]
        public virtual decimal _wp_lvovv { get => NewLevyOvrValue; set => NewLevyOvrValue = value; }

        /// <summary>
        /// This is the only range in this class with a lower bound of zero. For example, -1 fails,
        /// 0 and 9 pass, and 9.5 fails because it exceeds 9.
        /// </summary>
        [Column("wp_holpayd")]
        [Display(Name = "Hol. Avg. Days")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HolAverageDays { get; set; }
        /// <summary>
        /// Forwards to HolAverageDays. A value written through reflection is subject to the same 0
        /// to 9 check when validation runs on HolAverageDays.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HolAverageDays' instead.", true)]
        public virtual decimal _wp_holpayd { get => HolAverageDays; set => HolAverageDays = value; }

        /// <summary>
        /// A plain flag column with no attached rule, so both values pass validation.
        /// </summary>
        [Column("wp_offpay")]
        [Display(Name = "Allow off-pay. workers")]
        public virtual bool AllowOffPayWorkers { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AllowOffPayWorkers' instead.", true)]
        public virtual bool _wp_offpay { get => AllowOffPayWorkers; set => AllowOffPayWorkers = value; }

        /// <summary>
        /// This percentage uses the five-digit bounds, not a 0 to 100 range, so 150 passes
        /// validation.
        /// </summary>
        [Column("wp_otrmr1a")]
        [Display(Name = "Old Class 1A %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldClass1aPercentage { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldClass1aPercentage' instead.", true)]
        public virtual decimal _wp_otrmr1a { get => OldClass1aPercentage; set => OldClass1aPercentage = value; }

        /// <summary>
        /// The threshold amounts here use the twelve-digit bounds rather than the five-digit ones
        /// used by the loan thresholds. A figure such as 250000 therefore passes.
        /// </summary>
        [Column("wp_otrmthr")]
        [Display(Name = "Old Term. Thresh.")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldTermThresh { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldTermThresh' instead.", true)]
        public virtual decimal _wp_otrmthr { get => OldTermThresh; set => OldTermThresh = value; }

        /// <summary>
        /// This has the same twelve-digit bounds as OldTermThresh. It is a separate column.
        /// </summary>
        [Column("wp_otstthr")]
        [Display(Name = "Old Test. Thresh.")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldTestThresh { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldTestThresh' instead.", true)]
        public virtual decimal _wp_otstthr { get => OldTestThresh; set => OldTestThresh = value; }

        /// <summary>
        /// This mirrors OldClass1aPercentage in bounds. Each is stored in its own column.
        /// </summary>
        [Column("wp_trmr1a")]
        [Display(Name = "Class 1A %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Class1aPercentage { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Class1aPercentage' instead.", true)]
        public virtual decimal _wp_trmr1a { get => Class1aPercentage; set => Class1aPercentage = value; }

        /// <summary>
        /// Twelve-digit bounds apply, so 1000000000000 fails.
        /// </summary>
        [Column("wp_trmthr")]
        [Display(Name = "Term. Thresh.")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TermThresh { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TermThresh' instead.", true)]
        public virtual decimal _wp_trmthr { get => TermThresh; set => TermThresh = value; }

        /// <summary>
        /// This matches TermThresh in bounds. No ordering between the two is checked.
        /// </summary>
        [Column("wp_tstthr")]
        [Display(Name = "Test. Thresh.")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TestThresh { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TestThresh' instead.", true)]
        public virtual decimal _wp_tstthr { get => TestThresh; set => TestThresh = value; }

        /// <summary>
        /// The -9 to 99 bounds allow up to 99, so 100 fails and 0 passes. A negative count down to
        /// -9 also passes validation.
        /// </summary>
        [Column("wp_retarc")]
        [Display(Name = "EOY archive retain years")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EoyArchiveRetainYears { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EoyArchiveRetainYears' instead.", true)]
        public virtual decimal _wp_retarc { get => EoyArchiveRetainYears; set => EoyArchiveRetainYears = value; }

        /// <summary>
        /// The five-digit bounds match the plan 2 loan thresholds. For example, 99999 passes and
        /// 100000 fails.
        /// </summary>
        [Column("wp_oslthr4")]
        [Display(Name = "Old student loan 4 threshold")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldStudentLoan4Threshold { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldStudentLoan4Threshold' instead.", true)]
        public virtual decimal _wp_oslthr4 { get => OldStudentLoan4Threshold; set => OldStudentLoan4Threshold = value; }

        /// <summary>
        /// The percentage shares the threshold bounds, so -9999 through 99999 all pass validation.
        /// </summary>
        [Column("wp_oslper4")]
        [Display(Name = "Old student loan 4 %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldStudentLoan4Percentage { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldStudentLoan4Percentage' instead.", true)]
        public virtual decimal _wp_oslper4 { get => OldStudentLoan4Percentage; set => OldStudentLoan4Percentage = value; }

        /// <summary>
        /// This is a separate column from OldStudentLoan4Threshold with identical bounds.
        /// </summary>
        [Column("wp_slthr4")]
        [Display(Name = "New student loan 4 threshold")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewStudentLoan4Threshold { get; set; }
        /// <summary>
        /// Forwards to NewStudentLoan4Threshold. As with every alias in this class, NotMapped keeps
        /// it out of the database model.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NewStudentLoan4Threshold' instead.", true)]
        public virtual decimal _wp_slthr4 { get => NewStudentLoan4Threshold; set => NewStudentLoan4Threshold = value; }
    }
}
