using System;

using System.Collections.Generic;

using System.Diagnostics;
using System.Linq;

using DelegateDecompiler;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
     /// <summary>
     /// Debugger display shows only the group code and tax year, so two archives for the same group
     /// and year look identical in the debugger.
     /// </summary>
     [DebuggerDisplayAttribute("PayrollGroupArchive [PayrollGroupCode={PayrollGroupCode}, TaxYearOfArchive={TaxYearOfArchive}]")]
    [Table("wgarc")]
    public class PayrollGroupArchive : CoreModelClass
    {
        public override string GetTableName() { return "wgarc"; }
        
        /// <summary>
        /// Get the table name
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName() { return "wgarc"; }
        
        
        /// <summary>
        /// Setup a virtual private reference variable to contain the Foreign Keys 
        /// The Relationship has a a foreign Key
        ///             EF Code first style Entity Framework     HasRequired     (virtual SourceEntity Entity                 { get; set; } )
        ///             EF Code first style Entity Framework       HasOptional     (virtual SourceEntity Entity                 { get; set; } )
        /// </summary>
        private PayrollGroup __PayrollGroup = null;
        /// <summary>
        /// Set on the first lookup even when no group matches, so a missing group is not queried
        /// again on every read.
        /// </summary>
        private bool __FetchedPayrollGroup = false;
        
        
        /// <summary>
        /// Default constructor for database reflection, only used for reflection
        /// </summary>
        public PayrollGroupArchive()
            : base()
        {
        }


        /// <summary>
        /// Default constructor for manual usage
        /// </summary>
        /// <param name="setDefaultValues">Whether or not to auto default all variables</param>
        /// <param name="setRecordNewId">Whether or not to auto default the RecordID field (primary identifer of model)</param>
        public PayrollGroupArchive(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
            : base()
        {
            // The context is assigned before the defaults and id are set, so those steps and later
            // lazy loads can reach it.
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
            // DateCreated and the final pay fields are left unset: the dates stay null and
            // FinalPayPeriod stays 0.
            PayrollGroupCode = ""; // Payroll group code (member of _fk_company_wgarc_wgrup_payrollgroup_wg_group)
            TaxYearOfArchive = ""; // Tax year of archive
            TimeCreated = ""; // Time created
            UserCreated = ""; // User created
            RecordCreationDate = Now(); // Date created
            RecordLastModifiedDate = Now(); // Date modified
            // A value of 1 reads back as RecordStatusTypes.Active.
            RecordStatus = (short)1; // State
        }
        

        /// <summary>
        /// To be called before saving in context
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // A group assigned through the navigation property overrides any code typed into
            // PayrollGroupCode, so the saved code always matches the assigned group. Assigning
            // null leaves the existing code untouched.
            if(__FetchedPayrollGroup && __PayrollGroup != null)
            {
                    PayrollGroupCode = __PayrollGroup.PayrollGroupCode;
            }
        }

        /// <summary>
        /// Clear the record id, set a new one
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any existing id, so calling this on a loaded record makes it a different
            // record when saved.
            RecordId = NewId();
        }

        /// <summary>
        /// Copy this entity
        /// </summary>
        public PayrollGroupArchiveCopyRecordRequest CopyRecord()
        {
            return new PayrollGroupArchiveCopyRecordRequest(this);
        }

        


        #region Properties
            // Model Properties. Note: The attributes are required in properties to conveniently overwrite the model behaviour

            /// <summary>
            /// Payroll group code (member of _fk_company_wgarc_wgrup_payrollgroup_wg_group)   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("wga_group")]
            [Display(Name = "Payroll group code")]
            public virtual string PayrollGroupCode
            {
                get;
                set;
            }
            
            /// <summary>
            /// The compile-time error flag on Obsolete makes any use of the old column-style name
            /// fail to build. NotMapped keeps it from being bound to the column a second time.
            /// </summary>
            [NotMapped]
            [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
            public virtual string _wga_group
            {
            get;
            set;
            }
                
            /// <summary>
            /// Tax year of archive   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("wga_year")]
            [Display(Name = "Tax year of archive")]
            public virtual string TaxYearOfArchive
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'TaxYearOfArchive' instead.", true)]
            public virtual string _wga_year
            {
            get;
            set;
            }
                
            /// <summary>
            /// Final pay period   
            /// Source database type was DECIMAL   
            /// </summary>
            [Column("wga_fnlpyp")]
            [Display(Name = "Final pay period")]
            [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal FinalPayPeriod
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'FinalPayPeriod' instead.", true)]
            public virtual decimal _wga_fnlpyp
            {
            get;
            set;
            }
                
            /// <summary>
            /// Final usual pay date   
            /// Source database type was DATE   
            /// </summary>
            [Column("wga_fnlpyd")]
            [Display(Name = "Final usual pay date")]
            public virtual DateTime? FinalUsualPayDate
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'FinalUsualPayDate' instead.", true)]
            public virtual DateTime? _wga_fnlpyd
            {
            get;
            set;
            }
                
            /// <summary>
            /// Final actual pay date   
            /// Source database type was DATE   
            /// </summary>
            [Column("wga_fnlapd")]
            [Display(Name = "Final actual pay date")]
            public virtual DateTime? FinalActualPayDate
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'FinalActualPayDate' instead.", true)]
            public virtual DateTime? _wga_fnlapd
            {
            get;
            set;
            }
                
            /// <summary>
            /// Date created   
            /// Source database type was DATE   
            /// </summary>
            [Column("sq_crdate")]
            [Display(Name = "Date created")]
            public virtual DateTime? DateCreated
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'DateCreated' instead.", true)]
            public virtual DateTime? _sq_crdate
            {
            get;
            set;
            }
                
            /// <summary>
            /// Time created   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("sq_crtime")]
            [Display(Name = "Time created")]
            public virtual string TimeCreated
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'TimeCreated' instead.", true)]
            public virtual string _sq_crtime
            {
            get;
            set;
            }
                
            /// <summary>
            /// User created   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("sq_cruser")]
            [Display(Name = "User created")]
            public virtual string UserCreated
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property 'UserCreated' instead.", true)]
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
                
            /// <summary>
            /// Foreign key field for wgrup to wgarc - PayrollGroup to PayrollGroupArchives   Member of '_fk_company_wgarc_wgrup_payrollgroup_wg_group'   
            /// Source database type was CHAR - converted to a string.Trimmed   
            /// </summary>
            [Column("_fk_company_wgarc_wgrup_payrollgroup_wg_group")]
            [Display(Name = "Foreign key field for wgrup to wgarc - PayrollGroup to PayrollGroupArchives")]
            public virtual string _VirtualForeignKeyForfkcompanywgarcwgruppayrollgroupwggroup
            {
                get;
                set;
            }
            
            [NotMapped]
            [Obsolete("Use property '_VirtualForeignKeyForfkcompanywgarcwgruppayrollgroupwggroup' instead.", true)]
            public virtual string __fk_company_wgarc_wgrup_payrollgroup_wg_group
            {
            get;
            set;
            }
                
        #endregion Properties

        #region Sub-Classes


        #endregion Sub-Classes

        #region Navigation Properties

            [Display(Name = "Group")]
            public virtual PayrollGroup PayrollGroup
            {
                // The lookup runs only when nothing has been fetched or assigned yet and the
                // foreign key column is null. Once that column holds a value, this getter never
                // queries and returns the cached reference, which may be null.
                get
                {
                    // Has this been loaded yet? if no, load it  
                    if(!__FetchedPayrollGroup && _VirtualForeignKeyForfkcompanywgarcwgruppayrollgroupwggroup == null && __PayrollGroup == null)
                    {
                        // Get the parent context
                        CompanyDatabase parentContext = (CompanyDatabase) ParentContext;
                        
                        // Is the context null? if so throw an error
                        if(parentContext == null)
                        {
                            // A record built with the parameterless constructor has no context, so
                            // reading this navigation before it is attached throws here rather
                            // than returning null.
                            throw new Exception("Unable to obtain parent context");
                        }

                        // Assign and return the related value
                        __PayrollGroup = parentContext.PayrollGroups.FirstOrDefault(p => p.PayrollGroupCode == PayrollGroupCode);
                        
                        // Set flag to say that the related value has been fetched :) 
                        __FetchedPayrollGroup = true;
                    }

                    // Return the data
                    return __PayrollGroup;
                }
                // Setting the flag stops the getter from ever querying, even when null is
                // assigned. After that, PreSave copies the group's code only if the value is not
                // null.
                set
                {
                    // Assign the value to memory
                    __FetchedPayrollGroup = true;
                    __PayrollGroup = value;
                }
            }
        #endregion Navigation Properties

        #region Computed Properties

        #region PayrollGroupArchive.RecordStatusType


            [NotMapped]
            [Computed]
            public RecordStatusTypes RecordStatusType
            {
              get
                {
                // Stored codes: 1 is Active, 2 is Deleted and 3 is Transaction. Any other value,
                // such as 0, reads as UnknownType.
                short activeRecordType = 1;
                short deletedRecordType = 2;
                short transactionRecordType = 3;

                     if(RecordStatus == activeRecordType) return RecordStatusTypes.Active;
                else if(RecordStatus == deletedRecordType) return RecordStatusTypes.Deleted;
                else if(RecordStatus == transactionRecordType) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
                }
              // Only Active and Deleted are written back. Assigning Transaction or UnknownType is
              // ignored and leaves RecordStatus as it was.
              set
                {
                   switch(value)
                   {
                     case RecordStatusTypes.Active: RecordStatus = 1; break;
                     case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                   }
                }    
            }

        #endregion PayrollGroupArchive.RecordStatusType


        #endregion Computed Properties
                
        #region Other Methods


        #endregion Other Methods

        #region Copy Record Helper Class


        /// <summary>
        /// Copy Record Request (Fluent Syntax)
        /// </summary>
        public class PayrollGroupArchiveCopyRecordRequest
        {
            /// <summary>
            /// Copy Record Request Constructor
            /// </summary>
            /// <param name="entity"></param>
            public PayrollGroupArchiveCopyRecordRequest(PayrollGroupArchive entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Note: This class is a mutable, as a result setting the returned value is mandatory (test).   
            /// Generated member functions are used to support usage in the mutable fluent syntax:  
            /// Otherwise what happens when you call 'WithFields()' first, and member functions of this class should not be called, so you have to assign 'var y = x.WithFields() etc..' to use the next member function.   
            /// Instead you do: 'var y = x.WithFields(); y.etc..'    
            /// </summary>
            private PayrollGroupArchive ParentEntity { get; set; }

            /// <summary>
            /// Represents the template that is to be use as the CopyRecord Request   
            /// </summary>
            private PayrollGroupArchive TemplateSalesAccount { get; set; }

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
            public PayrollGroupArchiveCopyRecordRequest WithFields(Fields firstField, params Fields[] fields)
            {
                // Each call replaces the earlier include list rather than adding to it. firstField
                // goes at the end, but only Contains is used, so order and duplicates make no
                // difference.
                IncludedFields = fields.ToList();
                IncludedFields.Add(firstField);
                return this;
            }

            /// <summary>
            /// Inlcude all other fields accept the selected fields (used in fluent syntax). Returns the current entity instance in which this method is called.
            /// </summary>
            /// <param name="fields">Fields to exclude from the result.</param>
            /// <returns>Current entity instance in which this method is called.</returns>
            public PayrollGroupArchiveCopyRecordRequest ExceptFields(Fields firstField, params Fields[] fields)
            {
                // Each call replaces the earlier exclude list; calling it twice keeps only the
                // second set of fields.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(firstField);
                return this;
            }
        /// <summary>
        /// Copy values from parent class into the template. (Note: Copy Record Fluent Syntax)
        /// </summary>
        public void Into(PayrollGroupArchive template)
        {
            // Exclusion always wins over inclusion. An empty include list means every field. For
            // example, WithFields(TaxYearOfArchive).ExceptFields(TaxYearOfArchive) copies nothing.
            if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
                template.DateCreated = ParentEntity.DateCreated;
            if (!ExcludedFields.Contains(Fields.FinalActualPayDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FinalActualPayDate)))
                template.FinalActualPayDate = ParentEntity.FinalActualPayDate;
            if (!ExcludedFields.Contains(Fields.FinalPayPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FinalPayPeriod)))
                template.FinalPayPeriod = ParentEntity.FinalPayPeriod;
            if (!ExcludedFields.Contains(Fields.FinalUsualPayDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FinalUsualPayDate)))
                template.FinalUsualPayDate = ParentEntity.FinalUsualPayDate;
            if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                template.RecordStatus = ParentEntity.RecordStatus;
            if (!ExcludedFields.Contains(Fields.TaxYearOfArchive) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxYearOfArchive)))
                template.TaxYearOfArchive = ParentEntity.TaxYearOfArchive;
            if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
                template.TimeCreated = ParentEntity.TimeCreated;
            if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
                template.UserCreated = ParentEntity.UserCreated;
        }

            /// <summary>
            /// Copy values from parent class into a new entity. (Note: Copy Record Fluent Syntax)
            /// </summary>
            public PayrollGroupArchive AsPayrollGroupArchive()
            {
                // With a context, the new record gets a fresh id but no defaults, so fields left
                // out of the copy keep their type defaults. Without a context, the record has no
                // id and no context, and reading PayrollGroup on it throws.
                PayrollGroupArchive template = ParentEntity.ParentContext != null ? ((CompanyDatabase) ParentEntity.ParentContext).GetNewPayrollGroupArchive(false, true) : new PayrollGroupArchive();
                
                // RecordId, RecordCreationDate, RecordLastModifiedDate, the foreign key column and
                // the PayrollGroup navigation are never copied, so the new record keeps its own id
                // and timestamps.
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
            /// Only Contains checks use these values, so their numbers have no meaning in the shown
            /// code. Each member must have a matching branch in Into, or that field is never
            /// copied.
            /// </summary>
            DateCreated = 0,
            FinalActualPayDate = 1,
            FinalPayPeriod = 2,
            FinalUsualPayDate = 3,
            PayrollGroupCode = 4,
            RecordStatus = 5,
            TaxYearOfArchive = 6,
            TimeCreated = 7,
            UserCreated = 8
        }
    }
}
