using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [System.ComponentModel.DataAnnotations.Schema.Table("whtran")]
    [System.Diagnostics.DebuggerDisplay("PayrollTransactionHistory [EmployeeReference={EmployeeReference}, PaymentDeductionCode={PaymentDeductionCode}, TaxYear={TaxYear}, PaymentPeriod={PaymentPeriod}]")]
    public class PayrollTransactionHistory : CoreModelClass
    {
        public override string GetTableName()
        {
            return "whtran";
        }

        public static string GetDatabaseTableName()
        {
            return "whtran";
        }

        private NominalDepartment __NominalDepartment = null;
        private bool __FetchedNominalDepartment = false;
        private NominalProject __NominalProject = null;
        private bool __FetchedNominalProject = false;

        public PayrollTransactionHistory()
        {
        }

        /// <summary>
        /// The parent context is stored first because the nominal lookups and
        /// AsPayrollTransactionHistory depend on it.
        /// </summary>
        public PayrollTransactionHistory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
            : this()
        {
            this.ParentContext = parentContext;
            // Defaults are applied before the new id is assigned; the two steps set separate
            // fields, so they do not overwrite each other.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets the properties to their default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null. Note that an empty
            // EmployeeReference is still subject to the OperaRequired check on that property.
            EmployeeReference = "";
            PaymentDeductionCode = "";
            PercentageIndicator = "";
            ZeroiseThisPeriodIndicator = "";
            PayrollGroupCode = "";
            NominalProjectCode = "";
            NominalDepartmentCode = "";
            TaxYear = "";
            PaymentPeriod = "";
            PaymentFrequency = "";
            CreationTime = "";
            CreationUser = "";
            // A new record gets a fresh PwxUniqueId, and both audit dates are set to the same
            // moment. A state of 1 reads as Active through RecordStatusType.
            PwxUniqueId = GetPwxGuid();
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Do any pre-save processing required
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // An assigned or looked-up department takes precedence over the raw code column when
            // saving. If the department was never touched, or resolved to null,
            // NominalDepartmentCode is saved exactly as it was set.
            if (__FetchedNominalDepartment && __NominalDepartment != null)
            {
                NominalDepartmentCode = (__NominalDepartment == null ? null : __NominalDepartment.NominalDepartmentCode);
            }
            // An assigned or looked-up project takes precedence over the raw code column when
            // saving. If the project was never touched, or resolved to null, NominalProjectCode is
            // saved exactly as it was set.
            if (__FetchedNominalProject && __NominalProject != null)
            {
                NominalProjectCode = (__NominalProject == null ? null : __NominalProject.NominalProjectCode);
            }
        }

        /// <summary>
        /// Get a new ID for the RecordId attribute
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Perform a copy record operation and return a PayrollTransactionHistoryCopyRecordRequest object which
        /// provides additional functionality for deciding how to copy this record
        /// </summary>
        public PayrollTransactionHistoryCopyRecordRequest CopyRecord()
        {
            // Nothing is copied until Into or AsPayrollTransactionHistory is called on the
            // returned request.
            return new PayrollTransactionHistoryCopyRecordRequest(this);
        }

        /// <summary>
        /// Enumeration of the columns in the table PayrollTransactionHistory for use by the CopyRecord object
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// These names must match the property names handled in Into. A member added here
            /// without a matching line there is silently never copied.
            /// </summary>
            ActualPaymentDate,
            BalanceToDate,
            BalanceToDatePlusThisPeriod,
            CreationDate,
            CreationTime,
            CreationUser,
            EmployeeReference,
            NominalDepartmentCode,
            NominalProjectCode,
            PaymentDeductionCode,
            PaymentFrequency,
            PaymentPeriod,
            PayrollGroupCode,
            PercentageIndicator,
            PermanentValue,
            PwxUniqueId,
            Rate,
            RecordStatus,
            TaxYear,
            TemporaryValue,
            ThisPeriodPayValue,
            UnitsHours,
            ZeroiseThisPeriodIndicator,
        }

        /// <summary>
        /// Holds the settings for which columns to copy
        /// for a record copy operation
        /// </summary>
        public class PayrollTransactionHistoryCopyRecordRequest
        {
            private PayrollTransactionHistory ParentEntity { get; set; }

            private PayrollTransactionHistory TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollTransactionHistoryCopyRecordRequest(PayrollTransactionHistory entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Specify a custom list of fields to copy
            /// </summary>
            public PayrollTransactionHistoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // This replaces any earlier include list rather than adding to it. The required
                // first argument means the list can never be left empty by this call, so once
                // called the copy is always restricted to the named fields.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specify a custom list of fields to exclude from the copying operation
            /// </summary>
            public PayrollTransactionHistoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This replaces any earlier exclude list rather than adding to it. Duplicated
                // fields are harmless because only Contains is used on the list.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy the selected fields into the given record
            /// </summary>
            public void Into(PayrollTransactionHistory template)
            {
                // Each field is copied only when it is not excluded and either no include list was
                // given or the field is in it. An exclusion therefore wins over an inclusion. For
                // example, WithFields(TaxYear, Rate) combined with ExceptFields(Rate) copies only
                // TaxYear.
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference))) template.EmployeeReference = ParentEntity.EmployeeReference;

                if (!ExcludedFields.Contains(Fields.ActualPaymentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActualPaymentDate))) template.ActualPaymentDate = ParentEntity.ActualPaymentDate;
                if (!ExcludedFields.Contains(Fields.BalanceToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceToDate))) template.BalanceToDate = ParentEntity.BalanceToDate;
                if (!ExcludedFields.Contains(Fields.BalanceToDatePlusThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceToDatePlusThisPeriod))) template.BalanceToDatePlusThisPeriod = ParentEntity.BalanceToDatePlusThisPeriod;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(Fields.PaymentDeductionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDeductionCode))) template.PaymentDeductionCode = ParentEntity.PaymentDeductionCode;
                if (!ExcludedFields.Contains(Fields.PaymentFrequency) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentFrequency))) template.PaymentFrequency = ParentEntity.PaymentFrequency;
                if (!ExcludedFields.Contains(Fields.PaymentPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentPeriod))) template.PaymentPeriod = ParentEntity.PaymentPeriod;
                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode))) template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!ExcludedFields.Contains(Fields.PercentageIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PercentageIndicator))) template.PercentageIndicator = ParentEntity.PercentageIndicator;
                if (!ExcludedFields.Contains(Fields.PermanentValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PermanentValue))) template.PermanentValue = ParentEntity.PermanentValue;
                if (!ExcludedFields.Contains(Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId))) template.PwxUniqueId = ParentEntity.PwxUniqueId;
                if (!ExcludedFields.Contains(Fields.Rate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rate))) template.Rate = ParentEntity.Rate;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TaxYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxYear))) template.TaxYear = ParentEntity.TaxYear;
                if (!ExcludedFields.Contains(Fields.TemporaryValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TemporaryValue))) template.TemporaryValue = ParentEntity.TemporaryValue;
                if (!ExcludedFields.Contains(Fields.ThisPeriodPayValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodPayValue))) template.ThisPeriodPayValue = ParentEntity.ThisPeriodPayValue;
                if (!ExcludedFields.Contains(Fields.UnitsHours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UnitsHours))) template.UnitsHours = ParentEntity.UnitsHours;
                // The key values RecordId, RecordCreationDate and RecordLastModifiedDate are not
                // in Fields and are never copied. The target keeps its own values for these.
                if (!ExcludedFields.Contains(Fields.ZeroiseThisPeriodIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ZeroiseThisPeriodIndicator))) template.ZeroiseThisPeriodIndicator = ParentEntity.ZeroiseThisPeriodIndicator;

            }

            /// <summary>
            /// Create a new PayrollTransactionHistory from this additional specification
            /// </summary>
            public PayrollTransactionHistory AsPayrollTransactionHistory()
            {
                PayrollTransactionHistory newentity;
                // With a context, the new record is created through it, passing false for defaults
                // and true for a new RecordId. Without a context, the new record gets no defaults
                // and no RecordId, and only the copied fields are set.
                if (ParentEntity.ParentContext != null) newentity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollTransactionHistory(false, true);
                else newentity = new PayrollTransactionHistory();
                // Copying happens after the new record is created, so the copied values overwrite
                // anything the factory set on it.
                Into(newentity);
                return newentity;
            }

        }

        /// <summary>
        /// Employee Ref.
        /// is mapped to the SQL column w4_ref
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_ref")]
        [OperaRequired(ErrorMessage = "Employee Ref. must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Employee Ref.")]
        public virtual string EmployeeReference{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'EmployeeReference' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
		public virtual string _w4_ref { get; set; }

        /// <summary>
        /// Payment/Deduction Code
        /// is mapped to the SQL column w4_trncde
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_trncde")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Payment/Deduction Code")]
        public virtual string PaymentDeductionCode{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'PaymentDeductionCode' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PaymentDeductionCode' instead.", true)]
		public virtual string _w4_trncde { get; set; }

        /// <summary>
        /// Permanent Value
        /// is mapped to the SQL column w4_permval
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_permval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Permanent Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PermanentValue{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'PermanentValue' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PermanentValue' instead.", true)]
		public virtual decimal _w4_permval { get; set; }

        /// <summary>
        /// Temporary Value
        /// is mapped to the SQL column w4_tempval
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_tempval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Temporary Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TemporaryValue{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'TemporaryValue' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'TemporaryValue' instead.", true)]
		public virtual decimal _w4_tempval { get; set; }

        /// <summary>
        /// Units/Hours
        /// is mapped to the SQL column w4_units
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_units")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Units/Hours")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UnitsHours{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'UnitsHours' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'UnitsHours' instead.", true)]
		public virtual decimal _w4_units { get; set; }

        /// <summary>
        /// Rate
        /// is mapped to the SQL column w4_rate
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_rate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Rate{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'Rate' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'Rate' instead.", true)]
		public virtual decimal _w4_rate { get; set; }

        /// <summary>
        /// This Period Pay Value
        /// is mapped to the SQL column w4_payval
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_payval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "This Period Pay Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ThisPeriodPayValue{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'ThisPeriodPayValue' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ThisPeriodPayValue' instead.", true)]
		public virtual decimal _w4_payval { get; set; }

        /// <summary>
        /// Balance To-Date
        /// is mapped to the SQL column w4_baltd
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_baltd")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Balance To-Date")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BalanceToDate{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'BalanceToDate' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'BalanceToDate' instead.", true)]
		public virtual decimal _w4_baltd { get; set; }

        /// <summary>
        /// Balance To-Date plus TP
        /// is mapped to the SQL column w4_baltdtp
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_baltdtp")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Balance To-Date plus TP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BalanceToDatePlusThisPeriod{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'BalanceToDatePlusThisPeriod' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'BalanceToDatePlusThisPeriod' instead.", true)]
		public virtual decimal _w4_baltdtp { get; set; }

        /// <summary>
        /// Percentage Indicator
        /// is mapped to the SQL column w4_perprm
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_perprm")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Percentage Indicator")]
        public virtual string PercentageIndicator{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'PercentageIndicator' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PercentageIndicator' instead.", true)]
		public virtual string _w4_perprm { get; set; }

        /// <summary>
        /// Zeroise This Period Indicator
        /// is mapped to the SQL column w4_pertmp
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_pertmp")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Zeroise This Period Indicator")]
        public virtual string ZeroiseThisPeriodIndicator{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'ZeroiseThisPeriodIndicator' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ZeroiseThisPeriodIndicator' instead.", true)]
		public virtual string _w4_pertmp { get; set; }

        /// <summary>
        /// Group Code
        /// is mapped to the SQL column w4_group
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_group")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Group Code")]
        public virtual string PayrollGroupCode{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'PayrollGroupCode' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
		public virtual string _w4_group { get; set; }

        /// <summary>
        /// Nominal Project
        /// is mapped to the SQL column w4_project
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_project")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'NominalProjectCode' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
		public virtual string _w4_project { get; set; }

        /// <summary>
        /// Nominal Job
        /// is mapped to the SQL column w4_job
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_job")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Job")]
        public virtual string NominalDepartmentCode{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'NominalDepartmentCode' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
		public virtual string _w4_job { get; set; }

        /// <summary>
        /// Tax Year
        /// is mapped to the SQL column w4_taxyear
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_taxyear")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Tax Year")]
        public virtual string TaxYear{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'TaxYear' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'TaxYear' instead.", true)]
		public virtual string _w4_taxyear { get; set; }

        /// <summary>
        /// Payment Period
        /// is mapped to the SQL column w4_payprd
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_payprd")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Payment Period")]
        public virtual string PaymentPeriod{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'PaymentPeriod' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PaymentPeriod' instead.", true)]
		public virtual string _w4_payprd { get; set; }

        /// <summary>
        /// Actual Payment Date
        /// is mapped to the SQL column w4_paydte
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_paydte")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Actual Payment Date")]
        public virtual DateTime? ActualPaymentDate{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'ActualPaymentDate' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ActualPaymentDate' instead.", true)]
		public virtual DateTime? _w4_paydte { get; set; }

        /// <summary>
        /// Payment Frequency
        /// is mapped to the SQL column w4_payfrq
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("w4_payfrq")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Payment Frequency")]
        public virtual string PaymentFrequency{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'PaymentFrequency' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PaymentFrequency' instead.", true)]
		public virtual string _w4_payfrq { get; set; }

        /// <summary>
        /// Creation Date
        /// is mapped to the SQL column sq_crdate
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'CreationDate' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Creation Time
        /// is mapped to the SQL column sq_crtime
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Creation Time")]
        public virtual string CreationTime{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'CreationTime' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual string _sq_crtime { get; set; }

        /// <summary>
        /// Creation User
        /// is mapped to the SQL column sq_cruser
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Creation User")]
        public virtual string CreationUser{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'CreationUser' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
		public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// PWX Unique ID
        /// is mapped to the SQL column pwxid
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("pwxid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "PWX Unique ID")]
        public virtual string PwxUniqueId{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'PwxUniqueId' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PwxUniqueId' instead.", true)]
		public virtual string _pwxid { get; set; }

        /// <summary>
        /// Date created
        /// is mapped to the SQL column datecreated
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'RecordCreationDate' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date modified
        /// is mapped to the SQL column datemodified
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'RecordLastModifiedDate' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// State
        /// is mapped to the SQL column state
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus{ get; set; }

        /// <summary>
        /// Obsolete. Use property 'RecordStatus' instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }

        /// <summary>
        /// The display label is kept as written because the UI shows it as is.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Payments & Deductn")]
        public virtual PayrollPaymentsDeductn PaymentDeduction { get; set; }

        /// <summary>
        /// Nominal Department
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            get
            {
                // The department lives in the nominal company's data rather than this table, so it
                // is resolved through the context's PayrollToNominalCompany link. Reading the
                // property therefore queries that link the first time and serves the cached value
                // afterwards.
                if (!__FetchedNominalDepartment && ParentContext != null && ((CompanyDatabase)(ParentContext)).PayrollToNominalCompany != null && __NominalDepartment == null)
                {
                    CompanyDatabase ctx = ((CompanyDatabase)(ParentContext));
                    if (ctx == null) throw new System.Exception("Unable to obtain parent context");
                    // The lookup runs only once per instance: the fetched flag is set even when no
                    // department matches, so a later change to NominalDepartmentCode is not
                    // reflected here until the setter is used. With no parent context, or no
                    // linked nominal company, nothing is fetched and the flag stays false, so a
                    // later read retries the lookup.
                    __NominalDepartment = ctx.PayrollToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == NominalDepartmentCode);
                    __FetchedNominalDepartment = true;
                }
                return __NominalDepartment;
            }
            set
            {
                // If the parent entity has already been saved then explicitly set the state of
                // the parent entity to be modified
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    // NominalDepartment is not mapped, so the change tracker cannot see an
                    // assignment to it. Marking the row Modified makes sure the save runs, and
                    // PreSave then writes the new code into the mapped column. Rows that are Added
                    // or already Modified are left in their current state.
                    ParentContext.Entry(this).State = EntityState.Modified;
                }
                // Setting the flag stops the getter from overwriting an assigned value, including
                // an assigned null, with a fresh lookup.
                __FetchedNominalDepartment = true;
                __NominalDepartment = value;
            }
        }

        /// <summary>
        /// Nominal Project
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            get
            {
                // The project lives in the nominal company's data rather than this table, so it is
                // resolved through the context's PayrollToNominalCompany link. Reading the
                // property therefore queries that link the first time and serves the cached value
                // afterwards.
                if (!__FetchedNominalProject && ParentContext != null && ((CompanyDatabase)(ParentContext)).PayrollToNominalCompany != null && __NominalProject == null)
                {
                    CompanyDatabase ctx = ((CompanyDatabase)(ParentContext));
                    if (ctx == null) throw new System.Exception("Unable to obtain parent context");
                    // The lookup runs only once per instance: the fetched flag is set even when no
                    // project matches, so a later change to NominalProjectCode is not reflected
                    // here until the setter is used. With no parent context, or no linked nominal
                    // company, nothing is fetched and the flag stays false, so a later read
                    // retries the lookup.
                    __NominalProject = ctx.PayrollToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == NominalProjectCode);
                    __FetchedNominalProject = true;
                }
                return __NominalProject;
            }
            set
            {
                // If the parent entity has already been saved then explicitly set the state of
                // the parent entity to be modified
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    // NominalProject is not mapped, so the change tracker cannot see an assignment
                    // to it. Marking the row Modified makes sure the save runs, and PreSave then
                    // writes the new code into the mapped column. Rows that are Added or already
                    // Modified are left in their current state.
                    ParentContext.Entry(this).State = EntityState.Modified;
                }
                // Setting the flag stops the getter from overwriting an assigned value, including
                // an assigned null, with a fresh lookup.
                __FetchedNominalProject = true;
                __NominalProject = value;
            }
        }

        /// <summary>
        /// RecordStatus property over the State column expressing its value as an enumerated value
        /// </summary>
        [DelegateDecompiler.ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                short ret1 = 1;
                short ret2 = 2;
                short ret3 = 3;
                // The locals keep both sides of each comparison as short. Any value other than 1,
                // 2 or 3 reads back as UnknownType.
                if (RecordStatus == ret1) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                else if (RecordStatus == ret2) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == ret3) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written back. Assigning any other value leaves
                // RecordStatus unchanged, so reading the property back may not return what was
                // assigned.
                switch (value)
                {
                case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                    RecordStatus = 1;
                    break;
                case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                    RecordStatus = 2;
                    break;
                }
            }
        }

        /// <summary>
        /// PaymentFrequency property over the PaymentFrequency column expressing its value as an enumerated value
        /// </summary>
        [DelegateDecompiler.ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.ComponentModel.DataAnnotations.Display(Name = "Payment Frequency")]
        public PayrollTransactionHistoryPaymentFrequencyEnums PaymentFrequencyEnum
        {
            get
            {
                // Codes are matched exactly and are case-sensitive. An empty or lower-case code,
                // such as the empty string set by SetDefaultValues, reads as Unknown.
                if (PaymentFrequency == "2") return PayrollTransactionHistoryPaymentFrequencyEnums.TwoWeekly;
                else if (PaymentFrequency == "4") return PayrollTransactionHistoryPaymentFrequencyEnums.FourWeekly;
                else if (PaymentFrequency == "M") return PayrollTransactionHistoryPaymentFrequencyEnums.Monthly;
                else if (PaymentFrequency == "W") return PayrollTransactionHistoryPaymentFrequencyEnums.Weekly;
                else return PayrollTransactionHistoryPaymentFrequencyEnums.Unknown;
            }
            set
            {
                PayrollTransactionHistoryPaymentFrequencyEnums switchVariable = value;
                // Assigning Unknown, or any unlisted value, leaves PaymentFrequency unchanged.
                switch (switchVariable)
                {
                    case PayrollTransactionHistoryPaymentFrequencyEnums.TwoWeekly:
                        PaymentFrequency = "2";
                        break;
                    case PayrollTransactionHistoryPaymentFrequencyEnums.FourWeekly:
                        PaymentFrequency = "4";
                        break;
                    case PayrollTransactionHistoryPaymentFrequencyEnums.Monthly:
                        PaymentFrequency = "M";
                        break;
                    case PayrollTransactionHistoryPaymentFrequencyEnums.Weekly:
                        PaymentFrequency = "W";
                        break;
                }
            }
        }

        /// <summary>
        /// PaymentFrequency property over the PaymentFrequency column expressing its value as a displayable text value
        /// </summary>
        [DelegateDecompiler.ComputedAttribute]
        [System.ComponentModel.DataAnnotations.Display(Name = "Payment Frequency")]
        public virtual string PaymentFrequencyDisplayText
        {
            get
            {
                // The labels follow the same code mapping as PaymentFrequencyEnum. Any other code,
                // including null, shows as an empty string.
                if (PaymentFrequency == "2") return "2-Weekly";
                else if (PaymentFrequency == "4") return "4-Weekly";
                else if (PaymentFrequency == "M") return "Monthly";
                else if (PaymentFrequency == "W") return "Weekly";
                else return "";
            }
        }

    }
}
