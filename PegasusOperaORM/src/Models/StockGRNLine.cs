/*
 * Maps one row of the cgline table to an entity for a received goods line: supplier and stock
 * references, warehouse, quantities, costs and a code for where the receipt came from. Two
 * navigation properties, the header and the stock transaction, load themselves on first read. They
 * query the owning CompanyDatabase with this line's GrnReference (and LineNumber for the
 * transaction) and cache the result behind a fetched flag. PreSave then copies the header's
 * reference onto the line, and the line's reference and number onto a loaded transaction, so the
 * matching keys agree when saved. A nested request type copies chosen fields from this line into
 * another line or into a newly created one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute and both table-name methods below all name cgline, so a change to one
    /// must be made to all three or mapping and name lookups would disagree.
    /// </summary>
    [Table("cgline")]
    [DebuggerDisplay("StockGRNLine [GrnReference={GrnReference}, LineNumber={LineNumber}, SuppsDescription={SuppsDescription}]")]
    public class StockGRNLine : CoreModelClass
    {
        /// <summary>
        /// The instance override and the static method return the same name; the static form serves
        /// callers that have no instance to hand.
        /// </summary>
        public override string GetTableName() => "cgline";

        public static string GetDatabaseTableName() => "cgline";

        /// <summary>
        /// Cache for the StockTransaction getter. The paired flag records that a lookup already ran
        /// or a value was assigned, so a lookup that found nothing (null) is not repeated on every
        /// read.
        /// </summary>
        StockTransaction __StockTransaction = null;
        bool __FetchedStockTransaction = false;

        /// <summary>
        /// Cache and flag for the Grn getter, used in the same way as the transaction pair above.
        /// </summary>
        StockGRNHeader __Grn = null;
        bool __FetchedGrn = false;

        /// <summary>
        /// Leaves every string column null. GrnOriginatorEnum and GrnOriginatorDisplayText call
        /// Trim on GrnOriginator, so they throw on such an instance until GrnOriginator is set, for
        /// example by SetDefaultValues or a copy.
        /// </summary>
        public StockGRNLine() : base()
        {
        }

        /// <summary>
        /// ParentContext is assigned before anything else because the Grn and StockTransaction
        /// getters cast it to CompanyDatabase and throw when it is missing. Both flags are
        /// independent: passing false, false gives an attached line with null strings and no
        /// RecordId.
        /// </summary>
        public StockGRNLine(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Every string column becomes empty and TotalLandedCost zero. Both dates are set from
        /// Now() and RecordStatus becomes 1, which RecordStatusType reads as Active. The other
        /// decimals, Satisfied and LastReleasedDate keep their type defaults (0, false, null). An
        /// empty GrnOriginator reads back through GrnOriginatorEnum as DirectReceipt.
        /// </summary>
        public void SetDefaultValues()
        {
            GrnReference = "";
            DeliveryNoteReference = "";
            PurchaseAccountCode = "";
            SupplierStockReference = "";
            SuppsDescription = "";
            StockReference = "";
            ReceiptCondition = "";
            WarehouseBookedIntoReference = "";
            DestinationWH = "";
            BalanceQuantity = "";
            QuantityToRelease = "";
            PickedPOrderReference = "";
            LastDelQuality = "";
            Comments = "";
            GrnOriginator = "";
            PickedWOrderReference = "";
            TotalLandedCost = 0.00m;
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Runs before the row is written. It only touches navigations that were read or assigned,
        /// which the fetched flags record, so a line whose navigations were never used triggers no
        /// queries here.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Takes GrnReference from the linked header. This runs before the transaction step, so
            // the transaction receives the header's reference too.
            if (__FetchedGrn && __Grn != null)
            {
                GrnReference = __Grn.GrnReference;
            }
            // LineNumber is copied as well because the StockTransaction getter matches on both
            // GrnReference and LineNumber; if only the reference were copied, a renumbered line
            // would not find its transaction again from a fresh instance.
            if (__FetchedStockTransaction && __StockTransaction != null)
            {
                __StockTransaction.GrnReference = GrnReference;
                __StockTransaction.LineNumber = LineNumber;
            }
        }

        /// <summary>
        /// Called from the constructor when setRecordNewId is true; it replaces any RecordId
        /// already held.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy with this line as the source, and nothing is copied until Into or
        /// AsStockGRNLine runs. For example,
        /// line.CopyRecord().ExceptFields(Fields.LineNumber).Into(other) copies every listed field
        /// except the line number.
        /// </summary>
        public StockGRNLineCopyRecordRequest CopyRecord()
            => new StockGRNLineCopyRecordRequest(this);

        /// <summary>
        /// Each mapped property is paired with a NotMapped property named after the raw column.
        /// Because Obsolete is given true, any use of the raw name is a compile-time error, which
        /// steers callers to the readable property.
        /// </summary>
        [Column("ci_chref")]
        [Display(Name = "GRN Reference")]
        public virtual String GrnReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GrnReference' instead.", true)]
        public virtual String _ci_chref { get; set; }
        /// <summary>
        /// Range is checked when the model is validated: values outside -999999 to 9999999 are
        /// rejected, so 10000000 fails while -999999 passes. The other Range attributes in this
        /// class work the same way with their own bounds.
        /// </summary>
        [Column("ci_line")]
        [Display(Name = "Line Number")]
        [Range(typeof(Decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal LineNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LineNumber' instead.", true)]
        public virtual Decimal _ci_line { get; set; }
        [Column("ci_dnote")]
        [Display(Name = "Delivery Note. Ref.")]
        public virtual String DeliveryNoteReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DeliveryNoteReference' instead.", true)]
        public virtual String _ci_dnote { get; set; }
        [Column("ci_account")]
        [Display(Name = "Supplier Account")]
        public virtual String PurchaseAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual String _ci_account { get; set; }
        [Column("ci_supref")]
        [Display(Name = "Supplier Stock Ref")]
        public virtual String SupplierStockReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SupplierStockReference' instead.", true)]
        public virtual String _ci_supref { get; set; }
        [Column("ci_desc")]
        [Display(Name = "Supp's description")]
        public virtual String SuppsDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SuppsDescription' instead.", true)]
        public virtual String _ci_desc { get; set; }
        [Column("ci_cnref")]
        [Display(Name = "Stock Reference")]
        public virtual String StockReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual String _ci_cnref { get; set; }
        [Column("ci_weight")]
        [Display(Name = "Weight Received")]
        [Range(typeof(Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal WeightReceived { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WeightReceived' instead.", true)]
        public virtual Decimal _ci_weight { get; set; }
        [Column("ci_condit")]
        [Display(Name = "Receipt Condition")]
        public virtual String ReceiptCondition { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ReceiptCondition' instead.", true)]
        public virtual String _ci_condit { get; set; }
        [Column("ci_qtyrcv")]
        [Display(Name = "Quantity Received")]
        [Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal QuantityReceived { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityReceived' instead.", true)]
        public virtual Decimal _ci_qtyrcv { get; set; }
        [Column("ci_assgnd")]
        [Display(Name = "Quantity Assigned")]
        [Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal QuantityAssigned { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityAssigned' instead.", true)]
        public virtual Decimal _ci_assgnd { get; set; }
        [Column("ci_qtyrel")]
        [Display(Name = "Quantity Released")]
        [Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal QuantityReleased { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityReleased' instead.", true)]
        public virtual Decimal _ci_qtyrel { get; set; }
        [Column("ci_qtyret")]
        [Display(Name = "Quantity RTV'd")]
        [Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal QuantityRtvd { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityRtvd' instead.", true)]
        public virtual Decimal _ci_qtyret { get; set; }
        [Column("ci_qtymat")]
        [Display(Name = "Quantity Matched")]
        [Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal QuantityMatched { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityMatched' instead.", true)]
        public virtual Decimal _ci_qtymat { get; set; }
        [Column("ci_cost")]
        [Display(Name = "Unit cost")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal UnitCost { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UnitCost' instead.", true)]
        public virtual Decimal _ci_cost { get; set; }
        [Column("ci_value")]
        [Display(Name = "Value of Delivery")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ValueOfDelivery { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ValueOfDelivery' instead.", true)]
        public virtual Decimal _ci_value { get; set; }
        [Column("ci_bkware")]
        [Display(Name = "W'house b'ked into")]
        public virtual String WarehouseBookedIntoReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WarehouseBookedIntoReference' instead.", true)]
        public virtual String _ci_bkware { get; set; }
        /// <summary>
        /// Nullable, so a line with no release date holds null; neither the constructors nor
        /// SetDefaultValues assign it.
        /// </summary>
        [Column("ci_reldate")]
        [Display(Name = "Last Released Date")]
        public virtual DateTime? LastReleasedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LastReleasedDate' instead.", true)]
        public virtual DateTime? _ci_reldate { get; set; }
        [Column("ci_towh")]
        [Display(Name = "Destination W/H")]
        public virtual String DestinationWH { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DestinationWH' instead.", true)]
        public virtual String _ci_towh { get; set; }
        /// <summary>
        /// Held as text, unlike the decimal quantities above, so SetDefaultValues gives it an empty
        /// string rather than zero. QuantityToRelease below is stored the same way.
        /// </summary>
        [Column("ci_balqty")]
        [Display(Name = "Balance Quantity")]
        public virtual String BalanceQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BalanceQuantity' instead.", true)]
        public virtual String _ci_balqty { get; set; }
        [Column("ci_relqty")]
        [Display(Name = "Quantity To Release")]
        public virtual String QuantityToRelease { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuantityToRelease' instead.", true)]
        public virtual String _ci_relqty { get; set; }
        [Column("ci_sfied")]
        [Display(Name = "Satisfied")]
        public virtual Boolean Satisfied { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Satisfied' instead.", true)]
        public virtual Boolean _ci_sfied { get; set; }
        [Column("ci_dcref")]
        [Display(Name = "Picked P.O. Ref")]
        public virtual String PickedPOrderReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PickedPOrderReference' instead.", true)]
        public virtual String _ci_dcref { get; set; }
        [Column("ci_dcline")]
        [Display(Name = "Picked P.O. Line")]
        [Range(typeof(Decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PickedPurchaseOrderLineNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PickedPurchaseOrderLineNumber' instead.", true)]
        public virtual Decimal _ci_dcline { get; set; }
        [Column("ci_delqual")]
        [Display(Name = "Last Del Quality")]
        public virtual String LastDelQuality { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LastDelQuality' instead.", true)]
        public virtual String _ci_delqual { get; set; }
        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual String Comments { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual String _sq_memo { get; set; }
        [Column("ci_creator")]
        [Display(Name = "GRN Originator")]
        public virtual String GrnOriginator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GrnOriginator' instead.", true)]
        public virtual String _ci_creator { get; set; }
        [Column("ci_woref")]
        [Display(Name = "Picked W.O. Ref")]
        public virtual String PickedWOrderReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PickedWOrderReference' instead.", true)]
        public virtual String _ci_woref { get; set; }
        [Column("ci_lc")]
        [Display(Name = "Total Landed Cost")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal TotalLandedCost { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TotalLandedCost' instead.", true)]
        public virtual Decimal _ci_lc { get; set; }
        /// <summary>
        /// The record dates are not members of Fields, so CopyRecord never copies them and a copy
        /// target keeps its own creation and modification dates.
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
        /// <summary>
        /// Read and written through RecordStatusType: 1 is Active, 2 Deleted and 3 Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Unlike Grn and StockTransaction, these navigations have no lookup of their own in this
        /// class; they hold only what is assigned to them.
        /// </summary>
        [Display(Name = "Collection of Batch Numbers")]
        public virtual ICollection<StockBatchNumber> StockBatchNumbers { get; set; }
        [Display(Name = "G.R.N. Lines Matched")]
        public virtual StockGRNLinesMatched StockGRNLinesMatched { get; set; }
        [Display(Name = "Collection of R.T.V. Lines")]
        public virtual ICollection<StockRTVLine> StockRTVLines { get; set; }
        [Display(Name = "Collection of Stock Serial Numbers")]
        public virtual ICollection<StockSerialNumber> StockSerialNumbers { get; set; }
        /// <summary>
        /// When this key has a value, the StockTransaction getter skips its query and returns the
        /// cached field as it stands.
        /// </summary>
        [Column("_fk_company_cgline_ctran_stocktransaction_id")]
        [Display(Name = "Foreign key field for cgline to ctran - StockGRNLine to StockTransactions")]
        public virtual Nullable<Int32> _VirtualForeignKeyForfkcompanycglinectranstocktransactionid { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycglinectranstocktransactionid' instead.", true)]
        public virtual Nullable<Int32> __fk_company_cgline_ctran_stocktransaction_id { get; set; }
        [Display(Name = "Transaction")]
        public virtual StockTransaction StockTransaction
        {
            get
            {
                // A query runs only when all three hold: no earlier fetch or assignment, no
                // foreign key value and no cached object. After that, reads return the cache even
                // if GrnReference or LineNumber later change.
                if (!__FetchedStockTransaction && _VirtualForeignKeyForfkcompanycglinectranstocktransactionid.HasValue == false && __StockTransaction == null)
                {
                    // A context of another type makes this cast throw InvalidCastException; a null
                    // context gets through the cast and is reported by the exception below.
                    var context = (CompanyDatabase)ParentContext;
                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Takes the first transaction matching both keys. When none matches, the cache
                    // stays null but the flag is still set, so later reads return null without
                    // querying again.
                    __StockTransaction = context.StockTransactions.FirstOrDefault(p => p.GrnReference == this.GrnReference && p.LineNumber == this.LineNumber);
                    __FetchedStockTransaction = true;
                }
                return __StockTransaction;
            }
            set
            {
                // Assigning, even null, marks the value as fetched, so the getter never queries
                // afterwards and PreSave stamps this line's keys onto an assigned transaction.
                __FetchedStockTransaction = true;
                __StockTransaction = value;
            }
        }
        [Display(Name = "Collection of Tracking of Items")]
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }
        [Column("_fk_company_cgline_cghead_grn_ch_ref")]
        [Display(Name = "Foreign key field for cghead to cgline - StockGRNHeader to StockGRNLines")]
        public virtual String _VirtualForeignKeyForfkcompanycglinecgheadgrnchref { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycglinecgheadgrnchref' instead.", true)]
        public virtual String __fk_company_cgline_cghead_grn_ch_ref { get; set; }
        [Display(Name = "G.R.N. Header")]
        public virtual StockGRNHeader Grn
        {
            get
            {
                // Same rule as the transaction getter, but the key here is a string and only null
                // counts as absent, so an empty-string key also suppresses the lookup.
                if (!__FetchedGrn && _VirtualForeignKeyForfkcompanycglinecgheadgrnchref == null && __Grn == null)
                {
                    var context = (CompanyDatabase)ParentContext;
                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Matches on GrnReference alone, since a header is shared by all lines
                    // carrying that reference.
                    __Grn = context.StockGRNHeaders.FirstOrDefault(p => p.GrnReference == this.GrnReference);
                    __FetchedGrn = true;
                }
                return __Grn;
            }
            set
            {
                // Assigning a header makes PreSave overwrite this line's GrnReference with the
                // header's reference at the next save.
                __FetchedGrn = true;
                __Grn = value;
            }
        }
        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccount { get; set; }
        [Display(Name = "Stock Per Warehouse")]
        public virtual StockPerWarehouse StockPerWarehouse { get; set; }
        [Display(Name = "Warehouse")]
        public virtual StockWarehouse StockWarehouse { get; set; }
        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; }
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Maps the stored number onto the enum: 1 gives Active, 3 gives Transaction, and
                // anything else, such as 0 or 4, gives UnknownType.
                Int16 active = 1, deleted = 2, transaction = 3;

                return (RecordStatus == active ? RecordStatusTypes.Active : (RecordStatus == deleted ? RecordStatusTypes.Deleted : (RecordStatus == transaction ? RecordStatusTypes.Transaction: RecordStatusTypes.UnknownType)));
            }
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus as it was, so a stored 3 can come only from setting RecordStatus
                // directly.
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
        [NotMapped]
        [Computed]
        [Display(Name ="GRN Originator")]
        public StockGRNLineGrnOriginatorEnums GrnOriginatorEnum
        {
            get
            {
                // Codes are compared after trimming, so "   " gives DirectReceipt and " DGRN "
                // gives GRNReceipts. DirectReceipt (blank) and DirectReceipts ("DRCPT") are
                // separate members. GrnOriginator must not be null here, because Trim would throw.
                if (this.GrnOriginator.Trim() == "") return StockGRNLineGrnOriginatorEnums.DirectReceipt;
                if (this.GrnOriginator.Trim() == "DRCPT") return StockGRNLineGrnOriginatorEnums.DirectReceipts;
                if (this.GrnOriginator.Trim() == "DGRN") return StockGRNLineGrnOriginatorEnums.GRNReceipts;
                if (this.GrnOriginator.Trim() == "DPOP") return StockGRNLineGrnOriginatorEnums.POPReceipts;
                // Any other code, including a lower-case "dgrn", falls through to Unknown.
                return StockGRNLineGrnOriginatorEnums.Unknown;
            }

            set
            {
                // Inverse of the getter, so setting GRNReceipts writes "DGRN", which reads back as
                // GRNReceipts. Assigning Unknown matches no case and leaves GrnOriginator
                // unchanged.
                switch (value)
                {
                    case StockGRNLineGrnOriginatorEnums.DirectReceipt:
                        this.GrnOriginator = "";
                        break;
                    case StockGRNLineGrnOriginatorEnums.DirectReceipts:
                        this.GrnOriginator = "DRCPT";
                        break;
                    case StockGRNLineGrnOriginatorEnums.GRNReceipts:
                        this.GrnOriginator = "DGRN";
                        break;
                    case StockGRNLineGrnOriginatorEnums.POPReceipts:
                        this.GrnOriginator = "DPOP";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "GRN Originator")]
        public virtual string GrnOriginatorDisplayText
        {
            get
            {
                // Mirrors the GrnOriginatorEnum mapping and should change with it. An unrecognised
                // code yields an empty string here, while the enum yields Unknown, and a null
                // GrnOriginator throws just as it does there.
                if (this.GrnOriginator.Trim() == "") return "Direct Receipt";
                if (this.GrnOriginator.Trim() == "DRCPT") return "Direct Receipts";
                if (this.GrnOriginator.Trim() == "DGRN") return "GRN Receipts";
                if (this.GrnOriginator.Trim() == "DPOP") return "POP Receipts";
                return "";
            }
        }
        /// <summary>
        /// Names the columns CopyRecord can copy, in alphabetical order, which Into follows.
        /// RecordId, the record dates, foreign keys and navigations are absent, so they are never
        /// copied. A new copyable column needs both a member here and a matching branch in Into.
        /// </summary>
        public enum Fields
        {
            BalanceQuantity,
            Comments,
            DeliveryNoteReference,
            DestinationWH,
            GrnOriginator,
            GrnReference,
            LastDelQuality,
            LastReleasedDate,
            LineNumber,
            PickedPOrderReference,
            PickedPurchaseOrderLineNumber,
            PickedWOrderReference,
            PurchaseAccountCode,
            QuantityAssigned,
            QuantityMatched,
            QuantityReceived,
            QuantityReleased,
            QuantityRtvd,
            QuantityToRelease,
            ReceiptCondition,
            RecordStatus,
            Satisfied,
            StockReference,
            SupplierStockReference,
            SuppsDescription,
            TotalLandedCost,
            UnitCost,
            ValueOfDelivery,
            WarehouseBookedIntoReference,
            WeightReceived
        }



        /// <summary>
        /// Holds the source line and two field lists that decide which columns Into writes to a
        /// target; each call to WithFields or ExceptFields swaps in a new list.
        /// </summary>
        public class StockGRNLineCopyRecordRequest
        {
            /// <summary>
            /// Source of every copied value; the constructor sets it and the copy methods only read
            /// from it.
            /// </summary>
            StockGRNLine ParentEntity { get; set; }
            StockGRNLine TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means no restriction: Into then copies every field that is not
            /// excluded.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockGRNLineCopyRecordRequest(StockGRNLine entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The first parameter makes at least one field required. The call replaces any earlier
            /// include list rather than adding to it, so WithFields(UnitCost).WithFields(Comments)
            /// copies only Comments.
            /// </summary>
            public StockGRNLineCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclusion list. Exclusion takes priority over inclusion in
            /// Into, whichever of the two was called first.
            /// </summary>
            public StockGRNLineCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is written when it is not excluded and either the include list is empty or
            /// names it. For example, WithFields(UnitCost, Comments) followed by
            /// ExceptFields(Comments) copies only UnitCost. Only the target changes; its cached
            /// navigations are untouched, so its own Grn and StockTransaction lookups then use
            /// whatever GrnReference and LineNumber it ends up with.
            /// </summary>
            public void Into(StockGRNLine template)
            {
                if (ExcludedFields.Contains(Fields.BalanceQuantity) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceQuantity)))
                    template.BalanceQuantity = ParentEntity.BalanceQuantity;
                if (ExcludedFields.Contains(Fields.Comments) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments)))
                    template.Comments = ParentEntity.Comments;
                if (ExcludedFields.Contains(Fields.DeliveryNoteReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryNoteReference)))
                    template.DeliveryNoteReference = ParentEntity.DeliveryNoteReference;
                if (ExcludedFields.Contains(Fields.DestinationWH) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DestinationWH)))
                    template.DestinationWH = ParentEntity.DestinationWH;
                if (ExcludedFields.Contains(Fields.GrnOriginator) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GrnOriginator)))
                    template.GrnOriginator = ParentEntity.GrnOriginator;
                if (ExcludedFields.Contains(Fields.GrnReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GrnReference)))
                    template.GrnReference = ParentEntity.GrnReference;
                if (ExcludedFields.Contains(Fields.LastDelQuality) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastDelQuality)))
                    template.LastDelQuality = ParentEntity.LastDelQuality;
                if (ExcludedFields.Contains(Fields.LastReleasedDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastReleasedDate)))
                    template.LastReleasedDate = ParentEntity.LastReleasedDate;
                if (ExcludedFields.Contains(Fields.LineNumber) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineNumber)))
                    template.LineNumber = ParentEntity.LineNumber;
                if (ExcludedFields.Contains(Fields.PickedPOrderReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PickedPOrderReference)))
                    template.PickedPOrderReference = ParentEntity.PickedPOrderReference;
                if (ExcludedFields.Contains(Fields.PickedPurchaseOrderLineNumber) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PickedPurchaseOrderLineNumber)))
                    template.PickedPurchaseOrderLineNumber = ParentEntity.PickedPurchaseOrderLineNumber;
                if (ExcludedFields.Contains(Fields.PickedWOrderReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PickedWOrderReference)))
                    template.PickedWOrderReference = ParentEntity.PickedWOrderReference;
                if (ExcludedFields.Contains(Fields.PurchaseAccountCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode)))
                    template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                if (ExcludedFields.Contains(Fields.QuantityAssigned) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityAssigned)))
                    template.QuantityAssigned = ParentEntity.QuantityAssigned;
                if (ExcludedFields.Contains(Fields.QuantityMatched) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityMatched)))
                    template.QuantityMatched = ParentEntity.QuantityMatched;
                if (ExcludedFields.Contains(Fields.QuantityReceived) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityReceived)))
                    template.QuantityReceived = ParentEntity.QuantityReceived;
                if (ExcludedFields.Contains(Fields.QuantityReleased) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityReleased)))
                    template.QuantityReleased = ParentEntity.QuantityReleased;
                if (ExcludedFields.Contains(Fields.QuantityRtvd) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityRtvd)))
                    template.QuantityRtvd = ParentEntity.QuantityRtvd;
                if (ExcludedFields.Contains(Fields.QuantityToRelease) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityToRelease)))
                    template.QuantityToRelease = ParentEntity.QuantityToRelease;
                if (ExcludedFields.Contains(Fields.ReceiptCondition) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReceiptCondition)))
                    template.ReceiptCondition = ParentEntity.ReceiptCondition;
                // RecordStatus is copied with the default settings, so copying a deleted line
                // (status 2) produces a deleted target unless the field is excluded.
                if (ExcludedFields.Contains(Fields.RecordStatus) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (ExcludedFields.Contains(Fields.Satisfied) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Satisfied)))
                    template.Satisfied = ParentEntity.Satisfied;
                if (ExcludedFields.Contains(Fields.StockReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
                    template.StockReference = ParentEntity.StockReference;
                if (ExcludedFields.Contains(Fields.SupplierStockReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierStockReference)))
                    template.SupplierStockReference = ParentEntity.SupplierStockReference;
                if (ExcludedFields.Contains(Fields.SuppsDescription) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppsDescription)))
                    template.SuppsDescription = ParentEntity.SuppsDescription;
                if (ExcludedFields.Contains(Fields.TotalLandedCost) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalLandedCost)))
                    template.TotalLandedCost = ParentEntity.TotalLandedCost;
                if (ExcludedFields.Contains(Fields.UnitCost) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UnitCost)))
                    template.UnitCost = ParentEntity.UnitCost;
                if (ExcludedFields.Contains(Fields.ValueOfDelivery) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ValueOfDelivery)))
                    template.ValueOfDelivery = ParentEntity.ValueOfDelivery;
                if (ExcludedFields.Contains(Fields.WarehouseBookedIntoReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarehouseBookedIntoReference)))
                    template.WarehouseBookedIntoReference = ParentEntity.WarehouseBookedIntoReference;
                // Last branch; fields not listed in Fields, such as RecordId and the dates, keep
                // the target's own values.
                if (ExcludedFields.Contains(Fields.WeightReceived) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeightReceived)))
                    template.WeightReceived = ParentEntity.WeightReceived;
            }

            /// <summary>
            /// Builds a fresh line and fills it through Into with the same include and exclude
            /// rules, then returns it without saving it.
            /// </summary>
            public StockGRNLine AsStockGRNLine()
            {
                // With a context, the new line is created through the context, with false and true
                // passed to GetNewStockGRNLine. Without one, it is a bare instance with no
                // context, null strings and no RecordId, so its lazy navigations throw and its
                // strings stay null unless Into copies them.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockGRNLine(false, true) : new StockGRNLine();
                Into(template);
                return template;
            }

        }
    }
}
