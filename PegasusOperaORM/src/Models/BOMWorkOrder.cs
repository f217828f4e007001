/*
 * Maps one row of the chead table onto an entity with a typed property for each column, plus
 * navigation properties to its line collection, a stock item, a warehouse and a per-warehouse
 * stock row. A record is built with its owning CompanyDatabase context and can then be given
 * default values and a new record id. Reading the StockPerWarehouse property queries that context
 * once and caches the row. Before a save, PreSave copies the cached row's warehouse and stock
 * references back into the two key columns. Computed properties translate the raw Status and
 * RecordStatus codes into enums and display text, and a nested copy request copies chosen columns
 * from one record into another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The ORM maps the class to the chead table through this attribute. GetTableName and
    /// GetDatabaseTableName return the same literal, so all three must change together if the table
    /// name changes.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("chead")]
    [System.Diagnostics.DebuggerDisplay("BOMWorkOrder [WorksOrderReference={WorksOrderReference}, AssemblyReference={AssemblyReference}, CustomerName={CustomerName}]")]
    public class BOMWorkOrder : CoreModelClass
    {        
        /// <summary>
        /// Instance form of the table name. It overrides the base model class, so code holding only
        /// a CoreModelClass reference can still find which table this record belongs to.
        /// </summary>
        public override string GetTableName()
        {
            return "chead";
        }

        /// <summary>
        /// Static form of the same table name, for callers that have no instance yet. It must
        /// return the same literal as GetTableName.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "chead";
        }

        /* Default constructor provided by Wizard */
        public BOMWorkOrder()
        {
            
        }

        /* Constructor provided by Wizard */
        public BOMWorkOrder(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps run. The StockPerWarehouse lazy load
            // and AsBOMWorkOrder both read ParentContext later, and a record built without one
            // cannot lazy-load its stock row.
            this.ParentContext = parentContext;
            // When false, every string column stays null and RecordStatus stays 0.
            // RecordStatusType would then read UnknownType, and StatusEnum and StatusDisplayText
            // would throw because they call Trim on a null Status.
            if (setDefaultValues)
                this.SetDefaultValues();
            // A record id is assigned only on request. That lets a caller that loads or copies an
            // existing record keep whatever id it already has.
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /* Method provided by Wizard */
        public void SetDefaultValues()
        {
            // Every string column is set to an empty string rather than left null, which keeps
            // Trim calls such as the one in StatusEnum from throwing. Decimal, bool and nullable
            // date columns are not touched here, so they keep their type defaults of 0, false and
            // null.
            this.WorksOrderReference = "";
            this.AssemblyReference = "";
            this.IntendedWarehouseReference = "";
            this.CustomerName = "";
            this.CustomerAddress1 = "";
            this.CustomerAddress2 = "";
            this.CustomerAddress3 = "";
            this.CustomerAddress4 = "";
            this.CustomerPostCode = "";
            this.CustomerPhoneNumber = "";
            this.CustomerFaxNumber = "";
            this.NarrativeLine1 = "";
            this.NarrativeLine2 = "";
            this.Reference = "";
            // An empty Status reads back as BOMWorkOrderStatusEnums.NotSet through StatusEnum and
            // as "Not Set" through StatusDisplayText.
            this.Status = "";
            this.SalesAccountCode = "";
            this.SalesOrderReference = "";
            this.TimeCreated = "";
            this.UserCreated = "";
            this.TimeLastAmendment = "";
            this.UserLastAmended = "";
            this.Comments = "";
            this.JobNumber = "";
            this.Phase = "";
            this.CostCode = "";
            this.JobLineNumber = "";
            this.Description = "";
            this.ExtendedDescription = "";
            this.QuarantineWarehouseReference = "";
            this.WorksOrderRevision = "";
            this.SalesOrderDocumentNumber = "";
            // Both record timestamps come from the base class's Now. These are the datecreated and
            // datemodified columns, and they are separate from the sq_crdate and sq_amdate
            // columns, which stay null here.
            this.RecordCreationDate = base.Now();
            this.RecordLastModifiedDate = base.Now();
            // The value 1 is the code that RecordStatusType reads as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Set to true once the StockPerWarehouse property has been read through a lazy load or
        /// assigned. PreSave and the getter both check it.
        /// </summary>
        bool __FetchedStockPerWarehouse = false;
        /// <summary>
        /// Holds the row that StockPerWarehouse loaded or was given. It may stay null after a
        /// lookup that found no matching row.
        /// </summary>
        StockPerWarehouse __StockPerWarehouse = null;

        /// <summary>
        /// Runs before the record is written. If the StockPerWarehouse property was read or
        /// assigned and holds a row, that row's keys overwrite the two reference columns. Assigning
        /// a different StockPerWarehouse therefore changes what is saved. Assigning null leaves the
        /// columns as they were.
        /// </summary>
        internal override void PreSave(Pegasus.Opera3SE.Data.OperaORM.Core.CoreContext context)
        {
            // If the user selected a virtual property, set the appropriate backing fields
            if (__FetchedStockPerWarehouse == true && __StockPerWarehouse != null)
            {
                // These two columns are the same pair the lazy getter filters on. After a save, a
                // later lookup on a fresh instance finds the row that was assigned here.
                this.IntendedWarehouseReference = __StockPerWarehouse.WarehouseReference;
                this.AssemblyReference = __StockPerWarehouse.StockReference;
            }
        }

        /* Method provided by Wizard */
        public void SetNewRecordId()
        {
            // Gets the id from the base class's NewId and stores it in RecordId. The constructor
            // calls it after ParentContext is set.
            RecordId = this.NewId();
        }

        /* Method provided by Wizard */
        public BOMWorkOrderCopyRecordRequest CopyRecord()
        {
            // Returns a new request bound to this record each time it is called. Nothing is copied
            // until Into or AsBOMWorkOrder is called on that request.
            return new BOMWorkOrderCopyRecordRequest(this);
        }

        /// <summary>
        /// Each mapped property names its database column explicitly, so a property can be renamed
        /// without changing the table.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_ref")]
        [Display(Name = "Works Order Reference")]
        public virtual string WorksOrderReference { get; set; }
        
        /// <summary>
        /// Each raw-column-named property like this one is unmapped and marked Obsolete with error
        /// set to true. Any code that uses it fails to compile and is pointed to the readable
        /// property above it. The same pattern repeats for every column below.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'WorksOrderReference' instead.", true)]
        public virtual string _cx_ref { get; set; }
        
        /// <summary>
        /// One half of the key the StockPerWarehouse lazy load matches against the stock row's
        /// StockReference. PreSave can overwrite it from an assigned StockPerWarehouse.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_assembl")]
        [Display(Name = "Assembly Reference")]
        public virtual string AssemblyReference { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'AssemblyReference' instead.", true)]
        public virtual string _cx_assembl { get; set; }
        
        /// <summary>
        /// Non-nullable bool, so a new record reads false here unless it is set. SetDefaultValues
        /// does not change it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cancel")]
        [Display(Name = "Cancelled Works Order")]
        public virtual bool CancelledWorksOrder { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CancelledWorksOrder' instead.", true)]
        public virtual bool _cx_cancel { get; set; }
        
        /// <summary>
        /// The other half of the StockPerWarehouse lookup key, matched against WarehouseReference.
        /// PreSave can overwrite it as well.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cwcode")]
        [Display(Name = "Intended Warehouse")]
        public virtual string IntendedWarehouseReference { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'IntendedWarehouseReference' instead.", true)]
        public virtual string _cx_cwcode { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cusnam")]
        [Display(Name = "Customer Name")]
        public virtual string CustomerName { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CustomerName' instead.", true)]
        public virtual string _cx_cusnam { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cusad1")]
        [Display(Name = "Customer Address 1")]
        public virtual string CustomerAddress1 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CustomerAddress1' instead.", true)]
        public virtual string _cx_cusad1 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cusad2")]
        [Display(Name = "Customer Address 2")]
        public virtual string CustomerAddress2 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CustomerAddress2' instead.", true)]
        public virtual string _cx_cusad2 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cusad3")]
        [Display(Name = "Customer Address 3")]
        public virtual string CustomerAddress3 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CustomerAddress3' instead.", true)]
        public virtual string _cx_cusad3 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cusad4")]
        [Display(Name = "Customer Address 4")]
        public virtual string CustomerAddress4 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CustomerAddress4' instead.", true)]
        public virtual string _cx_cusad4 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cusadpc")]
        [Display(Name = "Customer Post Code")]
        public virtual string CustomerPostCode { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CustomerPostCode' instead.", true)]
        public virtual string _cx_cusadpc { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_custele")]
        [Display(Name = "Customer Phone No.")]
        public virtual string CustomerPhoneNumber { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CustomerPhoneNumber' instead.", true)]
        public virtual string _cx_custele { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cusfax")]
        [Display(Name = "Customer Fax Number")]
        public virtual string CustomerFaxNumber { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CustomerFaxNumber' instead.", true)]
        public virtual string _cx_cusfax { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_narr1")]
        [Display(Name = "Narrative Line 1")]
        public virtual string NarrativeLine1 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'NarrativeLine1' instead.", true)]
        public virtual string _cx_narr1 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_narr2")]
        [Display(Name = "Narrative Line 2")]
        public virtual string NarrativeLine2 { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'NarrativeLine2' instead.", true)]
        public virtual string _cx_narr2 { get; set; }
        
        /// <summary>
        /// Nullable, so a record with no completion date keeps null. SetDefaultValues leaves it
        /// unset.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_cmpdate")]
        [Display(Name = "Works Order Completion Date")]
        public virtual DateTime? WorksOrderCompletionDate { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'WorksOrderCompletionDate' instead.", true)]
        public virtual DateTime? _cx_cmpdate { get; set; }
        
        /// <summary>
        /// DataAnnotations validation rejects values below -99999999999999999 or above
        /// 999999999999999999. The three value columns share these bounds, which are wider than the
        /// bounds on the quantity and cost columns.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_totval")]
        [Display(Name = "Total Value")]
        [Range(typeof(decimal), "-99999999999999999", "999999999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal TotalValue { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'TotalValue' instead.", true)]
        public virtual decimal _cx_totval { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_matval")]
        [Display(Name = "Material Value")]
        [Range(typeof(decimal), "-99999999999999999", "999999999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal MaterialValue { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'MaterialValue' instead.", true)]
        public virtual decimal _cx_matval { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_labval")]
        [Display(Name = "Labour Value")]
        [Range(typeof(decimal), "-99999999999999999", "999999999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal LabourValue { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'LabourValue' instead.", true)]
        public virtual decimal _cx_labval { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_ref2")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _cx_ref2 { get; set; }
        
        /// <summary>
        /// Quantity columns are limited by validation to between -99999999 and 999999999 inclusive,
        /// so a value of 1000000000 fails with the shown error message.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_ordqty")]
        [Display(Name = "Quantity Ordered")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal QuantityOrdered { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'QuantityOrdered' instead.", true)]
        public virtual decimal _cx_ordqty { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_madeqty")]
        [Display(Name = "Quantity Made")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal QuantityMade { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'QuantityMade' instead.", true)]
        public virtual decimal _cx_madeqty { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_orddate")]
        [Display(Name = "Date Ordered")]
        public virtual DateTime? DateOrdered { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'DateOrdered' instead.", true)]
        public virtual DateTime? _cx_orddate { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_duedate")]
        [Display(Name = "Date Due")]
        public virtual DateTime? DateDue { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'DateDue' instead.", true)]
        public virtual DateTime? _cx_duedate { get; set; }
        
        /// <summary>
        /// Holds the raw status code. StatusEnum and StatusDisplayText recognise only an empty
        /// value or A, C, O and W after trimming. This is the column that the Status member of
        /// Fields copies.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_wostat")]
        [Display(Name = "Status")]
        public virtual string Status { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'Status' instead.", true)]
        public virtual string _cx_wostat { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_saleacc")]
        [Display(Name = "Sales Account")]
        public virtual string SalesAccountCode { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual string _cx_saleacc { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_soref")]
        [Display(Name = "Sales Order Reference")]
        public virtual string SalesOrderReference { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SalesOrderReference' instead.", true)]
        public virtual string _cx_soref { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_kitting")]
        [Display(Name = "Kitting Flag")]
        public virtual bool KittingFlag { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'KittingFlag' instead.", true)]
        public virtual bool _cx_kitting { get; set; }
        
        /// <summary>
        /// This sq_crdate column is separate from the datecreated column behind RecordCreationDate.
        /// Nothing in this class fills it, and it is listed in Fields so it can be copied.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }
        
        /// <summary>
        /// The creation time is kept as a string column apart from the date. SetDefaultValues sets
        /// it to an empty string rather than a time.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
        [Display(Name = "User Last Amended")]
        public virtual string UserLastAmended { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_wipqty")]
        [Display(Name = "Quantity WIP")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal QuantityWip { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'QuantityWip' instead.", true)]
        public virtual decimal _cx_wipqty { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_alloqty")]
        [Display(Name = "Quantity Allocated")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal QuantityAllocated { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'QuantityAllocated' instead.", true)]
        public virtual decimal _cx_alloqty { get; set; }
        
        /// <summary>
        /// Cost columns use the same narrower validation range as the quantity columns, -99999999
        /// to 999999999.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_price")]
        [Display(Name = "Cost Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CostPrice { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CostPrice' instead.", true)]
        public virtual decimal _cx_price { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_matcost")]
        [Display(Name = "Material Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal MaterialCost { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'MaterialCost' instead.", true)]
        public virtual decimal _cx_matcost { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_jcstdoc")]
        [Display(Name = "Job")]
        public virtual string JobNumber { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual string _cx_jcstdoc { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'Phase' instead.", true)]
        public virtual string _cx_jphase { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_jccode")]
        [Display(Name = "Cost Code")]
        public virtual string CostCode { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CostCode' instead.", true)]
        public virtual string _cx_jccode { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_jline")]
        [Display(Name = "Job Line")]
        public virtual string JobLineNumber { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'JobLineNumber' instead.", true)]
        public virtual string _cx_jline { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _cx_desc { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_extend")]
        [Display(Name = "Extended Description")]
        public virtual string ExtendedDescription { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ExtendedDescription' instead.", true)]
        public virtual string _cx_extend { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_labcost")]
        [Display(Name = "Labour Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal LabourCost { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'LabourCost' instead.", true)]
        public virtual decimal _cx_labcost { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_qcwcode")]
        [Display(Name = "Quarantine Warehouse")]
        public virtual string QuarantineWarehouseReference { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'QuarantineWarehouseReference' instead.", true)]
        public virtual string _cx_qcwcode { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_revis")]
        [Display(Name = "Works Order Revision")]
        public virtual string WorksOrderRevision { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'WorksOrderRevision' instead.", true)]
        public virtual string _cx_revis { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_discqty")]
        [Display(Name = "Quantity Discarded")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal QuantityDiscarded { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'QuantityDiscarded' instead.", true)]
        public virtual decimal _cx_discqty { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column("cx_sodoc")]
        [Display(Name = "Sales Order Document Number")]
        public virtual string SalesOrderDocumentNumber { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SalesOrderDocumentNumber' instead.", true)]
        public virtual string _cx_sodoc { get; set; }
        
        /// <summary>
        /// Marked as required with a date data type, and SetDefaultValues fills it from Now. It is
        /// not a member of Fields, so the copy request never carries it into another record.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage="Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        
        /// <summary>
        /// Required like RecordCreationDate and also left out of Fields, so a copied record keeps
        /// its own modification date.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage="Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        
        /// <summary>
        /// Required small integer whose codes RecordStatusType reads as 1 Active, 2 Deleted and 3
        /// Transaction. Unlike the two record dates, it is listed in Fields and is copied.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage="State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        

        // Generate Foreign Key Virtual Properties


        [Display(Name = "Collection of W/Order Lines")]
        public virtual ICollection<Pegasus.Opera3SE.Data.OperaORM.Company.Models.BOMWOrderLine> BOMWOrderLines { get; set; }

        /// <summary>
        /// Navigation property to the stock item. No key mapping for it is declared in this class.
        /// </summary>
        [Display(Name = "Names (Stk)")]
        public virtual StockItem Assembly { get; set; }

        /// <summary>
        /// Mapped to its own column, this string and the one below are the values the
        /// StockPerWarehouse getter checks. The getter lazy-loads only while both are null.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("_fk_company_chead_cstwh_stockperwarehouse_cs_ref")]
        [Display(Name = "Foreign key field for cstwh to chead - StockPerWarehouse to BOMWorkOrders")]
        public virtual string _VirtualForeignKeyForfkcompanycheadcstwhstockperwarehousecsref { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycheadcstwhstockperwarehousecsref' instead.", true)]
        public virtual string __fk_company_chead_cstwh_stockperwarehouse_cs_ref { get; set; }

        /// <summary>
        /// Second key column for the StockPerWarehouse link. A non-null value here also stops the
        /// lazy load.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("_fk_company_chead_cstwh_stockperwarehouse_cs_whar")]
        [Display(Name = "Foreign key field for cstwh to chead - StockPerWarehouse to BOMWorkOrders")]
        public virtual string _VirtualForeignKeyForfkcompanycheadcstwhstockperwarehousecswhar { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycheadcstwhstockperwarehousecswhar' instead.", true)]
        public virtual string __fk_company_chead_cstwh_stockperwarehouse_cs_whar { get; set; }
        /// <summary>
        /// Navigation property built by hand over the cached field, not left to the ORM.
        /// </summary>
        [Display(Name = "Stock Per Warehouse")]
        public virtual StockPerWarehouse StockPerWarehouse
        {
            get
            {
                // The lookup runs only on the first read, while both virtual key columns are null
                // and nothing has been cached or assigned. If either key column holds a value, the
                // getter returns the cached field without querying, which is null unless the
                // setter ran.
                if (!__FetchedStockPerWarehouse && this._VirtualForeignKeyForfkcompanycheadcstwhstockperwarehousecsref == null && this._VirtualForeignKeyForfkcompanycheadcstwhstockperwarehousecswhar == null && __StockPerWarehouse == null)
                {
                    // Lazy load the row
                    CompanyDatabase context = (CompanyDatabase)this.ParentContext;
                    // A record created with the parameterless constructor has no context and
                    // cannot load the row. Reading the property then throws instead of returning
                    // null.
                    if (context == null)
                        throw new System.Exception("Unable to obtain parent context");

                    // The row is matched on IntendedWarehouseReference and AssemblyReference.
                    // FirstOrDefault returns the first match, or null when no stock row exists for
                    // that warehouse and stock pair.
                    __StockPerWarehouse = context.StockPerWarehouses.FirstOrDefault(p => p.WarehouseReference == IntendedWarehouseReference && p.StockReference == AssemblyReference);
                    // Setting the flag after the query means a null result is also cached. Later
                    // reads return null without querying again, even if the two reference columns
                    // change afterwards.
                    __FetchedStockPerWarehouse = true;
                }
            
                // Returns the loaded row, the assigned row, or null.
                return __StockPerWarehouse;
            }
            set
            {
                // Assigning marks the row as fetched, so the getter never replaces it with a
                // query. PreSave will then copy its keys into the reference columns when the
                // record is saved.
                __FetchedStockPerWarehouse = true;
                __StockPerWarehouse = value;
            }
        }
        [Display(Name = "Warehouse")]
        public virtual StockWarehouse StockWarehouse { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Only these three codes have a name. Any other value, such as the 0 a record
                // holds when SetDefaultValues was not called, reads as UnknownType.
                const short activeCodeValue = 1;
                const short deletedCodeValue = 2;
                const short transactionCodeValue = 3;
                
                // Example: RecordStatus 2 gives Deleted, and 7 gives UnknownType.
                if (RecordStatus == activeCodeValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedCodeValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionCodeValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a code, 1 and 2. Assigning Transaction or
                // UnknownType leaves RecordStatus unchanged, so a record at 1 still reads Active
                // afterwards.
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
        /// Enum view of the Status code, read and written through the same string column. The
        /// Computed attribute lets the getter be used in queries as well.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Status")]
        public BOMWorkOrderStatusEnums StatusEnum
        {
            get
            {
                // Status is trimmed before each comparison, so "A " reads as Allocated. Comparison
                // is case-sensitive, so "a" reads as Unknown. A null Status throws here, which
                // SetDefaultValues prevents by setting it to an empty string.
                if (Status.Trim() == "")
                    return BOMWorkOrderStatusEnums.NotSet;
                else if (Status.Trim() == "A")
                    return BOMWorkOrderStatusEnums.Allocated;
                else if (Status.Trim() == "C")
                    return BOMWorkOrderStatusEnums.Completed;
                else if (Status.Trim() == "O")
                    return BOMWorkOrderStatusEnums.Ordered;
                else if (Status.Trim() == "W")
                    return BOMWorkOrderStatusEnums.WIP;
                else
                    return BOMWorkOrderStatusEnums.Unknown;
            }
            set
            {
                // Each named state writes its one-letter code, and NotSet writes an empty string.
                // Assigning Unknown matches no case and leaves Status as it was.
                switch (value)
                {
                    case BOMWorkOrderStatusEnums.Allocated:
                        this.Status = "A";
                        break;
                    case BOMWorkOrderStatusEnums.Completed:
                        this.Status = "C";
                        break;
                    case BOMWorkOrderStatusEnums.NotSet:
                        this.Status = "";
                        break;
                    case BOMWorkOrderStatusEnums.Ordered:
                        this.Status = "O";
                        break;
                    case BOMWorkOrderStatusEnums.WIP:
                        this.Status = "W";
                        break;
                }
            }
        }

        /// <summary>
        /// Display text for the same Status codes that StatusEnum reads. It has only a getter, so
        /// it cannot be assigned.
        /// </summary>
        [Computed]
        [Display(Name = "Status")]
        public virtual string StatusDisplayText
        {
            get
            {
                // Follows the same trimmed, case-sensitive mapping as StatusEnum. An unrecognised
                // code returns an empty string rather than a label, and a null Status throws.
                if (Status.Trim() == "")
                    return "Not Set";
                else if (Status.Trim() == "A")
                    return "Allocated";
                else if (Status.Trim() == "C")
                    return "Completed";
                else if (Status.Trim() == "O")
                    return "Ordered";
                else if (Status.Trim() == "W")
                    return "WIP";
                else
                    return "";
            }
        }

        /// <summary>
        /// Names every cx_ and sq_ column property plus RecordStatus, in alphabetical order. It
        /// leaves out RecordId, both record dates, the virtual foreign key columns and all
        /// navigation properties. Into tests each member once, so adding a column to be copied
        /// needs both a member here and a matching test in Into.
        /// </summary>
        public enum Fields
        {
            AssemblyReference,
            CancelledWorksOrder,
            Comments,
            CostCode,
            CostPrice,
            CustomerAddress1,
            CustomerAddress2,
            CustomerAddress3,
            CustomerAddress4,
            CustomerFaxNumber,
            CustomerName,
            CustomerPhoneNumber,
            CustomerPostCode,
            DateCreated,
            DateDue,
            DateLastAmendment,
            DateOrdered,
            Description,
            ExtendedDescription,
            IntendedWarehouseReference,
            JobLineNumber,
            JobNumber,
            KittingFlag,
            LabourCost,
            LabourValue,
            MaterialCost,
            MaterialValue,
            NarrativeLine1,
            NarrativeLine2,
            Phase,
            QuantityAllocated,
            QuantityDiscarded,
            QuantityMade,
            QuantityOrdered,
            QuantityWip,
            QuarantineWarehouseReference,
            RecordStatus,
            Reference,
            SalesAccountCode,
            SalesOrderDocumentNumber,
            SalesOrderReference,
            Status,
            TimeCreated,
            TimeLastAmendment,
            TotalValue,
            UserCreated,
            UserLastAmended,
            WorksOrderCompletionDate,
            WorksOrderReference,
            WorksOrderRevision,
        }

        /// <summary>
        /// Fluent copy request returned by CopyRecord. WithFields and ExceptFields narrow which
        /// columns Into copies from ParentEntity, and AsBOMWorkOrder creates a target record and
        /// fills it.
        /// </summary>
        public class BOMWorkOrderCopyRecordRequest
        {
            private BOMWorkOrder ParentEntity { get; set; }
            private BOMWorkOrder TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty. An empty included list means every field is copied unless it
            /// is excluded.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public BOMWorkOrderCopyRecordRequest(BOMWorkOrder entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it, so only the last
            /// WithFields call counts. The required first argument guarantees that the list is
            /// never empty after the call.
            /// </summary>
            public BOMWorkOrderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params array becomes a new list, and the first argument is appended at the
                // end. Order does not matter because Into only tests membership.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any earlier exclusion list in the same way. Exclusion takes priority over
            /// inclusion in Into.
            /// </summary>
            public BOMWorkOrderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Overwrites each selected column of the target with the parent record's value.
            /// Columns that are not selected keep the target's current values. RecordId, both
            /// record dates, the virtual key columns and any cached StockPerWarehouse on the target
            /// are never touched.
            /// </summary>
            public void Into(BOMWorkOrder template)
            {
                // A field is copied when it is not excluded and is either included or the
                // inclusion list is empty. Example: WithFields(CustomerName,
                // CustomerPostCode).ExceptFields(CustomerPostCode) copies only CustomerName,
                // because CustomerPostCode appears in both lists and exclusion wins.
                if (this.ExcludedFields.Contains(Fields.AssemblyReference) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AssemblyReference) == true))
                    template.AssemblyReference = this.ParentEntity.AssemblyReference;
                if (this.ExcludedFields.Contains(Fields.CancelledWorksOrder) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CancelledWorksOrder) == true))
                    template.CancelledWorksOrder = this.ParentEntity.CancelledWorksOrder;
                if (this.ExcludedFields.Contains(Fields.Comments) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Comments) == true))
                    template.Comments = this.ParentEntity.Comments;
                if (this.ExcludedFields.Contains(Fields.CostCode) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostCode) == true))
                    template.CostCode = this.ParentEntity.CostCode;
                if (this.ExcludedFields.Contains(Fields.CostPrice) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostPrice) == true))
                    template.CostPrice = this.ParentEntity.CostPrice;
                if (this.ExcludedFields.Contains(Fields.CustomerAddress1) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerAddress1) == true))
                    template.CustomerAddress1 = this.ParentEntity.CustomerAddress1;
                if (this.ExcludedFields.Contains(Fields.CustomerAddress2) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerAddress2) == true))
                    template.CustomerAddress2 = this.ParentEntity.CustomerAddress2;
                if (this.ExcludedFields.Contains(Fields.CustomerAddress3) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerAddress3) == true))
                    template.CustomerAddress3 = this.ParentEntity.CustomerAddress3;
                if (this.ExcludedFields.Contains(Fields.CustomerAddress4) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerAddress4) == true))
                    template.CustomerAddress4 = this.ParentEntity.CustomerAddress4;
                if (this.ExcludedFields.Contains(Fields.CustomerFaxNumber) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerFaxNumber) == true))
                    template.CustomerFaxNumber = this.ParentEntity.CustomerFaxNumber;
                if (this.ExcludedFields.Contains(Fields.CustomerName) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerName) == true))
                    template.CustomerName = this.ParentEntity.CustomerName;
                if (this.ExcludedFields.Contains(Fields.CustomerPhoneNumber) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerPhoneNumber) == true))
                    template.CustomerPhoneNumber = this.ParentEntity.CustomerPhoneNumber;
                if (this.ExcludedFields.Contains(Fields.CustomerPostCode) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerPostCode) == true))
                    template.CustomerPostCode = this.ParentEntity.CustomerPostCode;
                if (this.ExcludedFields.Contains(Fields.DateCreated) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateCreated) == true))
                    template.DateCreated = this.ParentEntity.DateCreated;
                if (this.ExcludedFields.Contains(Fields.DateDue) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateDue) == true))
                    template.DateDue = this.ParentEntity.DateDue;
                if (this.ExcludedFields.Contains(Fields.DateLastAmendment) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateLastAmendment) == true))
                    template.DateLastAmendment = this.ParentEntity.DateLastAmendment;
                if (this.ExcludedFields.Contains(Fields.DateOrdered) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateOrdered) == true))
                    template.DateOrdered = this.ParentEntity.DateOrdered;
                if (this.ExcludedFields.Contains(Fields.Description) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description) == true))
                    template.Description = this.ParentEntity.Description;
                if (this.ExcludedFields.Contains(Fields.ExtendedDescription) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ExtendedDescription) == true))
                    template.ExtendedDescription = this.ParentEntity.ExtendedDescription;
                if (this.ExcludedFields.Contains(Fields.IntendedWarehouseReference) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IntendedWarehouseReference) == true))
                    template.IntendedWarehouseReference = this.ParentEntity.IntendedWarehouseReference;
                if (this.ExcludedFields.Contains(Fields.JobLineNumber) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobLineNumber) == true))
                    template.JobLineNumber = this.ParentEntity.JobLineNumber;
                if (this.ExcludedFields.Contains(Fields.JobNumber) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobNumber) == true))
                    template.JobNumber = this.ParentEntity.JobNumber;
                if (this.ExcludedFields.Contains(Fields.KittingFlag) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.KittingFlag) == true))
                    template.KittingFlag = this.ParentEntity.KittingFlag;
                if (this.ExcludedFields.Contains(Fields.LabourCost) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LabourCost) == true))
                    template.LabourCost = this.ParentEntity.LabourCost;
                if (this.ExcludedFields.Contains(Fields.LabourValue) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LabourValue) == true))
                    template.LabourValue = this.ParentEntity.LabourValue;
                if (this.ExcludedFields.Contains(Fields.MaterialCost) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MaterialCost) == true))
                    template.MaterialCost = this.ParentEntity.MaterialCost;
                if (this.ExcludedFields.Contains(Fields.MaterialValue) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MaterialValue) == true))
                    template.MaterialValue = this.ParentEntity.MaterialValue;
                if (this.ExcludedFields.Contains(Fields.NarrativeLine1) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NarrativeLine1) == true))
                    template.NarrativeLine1 = this.ParentEntity.NarrativeLine1;
                if (this.ExcludedFields.Contains(Fields.NarrativeLine2) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NarrativeLine2) == true))
                    template.NarrativeLine2 = this.ParentEntity.NarrativeLine2;
                if (this.ExcludedFields.Contains(Fields.Phase) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Phase) == true))
                    template.Phase = this.ParentEntity.Phase;
                if (this.ExcludedFields.Contains(Fields.QuantityAllocated) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuantityAllocated) == true))
                    template.QuantityAllocated = this.ParentEntity.QuantityAllocated;
                if (this.ExcludedFields.Contains(Fields.QuantityDiscarded) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuantityDiscarded) == true))
                    template.QuantityDiscarded = this.ParentEntity.QuantityDiscarded;
                if (this.ExcludedFields.Contains(Fields.QuantityMade) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuantityMade) == true))
                    template.QuantityMade = this.ParentEntity.QuantityMade;
                if (this.ExcludedFields.Contains(Fields.QuantityOrdered) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuantityOrdered) == true))
                    template.QuantityOrdered = this.ParentEntity.QuantityOrdered;
                if (this.ExcludedFields.Contains(Fields.QuantityWip) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuantityWip) == true))
                    template.QuantityWip = this.ParentEntity.QuantityWip;
                if (this.ExcludedFields.Contains(Fields.QuarantineWarehouseReference) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuarantineWarehouseReference) == true))
                    template.QuarantineWarehouseReference = this.ParentEntity.QuarantineWarehouseReference;
                // The raw status code is copied directly. A copied Deleted record (2) therefore
                // stays Deleted unless RecordStatus is left out or reset afterwards.
                if (this.ExcludedFields.Contains(Fields.RecordStatus) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus) == true))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (this.ExcludedFields.Contains(Fields.Reference) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Reference) == true))
                    template.Reference = this.ParentEntity.Reference;
                if (this.ExcludedFields.Contains(Fields.SalesAccountCode) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesAccountCode) == true))
                    template.SalesAccountCode = this.ParentEntity.SalesAccountCode;
                if (this.ExcludedFields.Contains(Fields.SalesOrderDocumentNumber) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesOrderDocumentNumber) == true))
                    template.SalesOrderDocumentNumber = this.ParentEntity.SalesOrderDocumentNumber;
                if (this.ExcludedFields.Contains(Fields.SalesOrderReference) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesOrderReference) == true))
                    template.SalesOrderReference = this.ParentEntity.SalesOrderReference;
                // The raw Status string is copied as it is, including any padding, so StatusEnum
                // on the target reads the same value as on the source.
                if (this.ExcludedFields.Contains(Fields.Status) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Status) == true))
                    template.Status = this.ParentEntity.Status;
                if (this.ExcludedFields.Contains(Fields.TimeCreated) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeCreated) == true))
                    template.TimeCreated = this.ParentEntity.TimeCreated;
                if (this.ExcludedFields.Contains(Fields.TimeLastAmendment) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeLastAmendment) == true))
                    template.TimeLastAmendment = this.ParentEntity.TimeLastAmendment;
                if (this.ExcludedFields.Contains(Fields.TotalValue) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TotalValue) == true))
                    template.TotalValue = this.ParentEntity.TotalValue;
                if (this.ExcludedFields.Contains(Fields.UserCreated) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserCreated) == true))
                    template.UserCreated = this.ParentEntity.UserCreated;
                if (this.ExcludedFields.Contains(Fields.UserLastAmended) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserLastAmended) == true))
                    template.UserLastAmended = this.ParentEntity.UserLastAmended;
                if (this.ExcludedFields.Contains(Fields.WorksOrderCompletionDate) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.WorksOrderCompletionDate) == true))
                    template.WorksOrderCompletionDate = this.ParentEntity.WorksOrderCompletionDate;
                if (this.ExcludedFields.Contains(Fields.WorksOrderReference) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.WorksOrderReference) == true))
                    template.WorksOrderReference = this.ParentEntity.WorksOrderReference;
                if (this.ExcludedFields.Contains(Fields.WorksOrderRevision) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.WorksOrderRevision) == true))
                    template.WorksOrderRevision = this.ParentEntity.WorksOrderRevision;
            }

            /// <summary>
            /// Creates a target record and copies into it using the same field selection as Into.
            /// </summary>
            public BOMWorkOrder AsBOMWorkOrder()
            {
                BOMWorkOrder template = null;
                // When the source has a context, the context builds the target with the arguments
                // false and true. Otherwise a bare record with no context and no defaults is
                // created, so any string column left out of the copy stays null on it.
                if (this.ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewBOMWorkOrder(false, true);
                else
                    template = new BOMWorkOrder();

                // The copy runs after the target exists, so the chosen columns from the source
                // overwrite whatever the target was created with.
                Into(template);

                // The new record is returned to the caller, which decides whether and when to save
                // it.
                return template;
            }
        }
    }
}
