/*
 * Maps one purchase order line row onto a database entity and keeps it in step with the rows
 * linked to it. A line is built with a CompanyDatabase context and can optionally get empty-string
 * defaults and a fresh RecordId. Before a save, PreSave pushes this line's order keys into any
 * related PIR detail, matched GRN rows and PIR match rows that are already in memory, and pulls
 * the nominal department and project codes from their objects. The PIR detail, nominal department
 * and nominal project are looked up on first read through the stored context and cached in private
 * fields. The nested copy request copies a chosen subset of columns from this line into another
 * one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name appears here and again in GetTableName and GetDatabaseTableName, so all three
    /// literals must be changed together.
    /// </summary>
    [Table("doline")]
    public class POPOrderLine : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name for code that only holds a CoreModelClass reference. It
        /// returns the same literal as the Table attribute.
        /// </summary>
        public override string GetTableName()
        {
            return "doline";
        }

        /// <summary>
        /// Gets the database table name
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName that needs no instance. It must match the instance
            // method and the Table attribute.
            return "doline";
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public POPOrderLine() 
        {
        }

        /// <summary>
        /// Constructs the entity based on a supplied context
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        public POPOrderLine(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored first, and the lazy getters for PurchasePirLinesDetail,
            // NominalDepartment and NominalProject read it later. A line made with the
            // parameterless constructor has no context, so the PIR detail getter throws on first
            // read and the two nominal getters return null.
            ParentContext = parentContext;

            // When this is false, string columns stay null and RecordStatus stays 0, which
            // RecordStatusType reports as UnknownType.
            if (setDefaultValues)
                SetDefaultValues();

            // When this is false, RecordId is not touched here and keeps whatever value it already
            // has.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets all the default values for the entity's fields
        /// </summary>
        public void SetDefaultValues()
        {
            // Every string column starts as an empty string rather than null. Decimals, ints,
            // bools and nullable dates are not touched, so they keep 0, false and null.
            // DateCreated is among the dates left null.
            RequisitionDocumentReference = "";
            UncommittedDocumentReference = "";
            CommittedPurchaseOrderReference = "";
            PurchaseAccountCode = "";
            LedgerAccountCode = "";
            SuppliersStockReference = "";
            StockReference = "";
            Description = "";
            ExtendedDescription = "";
            IntendedWarehouseReference = "";
            JobNumber = "";
            Phase = "";
            CostCode = "";
            JobLineNumber = "";
            QualityRequired = "";
            QualityReceived = "";
            CurrencyCode = "";
            DeliveryReferenceSet = "";
            InvoiceReferenceSet = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmended = "";
            Comments = "";
            SupplyCode = "";
            DeliveryReference = "";
            CommentForReceipt = "";
            SalesOrderNumber = "";
            SOrderCustomer = "";
            SOrderDocumentReference = "";
            CostCentreCode = "";
            NominalProjectCode = "";
            NominalDepartmentCode = "";
            OriginalDocument = "";
            OriginalSupplier = "";
            // Both audit dates are non-nullable and marked OperaRequired, so each one gets a value
            // from the inherited Now helper.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 is what RecordStatusType maps to Active, so a defaulted line reads as
            // Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Called prior to the entity being saved.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // The private fetched flag is tested before the property itself. Because of that
            // short-circuit, the getter runs only after a lookup or an assignment has happened and
            // cannot start a query here. The three fields written are the same ones the getter
            // matches on. If CommittedPurchaseOrderReference changes from "A" to "B", the detail's
            // PurchaseOrderReference also becomes "B" and the detail still matches this line.
            if (__FetchedPurchasePirLinesDetail && PurchasePirLinesDetail != null)
            {
                PurchasePirLinesDetail.PurchaseAccountCode = PurchaseAccountCode;
                PurchasePirLinesDetail.PurchaseOrderReference = CommittedPurchaseOrderReference;
                PurchasePirLinesDetail.LineNumberOfInvoice = PurchaseOrderLineNumber;
            }

            // Data flows the other way here: the code is copied from the assigned or fetched
            // department object into this line's column. Setting NominalDepartment is therefore
            // enough to store a new department code.
            if (__FetchedNominalDepartment && NominalDepartment != null)
            {
                NominalDepartmentCode = NominalDepartment.NominalDepartmentCode;
            }

            // Same pull as for the department. NominalProjectCode takes the code of the project
            // object, but only once that object has been fetched or assigned.
            if (__FetchedNominalProject && NominalProject != null)
            {
                NominalProjectCode = NominalProject.NominalProjectCode;
            }

            // IsLoaded is read from the change-tracker entry so the collection is not loaded from
            // the database just to be updated. If the collection is not loaded, its rows keep
            // their stored order reference and line number. Each loaded matched GRN row gets this
            // line's committed order reference and order line number.
            if (context.Entry(this).Collection(p => p.StockGRNLinesMatchedPOrds).IsLoaded && StockGRNLinesMatchedPOrds != null)
            {
                foreach (var matchedPO in StockGRNLinesMatchedPOrds)
                {
                    matchedPO.OrderReference = CommittedPurchaseOrderReference;
                    matchedPO.OrderLineNumber = PurchaseOrderLineNumber;
                }
            }

            // Applies the same rule to the PIR match rows: only a collection that is already
            // loaded is touched. Each row then carries this line's order reference and line
            // number.
            if (context.Entry(this).Collection(p => p.PurchasePirMatchTables).IsLoaded && PurchasePirMatchTables != null)
            {
                foreach (var matchedPIR in PurchasePirMatchTables)
                {
                    matchedPIR.OrderReference = CommittedPurchaseOrderReference;
                    matchedPIR.OrderLineNumber = PurchaseOrderLineNumber;
                }
            }
        }

        /// <summary>
        /// Sets a new row identifier for the entity
        /// </summary>
        public void SetNewRecordId()
        {
            // The identifier comes from the inherited NewId helper. Calling this again replaces
            // the current RecordId.
            RecordId = NewId();
        }

        /// <summary>
        /// Fluent interface for copying to a new record
        /// </summary>
        public POPOrderLineCopyRecordRequest CopyRecord()
        {
            // Starts a fluent copy. For example,
            // line.CopyRecord().ExceptFields(Fields.RecordStatus).AsPOPOrderLine() returns a new
            // line carrying every listed column except the status.
            return new POPOrderLineCopyRecordRequest(this);
        }

        /// <summary>
        /// Each mapped property pairs a Column name with a Display label. The property name, not
        /// the column name, is what the Fields enum and the copy request use.
        /// </summary>
        [Display(Name = "Requisition Document")]
        [Column("do_dhref")]
        public virtual string RequisitionDocumentReference { get; set; }

        /// <summary>
        /// Each underscored twin is NotMapped, so it has no column. Because its Obsolete error flag
        /// is true, any code that uses it fails to compile and must use the named property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RequisitionDocumentReference' instead.", true)]
        public virtual string _do_dhref { get; set; }

        /// <summary>
        /// Range parses both bounds as decimals and is inclusive, so -999999 and 9999999 pass and
        /// 10000000 fails. Every line-number style decimal in this class uses these same bounds.
        /// </summary>
        [Display(Name = "Requisition Line")]
        [Column("do_dlline")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RequisitionLineNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RequisitionLineNumber' instead.", true)]
        public virtual decimal _do_dlline { get; set; }

        [Display(Name = "Uncommitted Document")]
        [Column("do_duref")]
        public virtual string UncommittedDocumentReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UncommittedDocumentReference' instead.", true)]
        public virtual string _do_duref { get; set; }

        /// <summary>
        /// DocumentLine is copied like any other column and takes no part in PreSave or the PIR
        /// lookup.
        /// </summary>
        [Display(Name = "Document Line")]
        [Column("do_duline")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DocumentLine { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DocumentLine' instead.", true)]
        public virtual decimal _do_duline { get; set; }

        /// <summary>
        /// This reference is part of the key used to look up the PIR detail. PreSave also writes it
        /// into the PIR detail, the matched GRN rows and the PIR match rows.
        /// </summary>
        [Display(Name = "Committed P/Order")]
        [Column("do_dcref")]
        public virtual string CommittedPurchaseOrderReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CommittedPurchaseOrderReference' instead.", true)]
        public virtual string _do_dcref { get; set; }

        /// <summary>
        /// Stored as a decimal and compared with the detail's LineNumberOfInvoice in the lookup.
        /// PreSave also copies it to the related rows as their line number.
        /// </summary>
        [Display(Name = "P/Order Line")]
        [Column("do_dcline")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PurchaseOrderLineNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseOrderLineNumber' instead.", true)]
        public virtual decimal _do_dcline { get; set; }

        /// <summary>
        /// The supplier account is the third field of the PIR detail lookup. PreSave copies it to
        /// the detail as its PurchaseAccountCode.
        /// </summary>
        [Display(Name = "Supplier Account")]
        [Column("do_account")]
        [OperaRequired(ErrorMessage = "Supplier Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PurchaseAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _do_account { get; set; }

        [Display(Name = "Ledger Account")]
        [Column("do_ledger")]
        public virtual string LedgerAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LedgerAccountCode' instead.", true)]
        public virtual string _do_ledger { get; set; }

        [Display(Name = "Supplier's Stock Ref")]
        [Column("do_supref")]
        public virtual string SuppliersStockReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SuppliersStockReference' instead.", true)]
        public virtual string _do_supref { get; set; }

        [Display(Name = "Stock Reference")]
        [Column("do_cnref")]
        public virtual string StockReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _do_cnref { get; set; }

        [Display(Name = "Description")]
        [Column("do_desc")]
        public virtual string Description { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _do_desc { get; set; }

        [Display(Name = "Extended Description")]
        [Column("do_extend")]
        public virtual string ExtendedDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ExtendedDescription' instead.", true)]
        public virtual string _do_extend { get; set; }

        [Display(Name = "Intended Warehouse")]
        [Column("do_cwcode")]
        public virtual string IntendedWarehouseReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IntendedWarehouseReference' instead.", true)]
        public virtual string _do_cwcode { get; set; }

        [Display(Name = "Job")]
        [Column("do_jcstdoc")]
        public virtual string JobNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual string _do_jcstdoc { get; set; }

        [Display(Name = "Phase")]
        [Column("do_jphase")]
        public virtual string Phase { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Phase' instead.", true)]
        public virtual string _do_jphase { get; set; }

        [Display(Name = "Cost Code")]
        [Column("do_jccode")]
        public virtual string CostCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostCode' instead.", true)]
        public virtual string _do_jccode { get; set; }

        /// <summary>
        /// The job line here is a string column, while JobLineId further down is an int. The two
        /// are separate values and both are copied.
        /// </summary>
        [Display(Name = "Job Line")]
        [Column("do_jline")]
        public virtual string JobLineNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'JobLineNumber' instead.", true)]
        public virtual string _do_jline { get; set; }

        /// <summary>
        /// The quantity columns share an inclusive range of -99999999 to 999999999.
        /// SetDefaultValues does not set them, so they start at 0.
        /// </summary>
        [Display(Name = "Quantity Required")]
        [Column("do_reqqty")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityRequired { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityRequired' instead.", true)]
        public virtual decimal _do_reqqty { get; set; }

        [Display(Name = "Quantity Received")]
        [Column("do_recqty")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityReceived { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityReceived' instead.", true)]
        public virtual decimal _do_recqty { get; set; }

        [Display(Name = "Quantity Invoiced")]
        [Column("do_invqty")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityInvoiced { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityInvoiced' instead.", true)]
        public virtual decimal _do_invqty { get; set; }

        [Display(Name = "Quality Required")]
        [Column("do_reqqua")]
        public virtual string QualityRequired { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QualityRequired' instead.", true)]
        public virtual string _do_reqqua { get; set; }

        [Display(Name = "Quality Received")]
        [Column("do_recqua")]
        public virtual string QualityReceived { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QualityReceived' instead.", true)]
        public virtual string _do_recqua { get; set; }

        /// <summary>
        /// The nullable dates are left null by SetDefaultValues and are copied as they are, null
        /// included.
        /// </summary>
        [Display(Name = "Date Required")]
        [Column("do_reqdat")]
        public virtual DateTime? DateRequired { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateRequired' instead.", true)]
        public virtual DateTime? _do_reqdat { get; set; }

        [Display(Name = "Date Received")]
        [Column("do_recdat")]
        public virtual DateTime? DateReceived { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateReceived' instead.", true)]
        public virtual DateTime? _do_recdat { get; set; }

        /// <summary>
        /// Bool columns are not set by SetDefaultValues, so a new line starts with false.
        /// </summary>
        [Display(Name = "Quote Obtained")]
        [Column("do_quoted")]
        public virtual bool QuoteObtained { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuoteObtained' instead.", true)]
        public virtual bool _do_quoted { get; set; }

        [Display(Name = "Date Quote Obtained")]
        [Column("do_quodat")]
        public virtual DateTime? DateQuoteObtained { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateQuoteObtained' instead.", true)]
        public virtual DateTime? _do_quodat { get; set; }

        /// <summary>
        /// Price, Value and DiscountedValue share an inclusive range of -99999999999 to
        /// 999999999999. No code in this class works out one of them from another.
        /// </summary>
        [Display(Name = "Price")]
        [Column("do_price")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Price { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Price' instead.", true)]
        public virtual decimal _do_price { get; set; }

        [Display(Name = "Value")]
        [Column("do_value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _do_value { get; set; }

        /// <summary>
        /// The discount percentage is allowed from -9999 to 99999 inclusive. It is stored
        /// independently of DiscountedValue.
        /// </summary>
        [Display(Name = "Discount Percentage")]
        [Column("do_discp")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DiscountPercentage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DiscountPercentage' instead.", true)]
        public virtual decimal _do_discp { get; set; }

        [Display(Name = "Discounted Value")]
        [Column("do_discv")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DiscountedValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DiscountedValue' instead.", true)]
        public virtual decimal _do_discv { get; set; }

        [Display(Name = "Committed")]
        [Column("do_commit")]
        public virtual bool Committed { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Committed' instead.", true)]
        public virtual bool _do_commit { get; set; }

        [Display(Name = "Apply Overall Disc.")]
        [Column("do_orddso")]
        public virtual bool ApplyOverallDiscount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ApplyOverallDiscount' instead.", true)]
        public virtual bool _do_orddso { get; set; }

        [Display(Name = "Order Completed")]
        [Column("do_cmpltd")]
        public virtual bool OrderCompleted { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OrderCompleted' instead.", true)]
        public virtual bool _do_cmpltd { get; set; }

        [Display(Name = "Invoice Completed")]
        [Column("do_cmplti")]
        public virtual bool InvoiceCompleted { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InvoiceCompleted' instead.", true)]
        public virtual bool _do_cmplti { get; set; }

        [Display(Name = "Currency")]
        [Column("do_currcy")]
        public virtual string CurrencyCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _do_currcy { get; set; }

        /// <summary>
        /// Only 0 through 9 pass validation. The default of 0 is inside the range.
        /// </summary>
        [Display(Name = "Decimal Places")]
        [Column("do_dplace")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DecimalPlaces { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DecimalPlaces' instead.", true)]
        public virtual decimal _do_dplace { get; set; }

        [Display(Name = "Delivery Ref. Set")]
        [Column("do_cmprefd")]
        public virtual string DeliveryReferenceSet { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeliveryReferenceSet' instead.", true)]
        public virtual string _do_cmprefd { get; set; }

        [Display(Name = "Invoice Ref. Set")]
        [Column("do_cmprefi")]
        public virtual string InvoiceReferenceSet { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InvoiceReferenceSet' instead.", true)]
        public virtual string _do_cmprefi { get; set; }

        /// <summary>
        /// DateCreated is a separate column from RecordCreationDate and is marked OperaRequired.
        /// SetDefaultValues leaves it null, so it has to be given a value elsewhere.
        /// </summary>
        [Display(Name = "Date Created")]
        [Column("sq_crdate")]
        [OperaRequired(ErrorMessage = "Date Created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime? DateCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// The time of creation is held as a string column, separately from the date. It starts as
        /// an empty string.
        /// </summary>
        [Display(Name = "Time Created")]
        [Column("sq_crtime")]
        public virtual string TimeCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Display(Name = "User Created")]
        [Column("sq_cruser")]
        public virtual string UserCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Display(Name = "Date Last Amendment")]
        [Column("sq_amdate")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Display(Name = "Time Last Amendment")]
        [Column("sq_amtime")]
        public virtual string TimeLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Display(Name = "User Last Amended")]
        [Column("sq_amuser")]
        public virtual string UserLastAmended { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Display(Name = "Comments")]
        [Column("sq_memo")]
        public virtual string Comments { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }

        [Display(Name = "Supply Code")]
        [Column("do_suppcde")]
        public virtual string SupplyCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SupplyCode' instead.", true)]
        public virtual string _do_suppcde { get; set; }

        [Display(Name = "Delivery Reference")]
        [Column("do_delref")]
        public virtual string DeliveryReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeliveryReference' instead.", true)]
        public virtual string _do_delref { get; set; }

        [Display(Name = "Comment for Receipt")]
        [Column("do_comment")]
        public virtual string CommentForReceipt { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CommentForReceipt' instead.", true)]
        public virtual string _do_comment { get; set; }

        [Display(Name = "Sales Order No.")]
        [Column("do_sorder")]
        public virtual string SalesOrderNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalesOrderNumber' instead.", true)]
        public virtual string _do_sorder { get; set; }

        [Display(Name = "S.O. Customer")]
        [Column("do_socust")]
        public virtual string SOrderCustomer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SOrderCustomer' instead.", true)]
        public virtual string _do_socust { get; set; }

        [Display(Name = "S.O. Document Ref.")]
        [Column("do_sodoc")]
        public virtual string SOrderDocumentReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SOrderDocumentReference' instead.", true)]
        public virtual string _do_sodoc { get; set; }

        [Display(Name = "S.O. Record No.")]
        [Column("do_sorecno")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SOrderRecordNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SOrderRecordNumber' instead.", true)]
        public virtual decimal _do_sorecno { get; set; }

        /// <summary>
        /// Same 0 to 9 range as DecimalPlaces. The default is 0.
        /// </summary>
        [Display(Name = "Foreign Unit Decimal")]
        [Column("do_fundec")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignUnitDecimal { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignUnitDecimal' instead.", true)]
        public virtual decimal _do_fundec { get; set; }

        [Display(Name = "Cost Centre")]
        [Column("do_cntr")]
        public virtual string CostCentreCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _do_cntr { get; set; }

        /// <summary>
        /// A non-nullable int that SetDefaultValues does not set, so it starts at 0.
        /// </summary>
        [Display(Name = "Job Line ID")]
        [Column("do_jlineid")]
        public virtual int JobLineId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'JobLineId' instead.", true)]
        public virtual int _do_jlineid { get; set; }

        /// <summary>
        /// PreSave overwrites this column with NominalProject.NominalProjectCode whenever the
        /// project object has been fetched or assigned.
        /// </summary>
        [Display(Name = "Nominal Project")]
        [Column("do_project")]
        public virtual string NominalProjectCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _do_project { get; set; }

        /// <summary>
        /// PreSave overwrites this column with NominalDepartment.NominalDepartmentCode whenever the
        /// department object has been fetched or assigned.
        /// </summary>
        [Display(Name = "Nominal Department")]
        [Column("do_job")]
        public virtual string NominalDepartmentCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _do_job { get; set; }

        [Display(Name = "Original Document")]
        [Column("do_origdoc")]
        public virtual string OriginalDocument { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalDocument' instead.", true)]
        public virtual string _do_origdoc { get; set; }

        [Display(Name = "Original Supplier")]
        [Column("do_origsup")]
        public virtual string OriginalSupplier { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalSupplier' instead.", true)]
        public virtual string _do_origsup { get; set; }

        [Display(Name = "Original Doc. Date")]
        [Column("do_origdte")]
        public virtual DateTime? OriginalDocumentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalDocumentDate' instead.", true)]
        public virtual DateTime? _do_origdte { get; set; }

        [Display(Name = "Original Doc. Line")]
        [Column("do_origlne")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OriginalDocumentLine { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalDocumentLine' instead.", true)]
        public virtual decimal _do_origlne { get; set; }

        /// <summary>
        /// The record creation and modification dates are not in the Fields enum, so a copy request
        /// never carries them across.
        /// </summary>
        [Display(Name = "Date created")]
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Display(Name = "Date modified")]
        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// The status is stored as a short. RecordStatusType reads 1, 2 and 3 as Active, Deleted
        /// and Transaction.
        /// </summary>
        [Display(Name = "State")]
        [Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Collection of G.R.N. Lines Matcheds
        /// </summary>
        [Display(Name = "Collection of G.R.N. Lines Matcheds")]
        public virtual ICollection<StockGRNLinesMatched> StockGRNLinesMatchedPOrds { get; set; }

        /// <summary>
        /// Foreign key field for doline to pline - POPOrderLine to PurchasePirLinesDetails
        /// </summary>
        [Display(Name = "Foreign key field for doline to pline - POPOrderLine to PurchasePirLinesDetails")]
        [Column("_fk_company_doline_pline_purchasepirlinesdetail_id")]
        public virtual int? _VirtualForeignKeyForfkcompanydolineplinepurchasepirlinesdetailid { get; set; }

        /// <summary>
        /// A NotMapped, compile-error alias of the foreign key property above. It exists only to
        /// redirect callers to the real property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanydolineplinepurchasepirlinesdetailid' instead.", true)]
        public virtual int? __fk_company_doline_pline_purchasepirlinesdetail_id { get; set; }

        /// <summary>
        /// Cache for the PIR detail. On its own it cannot tell "not looked up yet" apart from
        /// "looked up and nothing found".
        /// </summary>
        private PurchasePirLinesDetail __PurchasePirLinesDetail = null;
        /// <summary>
        /// Set after a lookup or an assignment, so a null result is cached too and the query is not
        /// repeated.
        /// </summary>
        private bool __FetchedPurchasePirLinesDetail = false;

        /// <summary>
        /// PIR Lines Detail
        /// </summary>
        [Display(Name = "PIR Lines Detail")]
        public virtual PurchasePirLinesDetail PurchasePirLinesDetail
        {
            get
            {
                // A query runs only when all three hold: no earlier fetch, no value in the foreign
                // key column, and nothing cached. When the foreign key holds a value, the cached
                // field is returned without any lookup.
                if (!__FetchedPurchasePirLinesDetail && !_VirtualForeignKeyForfkcompanydolineplinepurchasepirlinesdetailid.HasValue && __PurchasePirLinesDetail == null)
                {
                    // The cast expects a CompanyDatabase. A null context gives null here and leads
                    // to the exception below.
                    var context = (CompanyDatabase)ParentContext;

                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // Matches on supplier account, committed order reference and order line number
                    // together. The values are taken from this line when the query runs, and the
                    // first match is used. Null is returned when nothing matches.
                    __PurchasePirLinesDetail = context.PurchasePirLinesDetails.FirstOrDefault(p => p.PurchaseAccountCode == this.PurchaseAccountCode && p.PurchaseOrderReference == this.CommittedPurchaseOrderReference && p.LineNumberOfInvoice == this.PurchaseOrderLineNumber);
                    // The flag is set even when the result is null, so a line with no matching
                    // detail does not query again on every read.
                    __FetchedPurchasePirLinesDetail = true;
                }

                return __PurchasePirLinesDetail;
            }
            set
            {
                // Assignment counts as a fetch. Setting null therefore stops any later lookup, and
                // PreSave will skip the detail.
                __FetchedPurchasePirLinesDetail = true;
                __PurchasePirLinesDetail = value;
            }
        }

        /// <summary>
        /// Collection of PIR Match Tables
        /// </summary>
        [Display(Name = "Collection of PIR Match Tables")]
        public virtual ICollection<PurchasePirMatchTable> PurchasePirMatchTables { get; set; }

        /// <summary>
        /// Exchange Rate
        /// </summary>
        [Display(Name = "Exchange Rate")]
        public virtual SystemExchangeRate Currency { get; set; }

        /// <summary>
        /// Requisition Header
        /// </summary>
        [Display(Name = "Requisition Header")]
        public virtual POPRequisitionHeader RequisitionDocument { get; set; }

        /// <summary>
        /// Job Detail
        /// </summary>
        [Display(Name = "Job Detail")]
        public virtual CostingJobDetail CostingJobDetail { get; set; }

        /// <summary>
        /// Accounts (PL)
        /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccount { get; set; }

        /// <summary>
        /// Names (Stk)
        /// </summary>
        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; }

        /// <summary>
        /// Stock Per Warehouse
        /// </summary>
        [Display(Name = "Stock Per Warehouse")]
        public virtual StockPerWarehouse StockPerWarehouse { get; set; }

        /// <summary>
        /// Warehouse
        /// </summary>
        [Display(Name = "Warehouse")]
        public virtual StockWarehouse StockWarehouse { get; set; }

        /// <summary>
        /// Purchase Order
        /// </summary>
        [Display(Name = "Purchase Order")]
        public virtual POPPurchaseOrder POPPurchaseOrder { get; set; }

        /// <summary>
        /// Requisition Document
        /// </summary>
        [Display(Name = "Requisition Document")]
        public virtual POPUncommittedDocument POPRequisitionDocument { get; set; }

        /// <summary>
        /// Uncommitted Document
        /// </summary>
        [Display(Name = "Uncommitted Document")]
        public virtual POPUncommittedDocument POPUncommittedDocument { get; set; }

        /// <summary>
        /// Cache for the department looked up in the company database linked through
        /// PurchaseToNominalCompany.
        /// </summary>
        private NominalDepartment __NominalDepartment = null;
        /// <summary>
        /// Tracks whether the lookup has run, so a null result is not queried again.
        /// </summary>
        private bool __FetchedNominalDepartment = false;

        /// <summary>
        /// Nominal Department
        /// </summary>
        [NotMapped]
        [Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            get
            {
                // When there is no context or no PurchaseToNominalCompany, the getter returns the
                // cached value, null at first, and leaves the flag unset. A later read, made once
                // both are available, will still run the query.
                if (!__FetchedNominalDepartment && ParentContext != null && ((CompanyDatabase)ParentContext).PurchaseToNominalCompany != null && __NominalDepartment == null)
                {
                    var context = (CompanyDatabase)ParentContext;

                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // The lookup runs against the linked nominal company's departments and matches
                    // on the department code alone. The first match is taken, or null if there is
                    // none.
                    __NominalDepartment = context.PurchaseToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == this.NominalDepartmentCode);
                    __FetchedNominalDepartment = true;
                }

                return __NominalDepartment;
            }
            set
            {
                // NominalDepartment is NotMapped, so assigning it does not change the entity's
                // tracked state. Moving an Unchanged entry to Modified makes the row count as
                // changed so that it is saved, and PreSave copies the new code across. Entries
                // that are Added, Deleted or already Modified are left as they are.
                if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;
                }

                // Assignment marks the department as fetched. The assigned object, null included,
                // is then what PreSave reads.
                __FetchedNominalDepartment = true;
                __NominalDepartment = value;
            }
        }

        /// <summary>
        /// Original Supplier
        /// </summary>
        [Display(Name = "Original Supplier")]
        public virtual PurchaseAccount PurchaseAccountOriginalSupplier { get; set; }

        /// <summary>
        /// Cache for the project looked up in the linked nominal company.
        /// </summary>
        private NominalProject __NominalProject = null;
        /// <summary>
        /// Tracks whether the project lookup has run, so a null result is not queried again.
        /// </summary>
        private bool __FetchedNominalProject = false;

        /// <summary>
        /// Nominal Project
        /// </summary>
        [NotMapped]
        [Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            get
            {
                // Same guard as the department getter. Without a context and a
                // PurchaseToNominalCompany, the cached value is returned and the flag stays false.
                if (!__FetchedNominalProject && ParentContext != null && ((CompanyDatabase)ParentContext).PurchaseToNominalCompany != null && __NominalProject == null)
                {
                    var context = (CompanyDatabase)ParentContext;

                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // Matches on the project code alone among the linked company's projects. The
                    // first match is taken, or null if none exists.
                    __NominalProject = context.PurchaseToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == this.NominalProjectCode);
                    __FetchedNominalProject = true;
                }

                return __NominalProject;
            }
            set
            {
                // Marks an Unchanged entry as Modified because a NotMapped assignment is otherwise
                // invisible to change tracking. PreSave then writes the project code on save.
                if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;
                }

                // The project counts as fetched from now on, so PreSave reads the assigned object
                // even when it is null.
                __FetchedNominalProject = true;
                __NominalProject = value;
            }
        }

        /// <summary>
        /// A NotMapped view of RecordStatus as an enum. It stores nothing of its own and reads and
        /// writes RecordStatus directly.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These local values are the status codes behind the enum: 1, 2 and 3.
                short recordStateActiveValue = 1;
                short recordStateDeletedValue = 2;
                short recordStateTransactionValue = 3;

                // For example, RecordStatus 3 gives Transaction, while 0 (a line built without
                // defaults) or 7 gives UnknownType.
                if (this.RecordStatus == recordStateActiveValue) 
                        return RecordStatusTypes.Active;
                else if (this.RecordStatus == recordStateDeletedValue) 
                        return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == recordStateTransactionValue) 
                        return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a code, 1 and 2. Assigning Transaction or
                // UnknownType leaves RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = 2; break;
                }
            }
        }

        /// <summary>
        /// There are sixty-two names, one for each column the copy request can copy, listed
        /// alphabetically. RecordId, the two record dates, the foreign key and the navigation
        /// properties have no entry and are never copied.
        /// </summary>
        public enum Fields
        {
            ApplyOverallDiscount,
            CommentForReceipt,
            Comments,
            Committed,
            CommittedPurchaseOrderReference,
            CostCentreCode,
            CostCode,
            CurrencyCode,
            DateCreated,
            DateLastAmendment,
            DateQuoteObtained,
            DateReceived,
            DateRequired,
            DecimalPlaces,
            DeliveryReference,
            DeliveryReferenceSet,
            Description,
            DiscountedValue,
            DiscountPercentage,
            DocumentLine,
            ExtendedDescription,
            ForeignUnitDecimal,
            IntendedWarehouseReference,
            InvoiceCompleted,
            InvoiceReferenceSet,
            JobLineId,
            JobLineNumber,
            JobNumber,
            LedgerAccountCode,
            NominalDepartmentCode,
            NominalProjectCode,
            OrderCompleted,
            OriginalDocument,
            OriginalDocumentDate,
            OriginalDocumentLine,
            OriginalSupplier,
            Phase,
            Price,
            PurchaseAccountCode,
            PurchaseOrderLineNumber,
            QualityReceived,
            QualityRequired,
            QuantityInvoiced,
            QuantityReceived,
            QuantityRequired,
            QuoteObtained,
            RecordStatus,
            RequisitionDocumentReference,
            RequisitionLineNumber,
            SalesOrderNumber,
            SOrderCustomer,
            SOrderDocumentReference,
            SOrderRecordNumber,
            StockReference,
            SuppliersStockReference,
            SupplyCode,
            TimeCreated,
            TimeLastAmendment,
            UncommittedDocumentReference,
            UserCreated,
            UserLastAmended,
            Value
        }

        /// <summary>
        /// Provides an easy way to copy a record to a new instance with fluent syntax support
        /// </summary>
        public class POPOrderLineCopyRecordRequest
        {
            /// <summary>
            /// The line the values are read from. It is the entity that CopyRecord was called on.
            /// </summary>
            POPOrderLine ParentEntity
            {
                get;
                set;
            }

            POPOrderLine TemplateSalesAccount
            {
                get;
                set;
            }

            /// <summary>
            /// An empty list means every field is included. Once WithFields is called, only the
            /// named fields are.
            /// </summary>
            List<Fields> IncludedFields
            {
                get;
                set;
            } = new List<Fields>();

            /// <summary>
            /// Fields listed here are never copied, even when they also appear in IncludedFields.
            /// </summary>
            List<Fields> ExcludedFields
            {
                get;
                set;
            } = new List<Fields>();

            /// <summary>
            /// Only the source is captured here. Both field lists start empty, so a bare Into
            /// copies every field in Fields.
            /// </summary>
            public POPOrderLineCopyRecordRequest(POPOrderLine entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the list rather than adding to it, and the required first argument means it
            /// is never empty afterwards. For example, WithFields(Fields.Price, Fields.Value)
            /// stores [Value, Price]. A second call throws that list away.
            /// </summary>
            public POPOrderLineCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Also replaces rather than adds. For example, calling ExceptFields(Fields.Comments)
            /// and then ExceptFields(Fields.Price) leaves only Price excluded.
            /// </summary>
            public POPOrderLineCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each column is copied from ParentEntity into the argument when it is not excluded
            /// and the included list is empty or names it. For example,
            /// WithFields(Fields.Price).ExceptFields(Fields.Price) copies nothing: Price is
            /// excluded, and every other field is left out because the included list is not empty.
            /// </summary>
            public void Into(POPOrderLine template)
            {
                // Every line below follows the same test, one per Fields member, and writes the
                // source value over whatever the target held.
                if (!ExcludedFields.Contains(Fields.ApplyOverallDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApplyOverallDiscount))) template.ApplyOverallDiscount = ParentEntity.ApplyOverallDiscount;
                if (!ExcludedFields.Contains(Fields.CommentForReceipt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommentForReceipt))) template.CommentForReceipt = ParentEntity.CommentForReceipt;
                if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments))) template.Comments = ParentEntity.Comments;
                if (!ExcludedFields.Contains(Fields.Committed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Committed))) template.Committed = ParentEntity.Committed;
                if (!ExcludedFields.Contains(Fields.CommittedPurchaseOrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommittedPurchaseOrderReference))) template.CommittedPurchaseOrderReference = ParentEntity.CommittedPurchaseOrderReference;
                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode))) template.CostCode = ParentEntity.CostCode;
                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (!ExcludedFields.Contains(Fields.DateQuoteObtained) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateQuoteObtained))) template.DateQuoteObtained = ParentEntity.DateQuoteObtained;
                if (!ExcludedFields.Contains(Fields.DateReceived) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateReceived))) template.DateReceived = ParentEntity.DateReceived;
                if (!ExcludedFields.Contains(Fields.DateRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateRequired))) template.DateRequired = ParentEntity.DateRequired;
                if (!ExcludedFields.Contains(Fields.DecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DecimalPlaces))) template.DecimalPlaces = ParentEntity.DecimalPlaces;
                if (!ExcludedFields.Contains(Fields.DeliveryReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryReference))) template.DeliveryReference = ParentEntity.DeliveryReference;
                if (!ExcludedFields.Contains(Fields.DeliveryReferenceSet) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryReferenceSet))) template.DeliveryReferenceSet = ParentEntity.DeliveryReferenceSet;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.DiscountedValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountedValue))) template.DiscountedValue = ParentEntity.DiscountedValue;
                if (!ExcludedFields.Contains(Fields.DiscountPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountPercentage))) template.DiscountPercentage = ParentEntity.DiscountPercentage;
                if (!ExcludedFields.Contains(Fields.DocumentLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentLine))) template.DocumentLine = ParentEntity.DocumentLine;
                if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription))) template.ExtendedDescription = ParentEntity.ExtendedDescription;
                if (!ExcludedFields.Contains(Fields.ForeignUnitDecimal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignUnitDecimal))) template.ForeignUnitDecimal = ParentEntity.ForeignUnitDecimal;
                if (!ExcludedFields.Contains(Fields.IntendedWarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IntendedWarehouseReference))) template.IntendedWarehouseReference = ParentEntity.IntendedWarehouseReference;
                if (!ExcludedFields.Contains(Fields.InvoiceCompleted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceCompleted))) template.InvoiceCompleted = ParentEntity.InvoiceCompleted;
                if (!ExcludedFields.Contains(Fields.InvoiceReferenceSet) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceReferenceSet))) template.InvoiceReferenceSet = ParentEntity.InvoiceReferenceSet;
                if (!ExcludedFields.Contains(Fields.JobLineId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineId))) template.JobLineId = ParentEntity.JobLineId;
                if (!ExcludedFields.Contains(Fields.JobLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineNumber))) template.JobLineNumber = ParentEntity.JobLineNumber;
                if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber))) template.JobNumber = ParentEntity.JobNumber;
                if (!ExcludedFields.Contains(Fields.LedgerAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LedgerAccountCode))) template.LedgerAccountCode = ParentEntity.LedgerAccountCode;
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(Fields.OrderCompleted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderCompleted))) template.OrderCompleted = ParentEntity.OrderCompleted;
                if (!ExcludedFields.Contains(Fields.OriginalDocument) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalDocument))) template.OriginalDocument = ParentEntity.OriginalDocument;
                if (!ExcludedFields.Contains(Fields.OriginalDocumentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalDocumentDate))) template.OriginalDocumentDate = ParentEntity.OriginalDocumentDate;
                if (!ExcludedFields.Contains(Fields.OriginalDocumentLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalDocumentLine))) template.OriginalDocumentLine = ParentEntity.OriginalDocumentLine;
                if (!ExcludedFields.Contains(Fields.OriginalSupplier) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalSupplier))) template.OriginalSupplier = ParentEntity.OriginalSupplier;
                if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase))) template.Phase = ParentEntity.Phase;
                if (!ExcludedFields.Contains(Fields.Price) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Price))) template.Price = ParentEntity.Price;
                if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode))) template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                if (!ExcludedFields.Contains(Fields.PurchaseOrderLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderLineNumber))) template.PurchaseOrderLineNumber = ParentEntity.PurchaseOrderLineNumber;
                if (!ExcludedFields.Contains(Fields.QualityReceived) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QualityReceived))) template.QualityReceived = ParentEntity.QualityReceived;
                if (!ExcludedFields.Contains(Fields.QualityRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QualityRequired))) template.QualityRequired = ParentEntity.QualityRequired;
                if (!ExcludedFields.Contains(Fields.QuantityInvoiced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityInvoiced))) template.QuantityInvoiced = ParentEntity.QuantityInvoiced;
                if (!ExcludedFields.Contains(Fields.QuantityReceived) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityReceived))) template.QuantityReceived = ParentEntity.QuantityReceived;
                if (!ExcludedFields.Contains(Fields.QuantityRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityRequired))) template.QuantityRequired = ParentEntity.QuantityRequired;
                if (!ExcludedFields.Contains(Fields.QuoteObtained) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuoteObtained))) template.QuoteObtained = ParentEntity.QuoteObtained;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RequisitionDocumentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RequisitionDocumentReference))) template.RequisitionDocumentReference = ParentEntity.RequisitionDocumentReference;
                if (!ExcludedFields.Contains(Fields.RequisitionLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RequisitionLineNumber))) template.RequisitionLineNumber = ParentEntity.RequisitionLineNumber;
                if (!ExcludedFields.Contains(Fields.SalesOrderNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesOrderNumber))) template.SalesOrderNumber = ParentEntity.SalesOrderNumber;
                if (!ExcludedFields.Contains(Fields.SOrderCustomer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SOrderCustomer))) template.SOrderCustomer = ParentEntity.SOrderCustomer;
                if (!ExcludedFields.Contains(Fields.SOrderDocumentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SOrderDocumentReference))) template.SOrderDocumentReference = ParentEntity.SOrderDocumentReference;
                if (!ExcludedFields.Contains(Fields.SOrderRecordNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SOrderRecordNumber))) template.SOrderRecordNumber = ParentEntity.SOrderRecordNumber;
                if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference))) template.StockReference = ParentEntity.StockReference;
                if (!ExcludedFields.Contains(Fields.SuppliersStockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppliersStockReference))) template.SuppliersStockReference = ParentEntity.SuppliersStockReference;
                if (!ExcludedFields.Contains(Fields.SupplyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplyCode))) template.SupplyCode = ParentEntity.SupplyCode;
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated;
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if (!ExcludedFields.Contains(Fields.UncommittedDocumentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UncommittedDocumentReference))) template.UncommittedDocumentReference = ParentEntity.UncommittedDocumentReference;
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
                if (!ExcludedFields.Contains(Fields.UserLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended))) template.UserLastAmended = ParentEntity.UserLastAmended;
                // This is the last column in the alphabetical sequence. Fields not named in these
                // lines, such as RecordId and the record dates, keep the target's own values.
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = ParentEntity.Value;
            }

            /// <summary>
            /// Builds the target line first and then fills it through Into, applying the same
            /// include and exclude lists.
            /// </summary>
            public POPOrderLine AsPOPOrderLine()
            {
                POPOrderLine output;

                // With a context on the source, the new line comes from the context's
                // GetNewPOPOrderLine(false, true). Without one, a bare instance is made that has
                // no context, no defaults and no new RecordId.
                if (ParentEntity.ParentContext != null)
                    output = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPOPOrderLine(false, true);
                else
                    output = new POPOrderLine();

                // Copying happens after the line is created, so the copied columns overwrite
                // anything the factory set. Columns that are not copied keep the factory's values.
                Into(output);

                // The returned line is the new entity. The source line is only read and is not
                // changed.
                return output;
            }
        }
    }
}
