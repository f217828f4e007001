/*
 * Maps one row of the jparm table to an entity with typed, validated properties, and offers a
 * fluent copier that moves field values between instances. A new record is built through the
 * three-argument constructor, which stores the owning CompanyDatabase first and then optionally
 * fills default values and a fresh record id. The stored numeric codes for record status and
 * default invoice method are also exposed as enums, and the invoice method also as display text;
 * all of these read from and write to the single stored column. CopyRecord starts a request,
 * WithFields or ExceptFields narrows it, and Into or AsCostingParameter applies it, copying one
 * field at a time under the same include/exclude test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The attribute, GetTableName and GetDatabaseTableName all name jparm, so change them together
    /// to keep the mapping and the name reported to code in agreement.
    /// </summary>
    [Table("jparm")]
    public class CostingParameter : CoreModelClass
    {
        /// <summary>
        /// Overrides the base-class member, so code holding only a CoreModelClass can learn this
        /// row's table without knowing its concrete type.
        /// </summary>
        public override string GetTableName()
        {
            return "jparm";
        }

        /// <summary>
        /// Static counterpart of GetTableName for callers that have only the type and no instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "jparm";
        }

        // Reference: http://stackoverflow.com/questions/4907717/do-poco-classes-require-a-default-constructor
        //            http://stackoverflow.com/questions/4892511/entity-framework-4-0-and-the-parameterless-constructor-requirement
        public CostingParameter() { }

        /// <summary>
        /// Builds an entity tied to a company database. The two flags are independent, so a caller
        /// can take a fresh id while skipping defaults; with both false, every property keeps its
        /// CLR default (strings null, RecordStatus 0, dates DateTime.MinValue).
        /// </summary>
        public CostingParameter(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext; // This should be set first before anything else, as other functions may want to know the parent context
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets all seven string columns to empty strings rather than null, stamps both required
        /// audit dates with the base Now(), and marks the record active (1, which RecordStatusType
        /// reads as Active). Numeric, boolean and nullable date columns are not assigned here, so
        /// on a new entity DefaultInvoiceMethod stays 0 and reads back as Unknown with blank
        /// display text.
        /// </summary>
        public void SetDefaultValues()
        {
            NextBatchNumber = "";
            SpecialRoutineName = "";
            TimeCreated = "";
            UserCreated = "";
            UserLastAmendment = "";
            TimeLastAmendment = "";
            PercentageCompleted = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces RecordId with whatever the base NewId returns; calling this on a loaded record
        /// gives it a new identity.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Only captures this instance as the source. Nothing is copied until Into or
        /// AsCostingParameter runs on the returned request, so the copy reflects this entity's
        /// values at that later moment.
        /// </summary>
        public CostingParameterCopyRecordRequest CopyRecord()
        {
            return new CostingParameterCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds a batch number as text, so it is compared and copied as a string, not incremented
        /// as a number here.
        /// </summary>
        [Column("jp_batchno")]
        [Display(Name = "Next Batch No.")]
        public virtual string NextBatchNumber { get; set; }

        /// <summary>
        /// Each column has a readable property plus an underscore alias named after the raw column.
        /// The alias is NotMapped and marked Obsolete with error set to true, so any code still
        /// using the column name fails to compile and is pointed to the readable property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextBatchNumber' instead.", true)]
        public virtual string _jp_batchno { get; set; }

        /// <summary>
        /// Range is checked by DataAnnotations validation, not by the setter, so a value such as
        /// 100 can be assigned and only fails when the entity is validated.
        /// </summary>
        [Column("jp_tperiod")]
        [Display(Name = "Current Period No.")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrentPeriodNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrentPeriodNumber' instead.", true)]
        public virtual decimal _jp_tperiod { get; set; }

        /// <summary>
        /// Validated on its own with the same -9 to 99 bounds; this class never compares the two
        /// period values against each other.
        /// </summary>
        [Column("jp_periods")]
        [Display(Name = "Periods in Year")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PeriodsInYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodsInYear' instead.", true)]
        public virtual decimal _jp_periods { get; set; }

        /// <summary>
        /// Allows up to four digits above zero and three below, so 2024 passes validation and 10000
        /// fails.
        /// </summary>
        [Column("jp_year")]
        [Display(Name = "Current Year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrentYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrentYear' instead.", true)]
        public virtual decimal _jp_year { get; set; }

        /// <summary>
        /// Bounds are -99 to 999; decimals inside the range, such as 37.5, pass validation.
        /// </summary>
        [Column("jp_maxhrs")]
        [Display(Name = "Maximum Hours")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaximumHours { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaximumHours' instead.", true)]
        public virtual decimal _jp_maxhrs { get; set; }

        /// <summary>
        /// Boolean columns like this one are not set by SetDefaultValues, so a new entity starts
        /// with false.
        /// </summary>
        [Column("jp_backdat")]
        [Display(Name = "Backdate Overheads")]
        public virtual bool BackdateOverheads { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BackdateOverheads' instead.", true)]
        public virtual bool _jp_backdat { get; set; }

        [Column("jp_hrsmins")]
        [Display(Name = "Hours & Minutes")]
        public virtual bool HoursAndMinutes { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HoursAndMinutes' instead.", true)]
        public virtual bool _jp_hrsmins { get; set; }

        [Column("jp_cntract")]
        [Display(Name = "Use Contracts")]
        public virtual bool UseContracts { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UseContracts' instead.", true)]
        public virtual bool _jp_cntract { get; set; }

        [Column("jp_phase")]
        [Display(Name = "Use Phases")]
        public virtual bool UsePhases { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UsePhases' instead.", true)]
        public virtual bool _jp_phase { get; set; }

        [Column("jp_batchc")]
        [Display(Name = "Use Cost Batches")]
        public virtual bool UseCostBatches { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UseCostBatches' instead.", true)]
        public virtual bool _jp_batchc { get; set; }

        [Column("jp_batcht")]
        [Display(Name = "Use Timesheet Batch")]
        public virtual bool UseTimesheetBatch { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UseTimesheetBatch' instead.", true)]
        public virtual bool _jp_batcht { get; set; }

        [Column("jp_useper")]
        [Display(Name = "Use Period Numbers")]
        public virtual bool UsePeriodNumbers { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UsePeriodNumbers' instead.", true)]
        public virtual bool _jp_useper { get; set; }

        [Column("jp_headbud")]
        [Display(Name = "Header Budgets")]
        public virtual bool HeaderBudgets { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HeaderBudgets' instead.", true)]
        public virtual bool _jp_headbud { get; set; }

        [Column("jp_crcodes")]
        [Display(Name = "Create New Cst Codes")]
        public virtual bool CreateNewCstCodes { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreateNewCstCodes' instead.", true)]
        public virtual bool _jp_crcodes { get; set; }

        /// <summary>
        /// Defaults to an empty string through SetDefaultValues, and is copied as-is by the copier.
        /// </summary>
        [Column("jp_specrtn")]
        [Display(Name = "Special Routine Name")]
        public virtual string SpecialRoutineName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpecialRoutineName' instead.", true)]
        public virtual string _jp_specrtn { get; set; }

        /// <summary>
        /// Stored as a decimal code. The validation range 0 to 9 is wider than the six codes that
        /// DefaultInvoiceMethodEnum and DefaultInvoiceMethodDisplayText recognise, so 0, or 7 to 9,
        /// passes validation but reads back as Unknown with an empty string.
        /// </summary>
        [Column("jp_invmeth")]
        [Display(Name = "Default Inv. Method")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DefaultInvoiceMethod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DefaultInvoiceMethod' instead.", true)]
        public virtual decimal _jp_invmeth { get; set; }

        [Column("jp_cstprn")]
        [Display(Name = "Print Costs on Entry")]
        public virtual bool PrintCostsOnEntry { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrintCostsOnEntry' instead.", true)]
        public virtual bool _jp_cstprn { get; set; }

        /// <summary>
        /// Nullable and never set by SetDefaultValues, unlike RecordCreationDate, which is
        /// required; these sq_ audit columns and the datecreated/datemodified columns are separate
        /// fields.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Time is kept as a string beside the separate DateCreated column; nothing here keeps the
        /// two consistent.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "User Last Amendment")]
        public virtual string UserLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserLastAmendment' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// Kept as text, so it is not checked as a number or limited to 0 to 100 in this class.
        /// </summary>
        [Column("jp_pctcomp")]
        [Display(Name = "Percentage Completed")]
        public virtual string PercentageCompleted { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PercentageCompleted' instead.", true)]
        public virtual string _jp_pctcomp { get; set; }

        /// <summary>
        /// Non-nullable and required. SetDefaultValues fills this and RecordLastModifiedDate from
        /// Now(), while an entity built without defaults holds DateTime.MinValue until it is set.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// The raw status code behind RecordStatusType; SetDefaultValues writes 1.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #region Computed Virtual Properties

        /// <summary>
        /// Translates the stored short code in both directions. It is NotMapped, so it is never
        /// written as a column itself, only through RecordStatus.
        /// </summary>
        [Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Codes 1, 2 and 3 give Active, Deleted and Transaction; any other code, including
                // 0 on an entity built without defaults, gives UnknownType.
                short recordStatusIsActive = 1;
                short recordStatusIsDeleted = 2;
                short recordStatusIsTransaction = 3;

                if (RecordStatus == recordStatusIsActive)
                    return RecordStatusTypes.Active;

                if (RecordStatus == recordStatusIsDeleted)
                    return RecordStatusTypes.Deleted;

                if (RecordStatus == recordStatusIsTransaction)
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change the column. Any other enum value, UnknownType
            // included, leaves RecordStatus as it was, so setting and then reading does not always
            // give back the value that was set.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                    //NOTE: RecordStatusTypes.Transaction is intentionally not included here
                }
            }
        }

        /// <summary>Maps to 'DefaultInvoiceMethod'</summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Default Inv. Method")]
        public CostingParameterDefaultInvoiceMethodEnums DefaultInvoiceMethodEnum
        {
            // Decimal equality means 1 and 1.0 both match DirectInvoice, but 1.5 falls through
            // every test and returns Unknown.
            get
            {
                decimal defaultInvoiceMethodIsDirect = 1;
                decimal defaultInvoiceMethodIsByTotalCost = 2;
                decimal defaultInvoiceMethodIsByEachLine = 3;
                decimal defaultInvoiceMethodIsByCode = 4;
                decimal defaultInvoiceMethodIsByType = 5;
                decimal defaultInvoiceMethodIsByFramework = 6;

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsDirect)
                    return CostingParameterDefaultInvoiceMethodEnums.DirectInvoice;

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByTotalCost)
                    return CostingParameterDefaultInvoiceMethodEnums.ByTotalCost;

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByEachLine)
                    return CostingParameterDefaultInvoiceMethodEnums.ByEachLine;

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByCode)
                    return CostingParameterDefaultInvoiceMethodEnums.ByCode;

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByType)
                    return CostingParameterDefaultInvoiceMethodEnums.ByType;

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByFramework)
                    return CostingParameterDefaultInvoiceMethodEnums.ByFramework;

                return CostingParameterDefaultInvoiceMethodEnums.Unknown;
            }
            set
            {
                // Mirrors the getter for the six known values; Unknown, or any value not listed,
                // leaves DefaultInvoiceMethod unchanged.
                switch (value)
                {
                    case CostingParameterDefaultInvoiceMethodEnums.DirectInvoice:
                        DefaultInvoiceMethod = 1;
                        break;
                    case CostingParameterDefaultInvoiceMethodEnums.ByTotalCost:
                        DefaultInvoiceMethod = 2;
                        break;
                    case CostingParameterDefaultInvoiceMethodEnums.ByEachLine:
                        DefaultInvoiceMethod = 3;
                        break;
                    case CostingParameterDefaultInvoiceMethodEnums.ByCode:
                        DefaultInvoiceMethod = 4;
                        break;
                    case CostingParameterDefaultInvoiceMethodEnums.ByType:
                        DefaultInvoiceMethod = 5;
                        break;
                    case CostingParameterDefaultInvoiceMethodEnums.ByFramework:
                        DefaultInvoiceMethod = 6;
                        break;
                }
            }
        }

        /// <summary>Readonly property</summary>
        [Computed]
        [Display(Name = "Default Inv. Method")]
        public virtual string DefaultInvoiceMethodDisplayText
        {
            // Uses the same 1 to 6 codes as DefaultInvoiceMethodEnum, so keep the two lists in
            // step when a code is added. An unmatched code returns an empty string, not null.
            get
            {
                decimal defaultInvoiceMethodIsDirect = 1;
                decimal defaultInvoiceMethodIsByTotalCost = 2;
                decimal defaultInvoiceMethodIsByEachLine = 3;
                decimal defaultInvoiceMethodIsByCode = 4;
                decimal defaultInvoiceMethodIsByType = 5;
                decimal defaultInvoiceMethodIsByFramework = 6;

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsDirect)
                    return "Direct Invoice";

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByTotalCost)
                    return "by Total Cost";

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByEachLine)
                    return "by Each Line";

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByCode)
                    return "by Code";

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByType)
                    return "by Type";

                if (DefaultInvoiceMethod == defaultInvoiceMethodIsByFramework)
                    return "by Framework";

                return "";
            }
        }
        #endregion //Computed Virtual Properties

        #region Custom Classes

        /// <summary>
        /// Holds the source entity and two field lists. An empty include list means every field,
        /// and the exclude list always takes precedence, so calling ExceptFields alone copies
        /// everything except the named fields.
        /// </summary>
        public class CostingParameterCopyRecordRequest
        {
            private CostingParameter ParentEntity { get; set; }
            private CostingParameter TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, so Into can test Count and Contains before either builder
            /// has been called.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CostingParameterCopyRecordRequest(CostingParameter entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it. The first argument is
            /// required, so the list is never left empty, which Into would treat as copy
            /// everything. For example, WithFields(Fields.CurrentYear, Fields.PeriodsInYear) copies
            /// just those two fields.
            /// </summary>
            public CostingParameterCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any earlier exclude list in the same way; a field that is both included and
            /// excluded is not copied.
            /// </summary>
            public CostingParameterCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes each selected field from the source into the given target and leaves
            /// unselected fields as they were. RecordId, ParentContext, RecordCreationDate and
            /// RecordLastModifiedDate have no Fields value, so they are never copied. For example,
            /// with ExceptFields(Fields.RecordStatus) and no include list, every listed field
            /// except RecordStatus is copied.
            /// </summary>
            public void Into(CostingParameter template)
            {
                // Each block applies the same test: skip the field if it is excluded, otherwise
                // copy it when no include list was given or the field is in that list.
                if (!ExcludedFields.Contains(Fields.BackdateOverheads) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BackdateOverheads)))
                    template.BackdateOverheads = ParentEntity.BackdateOverheads;

                if (!ExcludedFields.Contains(Fields.CreateNewCstCodes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreateNewCstCodes)))
                    template.CreateNewCstCodes = ParentEntity.CreateNewCstCodes;

                if (!ExcludedFields.Contains(Fields.CurrentPeriodNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentPeriodNumber)))
                    template.CurrentPeriodNumber = ParentEntity.CurrentPeriodNumber;

                if (!ExcludedFields.Contains(Fields.CurrentYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentYear)))
                    template.CurrentYear = ParentEntity.CurrentYear;

                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;

                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;

                if (!ExcludedFields.Contains(Fields.DefaultInvoiceMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultInvoiceMethod)))
                    template.DefaultInvoiceMethod = ParentEntity.DefaultInvoiceMethod;

                if (!ExcludedFields.Contains(Fields.HeaderBudgets) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HeaderBudgets)))
                    template.HeaderBudgets = ParentEntity.HeaderBudgets;

                if (!ExcludedFields.Contains(Fields.HoursAndMinutes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoursAndMinutes)))
                    template.HoursAndMinutes = ParentEntity.HoursAndMinutes;

                if (!ExcludedFields.Contains(Fields.MaximumHours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaximumHours)))
                    template.MaximumHours = ParentEntity.MaximumHours;

                if (!ExcludedFields.Contains(Fields.NextBatchNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextBatchNumber)))
                    template.NextBatchNumber = ParentEntity.NextBatchNumber;

                if (!ExcludedFields.Contains(Fields.PercentageCompleted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PercentageCompleted)))
                    template.PercentageCompleted = ParentEntity.PercentageCompleted;

                if (!ExcludedFields.Contains(Fields.PeriodsInYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodsInYear)))
                    template.PeriodsInYear = ParentEntity.PeriodsInYear;

                if (!ExcludedFields.Contains(Fields.PrintCostsOnEntry) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintCostsOnEntry)))
                    template.PrintCostsOnEntry = ParentEntity.PrintCostsOnEntry;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.SpecialRoutineName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialRoutineName)))
                    template.SpecialRoutineName = ParentEntity.SpecialRoutineName;

                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;

                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment;

                if (!ExcludedFields.Contains(Fields.UseContracts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseContracts)))
                    template.UseContracts = ParentEntity.UseContracts;

                if (!ExcludedFields.Contains(Fields.UseCostBatches) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseCostBatches)))
                    template.UseCostBatches = ParentEntity.UseCostBatches;

                if (!ExcludedFields.Contains(Fields.UsePeriodNumbers) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UsePeriodNumbers)))
                    template.UsePeriodNumbers = ParentEntity.UsePeriodNumbers;

                if (!ExcludedFields.Contains(Fields.UsePhases) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UsePhases)))
                    template.UsePhases = ParentEntity.UsePhases;

                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;

                if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment)))
                    template.UserLastAmendment = ParentEntity.UserLastAmendment;

                if (!ExcludedFields.Contains(Fields.UseTimesheetBatch) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseTimesheetBatch)))
                    template.UseTimesheetBatch = ParentEntity.UseTimesheetBatch;
            }

            /// <summary>
            /// Creates a fresh target and fills it through Into, so the include and exclude lists
            /// apply here too.
            /// </summary>
            public CostingParameter AsCostingParameter()
            {
                // The cast expects the source's ParentContext to be a CompanyDatabase or null; a
                // context of another type would throw InvalidCastException here.
                Context.CompanyDatabase parentContext = (Context.CompanyDatabase)ParentEntity.ParentContext;

                CostingParameter newInstance;

                // With a context, the arguments ask that database for a new record with an id but
                // without initial values; whatever the factory sets beyond that is decided there,
                // and Into then overwrites the selected fields.
                if (parentContext != null)
                    newInstance = parentContext.GetNewCostingParameter(initialiseValues: false, initialiseRecordId: true);
                else
                    newInstance = new CostingParameter(); // Will not be attached to any context

                Into(newInstance);
                return newInstance;
            }
        }
        #endregion

        /// <summary>
        /// Names each field that Into can copy, one per block there. Adding a mapped property needs
        /// both a new member here and a matching block in Into; otherwise the copier ignores it.
        /// </summary>
        public enum Fields
        {
            BackdateOverheads,
            CreateNewCstCodes,
            CurrentPeriodNumber,
            CurrentYear,
            DateCreated,
            DateLastAmendment,
            DefaultInvoiceMethod,
            HeaderBudgets,
            HoursAndMinutes,
            MaximumHours,
            NextBatchNumber,
            PercentageCompleted,
            PeriodsInYear,
            PrintCostsOnEntry,
            RecordStatus,
            SpecialRoutineName,
            TimeCreated,
            TimeLastAmendment,
            UseContracts,
            UseCostBatches,
            UsePeriodNumbers,
            UsePhases,
            UserCreated,
            UserLastAmendment,
            UseTimesheetBatch
        }
    }
}
