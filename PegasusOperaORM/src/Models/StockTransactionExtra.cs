/*
 * StockTransactionExtra maps one row of the ctxtra table, which holds an extra lookup code, three
 * decimal values and a flag for a stock transaction. It also exposes two lazily loaded references,
 * StockTransaction and StockLandedCostType. Each reference getter queries ParentContext once and
 * caches the result in a backing field. PreSave writes any fetched or assigned reference back into
 * ParentId or the first four characters of LookupCode01, and sets RecordType to 1 so the getters'
 * filters match again. CopyRecord starts a fluent request that copies selected fields into an
 * existing entity or a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Data.Entity.Infrastructure;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name appears here and again in GetTableName and GetDatabaseTableName, so all three
    /// must be changed together.
    /// </summary>
    [Table("ctxtra")]
    public class StockTransactionExtra : CoreModelClass
    {
        /// <summary>
        /// This method returns the name of the table the entity will issue database statements against
        /// </summary>
        public override string GetTableName()
        {
            return "ctxtra";
        }

        /// <summary>
        /// This method returns the name of the table the entity will issue database statements against
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Returns the same literal as GetTableName but needs no instance, so callers can name
            // the table before an entity exists.
            return "ctxtra";
        }

        #region Constructors

        /// <summary>Entity object constructor. Instantiate this object class using this default constructor if no initial parent context / specific default value setting is required.</summary>
        public StockTransactionExtra()
        {
        }

        /// <summary>Entity object constructor. Instantiate this object class using this constructor if you want the default value set code executed on instantiation.</summary>
        public StockTransactionExtra(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps so that the lazy reference getters
            // have a CompanyDatabase to query later.
            ParentContext = parentContext;

            // Defaults are applied before the new id is set. Passing false for both flags leaves
            // every field at its CLR default, as the parameterless constructor does.
            if (setDefaultValues == true)
                SetDefaultValues();

            if (setRecordNewId == true)
                SetNewRecordId();
        }

        #endregion

        #region Default Value Handler
        /// <summary>
        /// This method sets default values for an entity when it is instantiated.
        /// </summary>
        public void SetDefaultValues()
        {
            // RecordType, ParentId and RecordFlag01 are not set here, so they stay 0, 0 and false.
            // With RecordType 0, the `1 == RecordType` filters in both reference getters match
            // nothing until PreSave or a caller sets it to 1.
            LookupCode01 = "";
            RecordValue01 = 0.00m;
            RecordValue02 = 0.00m;
            RecordValue03 = 0.00m;
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 is what RecordStatusType reports as Active.
            RecordStatus = 1;
        }
        #endregion Default Value Handler

        #region Reference and Parent handling code

        #region Backing reference types

        // Instantiate class if it is to be provided
        private StockLandedCostType __StockLandedCostType = null;
        // Use this field to control whether the value is actually fetched or not
        private bool __FetchedStockLandedCostType = false;

        // Instantiate class if it is to be provided
        private StockTransaction __StockTransaction = null;
        // Use this field to control whether the value is actually fetched or not
        private bool __FetchedStockTransaction = false;

        #endregion

        /// <summary>
        /// Pushes references assigned through the setters, or loaded by the getters, back into key
        /// fields before saving. A reference that was never touched, or that is null, leaves the
        /// key fields unchanged.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (__FetchedStockLandedCostType && __StockLandedCostType != null)
            {
                // The landed cost type's Code, the current LookupCode01, 0 and 4 go to
                // ___InsertText; the getter later compares Code with LookupCode01.Substring(0, 4).
                LookupCode01 = ___InsertText(__StockLandedCostType.Code, LookupCode01, 0, 4);
                RecordType = 1;
            }

            if (__FetchedStockTransaction && __StockTransaction != null)
            {
                // Example: assigning a StockTransaction whose RecordId is 42 gives ParentId 42 and
                // RecordType 1. The getter's query `RecordId == ParentId && 1 == RecordType` then
                // finds it again.
                ParentId = __StockTransaction.RecordId;
                RecordType = 1;
            }
        }
        #endregion

        #region Identity handler code

        /// <summary>
        /// This method uses the 'Identity' field to set a new Guid on the record. Warning: This will replace the current 'Identity' field so make sure the field is not in use if you are doing this post record creation.
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces RecordId unconditionally, so calling it on a saved record detaches it from
            // whatever row previously had that id.
            RecordId = NewId();
        }

        #endregion

        #region Field properties

        /// <summary>
        /// Holds the RecordId of the owning StockTransaction; the StockTransaction getter looks it
        /// up by this value.
        /// </summary>
        [Column("ctx_ctrnid")]
        [Display(Name = "Parent ID")]
        [OperaRequired(ErrorMessage = "Parent ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ParentId { get; set; }

        /// <summary>
        /// Each mapped property has a NotMapped twin under its column name. Obsolete with error set
        /// to true, so any use of the old name fails to compile.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ParentId' instead.", true)]
        public virtual int _ctx_ctrnid { get; set; }

        /// <summary>
        /// Kept between -999 and 9999. The value 1 marks a row whose references the getters will
        /// resolve.
        /// </summary>
        [Column("ctx_type")]
        [Display(Name = "Record Type")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordType' instead.", true)]
        public virtual decimal _ctx_type { get; set; }

        /// <summary>
        /// Its first four characters act as the StockLandedCostType code, so a value shorter than
        /// four characters cannot carry a complete code.
        /// </summary>
        [Column("ctx_code01")]
        [Display(Name = "Lookup Code 01")]
        public virtual string LookupCode01 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LookupCode01' instead.", true)]
        public virtual string _ctx_code01 { get; set; }

        /// <summary>
        /// The three value fields share the range -99999999999 to 999999999999, checked by data
        /// annotation validation and not by the setter.
        /// </summary>
        [Column("ctx_val01")]
        [Display(Name = "Record Value 01")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordValue01 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordValue01' instead.", true)]
        public virtual decimal _ctx_val01 { get; set; }

        [Column("ctx_val02")]
        [Display(Name = "Record Value 02")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordValue02 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordValue02' instead.", true)]
        public virtual decimal _ctx_val02 { get; set; }

        [Column("ctx_val03")]
        [Display(Name = "Record Value 03")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordValue03 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordValue03' instead.", true)]
        public virtual decimal _ctx_val03 { get; set; }

        [Column("ctx_log01")]
        [Display(Name = "Record Flag 01")]
        public virtual bool RecordFlag01 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordFlag01' instead.", true)]
        public virtual bool _ctx_log01 { get; set; }

        /// <summary>
        /// Set by SetDefaultValues on creation; nothing in this class updates either date
        /// afterwards.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Reference properties

        /// <summary>
        /// Nullable column; when it has a value, the StockLandedCostType getter skips its query and
        /// returns the cached field as it stands.
        /// </summary>
        [Column("_fk_company_ctxtra_clndct_stocklandedcosttype_id")]
        [Display(Name = "Foreign key field for clndct to ctxtra - StockLandedCostType to StockTransactionExtras")]
        public virtual int? _VirtualForeignKeyForfkcompanyctxtraclndctstocklandedcosttypeid { get; set; }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyctxtraclndctstocklandedcosttypeid' instead.", true)]
        public virtual int? __fk_company_ctxtra_clndct_stocklandedcosttype_id { get; set; }

        [Display(Name = "Stock LC Type")]
        public virtual StockLandedCostType StockLandedCostType
        {
            get
            {
                // Queries only when nothing was fetched or assigned yet, this column is null and
                // no object is cached. After one lookup, even one that found nothing, the result
                // is reused.
                if (!__FetchedStockLandedCostType && !_VirtualForeignKeyForfkcompanyctxtraclndctstocklandedcosttypeid.HasValue && __StockLandedCostType == null)
                {
                    var context = (CompanyDatabase)ParentContext;
                    // With no context, for example after the parameterless constructor, reading
                    // the reference throws instead of returning null.
                    if (context == null)
                        throw new Exception("Unable to obtain parent context");

                    // Returns null when no type's Code equals the first four characters of
                    // LookupCode01, or when RecordType is not 1.
                    __StockLandedCostType = context.StockLandedCostTypes.FirstOrDefault(p => p.Code == LookupCode01.Substring(0, 4) && 1 == RecordType);
                    __FetchedStockLandedCostType = true;
                }
                return __StockLandedCostType;
            }
            // Marking the reference as fetched stops the getter from overwriting it. It also lets
            // PreSave copy its Code into LookupCode01; assigning null is kept and leaves
            // LookupCode01 unchanged.
            set
            {
                __FetchedStockLandedCostType = true;
                __StockLandedCostType = value;
            }
        }

        [Column("_fk_company_ctxtra_ctran_stocktransaction_id")]
        [Display(Name = "Foreign key field for ctran to ctxtra - StockTransaction to StockTransactionExtras")]
        public virtual int? _VirtualForeignKeyForfkcompanyctxtractranstocktransactionid { get; set; }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyctxtractranstocktransactionid' instead.", true)]
        public virtual int? __fk_company_ctxtra_ctran_stocktransaction_id { get; set; }

        [Display(Name = "Transaction")]
        public virtual StockTransaction StockTransaction
        {
            get
            {
                // Same caching rule as StockLandedCostType, keyed on the stock transaction foreign
                // key column.
                if (!__FetchedStockTransaction && !_VirtualForeignKeyForfkcompanyctxtractranstocktransactionid.HasValue && __StockTransaction == null)
                {
                    var context = (CompanyDatabase)ParentContext;
                    if (context == null)
                        throw new Exception("Unable to obtain parent context");

                    // Matches on ParentId against the transaction's RecordId and requires
                    // RecordType 1; a miss is cached as null.
                    __StockTransaction = context.StockTransactions.FirstOrDefault(p => p.RecordId == ParentId && 1 == RecordType);
                    __FetchedStockTransaction = true;
                }
                return __StockTransaction;
            }
            set
            {
                __FetchedStockTransaction = true;
                __StockTransaction = value;
            }
        }

        #endregion

        #region Record status handler

        /// <summary>
        /// Computed view over RecordStatus; NotMapped, so it has no column of its own.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Any stored value other than 1, 2 or 3, such as 0, reads as UnknownType.
                if (RecordStatus == 1)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == 2)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == 3)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
                // RecordStatus unchanged.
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

        #endregion

        #region Copy to existing record handlers

        /// <summary>This method initialises the copy action to an existing record.</summary>
        public StockTransactionExtraCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this entity as the source, so later changes to it
            // show up in whatever Into copies.
            return new StockTransactionExtraCopyRecordRequest(this);
        }

        public class StockTransactionExtraCopyRecordRequest
        {
            /// <summary>
            /// An empty include list means every field may be copied; exclusions are applied on top
            /// of it.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            StockTransactionExtra ParentEntity { get; set; }
            StockTransactionExtra TemplateSalesAccount { get; set; }
            public StockTransactionExtraCopyRecordRequest(StockTransactionExtra entity)
            {
                ParentEntity = entity;
            }
            /// <summary> This method indicates that only the specified fields indicated in the parameters list / array will be copied. </summary>
            public StockTransactionExtraCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier WithFields call rather than adding to it; the first
                // argument is appended after the params array so at least one field is always
                // included.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary> This method indicates all fields except those specified in the parameters list will be copied. </summary>
            public StockTransactionExtraCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces earlier exclusions. A field named in both lists is not copied,
                // because the exclusion check comes first in Into.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies only the eight fields listed in Fields. RecordId, the dates, the foreign key
            /// columns and cached references are never touched. Example:
            /// ExceptFields(Fields.RecordStatus) copies the other seven.
            /// </summary>
            public void Into(StockTransactionExtra template)
            {
                if ((!ExcludedFields.Contains(Fields.LookupCode01)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LookupCode01))) template.LookupCode01 = ParentEntity.LookupCode01;
				if ((!ExcludedFields.Contains(Fields.ParentId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ParentId))) template.ParentId = ParentEntity.ParentId;
				if ((!ExcludedFields.Contains(Fields.RecordFlag01)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordFlag01))) template.RecordFlag01 = ParentEntity.RecordFlag01;
				if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if ((!ExcludedFields.Contains(Fields.RecordType)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordType))) template.RecordType = ParentEntity.RecordType;
				if ((!ExcludedFields.Contains(Fields.RecordValue01)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordValue01))) template.RecordValue01 = ParentEntity.RecordValue01;
				if ((!ExcludedFields.Contains(Fields.RecordValue02)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordValue02))) template.RecordValue02 = ParentEntity.RecordValue02;
				if ((!ExcludedFields.Contains(Fields.RecordValue03)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordValue03))) template.RecordValue03 = ParentEntity.RecordValue03;
            }

            /// <summary>Use this method to create a new copy of the record. The method will return the new copy of the record object.</summary>
            public StockTransactionExtra AsStockTransactionExtra()
            {
                // With a context, the new entity comes from GetNewStockTransactionExtra(false,
                // true). Without one, it is a bare instance with no defaults, no new RecordId and
                // no context for lazy loading.
                var result = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockTransactionExtra(false, true) : new StockTransactionExtra();
                Into(result);

                return result;
            }
        }
        #endregion

        #region Field Name Helper Enumeration
        /// <summary>
        /// This is an enumeration designed to be consumed by the <code>CopyRecord()</code> method.
        /// Use this to set the fields to copy and exlude in the correct scopes.
        /// This is to ensure consuming code is refactor-safe at all times. 
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Into tests list membership rather than order, so the numbers only need to stay
            /// distinct.
            /// </summary>
            LookupCode01 = 0,
            ParentId = 1,
            RecordFlag01 = 2,
            RecordStatus = 3,
            RecordType = 4,
            RecordValue01 = 5,
            RecordValue02 = 6,
            RecordValue03 = 7,
        }
        #endregion
    }
}
