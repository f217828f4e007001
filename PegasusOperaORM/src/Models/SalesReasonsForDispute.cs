/*
 * Maps one row of the sreasn table to a dispute reason record with a reason code, description,
 * audit dates and a numeric state, plus a collection of sales transactions. Records come from the
 * parameterless constructor or from the context constructor, which may also set defaults and a new
 * record id. CopyRecord returns a chainable request whose WithFields and ExceptFields pick
 * columns. Into then writes them to an existing record, or AsSalesReasonsForDispute writes them to
 * a new one. RecordStatusType converts the stored state number to an enum and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name here repeats the literal in both name methods, so all three must change
    /// together.
    /// </summary>
    [Table("sreasn")]
    [DebuggerDisplay("SalesReasonsForDispute [ReasonCode={ReasonCode}, Description={Description}]")]
    public class SalesReasonsForDispute : CoreModelClass
    {
        public override string GetTableName()
        {
            return "sreasn";
        }

        public static string GetDatabaseTableName()
        {
            return "sreasn";
        }


        /// <summary>
        /// Only these three columns can be selected for copying. The dates and RecordId have no
        /// entry, so a copy never carries them.
        /// </summary>
        public enum Fields
        {
            Description,
            ReasonCode,
            RecordStatus
        }

        public SalesReasonsForDispute()
        {
        }

        /// <summary>
        /// Sets the context before the optional steps. Defaults and the new id touch different
        /// properties, so either flag can be used alone.
        /// </summary>
        public SalesReasonsForDispute(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if(setDefaultValues)
                SetDefaultValues();

            if(setRecordNewId)
                SetNewRecordId();
        }


        /// <summary>
        /// Empty strings instead of null for the two text columns, and a state of 1, which
        /// RecordStatusType reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            ReasonCode = "";
            Description = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }


        public void SetNewRecordId()
        {
            RecordId = NewId();
        }


        public SalesReasonsForDisputeCopyRecordRequest CopyRecord()
        {
            return new SalesReasonsForDisputeCopyRecordRequest(this);
        }

        public class SalesReasonsForDisputeCopyRecordRequest
        {
            public SalesReasonsForDisputeCopyRecordRequest(SalesReasonsForDispute entity)
            {
                ParentEntity = entity;
            }


            private SalesReasonsForDispute ParentEntity { get; set; }


            private SalesReasonsForDispute TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means no restriction, so without a WithFields call all three fields
            /// are eligible.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();


            /// <summary>
            /// Each call discards the previous list: the params array is copied and the first
            /// argument appended last. For example, WithFields(ReasonCode, Description) gives
            /// [Description, ReasonCode].
            /// </summary>
            public SalesReasonsForDisputeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = System.Linq.Enumerable.ToList(fields);
                IncludedFields.Add(field);

                return this;
            }


            /// <summary>
            /// Also replaces any earlier exclusion list, so only the last call counts.
            /// </summary>
            public SalesReasonsForDisputeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = System.Linq.Enumerable.ToList(fields);
                ExcludedFields.Add(field);

                return this;
            }


            /// <summary>
            /// Exclusion beats inclusion: WithFields(ReasonCode,
            /// Description).ExceptFields(ReasonCode) copies only Description. Uncopied columns keep
            /// the target's values, and its dates and RecordId are never changed.
            /// </summary>
            public void Into(SalesReasonsForDispute template)
            {
                if(!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if(!ExcludedFields.Contains(Fields.ReasonCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReasonCode)))
                    template.ReasonCode = ParentEntity.ReasonCode;

                if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }


            /// <summary>
            /// Uses the source's context to create the record when there is one, assuming that
            /// context is a CompanyDatabase. Otherwise it uses the bare constructor, which assigns
            /// no defaults or id here.
            /// </summary>
            public SalesReasonsForDispute AsSalesReasonsForDispute()
            {
                SalesReasonsForDispute entity;

                if(ParentEntity.ParentContext != null)
                    entity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesReasonsForDispute(false, true);
                else
                    entity = new SalesReasonsForDispute();

                Into(entity);

                return entity;
            }
        }

        /// <summary> so_code -> Reason </summary>
        [Column("so_code")]
        [Display(Name = "Reason")]
        [OperaRequired(ErrorMessage = "Reason must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReasonCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReasonCode' instead.", true)]
        public virtual string _so_code { get; set; }


        /// <summary> so_desc -> Description </summary>
        [Column("so_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _so_desc { get; set; }


        /// <summary> datecreated -> Date created </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary> datemodified -> Date modified </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary> state -> State </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        // Relational Fields (Virtual)**************

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SalesTransaction> SalesTransactions { get; set; }

        // Code Fields *********************************

        /// <summary> Record Status Type </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType 
        {
            // Maps 1 to Active, 2 to Deleted, 3 to Transaction, and any other stored value to
            // UnknownType.
            get 
            {
                var activeStatus = 1;
                var deletedStatus = 2;
                var transactionStatus = 3;
        
                if (RecordStatus == activeStatus)
                        return RecordStatusTypes.Active;
                    else
                        if (RecordStatus == deletedStatus)
                        return RecordStatusTypes.Deleted;
                    else if (RecordStatus == transactionStatus)
                        return RecordStatusTypes.Transaction;
                    else
                        return RecordStatusTypes.UnknownType;
            } 
            // Writes only Active (1) and Deleted (2); Transaction and UnknownType leave
            // RecordStatus as it was.
            set
            {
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
