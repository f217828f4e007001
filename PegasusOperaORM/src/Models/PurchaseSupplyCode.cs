/*
 * Maps one row of the ppurch table to an entity with a supply code, description, nominal ledger
 * account, VAT code, quantity indicator, two timestamps and a numeric state, plus seven navigation
 * collections of related records. Construction either leaves every property at its type default
 * or, through the context-taking constructor, applies defaults and then a fresh RecordId as its
 * flags ask. CopyRecord opens a nested request, and WithFields and ExceptFields decide which of
 * six properties move. Into writes them onto a given entity, and AsPurchaseSupplyCode first
 * obtains a target from the parent context or a bare constructor, then calls Into.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Must stay equal to the strings from GetTableName and GetDatabaseTableName, which repeat the
    /// table name by hand.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("ppurch")]
    [global::System.Diagnostics.DebuggerDisplay("PurchaseSupplyCode [SupplyCode={SupplyCode}, Description={Description}]")]
    public class PurchaseSupplyCode : global::Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        public override string GetTableName() => "ppurch";

        public static string GetDatabaseTableName() => "ppurch";

        /// <summary>
        /// Sets nothing itself, so strings stay null rather than empty and QuantityIndicator is not
        /// "N". RecordStatus is 0 and reads back as UnknownType, and ParentContext is unset.
        /// </summary>
        public PurchaseSupplyCode() : base()
        {
        }

        /// <summary>
        /// ParentContext is assigned before either optional step, and AsPurchaseSupplyCode later
        /// checks it to decide where a copy comes from. With both flags false, the entity is bound
        /// to the context but otherwise left at type defaults.
        /// </summary>
        public PurchaseSupplyCode(global::Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// All text codes start as empty strings except QuantityIndicator, which starts as "N". The
        /// dates come from two separate Now() calls, and state 1 reads back as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            SupplyCode = "";
            Description = "";
            NominalLedgerAccountCode = "";
            VatCode = "";
            QuantityIndicator = "N";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces RecordId unconditionally, even on a record already loaded.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Each call returns a fresh request with empty include and exclude lists, tied to this
        /// instance as its source.
        /// </summary>
        public PurchaseSupplyCodeCopyRecordRequest CopyRecord() => new PurchaseSupplyCodeCopyRecordRequest(this);

        [global::System.ComponentModel.DataAnnotations.Schema.Column("pp_acode")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Supply Code")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Supply Code must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SupplyCode { get; set; }

        /// <summary>
        /// Each underscore property carries Obsolete with error true, so using one is a compile
        /// error, and NotMapped, so none adds a column; each message names the property to use
        /// instead.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'SupplyCode' instead.", true)]
        public virtual string _pp_acode { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("pp_adesc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Description")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Description must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'Description' instead.", true)]
        public virtual string _pp_adesc { get; set; }

        /// <summary>
        /// Unlike SupplyCode, Description and VatCode, this property and QuantityIndicator carry no
        /// OperaRequired attribute.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("pp_nominal")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "NL Account")]
        public virtual string NominalLedgerAccountCode { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'NominalLedgerAccountCode' instead.", true)]
        public virtual string _pp_nominal { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("pp_vatcode")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "VAT Code")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "VAT Code must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)]
        public virtual string VatCode { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'VatCode' instead.", true)]
        public virtual string _pp_vatcode { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.Column("pp_qtyind")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Qty Indicator")]
        public virtual string QuantityIndicator { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'QuantityIndicator' instead.", true)]
        public virtual string _pp_qtyind { get; set; }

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
        /// None of the seven collections below has an initialiser, so each is null until assigned
        /// or loaded; code that enumerates them must check for null or load them first.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of Histories")]
        public virtual global::System.Collections.Generic.ICollection<PurchaseHistory> PurchaseHistories { get; set; }

        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of PIR Lines Details")]
        public virtual global::System.Collections.Generic.ICollection<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }

        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of Accounts (PL)s")]
        public virtual global::System.Collections.Generic.ICollection<PurchaseAccount> PurchaseAccountsPls { get; set; }

        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of Names (Stk)s")]
        public virtual global::System.Collections.Generic.ICollection<StockItem> StockItems { get; set; }

        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of Batch Details")]
        public virtual global::System.Collections.Generic.ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of Cost Codes")]
        public virtual global::System.Collections.Generic.ICollection<CostingCostCode> CostingCostCodes { get; set; }

        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of Work in Progress")]
        public virtual global::System.Collections.Generic.ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                // Maps 1, 2 and 3 to Active, Deleted and Transaction; any other value, such as 0
                // from the bare constructor or 7, gives UnknownType.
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
                // Only two cases assign: Active writes 1 and Deleted writes 2. Assigning
                // Transaction or UnknownType changes nothing, so an entity at state 1 that is set
                // to Transaction still reads back as Active.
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

        public class PurchaseSupplyCodeCopyRecordRequest
        {
            /// <summary>
            /// Source of every copied value; it is read when Into runs, not when the request is
            /// built.
            /// </summary>
            private PurchaseSupplyCode ParentEntity { get; set; }
            private PurchaseSupplyCode TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no restriction on which fields are copied.
            /// </summary>
            private System.Collections.Generic.List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            /// <summary>
            /// Takes priority over IncludedFields, so a field listed in both is not copied.
            /// </summary>
            private System.Collections.Generic.List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();

            public PurchaseSupplyCodeCopyRecordRequest(PurchaseSupplyCode entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call discards the earlier inclusion list. Example: WithFields(Fields.VatCode,
            /// Fields.SupplyCode, Fields.Description) yields [SupplyCode, Description, VatCode],
            /// since the first argument is appended after the params array. A duplicate argument is
            /// stored twice but acts as once.
            /// </summary>
            public PurchaseSupplyCodeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Builds the exclusion list by the same replacing rule. Example:
            /// ExceptFields(Fields.RecordStatus) with no inclusions copies the other five fields.
            /// </summary>
            public PurchaseSupplyCodeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Tests each of the six fields with one rule: copy it if it is not excluded and the
            /// inclusion list is empty or contains it. The tests are independent, so their order
            /// has no effect. RecordId, ParentContext, both dates and all collections keep the
            /// target's values. Example: WithFields(VatCode, NominalLedgerAccountCode) plus
            /// ExceptFields(NominalLedgerAccountCode) copies VatCode alone.
            /// </summary>
            public void Into(PurchaseSupplyCode template)
            {
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.NominalLedgerAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerAccountCode)))
                    template.NominalLedgerAccountCode = ParentEntity.NominalLedgerAccountCode;

                if (!ExcludedFields.Contains(Fields.QuantityIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityIndicator)))
                    template.QuantityIndicator = ParentEntity.QuantityIndicator;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.SupplyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplyCode)))
                    template.SupplyCode = ParentEntity.SupplyCode;

                if (!ExcludedFields.Contains(Fields.VatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatCode)))
                    template.VatCode = ParentEntity.VatCode;
            }

            /// <summary>
            /// With a context present, the target comes from GetNewPurchaseSupplyCode called with
            /// (false, true), and the cast throws InvalidCastException if ParentContext is not a
            /// CompanyDatabase. Without one the parameterless constructor is used, so fields that
            /// Into skips keep their type defaults.
            /// </summary>
            public PurchaseSupplyCode AsPurchaseSupplyCode()
            {
                PurchaseSupplyCode template;

                if (ParentEntity.ParentContext != null)
                    template = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseSupplyCode(false, true);
                else
                    template = new PurchaseSupplyCode();

                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Lists the six copyable properties with implicit values 0 to 5 in declaration order. A
        /// member added here copies nothing until Into gets a matching test.
        /// </summary>
        public enum Fields
        {
            Description,
            NominalLedgerAccountCode,
            QuantityIndicator,
            RecordStatus,
            SupplyCode,
            VatCode,
        }
    }
}
