/*
 * Maps rows of the dmphase table to a project phase entity, gives new records their starting
 * values and a record id, and copies field values from one phase to another. A copy starts with
 * CopyRecord, which wraps the source in a request object. WithFields and ExceptFields then narrow
 * the set of properties to copy, and Into or AsZaltatoProjectPhase applies it. The source's
 * ParentContext decides whether AsZaltatoProjectPhase gets its target from the CompanyDatabase or
 * from the plain constructor. RecordStatus holds the numeric state, and RecordStatusType
 * translates it to and from an enum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
  /// <summary>
  /// This table name must match the strings returned by GetTableName and GetDatabaseTableName. The
  /// three are separate literals, so renaming the table means changing all three.
  /// </summary>
  [Table("dmphase")]
  public class ZaltatoProjectPhase : CoreModelClass
  {
    /// <summary>
    /// Gets table name for entity
    /// </summary>
    public override string GetTableName() 
		{
      return "dmphase";
    }
    /// <summary>
    /// Gets table name for entity (static version)
    /// </summary>
    public static string GetDatabaseTableName()
		{
      // Static so callers can get the table name without an instance. It returns the same value as
      // GetTableName.
      return "dmphase";
    }

		/// <summary>
		/// Default class constructor
		/// </summary>
		public ZaltatoProjectPhase()	
		{
		}

		/// <summary>
		/// class constructor
		/// </summary>
		public ZaltatoProjectPhase(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// The context is stored even when neither flag is set. AsZaltatoProjectPhase uses it to
			// decide how copies are created.
			ParentContext  = parentContext;

			// Defaults run before the id. A caller passing both flags gets dmphaseItem, empty
			// strings, both dates and RecordStatus 1, and then a RecordId.
			if (setDefaultValues)
				SetDefaultValues();	

			// RecordId is assigned only through SetNewRecordId; SetDefaultValues leaves it
			// untouched.
			if (setRecordNewId)
				SetNewRecordId();		
		}

		/// <summary>
		/// Sets up default values for the entity
		/// </summary>
		public void SetDefaultValues()
		{
			// dmphaseItem comes from JxNewId, while RecordId comes from NewId in SetNewRecordId,
			// so the two ids are set by separate calls.
			dmphaseItem = JxNewId();
			// Text columns start as empty strings rather than null. Budget, PercentageComplete,
			// Complete, dmphaseCostingLineId, ProjectId, the owner and created ids and the
			// nullable dates are not touched here, which on a new object leaves them at zero,
			// false or null.
			dmphasePhaseDescription = "";
			dmphaseCostingJob = "";
			dmphaseCostingPhase = "";
			dmphaseCostingCostCode = "";
			dmphaseCostingLine = "";
			dmphaseComments = "";
			// RecordCreationDate and RecordLastModifiedDate have no entry in the Fields enum, so a
			// copy made through Into never overwrites them on the target.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// 1 is the value RecordStatusType reads as Active.
			RecordStatus = 1;
		}
		/// <summary>
		/// Sets a new record reference
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

    /// <summary>
    /// A fresh request is returned on each call, so filters set for one copy do not carry over to
    /// the next.
    /// </summary>
    public ZaltatoProjectPhaseCopyRecordRequest CopyRecord()
    {
      return new ZaltatoProjectPhaseCopyRecordRequest(this);
    }

    /// <summary>
    /// Names each property that Into can copy. RecordCreationDate, RecordLastModifiedDate and
    /// RecordId have no entry, so they can never be included or excluded. A new mapped property
    /// needs both an entry here and a matching block in Into, or copies will skip it.
    /// </summary>
    public enum Fields
    {
      ActualCompletion,
      Budget,
      Complete,
      dmphaseChangedOn,
      dmphaseComments,
      dmphaseCostingCostCode,
      dmphaseCostingJob,
      dmphaseCostingLine,
      dmphaseCostingLineId,
      dmphaseCostingPhase,
      dmphaseCreatedId,
      dmphaseCreatedOn,
      dmphaseItem,
      dmphaseOwnerId,
      dmphasePhaseDescription,
      dmphaseStartDate,
      PercentageComplete,
      PlannedCompletion,
      ProjectId,
      RecordStatus
    }

    /// <summary>
    /// Holds the source entity and the include and exclude lists between the fluent calls. Nothing
    /// is copied until Into or AsZaltatoProjectPhase runs.
    /// </summary>
    public class ZaltatoProjectPhaseCopyRecordRequest
    {
      private ZaltatoProjectPhase ParentEntity { get; set; }

      private ZaltatoProjectPhase TemplateSalesAccount { get; set; }

      /// <summary>
      /// An empty IncludedFields means every field is eligible, so a request with no WithFields
      /// call copies all of them.
      /// </summary>
      private List<Fields> IncludedFields { get; set; } = new List<Fields>();

      private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

      public ZaltatoProjectPhaseCopyRecordRequest(ZaltatoProjectPhase entity)
      {
        ParentEntity = entity;
      }

      public ZaltatoProjectPhaseCopyRecordRequest WithFields(Fields field, params Fields[] fields)
      {
        // The list is replaced, not extended: WithFields(Budget) followed by WithFields(Complete)
        // leaves only Complete. The first argument is appended after the params, so
        // WithFields(Budget, Complete) stores [Complete, Budget]; the order has no effect on
        // copying.
        IncludedFields = fields.ToList();

        IncludedFields.Add(field);

        return this;
      }

      public ZaltatoProjectPhaseCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
      {
        // Like WithFields, this replaces any earlier exclusion list. The required first argument
        // means an exclusion call always names at least one field.
        ExcludedFields = fields.ToList();

        ExcludedFields.Add(field);

        return this;
      }

      /// <summary>
      /// Writes into an existing entity and leaves the source unchanged. Each block copies a field
      /// only when it is absent from ExcludedFields and IncludedFields is either empty or lists it,
      /// so exclusion wins. For example, WithFields(Budget, Complete).ExceptFields(Budget) copies
      /// only Complete. Fields that fail the test keep the target's current values.
      /// </summary>
      public void Into(ZaltatoProjectPhase template)
      {
        #region Map Fields

        // The same two-part test repeats for every enum member. The order of the blocks does not
        // matter, because each one writes a different property.
        if (!ExcludedFields.Contains(Fields.ActualCompletion) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActualCompletion)))
          template.ActualCompletion = ParentEntity.ActualCompletion;

        if (!ExcludedFields.Contains(Fields.Budget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Budget)))
          template.Budget = ParentEntity.Budget;

        if (!ExcludedFields.Contains(Fields.Complete) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Complete)))
          template.Complete = ParentEntity.Complete;

        if (!ExcludedFields.Contains(Fields.dmphaseChangedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseChangedOn)))
          template.dmphaseChangedOn = ParentEntity.dmphaseChangedOn;

        if (!ExcludedFields.Contains(Fields.dmphaseComments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseComments)))
          template.dmphaseComments = ParentEntity.dmphaseComments;

        if (!ExcludedFields.Contains(Fields.dmphaseCostingCostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseCostingCostCode)))
          template.dmphaseCostingCostCode = ParentEntity.dmphaseCostingCostCode;

        if (!ExcludedFields.Contains(Fields.dmphaseCostingJob) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseCostingJob)))
          template.dmphaseCostingJob = ParentEntity.dmphaseCostingJob;

        if (!ExcludedFields.Contains(Fields.dmphaseCostingLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseCostingLine)))
          template.dmphaseCostingLine = ParentEntity.dmphaseCostingLine;

        if (!ExcludedFields.Contains(Fields.dmphaseCostingLineId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseCostingLineId)))
          template.dmphaseCostingLineId = ParentEntity.dmphaseCostingLineId;

        if (!ExcludedFields.Contains(Fields.dmphaseCostingPhase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseCostingPhase)))
          template.dmphaseCostingPhase = ParentEntity.dmphaseCostingPhase;

        if (!ExcludedFields.Contains(Fields.dmphaseCreatedId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseCreatedId)))
          template.dmphaseCreatedId = ParentEntity.dmphaseCreatedId;

        if (!ExcludedFields.Contains(Fields.dmphaseCreatedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseCreatedOn)))
          template.dmphaseCreatedOn = ParentEntity.dmphaseCreatedOn;

        // dmphaseItem is copied like any other field unless excluded. A full copy therefore gives
        // the target the source's item number rather than the one SetDefaultValues drew.
        if (!ExcludedFields.Contains(Fields.dmphaseItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseItem)))
          template.dmphaseItem = ParentEntity.dmphaseItem;

        if (!ExcludedFields.Contains(Fields.dmphaseOwnerId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseOwnerId)))
          template.dmphaseOwnerId = ParentEntity.dmphaseOwnerId;

        if (!ExcludedFields.Contains(Fields.dmphasePhaseDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphasePhaseDescription)))
          template.dmphasePhaseDescription = ParentEntity.dmphasePhaseDescription;

        if (!ExcludedFields.Contains(Fields.dmphaseStartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphaseStartDate)))
          template.dmphaseStartDate = ParentEntity.dmphaseStartDate;

        if (!ExcludedFields.Contains(Fields.PercentageComplete) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PercentageComplete)))
          template.PercentageComplete = ParentEntity.PercentageComplete;

        if (!ExcludedFields.Contains(Fields.PlannedCompletion) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlannedCompletion)))
          template.PlannedCompletion = ParentEntity.PlannedCompletion;

        if (!ExcludedFields.Contains(Fields.ProjectId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProjectId)))
          template.ProjectId = ParentEntity.ProjectId;

        // RecordStatus is copied as a raw number. A source holding 2 (Deleted) yields a target
        // holding 2 unless RecordStatus is excluded or left out of the included list.
        if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
          template.RecordStatus = ParentEntity.RecordStatus;

        #endregion
      }

      public ZaltatoProjectPhase AsZaltatoProjectPhase()
      {
        // With a ParentContext, the target comes from GetNewZaltatoProjectPhase called with false
        // and true; the cast requires that context to be a CompanyDatabase, or it throws
        // InvalidCastException. Without a context, the target is a bare instance with no defaults
        // and no new RecordId. Either way, Into then overwrites the selected fields, and fields
        // outside the selection keep what the new instance started with.
        ZaltatoProjectPhase zaltatoProjectPhase = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoProjectPhase(false, true) :
          new ZaltatoProjectPhase();

        Into(zaltatoProjectPhase);

        return zaltatoProjectPhase;
      }
    }

    #region Fields
    /// <summary>
    /// Gets or sets the Project Phase Item No
    /// </summary>
    [Column("phaseid")]
    [Display(Name="Item")]
    public virtual int dmphaseItem { get; set; }

    /// <summary>
    /// Each underscore property carries NotMapped, so it has no column. It also carries Obsolete
    /// with the error flag set to true, so any code that references it fails to compile. The mapped
    /// property named in the message holds the value.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'dmphaseItem' instead.", true)]
    public virtual int _phaseid { get; set; }

    /// <summary>
    /// Gets or sets the Phase Description
    /// </summary>
    [Column("phasedesc")]
    [Display(Name="Phase Description")]
    public virtual string dmphasePhaseDescription { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphasePhaseDescription' instead.", true)]
    public virtual string _phasedesc { get; set; }

    /// <summary>
    /// Gets or sets the Start Date
    /// </summary>
    [Column("startdate")]
    [Display(Name="Start Date")]
    public virtual DateTime? dmphaseStartDate { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseStartDate' instead.", true)]
    public virtual DateTime? _startdate { get; set; }

    /// <summary>
    /// Gets or sets the Planned Completion
    /// </summary>
    [Column("plancomp")]
    [Display(Name="Planned Completion")]
    public virtual DateTime? PlannedCompletion { get; set; }

    [NotMapped]
    [Obsolete("Use property 'PlannedCompletion' instead.", true)]
    public virtual DateTime? _plancomp { get; set; }

    /// <summary>
    /// Gets or sets the Actual Completion
    /// </summary>
    [Column("actcomp")]
    [Display(Name="Actual Completion")]
    public virtual DateTime? ActualCompletion { get; set; }

    [NotMapped]
    [Obsolete("Use property 'ActualCompletion' instead.", true)]
    public virtual DateTime? _actcomp { get; set; }

    /// <summary>
    /// Gets or sets the Phase Completion Status
    /// </summary>
    [Column("lcomplete")]
    [Display(Name="Complete")]
    public virtual bool Complete { get; set; }

    [NotMapped]
    [Obsolete("Use property 'Complete' instead.", true)]
    public virtual bool _lcomplete { get; set; }

    /// <summary>
    /// Gets or sets the Budget
    /// </summary>
    [Column("budget")]
    [Display(Name="Budget")]
    [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal Budget { get; set; }

    /// <summary>
    /// The Range on Budget accepts -99999999999 through 999999999999 when validated through
    /// DataAnnotations. Into copies the value without checking it.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Budget' instead.", true)]
    public virtual decimal _budget { get; set; }

    /// <summary>
    /// Gets or sets the Percentage Complete
    /// </summary>
    [Column("percentage")]
    [Display(Name="Percentage Complete")]
    [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal PercentageComplete { get; set; }

    /// <summary>
    /// PercentageComplete's Range admits -99 to 999, so 100 passes and 1000 fails validation.
    /// Nothing in this class clamps the value.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'PercentageComplete' instead.", true)]
    public virtual decimal _percentage { get; set; }

    /// <summary>
    /// Gets or sets the Costing Job
    /// </summary>
    [Column("jjob")]
    [Display(Name="Costing Job")]
    public virtual string dmphaseCostingJob { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseCostingJob' instead.", true)]
    public virtual string _jjob { get; set; }

    /// <summary>
    /// Gets or sets the Costing Phase
    /// </summary>
    [Column("jphase")]
    [Display(Name="Costing Phase")]
    public virtual string dmphaseCostingPhase { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseCostingPhase' instead.", true)]
    public virtual string _jphase { get; set; }

    /// <summary>
    /// Gets or sets the Costing Cost Code
    /// </summary>
    [Column("jccode")]
    [Display(Name="Costing Cost Code")]
    public virtual string dmphaseCostingCostCode { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseCostingCostCode' instead.", true)]
    public virtual string _jccode { get; set; }

    /// <summary>
    /// Gets or sets the Costing Line
    /// </summary>
    [Column("jline")]
    [Display(Name="Costing Line")]
    public virtual string dmphaseCostingLine { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseCostingLine' instead.", true)]
    public virtual string _jline { get; set; }

    /// <summary>
    /// Gets or sets the Costing Line Id
    /// </summary>
    [Column("jid")]
    [Display(Name="Costing Line Id")]
    [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal dmphaseCostingLineId { get; set; }

    /// <summary>
    /// dmphaseCostingLineId is a decimal limited by its Range to -999999999 through 9999999999,
    /// unlike ProjectId and the owner and created ids, which are plain int.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'dmphaseCostingLineId' instead.", true)]
    public virtual decimal _jid { get; set; }

    /// <summary>
    /// Gets or sets the Project Id
    /// </summary>
    [Column("sprojid")]
    [Display(Name="Project Id")]
    public virtual int ProjectId { get; set; }

    [NotMapped]
    [Obsolete("Use property 'ProjectId' instead.", true)]
    public virtual int _sprojid { get; set; }

    /// <summary>
    /// Gets or sets the ownerid
    /// </summary>
    [Column("ownerid")]
    [Display(Name="ownerid")]
    public virtual int dmphaseOwnerId { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseOwnerId' instead.", true)]
    public virtual int _ownerid { get; set; }

    /// <summary>
    /// Gets or sets the createdid
    /// </summary>
    [Column("createdid")]
    [Display(Name="createdid")]
    public virtual int dmphaseCreatedId { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseCreatedId' instead.", true)]
    public virtual int _createdid { get; set; }

    /// <summary>
    /// Gets or sets the createdon
    /// </summary>
    [Column("createdon")]
    [Display(Name="createdon")]
    public virtual DateTime? dmphaseCreatedOn { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseCreatedOn' instead.", true)]
    public virtual DateTime? _createdon { get; set; }

    /// <summary>
    /// Gets or sets the changedon
    /// </summary>
    [Column("changedon")]
    [Display(Name="changedon")]
    public virtual DateTime? dmphaseChangedOn { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseChangedOn' instead.", true)]
    public virtual DateTime? _changedon { get; set; }

    /// <summary>
    /// Gets or sets the Project Phase Comments
    /// </summary>
    [Column("comments")]
    [Display(Name="Comments")]
    public virtual string dmphaseComments { get; set; }

    [NotMapped]
    [Obsolete("Use property 'dmphaseComments' instead.", true)]
    public virtual string _comments { get; set; }

    /// <summary>
    /// Gets or sets the Record Creation Date
    /// </summary>
    [Column("datecreated")]
    [Display(Name="Date created")]
    [OperaRequired(ErrorMessage="Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordCreationDate { get; set; }

    /// <summary>
    /// RecordCreationDate and RecordLastModifiedDate are non-nullable and marked OperaRequired,
    /// unlike the nullable phase dates above. SetDefaultValues sets both to Now().
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordCreationDate' instead.", true)]
    public virtual DateTime _datecreated { get; set; }

    /// <summary>
    /// Gets or sets the Date Last Modified
    /// </summary>
    [Column("datemodified")]
    [Display(Name="Date modified")]
    [OperaRequired(ErrorMessage="Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [NotMapped]
    [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    public virtual DateTime _datemodified { get; set; }

    /// <summary>
    /// Gets or sets the State
    /// </summary>
    [Column("state")]
    [Display(Name="State")]
    [OperaRequired(ErrorMessage="State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// RecordStatus is stored as a short, and RecordStatusType below gives the meanings of its
    /// values.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordStatus' instead.", true)]
    public virtual short _state { get; set; }
    #endregion
		
    /// <summary>
    /// Not stored in the table. It is worked out from RecordStatus on each read and written back to
    /// it on set.
    /// </summary>
    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
      get
      {
        short orActive = 1;
        short orDeleted = 2;
        short orTransaction = 3;

        // Reading maps 1, 2 and 3 to Active, Deleted and Transaction. Any other number, including
        // 0 on an entity that never had defaults set, reads as UnknownType.
        if (RecordStatus == orActive)
          return RecordStatusTypes.Active;
        else if (RecordStatus == orDeleted)
          return RecordStatusTypes.Deleted;
        else if (RecordStatus == orTransaction)
          return RecordStatusTypes.Transaction;
        else
          return RecordStatusTypes.UnknownType;
      }
      set
      {
        // Only Active and Deleted have cases. Assigning Transaction or UnknownType matches
        // neither, so RecordStatus stays as it was. Setting Active writes 1, which reads back as
        // Active.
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
  }
}
