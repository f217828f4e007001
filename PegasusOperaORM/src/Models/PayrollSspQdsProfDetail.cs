/*
 * Holds one row of the wsqddt table: a pattern code, a week number, a qualifying-days count, one
 * true/false flag per weekday, creation and amendment audit fields, and an Int16 record status.
 * The context-aware constructor stores the parent context, then optionally fills defaults and a
 * fresh RecordId. CopyRecord starts a fluent request: WithFields and ExceptFields narrow which
 * properties move, then Into writes them onto an existing instance, or AsPayrollSspQdsProfDetail
 * builds a new instance and fills it. RecordStatusType turns the raw status number into an enum
 * and back. Every mapped property has an unmapped, compile-error-obsolete twin named after its raw
 * column.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name appears three times: here, in GetTableName and in GetDatabaseTableName. Keep
    /// all three in step when renaming.
    /// </summary>
    [Table("wsqddt")]
    [DebuggerDisplay("PayrollSspQdsProfDetail [SspQualifyingDayPatternCode={SspQualifyingDayPatternCode}, WeekNumber={WeekNumber}]")]
    public class PayrollSspQdsProfDetail : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        /// <summary>
        /// Instance override, reached through the CoreModelClass base when only a base reference is
        /// at hand.
        /// </summary>
        public override string GetTableName() { return "wsqddt"; }

        /// <summary>
        /// Static twin of GetTableName for callers that have no instance.
        /// </summary>
        public static string GetDatabaseTableName() { return "wsqddt"; }

        #region Constructors

        /// <summary>
        /// Leaves every property at its CLR default: strings null, flags false, decimals 0, no
        /// ParentContext and no RecordId. RecordStatus is 0 here, so RecordStatusType reads it as
        /// UnknownType.
        /// </summary>
        public PayrollSspQdsProfDetail() { }

        /// <summary>
        /// Creates a new instance of PayrollSspQdsProfDetail
        /// </summary>
        /// <param name="parentContext">The parent context.</param>
        /// <param name="setDefaultValues">If <c>true</c>, sets all database model properties to their default values. This will overwrite any values set in the
        /// database model's constructor.</param>
        /// <param name="setRecordNewId">If <c>true</c>, the RecordId property will be automatically set with a new GUID. If <c>false</c>, the RecordId will be left blank.</param>
        public PayrollSspQdsProfDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Stored before the optional setup calls. AsPayrollSspQdsProfDetail later reads it to
            // ask the context for a new instance.
            ParentContext = parentContext;

            // Defaults are applied before the id, and only when asked. A caller passing false gets
            // the same bare state as the parameterless constructor, apart from the context.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Sets the code, time and user strings to empty rather than null, and stamps both record
        /// dates via base.Now(). RecordStatus becomes 1, which RecordStatusType reads as Active.
        /// Untouched are the weekday flags, QualifyingDays, WeekNumber, CreationDate and
        /// AmendmentDate. These keep whatever they held, so the nullable dates stay null on a fresh
        /// object.
        /// </summary>
        public void SetDefaultValues()
        {
            this.SspQualifyingDayPatternCode = "";
            this.CreationTime = "";
            this.CreationUser = "";
            this.AmendmentTime = "";
            this.AmendmentUser = "";
            this.RecordCreationDate = base.Now();
            this.RecordLastModifiedDate = base.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any existing RecordId on each call, so calling it twice yields two different
        /// ids.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = base.NewId();
        }

        #endregion Methods

        #region Copy functions
        
        /// <summary>
        /// Nothing is copied yet. The returned request only holds this entity as the source until
        /// Into or AsPayrollSspQdsProfDetail runs.
        /// </summary>
        public PayrollSspQdsProfDetailCopyRecordRequest CopyRecord()
        {
            return new PayrollSspQdsProfDetailCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists exactly the properties Into can copy, in alphabetical order. RecordCreationDate,
        /// RecordLastModifiedDate, RecordId, ParentContext and the SspQualifyingDayPatterns
        /// navigation are absent, so a copy never carries them. A new copyable property needs both
        /// an entry here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            QualifyingDays,
            RecordStatus,
            SspQualifyingDayIndicatorFri,
            SspQualifyingDayIndicatorMon,
            SspQualifyingDayIndicatorSat,
            SspQualifyingDayIndicatorSun,
            SspQualifyingDayIndicatorThu,
            SspQualifyingDayIndicatorTue,
            SspQualifyingDayIndicatorWed,
            SspQualifyingDayPatternCode,
            WeekNumber
        }

        /// <summary>
        /// Builder returned by CopyRecord. Its filter methods return the same request so calls can
        /// be chained before Into.
        /// </summary>
        public class PayrollSspQdsProfDetailCopyRecordRequest
        {
            private PayrollSspQdsProfDetail ParentEntity { get; set; }
            /// <summary>
            /// An empty inclusion list means every field is eligible. A non-empty one means only
            /// the listed fields are.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// An empty exclusion list excludes nothing. Exclusion always wins over inclusion.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            private PayrollSspQdsProfDetail TemplateSalesAccount { get; set; }

            public PayrollSspQdsProfDetailCopyRecordRequest(PayrollSspQdsProfDetail entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it, so only the last
            /// WithFields call counts. The separate first parameter guarantees at least one field.
            /// </summary>
            public PayrollSspQdsProfDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, this replaces the previous exclusion list, and the required first
            /// argument keeps it non-empty.
            /// </summary>
            public PayrollSspQdsProfDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field is copied when it is not excluded and the inclusion list is empty or
            /// names it. Example: WithFields(WeekNumber, QualifyingDays).ExceptFields(WeekNumber)
            /// copies only QualifyingDays. Properties not copied keep the template's own values. A
            /// null template throws NullReferenceException at the first assignment that runs.
            /// </summary>
            public void Into(PayrollSspQdsProfDetail template)
            {
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.QualifyingDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QualifyingDays))) template.QualifyingDays = ParentEntity.QualifyingDays;
                // The raw Int16 is copied, so a status of 3 carries over even though the
                // RecordStatusType setter cannot produce it.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorFri) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorFri))) template.SspQualifyingDayIndicatorFri = ParentEntity.SspQualifyingDayIndicatorFri;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorMon) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorMon))) template.SspQualifyingDayIndicatorMon = ParentEntity.SspQualifyingDayIndicatorMon;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorSat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorSat))) template.SspQualifyingDayIndicatorSat = ParentEntity.SspQualifyingDayIndicatorSat;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorSun) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorSun))) template.SspQualifyingDayIndicatorSun = ParentEntity.SspQualifyingDayIndicatorSun;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorThu) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorThu))) template.SspQualifyingDayIndicatorThu = ParentEntity.SspQualifyingDayIndicatorThu;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorTue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorTue))) template.SspQualifyingDayIndicatorTue = ParentEntity.SspQualifyingDayIndicatorTue;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorWed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorWed))) template.SspQualifyingDayIndicatorWed = ParentEntity.SspQualifyingDayIndicatorWed;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayPatternCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayPatternCode))) template.SspQualifyingDayPatternCode = ParentEntity.SspQualifyingDayPatternCode;
                if (!ExcludedFields.Contains(Fields.WeekNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeekNumber))) template.WeekNumber = ParentEntity.WeekNumber;
            }

            /// <summary>
            /// Needs ParentContext to be null or a CompanyDatabase; any other type makes the cast
            /// throw InvalidCastException. If the context is null, or its factory returns null, a
            /// bare parameterless instance is used instead. That instance has no context and no
            /// RecordId.
            /// </summary>
            public PayrollSspQdsProfDetail AsPayrollSspQdsProfDetail()
            {
                var newTemplate = ((CompanyDatabase)ParentEntity.ParentContext)?.GetNewPayrollSspQdsProfDetail(false, true)
                                    ?? new PayrollSspQdsProfDetail();

                // With no filters set, every Fields entry overwrites the new instance. Its record
                // dates and id stay whatever the factory or constructor gave it.
                Into(newTemplate);

                return newTemplate;
            }
        }
        #endregion
        

        #region Database Properties

        #region SspQualifyingDayPatternCode

        /// <summary>
        /// Column binds the property to its database column. The underscore twin below only
        /// redirects old code to this name.
        /// </summary>
        [Column("wo_code"), Display(Name = "SSP QD Pattern Code")]
        public virtual String SspQualifyingDayPatternCode { get; set; }

        /// <summary>
        /// NotMapped keeps this twin out of the mapping. Obsolete with error set to true makes any
        /// reference to it a compile error. The same pair pattern repeats for every property below.
        /// </summary>
        [NotMapped, Obsolete("Use property 'SspQualifyingDayPatternCode' instead.", true)]
        public virtual String _wo_code { get; set; }

        #endregion SspQualifyingDayPatternCode

        #region SspQualifyingDayIndicatorSun

        /// <summary>
        /// One flag per weekday, declared Sunday through Saturday. They are separate columns, not a
        /// bitmask, and are copied one by one in Into.
        /// </summary>
        [Column("wo_sspqdsu"), Display(Name = "SSP QD Ind Sun")]
        public virtual Boolean SspQualifyingDayIndicatorSun { get; set; }

        [NotMapped, Obsolete("Use property 'SspQualifyingDayIndicatorSun' instead.", true)]
        public virtual Boolean _wo_sspqdsu { get; set; }

        #endregion SspQualifyingDayIndicatorSun

        #region SspQualifyingDayIndicatorMon

        [Column("wo_sspqdmo"), Display(Name = "SSP QD Ind Mon")]
        public virtual Boolean SspQualifyingDayIndicatorMon { get; set; }

        [NotMapped, Obsolete("Use property 'SspQualifyingDayIndicatorMon' instead.", true)]
        public virtual Boolean _wo_sspqdmo { get; set; }

        #endregion SspQualifyingDayIndicatorMon

        #region SspQualifyingDayIndicatorTue

        [Column("wo_sspqdtu"), Display(Name = "SSP QD Ind Tue")]
        public virtual Boolean SspQualifyingDayIndicatorTue { get; set; }

        [NotMapped, Obsolete("Use property 'SspQualifyingDayIndicatorTue' instead.", true)]
        public virtual Boolean _wo_sspqdtu { get; set; }

        #endregion SspQualifyingDayIndicatorTue

        #region SspQualifyingDayIndicatorWed

        [Column("wo_sspqdwe"), Display(Name = "SSP QD Ind Wed")]
        public virtual Boolean SspQualifyingDayIndicatorWed { get; set; }

        [NotMapped, Obsolete("Use property 'SspQualifyingDayIndicatorWed' instead.", true)]
        public virtual Boolean _wo_sspqdwe { get; set; }

        #endregion SspQualifyingDayIndicatorWed

        #region SspQualifyingDayIndicatorThu

        [Column("wo_sspqdth"), Display(Name = "SSP QD Ind Thu")]
        public virtual Boolean SspQualifyingDayIndicatorThu { get; set; }

        [NotMapped, Obsolete("Use property 'SspQualifyingDayIndicatorThu' instead.", true)]
        public virtual Boolean _wo_sspqdth { get; set; }

        #endregion SspQualifyingDayIndicatorThu

        #region SspQualifyingDayIndicatorFri

        [Column("wo_sspqdfr"), Display(Name = "SSP QD Ind Fri")]
        public virtual Boolean SspQualifyingDayIndicatorFri { get; set; }

        [NotMapped, Obsolete("Use property 'SspQualifyingDayIndicatorFri' instead.", true)]
        public virtual Boolean _wo_sspqdfr { get; set; }

        #endregion SspQualifyingDayIndicatorFri

        #region SspQualifyingDayIndicatorSat

        [Column("wo_sspqdsa"), Display(Name = "SSP QD Ind Sat")]
        public virtual Boolean SspQualifyingDayIndicatorSat { get; set; }

        [NotMapped, Obsolete("Use property 'SspQualifyingDayIndicatorSat' instead.", true)]
        public virtual Boolean _wo_sspqdsa { get; set; }

        #endregion SspQualifyingDayIndicatorSat

        #region QualifyingDays

        /// <summary>
        /// The Range check runs only during DataAnnotations validation. The setter itself accepts
        /// any decimal, so 10 is stored until validation rejects it.
        /// </summary>
        [Column("wo_qdays"), Display(Name = "Qualifying Days"), Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal QualifyingDays { get; set; }

        [NotMapped, Obsolete("Use property 'QualifyingDays' instead.", true)]
        public virtual Decimal _wo_qdays { get; set; }

        #endregion QualifyingDays

        #region WeekNumber

        /// <summary>
        /// Valid range is -99 to 999 inclusive, enforced only by validation. Zero is the CLR
        /// default when no value is assigned.
        /// </summary>
        [Column("wo_weekno"), Display(Name = "Week Number"), Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal WeekNumber { get; set; }

        [NotMapped, Obsolete("Use property 'WeekNumber' instead.", true)]
        public virtual Decimal _wo_weekno { get; set; }

        #endregion WeekNumber

        #region CreationDate

        /// <summary>
        /// Nullable and never set by SetDefaultValues, so it stays null until a caller or a copy
        /// assigns it.
        /// </summary>
        [Column("sq_crdate"), Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        #endregion CreationDate

        #region CreationTime

        /// <summary>
        /// Held as a string separate from the date, and defaulted to empty rather than null by
        /// SetDefaultValues.
        /// </summary>
        [Column("sq_crtime"), Display(Name = "Creation Time")]
        public virtual String CreationTime { get; set; }

        [NotMapped, Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual String _sq_crtime { get; set; }

        #endregion CreationTime

        #region CreationUser

        [Column("sq_cruser"), Display(Name = "Creation User")]
        public virtual String CreationUser { get; set; }

        [NotMapped, Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual String _sq_cruser { get; set; }

        #endregion CreationUser

        #region AmendmentDate

        [Column("sq_amdate"), Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped, Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        #endregion AmendmentDate

        #region AmendmentTime

        [Column("sq_amtime"), Display(Name = "Amendment Time")]
        public virtual String AmendmentTime { get; set; }

        [NotMapped, Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual String _sq_amtime { get; set; }

        #endregion AmendmentTime

        #region AmendmentUser

        [Column("sq_amuser"), Display(Name = "Amendment User")]
        public virtual String AmendmentUser { get; set; }

        [NotMapped, Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual String _sq_amuser { get; set; }

        #endregion AmendmentUser

        #region RecordCreationDate

        /// <summary>
        /// Non-nullable, so an instance built without SetDefaultValues holds DateTime.MinValue
        /// here. It is not in Fields, so copies never transfer it.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        #endregion RecordCreationDate

        #region RecordLastModifiedDate

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        #endregion RecordLastModifiedDate

        #region RecordStatus

        /// <summary>
        /// RecordStatusType recognises 1, 2 and 3. Any other value, including the 0 of a bare
        /// instance, reads as UnknownType.
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion RecordStatus

        #endregion Database Properties


        #region Foreign Keys

        #region SspQualifyingDayPatterns

        /// <summary>
        /// Navigation to the header entity. It has no entry in Fields, so CopyRecord leaves it
        /// untouched on the target.
        /// </summary>
        [Display(Name = "SSP QDs Prof Header")]
        public virtual PayrollSspQdsProfHeader SspQualifyingDayPatterns { get; set; }

        #endregion SspQualifyingDayPatterns

        #endregion Foreign Keys


        #region User-defined fields and methods


		#region RecordStatusType

		/// <summary>
		/// NotMapped keeps this out of the column mapping. It is a view over RecordStatus and
		/// stores nothing of its own.
		/// </summary>
		[NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Example: a RecordStatus of 3 returns Transaction, and 0 falls through every
                // branch to UnknownType.
                const Int16 activeRecord = 1;
                const Int16 deletedRecord = 2;
                const Int16 transactionRecord = 3;

                if (RecordStatus == activeRecord)
                    return RecordStatusTypes.Active;

                else if (RecordStatus == deletedRecord)
                    return RecordStatusTypes.Deleted;

                else if (RecordStatus == transactionRecord)
                    return RecordStatusTypes.Transaction;

                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) are written. Assigning Transaction or UnknownType
            // leaves RecordStatus as it was, so a later read returns the earlier status.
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

        #endregion RecordStatusType


        #endregion User-defined fields and methods
    }
}
