/*
 * Maps one payroll employee row of the "wname" table to an Entity Framework entity, with each
 * mapped property bound to its column by attributes. Every mapped property except the last has a
 * compile-time-blocked alias named after its raw column. The three-argument constructor attaches
 * the owning CompanyDatabase and can fill default values and a new record id. PreSave copies the
 * employee reference onto related correspondence and archive rows, but only those the context has
 * already loaded. CopyRecord wraps the current instance in a PayrollEmployeeCopyRecordRequest.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Migrations;
using System.Diagnostics;
using System.Linq.Expressions;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("wname")]
    [DebuggerDisplay("PayrollEmployee [EmployeeReference={EmployeeReference}, Surname={Surname}, Forenames={Forenames}]")]
    public partial class PayrollEmployee : CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as the Table attribute and GetDatabaseTableName, so a change of
        /// table name has to be made in all three places or instance and static lookups will
        /// disagree.
        /// </summary>
        public override string GetTableName()
        {
            return "wname";
        }

        /// <summary>
        /// Static counterpart of GetTableName for callers that have no instance yet.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wname";
        }

        /// <summary>
        /// Parameterless constructor, which Entity Framework needs to build entities from query
        /// results. It sets nothing, so strings stay null, decimals 0 and dates null until loaded
        /// or assigned.
        /// </summary>
        public PayrollEmployee()
        {
        }

        /// <summary>
        /// Builds a record bound to a context. For example, new PayrollEmployee(ctx, true, false)
        /// returns a record with blank defaults, a fresh PwxUniqueId and timestamps, but the
        /// RecordId left as it was.
        /// </summary>
        public PayrollEmployee(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional calls, so SetDefaultValues and
            // SetNewRecordId run with ParentContext already set.
            ParentContext 	= parentContext;
            if (setDefaultValues)	SetDefaultValues();
            if (setRecordNewId)		SetNewRecordId();
        }

        /// <summary>
        /// Blanks the string columns and stamps identity and audit values. Decimal, BirthDate,
        /// StartDate and LeaveDate properties are not touched, so on a fresh instance they keep 0
        /// or null. On an instance that has already been used, they keep whatever they held.
        /// </summary>
        public void SetDefaultValues()
        {
            // A chained assignment evaluates right to left, so every property in the chain
            // receives the same empty string as TaxCode.
            this.EmployeeReference = 
			this.Surname = 
			this.Forenames = 
			this.DirFlag = 
			this.LvrStatus = 
			this.HolIndicator = 
			this.HolLastPeriod = 
			this.DeptCostCode = 
			this.TaxCode = "";

            // These two are the only string columns given a non-empty default; every other string
            // in this method ends up as "".
            this.Wk1Mth1Flag = "N";
            this.NiCode = "A";

            // The required text columns set above (EmployeeReference, Surname, Forenames, TaxCode)
            // and Sex in this chain start as empty strings, not null, so callers must still supply
            // real values.
            this.NatInsNumber = 
			this.Sex = 
			this.Payee = 
			this.BankSortCode = 
			this.BankAccountNumber = 
			this.AutopayCode = 
			this.PayFrequency = 
			this.OvrFlag = 
			this.Title = 
			this.AddressLine1 = 
			this.AddressLine2 = 
			this.AddressLine3 = 
			this.AddressLine4 = 
			this.AddressLine5 = 
			this.PostCode = 
			this.Key1Field = 
			this.Key2Field = 
			this.Key3Field = 
			this.Key4Field = 
			this.NewEmployeeFlag = 
			this.Memo = 
			this.BuildingSocietyRollNumber = 
			this.PayrollGroupCode = 
			this.CreationTime = 
			this.CreationUser = 
			this.AmendmentTime = 
			this.AmendmentUser = 
			this.CurrentScon = 
			this.PreviousScon1 = 
			this.PreviousScon2 = 
			this.PreviousScon3 = 
			this.Taxpayer = 
			this.EmployeeSnapshotFilename = 
			this.DefaultNominalProjectCode = 
			this.DefaultNominalDepartmentCode = 
			this.TaxCodeAtPrevPeriod = 
			this.Week1AtPrevPeriod = 
			this.OfficeNumberPrevEmp = 
			this.OfficeReferencePreviousEmp = 
			this.FinalTaxCodePreviousEmp = 
			this.Wk1Mth1PreviousEmp = 
			this.PassportNumber = 
			this.PreviousPrdEmployeeReference = 
			this.PwxDepartmentCode = "";

            // Filled between the two blank-string chains, so PwxUniqueId is the only non-empty
            // identity value this method sets.
            this.PwxUniqueId = GetPwxGuid();
            // A second chain is needed because the first ended before PwxUniqueId; these three
            // columns also start as "".
            this.LatePayeReason = 
			this.CountryOfAddress = 
			this.PlaceOfWork = "";

            // Creation and last-modified dates each come from a separate call to Now(), so a new
            // record starts with both set to the moment of construction.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // RecordStatus starts at 1 for every record built through SetDefaultValues.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Pushes key values from the employee into child rows before saving. IsLoaded is tested
        /// first, and &amp;&amp; short-circuits, so the virtual navigation property is only read
        /// when EF already holds that collection. Saving an employee therefore never pulls its
        /// children from the database. Rows that were not loaded keep their old values.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // The null test covers a collection that EF reports as loaded but that holds no
            // instance.
            if (context.Entry(this).Collection(p => p.SalesCorrespHistories).IsLoaded && this.SalesCorrespHistories != null)
            {
                // Runs on every loaded history row at each save, so the stamped values below are
                // reapplied even when they are already correct.
                foreach (SalesCorrespHistory oSalesCorrespHistory in this.SalesCorrespHistories)
                {
                    // ETSM KEYFIELD TOP 8 CHARS ALWAYS CONTAINS THE EMPLOYEE REF
                    oSalesCorrespHistory.KeyField = this.___InsertText(this.EmployeeReference, oSalesCorrespHistory.KeyField, 0, 8);
                    // ModuleCode and ModuleFunction are overwritten unconditionally, so values set
                    // by a caller on a loaded history row are replaced at save time.
                    oSalesCorrespHistory.ModuleCode = "W";
                    oSalesCorrespHistory.ModuleFunction = 3;
                }
            }

            // Same loaded-only guard as above, applied to the archive collection.
            if (context.Entry(this).Collection(p => p.PayrollEeMainArchives).IsLoaded && this.PayrollEeMainArchives != null)
            {
                foreach (PayrollEeMainArchive oPayrollEeMainArchive1 in this.PayrollEeMainArchives)
                {
                    // Keeps each loaded archive row's EmployeeReference equal to the parent's. If
                    // EmployeeReference is changed, only the archive rows that are in memory
                    // follow it.
                    oPayrollEeMainArchive1.EmployeeReference = this.EmployeeReference;
                }
            }
        }

        /// <summary>
        /// Overwrites RecordId with the result of NewId() every time it is called. The constructor
        /// calls it only when setRecordNewId is true.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId 	= this.NewId();
        }

        /// <summary>
        /// Creates no copy itself; it returns a request object holding a reference to this
        /// instance.
        /// </summary>
        public PayrollEmployeeCopyRecordRequest CopyRecord()
        {
            return new PayrollEmployeeCopyRecordRequest(this);
        }

        /// <summary>
        /// Column binds the property to wn_ref, Display supplies the UI label, and OperaRequired
        /// carries the message and the text data type used when the value is missing.
        /// </summary>
        [Column("wn_ref"), Display(Name = "Employee Reference"), OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }
        /// <summary>
        /// NotMapped keeps EF from treating the alias as a column. Obsolete with error set to true
        /// makes any use a compile error pointing to EmployeeReference. Every alias below follows
        /// the same pattern.
        /// </summary>
        [NotMapped, Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _wn_ref { get; set; }

        [Column("wn_surname"), Display(Name = "Surname"), OperaRequired(ErrorMessage = "Surname must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Surname { get; set; }
        [NotMapped, Obsolete("Use property 'Surname' instead.", true)]
        public virtual string _wn_surname { get; set; }

        [Column("wn_forenam"), Display(Name = "Forenames"), OperaRequired(ErrorMessage = "Forenames must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Forenames { get; set; }
        [NotMapped, Obsolete("Use property 'Forenames' instead.", true)]
        public virtual string _wn_forenam { get; set; }

        [Column("wn_dirctr"), Display(Name = "Dir.Flag")]
        public virtual string DirFlag { get; set; }
        [NotMapped, Obsolete("Use property 'DirFlag' instead.", true)]
        public virtual string _wn_dirctr { get; set; }

        [Column("wn_lvr"), Display(Name = "Lvr.Status")]
        public virtual string LvrStatus { get; set; }
        [NotMapped, Obsolete("Use property 'LvrStatus' instead.", true)]
        public virtual string _wn_lvr { get; set; }

        [Column("wn_holidtp"), Display(Name = "Hol.Indicator")]
        public virtual string HolIndicator { get; set; }
        [NotMapped, Obsolete("Use property 'HolIndicator' instead.", true)]
        public virtual string _wn_holidtp { get; set; }

        [Column("wn_holidlp"), Display(Name = "Hol.Last Period")]
        public virtual string HolLastPeriod { get; set; }
        [NotMapped, Obsolete("Use property 'HolLastPeriod' instead.", true)]
        public virtual string _wn_holidlp { get; set; }

        [Column("wn_cstcde"), Display(Name = "Dept/Cost Code")]
        public virtual string DeptCostCode { get; set; }
        [NotMapped, Obsolete("Use property 'DeptCostCode' instead.", true)]
        public virtual string _wn_cstcde { get; set; }

        /// <summary>
        /// TaxCode is required text, yet SetDefaultValues blanks it and leaves Wk1Mth1Flag, the
        /// next column, as "N".
        /// </summary>
        [Column("wn_taxcde"), Display(Name = "Tax Code"), OperaRequired(ErrorMessage = "Tax Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string TaxCode { get; set; }
        [NotMapped, Obsolete("Use property 'TaxCode' instead.", true)]
        public virtual string _wn_taxcde { get; set; }

        [Column("wn_wk1flg"), Display(Name = "Wk1/Mth1 Flag")]
        public virtual string Wk1Mth1Flag { get; set; }
        [NotMapped, Obsolete("Use property 'Wk1Mth1Flag' instead.", true)]
        public virtual string _wn_wk1flg { get; set; }

        [Column("wn_nicde"), Display(Name = "NI Code")]
        public virtual string NiCode { get; set; }
        [NotMapped, Obsolete("Use property 'NiCode' instead.", true)]
        public virtual string _wn_nicde { get; set; }

        [Column("wn_ninum"), Display(Name = "Nat.Ins.No.")]
        public virtual string NatInsNumber { get; set; }
        [NotMapped, Obsolete("Use property 'NatInsNumber' instead.", true)]
        public virtual string _wn_ninum { get; set; }

        /// <summary>
        /// Sex is marked required here but is defaulted to "" in the second blanking chain.
        /// </summary>
        [Column("wn_sex"), Display(Name = "Sex"), OperaRequired(ErrorMessage = "Sex must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Sex { get; set; }
        [NotMapped, Obsolete("Use property 'Sex' instead.", true)]
        public virtual string _wn_sex { get; set; }

        [Column("wn_payee"), Display(Name = "Payee")]
        public virtual string Payee { get; set; }
        [NotMapped, Obsolete("Use property 'Payee' instead.", true)]
        public virtual string _wn_payee { get; set; }

        [Column("wn_bksort"), Display(Name = "Bank Sort Code")]
        public virtual string BankSortCode { get; set; }
        [NotMapped, Obsolete("Use property 'BankSortCode' instead.", true)]
        public virtual string _wn_bksort { get; set; }

        [Column("wn_bankacn"), Display(Name = "Bank Account Number")]
        public virtual string BankAccountNumber { get; set; }
        [NotMapped, Obsolete("Use property 'BankAccountNumber' instead.", true)]
        public virtual string _wn_bankacn { get; set; }

        [Column("wn_atpycd"), Display(Name = "Autopay Code")]
        public virtual string AutopayCode { get; set; }
        [NotMapped, Obsolete("Use property 'AutopayCode' instead.", true)]
        public virtual string _wn_atpycd { get; set; }

        /// <summary>
        /// Range parses both string bounds as decimal and accepts values between them inclusive.
        /// For example, 99999999 passes, while 100000000 and -10000000 fail with the shared
        /// out-of-range message.
        /// </summary>
        [Column("wn_chqno"), Display(Name = "Cheque Number"), Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ChequeNumber { get; set; }
        [NotMapped, Obsolete("Use property 'ChequeNumber' instead.", true)]
        public virtual decimal _wn_chqno { get; set; }

        /// <summary>
        /// Money-style totals here and below share the bounds -999999999 to 9999999999. For
        /// example, 12345.67 passes, while 10000000000 fails.
        /// </summary>
        [Column("wn_lelval"), Display(Name = "Lower Earnings Limit"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LowerEarningsLimit { get; set; }
        [NotMapped, Obsolete("Use property 'LowerEarningsLimit' instead.", true)]
        public virtual decimal _wn_lelval { get; set; }

        /// <summary>
        /// Period number checked against -9 to 99 inclusive. For example, 12 passes and 100 fails.
        /// </summary>
        [Column("wn_dirstpd"), Display(Name = "Dir.Start Period"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DirStartPeriod { get; set; }
        [NotMapped, Obsolete("Use property 'DirStartPeriod' instead.", true)]
        public virtual decimal _wn_dirstpd { get; set; }

        [Column("wn_payfrq"), Display(Name = "Pay Frequency")]
        public virtual string PayFrequency { get; set; }
        [NotMapped, Obsolete("Use property 'PayFrequency' instead.", true)]
        public virtual string _wn_payfrq { get; set; }

        /// <summary>
        /// Nullable, so a missing birth date is stored as NULL rather than a placeholder date.
        /// SetDefaultValues does not set it.
        /// </summary>
        [Column("wn_birth"), Display(Name = "Birth Date")]
        public virtual DateTime? BirthDate { get; set; }
        [NotMapped, Obsolete("Use property 'BirthDate' instead.", true)]
        public virtual DateTime? _wn_birth { get; set; }

        /// <summary>
        /// Unlike the text fields, StartDate's OperaRequired uses the date data type, and
        /// SetDefaultValues leaves it null, so it must be assigned separately on new records.
        /// </summary>
        [Column("wn_startdt"), Display(Name = "Start Date"), OperaRequired(ErrorMessage = "Start Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime? StartDate { get; set; }
        [NotMapped, Obsolete("Use property 'StartDate' instead.", true)]
        public virtual DateTime? _wn_startdt { get; set; }

        /// <summary>
        /// Nullable and never set by SetDefaultValues.
        /// </summary>
        [Column("wn_leavdt"), Display(Name = "Leave Date")]
        public virtual DateTime? LeaveDate { get; set; }
        [NotMapped, Obsolete("Use property 'LeaveDate' instead.", true)]
        public virtual DateTime? _wn_leavdt { get; set; }

        /// <summary>
        /// Both previous-employment totals share the wide money range, so negative figures down to
        /// -999999999 are accepted.
        /// </summary>
        [Column("wn_grsprv"), Display(Name = "Gross Pay Prev. Emp."), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GrossPayPreviousEmp { get; set; }
        [NotMapped, Obsolete("Use property 'GrossPayPreviousEmp' instead.", true)]
        public virtual decimal _wn_grsprv { get; set; }

        [Column("wn_taxprv"), Display(Name = "Tax Paid  Prev. Emp."), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxPaidPreviousEmp { get; set; }
        [NotMapped, Obsolete("Use property 'TaxPaidPreviousEmp' instead.", true)]
        public virtual decimal _wn_taxprv { get; set; }

        [Column("wn_ovride"), Display(Name = "Ovr.Flag")]
        public virtual string OvrFlag { get; set; }
        [NotMapped, Obsolete("Use property 'OvrFlag' instead.", true)]
        public virtual string _wn_ovride { get; set; }

        [Column("wn_title"), Display(Name = "Title")]
        public virtual string Title { get; set; }
        [NotMapped, Obsolete("Use property 'Title' instead.", true)]
        public virtual string _wn_title { get; set; }

        /// <summary>
        /// Same -9 to 99 range as DirStartPeriod.
        /// </summary>
        [Column("wn_lvrpd"), Display(Name = "Lvr.Period"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LvrPeriod { get; set; }
        [NotMapped, Obsolete("Use property 'LvrPeriod' instead.", true)]
        public virtual decimal _wn_lvrpd { get; set; }

        [Column("wn_addrs1"), Display(Name = "Address Line 1")]
        public virtual string AddressLine1 { get; set; }
        [NotMapped, Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual string _wn_addrs1 { get; set; }

        [Column("wn_addrs2"), Display(Name = "Address Line 2")]
        public virtual string AddressLine2 { get; set; }
        [NotMapped, Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual string _wn_addrs2 { get; set; }

        [Column("wn_addrs3"), Display(Name = "Address Line 3")]
        public virtual string AddressLine3 { get; set; }
        [NotMapped, Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual string _wn_addrs3 { get; set; }

        [Column("wn_addrs4"), Display(Name = "Address Line 4")]
        public virtual string AddressLine4 { get; set; }
        [NotMapped, Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual string _wn_addrs4 { get; set; }

        [Column("wn_addrs5"), Display(Name = "Address Line 5")]
        public virtual string AddressLine5 { get; set; }
        [NotMapped, Obsolete("Use property 'AddressLine5' instead.", true)]
        public virtual string _wn_addrs5 { get; set; }

        [Column("wn_pstcde"), Display(Name = "Post Code")]
        public virtual string PostCode { get; set; }
        [NotMapped, Obsolete("Use property 'PostCode' instead.", true)]
        public virtual string _wn_pstcde { get; set; }

        /// <summary>
        /// The four key fields are blanked by SetDefaultValues and are not touched by PreSave; only
        /// the related history rows' KeyField is rewritten there.
        /// </summary>
        [Column("wn_key1"), Display(Name = "Key 1 Field")]
        public virtual string Key1Field { get; set; }
        [NotMapped, Obsolete("Use property 'Key1Field' instead.", true)]
        public virtual string _wn_key1 { get; set; }

        [Column("wn_key2"), Display(Name = "Key 2 Field")]
        public virtual string Key2Field { get; set; }
        [NotMapped, Obsolete("Use property 'Key2Field' instead.", true)]
        public virtual string _wn_key2 { get; set; }

        [Column("wn_key3"), Display(Name = "Key 3 Field")]
        public virtual string Key3Field { get; set; }
        [NotMapped, Obsolete("Use property 'Key3Field' instead.", true)]
        public virtual string _wn_key3 { get; set; }

        [Column("wn_key4"), Display(Name = "Key 4 Field")]
        public virtual string Key4Field { get; set; }
        [NotMapped, Obsolete("Use property 'Key4Field' instead.", true)]
        public virtual string _wn_key4 { get; set; }

        [Column("wn_new"), Display(Name = "New Employee Flag")]
        public virtual string NewEmployeeFlag { get; set; }
        [NotMapped, Obsolete("Use property 'NewEmployeeFlag' instead.", true)]
        public virtual string _wn_new { get; set; }

        /// <summary>
        /// Day counts use narrower ranges than the money totals: -99 to 999 here, so 365 passes and
        /// 1000 fails.
        /// </summary>
        [Column("wn_totsspd"), Display(Name = "TD SSP Days"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateSspDays { get; set; }
        [NotMapped, Obsolete("Use property 'ToDateSspDays' instead.", true)]
        public virtual decimal _wn_totsspd { get; set; }

        /// <summary>
        /// Range -999 to 9999.
        /// </summary>
        [Column("wn_totabs"), Display(Name = "TD Abs Days"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateAbsDays { get; set; }
        [NotMapped, Obsolete("Use property 'ToDateAbsDays' instead.", true)]
        public virtual decimal _wn_totabs { get; set; }

        /// <summary>
        /// The to-date totals from here down share the -999999999 to 9999999999 range and are left
        /// untouched by SetDefaultValues.
        /// </summary>
        [Column("wn_tgrspay"), Display(Name = "TD Taxable Pay"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateTaxablePay { get; set; }
        [NotMapped, Obsolete("Use property 'ToDateTaxablePay' instead.", true)]
        public virtual decimal _wn_tgrspay { get; set; }

        [Column("wn_tottax"), Display(Name = "TD Tax Paid"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateTaxPaid { get; set; }
        [NotMapped, Obsolete("Use property 'ToDateTaxPaid' instead.", true)]
        public virtual decimal _wn_tottax { get; set; }

        [Column("wn_totpens"), Display(Name = "TD Pension Paid"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDatePensionPaid { get; set; }
        [NotMapped, Obsolete("Use property 'ToDatePensionPaid' instead.", true)]
        public virtual decimal _wn_totpens { get; set; }

        [Column("wn_totsspr"), Display(Name = "TD SSP Received"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateSspReceived { get; set; }
        [NotMapped, Obsolete("Use property 'ToDateSspReceived' instead.", true)]
        public virtual decimal _wn_totsspr { get; set; }

        [Column("wn_totsmp"), Display(Name = "TD SMP Received"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateSmpReceived { get; set; }
        [NotMapped, Obsolete("Use property 'ToDateSmpReceived' instead.", true)]
        public virtual decimal _wn_totsmp { get; set; }

        [Column("wn_totchrt"), Display(Name = "TD Charity Paid"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDateCharityPaid { get; set; }
        [NotMapped, Obsolete("Use property 'ToDateCharityPaid' instead.", true)]
        public virtual decimal _wn_totchrt { get; set; }

        [Column("wn_totpenl"), Display(Name = "TD Pensionable"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToDatePensionable { get; set; }
        [NotMapped, Obsolete("Use property 'ToDatePensionable' instead.", true)]
        public virtual decimal _wn_totpenl { get; set; }

        /// <summary>
        /// Unlike every other mapped property here, ThisPeriodGrossPay has no obsolete column-named
        /// alias after it.
        /// </summary>
        [Column("wn_totpay"), Display(Name = "TP Gross Pay"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodGrossPay { get; set; }
    }
}
