/*
 * Maps rows of the "cware" table to a stock warehouse entity that holds address and contact
 * details, block-movement and quarantine flags, a cost centre, audit dates and a numeric state,
 * plus navigation collections to many related stock, sales, purchasing, costing and
 * bill-of-materials records. The context-taking constructor can fill defaults and assign a new
 * record id through base-class helpers. Before a save, PreSave pushes the warehouse reference onto
 * any loaded StockPerWarehouse children so they follow a changed code. A nested copy-request
 * builder copies a chosen subset of fields onto another instance or onto a fresh one.
 * RecordStatusType converts the numeric state to and from an enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using DelegateDecompiler;

    /// <summary>
    /// The table name "cware" appears here and again in GetTableName and GetDatabaseTableName, so
    /// renaming the table means changing all three literals together.
    /// </summary>
    [Table("cware")]
    [DebuggerDisplay("StockWarehouse [WarehouseReference={WarehouseReference}, Description={Description}]")]
    public class StockWarehouse : CoreModelClass
    {
        #region Construction

        /// <summary>
        /// Instance override that lets base-class code find the table name. It returns the same
        /// literal as the static method below.
        /// </summary>
        public override String GetTableName()
        {
            return "cware";
        }

        /// <summary>
        /// Static twin of GetTableName, for callers that need the table name without an instance.
        /// </summary>
        public static String GetDatabaseTableName()
        {
            return "cware";
        }

        /// <summary>
        /// Leaves every property at its type default: null strings, false flags, DateTime.MinValue
        /// dates and RecordStatus 0. RecordStatusType reads a 0 as UnknownType. Entity Framework
        /// uses this constructor when it materialises rows.
        /// </summary>
        public StockWarehouse()
        {
        }

        /// <summary>
        /// ParentContext is stored before either helper runs. AsStockWarehouse later reads it to
        /// decide how copies are created, so an instance built with a context produces copies
        /// through that context.
        /// </summary>
        public StockWarehouse(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            this.ParentContext = parentContext;

            // With setDefaultValues false, the properties keep the type defaults described for the
            // parameterless constructor.
            if(setDefaultValues)
                this.SetDefaultValues();
            if (setRecordNewId)
                this.SetNewRecordId();
        }
        #endregion Construction

        /// <summary>
        /// Set default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Sets strings to empty rather than null. The Boolean block and quarantine flags are
            // not touched, so a new instance keeps them false. RecordId is also left alone;
            // SetNewRecordId assigns it separately.
            WarehouseReference = "";
            Description = "";
            AddressLine1 = "";
            AddressLine2 = "";
            AddressLine3 = "";
            AddressLine4 = "";
            PostCode = "";
            Contact = "";
            TelephoneNumber = "";
            FaxNumber = "";
            EdiModemNumber = "";
            Memo = "";
            CostCentreCode = "";
            // Now() is called twice, so the creation and modification stamps can differ slightly
            // if the clock moves between the two calls.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A value of 1 is the code that RecordStatusType reads as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Prepare the record before saving
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Update Stock Per Warehouse

            if (context.Entry(this).Collection(p => p.StockPerWarehouses).IsLoaded && StockPerWarehouses != null)
            {
                // The loop only runs when the collection has been loaded and is non-null. Children
                // that were never loaded are not fetched and keep whatever reference they already
                // have. An empty loaded collection changes nothing.
                foreach (var entity in StockPerWarehouses)
                {
                    // Copying the parent's current code keeps each loaded child pointing at this
                    // warehouse after WarehouseReference has been edited on the parent.
                    entity.WarehouseReference = this.WarehouseReference;
                }
            }
        }

        /// <summary>
        /// Set new record id
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any existing RecordId with a value from the base-class NewId().
            RecordId = NewId();
        }

        #region Copy Record Functionality

        /// <summary>
        /// Method for creating a copy request
        /// </summary>
        public StockWarehouseCopyRecordRequest CopyRecord()
        {
            // Returns a builder bound to this instance as the source. Nothing is copied until Into
            // or AsStockWarehouse is called.
            return new StockWarehouseCopyRecordRequest(this);
        }

        /// <summary>
        /// An enum for all available fields
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// The copy mechanism works only on the members listed here. RecordId, the two audit
            /// dates and the linked collections are never copied. A new column becomes copyable
            /// only when it gets both a member here and a matching branch in Into.
            /// </summary>
            AddressLine1,
            AddressLine2,
            AddressLine3,
            AddressLine4,
            Contact,
            CostCentreCode,
            Description,
            EdiModemNumber,
            FaxNumber,
            IssBlockMovements,
            Memo,
            PostCode,
            QuarantineIndicator,
            RecBlockMovements,
            RecordStatus,
            RestrictNegtransfer,
            RetBlockMovements,
            TelephoneNumber,
            TrfBlockMovements,
            WarehouseReference,
        }

        /// <summary>
        /// A class to be returned on copy request calls
        /// </summary>
        public class StockWarehouseCopyRecordRequest
        {
            /// <summary>
            /// The source record whose values Into reads.
            /// </summary>
            private StockWarehouse ParentEntity { get; set; }
            private StockWarehouse TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means every field is eligible. Any entry narrows the copy to the
            /// listed fields only.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusion is checked first in Into, so a field in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// A constructor
            /// </summary>
            public StockWarehouseCopyRecordRequest(StockWarehouse entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Copy with only specified fields
            /// </summary>
            public StockWarehouseCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The list is replaced rather than added to, so calling WithFields twice keeps
                // only the second call's fields. The required first argument means this call can
                // never leave the list empty. For example, WithFields(Memo, PostCode) yields
                // [PostCode, Memo].
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Exclude specified fields
            /// </summary>
            public StockWarehouseCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces the exclusion list the same way. For example, a later
                // ExceptFields(Memo) discards an earlier ExceptFields(PostCode).
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copy into the specified item
            /// </summary>
            public void Into(StockWarehouse template)
            {
                // Each branch copies a field only when it is not excluded and either no include
                // list was given or the list names it. For example, WithFields(Description,
                // Memo).ExceptFields(Memo) copies only Description. Properties on the target that
                // are skipped keep their existing values.
                if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1)))
                    template.AddressLine1 = ParentEntity.AddressLine1;

                if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2)))
                    template.AddressLine2 = ParentEntity.AddressLine2;

                if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3)))
                    template.AddressLine3 = ParentEntity.AddressLine3;

                if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4)))
                    template.AddressLine4 = ParentEntity.AddressLine4;

                if (!ExcludedFields.Contains(Fields.Contact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Contact)))
                    template.Contact = ParentEntity.Contact;

                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;

                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.EdiModemNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiModemNumber)))
                    template.EdiModemNumber = ParentEntity.EdiModemNumber;

                if (!ExcludedFields.Contains(Fields.FaxNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FaxNumber)))
                    template.FaxNumber = ParentEntity.FaxNumber;

                // The four block-movement flags and the quarantine and negative-transfer flags are
                // Booleans copied by value under the same include/exclude rule as the strings.
                if (!ExcludedFields.Contains(Fields.IssBlockMovements) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IssBlockMovements)))
                    template.IssBlockMovements = ParentEntity.IssBlockMovements;

                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                    template.Memo = ParentEntity.Memo;

                if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode)))
                    template.PostCode = ParentEntity.PostCode;

                if (!ExcludedFields.Contains(Fields.QuarantineIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuarantineIndicator)))
                    template.QuarantineIndicator = ParentEntity.QuarantineIndicator;

                if (!ExcludedFields.Contains(Fields.RecBlockMovements) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecBlockMovements)))
                    template.RecBlockMovements = ParentEntity.RecBlockMovements;

                // Copying the state means a source with RecordStatus 2 yields a copy with 2 as
                // well, unless RecordStatus is excluded or left out of an include list.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.RestrictNegtransfer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RestrictNegtransfer)))
                    template.RestrictNegtransfer = ParentEntity.RestrictNegtransfer;

                if (!ExcludedFields.Contains(Fields.RetBlockMovements) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RetBlockMovements)))
                    template.RetBlockMovements = ParentEntity.RetBlockMovements;

                if (!ExcludedFields.Contains(Fields.TelephoneNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TelephoneNumber)))
                    template.TelephoneNumber = ParentEntity.TelephoneNumber;

                if (!ExcludedFields.Contains(Fields.TrfBlockMovements) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TrfBlockMovements)))
                    template.TrfBlockMovements = ParentEntity.TrfBlockMovements;

                // By default the copy carries the same warehouse code as the source. It differs
                // only when this field is excluded or left out of an include list.
                if (!ExcludedFields.Contains(Fields.WarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarehouseReference)))
                    template.WarehouseReference = ParentEntity.WarehouseReference;
            }

            /// <summary>
            /// Return a copy as a new item
            /// </summary>
            public StockWarehouse AsStockWarehouse()
            {
                // With a context, the new instance comes from the context's GetNewStockWarehouse.
                // Without one, the parameterless constructor is used, so the copy has no record
                // id, and any fields not copied keep their type defaults (null strings, MinValue
                // dates).
                var copy = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockWarehouse(false, true) : new StockWarehouse();
                // Into then overlays the selected fields from the source onto whatever the
                // creation step set.
                Into(copy);

                return copy;
            }
        }

        #endregion Copy Record Functionality

        #region Database fields

        /// <summary>
        /// The warehouse code is marked required as text. The NotMapped, Obsolete(error: true)
        /// alias below it turns any use of _cw_code into a compile error, and the same pattern
        /// repeats for every column.
        /// </summary>
        [Column("cw_code"), Display(Name = "Warehouse Code"), OperaRequired(ErrorMessage = "Warehouse Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String WarehouseReference { get; set; }

        [NotMapped, Obsolete("Use property 'WarehouseReference' instead.", true)]
        public virtual String _cw_code { get; set; }

        /// <summary>
        /// Description is the other required text field. SetDefaultValues sets it to an empty
        /// string.
        /// </summary>
        [Column("cw_desc"), Display(Name = "Description"), OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String Description { get; set; }

        [NotMapped, Obsolete("Use property 'Description' instead.", true)]
        public virtual String _cw_desc { get; set; }

        [Column("cw_addr1"), Display(Name = "Address Line 1")]
        public virtual String AddressLine1 { get; set; }

        [NotMapped, Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual String _cw_addr1 { get; set; }

        [Column("cw_addr2"), Display(Name = "Address Line 2")]
        public virtual String AddressLine2 { get; set; }

        [NotMapped, Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual String _cw_addr2 { get; set; }

        [Column("cw_addr3"), Display(Name = "Address Line 3")]
        public virtual String AddressLine3 { get; set; }

        [NotMapped, Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual String _cw_addr3 { get; set; }

        [Column("cw_addr4"), Display(Name = "Address Line 4")]
        public virtual String AddressLine4 { get; set; }

        [NotMapped, Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual String _cw_addr4 { get; set; }

        [Column("cw_post"), Display(Name = "Post Code")]
        public virtual String PostCode { get; set; }

        [NotMapped, Obsolete("Use property 'PostCode' instead.", true)]
        public virtual String _cw_post { get; set; }

        [Column("cw_ctact"), Display(Name = "Contact")]
        public virtual String Contact { get; set; }

        [NotMapped, Obsolete("Use property 'Contact' instead.", true)]
        public virtual String _cw_ctact { get; set; }

        [Column("cw_phone"), Display(Name = "Telephone Number")]
        public virtual String TelephoneNumber { get; set; }

        [NotMapped, Obsolete("Use property 'TelephoneNumber' instead.", true)]
        public virtual String _cw_phone { get; set; }

        [Column("cw_fax"), Display(Name = "FAX Number")]
        public virtual String FaxNumber { get; set; }

        [NotMapped, Obsolete("Use property 'FaxNumber' instead.", true)]
        public virtual String _cw_fax { get; set; }

        [Column("cw_edi"), Display(Name = "EDI/Modem Number")]
        public virtual String EdiModemNumber { get; set; }

        [NotMapped, Obsolete("Use property 'EdiModemNumber' instead.", true)]
        public virtual String _cw_edi { get; set; }

        /// <summary>
        /// The block-movement flags map Boolean properties to the cw_rec, cw_iss, cw_ret and
        /// cw_tranf columns. SetDefaultValues does not set them.
        /// </summary>
        [Column("cw_rec"), Display(Name = "Rec.Block Movements")]
        public virtual Boolean RecBlockMovements { get; set; }

        [NotMapped, Obsolete("Use property 'RecBlockMovements' instead.", true)]
        public virtual Boolean _cw_rec { get; set; }

        [Column("cw_iss"), Display(Name = "Iss.Block Movements")]
        public virtual Boolean IssBlockMovements { get; set; }

        [NotMapped, Obsolete("Use property 'IssBlockMovements' instead.", true)]
        public virtual Boolean _cw_iss { get; set; }

        [Column("cw_ret"), Display(Name = "Ret.Block Movements")]
        public virtual Boolean RetBlockMovements { get; set; }

        [NotMapped, Obsolete("Use property 'RetBlockMovements' instead.", true)]
        public virtual Boolean _cw_ret { get; set; }

        [Column("cw_tranf"), Display(Name = "Trf.Block Movements")]
        public virtual Boolean TrfBlockMovements { get; set; }

        [NotMapped, Obsolete("Use property 'TrfBlockMovements' instead.", true)]
        public virtual Boolean _cw_tranf { get; set; }

        [Column("cw_notes"), Display(Name = "Memo")]
        public virtual String Memo { get; set; }

        [NotMapped, Obsolete("Use property 'Memo' instead.", true)]
        public virtual String _cw_notes { get; set; }

        [Column("cw_resneg"), Display(Name = "Restrict NegTransfer")]
        public virtual Boolean RestrictNegtransfer { get; set; }

        [NotMapped, Obsolete("Use property 'RestrictNegtransfer' instead.", true)]
        public virtual Boolean _cw_resneg { get; set; }

        [Column("cw_quant"), Display(Name = "Quarantine Indicator")]
        public virtual Boolean QuarantineIndicator { get; set; }

        [NotMapped, Obsolete("Use property 'QuarantineIndicator' instead.", true)]
        public virtual Boolean _cw_quant { get; set; }

        /// <summary>
        /// CostCentreCode is copyable but, unlike WarehouseReference, PreSave does not push it down
        /// to child records.
        /// </summary>
        [Column("cw_cntr"), Display(Name = "Cost Centre")]
        public virtual String CostCentreCode { get; set; }

        [NotMapped, Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual String _cw_cntr { get; set; }

        /// <summary>
        /// Both audit dates are required. SetDefaultValues fills them, and the copy builder never
        /// copies them.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Required small integer. RecordStatusType reads 1, 2 and 3 as named states and any other
        /// value as UnknownType.
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion Database fields

        #region Linked Tables

        /// <summary>
        /// Navigation collections to records that reference this warehouse. Of these, PreSave
        /// updates only StockPerWarehouses; the other collections are not rewritten when the code
        /// changes.
        /// </summary>
        [Display(Name = "Collection of Historical Stocks")]
        public virtual ICollection<StockHistoricalStock> StockHistoricalStocks { get; set; }

        [Display(Name = "Collection of R.T.V. Lines")]
        public virtual ICollection<StockRTVLine> StockRTVLines { get; set; }

        [Display(Name = "Collection of Batch Splits")]
        public virtual ICollection<StockBatchSplit> StockBatchSplits { get; set; }

        [Display(Name = "Collection of Tracking of Items")]
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<StockTransaction> StockTransactions { get; set; }

        [Display(Name = "Collection of Model Order Lines")]
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }

        [Display(Name = "Collection of Allocations")]
        public virtual ICollection<SOPAllocation> SOPAllocations { get; set; }

        [Display(Name = "Collection of Headers")]
        public virtual ICollection<SOPHeader> SOPHeaders { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }

        [Display(Name = "Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

        [Display(Name = "Collection of Work in Progress")]
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

        [Display(Name = "Collection of Accounts (SL)s")]
        public virtual ICollection<SalesAccount> SalesAccounts { get; set; }

        [Display(Name = "Collection of G.R.N. Lines")]
        public virtual ICollection<StockGRNLine> StockGRNLines { get; set; }

        /// <summary>
        /// This is the one collection PreSave rewrites, and only when it has been loaded.
        /// </summary>
        [Display(Name = "Collection of Stock Per Warehouses")]
        public virtual ICollection<StockPerWarehouse> StockPerWarehouses { get; set; }

        [Display(Name = "Collection of Order Lines")]
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }

        [Display(Name = "Collection of Assembly Components")]
        public virtual ICollection<BOMAssemblyComponent> BOMAssemblyComponents { get; set; }

        [Display(Name = "Collection of Work Orders")]
        public virtual ICollection<BOMWorkOrder> BOMWorkOrders { get; set; }

        #endregion Linked Tables

        #region Computed Properties

        /// <summary>
        /// Get or set the type for the current RecordStatus
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            // For example, RecordStatus 3 gives Transaction, while 0 (an instance built with the
            // parameterless constructor) gives UnknownType.
            get
            {
                const short DB_Active = (short)1;
                const short DB_Deleted = (short)2;
                const short DB_Transaction = (short)3;

                if (RecordStatus == DB_Active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == DB_Deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == DB_Transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // The setter handles only Active and Deleted. Assigning Transaction or UnknownType
            // leaves RecordStatus as it was, so reading back returns the previous type.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Writes the same codes the getter reads: 1 for Active here and 2 for
                        // Deleted below.
                        RecordStatus = (short)1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2;
                        break;
                }
            }
        }

        #endregion Computed Properties
    }
}
