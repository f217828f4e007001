/*
 * Maps rows of the dmoview table to an opportunity view entity with a code, a name, six level text
 * columns, default and system-view flags, creation and modification dates and a small-integer
 * status. Construction with a CompanyDatabase stores the context first and may then fill defaults
 * and a new record id. CopyRecord returns a fluent request whose WithFields and ExceptFields
 * choose among the eleven Fields members, and Into or AsCRMOpportunityView copies the chosen
 * values from the source, with exclusions overriding inclusions. RecordStatusType reads and writes
 * the numeric status through the RecordStatusTypes enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Resources;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
/// <summary>
/// The literal dmoview appears in this attribute and in both name methods, and all three must
/// agree.
/// </summary>
[Table("dmoview")]
public class CRMOpportunityView : CoreModelClass
{

    /// <summary>
    /// Returns the attribute's table name when the entity is reached through a base-class
    /// reference.
    /// </summary>
    public override string GetTableName()
    {
        return "dmoview";
    }

    /// <summary>
    /// The static form answers the same question without an instance.
    /// </summary>
    public static string GetDatabaseTableName()
    {
        return "dmoview";
    }

    /// <summary>
    /// Default constructor to create an entity
    /// </summary>
    public CRMOpportunityView()
    {
    }

    /// <summary>
    /// Create a new entity and (optionally) set default values etc.
    /// </summary>
    public CRMOpportunityView(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
        // The context is stored before defaults and id so that copy requests made later from this
        // entity can use its factory.
        ParentContext = parentContext;

        if (setDefaultValues) SetDefaultValues();
        
        // Either flag can be false; with both false, the strings are null, both bool flags are
        // false and the status is 0.
        if (setRecordNewId) SetNewRecordId();
    }

    /// <summary>
    /// Set default values for some fields
    /// </summary>
    public void SetDefaultValues()
    {
        // The code, the name and all six levels start as empty strings, not null. IsDefault and
        // IsSystemView are not set here, so they keep their type default of false.
        OpCode = "";
        OpName = "";
        Level1 = "";
        Level2 = "";
        Level3 = "";
        Level4 = "";
        Level5 = "";
        Level6 = "";
        // Both dates take their value from the base class Now(), which is called separately for
        // each field.
        RecordCreationDate = Now();
        RecordLastModifiedDate = Now();
        // Status 1 reads back through RecordStatusType as Active.
        RecordStatus = 1;
    }

    /// <summary>
    /// Set the UUID
    /// </summary>
    public void SetNewRecordId()
    {
        RecordId = NewId();
    }
    
    /// <summary>
    /// Request a record copy
    /// </summary>
    /// <returns>CRMOpportunityViewCopyRecordRequest class</returns>    
    public CRMOpportunityViewCopyRecordRequest CopyRecord()
    {
        // Each call creates a fresh request with empty inclusion and exclusion lists, so
        // selections made for one copy never carry into another.
        return new CRMOpportunityViewCopyRecordRequest(this);
    }
    
    /// <summary>
    /// ParentEntity is only read as the copy source; the request never writes to it.
    /// </summary>
    public class CRMOpportunityViewCopyRecordRequest
    {
        //  The parent entity
        private CRMOpportunityView ParentEntity { get; set; }
        
        /// Store explicit field requests
        private List<Fields> IncludedFields { get; set; } = new List<Fields>();

        //  Store field exclusions
        private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

        //  Store a hold template object if we need to save one...
        private CRMOpportunityView TemplateSalesAccount { get; set; }

        //  Constructor, takes the parent entity
        public CRMOpportunityViewCopyRecordRequest(CRMOpportunityView entity)
        {
            ParentEntity = entity;
        }

        //  Specify to copy specific fields
        public CRMOpportunityViewCopyRecordRequest WithFields(Fields field, params Fields[] fields)
        {
            // Replaces the whole inclusion list, so WithFields(OpCode).WithFields(OpName) ends
            // with only OpName included.
            IncludedFields = fields.ToList();
            IncludedFields.Add(field);

            return this;
        }

        //  Copy all fields except
        public CRMOpportunityViewCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
        {
            // Uses the same replacement rule for exclusions; ExceptFields(Level1, Level2) stores
            // Level2 before Level1, but order does not matter because only Contains is checked.
            ExcludedFields = fields.ToList();
            ExcludedFields.Add(field);

            return this;
        }
        
        //  Specify the object into which the record should be copied
        public void Into(CRMOpportunityView template)
        {
            // All eleven checks apply the same test: copy when the field is not excluded and
            // either no inclusion list exists or the field is listed. For example,
            // ExceptFields(IsDefault) alone copies the other ten fields. Dates and RecordId have
            // no Fields member, so they are never copied.
            if (!ExcludedFields.Contains(Fields.IsDefault) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsDefault))) 
                template.IsDefault = ParentEntity.IsDefault;
            if (!ExcludedFields.Contains(Fields.IsSystemView) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSystemView))) 
                template.IsSystemView = ParentEntity.IsSystemView;
            // Each level is checked on its own, so selecting Level1 copies none of Level2 to
            // Level6.
            if (!ExcludedFields.Contains(Fields.Level1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level1))) 
                template.Level1 = ParentEntity.Level1;
            if (!ExcludedFields.Contains(Fields.Level2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level2))) 
                template.Level2 = ParentEntity.Level2;
            if (!ExcludedFields.Contains(Fields.Level3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level3))) 
                template.Level3 = ParentEntity.Level3;
            if (!ExcludedFields.Contains(Fields.Level4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level4))) 
                template.Level4 = ParentEntity.Level4;
            if (!ExcludedFields.Contains(Fields.Level5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level5))) 
                template.Level5 = ParentEntity.Level5;
            if (!ExcludedFields.Contains(Fields.Level6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level6))) 
                template.Level6 = ParentEntity.Level6;
            // With no selection at all, the target ends up with the same OpCode as the source.
            if (!ExcludedFields.Contains(Fields.OpCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpCode))) 
                template.OpCode = ParentEntity.OpCode;
            if (!ExcludedFields.Contains(Fields.OpName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpName))) 
                template.OpName = ParentEntity.OpName;
            // RecordStatus is copied as the raw number, so a value such as 3, which the
            // RecordStatusType setter cannot write, still carries over.
            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) 
                template.RecordStatus = ParentEntity.RecordStatus;
        }
        
        //  Return the copied value without saving
        public CRMOpportunityView AsCRMOpportunityView()
        {
            // With a context, the new entity comes from the context's factory, called with false
            // and true. Otherwise the parameterless constructor is used. The cast throws if the
            // context is not a CompanyDatabase.
            CRMOpportunityView returnEntity = ParentEntity.ParentContext is not null
                ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMOpportunityView(false, true)
                : new CRMOpportunityView();
            
            // Into overwrites only the selected fields; every other property keeps whatever the
            // new entity started with.
            Into(returnEntity);

            return returnEntity;
        }
    }

    /// <summary>
    /// The member order differs from the column order, but only Contains is used, so the order has
    /// no effect on copying.
    /// </summary>
    public enum Fields
    {
        IsDefault,
        IsSystemView,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        OpCode,
        OpName,
        RecordStatus
    }

    /// <summary>
    /// The Column attribute ties OpCode to op_code, and OperaRequired with TextType marks it as a
    /// required text value carrying this message.
    /// </summary>
    [Column("op_code")] 
    [Display(Name = "Opportunity View Code")]
    [OperaRequired(ErrorMessage = "Opportunity View Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)] 
    public virtual string OpCode { get; set;}

    /// <summary>
    /// Marked Obsolete with the error flag set, so any reference fails to compile; NotMapped keeps
    /// it out of the table.
    /// </summary>
    [NotMapped]              
    [Obsolete("Use property 'OpCode' instead.", true)]                                    
    public virtual string _op_code { get; set;}

    [Column("op_name")] 
    [Display(Name = "Opportunity View Name")]
    [OperaRequired(ErrorMessage = "Opportunity View Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)] 
    public virtual string OpName { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'OpName' instead.", true)]                                    
    public virtual string _op_name { get; set;}

    /// <summary>
    /// Unlike the code and name, neither flag carries OperaRequired, so false needs no explicit
    /// setting.
    /// </summary>
    [Column("op_sysview")] 
    [Display(Name = "System View")]
    public virtual bool IsSystemView { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'IsSystemView' instead.", true)]                                    
    public virtual bool _op_sysview { get; set;}

    /// <summary>
    /// The level columns have no OperaRequired attribute, even though SetDefaultValues gives them
    /// empty strings.
    /// </summary>
    [Column("op_lvl1")] 
    [Display(Name = "Level 1")]
    public virtual string Level1 { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'Level1' instead.", true)]                                    
    public virtual string _op_lvl1 { get; set;}

    [Column("op_lvl2")] 
    [Display(Name = "Level 2")]
    public virtual string Level2 { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'Level2' instead.", true)]                                    
    public virtual string _op_lvl2 { get; set;}

    [Column("op_lvl3")] 
    [Display(Name = "Level 3")]
    public virtual string Level3 { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'Level3' instead.", true)]                                    
    public virtual string _op_lvl3 { get; set;}

    [Column("op_lvl4")] 
    [Display(Name = "Level 4")]
    public virtual string Level4 { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'Level4' instead.", true)]                                    
    public virtual string _op_lvl4 { get; set;}

    [Column("op_lvl5")] 
    [Display(Name = "Level 5")]
    public virtual string Level5 { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'Level5' instead.", true)]                                    
    public virtual string _op_lvl5 { get; set;}

    [Column("op_lvl6")] 
    [Display(Name = "Level 6")]
    public virtual string Level6 { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'Level6' instead.", true)]                                    
    public virtual string _op_lvl6 { get; set;}

    [Column("op_default")] 
    [Display(Name = "Default View")]
    public virtual bool IsDefault { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'IsDefault' instead.", true)]                                    
    public virtual bool _op_default { get; set;}

    /// <summary>
    /// Required with DateType; SetDefaultValues fills it, but the parameterless constructor does
    /// not.
    /// </summary>
    [Column("datecreated")] 
    [Display(Name = "Date created")]
    [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)] 
    public virtual DateTime RecordCreationDate { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'RecordCreationDate' instead.", true)]                                    
    public virtual DateTime _datecreated { get; set;}

    [Column("datemodified")] 
    [Display(Name = "Date modified")]
    [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)] 
    public virtual DateTime RecordLastModifiedDate { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]                                    
    public virtual DateTime _datemodified { get; set;}

    /// <summary>
    /// The required small-integer status; RecordStatusType reads it as 1 for Active, 2 for Deleted
    /// and 3 for Transaction.
    /// </summary>
    [Column("state")] 
    [Display(Name = "State")]
    [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)] 
    public virtual short RecordStatus { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'RecordStatus' instead.", true)]                                    
    public virtual short _state { get; set;}

    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
        get
        {
            // The three local values give the stored numbers; for example, a stored 2 returns
            // Deleted, and 7 falls through to UnknownType.
            short RecordStatusEnabled = 1;
            short RecordStatusDeleted = 2;
            short RecordStatusTransaction = 3;

            if (RecordStatus == RecordStatusEnabled)
            {
                return RecordStatusTypes.Active;
            }
            else if (RecordStatus == RecordStatusDeleted)
            {
                return RecordStatusTypes.Deleted;
            }
            else if (RecordStatus == RecordStatusTransaction)
            {
                return RecordStatusTypes.Transaction;
            }
            
            return RecordStatusTypes.UnknownType;          
        }
        set
        {
            // Only Active and Deleted change the stored number; any other enum value leaves
            // RecordStatus as it was.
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
}}
