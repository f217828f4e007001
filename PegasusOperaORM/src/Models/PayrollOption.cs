/*
 * Maps one row of the wparm table to an Entity Framework entity that holds a company's payroll
 * options: bool switches, decimal periods and limits with Range bounds, nominal ledger and cost
 * centre codes, bank details and NI table dates. Entity Framework builds instances through the
 * parameterless constructor. Code creating a new record uses the three-argument constructor, which
 * stores the context and can then fill defaults and a fresh id, in that order. SetDefaultValues
 * and SetNewRecordId get the timestamps and id from the Now and NewId helpers, and each touches
 * fields the other leaves alone. Every mapped property has an underscore alias that keeps the raw
 * column name and can't be used.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    
    [Table("wparm")]
    [DebuggerDisplay("PayrollOption [PayrollGroupCode={PayrollGroupCode}]")]
    public partial class PayrollOption : CoreModelClass
    {
        /// <summary>
        /// Must return the same name as the Table attribute and GetDatabaseTableName, so
        /// per-instance and static lookups reach the same table.
        /// </summary>
        public override string GetTableName()
        {
            // A plain literal rather than a read of the Table attribute, so renaming the table
            // means editing this string as well.
            return "wparm";
        }

        /// <summary>
        /// Static form of GetTableName, for callers that have no instance. Keep all three "wparm"
        /// spellings in step.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wparm";
        }
        
        /// <summary>
        /// Leaves every property at its CLR default: strings null, decimals 0, bools false, dates
        /// null. Entity Framework needs a parameterless constructor to build rows it reads from the
        /// database, so this one must stay.
        /// </summary>
        public PayrollOption()
        {
        }
        
        /// <summary>
        /// Sets ParentContext before either optional step runs. Defaults are applied before the
        /// identifier, and SetDefaultValues never assigns RecordId, so the new id is not
        /// overwritten. Passing false for both gives an object with only the context set, and its
        /// strings stay null.
        /// </summary>
        public PayrollOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The stored context is kept on the object for its lifetime, whatever the two flags
            // below are set to.
            ParentContext = parentContext;
            
            // With this flag true and the next false, for example new PayrollOption(ctx, true,
            // false), strings are empty and RecordStatus is 1, but RecordId keeps whatever value
            // it had after construction.
            if (setDefaultValues)
                SetDefaultValues();
            
            // With only this flag true, the record gets an id but keeps null strings, zero
            // decimals and unset audit dates, because none of those are assigned by
            // SetNewRecordId.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets every string column shown here to an empty string rather than null, and sets the
        /// non-zero numeric and flag defaults. Decimal columns not listed, such as the NI
        /// thresholds, periods and limits, keep 0, and the nullable NI table dates stay null.
        /// Calling this on a loaded record overwrites its values and resets both audit dates.
        /// </summary>
        public void SetDefaultValues()
        {
            // Empty strings rather than null mean code reading these properties on a defaulted
            // record can compare or trim them without a null check.
            PayPeriods = "";
            PayeReference = "";
            TaxDistrict = "";
            EconNumber = "";
            NominalAccountCodeEmployersNi = "";
            NominalAccountCodeEmployeesNi = "";
            NominalAccountPaye = "";
            NominalAccountEmployersComp = "";
            NominalAccountEmployeesComp = "";
            NominalAccountCodeContra = "";
            NominalAccountCodeSuspense = "";
            // The default is empty, not six digits, so a real sort code has to be set before the
            // value can match the [0-9]{6} pattern declared on the property. The account number
            // below is in the same position with its eight-digit pattern.
            CompanyBankSortCode = "";
            CmpyBankAccountNumber = "";
            NewEmergTaxCode = "";
            PermittedPayMethds = "";
            // The NI year numbers are strings and get "", while the matching week and month
            // numbers are decimals and are not set here, so they stay 0.
            YearNumberOldNi = "";
            YearNumberNewNi = "";
            DefaultCostCentreCode = "";
            // BacsFlag is text, not a bool like the other flags, so its default is an empty string
            // rather than false.
            BacsFlag = "";
            CmpyBankAccName = "";
            BobsStatmntNarr = "";
            BobsPaymentReference = "";
            RoundingNominalLedgerAccountCode = "";
            EmployersPensNominalLedgerCreAccountCode = "";
            HolidayNominalLedgerCreAccountCode = "";
            NominalLedgerCompanyCode = "";
            EmployerNiCostCentreCode = "";
            EmployersAndEmployeesNiCc = "";
            PayeCostCentreCode = "";
            EmployersCompCostCentre = "";
            EmployersAndEmployeesCompCc = "";
            ContraCostCentreCode = "";
            SuspenseCostCentreCode = "";
            RoundingCostCentreCode = "";
            EmployersPensCreCostCentreCode = "";
            HolNominalLedgerCreCostCentreCode = "";
            // The mask codes are reset here along with the other nominal ledger codes, so a
            // defaulted record starts with no mask.
            NominalLedgerMaskCodes = "";
            // The debugger display shows this property, so a new record appears there with an
            // empty group code.
            PayrollGroupCode = "";
            // Text columns for the year-end return are emptied here. None of them gets a non-empty
            // default.
            DssEoyPermitNo = "";
            DssEoyCode = "";
            DefaultScon = "";
            HolidayPayList = "";
            NominalLedgerJournalType = "";
            NominalLedgerJournalSource = "";
            NominalLedgerExportPath = "";
            P32ConsolidationCompanyCode = "";
            AccountsOfficeReference = "";
            BacsVolIdIrish = "";
            BacsAutIdIrish = "";
            BacsBulkListTemplateReference = "";
            CmecReference = "";
            // The old emergency tax code is reset together with the new one set earlier, so
            // neither keeps a value from before the call.
            OldEmergTaxCode = "";
            // These history and limit defaults are set here only. The parameterless constructor
            // leaves them at 0.
            PssPayslipHistoryPeriods = 997;
            // The pension group code and payment source both start empty, and nothing in this
            // method links them.
            PensionGroupCode = "";
            PensionPaymentSrc = "";
            // A default of 4. A record built with the parameterless constructor and later saved
            // without this call keeps 0 here.
            PssP60HistoryYears = 4;
            // A pointer default of 1, not 0. It is set only through SetDefaultValues.
            PensionProviderLink = PayrollOptionPensionProviderLinkCodes.None;
            PensionPayCode = "";
            // The only bool set to true. Every other flag on a defaulted record starts false.
            IncludeEmployeeAddressInRti = true;
            SendersEmailAddress = "";
            SendersEmailName = "";
            // Three pointers default to 2, and the three percentage limits after them default to
            // 50. These values are set only here.
            UkBrPointer2 = 2;
            ScotBrPointer1 = 2;
            ScotBrPointer2 = 2;
            TaxRegulatoryPercentageLimit2 = 50;
            ScotTaxRegulatoryPercentageLimit1 = 50;
            ScotTaxRegulatoryPercentageLimit2 = 50;
            // The Scottish emergency tax codes are reset in the same way as the UK ones above.
            NewScotEtCode = "";
            OldScotEtCode = "";
            // Retention defaults to 1 year. A record that skips SetDefaultValues keeps 0.
            EoyArchiveRetainYears = 1;
            // Both student loan values are set together here. A record built without defaults has
            // 0 for each.
            NewStudentLoan5Percentage = 9;
            NewStudentLoan5Threshold = 25000;
            // Now() is called twice, so the creation and modified stamps can differ by the time
            // between the two calls.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 is set for every defaulted record. The record id is not touched here,
            // so SetNewRecordId must be called separately when a fresh identifier is needed.
            RecordStatus = 1;
        }
        
        /// <summary>
        /// Replaces any existing RecordId. Calling it on a loaded record gives it a new identity.
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId is the only field changed. RecordStatus and both audit dates stay as they
            // were, so a loaded record given a new id keeps its old creation date.
            RecordId = NewId();
        }
        
        /// <summary>
        /// Wraps this instance in a copy request. The request is given the live object, so changes
        /// made to this record after the call are made to the object the request was given.
        /// </summary>
        public PayrollOptionCopyRecordRequest CopyRecord()
        {
            return new PayrollOptionCopyRecordRequest(this);
        }
        
        /// <summary>
        /// Each mapped property pairs Column, which fixes the database name, with Display, which
        /// gives the label. Renaming a C# property keeps the mapping because Column still holds the
        /// column name. CompFlag starts false on every record, defaulted or not, because
        /// SetDefaultValues sets no value for it.
        /// </summary>
        [Column("wp_comp")]
        [Display(Name = "COMP Flag")]
        public virtual bool CompFlag { get; set; }
        /// <summary>
        /// Each underscore alias keeps the raw column name. NotMapped stops Entity Framework from
        /// treating it as a second column. Obsolete with error set to true turns any use of it into
        /// a compile error that points to the named property. The same pattern repeats for every
        /// alias below.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'CompFlag' instead.", true)]
        public virtual bool _wp_comp { get; set; }
        
        /// <summary>
        /// This flag and the NI one below are the other COMP switches. Like CompFlag, they start
        /// false.
        /// </summary>
        [Column("wp_comper")]
        [Display(Name = "COMP ERS pays EES")]
        public virtual bool CompEmployersPaysEmployees { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CompEmployersPaysEmployees' instead.", true)]
        public virtual bool _wp_comper { get; set; }
        
        [Column("wp_compnil")]
        [Display(Name = "COMP NI LEL and UEL")]
        public virtual bool CompNiLelAndUel { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CompNiLelAndUel' instead.", true)]
        public virtual bool _wp_compnil { get; set; }
        
        /// <summary>
        /// Set only by callers. Neither constructor nor SetDefaultValues assigns it, so new records
        /// start with false.
        /// </summary>
        [Column("wp_analdep")]
        [Display(Name = "Departments")]
        public virtual bool Departments { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'Departments' instead.", true)]
        public virtual bool _wp_analdep { get; set; }
        
        /// <summary>
        /// The only range here with a lower bound of 0. Every other Range below allows negative
        /// values.
        /// </summary>
        [Column("wp_wkdhol")]
        [Display(Name = "Company Hols. Weeks")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CompanyHolsWeeks { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CompanyHolsWeeks' instead.", true)]
        public virtual decimal _wp_wkdhol { get; set; }
        
        /// <summary>
        /// Text, not a number. SetDefaultValues empties it, so a defaulted record has no pay
        /// periods listed.
        /// </summary>
        [Column("wp_payperd")]
        [Display(Name = "Pay Periods")]
        public virtual string PayPeriods { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'PayPeriods' instead.", true)]
        public virtual string _wp_payperd { get; set; }
        
        /// <summary>
        /// False on a new record. Nothing in this class sets it.
        /// </summary>
        [Column("wp_hrsdorm")]
        [Display(Name = "Hours & Minutes")]
        public virtual bool HoursAndMinutes { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'HoursAndMinutes' instead.", true)]
        public virtual bool _wp_hrsdorm { get; set; }
        
        /// <summary>
        /// Accepts -999999999 through 9999999999, so 12345.67 passes and -1000000000 fails when the
        /// Range attribute is checked. Left at 0 by SetDefaultValues.
        /// </summary>
        [Column("wp_lelval")]
        [Display(Name = "LEL for Pension Calc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LelForPensionCalculation { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'LelForPensionCalculation' instead.", true)]
        public virtual decimal _wp_lelval { get; set; }
        
        /// <summary>
        /// Same bounds as the lower limit above. The two are not checked against each other, so an
        /// upper value below the lower one still passes.
        /// </summary>
        [Column("wp_uelpen")]
        [Display(Name = "UEL for Pension Calc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UelForPensionCalculation { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'UelForPensionCalculation' instead.", true)]
        public virtual decimal _wp_uelpen { get; set; }
        
        /// <summary>
        /// Same wide Range as the pension limits. 0 is inside it, so a defaulted record passes.
        /// </summary>
        [Column("wp_charity")]
        [Display(Name = "Max. Charity")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxCharity { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'MaxCharity' instead.", true)]
        public virtual decimal _wp_charity { get; set; }
        
        /// <summary>
        /// Defaults to 0 and shares the wide bounds used for the money limits in this class.
        /// </summary>
        [Column("wp_taxrbat")]
        [Display(Name = "Max Tax Refund")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxTaxRefund { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'MaxTaxRefund' instead.", true)]
        public virtual decimal _wp_taxrbat { get; set; }
        
        /// <summary>
        /// Emptied by SetDefaultValues along with the tax district and ECON number that follow.
        /// </summary>
        [Column("wp_payeref")]
        [Display(Name = "PAYE Reference")]
        public virtual string PayeReference { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'PayeReference' instead.", true)]
        public virtual string _wp_payeref { get; set; }
        
        [Column("wp_taxdist")]
        [Display(Name = "Tax District")]
        public virtual string TaxDistrict { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'TaxDistrict' instead.", true)]
        public virtual string _wp_taxdist { get; set; }
        
        [Column("wp_cononum")]
        [Display(Name = "ECON Number")]
        public virtual string EconNumber { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'EconNumber' instead.", true)]
        public virtual string _wp_cononum { get; set; }
        
        /// <summary>
        /// Range -99 through 999, so 120 passes and 1000 fails. Left at 0 by the defaults.
        /// </summary>
        [Column("wp_summpp")]
        [Display(Name = "History Periods")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HistoryPeriods { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'HistoryPeriods' instead.", true)]
        public virtual decimal _wp_summpp { get; set; }
        
        /// <summary>
        /// A separate column from PssPayslipHistoryPeriods, which SetDefaultValues sets to 997.
        /// This one stays 0 on a defaulted record.
        /// </summary>
        [Column("wp_slippp")]
        [Display(Name = "Payslip Hist. Pers.")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PayslipHistPers { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'PayslipHistPers' instead.", true)]
        public virtual decimal _wp_slippp { get; set; }
        
        /// <summary>
        /// Range -9 through 99, so period 12 passes and 100 fails. Both this and the previous
        /// period start at 0.
        /// </summary>
        [Column("wp_tperiod")]
        [Display(Name = "Current Period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrentPeriod { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CurrentPeriod' instead.", true)]
        public virtual decimal _wp_tperiod { get; set; }
        
        [Column("wp_lperiod")]
        [Display(Name = "Previous Period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PreviousPeriod { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'PreviousPeriod' instead.", true)]
        public virtual decimal _wp_lperiod { get; set; }
        
        /// <summary>
        /// The nominal account codes from here through the suspense code are all emptied by
        /// SetDefaultValues, and no pattern attribute limits their text.
        /// </summary>
        [Column("wp_nlnicst")]
        [Display(Name = "Nominal A/C ERS NI")]
        public virtual string NominalAccountCodeEmployersNi { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NominalAccountCodeEmployersNi' instead.", true)]
        public virtual string _wp_nlnicst { get; set; }
        
        [Column("wp_nlnieer")]
        [Display(Name = "Nominal A/C EES NI")]
        public virtual string NominalAccountCodeEmployeesNi { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NominalAccountCodeEmployeesNi' instead.", true)]
        public virtual string _wp_nlnieer { get; set; }
        
        [Column("wp_nlpaye")]
        [Display(Name = "Nominal A/C PAYE")]
        public virtual string NominalAccountPaye { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NominalAccountPaye' instead.", true)]
        public virtual string _wp_nlpaye { get; set; }
        
        [Column("wp_nlcompr")]
        [Display(Name = "Nominal A/C ERS COMP")]
        public virtual string NominalAccountEmployersComp { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NominalAccountEmployersComp' instead.", true)]
        public virtual string _wp_nlcompr { get; set; }
        
        [Column("wp_nlcompe")]
        [Display(Name = "Nominal A/C EES COMP")]
        public virtual string NominalAccountEmployeesComp { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NominalAccountEmployeesComp' instead.", true)]
        public virtual string _wp_nlcompe { get; set; }
        
        [Column("wp_nlwgcon")]
        [Display(Name = "Nominal A/C Contra")]
        public virtual string NominalAccountCodeContra { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NominalAccountCodeContra' instead.", true)]
        public virtual string _wp_nlwgcon { get; set; }
        
        [Column("wp_nlwgsus")]
        [Display(Name = "Nominal A/C Suspense")]
        public virtual string NominalAccountCodeSuspense { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NominalAccountCodeSuspense' instead.", true)]
        public virtual string _wp_nlwgsus { get; set; }
        
        /// <summary>
        /// Narrow bounds of -9 through 99, shared with the number-of-notes setting below. Both
        /// start at 0.
        /// </summary>
        [Column("wp_nofrmin")]
        [Display(Name = "Minimum Coinage Note")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MinimumCoinageNote { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'MinimumCoinageNote' instead.", true)]
        public virtual decimal _wp_nofrmin { get; set; }
        
        [Column("wp_mimnum")]
        [Display(Name = "Minimum No. of Notes")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MinimumNumberOfNotes { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'MinimumNumberOfNotes' instead.", true)]
        public virtual decimal _wp_mimnum { get; set; }
        
        /// <summary>
        /// Uses the wide money bounds. A defaulted record has a limit of 0.
        /// </summary>
        [Column("wp_chquplm")]
        [Display(Name = "Upper Cheque Limit")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UpperChequeLimit { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'UpperChequeLimit' instead.", true)]
        public virtual decimal _wp_chquplm { get; set; }
        
        /// <summary>
        /// Bounded -9 through 99 and never set by SetDefaultValues, so it starts at 0.
        /// </summary>
        [Column("wp_bsrtpnt")]
        [Display(Name = "Base Rate PAYE Table")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BaseRatePayeTable { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'BaseRatePayeTable' instead.", true)]
        public virtual decimal _wp_bsrtpnt { get; set; }
        
        [Column("wp_bksort")]
        [Display(Name = "Cmpy Bank Sort Code")]
        [OperaRegularExpression("[0-9]{6}", ErrorMessage = "Value of Cmpy Bank Sort Code (CompanyBankSortCode) does not match the required text pattern")]
        public virtual string CompanyBankSortCode { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CompanyBankSortCode' instead.", true)]
        public virtual string _wp_bksort { get; set; }
        
        /// <summary>
        /// The pattern allows eight digits, while the sort code above allows six. SetDefaultValues
        /// gives both the same empty default.
        /// </summary>
        [Column("wp_bkacno")]
        [Display(Name = "Cmpy Bank Account")]
        [OperaRegularExpression("[0-9]{8}", ErrorMessage = "Value of Cmpy Bank Account (CmpyBankAccountNumber) does not match the required text pattern")]
        public virtual string CmpyBankAccountNumber { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CmpyBankAccountNumber' instead.", true)]
        public virtual string _wp_bkacno { get; set; }
        
        /// <summary>
        /// SetDefaultValues also resets OldEmergTaxCode, so both emergency codes start empty
        /// together.
        /// </summary>
        [Column("wp_etcode")]
        [Display(Name = "New emerg. tax code")]
        public virtual string NewEmergTaxCode { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NewEmergTaxCode' instead.", true)]
        public virtual string _wp_etcode { get; set; }
        
        /// <summary>
        /// Text. An empty default leaves the field blank until a caller fills it in.
        /// </summary>
        [Column("wp_paymth")]
        [Display(Name = "Permitted Pay Methds")]
        public virtual string PermittedPayMethds { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'PermittedPayMethds' instead.", true)]
        public virtual string _wp_paymth { get; set; }
        
        /// <summary>
        /// The four LEL and UEL fields from here on accept only -9 through 99, much narrower than
        /// the pension LEL and UEL fields, so 120 fails here but passes there.
        /// </summary>
        [Column("wp_oldlel")]
        [Display(Name = "Old LEL")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldLel { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'OldLel' instead.", true)]
        public virtual decimal _wp_oldlel { get; set; }
        
        [Column("wp_newlel")]
        [Display(Name = "New LEL")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewLel { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NewLel' instead.", true)]
        public virtual decimal _wp_newlel { get; set; }
        
        [Column("wp_olduel")]
        [Display(Name = "Old UEL")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldUel { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'OldUel' instead.", true)]
        public virtual decimal _wp_olduel { get; set; }
        
        [Column("wp_newuel")]
        [Display(Name = "New UEL")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NewUel { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'NewUel' instead.", true)]
        public virtual decimal _wp_newuel { get; set; }
        
        /// <summary>
        /// A nullable date. The database column can be empty, and SetDefaultValues leaves it null.
        /// </summary>
        [Column("wp_olddte")]
        [Display(Name = "Date of Old NI Table")]
        public virtual DateTime? DateOfOldNiTable { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'DateOfOldNiTable' instead.", true)]
        public virtual DateTime? _wp_olddte { get; set; }
        
        /// <summary>
        /// Nullable like the old-table date. Neither constructor gives it a value.
        /// </summary>
        [Column("wp_newdte")]
        [Display(Name = "Date of New NI Table")]
        public virtual DateTime? DateOfNewNiTable { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'DateOfNewNiTable' instead.", true)]
        public virtual DateTime? _wp_newdte { get; set; }
        
        /// <summary>
        /// The week and month numbers for both NI tables share the -9 through 99 bounds and all
        /// start at 0.
        /// </summary>
        [Column("wp_oldweek")]
        [Display(Name = "Week No. Old NI")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WeekNumberOldNi { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'WeekNumberOldNi' instead.", true)]
        public virtual decimal _wp_oldweek { get; set; }
        
        [Column("wp_newweek")]
        [Display(Name = "Week No. New NI")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WeekNumberNewNi { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'WeekNumberNewNi' instead.", true)]
        public virtual decimal _wp_newweek { get; set; }
        
        [Column("wp_oldmth")]
        [Display(Name = "Month No. Old NI")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MonthNumberOldNi { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'MonthNumberOldNi' instead.", true)]
        public virtual decimal _wp_oldmth { get; set; }
        
        [Column("wp_newmth")]
        [Display(Name = "Month No. New NI")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MonthNumberNewNi { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'MonthNumberNewNi' instead.", true)]
        public virtual decimal _wp_newmth { get; set; }
        
        /// <summary>
        /// Text rather than a decimal, unlike the week and month numbers beside it.
        /// </summary>
        [Column("wp_oldyear")]
        [Display(Name = "Year No. Old NI")]
        public virtual string YearNumberOldNi { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'YearNumberOldNi' instead.", true)]
        public virtual string _wp_oldyear { get; set; }
        
        [Column("wp_newyear")]
        [Display(Name = "Year No. New NI")]
        public virtual string YearNumberNewNi { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'YearNumberNewNi' instead.", true)]
        public virtual string _wp_newyear { get; set; }
        
        /// <summary>
        /// Bounds of -999 through 9999, so 9999 passes and 10000 fails. Not set by
        /// SetDefaultValues, so it starts at 0.
        /// </summary>
        [Column("wp_year")]
        [Display(Name = "Current Year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrentYear { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CurrentYear' instead.", true)]
        public virtual decimal _wp_year { get; set; }
        
        /// <summary>
        /// Uses the same -999 through 9999 bounds as CurrentYear and also starts at 0.
        /// </summary>
        [Column("wp_round")]
        [Display(Name = "Rounding Value")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RoundingValue { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'RoundingValue' instead.", true)]
        public virtual decimal _wp_round { get; set; }
        
        /// <summary>
        /// Emptied by SetDefaultValues together with the other cost centre codes.
        /// </summary>
        [Column("wp_costcnt")]
        [Display(Name = "Default Cost Centre")]
        public virtual string DefaultCostCentreCode { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'DefaultCostCentreCode' instead.", true)]
        public virtual string _wp_costcnt { get; set; }
        
        /// <summary>
        /// A string flag, unlike the bool flags at the top of the class, so its default is empty
        /// text rather than false.
        /// </summary>
        [Column("wp_bacs")]
        [Display(Name = "BACS flag")]
        public virtual string BacsFlag { get; set; }
    }

}
