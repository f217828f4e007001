/*
 * Maps one row of the preasn table to an entity holding a reason code, a description, creation and
 * modification dates and a numeric state, with an enum view of that state computed from it. A new
 * entity is built either bare or through the context-taking constructor, which applies defaults
 * and then a new RecordId when its flags ask. CopyRecord starts a nested request. Its WithFields
 * and ExceptFields calls narrow which of three properties are copied. Into then writes those
 * properties onto an existing entity, or AsPurchaseReasonsForHolding builds a new target and fills
 * it through Into.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and GetDatabaseTableName
    /// below, since all three name the same table by hand.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("preasn")]
    [global::System.Diagnostics.DebuggerDisplay("PurchaseReasonsForHolding [ReasonCode={ReasonCode}, Description={Description}]")]
    public class PurchaseReasonsForHolding : global::Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        public override string GetTableName() => "preasn";

        /// <summary>
        /// Static twin of GetTableName, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName() => "preasn";

        /// <summary>
        /// Sets nothing itself, so strings stay null, dates stay DateTime.MinValue and RecordStatus
        /// stays 0, which RecordStatusType reports as UnknownType; ParentContext is also left
        /// unset.
        /// </summary>
        public PurchaseReasonsForHolding() : base()
        {
        }

        /// <summary>
        /// Storing ParentContext first is what lets a later copy request ask this context for new
        /// entities; each flag then adds one step, defaults first and a new RecordId second.
        /// </summary>
        public PurchaseReasonsForHolding(global::Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Uses empty strings rather than null for both text fields, fills both dates from Now(),
        /// and sets state 1, which RecordStatusType reads back as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            ReasonCode = "";
            Description = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces whatever RecordId held, including on a record that was already loaded.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Each call returns a new request with empty include and exclude lists, so filters from
        /// one copy never carry into another.
        /// </summary>
        public PurchaseReasonsForHoldingCopyRecordRequest CopyRecord() => new PurchaseReasonsForHoldingCopyRecordRequest(this);

        [global::System.ComponentModel.DataAnnotations.Schema.Column("po_code")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Reason")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Reason must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReasonCode { get; set; }

        /// <summary>
        /// Obsolete with error set to true, so any code that reads or writes this property fails to
        /// compile; NotMapped keeps it out of the table mapping, and the same pair repeats on each
        /// underscore property below.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'ReasonCode' instead.", true)]
        public virtual string _po_code { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("po_desc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Description")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Description must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'Description' instead.", true)]
        public virtual string _po_desc { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordCreationDate { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual global::System.DateTime _datecreated { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual global::System.DateTime _datemodified { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Navigation collection with no initialiser, so it is null unless assigned or loaded.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of Transactions")]
        public virtual global::System.Collections.Generic.ICollection<PurchaseTransaction> PurchaseTransactions { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                // Example: RecordStatus 3 fails the first two tests and returns Transaction, while
                // 0 or 4 fall through to UnknownType.
                var active = (short)1;
                var deleted = (short)2;
                var transaction = (short)3;

                if (RecordStatus == active)
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;

                else if (RecordStatus == deleted)
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;

                else if (RecordStatus == transaction)
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;

                else
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted write a value, so assigning Transaction or UnknownType
                // leaves RecordStatus unchanged and a read may return a different enum.
                switch (value)
                {
                    case global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;

                    case global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        public class PurchaseReasonsForHoldingCopyRecordRequest
        {
            /// <summary>
            /// The source entity; it is read each time Into runs, so changes made to it after
            /// CopyRecord still reach the copy.
            /// </summary>
            private PurchaseReasonsForHolding ParentEntity { get; set; }
            private PurchaseReasonsForHolding TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list places no limit on which fields are copied; ExcludedFields is tested
            /// first and wins over this list.
            /// </summary>
            private System.Collections.Generic.List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            private System.Collections.Generic.List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();

            public PurchaseReasonsForHoldingCopyRecordRequest(PurchaseReasonsForHolding entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces rather than extends any earlier inclusion list. Example:
            /// WithFields(Fields.Description, Fields.RecordStatus) leaves [RecordStatus,
            /// Description], and a later WithFields(Fields.ReasonCode) leaves only [ReasonCode].
            /// </summary>
            public PurchaseReasonsForHoldingCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Follows the same replacing rule as WithFields. Example:
            /// ExceptFields(Fields.ReasonCode) with no inclusions copies only Description and
            /// RecordStatus.
            /// </summary>
            public PurchaseReasonsForHoldingCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each of the three fields when it is not excluded and either no inclusions
            /// exist or it is included. RecordId, ParentContext, both dates and the collection keep
            /// the target's own values. Example: WithFields(Description, ReasonCode) plus
            /// ExceptFields(ReasonCode) copies Description alone.
            /// </summary>
            public void Into(PurchaseReasonsForHolding template)
            {
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.ReasonCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReasonCode)))
                    template.ReasonCode = ParentEntity.ReasonCode;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// A source bound to a context gets its target from that context's factory, called with
            /// (false, true). The cast throws InvalidCastException if ParentContext is another
            /// type. An unbound source gets a bare instance, so any uncopied field keeps its type
            /// default.
            /// </summary>
            public PurchaseReasonsForHolding AsPurchaseReasonsForHolding()
            {
                PurchaseReasonsForHolding template;

                if (ParentEntity.ParentContext != null)
                    template = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseReasonsForHolding(false, true);
                else
                    template = new PurchaseReasonsForHolding();

                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Its implicit values run 0 to 2 in declaration order; only membership in the request
        /// lists matters, not the order.
        /// </summary>
        public enum Fields
        {
            Description,
            ReasonCode,
            RecordStatus,
        }
    }
}
