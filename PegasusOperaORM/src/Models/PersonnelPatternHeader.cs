/*
 * Maps rows of the hwkpat table onto a typed entity, and lets a maintainer copy chosen fields from
 * one instance to another. Each mapped column has a readable property and a hidden alias under the
 * raw column name, and any use of an alias stops compilation. CopyRecord starts a fluent request
 * whose WithFields and ExceptFields filters decide which of the twelve Fields values Into writes
 * onto a target instance. AsPersonnelPatternHeader builds that target through the parent
 * CompanyDatabase when one is set. RecordStatusType turns the numeric RecordStatus into an enum,
 * and back again for two of its states.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System = global::System;

/// <summary>
/// The Table attribute and both name methods below carry the same literal, so a rename must change
/// all three.
/// </summary>
[System.ComponentModel.DataAnnotations.Schema.Table("hwkpat")]
[DebuggerDisplay("PersonnelPatternHeader [PatternCode={PatternCode}, PatternDescription={PatternDescription}]")]
public class PersonnelPatternHeader : CoreModelClass
{
    #region Instantiation Methods

    public override string GetTableName()
    {
        return "hwkpat";
    }

    /// <summary>
    /// Static twin of GetTableName, so callers can get the table name without first building an
    /// instance.
    /// </summary>
    public static string GetDatabaseTableName()
    {
        return "hwkpat";
    }

    /// <summary>
    /// Creates an instance of <see cref="PersonnelPatternHeader">PersonnelPatternHeader</see> with no parent context owner.
    /// </summary>
    public PersonnelPatternHeader()
    {
    }

    /// <summary>
    /// Creates an instance of <see cref="PersonnelPatternHeader">PersonnelPatternHeader</see> with a parent context owner.
    /// </summary>
    /// <param name="parentContext">A <see cref="CompanyDatabase"/> instance that is the parent context of this database entity.</param>
    /// <param name="setDefaultValues">A <see langword="boolean"/> indicating whether this instance should have default property values.</param>
    /// <param name="setRecordNewId">A <see langword="boolean"/> indicating whether a new unique record identifier should be generated.</param>
    public PersonnelPatternHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
        // The parent context is set before the optional steps, and defaults run before the id is
        // made. With (ctx, false, false) only ParentContext is set: strings stay null, dates stay
        // DateTime's default, and RecordStatus stays 0, which RecordStatusType reads as
        // UnknownType.
        this.ParentContext = parentContext;
        if (setDefaultValues) this.SetDefaultValues();
        if (setRecordNewId) this.SetNewRecordId();
    }

    /// <summary>
    /// Assigns default values to a new instance of <see cref="PersonnelPatternHeader">PersonnelPatternHeader</see>.
    /// </summary>
    public void SetDefaultValues()
    {
        // Text fields start as empty strings, not null. The nullable StartDate, CreationDate and
        // AmendmentDate stay null, and IgnoreBankHolidaysFlag stays false.
        PatternCode = "";
        PatternDescription = "";
        ExtendedDescription = "";
        CreationTime = "";
        CreationUser = "";
        AmendmentTime = "";
        AmendmentUser = "";
        RecordCreationDate = Now();
        RecordLastModifiedDate = Now();
        // 1 is the value that RecordStatusType reports as Active.
        RecordStatus = 1;
    }

    /// <summary>
    /// Assigns a new unique id value to a new instance of <see cref="PersonnelPatternHeader">PersonnelPatternHeader</see>.
    /// </summary>
    public void SetNewRecordId()
    {
        // Only RecordId changes here; no other property is touched.
        RecordId = NewId();
    }

    /// <summary>
    /// Binds this instance as the copy source. Nothing is copied until Into or
    /// AsPersonnelPatternHeader is called on the returned request.
    /// </summary>
    public PersonnelPatternHeaderCopyRecordRequest CopyRecord()
    {
        return new PersonnelPatternHeaderCopyRecordRequest(this);
    }

    public class PersonnelPatternHeaderCopyRecordRequest
    {
        #region Core

        /// <summary>
        /// Source entity whose values Into reads.
        /// </summary>
        private PersonnelPatternHeader ParentEntity { get; set; }
        private PersonnelPatternHeader TemplateSalesAccount { get; set; }
        /// <summary>
        /// An empty IncludedFields list means every field is eligible; an empty ExcludedFields list
        /// removes none.
        /// </summary>
        private List<Fields> IncludedFields { get; set; } = new List<Fields>();
        private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

        public PersonnelPatternHeaderCopyRecordRequest(PersonnelPatternHeader entity)
        {
            ParentEntity = entity;
        }

        /// <summary>
        /// Replaces any earlier inclusion list rather than adding to it, so only the last
        /// WithFields call counts. The required first argument means the list is never empty after
        /// this call. For example, WithFields(PatternCode, StartDate) gives [StartDate,
        /// PatternCode]; order is irrelevant because Into only tests Contains.
        /// </summary>
        public PersonnelPatternHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
        {
            IncludedFields = fields.ToList();
            IncludedFields.Add(field);
            return this;
        }

        /// <summary>
        /// Also replaces any earlier list. In Into an exclusion beats an inclusion, so a field
        /// named in both is not copied.
        /// </summary>
        public PersonnelPatternHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
        {
            ExcludedFields = fields.ToList();
            ExcludedFields.Add(field);
            return this;
        }

        #endregion

        #region Into Methods

        /// <summary>
        /// Each field is copied only when it is not excluded, and either no inclusion list was
        /// given or the field is in it. Example: WithFields(PatternCode,
        /// PatternDescription).ExceptFields(PatternDescription) copies only PatternCode. RecordId,
        /// RecordCreationDate, RecordLastModifiedDate and both collections are never copied, so the
        /// target keeps its own. A null target throws as soon as one field passes the filter.
        /// </summary>
        public void Into(PersonnelPatternHeader template)
        {
            if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
            if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
            if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
            if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
            if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
            if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
            if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription))) template.ExtendedDescription = ParentEntity.ExtendedDescription;
            if (!ExcludedFields.Contains(Fields.IgnoreBankHolidaysFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IgnoreBankHolidaysFlag))) template.IgnoreBankHolidaysFlag = ParentEntity.IgnoreBankHolidaysFlag;
            if (!ExcludedFields.Contains(Fields.PatternCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PatternCode))) template.PatternCode = ParentEntity.PatternCode;
            if (!ExcludedFields.Contains(Fields.PatternDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PatternDescription))) template.PatternDescription = ParentEntity.PatternDescription;
            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            if (!ExcludedFields.Contains(Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartDate))) template.StartDate = ParentEntity.StartDate;
        }

        public PersonnelPatternHeader AsPersonnelPatternHeader()
        {
            // With a parent context, the target comes from GetNewPersonnelPatternHeader(false,
            // true). The cast throws InvalidCastException if ParentContext is not a
            // CompanyDatabase. Without a context, the parameterless constructor is used, so the
            // copy has no ParentContext, no defaults and no new id beyond the copied fields.
            var entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext)?.GetNewPersonnelPatternHeader(false, true) : new PersonnelPatternHeader();
            this.Into(entity);
            return entity;
        }

        #endregion
    }

    /// <summary>
    /// Lists exactly the properties that Into can copy. A new copyable property needs both an entry
    /// here and a matching line in Into.
    /// </summary>
    public enum Fields
    {
        AmendmentDate,
        AmendmentTime,
        AmendmentUser,
        CreationDate,
        CreationTime,
        CreationUser,
        ExtendedDescription,
        IgnoreBankHolidaysFlag,
        PatternCode,
        PatternDescription,
        RecordStatus,
        StartDate,
    }

    #endregion

    #region New Opera Model Properties

    /// <summary>
    /// Required text column. The alias below it, like every NotMapped alias here, is marked
    /// Obsolete with error set to true, so any code that still uses the raw column name fails to
    /// compile.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hc_code")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Pattern Code")]
    [OperaRequired(ErrorMessage = "Pattern Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string PatternCode { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'PatternCode' instead.", true)]
    public virtual string _hc_code { get; set; }

    /// <summary>
    /// Nullable date, so no start date is held as null rather than a sentinel value.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hc_sdate")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Start Date")]
    public virtual DateTime? StartDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'StartDate' instead.", true)]
    public virtual DateTime? _hc_sdate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("hc_desc")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Pattern Description")]
    [OperaRequired(ErrorMessage = "Pattern Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string PatternDescription { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'PatternDescription' instead.", true)]
    public virtual string _hc_desc { get; set; }

    /// <summary>
    /// The only boolean column; SetDefaultValues leaves it false.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hc_igbnk")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Ignore Bank Holidays Flag")]
    public virtual bool IgnoreBankHolidaysFlag { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'IgnoreBankHolidaysFlag' instead.", true)]
    public virtual bool _hc_igbnk { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("hc_memo")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Extended Description")]
    public virtual string ExtendedDescription { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'ExtendedDescription' instead.", true)]
    public virtual string _hc_memo { get; set; }

    /// <summary>
    /// The sq_ columns hold creation and amendment details. Dates are nullable DateTime, while
    /// times and users are plain strings.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Creation Date")]
    public virtual DateTime? CreationDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'CreationDate' instead.", true)]
    public virtual DateTime? _sq_crdate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Creation Time")]
    public virtual string CreationTime { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'CreationTime' instead.", true)]
    public virtual string _sq_crtime { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Creation User")]
    public virtual string CreationUser { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'CreationUser' instead.", true)]
    public virtual string _sq_cruser { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Amendment Date")]
    public virtual DateTime? AmendmentDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'AmendmentDate' instead.", true)]
    public virtual DateTime? _sq_amdate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Amendment Time")]
    public virtual string AmendmentTime { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'AmendmentTime' instead.", true)]
    public virtual string _sq_amtime { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Amendment User")]
    public virtual string AmendmentUser { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'AmendmentUser' instead.", true)]
    public virtual string _sq_amuser { get; set; }

    /// <summary>
    /// Non-nullable and required. SetDefaultValues fills it from Now(); the parameterless
    /// constructor leaves it at DateTime's default.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
    [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordCreationDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
    public virtual DateTime _datecreated { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
    [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
    [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    public virtual DateTime _datemodified { get; set; }

    /// <summary>
    /// Stored as a short. RecordStatusType below gives it named meanings.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("state")]
    [System.ComponentModel.DataAnnotations.Display(Name = "State")]
    [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual short RecordStatus { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [System.Obsolete("Use property 'RecordStatus' instead.", true)]
    public virtual short _state { get; set; }

    /// <summary>
    /// Neither constructor nor SetDefaultValues assigns the two navigation collections, so they
    /// hold whatever is set elsewhere, null otherwise.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "Collection of Employee Patterns")]
    public virtual ICollection<PersonnelEmployeePattern> PersonnelEmployeePatterns { get; set; }

    [System.ComponentModel.DataAnnotations.Display(Name = "Collection of Pattern Details")]
    public virtual ICollection<PersonnelPatternDetail> PersonnelPatternDetails { get; set; }

    #endregion

    #region Calculated Properties

    /// <summary>
    /// NotMapped, so no column backs it; the getter reads only RecordStatus.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [DelegateDecompiler.Computed]
    public RecordStatusTypes RecordStatusType
    {
        get
        {
            // Mapping: 1 gives Active, 2 Deleted, 3 Transaction, and any other value UnknownType.
            // For example, the 0 left by the parameterless constructor reads as UnknownType.
            var normalState = (short)1;
            var deletedState = (short)2;
            var processedState = (short)3;
            return this.RecordStatus == normalState ? RecordStatusTypes.Active : this.RecordStatus == deletedState ? RecordStatusTypes.Deleted : this.RecordStatus == processedState ? RecordStatusTypes.Transaction : RecordStatusTypes.UnknownType;
        }
        set
        {
            // Only Active (1) and Deleted (2) write RecordStatus. Assigning Transaction or
            // UnknownType leaves it unchanged, so setting Transaction on a record holding 1 still
            // reads back as Active.
            switch (value)
            {
                case RecordStatusTypes.Active:
                    this.RecordStatus = 1;
                    break;
                case RecordStatusTypes.Deleted:
                    this.RecordStatus = 2;
                    break;
            }
        }
    }

    #endregion

}
