/*
 * Maps one row of the iwxtran table to an entity with a typed, annotated property for each column,
 * and a hidden, compile-blocked twin under the raw column name. The constructors can fill in
 * default strings, dates and state, and can assign a fresh record id. A nested copy request copies
 * a chosen subset of the listed fields from this entity into another instance, or into a new one.
 * RecordStatusType translates between the numeric state column and the shared status enumeration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Core;
    using Context;
    using DelegateDecompiler;

    /// <summary>
    /// The table name here must match the literal returned by both GetTableName methods below; all
    /// three are kept in step by hand.
    /// </summary>
    [Table("iwxtran")]
    [DebuggerDisplay("PegasusWebXchangeMobileOrderDetail [ParentId={ParentId}, StockReference={StockReference}, Description={Description}]")]
    public class PegasusWebXchangeMobileOrderDetail : CoreModelClass
    {
        public override string GetTableName() { return "iwxtran"; }
        /// <summary>
        /// Returns the same literal as the override, so callers can get the table name without an
        /// instance.
        /// </summary>
        public static string GetDatabaseTableName() { return "iwxtran"; }

        /// <summary>
        /// Leaves strings null, numbers zero and RecordStatus 0, which RecordStatusType reports as
        /// UnknownType.
        /// </summary>
        public PegasusWebXchangeMobileOrderDetail() { }
        /// <summary>
        /// The context is assigned first so it is already set when the optional steps run. With
        /// setDefaultValues false, strings stay null and dates stay at DateTime.MinValue.
        /// </summary>
        public PegasusWebXchangeMobileOrderDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }
        /// <summary>
        /// Sets only the three text columns, the two date columns and the state. Numeric, boolean
        /// and due-date columns keep their current values. State 1 reads back as Active through
        /// RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            this.StockReference = "";
            this.Description = "";
            this.Memo = "";
            // The creation and modification dates come from two separate Now() calls.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }
        /// <summary>
        /// Overwrites any id already held, so calling it on a loaded record gives it a new
        /// identity.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        #region Copy Record & Save
        /// <summary>
        /// Nothing is copied here; the request only remembers this entity as the source until Into
        /// or AsPegasusWebXchangeMobileOrderDetail runs.
        /// </summary>
        public PegasusWebXchangeMobileOrderDetailCopyRecordRequest CopyRecord() { return new PegasusWebXchangeMobileOrderDetailCopyRecordRequest(this); }
        /// <summary>
        /// Fluent builder over a source entity. An empty include list means every field in Fields
        /// is eligible, and an excluded field is skipped even when it is also included.
        /// </summary>
        public class PegasusWebXchangeMobileOrderDetailCopyRecordRequest
        {
            private PegasusWebXchangeMobileOrderDetail ParentEntity { get; set; }
            private PegasusWebXchangeMobileOrderDetail TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, so a request with no WithFields or ExceptFields call copies
            /// all twenty listed fields.
            /// </summary>
            private List<PegasusWebXchangeMobileOrderDetail.Fields> IncludedFields { get; set; } = new List<PegasusWebXchangeMobileOrderDetail.Fields>();
            private List<PegasusWebXchangeMobileOrderDetail.Fields> ExcludedFields { get; set; } = new List<PegasusWebXchangeMobileOrderDetail.Fields>();

            public PegasusWebXchangeMobileOrderDetailCopyRecordRequest(PegasusWebXchangeMobileOrderDetail entity)
            {
                this.ParentEntity = entity;
            }
            /// <summary>
            /// Replaces any earlier inclusion list rather than adding to it. The leading parameter
            /// guarantees at least one field. For example WithFields(Memo, Discount) stores
            /// [Discount, Memo], and a second call keeps only its own fields.
            /// </summary>
            public PegasusWebXchangeMobileOrderDetailCopyRecordRequest WithFields(PegasusWebXchangeMobileOrderDetail.Fields field, params PegasusWebXchangeMobileOrderDetail.Fields[] fields)
            {
                // Passing an explicit null array for fields makes ToList throw
                // ArgumentNullException.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }
            /// <summary>
            /// Works like WithFields, but for the exclusion list, and also replaces any earlier
            /// list.
            /// </summary>
            public PegasusWebXchangeMobileOrderDetailCopyRecordRequest ExceptFields(PegasusWebXchangeMobileOrderDetail.Fields field, params PegasusWebXchangeMobileOrderDetail.Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Applies the same test to every field in turn: copy when not excluded and when the
            /// include list is empty or names it. For example, WithFields(Memo).ExceptFields(Memo)
            /// copies nothing. RecordId, both dates and the header navigation property are not in
            /// Fields, so the target keeps its own values for them. The target must be non-null
            /// whenever at least one field passes the test.
            /// </summary>
            public void Into(PegasusWebXchangeMobileOrderDetail template)
            {
                if (
                        (!ExcludedFields.Contains(Fields.Description))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))
                    )
                    template.Description = ParentEntity.Description;
                if (
                        (!ExcludedFields.Contains(Fields.Discount))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Discount))
                    )
                    template.Discount = ParentEntity.Discount;
                if (
                        (!ExcludedFields.Contains(Fields.DiscountOvr))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountOvr))
                    )
                    template.DiscountOvr = ParentEntity.DiscountOvr;
                if (
                        (!ExcludedFields.Contains(Fields.DueDate))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDate))
                    )
                    template.DueDate = ParentEntity.DueDate;
                if (
                        (!ExcludedFields.Contains(Fields.Factor))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Factor))
                    )
                    template.Factor = ParentEntity.Factor;
                if (
                        (!ExcludedFields.Contains(Fields.ItemPrice))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemPrice))
                    )
                    template.ItemPrice = ParentEntity.ItemPrice;
                if (
                        (!ExcludedFields.Contains(Fields.LineQuantity))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineQuantity))
                    )
                    template.LineQuantity = ParentEntity.LineQuantity;
                if (
                        (!ExcludedFields.Contains(Fields.Memo))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))
                    )
                    template.Memo = ParentEntity.Memo;
                if (
                        (!ExcludedFields.Contains(Fields.OriginalDiscount))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalDiscount))
                    )
                    template.OriginalDiscount = ParentEntity.OriginalDiscount;
                if (
                        (!ExcludedFields.Contains(Fields.OriginalItemPrice))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalItemPrice))
                    )
                    template.OriginalItemPrice = ParentEntity.OriginalItemPrice;
                if (
                        (!ExcludedFields.Contains(Fields.OverallDiscount))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscount))
                    )
                    template.OverallDiscount = ParentEntity.OverallDiscount;
                // Copying ParentId puts the copy under the same parent; exclude it when the copy
                // must belong elsewhere.
                if (
                        (!ExcludedFields.Contains(Fields.ParentId))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ParentId))
                    )
                    template.ParentId = ParentEntity.ParentId;
                if (
                        (!ExcludedFields.Contains(Fields.PriceDecimals))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriceDecimals))
                    )
                    template.PriceDecimals = ParentEntity.PriceDecimals;
                if (
                        (!ExcludedFields.Contains(Fields.PriceOvr))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriceOvr))
                    )
                    template.PriceOvr = ParentEntity.PriceOvr;
                if (
                        (!ExcludedFields.Contains(Fields.QuantityDecimals))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityDecimals))
                    )
                    template.QuantityDecimals = ParentEntity.QuantityDecimals;
                // The state is copied as well, so a copy of a deleted row is also deleted unless
                // RecordStatus is excluded.
                if (
                        (!ExcludedFields.Contains(Fields.RecordStatus))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))
                    )
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (
                        (!ExcludedFields.Contains(Fields.SettlementDiscount))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscount))
                    )
                    template.SettlementDiscount = ParentEntity.SettlementDiscount;
                if (
                        (!ExcludedFields.Contains(Fields.StockReference))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference))
                    )
                    template.StockReference = ParentEntity.StockReference;
                if (
                        (!ExcludedFields.Contains(Fields.TotalExcVat))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalExcVat))
                    )
                    template.TotalExcVat = ParentEntity.TotalExcVat;
                if (
                        (!ExcludedFields.Contains(Fields.ValueDecimals))
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ValueDecimals))
                    )
                    template.ValueDecimals = ParentEntity.ValueDecimals;
            }

            /// <summary>
            /// With a context, a new instance is requested from it with initialiseValues false and
            /// initialiseRecordId true. Without one, the parameterless constructor is used, so no
            /// record id is assigned. Fields the request skips keep whatever the new instance
            /// already holds.
            /// </summary>
            public PegasusWebXchangeMobileOrderDetail AsPegasusWebXchangeMobileOrderDetail()
            {
                var result = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPegasusWebXchangeMobileOrderDetail(initialiseValues: false, initialiseRecordId: true) : new PegasusWebXchangeMobileOrderDetail();
                this.Into(result);
                return result;
            }
        }
        /// <summary>
        /// The copyable columns. A new property needs both a member here and a matching block in
        /// Into, or it is never copied.
        /// </summary>
        public enum Fields
        {
            Description,
            Discount,
            DiscountOvr,
            DueDate,
            Factor,
            ItemPrice,
            LineQuantity,
            Memo,
            OriginalDiscount,
            OriginalItemPrice,
            OverallDiscount,
            ParentId,
            PriceDecimals,
            PriceOvr,
            QuantityDecimals,
            RecordStatus,
            SettlementDiscount,
            StockReference,
            TotalExcVat,
            ValueDecimals 
        }
        #endregion

        #region Properties, Indexers
        /// <summary>
        /// Plain integer column; the entity keeps no separate check that this matches the attached
        /// header.
        /// </summary>
        [Column("iu_parent")]
        [Display(Name = "Parent ID")]
        public virtual System.Int32 ParentId { get; set; }

        /// <summary>
        /// Error-level Obsolete makes any use of this raw-name twin fail to compile, and NotMapped
        /// keeps it out of the column mapping; every underscore-prefixed property below follows
        /// this pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ParentId' instead.", true)]
        public virtual System.Int32 _iu_parent { get; set; }

        [Column("iu_stock")]
        [Display(Name = "Stock reference")]
        public virtual System.String StockReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual System.String _iu_stock { get; set; }

        [Column("iu_desc")]
        [Display(Name = "Description")]
        public virtual System.String Description { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual System.String _iu_desc { get; set; }

        /// <summary>
        /// The bounds are not symmetric: -99999999 passes and -100000000 fails, while the top end
        /// allows nine nines. Range only takes effect when data-annotation validation is run.
        /// </summary>
        [Column("iu_quan")]
        [Display(Name = "Line quantity")]
        [Range(typeof(System.Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal LineQuantity { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LineQuantity' instead.", true)]
        public virtual System.Decimal _iu_quan { get; set; }

        /// <summary>
        /// Valid decimal counts are 0 to 9; the same range applies to PriceDecimals and
        /// ValueDecimals.
        /// </summary>
        [Column("iu_qtdps")]
        [Display(Name = "Quantity decimals")]
        [Range(typeof(System.Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal QuantityDecimals { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityDecimals' instead.", true)]
        public virtual System.Decimal _iu_qtdps { get; set; }

        /// <summary>
        /// Allows one digit more above zero than below, like TotalExcVat and OriginalItemPrice.
        /// </summary>
        [Column("iu_price")]
        [Display(Name = "Item price")]
        [Range(typeof(System.Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal ItemPrice { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ItemPrice' instead.", true)]
        public virtual System.Decimal _iu_price { get; set; }

        [Column("iu_prdps")]
        [Display(Name = "Price decimals")]
        [Range(typeof(System.Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal PriceDecimals { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PriceDecimals' instead.", true)]
        public virtual System.Decimal _iu_prdps { get; set; }

        /// <summary>
        /// Limited to -99999 through 999999, the same bounds used for Factor and OriginalDiscount.
        /// </summary>
        [Column("iu_disc")]
        [Display(Name = "Discount")]
        [Range(typeof(System.Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal Discount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Discount' instead.", true)]
        public virtual System.Decimal _iu_disc { get; set; }

        /// <summary>
        /// The only nullable column. SetDefaultValues does not touch it, so it stays null until
        /// set.
        /// </summary>
        [Column("iu_due")]
        [Display(Name = "Due date")]
        public virtual System.DateTime? DueDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DueDate' instead.", true)]
        public virtual System.DateTime? _iu_due { get; set; }

        [Column("iu_memo")]
        [Display(Name = "Memo")]
        public virtual System.String Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual System.String _iu_memo { get; set; }

        /// <summary>
        /// The four boolean flags are not set by SetDefaultValues and start false on a new
        /// instance.
        /// </summary>
        [Column("iu_sdisc")]
        [Display(Name = "Sett. disc.")]
        public virtual System.Boolean SettlementDiscount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SettlementDiscount' instead.", true)]
        public virtual System.Boolean _iu_sdisc { get; set; }

        [Column("iu_odisc")]
        [Display(Name = "Overall disc.")]
        public virtual System.Boolean OverallDiscount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual System.Boolean _iu_odisc { get; set; }

        [Column("iu_exvat")]
        [Display(Name = "Total exc. VAT")]
        [Range(typeof(System.Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal TotalExcVat { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalExcVat' instead.", true)]
        public virtual System.Decimal _iu_exvat { get; set; }

        [Column("iu_valdps")]
        [Display(Name = "Value decimals")]
        [Range(typeof(System.Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal ValueDecimals { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ValueDecimals' instead.", true)]
        public virtual System.Decimal _iu_valdps { get; set; }

        [Column("iu_povr")]
        [Display(Name = "Price ovr.")]
        public virtual System.Boolean PriceOvr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PriceOvr' instead.", true)]
        public virtual System.Boolean _iu_povr { get; set; }

        [Column("iu_dovr")]
        [Display(Name = "Discount ovr.")]
        public virtual System.Boolean DiscountOvr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DiscountOvr' instead.", true)]
        public virtual System.Boolean _iu_dovr { get; set; }

        [Column("iu_factor")]
        [Display(Name = "Factor")]
        [Range(typeof(System.Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal Factor { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Factor' instead.", true)]
        public virtual System.Decimal _iu_factor { get; set; }

        [Column("iu_ordisc")]
        [Display(Name = "Original discount")]
        [Range(typeof(System.Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal OriginalDiscount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalDiscount' instead.", true)]
        public virtual System.Decimal _iu_ordisc { get; set; }

        [Column("iu_orprice")]
        [Display(Name = "Original item price")]
        [Range(typeof(System.Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal OriginalItemPrice { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalItemPrice' instead.", true)]
        public virtual System.Decimal _iu_orprice { get; set; }

        /// <summary>
        /// Marked required as a date; SetDefaultValues fills both this and the modified date.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Holds the numeric state that RecordStatusType reads: 1 Active, 2 Deleted, 3 Transaction,
        /// anything else UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        /// <summary>
        /// Navigation to the owning header. It is not in Fields, so copy requests never carry it
        /// across.
        /// </summary>
        [Display(Name = "Mobile Order Header")]
        public virtual PegasusWebXchangeMobileOrderHeader PegasusWebXchangeMobileOrderHeader { get; set; }

        /// <summary>
        /// Not stored; it is derived entirely from RecordStatus each time it is read or written.
        /// </summary>
        [NotMapped]
        [Computed]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                var activeStateValue = (System.Int16)1;
                var deletedStateValue = (System.Int16)2;
                var transactionStateValue = (System.Int16)3;
                // Checks the codes in order. For example, RecordStatus 3 gives Transaction, and 0
                // or 7 falls through to UnknownType.
                if (RecordStatus == activeStateValue) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active; else if (RecordStatus == deletedStateValue) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted; else if (RecordStatus == transactionStateValue) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction; return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change the stored code. Assigning Transaction or UnknownType
            // leaves RecordStatus as it was, so a later read returns the earlier status.
            set
            {
                switch (value)
                {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active: RecordStatus = 1; break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }
        #endregion
    }
}
