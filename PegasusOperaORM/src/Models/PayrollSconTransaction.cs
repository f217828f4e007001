/*
 * Maps one row of the wscon table to an entity. The entity holds string keys plus decimal NI and
 * earnings totals and carry-forwards, persisted through the column attributes below. The
 * four-argument constructor attaches a CompanyDatabase, then optionally fills defaults and then a
 * fresh RecordId. CopyRecord starts a fluent request that keeps the source entity plus include and
 * exclude lists of Fields. Into copies each selected column onto a target, and
 * AsPayrollSconTransaction builds that target itself, through the source's context when it has
 * one. RecordStatusType translates the stored short status to and from the RecordStatusTypes enum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Collections.Generic;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Binds the class to the wscon table; GetTableName and GetDatabaseTableName return the same
    /// literal, so all three must be kept identical.
    /// </summary>
    [Table("wscon")]
    
    public class PayrollSconTransaction : CoreModelClass
    {
    
        #region end-point implementation
        /// <summary>
        /// Overrides the CoreModelClass member, so code holding only a base-class reference still
        /// gets wscon.
        /// </summary>
        public override string GetTableName() { return "wscon"; }

        /// <summary>
        /// Static twin of GetTableName for callers that have no instance; it returns the same
        /// literal as the Table attribute.
        /// </summary>
        public static string GetDatabaseTableName() { return "wscon"; }
        
        #endregion end-point implementation
     
        #region constructors
        /// <summary>
        /// Leaves every property at its language default: null strings, zero decimals,
        /// DateTime.MinValue dates, RecordStatus 0 (which RecordStatusType reads as UnknownType)
        /// and no ParentContext. No RecordId is assigned here.
        /// </summary>
        public PayrollSconTransaction()
        {
            /* nothing to do */
        }

        /// <summary>
        /// The two flags are independent: (ctx, true, false) gives defaults without a new id, and
        /// (ctx, false, true) gives a new id over language defaults.
        /// </summary>
        public PayrollSconTransaction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Stored first so the context is already in place before the optional steps run, and
            // so AsPayrollSconTransaction can later create copies through the same database.
            this.ParentContext = parentContext;
            
            if (setDefaultValues)
            {
                this.SetDefaultValues();
            }
            
            // Skipping this leaves RecordId at whatever value the base class holds, because no
            // other step here assigns it.
            if (setRecordNewId)
            {
                this.SetNewRecordId();
            }
        }
        #endregion constructors

        #region set by constructor whether values or new id
        /// <summary>
        /// Gives a record non-null strings, timestamps and an active status; the decimal totals are
        /// not touched and keep their current values, zero on a fresh object. Every assignment is
        /// unconditional, so calling this on a loaded record resets its keys and dates too.
        /// </summary>
        public void SetDefaultValues()
        {
            // Empty strings rather than null, so the keys hold a value even before callers fill
            // them in.
            this.EmployeeReference = "";

            this.SconCode = "";

            this.NiCode = "";

            this.NiYear = "";

            this.PayrollGroup = "";

            // Creation and modification dates come from separate base.Now() calls rather than one
            // shared value.
            this.RecordCreationDate = base.Now();

            this.RecordLastModifiedDate = base.Now();

            // 1 is the code RecordStatusType maps to Active, so records given defaults start
            // active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any existing RecordId with the value from base.NewId(), so calling it on a
        /// loaded record gives that object a different identity.
        /// </summary>
        public void SetNewRecordId() { this.RecordId = base.NewId(); }
        #endregion set by constructor whether values or new id

        #region copy object
        /// <summary>
        /// Starts a fluent copy: call WithFields and/or ExceptFields as needed, then finish with
        /// Into(existing) or AsPayrollSconTransaction(). Nothing is copied until one of those two
        /// runs.
        /// </summary>
        public PayrollSconTransaction.PayrollSconTransactionCopyRecordRequest CopyRecord()
        {
            return new PayrollSconTransaction.PayrollSconTransactionCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source entity and the include and exclude lists between the fluent calls. Into
        /// does not change this state, so one request can be finished more than once, for example
        /// into several targets.
        /// </summary>
        public class PayrollSconTransactionCopyRecordRequest
        {
            /// <summary>
            /// Source of every copied value. It is read when Into runs, so edits made to the source
            /// after CopyRecord but before Into are included.
            /// </summary>
            private PayrollSconTransaction ParentEntity { get; set; }

            private PayrollSconTransaction TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means every field is eligible; once it is non-empty, only the listed
            /// fields are copied.
            /// </summary>
            private List<PayrollSconTransaction.Fields> IncludedFields { get; set; } = new List<PayrollSconTransaction.Fields>();

            /// <summary>
            /// Checked before the include list, so a field named in both lists is not copied.
            /// </summary>
            private List<PayrollSconTransaction.Fields> ExcludedFields { get; set; } = new List<PayrollSconTransaction.Fields>();

            public PayrollSconTransactionCopyRecordRequest (PayrollSconTransaction entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Takes one field plus optional extras, so at least one field is always named. The
            /// list is rebuilt, not extended: WithFields(A).WithFields(B) copies only B.
            /// </summary>
            public PayrollSconTransaction.PayrollSconTransactionCopyRecordRequest WithFields(PayrollSconTransaction.Fields field, params PayrollSconTransaction.Fields[] fields)
            {
                // ToList builds a new list from the params array, which is empty when only one
                // field is passed, and then the first argument is appended. Order does not matter
                // and duplicates are harmless, because Into only tests Contains.
                this.IncludedFields = fields.ToList();

                this.IncludedFields.Add(field);

                // Returning the same request lets ExceptFields, Into or AsPayrollSconTransaction
                // be chained straight on.
                return this;
            }

            /// <summary>
            /// Follows the same replace-not-append rule as WithFields:
            /// ExceptFields(A).ExceptFields(B) excludes only B, so A is eligible for copying again.
            /// </summary>
            public PayrollSconTransaction.PayrollSconTransactionCopyRecordRequest ExceptFields(PayrollSconTransaction.Fields field, params PayrollSconTransaction.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();

                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each of the 24 Fields members that passes the filter from the source onto
            /// template, overwriting the target's value; unselected columns keep their target
            /// values. RecordId, RecordCreationDate, RecordLastModifiedDate and ParentContext have
            /// no Fields member and are never copied. Example: WithFields(NiCode,
            /// NiYear).ExceptFields(NiYear) copies only NiCode.
            /// </summary>
            public void Into(PayrollSconTransaction template)
            {
                // Every block applies the same test: skip the field if it is excluded, otherwise
                // copy it when the include list is empty or names it. A new Fields member needs a
                // matching block here, or it is never copied.
                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardContractedOut) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardContractedOut)))
                {
                    template.CarryForwardContractedOut = this.ParentEntity.CarryForwardContractedOut;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardContractedOutEarnings) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardContractedOutEarnings)))
                {
                    template.CarryForwardContractedOutEarnings = this.ParentEntity.CarryForwardContractedOutEarnings;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardEmployeeNi) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardEmployeeNi)))
                {
                    template.CarryForwardEmployeeNi = this.ParentEntity.CarryForwardEmployeeNi;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardEmployerNi) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardEmployerNi)))
                {
                    template.CarryForwardEmployerNi = this.ParentEntity.CarryForwardEmployerNi;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardNiableEarnings) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.CarryForwardNiableEarnings)))
                {
                    template.CarryForwardNiableEarnings = this.ParentEntity.CarryForwardNiableEarnings;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToEetCarryForward) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToEetCarryForward)))
                {
                    template.EarningsUpToEetCarryForward = this.ParentEntity.EarningsUpToEetCarryForward;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToEetTotal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToEetTotal)))
                {
                    template.EarningsUpToEetTotal = this.ParentEntity.EarningsUpToEetTotal;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToLelCarryForward) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToLelCarryForward)))
                {
                    template.EarningsUpToLelCarryForward = this.ParentEntity.EarningsUpToLelCarryForward;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToLelTotal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToLelTotal)))
                {
                    template.EarningsUpToLelTotal = this.ParentEntity.EarningsUpToLelTotal;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToThrCarryForward) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToThrCarryForward)))
                {
                    template.EarningsUpToThrCarryForward = this.ParentEntity.EarningsUpToThrCarryForward;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToThrTotal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToThrTotal)))
                {
                    template.EarningsUpToThrTotal = this.ParentEntity.EarningsUpToThrTotal;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToUelCarryForward) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToUelCarryForward)))
                {
                    template.EarningsUpToUelCarryForward = this.ParentEntity.EarningsUpToUelCarryForward;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToUelTotal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.EarningsUpToUelTotal)))
                {
                    template.EarningsUpToUelTotal = this.ParentEntity.EarningsUpToUelTotal;
                }

                // The string keys are copied too, so a full copy carries the same employee, SCON
                // code, NI code, year and group as the source.
                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.EmployeeReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.EmployeeReference)))
                {
                    template.EmployeeReference = this.ParentEntity.EmployeeReference;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.NiCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.NiCode)))
                {
                    template.NiCode = this.ParentEntity.NiCode;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.NiYear) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.NiYear)))
                {
                    template.NiYear = this.ParentEntity.NiYear;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.PayrollGroup) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.PayrollGroup)))
                {
                    template.PayrollGroup = this.ParentEntity.PayrollGroup;
                }

                // RecordStatus is copied as the raw short, so a Deleted source yields a Deleted
                // copy unless RecordStatus is filtered out.
                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.RecordStatus)))
                {
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.SconCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.SconCode)))
                {
                    template.SconCode = this.ParentEntity.SconCode;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.TotalContractedOut) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.TotalContractedOut)))
                {
                    template.TotalContractedOut = this.ParentEntity.TotalContractedOut;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.TotalContractedOutEarnings) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.TotalContractedOutEarnings)))
                {
                    template.TotalContractedOutEarnings = this.ParentEntity.TotalContractedOutEarnings;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.TotalEmployeeNi) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.TotalEmployeeNi)))
                {
                    template.TotalEmployeeNi = this.ParentEntity.TotalEmployeeNi;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.TotalEmployerNi) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.TotalEmployerNi)))
                {
                    template.TotalEmployerNi = this.ParentEntity.TotalEmployerNi;
                }

                if (!this.ExcludedFields.Contains(PayrollSconTransaction.Fields.TotNiableEarnings) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSconTransaction.Fields.TotNiableEarnings)))
                {
                    template.TotNiableEarnings = this.ParentEntity.TotNiableEarnings;
                }
            }
            
            /// <summary>
            /// Builds a fresh target and then runs Into on it. With a context, the target comes
            /// from that CompanyDatabase's GetNewPayrollSconTransaction called with false and true;
            /// without one, the parameterless constructor is used.
            /// </summary>
            public PayrollSconTransaction AsPayrollSconTransaction()
            {
                PayrollSconTransaction copy;
            
                // Tests the source entity's context, not anything on the request, so a source
                // built with the parameterless constructor always takes the else branch.
                if (this.ParentEntity.ParentContext != null)
                {
                    // The cast requires ParentContext to hold a CompanyDatabase at run time; an
                    // object of any other type throws InvalidCastException here.
                    copy = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollSconTransaction(false, true);
                }
                else
                {
                    // This branch applies no defaults and no new id: RecordId is not assigned
                    // here, both dates stay DateTime.MinValue because Into never copies them, and
                    // any filtered-out string stays null.
                    copy = new PayrollSconTransaction();
                }
            
                // Runs after creation, so copied values overwrite whatever the factory set; fields
                // outside the filter keep the factory's values.
                this.Into(copy);
            
                // The result is a separate object: decimals and shorts are value types and strings
                // are immutable, so later edits to either entity do not reach the other.
                return copy;
            }
        }   
        #endregion copy object
    
        #region member properties

        #region Employee Reference
        
        /// <summary>
        /// Maps to column wc_ref; Display supplies the label that DataAnnotations uses in
        /// validation messages and UI.
        /// </summary>
        [Column("wc_ref")]
        [Display(Name="Employee Reference")]
        
        public virtual string EmployeeReference { get; set; }
        
        /// <summary>
        /// Raw-column alias: NotMapped keeps it out of the table mapping, and Obsolete with error
        /// true turns any use into a compile error that points to EmployeeReference. Every property
        /// below has an alias built the same way.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _wc_ref { get; set; }
        
        #endregion Employee Reference
        
        #region SCON Code
        
        [Column("wc_scon")]
        [Display(Name="SCON Code")]
        
        public virtual string SconCode { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'SconCode' instead.", true)]
        public virtual string _wc_scon { get; set; }
        
        #endregion SCON Code
        
        #region NI Code
        
        [Column("wc_nicde")]
        [Display(Name="NI Code")]
        
        public virtual string NiCode { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'NiCode' instead.", true)]
        public virtual string _wc_nicde { get; set; }
        
        #endregion NI Code
        
        #region NI Year
        
        /// <summary>
        /// Held as a string, so ordering on it is textual; for example, "9" sorts after "10" under
        /// ordinal comparison.
        /// </summary>
        [Column("wc_year")]
        [Display(Name="NI Year")]
        
        public virtual string NiYear { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'NiYear' instead.", true)]
        public virtual string _wc_year { get; set; }
        
        #endregion NI Year
        
        #region Payroll Group
        
        [Column("wc_group")]
        [Display(Name="Payroll Group")]
        
        public virtual string PayrollGroup { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'PayrollGroup' instead.", true)]
        public virtual string _wc_group { get; set; }
        
        #endregion Payroll Group
        
        #region Total Employer NI
        
        /// <summary>
        /// The bounds apply only when DataAnnotations validation runs. For example, 10000000000 and
        /// -1000000000 fail with the shared message, while -999999999 and 9999999999 pass. Every
        /// decimal column below uses the same bounds.
        /// </summary>
        [Column("wc_tnier")]
        [Display(Name="Total Employer NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal TotalEmployerNi { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'TotalEmployerNi' instead.", true)]
        public virtual decimal _wc_tnier { get; set; }
        
        #endregion Total Employer NI
        
        #region Total Employee NI
        
        [Column("wc_tniee")]
        [Display(Name="Total Employee NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal TotalEmployeeNi { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'TotalEmployeeNi' instead.", true)]
        public virtual decimal _wc_tniee { get; set; }
        
        #endregion Total Employee NI
        
        #region Total Contracted Out
        
        [Column("wc_tnico")]
        [Display(Name="Total Contracted Out")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal TotalContractedOut { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'TotalContractedOut' instead.", true)]
        public virtual decimal _wc_tnico { get; set; }
        
        #endregion Total Contracted Out
        
        #region Tot NI'able Earnings
        
        [Column("wc_tniern")]
        [Display(Name="Tot NI'able Earnings")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal TotNiableEarnings { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'TotNiableEarnings' instead.", true)]
        public virtual decimal _wc_tniern { get; set; }
        
        #endregion Tot NI'able Earnings
        
        #region Total C/O Earnings
        
        [Column("wc_tnicoe")]
        [Display(Name="Total C/O Earnings")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal TotalContractedOutEarnings { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'TotalContractedOutEarnings' instead.", true)]
        public virtual decimal _wc_tnicoe { get; set; }
        
        #endregion Total C/O Earnings
        
        #region C/fwd Employer NI
        
        /// <summary>
        /// Stored on its own column; nothing in this class derives it from TotalEmployerNi or any
        /// other total.
        /// </summary>
        [Column("wc_cnier")]
        [Display(Name="C/fwd Employer NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CarryForwardEmployerNi { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CarryForwardEmployerNi' instead.", true)]
        public virtual decimal _wc_cnier { get; set; }
        
        #endregion C/fwd Employer NI
        
        #region C/fwd Employee NI
        
        [Column("wc_cniee")]
        [Display(Name="C/fwd Employee NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CarryForwardEmployeeNi { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CarryForwardEmployeeNi' instead.", true)]
        public virtual decimal _wc_cniee { get; set; }
        
        #endregion C/fwd Employee NI
        
        #region C/fwd Contracted Out
        
        [Column("wc_cnico")]
        [Display(Name="C/fwd Contracted Out")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CarryForwardContractedOut { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CarryForwardContractedOut' instead.", true)]
        public virtual decimal _wc_cnico { get; set; }
        
        #endregion C/fwd Contracted Out
        
        #region C/F NI'able Earnings
        
        [Column("wc_cniern")]
        [Display(Name="C/F NI'able Earnings")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CarryForwardNiableEarnings { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CarryForwardNiableEarnings' instead.", true)]
        public virtual decimal _wc_cniern { get; set; }
        
        #endregion C/F NI'able Earnings
        
        #region C/fwd C/O Earnings
        
        [Column("wc_cnioe")]
        [Display(Name="C/fwd C/O Earnings")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CarryForwardContractedOutEarnings { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CarryForwardContractedOutEarnings' instead.", true)]
        public virtual decimal _wc_cnioe { get; set; }
        
        #endregion C/fwd C/O Earnings
        
        #region Ern up to LEL Total
        
        /// <summary>
        /// Like every decimal here, it gets no default beyond zero and is changed only by callers
        /// or by Into.
        /// </summary>
        [Column("wc_tlee")]
        [Display(Name="Ern up to LEL Total")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToLelTotal { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'EarningsUpToLelTotal' instead.", true)]
        public virtual decimal _wc_tlee { get; set; }
        
        #endregion Ern up to LEL Total
        
        #region Ern up to THR Total
        
        [Column("wc_teee")]
        [Display(Name="Ern up to THR Total")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToThrTotal { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'EarningsUpToThrTotal' instead.", true)]
        public virtual decimal _wc_teee { get; set; }
        
        #endregion Ern up to THR Total
        
        #region Ern up to UEL Total
        
        [Column("wc_tuee")]
        [Display(Name="Ern up to UEL Total")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToUelTotal { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'EarningsUpToUelTotal' instead.", true)]
        public virtual decimal _wc_tuee { get; set; }
        
        #endregion Ern up to UEL Total
        
        #region Ern up to LEL C/fwd
        
        [Column("wc_clee")]
        [Display(Name="Ern up to LEL C/fwd")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToLelCarryForward { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'EarningsUpToLelCarryForward' instead.", true)]
        public virtual decimal _wc_clee { get; set; }
        
        #endregion Ern up to LEL C/fwd
        
        #region Ern up to THR C/fwd
        
        [Column("wc_ceee")]
        [Display(Name="Ern up to THR C/fwd")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToThrCarryForward { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'EarningsUpToThrCarryForward' instead.", true)]
        public virtual decimal _wc_ceee { get; set; }
        
        #endregion Ern up to THR C/fwd
        
        #region Ern up to UEL C/fwd
        
        [Column("wc_cuee")]
        [Display(Name="Ern up to UEL C/fwd")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToUelCarryForward { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'EarningsUpToUelCarryForward' instead.", true)]
        public virtual decimal _wc_cuee { get; set; }
        
        #endregion Ern up to UEL C/fwd
        
        #region Ern up to EET Total
        
        [Column("wc_tleee")]
        [Display(Name="Ern up to EET Total")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToEetTotal { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'EarningsUpToEetTotal' instead.", true)]
        public virtual decimal _wc_tleee { get; set; }
        
        #endregion Ern up to EET Total
        
        #region Ern up to EET C/fwd
        
        [Column("wc_cleee")]
        [Display(Name="Ern up to EET C/fwd")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToEetCarryForward { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'EarningsUpToEetCarryForward' instead.", true)]
        public virtual decimal _wc_cleee { get; set; }
        
        #endregion Ern up to EET C/fwd
        
        #region Date created
        
        /// <summary>
        /// OperaRequired with DateType marks this date as mandatory. SetDefaultValues fills it, but
        /// the parameterless constructor and the no-context branch of AsPayrollSconTransaction
        /// leave it at DateTime.MinValue.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        
        #endregion Date created
        
        #region Date modified
        
        /// <summary>
        /// Set by SetDefaultValues; nothing in this class updates it when other properties change.
        /// </summary>
        [Column("datemodified")]
        [Display(Name="Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        
        #endregion Date modified
        
        #region State
        
        /// <summary>
        /// Stored status code: only 1, 2 and 3 have a meaning in RecordStatusType, and any other
        /// value reads as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name="State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        
        #endregion State

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get 
            { 
                // These codes must match the literals in the setter and in SetDefaultValues, or a
                // value written one way will read back differently.
                const short enumActive = 1;
                const short enumDeleted = 2;
                const short enumTransaction = 3;
            
                if (RecordStatus == enumActive)
                    return RecordStatusTypes.Active;
            
                if (RecordStatus == enumDeleted)
                    return RecordStatusTypes.Deleted;
            
                if (RecordStatus == enumTransaction)
                    return RecordStatusTypes.Transaction; 
            
                // Example: RecordStatus 0, as left by the parameterless constructor, and 7 both
                // read as UnknownType.
                return RecordStatusTypes.UnknownType;
            }
        
            // Only Active and Deleted are written. Assigning Transaction or UnknownType matches no
            // case, so RecordStatus keeps its old value and a later read returns that old status.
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
        #endregion
    
        /// <summary>
        /// Selector values for WithFields and ExceptFields, one per copyable property. Into
        /// compares against these members, so adding a copyable property needs both a member here
        /// and a block in Into.
        /// </summary>
        public enum Fields
        {
            CarryForwardContractedOut,
            CarryForwardContractedOutEarnings,
            CarryForwardEmployeeNi,
            CarryForwardEmployerNi,
            CarryForwardNiableEarnings,
            EarningsUpToEetCarryForward,
            EarningsUpToEetTotal,
            EarningsUpToLelCarryForward,
            EarningsUpToLelTotal,
            EarningsUpToThrCarryForward,
            EarningsUpToThrTotal,
            EarningsUpToUelCarryForward,
            EarningsUpToUelTotal,
            EmployeeReference,
            NiCode,
            NiYear,
            PayrollGroup,
            /// <summary>
            /// RecordStatus is selectable here, unlike the record id and the two date columns,
            /// which have no member.
            /// </summary>
            RecordStatus,
            SconCode,
            TotalContractedOut,
            TotalContractedOutEarnings,
            TotalEmployeeNi,
            TotalEmployerNi,
            TotNiableEarnings
        }

    }
}
