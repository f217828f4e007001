using System;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
  /// <summary>
  /// Table name: zvonline
  /// </summary>
  [Table("zvonline")]
  [DebuggerDisplay("SystemVatSubmission [PeriodEndedDate={PeriodEndedDate}]")]
  public partial class SystemVatSubmission : CoreModelClass
  {
    /// <summary>
    /// Must return the same name as the Table attribute and GetDatabaseTableName, or instance-based
    /// lookups and static lookups would point at different tables.
    /// </summary>
    public override string GetTableName()
    {
      return "zvonline";
    }

    /// <summary>
    /// Static form of GetTableName, for callers that have no instance. Keep both strings in step
    /// with the Table attribute.
    /// </summary>
    public static string GetDatabaseTableName()
    {
      return "zvonline";
    }

    /// <summary>
    /// Creates a instance of a SystemVatSubmission object.
    /// </summary>
    public SystemVatSubmission()
    {

    }

    /// <summary>
    /// Creates a instance of a SystemVatSubmission object.
    /// </summary>
    /// <param name="parentContext">The ADONETContext of this object.</param>
    /// <param name="setDefaultValues"> Apply the table column default values to their respective properties if set to true. Defaults to False.</param>
    /// <param name="setRecordNewId">Initializes a new record id value from the ADONETContext if set to true. Generates a temporary unique id if false. Defaults to False</param>
    public SystemVatSubmission(CompanyDatabase parentContext, Boolean setDefaultValues = false, Boolean setRecordNewId = false)
    {
      // The context is stored before the optional steps run, so SetNewRecordId can reach it when
      // it is asked for.
      ParentContext = parentContext;

      // With setDefaultValues false, strings stay null and RecordCreationDate,
      // RecordLastModifiedDate and RecordStatus keep their type defaults. The required-field rules
      // on those three will then only pass once a caller sets them.
      if (setDefaultValues)
      {
        SetDefaultValues();
      }

      // The record id is set separately from the defaults, because SetDefaultValues never touches
      // RecordId. Either flag can be used without the other.
      if (setRecordNewId)
      {
        SetNewRecordId();
      }
    }

    /// <summary>
    /// Sets all the object properties to the table column default values.
    /// </summary>
    public void SetDefaultValues()
    {
      // Text columns start as empty strings rather than null. PeriodEndedDate, CreationDate and
      // AmendmentDate are not touched, so they stay null. Decimal and boolean columns keep their
      // type defaults of 0 and false.
      Notes = "";
      GovernmentResponse = "";
      SourceCompany = "";
      CreationTime = "";
      CreationUser = "";
      AmendmentTime = "";
      AmendmentUser = "";
      // RecordCreationDate and RecordLastModifiedDate are non-nullable and carry a required rule,
      // so they are filled here rather than left at DateTime.MinValue.
      RecordCreationDate = Now();
      RecordLastModifiedDate = Now();
      // 1 is the value the RecordStatusType getter reads as Active.
      RecordStatus = 1;
    }

    /// <summary>
    /// Initializes this object with a new database record id value generated from the parent ADONETContext object. 
    /// </summary>
    public void SetNewRecordId()
    {
      // Overwrites any id already held. Calling this on a record that was loaded from the table
      // gives it a different id.
      RecordId = NewId();
    }

    /// <summary>
    /// Replicates the property values of this instance to specified fields or columns to a new instance.
    /// </summary>
    public SystemVatSubmissionCopyRecordRequest CopyRecord()
    {
      // Nothing is copied yet. The returned request copies only when Into or AsSystemVatSubmission
      // is called, so any changes made to this record before then are included.
      return new SystemVatSubmissionCopyRecordRequest(this);
    }

    /// <summary>
    /// Represents the relational database column zvonline.vo_date
    /// </summary>
    [Column("vo_date")]
    [Display(Name = "Period Ended Date")]
    public virtual DateTime? PeriodEndedDate { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_date
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'PeriodEndedDate' instead.", true)]
    public virtual DateTime? _vo_date { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_notes
    /// </summary>
    [Column("vo_notes")]
    [Display(Name = "Notes")]
    public virtual String Notes { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_notes
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'Notes' instead.", true)]
    public virtual String _vo_notes { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_comm1
    /// </summary>
    [Column("vo_comm1")]
    [Display(Name = "Comm_Box_1")]
    [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal CommBox1 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_comm1
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CommBox1' instead.", true)]
    public virtual decimal _vo_comm1 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_comm2
    /// </summary>
    [Column("vo_comm2")]
    [Display(Name = "Comm_Box_2")]
    [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal CommBox2 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_comm2
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CommBox2' instead.", true)]
    public virtual decimal _vo_comm2 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_comm4
    /// </summary>
    [Column("vo_comm4")]
    [Display(Name = "Comm_Box_4")]
    [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal CommBox4 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_comm4
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CommBox4' instead.", true)]
    public virtual decimal _vo_comm4 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_comm6
    /// </summary>
    [Column("vo_comm6")]
    [Display(Name = "Comm_Box_6")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal CommBox6 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_comm6
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CommBox6' instead.", true)]
    public virtual decimal _vo_comm6 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_comm7
    /// </summary>
    [Column("vo_comm7")]
    [Display(Name = "Comm_Box_7")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal CommBox7 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_comm7
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CommBox7' instead.", true)]
    public virtual decimal _vo_comm7 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_comm8
    /// </summary>
    [Column("vo_comm8")]
    [Display(Name = "Comm_Box_8")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal CommBox8 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_comm8
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CommBox8' instead.", true)]
    public virtual decimal _vo_comm8 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_comm9
    /// </summary>
    [Column("vo_comm9")]
    [Display(Name = "Comm_Box_9")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal CommBox9 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_comm9
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CommBox9' instead.", true)]
    public virtual decimal _vo_comm9 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_subm1
    /// </summary>
    [Column("vo_subm1")]
    [Display(Name = "Subm_Box_1")]
    [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal SubmBox1 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_subm1
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SubmBox1' instead.", true)]
    public virtual decimal _vo_subm1 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_subm2
    /// </summary>
    [Column("vo_subm2")]
    [Display(Name = "Subm_Box_2")]
    [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal SubmBox2 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_subm2
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SubmBox2' instead.", true)]
    public virtual decimal _vo_subm2 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_subm4
    /// </summary>
    [Column("vo_subm4")]
    [Display(Name = "Subm_Box_4")]
    [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal SubmBox4 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_subm4
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SubmBox4' instead.", true)]
    public virtual decimal _vo_subm4 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_subm6
    /// </summary>
    [Column("vo_subm6")]
    [Display(Name = "Subm_Box_6")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal SubmBox6 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_subm6
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SubmBox6' instead.", true)]
    public virtual decimal _vo_subm6 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_subm7
    /// </summary>
    [Column("vo_subm7")]
    [Display(Name = "Subm_Box_7")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal SubmBox7 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_subm7
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SubmBox7' instead.", true)]
    public virtual decimal _vo_subm7 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_subm8
    /// </summary>
    [Column("vo_subm8")]
    [Display(Name = "Subm_Box_8")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal SubmBox8 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_subm8
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SubmBox8' instead.", true)]
    public virtual decimal _vo_subm8 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_subm9
    /// </summary>
    [Column("vo_subm9")]
    [Display(Name = "Subm_Box_9")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal SubmBox9 { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_subm9
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SubmBox9' instead.", true)]
    public virtual decimal _vo_subm9 { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_aas
    /// </summary>
    [Column("vo_aas")]
    [Display(Name = "AAS Balance")]
    [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal AasBalance { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_aas
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'AasBalance' instead.", true)]
    public virtual decimal _vo_aas { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_useaas
    /// </summary>
    [Column("vo_useaas")]
    [Display(Name = "Use AAS")]
    public virtual Boolean UseAas { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_useaas
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'UseAas' instead.", true)]
    public virtual Boolean _vo_useaas { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_mtd
    /// </summary>
    [Column("vo_mtd")]
    [Display(Name = "MTD Submission")]
    public virtual Boolean MtdSubmission { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_mtd
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'MtdSubmission' instead.", true)]
    public virtual Boolean _vo_mtd { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_resp
    /// </summary>
    [Column("vo_resp")]
    [Display(Name = "Government Response")]
    public virtual String GovernmentResponse { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_resp
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'GovernmentResponse' instead.", true)]
    public virtual String _vo_resp { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_consol
    /// </summary>
    [Column("vo_consol")]
    [Display(Name = "Group Consolidation")]
    public virtual Boolean GroupConsolidation { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_consol
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'GroupConsolidation' instead.", true)]
    public virtual Boolean _vo_consol { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_source
    /// </summary>
    [Column("vo_source")]
    [Display(Name = "Source Company")]
    public virtual String SourceCompany { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_source
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SourceCompany' instead.", true)]
    public virtual String _vo_source { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.vo_origin
    /// </summary>
    [Column("vo_origin")]
    [Display(Name = "Record origin")]
    [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal RecordOrigin { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.vo_origin
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordOrigin' instead.", true)]
    public virtual decimal _vo_origin { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.sq_crdate
    /// </summary>
    [Column("sq_crdate")]
    [Display(Name = "Creation date")]
    public virtual DateTime? CreationDate { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.sq_crdate
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CreationDate' instead.", true)]
    public virtual DateTime? _sq_crdate { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.sq_crtime
    /// </summary>
    [Column("sq_crtime")]
    [Display(Name = "Creation time")]
    public virtual String CreationTime { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.sq_crtime
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CreationTime' instead.", true)]
    public virtual String _sq_crtime { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.sq_cruser
    /// </summary>
    [Column("sq_cruser")]
    [Display(Name = "Creation user")]
    public virtual String CreationUser { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.sq_cruser
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'CreationUser' instead.", true)]
    public virtual String _sq_cruser { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.sq_amdate
    /// </summary>
    [Column("sq_amdate")]
    [Display(Name = "Amendment Date")]
    public virtual DateTime? AmendmentDate { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.sq_amdate
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'AmendmentDate' instead.", true)]
    public virtual DateTime? _sq_amdate { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.sq_amtime
    /// </summary>
    [Column("sq_amtime")]
    [Display(Name = "Amendment Time")]
    public virtual String AmendmentTime { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.sq_amtime
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'AmendmentTime' instead.", true)]
    public virtual String _sq_amtime { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.sq_amuser
    /// </summary>
    [Column("sq_amuser")]
    [Display(Name = "Amendment User")]
    public virtual String AmendmentUser { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.sq_amuser
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'AmendmentUser' instead.", true)]
    public virtual String _sq_amuser { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.datecreated
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "Date created")]
    [OperaRequired(ErrorMessage= "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordCreationDate { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.datecreated
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordCreationDate' instead.", true)]
    public virtual DateTime _datecreated { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.datemodified
    /// </summary>
    [Column("datemodified")]
    [Display(Name = "Date modified")]
    [OperaRequired(ErrorMessage= "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.datemodified
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    public virtual DateTime _datemodified { get; set; }

    /// <summary>
    /// Represents the relational database column zvonline.state
    /// </summary>
    [Column("state")]
    [Display(Name = "State")]
    [OperaRequired(ErrorMessage= "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual Int16 RecordStatus { get; set; }
    /// <summary>
    /// Represents the relational database column zvonline.state
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'RecordStatus' instead.", true)]
    public virtual Int16 _state { get; set; }

    /// <summary>
    /// Gets or sets the record status represented as an enumerated type. See <see cref="RecordStatus"/> for the database value.
    /// </summary>
    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
      // Mapping used by the getter: 1 is Active, 2 is Deleted, 3 is Transaction. Any other stored
      // value, including 0 on an object whose defaults were never set, reads as UnknownType.
      get
      {
        Int16 ACTIVE_RECORD = 1;
        Int16 DELETED_RECORD = 2;
        Int16 TRANSACTION_RECORD = 3;

        if (RecordStatus == ACTIVE_RECORD)
        {
          return RecordStatusTypes.Active;
        }
        else if (RecordStatus == DELETED_RECORD)
        {
          return RecordStatusTypes.Deleted;
        }
        else if (RecordStatus == TRANSACTION_RECORD)
        {
          return RecordStatusTypes.Transaction;
        }
        else
        {
          return RecordStatusTypes.UnknownType;
        }
      }
      // Only Active and Deleted write to RecordStatus. Assigning Transaction or UnknownType leaves
      // the stored value as it was, so a read straight after such an assignment may not return the
      // value just assigned.
      set
      {
        switch(value)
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
    /// One entry per mapped column that a copy request can choose, kept in alphabetical order.
    /// RecordId, RecordCreationDate and RecordLastModifiedDate have no entry, so a copy request
    /// never copies them. A new column needs an entry here and a matching block in Into, or it will
    /// never be copied.
    /// </summary>
    public enum Fields
    {
      /// <summary>
      /// A proxy enumerator representing the database column vo_aas
      /// </summary>
      AasBalance,
      /// <summary>
      /// A proxy enumerator representing the database column sq_amdate
      /// </summary>
      AmendmentDate,
      /// <summary>
      /// A proxy enumerator representing the database column sq_amtime
      /// </summary>
      AmendmentTime,
      /// <summary>
      /// A proxy enumerator representing the database column sq_amuser
      /// </summary>
      AmendmentUser,
      /// <summary>
      /// A proxy enumerator representing the database column vo_comm1
      /// </summary>
      CommBox1,
      /// <summary>
      /// A proxy enumerator representing the database column vo_comm2
      /// </summary>
      CommBox2,
      /// <summary>
      /// A proxy enumerator representing the database column vo_comm4
      /// </summary>
      CommBox4,
      /// <summary>
      /// A proxy enumerator representing the database column vo_comm6
      /// </summary>
      CommBox6,
      /// <summary>
      /// A proxy enumerator representing the database column vo_comm7
      /// </summary>
      CommBox7,
      /// <summary>
      /// A proxy enumerator representing the database column vo_comm8
      /// </summary>
      CommBox8,
      /// <summary>
      /// A proxy enumerator representing the database column vo_comm9
      /// </summary>
      CommBox9,
      /// <summary>
      /// A proxy enumerator representing the database column sq_crdate
      /// </summary>
      CreationDate,
      /// <summary>
      /// A proxy enumerator representing the database column sq_crtime
      /// </summary>
      CreationTime,
      /// <summary>
      /// A proxy enumerator representing the database column sq_cruser
      /// </summary>
      CreationUser,
      /// <summary>
      /// A proxy enumerator representing the database column vo_resp
      /// </summary>
      GovernmentResponse,
      /// <summary>
      /// A proxy enumerator representing the database column vo_consol
      /// </summary>
      GroupConsolidation,
      /// <summary>
      /// A proxy enumerator representing the database column vo_mtd
      /// </summary>
      MtdSubmission,
      /// <summary>
      /// A proxy enumerator representing the database column vo_notes
      /// </summary>
      Notes,
      /// <summary>
      /// A proxy enumerator representing the database column vo_date
      /// </summary>
      PeriodEndedDate,
      /// <summary>
      /// A proxy enumerator representing the database column vo_origin
      /// </summary>
      RecordOrigin,
      /// <summary>
      /// A proxy enumerator representing the database column state
      /// </summary>
      RecordStatus,
      /// <summary>
      /// A proxy enumerator representing the database column vo_source
      /// </summary>
      SourceCompany,
      /// <summary>
      /// A proxy enumerator representing the database column vo_subm1
      /// </summary>
      SubmBox1,
      /// <summary>
      /// A proxy enumerator representing the database column vo_subm2
      /// </summary>
      SubmBox2,
      /// <summary>
      /// A proxy enumerator representing the database column vo_subm4
      /// </summary>
      SubmBox4,
      /// <summary>
      /// A proxy enumerator representing the database column vo_subm6
      /// </summary>
      SubmBox6,
      /// <summary>
      /// A proxy enumerator representing the database column vo_subm7
      /// </summary>
      SubmBox7,
      /// <summary>
      /// A proxy enumerator representing the database column vo_subm8
      /// </summary>
      SubmBox8,
      /// <summary>
      /// A proxy enumerator representing the database column vo_subm9
      /// </summary>
      SubmBox9,
      /// <summary>
      /// A proxy enumerator representing the database column vo_useaas
      /// </summary>
      UseAas
    }
  }
}
