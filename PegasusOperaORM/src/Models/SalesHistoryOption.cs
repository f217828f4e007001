using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
  /// <summary>
  /// Represents an instance of the 'Sales History Options' table to create database entity objects via the .net entity framework
  /// <para>A class that represents a row of data in the database table 'hparm' in company scope will be represented by an entity instance of this class</para> 
  /// <para>Entity classes in this namespace represent tables in 'Company', therefore this object can only be materialised in company context, using .GetCompany() extension method.</para>
  /// <para>e.g. <code>x.GetCompany().{INSTANCE_OF_YOUR_OBJECT}</code></para>   
  /// </summary>
  [Table("hparm")]
  public class SalesHistoryOption : CoreModelClass
  {  
    /// <summary>A convenience override to access the catabase table name of the current entity via polymorphism without the need to use reflection. A better solution than method 'GetAssociatedTableNameOfEntityType'.</summary>
    /// <returns>A string constant of the current database table name</returns>
    public override string GetTableName()
    {
      // Must match the Table attribute on this class.
      return "hparm";
    }
    /// <summary>A convenience static method to access the catabase table name of the current entity via polymorphism without the need to use reflection. A better solution than method 'GetAssociatedTableNameOfEntityType'.</summary>
    /// <returns>A string constant of the current database table name</returns>
    public static string GetDatabaseTableName()
    {
      // Must match GetTableName and the Table attribute.
      return "hparm";
    }

    //==================== [START CONSTRUCTORS AREA] ====================================
    /// <summary>Default no-argument constructor to allow serialization.
    /// <para>Entity classes in this namespace represent tables in 'Company', therefore this object can only be materialised in company context, using .GetCompany() extension method.</para>
    /// <para>e.g. <code>x.GetCompany().{INSTANCE_OF_YOUR_OBJECT}</code></para>   
    /// </summary>
    public SalesHistoryOption() { }
    /// <summary> Constructor that accepts parameters to allow convenient object initialisation and optionally assigns some property values a string.empty, 0.0 or zero based on parameters passed. It also optionally generates a new GUID for the record, known as the 'record_id'.</summary>
    /// <param name="parentContext">Represents a database context connection and operations</param>
    /// <param name="setDefaultValues">Indicates whether appropriate default values are automatically assigned to properties of this object instance, including the record version number</param>
    /// <param name="setRecordNewId">Indicates whether a new GUID will be issued to this object instance as its 'record_id' property</param>
    public SalesHistoryOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
      // The context is stored before defaults or an id are assigned. It is kept so that
      // AsSalesHistoryOption can create its copy through the same company database.
      ParentContext = parentContext;
      // Defaults are applied before the record id, and SetDefaultValues does not touch RecordId,
      // so both flags can be combined in any mix.
      if (setDefaultValues) SetDefaultValues();
      if (setRecordNewId) SetNewRecordId();
    }

    /// <summary>Initialises all properties of this entity instance with default values. You must call SaveChanges to commit this instance into database table including the record version number</summary>
    public void SetDefaultValues()
    {
      // Titles and sequences become empty strings rather than null. PeriodsToRetain is not set
      // here and keeps the decimal default of zero.
      this.Analysis1Title = "";
      this.Analysis2Title = "";
      this.Analysis3Title = "";
      this.Analysis4Title = "";
      this.Analysis5Title = "";
      this.Analysis6Title = "";
      this.Analysis1Sequence = "";
      this.Analysis2Sequence = "";
      this.Analysis3Sequence = "";
      this.Analysis4Sequence = "";
      this.Analysis5Sequence = "";
      this.Analysis6Sequence = "";
      // Now() is called once for each date, so the creation and modified dates may differ
      // slightly.
      this.RecordCreationDate = Now();
      this.RecordLastModifiedDate = Now();
      // Stores 1, which RecordStatusType reads as Active.
      this.RecordStatus = 1;
    }

    /// <summary>Initialises the record_id property of this entity instance and assigns a new GUID. You must call SaveChanges to commit this instance into database table</summary>
    public void SetNewRecordId()
    {
      // Each call replaces any existing id, so calling this on a record that is already saved
      // gives it a different identity.
      this.RecordId = NewId();
    }

    /// <summary>Returns a request that copies selected fields of this object into another instance</summary>
    public SalesHistoryOptionCopyRecordRequest CopyRecord()
    {
      // Nothing is copied until Into or AsSalesHistoryOption is called on the returned request.
      return new SalesHistoryOptionCopyRecordRequest(this);
    }
    /// <summary>
    /// Behaves as a class that represents a copy object of this model class
    /// </summary>
    public class SalesHistoryOptionCopyRecordRequest
    {
      private SalesHistoryOption ParentEntity { get; set; }
      private SalesHistoryOption TemplateSalesAccount { get; set; }
      private List<Fields> IncludedFields { get; set; } = new  List<Fields>();
      private List<Fields> ExcludedFields { get; set; } = new  List<Fields>();
      public SalesHistoryOptionCopyRecordRequest(SalesHistoryOption entity)
      {
        // The entity is held by reference, so changes made to it before Into runs are included in
        // the copy.
        this.ParentEntity = entity;
      }
      public SalesHistoryOptionCopyRecordRequest WithFields(Fields field,params Fields[] fields)
      {
        // Each call replaces any fields chosen by an earlier WithFields call instead of adding to
        // them. The required first argument ensures the list is never empty, since an empty list
        // would mean every field is copied.
        this.IncludedFields = fields.ToList();
        this.IncludedFields.Add(field);
        return this;
      }
      public SalesHistoryOptionCopyRecordRequest ExceptFields(Fields field,params Fields[] fields)
      {
        // Each call replaces any fields chosen by an earlier ExceptFields call instead of adding
        // to them.
        this.ExcludedFields = fields.ToList();
        this.ExcludedFields.Add(field);
        return this;
      }
      public void Into(SalesHistoryOption template)
      {
          // A field is copied only when it is not excluded and either no fields were included or
          // it is one of them, so an exclusion always wins over an inclusion. For example,
          // WithFields(Analysis1Title, Analysis2Title).ExceptFields(Analysis2Title) copies only
          // Analysis1Title, and a request with neither call copies all fourteen listed fields.
          if(!this.ExcludedFields.Contains(Fields.Analysis1Sequence) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis1Sequence)))
            template.Analysis1Sequence = this.ParentEntity.Analysis1Sequence;
          if(!this.ExcludedFields.Contains(Fields.Analysis1Title) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis1Title)))
            template.Analysis1Title = this.ParentEntity.Analysis1Title;
          if(!this.ExcludedFields.Contains(Fields.Analysis2Sequence) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis2Sequence)))
            template.Analysis2Sequence = this.ParentEntity.Analysis2Sequence;
          if(!this.ExcludedFields.Contains(Fields.Analysis2Title) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis2Title)))
            template.Analysis2Title = this.ParentEntity.Analysis2Title;
          if(!this.ExcludedFields.Contains(Fields.Analysis3Sequence) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis3Sequence)))
            template.Analysis3Sequence = this.ParentEntity.Analysis3Sequence;
          if(!this.ExcludedFields.Contains(Fields.Analysis3Title) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis3Title)))
            template.Analysis3Title = this.ParentEntity.Analysis3Title;
          if(!this.ExcludedFields.Contains(Fields.Analysis4Sequence) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis4Sequence)))
            template.Analysis4Sequence = this.ParentEntity.Analysis4Sequence;
          if(!this.ExcludedFields.Contains(Fields.Analysis4Title) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis4Title)))
            template.Analysis4Title = this.ParentEntity.Analysis4Title;
          if(!this.ExcludedFields.Contains(Fields.Analysis5Sequence) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis5Sequence)))
            template.Analysis5Sequence = this.ParentEntity.Analysis5Sequence;
          if(!this.ExcludedFields.Contains(Fields.Analysis5Title) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis5Title)))
            template.Analysis5Title = this.ParentEntity.Analysis5Title;
          if(!this.ExcludedFields.Contains(Fields.Analysis6Sequence) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis6Sequence)))
            template.Analysis6Sequence = this.ParentEntity.Analysis6Sequence;
          if(!this.ExcludedFields.Contains(Fields.Analysis6Title) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Analysis6Title)))
            template.Analysis6Title = this.ParentEntity.Analysis6Title;
          // PeriodsToRetain and RecordStatus are the only non-analysis fields copied; RecordId,
          // RecordCreationDate and RecordLastModifiedDate are never copied, so the target keeps
          // its own identity and dates.
          if(!this.ExcludedFields.Contains(Fields.PeriodsToRetain) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PeriodsToRetain)))
            template.PeriodsToRetain = this.ParentEntity.PeriodsToRetain;
          if(!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
            template.RecordStatus = this.ParentEntity.RecordStatus;
      }
      public SalesHistoryOption AsSalesHistoryOption()
      {
        SalesHistoryOption entity;
        // With a context, the new record gets a new record id but no default values, so every
        // field the copy leaves out keeps its type default. Without a context, the record also has
        // no record id.
        if(this.ParentEntity.ParentContext != null) 
          entity = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSalesHistoryOption(false, true);
        else 
          entity = new SalesHistoryOption();

        // Into runs after the record is created, so the copied values overwrite whatever the
        // factory assigned.
        this.Into(entity);
        return entity;
      }
    }
    //==================== [END COPY CLASS AREA] ================================

    //==================== [START SUPPORTING ENUMS AREA] ========================
    /// <summary>
    /// Identifies the fields of this entity that can be copied
    /// </summary>
    public enum Fields
    {
      /// <summary>
      /// Into checks these members by name, so a member added here is not copied until Into is
      /// given a matching check.
      /// </summary>
      Analysis1Sequence = 0,
      Analysis1Title = 1,
      Analysis2Sequence = 2,
      Analysis2Title = 3,
      Analysis3Sequence = 4,
      Analysis3Title = 5,
      Analysis4Sequence = 6,
      Analysis4Title = 7,
      Analysis5Sequence = 8,
      Analysis5Title = 9,
      Analysis6Sequence = 10,
      Analysis6Title = 11,
      PeriodsToRetain = 12,
      RecordStatus = 13,
    }
    //==================== [END SUPPORTING ENUMS AREA] ==========================

    //==================== [START DATABASE MODELLING AREA] ======================   

    /// <summary>
    /// Indicates the number of sales periods for which we wish to retain sales analysis records.
    /// </summary>
    [Column("hs_retain")]
    [Display(Name = "Periods to Retain")]
    [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal PeriodsToRetain { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'PeriodsToRetain'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'PeriodsToRetain' instead.", true)]
    public virtual decimal _hs_retain { get; set; }

    /// <summary>
    /// User description of Analysis field 1
    /// </summary>
    [Column("hs_an1titl")]
    [Display(Name = "Analysis 1 Title")]
    public virtual string Analysis1Title { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis1Title'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis1Title' instead.", true)]
    public virtual string _hs_an1titl { get; set; }

    /// <summary>
    /// User description of Analysis field 2
    /// </summary>
    [Column("hs_an2titl")]
    [Display(Name = "Analysis 2 Title")]
    public virtual string Analysis2Title { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis2Title'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis2Title' instead.", true)]
    public virtual string _hs_an2titl { get; set; }

    /// <summary>
    /// User description of Analysis field 3
    /// </summary>
    [Column("hs_an3titl")]
    [Display(Name = "Analysis 3 Title")]
    public virtual string Analysis3Title { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis3Title'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis3Title' instead.", true)]
    public virtual string _hs_an3titl { get; set; }

    /// <summary>
    /// User description of Analysis field 4
    /// </summary>
    [Column("hs_an4titl")]
    [Display(Name = "Analysis 4 Title")]
    public virtual string Analysis4Title { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis4Title'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis4Title' instead.", true)]
    public virtual string _hs_an4titl { get; set; }

    /// <summary>
    /// User description of Analysis field 5
    /// </summary>
    [Column("hs_an5titl")]
    [Display(Name = "Analysis 5 Title")]
    public virtual string Analysis5Title { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis5Title'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis5Title' instead.", true)]
    public virtual string _hs_an5titl { get; set; }

    /// <summary>
    /// User description of Analysis field 6
    /// </summary>
    [Column("hs_an6titl")]
    [Display(Name = "Analysis 6 Title")]
    public virtual string Analysis6Title { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis6Title'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis6Title' instead.", true)]
    public virtual string _hs_an6titl { get; set; }

    /// <summary>
    /// Opera Sequence of Analysis field 1
    /// </summary>
    [Column("hs_an1seq")]
    [Display(Name = "Analysis 1 Sequence")]
    public virtual string Analysis1Sequence { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis1Sequence'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis1Sequence' instead.", true)]
    public virtual string _hs_an1seq { get; set; }

    /// <summary>
    /// Opera Sequence of Analysis field 2
    /// </summary>
    [Column("hs_an2seq")]
    [Display(Name = "Analysis 2 Sequence")]
    public virtual string Analysis2Sequence { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis2Sequence'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis2Sequence' instead.", true)]
    public virtual string _hs_an2seq { get; set; }

    /// <summary>
    /// Opera Sequence of Analysis field 3
    /// </summary>
    [Column("hs_an3seq")]
    [Display(Name = "Analysis 3 Sequence")]
    public virtual string Analysis3Sequence { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis3Sequence'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis3Sequence' instead.", true)]
    public virtual string _hs_an3seq { get; set; }

    /// <summary>
    /// Opera Sequence of Analysis field 4
    /// </summary>
    [Column("hs_an4seq")]
    [Display(Name = "Analysis 4 Sequence")]
    public virtual string Analysis4Sequence { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis4Sequence'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis4Sequence' instead.", true)]
    public virtual string _hs_an4seq { get; set; }

    /// <summary>
    /// Opera Sequence of Analysis field 5
    /// </summary>
    [Column("hs_an5seq")]
    [Display(Name = "Analysis 5 Sequence")]
    public virtual string Analysis5Sequence { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis5Sequence'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis5Sequence' instead.", true)]
    public virtual string _hs_an5seq { get; set; }

    /// <summary>
    /// Opera Sequence of Analysis field 6
    /// </summary>
    [Column("hs_an6seq")]
    [Display(Name = "Analysis 6 Sequence")]
    public virtual string Analysis6Sequence { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'Analysis6Sequence'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Analysis6Sequence' instead.", true)]
    public virtual string _hs_an6seq { get; set; }

    /// <summary>
    /// Database field mapping for property 'RecordCreationDate'
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "Date created")]
    [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordCreationDate { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'RecordCreationDate'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordCreationDate' instead.", true)]
    public virtual DateTime _datecreated { get; set; }

    /// <summary>
    /// Database field mapping for property 'RecordLastModifiedDate'
    /// </summary>
    [Column("datemodified")]
    [Display(Name = "Date modified")]
    [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'RecordLastModifiedDate'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    public virtual DateTime _datemodified { get; set; }

    /// <summary>
    /// Database field mapping for property 'RecordStatus'
    /// </summary>
    [Column("state")]
    [Display(Name = "State")]
    [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// Legacy field mapping for property 'RecordStatus'.  This member will not be populated and should NOT be used.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordStatus' instead.", true)]
    public virtual short _state { get; set; }

    /// <summary>
    /// Decompiles the field 'RecordStatus' into it's appropriate semantic value based on the value contained in the aforementioned field when used in code.  On the database level it remains as its original value.
    /// </summary>
    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
      get
      {
        var activeRef = (short) 1;
        var deletedRef = (short) 2;
        var transactionRef = (short) 3;
        // Mirrors the setter's numbers: 1 is Active and 2 is Deleted. The getter also reads 3 as
        // Transaction, and any other stored value, including 0 from a record whose defaults were
        // never set, reads as UnknownType.
        if (RecordStatus == activeRef)
          return RecordStatusTypes.Active;
        if (RecordStatus == deletedRef)
          return RecordStatusTypes.Deleted;
        if (RecordStatus == transactionRef)
          return RecordStatusTypes.Transaction;
        return RecordStatusTypes.UnknownType;
      }
      set
      {
        switch (value)
        {
          // Only Active and Deleted change RecordStatus. Any other value leaves the stored status
          // as it was.
          case RecordStatusTypes.Active:
            RecordStatus = 1;
            break;
          case RecordStatusTypes.Deleted:
            RecordStatus = 2;
            break;
        }
      }
    }
    //==================== [END DATABASE MODELLING AREA] ======================
  }
}
