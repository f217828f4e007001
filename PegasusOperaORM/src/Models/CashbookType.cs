/*
 * Maps rows of the "atype" table to a cashbook type entity holding a code, a description, a
 * one-letter type, three flags, a next entry number, creation and modification dates and a numeric
 * record state. A constructor can attach the entity to a company database context and can also
 * fill in default values and a new record id. CopyRecord starts a fluent request that copies
 * chosen fields from this entity. The copy goes either onto an existing entity through Into or
 * onto a newly built one through AsCashbookType. Unmapped computed properties turn the stored
 * state number and type letter into enums and display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name appears here, in GetTableName and in GetDatabaseTableName, so renaming the
    /// table means changing all three together.
    /// </summary>
    [Table("atype")]
    [System.Diagnostics.DebuggerDisplay("CashbookType [CashbookTypeCode={CashbookTypeCode}, Description={Description}]")]
    public class CashbookType : CoreModelClass
    {
        /// <summary>
        /// The instance override and the static method return the same name, so callers can get it
        /// with or without an instance.
        /// </summary>
        public override string GetTableName() { return "atype"; }
        public static string GetDatabaseTableName() { return "atype"; }

        /// <summary>
        /// Leaves ParentContext null and every string null; AsCashbookType uses this constructor
        /// when the source entity has no context.
        /// </summary>
        public CashbookType() { }
        /// <summary>
        /// The context is set whatever the flags are; with both flags false the entity only gets
        /// its context, and its fields keep their type defaults.
        /// </summary>
        public CashbookType(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        /// <summary>
        /// Strings become empty rather than null, and the boolean flags stay false. RecordStatus 1
        /// reads back as Active through RecordStatusType, and the empty Type reads back as Unknown
        /// through TypeEnum.
        /// </summary>
        public void SetDefaultValues()
        {
            CashbookTypeCode = "";
            Description = "";
            Type = "";
            NextEntryNumber = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        /// <summary>
        /// Overwrites any RecordId already present; the constructor calls this only when
        /// setRecordNewId is true.
        /// </summary>
        public void SetNewRecordId() { RecordId = NewId(); }

        /// <summary>
        /// Holds the source entity together with an inclusion list and an exclusion list, which
        /// Into reads to decide which fields to copy.
        /// </summary>
        public class CashbookTypeCopyRecordRequest
        {
            CashbookType ParentEntity { get; set; }
            CashbookType TemplateSalesAccount { get; set; }
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public CashbookTypeCopyRecordRequest(CashbookType entity) { ParentEntity = entity; }
            /// <summary>
            /// Each call replaces the inclusion list instead of adding to it, and the required
            /// first argument means the list is never left empty. For example,
            /// WithFields(Fields.Description, Fields.Type) gives the list [Type, Description],
            /// where order does not matter.
            /// </summary>
            public CashbookTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields) { IncludedFields = new List<Fields>(fields); IncludedFields.Add(field); return this; }
            /// <summary>
            /// Works like WithFields but for exclusions; a later call discards fields excluded by
            /// an earlier one.
            /// </summary>
            public CashbookTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields) { ExcludedFields = new List<Fields>(fields); ExcludedFields.Add(field); return this; }
            /// <summary>
            /// A field is copied when it is not excluded and the inclusion list is either empty or
            /// contains it, so exclusion wins. For example, WithFields(Type).ExceptFields(Type)
            /// copies nothing. RecordId, both dates, ParentContext and the collections are not
            /// among these eight fields, so the target keeps its own values for them.
            /// </summary>
            public void Into(CashbookType template)
            {
                if (!ExcludedFields.Contains(Fields.Batched) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Batched))) template.Batched = ParentEntity.Batched;
                if (!ExcludedFields.Contains(Fields.CashbookTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookTypeCode))) template.CashbookTypeCode = ParentEntity.CashbookTypeCode;
                if (!ExcludedFields.Contains(Fields.CreditCard) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditCard))) template.CreditCard = ParentEntity.CreditCard;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.NextEntryNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextEntryNumber))) template.NextEntryNumber = ParentEntity.NextEntryNumber;
                if (!ExcludedFields.Contains(Fields.PayingInSlip) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayingInSlip))) template.PayingInSlip = ParentEntity.PayingInSlip;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type))) template.Type = ParentEntity.Type;
            }
            public CashbookType AsCashbookType()
            {
                // With a context, the new target comes from the context's
                // GetNewCashbookType(false, true). Without one, it is a bare instance whose
                // uncopied fields stay null, false or zero.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookType(false, true) : new CashbookType();
                Into(template);
                return template;
            }
        }
        /// <summary>
        /// Typical use is
        /// entity.CopyRecord().ExceptFields(Fields.CashbookTypeCode).AsCashbookType(), which copies
        /// the other seven fields onto a new entity.
        /// </summary>
        public CashbookTypeCopyRecordRequest CopyRecord() { return new CashbookTypeCopyRecordRequest(this); }
        /// <summary>
        /// Lists exactly the fields that Into can copy; adding a copyable property needs a new
        /// member here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            Batched, CashbookTypeCode, CreditCard, Description, NextEntryNumber, PayingInSlip, RecordStatus, Type
        }

        /// <summary>A cashbook's type code.</summary>
        [Column("ay_cbtype")]
        [Display(Name = "Cashbook Code")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.TextType, ErrorMessage = "Cashbook Code must be specified")]
        public virtual string CashbookTypeCode { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        public virtual string _ay_cbtype { get; set; }

        /// <summary>A cashbook's description.</summary>
        [Column("ay_desc")]
        [Display(Name = "Description")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.TextType, ErrorMessage = "Description must be specified")]
        public virtual string Description { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _ay_desc { get; set; }

        /// <summary>A cashbook's type.</summary>
        [Column("ay_type")]
        [Display(Name = "Type")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.TextType, ErrorMessage = "Type must be specified")]
        public virtual string Type { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'Type' instead.", true)]
        public virtual string _ay_type { get; set; }

        /// <summary>Paying In Slip input?</summary>
        [Column("ay_banklst")]
        [Display(Name = "Paying In Slip")]
        public virtual bool PayingInSlip { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'PayingInSlip' instead.", true)]
        public virtual bool _ay_banklst { get; set; }

        /// <summary>Credit Card?</summary>
        [Column("ay_crdtcrd")]
        [Display(Name = "Credit Card")]
        public virtual bool CreditCard { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'CreditCard' instead.", true)]
        public virtual bool _ay_crdtcrd { get; set; }

        /// <summary>Batched entries?</summary>
        [Column("ay_batched")]
        [Display(Name = "Batched")]
        public virtual bool Batched { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'Batched' instead.", true)]
        public virtual bool _ay_batched { get; set; }

        /// <summary>Next entry number.</summary>
        [Column("ay_entry")]
        [Display(Name = "Next Entry No.")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.TextType, ErrorMessage = "Next Entry No. must be specified")]
        public virtual string NextEntryNumber { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'NextEntryNumber' instead.", true)]
        public virtual string _ay_entry { get; set; }

        /// <summary>Date this cashbook type was created.</summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date created must be specified")]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>Date this cashbook type was last modified.</summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date modified must be specified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>Record state (active, deleted, ...).</summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.SmallIntegerType, ErrorMessage = "State must be specified")]
        public virtual short RecordStatus { get; set; }
        /// <summary>DEPRECATED</summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// The related entries and transaction lines are not in Fields, so copy requests leave them
        /// out.
        /// </summary>
        [Display(Name = "Collection of Entries")]
        public virtual ICollection<CashbookEntry> CashbookEntries { get; set; }
        [Display(Name = "Collection of Transactions Lines")]
        public virtual ICollection<CashbookTransactionsLine> CashbookTransactionsLines { get; set; }

        /// <summary>
        /// Not stored; it reads and writes RecordStatus instead.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These numbers must match the values that the setter writes and the 1 that
                // SetDefaultValues writes.
                short recordStatusTypeActive = 1;
                short recordStatusTypeDeleted = 2;
                short recordStatusTypeTransaction = 3;
                // Any value other than 1, 2 or 3, for example 0 on an instance built without
                // defaults, reads as UnknownType.
                if (RecordStatus == recordStatusTypeActive) return RecordStatusTypes.Active;
                else if (RecordStatus == recordStatusTypeDeleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == recordStatusTypeTransaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written; setting Transaction or UnknownType leaves
                // RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active: { RecordStatus = 1; } break;
                    case RecordStatusTypes.Deleted: { RecordStatus = 2; } break;

                }
            }
        }

        /// <summary>
        /// Not stored; it translates the single-letter Type column.
        /// </summary>
        [NotMapped]
        [Display(Name = "Type")]
        [DelegateDecompiler.Computed]
        public CashbookTypeTypeEnums TypeEnum
        {
            get
            {
                // The comparison is exact and case-sensitive, so "p", "" or null all give Unknown.
                if (Type == "P") return CashbookTypeTypeEnums.Payment;
                else if (Type == "R") return CashbookTypeTypeEnums.Receipt;
                else if (Type == "T") return CashbookTypeTypeEnums.Transfer;
                else return CashbookTypeTypeEnums.Unknown;
            }
            set
            {
                // Setting Unknown matches no case, so Type keeps its previous letter.
                switch (value)
                {
                    case CashbookTypeTypeEnums.Receipt: { Type = "R"; } break;
                    case CashbookTypeTypeEnums.Payment: { Type = "P"; } break;
                    case CashbookTypeTypeEnums.Transfer: { Type = "T"; } break;
                }
            }
        }

        /// <summary>
        /// Has no setter; it uses the same letter mapping as TypeEnum.
        /// </summary>
        [Display(Name = "Type")]
        [DelegateDecompiler.Computed]
        public virtual string TypeDisplayText
        {
            get
            {
                // Returns an empty string rather than null for an unrecognised letter, so callers
                // can show it without a null check.
                if (Type == "P") return "Payment";
                else if (Type == "R") return "Receipt";
                else if (Type == "T") return "Transfer";
                else return "";
            }
        }
    }
}
