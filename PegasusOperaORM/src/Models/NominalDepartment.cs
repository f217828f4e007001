/*
 * Maps one row of the njob table to an entity holding a department code, description,
 * credit-budget flag, external job code, two audit dates and a numeric state, plus collections of
 * related cashbook and nominal records. New records come from the context-taking constructor,
 * which can fill defaults and then assign a RecordId. CopyRecord starts a fluent copy: WithFields
 * or ExceptFields narrow the set of Fields, then Into copies onto an existing instance or
 * AsNominalDepartment builds a new one. RecordStatusType converts the short state column to and
 * from the RecordStatusTypes enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("njob")]
    [System.Diagnostics.DebuggerDisplay("NominalDepartment [NominalDepartmentCode={NominalDepartmentCode}, Description={Description}]")]
    public class NominalDepartment : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as GetDatabaseTableName and the Table attribute; keep all three
        /// the same if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "njob";
        }

        /// <summary>
        /// The static form gives callers the table name without needing an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "njob";
        }

        /// <summary>
        /// Sets nothing itself and leaves ParentContext unset; AsNominalDepartment falls back to it
        /// when the source record has no context.
        /// </summary>
        public NominalDepartment()
        {
        }


        /// <summary>
        /// The context is stored first so that copies made from this record can later ask it for a
        /// new instance; each flag is independent, so defaults and id can be requested separately.
        /// </summary>
        public NominalDepartment(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Text columns get empty strings rather than null; CreditBudget is not touched and keeps
        /// the bool default of false.
        /// </summary>
        public void SetDefaultValues()
        {
            NominalDepartmentCode = "";
            Description = "";
            ExternalJobCode = "";

            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // State 1 is what RecordStatusType reads back as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// The id comes from the base class NewId(); kept apart from SetDefaultValues so an id can
        /// be assigned without overwriting values.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = this.NewId();
        }

        /// <summary>
        /// Nothing is copied yet; values are read from this entity only when Into or
        /// AsNominalDepartment runs, so edits made in between are included.
        /// </summary>
        public NominalDepartmentCopyRecordRequest CopyRecord()
        {
            return new NominalDepartmentCopyRecordRequest(this);
        }

        /// <summary>
        /// Fluent copy request: configure with WithFields or ExceptFields, then finish with Into or
        /// AsNominalDepartment.
        /// </summary>
        public class NominalDepartmentCopyRecordRequest
        {

            private NominalDepartment ParentEntity { get; set; }
            private NominalDepartment TemplateSalesAccount { get; set; }
            
            /// <summary>
            /// An empty include list means every field is eligible; an exclusion always wins, even
            /// for a field that is also included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalDepartmentCopyRecordRequest(NominalDepartment entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the earlier include list instead of adding to it. The required
            /// first argument keeps the list non-empty, so it can never fall back to copy-all; for
            /// example WithFields(Description, RecordStatus) yields the list [RecordStatus,
            /// Description].
            /// </summary>
            public NominalDepartmentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, each call replaces the earlier exclusion list; order in the list
            /// does not matter because only Contains is checked.
            /// </summary>
            public NominalDepartmentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Tests each of the five Fields against both lists and copies the matching property.
            /// Dates, RecordId, ParentContext and the collections are never copied. Example:
            /// ExceptFields(NominalDepartmentCode) with no WithFields copies CreditBudget,
            /// Description, ExternalJobCode and RecordStatus, leaving the target's code as it was.
            /// </summary>
            public void Into(NominalDepartment template)
            {
                if (!ExcludedFields.Contains(Fields.CreditBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditBudget)))
                    template.CreditBudget = ParentEntity.CreditBudget;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.ExternalJobCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExternalJobCode)))
                    template.ExternalJobCode = ParentEntity.ExternalJobCode;
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode)))
                    template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// With a context, the context supplies a new record without initial values but with a
            /// record id; without one, a bare instance is used. Fields filtered out keep whatever
            /// that new instance already holds.
            /// </summary>
            public NominalDepartment AsNominalDepartment()
            {
                NominalDepartment copyRecord;

                // Casting to object makes this a reference null test, bypassing any == operator
                // the context type might define.
                if ((object)ParentEntity.ParentContext != null)
                    copyRecord = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalDepartment(initialiseValues: false, initialiseRecordId: true);
                else
                    copyRecord = new NominalDepartment();
                Into(copyRecord);
                return copyRecord;
            }
        }

        /// <summary>
        /// One member per column that Into can copy; making another column copyable needs a member
        /// here and a matching branch in Into.
        /// </summary>
        public enum Fields
        {
            CreditBudget,
            Description,
            ExternalJobCode,
            NominalDepartmentCode,
            RecordStatus,
        }


        /// <summary>
        /// Column no_job
        /// </summary>
        [Column("no_job")]
        [Display(Name = "Department")]
        [OperaRequired(ErrorMessage = "Department must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string NominalDepartmentCode
        {
            // Required text column; SetDefaultValues sets it to an empty string, which the record
            // keeps until a code is assigned.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'no_job'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _no_job
        {
            // Obsolete with error set to true, so any compiled use of this alias fails; NotMapped
            // keeps it out of the column mapping. The other underscore aliases below follow the
            // same pattern.
            get; set;
        }


        /// <summary>
        /// Column no_desc
        /// </summary>
        [Column("no_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description
        {
            get; set;
        }

        /// <summary>
        /// Collection item for column 'no_desc'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _no_desc
        {
            get; set;
        }


        /// <summary>
        /// Column no_crbudg
        /// </summary>
        [Column("no_crbudg")]
        [Display(Name = "Credit Budget")]
        public virtual bool CreditBudget
        {
            // Not set by SetDefaultValues, so a new record starts at false; Into copies it like
            // the text fields.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'no_crbudg'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CreditBudget' instead.", true)]
        public virtual bool _no_crbudg
        {
            get; set;
        }


        /// <summary>
        /// Column no_extcode
        /// </summary>
        [Column("no_extcode")]
        [Display(Name = "External Job Code")]
        public virtual string ExternalJobCode
        {
            get; set;
        }

        /// <summary>
        /// Collection item for column 'no_extcode'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExternalJobCode' instead.", true)]
        public virtual string _no_extcode
        {
            get; set;
        }


        /// <summary>
        /// Column datecreated
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate
        {
            // Filled by SetDefaultValues and never copied by Into, so a copy keeps its own
            // creation date.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'datecreated'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated
        {
            get; set;
        }


        /// <summary>
        /// Column datemodified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate
        {
            // Also set only by SetDefaultValues; Into leaves the target's value alone.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'datemodified'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified
        {
            get; set;
        }


        /// <summary>
        /// Column state
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus
        {
            // Raw state value; RecordStatusType is a translated view of this same number.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'state'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state
        {
            get; set;
        }



        /// <summary>
        /// Relationship 'njob - cjbtrnf'
        /// </summary>
        [Display(Name = "Collection of Nominal Transfers")]
        public virtual ICollection<CashbookNominalTransfer> CashbookNominalTransfers
        {
            // No constructor here creates these collections, so they stay null until assigned;
            // Into never copies them.
            get; set;
        }

        /// <summary>
        /// Relationship 'njob - cjbnl'
        /// </summary>
        [Display(Name = "Collection of Recurring Trans")]
        public virtual ICollection<CashbookRecurringTransaction> CashbookRecurringTrans
        {
            get; set;
        }

        /// <summary>
        /// Relationship 'njob - nacnominal'
        /// </summary>
        [Display(Name = "Collection of Accounts (NL)s")]
        public virtual ICollection<NominalAccount> NominalAccountsNls
        {
            get; set;
        }

        /// <summary>
        /// Relationship 'njob - njhead'
        /// </summary>
        [Display(Name = "Collection of Pre-Journals")]
        public virtual ICollection<NominalPreJournal> NominalPreJournals
        {
            get; set;
        }

        /// <summary>
        /// Relationship 'njob - nhistory'
        /// </summary>
        [Display(Name = "Collection of Nominal Histories")]
        public virtual ICollection<NominalHistory> NominalHistories
        {
            get; set;
        }

        /// <summary>
        /// Relationship 'njob - ntran'
        /// </summary>
        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<NominalTransaction> NominalTransactions
        {
            get; set;
        }


        /// <summary>
        /// Column state
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            // Maps 1 to Active, 2 to Deleted, 3 to Transaction and anything else to UnknownType;
            // for example the 0 left by the parameterless constructor reads as UnknownType.
            get
            {
                const short active = 1;
                const short deleted = 2;
                const short trans = 3;

                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == trans)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value; Transaction or UnknownType leave RecordStatus
            // unchanged, so assigning Transaction to a record in state 1 still reads back as
            // Active.
            set
            {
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
