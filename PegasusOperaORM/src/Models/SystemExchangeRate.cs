/*
 * Maps one row of the zxchg table, which holds per-currency exchange rates, nominal account codes
 * and download details, onto an ORM model class built on CoreModelClass. The constructor can
 * attach a CompanyDatabase context, fill in defaults and assign a new RecordId, in that order.
 * PreSave copies the currency code down to any price lists already loaded with the record.
 * RecordStatusType converts the numeric RecordStatus column to and from an enum. CopyRecord starts
 * a nested builder whose include and exclude field lists decide which of the column values in the
 * Fields enum are copied into another instance.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{   
    #region Model Class [SystemExchangeRate] Definition

    /// <summary>
    /// The table name in this attribute must stay the same as the literal returned by GetTableName
    /// and GetDatabaseTableName, because nothing ties the three together.
    /// </summary>
    [Table("zxchg")]
    [DebuggerDisplay("SystemExchangeRate [CurrencyCode={CurrencyCode}, Description={Description}]")]
    public class SystemExchangeRate : CoreModelClass
    {

        #region Constructors

        /// <summary>
        ///		Gets the table name for the Model
        /// </summary>
        public override string GetTableName()
        {
            // Instance form of the table name, overriding the base class member; it returns the
            // same literal as the static method below.
            return "zxchg";
        }
        /// <summary>
        /// Gets the database table name.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GetDatabaseTableName()
        {
            // Static form, so callers can get the table name without creating a model instance.
            return "zxchg";
        }

        /// <summary>
        /// Public parameterless constructor
        /// </summary>
        public SystemExchangeRate()
        {
        }

        /// <summary>
        /// Public constructor
        /// 
        /// Sets all the relevant property values to the appropriate defaults
        /// 
        /// </summary>
        /// <param name="parentContext">The <see cref="CoreContext"/> to associate with the Model instance created.</param> 
        /// <param name="setDefaultValues">When set to <c>true</c> the Model instance properties will be set to their default values.</param>
        /// <param name="setRecordNewId">When set to <c>true</c> the Model instance <see cref="RecordId"/> property will be set to an unique new <see cref="Guid"/> value.</param>
        public SystemExchangeRate(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before defaults or ids are set, so it is already attached when
            // those calls run; AsSystemExchangeRate later relies on this property to choose how a
            // copy is created.
            this.ParentContext = parentContext;
            // When setDefaultValues is false, every property keeps its CLR default: null strings,
            // zero decimals, false flags, null optional dates and a RecordStatus of 0.
            if (setDefaultValues)
                SetDefaultValues();
            // Assigning the id is separate from setting defaults, so either can be requested
            // without the other; with both false the instance only carries the context.
            if (setRecordNewId)
                SetNewRecordId();
        }

        #endregion

        #region Methods

		/// <summary>
		///  Sets the model instances default values.
		/// 
		/// </summary>
        public void SetDefaultValues()
        {
            // Text columns get empty strings rather than null, so an instance saved straight after
            // this call has no null text columns among those set here.
            this.CurrencyCode = "";
            this.Description = "";
            // Two decimal places sits inside the 0 to 9 Range declared on DecPlaces, so a fresh
            // record passes that check.
            this.DecPlaces = 2M;
            // Ledger rates start at 1, so a new currency carries a neutral one-to-one rate until a
            // real rate is entered.
            this.SalesLedgerExchangeRate = 1.000000M;
            this.PurchaseLedgerExchangeRate = 1.000000M;
            this.SalesLedgerNominalAccountCode = "";
            this.PurchaseLedgerNominalAccountCode = "";
            this.NominalLedgerExchangeRate = 1.000000M;
            this.NominalLedgerNominalAccountCode = "";
            this.SalesNominalLink = "";
            this.PurchNominalLink = "";
            this.TimeOfDownload = "";
            this.DownloadUser = "";
            // The three EMU rates start at 0, unlike the ledger rates above, which start at 1.
            this.EmuSalesLedgerExchangeRate = 0.000000M;
            this.EmuPurchaseLedgerExchangeRate = 0.000000M;
            this.EmuNominalLedgerExchangeRate = 0.000000M;
            this.EmuPassword = "";
            // Both audit dates come from separate Now() calls, so they are set together here; they
            // are not in the Fields enum and are never copied by the copy request.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 is the value the RecordStatusType getter reads as Active. MultiplyRate,
            // HomeCurrencyCode, SterlingAsFrgnCurr and both optional dates are not set here and
            // keep their CLR defaults.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Internal method to allow pre-processing of the Model instance before it is saved to Database.
        /// </summary>
        /// <param name="context"></param>
        internal override void PreSave(CoreContext context)
        {
            // The loop runs only when the context reports the StockPriceLists collection as loaded
            // and the property is not null, so only price lists already in memory are updated and
            // none are fetched just for this save.
            if (context.Entry(this).Collection(p => p.StockPriceLists).IsLoaded == true && this.StockPriceLists != null)
            {
                foreach (var StockPriceLists in this.StockPriceLists)
                {
                    // Each loaded price list gets this record's currency code, so a code changed
                    // on the exchange rate is carried into its price lists when the save is
                    // processed.
                    StockPriceLists.CurrencyCode = this.CurrencyCode;
                }
            }
        }

		/// <summary>
		///  Sets the default value for the RecordId.
		/// 
		/// </summary>
        public void SetNewRecordId()
        {
            // The new identifier comes from the base class NewId helper; calling this on a record
            // that already exists replaces its RecordId.
            this.RecordId = NewId();
        }

        /// <summary>
        /// Returns a new builder over this instance; nothing is copied until Into or
        /// AsSystemExchangeRate is called on it.
        /// </summary>
        public SystemExchangeRateCopyRecordRequest CopyRecord()
        {
            return new SystemExchangeRateCopyRecordRequest(this);
        }
        #endregion


        #region Columns

        /// <summary>
        /// Source column [xc_curr][char(10)].
        /// </summary>
        [Column("xc_curr")]
        [Display(Name = "Currency Code")]
        
        [OperaRequired(ErrorMessage = "Currency Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string CurrencyCode { get; set; }

        /// <summary>
        /// Source column [xc_curr][char(10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _xc_curr { get; set; }
        
        /// <summary>
        /// Source column [xc_desc][char(20)].
        /// </summary>
        [Column("xc_desc")]
        [Display(Name = "Description")]
        
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        /// <summary>
        /// Source column [xc_desc][char(20)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'Description' instead.", true)]
        public virtual string _xc_desc { get; set; }
        
        /// <summary>
        /// Source column [xc_dec][DECIMAL(1, 0)].
        /// </summary>
        [Column("xc_dec")]
        [Display(Name = "Dec.Places")]
        
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DecPlaces { get; set; }

        /// <summary>
        /// Source column [xc_dec][DECIMAL(1, 0)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'DecPlaces' instead.", true)]
        public virtual decimal _xc_dec { get; set; }
        
        /// <summary>
        /// Source column [xc_srate][DECIMAL(16, 6)].
        /// </summary>
        [Column("xc_srate")]
        [Display(Name = "SL Exchange Rate")]
        
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SalesLedgerExchangeRate { get; set; }

        /// <summary>
        /// Source column [xc_srate][DECIMAL(16, 6)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'SalesLedgerExchangeRate' instead.", true)]
        public virtual decimal _xc_srate { get; set; }
        
        /// <summary>
        /// Source column [xc_prate][DECIMAL(16, 6)].
        /// </summary>
        [Column("xc_prate")]
        [Display(Name = "PL Exchange Rate")]
        
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PurchaseLedgerExchangeRate { get; set; }

        /// <summary>
        /// Source column [xc_prate][DECIMAL(16, 6)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'PurchaseLedgerExchangeRate' instead.", true)]
        public virtual decimal _xc_prate { get; set; }
        
        /// <summary>
        /// Source column [xc_snom][char(10)].
        /// </summary>
        [Column("xc_snom")]
        [Display(Name = "SL Nominal Account")]

        public virtual string SalesLedgerNominalAccountCode { get; set; }

        /// <summary>
        /// Source column [xc_snom][char(10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'SalesLedgerNominalAccountCode' instead.", true)]
        public virtual string _xc_snom { get; set; }
        
        /// <summary>
        /// Source column [xc_pnom][char(10)].
        /// </summary>
        [Column("xc_pnom")]
        [Display(Name = "PL Nominal Account")]

        public virtual string PurchaseLedgerNominalAccountCode { get; set; }

        /// <summary>
        /// Source column [xc_pnom][char(10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'PurchaseLedgerNominalAccountCode' instead.", true)]
        public virtual string _xc_pnom { get; set; }
        
        /// <summary>
        /// Source column [xc_mult][CHAR(0, 3)].
        /// </summary>
        [Column("xc_mult")]
        [Display(Name = "Multiply Rate")]
        
        public virtual bool MultiplyRate { get; set; }

        /// <summary>
        /// Source column [xc_mult][CHAR(0, 3)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'MultiplyRate' instead.", true)]
        public virtual bool _xc_mult { get; set; }
        
        /// <summary>
        /// Source column [xc_nrate][DECIMAL(16, 6)].
        /// </summary>
        [Column("xc_nrate")]
        [Display(Name = "NL Exchange Rate")]
        
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NominalLedgerExchangeRate { get; set; }

        /// <summary>
        /// Source column [xc_nrate][DECIMAL(16, 6)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'NominalLedgerExchangeRate' instead.", true)]
        public virtual decimal _xc_nrate { get; set; }
        
        /// <summary>
        /// Source column [xc_nnom][char(10)].
        /// </summary>
        [Column("xc_nnom")]
        [Display(Name = "NL Nominal Account")]

        public virtual string NominalLedgerNominalAccountCode { get; set; }

        /// <summary>
        /// Source column [xc_nnom][char(10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'NominalLedgerNominalAccountCode' instead.", true)]
        public virtual string _xc_nnom { get; set; }
        
        /// <summary>
        /// Source column [xc_slnlco][char(10)].
        /// </summary>
        [Column("xc_slnlco")]
        [Display(Name = "Sales - Nominal Link")]

        public virtual string SalesNominalLink { get; set; }

        /// <summary>
        /// Source column [xc_slnlco][char(10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'SalesNominalLink' instead.", true)]
        public virtual string _xc_slnlco { get; set; }
        
        /// <summary>
        /// Source column [xc_plnlco][char(10)].
        /// </summary>
        [Column("xc_plnlco")]
        [Display(Name = "Purch - Nominal Link")]

        public virtual string PurchNominalLink { get; set; }

        /// <summary>
        /// Source column [xc_plnlco][char(10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'PurchNominalLink' instead.", true)]
        public virtual string _xc_plnlco { get; set; }
        
        /// <summary>
        /// Source column [xc_dldate][date].
        /// </summary>
        [Column("xc_dldate")]
        [Display(Name = "Date of Download")]

        public virtual DateTime? DateOfDownload { get; set; }

        /// <summary>
        /// Source column [xc_dldate][date].
        /// </summary>
        [NotMapped, Obsolete("Use property 'DateOfDownload' instead.", true)]
        public virtual DateTime? _xc_dldate { get; set; }
        
        /// <summary>
        /// Source column [xc_dltime][char(10)].
        /// </summary>
        [Column("xc_dltime")]
        [Display(Name = "Time of Download")]
        
        public virtual string TimeOfDownload { get; set; }

        /// <summary>
        /// Source column [xc_dltime][char(10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'TimeOfDownload' instead.", true)]
        public virtual string _xc_dltime { get; set; }
        
        /// <summary>
        /// Source column [xc_dluser][char(10)].
        /// </summary>
        [Column("xc_dluser")]
        [Display(Name = "Download User")]
        
        public virtual string DownloadUser { get; set; }

        /// <summary>
        /// Source column [xc_dluser][char(10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'DownloadUser' instead.", true)]
        public virtual string _xc_dluser { get; set; }
        
        /// <summary>
        /// Source column [xc_home][CHAR(0, 3)].
        /// </summary>
        [Column("xc_home")]
        [Display(Name = "Home Currency")]
        
        public virtual bool HomeCurrencyCode { get; set; }

        /// <summary>
        /// Source column [xc_home][CHAR(0, 3)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'HomeCurrencyCode' instead.", true)]
        public virtual bool _xc_home { get; set; }
        
        /// <summary>
        /// Source column [xc_triang][date].
        /// </summary>
        [Column("xc_triang")]
        [Display(Name = "Triangulation Date")]

        public virtual DateTime? TriangulationDate { get; set; }

        /// <summary>
        /// Source column [xc_triang][date].
        /// </summary>
        [NotMapped, Obsolete("Use property 'TriangulationDate' instead.", true)]
        public virtual DateTime? _xc_triang { get; set; }
        
        /// <summary>
        /// Source column [xc_esrate][DECIMAL(16, 6)].
        /// </summary>
        [Column("xc_esrate")]
        [Display(Name = "EMU SL Exch.Rate")]
        
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmuSalesLedgerExchangeRate { get; set; }

        /// <summary>
        /// Source column [xc_esrate][DECIMAL(16, 6)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'EmuSalesLedgerExchangeRate' instead.", true)]
        public virtual decimal _xc_esrate { get; set; }
        
        /// <summary>
        /// Source column [xc_eprate][DECIMAL(16, 6)].
        /// </summary>
        [Column("xc_eprate")]
        [Display(Name = "EMU PL Exch.Rate")]
        
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmuPurchaseLedgerExchangeRate { get; set; }

        /// <summary>
        /// Source column [xc_eprate][DECIMAL(16, 6)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'EmuPurchaseLedgerExchangeRate' instead.", true)]
        public virtual decimal _xc_eprate { get; set; }
        
        /// <summary>
        /// Source column [xc_enrate][DECIMAL(16, 6)].
        /// </summary>
        [Column("xc_enrate")]
        [Display(Name = "EMU NL Exch.Rate")]
        
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmuNominalLedgerExchangeRate { get; set; }

        /// <summary>
        /// Source column [xc_enrate][DECIMAL(16, 6)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'EmuNominalLedgerExchangeRate' instead.", true)]
        public virtual decimal _xc_enrate { get; set; }
        
        /// <summary>
        /// Source column [xc_passwd][char(40)].
        /// </summary>
        [Column("xc_passwd")]
        [Display(Name = "EMU Password")]
        
        public virtual string EmuPassword { get; set; }

        /// <summary>
        /// Source column [xc_passwd][char(40)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'EmuPassword' instead.", true)]
        public virtual string _xc_passwd { get; set; }
        
        /// <summary>
        /// Source column [xc_fstrlng][CHAR(0, 3)].
        /// </summary>
        [Column("xc_fstrlng")]
        [Display(Name = "Sterling as Frgn Curr")]
        
        public virtual bool SterlingAsFrgnCurr { get; set; }

        /// <summary>
        /// Source column [xc_fstrlng][CHAR(0, 3)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'SterlingAsFrgnCurr' instead.", true)]
        public virtual bool _xc_fstrlng { get; set; }
        
        /// <summary>
        /// Source column [datecreated][DATE(0, 10)].
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Source column [datecreated][DATE(0, 10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        
        /// <summary>
        /// Source column [datemodified][DATE(0, 10)].
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Source column [datemodified][DATE(0, 10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        
        /// <summary>
        /// Source column [state][int(0, 10)].
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Source column [state][int(0, 10)].
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// None of the navigation collections is created in the constructors or SetDefaultValues,
        /// so they can be null on a new instance; code that reads them should check for null first,
        /// as PreSave does for StockPriceLists.
        /// </summary>
        [Display(Name = "Collection of Banks")]
        public virtual ICollection<NominalBank> NominalBanks { get; set; }

        /// <summary>
        /// This display name is the same as the one on SalesAllocations, as are the AnalysisSet and
        /// Transactions pairs, so display names alone cannot tell these collections apart.
        /// </summary>
        [Display(Name = "Collection of Allocations")]
        public virtual ICollection<PurchaseAllocation> PurchaseAllocations { get; set; }

        [Display(Name = "Collection of AnalysisSet")]
        public virtual ICollection<PurchaseAnalysis> PurchaseAnalysisSet { get; set; }

        [Display(Name = "Collection of PIR Lines Details")]
        public virtual ICollection<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }

        [Display(Name = "Collection of Supplier Profiles")]
        public virtual ICollection<PurchaseSupplierProfile> PurchaseSupplierProfiles { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<PurchaseTransaction> PurchaseTransactions { get; set; }

        [Display(Name = "Collection of Allocations")]
        public virtual ICollection<SalesAllocation> SalesAllocations { get; set; }

        [Display(Name = "Collection of AnalysisSet")]
        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }

        [Display(Name = "Collection of Customer Profiles")]
        public virtual ICollection<SalesCustomerProfile> SalesCustomerProfiles { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SalesTransaction> SalesTransactions { get; set; }

        [Display(Name = "Collection of VAT Data Collections")]
        public virtual ICollection<SystemVatTransaction> SystemVatDataCollections { get; set; }

        /// <summary>
        /// This is the only navigation collection touched by PreSave, which writes the currency
        /// code into its items when they are loaded.
        /// </summary>
        [Display(Name = "Collection of Price Lists")]
        public virtual ICollection<StockPriceList> StockPriceLists { get; set; }

        [Display(Name = "Collection of Model Order Headers")]
        public virtual ICollection<POPModelOrderHeader> POPModelOrderHeaders { get; set; }

        [Display(Name = "Collection of Model Order Lines")]
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }

        [Display(Name = "Collection of Order Lines")]
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }

        [Display(Name = "Collection of Supplier Products")]
        public virtual ICollection<POPSupplierProduct> POPSupplierProducts { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }

        [Display(Name = "Collection of PIR Headers")]
        public virtual ICollection<PurchasePirHeader> PurchasePirHeaders { get; set; }

        #endregion

        #region Virtual and Calculated Properties

        /// <summary>
        /// A NotMapped property, so it has no column of its own; it reads and writes RecordStatus,
        /// and saving depends only on that column.
        /// </summary>
        [NotMapped, DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get {
                const short active = 1;
                const short deleted = 2;
                const short transaction = 3;

                // Mapping examples: a RecordStatus of 1 gives Active, 2 gives Deleted, 3 gives
                // Transaction, and any other value such as 0 or 4 gives UnknownType.
                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if ((int)this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if ((int)this.RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back, as 1 and 2; the getter can return
            // Transaction, but the setter has no case for it.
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
                    // Setting Transaction or UnknownType falls through here and leaves
                    // RecordStatus as it was, so reading the property back can give a different
                    // value from the one just set.
                    default:
                        break;
                }
            }
        }

        #endregion


		/// <summary>
    	/// Copy data from a SystemExchangeRate instance.
		/// </summary>
        public class SystemExchangeRateCopyRecordRequest
        {
            /// <summary>
            /// The record whose values are read by Into; it is set once by the constructor and is
            /// not changed afterwards.
            /// </summary>
            SystemExchangeRate ParentEntity { get; set; }
            SystemExchangeRate TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means no restriction, so every field in the Fields enum is copied
            /// unless excluded; once WithFields runs, only the listed fields are copied.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Exclusions are checked first in Into, so a field in both lists is not copied.
            /// </summary>
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemExchangeRateCopyRecordRequest(SystemExchangeRate entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The required first argument ensures at least one field is always given, so this call
            /// can never leave the include list empty and turn the copy back into a full copy.
            /// </summary>
            public SystemExchangeRateCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The list is replaced, not added to, so calling WithFields twice keeps only the
                // second call's fields. For WithFields(A, B, C) the list becomes B, C, then A.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way as WithFields, so a second ExceptFields
            /// call drops the first call's exclusions.
            /// </summary>
            public SystemExchangeRateCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies values from ParentEntity onto the given instance field by field; fields that
            /// are skipped keep whatever value the target already had. RecordId, the two audit
            /// dates, ParentContext and the navigation collections are never copied.
            /// </summary>
            public void Into(SystemExchangeRate template)
            {
				// Each field is copied when it is not excluded and the include list is either
				// empty or contains it. Example: WithFields(CurrencyCode,
				// Description).ExceptFields(Description) copies only CurrencyCode, and with both
				// lists empty all twenty-three fields are copied.
				if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode)))
					template.CurrencyCode = ParentEntity.CurrencyCode;
				if (!ExcludedFields.Contains(Fields.DateOfDownload) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateOfDownload)))
					template.DateOfDownload = ParentEntity.DateOfDownload;
				if (!ExcludedFields.Contains(Fields.DecPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DecPlaces)))
					template.DecPlaces = ParentEntity.DecPlaces;
				if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
					template.Description = ParentEntity.Description;
				if (!ExcludedFields.Contains(Fields.DownloadUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DownloadUser)))
					template.DownloadUser = ParentEntity.DownloadUser;
				if (!ExcludedFields.Contains(Fields.EmuNominalLedgerExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmuNominalLedgerExchangeRate)))
					template.EmuNominalLedgerExchangeRate = ParentEntity.EmuNominalLedgerExchangeRate;
				if (!ExcludedFields.Contains(Fields.EmuPassword) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmuPassword)))
					template.EmuPassword = ParentEntity.EmuPassword;
				if (!ExcludedFields.Contains(Fields.EmuPurchaseLedgerExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmuPurchaseLedgerExchangeRate)))
					template.EmuPurchaseLedgerExchangeRate = ParentEntity.EmuPurchaseLedgerExchangeRate;
				if (!ExcludedFields.Contains(Fields.EmuSalesLedgerExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmuSalesLedgerExchangeRate)))
					template.EmuSalesLedgerExchangeRate = ParentEntity.EmuSalesLedgerExchangeRate;
				if (!ExcludedFields.Contains(Fields.HomeCurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HomeCurrencyCode)))
					template.HomeCurrencyCode = ParentEntity.HomeCurrencyCode;
				if (!ExcludedFields.Contains(Fields.MultiplyRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MultiplyRate)))
					template.MultiplyRate = ParentEntity.MultiplyRate;
				if (!ExcludedFields.Contains(Fields.NominalLedgerExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerExchangeRate)))
					template.NominalLedgerExchangeRate = ParentEntity.NominalLedgerExchangeRate;
				if (!ExcludedFields.Contains(Fields.NominalLedgerNominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerNominalAccountCode)))
					template.NominalLedgerNominalAccountCode = ParentEntity.NominalLedgerNominalAccountCode;
				if (!ExcludedFields.Contains(Fields.PurchaseLedgerExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseLedgerExchangeRate)))
					template.PurchaseLedgerExchangeRate = ParentEntity.PurchaseLedgerExchangeRate;
				if (!ExcludedFields.Contains(Fields.PurchaseLedgerNominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseLedgerNominalAccountCode)))
					template.PurchaseLedgerNominalAccountCode = ParentEntity.PurchaseLedgerNominalAccountCode;
				if (!ExcludedFields.Contains(Fields.PurchNominalLink) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchNominalLink)))
					template.PurchNominalLink = ParentEntity.PurchNominalLink;
				// RecordStatus is copied like the other columns, so a copy of a record with status
				// 2 also ends up with status 2 unless RecordStatus is excluded.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.SalesLedgerExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesLedgerExchangeRate)))
					template.SalesLedgerExchangeRate = ParentEntity.SalesLedgerExchangeRate;
				if (!ExcludedFields.Contains(Fields.SalesLedgerNominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesLedgerNominalAccountCode)))
					template.SalesLedgerNominalAccountCode = ParentEntity.SalesLedgerNominalAccountCode;
				if (!ExcludedFields.Contains(Fields.SalesNominalLink) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesNominalLink)))
					template.SalesNominalLink = ParentEntity.SalesNominalLink;
				if (!ExcludedFields.Contains(Fields.SterlingAsFrgnCurr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SterlingAsFrgnCurr)))
					template.SterlingAsFrgnCurr = ParentEntity.SterlingAsFrgnCurr;
				if (!ExcludedFields.Contains(Fields.TimeOfDownload) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeOfDownload)))
					template.TimeOfDownload = ParentEntity.TimeOfDownload;
				if (!ExcludedFields.Contains(Fields.TriangulationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TriangulationDate)))
					template.TriangulationDate = ParentEntity.TriangulationDate;
            }

            /// <summary>
    		/// Returns the new SystemExchangeRate instance created.
			/// </summary>
			/// <returns>Returns the new SystemExchangeRate instance with all the fields in the parent entity cloned.</returns>
            public SystemExchangeRate AsSystemExchangeRate()
            {
                SystemExchangeRate asSystemExchangeRate;
                
                // Casting to object makes this a plain reference test for null, ignoring any
                // equality operator defined on the context type. With a context, the copy is
                // created through the context's GetNewSystemExchangeRate with the arguments false
                // and true.
                if ((object)ParentEntity.ParentContext != null)
                    asSystemExchangeRate = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemExchangeRate(false, true);
                else
                    asSystemExchangeRate = new SystemExchangeRate();

                // Into runs after the target has been created, so copied values overwrite anything
                // the creation step set; fields left out by the include and exclude lists keep the
                // values the target was created with.
                Into(asSystemExchangeRate);
                return asSystemExchangeRate;
            }
        }

        /// <summary>
        /// Lists the copyable scalar columns, one member per assignment in Into. A new column is
        /// copied only if it gets both a member here and a matching check in Into.
        /// </summary>
        public enum Fields
        {
			/// <summary>
			/// Numbered from 0 to 22 in alphabetical order. The numbers are not used by Into, which
			/// compares members only through the list Contains checks.
			/// </summary>
			CurrencyCode = 0,
			DateOfDownload = 1,
			DecPlaces = 2,
			Description = 3,
			DownloadUser = 4,
			EmuNominalLedgerExchangeRate = 5,
			EmuPassword = 6,
			EmuPurchaseLedgerExchangeRate = 7,
			EmuSalesLedgerExchangeRate = 8,
			HomeCurrencyCode = 9,
			MultiplyRate = 10,
			NominalLedgerExchangeRate = 11,
			NominalLedgerNominalAccountCode = 12,
			PurchaseLedgerExchangeRate = 13,
			PurchaseLedgerNominalAccountCode = 14,
			PurchNominalLink = 15,
			RecordStatus = 16,
			SalesLedgerExchangeRate = 17,
			SalesLedgerNominalAccountCode = 18,
			SalesNominalLink = 19,
			SterlingAsFrgnCurr = 20,
			TimeOfDownload = 21,
			TriangulationDate = 22,
        }
	}
    #endregion
}
