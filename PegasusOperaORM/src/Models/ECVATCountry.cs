/*
 * Maps rows of the vcntry table onto a country entity with code, currency and tax fields and four
 * boolean flags. It also adds a fluent builder that copies selected values from one record to
 * another. The context-aware constructor can fill empty strings, current dates, status 1 and a
 * fresh record id, but leaves the flags as they are. CopyRecord returns a request that holds
 * include and exclude lists of the Fields enum. Into applies those lists onto a target, and
 * AsECVATCountry first creates that target, through the parent context when one is set.
 * RecordStatusType turns the raw status column into an enum and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name must match the literal in both GetTableName and GetDatabaseTableName, because
    /// each is stated separately. The debugger shows the country code and description.
    /// </summary>
    [Table("vcntry")]
    [DebuggerDisplay("ECVATCountry [Code={Code}, Description={Description}]")]
    public class ECVATCountry : CoreModelClass
    {
        /// <summary>
        /// Overrides the base member, so code that holds a CoreModelClass reference gets this
        /// table's name.
        /// </summary>
        public override string GetTableName()
        {
            return "vcntry";
        }
        /// <summary>
        /// Static form of the same name, for use without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "vcntry";
        }

        /// <summary>
        /// Does not set ParentContext, call SetDefaultValues or assign an id. AsECVATCountry falls
        /// back to this constructor when the source has no context.
        /// </summary>
        public ECVATCountry()
        {

        }

        /// <summary>
        /// Sets the context first, then applies defaults and a new id only if the matching flag is
        /// true; each flag is independent of the other.
        /// </summary>
        public ECVATCountry(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();

        }

        /// <summary>
        /// Sets all eight string fields to empty strings and stamps both dates from the base Now().
        /// Status 1 is the value RecordStatusType reports as Active. HomeIndicator, EcMember,
        /// VatRegistered and AfterSettlementDiscount are not assigned here, and neither is
        /// RecordId.
        /// </summary>
        public void SetDefaultValues()
        {
            Code = "";
            AlternativeCode = "";
            NumberCode = "";
            Description = "";
            BaseCurrencyCode = "";
            SalesCurrencyCode = "";
            PurchaseCurrencyCode = "";
            TaxDescription = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Draws a new id from the base NewId(); a second call overwrites the first id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #region Copy Record Methods

        /// <summary>
        /// Builder created by CopyRecord. It holds a reference to the source entity, so any change
        /// to the source made before Into runs is reflected in the copy.
        /// </summary>
        public class ECVATCountryCopyRecordRequest
        {
            private ECVATCountry ParentEntity { get; set; }
            private ECVATCountry TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means all thirteen fields are candidates; anything in the
            /// exclude list is then removed.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ECVATCountryCopyRecordRequest(ECVATCountry entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than extending it. WithFields(Code,
            /// Description) then WithFields(TaxDescription) selects only TaxDescription. The
            /// required first argument guarantees at least one entry and ends up last in the list.
            /// Returns the same request for chaining.
            /// </summary>
            public ECVATCountryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way. ExceptFields(Code) on its own copies the
            /// other twelve fields.
            /// </summary>
            public ECVATCountryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Tests each field separately: it is copied only when it is absent from the exclude
            /// list and either the include list is empty or contains it. Exclusion therefore wins;
            /// WithFields(Code, Description).ExceptFields(Code) copies just Description. RecordId,
            /// both dates and the related collections are outside Fields and are never copied.
            /// Unselected target fields keep their prior values.
            /// </summary>
            public void Into(ECVATCountry template)
            {


                // The flag fields copy exactly like the strings. A selected false in the source
                // overwrites a true already set on the target.
                if (!ExcludedFields.Contains(Fields.AfterSettlementDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AfterSettlementDiscount)))
                    template.AfterSettlementDiscount = ParentEntity.AfterSettlementDiscount;

                if (!ExcludedFields.Contains(Fields.AlternativeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AlternativeCode)))
                    template.AlternativeCode = ParentEntity.AlternativeCode;

                if (!ExcludedFields.Contains(Fields.BaseCurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BaseCurrencyCode)))
                    template.BaseCurrencyCode = ParentEntity.BaseCurrencyCode;

                // Code is copied along with everything else unless it is excluded.
                // ExceptFields(Fields.Code) leaves the target's own code in place.
                if (!ExcludedFields.Contains(Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code)))
                    template.Code = ParentEntity.Code;

                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.EcMember) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EcMember)))
                    template.EcMember = ParentEntity.EcMember;

                if (!ExcludedFields.Contains(Fields.HomeIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HomeIndicator)))
                    template.HomeIndicator = ParentEntity.HomeIndicator;

                if (!ExcludedFields.Contains(Fields.NumberCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberCode)))
                    template.NumberCode = ParentEntity.NumberCode;

                if (!ExcludedFields.Contains(Fields.PurchaseCurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseCurrencyCode)))
                    template.PurchaseCurrencyCode = ParentEntity.PurchaseCurrencyCode;

                // Copying RecordStatus also carries over the status that RecordStatusType reports,
                // for example a source at 2 makes the copy read as Deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.SalesCurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesCurrencyCode)))
                    template.SalesCurrencyCode = ParentEntity.SalesCurrencyCode;

                if (!ExcludedFields.Contains(Fields.TaxDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxDescription)))
                    template.TaxDescription = ParentEntity.TaxDescription;

                if (!ExcludedFields.Contains(Fields.VatRegistered) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatRegistered)))
                    template.VatRegistered = ParentEntity.VatRegistered;

            }
            /// <summary>
            /// Creates the target, then fills it through Into. A non-null context is cast to
            /// CompanyDatabase, which throws if it holds another type, and
            /// GetNewECVATCountry(false, true) is called on it. With no context, the parameterless
            /// constructor is used, so fields outside the lists stay unset.
            /// </summary>
            public ECVATCountry AsECVATCountry()
            {
                ECVATCountry result;

                if (ParentEntity.ParentContext != null)
                {
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewECVATCountry(false, true);
                }
                else
                {
                    result = new ECVATCountry();
                }

                Into(result);
                return result;
            }
        }

        /// <summary>
        /// Listed alphabetically, as are the blocks in Into. Order has no effect, since each field
        /// is tested on its own. Adding a copyable column needs a member here and a matching block
        /// in Into.
        /// </summary>
        public enum Fields
        {
            AfterSettlementDiscount,
            AlternativeCode,
            BaseCurrencyCode,
            Code,
            Description,
            EcMember,
            HomeIndicator,
            NumberCode,
            PurchaseCurrencyCode,
            RecordStatus,
            SalesCurrencyCode,
            TaxDescription,
            VatRegistered,
        }

        /// <summary>
        /// Starts a copy request for this record. Nothing is written until Into or AsECVATCountry
        /// is called.
        /// </summary>
        public ECVATCountryCopyRecordRequest CopyRecord()
        {
            return new ECVATCountryCopyRecordRequest(this);
        }

        #endregion

        #region ORM properties (Mapped to TABLE Fields)
        /// <summary>
       /// Database table field 'vt_country' with data type '(char,3)'
       /// </summary>
        [Column(name: "vt_country")]
        [Display(Name = "Code")]
        public virtual string Code { get; set; }
        /// <summary> [Obsolete("Use property 'Code' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'Code' instead.", true)] public virtual string _vt_country { get; set; }

        /// <summary>
       /// Database table field 'vt_altctry' with data type '(char,3)'
       /// </summary>
        [Column(name: "vt_altctry")]
        [Display(Name = "Alternative Code")]
        public virtual string AlternativeCode { get; set; }
        /// <summary> [Obsolete("Use property 'AlternativeCode' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'AlternativeCode' instead.", true)] public virtual string _vt_altctry { get; set; }

        /// <summary>
       /// Database table field 'vt_numctry' with data type '(char,3)'
       /// </summary>
        [Column(name: "vt_numctry")]
        [Display(Name = "Number Code")]
        public virtual string NumberCode { get; set; }
        /// <summary> [Obsolete("Use property 'NumberCode' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'NumberCode' instead.", true)] public virtual string _vt_numctry { get; set; }

        /// <summary>
       /// Database table field 'vt_desc' with data type '(char,30)'
       /// </summary>
        [Column(name: "vt_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        /// <summary> [Obsolete("Use property 'Description' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'Description' instead.", true)] public virtual string _vt_desc { get; set; }

        /// <summary>
       /// Database table field 'vt_home' with data type '(bit)'
       /// </summary>
        [Column(name: "vt_home")]
        [Display(Name = "Home Indicator")]
        public virtual bool HomeIndicator { get; set; }
        /// <summary> [Obsolete("Use property 'HomeIndicator' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'HomeIndicator' instead.", true)] public virtual bool _vt_home { get; set; }

        /// <summary>
       /// Database table field 'vt_member' with data type '(bit)'
       /// </summary>
        [Column(name: "vt_member")]
        [Display(Name = "EC Member")]
        public virtual bool EcMember { get; set; }
        /// <summary> [Obsolete("Use property 'EcMember' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'EcMember' instead.", true)] public virtual bool _vt_member { get; set; }

        /// <summary>
       /// Database table field 'vt_vatregd' with data type '(bit)'
       /// </summary>
        [Column(name: "vt_vatregd")]
        [Display(Name = "VAT Registered")]
        public virtual bool VatRegistered { get; set; }
        /// <summary> [Obsolete("Use property 'VatRegistered' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'VatRegistered' instead.", true)] public virtual bool _vt_vatregd { get; set; }

        /// <summary>
       /// Database table field 'vt_after' with data type '(bit)'
       /// </summary>
        [Column(name: "vt_after")]
        [Display(Name = "After Sett. Disc.")]
        public virtual bool AfterSettlementDiscount { get; set; }
        /// <summary> [Obsolete("Use property 'AfterSettlementDiscount' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'AfterSettlementDiscount' instead.", true)] public virtual bool _vt_after { get; set; }

        /// <summary>
       /// Database table field 'vt_basecur' with data type '(char,3)'
       /// </summary>
        [Column(name: "vt_basecur")]
        [Display(Name = "Base Currency")]
        public virtual string BaseCurrencyCode { get; set; }
        /// <summary> [Obsolete("Use property 'BaseCurrencyCode' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'BaseCurrencyCode' instead.", true)] public virtual string _vt_basecur { get; set; }

        /// <summary>
       /// Database table field 'vt_slcurr' with data type '(char,3)'
       /// </summary>
        [Column(name: "vt_slcurr")]
        [Display(Name = "Sales Currency")]
        public virtual string SalesCurrencyCode { get; set; }
        /// <summary> [Obsolete("Use property 'SalesCurrencyCode' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'SalesCurrencyCode' instead.", true)] public virtual string _vt_slcurr { get; set; }

        /// <summary>
       /// Database table field 'vt_plcurr' with data type '(char,3)'
       /// </summary>
        [Column(name: "vt_plcurr")]
        [Display(Name = "Purchase Currency")]
        public virtual string PurchaseCurrencyCode { get; set; }
        /// <summary> [Obsolete("Use property 'PurchaseCurrencyCode' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'PurchaseCurrencyCode' instead.", true)] public virtual string _vt_plcurr { get; set; }

        /// <summary>
       /// Database table field 'vt_taxdesc' with data type '(char,20)'
       /// </summary>
        [Column(name: "vt_taxdesc")]
        [Display(Name = "Tax Description")]
        public virtual string TaxDescription { get; set; }
        /// <summary> [Obsolete("Use property 'TaxDescription' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'TaxDescription' instead.", true)] public virtual string _vt_taxdesc { get; set; }

        /// <summary>
       /// Database table field 'datecreated' with data type '(smalldatetime)'
       /// </summary>
        [Column(name: "datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date created must be specified")]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary> [Obsolete("Use property 'RecordCreationDate' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'RecordCreationDate' instead.", true)] public virtual DateTime _datecreated { get; set; }

        /// <summary>
       /// Database table field 'datemodified' with data type '(smalldatetime)'
       /// </summary>
        [Column(name: "datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date modified must be specified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary> [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)] public virtual DateTime _datemodified { get; set; }

        /// <summary>
       /// Database table field 'state' with data type '(smallint,1)'
       /// </summary>
        [Column(name: "state")]
        [Display(Name = "State")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.SmallIntegerType, ErrorMessage = "State must be specified")]
        public virtual short RecordStatus { get; set; }
        /// <summary> [Obsolete("Use property 'RecordStatus' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'RecordStatus' instead.", true)] public virtual short _state { get; set; }
        #endregion

        #region PARENT Fields (1:M based on NOT mapped properties)

        /// <summary>
        /// Collections of purchase and sales accounts, analysis rows, VAT records, stock items and
        /// transactions linked to this country. SetDefaultValues does not fill them, and Into does
        /// not copy them.
        /// </summary>
        [Display(Name = "Collection of Accounts (PL)s")]
        public virtual ICollection<PurchaseAccount> PurchaseAccountsPls { get; set; }

        [Display(Name = "Collection of AnalysisSet")]
        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }

        /// <summary>
        /// Purchase and sales accounts are held in separate collections, and each must be read on
        /// its own.
        /// </summary>
        [Display(Name = "Collection of Accounts (SL)s")]
        public virtual ICollection<SalesAccount> SalesAccountsSls { get; set; }

        [Display(Name = "Collection of VAT Data Collections")]
        public virtual ICollection<SystemVatTransaction> SystemVatDataCollections { get; set; }

        [Display(Name = "Collection of Names (Stk)s")]
        public virtual ICollection<StockItem> StockItems { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }

        #endregion

        #region Calculated Fields (NOT MAPPED)

        /// <summary>
        /// (
        ///       CASE RecordStatus
        ///           WHEN 1 THEN RecordStatusTypes.Active
        ///           WHEN 2 THEN RecordStatusTypes.Deleted
        ///           WHEN 3 THEN RecordStatusTypes.Transaction
        ///           ELSE RecordStatusTypes.UnknownType 
        ///       END
        /// )
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // A raw status of 1 maps to Active, 2 to Deleted and 3 to Transaction. Any other
            // value, zero included, maps to UnknownType.
            get 
			{ 
                // RecordStatusType is NotMapped; the Computed attribute lets LINQ queries that
                // filter on it be expanded into these comparisons on the mapped RecordStatus
                // column.
                short ACTIVE_STATUS_VALUE = 1;
                short DELETED_STATUS_VALUE = 2;
                short TRANSACTION_STATUS_VALUE = 3;
                if (RecordStatus == ACTIVE_STATUS_VALUE) 
			         return RecordStatusTypes.Active; 
		         else if (RecordStatus == DELETED_STATUS_VALUE) 
			         return RecordStatusTypes.Deleted; 
		         else if (RecordStatus == TRANSACTION_STATUS_VALUE) 
			         return RecordStatusTypes.Transaction; 
		         else 
			         return RecordStatusTypes.UnknownType; 
            }
            // Writes only for Active, giving 1, and Deleted, giving 2. Assigning Transaction or
            // UnknownType leaves RecordStatus unchanged. For example, a record at 2 assigned
            // Transaction stays at 2 and still reads back as Deleted.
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
        #endregion

    }

}
