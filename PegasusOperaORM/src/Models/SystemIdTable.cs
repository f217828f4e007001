/*
 * Maps each row of the idtab table onto an entity, naming each column with a Column attribute and
 * attaching validation ranges and required-field rules as attributes. A new entity can be built
 * against a CompanyDatabase and can optionally be given defaults and a fresh record id from the
 * base class. CopyRecord starts a fluent request: WithFields and ExceptFields choose which of the
 * nine Fields members to copy. Into then writes them onto an existing entity, or AsSystemIdTable
 * builds a new one. RecordStatusType translates the stored small-integer status to and from an
 * enum.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;

  using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
  using Pegasus.Opera3SE.Data.OperaORM.Core;

  using DelegateDecompiler;

  [Table("idtab")]
  public class SystemIdTable : CoreModelClass
  {

    /// <summary>
    /// Into has one guarded assignment per member, so a new member here only takes effect once a
    /// matching line is added there.
    /// </summary>
    public enum Fields
    {
      ActualNumber,
      LegacyInformation,
      MaximumWidth,
      MaxiumumNumber,
      Narrative,
      PrefixText,
      Record,
      RecordStatus,
      SuffixText,
    }
    
    public override string GetTableName()
    {
      return "idtab";
    }
    
    /// <summary>
    /// Static counterpart of GetTableName for use without an instance. Both strings must stay equal
    /// to the Table attribute.
    /// </summary>
    public static string GetDatabaseTableName()
    {
      return "idtab";
    }

    /// <summary>
    /// Leaves the strings null, the numbers zero and the dates at DateTime's default.
    /// AsSystemIdTable uses this constructor when the source entity has no ParentContext.
    /// </summary>
    public SystemIdTable()
    {
    }
    
    /// <summary>
    /// ParentContext is set first. The two flags then independently decide whether defaults, and
    /// after them a new RecordId, are applied.
    /// </summary>
    public SystemIdTable(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
      ParentContext = parentContext;
      if (setDefaultValues) SetDefaultValues();
      if (setRecordNewId) SetNewRecordId();
     }

    /// <summary>
    /// Gives the four text columns empty strings rather than null and sets both timestamps from the
    /// base Now helper. Status 1 reads as Active through RecordStatusType, and the numeric fields
    /// stay at zero.
    /// </summary>
    public void SetDefaultValues()
    {
      this.Narrative = "";
      this.LegacyInformation = "";
      this.PrefixText = "";
      this.SuffixText = "";
      this.RecordCreationDate = Now();
      this.RecordLastModifiedDate = Now();
      this.RecordStatus = 1;
    }
    
    public void SetNewRecordId()
    {
      // RecordId belongs to the base class. The mapped Record column is not touched here.
      this.RecordId = NewId();
    }
    
    public SystemIdTableCopyRecordRequest CopyRecord()
    {
      return new SystemIdTableCopyRecordRequest(this);
    }

    /// <summary>
    /// Holds the source entity and the include and exclude lists until Into or AsSystemIdTable
    /// applies them.
    /// </summary>
    public class SystemIdTableCopyRecordRequest
    {
      private SystemIdTable ParentEntity { get; set; }

      private SystemIdTable TemplateSalesAccount { get; set; }

      private List<Fields> IncludedFields { get; set; } = new List<Fields>();

      private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

      public SystemIdTableCopyRecordRequest(SystemIdTable entity)
      {
        ParentEntity = entity;
      }

      /// <summary>
      /// Replaces any earlier include list rather than extending it. The required first argument
      /// keeps the list non-empty, since an empty list means copy everything. Example:
      /// WithFields(Narrative, PrefixText) stores [PrefixText, Narrative].
      /// </summary>
      public SystemIdTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
      {
        this.IncludedFields = fields.ToList();
        this.IncludedFields.Add(field);
        return this;
      }
      
      /// <summary>
      /// Also replaces any earlier exclude list. In Into, an excluded field is skipped even when it
      /// is also included.
      /// </summary>
      public SystemIdTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
      {
        this.ExcludedFields = fields.ToList();
        this.ExcludedFields.Add(field);
        return this;
      }
      
      /// <summary>
      /// A field is copied when it is not excluded and either the include list is empty or it lists
      /// the field. Example: ExceptFields(Record) alone copies the other eight fields, while
      /// WithFields(Narrative).ExceptFields(Narrative) copies nothing. RecordId, the two timestamps
      /// and ParentContext are never assigned here.
      /// </summary>
      public void Into(SystemIdTable template)
      {
        if (!ExcludedFields.Contains(Fields.ActualNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActualNumber))) template.ActualNumber = ParentEntity.ActualNumber;
        if (!ExcludedFields.Contains(Fields.LegacyInformation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LegacyInformation))) template.LegacyInformation = ParentEntity.LegacyInformation;
        if (!ExcludedFields.Contains(Fields.MaximumWidth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaximumWidth))) template.MaximumWidth = ParentEntity.MaximumWidth;
        if (!ExcludedFields.Contains(Fields.MaxiumumNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxiumumNumber))) template.MaxiumumNumber = ParentEntity.MaxiumumNumber;
        if (!ExcludedFields.Contains(Fields.Narrative) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Narrative))) template.Narrative = ParentEntity.Narrative;
        if (!ExcludedFields.Contains(Fields.PrefixText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrefixText))) template.PrefixText = ParentEntity.PrefixText;
        if (!ExcludedFields.Contains(Fields.Record) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Record))) template.Record = ParentEntity.Record;
        if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
        if (!ExcludedFields.Contains(Fields.SuffixText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuffixText))) template.SuffixText = ParentEntity.SuffixText;
      }

      public SystemIdTable AsSystemIdTable()
      {
        SystemIdTable template;
        // With a context, the new entity comes from CompanyDatabase.GetNewSystemIdTable. Without
        // one, the parameterless constructor is used, so this path sets neither defaults nor
        // RecordId.
        if (ParentEntity.ParentContext != null) template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemIdTable(false, true); else template = new SystemIdTable();
        
        this.Into(template);

        return template;
      }

    }

    /// <summary>
    /// The Range bounds are strings parsed as decimal, allowing -999999999 to 9999999999.
    /// </summary>
    [Column("id_uniqueid")]
    [Display(Name = "Record #")]
    [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal Record { get; set; }

    /// <summary>
    /// This and each similar NotMapped twin keeps the raw column name, but Obsolete with error set
    /// makes any use a compile error that points to the mapped property.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Record' instead.", error: true)]
    public virtual decimal _id_uniqueid { get; set; }

    [Column("id_description")]
    [Display(Name = "Narrative")]
    public virtual String Narrative { get; set; }

    [NotMapped]
    [Obsolete("Use property 'Narrative' instead.", error: true)]
    public virtual String _id_description { get; set; }

    [Column("id_oldtable_field")]
    [Display(Name = "Legacy information")]
    public virtual String LegacyInformation { get; set; }

    [NotMapped]
    [Obsolete("Use property 'LegacyInformation' instead.", error: true)]
    public virtual String _id_oldtable_field { get; set; }

    [Column("id_prefix_text")]
    [Display(Name = "Prefix text")]
    public virtual String PrefixText { get; set; }

    [NotMapped]
    [Obsolete("Use property 'PrefixText' instead.", error: true)]
    public virtual String _id_prefix_text { get; set; }

    [Column("id_numericid")]
    [Display(Name = "Actual number")]
    [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal ActualNumber { get; set; }

    [NotMapped]
    [Obsolete("Use property 'ActualNumber' instead.", error: true)]
    public virtual decimal _id_numericid { get; set; }

    [Column("id_suffix_text")]
    [Display(Name = "Suffix text")]
    public virtual String SuffixText { get; set; }

    [NotMapped]
    [Obsolete("Use property 'SuffixText' instead.", error: true)]
    public virtual String _id_suffix_text { get; set; }

    [Column("id_max_number")]
    [Display(Name = "Maxiumum number")]
    [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal MaxiumumNumber { get; set; }

    [NotMapped]
    [Obsolete("Use property 'MaxiumumNumber' instead.", error: true)]
    public virtual decimal _id_max_number { get; set; }

    /// <summary>
    /// The width is limited to -9 through 99, a much narrower range than the other numeric columns.
    /// </summary>
    [Column("id_max_num_width")]
    [Display(Name = "Maximum width")]
    [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal MaximumWidth { get; set; }

    [NotMapped]
    [Obsolete("Use property 'MaximumWidth' instead.", error: true)]
    public virtual decimal _id_max_num_width { get; set; }

    /// <summary>
    /// Both timestamps are required; SetDefaultValues fills them, but the parameterless constructor
    /// leaves them at DateTime's default.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "Date created")]
    [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordCreationDate { get; set; }

    [NotMapped]
    [Obsolete("Use property 'RecordCreationDate' instead.", error: true)]
    public virtual DateTime _datecreated { get; set; }

    [Column("datemodified")]
    [Display(Name = "Date modified")]
    [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [NotMapped]
    [Obsolete("Use property 'RecordLastModifiedDate' instead.", error: true)]
    public virtual DateTime _datemodified { get; set; }

    /// <summary>
    /// Stored as Int16. RecordStatusType reads 1, 2 and 3 as Active, Deleted and Transaction.
    /// </summary>
    [Column("state")]
    [Display(Name = "State")]
    [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual Int16 RecordStatus { get; set; }

    [NotMapped]
    [Obsolete("Use property 'RecordStatus' instead.", error: true)]
    public virtual Int16 _state { get; set; }

    /// <summary>
    /// NotMapped keeps this out of the table; it only translates RecordStatus.
    /// </summary>
    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
      get
      {
        // Any value outside 1 to 3 yields UnknownType, including the 0 held by an entity built
        // with the parameterless constructor.
        Int16 Active = 1;
        Int16 Deleted = 2;
        Int16 Transaction = 3;
        
        if (this.RecordStatus == Active)
        {
          return RecordStatusTypes.Active;
        }
        else if (this.RecordStatus == Deleted)
        {
          return RecordStatusTypes.Deleted;
        }
        else if (this.RecordStatus == Transaction)
        {
          return RecordStatusTypes.Transaction;
        }
        else
        {
          return RecordStatusTypes.UnknownType;
        }
      }
      set
      {
        // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
        // RecordStatus unchanged, so a read straight after can return a different value than was
        // set.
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
    
  }
}
