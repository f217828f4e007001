/*
 * Maps one row of the nproj table to an entity whose properties bind to the nr_ columns and the
 * shared audit and state columns. A new record is built either bare or through the context
 * constructor, which sets the parent context and, when asked, fills defaults and then a fresh
 * RecordId. CopyRecord starts a fluent request: WithFields and ExceptFields choose which of the
 * five Fields values to copy, and Into or AsNominalProject then writes them onto another entity.
 * RecordStatusType turns the numeric state column into an enum and back.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using DelegateDecompiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("nproj")]
    [DebuggerDisplay("NominalProject [NominalProjectCode={NominalProjectCode}, Description={Description}]")]
    public class NominalProject : CoreModelClass
    {
        
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so all three must
        /// change together if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "nproj";
        }

        /// <summary>
        /// Static form of GetTableName, for callers that have no instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "nproj";
        }

        /// <summary>
        /// Leaves every property at its CLR default: null strings, DateTime.MinValue dates, state
        /// 0, and no context or RecordId.
        /// </summary>
        public NominalProject()
        { }
        /// <summary>
        /// The context is assigned before either optional step, and defaults run before the id. For
        /// example, (ctx, false, true) gives an entity with only the context and a RecordId set.
        /// </summary>
        public NominalProject(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues == true) SetDefaultValues();
            if (setRecordNewId == true) SetNewRecordId();
        }

        /// <summary>
        /// Text columns start as empty strings rather than null, and state 1 reads as Active
        /// through RecordStatusType. CreditBudget is not touched, so it stays false. The two Now()
        /// calls are separate, so the timestamps can differ slightly.
        /// </summary>
        public void SetDefaultValues()
        {
                Description = "";
                NominalProjectCode = "";
                ExternalProjectCode = "";
                RecordCreationDate = Now();
                RecordLastModifiedDate = Now();
                RecordStatus = (short)1;
        }

        /// <summary>
        /// Overwrites any existing RecordId with the value from NewId().
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Binds a new request to this entity as the copy source. Nothing is copied until Into or
        /// AsNominalProject is called.
        /// </summary>
        public NominalProjectCopyRecordRequest CopyRecord()
        {
            return new NominalProjectCopyRecordRequest(this);
        }

        /// <summary>
        /// Keeps the source entity and the include and exclude lists between the fluent calls.
        /// </summary>
        public class NominalProjectCopyRecordRequest
        {
            private NominalProject ParentEntity { get; set; }
            private NominalProject TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty IncludedFields means every field, and ExcludedFields always wins over it.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalProjectCopyRecordRequest(NominalProject entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any list set by an earlier call instead of extending it, and the first
            /// parameter forces at least one field. For example, WithFields(Description,
            /// RecordStatus) stores [RecordStatus, Description].
            /// </summary>
            public NominalProjectCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Works like WithFields, replacing the list of fields to skip.
            /// </summary>
            public NominalProjectCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each field only if it is not excluded and either no include list was given or
            /// the field is in it. For example, WithFields(Description,
            /// RecordStatus).ExceptFields(RecordStatus) copies only Description. RecordId and both
            /// timestamps are never copied, so the target keeps its own.
            /// </summary>
            public void Into(NominalProject template)
            {
                if (!ExcludedFields.Contains(Fields.CreditBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditBudget))) template.CreditBudget = ParentEntity.CreditBudget;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.ExternalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExternalProjectCode))) template.ExternalProjectCode = ParentEntity.ExternalProjectCode;
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// With a context, the target comes from GetNewNominalProject(false, true). Without one
            /// it comes from the bare constructor, so it has no defaults and no RecordId before the
            /// chosen fields are written in.
            /// </summary>
            public NominalProject AsNominalProject()
            {
                NominalProject result = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalProject(false, true) : new NominalProject();
                Into(result);
                return result;
            }
        }

        /// <summary>
        /// Lists the fields a copy can select. A new member has no effect unless Into gets a
        /// matching line.
        /// </summary>
        public enum Fields
        {
            CreditBudget,
            Description,
            ExternalProjectCode,
            NominalProjectCode,
            RecordStatus
        }                                            
           
        //FIELDS: 
                   //FIELD_TYPE:=nrdesc
        [Column("nr_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        /// <summary>
        /// Because Obsolete is error-level, any use fails to compile and points callers to
        /// Description. NotMapped keeps the property out of the table mapping.
        /// </summary>
        [NotMapped] [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _nr_desc { get; set; }
        
           // end
           
                   //FIELD_TYPE:=nrproject
        [Column("nr_project")]
        [Display(Name = "Project")]
        [OperaRequired(ErrorMessage = "Project must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string NominalProjectCode { get; set; }

        [NotMapped] [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _nr_project { get; set; }
        
           // end
           
                   //FIELD_TYPE:=nrcrbudgt
        [Column("nr_crbudg")]
        [Display(Name = "Credit Budget")]
        public virtual bool CreditBudget { get; set; }

        [NotMapped] [Obsolete("Use property 'CreditBudget' instead.", true)]
        public virtual bool _nr_crbudg { get; set; }
        
           // end
           
                   //FIELD_TYPE:=nrextcode
        [Column("nr_extcode")]
        [Display(Name = "External Project Code")]
        public virtual string ExternalProjectCode { get; set; }

        [NotMapped] [Obsolete("Use property 'ExternalProjectCode' instead.", true)]
        public virtual string _nr_extcode { get; set; }
        
           // end
           
                   //FIELD_TYPE:=datecreated
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped] [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        
           // end
           
                   //FIELD_TYPE:=datemodified
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped] [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        
           // end
           
                   //FIELD_TYPE:=state
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped] [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        
           // end
           
           
        [Display(Name = "Collection of Nominal Transfers")]
        public virtual ICollection<CashbookNominalTransfer> CashbookNominalTransfers { get; set; }
        
        [Display(Name = "Collection of Recurring Trans")]
        public virtual ICollection<CashbookRecurringTransaction> CashbookRecurringTrans { get; set; }
        
        [Display(Name = "Collection of Accounts (NL)s")]
        public virtual ICollection<NominalAccount> NominalAccountsNls { get; set; }
        
        [Display(Name = "Collection of Pre-Journals")]
        public virtual ICollection<NominalPreJournal> NominalPreJournals { get; set; }
        
        [Display(Name = "Collection of Nominal Histories")]
        public virtual ICollection<NominalHistory> NominalHistories { get; set; }
        
        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<NominalTransaction> NominalTransactions { get; set; }
        
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Values 1, 2 and 3 map to Active, Deleted and Transaction. Any other value, such
                // as the bare constructor's 0, reads as UnknownType.
                short activeState = 1;
                short deletedState = 2;
                short transactionState = 3;

                if (RecordStatus == activeState)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedState)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
                // RecordStatus unchanged, so state 3 can be read here but not set.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2; break;
                }
            }
        }
    }
}
