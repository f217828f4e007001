/*
 * Maps rows of the dmcmpet table to an entity keyed by a company id and a contact id. It holds
 * text references, descriptions and notes, an annual quantity, a buy price, three nullable dates
 * and the shared audit columns. The context-aware constructor can apply defaults and then a new
 * record id. CopyRecord starts a chained request in which WithFields and ExceptFields restrict the
 * columns. Into or AsZALTATOCompetitiveProduct then applies those columns to an existing or a
 * newly created entity. RecordStatusType converts between the numeric state column and the
 * RecordStatusTypes enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using DelegateDecompiler;

// This entity represents Opera 3 database table 'dmcmpet' and currently has 16 fields. 
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("dmcmpet")]
    public class ZALTATOCompetitiveProduct : CoreModelClass
    {
        public override string GetTableName() {return "dmcmpet";}
        public static string GetDatabaseTableName() {return "dmcmpet";}
        public ZALTATOCompetitiveProduct() { }
        /// <summary>
        /// The context is kept so AsZALTATOCompetitiveProduct can create copies through it. Defaults
        /// are applied first, then the new id.
        /// </summary>
        public ZALTATOCompetitiveProduct(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if(setDefaultValues)
                SetDefaultValues();
            if(setRecordNewId)
                SetNewRecordId();
        }


        /// <summary>
        /// Every text column starts as an empty string rather than null, both audit dates are
        /// stamped with Now(), and state 1 reads as Active. The numeric columns, both ids and the
        /// nullable dates keep their type defaults of 0 or null.
        /// </summary>
        public void SetDefaultValues()
        {
            CompetitorReference = (string)@"";
            dmcmpetStockReference = (string)@"";
            CompetitorStockReference = (string)@"";
            CompetitorStockDescription = (string)@"";
            dmcmpetReason = (string)@"";
            CompetitorNotes =(string)@"";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short)1;
        }

        /// <summary>
        /// Only RecordId is changed; values set by SetDefaultValues are left alone.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();

        }


#region copy_record

        /// <summary>
        /// CopyRecord is used to create a new version of this entity.
        /// 
        /// Either call Into( template ) to copy into an existing entity, or AsZALTATOCompetitiveProduct() to create a
        /// new instance.
        /// 
        /// Optionally, you can specify a list of fields with WithFields( ... ) to only copy the fields
        /// you've specified. Alternatively, you can also exclude certain fields with ExceptFields( ... ).
        /// </summary>
        public ZALTATOCompetitiveProductCopyRecordRequest CopyRecord() {
            // The request keeps a reference to this entity rather than a snapshot. Column values
            // are therefore read when Into runs, not when CopyRecord is called.
            return new ZALTATOCompetitiveProductCopyRecordRequest(this);
        }

        /// <summary>
        /// Builder for one copy operation; WithFields and ExceptFields return the same instance so
        /// they can be chained.
        /// </summary>
        public class ZALTATOCompetitiveProductCopyRecordRequest
        {
            /// <summary>
            /// The entity whose column values Into reads.
            /// </summary>
            ZALTATOCompetitiveProduct ParentEntity { get; set; }
            ZALTATOCompetitiveProduct TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no include filter, so every column listed in Fields is a
            /// candidate.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Checked before the include list in every copy test, so a field named here is never
            /// copied.
            /// </summary>
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZALTATOCompetitiveProductCopyRecordRequest(ZALTATOCompetitiveProduct entity) {
                ParentEntity = entity;
            }
            /// <summary>
            /// Replaces rather than appends. For example,
            /// WithFields(BuyPrice).WithFields(AnnualQuantity) leaves only AnnualQuantity. The
            /// first argument is added after the params array, which does not affect the Contains
            /// tests.
            /// </summary>
            public ZALTATOCompetitiveProductCopyRecordRequest WithFields( Fields field, params Fields[] fields )
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            
            /// <summary>
            /// Follows the same replacement rule as WithFields, and the first argument guarantees a
            /// non-empty exclusion list.
            /// </summary>
            public ZALTATOCompetitiveProductCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Fourteen columns are tested one by one, each with the same rule: not excluded, and
            /// either no include list or named in it.
            /// </summary>
            public void Into( ZALTATOCompetitiveProduct template ) {
                // For example, with ExceptFields(BuyPrice, CompetitorNotes) and no include list,
                // every line here except those two copies its column. RecordCreationDate,
                // RecordLastModifiedDate and RecordId have no test and keep the target's own
                // values.
                if ( !ExcludedFields.Contains( Fields.AnnualQuantity ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.AnnualQuantity ) ) ) template.AnnualQuantity = ParentEntity.AnnualQuantity;
                if ( !ExcludedFields.Contains( Fields.BuyPrice ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.BuyPrice ) ) ) template.BuyPrice = ParentEntity.BuyPrice;
                if ( !ExcludedFields.Contains( Fields.CompetitorNotes ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.CompetitorNotes ) ) ) template.CompetitorNotes = ParentEntity.CompetitorNotes;
                if ( !ExcludedFields.Contains( Fields.CompetitorReference ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.CompetitorReference ) ) ) template.CompetitorReference = ParentEntity.CompetitorReference;
                if ( !ExcludedFields.Contains( Fields.CompetitorStockDescription ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.CompetitorStockDescription ) ) ) template.CompetitorStockDescription = ParentEntity.CompetitorStockDescription;
                if ( !ExcludedFields.Contains( Fields.CompetitorStockReference ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.CompetitorStockReference ) ) ) template.CompetitorStockReference = ParentEntity.CompetitorStockReference;
                if ( !ExcludedFields.Contains( Fields.dmcmpetCompanyId ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmcmpetCompanyId ) ) ) template.dmcmpetCompanyId = ParentEntity.dmcmpetCompanyId;
                if ( !ExcludedFields.Contains( Fields.dmcmpetContactId ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmcmpetContactId ) ) ) template.dmcmpetContactId = ParentEntity.dmcmpetContactId;
                if ( !ExcludedFields.Contains( Fields.dmcmpetDateToCall ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmcmpetDateToCall ) ) ) template.dmcmpetDateToCall = ParentEntity.dmcmpetDateToCall;
                if ( !ExcludedFields.Contains( Fields.dmcmpetReason ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmcmpetReason ) ) ) template.dmcmpetReason = ParentEntity.dmcmpetReason;
                if ( !ExcludedFields.Contains( Fields.dmcmpetStockReference ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmcmpetStockReference ) ) ) template.dmcmpetStockReference = ParentEntity.dmcmpetStockReference;
                if ( !ExcludedFields.Contains( Fields.EntryDate ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.EntryDate ) ) ) template.EntryDate = ParentEntity.EntryDate;
                if ( !ExcludedFields.Contains( Fields.NextOrderDue ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.NextOrderDue ) ) ) template.NextOrderDue = ParentEntity.NextOrderDue;
                // State is copied as well, so a copy of a record in state 2 is also in state 2
                // unless RecordStatus is excluded.
                if ( !ExcludedFields.Contains( Fields.RecordStatus ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.RecordStatus ) ) ) template.RecordStatus = ParentEntity.RecordStatus;
            }

            public ZALTATOCompetitiveProduct AsZALTATOCompetitiveProduct() {
			    ZALTATOCompetitiveProduct template;
                // The context's factory can only be used when a context is present. Otherwise the
                // parameterless constructor is used, and it sets no context, defaults or id
                // itself.
                if ( ParentEntity.ParentContext != null )
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZALTATOCompetitiveProduct( false, true );
                else
                    template = new ZALTATOCompetitiveProduct();
                // Into runs last, so copied columns override the values the new entity started
                // with, while uncopied columns keep them.
                Into( template );
                return template;
            }
        }

        #endregion copy_record

        [Column("compid")]
        [Display(Name = "compid")]
        public virtual System.Int32 dmcmpetCompanyId { get; set; }
        /// <summary>
        /// Each underscore alias is unmapped and obsolete with the error flag set. Referencing one
        /// is a compile error, and only the named property reaches the database.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmcmpetCompanyId' instead.", true)]
        public virtual System.Int32 _compid { get; set; }

        [Column("contid")]
        [Display(Name = "contid")]
        public virtual System.Int32 dmcmpetContactId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'dmcmpetContactId' instead.", true)]
        public virtual System.Int32 _contid { get; set; }

        [Column("competid")]
        [Display(Name = "competid")]
        public virtual System.String CompetitorReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CompetitorReference' instead.", true)]
        public virtual System.String _competid { get; set; }

        [Column("pstk")]
        [Display(Name = "pstk")]
        public virtual System.String dmcmpetStockReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'dmcmpetStockReference' instead.", true)]
        public virtual System.String _pstk { get; set; }

        [Column("thierpstk")]
        [Display(Name = "thierpstk")]
        public virtual System.String CompetitorStockReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CompetitorStockReference' instead.", true)]
        public virtual System.String _thierpstk { get; set; }

        [Column("thierdesc")]
        [Display(Name = "thierdesc")]
        public virtual System.String CompetitorStockDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CompetitorStockDescription' instead.", true)]
        public virtual System.String _thierdesc { get; set; }

        [Column("reason")]
        [Display(Name = "reason")]
        public virtual System.String dmcmpetReason { get; set; }
        [NotMapped]
        [Obsolete("Use property 'dmcmpetReason' instead.", true)]
        public virtual System.String _reason { get; set; }

        /// <summary>
        /// Values from -99999 to 999999 pass data-annotation validation, and 1000000 fails with the
        /// shared range message. The attribute is checked only when validation runs, not on
        /// assignment.
        /// </summary>
        [Column("annqty")]
        [Display(Name = "annqty")]
        [Range( typeof(System.Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual System.Decimal AnnualQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AnnualQuantity' instead.", true)]
        public virtual System.Decimal _annqty { get; set; }

        /// <summary>
        /// This range is wider, from -99999999999 to 999999999999. The bounds are parsed as
        /// decimals from the strings shown.
        /// </summary>
        [Column("priceper")]
        [Display(Name = "priceper")]
        [Range( typeof(System.Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual System.Decimal BuyPrice { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BuyPrice' instead.", true)]
        public virtual System.Decimal _priceper { get; set; }

        /// <summary>
        /// EntryDate, NextOrderDue and dmcmpetDateToCall are nullable, so an unset date is held as
        /// null. The audit dates further down are not nullable and are marked required.
        /// </summary>
        [Column("date")]
        [Display(Name = "date")]
        public virtual System.DateTime? EntryDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EntryDate' instead.", true)]
        public virtual System.DateTime? _date { get; set; }

        [Column("nxtorddue")]
        [Display(Name = "nxtorddue")]
        public virtual System.DateTime? NextOrderDue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NextOrderDue' instead.", true)]
        public virtual System.DateTime? _nxtorddue { get; set; }

        [Column("calldate")]
        [Display(Name = "calldate")]
        public virtual System.DateTime? dmcmpetDateToCall { get; set; }
        [NotMapped]
        [Obsolete("Use property 'dmcmpetDateToCall' instead.", true)]
        public virtual System.DateTime? _calldate { get; set; }

        [Column("notes")]
        [Display(Name = "notes")]
        public virtual System.String CompetitorNotes { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CompetitorNotes' instead.", true)]
        public virtual System.String _notes { get; set; }

        /// <summary>
        /// OperaRequired with DateType marks both audit dates as mandatory, and SetDefaultValues is
        /// the code here that fills them.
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

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        /// <summary>
        /// Not a stored column; it is derived from RecordStatus on each read.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var activeValue = (short)1;

                var deletedValue = (short)2;

                var suspendedValue = (short)3;

                // For example, RecordStatus 3 gives Transaction and 5 gives UnknownType.
                if (RecordStatus == activeValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == suspendedValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Assigning Active writes 1 and Deleted writes 2. Other enum values match no case
                // and change nothing.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)1;
                        break;

                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2;

                        break;
                }
            }
        }

        #region fields
        /// <summary>
        /// Lists exactly the columns Into can copy. A new column needs an entry here and a matching
        /// test in Into, or it will not be copied.
        /// </summary>
        public enum Fields
        {
        AnnualQuantity,
        BuyPrice,
        CompetitorNotes,
        CompetitorReference,
        CompetitorStockDescription,
        CompetitorStockReference,
        dmcmpetCompanyId,
        dmcmpetContactId,
        dmcmpetDateToCall,
        dmcmpetReason,
        dmcmpetStockReference,
        EntryDate,
        NextOrderDue,
        RecordStatus }
        #endregion fields
    }
}
