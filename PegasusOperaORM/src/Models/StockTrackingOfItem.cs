/*
 * Maps one row of the ctrack table to an entity whose key columns (stock reference, batch number,
 * serial number and warehouse reference) link it to a batch record, a serial-number record and a
 * per-warehouse stock record. Those three related records are looked up through the parent
 * CompanyDatabase context the first time they are read, and each result is cached alongside a
 * fetched flag. PreSave later copies the keys of any cached related record back into this row's
 * own columns, so assigning a related object changes what the row stores. The one-letter
 * transaction codes and the small-integer status are exposed through enum and display-text
 * properties. A nested builder copies chosen columns onto another entity, which is either an
 * existing one or a new one created through the same context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute, GetTableName and GetDatabaseTableName each hold the literal "ctrack"
    /// independently, so renaming the table means changing all three together.
    /// </summary>
    [Table("ctrack")]
    public class StockTrackingOfItem : CoreModelClass
    {
        /// <summary>
        /// The name of the table as given in the attribute and as returned by the ORM engine
        /// </summary>
        public override string GetTableName()
        {
            return "ctrack";
        }

        /// <summary>
        /// The on disk name of the table for the business database
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "ctrack";
        }



        #region Private fields
        /// <summary>
        /// Cache for the batch record, filled by the StockBatchNumber getter or setter. It stays
        /// null when the lookup finds no matching row.
        /// </summary>
        private StockBatchNumber __StockBatchNumber = null;
        /// <summary>
        /// Set once the getter has queried or the setter has run. It stops a lookup that found
        /// nothing from being repeated, and it lets PreSave tell a link that was resolved from one
        /// that was never read.
        /// </summary>
        private bool __FetchedStockBatchNumber = false;
        
        /// <summary>
        /// Cache for the serial-number record. It works the same way as the batch cache above.
        /// </summary>
        private StockSerialNumber __StockSerialNumber = null;
        private bool __FetchedStockSerialNumber = false;
        
        /// <summary>
        /// Cache for the per-warehouse stock record, used with the flag below in the same way as
        /// the other two.
        /// </summary>
        private StockPerWarehouse __StockPerWarehouse = null;
        private bool __FetchedStockPerWarehouse = false;
        #endregion
        #region Constructors
        /// <summary>
        /// Sets no ParentContext, default values or RecordId here. A lazy getter on an instance
        /// built this way throws if it needs to query and no context has been assigned since.
        /// </summary>
        public StockTrackingOfItem() : base() { }
        /// <summary>
        /// The two flags are independent. Passing true, false gives defaults without a RecordId,
        /// and false, true gives an ID while strings stay null, decimals stay 0 and nullable dates
        /// stay null.
        /// </summary>
        public StockTrackingOfItem(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Stored before anything else because the three lazy getters cast this value to
            // CompanyDatabase when they query.
            this.ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }
        #endregion

        #region Class functions and procedures

        /// <summary>
        /// Replaces every mapped string column except the virtual foreign key columns with an empty
        /// string, and stamps both audit dates with Now(). The virtual keys stay null, which keeps
        /// the lazy lookups enabled. Numeric columns, TransactionDate, SellByDate, UseByDate and
        /// DateCreated keep whatever they held.
        /// </summary>
        public void SetDefaultValues()
        {
            this.StockReference = "";


            // An empty string rather than null matters here: the serial lookup requires
            // BatchNumber to equal "", which null does not satisfy in a plain C# comparison.
            this.BatchNumber = "";

            // Likewise, the batch lookup only finds a record when SerialNumberValue equals "".
            this.SerialNumberValue = "";


            // This default is the value the StockPerWarehouse getter later applies Substring(0, 4)
            // to.
            this.WarehouseReference = "";

            this.BinNumber = "";

            // An empty code reads back as Unknown through TransactionTypeEnum and as "" through
            // TransactionTypeDisplayText.
            this.TransactionType = "";

            this.TransactionReference = "";

            this.TransactionComment = "";

            this.PurchaseAccountCode = "";

            this.GrnReference = "";

            this.JobCostingDocument = "";

            this.JobCostingPhase = "";

            this.RtvReference = "";

            this.TimeCreated = "";

            this.UserCreated = "";

            this.DeliveryNoteReference = "";

            this.CostingCodeReference = "";

            this.InvoiceReference = "";

            this.CostingLineReference = "";

            this.CreditNoteReference = "";

            this.SOrderPDocumentReference = "";

            this.SuppliersLotNumber = "";

            this.SuppliersSerialNo = "";

            this.PdfImageFile = "";

            this.PopReference = "";

            this.WorksOrderReference = "";

            this.DefinePositionInBom = "";


            // RecordCreationDate and RecordLastModifiedDate carry OperaRequired, so filling them
            // here lets a default-filled record pass that check. DateCreated maps to a separate
            // column, sq_crdate, and is not stamped.
            this.RecordCreationDate = Now();

            this.RecordLastModifiedDate = Now();

            // 1 is the value RecordStatusType reads as Active.
            this.RecordStatus = 1;
            
        }
        /// <summary>
        /// Override fields as required
        /// </summary>
        internal override void PreSave(Core.CoreContext context)
        {
            // The three copies run in a fixed order, and each runs only for a related record that
            // was fetched or assigned and is not null. A batch link writes StockReference and
            // BatchNumber and clears SerialNumberValue. A serial link then overwrites
            // StockReference and SerialNumberValue and clears BatchNumber, so when both links are
            // present the row ends up keyed by serial number with an empty batch. The warehouse
            // link runs last and therefore decides StockReference whenever it is present.
            if (__FetchedStockBatchNumber && this.__StockBatchNumber != null)
            {
                this.StockReference = this.__StockBatchNumber.StockReference;
                this.BatchNumber = this.__StockBatchNumber.BatchNumber;
                // Cleared so that the row keeps satisfying the batch lookup rule, which only
                // matches when SerialNumberValue is empty.
                this.SerialNumberValue = "";
            }
            
            if (__FetchedStockSerialNumber && this.__StockSerialNumber != null)
            {
                this.StockReference = this.__StockSerialNumber.StockReference;
                this.SerialNumberValue = this.__StockSerialNumber.SerialNumberValue;
                // Cleared for the matching reason: the serial lookup only matches when BatchNumber
                // is empty.
                this.BatchNumber = "";
            }
            
            if (__FetchedStockPerWarehouse && this.__StockPerWarehouse != null)
            {
                this.StockReference = this.__StockPerWarehouse.StockReference;
                // Unlike the other copies, this one does not assign the related value directly. It
                // passes the related warehouse reference, the current value and the numbers 0 and
                // 4 to ___InsertText. That is the same four-character span the StockPerWarehouse
                // getter compares with Substring(0, 4).
                this.WarehouseReference = this.___InsertText(__StockPerWarehouse.WarehouseReference, this.WarehouseReference, 0, 4);
            }
        }

        #endregion


        /// <summary>
        /// Replaces any RecordId already held, so calling it on an entity that was loaded from the
        /// table gives that entity a new identity value.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }
        /// <summary>
        /// Returns a builder object that can you used to selectively copy the values of the current entity to one or more multiple target entities
        /// </summary>
        public StockTrackingOfItemCopyRecordRequest CopyRecord()
        {
            // The builder keeps a reference to this entity, not a snapshot, so values are read
            // when Into runs rather than when CopyRecord is called.
            return new StockTrackingOfItemCopyRecordRequest(this);
        }

        #region Fields

        /// <summary>
        /// Each mapped column is paired with a NotMapped property named after the raw column.
        /// Obsolete with error set to true makes any use of the raw name a compile error, which
        /// steers callers to the readable property.
        /// </summary>
        [Column("ck_cnref"), Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }
        [NotMapped, Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _ck_cnref { get; set; }
        

        /// <summary>
        /// This is one half of the key for the StockBatchNumber lookup, together with
        /// StockReference.
        /// </summary>
        [Column("ck_cubref"), Display(Name = "Batch Number")]
        public virtual string BatchNumber { get; set; }
        [NotMapped, Obsolete("Use property 'BatchNumber' instead.", true)]
        public virtual string _ck_cubref { get; set; }
        

        /// <summary>
        /// This is one half of the key for the StockSerialNumber lookup. It must be empty for the
        /// batch lookup to find anything.
        /// </summary>
        [Column("ck_cusref"), Display(Name = "Serial Number")]
        public virtual string SerialNumberValue { get; set; }
        [NotMapped, Obsolete("Use property 'SerialNumberValue' instead.", true)]
        public virtual string _ck_cusref { get; set; }
        

        /// <summary>
        /// Range bounds apply only when DataAnnotations validation runs. The setter itself accepts
        /// any decimal; for example, 10000 is held until validation reports it with the shared
        /// message.
        /// </summary>
        [Column("ck_czsplit"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field"), Display(Name = "Split Number")]
        public virtual decimal SplitNumber { get; set; }
        [NotMapped, Obsolete("Use property 'SplitNumber' instead.", true)]
        public virtual decimal _ck_czsplit { get; set; }
        

        /// <summary>
        /// Only its first four characters take part in the StockPerWarehouse lookup. For example,
        /// "MAIN01" is matched against a per-warehouse row whose WarehouseReference is "MAIN".
        /// </summary>
        [Column("ck_cwref"), Display(Name = "Warehouse Reference")]
        public virtual string WarehouseReference { get; set; }
        [NotMapped, Obsolete("Use property 'WarehouseReference' instead.", true)]
        public virtual string _ck_cwref { get; set; }
        

        [Column("ck_loc"), Display(Name = "Bin Number")]
        public virtual string BinNumber { get; set; }
        [NotMapped, Obsolete("Use property 'BinNumber' instead.", true)]
        public virtual string _ck_loc { get; set; }
        

        /// <summary>
        /// Holds a one-letter code that is read through TransactionTypeEnum and
        /// TransactionTypeDisplayText. A lowercase or unlisted letter reads as Unknown, with empty
        /// display text.
        /// </summary>
        [Column("ck_cttype"), Display(Name = "Transaction Type")]
        public virtual string TransactionType { get; set; }
        [NotMapped, Obsolete("Use property 'TransactionType' instead.", true)]
        public virtual string _ck_cttype { get; set; }
        

        /// <summary>
        /// The bounds are asymmetric: -99999999 on the negative side and 999999999 on the positive
        /// side.
        /// </summary>
        [Column("ck_qty"), Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field"), Display(Name = "Transaction Quantity")]
        public virtual decimal TransactionQuantity { get; set; }
        [NotMapped, Obsolete("Use property 'TransactionQuantity' instead.", true)]
        public virtual decimal _ck_qty { get; set; }
        

        [Column("ck_ctdate"), Display(Name = "Transaction Date")]
        public virtual DateTime? TransactionDate { get; set; }
        [NotMapped, Obsolete("Use property 'TransactionDate' instead.", true)]
        public virtual DateTime? _ck_ctdate { get; set; }
        

        [Column("ck_referen"), Display(Name = "Transaction Ref.")]
        public virtual string TransactionReference { get; set; }
        [NotMapped, Obsolete("Use property 'TransactionReference' instead.", true)]
        public virtual string _ck_referen { get; set; }
        

        [Column("ck_ctcomnt"), Display(Name = "Transaction Comment")]
        public virtual string TransactionComment { get; set; }
        [NotMapped, Obsolete("Use property 'TransactionComment' instead.", true)]
        public virtual string _ck_ctcomnt { get; set; }
        

        [Column("ck_account"), Display(Name = "Account")]
        public virtual string PurchaseAccountCode { get; set; }
        [NotMapped, Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _ck_account { get; set; }
        

        [Column("ck_grnref"), Display(Name = "GRN Reference")]
        public virtual string GrnReference { get; set; }
        [NotMapped, Obsolete("Use property 'GrnReference' instead.", true)]
        public virtual string _ck_grnref { get; set; }
        

        /// <summary>
        /// The line number pairs with GrnReference, but nothing in this class uses either value to
        /// fill StockGRNLine.
        /// </summary>
        [Column("ck_lineno"), Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field"), Display(Name = "GRN Line Number")]
        public virtual decimal GrnLineNumber { get; set; }
        [NotMapped, Obsolete("Use property 'GrnLineNumber' instead.", true)]
        public virtual decimal _ck_lineno { get; set; }
        

        [Column("ck_jcstdoc"), Display(Name = "Job Costing Document")]
        public virtual string JobCostingDocument { get; set; }
        [NotMapped, Obsolete("Use property 'JobCostingDocument' instead.", true)]
        public virtual string _ck_jcstdoc { get; set; }
        

        [Column("ck_jphase"), Display(Name = "Job Costing Phase")]
        public virtual string JobCostingPhase { get; set; }
        [NotMapped, Obsolete("Use property 'JobCostingPhase' instead.", true)]
        public virtual string _ck_jphase { get; set; }
        

        [Column("ck_sldate"), Display(Name = "Sell By Date")]
        public virtual DateTime? SellByDate { get; set; }
        [NotMapped, Obsolete("Use property 'SellByDate' instead.", true)]
        public virtual DateTime? _ck_sldate { get; set; }
        

        [Column("ck_useby"), Display(Name = "Use By Date")]
        public virtual DateTime? UseByDate { get; set; }
        [NotMapped, Obsolete("Use property 'UseByDate' instead.", true)]
        public virtual DateTime? _ck_useby { get; set; }
        

        [Column("ck_crref"), Display(Name = "RTV Reference")]
        public virtual string RtvReference { get; set; }
        [NotMapped, Obsolete("Use property 'RtvReference' instead.", true)]
        public virtual string _ck_crref { get; set; }
        

        /// <summary>
        /// Pairs with RtvReference in the same way that GrnLineNumber pairs with GrnReference;
        /// StockRTVLine is not derived from them here.
        /// </summary>
        [Column("ck_crline"), Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field"), Display(Name = "RTV Line Number")]
        public virtual decimal RtvLineNumber { get; set; }
        [NotMapped, Obsolete("Use property 'RtvLineNumber' instead.", true)]
        public virtual decimal _ck_crline { get; set; }
        

        /// <summary>
        /// This maps to sq_crdate and is distinct from RecordCreationDate (datecreated). It is
        /// nullable, is not set by SetDefaultValues, and can be chosen in the copy builder, whereas
        /// RecordCreationDate cannot.
        /// </summary>
        [Column("sq_crdate"), Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }
        [NotMapped, Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }
        

        /// <summary>
        /// The creation time is kept as text in its own column, separate from DateCreated, and
        /// defaults to "".
        /// </summary>
        [Column("sq_crtime"), Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }
        [NotMapped, Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        

        [Column("sq_cruser"), Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }
        [NotMapped, Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        

        [Column("ck_delivry"), Display(Name = "Delivery Note Ref.")]
        public virtual string DeliveryNoteReference { get; set; }
        [NotMapped, Obsolete("Use property 'DeliveryNoteReference' instead.", true)]
        public virtual string _ck_delivry { get; set; }
        

        [Column("ck_jccode"), Display(Name = "Costing code ref")]
        public virtual string CostingCodeReference { get; set; }
        [NotMapped, Obsolete("Use property 'CostingCodeReference' instead.", true)]
        public virtual string _ck_jccode { get; set; }
        

        [Column("ck_invoice"), Display(Name = "Invoice Ref.")]
        public virtual string InvoiceReference { get; set; }
        [NotMapped, Obsolete("Use property 'InvoiceReference' instead.", true)]
        public virtual string _ck_invoice { get; set; }
        

        [Column("ck_jline"), Display(Name = "Costing line ref")]
        public virtual string CostingLineReference { get; set; }
        [NotMapped, Obsolete("Use property 'CostingLineReference' instead.", true)]
        public virtual string _ck_jline { get; set; }
        

        [Column("ck_crdnote"), Display(Name = "Credit Note Ref.")]
        public virtual string CreditNoteReference { get; set; }
        [NotMapped, Obsolete("Use property 'CreditNoteReference' instead.", true)]
        public virtual string _ck_crdnote { get; set; }
        

        [Column("ck_documnt"), Display(Name = "S.O.P. Document Ref.")]
        public virtual string SOrderPDocumentReference { get; set; }
        [NotMapped, Obsolete("Use property 'SOrderPDocumentReference' instead.", true)]
        public virtual string _ck_documnt { get; set; }
        

        [Column("ck_slotno"), Display(Name = "Supplier's Lot No.")]
        public virtual string SuppliersLotNumber { get; set; }
        [NotMapped, Obsolete("Use property 'SuppliersLotNumber' instead.", true)]
        public virtual string _ck_slotno { get; set; }
        

        [Column("ck_suppsn"), Display(Name = "Supplier's Serial No")]
        public virtual string SuppliersSerialNo { get; set; }
        [NotMapped, Obsolete("Use property 'SuppliersSerialNo' instead.", true)]
        public virtual string _ck_suppsn { get; set; }
        

        /// <summary>
        /// Uses the same -999 to 9999 range as SplitNumber.
        /// </summary>
        [Column("ck_czpsplit"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field"), Display(Name = "Parent Split ID")]
        public virtual decimal ParentSplitId { get; set; }
        [NotMapped, Obsolete("Use property 'ParentSplitId' instead.", true)]
        public virtual decimal _ck_czpsplit { get; set; }
        

        /// <summary>
        /// A plain int that defaults to 0 and is not touched by SetDefaultValues. No code in this
        /// class ties it to the StockTransaction property.
        /// </summary>
        [Column("ck_ctranid"), Display(Name = "Foreign Key To Ctran")]
        public virtual int StockTransactionId { get; set; }
        [NotMapped, Obsolete("Use property 'StockTransactionId' instead.", true)]
        public virtual int _ck_ctranid { get; set; }
        

        [Column("ck_pdf"), Display(Name = "PDF Image File")]
        public virtual string PdfImageFile { get; set; }
        [NotMapped, Obsolete("Use property 'PdfImageFile' instead.", true)]
        public virtual string _ck_pdf { get; set; }
        

        [Column("ck_dcref"), Display(Name = "POP Reference")]
        public virtual string PopReference { get; set; }
        [NotMapped, Obsolete("Use property 'PopReference' instead.", true)]
        public virtual string _ck_dcref { get; set; }
        

        /// <summary>
        /// Pairs with PopReference. Both can be copied through the builder independently of each
        /// other.
        /// </summary>
        [Column("ck_dcline"), Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field"), Display(Name = "POP Line Number")]
        public virtual decimal PopLineNumber { get; set; }
        [NotMapped, Obsolete("Use property 'PopLineNumber' instead.", true)]
        public virtual decimal _ck_dcline { get; set; }
        

        [Column("ck_woref"), Display(Name = "Works Order Reference")]
        public virtual string WorksOrderReference { get; set; }
        [NotMapped, Obsolete("Use property 'WorksOrderReference' instead.", true)]
        public virtual string _ck_woref { get; set; }
        

        [Column("ck_path"), Display(Name = "Define Position in BOM")]
        public virtual string DefinePositionInBom { get; set; }
        [NotMapped, Obsolete("Use property 'DefinePositionInBom' instead.", true)]
        public virtual string _ck_path { get; set; }
        

        /// <summary>
        /// Marked required through OperaRequired with a date type. SetDefaultValues fills it, and
        /// the copy builder never overwrites it.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        

        /// <summary>
        /// Filled with Now() by SetDefaultValues. Nothing in this class updates it when other
        /// fields change.
        /// </summary>
        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        

        /// <summary>
        /// Stores the raw status number. RecordStatusType reads 1, 2 and 3 from it, and can write
        /// only 1 and 2.
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }
        

        /// <summary>
        /// StockItem, Warehouse and SOrderPDocument are plain auto-properties with no Column
        /// attribute and no lazy lookup in this class. Nothing here keeps them in step with
        /// StockReference, WarehouseReference or SOrderPDocumentReference.
        /// </summary>
        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; }
        

        [Display(Name = "Warehouse")]
        public virtual StockWarehouse Warehouse { get; set; }
        

        [Display(Name = "Header")]
        public virtual SOPHeader SOrderPDocument { get; set; }
        
        
        /// <summary>
        /// The virtual foreign key columns for the batch link are mapped to the table but never
        /// assigned in this class. While both are null the StockBatchNumber getter may query; once
        /// either holds a value, the getter returns only what is already cached.
        /// </summary>
        [Column("_fk_company_ctrack_cbatch_stockbatchnumber_cb_cnref"), Display(Name = "Foreign key field for cbatch to ctrack - StockBatchNumber to StockTrackingOfItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctrackcbatchstockbatchnumbercbcnref { get; set; }
        [NotMapped, Obsolete("Use property '_VirtualForeignKeyForfkcompanyctrackcbatchstockbatchnumbercbcnref' instead.", true)]
        public virtual string __fk_company_ctrack_cbatch_stockbatchnumber_cb_cnref { get; set; }
        
        [Column("_fk_company_ctrack_cbatch_stockbatchnumber_cb_cubref"), Display(Name = "Foreign key field for cbatch to ctrack - StockBatchNumber to StockTrackingOfItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctrackcbatchstockbatchnumbercbcubref { get; set; }
        [NotMapped, Obsolete("Use property '_VirtualForeignKeyForfkcompanyctrackcbatchstockbatchnumbercbcubref' instead.", true)]
        public virtual string __fk_company_ctrack_cbatch_stockbatchnumber_cb_cubref { get; set; }
        
        
        /// <summary>
        /// Reading this may run a query against the parent context, and assigning it changes the
        /// keys that PreSave writes.
        /// </summary>
        [Display(Name = "Batch Number")]
        public virtual StockBatchNumber StockBatchNumber
        {
            get
            {
                // The query runs at most once per entity, and only when nothing was fetched or
                // assigned, both virtual keys are null and the cache is empty.
                if (!__FetchedStockBatchNumber && _VirtualForeignKeyForfkcompanyctrackcbatchstockbatchnumbercbcnref == null && _VirtualForeignKeyForfkcompanyctrackcbatchstockbatchnumbercbcubref == null && __StockBatchNumber == null)
                {
                    var pc = (Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentContext;
                    // A null ParentContext ends here with a general Exception. If the context is
                    // some type other than CompanyDatabase, the cast on the line above throws
                    // InvalidCastException first.
                    if (pc == null) { throw new global::System.Exception("Unable to obtain parent context"); }

                    // Takes the first batch with the same StockReference and BatchNumber, but only
                    // while this row's SerialNumberValue is empty. For a serial-tracked row the
                    // constant test fails and the result is null.
                    __StockBatchNumber = pc.StockBatchNumbers.FirstOrDefault(
                    p => p.StockReference == StockReference
                      && p.BatchNumber == BatchNumber
                      && ("" == SerialNumberValue)
                    );
                    // Set even when FirstOrDefault returns null. That stops a repeated query for a
                    // missing row, so a later change to StockReference or BatchNumber is not
                    // picked up by a later read.
                    __FetchedStockBatchNumber = true;
                }
                return __StockBatchNumber;
            }
            set
            {
                // Assigning marks the link as fetched, so the getter never queries afterwards.
                // Assigning null therefore blocks the lookup and also makes PreSave skip the batch
                // copy.
                __FetchedStockBatchNumber = true;
                __StockBatchNumber = value;
            }
        }
        
        /// <summary>
        /// The virtual foreign key columns for the serial link gate the StockSerialNumber getter
        /// exactly as the batch pair gates the batch getter.
        /// </summary>
        [Column("_fk_company_ctrack_cserno_stockserialnumber_ce_cnref"), Display(Name = "Foreign key field for cserno to ctrack - StockSerialNumber to StockTrackingOfItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctrackcsernostockserialnumbercecnref { get; set; }
        [NotMapped, Obsolete("Use property '_VirtualForeignKeyForfkcompanyctrackcsernostockserialnumbercecnref' instead.", true)]
        public virtual string __fk_company_ctrack_cserno_stockserialnumber_ce_cnref { get; set; }
        
        [Column("_fk_company_ctrack_cserno_stockserialnumber_ce_cusref"), Display(Name = "Foreign key field for cserno to ctrack - StockSerialNumber to StockTrackingOfItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctrackcsernostockserialnumbercecusref { get; set; }
        [NotMapped, Obsolete("Use property '_VirtualForeignKeyForfkcompanyctrackcsernostockserialnumbercecusref' instead.", true)]
        public virtual string __fk_company_ctrack_cserno_stockserialnumber_ce_cusref { get; set; }
        
        
        [Display(Name = "Stock Serial Number")]
        public virtual StockSerialNumber StockSerialNumber
        {
            get
            {
                // This mirrors the batch lookup with the roles swapped: it matches StockReference
                // and SerialNumberValue and needs BatchNumber to be empty. A row with both a batch
                // number and a serial number finds neither record.
                if (!__FetchedStockSerialNumber && _VirtualForeignKeyForfkcompanyctrackcsernostockserialnumbercecnref == null && _VirtualForeignKeyForfkcompanyctrackcsernostockserialnumbercecusref == null && __StockSerialNumber == null)
                {
                    var pc = (Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentContext;
                    // Same failure rule as in the batch getter: a missing context raises a general
                    // Exception, and a context of the wrong type fails at the cast.
                    if (pc == null) { throw new global::System.Exception("Unable to obtain parent context"); }

                    __StockSerialNumber = pc.StockSerialNumbers.FirstOrDefault(
                    p => p.StockReference == StockReference
                      && p.SerialNumberValue == SerialNumberValue
                      && ("" == BatchNumber)
                    );
                    // Caches a null result as well, so a serial number that has no row is looked
                    // up only once.
                    __FetchedStockSerialNumber = true;
                }
                return __StockSerialNumber;
            }
            set
            {
                // Assigning null here leaves the serial columns untouched at save, because PreSave
                // needs a non-null cached record.
                __FetchedStockSerialNumber = true;
                __StockSerialNumber = value;
            }
        }
        
        /// <summary>
        /// The virtual foreign key columns for the warehouse link gate the StockPerWarehouse getter
        /// in the same way as the other two pairs.
        /// </summary>
        [Column("_fk_company_ctrack_cstwh_stockperwarehouse_cs_ref"), Display(Name = "Foreign key field for cstwh to ctrack - StockPerWarehouse to StockTrackingOfItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctrackcstwhstockperwarehousecsref { get; set; }
        [NotMapped, Obsolete("Use property '_VirtualForeignKeyForfkcompanyctrackcstwhstockperwarehousecsref' instead.", true)]
        public virtual string __fk_company_ctrack_cstwh_stockperwarehouse_cs_ref { get; set; }
        
        [Column("_fk_company_ctrack_cstwh_stockperwarehouse_cs_whar"), Display(Name = "Foreign key field for cstwh to ctrack - StockPerWarehouse to StockTrackingOfItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctrackcstwhstockperwarehousecswhar { get; set; }
        [NotMapped, Obsolete("Use property '_VirtualForeignKeyForfkcompanyctrackcstwhstockperwarehousecswhar' instead.", true)]
        public virtual string __fk_company_ctrack_cstwh_stockperwarehouse_cs_whar { get; set; }
        
        
        [Display(Name = "Stock Per Warehouse")]
        public virtual StockPerWarehouse StockPerWarehouse
        {
            get
            {
                // Matches on StockReference and on the first four characters of
                // WarehouseReference. With WarehouseReference "MAIN01", the candidate row must
                // have WarehouseReference "MAIN". Substring(0, 4) assumes at least four characters
                // are present.
                if (!__FetchedStockPerWarehouse && _VirtualForeignKeyForfkcompanyctrackcstwhstockperwarehousecsref == null && _VirtualForeignKeyForfkcompanyctrackcstwhstockperwarehousecswhar == null && __StockPerWarehouse == null)
                {
                    var pc = (Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentContext;
                    if (pc == null) { throw new global::System.Exception("Unable to obtain parent context"); }

                    __StockPerWarehouse = pc.StockPerWarehouses.FirstOrDefault(
                    p => p.StockReference == StockReference
                      && p.WarehouseReference == WarehouseReference.Substring(0, 4)
                    );
                    // Marks the lookup as done whatever it returned, just like the other two
                    // getters.
                    __FetchedStockPerWarehouse = true;
                }
                return __StockPerWarehouse;
            }
            set
            {
                // An assigned record is copied into StockReference and WarehouseReference by
                // PreSave; an assigned null suppresses that copy.
                __FetchedStockPerWarehouse = true;
                __StockPerWarehouse = value;
            }
        }
        
        /// <summary>
        /// StockTransaction, StockGRNLine and StockRTVLine are plain auto-properties. This class
        /// does not fill them from StockTransactionId, from the GRN columns or from the RTV
        /// columns.
        /// </summary>
        [Display(Name = "Transaction")]
        public virtual StockTransaction StockTransaction { get; set; }
        
        [Display(Name = "G.R.N. Line")]
        public virtual StockGRNLine StockGRNLine { get; set; }
        
        [Display(Name = "R.T.V. Line")]
        public virtual StockRTVLine StockRTVLine { get; set; }
        #endregion

        #region Class functions and procedures

        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Any number outside 1 to 3, for example 0 on an entity that never had defaults
                // set, reads as UnknownType.
                if (RecordStatus == 1)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == 2)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == 3)
                    return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
                // RecordStatus unchanged, so reading back right after assigning Transaction
                // returns the earlier status.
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
        /// Not stored. Both directions convert through TransactionType, so the mapped column is the
        /// only state.
        /// </summary>
        [NotMapped,Computed, Display(Name = "Transaction Type")]
        public StockTrackingOfItemTransactionTypeEnums TransactionTypeEnum
        {
            get
            {
                // The comparison is ordinal and case-sensitive, so "r" or " R" gives Unknown. A
                // null value and the "" default also fall through to Unknown.
                if (TransactionType == "A")
                    return StockTrackingOfItemTransactionTypeEnums.Allocation;
                else if (TransactionType == "D")
                    return StockTrackingOfItemTransactionTypeEnums.Deallocation;
                else if (TransactionType == "I")
                    return StockTrackingOfItemTransactionTypeEnums.Issue;
                else if (TransactionType == "J")
                    return StockTrackingOfItemTransactionTypeEnums.Adjustment;
                else if (TransactionType == "N")
                    return StockTrackingOfItemTransactionTypeEnums.NegativeStock;
                else if (TransactionType == "O")
                    return StockTrackingOfItemTransactionTypeEnums.Order;
                else if (TransactionType == "R")
                    return StockTrackingOfItemTransactionTypeEnums.Receipt;
                else if (TransactionType == "T")
                    return StockTrackingOfItemTransactionTypeEnums.ReturnToStock;
                else if (TransactionType == "V")
                    return StockTrackingOfItemTransactionTypeEnums.ReturnToVendor;
                else if (TransactionType == "W")
                    return StockTrackingOfItemTransactionTypeEnums.Waste;
                else if (TransactionType == "X")
                    return StockTrackingOfItemTransactionTypeEnums.Transfer;
                return StockTrackingOfItemTransactionTypeEnums.Unknown;
            }
            set
            {
                // Each named member writes its letter, while Unknown matches no case and leaves
                // TransactionType unchanged. The letters here must stay identical to those in the
                // getter and in TransactionTypeDisplayText, or a value set through the enum reads
                // back differently.
                switch (value)
                {
                    case StockTrackingOfItemTransactionTypeEnums.Allocation:
                        TransactionType = "A";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.Deallocation:
                        TransactionType = "D";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.Issue:
                        TransactionType = "I";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.Adjustment:
                        TransactionType = "J";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.NegativeStock:
                        TransactionType = "N";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.Order:
                        TransactionType = "O";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.Receipt:
                        TransactionType = "R";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.ReturnToStock:
                        TransactionType = "T";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.ReturnToVendor:
                        TransactionType = "V";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.Waste:
                        TransactionType = "W";
                        break;
                    case StockTrackingOfItemTransactionTypeEnums.Transfer:
                        TransactionType = "X";
                        break;
                }
            }
        }


        /// <summary>
        /// Shares the eleven-letter table with TransactionTypeEnum but has no setter and no
        /// NotMapped attribute. For example, "V" gives "Return to vendor", and any other code gives
        /// "".
        /// </summary>
        [Computed,  Display(Name = "Transaction Type")]
        public virtual string TransactionTypeDisplayText
        {
            get
            {
                if (TransactionType == "A")
                    return "Allocation";
                else if (TransactionType == "D")
                    return "Deallocation";
                else if (TransactionType == "I")
                    return "Issue";
                else if (TransactionType == "J")
                    return "Adjustment";
                else if (TransactionType == "N")
                    return "Negative stock";
                else if (TransactionType == "O")
                    return "Order";
                else if (TransactionType == "R")
                    return "Receipt";
                else if (TransactionType == "T")
                    return "Return to stock";
                else if (TransactionType == "V")
                    return "Return to vendor";
                else if (TransactionType == "W")
                    return "Waste";
                else if (TransactionType == "X")
                    return "Transfer";
                return "";
            }
        }
        #endregion
    
        #region Sub-classes
        /// <summary>
        /// Holds the source entity and two field lists that Into consults. The lists start empty,
        /// which means every listed field is copied. Each method returns the builder so calls
        /// chain, for example entity.CopyRecord().ExceptFields(Fields.RecordStatus).Into(other).
        /// </summary>
        public class StockTrackingOfItemCopyRecordRequest
        {
            /// <summary>
            /// The source of every copied value, read at the moment Into runs.
            /// </summary>
            private StockTrackingOfItem ParentEntity { get; set; }
            private StockTrackingOfItem TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no restriction; a non-empty list limits the copy to its members.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusion always wins over inclusion: a field named in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();


            public StockTrackingOfItemCopyRecordRequest(StockTrackingOfItem entity)
            {
                this.ParentEntity = entity;
            }
            /// <summary>
            /// Indicate which fields you wish to populate and copy
            /// </summary>
            public StockTrackingOfItemCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces rather than extends any earlier inclusion list, so
                // WithFields(A).WithFields(B) copies only B. The separate first parameter
                // guarantees at least one field, so this method can never make the list empty
                // again.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Indicate which fields you wish to leave out of the copy
            /// </summary>
            public StockTrackingOfItemCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces any earlier exclusion list. Naming the same field twice is
                // harmless, because Contains only tests membership.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Copy the selected field values into the supplied entity
            /// </summary>
            /// <param name="template"></param>
            public void Into(StockTrackingOfItem template)
            {
                // Each block copies one field when that field is not excluded and the inclusion
                // list is either empty or names it. For example, WithFields(Fields.BatchNumber,
                // Fields.StockReference).ExceptFields(Fields.StockReference) copies only
                // BatchNumber. RecordId, both audit dates, the virtual foreign key columns and the
                // related-object caches have no Fields member, so the target keeps its own values
                // for all of them.
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.BatchNumber)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.BatchNumber)))
                    template.BatchNumber = this.ParentEntity.BatchNumber;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.BinNumber)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.BinNumber)))
                    template.BinNumber = this.ParentEntity.BinNumber;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.CostingCodeReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.CostingCodeReference)))
                    template.CostingCodeReference = this.ParentEntity.CostingCodeReference;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.CostingLineReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.CostingLineReference)))
                    template.CostingLineReference = this.ParentEntity.CostingLineReference;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.CreditNoteReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.CreditNoteReference)))
                    template.CreditNoteReference = this.ParentEntity.CreditNoteReference;
                // DateCreated can be copied here, while RecordCreationDate, which SetDefaultValues
                // stamps, cannot.
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.DateCreated)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.DateCreated)))
                    template.DateCreated = this.ParentEntity.DateCreated;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.DefinePositionInBom)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.DefinePositionInBom)))
                    template.DefinePositionInBom = this.ParentEntity.DefinePositionInBom;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.DeliveryNoteReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.DeliveryNoteReference)))
                    template.DeliveryNoteReference = this.ParentEntity.DeliveryNoteReference;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.GrnLineNumber)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.GrnLineNumber)))
                    template.GrnLineNumber = this.ParentEntity.GrnLineNumber;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.GrnReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.GrnReference)))
                    template.GrnReference = this.ParentEntity.GrnReference;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.InvoiceReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.InvoiceReference)))
                    template.InvoiceReference = this.ParentEntity.InvoiceReference;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.JobCostingDocument)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.JobCostingDocument)))
                    template.JobCostingDocument = this.ParentEntity.JobCostingDocument;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.JobCostingPhase)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.JobCostingPhase)))
                    template.JobCostingPhase = this.ParentEntity.JobCostingPhase;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.ParentSplitId)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.ParentSplitId)))
                    template.ParentSplitId = this.ParentEntity.ParentSplitId;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.PdfImageFile)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.PdfImageFile)))
                    template.PdfImageFile = this.ParentEntity.PdfImageFile;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.PopLineNumber)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.PopLineNumber)))
                    template.PopLineNumber = this.ParentEntity.PopLineNumber;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.PopReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.PopReference)))
                    template.PopReference = this.ParentEntity.PopReference;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.PurchaseAccountCode)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.PurchaseAccountCode)))
                    template.PurchaseAccountCode = this.ParentEntity.PurchaseAccountCode;
                // The raw number is copied, so a status of 3 carries over even though the
                // RecordStatusType setter cannot produce it.
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.RecordStatus)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.RtvLineNumber)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.RtvLineNumber)))
                    template.RtvLineNumber = this.ParentEntity.RtvLineNumber;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.RtvReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.RtvReference)))
                    template.RtvReference = this.ParentEntity.RtvReference;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.SellByDate)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.SellByDate)))
                    template.SellByDate = this.ParentEntity.SellByDate;
                // Copying BatchNumber or SerialNumberValue changes which batch or serial record
                // the target's lazy getters find, as long as the target has not already fetched
                // them.
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.SerialNumberValue)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.SerialNumberValue)))
                    template.SerialNumberValue = this.ParentEntity.SerialNumberValue;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.SOrderPDocumentReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.SOrderPDocumentReference)))
                    template.SOrderPDocumentReference = this.ParentEntity.SOrderPDocumentReference;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.SplitNumber)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.SplitNumber)))
                    template.SplitNumber = this.ParentEntity.SplitNumber;
                // StockReference is part of all three related-record lookups on the target.
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.StockReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.StockReference)))
                    template.StockReference = this.ParentEntity.StockReference;
                // The integer is copied as is; the target's StockTransaction property is left
                // alone.
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.StockTransactionId)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.StockTransactionId)))
                    template.StockTransactionId = this.ParentEntity.StockTransactionId;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.SuppliersLotNumber)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.SuppliersLotNumber)))
                    template.SuppliersLotNumber = this.ParentEntity.SuppliersLotNumber;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.SuppliersSerialNo)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.SuppliersSerialNo)))
                    template.SuppliersSerialNo = this.ParentEntity.SuppliersSerialNo;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.TimeCreated)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.TimeCreated)))
                    template.TimeCreated = this.ParentEntity.TimeCreated;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.TransactionComment)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.TransactionComment)))
                    template.TransactionComment = this.ParentEntity.TransactionComment;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.TransactionDate)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.TransactionDate)))
                    template.TransactionDate = this.ParentEntity.TransactionDate;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.TransactionQuantity)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.TransactionQuantity)))
                    template.TransactionQuantity = this.ParentEntity.TransactionQuantity;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.TransactionReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.TransactionReference)))
                    template.TransactionReference = this.ParentEntity.TransactionReference;
                // Only the raw letter is copied; the enum and display text on the target follow
                // from it automatically.
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.TransactionType)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.TransactionType)))
                    template.TransactionType = this.ParentEntity.TransactionType;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.UseByDate)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.UseByDate)))
                    template.UseByDate = this.ParentEntity.UseByDate;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.UserCreated)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.UserCreated)))
                    template.UserCreated = this.ParentEntity.UserCreated;
                // The full reference is copied, even though only its first four characters drive
                // the target's warehouse lookup.
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.WarehouseReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.WarehouseReference)))
                    template.WarehouseReference = this.ParentEntity.WarehouseReference;
                if (!this.ExcludedFields.Contains(StockTrackingOfItem.Fields.WorksOrderReference)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(StockTrackingOfItem.Fields.WorksOrderReference)))
                    template.WorksOrderReference = this.ParentEntity.WorksOrderReference;
            }
            /// <summary>
            /// Create the new entity using the current parent context
            /// </summary>
            public StockTrackingOfItem AsStockTrackingOfItem()
            {
                // With a context, the new record comes from GetNewStockTrackingOfItem(false,
                // true). Without one, the parameterless constructor sets no defaults and no
                // RecordId here, so fields the lists leave out stay null or zero.
                StockTrackingOfItem template;
                // If the entity has a parent context, let it build the new record, else create the new entity manually
                if (this.ParentEntity.ParentContext != null)
                    template = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewStockTrackingOfItem(false, true);
                else
                    template = new StockTrackingOfItem();

                // Into runs after creation, so the copied values override anything the factory or
                // constructor placed in those fields.
                this.Into(template);
                return template;
            }
        }
        /// <summary>
        /// List of fields available for copy on this entity
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member has a matching block in Into. A member added without a block there can
            /// be chosen but is never copied.
            /// </summary>
            BatchNumber,
            BinNumber,
            CostingCodeReference,
            CostingLineReference,
            CreditNoteReference,
            DateCreated,
            DefinePositionInBom,
            DeliveryNoteReference,
            GrnLineNumber,
            GrnReference,
            InvoiceReference,
            JobCostingDocument,
            JobCostingPhase,
            ParentSplitId,
            PdfImageFile,
            PopLineNumber,
            PopReference,
            PurchaseAccountCode,
            RecordStatus,
            RtvLineNumber,
            RtvReference,
            SellByDate,
            SerialNumberValue,
            SOrderPDocumentReference,
            SplitNumber,
            StockReference,
            StockTransactionId,
            SuppliersLotNumber,
            SuppliersSerialNo,
            TimeCreated,
            TransactionComment,
            TransactionDate,
            TransactionQuantity,
            TransactionReference,
            TransactionType,
            UseByDate,
            UserCreated,
            WarehouseReference,
            WorksOrderReference
        }
        #endregion
    }
}
