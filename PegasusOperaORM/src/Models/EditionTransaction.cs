/*
 * Maps one row of the litran table onto an object whose decimal, string, bool and date properties
 * are each tied to a column by a Column attribute. Each property is paired with a hidden alias
 * named after the raw column, and any use of an alias is a compile error. The context constructor
 * can blank every text column, stamp both record dates, set the status to 1 and assign a fresh
 * RecordId, in that order. CopyRecord opens a nested request that holds a reference to the source
 * row. WithFields and ExceptFields narrow which Fields members travel, and Into or
 * AsEditionTransaction writes them onto a target row. RecordStatusType translates the stored short
 * status to and from an enum.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name appears three times: in this attribute, in GetTableName and in
    /// GetDatabaseTableName. Renaming the table means changing all three together, or the mapping
    /// and the name lookups will disagree.
    /// </summary>
    [Table("litran")]
    public class EditionTransaction : CoreModelClass
    {
        #region Model Boilerplate
        /// <summary>
        /// This override lets code that holds only a CoreModelClass reference get this table's name
        /// through the virtual call. It returns the same literal as the static method below.
        /// </summary>
        public override string GetTableName()
        {
            return "litran";
        }

        /// <summary>
        /// This static twin serves callers that have the type but no instance. It must return
        /// exactly the same text as GetTableName and the Table attribute.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "litran";
        }

        /// <summary>
        /// The bare constructor sets nothing. Strings stay null, decimals zero, bools false,
        /// nullable dates null and the two audit dates DateTime.MinValue. RecordStatus stays 0, so
        /// RecordStatusType reads UnknownType. ParentContext also stays unset, so a copy request
        /// made from such a row falls back to the plain constructor in AsEditionTransaction.
        /// </summary>
        public EditionTransaction()
        {
           
        }

        /// <summary>
        /// ParentContext is stored before either flag is acted on, and the two flags are
        /// independent. Passing false for both gives a row like the bare constructor except for the
        /// context. Passing only setRecordNewId gives an identity but leaves every string null.
        /// </summary>
        public EditionTransaction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Only the string columns and the three audit fields are assigned here. Decimal columns
        /// stay 0, bool columns stay false, and the nullable dates such as Date, DueDate and
        /// DateInvoiced stay null. Calling this on a loaded row overwrites its text and its
        /// creation date.
        /// </summary>
        public void SetDefaultValues()
        {
            // Each text column gets the empty string rather than null, so comparisons and
            // concatenation on a fresh row see a value. A property added later must be added to
            // this list to get the same treatment.
            DocumentNumber = "";
            StockReference = "";
            Description = "";
            AnalysisCode = "";
            VatCode = "";
            Status = "";
            Memo = "";
            DeliveryNote = "";
            InvoiceNumber = "";
            ExtraReference = "";
            CurrencyCode = "";
            Mark = "";
            DeliveryTerms = "";
            NatureOfTransaction = "";
            ModeOfTransport = "";
            CommodityCode = "";
            OriginCountryCode = "";
            VatCodeType = "";
            JobNumber = "";
            Phase = "";
            CostCode = "";
            JobLineNumber = "";
            BatchSerialNos = "";
            UniqueReference = "";
            LineWarehouseReference = "";
            JobCostingCodePop = "";

            // Both audit stamps come from separate Now() calls on the base class. Status 1 is the
            // value that RecordStatusType reads back as Active.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// This overwrites RecordId with whatever NewId returns, even if the row already had an
        /// identity. Callers that copy a row and want a distinct record call it after the copy.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied yet; the request only keeps a reference to this row. Values are read
        /// when Into runs, so edits made to this row between CopyRecord and Into are carried into
        /// the target.
        /// </summary>
        public EditionTransactionCopyRecordRequest CopyRecord()
        {
            return new EditionTransactionCopyRecordRequest(this);
        }

        /// <summary>
        /// Each member names a property that Into can copy. RecordId, RecordCreationDate and
        /// RecordLastModifiedDate have no member, so Into never touches them and a target keeps its
        /// own identity and stamps. A new column needs a member here and a matching line in Into,
        /// or copies will silently skip it.
        /// </summary>
        public enum Fields
        {
            AnalysisCode,
            BatchSerialNos,
            CommodityCode,
            CostCode,
            CostPrice,
            CurrencyCode,
            Date,
            DateAllocated,
            DateDelivered,
            DateInvoiced,
            DatePickedSop,
            DeliveryNote,
            DeliveryTerms,
            Description,
            Discount,
            DiscountAmount,
            DocumentNumber,
            DueDate,
            ExtraDate,
            ExtraReference,
            ForeignDecimalPlaces,
            ForeignMultiply,
            ForeignRate,
            FromCosting,
            GoodsValue,
            InvoiceNumber,
            ItemPrice,
            JobCostingCodePop,
            JobLineNumber,
            JobNumber,
            LineQuantity,
            LineValue,
            LineWarehouseReference,
            Mark,
            Memo,
            ModeOfTransport,
            NatureOfTransaction,
            NetMassEqualsMultiply,
            NetMassPerUnit,
            OriginalQuantity,
            OriginCountryCode,
            OverallDiscount,
            OverallDiscountAmount,
            Phase,
            Priority,
            QuantityAlloc,
            QuantityDelivrd,
            QuantityInvcd,
            QuantityOver,
            QuantityPickedSop,
            RecordNumber,
            RecordStatus,
            Settlement1Discount,
            Settlement2Discount,
            SettlementDiscount,
            Status,
            StockReference,
            SuppUnits,
            UniqueReference,
            VatAmount,
            VatCode,
            VatCodeType,
            VatRate,
        }
        #endregion Model Boilerplate

        /// <summary>
        /// This is a small builder. The include and exclude lists start empty, and with both empty
        /// Into copies every Fields member.
        /// </summary>
        public class EditionTransactionCopyRecordRequest
        {
            /// <summary>
            /// An empty IncludedFields means all fields. A non-empty list restricts the copy to its
            /// members. ExcludedFields is checked first and always wins over an inclusion.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            EditionTransaction ParentEntity { get; set; }
            EditionTransaction TemplateSalesAccount { get; set; }

            public EditionTransactionCopyRecordRequest(EditionTransaction entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the list rather than adding to it.
            /// WithFields(Memo).WithFields(Date) copies only Date. The required first argument
            /// guarantees at least one field. Duplicates do no harm because Into only tests
            /// membership.
            /// </summary>
            public EditionTransactionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// This replaces the list in the same way as WithFields. ExceptFields(Date) after
            /// ExceptFields(Memo) excludes only Date, so Memo is copied again.
            /// </summary>
            public EditionTransactionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Every line applies one rule: copy when the field is not excluded and the include
            /// list is empty or contains it. Trace for WithFields(Memo, Date).ExceptFields(Date):
            /// Memo passes both tests, Date fails the exclusion, and AnalysisCode fails inclusion
            /// because the list is non-empty. Only Memo is copied. Matching values on the target
            /// are overwritten, and unmatched ones are left as they were.
            /// </summary>
            public void Into(EditionTransaction template)
            {
                // The same two-part test repeats for each Fields member in enum order. A copy line
                // added for a new column should keep the exclusion check first so that excluded
                // fields stay untouched.
                if (!ExcludedFields.Contains(Fields.AnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisCode))) template.AnalysisCode = ParentEntity.AnalysisCode;
                if (!ExcludedFields.Contains(Fields.BatchSerialNos) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchSerialNos))) template.BatchSerialNos = ParentEntity.BatchSerialNos;
                if (!ExcludedFields.Contains(Fields.CommodityCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommodityCode))) template.CommodityCode = ParentEntity.CommodityCode;
                if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode))) template.CostCode = ParentEntity.CostCode;
                if (!ExcludedFields.Contains(Fields.CostPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostPrice))) template.CostPrice = ParentEntity.CostPrice;
                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.DateAllocated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateAllocated))) template.DateAllocated = ParentEntity.DateAllocated;
                if (!ExcludedFields.Contains(Fields.DateDelivered) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateDelivered))) template.DateDelivered = ParentEntity.DateDelivered;
                if (!ExcludedFields.Contains(Fields.DateInvoiced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateInvoiced))) template.DateInvoiced = ParentEntity.DateInvoiced;
                if (!ExcludedFields.Contains(Fields.DatePickedSop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DatePickedSop))) template.DatePickedSop = ParentEntity.DatePickedSop;
                if (!ExcludedFields.Contains(Fields.DeliveryNote) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryNote))) template.DeliveryNote = ParentEntity.DeliveryNote;
                if (!ExcludedFields.Contains(Fields.DeliveryTerms) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryTerms))) template.DeliveryTerms = ParentEntity.DeliveryTerms;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Discount))) template.Discount = ParentEntity.Discount;
                if (!ExcludedFields.Contains(Fields.DiscountAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountAmount))) template.DiscountAmount = ParentEntity.DiscountAmount;
                if (!ExcludedFields.Contains(Fields.DocumentNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentNumber))) template.DocumentNumber = ParentEntity.DocumentNumber;
                if (!ExcludedFields.Contains(Fields.DueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDate))) template.DueDate = ParentEntity.DueDate;
                if (!ExcludedFields.Contains(Fields.ExtraDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtraDate))) template.ExtraDate = ParentEntity.ExtraDate;
                if (!ExcludedFields.Contains(Fields.ExtraReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtraReference))) template.ExtraReference = ParentEntity.ExtraReference;
                if (!ExcludedFields.Contains(Fields.ForeignDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDecimalPlaces))) template.ForeignDecimalPlaces = ParentEntity.ForeignDecimalPlaces;
                if (!ExcludedFields.Contains(Fields.ForeignMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignMultiply))) template.ForeignMultiply = ParentEntity.ForeignMultiply;
                if (!ExcludedFields.Contains(Fields.ForeignRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignRate))) template.ForeignRate = ParentEntity.ForeignRate;
                if (!ExcludedFields.Contains(Fields.FromCosting) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromCosting))) template.FromCosting = ParentEntity.FromCosting;
                if (!ExcludedFields.Contains(Fields.GoodsValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GoodsValue))) template.GoodsValue = ParentEntity.GoodsValue;
                if (!ExcludedFields.Contains(Fields.InvoiceNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceNumber))) template.InvoiceNumber = ParentEntity.InvoiceNumber;
                if (!ExcludedFields.Contains(Fields.ItemPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemPrice))) template.ItemPrice = ParentEntity.ItemPrice;
                if (!ExcludedFields.Contains(Fields.JobCostingCodePop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobCostingCodePop))) template.JobCostingCodePop = ParentEntity.JobCostingCodePop;
                if (!ExcludedFields.Contains(Fields.JobLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineNumber))) template.JobLineNumber = ParentEntity.JobLineNumber;
                if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber))) template.JobNumber = ParentEntity.JobNumber;
                // Quantities and values are copied as plain decimals. Nothing here recomputes
                // LineValue, GoodsValue or VatAmount from LineQuantity, ItemPrice or VatRate, so a
                // partial copy can leave them mutually inconsistent.
                if (!ExcludedFields.Contains(Fields.LineQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineQuantity))) template.LineQuantity = ParentEntity.LineQuantity;
                if (!ExcludedFields.Contains(Fields.LineValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineValue))) template.LineValue = ParentEntity.LineValue;
                if (!ExcludedFields.Contains(Fields.LineWarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineWarehouseReference))) template.LineWarehouseReference = ParentEntity.LineWarehouseReference;
                if (!ExcludedFields.Contains(Fields.Mark) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Mark))) template.Mark = ParentEntity.Mark;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.ModeOfTransport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModeOfTransport))) template.ModeOfTransport = ParentEntity.ModeOfTransport;
                if (!ExcludedFields.Contains(Fields.NatureOfTransaction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NatureOfTransaction))) template.NatureOfTransaction = ParentEntity.NatureOfTransaction;
                if (!ExcludedFields.Contains(Fields.NetMassEqualsMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetMassEqualsMultiply))) template.NetMassEqualsMultiply = ParentEntity.NetMassEqualsMultiply;
                if (!ExcludedFields.Contains(Fields.NetMassPerUnit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetMassPerUnit))) template.NetMassPerUnit = ParentEntity.NetMassPerUnit;
                if (!ExcludedFields.Contains(Fields.OriginalQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalQuantity))) template.OriginalQuantity = ParentEntity.OriginalQuantity;
                if (!ExcludedFields.Contains(Fields.OriginCountryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginCountryCode))) template.OriginCountryCode = ParentEntity.OriginCountryCode;
                if (!ExcludedFields.Contains(Fields.OverallDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscount))) template.OverallDiscount = ParentEntity.OverallDiscount;
                if (!ExcludedFields.Contains(Fields.OverallDiscountAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscountAmount))) template.OverallDiscountAmount = ParentEntity.OverallDiscountAmount;
                if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase))) template.Phase = ParentEntity.Phase;
                if (!ExcludedFields.Contains(Fields.Priority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Priority))) template.Priority = ParentEntity.Priority;
                if (!ExcludedFields.Contains(Fields.QuantityAlloc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityAlloc))) template.QuantityAlloc = ParentEntity.QuantityAlloc;
                if (!ExcludedFields.Contains(Fields.QuantityDelivrd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityDelivrd))) template.QuantityDelivrd = ParentEntity.QuantityDelivrd;
                if (!ExcludedFields.Contains(Fields.QuantityInvcd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityInvcd))) template.QuantityInvcd = ParentEntity.QuantityInvcd;
                if (!ExcludedFields.Contains(Fields.QuantityOver) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityOver))) template.QuantityOver = ParentEntity.QuantityOver;
                if (!ExcludedFields.Contains(Fields.QuantityPickedSop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityPickedSop))) template.QuantityPickedSop = ParentEntity.QuantityPickedSop;
                // RecordNumber is copied like any other field unless excluded, so a default copy
                // carries the source's RecordNumber into the target.
                if (!ExcludedFields.Contains(Fields.RecordNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordNumber))) template.RecordNumber = ParentEntity.RecordNumber;
                // RecordStatus is copied too, replacing the 1 that SetDefaultValues may have set.
                // Copying a row stored with status 2 yields a target whose RecordStatusType reads
                // Deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Settlement1Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement1Discount))) template.Settlement1Discount = ParentEntity.Settlement1Discount;
                if (!ExcludedFields.Contains(Fields.Settlement2Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement2Discount))) template.Settlement2Discount = ParentEntity.Settlement2Discount;
                if (!ExcludedFields.Contains(Fields.SettlementDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscount))) template.SettlementDiscount = ParentEntity.SettlementDiscount;
                if (!ExcludedFields.Contains(Fields.Status) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Status))) template.Status = ParentEntity.Status;
                if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference))) template.StockReference = ParentEntity.StockReference;
                if (!ExcludedFields.Contains(Fields.SuppUnits) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppUnits))) template.SuppUnits = ParentEntity.SuppUnits;
                // UniqueReference also travels by default. Callers that need a different value on
                // the target must exclude it or reassign it afterwards.
                if (!ExcludedFields.Contains(Fields.UniqueReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueReference))) template.UniqueReference = ParentEntity.UniqueReference;
                if (!ExcludedFields.Contains(Fields.VatAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatAmount))) template.VatAmount = ParentEntity.VatAmount;
                if (!ExcludedFields.Contains(Fields.VatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatCode))) template.VatCode = ParentEntity.VatCode;
                if (!ExcludedFields.Contains(Fields.VatCodeType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatCodeType))) template.VatCodeType = ParentEntity.VatCodeType;
                // If the filters let no field through, the template is never touched. Otherwise a
                // null template fails on the first assignment that passes its test.
                if (!ExcludedFields.Contains(Fields.VatRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatRate))) template.VatRate = ParentEntity.VatRate;
            }

            /// <summary>
            /// This builds a target row and fills it through Into, so the same include and exclude
            /// rules apply as for an explicit Into call.
            /// </summary>
            public EditionTransaction AsEditionTransaction()
            {
                EditionTransaction result;
                // With a context, ParentContext is cast to CompanyDatabase and its
                // GetNewEditionTransaction factory is called with false and true; any other
                // context type makes the cast throw InvalidCastException. Without a context, the
                // bare constructor is used, so fields outside the copied set stay null or zero and
                // no RecordId is assigned here.
                if (ParentEntity.ParentContext != null) result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewEditionTransaction(false,true);
                else result = new EditionTransaction();

                // Into runs after the target is created, so copied values override anything the
                // factory placed on the new row.
                Into(result);
                return result;
            }
        }


        /// <summary>
        /// Every mapped property follows this pattern: a Column attribute naming the litran column,
        /// a Display label, and for most decimals a Range attribute.
        /// </summary>
        [Column("lt_doc")]
        [Display(Name = "Document")]
        public virtual string DocumentNumber { get; set; }
        /// <summary>
        /// NotMapped keeps this alias out of the table. Obsolete with error set to true turns any
        /// reference into a compile error whose message names DocumentNumber. Every column below
        /// repeats this pairing.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DocumentNumber' instead.", true)]
        public virtual string _lt_doc { get; set; }

        [Column("lt_stock")]
        [Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _lt_stock { get; set; }

        [Column("lt_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _lt_desc { get; set; }

        [Column("lt_anal")]
        [Display(Name = "Analysis Code")]
        public virtual string AnalysisCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AnalysisCode' instead.", true)]
        public virtual string _lt_anal { get; set; }

        /// <summary>
        /// Range bounds are given as text and parsed as decimal when a DataAnnotations validator
        /// runs. The lower bound has one digit fewer than the upper: -100000000 fails and 999999999
        /// passes. The setter itself does not check.
        /// </summary>
        [Column("lt_quan")]
        [Display(Name = "Line Quantity")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LineQuantity' instead.", true)]
        public virtual decimal _lt_quan { get; set; }

        /// <summary>
        /// ItemPrice has the same bounds as LineQuantity, so -99999999 is the most negative price
        /// that validates.
        /// </summary>
        [Column("lt_price")]
        [Display(Name = "Item Price")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ItemPrice { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ItemPrice' instead.", true)]
        public virtual decimal _lt_price { get; set; }

        /// <summary>
        /// Discount has a narrower window of -9999 to 99999. 100000 fails, while 99999.5 also fails
        /// because it exceeds the upper bound.
        /// </summary>
        [Column("lt_disc")]
        [Display(Name = "Disc.")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Discount { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Discount' instead.", true)]
        public virtual decimal _lt_disc { get; set; }

        /// <summary>
        /// VatCode is blanked by SetDefaultValues and copied independently of VatRate and
        /// VatCodeType, so the three can be copied separately with WithFields.
        /// </summary>
        [Column("lt_vat")]
        [Display(Name = "VAT Code")]
        public virtual string VatCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VatCode' instead.", true)]
        public virtual string _lt_vat { get; set; }

        [Column("lt_lineval")]
        [Display(Name = "Line Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LineValue' instead.", true)]
        public virtual decimal _lt_lineval { get; set; }

        /// <summary>
        /// Bool columns are not touched by SetDefaultValues, so a new row starts with false here.
        /// </summary>
        [Column("lt_sdisc")]
        [Display(Name = "Sett. Disc")]
        public virtual bool SettlementDiscount { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SettlementDiscount' instead.", true)]
        public virtual bool _lt_sdisc { get; set; }

        [Column("lt_odisc")]
        [Display(Name = "Overall Disc")]
        public virtual bool OverallDiscount { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual bool _lt_odisc { get; set; }

        [Column("lt_status")]
        [Display(Name = "Status")]
        public virtual string Status { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Status' instead.", true)]
        public virtual string _lt_status { get; set; }

        /// <summary>
        /// Nullable dates stay null on a new row. Into copies null across as well, so a copied
        /// target can lose a date it already had.
        /// </summary>
        [Column("lt_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _lt_date { get; set; }

        /// <summary>
        /// RecordNumber is a validated decimal in the range -999999 to 9999999. It is separate from
        /// RecordId, which SetNewRecordId assigns.
        /// </summary>
        [Column("lt_recno")]
        [Display(Name = "Record Number")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordNumber' instead.", true)]
        public virtual decimal _lt_recno { get; set; }

        /// <summary>
        /// GoodsValue is stored, not computed. Nothing in this class derives it from quantity,
        /// price or discounts.
        /// </summary>
        [Column("lt_exvat")]
        [Display(Name = "Goods Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GoodsValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GoodsValue' instead.", true)]
        public virtual decimal _lt_exvat { get; set; }

        [Column("lt_discval")]
        [Display(Name = "Disc. Amount")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DiscountAmount { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DiscountAmount' instead.", true)]
        public virtual decimal _lt_discval { get; set; }

        /// <summary>
        /// Both settlement discount amounts share the common eight-to-nine digit window. They sit
        /// apart from the SettlementDiscount flag, which is a bool.
        /// </summary>
        [Column("lt_sett1")]
        [Display(Name = "Sett.1 Disc.")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement1Discount { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Settlement1Discount' instead.", true)]
        public virtual decimal _lt_sett1 { get; set; }

        [Column("lt_sett2")]
        [Display(Name = "Sett.2 Disc.")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement2Discount { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Settlement2Discount' instead.", true)]
        public virtual decimal _lt_sett2 { get; set; }

        [Column("lt_overall")]
        [Display(Name = "Overall Disc. Amount")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverallDiscountAmount { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OverallDiscountAmount' instead.", true)]
        public virtual decimal _lt_overall { get; set; }

        [Column("lt_vatval")]
        [Display(Name = "VAT Amount")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatAmount { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VatAmount' instead.", true)]
        public virtual decimal _lt_vatval { get; set; }

        /// <summary>
        /// VatRate uses the same -9999 to 99999 window as Discount.
        /// </summary>
        [Column("lt_vatpct")]
        [Display(Name = "VAT Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatRate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VatRate' instead.", true)]
        public virtual decimal _lt_vatpct { get; set; }

        [Column("lt_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _lt_memo { get; set; }

        /// <summary>
        /// CostPrice allows one more digit on each side than the other money columns: -999999999 to
        /// 9999999999.
        /// </summary>
        [Column("lt_cost")]
        [Display(Name = "Cost Price")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostPrice { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CostPrice' instead.", true)]
        public virtual decimal _lt_cost { get; set; }

        /// <summary>
        /// Priority is a decimal limited to 0 through 9. Range checks magnitude only, so 4.5
        /// validates while 10 and -1 fail.
        /// </summary>
        [Column("lt_priorty")]
        [Display(Name = "Priority")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Priority { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Priority' instead.", true)]
        public virtual decimal _lt_priorty { get; set; }

        /// <summary>
        /// DueDate stays null unless set, whether the row comes from SetDefaultValues or from the
        /// bare constructor.
        /// </summary>
        [Column("lt_due")]
        [Display(Name = "Due Date")]
        public virtual DateTime? DueDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DueDate' instead.", true)]
        public virtual DateTime? _lt_due { get; set; }

        /// <summary>
        /// Each progress quantity from here on is paired with a nullable date column, and each is
        /// copied independently by Into.
        /// </summary>
        [Column("lt_qtyallc")]
        [Display(Name = "Quantity Alloc.")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityAlloc { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityAlloc' instead.", true)]
        public virtual decimal _lt_qtyallc { get; set; }

        [Column("lt_dteallc")]
        [Display(Name = "Date Allocated")]
        public virtual DateTime? DateAllocated { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DateAllocated' instead.", true)]
        public virtual DateTime? _lt_dteallc { get; set; }

        [Column("lt_qtypick")]
        [Display(Name = "Quantity Picked SOP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityPickedSop { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityPickedSop' instead.", true)]
        public virtual decimal _lt_qtypick { get; set; }

        [Column("lt_dtepick")]
        [Display(Name = "Date Picked SOP")]
        public virtual DateTime? DatePickedSop { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DatePickedSop' instead.", true)]
        public virtual DateTime? _lt_dtepick { get; set; }

        [Column("lt_qtydelv")]
        [Display(Name = "Quantity Delivrd")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityDelivrd { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityDelivrd' instead.", true)]
        public virtual decimal _lt_qtydelv { get; set; }

        [Column("lt_dtedelv")]
        [Display(Name = "Date Delivered")]
        public virtual DateTime? DateDelivered { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DateDelivered' instead.", true)]
        public virtual DateTime? _lt_dtedelv { get; set; }

        [Column("lt_numdelv")]
        [Display(Name = "Delivery Note")]
        public virtual string DeliveryNote { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DeliveryNote' instead.", true)]
        public virtual string _lt_numdelv { get; set; }

        [Column("lt_qtyinv")]
        [Display(Name = "Quantity Invcd")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityInvcd { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityInvcd' instead.", true)]
        public virtual decimal _lt_qtyinv { get; set; }

        [Column("lt_dteinv")]
        [Display(Name = "Date Invoiced")]
        public virtual DateTime? DateInvoiced { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DateInvoiced' instead.", true)]
        public virtual DateTime? _lt_dteinv { get; set; }

        [Column("lt_numinv")]
        [Display(Name = "Invoice Number")]
        public virtual string InvoiceNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'InvoiceNumber' instead.", true)]
        public virtual string _lt_numinv { get; set; }

        [Column("lt_exdate")]
        [Display(Name = "Extra Date")]
        public virtual DateTime? ExtraDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ExtraDate' instead.", true)]
        public virtual DateTime? _lt_exdate { get; set; }

        [Column("lt_exref")]
        [Display(Name = "Extra Reference")]
        public virtual string ExtraReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ExtraReference' instead.", true)]
        public virtual string _lt_exref { get; set; }

        [Column("lt_fcurr")]
        [Display(Name = "F.Currency")]
        public virtual string CurrencyCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _lt_fcurr { get; set; }

        /// <summary>
        /// ForeignRate has the widest window in the class: -9999999999 to 99999999999.
        /// </summary>
        [Column("lt_fcrate")]
        [Display(Name = "F.Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignRate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignRate' instead.", true)]
        public virtual decimal _lt_fcrate { get; set; }

        /// <summary>
        /// ForeignDecimalPlaces is limited to 0 through 9, like Priority. It is stored as a
        /// decimal, so fractional values within the range still validate.
        /// </summary>
        [Column("lt_fcdec")]
        [Display(Name = "F.Decimal Places")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignDecimalPlaces { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignDecimalPlaces' instead.", true)]
        public virtual decimal _lt_fcdec { get; set; }

        [Column("lt_mark")]
        [Display(Name = "Mark")]
        public virtual string Mark { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Mark' instead.", true)]
        public virtual string _lt_mark { get; set; }

        [Column("lt_delt")]
        [Display(Name = "Delivery Terms")]
        public virtual string DeliveryTerms { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DeliveryTerms' instead.", true)]
        public virtual string _lt_delt { get; set; }

        [Column("lt_ntrn")]
        [Display(Name = "Nature of Transact.")]
        public virtual string NatureOfTransaction { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NatureOfTransaction' instead.", true)]
        public virtual string _lt_ntrn { get; set; }

        [Column("lt_mtrn")]
        [Display(Name = "Mode of Transport")]
        public virtual string ModeOfTransport { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ModeOfTransport' instead.", true)]
        public virtual string _lt_mtrn { get; set; }

        [Column("lt_comcode")]
        [Display(Name = "Commodity Code")]
        public virtual string CommodityCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CommodityCode' instead.", true)]
        public virtual string _lt_comcode { get; set; }

        /// <summary>
        /// SuppUnits and NetMassPerUnit share a -9999999 to 99999999 window.
        /// </summary>
        [Column("lt_supunit")]
        [Display(Name = "Supp. Units")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SuppUnits { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SuppUnits' instead.", true)]
        public virtual decimal _lt_supunit { get; set; }

        [Column("lt_cntorig")]
        [Display(Name = "Origin Country")]
        public virtual string OriginCountryCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OriginCountryCode' instead.", true)]
        public virtual string _lt_cntorig { get; set; }

        [Column("lt_ntmass")]
        [Display(Name = "Net Mass Per Unit")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NetMassPerUnit { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NetMassPerUnit' instead.", true)]
        public virtual decimal _lt_ntmass { get; set; }

        [Column("lt_vattyp")]
        [Display(Name = "VAT Code Type")]
        public virtual string VatCodeType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VatCodeType' instead.", true)]
        public virtual string _lt_vattyp { get; set; }

        /// <summary>
        /// ForeignMultiply is a bool, so it starts false and is copied only as a flag.
        /// </summary>
        [Column("lt_fcmult")]
        [Display(Name = "F.Multiply")]
        public virtual bool ForeignMultiply { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignMultiply' instead.", true)]
        public virtual bool _lt_fcmult { get; set; }

        [Column("lt_jcstdoc")]
        [Display(Name = "Job")]
        public virtual string JobNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual string _lt_jcstdoc { get; set; }

        [Column("lt_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Phase' instead.", true)]
        public virtual string _lt_jphase { get; set; }

        [Column("lt_jccode")]
        [Display(Name = "Cost Code")]
        public virtual string CostCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CostCode' instead.", true)]
        public virtual string _lt_jccode { get; set; }

        [Column("lt_jline")]
        [Display(Name = "Job Line")]
        public virtual string JobLineNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'JobLineNumber' instead.", true)]
        public virtual string _lt_jline { get; set; }

        [Column("lt_btchser")]
        [Display(Name = "Batch/Serial Nos")]
        public virtual string BatchSerialNos { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BatchSerialNos' instead.", true)]
        public virtual string _lt_btchser { get; set; }

        /// <summary>
        /// FromCosting starts false on new rows, like the other bools, because SetDefaultValues
        /// leaves it alone.
        /// </summary>
        [Column("lt_fromjc")]
        [Display(Name = "From Costing")]
        public virtual bool FromCosting { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FromCosting' instead.", true)]
        public virtual bool _lt_fromjc { get; set; }

        [Column("lt_qtyover")]
        [Display(Name = "Quantity Over")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityOver { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityOver' instead.", true)]
        public virtual decimal _lt_qtyover { get; set; }

        /// <summary>
        /// OriginalQuantity uses the same bounds as LineQuantity. Neither is kept in step with the
        /// other by this class.
        /// </summary>
        [Column("lt_qtyorig")]
        [Display(Name = "Original Quantity")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OriginalQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OriginalQuantity' instead.", true)]
        public virtual decimal _lt_qtyorig { get; set; }

        [Column("lt_unique")]
        [Display(Name = "Unique Reference")]
        public virtual string UniqueReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UniqueReference' instead.", true)]
        public virtual string _lt_unique { get; set; }

        [Column("lt_massut")]
        [Display(Name = "Net Mass = Multiply")]
        public virtual bool NetMassEqualsMultiply { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NetMassEqualsMultiply' instead.", true)]
        public virtual bool _lt_massut { get; set; }

        [Column("lt_cwcode")]
        [Display(Name = "Line Warehouse")]
        public virtual string LineWarehouseReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LineWarehouseReference' instead.", true)]
        public virtual string _lt_cwcode { get; set; }

        /// <summary>
        /// This property maps to the column it_pjcode, and its hidden alias is named after that
        /// column in the same way as the others.
        /// </summary>
        [Column("it_pjcode")]
        [Display(Name = "Job Costing Code POP")]
        public virtual string JobCostingCodePop { get; set; }
        [NotMapped]
        [Obsolete("Use property 'JobCostingCodePop' instead.", true)]
        public virtual string _it_pjcode { get; set; }

        /// <summary>
        /// The creation date is non-nullable, so a row made by the bare constructor holds
        /// DateTime.MinValue here. It has no Fields member, so copies keep the target's own value.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// In this class the modification date is assigned only by SetDefaultValues. Nothing here
        /// refreshes it when other properties change.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// The stored status is a short. RecordStatusType below gives 1, 2 and 3 their enum
        /// meanings, and the bare constructor leaves it at 0.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// NotMapped keeps this enum view out of the table. The stored column remains RecordStatus,
        /// and this property only reads and writes it.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Locals stand in for named constants. These are the same numbers that
                // SetDefaultValues and the setter below write.
                short activeStatus = 1;
                short deletedStatus = 2;
                short transactionStatus = 3;
                // Each stored value maps to exactly one enum member. Any value other than 1, 2 or
                // 3 maps to UnknownType, including the 0 of a bare-constructed row.
                if (RecordStatus == activeStatus) return RecordStatusTypes.Active;
                else if (RecordStatus == deletedStatus) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionStatus) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // The setter writes only the two statuses it has cases for and does not touch
            // RecordLastModifiedDate.
            set
            {
                // Only Active and Deleted have cases. Assigning Transaction or UnknownType leaves
                // RecordStatus unchanged: a row at 1 that is set to Transaction still stores 1 and
                // still reads back as Active.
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
