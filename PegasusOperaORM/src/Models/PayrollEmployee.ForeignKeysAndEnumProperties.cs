/*
 * Maps a payroll employee's database row to navigation properties for related records and to typed
 * and labelled views of its coded columns. The navigation properties link the employee to related
 * payroll, personnel and sales records for Entity Framework. The NotMapped enum properties
 * translate short string or numeric codes such as "S", "L" or 2 into enum members and back. Each
 * enum property has a matching DisplayText getter that turns the same code into a label for
 * screens. Getters test the codes in an if-else chain and fall back to an unknown member or an
 * empty string. Setters write the code back through a switch with no default, so a value without a
 * case leaves the column unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    public partial class PayrollEmployee : CoreModelClass
    {

        #region Foreign Key Relationships : Actual fields in Database

        // Realtionships ;
        [Display(Name = "Collection of Payroll NICs")]
        public virtual ICollection<PayrollNic> PayrollNics { get; set; }
        /// <summary>
        /// Collection navigations are declared virtual so that Entity Framework can override them
        /// in proxy classes for lazy loading or change tracking when proxies are enabled.
        /// </summary>
        [Display(Name = "Collection of Emp Pension Details")]
        public virtual ICollection<PayrollEmpPensionDetail> PayrollEmpPensionDetails { get; set; }
        [Display(Name = "Collection of SMP Emp Details")]
        public virtual ICollection<PayrollSmpEmpDetail> PayrollSmpEmpDetails { get; set; }
        [Display(Name = "Collection of Pater/Adopt Emp Detls")]
        public virtual ICollection<PayrollPaterAdoptEmpDetl> PayrollPaterAdoptEmpDetls { get; set; }
        [Display(Name = "Collection of SSP Employee QDs")]
        public virtual ICollection<PayrollSspEmployeeQualifyingDay> PayrollSspEmployeeQualifyingDays { get; set; }
        [Display(Name = "Collection of SSP Emp Daily Details")]
        public virtual ICollection<PayrollSspEmpDailyDetail> PayrollSspEmpDailyDetails { get; set; }
        [Display(Name = "Collection of Emp Tax Credits")]
        public virtual ICollection<PayrollEmpTaxCredit> PayrollEmpTaxCredits { get; set; }
        [Display(Name = "Collection of Histories")]
        public virtual ICollection<PayrollHistory> PayrollHistories { get; set; }
        [Display(Name = "Collection of Transaction Histories")]
        public virtual ICollection<PayrollTransactionHistory> PayrollTransactionHistories { get; set; }
        /// <summary>
        /// Single-reference navigations such as this one point to at most one related entity,
        /// unlike the collections above, and stay null until they are loaded or assigned.
        /// </summary>
        [Display(Name = "Emp. Auto Enrol")]
        public virtual PayrollEmpAutoEnrol PayrollEmpAutoEnrol { get; set; }
        [Display(Name = "Employee Contact")]
        public virtual PayrollEmployeeContact PayrollEmployeeContact { get; set; }
        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<PayrollTransaction> PayrollTransactions { get; set; }
        [Display(Name = "Collection of Company Car Benefits")]
        public virtual ICollection<PayrollCompanyCarBenefit> PayrollCompanyCarBenefits { get; set; }
        [Display(Name = "Collection of Corresp. Histories")]
        public virtual ICollection<SalesCorrespHistory> SalesCorrespHistories { get; set; }
        [Display(Name = "Collection of EE Main Archives")]
        public virtual ICollection<PayrollEeMainArchive> PayrollEeMainArchives { get; set; }
        /// <summary>
        /// This navigation is named Employee rather than after its type, so includes and queries
        /// must use the name Employee.
        /// </summary>
        [Display(Name = "Personnel Employee")]
        public virtual PersonnelEmployee Employee { get; set; }
        /// <summary>
        /// Likewise this navigation is exposed as BankAccount although its type is
        /// PayrollBankDetail.
        /// </summary>
        [Display(Name = "Bank Detail")]
        public virtual PayrollBankDetail BankAccount { get; set; }
        [Display(Name = "Group")]
        public virtual PayrollGroup PayrollGroup { get; set; }
        [Display(Name = "Option")]
        public virtual PayrollOption PayrollOption { get; set; }
        [Display(Name = "Profile")]
        public virtual PayrollProfile PayrollProfile { get; set; }
        #endregion
        #region NotMapped Enum properties : No Actual fields in database

        /// <summary>
        /// NotMapped keeps Entity Framework from creating a column for this enum, so its value
        /// lives entirely in RecordStatus.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            // Reads RecordStatus as a 16-bit code: 1 gives Active, 2 Deleted and 3 Transaction,
            // and anything else, such as 0, gives UnknownType.
            get
            {
                // The casts give the local codes a 16-bit type for the comparisons below; they are
                // plain numbers, not enum members.
                var Active = (System.Int16)1;
                var Deleted = (Int16)2;
                var Transaction = (Int16)3;
                if (RecordStatus == Active) return RecordStatusTypes.Active;
                else
                    if (RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                else
                        if (RecordStatus == Transaction) return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted have cases. Assigning Transaction or UnknownType leaves
            // RecordStatus as it was, so reading the property back can still return the earlier
            // status.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Dir.Flag")]
        public PayrollEmployeeDirFlagEnums DirFlagEnum
        {
            get
            {
                // Codes are trimmed before comparison, so a padded value such as "S " still
                // matches "S" and a run of spaces counts as Standard. DirFlag must not be null,
                // because Trim is called on it.
                if (DirFlag.Trim() == "") return PayrollEmployeeDirFlagEnums.Standard;
                else
                    if (DirFlag.Trim() == "S") return PayrollEmployeeDirFlagEnums.PaymentOnAccount;
                else
                        if (DirFlag.Trim() == "T") return PayrollEmployeeDirFlagEnums.Special;
                else
                    return PayrollEmployeeDirFlagEnums.Unknown;
            }
            // Writes the single-letter code without padding. Unknown has no case, so assigning it
            // keeps the previous DirFlag. For example, PaymentOnAccount stores "S", and reading it
            // back gives PaymentOnAccount.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeDirFlagEnums.PaymentOnAccount:
                        DirFlag = "S";
                        break;
                    case PayrollEmployeeDirFlagEnums.Special:
                        DirFlag = "T";
                        break;
                    case PayrollEmployeeDirFlagEnums.Standard:
                        DirFlag = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only label for the same DirFlag codes the enum getter tests, in the same order; an
        /// unrecognised code yields an empty string rather than a label.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Dir.Flag")]
        public virtual string DirFlagDisplayText
        {
            get
            {
                // These branches must stay in step with DirFlagEnum: a new code needs a branch in
                // both places, or the label and the enum will disagree.
                if (DirFlag.Trim() == "") return "Standard";
                else
                    if (DirFlag.Trim() == "S") return "Payment  on Account";
                else
                        if (DirFlag.Trim() == "T") return "Special";
                else
                    return "";
            }
        }

        /// <summary>
        /// Maps the leaver status code to one of seven known members; a blank code means the
        /// employee has not left.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Lvr.Status")]
        public PayrollEmployeeLvrStatusEnums LvrStatusEnum
        {
            get
            {
                // Each branch trims LvrStatus again before comparing, so a padded code such as "L
                // " resolves to LeaverThisPeriod. A letter outside L, D, H, I, R and X gives
                // Unknown.
                if (LvrStatus.Trim() == "") return PayrollEmployeeLvrStatusEnums.NotLeft;
                else
                    if (LvrStatus.Trim() == "L") return PayrollEmployeeLvrStatusEnums.LeaverThisPeriod;
                else
                        if (LvrStatus.Trim() == "D") return PayrollEmployeeLvrStatusEnums.EmployeeHasLeft;
                else
                            if (LvrStatus.Trim() == "H") return PayrollEmployeeLvrStatusEnums.EmployeeLeftInPreviousYearDetailsAreRetainedForReporting;
                else
                                if (LvrStatus.Trim() == "I") return PayrollEmployeeLvrStatusEnums.InterimLeaver;
                else
                                    if (LvrStatus.Trim() == "R") return PayrollEmployeeLvrStatusEnums.EmployeeHasBeenReInstated;
                else
                                        if (LvrStatus.Trim() == "X") return PayrollEmployeeLvrStatusEnums.EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate;
                else
                    return PayrollEmployeeLvrStatusEnums.Unknown;
            }
            // Every member except Unknown has a case, so each recognised status round-trips. For
            // example, setting InterimLeaver stores "I", which the getter reads back as
            // InterimLeaver.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeLvrStatusEnums.NotLeft:
                        LvrStatus = "";
                        break;
                    case PayrollEmployeeLvrStatusEnums.LeaverThisPeriod:
                        LvrStatus = "L";
                        break;
                    case PayrollEmployeeLvrStatusEnums.EmployeeHasLeft:
                        LvrStatus = "D";
                        break;
                    case PayrollEmployeeLvrStatusEnums.EmployeeLeftInPreviousYearDetailsAreRetainedForReporting:
                        LvrStatus = "H";
                        break;
                    case PayrollEmployeeLvrStatusEnums.InterimLeaver:
                        LvrStatus = "I";
                        break;
                    case PayrollEmployeeLvrStatusEnums.EmployeeHasBeenReInstated:
                        LvrStatus = "R";
                        break;
                    case PayrollEmployeeLvrStatusEnums.EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate:
                        LvrStatus = "X";
                        break;
                }
            }
        }

        /// <summary>
        /// Long-form label for the leaver code. The branches mirror LvrStatusEnum one for one, and
        /// unknown codes show as an empty string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Lvr.Status")]
        public virtual string LvrStatusDisplayText
        {
            get
            {
                if (LvrStatus.Trim() == "") return "Not Left";
                else
                    if (LvrStatus.Trim() == "L") return "Leaver this period";
                else
                        if (LvrStatus.Trim() == "D") return "Employee has left";
                else
                            if (LvrStatus.Trim() == "H") return "Employee left in previous year, details are retained for reporting";
                else
                                if (LvrStatus.Trim() == "I") return "Interim leaver";
                else
                                    if (LvrStatus.Trim() == "R") return "Employee has been re-instated";
                else
                                        if (LvrStatus.Trim() == "X") return "Employee has left, details will be erased from file on the next update";
                else
                    return "";
            }
        }
        /// <summary>
        /// Two stored codes mean no: blank maps to the member named no, and "N" maps to No. The
        /// enum keeps a difference that the display text hides.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Wk1/Mth1 Flag")]
        public PayrollEmployeeWk1Mth1FlagEnums Wk1Mth1FlagEnum
        {
            get
            {
                if (Wk1Mth1Flag.Trim() == "") return PayrollEmployeeWk1Mth1FlagEnums.no;
                else
                    if (Wk1Mth1Flag.Trim() == "N") return PayrollEmployeeWk1Mth1FlagEnums.No;
                else
                        if (Wk1Mth1Flag.Trim() == "Y") return PayrollEmployeeWk1Mth1FlagEnums.Yes;
                else
                    return PayrollEmployeeWk1Mth1FlagEnums.Unknown;
            }
            // Writing back keeps that split: No stores "N" while no stores an empty string, so
            // pick the member that matches the code the column should hold. Unknown leaves the
            // column unchanged.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeWk1Mth1FlagEnums.No:
                        Wk1Mth1Flag = "N";
                        break;
                    case PayrollEmployeeWk1Mth1FlagEnums.Yes:
                        Wk1Mth1Flag = "Y";
                        break;
                    case PayrollEmployeeWk1Mth1FlagEnums.no:
                        Wk1Mth1Flag = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Both blank and "N" display as No, so two different stored codes produce the same label.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Wk1/Mth1 Flag")]
        public virtual string Wk1Mth1FlagDisplayText
        {
            get
            {
                if (Wk1Mth1Flag.Trim() == "") return "No";
                else
                    if (Wk1Mth1Flag.Trim() == "N") return "No";
                else
                        if (Wk1Mth1Flag.Trim() == "Y") return "Yes";
                else
                    return "";
            }
        }

        /// <summary>
        /// Maps the Sex column to Female, Male or Unknown.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Sex")]
        public PayrollEmployeeSexEnums SexEnum
        {
            get
            {
                // Unlike the flags above, Sex is compared without trimming, so only an exact "F"
                // or "M" matches. A null Sex falls through to Unknown rather than throwing,
                // because string equality accepts null.
                if (Sex == "F") return PayrollEmployeeSexEnums.Female;
                else
                    if (Sex == "M") return PayrollEmployeeSexEnums.Male;
                else
                    return PayrollEmployeeSexEnums.Unknown;
            }
            // Unknown has no case, so assigning it does not clear an existing Sex value.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeSexEnums.Male:
                        Sex = "M";
                        break;
                    case PayrollEmployeeSexEnums.Female:
                        Sex = "F";
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same exact comparison as SexEnum; any other value, including null, shows as an
        /// empty string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Sex")]
        public virtual string SexDisplayText
        {
            get
            {
                if (Sex == "F") return "Female";
                else
                    if (Sex == "M") return "Male";
                else
                    return "";
            }
        }

        /// <summary>
        /// The codes mix digits and letters and are compared as trimmed text. A blank column reads
        /// as NotPaid rather than Unknown.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Pay Frequency")]
        public PayrollEmployeePayFrequencyEnums PayFrequencyEnum
        {
            get
            {
                if (PayFrequency.Trim() == "") return PayrollEmployeePayFrequencyEnums.NotPaid;
                else
                    if (PayFrequency.Trim() == "2") return PayrollEmployeePayFrequencyEnums.TwoWeekly;
                else
                        if (PayFrequency.Trim() == "4") return PayrollEmployeePayFrequencyEnums.FourWeekly;
                else
                            if (PayFrequency.Trim() == "M") return PayrollEmployeePayFrequencyEnums.Monthly;
                else
                                if (PayFrequency.Trim() == "W") return PayrollEmployeePayFrequencyEnums.Weekly;
                else
                    return PayrollEmployeePayFrequencyEnums.Unknown;
            }
            // All five frequencies have cases, so each one round-trips. For example, Monthly
            // stores "M" and reads back as Monthly.
            set
            {
                switch (value)
                {
                    case PayrollEmployeePayFrequencyEnums.TwoWeekly:
                        PayFrequency = "2";
                        break;
                    case PayrollEmployeePayFrequencyEnums.FourWeekly:
                        PayFrequency = "4";
                        break;
                    case PayrollEmployeePayFrequencyEnums.Monthly:
                        PayFrequency = "M";
                        break;
                    case PayrollEmployeePayFrequencyEnums.NotPaid:
                        PayFrequency = "";
                        break;
                    case PayrollEmployeePayFrequencyEnums.Weekly:
                        PayFrequency = "W";
                        break;
                }
            }
        }

        /// <summary>
        /// The labels use hyphenated forms such as "2-Weekly"; an unrecognised code shows as an
        /// empty string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Pay Frequency")]
        public virtual string PayFrequencyDisplayText
        {
            get
            {
                if (PayFrequency.Trim() == "") return "Not Paid";
                else
                    if (PayFrequency.Trim() == "2") return "2-Weekly";
                else
                        if (PayFrequency.Trim() == "4") return "4-Weekly";
                else
                            if (PayFrequency.Trim() == "M") return "Monthly";
                else
                                if (PayFrequency.Trim() == "W") return "Weekly";
                else
                    return "";
            }
        }

        /// <summary>
        /// Blank gives Neither, "B" BothNIAndTax, "T" Tax and "I" NI. NI is stored as "I", so any
        /// other letter, including "N", reads as Unknown.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Ovr.Flag")]
        public PayrollEmployeeOvrFlagEnums OvrFlagEnum
        {
            get
            {
                if (OvrFlag.Trim() == "") return PayrollEmployeeOvrFlagEnums.Neither;
                else
                    if (OvrFlag.Trim() == "B") return PayrollEmployeeOvrFlagEnums.BothNIAndTax;
                else
                        if (OvrFlag.Trim() == "T") return PayrollEmployeeOvrFlagEnums.Tax;
                else
                            if (OvrFlag.Trim() == "I") return PayrollEmployeeOvrFlagEnums.NI;
                else
                    return PayrollEmployeeOvrFlagEnums.Unknown;
            }
            // Every member except Unknown is written back, and Neither sets the column to an empty
            // string.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeOvrFlagEnums.Neither:
                        OvrFlag = "";
                        break;
                    case PayrollEmployeeOvrFlagEnums.BothNIAndTax:
                        OvrFlag = "B";
                        break;
                    case PayrollEmployeeOvrFlagEnums.Tax:
                        OvrFlag = "T";
                        break;
                    case PayrollEmployeeOvrFlagEnums.NI:
                        OvrFlag = "I";
                        break;
                }
            }
        }

        /// <summary>
        /// Label counterpart of OvrFlagEnum with the same four codes; other codes show as an empty
        /// string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Ovr.Flag")]
        public virtual string OvrFlagDisplayText
        {
            get
            {
                if (OvrFlag.Trim() == "") return "Neither";
                else
                    if (OvrFlag.Trim() == "B") return "Both NI and Tax";
                else
                        if (OvrFlag.Trim() == "T") return "Tax";
                else
                            if (OvrFlag.Trim() == "I") return "NI";
                else
                    return "";
            }
        }

        /// <summary>
        /// Uses the same three-way scheme as Wk1Mth1FlagEnum: blank maps to no, "N" to No and "Y"
        /// to Yes, after trimming.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "New Employee Flag")]
        public PayrollEmployeeNewEmployeeFlagEnums NewEmployeeFlagEnum
        {
            get
            {
                if (NewEmployeeFlag.Trim() == "") return PayrollEmployeeNewEmployeeFlagEnums.no;
                else
                    if (NewEmployeeFlag.Trim() == "N") return PayrollEmployeeNewEmployeeFlagEnums.No;
                else
                        if (NewEmployeeFlag.Trim() == "Y") return PayrollEmployeeNewEmployeeFlagEnums.Yes;
                else
                    return PayrollEmployeeNewEmployeeFlagEnums.Unknown;
            }
            // no writes an empty string and No writes "N". Both display as No but are different
            // stored codes.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeNewEmployeeFlagEnums.No:
                        NewEmployeeFlag = "N";
                        break;
                    case PayrollEmployeeNewEmployeeFlagEnums.Yes:
                        NewEmployeeFlag = "Y";
                        break;
                    case PayrollEmployeeNewEmployeeFlagEnums.no:
                        NewEmployeeFlag = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Blank and "N" both show as No, and "Y" shows as Yes; anything else shows as an empty
        /// string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "New Employee Flag")]
        public virtual string NewEmployeeFlagDisplayText
        {
            get
            {
                if (NewEmployeeFlag.Trim() == "") return "No";
                else
                    if (NewEmployeeFlag.Trim() == "N") return "No";
                else
                        if (NewEmployeeFlag.Trim() == "Y") return "Yes";
                else
                    return "";
            }
        }

        /// <summary>
        /// Reads the Taxpayer column, not a column named after the property. Blank means the rest
        /// of the UK, "S" Scottish and "C" Welsh.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Scottish Code Prefix")] //Scottish code prefix
        public PayrollEmployeeScottishCodePrefixEnums ScottishCodePrefixEnum
        {
            get
            {
                if (Taxpayer.Trim() == "") return PayrollEmployeeScottishCodePrefixEnums.rUKTaxPayer;
                else
                    if (Taxpayer.Trim() == "S") return PayrollEmployeeScottishCodePrefixEnums.ScottishTaxpayer;
                else
                        if (Taxpayer.Trim() == "C") return PayrollEmployeeScottishCodePrefixEnums.WelshTaxpayer;
                else
                    return PayrollEmployeeScottishCodePrefixEnums.Unknown;
            }
            // Unknown has no case. For example, assigning WelshTaxpayer stores "C", which reads
            // back as WelshTaxpayer.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeScottishCodePrefixEnums.ScottishTaxpayer:
                        Taxpayer = "S";
                        break;
                    case PayrollEmployeeScottishCodePrefixEnums.rUKTaxPayer:
                        Taxpayer = "";
                        break;
                    case PayrollEmployeeScottishCodePrefixEnums.WelshTaxpayer:
                        Taxpayer = "C";
                        break;
                }
            }
        }

        /// <summary>
        /// The label mirrors ScottishCodePrefixEnum over the same Taxpayer codes; an unrecognised
        /// code gives an empty string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Scottish Code Prefix")] //Scottish code prefix
        public virtual string ScottishCodePrefixDisplayText
        {
            get
            {
                if (Taxpayer.Trim() == "") return "Rest of UK Tax Payer";
                else
                    if (Taxpayer.Trim() == "S") return "Scottish Taxpayer";
                else
                        if (Taxpayer.Trim() == "C") return "Welsh Taxpayer";
                else
                    return "";
            }
        }

        /// <summary>
        /// Applies the same blank/N/Y split as the other yes-no flags to Week1AtPrevPeriod.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Week 1 AT Prev Period")]
        public PayrollEmployeeWeek1AtPrevPeriodEnums Week1AtPrevPeriodEnum
        {
            get
            {
                if (Week1AtPrevPeriod.Trim() == "") return PayrollEmployeeWeek1AtPrevPeriodEnums.no;
                else
                    if (Week1AtPrevPeriod.Trim() == "N") return PayrollEmployeeWeek1AtPrevPeriodEnums.No;
                else
                        if (Week1AtPrevPeriod.Trim() == "Y") return PayrollEmployeeWeek1AtPrevPeriodEnums.Yes;
                else
                    return PayrollEmployeeWeek1AtPrevPeriodEnums.Unknown;
            }
            // As with the other yes-no flags, no and No store different codes: an empty string and
            // "N".
            set
            {
                switch (value)
                {
                    case PayrollEmployeeWeek1AtPrevPeriodEnums.No:
                        Week1AtPrevPeriod = "N";
                        break;
                    case PayrollEmployeeWeek1AtPrevPeriodEnums.Yes:
                        Week1AtPrevPeriod = "Y";
                        break;
                    case PayrollEmployeeWeek1AtPrevPeriodEnums.no:
                        Week1AtPrevPeriod = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Blank and "N" both show as No, so the label cannot tell the two stored codes apart.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Week 1 AT Prev Period")]
        public virtual string Week1AtPrevPeriodDisplayText
        {
            get
            {
                if (Week1AtPrevPeriod.Trim() == "") return "No";
                else
                    if (Week1AtPrevPeriod.Trim() == "N") return "No";
                else
                        if (Week1AtPrevPeriod.Trim() == "Y") return "Yes";
                else
                    return "";
            }
        }

        /// <summary>
        /// This is a numeric code, so there is no trimming: 0 gives NotProvided, 1 Provided, 2
        /// Required and 3 PreviousPay. Any other number gives Unknown.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "P45 Status Prev. emp.")]
        public PayrollEmployeeP45StatusPreviousEmpEnums P45StatusPreviousEmpEnum
        {
            get
            {
                if (P45StatusPreviousEmp == 0) return PayrollEmployeeP45StatusPreviousEmpEnums.NotProvided;
                else
                    if (P45StatusPreviousEmp == 1) return PayrollEmployeeP45StatusPreviousEmpEnums.Provided;
                else
                        if (P45StatusPreviousEmp == 2) return PayrollEmployeeP45StatusPreviousEmpEnums.Required;
                else
                            if (P45StatusPreviousEmp == 3) return PayrollEmployeeP45StatusPreviousEmpEnums.PreviousPay;
                else
                    return PayrollEmployeeP45StatusPreviousEmpEnums.Unknown;
            }
            // Writes the inverse of the getter's mapping. For example, Required stores 2 and
            // NotProvided stores 0; Unknown leaves the number unchanged.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeP45StatusPreviousEmpEnums.Provided:
                        P45StatusPreviousEmp = 1;
                        break;
                    case PayrollEmployeeP45StatusPreviousEmpEnums.Required:
                        P45StatusPreviousEmp = 2;
                        break;
                    case PayrollEmployeeP45StatusPreviousEmpEnums.PreviousPay:
                        P45StatusPreviousEmp = 3;
                        break;
                    case PayrollEmployeeP45StatusPreviousEmpEnums.NotProvided:
                        P45StatusPreviousEmp = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Label for the same numeric codes; numbers outside 0 to 3 show as an empty string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "P45 Status Prev. emp.")]
        public virtual string P45StatusPreviousEmpDisplayText
        {
            get
            {
                if (P45StatusPreviousEmp == 0) return "Not Provided";
                else
                    if (P45StatusPreviousEmp == 1) return "Provided";
                else
                        if (P45StatusPreviousEmp == 2) return "Required";
                else
                            if (P45StatusPreviousEmp == 3) return "Previous Pay";
                else
                    return "";
            }
        }

        /// <summary>
        /// The numeric codes 0, 1 and 2 stand for statement classes A, B and C in that order, so a
        /// stored 1 reads as B. Other numbers give Unknown.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "P46 Statement class Prev.Emp.")]
        public PayrollEmployeeP46StatementClassPreviousEmpEnums P46StatementClassPreviousEmpEnum
        {
            get
            {
                if (P46StatementClassPreviousEmp == 0) return PayrollEmployeeP46StatementClassPreviousEmpEnums.A;
                else
                    if (P46StatementClassPreviousEmp == 1) return PayrollEmployeeP46StatementClassPreviousEmpEnums.B;
                else
                        if (P46StatementClassPreviousEmp == 2) return PayrollEmployeeP46StatementClassPreviousEmpEnums.C;
                else
                    return PayrollEmployeeP46StatementClassPreviousEmpEnums.Unknown;
            }
            // Writes the inverse mapping; Unknown leaves the stored number unchanged.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeP46StatementClassPreviousEmpEnums.B:
                        P46StatementClassPreviousEmp = 1;
                        break;
                    case PayrollEmployeeP46StatementClassPreviousEmpEnums.C:
                        P46StatementClassPreviousEmp = 2;
                        break;
                    case PayrollEmployeeP46StatementClassPreviousEmpEnums.A:
                        P46StatementClassPreviousEmp = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// The label is the class letter alone, matching the enum member name; other numbers give
        /// an empty string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "P46 Statement class Prev.Emp.")]
        public virtual string P46StatementClassPreviousEmpDisplayText
        {
            get
            {
                if (P46StatementClassPreviousEmp == 0) return "A";
                else
                    if (P46StatementClassPreviousEmp == 1) return "B";
                else
                        if (P46StatementClassPreviousEmp == 2) return "C";
                else
                    return "";
            }
        }

        /// <summary>
        /// Applies the same blank/N/Y scheme, after trimming, to the Wk1Mth1PreviousEmp column.
        /// </summary>
        [ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Display(Name = "Wk1/Mth1 Prev. Emp.")]
        public PayrollEmployeeWk1Mth1PreviousEmpEnums Wk1Mth1PreviousEmpEnum
        {
            get
            {
                if (Wk1Mth1PreviousEmp.Trim() == "") return PayrollEmployeeWk1Mth1PreviousEmpEnums.no;
                else
                    if (Wk1Mth1PreviousEmp.Trim() == "N") return PayrollEmployeeWk1Mth1PreviousEmpEnums.No;
                else
                        if (Wk1Mth1PreviousEmp.Trim() == "Y") return PayrollEmployeeWk1Mth1PreviousEmpEnums.Yes;
                else
                    return PayrollEmployeeWk1Mth1PreviousEmpEnums.Unknown;
            }
            // no empties the column while No stores "N"; Unknown changes nothing.
            set
            {
                switch (value)
                {
                    case PayrollEmployeeWk1Mth1PreviousEmpEnums.No:
                        Wk1Mth1PreviousEmp = "N";
                        break;
                    case PayrollEmployeeWk1Mth1PreviousEmpEnums.Yes:
                        Wk1Mth1PreviousEmp = "Y";
                        break;
                    case PayrollEmployeeWk1Mth1PreviousEmpEnums.no:
                        Wk1Mth1PreviousEmp = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Blank and "N" both display as No, "Y" displays as Yes, and other codes display nothing.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Wk1/Mth1 Prev. Emp.")]
        public virtual string Wk1Mth1PreviousEmpDisplayText
        {
            get
            {
                if (Wk1Mth1PreviousEmp.Trim() == "") return "No";
                else
                    if (Wk1Mth1PreviousEmp.Trim() == "N") return "No";
                else
                        if (Wk1Mth1PreviousEmp.Trim() == "Y") return "Yes";
                else
                    return "";
            }
        }

        #endregion

    }

}
