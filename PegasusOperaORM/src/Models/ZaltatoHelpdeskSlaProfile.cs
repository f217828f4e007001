/*
 * Maps one row of the "dmslaprof" table to a model with text, decimal and flag columns, plus
 * record dates and a status inherited from CoreModelClass. A new record can be built bare, through
 * a CompanyDatabase, or with default values and a new id, which are separate steps. CopyRecord
 * starts a fluent request that holds the source record and two field lists, then copies the chosen
 * columns onto another record or onto a fresh one. RecordStatusType reads and writes the stored
 * short status through the RecordStatusTypes enum.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

#endregion

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name appears three times: in this attribute, in GetTableName and in
    /// GetDatabaseTableName. All three must stay the same, or the mapping and the name the base
    /// class reports will point at different tables.
    /// </summary>
    [Table("dmslaprof")]
    public class ZaltatoHelpdeskSlaProfile : CoreModelClass
    {
        #region Base Table Functions

        /// <summary>
        /// Instance override of the base-class table name; it returns the same literal as the
        /// static GetDatabaseTableName, so callers with an instance or only the type get the same
        /// answer.
        /// </summary>
        public override string GetTableName()
        {
            return "dmslaprof";
        }

        /// <summary>
        /// Gets the name of the database table that this entity relates to
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            return "dmslaprof";
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Parameterless constructor for Entity Framework materialisation and for
        /// AsZaltatoHelpdeskSlaProfile when no context exists; it sets no defaults, no id and no
        /// ParentContext.
        /// </summary>
        public ZaltatoHelpdeskSlaProfile()
        {
        }

        /// <summary>
        /// Runs up to three steps in a fixed order: attach the context, fill defaults, then assign
        /// an id. With both flags false the record has only its context; its string columns stay
        /// null, decimals 0 and flags false. Passing (true, false) gives defaults without an id,
        /// for a caller that assigns RecordId itself.
        /// </summary>
        public ZaltatoHelpdeskSlaProfile(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // ParentContext is assigned before the other steps so that AsZaltatoHelpdeskSlaProfile on
            // this record can later obtain new records through the same database.
            ParentContext = parentContext;
            // SetDefaultValues does not read RecordId, so running it before or after
            // SetNewRecordId gives the same result.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }        

        #endregion

        #region Database Functions

        /// <summary>
        /// Sets every mapped string column to "" and stamps the creation date, modified date and
        /// status. Decimal and bool columns are not touched. On a new instance they are already 0
        /// and false, but on an existing record they keep their current values. Calling this on a
        /// loaded record therefore blanks its texts and makes it Active again, while its numbers
        /// stay as they were.
        /// </summary>
        public void SetDefaultValues()
        {
            dmslaprofCode="";
            dmslaprofDescription="";
            EmergencyCallOutCharges="";
            AccessToKnowledgeBase="";
            PreferentialTrainingRates="";
            ReplacementParts="";
            DisasterRecoveryBackup="";
            PartsLoanBasis="";
            TechnicalSupportBasis="";
            Premiums="";
            RemoteDiagnostics="";
            CallOutLineSupportAccess="";

            // Each date comes from its own call to the base class's Now().
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // RecordStatus is stored as a short, so the enum is cast. RecordStatusType's getter
            // then reads this back as Active.
            RecordStatus = (short) RecordStatusTypes.Active;
        }
        
        /// <summary>
        /// Replaces RecordId with the value from the base class's NewId(). This is kept apart from
        /// SetDefaultValues, so a caller can build a record with defaults and no id, or give an id
        /// to a record whose columns are already set.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        
        #endregion

        #region Copy Record

        /// <summary>
        /// Starts a fluent copy of this record's columns; nothing is copied until Into or
        /// AsZaltatoHelpdeskSlaProfile is called.
        /// </summary>
        public ZaltatoHelpdeskSlaProfileCopyRecordRequest CopyRecord()
        {
            return new ZaltatoHelpdeskSlaProfileCopyRecordRequest(this);
        }

        /// <summary>
        /// One member for each column that CopyRecord can copy, in alphabetical order. RecordId,
        /// RecordCreationDate and RecordLastModifiedDate have no member, so a copy never carries
        /// them, while RecordStatus does. To add a copyable column, add a member here and a
        /// matching block in Into; otherwise the column is silently skipped.
        /// </summary>
        public enum Fields
        {
            AccessToKnowledgeBase,
            AmberAlertAllocated,
            AmberAlertCompletion,
            AmberAlertPlanned,
            AmberAlertTravelling,
            AmberAlertWorking,
            CallOutLineSupportAccess,
            ConsumableFreeOfCharge,
            DisasterRecoveryBackup,
            dmslaprofCode,
            dmslaprofDescription,
            EmergencyCallOutCharges,
            ExpensesFreeOfCharge,
            IncludeBankHolidays,
            IncludeWeekends,
            MaxTimeToAllocated,
            MaxTimeToCompletion,
            MaxTimeToPlanned,
            MaxTimeToTravelling,
            MaxTimeToWorking,
            MinimumWorksheetHours,
            NumberOfPmMaintVisits,
            PartsFreeOfCharge,
            PartsLoanBasis,
            PreferentialTrainingRates,
            Premiums,
            RecordStatus,
            RemoteDiagnostics,
            ReplacementParts,
            SupportFinishTime,
            SupportStartTime,
            TechnicalSupportBasis,
            TimeFreeOfCharge,
        }

        /// <summary>
        /// Holds the source record and the include and exclude lists until Into or
        /// AsZaltatoHelpdeskSlaProfile runs. Nothing is read from the source until then, so changes
        /// made to the source between the two calls still end up in the copy.
        /// </summary>
        public class ZaltatoHelpdeskSlaProfileCopyRecordRequest
        {
            /// <summary>
            /// The record whose values are read; it is set once by the constructor.
            /// </summary>
            private ZaltatoHelpdeskSlaProfile ParentEntity { get; set; }

            private ZaltatoHelpdeskSlaProfile TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means "every field". The exclude list is checked first and
            /// wins, so a field that is in both lists is not copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoHelpdeskSlaProfileCopyRecordRequest(ZaltatoHelpdeskSlaProfile entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it, so with two calls only
            /// the second one counts. The required first argument means this call can never leave
            /// the list empty, which would otherwise mean "all fields". Example:
            /// WithFields(Premiums, RecordStatus) builds [RecordStatus] from the params array, then
            /// adds Premiums, giving [RecordStatus, Premiums].
            /// </summary>
            public ZaltatoHelpdeskSlaProfileCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }
            
            /// <summary>
            /// Works the same way for the exclude list: a later call replaces an earlier one, and
            /// the list always gets at least the first argument.
            /// </summary>
            public ZaltatoHelpdeskSlaProfileCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }
            
            /// <summary>
            /// Writes each allowed column from the source record onto the given record. A column is
            /// copied when it is not excluded and the include list is either empty or contains it.
            /// Columns that are not copied keep their current values on the target. Example:
            /// WithFields(Premiums, RecordStatus).ExceptFields(RecordStatus) copies only Premiums.
            /// The target's id, dates and context are never changed here.
            /// </summary>
            public void Into(ZaltatoHelpdeskSlaProfile template)
            {
                // Every block below uses this same test, one for each Fields member.
                if (!ExcludedFields.Contains(Fields.AccessToKnowledgeBase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccessToKnowledgeBase)))
                    template.AccessToKnowledgeBase = ParentEntity.AccessToKnowledgeBase;

                if (!ExcludedFields.Contains(Fields.AmberAlertAllocated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmberAlertAllocated)))
                    template.AmberAlertAllocated = ParentEntity.AmberAlertAllocated;

                if (!ExcludedFields.Contains(Fields.AmberAlertCompletion) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmberAlertCompletion)))
                    template.AmberAlertCompletion = ParentEntity.AmberAlertCompletion;

                if (!ExcludedFields.Contains(Fields.AmberAlertPlanned) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmberAlertPlanned)))
                    template.AmberAlertPlanned = ParentEntity.AmberAlertPlanned;

                if (!ExcludedFields.Contains(Fields.AmberAlertTravelling) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmberAlertTravelling)))
                    template.AmberAlertTravelling = ParentEntity.AmberAlertTravelling;

                if (!ExcludedFields.Contains(Fields.AmberAlertWorking) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmberAlertWorking)))
                    template.AmberAlertWorking = ParentEntity.AmberAlertWorking;

                if (!ExcludedFields.Contains(Fields.CallOutLineSupportAccess) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CallOutLineSupportAccess)))
                    template.CallOutLineSupportAccess = ParentEntity.CallOutLineSupportAccess;

                if (!ExcludedFields.Contains(Fields.ConsumableFreeOfCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsumableFreeOfCharge)))
                    template.ConsumableFreeOfCharge = ParentEntity.ConsumableFreeOfCharge;

                if (!ExcludedFields.Contains(Fields.DisasterRecoveryBackup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisasterRecoveryBackup)))
                    template.DisasterRecoveryBackup = ParentEntity.DisasterRecoveryBackup;

                if (!ExcludedFields.Contains(Fields.dmslaprofCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmslaprofCode)))
                    template.dmslaprofCode = ParentEntity.dmslaprofCode;

                if (!ExcludedFields.Contains(Fields.dmslaprofDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmslaprofDescription)))
                    template.dmslaprofDescription = ParentEntity.dmslaprofDescription;

                if (!ExcludedFields.Contains(Fields.EmergencyCallOutCharges) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmergencyCallOutCharges)))
                    template.EmergencyCallOutCharges = ParentEntity.EmergencyCallOutCharges;

                if (!ExcludedFields.Contains(Fields.ExpensesFreeOfCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExpensesFreeOfCharge)))
                    template.ExpensesFreeOfCharge = ParentEntity.ExpensesFreeOfCharge;

                if (!ExcludedFields.Contains(Fields.IncludeBankHolidays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IncludeBankHolidays)))
                    template.IncludeBankHolidays = ParentEntity.IncludeBankHolidays;

                if (!ExcludedFields.Contains(Fields.IncludeWeekends) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IncludeWeekends)))
                    template.IncludeWeekends = ParentEntity.IncludeWeekends;

                if (!ExcludedFields.Contains(Fields.MaxTimeToAllocated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxTimeToAllocated)))
                    template.MaxTimeToAllocated = ParentEntity.MaxTimeToAllocated;

                if (!ExcludedFields.Contains(Fields.MaxTimeToCompletion) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxTimeToCompletion)))
                    template.MaxTimeToCompletion = ParentEntity.MaxTimeToCompletion;

                if (!ExcludedFields.Contains(Fields.MaxTimeToPlanned) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxTimeToPlanned)))
                    template.MaxTimeToPlanned = ParentEntity.MaxTimeToPlanned;

                if (!ExcludedFields.Contains(Fields.MaxTimeToTravelling) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxTimeToTravelling)))
                    template.MaxTimeToTravelling = ParentEntity.MaxTimeToTravelling;

                if (!ExcludedFields.Contains(Fields.MaxTimeToWorking) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxTimeToWorking)))
                    template.MaxTimeToWorking = ParentEntity.MaxTimeToWorking;

                if (!ExcludedFields.Contains(Fields.MinimumWorksheetHours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumWorksheetHours)))
                    template.MinimumWorksheetHours = ParentEntity.MinimumWorksheetHours;

                if (!ExcludedFields.Contains(Fields.NumberOfPmMaintVisits) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberOfPmMaintVisits)))
                    template.NumberOfPmMaintVisits = ParentEntity.NumberOfPmMaintVisits;

                if (!ExcludedFields.Contains(Fields.PartsFreeOfCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PartsFreeOfCharge)))
                    template.PartsFreeOfCharge = ParentEntity.PartsFreeOfCharge;

                if (!ExcludedFields.Contains(Fields.PartsLoanBasis) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PartsLoanBasis)))
                    template.PartsLoanBasis = ParentEntity.PartsLoanBasis;

                if (!ExcludedFields.Contains(Fields.PreferentialTrainingRates) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreferentialTrainingRates)))
                    template.PreferentialTrainingRates = ParentEntity.PreferentialTrainingRates;

                if (!ExcludedFields.Contains(Fields.Premiums) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Premiums)))
                    template.Premiums = ParentEntity.Premiums;

                // The status is copied like any other column, so copying from a Deleted record
                // also marks the target Deleted unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.RemoteDiagnostics) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RemoteDiagnostics)))
                    template.RemoteDiagnostics = ParentEntity.RemoteDiagnostics;

                if (!ExcludedFields.Contains(Fields.ReplacementParts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReplacementParts)))
                    template.ReplacementParts = ParentEntity.ReplacementParts;

                if (!ExcludedFields.Contains(Fields.SupportFinishTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupportFinishTime)))
                    template.SupportFinishTime = ParentEntity.SupportFinishTime;

                if (!ExcludedFields.Contains(Fields.SupportStartTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupportStartTime)))
                    template.SupportStartTime = ParentEntity.SupportStartTime;

                if (!ExcludedFields.Contains(Fields.TechnicalSupportBasis) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TechnicalSupportBasis)))
                    template.TechnicalSupportBasis = ParentEntity.TechnicalSupportBasis;

                if (!ExcludedFields.Contains(Fields.TimeFreeOfCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeFreeOfCharge)))
                    template.TimeFreeOfCharge = ParentEntity.TimeFreeOfCharge;
            }

            /// <summary>
            /// Builds the target and then runs Into on it. With a context, the new record comes
            /// from the CompanyDatabase, which is asked with setDefaultValues false and
            /// setRecordNewId true. Without a context, the bare constructor is used: no id, no
            /// context, and dates left at DateTime.MinValue. Any columns the field lists leave out
            /// then stay null, 0 or false.
            /// </summary>
            public ZaltatoHelpdeskSlaProfile AsZaltatoHelpdeskSlaProfile()
            {
                // The context is stored under the base type, so it is cast to CompanyDatabase to
                // reach its factory method.
                var entity = ParentEntity.ParentContext != null
                    ? ((CompanyDatabase) ParentEntity.ParentContext).GetNewZaltatoHelpdeskSlaProfile(false, true)
                    : new ZaltatoHelpdeskSlaProfile();
                Into(entity);
                return entity;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Each mapped column below is paired with a NotMapped property named after the raw column.
        /// Its Obsolete error flag turns any use of the old name into a compile error that points
        /// to the current property.
        /// </summary>
        [Column("code")]
        [Display(Name = "Code")]
        public virtual string dmslaprofCode { get; set; }

        /// <summary>
        /// Because of NotMapped, Entity Framework does not map this property to any column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmslaprofCode' instead.", true)]
        public virtual string _code { get; set; }

        [Column("descript")]
        [Display(Name = "Description")]
        public virtual string dmslaprofDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmslaprofDescription' instead.", true)]
        public virtual string _descript { get; set; }

        /// <summary>
        /// Range is a DataAnnotations check. It applies only when the model is validated and does
        /// not stop an out-of-range value from being assigned directly. The same limits of -99999
        /// to 999999 apply to the other MaxTimeTo columns.
        /// </summary>
        [Column("allocated")]
        [Display(Name = "Max. Time To Allocated")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxTimeToAllocated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaxTimeToAllocated' instead.", true)]
        public virtual decimal _allocated { get; set; }

        [Column("planned")]
        [Display(Name = "Max. Time To Planned")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxTimeToPlanned { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaxTimeToPlanned' instead.", true)]
        public virtual decimal _planned { get; set; }

        [Column("travelling")]
        [Display(Name = "Max. Time To Travelling")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxTimeToTravelling { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaxTimeToTravelling' instead.", true)]
        public virtual decimal _travelling { get; set; }

        [Column("working")]
        [Display(Name = "Max. Time To Working")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxTimeToWorking { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaxTimeToWorking' instead.", true)]
        public virtual decimal _working { get; set; }

        [Column("complete")]
        [Display(Name = "Max. Time To Completion")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxTimeToCompletion { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaxTimeToCompletion' instead.", true)]
        public virtual decimal _complete { get; set; }

        /// <summary>
        /// The five AmberAlert columns have a narrower range of -999 to 9999 than the MaxTimeTo
        /// columns they sit beside.
        /// </summary>
        [Column("amberalloc")]
        [Display(Name = "Amber Alert Allocated")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmberAlertAllocated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmberAlertAllocated' instead.", true)]
        public virtual decimal _amberalloc { get; set; }

        [Column("amberplan")]
        [Display(Name = "Amber Alert Planned")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmberAlertPlanned { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmberAlertPlanned' instead.", true)]
        public virtual decimal _amberplan { get; set; }

        [Column("ambertrav")]
        [Display(Name = "Amber Alert Travelling")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmberAlertTravelling { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmberAlertTravelling' instead.", true)]
        public virtual decimal _ambertrav { get; set; }

        [Column("amberwork")]
        [Display(Name = "Amber Alert Working")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmberAlertWorking { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmberAlertWorking' instead.", true)]
        public virtual decimal _amberwork { get; set; }

        [Column("ambercomp")]
        [Display(Name = "Amber Alert Completion")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmberAlertCompletion { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmberAlertCompletion' instead.", true)]
        public virtual decimal _ambercomp { get; set; }

        /// <summary>
        /// A text column. SetDefaultValues sets it to "", while the bare constructor leaves it
        /// null.
        /// </summary>
        [Column("emchgs")]
        [Display(Name = "Emergency Call Out Charges")]
        public virtual string EmergencyCallOutCharges { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmergencyCallOutCharges' instead.", true)]
        public virtual string _emchgs { get; set; }

        /// <summary>
        /// The tightest range in the model, -99 to 999, applied when the model is validated.
        /// </summary>
        [Column("pmmaintvis")]
        [Display(Name = "Number Of PM Maint Visits")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NumberOfPmMaintVisits { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfPmMaintVisits' instead.", true)]
        public virtual decimal _pmmaintvis { get; set; }

        [Column("knowaccess")]
        [Display(Name = "Access To Knowledge Base")]
        public virtual string AccessToKnowledgeBase { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AccessToKnowledgeBase' instead.", true)]
        public virtual string _knowaccess { get; set; }

        [Column("preftrain")]
        [Display(Name = "Preferential Training Rates")]
        public virtual string PreferentialTrainingRates { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PreferentialTrainingRates' instead.", true)]
        public virtual string _preftrain { get; set; }

        [Column("repparts")]
        [Display(Name = "Replacement Parts")]
        public virtual string ReplacementParts { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReplacementParts' instead.", true)]
        public virtual string _repparts { get; set; }

        [Column("disastrec")]
        [Display(Name = "Disaster Recovery Backup")]
        public virtual string DisasterRecoveryBackup { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisasterRecoveryBackup' instead.", true)]
        public virtual string _disastrec { get; set; }

        [Column("partsloan")]
        [Display(Name = "Parts Loan Basis")]
        public virtual string PartsLoanBasis { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PartsLoanBasis' instead.", true)]
        public virtual string _partsloan { get; set; }

        [Column("techsupp")]
        [Display(Name = "Technical Support Basis")]
        public virtual string TechnicalSupportBasis { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TechnicalSupportBasis' instead.", true)]
        public virtual string _techsupp { get; set; }

        [Column("premiums")]
        [Display(Name = "Premiums")]
        public virtual string Premiums { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Premiums' instead.", true)]
        public virtual string _premiums { get; set; }

        [Column("remotediag")]
        [Display(Name = "Remote Diagnostics")]
        public virtual string RemoteDiagnostics { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RemoteDiagnostics' instead.", true)]
        public virtual string _remotediag { get; set; }

        [Column("suppaccess")]
        [Display(Name = "Call Out Line / Support Access")]
        public virtual string CallOutLineSupportAccess { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CallOutLineSupportAccess' instead.", true)]
        public virtual string _suppaccess { get; set; }

        /// <summary>
        /// The four "free of charge" flags are left out of SetDefaultValues, so a new record starts
        /// with each of them false.
        /// </summary>
        [Column("wtimefoc")]
        [Display(Name = "Time Free Of Charge")]
        public virtual bool TimeFreeOfCharge { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeFreeOfCharge' instead.", true)]
        public virtual bool _wtimefoc { get; set; }

        [Column("wpartfoc")]
        [Display(Name = "Parts Free Of Charge")]
        public virtual bool PartsFreeOfCharge { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PartsFreeOfCharge' instead.", true)]
        public virtual bool _wpartfoc { get; set; }

        [Column("wexpfoc")]
        [Display(Name = "Expenses Free Of Charge")]
        public virtual bool ExpensesFreeOfCharge { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ExpensesFreeOfCharge' instead.", true)]
        public virtual bool _wexpfoc { get; set; }

        [Column("wconsfoc")]
        [Display(Name = "Consumable Free Of Charge")]
        public virtual bool ConsumableFreeOfCharge { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ConsumableFreeOfCharge' instead.", true)]
        public virtual bool _wconsfoc { get; set; }

        /// <summary>
        /// Uses the same -99999 to 999999 validation limits as the MaxTimeTo columns.
        /// </summary>
        [Column("minhours")]
        [Display(Name = "Minimum Worksheet Hours")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MinimumWorksheetHours { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MinimumWorksheetHours' instead.", true)]
        public virtual decimal _minhours { get; set; }

        /// <summary>
        /// Stored as a decimal with the -999 to 9999 range, the same as SupportFinishTime below.
        /// Nothing here checks that the start time comes before the finish time.
        /// </summary>
        [Column("starttime")]
        [Display(Name = "Support Start Time")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SupportStartTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SupportStartTime' instead.", true)]
        public virtual decimal _starttime { get; set; }

        [Column("finishtime")]
        [Display(Name = "Support Finish Time")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SupportFinishTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SupportFinishTime' instead.", true)]
        public virtual decimal _finishtime { get; set; }

        /// <summary>
        /// This flag and IncludeBankHolidays are not set by SetDefaultValues, so a new record
        /// starts with both false.
        /// </summary>
        [Column("lweekends")]
        [Display(Name = "Include Weekends")]
        public virtual bool IncludeWeekends { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IncludeWeekends' instead.", true)]
        public virtual bool _lweekends { get; set; }

        [Column("lbankhols")]
        [Display(Name = "Include Bank Holidays")]
        public virtual bool IncludeBankHolidays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IncludeBankHolidays' instead.", true)]
        public virtual bool _lbankhols { get; set; }

        #endregion

        #region System Fields

        /// <summary>
        /// Gets or sets the date created.
        /// </summary>
        /// <value>
        /// The date created.
        /// </value>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// The old-name placeholders also cover the system columns, so the raw name cannot be used
        /// for the creation date.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// Gets or sets the date modified.
        /// </summary>
        /// <value>
        /// The date modified.
        /// </value>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Using the column name "state" directly fails to compile; use RecordStatus or
        /// RecordStatusType instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        /// <summary>
        /// This is a typed view over the stored short, with no column of its own. Writing it
        /// changes RecordStatus, and that change is what gets saved.
        /// </summary>
        [NotMapped] [Computed] public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The enum values are converted to short constants at compile time, so each one
                // must fit in a short or this will not compile.
                const short active = (int)RecordStatusTypes.Active;
                const short deleted = (int)RecordStatusTypes.Deleted;
                const short transaction = (int)RecordStatusTypes.Transaction;
                
                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;

                // A stored value that matches none of the three known statuses is reported as
                // UnknownType instead of raising an error.
                return RecordStatusTypes.UnknownType; 
            }
            set
            {
                // Only Active and Deleted are handled. Setting Transaction or UnknownType falls
                // through the switch and leaves RecordStatus unchanged, so to store Transaction,
                // assign RecordStatus directly.
                switch (value)
                {
                    case RecordStatusTypes.Active :
                        RecordStatus = (int)RecordStatusTypes.Active;
                        break;
                    
                    case RecordStatusTypes.Deleted :
                        RecordStatus = (int)RecordStatusTypes.Deleted;
                        break;
                }
            }
        }
        #endregion
    }
}
