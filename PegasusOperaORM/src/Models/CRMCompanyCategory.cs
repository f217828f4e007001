/*
 * Maps rows of the dmothcat table to a company category entity with a code, a description,
 * creation and modification dates and a small-integer status. The constructor that takes a context
 * stores the CompanyDatabase first, then optionally fills default values and a new record id.
 * CopyRecord starts a fluent request in which WithFields and ExceptFields choose among the three
 * Fields members, and Into or AsCRMCompanyCategory copies the chosen values from the source
 * entity, with exclusions overriding inclusions. RecordStatusType converts the stored status
 * number to and from the RecordStatusTypes enum.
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
/// The Table attribute and both name methods all hold the literal "dmothcat", so a table rename
/// means changing all three together.
/// </summary>
[Table("dmothcat")]
public class CRMCompanyCategory : CoreModelClass
{

    /// <summary>
    /// Returns the same name as the attribute, so code that holds the entity as a CoreModelClass
    /// still resolves this table.
    /// </summary>
    public override string GetTableName()
    {
        return "dmothcat";
    }

    /// <summary>
    /// The static form gives callers the table name without needing an instance.
    /// </summary>
    public static string GetDatabaseTableName()
    {
        return "dmothcat";
    }

    /// <summary>
    /// Default constructor to create an entity
    /// </summary>
    public CRMCompanyCategory()
    {
    }

    /// <summary>
    /// Create a new entity and (optionally) set default values etc.
    /// </summary>
    public CRMCompanyCategory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
        // The context is stored before anything else so that a later AsCRMCompanyCategory on a
        // copy request made from this entity can reach the context's factory.
        ParentContext = parentContext;

        if (setDefaultValues) SetDefaultValues();
        
        // Setting the id does not depend on the defaults; with both flags false, both strings stay
        // null and the status stays 0.
        if (setRecordNewId) SetNewRecordId();
    }

    /// <summary>
    /// Set default values for some fields
    /// </summary>
    public void SetDefaultValues()
    {
        // Empty strings rather than null give the two required text columns a value, and status 1
        // makes RecordStatusType read Active.
        CompanyCategoryCode = "";
        CompanyCategoryDescription = "";
        RecordCreationDate = Now();
        RecordLastModifiedDate = Now();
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
    /// <returns>CRMCompanyCategoryCopyRecordRequest class</returns>    
    public CRMCompanyCategoryCopyRecordRequest CopyRecord()
    {
        return new CRMCompanyCategoryCopyRecordRequest(this);
    }
    
    /// <summary>
    /// The selection methods return the same instance so that calls chain, for example
    /// entity.CopyRecord().ExceptFields(Fields.RecordStatus).Into(other).
    /// </summary>
    public class CRMCompanyCategoryCopyRecordRequest
    {
        //  The parent entity
        private CRMCompanyCategory ParentEntity { get; set; }
        
        /// Store explicit field requests
        private List<Fields> IncludedFields { get; set; } = new List<Fields>();

        //  Store field exclusions
        private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

        //  Store a hold template object if we need to save one...
        private CRMCompanyCategory TemplateSalesAccount { get; set; }

        //  Constructor, takes the parent entity
        public CRMCompanyCategoryCopyRecordRequest(CRMCompanyCategory entity)
        {
            ParentEntity = entity;
        }

        //  Specify to copy specific fields
        public CRMCompanyCategoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
        {
            // Each call replaces any earlier inclusion list rather than adding to it; the first
            // argument is appended after the params array, so at least one field is always named.
            IncludedFields = fields.ToList();
            IncludedFields.Add(field);

            return this;
        }

        //  Copy all fields except
        public CRMCompanyCategoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
        {
            // Uses the same replace-not-merge rule as WithFields, but for the exclusion list.
            ExcludedFields = fields.ToList();
            ExcludedFields.Add(field);

            return this;
        }
        
        //  Specify the object into which the record should be copied
        public void Into(CRMCompanyCategory template)
        {
            // A field is copied when it is not excluded and either no inclusion list exists or the
            // field is on it, so an exclusion always wins. For example,
            // WithFields(CompanyCategoryCode,
            // CompanyCategoryDescription).ExceptFields(CompanyCategoryDescription) copies only the
            // code. Dates and RecordId are never copied, so the target keeps its own.
            if (!ExcludedFields.Contains(Fields.CompanyCategoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyCategoryCode))) 
                template.CompanyCategoryCode = ParentEntity.CompanyCategoryCode;
            if (!ExcludedFields.Contains(Fields.CompanyCategoryDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyCategoryDescription))) 
                template.CompanyCategoryDescription = ParentEntity.CompanyCategoryDescription;
            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) 
                template.RecordStatus = ParentEntity.RecordStatus;
        }
        
        //  Return the copied value without saving
        public CRMCompanyCategory AsCRMCompanyCategory()
        {
            // With a context, the new entity comes from the context's factory, called with false
            // and true. Without one, the parameterless constructor is used and uncopied properties
            // stay at their type defaults. The cast throws if the context is not a
            // CompanyDatabase.
            CRMCompanyCategory returnEntity = ParentEntity.ParentContext is not null
                ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMCompanyCategory(false, true)
                : new CRMCompanyCategory();
            
            Into(returnEntity);

            return returnEntity;
        }
    }

    /// <summary>
    /// Lists only the fields that Into can copy; a new member has no effect until Into gets a
    /// matching check.
    /// </summary>
    public enum Fields
    {
        CompanyCategoryCode,
        CompanyCategoryDescription,
        RecordStatus
    }

    [Column("code")] 
    [Display(Name = "Company Category Code")]
    [OperaRequired(ErrorMessage = "Company Category Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)] 
    public virtual string CompanyCategoryCode { get; set;}

    /// <summary>
    /// The underscore properties keep the raw column names but are NotMapped and marked Obsolete
    /// with the error flag set, so any reference fails to compile and callers must use the mapped
    /// property.
    /// </summary>
    [NotMapped]              
    [Obsolete("Use property 'CompanyCategoryCode' instead.", true)]                                    
    public virtual string _code { get; set;}

    [Column("descript")] 
    [Display(Name = "Company Category Description")]
    [OperaRequired(ErrorMessage = "Company Category Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)] 
    public virtual string CompanyCategoryDescription { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'CompanyCategoryDescription' instead.", true)]                                    
    public virtual string _descript { get; set;}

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

    [Column("state")] 
    [Display(Name = "State")]
    [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)] 
    public virtual short RecordStatus { get; set;}

    [NotMapped]              
    [Obsolete("Use property 'RecordStatus' instead.", true)]                                    
    public virtual short _state { get; set;}

    /// <summary>
    /// Nothing in this class assigns it, so it stays null until a caller sets it or it is loaded.
    /// </summary>
    [Display(Name = "Collection of Company Details")] 
    public virtual ICollection<CRMCompany> CRMCompanies { get; set;}

    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
        get
        {
            short RecordStatusEnabled = 1;
            short RecordStatusDeleted = 2;
            short RecordStatusTransaction = 3;

            // A stored 1, 2 or 3 maps to Active, Deleted or Transaction; any other value, such as
            // 0 on a copy made without a context, reads as UnknownType.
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
            // Only Active and Deleted write a number; setting Transaction or UnknownType leaves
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
