/*
 * Maps one line item of an order to the "zwximsdd" table, with one property per column and a
 * navigation property to its order header. Each mapped column has a matching underscore-named
 * shadow property that is not mapped and that the compiler refuses to let code use.
 * RecordStatusType turns the stored short status into a RecordStatusTypes value and back. The
 * constructors can attach a database context, fill in defaults and assign a new id. CopyRecord
 * returns a nested request object: WithFields and ExceptFields choose which columns to copy, then
 * Into copies them onto an existing record, or AsPegasusWebXchangePwxOrderDetail copies them onto
 * a new one.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Pegasus Web Xchange orders Line Items Record
    /// </summary>
    [Table("zwximsdd")]
    public class PegasusWebXchangePwxOrderDetail : CoreModelClass
    {
        // Members

        #region EntityMemberDefinitions

        [Column("zsd_parent")]
        [Display(Name = "Parent ID")]
        public virtual int ParentId { get; set; }

        /// <summary>
        /// Obsolete with error set to true makes any code that reads or writes this name fail to
        /// compile, and NotMapped keeps it out of the table, so only ParentId carries the
        /// zsd_parent column; every underscore-named twin below follows the same rule.
        /// </summary>
        [NotMapped]
        [System.Obsolete("Use property 'ParentId' instead.", true)]
        public virtual int _zsd_parent { get; set; }

        [Column("zsd_doc")]
        [Display(Name = "Document number")]
        public virtual string DocumentNumber { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'DocumentNumber' instead.", true)]
        public virtual string _zsd_doc { get; set; }

        [Column("zsd_stock")]
        [Display(Name = "Stock reference")]
        public virtual string StockReference { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _zsd_stock { get; set; }

        [Column("zsd_desc")]
        [Display(Name = "Stock description")]
        public virtual string StockDescription { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'StockDescription' instead.", true)]
        public virtual string _zsd_desc { get; set; }

        // Base UOM Quantity = Line Quantity * Factor
        [Column("zsd_quan")]
        [Display(Name = "Line quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineQuantity { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'LineQuantity' instead.", true)]
        public virtual decimal _zsd_quan { get; set; }

        /// <summary>
        /// QTDPS : Quantity decminals (max dp)
        /// </summary>
        [Column("zsd_qtdps")]
        [Display(Name = "Quantity decimals")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityDecimals { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'QuantityDecimals' instead.", true)]
        public virtual decimal _zsd_qtdps { get; set; }

        /// <summary>
        /// PRICE : Unit Net Value, excl VAT
        /// </summary>
        [Column("zsd_price")]
        [Display(Name = "Item price")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ItemPrice { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'ItemPrice' instead.", true)]
        public virtual decimal _zsd_price { get; set; }

        /// <summary>
        /// PRDPS : Price Decimals (max dp)
        /// </summary>
        [Column("zsd_prdps")]
        [Display(Name = "Price decimals")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PriceDecimals { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'PriceDecimals' instead.", true)]
        public virtual decimal _zsd_prdps { get; set; }

        /// <summary>
        /// EXCVAT : Total Net Value excluce VAT
        /// </summary>
        [Column("zsd_excvat")]
        [Display(Name = "Total exc. VAT")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalExcVat { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'TotalExcVat' instead.", true)]
        public virtual decimal _zsd_excvat { get; set; }

        /// <summary>
        /// VALDPS: Total (row) value (excl VAT) decimals (max dp)
        /// </summary>
        [Column("zsd_valdps")]
        [Display(Name = "Line val. decimals")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineValDecimals { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'LineValDecimals' instead.", true)]
        public virtual decimal _zsd_valdps { get; set; }

        /// <summary>
        ///  POVR : PRICE OVERRIDEN INDICATOR Y-es / N-o (SN: IF MOBYPRICEOVERRIDES YES - ALLOW OVERRIDE, NO - FIXED)
        /// </summary>
        [Column("zsd_povr")]
        [Display(Name = "Price override")]
        public virtual bool PriceOverride { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'PriceOverride' instead.", true)]
        public virtual bool _zsd_povr { get; set; }
        /// <summary>
        /// DOVR : DISCOUNT % OVERRIDEN INDICATOR Y-es / N-o (SN: IF MOBYDISCOUNTSOVERRIDE YES - ALLOW OVERRIDE, NO - FIXED)
        /// </summary>

        [Column("zsd_dovr")]
        [Display(Name = "Disc. override")]
        public virtual bool DiscountOverride { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'DiscountOverride' instead.", true)]
        public virtual bool _zsd_dovr { get; set; }

        /// <summary>
        /// CreationDate is a nullable column that is separate from the required RecordCreationDate;
        /// CopyRecord copies this one but never RecordCreationDate.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation date")]
        public virtual global::System.DateTime? CreationDate { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual global::System.DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// FACTOR : TO CONVERT THE ORDER UOM TO THE STOCK UOM
        /// </summary>
        [Column("zsd_factor")]
        [Display(Name = "Factor")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Factor { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'Factor' instead.", true)]
        public virtual decimal _zsd_factor { get; set; }

        /// <summary>
        /// Date record created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordCreationDate { get; set; }
 
        [NotMapped]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual global::System.DateTime _datecreated { get; set; }

        /// <summary>
        /// Date record last modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual global::System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Record status
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #endregion EntityMemberDefinitions

        // Links
        #region EntityLinkDefinitions

        [Display(Name = "PWX Order Header")]
        public virtual PegasusWebXchangePwxOrderHeader PegasusWebXchangePwxOrderHeader { get; set; }

        #endregion EntityLinkDefinitions

        // Resolvers
        #region EntityResolverDefinitions

        #endregion EntityResolverDefinitions

        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Decodes the stored short by comparing it to local constants: 1 gives Active, 2 gives
            // Deleted and 3 gives Transaction, and any other stored value, such as 0 on a record
            // built with the parameterless constructor, gives UnknownType.
            get
            {
                short active = 1;
                short deleted = 2;
                short transactionState = 3;
                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active (writes 1) and Deleted (writes 2) change the stored value, and any other
            // enum value leaves RecordStatus as it was. For example, if RecordStatus is 1 and
            // Transaction is assigned, RecordStatus stays 1 and the getter still returns Active.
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

        /// <summary>
        /// Get the name of the record class as a string
        /// </summary>
        /// <returns>String</returns>
        public override string GetTableName() { return PegasusWebXchangePwxOrderDetail.GetDatabaseTableName(); }

        /// <summary>
        /// Get the name of the database table used to store this record
        /// </summary>
        /// <returns>String</returns>
        public static string GetDatabaseTableName()
        {
            // Returns the same name as the Table attribute on the class, and GetTableName forwards
            // here, so the two must be changed together.
            return "zwximsdd";
        }

        /// <summary>
        /// Leaves ParentContext unset, the strings null, the dates at their default and
        /// RecordStatus 0 (UnknownType), and does not assign RecordId.
        /// </summary>
        public PegasusWebXchangePwxOrderDetail()
        { }

        /// <summary>
        /// The context is stored first, then defaults are filled in, then an id is assigned. With
        /// both flags false the record only has its context, and the remaining state is the same as
        /// with the parameterless constructor.
        /// </summary>
        public PegasusWebXchangePwxOrderDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                this.SetDefaultValues();
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Set the default values for the record's members
        /// </summary>
        public void SetDefaultValues()
        {
            // Strings start as empty strings rather than null. Numeric and bool columns keep their
            // type defaults, and CreationDate stays null.
            this.DocumentNumber = "";
            this.StockReference = "";
            this.StockDescription = "";
            // Both audit dates come from the base class's Now(), and the status is set to 1, which
            // RecordStatusType reads as Active.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Set a new unique record id for the primary key
        /// </summary>
        public void SetNewRecordId()
        {
            // Assigns whatever the base class's NewId() returns, replacing any RecordId the record
            // already holds.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Start copying this record's fields into another record
        /// </summary>
        /// <returns>Copy request for this record</returns>
        public PegasusWebXchangePwxOrderDetailCopyRecordRequest CopyRecord()
        {
            // Every call builds a fresh request around this record with empty include and exclude
            // lists, so calling Into or AsPegasusWebXchangePwxOrderDetail straight away copies
            // every field named in Fields.
            return new PegasusWebXchangePwxOrderDetailCopyRecordRequest(this);
        }

        /// <summary>
        /// Object used as a parameter for CopyRecord method in the 'PegasusWebXchangePwxOrderDetail' class.
        /// </summary>
        public class PegasusWebXchangePwxOrderDetailCopyRecordRequest
        {
            /// <summary>
            /// The record that values are read from; the target passed to Into or created by
            /// AsPegasusWebXchangePwxOrderDetail is written to.
            /// </summary>
            private PegasusWebXchangePwxOrderDetail ParentEntity { get; set; }

            private PegasusWebXchangePwxOrderDetail TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty IncludedFields means that all fields qualify, and ExcludedFields then
            /// removes fields from that set.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PegasusWebXchangePwxOrderDetailCopyRecordRequest(PegasusWebXchangePwxOrderDetail entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the whole include list instead of adding to it, and the first argument ends
            /// up last. For example, calling WithFields(Factor) and then WithFields(ItemPrice,
            /// LineQuantity) leaves the list as LineQuantity, ItemPrice.
            /// </summary>
            public PegasusWebXchangePwxOrderDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Like WithFields, this replaces the exclude list, so only the most recent call's
            /// fields are excluded.
            /// </summary>
            public PegasusWebXchangePwxOrderDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied only when it is not excluded and either the include list is empty
            /// or it names that field, so an exclusion wins over an inclusion. Fields that are not
            /// copied keep the target's existing values, and RecordId, both audit dates,
            /// ParentContext and the header link are never touched.
            /// </summary>
            public void Into(PegasusWebXchangePwxOrderDetail template)
            {
                // Example: WithFields(ItemPrice, Factor) followed by ExceptFields(ItemPrice)
                // copies only Factor. ExceptFields(Factor) on its own copies every field except
                // Factor.
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = this.ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.DiscountOverride) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountOverride)))
                    template.DiscountOverride = this.ParentEntity.DiscountOverride;
                if (!ExcludedFields.Contains(Fields.DocumentNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentNumber)))
                    template.DocumentNumber = this.ParentEntity.DocumentNumber;
                if (!ExcludedFields.Contains(Fields.Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Factor)))
                    template.Factor = this.ParentEntity.Factor;
                if (!ExcludedFields.Contains(Fields.ItemPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemPrice)))
                    template.ItemPrice = this.ParentEntity.ItemPrice;
                if (!ExcludedFields.Contains(Fields.LineQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineQuantity)))
                    template.LineQuantity = this.ParentEntity.LineQuantity;
                if (!ExcludedFields.Contains(Fields.LineValDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineValDecimals)))
                    template.LineValDecimals = this.ParentEntity.LineValDecimals;
                if (!ExcludedFields.Contains(Fields.ParentId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ParentId)))
                    template.ParentId = this.ParentEntity.ParentId;
                if (!ExcludedFields.Contains(Fields.PriceDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriceDecimals)))
                    template.PriceDecimals = this.ParentEntity.PriceDecimals;
                if (!ExcludedFields.Contains(Fields.PriceOverride) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriceOverride)))
                    template.PriceOverride = this.ParentEntity.PriceOverride;
                if (!ExcludedFields.Contains(Fields.QuantityDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityDecimals)))
                    template.QuantityDecimals = this.ParentEntity.QuantityDecimals;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.StockDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockDescription)))
                    template.StockDescription = this.ParentEntity.StockDescription;
                if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
                    template.StockReference = this.ParentEntity.StockReference;
                if (!ExcludedFields.Contains(Fields.TotalExcVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalExcVat)))
                    template.TotalExcVat = this.ParentEntity.TotalExcVat;
            }

            public PegasusWebXchangePwxOrderDetail AsPegasusWebXchangePwxOrderDetail()
            {
                // With a context, the new record comes from the context's
                // GetNewPegasusWebXchangePwxOrderDetail(false, true). Without one, the
                // parameterless constructor is used, so there are no defaults, no new id and no
                // context.
                PegasusWebXchangePwxOrderDetail template = null;
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPegasusWebXchangePwxOrderDetail(false, true);
                else
                    template = new PegasusWebXchangePwxOrderDetail();

                // Copying runs after the new record is created, so any value it starts with is
                // overwritten for each selected field.
                this.Into(template);
                return template;
            }
        }

        /// <summary>
        /// Fields of the record class
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// These are the only names WithFields, ExceptFields and Into recognise. A new column
            /// is copied only if it gets both an entry here and a matching branch in Into.
            /// </summary>
            CreationDate,
            DiscountOverride,
            DocumentNumber,
            Factor,
            ItemPrice,
            LineQuantity,
            LineValDecimals,
            ParentId,
            PriceDecimals,
            PriceOverride,
            QuantityDecimals,
            RecordStatus,
            StockDescription,
            StockReference,
            TotalExcVat
        }
    }
}
