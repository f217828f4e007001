/*
 * Maps one row of the wtran table to an Entity Framework entity holding an employee reference, a
 * code, decimal values, flags and period details; the parameterised constructor can fill defaults
 * and a new record id. Nominal department and project objects are loaded lazily, once, from the
 * PayrollToNominalCompany context and cached in private fields. Assigning either object marks the
 * entity Modified, and PreSave later writes that object's code back into the mapped code column,
 * so the object wins over a code set directly. The flag and frequency columns store short codes,
 * and paired enum and display-text properties translate them; RecordStatusType does the same for
 * the numeric state. CopyRecord returns a builder: WithFields or ExceptFields narrow the fields,
 * then Into copies onto an existing entity or AsPayrollTransaction onto a new one.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here, in GetTableName and in GetDatabaseTableName is the same literal;
    /// changing one without the others would make the instance and static lookups disagree with the
    /// mapping Entity Framework uses.
    /// </summary>
    [Table("wtran")]
    [DebuggerDisplay("PayrollTransaction [EmployeeReference={EmployeeReference}, Code={Code}]")]
    public class PayrollTransaction : CoreModelClass
    {


        /// <summary>
        /// Instance override of the base class's table-name lookup; it returns the same table as
        /// the static GetDatabaseTableName, so callers with or without an instance get one answer.
        /// </summary>
        public override string GetTableName()
        {
            return "wtran";
        }

        /// <summary>
        /// Static form, callable without an instance; returns the same literal as GetTableName.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wtran";
        }

        #region Private Fields

        /// <summary>
        /// Cached department object behind the NominalDepartment property; it is null both before
        /// any lookup and after a lookup that found no match, so the flag below is what tells those
        /// two apart.
        /// </summary>
        private NominalDepartment __NominalDepartment = null;

        /// <summary>
        /// Set true once the department was looked up or assigned; from then on the getter never
        /// queries again and PreSave trusts the cached object.
        /// </summary>
        private bool __FetchedNominalDepartment = false;

        /// <summary>
        /// Cached project object, paired with the flag below exactly as the department pair above.
        /// </summary>
        private NominalProject __NominalProject = null;

        /// <summary>
        /// Same role as __FetchedNominalDepartment, for the project lookup.
        /// </summary>
        private bool __FetchedNominalProject = false;

        #endregion


        #region Constructors

        /// <summary>
        /// Default contructor for the 'PayrollTransaction' class
        /// </summary>
        public PayrollTransaction() { }

        /// <summary>
        /// Parameterised contructor for the 'PayrollTransaction' class
        /// </summary> 
        /// <param name="parentContext">The parent context for this entity</param>
        /// <param name="setDefaultValues">Flag indicating to set the default values for its fields</param>
        /// <param name="setRecordNewId">Flag indicating to generate new unique identifier for this entity</param>
        public PayrollTransaction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored first because the NominalDepartment and NominalProject getters
            // and setters read it; without it they skip both the lookup and the change-tracking
            // step.
            ParentContext = parentContext;

            // Without this step the string columns stay null, and the flag and frequency getters,
            // which call Trim, would throw a NullReferenceException on first read.
            if (setDefaultValues)
                this.SetDefaultValues();

            // The identifier comes from the base class NewId; passing false leaves RecordId at its
            // default value.
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Set the fields to their default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Every string column gets an empty string rather than null, which also makes
            // PercFlagEnum, TempZeroFlagEnum and PayFrequencyEnum read as no, no and
            // NotYetPaidThisPeriod on a fresh record.
            this.EmployeeReference = "";
            this.Code = "";
            this.PercFlag = "";
            this.TempZeroFlag = "";
            this.PayrollGroupCode = "";
            this.NominalProjectCode = "";
            this.NominalDepartmentCode = "";
            this.TaxYear = "";
            this.Period = "";
            this.PayFrequency = "";
            // Creation and modification dates both come from the base Now helper at the moment of
            // the call.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // State 1 reads back through RecordStatusType as Active.
            this.RecordStatus = (Int16)1;
        }

        /// <summary>
        /// Override this method to perform custom operations prior to saving this entity
        /// </summary>
        /// <param name="context">The parent context for this entity</param>
        internal override void PreSave(CoreContext context)
        {
            // Only a department that was fetched or assigned overrides the code; if the cached
            // object is null, for example after assigning null, NominalDepartmentCode keeps
            // whatever it held. Example: code "D1" with an assigned department whose code is "D2"
            // saves as "D2".
            if (this.__FetchedNominalDepartment && this.__NominalDepartment != null)
            {
                this.NominalDepartmentCode = this.__NominalDepartment.NominalDepartmentCode;
            }

            // Same rule for the project: a fetched or assigned non-null project replaces
            // NominalProjectCode, while a null one leaves it alone.
            if (this.__FetchedNominalProject && this.__NominalProject != null)
            {
                this.NominalProjectCode = this.__NominalProject.NominalProjectCode;
            }

        }

        /// <summary>
        /// Sets a new unique identifier for this record
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any existing RecordId, so calling this on a loaded record changes its
            // identifier.
            this.RecordId = this.NewId();
        }

        #endregion

        #region CopyRecord Methods

        /// <summary>
        /// Copies the entity's fields to another entity (the excluded fields specified are not copied)
        /// </summary>
        public PayrollTransactionCopyRecordRequest CopyRecord()
        {
            // Nothing is copied here; the returned request only holds this entity as the source
            // until Into or AsPayrollTransaction runs.
            return new PayrollTransactionCopyRecordRequest(this);
        }

        /// <summary>
        /// Request helper object for 'Copy Record'
        /// </summary>
        public class PayrollTransactionCopyRecordRequest
        {

            #region Private Fields

            /// <summary>
            /// Source of every copied value; the request never changes it.
            /// </summary>
            private PayrollTransaction ParentEntity { get; set; }

            private PayrollTransaction TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means every field is copied; a non-empty one restricts copying
            /// to its members.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Exclusions are checked before inclusions, so a field named in both lists is not
            /// copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion

            #region Constructors

            public PayrollTransactionCopyRecordRequest(PayrollTransaction entity)
            {
                // The request keeps a reference, not a snapshot, so values changed on the source
                // before Into runs are the ones that get copied.
                ParentEntity = entity;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Specify the fields to copy from the parent's entity fields
            /// </summary>
            public PayrollTransactionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list rather than adding to it, so only the last
                // WithFields call counts. Example: WithFields(Rate, Units) leaves the list as
                // Units then Rate, and Into then copies only those two.
                this.IncludedFields = fields.ToList();
                // The first argument is split out so at least one field is always given; it is
                // appended after the params fields, and order does not matter because the list is
                // only searched with Contains.
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specify the fields to not copy from the parent's entity fields
            /// </summary>
            public PayrollTransactionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Same replacement rule as WithFields: a second ExceptFields call discards the
                // first list. Example: ExceptFields(Code) with no include list copies every field
                // in Fields except Code.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the entity's fields into another existing entity
            /// </summary>
            public void Into(PayrollTransaction template)
            {

                // Each line repeats one rule: copy when the field is not excluded and either no
                // include list was given or the field is in it. Only the twenty Fields members are
                // handled, so RecordId, RecordCreationDate, RecordLastModifiedDate and the
                // navigation and cached objects on the target keep their own values.
                if (this.ExcludedFields.Contains(Fields.ActualPaymentDate) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ActualPaymentDate) == true)) template.ActualPaymentDate = this.ParentEntity.ActualPaymentDate;

                if (this.ExcludedFields.Contains(Fields.Code) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Code) == true)) template.Code = this.ParentEntity.Code;

                if (this.ExcludedFields.Contains(Fields.EmployeeReference) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EmployeeReference) == true)) template.EmployeeReference = this.ParentEntity.EmployeeReference;

                // Only the code is copied, not the cached department object; if the target has a
                // fetched or assigned department of its own, its PreSave replaces this code on
                // save.
                if (this.ExcludedFields.Contains(Fields.NominalDepartmentCode) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalDepartmentCode) == true)) template.NominalDepartmentCode = this.ParentEntity.NominalDepartmentCode;

                // The project code follows the same rule: a target with its own fetched or
                // assigned project overrides it in PreSave.
                if (this.ExcludedFields.Contains(Fields.NominalProjectCode) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalProjectCode) == true)) template.NominalProjectCode = this.ParentEntity.NominalProjectCode;

                if (this.ExcludedFields.Contains(Fields.PayFrequency) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayFrequency) == true)) template.PayFrequency = this.ParentEntity.PayFrequency;

                if (this.ExcludedFields.Contains(Fields.PayrollGroupCode) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayrollGroupCode) == true)) template.PayrollGroupCode = this.ParentEntity.PayrollGroupCode;

                if (this.ExcludedFields.Contains(Fields.PercFlag) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PercFlag) == true)) template.PercFlag = this.ParentEntity.PercFlag;

                if (this.ExcludedFields.Contains(Fields.Period) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Period) == true)) template.Period = this.ParentEntity.Period;

                if (this.ExcludedFields.Contains(Fields.PermValue) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PermValue) == true)) template.PermValue = this.ParentEntity.PermValue;

                if (this.ExcludedFields.Contains(Fields.Rate) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Rate) == true)) template.Rate = this.ParentEntity.Rate;

                // Copying RecordStatus carries the source's state over, so a copy of a deleted
                // record (state 2) is also deleted unless RecordStatus is excluded or set
                // afterwards.
                if (this.ExcludedFields.Contains(Fields.RecordStatus) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus) == true)) template.RecordStatus = this.ParentEntity.RecordStatus;

                if (this.ExcludedFields.Contains(Fields.TaxCreditOverride) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxCreditOverride) == true)) template.TaxCreditOverride = this.ParentEntity.TaxCreditOverride;

                if (this.ExcludedFields.Contains(Fields.TaxYear) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxYear) == true)) template.TaxYear = this.ParentEntity.TaxYear;

                if (this.ExcludedFields.Contains(Fields.TempValue) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TempValue) == true)) template.TempValue = this.ParentEntity.TempValue;

                if (this.ExcludedFields.Contains(Fields.TempZeroFlag) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TempZeroFlag) == true)) template.TempZeroFlag = this.ParentEntity.TempZeroFlag;

                if (this.ExcludedFields.Contains(Fields.ThisPeriodValue) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ThisPeriodValue) == true)) template.ThisPeriodValue = this.ParentEntity.ThisPeriodValue;

                if (this.ExcludedFields.Contains(Fields.ToDateBalance) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ToDateBalance) == true)) template.ToDateBalance = this.ParentEntity.ToDateBalance;

                if (this.ExcludedFields.Contains(Fields.ToDateThisPeriodBalance) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ToDateThisPeriodBalance) == true)) template.ToDateThisPeriodBalance = this.ParentEntity.ToDateThisPeriodBalance;

                // Units is the last of the twenty checks; a member added to Fields needs its own
                // line here, or it is never copied.
                if (this.ExcludedFields.Contains(Fields.Units) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Units) == true)) template.Units = this.ParentEntity.Units;

            }

            /// <summary>
            /// Copies the entity's fields into a new PayrollTransaction object
            /// </summary>
            public PayrollTransaction AsPayrollTransaction()
            {
                // A source with a context creates the new entity through that context; a detached
                // source falls back to the parameterless constructor.
                PayrollTransaction template;

                // Without a context the plain constructor runs, so no defaults or RecordId are
                // set; any string field left out of the copy stays null, and reading PercFlagEnum,
                // TempZeroFlagEnum or PayFrequencyEnum on it would throw.
                if (this.ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollTransaction(false, true);
                else
                    template = new PayrollTransaction();

                // Into runs after creation, so copied values overwrite whatever the new entity was
                // given when it was made.
                this.Into(template);

                return template;
            }

            #endregion

        }

        #endregion

        #region Entity Framework Mapped Properties

        /// <summary>
        /// Employee Reference
        /// </summary>
        [Column("wr_ref")]
        [Display(Name = "Employee Reference")]
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String EmployeeReference { get; set; }

        /// <summary>
        /// (Obsolete field) Employee Reference
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual String _wr_ref { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        [Column("wr_trncde")]
        [Display(Name = "Code")]
        [OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String Code { get; set; }

        /// <summary>
        /// (Obsolete field) Code
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Code' instead.", true)]
        public virtual String _wr_trncde { get; set; }

        /// <summary>
        /// Perm. Value
        /// </summary>
        [Column("wr_permval")]
        [Display(Name = "Perm. Value")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PermValue { get; set; }

        /// <summary>
        /// (Obsolete field) Perm. Value
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PermValue' instead.", true)]
        public virtual Decimal _wr_permval { get; set; }

        /// <summary>
        /// Temp. Value
        /// </summary>
        [Column("wr_tempval")]
        [Display(Name = "Temp. Value")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal TempValue { get; set; }

        /// <summary>
        /// (Obsolete field) Temp. Value
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TempValue' instead.", true)]
        public virtual Decimal _wr_tempval { get; set; }

        /// <summary>
        /// Units
        /// </summary>
        [Column("wr_units")]
        [Display(Name = "Units")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Units { get; set; }

        /// <summary>
        /// (Obsolete field) Units
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Units' instead.", true)]
        public virtual Decimal _wr_units { get; set; }

        /// <summary>
        /// Rate
        /// </summary>
        [Column("wr_rate")]
        [Display(Name = "Rate")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Rate { get; set; }

        /// <summary>
        /// (Obsolete field) Rate
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Rate' instead.", true)]
        public virtual Decimal _wr_rate { get; set; }

        /// <summary>
        /// TP Value
        /// </summary>
        [Column("wr_payval")]
        [Display(Name = "TP Value")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ThisPeriodValue { get; set; }

        /// <summary>
        /// (Obsolete field) TP Value
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ThisPeriodValue' instead.", true)]
        public virtual Decimal _wr_payval { get; set; }

        /// <summary>
        /// TD Balance
        /// </summary>
        [Column("wr_baltd")]
        [Display(Name = "TD Balance")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ToDateBalance { get; set; }

        /// <summary>
        /// (Obsolete field) TD Balance
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ToDateBalance' instead.", true)]
        public virtual Decimal _wr_baltd { get; set; }

        /// <summary>
        /// TDTP Balance
        /// </summary>
        [Column("wr_baltdtp")]
        [Display(Name = "TDTP Balance")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ToDateThisPeriodBalance { get; set; }

        /// <summary>
        /// (Obsolete field) TDTP Balance
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ToDateThisPeriodBalance' instead.", true)]
        public virtual Decimal _wr_baltdtp { get; set; }

        /// <summary>
        /// Perc.Flag
        /// </summary>
        [Column("wr_perprm")]
        [Display(Name = "Perc.Flag")]
        public virtual String PercFlag { get; set; }

        /// <summary>
        /// (Obsolete field) Perc.Flag
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PercFlag' instead.", true)]
        public virtual String _wr_perprm { get; set; }

        /// <summary>
        /// Temp.Zero.Flag
        /// </summary>
        [Column("wr_pertmp")]
        [Display(Name = "Temp.Zero.Flag")]
        public virtual String TempZeroFlag { get; set; }

        /// <summary>
        /// (Obsolete field) Temp.Zero.Flag
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TempZeroFlag' instead.", true)]
        public virtual String _wr_pertmp { get; set; }

        /// <summary>
        /// Group Code
        /// </summary>
        [Column("wr_group")]
        [Display(Name = "Group Code")]
        public virtual String PayrollGroupCode { get; set; }

        /// <summary>
        /// (Obsolete field) Group Code
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual String _wr_group { get; set; }

        /// <summary>
        /// Tax Credit Override
        /// </summary>
        [Column("wr_tcoride")]
        [Display(Name = "Tax Credit Override")]
        public virtual Boolean TaxCreditOverride { get; set; }

        /// <summary>
        /// (Obsolete field) Tax Credit Override
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TaxCreditOverride' instead.", true)]
        public virtual Boolean _wr_tcoride { get; set; }

        /// <summary>
        /// Project Code
        /// </summary>
        [Column("wr_project")]
        [Display(Name = "Nominal Project")]
        public virtual String NominalProjectCode { get; set; }

        /// <summary>
        /// (Obsolete field) Project Code
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual String _wr_project { get; set; }

        /// <summary>
        /// Department Code
        /// </summary>
        [Column("wr_job")]
        [Display(Name = "Nominal Department")]
        public virtual String NominalDepartmentCode { get; set; }

        /// <summary>
        /// (Obsolete field) Department Code
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual String _wr_job { get; set; }

        /// <summary>
        /// Tax Year
        /// </summary>
        [Column("wr_taxyear")]
        [Display(Name = "Tax Year")]
        public virtual String TaxYear { get; set; }

        /// <summary>
        /// (Obsolete field) Tax Year
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TaxYear' instead.", true)]
        public virtual String _wr_taxyear { get; set; }

        /// <summary>
        /// Period
        /// </summary>
        [Column("wr_payprd")]
        [Display(Name = "Period")]
        public virtual String Period { get; set; }

        /// <summary>
        /// (Obsolete field) Period
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Period' instead.", true)]
        public virtual String _wr_payprd { get; set; }

        /// <summary>
        /// Payment Pay Frequency
        /// </summary>
        [Column("wr_payfrq")]
        [Display(Name = "Pay Frequency")]
        public virtual String PayFrequency { get; set; }

        /// <summary>
        /// (Obsolete field) Payment Pay Frequency
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PayFrequency' instead.", true)]
        public virtual String _wr_payfrq { get; set; }

        /// <summary>
        /// Actual Payment Date
        /// </summary>
        [Column("wr_paydte")]
        [Display(Name = "Actual Payment Date")]
        public virtual DateTime? ActualPaymentDate { get; set; }

        /// <summary>
        /// (Obsolete field) Actual Payment Date
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ActualPaymentDate' instead.", true)]
        public virtual DateTime? _wr_paydte { get; set; }

        /// <summary>
        /// Date created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// (Obsolete field) Date created
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// (Obsolete field) Date modified
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// (Obsolete field) State
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Navigation properties to related control, employee and payments records; virtual lets
        /// Entity Framework proxies override them, and CopyRecord copies none of them.
        /// </summary>
        [Display(Name = "Control")]
        public virtual PayrollControl PayrollControl { get; set; }

        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }

        [Display(Name = "Payments & Deductn")]
        public virtual PayrollPaymentsDeductn PayrollPaymentsDeductn { get; set; }

        #endregion

        #region Entity Framework Relationship Properties

        /// <summary>
        /// Nominal Department
        /// </summary>
        [NotMapped]
        [Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            // Loads the department the first time it is read, then returns the cached object on
            // every later read.
            get
            {
                // The lookup runs only if nothing was fetched or assigned yet, the entity has a
                // context and that context exposes PayrollToNominalCompany; otherwise the cached
                // value, possibly null, is returned with no query. The cast throws
                // InvalidCastException if ParentContext is another context type.
                if (this.__FetchedNominalDepartment == false && this.ParentContext != null && ((CompanyDatabase)this.ParentContext).PayrollToNominalCompany != null && this.__NominalDepartment == null)
                {
                    CompanyDatabase parentContext = (CompanyDatabase)this.ParentContext;

                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Matches on the current NominalDepartmentCode, and a miss gives null; the
                    // code is read only once, so changing NominalDepartmentCode afterwards does
                    // not refresh the cached object.
                    this.__NominalDepartment = parentContext.PayrollToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == this.NominalDepartmentCode);
                    // Set even on a miss, so a code with no matching department is not queried
                    // again on each read.
                    this.__FetchedNominalDepartment = true;
                }
                return this.__NominalDepartment;
            }
            set
            {
                // NominalDepartment is not mapped, so assigning it does not change the entry's
                // state by itself; an Unchanged entry is forced to Modified so the context does
                // not treat the entity as untouched. Added, Deleted or already Modified entries
                // keep their state.
                if (this.ParentContext != null && this.ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    this.ParentContext.Entry(this).State = EntityState.Modified;
                }
                // Marking it fetched stops the getter from replacing the assigned value, including
                // an assigned null, with a database lookup.
                this.__FetchedNominalDepartment = true;
                this.__NominalDepartment = value;
            }
        }

        /// <summary>
        /// Nominal Project
        /// </summary>
        [NotMapped]
        [Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            // Same lazy pattern as NominalDepartment, reading the NominalProjects set instead.
            get
            {
                if (this.__FetchedNominalProject == false && this.ParentContext != null && ((CompanyDatabase)this.ParentContext).PayrollToNominalCompany != null && this.__NominalProject == null)
                {
                    CompanyDatabase parentContext = (CompanyDatabase)this.ParentContext;

                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Matches on NominalProjectCode as it stands at the first read; later code
                    // changes do not refresh the cached project.
                    this.__NominalProject = parentContext.PayrollToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == this.NominalProjectCode);
                    this.__FetchedNominalProject = true;
                }
                return this.__NominalProject;
            }
            set
            {
                // As with the department setter, an Unchanged entry is forced to Modified because
                // this property itself is not mapped.
                if (this.ParentContext != null && this.ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    this.ParentContext.Entry(this).State = EntityState.Modified;
                }
                // The fetched flag keeps the getter from querying over the assigned value.
                this.__FetchedNominalProject = true;
                this.__NominalProject = value;
            }
        }

        #endregion

        #region Other Properties

        /// <summary>
        /// RecordStatusType
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Translates the numeric state column into RecordStatusTypes.
            get
            {
                // State 1 is Active, 2 Deleted and 3 Transaction; any other number, such as 0,
                // gives UnknownType.
                Int16 activeType = 1;
                Int16 deletedType = 2;
                Int16 transactionType = 3;

                if (this.RecordStatus == activeType)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deletedType)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transactionType)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value; assigning Transaction or UnknownType
                // leaves RecordStatus unchanged. Example: a record at state 3 set to Deleted
                // becomes 2, but set back to Transaction it stays 2.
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

        /// <summary>
        /// Perc.Flag
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Perc.Flag")]
        public PayrollTransactionPercFlagEnums PercFlagEnum
        {
            // Reads the stored flag after trimming, so " % " counts as Yes; a null PercFlag makes
            // Trim throw.
            get
            {
                // Blank maps to the lower-case member no and "N" to No; these are two distinct
                // enum values, which the display text below both shows as No.
                if (this.PercFlag.Trim() == "")
                    return PayrollTransactionPercFlagEnums.no;
                else if (this.PercFlag.Trim() == "N")
                    return PayrollTransactionPercFlagEnums.No;
                else if (this.PercFlag.Trim() == "%")
                    return PayrollTransactionPercFlagEnums.Yes;
                else
                    return PayrollTransactionPercFlagEnums.Unknown;
            }
            set
            {
                // Unknown has no case, so assigning it leaves PercFlag as it was.
                switch (value)
                {
                    case PayrollTransactionPercFlagEnums.no:
                        PercFlag = "";
                        break;
                    case PayrollTransactionPercFlagEnums.No:
                        PercFlag = "N";
                        break;
                    case PayrollTransactionPercFlagEnums.Yes:
                        PercFlag = "%";
                        break;
                }
            }
        }

        /// <summary>
        /// Perc.Flag. as a display text
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Perc.Flag")]
        public virtual String PercFlagDisplayText
        {
            // Blank and "N" both read as No, "%" as Yes, and any other stored text as an empty
            // string rather than an error.
            get
            {
                if (this.PercFlag.Trim() == "")
                    return "No";
                else if (this.PercFlag.Trim() == "N")
                    return "No";
                else if (this.PercFlag.Trim() == "%")
                    return "Yes";
                else
                    return "";
            }
        }

        /// <summary>
        /// Temp.Zero.Flag
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Temp.Zero.Flag")]
        public PayrollTransactionTempZeroFlagEnums TempZeroFlagEnum
        {
            // Same scheme as PercFlagEnum with "Z" in place of "%": blank gives no, "N" gives No,
            // "Z" gives Yes, and anything else gives Unknown. The comparison is case-sensitive, so
            // "z" is Unknown.
            get
            {
                if (this.TempZeroFlag.Trim() == "")
                    return PayrollTransactionTempZeroFlagEnums.no;
                else if (this.TempZeroFlag.Trim() == "N")
                    return PayrollTransactionTempZeroFlagEnums.No;
                else if (this.TempZeroFlag.Trim() == "Z")
                    return PayrollTransactionTempZeroFlagEnums.Yes;
                else
                    return PayrollTransactionTempZeroFlagEnums.Unknown;
            }
            set
            {
                // Assigning Unknown writes nothing, leaving TempZeroFlag unchanged.
                switch (value)
                {
                    case PayrollTransactionTempZeroFlagEnums.no:
                        TempZeroFlag = "";
                        break;
                    case PayrollTransactionTempZeroFlagEnums.No:
                        TempZeroFlag = "N";
                        break;
                    case PayrollTransactionTempZeroFlagEnums.Yes:
                        TempZeroFlag = "Z";
                        break;
                }
            }
        }

        /// <summary>
        /// Temp.Zero.Flag. as a display text
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Temp.Zero.Flag")]
        public virtual String TempZeroFlagDisplayText
        {
            // Blank and "N" show as No and "Z" as Yes; unrecognised text shows as an empty string.
            get
            {
                if (this.TempZeroFlag.Trim() == "")
                    return "No";
                else if (this.TempZeroFlag.Trim() == "N")
                    return "No";
                else if (this.TempZeroFlag.Trim() == "Z")
                    return "Yes";
                else
                    return "";
            }
        }

        /// <summary>
        /// Pay Frequency
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Pay Frequency")]
        public PayrollTransactionPayFrequencyEnums PayFrequencyEnum
        {
            // Maps the trimmed one-character frequency code; codes are case-sensitive, so "m"
            // returns Unknown rather than Monthly.
            get
            {
                // A blank code reads as NotYetPaidThisPeriod, which is also what SetDefaultValues
                // gives a new record.
                if (this.PayFrequency.Trim() == "")
                    return PayrollTransactionPayFrequencyEnums.NotYetPaidThisPeriod;
                else if (this.PayFrequency.Trim() == "2")
                    return PayrollTransactionPayFrequencyEnums.TwoWeekly;
                else if (this.PayFrequency.Trim() == "4")
                    return PayrollTransactionPayFrequencyEnums.FourWeekly;
                else if (this.PayFrequency.Trim() == "M")
                    return PayrollTransactionPayFrequencyEnums.Monthly;
                else if (this.PayFrequency.Trim() == "W")
                    return PayrollTransactionPayFrequencyEnums.Weekly;
                else
                    return PayrollTransactionPayFrequencyEnums.Unknown;
            }
            set
            {
                // Each known member writes back the code its getter reads, so reading a value and
                // writing it back keeps it; Unknown has no case and leaves PayFrequency untouched.
                switch (value)
                {
                    case PayrollTransactionPayFrequencyEnums.NotYetPaidThisPeriod:
                        PayFrequency = "";
                        break;
                    case PayrollTransactionPayFrequencyEnums.TwoWeekly:
                        PayFrequency = "2";
                        break;
                    case PayrollTransactionPayFrequencyEnums.FourWeekly:
                        PayFrequency = "4";
                        break;
                    case PayrollTransactionPayFrequencyEnums.Monthly:
                        PayFrequency = "M";
                        break;
                    case PayrollTransactionPayFrequencyEnums.Weekly:
                        PayFrequency = "W";
                        break;
                }
            }
        }

        /// <summary>
        /// Pay Frequency. as a display text
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Pay Frequency")]
        public virtual String PayFrequencyDisplayText
        {
            // Uses the same codes as PayFrequencyEnum; an unrecognised code shows as an empty
            // string, not as Unknown.
            get
            {
                if (this.PayFrequency.Trim() == "")
                    return "Not Yet Paid This Period";
                else if (this.PayFrequency.Trim() == "2")
                    return "2-Weekly";
                else if (this.PayFrequency.Trim() == "4")
                    return "4-Weekly";
                else if (this.PayFrequency.Trim() == "M")
                    return "Monthly";
                else if (this.PayFrequency.Trim() == "W")
                    return "Weekly";
                else
                    return "";
            }
        }

        #endregion

        #region Enums

        /// <summary>
        /// Enum helper object for the fields of entity 'PayrollTransaction'
        /// </summary> 
        public enum Fields
        {
            /// <summary>
            /// Members name the fields CopyRecord can include or exclude, one per check in Into;
            /// RecordCreationDate and RecordLastModifiedDate have no member and cannot be copied.
            /// </summary>
            ActualPaymentDate,
            Code,
            EmployeeReference,
            NominalDepartmentCode,
            NominalProjectCode,
            PayFrequency,
            PayrollGroupCode,
            PercFlag,
            Period,
            PermValue,
            Rate,
            RecordStatus,
            TaxCreditOverride,
            TaxYear,
            TempValue,
            TempZeroFlag,
            ThisPeriodValue,
            ToDateBalance,
            ToDateThisPeriodBalance,
            Units
        }

        #endregion

    }

}
