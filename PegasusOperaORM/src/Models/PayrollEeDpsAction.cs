using System;

using System.Collections.Generic;

using System.Linq;

using DelegateDecompiler;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("wggact")]
    public class PayrollEeDpsAction : CoreModelClass
    {
        public override string GetTableName() { return "wggact"; }
        
        /// <summary>
        /// Get the table name
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName() { return "wggact"; }
        
        
       
        /// <summary>
        /// Default constructor for database reflection, only used for reflection
        /// </summary>
        public PayrollEeDpsAction()
            : base()
        {
        }


        /// <summary>
        /// Default constructor for manual usage
        /// </summary>
        /// <param name="setDefaultValues">Whether or not to auto default all variables</param>
        /// <param name="setRecordNewId">Whether or not to auto default the RecordID field (primary identifer of model)</param>
        public PayrollEeDpsAction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
            : base()
        {
            // The context is assigned first so that the default and id steps can use it.
            ParentContext = parentContext;

            // Assign defaults if required
            if (setDefaultValues) SetDefaultValues();
        
            // Assign a new id if required
            if (setRecordNewId) SetNewRecordId();
        
        }
        

        /// <summary>
        /// Set the model class values to it's default. Wrapper function to keep the abstract override function for 'SetDefaultValues' of the coreModel class
        /// </summary>
        public void SetDefaultValues()
        {
            // DateEffective and CreationDate stay null, and State stays 0, within its 0 to 9
            // range.
            EmployeeReference = ""; // Employee Ref
            GroupCode = ""; // Group Code
            QuasalixService = ""; // QUASALIX Service
            TaxYear = ""; // Tax year
            Action = ""; // Action
            CreationTime = ""; // Creation Time
            CreationUser = ""; // Creation User
            RecordCreationDate = Now(); // Date created
            RecordLastModifiedDate = Now(); // Date modified
            // A value of 1 reads back as Active through RecordStatusType.
            RecordStatus = (short)1; // State
        }
        

        /// <summary>
        /// Clear the record id, set a new one
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any existing id, so a loaded record saved afterwards is treated as a new
            // row.
            RecordId = NewId();
        }

        /// <summary>
        /// Copy this entity
        /// </summary>
        public PayrollEeDpsActionCopyRecordRequest CopyRecord()
        {
            return new PayrollEeDpsActionCopyRecordRequest(this);
        }

        


        #region Properties
            // Model Properties. Note: The attributes are required in properties to conveniently overwrite the model behaviour

            /// <summary>
            /// Employee Ref   
            /// Source database type was NVARCHAR   
            /// </summary>
            [Column("wgc_ref")]
            [Display(Name = "Employee Ref")]
            public virtual string EmployeeReference
            {
                get;
                set;
            }
            
            /// <summary>
            /// Setting error to true on Obsolete turns any use into a build failure. NotMapped
            /// stops a second binding to wgc_ref.
            /// </summary>
            [NotMapped]
            [Obsolete("Use property 'EmployeeReference' instead.", true)]
            public virtual string _wgc_ref
            {
            get;
            set;
            }
                
            /// <summary>
            /// Group Code   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("wgc_group")]
            [Display(Name = "Group Code")]
            public virtual string GroupCode
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'GroupCode' instead.", true)]
            public virtual string _wgc_group
            {
            get;
            set;
            }
                
            /// <summary>
            /// QUASALIX Service   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("wgc_srvice")]
            [Display(Name = "QUASALIX Service")]
            public virtual string QuasalixService
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'QuasalixService' instead.", true)]
            public virtual string _wgc_srvice
            {
            get;
            set;
            }
                
            /// <summary>
            /// Tax year   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("wgc_year")]
            [Display(Name = "Tax year")]
            public virtual string TaxYear
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'TaxYear' instead.", true)]
            public virtual string _wgc_year
            {
            get;
            set;
            }
                
            /// <summary>
            /// Date effective   
            /// Source database type was DATE   
            /// </summary>
            [Column("wgc_effdt")]
            [Display(Name = "Date effective")]
            public virtual DateTime? DateEffective
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'DateEffective' instead.", true)]
            public virtual DateTime? _wgc_effdt
            {
            get;
            set;
            }
                
            /// <summary>
            /// Action   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("wgc_action")]
            [Display(Name = "Action")]
            public virtual string Action
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'Action' instead.", true)]
            public virtual string _wgc_action
            {
            get;
            set;
            }
                
            /// <summary>
            /// State (max value is 9)   
            /// Source database type was DECIMAL   
            /// </summary>
            [Column("wgc_state")]
            [Display(Name = "State")]
            [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal State
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'State' instead.", true)]
            public virtual decimal _wgc_state
            {
            get;
            set;
            }
                
            /// <summary>
            /// Creation Date   
            /// Source database type was DATE   
            /// </summary>
            [Column("sq_crdate")]
            [Display(Name = "Creation Date")]
            public virtual DateTime? CreationDate
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'CreationDate' instead.", true)]
            public virtual DateTime? _sq_crdate
            {
            get;
            set;
            }
                
            /// <summary>
            /// Creation Time   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("sq_crtime")]
            [Display(Name = "Creation Time")]
            public virtual string CreationTime
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'CreationTime' instead.", true)]
            public virtual string _sq_crtime
            {
            get;
            set;
            }
                
            /// <summary>
            /// Creation User   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("sq_cruser")]
            [Display(Name = "Creation User")]
            public virtual string CreationUser
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'CreationUser' instead.", true)]
            public virtual string _sq_cruser
            {
            get;
            set;
            }
                
            /// <summary>
            /// Date created   
            /// Source database type was DATETIME   
            /// </summary>
            [Column("datecreated")]
            [Display(Name = "Date created")]
            [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
            public virtual DateTime RecordCreationDate
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'RecordCreationDate' instead.", true)]
            public virtual DateTime _datecreated
            {
            get;
            set;
            }
                
            /// <summary>
            /// Date modified   
            /// Source database type was DATETIME   
            /// </summary>
            [Column("datemodified")]
            [Display(Name = "Date modified")]
            [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
            public virtual DateTime RecordLastModifiedDate
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
            public virtual DateTime _datemodified
            {
            get;
            set;
            }
                
            /// <summary>
            /// State   
            /// Source database type was SMALLINT   
            /// </summary>
            [Column("state")]
            [Display(Name = "State")]
            [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
            public virtual short RecordStatus
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'RecordStatus' instead.", true)]
            public virtual short _state
            {
            get;
            set;
            }
                
        #endregion Properties

        #region Sub-Classes


        #endregion Sub-Classes

        #region Navigation Properties

        #endregion Navigation Properties

        #region Computed Properties

        #region PayrollEeDpsAction.RecordStatusType


            [NotMapped]
            [Computed]
            public RecordStatusTypes RecordStatusType
            {
              get
                {
                // 1, 2 and 3 are the only recognised codes; anything else reads as UnknownType.
                short activeRecordType = 1;
                short deletedRecordType = 2;
                short transactionRecordType = 3;

                     if(RecordStatus == activeRecordType) return RecordStatusTypes.Active;
                else if(RecordStatus == deletedRecordType) return RecordStatusTypes.Deleted;
                else if(RecordStatus == transactionRecordType) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
                }
              // Only Active and Deleted change the stored value. Transaction and UnknownType
              // assignments are silently ignored.
              set
                {
                   switch(value)
                   {
                     case RecordStatusTypes.Active: RecordStatus = 1; break;
                     case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                   }
                }    
            }

        #endregion PayrollEeDpsAction.RecordStatusType


        #endregion Computed Properties
                
        #region Other Methods


        #endregion Other Methods

        #region Copy Record Helper Class


        /// <summary>
        /// Copy Record Request (Fluent Syntax)
        /// </summary>
        public class PayrollEeDpsActionCopyRecordRequest
        {
            /// <summary>
            /// Copy Record Request Constructor
            /// </summary>
            /// <param name="entity"></param>
            public PayrollEeDpsActionCopyRecordRequest(PayrollEeDpsAction entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Note: This class is a mutable, as a result setting the returned value is mandatory (test).   
            /// Generated member functions are used to support usage in the mutable fluent syntax:  
            /// Otherwise what happens when you call 'WithFields()' first, and member functions of this class should not be called, so you have to assign 'var y = x.WithFields() etc..' to use the next member function.   
            /// Instead you do: 'var y = x.WithFields(); y.etc..'    
            /// </summary>
            private PayrollEeDpsAction ParentEntity { get; set; }

            /// <summary>
            /// Represents the template that is to be use as the CopyRecord Request   
            /// </summary>
            private PayrollEeDpsAction TemplateSalesAccount { get; set; }

            /// <summary>
            /// Represents the list of included fields that are to be part of the CopyRecord Request.  
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Represents the list of columns that are to be excluded in the CopyRecord Request. 
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Only include these selected fields in the copy (used in fluent syntax). Returns the current entity instance in which this method is called.
            /// </summary>
            /// <param name="fields">Fields to include in the result.</param>
            /// <returns>Current entity instance in which this method is called.</returns>
            public PayrollEeDpsActionCopyRecordRequest WithFields(Fields firstField, params Fields[] fields)
            {
                // Replaces any earlier include list. firstField makes at least one field required,
                // and its position is irrelevant because only Contains is checked.
                IncludedFields = fields.ToList();
                IncludedFields.Add(firstField);
                return this;
            }

            /// <summary>
            /// Inlcude all other fields accept the selected fields (used in fluent syntax). Returns the current entity instance in which this method is called.
            /// </summary>
            /// <param name="fields">Fields to exclude from the result.</param>
            /// <returns>Current entity instance in which this method is called.</returns>
            public PayrollEeDpsActionCopyRecordRequest ExceptFields(Fields firstField, params Fields[] fields)
            {
                // Replaces any earlier exclude list instead of merging with it.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(firstField);
                return this;
            }
        /// <summary>
        /// Copy values from parent class into the template. (Note: Copy Record Fluent Syntax)
        /// </summary>
        public void Into(PayrollEeDpsAction template)
        {
            // Exclusion wins over inclusion, and an empty include list copies every field. For
            // example, ExceptFields(State) alone copies the other ten fields.
            if (!ExcludedFields.Contains(Fields.Action) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Action)))
                template.Action = ParentEntity.Action;
            if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                template.CreationDate = ParentEntity.CreationDate;
            if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                template.CreationTime = ParentEntity.CreationTime;
            if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                template.CreationUser = ParentEntity.CreationUser;
            if (!ExcludedFields.Contains(Fields.DateEffective) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateEffective)))
                template.DateEffective = ParentEntity.DateEffective;
            if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                template.EmployeeReference = ParentEntity.EmployeeReference;
            if (!ExcludedFields.Contains(Fields.GroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupCode)))
                template.GroupCode = ParentEntity.GroupCode;
            if (!ExcludedFields.Contains(Fields.QuasalixService) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuasalixService)))
                template.QuasalixService = ParentEntity.QuasalixService;
            // This copies the row-level RecordStatus (column "state"), which is separate from the
            // State field (column "wgc_state") below.
            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                template.RecordStatus = ParentEntity.RecordStatus;
            if (!ExcludedFields.Contains(Fields.State) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.State)))
                template.State = ParentEntity.State;
            if (!ExcludedFields.Contains(Fields.TaxYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxYear)))
                template.TaxYear = ParentEntity.TaxYear;
        }

            /// <summary>
            /// Copy values from parent class into a new entity. (Note: Copy Record Fluent Syntax)
            /// </summary>
            public PayrollEeDpsAction AsPayrollEeDpsAction()
            {
                // With a context, the record gets a new id but no defaults; without one, it has
                // neither. In both cases RecordId and the datecreated/datemodified timestamps are
                // not copied from the source.
                PayrollEeDpsAction template = ParentEntity.ParentContext != null ? ((CompanyDatabase) ParentEntity.ParentContext).GetNewPayrollEeDpsAction(false, true) : new PayrollEeDpsAction();
                
                Into(template);
                return template;
            }
        }
        #endregion Copy Record Helper Class


        /// <summary>
        /// List of fields, used to easily identifiy fields (by executing LINQ queries on this Enum)
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Only membership is tested, so these numbers carry no meaning. A member without a
            /// branch in Into is never copied.
            /// </summary>
            Action = 0,
            CreationDate = 1,
            CreationTime = 2,
            CreationUser = 3,
            DateEffective = 4,
            EmployeeReference = 5,
            GroupCode = 6,
            QuasalixService = 7,
            RecordStatus = 8,
            State = 9,
            TaxYear = 10
        }
    }
}
