/*
 * Maps one row of the cparm table of company stock settings to typed properties. It loads the
 * linked StockTakeProfile lazily, by code, from the parent CompanyDatabase. Before a save, it
 * writes that profile's code back into the record. Computed properties turn the short code columns
 * into enums and display text. A nested request copies chosen fields into another StockParameter:
 * CopyRecord opens the request, WithFields or ExceptFields narrow it, and Into or AsStockParameter
 * carry out the copy.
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
    /// <summary>
    /// The table name appears in this attribute and in both name methods below, so all three must
    /// change together if the table is renamed.
    /// </summary>
    [Table("cparm")]
    public class StockParameter : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name, supplied to the CoreModelClass base through this
        /// override.
        /// </summary>
        public override string GetTableName()
        {
            return "cparm";
        }
        /// <summary>
        /// Static form of the same name, for callers that have the type but no instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "cparm";
        }

        /// <summary>
        /// Cache for the StocktakeProfile property. It stays null until the getter queries the
        /// context or the setter assigns a value.
        /// </summary>
        private StockTakeProfile __StocktakeProfile = null;
        /// <summary>
        /// Set once a lookup has run or a profile has been assigned, even if the result was null.
        /// This stops the getter from querying again and lets PreSave know the cache is meaningful.
        /// </summary>
        private Boolean __FetchedStocktakeProfile = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="StockParameter" /> class.
        /// </summary>
        public StockParameter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StockParameter" /> class.
        /// </summary>
        /// <param name="parentContext">The parent context.</param>
        /// <param name="setDefaultValues">if set to <c>true</c> [set default values].</param>
        /// <param name="setRecordNewId">if set to <c>true</c> [set record new identifier].</param>
        public StockParameter(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            //  Set the parent context so that other methods and functions can access values in that context
            this.ParentContext = parentContext;

            //  Should we set the default values
            if (setDefaultValues)
                SetDefaultValues();

            //  Should we set a new record id
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
			// Text columns are set to empty strings rather than left null, so GoodsReceivedNote
			// and ReturnToVendor, which carry OperaRequired, start with a value.
			// ForceQuarantineWarehouse is the only boolean set to true here; every other boolean
			// stays false. Decimals not listed stay 0, so BomCostingCost is 0 and
			// BomCostingCostEnum reads Unknown until it is set. PromptAssignment 2 reads back as
			// PromptForAssignment, and RecordStatus 1 reads back as Active.
			this.GoodsReceivedNote = "";
            this.ReturnToVendor = "";
            this.DefLinkWarehouseReference = "";
            this.SpecialProcess = "";
            this.WorksOrderNumber = "";
            this.BomIssueLevel = "";
            this.BomIssueAlloc = "";
            this.ForceQuarantineWarehouse = true;
            this.PromptAssignment = 2;
            this.StockNominalLink = "";
            this.StocktakeProfileCode = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Pres the save.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Copies the profile code only when a profile was fetched or assigned and is not null.
            // Assigning null to StocktakeProfile therefore leaves StocktakeProfileCode unchanged.
            // Example: assign a profile whose Code is "P1", then save, and StocktakeProfileCode
            // becomes "P1" even if it was edited to something else afterwards.
            if (this.__FetchedStocktakeProfile && (this.__StocktakeProfile != null))
            {
                this.StocktakeProfileCode = this.__StocktakeProfile.Code;
            }
        }

        /// <summary>
        /// Called from the constructor when setRecordNewId is true. Each call replaces RecordId
        /// with a fresh value from the base NewId.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Copies the record.
        /// </summary>
        /// <returns>StockParameterCopyRecordRequest.</returns>
        public StockParameterCopyRecordRequest CopyRecord()
        {
            // Only binds this record as the source. Nothing is copied until Into or
            // AsStockParameter runs on the returned request.
            return new StockParameterCopyRecordRequest(this);
        }

        /// <summary>
        ///  Goods Received Note
        /// </summary>
        [Column("cp_grnref")]
        [Display(Name = "Goods Received Note")]
		[OperaRequired(ErrorMessage = "Goods Received Note must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string GoodsReceivedNote { get; set; }
        /// <summary>
        /// Every `_`-prefixed property in this class is NotMapped and marked Obsolete with error
        /// set to true. Any use of one fails to compile, so these properties only point callers
        /// from the raw column name to the named property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GoodsReceivedNote' instead.", true)]
        public virtual string _cp_grnref { get; set; }

	    /// <summary>
        ///  Track Stock History
        /// </summary>
        [Column("cp_track")]
        [Display(Name = "Track Stock History")]
        public virtual bool TrackStockHistory { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TrackStockHistory' instead.", true)]
        public virtual bool _cp_track { get; set; }

	    /// <summary>
        ///  Use Multi-Warehouse
        /// </summary>
        [Column("cp_locflag")]
        [Display(Name = "Use Multi-Warehouse")]
        public virtual bool UseMultiWarehouse { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UseMultiWarehouse' instead.", true)]
        public virtual bool _cp_locflag { get; set; }

	    /// <summary>
        ///  Return To Vendor
        /// </summary>
        [Column("cp_rtvref")]
        [Display(Name = "Return To Vendor")]
		[OperaRequired(ErrorMessage = "Return To Vendor must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReturnToVendor { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ReturnToVendor' instead.", true)]
        public virtual string _cp_rtvref { get; set; }

	    /// <summary>
        ///  Def.Link Warehouse
        /// </summary>
        [Column("cp_defware")]
        [Display(Name = "Def.Link Warehouse")]
        public virtual string DefLinkWarehouseReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DefLinkWarehouseReference' instead.", true)]
        public virtual string _cp_defware { get; set; }

	    /// <summary>
        ///  Keep Trace Items
        /// </summary>
        [Column("cp_keeptrc")]
        [Display(Name = "Keep Trace Items")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal KeepTraceItems { get; set; }
        /// <summary>
        /// KeepTraceItems above is the only property here whose Range allows negatives. Its limits,
        /// -99 to 999, are parsed as decimals.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'KeepTraceItems' instead.", true)]
        public virtual decimal _cp_keeptrc { get; set; }

	    /// <summary>
        ///  Special Process
        /// </summary>
        [Column("cp_process")]
        [Display(Name = "Special Process")]
        public virtual string SpecialProcess { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SpecialProcess' instead.", true)]
        public virtual string _cp_process { get; set; }

	    /// <summary>
        ///  Works Order Number
        /// </summary>
        [Column("cp_woref")]
        [Display(Name = "Works Order Number")]
        public virtual string WorksOrderNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WorksOrderNumber' instead.", true)]
        public virtual string _cp_woref { get; set; }

	    /// <summary>
        ///  BOM Issue Level
        /// </summary>
        [Column("cp_bomlev")]
        [Display(Name = "BOM Issue Level")]
        public virtual string BomIssueLevel { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BomIssueLevel' instead.", true)]
        public virtual string _cp_bomlev { get; set; }

	    /// <summary>
        ///  BOM Issue/Alloc
        /// </summary>
        [Column("cp_bmisal")]
        [Display(Name = "BOM Issue/Alloc")]
        public virtual string BomIssueAlloc { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BomIssueAlloc' instead.", true)]
        public virtual string _cp_bmisal { get; set; }

	    /// <summary>
        ///  Print Works Order
        /// </summary>
        [Column("cp_woprint")]
        [Display(Name = "Print Works Order")]
        public virtual bool PrintWorksOrder { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PrintWorksOrder' instead.", true)]
        public virtual bool _cp_woprint { get; set; }

	    /// <summary>
        ///  BOM Costing Cost
        /// </summary>
        [Column("cp_bmjccst")]
        [Display(Name = "BOM Costing Cost")]
        [Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal BomCostingCost { get; set; }
        /// <summary>
        /// BomCostingCost above accepts 0 to 9 under its Range, but BomCostingCostEnum and
        /// BomCostingCostDisplayText recognise only 1, 2 and 3. A value such as 5 passes validation
        /// yet reads as Unknown with empty display text.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BomCostingCost' instead.", true)]
        public virtual decimal _cp_bmjccst { get; set; }

	    /// <summary>
        ///  Sub Works Order
        /// </summary>
        [Column("cp_subwko")]
        [Display(Name = "Sub Works Order")]
        public virtual bool SubWorksOrder { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SubWorksOrder' instead.", true)]
        public virtual bool _cp_subwko { get; set; }

	    /// <summary>
        ///  Force Quarantine Warehouse
        /// </summary>
        [Column("cp_frcgrn")]
        [Display(Name = "Force Quarantine Warehouse")]
        public virtual bool ForceQuarantineWarehouse { get; set; }
        /// <summary>
        /// ForceQuarantineWarehouse above is the one flag that SetDefaultValues turns on.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForceQuarantineWarehouse' instead.", true)]
        public virtual bool _cp_frcgrn { get; set; }

	    /// <summary>
        ///  Prompt Assignment
        /// </summary>
        [Column("cp_asgnrct")]
        [Display(Name = "Prompt Assignment")]
        [Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal PromptAssignment { get; set; }
        /// <summary>
        /// PromptAssignment above also allows 0 to 9, while only 1 to 3 have enum and text
        /// mappings. SetDefaultValues starts it at 2.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PromptAssignment' instead.", true)]
        public virtual decimal _cp_asgnrct { get; set; }

	    /// <summary>
        ///  Auto Release From Quarantine
        /// </summary>
        [Column("cp_qrnrel")]
        [Display(Name = "Auto Release From Quarantine")]
        public virtual bool AutoReleaseFromQuarantine { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AutoReleaseFromQuarantine' instead.", true)]
        public virtual bool _cp_qrnrel { get; set; }

	    /// <summary>
        ///  Show Selling Price
        /// </summary>
        [Column("cp_showsp")]
        [Display(Name = "Show Selling Price")]
        public virtual bool ShowSellingPrice { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShowSellingPrice' instead.", true)]
        public virtual bool _cp_showsp { get; set; }

	    /// <summary>
        ///  Show Quantity
        /// </summary>
        [Column("cp_showqty")]
        [Display(Name = "Show Quantity")]
        public virtual bool ShowQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShowQuantity' instead.", true)]
        public virtual bool _cp_showqty { get; set; }

	    /// <summary>
        ///  Show Search Ref. 1
        /// </summary>
        [Column("cp_showrf1")]
        [Display(Name = "Show Search Ref. 1")]
        public virtual bool ShowSearchReference1 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShowSearchReference1' instead.", true)]
        public virtual bool _cp_showrf1 { get; set; }

	    /// <summary>
        ///  Show Search Ref. 2
        /// </summary>
        [Column("cp_showrf2")]
        [Display(Name = "Show Search Ref. 2")]
        public virtual bool ShowSearchReference2 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShowSearchReference2' instead.", true)]
        public virtual bool _cp_showrf2 { get; set; }

	    /// <summary>
        ///  Include Dormant Items
        /// </summary>
        [Column("cp_incdormant")]
        [Display(Name = "Include Dormant Items")]
        public virtual bool IncludeDormantItems { get; set; }
        [NotMapped]
        [Obsolete("Use property 'IncludeDormantItems' instead.", true)]
        public virtual bool _cp_incdormant { get; set; }

	    /// <summary>
        ///  Stock - Nominal Link
        /// </summary>
        [Column("cp_nlcoid")]
        [Display(Name = "Stock - Nominal Link")]
        public virtual string StockNominalLink { get; set; }
        [NotMapped]
        [Obsolete("Use property 'StockNominalLink' instead.", true)]
        public virtual string _cp_nlcoid { get; set; }

	    /// <summary>
        ///  Warn if Posting Non Current
        /// </summary>
        [Column("cp_opawarn")]
        [Display(Name = "Warn if Posting Non Current")]
        public virtual bool WarnIfPostingNonCurrent { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WarnIfPostingNonCurrent' instead.", true)]
        public virtual bool _cp_opawarn { get; set; }

	    /// <summary>
        ///  Stocktake Profile Code
        /// </summary>
        [Column("cp_takepr")]
        [Display(Name = "Stocktake Profile Code")]
        public virtual string StocktakeProfileCode { get; set; }
        /// <summary>
        /// StocktakeProfileCode above is the key the StocktakeProfile getter matches against
        /// StockTakeProfile.Code. PreSave overwrites it with the cached profile's code.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StocktakeProfileCode' instead.", true)]
        public virtual string _cp_takepr { get; set; }

	    /// <summary>
        ///  WIP Val. at Trace. Cost
        /// </summary>
        [Column("cp_wipvtrc")]
        [Display(Name = "WIP Val. at Trace. Cost")]
        public virtual bool WipValAtTraceCost { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WipValAtTraceCost' instead.", true)]
        public virtual bool _cp_wipvtrc { get; set; }

	    /// <summary>
        ///  Returns at Component WIP
        /// </summary>
        [Column("cp_rtnwip")]
        [Display(Name = "Returns at Component WIP")]
        public virtual bool ReturnsAtComponentWip { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ReturnsAtComponentWip' instead.", true)]
        public virtual bool _cp_rtnwip { get; set; }

	    /// <summary>
        ///  Date created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// RecordCreationDate above and RecordLastModifiedDate below are set by SetDefaultValues
        /// but have no entry in Fields, so a copy request never transfers them.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

	    /// <summary>
        ///  Date modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

	    /// <summary>
        ///  State
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// RecordStatus above holds 1, 2 or 3, and RecordStatusType maps these to Active, Deleted
        /// and Transaction. Unlike the dates, it is listed in Fields and is copied.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Gets or sets the _fk company cparm ctakepr stocktakeprofile ctk code.
        /// </summary>
        /// <value>The _fk company cparm ctakepr stocktakeprofile ctk code.</value>
        [Column("_fk_company_cparm_ctakepr_stocktakeprofile_ctk_code")]
        [Display(Name = "Foreign key field for ctakepr to cparm - StockTakeProfile to StockParameters")]
        public virtual string _VirtualForeignKeyForfkcompanycparmctakeprstocktakeprofilectkcode { get; set; }
        /// <summary>
        /// The foreign-key column above also controls lazy loading. When it holds any non-null
        /// value, the StocktakeProfile getter never queries and returns only what was cached or
        /// assigned.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycparmctakeprstocktakeprofilectkcode' instead.", true)]
        public virtual string __fk_company_cparm_ctakepr_stocktakeprofile_ctk_code { get; set; }

        /// <summary>
        /// Gets or sets the stock take profile.
        /// </summary>
        /// <value>The stock take profile.</value>
        [Display(Name = "Stock Take Profile")]
        public virtual StockTakeProfile StocktakeProfile
        {
            // A lookup runs only when all three hold: no earlier fetch or assignment, a null
            // foreign-key column, and an empty cache. Otherwise the cached value, possibly null,
            // is returned as is.
            get
            {
                if (
                       (!this.__FetchedStocktakeProfile)
                    && ((object)this._VirtualForeignKeyForfkcompanycparmctakeprstocktakeprofilectkcode == null)
                    && (this.__StocktakeProfile == null))
				{
                    // The context is the one given to the constructor. A StockParameter built with
                    // the parameterless constructor has none and reaches the exception below.
                    var _context = (CompanyDatabase)this.ParentContext;
                    if (_context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Matches on the code as it is at first access. Changing StocktakeProfileCode
                    // later does not refresh the cache, because the fetched flag is already set.
                    // If no profile has that code, FirstOrDefault yields null and that null is
                    // cached.
                    this.__StocktakeProfile = _context.StockTakeProfiles.FirstOrDefault(p => p.Code == this.StocktakeProfileCode);
                    this.__FetchedStocktakeProfile = true;
                }
                return this.__StocktakeProfile;
            }
            // Marks the profile as fetched, so the getter never overwrites the assigned value with
            // a query. A non-null assignment is pushed into StocktakeProfileCode by PreSave.
            set
            {
                this.__FetchedStocktakeProfile = true;
                this.__StocktakeProfile = value;
            }
        }

        #region Computed/Non database fields

        /// <summary>
        /// Gets or sets the record status type.
        /// </summary>
        /// <value>The record status type.</value>
        [NotMapped]
        [Computed()]
        public RecordStatusTypes RecordStatusType
        {
            // Maps 1 to Active, 2 to Deleted and 3 to Transaction. Any other short, including 0 on
            // a record built without defaults, reads as UnknownType.
            get 
            {
                //	Initialise the record status
                short activeStatus = 1;
                short deletedStatus = 2;
                short transactionStatus = 3;

                //  If this is an active type record then return active
                if (this.RecordStatus == activeStatus)
                    return RecordStatusTypes.Active;
                //  If this is a deleted type record then return deleted
                if (this.RecordStatus == deletedStatus)
                    return RecordStatusTypes.Deleted;
                //	If this is a transaction type record then return transaction
                if (this.RecordStatus == transactionStatus)
                    return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus as it was; for example, a record at 1 stays at 1 and still reads
            // Active.
            set
            {
                //	Switch on the value being stored
                switch (value)
                {
                    //if this is active then state is active
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    //if this is deleted then state is deleted
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        #region BOM Issue Level Enums

        /// <summary>
        /// Gets or sets the bom issue level enum.
        /// </summary>
        /// <value>The bom issue level enum.</value>
        [Computed()]
        [NotMapped]
        [Display(Name = "BOM Issue Level")]
        public StockParameterBomIssueLevelEnums BomIssueLevelEnum
        {
            // The comparisons are exact, so a lowercase "b", a null or an empty string all read as
            // Unknown. SetDefaultValues leaves BomIssueLevel empty, so a default record reads
            // Unknown here.
            get
            {
                //  Compare and return the value
                if (this.BomIssueLevel == "B")
                    return StockParameterBomIssueLevelEnums.BottomLevel;
                if (this.BomIssueLevel == "H")
                    return StockParameterBomIssueLevelEnums.HighestLevel;
                if (this.BomIssueLevel == "T")
                    return StockParameterBomIssueLevelEnums.TopLevel;
                //  Default is unknown
                return StockParameterBomIssueLevelEnums.Unknown;
            }
            // Unknown has no case, so assigning it leaves BomIssueLevel unchanged rather than
            // clearing it.
            set
            {
                //  Switch the value
                switch (value)
                {
                    case StockParameterBomIssueLevelEnums.TopLevel:
                        this.BomIssueLevel = "T";
                        break;
                    case StockParameterBomIssueLevelEnums.HighestLevel:
                        this.BomIssueLevel = "H";
                        break;
                    case StockParameterBomIssueLevelEnums.BottomLevel:
                        this.BomIssueLevel = "B";
                        break;
                }
            }
		}

		/// <summary>
		/// Gets the bom issue level display text.
		/// </summary>
		/// <value>The bom issue level display text.</value>
		[Computed()]
        [Display(Name = "BOM Issue Level")]
        public virtual string BomIssueLevelDisplayText
        {
            // Uses the same letter tests as the enum getter, but any unmatched value yields an
            // empty string instead of Unknown.
            get
            {
                //	Compare and return the value
                if (this.BomIssueLevel == "B")
                    return "Bottom level";
                if (this.BomIssueLevel == "H")
                    return "Highest level";
                if (this.BomIssueLevel == "T")
                    return "Top level";
                //	Default is empty string
                return "";
            }
        }
        #endregion

        #region BOM Issue/Alloc Enums

        /// <summary>
        /// Gets or sets the bom issue alloc enum.
        /// </summary>
        /// <value>The bom issue alloc enum.</value>
        [Computed()]
        [NotMapped]
        [Display(Name = "BOM Issue/Alloc")]
        public StockParameterBomIssueAllocEnums BomIssueAllocEnum
        {
            get
            {
                //  Compare and return the value
                if (this.BomIssueAlloc == "A")
                    return StockParameterBomIssueAllocEnums.AllocateStockOnCreationWorksOrder;
                if (this.BomIssueAlloc == "I")
                    return StockParameterBomIssueAllocEnums.IssueStockToWIPOnCreationOfWorksOrder;
                if (this.BomIssueAlloc == "O")
                    return StockParameterBomIssueAllocEnums.OrderOnCreationOfWorksOrder;
                //  Default is unknown
                return StockParameterBomIssueAllocEnums.Unknown;
            }
            // As with the other enum setters, Unknown has no case and leaves the stored letter
            // untouched.
            set
            {
                //  Switch the value
                switch (value)
                {
                    case StockParameterBomIssueAllocEnums.AllocateStockOnCreationWorksOrder:
                        this.BomIssueAlloc = "A";
                        break;
                    case StockParameterBomIssueAllocEnums.IssueStockToWIPOnCreationOfWorksOrder:
                        this.BomIssueAlloc = "I";
                        break;
                    case StockParameterBomIssueAllocEnums.OrderOnCreationOfWorksOrder:
                        this.BomIssueAlloc = "O";
                        break;
                }
            }
		}

		/// <summary>
		/// Gets the bom issue alloc display text.
		/// </summary>
		/// <value>The bom issue alloc display text.</value>
		[Computed()]
        [Display(Name = "BOM Issue/Alloc")]
        public virtual string BomIssueAllocDisplayText
        {
            // Text for the same three letters the enum getter recognises. Any other value returns
            // an empty string.
            get
            {
                //	Compare and return the value
                if (this.BomIssueAlloc == "A")
                    return "Allocate stock on creation Works Order";
                if (this.BomIssueAlloc == "I")
                    return "issue stock to WIP on creation of Works Order";
                if (this.BomIssueAlloc == "O")
                    return "Order on creation of Works Order";
                //	Default is empty string
                return "";
            }
        }
        #endregion

        #region BOM Costing Cost Enums

        /// <summary>
        /// Gets or sets the bom costing cost enum.
        /// </summary>
        /// <value>The bom costing cost enum.</value>
        [Computed()]
        [NotMapped]
        [Display(Name = "BOM Costing Cost")]
        public StockParameterBomCostingCostEnums BomCostingCostEnum
        {
            // Compares a decimal with integer literals, so 1, 1.0 and 1.00 all match the first
            // test. A default of 0, or a fractional value such as 1.5, reads as Unknown.
            get
            {
                //  Compare and return the value
                if (this.BomCostingCost == 1)
                    return StockParameterBomCostingCostEnums.StockItemsCostPrice;
                if (this.BomCostingCost == 2)
                    return StockParameterBomCostingCostEnums.MaterialCostPrice;
                if (this.BomCostingCost == 3)
                    return StockParameterBomCostingCostEnums.TotalOfMaterialAndLabourPrice;
                //  Default is unknown
                return StockParameterBomCostingCostEnums.Unknown;
            }
            // Writes 1, 2 or 3; Unknown leaves BomCostingCost unchanged.
            set
            {
                //  Switch the value
                switch (value)
                {
                    case StockParameterBomCostingCostEnums.StockItemsCostPrice:
                        this.BomCostingCost = 1;
                        break;
                    case StockParameterBomCostingCostEnums.MaterialCostPrice:
                        this.BomCostingCost = 2;
                        break;
                    case StockParameterBomCostingCostEnums.TotalOfMaterialAndLabourPrice:
                        this.BomCostingCost = 3;
                        break;
                }
            }
		}

		/// <summary>
		/// Gets the bom costing cost display text.
		/// </summary>
		/// <value>The bom costing cost display text.</value>
		[Computed()]
        [Display(Name = "BOM Costing Cost")]
        public virtual string BomCostingCostDisplayText
        {
            // Same numeric tests as BomCostingCostEnum; the default of 0 gives an empty string.
            get
            {
                //	Compare and return the value
                if (this.BomCostingCost == 1)
                    return "Stock items cost price";
                if (this.BomCostingCost == 2)
                    return "Material cost price";
                if (this.BomCostingCost == 3)
                    return "Total of material and labour price.";
                //	Default is empty string
                return "";
            }
        }
        #endregion

        #region Prompt Assignment Enums

        /// <summary>
        /// Gets or sets the prompt assignment enum.
        /// </summary>
        /// <value>The prompt assignment enum.</value>
        [Computed()]
        [NotMapped]
        [Display(Name = "Prompt Assignment")]
        public StockParameterPromptAssignmentEnums PromptAssignmentEnum
        {
            // With the default of 2 from SetDefaultValues, this reads PromptForAssignment. Values
            // 0 and 4 to 9, which the Range allows, read Unknown.
            get
            {
                //  Compare and return the value
                if (this.PromptAssignment == 1)
                    return StockParameterPromptAssignmentEnums.DontPrompt;
                if (this.PromptAssignment == 2)
                    return StockParameterPromptAssignmentEnums.PromptForAssignment;
                if (this.PromptAssignment == 3)
                    return StockParameterPromptAssignmentEnums.DontPromptButAssignDirect;
                //  Default is unknown
                return StockParameterPromptAssignmentEnums.Unknown;
            }
            // Writes 1, 2 or 3; Unknown has no case and keeps the current number.
            set
            {
                //  Switch the value
                switch (value)
                {
                    case StockParameterPromptAssignmentEnums.DontPrompt:
                        this.PromptAssignment = 1;
                        break;
                    case StockParameterPromptAssignmentEnums.PromptForAssignment:
                        this.PromptAssignment = 2;
                        break;
                    case StockParameterPromptAssignmentEnums.DontPromptButAssignDirect:
                        this.PromptAssignment = 3;
                        break;
                }
            }
		}

		/// <summary>
		/// Gets the prompt assignment display text.
		/// </summary>
		/// <value>The prompt assignment display text.</value>
		[Computed()]
        [Display(Name = "Prompt Assignment")]
        public virtual string PromptAssignmentDisplayText
        {
            // Same tests as PromptAssignmentEnum, returning text instead of an enum, and an empty
            // string when nothing matches.
            get
            {
                //	Compare and return the value
                if (this.PromptAssignment == 1)
                    return "Dont Prompt";
                if (this.PromptAssignment == 2)
                    return "Prompt for Assignment";
                if (this.PromptAssignment == 3)
                    return "Dont Prompt but Assign Direct";
                //	Default is empty string
                return "";
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Names every column a copy request can transfer, in alphabetical order. RecordId, both
        /// dates and the foreign-key column are absent, so they are never copied. A new copyable
        /// column needs both an entry here and a matching block in Into.
        /// </summary>
        public enum Fields
        {
			AutoReleaseFromQuarantine,
			BomCostingCost,
			BomIssueAlloc,
			BomIssueLevel,
			DefLinkWarehouseReference,
			ForceQuarantineWarehouse,
			GoodsReceivedNote,
			IncludeDormantItems,
			KeepTraceItems,
			PrintWorksOrder,
			PromptAssignment,
			RecordStatus,
			ReturnsAtComponentWip,
			ReturnToVendor,
			ShowQuantity,
			ShowSearchReference1,
			ShowSearchReference2,
			ShowSellingPrice,
			SpecialProcess,
			StockNominalLink,
			StocktakeProfileCode,
			SubWorksOrder,
			TrackStockHistory,
			UseMultiWarehouse,
			WarnIfPostingNonCurrent,
			WipValAtTraceCost,
			WorksOrderNumber,
		}

        /// <summary>
        /// Object for processing the copy of records
        /// </summary>
        public class StockParameterCopyRecordRequest
        {
            /// <summary>
            /// The entity
            /// </summary>
            private StockParameter ParentEntity { get; set; }
            /// <summary>
            /// The template sales account
            /// </summary>
            private StockParameter TemplateSalesAccount { get; set; }

            /// <summary>
            /// We use this object for routing all our specified fields to copy into
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// We use this object for routing all our excluded fields that will not be copied
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The constructor
            /// </summary>
            /// <param name="entity"></param>
            public StockParameterCopyRecordRequest(StockParameter entity)
            {
                //	Assign the parameters to our local object that can be accessed throughout the copy request
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Specify the fields that should be copied
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            public StockParameterCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                //	Assign the specified fields
                this.IncludedFields = fields.ToList();
                // Replaces any list from an earlier WithFields call rather than adding to it, so
                // only the last call's fields count. The required first argument means the list is
                // never empty after a call, and a repeated field is harmless because Into only
                // tests membership.
                this.IncludedFields.Add(field);

                //	Return ourselves for method chaining
                return this;
            }

            /// <summary>
            /// Specify the fields that should not be copied
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            public StockParameterCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                //	Assign the specified fields
                this.ExcludedFields = fields.ToList();
                // Also replaces rather than adds to the exclusion list, so chaining ExceptFields
                // twice keeps only the second set.
                this.ExcludedFields.Add(field);
                //	Return ourselves for method chaining
                return this;
            }

            /// <summary>
            /// Perform the actual population of the fields
            /// </summary>
            /// <param name="template"></param>
            public void Into(StockParameter template)
            {
				// Each block copies a field when it is not excluded and either no include list was
				// given or the field is in it. Exclusion wins: WithFields(BomIssueLevel,
				// BomIssueAlloc).ExceptFields(BomIssueAlloc) copies only BomIssueLevel.
				// ExceptFields alone copies every listed field except those named.
				if (!this.ExcludedFields.Contains(Fields.AutoReleaseFromQuarantine) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AutoReleaseFromQuarantine)))
					template.AutoReleaseFromQuarantine = this.ParentEntity.AutoReleaseFromQuarantine;
				// The raw decimal is copied, so a source value outside 1 to 3 stays Unknown in the
				// target as well.
				if (!this.ExcludedFields.Contains(Fields.BomCostingCost) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BomCostingCost)))
					template.BomCostingCost = this.ParentEntity.BomCostingCost;
				if (!this.ExcludedFields.Contains(Fields.BomIssueAlloc) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BomIssueAlloc)))
					template.BomIssueAlloc = this.ParentEntity.BomIssueAlloc;
				if (!this.ExcludedFields.Contains(Fields.BomIssueLevel) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BomIssueLevel)))
					template.BomIssueLevel = this.ParentEntity.BomIssueLevel;
				if (!this.ExcludedFields.Contains(Fields.DefLinkWarehouseReference) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DefLinkWarehouseReference)))
					template.DefLinkWarehouseReference = this.ParentEntity.DefLinkWarehouseReference;
				if (!this.ExcludedFields.Contains(Fields.ForceQuarantineWarehouse) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForceQuarantineWarehouse)))
					template.ForceQuarantineWarehouse = this.ParentEntity.ForceQuarantineWarehouse;
				if (!this.ExcludedFields.Contains(Fields.GoodsReceivedNote) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.GoodsReceivedNote)))
					template.GoodsReceivedNote = this.ParentEntity.GoodsReceivedNote;
				if (!this.ExcludedFields.Contains(Fields.IncludeDormantItems) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IncludeDormantItems)))
					template.IncludeDormantItems = this.ParentEntity.IncludeDormantItems;
				if (!this.ExcludedFields.Contains(Fields.KeepTraceItems) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.KeepTraceItems)))
					template.KeepTraceItems = this.ParentEntity.KeepTraceItems;
				if (!this.ExcludedFields.Contains(Fields.PrintWorksOrder) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PrintWorksOrder)))
					template.PrintWorksOrder = this.ParentEntity.PrintWorksOrder;
				if (!this.ExcludedFields.Contains(Fields.PromptAssignment) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PromptAssignment)))
					template.PromptAssignment = this.ParentEntity.PromptAssignment;
				// The status copies as is, so copying from a record at 2 produces a target that
				// reads Deleted.
				if (!this.ExcludedFields.Contains(Fields.RecordStatus) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = this.ParentEntity.RecordStatus;
				if (!this.ExcludedFields.Contains(Fields.ReturnsAtComponentWip) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReturnsAtComponentWip)))
					template.ReturnsAtComponentWip = this.ParentEntity.ReturnsAtComponentWip;
				if (!this.ExcludedFields.Contains(Fields.ReturnToVendor) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReturnToVendor)))
					template.ReturnToVendor = this.ParentEntity.ReturnToVendor;
				if (!this.ExcludedFields.Contains(Fields.ShowQuantity) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ShowQuantity)))
					template.ShowQuantity = this.ParentEntity.ShowQuantity;
				if (!this.ExcludedFields.Contains(Fields.ShowSearchReference1) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ShowSearchReference1)))
					template.ShowSearchReference1 = this.ParentEntity.ShowSearchReference1;
				if (!this.ExcludedFields.Contains(Fields.ShowSearchReference2) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ShowSearchReference2)))
					template.ShowSearchReference2 = this.ParentEntity.ShowSearchReference2;
				if (!this.ExcludedFields.Contains(Fields.ShowSellingPrice) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ShowSellingPrice)))
					template.ShowSellingPrice = this.ParentEntity.ShowSellingPrice;
				if (!this.ExcludedFields.Contains(Fields.SpecialProcess) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SpecialProcess)))
					template.SpecialProcess = this.ParentEntity.SpecialProcess;
				if (!this.ExcludedFields.Contains(Fields.StockNominalLink) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockNominalLink)))
					template.StockNominalLink = this.ParentEntity.StockNominalLink;
				// Only the code is copied; the target's cached profile is left alone. If the
				// target had already fetched or been assigned a profile, its PreSave replaces this
				// copied code with that profile's code on save.
				if (!this.ExcludedFields.Contains(Fields.StocktakeProfileCode) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StocktakeProfileCode)))
					template.StocktakeProfileCode = this.ParentEntity.StocktakeProfileCode;
				if (!this.ExcludedFields.Contains(Fields.SubWorksOrder) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SubWorksOrder)))
					template.SubWorksOrder = this.ParentEntity.SubWorksOrder;
				if (!this.ExcludedFields.Contains(Fields.TrackStockHistory) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TrackStockHistory)))
					template.TrackStockHistory = this.ParentEntity.TrackStockHistory;
				if (!this.ExcludedFields.Contains(Fields.UseMultiWarehouse) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UseMultiWarehouse)))
					template.UseMultiWarehouse = this.ParentEntity.UseMultiWarehouse;
				if (!this.ExcludedFields.Contains(Fields.WarnIfPostingNonCurrent) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.WarnIfPostingNonCurrent)))
					template.WarnIfPostingNonCurrent = this.ParentEntity.WarnIfPostingNonCurrent;
				if (!this.ExcludedFields.Contains(Fields.WipValAtTraceCost) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.WipValAtTraceCost)))
					template.WipValAtTraceCost = this.ParentEntity.WipValAtTraceCost;
				// Last block, matching the last Fields entry; the order of the blocks has no
				// effect because each field is written at most once.
				if (!this.ExcludedFields.Contains(Fields.WorksOrderNumber) && 
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.WorksOrderNumber)))
					template.WorksOrderNumber = this.ParentEntity.WorksOrderNumber;
            }

            /// <summary>
            /// Return our data as a new object
            /// </summary>
            /// <returns></returns>
            public StockParameter AsStockParameter()
            {
                // The new record is built in one of two ways, chosen by whether the source has a
                // context.
                StockParameter template;

				// With a context, the new record comes from the source's CompanyDatabase, so it
				// can lazy-load a profile. Without one, the parameterless constructor leaves
				// uncopied strings null, RecordId unset and no context, and reading
				// StocktakeProfile on it with a null foreign key throws "Unable to obtain parent
				// context".
				if (this.ParentEntity.ParentContext != null)
					template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewStockParameter(false, true);
				else
					template = new StockParameter();

                // Applies the same include and exclude rules as a direct Into call, so fields
                // filtered out keep whatever the new record started with.
                Into(template);
                return template;
            }
        }
    }
}
