/*
 * Maps one row of the iparm table to an Entity Framework entity holding SOPOption settings, with
 * one typed property per ip_ column plus the shared date and state columns. Most flags are stored
 * as one-letter strings or small decimal codes. Paired computed properties turn each of these into
 * an enum value and a display label, and the raw column stays the only stored value. New records
 * come from the context-aware constructor, which can fill defaults and a fresh id. CopyRecord
 * starts a fluent request: WithFields or ExceptFields pick the columns, then Into or AsSOPOption
 * copies them. Only columns named in the Fields enum are copied, so the record id and both date
 * columns are never transferred.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    // DO NOT USE PROPERTIES THAT END WITH THE WORD "Enum" OR "Type" AS THIS WILL CONFLICT WITH GENERATED ENUM + TYPE PROPERTIES

    [Table("iparm")]
    public class SOPOption : CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as the Table attribute above and as GetDatabaseTableName. All
        /// three must change together, or callers of these methods would name a different table
        /// from the one Entity Framework maps.
        /// </summary>
        public override string GetTableName()
        {
            return "iparm";
        }

        /// <summary>
        /// Static twin of GetTableName, usable without an instance. It must return the same text as
        /// the override and the Table attribute.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "iparm";
        }

        /// <summary>
        /// Leaves ParentContext unset and every property at its CLR default: strings null, decimals
        /// 0, bools false, RecordStatus 0, which RecordStatusType reads as UnknownType. Entity
        /// Framework uses a parameterless constructor when it materializes rows. On a bare
        /// instance, every yes/no Enum and DisplayText getter calls Trim on a null string and
        /// throws NullReferenceException until those strings are assigned.
        /// </summary>
        public SOPOption()
        {
        }

        /// <summary>
        /// Prepares a record for insertion through a given context. The two flags switch the
        /// optional steps on or off independently: (ctx, true, false) fills defaults but keeps the
        /// base-class RecordId, and (ctx, false, true) gives a new id but leaves every string
        /// column null.
        /// </summary>
        public SOPOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before either optional step runs, so it is already in place
            // when SetDefaultValues or SetNewRecordId executes.
            ParentContext = parentContext;

            // Defaults and id are independent: SetDefaultValues never touches RecordId and
            // SetNewRecordId touches nothing else, so swapping these two steps would give the same
            // result.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();

        }


        /// <summary>
        /// Sets each listed string column to an empty string, and only MarginWarningOpt to a
        /// letter. For the yes/no columns the empty string reads back as the lowercase 'no' enum
        /// member and displays as "No"; SaveInvoices and UpdateStock read back as Unknown and
        /// display as "". The decimal and bool columns are not assigned here. On a fresh instance
        /// they stay 0 and false; on a loaded record, calling this resets the listed strings but
        /// keeps values such as MinimumMargin and PickOnQuantity.
        /// </summary>
        public void SetDefaultValues()
        {
            // The six numbering columns and CashAccountCode start empty; nothing in this class
            // generates or checks their contents.
            OrderNumber = "";
            InvoiceNumber = "";
            ProformaNumber = "";
            QuotationNumber = "";
            CreditNumber = "";
            DeliveryNumber = "";
            DocumentNumber = "";
            CashAccountCode = "";
            // SpecialFunction, SpecialFunction2, SpecialList and SuggestAllocatedPickedQuantity
            // have no enum or display pair here. They are read and written only as raw text.
            SpecialFunction = "";
            SpecialFunction2 = "";
            SaveInvoices = "";
            UpdateStock = "";
            ShowSellingPrice = "";
            AdditionalDateRef = "";
            PickingIndicator = "";
            DeliveryProcess = "";
            PickingAfterAllocs = "";
            ConsolidateOrders = "";
            ConsolidateDelivery = "";
            ConsolidateOrdersToInvoice = "";
            ShowCostMargin = "";
            AvailableAllocate = "";
            PrintImmediately = "";
            ProcessHeaderFirst = "";
            StockMemosOnScr = "";
            AutoExtension = "";
            ForceOrders = "";
            ContractInvDate = "";
            OverrideInvoiceNumber = "";
            OverrideDeliveryNo = "";
            Forward = "";
            UserOrder = "";
            SpecialList = "";
            ExclusiveBatchOpt = "";
            EditLineWHFlag = "";
            RuntimeLineRecalc = "";
            AllowWORequests = "";
            AllowPurchaseOrderRequests = "";
            AllowPurchaseOrderDocuments = "";
            AllowPurchaseOrders = "";
            SuggestAllocatedPickedQuantity = "";
            SuggestAssemblyQuantity = "";
            // MarginWarningOpt has no enum or display mapping in this class, so "A" is stored as
            // given. Its meaning is defined outside this code.
            MarginWarningOpt = "A";
            // Both date columns carry OperaRequired attributes. Setting them here lets a record
            // built with setDefaultValues true meet those attributes without further work.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 is the code RecordStatusType reads as Active, so a defaulted record starts
            // out active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites RecordId with the value from the base-class NewId. Calling it on a record
        /// that was already loaded or saved gives that instance a different id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }


        /// <summary>
        /// Names the columns a copy request can filter and copy; it has 55 members, and Into has
        /// exactly one copy block per member. RecordId, RecordCreationDate and
        /// RecordLastModifiedDate are absent, so a copy keeps the target's own id and dates.
        /// RecordStatus is present, so status is copied. A new column becomes copyable only after
        /// it gets both an entry here and a block in Into.
        /// </summary>
        public enum Fields
        {
            AdditionalDateRef,
            AllowPurchaseOrderDocuments,
            AllowPurchaseOrderRequests,
            AllowPurchaseOrders,
            AllowWORequests,
            AutoExtension,
            AvailableAllocate,
            BatchIgnoreCrAndStop,
            CashAccountCode,
            ConsolidateDelivery,
            ConsolidateOrders,
            ConsolidateOrdersToInvoice,
            ContractInvDate,
            CreditNumber,
            DeliveryNumber,
            DeliveryProcess,
            DisplayLastNoOfMonthsData,
            DocumentNumber,
            EditLineWHFlag,
            ExclusiveBatchOpt,
            ForceOrders,
            Forward,
            IncludeUninvoicedDelvs,
            InvoiceNumber,
            LatestSalesLedgerExchangeRate,
            MarginWarningOpt,
            MinimumMargin,
            OrderNumber,
            OverrideDeliveryNo,
            OverrideInvoiceNumber,
            PickingAfterAllocs,
            PickingIndicator,
            PickOnQuantity,
            PrintImmediately,
            ProcessHeaderFirst,
            ProformaNumber,
            QuotationNumber,
            RecordStatus,
            RuntimeLineRecalc,
            SaveInvoices,
            ShippingLabelDateDefault,
            ShippingLabelSequenceDefaut,
            ShowCostMargin,
            ShowSellingPrice,
            SOLinesOnDeliveries,
            SpecialFunction,
            SpecialFunction2,
            SpecialList,
            StockMemosOnScr,
            StopOrdersBeingProcessed,
            SuggestAllocatedPickedQuantity,
            SuggestAssemblyQuantity,
            TransactionsUpdated,
            UpdateStock,
            UserOrder,
        }


        /// <summary>
        /// Returns a request with this instance as the source; nothing is copied until Into or
        /// AsSOPOption runs. Example:
        /// source.CopyRecord().ExceptFields(Fields.OrderNumber).Into(target) copies the other 54
        /// columns into target and leaves target.OrderNumber as it was.
        /// </summary>
        public SOPOptionCopyRecordRequest CopyRecord()
        {
            return new SOPOptionCopyRecordRequest(this);
        }


        /// <summary>
        /// Fluent builder that holds a source record and two filter lists. It is mutable and can be
        /// reused: calling Into several times applies the same filters to each target, and the
        /// source's current values are read on each call.
        /// </summary>
        public class SOPOptionCopyRecordRequest
        {
            /// <summary>
            /// The source record. Its values are read when Into runs, not when the request is
            /// created, so any edits made to the source between CopyRecord and Into are included in
            /// the copy.
            /// </summary>
            private SOPOption ParentEntity { get; set; }
            private SOPOption TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means copy every field. Because the list starts empty rather than
            /// null, Into can test Count without a null check.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Any field listed here is skipped even if it also appears in IncludedFields;
            /// exclusion always wins.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SOPOptionCopyRecordRequest(SOPOption entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list rather than adding to it, so a second call discards the
            /// first. For example, WithFields(Fields.OrderNumber, Fields.InvoiceNumber) followed by
            /// WithFields(Fields.CreditNumber) copies only CreditNumber. The separate first
            /// parameter means a call always names at least one field, so the method cannot turn
            /// the list back into the empty "all fields" state.
            /// </summary>
            public SOPOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // ToList builds a new list, so the Add on the next line does not write into the
                // caller's params array. The position of field at the end has no effect because
                // Into only calls Contains.
                IncludedFields = ((Fields[])fields).ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way WithFields replaces the include list.
            /// Example: WithFields(Fields.OrderNumber,
            /// Fields.InvoiceNumber).ExceptFields(Fields.OrderNumber) copies only InvoiceNumber,
            /// because the exclusion check runs first in every block of Into.
            /// </summary>
            public SOPOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = ((Fields[])fields).ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each selected column from ParentEntity onto template in place; the change is
            /// not saved here. Each block applies the same test: not excluded, and either no
            /// include list or listed in it. The blocks are independent, so their order does not
            /// matter. A null template throws NullReferenceException at the first assignment that
            /// passes its test. Properties that are not in Fields are left as they are on template.
            /// </summary>
            public void Into(SOPOption template)
            {
                // Trace with IncludedFields = [OrderNumber] and ExcludedFields empty:
                // AdditionalDateRef is not excluded, but Count is 1 and the field is not listed,
                // so this assignment is skipped and template keeps its own value.
                if (!ExcludedFields.Contains(Fields.AdditionalDateRef) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalDateRef)))
                    template.AdditionalDateRef = ParentEntity.AdditionalDateRef;

                if (!ExcludedFields.Contains(Fields.AllowPurchaseOrderDocuments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllowPurchaseOrderDocuments)))
                    template.AllowPurchaseOrderDocuments = ParentEntity.AllowPurchaseOrderDocuments;

                if (!ExcludedFields.Contains(Fields.AllowPurchaseOrderRequests) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllowPurchaseOrderRequests)))
                    template.AllowPurchaseOrderRequests = ParentEntity.AllowPurchaseOrderRequests;

                if (!ExcludedFields.Contains(Fields.AllowPurchaseOrders) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllowPurchaseOrders)))
                    template.AllowPurchaseOrders = ParentEntity.AllowPurchaseOrders;

                if (!ExcludedFields.Contains(Fields.AllowWORequests) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllowWORequests)))
                    template.AllowWORequests = ParentEntity.AllowWORequests;

                if (!ExcludedFields.Contains(Fields.AutoExtension) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AutoExtension)))
                    template.AutoExtension = ParentEntity.AutoExtension;

                if (!ExcludedFields.Contains(Fields.AvailableAllocate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AvailableAllocate)))
                    template.AvailableAllocate = ParentEntity.AvailableAllocate;

                // Bool and decimal columns follow the same rule as strings. There is no range
                // check during the copy: a value outside the Range attribute on the source passes
                // through unchanged.
                if (!ExcludedFields.Contains(Fields.BatchIgnoreCrAndStop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchIgnoreCrAndStop)))
                    template.BatchIgnoreCrAndStop = ParentEntity.BatchIgnoreCrAndStop;

                if (!ExcludedFields.Contains(Fields.CashAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashAccountCode)))
                    template.CashAccountCode = ParentEntity.CashAccountCode;

                if (!ExcludedFields.Contains(Fields.ConsolidateDelivery) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsolidateDelivery)))
                    template.ConsolidateDelivery = ParentEntity.ConsolidateDelivery;

                if (!ExcludedFields.Contains(Fields.ConsolidateOrders) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsolidateOrders)))
                    template.ConsolidateOrders = ParentEntity.ConsolidateOrders;

                if (!ExcludedFields.Contains(Fields.ConsolidateOrdersToInvoice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsolidateOrdersToInvoice)))
                    template.ConsolidateOrdersToInvoice = ParentEntity.ConsolidateOrdersToInvoice;

                if (!ExcludedFields.Contains(Fields.ContractInvDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractInvDate)))
                    template.ContractInvDate = ParentEntity.ContractInvDate;

                if (!ExcludedFields.Contains(Fields.CreditNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditNumber)))
                    template.CreditNumber = ParentEntity.CreditNumber;

                if (!ExcludedFields.Contains(Fields.DeliveryNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryNumber)))
                    template.DeliveryNumber = ParentEntity.DeliveryNumber;

                if (!ExcludedFields.Contains(Fields.DeliveryProcess) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryProcess)))
                    template.DeliveryProcess = ParentEntity.DeliveryProcess;

                // DisplayLastNoOfMonthsData is copied as a raw decimal. Its -99 to 999 Range
                // attribute is only checked when DataAnnotations validation runs.
                if (!ExcludedFields.Contains(Fields.DisplayLastNoOfMonthsData) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisplayLastNoOfMonthsData)))
                    template.DisplayLastNoOfMonthsData = ParentEntity.DisplayLastNoOfMonthsData;

                if (!ExcludedFields.Contains(Fields.DocumentNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentNumber)))
                    template.DocumentNumber = ParentEntity.DocumentNumber;

                if (!ExcludedFields.Contains(Fields.EditLineWHFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EditLineWHFlag)))
                    template.EditLineWHFlag = ParentEntity.EditLineWHFlag;

                if (!ExcludedFields.Contains(Fields.ExclusiveBatchOpt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExclusiveBatchOpt)))
                    template.ExclusiveBatchOpt = ParentEntity.ExclusiveBatchOpt;

                if (!ExcludedFields.Contains(Fields.ForceOrders) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForceOrders)))
                    template.ForceOrders = ParentEntity.ForceOrders;

                if (!ExcludedFields.Contains(Fields.Forward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Forward)))
                    template.Forward = ParentEntity.Forward;

                if (!ExcludedFields.Contains(Fields.IncludeUninvoicedDelvs) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IncludeUninvoicedDelvs)))
                    template.IncludeUninvoicedDelvs = ParentEntity.IncludeUninvoicedDelvs;

                // The numbering columns are copied verbatim. After a full copy, source and target
                // hold the same invoice, order and other document numbers unless those fields are
                // excluded.
                if (!ExcludedFields.Contains(Fields.InvoiceNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceNumber)))
                    template.InvoiceNumber = ParentEntity.InvoiceNumber;

                if (!ExcludedFields.Contains(Fields.LatestSalesLedgerExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LatestSalesLedgerExchangeRate)))
                    template.LatestSalesLedgerExchangeRate = ParentEntity.LatestSalesLedgerExchangeRate;

                if (!ExcludedFields.Contains(Fields.MarginWarningOpt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MarginWarningOpt)))
                    template.MarginWarningOpt = ParentEntity.MarginWarningOpt;

                if (!ExcludedFields.Contains(Fields.MinimumMargin) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumMargin)))
                    template.MinimumMargin = ParentEntity.MinimumMargin;

                if (!ExcludedFields.Contains(Fields.OrderNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderNumber)))
                    template.OrderNumber = ParentEntity.OrderNumber;

                if (!ExcludedFields.Contains(Fields.OverrideDeliveryNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverrideDeliveryNo)))
                    template.OverrideDeliveryNo = ParentEntity.OverrideDeliveryNo;

                if (!ExcludedFields.Contains(Fields.OverrideInvoiceNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverrideInvoiceNumber)))
                    template.OverrideInvoiceNumber = ParentEntity.OverrideInvoiceNumber;

                if (!ExcludedFields.Contains(Fields.PickingAfterAllocs) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PickingAfterAllocs)))
                    template.PickingAfterAllocs = ParentEntity.PickingAfterAllocs;

                if (!ExcludedFields.Contains(Fields.PickingIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PickingIndicator)))
                    template.PickingIndicator = ParentEntity.PickingIndicator;

                if (!ExcludedFields.Contains(Fields.PickOnQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PickOnQuantity)))
                    template.PickOnQuantity = ParentEntity.PickOnQuantity;

                if (!ExcludedFields.Contains(Fields.PrintImmediately) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintImmediately)))
                    template.PrintImmediately = ParentEntity.PrintImmediately;

                if (!ExcludedFields.Contains(Fields.ProcessHeaderFirst) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessHeaderFirst)))
                    template.ProcessHeaderFirst = ParentEntity.ProcessHeaderFirst;

                if (!ExcludedFields.Contains(Fields.ProformaNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProformaNumber)))
                    template.ProformaNumber = ParentEntity.ProformaNumber;

                if (!ExcludedFields.Contains(Fields.QuotationNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuotationNumber)))
                    template.QuotationNumber = ParentEntity.QuotationNumber;

                // RecordStatus is copyable, so copying from a record whose status is 2 makes the
                // target read as Deleted as well, unless Fields.RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.RuntimeLineRecalc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RuntimeLineRecalc)))
                    template.RuntimeLineRecalc = ParentEntity.RuntimeLineRecalc;

                if (!ExcludedFields.Contains(Fields.SaveInvoices) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SaveInvoices)))
                    template.SaveInvoices = ParentEntity.SaveInvoices;

                // Both shipping-label decimals are copied as codes. A source code that maps to
                // Unknown on the source maps to Unknown on the target too.
                if (!ExcludedFields.Contains(Fields.ShippingLabelDateDefault) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShippingLabelDateDefault)))
                    template.ShippingLabelDateDefault = ParentEntity.ShippingLabelDateDefault;

                if (!ExcludedFields.Contains(Fields.ShippingLabelSequenceDefaut) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShippingLabelSequenceDefaut)))
                    template.ShippingLabelSequenceDefaut = ParentEntity.ShippingLabelSequenceDefaut;

                if (!ExcludedFields.Contains(Fields.ShowCostMargin) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowCostMargin)))
                    template.ShowCostMargin = ParentEntity.ShowCostMargin;

                if (!ExcludedFields.Contains(Fields.ShowSellingPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowSellingPrice)))
                    template.ShowSellingPrice = ParentEntity.ShowSellingPrice;

                if (!ExcludedFields.Contains(Fields.SOLinesOnDeliveries) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SOLinesOnDeliveries)))
                    template.SOLinesOnDeliveries = ParentEntity.SOLinesOnDeliveries;

                if (!ExcludedFields.Contains(Fields.SpecialFunction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialFunction)))
                    template.SpecialFunction = ParentEntity.SpecialFunction;

                if (!ExcludedFields.Contains(Fields.SpecialFunction2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialFunction2)))
                    template.SpecialFunction2 = ParentEntity.SpecialFunction2;

                if (!ExcludedFields.Contains(Fields.SpecialList) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialList)))
                    template.SpecialList = ParentEntity.SpecialList;

                if (!ExcludedFields.Contains(Fields.StockMemosOnScr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockMemosOnScr)))
                    template.StockMemosOnScr = ParentEntity.StockMemosOnScr;

                if (!ExcludedFields.Contains(Fields.StopOrdersBeingProcessed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StopOrdersBeingProcessed)))
                    template.StopOrdersBeingProcessed = ParentEntity.StopOrdersBeingProcessed;

                if (!ExcludedFields.Contains(Fields.SuggestAllocatedPickedQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuggestAllocatedPickedQuantity)))
                    template.SuggestAllocatedPickedQuantity = ParentEntity.SuggestAllocatedPickedQuantity;

                if (!ExcludedFields.Contains(Fields.SuggestAssemblyQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuggestAssemblyQuantity)))
                    template.SuggestAssemblyQuantity = ParentEntity.SuggestAssemblyQuantity;

                if (!ExcludedFields.Contains(Fields.TransactionsUpdated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionsUpdated)))
                    template.TransactionsUpdated = ParentEntity.TransactionsUpdated;

                if (!ExcludedFields.Contains(Fields.UpdateStock) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateStock)))
                    template.UpdateStock = ParentEntity.UpdateStock;

                // The last block; any column added to Fields later must also get a block like
                // these, or the copy silently ignores it.
                if (!ExcludedFields.Contains(Fields.UserOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserOrder)))
                    template.UserOrder = ParentEntity.UserOrder;

            }

            /// <summary>
            /// Creates a fresh target and copies into it. The result therefore has a new id or
            /// default state rather than the source's id, because RecordId is not in Fields.
            /// </summary>
            public SOPOption AsSOPOption()
            {
                SOPOption template;

                // ParentContext is inherited from the base class; its presence decides whether the
                // new record is created through the context or built directly.
                if (ParentEntity.ParentContext != null)
                {
                    // The cast throws InvalidCastException if ParentContext holds something other
                    // than a CompanyDatabase. The call passes false and true to the context's
                    // GetNewSOPOption, and the template takes whatever state that method returns.
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSOPOption(false, true);
                }
                else
                {
                    // Without a context, the target comes from the bare constructor: no
                    // ParentContext, no defaults, strings null. With a filter such as
                    // WithFields(Fields.OrderNumber), only OrderNumber is set; every other string
                    // stays null, so reading a yes/no Enum property on the result throws
                    // NullReferenceException.
                    template = new SOPOption();
                }

                // Filtering happens here, after creation. Fields excluded from the copy keep
                // whatever the creation step gave them.
                Into(template);

                return template;
            }
        }


        // === COLUMN ACCESSORS ============================================================

        [Column("ip_orderno")]
        [Display(Name = "Order Number")]
        public virtual string OrderNumber { get; set; }
        /// <summary>
        /// The underscore property carries the raw column name, but NotMapped keeps Entity
        /// Framework from mapping it. Obsolete with error set to true makes any reference a compile
        /// error whose message names the property to use. Each column below has the same pair.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OrderNumber' instead.", true)]
        public virtual string _ip_orderno { get; set; }

        /// <summary>
        /// InvoiceNumber, like the other numbering columns, is plain text here; SetDefaultValues
        /// sets it to empty and nothing in this class increments or validates it.
        /// </summary>
        [Column("ip_invno")]
        [Display(Name = "Invoice Number")]
        public virtual string InvoiceNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'InvoiceNumber' instead.", true)]
        public virtual string _ip_invno { get; set; }

        [Column("ip_profno")]
        [Display(Name = "Proforma Number")]
        public virtual string ProformaNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ProformaNumber' instead.", true)]
        public virtual string _ip_profno { get; set; }

        [Column("ip_quotno")]
        [Display(Name = "Quotation Number")]
        public virtual string QuotationNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'QuotationNumber' instead.", true)]
        public virtual string _ip_quotno { get; set; }

        [Column("ip_credno")]
        [Display(Name = "Credit Number")]
        public virtual string CreditNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreditNumber' instead.", true)]
        public virtual string _ip_credno { get; set; }

        [Column("ip_deliv")]
        [Display(Name = "Delivery Number")]
        public virtual string DeliveryNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DeliveryNumber' instead.", true)]
        public virtual string _ip_deliv { get; set; }

        [Column("ip_docno")]
        [Display(Name = "Document Number")]
        public virtual string DocumentNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DocumentNumber' instead.", true)]
        public virtual string _ip_docno { get; set; }

        /// <summary>
        /// CashAccountCode is stored as text with no lookup or check in this class.
        /// </summary>
        [Column("ip_cashacc")]
        [Display(Name = "Cash Account")]
        public virtual string CashAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CashAccountCode' instead.", true)]
        public virtual string _ip_cashacc { get; set; }

        [Column("ip_specrtn")]
        [Display(Name = "Special Function")]
        public virtual string SpecialFunction { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SpecialFunction' instead.", true)]
        public virtual string _ip_specrtn { get; set; }

        [Column("ip_specrt2")]
        [Display(Name = "Special Function 2")]
        public virtual string SpecialFunction2 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SpecialFunction2' instead.", true)]
        public virtual string _ip_specrt2 { get; set; }

        /// <summary>
        /// SaveInvoices holds a single letter (A, F, M or N) that SaveInvoicesEnum and
        /// SaveInvoicesDisplayText translate. Any other text, including the empty default, maps to
        /// Unknown and "".
        /// </summary>
        [Column("ip_save")]
        [Display(Name = "Save Invoices")]
        public virtual string SaveInvoices { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SaveInvoices' instead.", true)]
        public virtual string _ip_save { get; set; }

        /// <summary>
        /// UpdateStock holds D or I, translated by UpdateStockEnum; the empty default maps to
        /// Unknown.
        /// </summary>
        [Column("ip_updst")]
        [Display(Name = "Update Stock")]
        public virtual string UpdateStock { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UpdateStock' instead.", true)]
        public virtual string _ip_updst { get; set; }

        /// <summary>
        /// This is the first of the yes/no columns. Each holds "Y", "N" or "", and its Enum and
        /// DisplayText pair trims the value before comparing.
        /// </summary>
        [Column("ip_showsp")]
        [Display(Name = "Show Selling Price")]
        public virtual string ShowSellingPrice { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShowSellingPrice' instead.", true)]
        public virtual string _ip_showsp { get; set; }

        [Column("ip_adar")]
        [Display(Name = "Additional Date/Ref")]
        public virtual string AdditionalDateRef { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AdditionalDateRef' instead.", true)]
        public virtual string _ip_adar { get; set; }

        [Column("ip_picking")]
        [Display(Name = "Picking Indicator")]
        public virtual string PickingIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PickingIndicator' instead.", true)]
        public virtual string _ip_picking { get; set; }

        [Column("ip_delivry")]
        [Display(Name = "Delivery Process")]
        public virtual string DeliveryProcess { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DeliveryProcess' instead.", true)]
        public virtual string _ip_delivry { get; set; }

        [Column("ip_all2pik")]
        [Display(Name = "Picking After Allocs")]
        public virtual string PickingAfterAllocs { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PickingAfterAllocs' instead.", true)]
        public virtual string _ip_all2pik { get; set; }

        [Column("ip_cnor2dl")]
        [Display(Name = "Consolidate Orders")]
        public virtual string ConsolidateOrders { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConsolidateOrders' instead.", true)]
        public virtual string _ip_cnor2dl { get; set; }

        [Column("ip_cndl2in")]
        [Display(Name = "Consolidate Delivery")]
        public virtual string ConsolidateDelivery { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConsolidateDelivery' instead.", true)]
        public virtual string _ip_cndl2in { get; set; }

        /// <summary>
        /// Shares the Display name "Consolidate Orders" with ConsolidateOrders. Only the column
        /// ip_cnor2in and the property name tell the two apart.
        /// </summary>
        [Column("ip_cnor2in")]
        [Display(Name = "Consolidate Orders")]
        public virtual string ConsolidateOrdersToInvoice { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConsolidateOrdersToInvoice' instead.", true)]
        public virtual string _ip_cnor2in { get; set; }

        [Column("ip_showcst")]
        [Display(Name = "Show Cost Margin")]
        public virtual string ShowCostMargin { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShowCostMargin' instead.", true)]
        public virtual string _ip_showcst { get; set; }

        [Column("ip_restric")]
        [Display(Name = "Available Allocate")]
        public virtual string AvailableAllocate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AvailableAllocate' instead.", true)]
        public virtual string _ip_restric { get; set; }

        [Column("ip_immedpr")]
        [Display(Name = "Print Immediately")]
        public virtual string PrintImmediately { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PrintImmediately' instead.", true)]
        public virtual string _ip_immedpr { get; set; }

        [Column("ip_headfir")]
        [Display(Name = "Process Header First")]
        public virtual string ProcessHeaderFirst { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ProcessHeaderFirst' instead.", true)]
        public virtual string _ip_headfir { get; set; }

        /// <summary>
        /// StockMemosOnScr is another yes/no column; it defaults to "" and is read through
        /// StockMemosOnScrEnum.
        /// </summary>
        [Column("ip_stkmemo")]
        [Display(Name = "Stock Memos on SCR")]
        public virtual string StockMemosOnScr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'StockMemosOnScr' instead.", true)]
        public virtual string _ip_stkmemo { get; set; }

        [Column("ip_autoext")]
        [Display(Name = "Auto Extension")]
        public virtual string AutoExtension { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AutoExtension' instead.", true)]
        public virtual string _ip_autoext { get; set; }

        [Column("ip_forceal")]
        [Display(Name = "Force Orders")]
        public virtual string ForceOrders { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForceOrders' instead.", true)]
        public virtual string _ip_forceal { get; set; }

        [Column("ip_condate")]
        [Display(Name = "Contract Inv Date")]
        public virtual string ContractInvDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ContractInvDate' instead.", true)]
        public virtual string _ip_condate { get; set; }

        [Column("ip_userinv")]
        [Display(Name = "Override Invoice No.")]
        public virtual string OverrideInvoiceNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OverrideInvoiceNumber' instead.", true)]
        public virtual string _ip_userinv { get; set; }

        [Column("ip_userdel")]
        [Display(Name = "Override Delivery No")]
        public virtual string OverrideDeliveryNo { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OverrideDeliveryNo' instead.", true)]
        public virtual string _ip_userdel { get; set; }

        [Column("ip_forward")]
        [Display(Name = "Forward")]
        public virtual string Forward { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Forward' instead.", true)]
        public virtual string _ip_forward { get; set; }

        [Column("ip_userord")]
        [Display(Name = "User Order")]
        public virtual string UserOrder { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UserOrder' instead.", true)]
        public virtual string _ip_userord { get; set; }

        /// <summary>
        /// SpecialList has no Enum or DisplayText pair, so it is only available as raw text.
        /// </summary>
        [Column("ip_speclst")]
        [Display(Name = "Special List")]
        public virtual string SpecialList { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SpecialList' instead.", true)]
        public virtual string _ip_speclst { get; set; }

        [Column("ip_batchex")]
        [Display(Name = "Exclusive Batch Opt.")]
        public virtual string ExclusiveBatchOpt { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ExclusiveBatchOpt' instead.", true)]
        public virtual string _ip_batchex { get; set; }

        [Column("ip_whedit")]
        [Display(Name = "Edit Line W/H Flag")]
        public virtual string EditLineWHFlag { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EditLineWHFlag' instead.", true)]
        public virtual string _ip_whedit { get; set; }

        [Column("ip_lrecalc")]
        [Display(Name = "Runtime Line Recalc")]
        public virtual string RuntimeLineRecalc { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RuntimeLineRecalc' instead.", true)]
        public virtual string _ip_lrecalc { get; set; }

        [Column("ip_wordreq")]
        [Display(Name = "Allow W/O Requests")]
        public virtual string AllowWORequests { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AllowWORequests' instead.", true)]
        public virtual string _ip_wordreq { get; set; }

        [Column("ip_pordreq")]
        [Display(Name = "Allow P/O Requests")]
        public virtual string AllowPurchaseOrderRequests { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AllowPurchaseOrderRequests' instead.", true)]
        public virtual string _ip_pordreq { get; set; }

        [Column("ip_porddoc")]
        [Display(Name = "Allow P/O Documents")]
        public virtual string AllowPurchaseOrderDocuments { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AllowPurchaseOrderDocuments' instead.", true)]
        public virtual string _ip_porddoc { get; set; }

        [Column("ip_porders")]
        [Display(Name = "Allow P/Orders")]
        public virtual string AllowPurchaseOrders { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AllowPurchaseOrders' instead.", true)]
        public virtual string _ip_porders { get; set; }

        /// <summary>
        /// The Range attribute parses its string bounds as decimals and rejects values below -99 or
        /// above 999 when DataAnnotations validation runs; assigning an out-of-range value directly
        /// is not blocked.
        /// </summary>
        [Column("ip_months")]
        [Display(Name = "Display Last No of Months Data")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DisplayLastNoOfMonthsData { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DisplayLastNoOfMonthsData' instead.", true)]
        public virtual decimal _ip_months { get; set; }

        /// <summary>
        /// PickOnQuantity is a plain bool column. SetDefaultValues does not assign it, so a new
        /// record starts false.
        /// </summary>
        [Column("ip_pickqty")]
        [Display(Name = "Pick on Quantity")]
        public virtual bool PickOnQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PickOnQuantity' instead.", true)]
        public virtual bool _ip_pickqty { get; set; }

        /// <summary>
        /// TransactionsUpdated is a bool with no default set in this class; a new instance starts
        /// false.
        /// </summary>
        [Column("ip_updtran")]
        [Display(Name = "Transactions Updated")]
        public virtual bool TransactionsUpdated { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TransactionsUpdated' instead.", true)]
        public virtual bool _ip_updtran { get; set; }

        /// <summary>
        /// LatestSalesLedgerExchangeRate is a bool copied by Into like the other columns; it has no
        /// enum pair.
        /// </summary>
        [Column("ip_ltexchr")]
        [Display(Name = "Latest SL Exch. Rate")]
        public virtual bool LatestSalesLedgerExchangeRate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LatestSalesLedgerExchangeRate' instead.", true)]
        public virtual bool _ip_ltexchr { get; set; }

        /// <summary>
        /// The range is 0 to 9, but ShippingLabelDateDefaultEnum names only 0, 1 and 2. A stored 5
        /// passes validation yet reads as Unknown and displays as "".
        /// </summary>
        [Column("ip_shipdate")]
        [Display(Name = "Shipping Label date default")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShippingLabelDateDefault { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShippingLabelDateDefault' instead.", true)]
        public virtual decimal _ip_shipdate { get; set; }

        /// <summary>
        /// The range is 0 to 9, but the enum pair names only codes 0 to 4; codes 5 to 9 pass
        /// validation and read as Unknown.
        /// </summary>
        [Column("ip_shipseq")]
        [Display(Name = "Shipping label sequence defaut")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShippingLabelSequenceDefaut { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ShippingLabelSequenceDefaut' instead.", true)]
        public virtual decimal _ip_shipseq { get; set; }

        /// <summary>
        /// SOLinesOnDeliveries is a bool column with no default assignment; it starts false on a
        /// new instance.
        /// </summary>
        [Column("ip_incsoline")]
        [Display(Name = "S/O lines on deliveries")]
        public virtual bool SOLinesOnDeliveries { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SOLinesOnDeliveries' instead.", true)]
        public virtual bool _ip_incsoline { get; set; }

        /// <summary>
        /// BatchIgnoreCrAndStop is a bool column and is part of Fields, so it is copyable.
        /// </summary>
        [Column("ip_igstcr")]
        [Display(Name = "Batch Ignore Cr and Stop")]
        public virtual bool BatchIgnoreCrAndStop { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BatchIgnoreCrAndStop' instead.", true)]
        public virtual bool _ip_igstcr { get; set; }

        [Column("ip_osinv")]
        [Display(Name = "Include Uninvoiced Delvs")]
        public virtual bool IncludeUninvoicedDelvs { get; set; }
        [NotMapped]
        [Obsolete("Use property 'IncludeUninvoicedDelvs' instead.", true)]
        public virtual bool _ip_osinv { get; set; }

        [Column("ip_ordstop")]
        [Display(Name = "Stop Orders being processed")]
        public virtual bool StopOrdersBeingProcessed { get; set; }
        [NotMapped]
        [Obsolete("Use property 'StopOrdersBeingProcessed' instead.", true)]
        public virtual bool _ip_ordstop { get; set; }

        /// <summary>
        /// SuggestAllocatedPickedQuantity is defaulted to "" but, unlike SuggestAssemblyQuantity,
        /// has no Enum or DisplayText pair here.
        /// </summary>
        [Column("ip_ovrallc")]
        [Display(Name = "Suggest allocated/picked Qty")]
        public virtual string SuggestAllocatedPickedQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SuggestAllocatedPickedQuantity' instead.", true)]
        public virtual string _ip_ovrallc { get; set; }

        [Column("ip_suggasm")]
        [Display(Name = "Suggest Assembly Qty")]
        public virtual string SuggestAssemblyQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SuggestAssemblyQuantity' instead.", true)]
        public virtual string _ip_suggasm { get; set; }

        /// <summary>
        /// The Range bounds are asymmetric, -999999 to 9999999. MinimumMargin is not assigned by
        /// SetDefaultValues, so a new instance starts at 0.
        /// </summary>
        [Column("ip_minmarg")]
        [Display(Name = "Minimum margin")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MinimumMargin { get; set; }
        [NotMapped]
        [Obsolete("Use property 'MinimumMargin' instead.", true)]
        public virtual decimal _ip_minmarg { get; set; }

        /// <summary>
        /// MarginWarningOpt is the only string column that SetDefaultValues sets to a non-empty
        /// value, "A"; it has no enum mapping here.
        /// </summary>
        [Column("ip_wrnmarg")]
        [Display(Name = "Margin warning opt.")]
        public virtual string MarginWarningOpt { get; set; }
        [NotMapped]
        [Obsolete("Use property 'MarginWarningOpt' instead.", true)]
        public virtual string _ip_wrnmarg { get; set; }

        /// <summary>
        /// Marked OperaRequired as a date. SetDefaultValues fills this column, but a record built
        /// with setDefaultValues false keeps DateTime.MinValue until it is set.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Also OperaRequired. It is not in Fields, so a copy never overwrites the target's
        /// modification date.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored as a short. Codes 1, 2 and 3 are decoded by RecordStatusType; OperaRequired marks
        /// it as a small-integer field.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The three stored status codes are held as shorts, so each comparison is short
                // against short.
                var recordStatusActive = (short)1;
                var recordStatusDeleted = (short)2;
                var recordStatusTransaction = (short)3;

                // Trace: RecordStatus 2 fails the first test and matches the second, giving
                // Deleted. Any value outside 1 to 3, such as the 0 of a bare instance, falls
                // through to UnknownType.
                if (RecordStatus.Equals(recordStatusActive))
                    return RecordStatusTypes.Active;

                if (RecordStatus.Equals(recordStatusDeleted))
                    return RecordStatusTypes.Deleted;

                if (RecordStatus.Equals(recordStatusTransaction))
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a code, 1 and 2. Assigning Transaction or UnknownType
            // leaves RecordStatus unchanged; for example, setting Transaction on a status-1 record
            // still reads back as Active.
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


        /// <summary>
        /// Compares the raw string with == and no Trim. A null SaveInvoices therefore gives Unknown
        /// instead of throwing, but "A " or lowercase "a" also give Unknown. The empty string that
        /// SetDefaultValues stores maps to Unknown as well.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Save Invoices")]
        public SOPOptionSaveInvoicesEnums SaveInvoicesEnum
        {
            get
            {
                if (SaveInvoices == "A")
                {
                    return SOPOptionSaveInvoicesEnums.All;
                }
                if (SaveInvoices == "F")
                {
                    return SOPOptionSaveInvoicesEnums.FreeStocky;
                }
                if (SaveInvoices == "M")
                {
                    return SOPOptionSaveInvoicesEnums.MinimumStock;
                }
                if (SaveInvoices == "N")
                {
                    return SOPOptionSaveInvoicesEnums.None;
                }

                return SOPOptionSaveInvoicesEnums.Unknown;
            }
            set
            {
                // Each named member writes its letter. Assigning Unknown matches no case and
                // leaves SaveInvoices as it was, so an Unknown read followed by a write-back keeps
                // the original text.
                switch (value)
                {
                    case SOPOptionSaveInvoicesEnums.FreeStocky:
                        SaveInvoices = "F";
                        break;
                    case SOPOptionSaveInvoicesEnums.None:
                        SaveInvoices = "N";
                        break;
                    case SOPOptionSaveInvoicesEnums.MinimumStock:
                        SaveInvoices = "M";
                        break;
                    case SOPOptionSaveInvoicesEnums.All:
                        SaveInvoices = "A";
                        break;
                }
            }
        }
        /// <summary>
        /// Has no setter, so Entity Framework conventions leave it unmapped even without NotMapped.
        /// It uses the same exact, untrimmed comparisons as SaveInvoicesEnum, and any unmatched
        /// value, including the empty default, shows as "".
        /// </summary>
        [Computed]
        [Display(Name = "Save Invoices")]
        public virtual string SaveInvoicesDisplayText
        {
            get
            {
                if (SaveInvoices == "A")
                {
                    return "All";
                }
                if (SaveInvoices == "F")
                {
                    // The letter F is shown as "Free Stock", though the enum member is FreeStocky.
                    return "Free Stock";
                }
                if (SaveInvoices == "M")
                {
                    return "Minimum Stock";
                }
                if (SaveInvoices == "N")
                {
                    return "None";
                }

                return "";
            }
        }

        /// <summary>
        /// Recognises only "D" and "I", compared exactly and without trimming. A null or empty
        /// UpdateStock gives Unknown, and so does the default that SetDefaultValues sets.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Update Stock")]
        public SOPOptionUpdateStockEnums UpdateStockEnum
        {
            get
            {
                if (UpdateStock == "D")
                {
                    return SOPOptionUpdateStockEnums.DeliveryNote;
                }
                if (UpdateStock == "I")
                {
                    return SOPOptionUpdateStockEnums.Invoice;
                }

                return SOPOptionUpdateStockEnums.Unknown;
            }
            set
            {
                // Invoice writes "I" and DeliveryNote writes "D"; Unknown changes nothing.
                switch (value)
                {
                    case SOPOptionUpdateStockEnums.Invoice:
                        UpdateStock = "I";
                        break;
                    case SOPOptionUpdateStockEnums.DeliveryNote:
                        UpdateStock = "D";
                        break;
                }
            }
        }
        /// <summary>
        /// Mirrors UpdateStockEnum: "D" shows as "Delivery Note", "I" as "Invoice", and anything
        /// else as "". Because == is used, null does not throw here.
        /// </summary>
        [Computed]
        [Display(Name = "Update Stock")]
        public virtual string UpdateStockDisplayText
        {
            get
            {
                if (UpdateStock == "D")
                {
                    return "Delivery Note";
                }
                if (UpdateStock == "I")
                {
                    return "Invoice";
                }

                return "";
            }
        }

        /// <summary>
        /// This is the first of the yes/no pairs, and all of them follow this pattern. The trimmed
        /// value "" gives the lowercase 'no' member, "N" gives No, "Y" gives Yes, and anything else
        /// gives Unknown. Trim lets space-padded values such as "Y  " match. The comparison is
        /// case-sensitive, so "y" gives Unknown. A null value makes Trim throw
        /// NullReferenceException.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Show Selling Price")]
        public SOPOptionShowSellingPriceEnums ShowSellingPriceEnum
        {
            get
            {
                if (ShowSellingPrice.Trim().Equals(""))
                {
                    return SOPOptionShowSellingPriceEnums.no;
                }
                if (ShowSellingPrice.Trim().Equals("N"))
                {
                    return SOPOptionShowSellingPriceEnums.No;
                }
                if (ShowSellingPrice.Trim().Equals("Y"))
                {
                    return SOPOptionShowSellingPriceEnums.Yes;
                }

                return SOPOptionShowSellingPriceEnums.Unknown;
            }
            set
            {
                // Each member writes back its own form: 'no' writes "", No writes "N" and Yes
                // writes "Y". A read and write-back of the same member therefore reproduces a
                // trimmed value exactly. Unknown writes nothing.
                switch (value)
                {
                    case SOPOptionShowSellingPriceEnums.Yes:
                        ShowSellingPrice = "Y";
                        break;
                    case SOPOptionShowSellingPriceEnums.No:
                        ShowSellingPrice = "N";
                        break;
                    case SOPOptionShowSellingPriceEnums.no:
                        ShowSellingPrice = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Both "" and "N" display as "No", so the label cannot tell an unset flag from an explicit
        /// no; ShowSellingPriceEnum keeps that difference. Any other text shows as "".
        /// </summary>
        [Computed]
        [Display(Name = "Show Selling Price")]
        public virtual string ShowSellingPriceDisplayText
        {
            get
            {
                if (ShowSellingPrice.Trim().Equals(""))
                {
                    return "No";
                }
                if (ShowSellingPrice.Trim().Equals("N"))
                {
                    return "No";
                }
                if (ShowSellingPrice.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// Same mapping as ShowSellingPriceEnum, applied to AdditionalDateRef. Trace: a stored " N"
        /// trims to "N" and gives No; a stored "X" gives Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Additional Date/Ref")]
        public SOPOptionAdditionalDateRefEnums AdditionalDateRefEnum
        {
            get
            {
                if (AdditionalDateRef.Trim().Equals(""))
                {
                    return SOPOptionAdditionalDateRefEnums.no;
                }
                if (AdditionalDateRef.Trim().Equals("N"))
                {
                    return SOPOptionAdditionalDateRefEnums.No;
                }
                if (AdditionalDateRef.Trim().Equals("Y"))
                {
                    return SOPOptionAdditionalDateRefEnums.Yes;
                }

                return SOPOptionAdditionalDateRefEnums.Unknown;
            }
            set
            {
                // Writing Unknown leaves AdditionalDateRef unchanged. Writing 'no' stores an empty
                // string, which is also what SetDefaultValues stores.
                switch (value)
                {
                    case SOPOptionAdditionalDateRefEnums.Yes:
                        AdditionalDateRef = "Y";
                        break;
                    case SOPOptionAdditionalDateRefEnums.No:
                        AdditionalDateRef = "N";
                        break;
                    case SOPOptionAdditionalDateRefEnums.no:
                        AdditionalDateRef = "";
                        break;
                }
            }
        }
        /// <summary>
        /// "Y" shows as "Yes"; an empty or "N" value shows as "No"; null throws in Trim rather than
        /// returning "".
        /// </summary>
        [Computed]
        [Display(Name = "Additional Date/Ref")]
        public virtual string AdditionalDateRefDisplayText
        {
            get
            {
                if (AdditionalDateRef.Trim().Equals(""))
                {
                    return "No";
                }
                if (AdditionalDateRef.Trim().Equals("N"))
                {
                    return "No";
                }
                if (AdditionalDateRef.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// Reads PickingIndicator with the trimmed Y/N/empty mapping. The SetDefaultValues default
        /// of "" reads as 'no'.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Picking Indicator")]
        public SOPOptionPickingIndicatorEnums PickingIndicatorEnum
        {
            get
            {
                if (PickingIndicator.Trim().Equals(""))
                {
                    return SOPOptionPickingIndicatorEnums.no;
                }
                if (PickingIndicator.Trim().Equals("N"))
                {
                    return SOPOptionPickingIndicatorEnums.No;
                }
                if (PickingIndicator.Trim().Equals("Y"))
                {
                    return SOPOptionPickingIndicatorEnums.Yes;
                }

                return SOPOptionPickingIndicatorEnums.Unknown;
            }
            set
            {
                // Only the three named members write a value; Unknown is a read-only signal that
                // the stored text was not Y, N or empty.
                switch (value)
                {
                    case SOPOptionPickingIndicatorEnums.Yes:
                        PickingIndicator = "Y";
                        break;
                    case SOPOptionPickingIndicatorEnums.No:
                        PickingIndicator = "N";
                        break;
                    case SOPOptionPickingIndicatorEnums.no:
                        PickingIndicator = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Shows the PickingIndicator flag as "Yes" or "No", or "" for unrecognised text; it has no
        /// setter.
        /// </summary>
        [Computed]
        [Display(Name = "Picking Indicator")]
        public virtual string PickingIndicatorDisplayText
        {
            get
            {
                if (PickingIndicator.Trim().Equals(""))
                {
                    return "No";
                }
                if (PickingIndicator.Trim().Equals("N"))
                {
                    return "No";
                }
                if (PickingIndicator.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// DeliveryProcess uses the same trimmed mapping. Because the comparison is case-sensitive,
        /// "n" reads as Unknown, not No.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Delivery Process")]
        public SOPOptionDeliveryProcessEnums DeliveryProcessEnum
        {
            get
            {
                if (DeliveryProcess.Trim().Equals(""))
                {
                    return SOPOptionDeliveryProcessEnums.no;
                }
                if (DeliveryProcess.Trim().Equals("N"))
                {
                    return SOPOptionDeliveryProcessEnums.No;
                }
                if (DeliveryProcess.Trim().Equals("Y"))
                {
                    return SOPOptionDeliveryProcessEnums.Yes;
                }

                return SOPOptionDeliveryProcessEnums.Unknown;
            }
            set
            {
                // Writing Yes stores "Y"; the trimming in the getter means any padding on the old
                // value is lost once a member is written back.
                switch (value)
                {
                    case SOPOptionDeliveryProcessEnums.Yes:
                        DeliveryProcess = "Y";
                        break;
                    case SOPOptionDeliveryProcessEnums.No:
                        DeliveryProcess = "N";
                        break;
                    case SOPOptionDeliveryProcessEnums.no:
                        DeliveryProcess = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for DeliveryProcess; the empty default shows as "No".
        /// </summary>
        [Computed]
        [Display(Name = "Delivery Process")]
        public virtual string DeliveryProcessDisplayText
        {
            get
            {
                if (DeliveryProcess.Trim().Equals(""))
                {
                    return "No";
                }
                if (DeliveryProcess.Trim().Equals("N"))
                {
                    return "No";
                }
                if (DeliveryProcess.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// PickingAfterAllocs flag with the standard yes/no mapping; a null value throws
        /// NullReferenceException in the first Trim call.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Picking After Allocs")]
        public SOPOptionPickingAfterAllocsEnums PickingAfterAllocsEnum
        {
            get
            {
                if (PickingAfterAllocs.Trim().Equals(""))
                {
                    return SOPOptionPickingAfterAllocsEnums.no;
                }
                if (PickingAfterAllocs.Trim().Equals("N"))
                {
                    return SOPOptionPickingAfterAllocsEnums.No;
                }
                if (PickingAfterAllocs.Trim().Equals("Y"))
                {
                    return SOPOptionPickingAfterAllocsEnums.Yes;
                }

                return SOPOptionPickingAfterAllocsEnums.Unknown;
            }
            set
            {
                // No case handles Unknown, so assigning it leaves PickingAfterAllocs as it was.
                switch (value)
                {
                    case SOPOptionPickingAfterAllocsEnums.Yes:
                        PickingAfterAllocs = "Y";
                        break;
                    case SOPOptionPickingAfterAllocsEnums.No:
                        PickingAfterAllocs = "N";
                        break;
                    case SOPOptionPickingAfterAllocsEnums.no:
                        PickingAfterAllocs = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Returns "Yes" only for a trimmed "Y"; "" and "N" both return "No".
        /// </summary>
        [Computed]
        [Display(Name = "Picking After Allocs")]
        public virtual string PickingAfterAllocsDisplayText
        {
            get
            {
                if (PickingAfterAllocs.Trim().Equals(""))
                {
                    return "No";
                }
                if (PickingAfterAllocs.Trim().Equals("N"))
                {
                    return "No";
                }
                if (PickingAfterAllocs.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// ConsolidateOrders uses the same trimmed mapping; the defaulted "" reads as the lowercase
        /// 'no'.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Consolidate Orders")]
        public SOPOptionConsolidateOrdersEnums ConsolidateOrdersEnum
        {
            get
            {
                if (ConsolidateOrders.Trim().Equals(""))
                {
                    return SOPOptionConsolidateOrdersEnums.no;
                }
                if (ConsolidateOrders.Trim().Equals("N"))
                {
                    return SOPOptionConsolidateOrdersEnums.No;
                }
                if (ConsolidateOrders.Trim().Equals("Y"))
                {
                    return SOPOptionConsolidateOrdersEnums.Yes;
                }

                return SOPOptionConsolidateOrdersEnums.Unknown;
            }
            set
            {
                // Writing 'no' and writing No store different text, "" and "N", even though both
                // display as "No".
                switch (value)
                {
                    case SOPOptionConsolidateOrdersEnums.Yes:
                        ConsolidateOrders = "Y";
                        break;
                    case SOPOptionConsolidateOrdersEnums.No:
                        ConsolidateOrders = "N";
                        break;
                    case SOPOptionConsolidateOrdersEnums.no:
                        ConsolidateOrders = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for ConsolidateOrders; unrecognised text shows as an empty label.
        /// </summary>
        [Computed]
        [Display(Name = "Consolidate Orders")]
        public virtual string ConsolidateOrdersDisplayText
        {
            get
            {
                if (ConsolidateOrders.Trim().Equals(""))
                {
                    return "No";
                }
                if (ConsolidateOrders.Trim().Equals("N"))
                {
                    return "No";
                }
                if (ConsolidateOrders.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// ConsolidateDelivery flag read with the same Y/N/empty mapping; whitespace-only text
        /// trims to "" and reads as 'no'.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Consolidate Delivery")]
        public SOPOptionConsolidateDeliveryEnums ConsolidateDeliveryEnum
        {
            get
            {
                if (ConsolidateDelivery.Trim().Equals(""))
                {
                    return SOPOptionConsolidateDeliveryEnums.no;
                }
                if (ConsolidateDelivery.Trim().Equals("N"))
                {
                    return SOPOptionConsolidateDeliveryEnums.No;
                }
                if (ConsolidateDelivery.Trim().Equals("Y"))
                {
                    return SOPOptionConsolidateDeliveryEnums.Yes;
                }

                return SOPOptionConsolidateDeliveryEnums.Unknown;
            }
            set
            {
                // The setter writes Y, N or "" and ignores Unknown.
                switch (value)
                {
                    case SOPOptionConsolidateDeliveryEnums.Yes:
                        ConsolidateDelivery = "Y";
                        break;
                    case SOPOptionConsolidateDeliveryEnums.No:
                        ConsolidateDelivery = "N";
                        break;
                    case SOPOptionConsolidateDeliveryEnums.no:
                        ConsolidateDelivery = "";
                        break;
                }
            }
        }
        /// <summary>
        /// "Yes" for "Y", "No" for "" or "N", and "" otherwise.
        /// </summary>
        [Computed]
        [Display(Name = "Consolidate Delivery")]
        public virtual string ConsolidateDeliveryDisplayText
        {
            get
            {
                if (ConsolidateDelivery.Trim().Equals(""))
                {
                    return "No";
                }
                if (ConsolidateDelivery.Trim().Equals("N"))
                {
                    return "No";
                }
                if (ConsolidateDelivery.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// Reads ConsolidateOrdersToInvoice, although its Display name matches
        /// ConsolidateOrdersEnum; bind UIs by property name to keep the two apart.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Consolidate Orders")]
        public SOPOptionConsolidateOrdersToInvoiceEnums ConsolidateOrdersToInvoiceEnum
        {
            get
            {
                if (ConsolidateOrdersToInvoice.Trim().Equals(""))
                {
                    return SOPOptionConsolidateOrdersToInvoiceEnums.no;
                }
                if (ConsolidateOrdersToInvoice.Trim().Equals("N"))
                {
                    return SOPOptionConsolidateOrdersToInvoiceEnums.No;
                }
                if (ConsolidateOrdersToInvoice.Trim().Equals("Y"))
                {
                    return SOPOptionConsolidateOrdersToInvoiceEnums.Yes;
                }

                return SOPOptionConsolidateOrdersToInvoiceEnums.Unknown;
            }
            set
            {
                // Writes only to ConsolidateOrdersToInvoice; ConsolidateOrders is a separate
                // column and is not touched.
                switch (value)
                {
                    case SOPOptionConsolidateOrdersToInvoiceEnums.Yes:
                        ConsolidateOrdersToInvoice = "Y";
                        break;
                    case SOPOptionConsolidateOrdersToInvoiceEnums.No:
                        ConsolidateOrdersToInvoice = "N";
                        break;
                    case SOPOptionConsolidateOrdersToInvoiceEnums.no:
                        ConsolidateOrdersToInvoice = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Same label rule as the other yes/no pairs, shown under the shared "Consolidate Orders"
        /// Display name.
        /// </summary>
        [Computed]
        [Display(Name = "Consolidate Orders")]
        public virtual string ConsolidateOrdersToInvoiceDisplayText
        {
            get
            {
                if (ConsolidateOrdersToInvoice.Trim().Equals(""))
                {
                    return "No";
                }
                if (ConsolidateOrdersToInvoice.Trim().Equals("N"))
                {
                    return "No";
                }
                if (ConsolidateOrdersToInvoice.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// ShowCostMargin uses the trimmed Y/N/empty mapping. Trace: the default "" gives 'no'; "
        /// Y" gives Yes.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Show Cost Margin")]
        public SOPOptionShowCostMarginEnums ShowCostMarginEnum
        {
            get
            {
                if (ShowCostMargin.Trim().Equals(""))
                {
                    return SOPOptionShowCostMarginEnums.no;
                }
                if (ShowCostMargin.Trim().Equals("N"))
                {
                    return SOPOptionShowCostMarginEnums.No;
                }
                if (ShowCostMargin.Trim().Equals("Y"))
                {
                    return SOPOptionShowCostMarginEnums.Yes;
                }

                return SOPOptionShowCostMarginEnums.Unknown;
            }
            set
            {
                // Unknown writes nothing; the three named members write "Y", "N" or "".
                switch (value)
                {
                    case SOPOptionShowCostMarginEnums.Yes:
                        ShowCostMargin = "Y";
                        break;
                    case SOPOptionShowCostMarginEnums.No:
                        ShowCostMargin = "N";
                        break;
                    case SOPOptionShowCostMarginEnums.no:
                        ShowCostMargin = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for ShowCostMargin; both empty and "N" give "No".
        /// </summary>
        [Computed]
        [Display(Name = "Show Cost Margin")]
        public virtual string ShowCostMarginDisplayText
        {
            get
            {
                if (ShowCostMargin.Trim().Equals(""))
                {
                    return "No";
                }
                if (ShowCostMargin.Trim().Equals("N"))
                {
                    return "No";
                }
                if (ShowCostMargin.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// AvailableAllocate is read with the same mapping; "YES" is not trimmed down to "Y" and
        /// reads as Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Available Allocate")]
        public SOPOptionAvailableAllocateEnums AvailableAllocateEnum
        {
            get
            {
                if (AvailableAllocate.Trim().Equals(""))
                {
                    return SOPOptionAvailableAllocateEnums.no;
                }
                if (AvailableAllocate.Trim().Equals("N"))
                {
                    return SOPOptionAvailableAllocateEnums.No;
                }
                if (AvailableAllocate.Trim().Equals("Y"))
                {
                    return SOPOptionAvailableAllocateEnums.Yes;
                }

                return SOPOptionAvailableAllocateEnums.Unknown;
            }
            set
            {
                // Writing a named member stores exactly one letter or nothing, which the getter
                // maps straight back.
                switch (value)
                {
                    case SOPOptionAvailableAllocateEnums.Yes:
                        AvailableAllocate = "Y";
                        break;
                    case SOPOptionAvailableAllocateEnums.No:
                        AvailableAllocate = "N";
                        break;
                    case SOPOptionAvailableAllocateEnums.no:
                        AvailableAllocate = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Label for AvailableAllocate; any value other than "", "N" or "Y" after trimming shows as
        /// "".
        /// </summary>
        [Computed]
        [Display(Name = "Available Allocate")]
        public virtual string AvailableAllocateDisplayText
        {
            get
            {
                if (AvailableAllocate.Trim().Equals(""))
                {
                    return "No";
                }
                if (AvailableAllocate.Trim().Equals("N"))
                {
                    return "No";
                }
                if (AvailableAllocate.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// PrintImmediately flag with the standard mapping; null throws, and unrecognised text
        /// gives Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Print Immediately")]
        public SOPOptionPrintImmediatelyEnums PrintImmediatelyEnum
        {
            get
            {
                if (PrintImmediately.Trim().Equals(""))
                {
                    return SOPOptionPrintImmediatelyEnums.no;
                }
                if (PrintImmediately.Trim().Equals("N"))
                {
                    return SOPOptionPrintImmediatelyEnums.No;
                }
                if (PrintImmediately.Trim().Equals("Y"))
                {
                    return SOPOptionPrintImmediatelyEnums.Yes;
                }

                return SOPOptionPrintImmediatelyEnums.Unknown;
            }
            set
            {
                // No assignment for Unknown, so PrintImmediately keeps its old text when Unknown
                // is set.
                switch (value)
                {
                    case SOPOptionPrintImmediatelyEnums.Yes:
                        PrintImmediately = "Y";
                        break;
                    case SOPOptionPrintImmediatelyEnums.No:
                        PrintImmediately = "N";
                        break;
                    case SOPOptionPrintImmediatelyEnums.no:
                        PrintImmediately = "";
                        break;
                }
            }
        }
        /// <summary>
        /// "Yes", "No" or "" for PrintImmediately; has no setter.
        /// </summary>
        [Computed]
        [Display(Name = "Print Immediately")]
        public virtual string PrintImmediatelyDisplayText
        {
            get
            {
                if (PrintImmediately.Trim().Equals(""))
                {
                    return "No";
                }
                if (PrintImmediately.Trim().Equals("N"))
                {
                    return "No";
                }
                if (PrintImmediately.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// ProcessHeaderFirst uses the trimmed mapping; the SetDefaultValues default reads as 'no'.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Process Header First")]
        public SOPOptionProcessHeaderFirstEnums ProcessHeaderFirstEnum
        {
            get
            {
                if (ProcessHeaderFirst.Trim().Equals(""))
                {
                    return SOPOptionProcessHeaderFirstEnums.no;
                }
                if (ProcessHeaderFirst.Trim().Equals("N"))
                {
                    return SOPOptionProcessHeaderFirstEnums.No;
                }
                if (ProcessHeaderFirst.Trim().Equals("Y"))
                {
                    return SOPOptionProcessHeaderFirstEnums.Yes;
                }

                return SOPOptionProcessHeaderFirstEnums.Unknown;
            }
            set
            {
                // The setter writes "Y", "N" or "" and ignores Unknown.
                switch (value)
                {
                    case SOPOptionProcessHeaderFirstEnums.Yes:
                        ProcessHeaderFirst = "Y";
                        break;
                    case SOPOptionProcessHeaderFirstEnums.No:
                        ProcessHeaderFirst = "N";
                        break;
                    case SOPOptionProcessHeaderFirstEnums.no:
                        ProcessHeaderFirst = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Label for ProcessHeaderFirst; empty and "N" share "No".
        /// </summary>
        [Computed]
        [Display(Name = "Process Header First")]
        public virtual string ProcessHeaderFirstDisplayText
        {
            get
            {
                if (ProcessHeaderFirst.Trim().Equals(""))
                {
                    return "No";
                }
                if (ProcessHeaderFirst.Trim().Equals("N"))
                {
                    return "No";
                }
                if (ProcessHeaderFirst.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// Reads StockMemosOnScr with the same rules; values are case-sensitive after trimming.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Stock Memos on SCR")]
        public SOPOptionStockMemosOnScrEnums StockMemosOnScrEnum
        {
            get
            {
                if (StockMemosOnScr.Trim().Equals(""))
                {
                    return SOPOptionStockMemosOnScrEnums.no;
                }
                if (StockMemosOnScr.Trim().Equals("N"))
                {
                    return SOPOptionStockMemosOnScrEnums.No;
                }
                if (StockMemosOnScr.Trim().Equals("Y"))
                {
                    return SOPOptionStockMemosOnScrEnums.Yes;
                }

                return SOPOptionStockMemosOnScrEnums.Unknown;
            }
            set
            {
                // The three named members each write their own form; Unknown is ignored.
                switch (value)
                {
                    case SOPOptionStockMemosOnScrEnums.Yes:
                        StockMemosOnScr = "Y";
                        break;
                    case SOPOptionStockMemosOnScrEnums.No:
                        StockMemosOnScr = "N";
                        break;
                    case SOPOptionStockMemosOnScrEnums.no:
                        StockMemosOnScr = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for StockMemosOnScr; unrecognised text yields an empty label.
        /// </summary>
        [Computed]
        [Display(Name = "Stock Memos on SCR")]
        public virtual string StockMemosOnScrDisplayText
        {
            get
            {
                if (StockMemosOnScr.Trim().Equals(""))
                {
                    return "No";
                }
                if (StockMemosOnScr.Trim().Equals("N"))
                {
                    return "No";
                }
                if (StockMemosOnScr.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// AutoExtension flag; trace: "N " trims to "N" and gives No, while "" gives 'no'.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Auto Extension")]
        public SOPOptionAutoExtensionEnums AutoExtensionEnum
        {
            get
            {
                if (AutoExtension.Trim().Equals(""))
                {
                    return SOPOptionAutoExtensionEnums.no;
                }
                if (AutoExtension.Trim().Equals("N"))
                {
                    return SOPOptionAutoExtensionEnums.No;
                }
                if (AutoExtension.Trim().Equals("Y"))
                {
                    return SOPOptionAutoExtensionEnums.Yes;
                }

                return SOPOptionAutoExtensionEnums.Unknown;
            }
            set
            {
                // Writing 'no' stores "", the same value SetDefaultValues gives a new record.
                switch (value)
                {
                    case SOPOptionAutoExtensionEnums.Yes:
                        AutoExtension = "Y";
                        break;
                    case SOPOptionAutoExtensionEnums.No:
                        AutoExtension = "N";
                        break;
                    case SOPOptionAutoExtensionEnums.no:
                        AutoExtension = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Shows the AutoExtension flag as "Yes" or "No", or "" for unrecognised text.
        /// </summary>
        [Computed]
        [Display(Name = "Auto Extension")]
        public virtual string AutoExtensionDisplayText
        {
            get
            {
                if (AutoExtension.Trim().Equals(""))
                {
                    return "No";
                }
                if (AutoExtension.Trim().Equals("N"))
                {
                    return "No";
                }
                if (AutoExtension.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// ForceOrders uses the trimmed Y/N/empty mapping; a null column throws in Trim.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Force Orders")]
        public SOPOptionForceOrdersEnums ForceOrdersEnum
        {
            get
            {
                if (ForceOrders.Trim().Equals(""))
                {
                    return SOPOptionForceOrdersEnums.no;
                }
                if (ForceOrders.Trim().Equals("N"))
                {
                    return SOPOptionForceOrdersEnums.No;
                }
                if (ForceOrders.Trim().Equals("Y"))
                {
                    return SOPOptionForceOrdersEnums.Yes;
                }

                return SOPOptionForceOrdersEnums.Unknown;
            }
            set
            {
                // Unknown changes nothing; the other members write Y, N or "".
                switch (value)
                {
                    case SOPOptionForceOrdersEnums.Yes:
                        ForceOrders = "Y";
                        break;
                    case SOPOptionForceOrdersEnums.No:
                        ForceOrders = "N";
                        break;
                    case SOPOptionForceOrdersEnums.no:
                        ForceOrders = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Label for ForceOrders; no setter, so it is never mapped to a column.
        /// </summary>
        [Computed]
        [Display(Name = "Force Orders")]
        public virtual string ForceOrdersDisplayText
        {
            get
            {
                if (ForceOrders.Trim().Equals(""))
                {
                    return "No";
                }
                if (ForceOrders.Trim().Equals("N"))
                {
                    return "No";
                }
                if (ForceOrders.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// ContractInvDate is a yes/no flag stored as text, not a date; it uses the same mapping.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Contract Inv Date")]
        public SOPOptionContractInvDateEnums ContractInvDateEnum
        {
            get
            {
                if (ContractInvDate.Trim().Equals(""))
                {
                    return SOPOptionContractInvDateEnums.no;
                }
                if (ContractInvDate.Trim().Equals("N"))
                {
                    return SOPOptionContractInvDateEnums.No;
                }
                if (ContractInvDate.Trim().Equals("Y"))
                {
                    return SOPOptionContractInvDateEnums.Yes;
                }

                return SOPOptionContractInvDateEnums.Unknown;
            }
            set
            {
                // Writes "Y", "N" or "" into ContractInvDate; Unknown is ignored.
                switch (value)
                {
                    case SOPOptionContractInvDateEnums.Yes:
                        ContractInvDate = "Y";
                        break;
                    case SOPOptionContractInvDateEnums.No:
                        ContractInvDate = "N";
                        break;
                    case SOPOptionContractInvDateEnums.no:
                        ContractInvDate = "";
                        break;
                }
            }
        }
        /// <summary>
        /// "Yes" for "Y", "No" for "" or "N", otherwise "".
        /// </summary>
        [Computed]
        [Display(Name = "Contract Inv Date")]
        public virtual string ContractInvDateDisplayText
        {
            get
            {
                if (ContractInvDate.Trim().Equals(""))
                {
                    return "No";
                }
                if (ContractInvDate.Trim().Equals("N"))
                {
                    return "No";
                }
                if (ContractInvDate.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// OverrideInvoiceNumber is a Y/N flag, separate from the InvoiceNumber text column; it is
        /// read with the trimmed mapping.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Override Invoice No.")]
        public SOPOptionOverrideInvoiceNumberEnums OverrideInvoiceNumberEnum
        {
            get
            {
                if (OverrideInvoiceNumber.Trim().Equals(""))
                {
                    return SOPOptionOverrideInvoiceNumberEnums.no;
                }
                if (OverrideInvoiceNumber.Trim().Equals("N"))
                {
                    return SOPOptionOverrideInvoiceNumberEnums.No;
                }
                if (OverrideInvoiceNumber.Trim().Equals("Y"))
                {
                    return SOPOptionOverrideInvoiceNumberEnums.Yes;
                }

                return SOPOptionOverrideInvoiceNumberEnums.Unknown;
            }
            set
            {
                // Only this flag column is written; InvoiceNumber is not affected.
                switch (value)
                {
                    case SOPOptionOverrideInvoiceNumberEnums.Yes:
                        OverrideInvoiceNumber = "Y";
                        break;
                    case SOPOptionOverrideInvoiceNumberEnums.No:
                        OverrideInvoiceNumber = "N";
                        break;
                    case SOPOptionOverrideInvoiceNumberEnums.no:
                        OverrideInvoiceNumber = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Label for OverrideInvoiceNumber; the empty default shows as "No".
        /// </summary>
        [Computed]
        [Display(Name = "Override Invoice No.")]
        public virtual string OverrideInvoiceNumberDisplayText
        {
            get
            {
                if (OverrideInvoiceNumber.Trim().Equals(""))
                {
                    return "No";
                }
                if (OverrideInvoiceNumber.Trim().Equals("N"))
                {
                    return "No";
                }
                if (OverrideInvoiceNumber.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// OverrideDeliveryNo flag with the standard mapping, separate from the DeliveryNumber
        /// column.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Override Delivery No")]
        public SOPOptionOverrideDeliveryNoEnums OverrideDeliveryNoEnum
        {
            get
            {
                if (OverrideDeliveryNo.Trim().Equals(""))
                {
                    return SOPOptionOverrideDeliveryNoEnums.no;
                }
                if (OverrideDeliveryNo.Trim().Equals("N"))
                {
                    return SOPOptionOverrideDeliveryNoEnums.No;
                }
                if (OverrideDeliveryNo.Trim().Equals("Y"))
                {
                    return SOPOptionOverrideDeliveryNoEnums.Yes;
                }

                return SOPOptionOverrideDeliveryNoEnums.Unknown;
            }
            set
            {
                // Writing Unknown leaves OverrideDeliveryNo unchanged.
                switch (value)
                {
                    case SOPOptionOverrideDeliveryNoEnums.Yes:
                        OverrideDeliveryNo = "Y";
                        break;
                    case SOPOptionOverrideDeliveryNoEnums.No:
                        OverrideDeliveryNo = "N";
                        break;
                    case SOPOptionOverrideDeliveryNoEnums.no:
                        OverrideDeliveryNo = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for OverrideDeliveryNo under the standard yes/no rule.
        /// </summary>
        [Computed]
        [Display(Name = "Override Delivery No")]
        public virtual string OverrideDeliveryNoDisplayText
        {
            get
            {
                if (OverrideDeliveryNo.Trim().Equals(""))
                {
                    return "No";
                }
                if (OverrideDeliveryNo.Trim().Equals("N"))
                {
                    return "No";
                }
                if (OverrideDeliveryNo.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// Forward flag read with the trimmed mapping; lowercase letters give Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Forward")]
        public SOPOptionForwardEnums ForwardEnum
        {
            get
            {
                if (Forward.Trim().Equals(""))
                {
                    return SOPOptionForwardEnums.no;
                }
                if (Forward.Trim().Equals("N"))
                {
                    return SOPOptionForwardEnums.No;
                }
                if (Forward.Trim().Equals("Y"))
                {
                    return SOPOptionForwardEnums.Yes;
                }

                return SOPOptionForwardEnums.Unknown;
            }
            set
            {
                // The named members write Y, N or ""; no case handles Unknown.
                switch (value)
                {
                    case SOPOptionForwardEnums.Yes:
                        Forward = "Y";
                        break;
                    case SOPOptionForwardEnums.No:
                        Forward = "N";
                        break;
                    case SOPOptionForwardEnums.no:
                        Forward = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Label for Forward; "" and "N" both show "No".
        /// </summary>
        [Computed]
        [Display(Name = "Forward")]
        public virtual string ForwardDisplayText
        {
            get
            {
                if (Forward.Trim().Equals(""))
                {
                    return "No";
                }
                if (Forward.Trim().Equals("N"))
                {
                    return "No";
                }
                if (Forward.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// UserOrder flag with the same mapping; it is separate from the OrderNumber text column.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "User Order")]
        public SOPOptionUserOrderEnums UserOrderEnum
        {
            get
            {
                if (UserOrder.Trim().Equals(""))
                {
                    return SOPOptionUserOrderEnums.no;
                }
                if (UserOrder.Trim().Equals("N"))
                {
                    return SOPOptionUserOrderEnums.No;
                }
                if (UserOrder.Trim().Equals("Y"))
                {
                    return SOPOptionUserOrderEnums.Yes;
                }

                return SOPOptionUserOrderEnums.Unknown;
            }
            set
            {
                // Writing 'no' clears UserOrder to an empty string; writing No stores "N".
                switch (value)
                {
                    case SOPOptionUserOrderEnums.Yes:
                        UserOrder = "Y";
                        break;
                    case SOPOptionUserOrderEnums.No:
                        UserOrder = "N";
                        break;
                    case SOPOptionUserOrderEnums.no:
                        UserOrder = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for UserOrder; unrecognised text shows as "".
        /// </summary>
        [Computed]
        [Display(Name = "User Order")]
        public virtual string UserOrderDisplayText
        {
            get
            {
                if (UserOrder.Trim().Equals(""))
                {
                    return "No";
                }
                if (UserOrder.Trim().Equals("N"))
                {
                    return "No";
                }
                if (UserOrder.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// ExclusiveBatchOpt uses the trimmed Y/N/empty mapping; null throws.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Exclusive Batch Opt.")]
        public SOPOptionExclusiveBatchOptEnums ExclusiveBatchOptEnum
        {
            get
            {
                if (ExclusiveBatchOpt.Trim().Equals(""))
                {
                    return SOPOptionExclusiveBatchOptEnums.no;
                }
                if (ExclusiveBatchOpt.Trim().Equals("N"))
                {
                    return SOPOptionExclusiveBatchOptEnums.No;
                }
                if (ExclusiveBatchOpt.Trim().Equals("Y"))
                {
                    return SOPOptionExclusiveBatchOptEnums.Yes;
                }

                return SOPOptionExclusiveBatchOptEnums.Unknown;
            }
            set
            {
                // Unknown is ignored; each other member writes its own text form.
                switch (value)
                {
                    case SOPOptionExclusiveBatchOptEnums.Yes:
                        ExclusiveBatchOpt = "Y";
                        break;
                    case SOPOptionExclusiveBatchOptEnums.No:
                        ExclusiveBatchOpt = "N";
                        break;
                    case SOPOptionExclusiveBatchOptEnums.no:
                        ExclusiveBatchOpt = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Label for ExclusiveBatchOpt, following the shared yes/no display rule.
        /// </summary>
        [Computed]
        [Display(Name = "Exclusive Batch Opt.")]
        public virtual string ExclusiveBatchOptDisplayText
        {
            get
            {
                if (ExclusiveBatchOpt.Trim().Equals(""))
                {
                    return "No";
                }
                if (ExclusiveBatchOpt.Trim().Equals("N"))
                {
                    return "No";
                }
                if (ExclusiveBatchOpt.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// EditLineWHFlag with the standard mapping; the default "" reads as 'no'.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Edit Line W/H Flag")]
        public SOPOptionEditLineWHFlagEnums EditLineWHFlagEnum
        {
            get
            {
                if (EditLineWHFlag.Trim().Equals(""))
                {
                    return SOPOptionEditLineWHFlagEnums.no;
                }
                if (EditLineWHFlag.Trim().Equals("N"))
                {
                    return SOPOptionEditLineWHFlagEnums.No;
                }
                if (EditLineWHFlag.Trim().Equals("Y"))
                {
                    return SOPOptionEditLineWHFlagEnums.Yes;
                }

                return SOPOptionEditLineWHFlagEnums.Unknown;
            }
            set
            {
                // Writes Y, N or "" into EditLineWHFlag and ignores Unknown.
                switch (value)
                {
                    case SOPOptionEditLineWHFlagEnums.Yes:
                        EditLineWHFlag = "Y";
                        break;
                    case SOPOptionEditLineWHFlagEnums.No:
                        EditLineWHFlag = "N";
                        break;
                    case SOPOptionEditLineWHFlagEnums.no:
                        EditLineWHFlag = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for EditLineWHFlag; empty and "N" show "No".
        /// </summary>
        [Computed]
        [Display(Name = "Edit Line W/H Flag")]
        public virtual string EditLineWHFlagDisplayText
        {
            get
            {
                if (EditLineWHFlag.Trim().Equals(""))
                {
                    return "No";
                }
                if (EditLineWHFlag.Trim().Equals("N"))
                {
                    return "No";
                }
                if (EditLineWHFlag.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// RuntimeLineRecalc uses the trimmed mapping; any other letter gives Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Runtime Line Recalc")]
        public SOPOptionRuntimeLineRecalcEnums RuntimeLineRecalcEnum
        {
            get
            {
                if (RuntimeLineRecalc.Trim().Equals(""))
                {
                    return SOPOptionRuntimeLineRecalcEnums.no;
                }
                if (RuntimeLineRecalc.Trim().Equals("N"))
                {
                    return SOPOptionRuntimeLineRecalcEnums.No;
                }
                if (RuntimeLineRecalc.Trim().Equals("Y"))
                {
                    return SOPOptionRuntimeLineRecalcEnums.Yes;
                }

                return SOPOptionRuntimeLineRecalcEnums.Unknown;
            }
            set
            {
                // The setter writes one of three text forms and ignores Unknown.
                switch (value)
                {
                    case SOPOptionRuntimeLineRecalcEnums.Yes:
                        RuntimeLineRecalc = "Y";
                        break;
                    case SOPOptionRuntimeLineRecalcEnums.No:
                        RuntimeLineRecalc = "N";
                        break;
                    case SOPOptionRuntimeLineRecalcEnums.no:
                        RuntimeLineRecalc = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Label for RuntimeLineRecalc; "Yes" only for a trimmed "Y".
        /// </summary>
        [Computed]
        [Display(Name = "Runtime Line Recalc")]
        public virtual string RuntimeLineRecalcDisplayText
        {
            get
            {
                if (RuntimeLineRecalc.Trim().Equals(""))
                {
                    return "No";
                }
                if (RuntimeLineRecalc.Trim().Equals("N"))
                {
                    return "No";
                }
                if (RuntimeLineRecalc.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// AllowWORequests flag with the standard mapping; the SetDefaultValues value "" reads as
        /// 'no'.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Allow W/O Requests")]
        public SOPOptionAllowWORequestsEnums AllowWORequestsEnum
        {
            get
            {
                if (AllowWORequests.Trim().Equals(""))
                {
                    return SOPOptionAllowWORequestsEnums.no;
                }
                if (AllowWORequests.Trim().Equals("N"))
                {
                    return SOPOptionAllowWORequestsEnums.No;
                }
                if (AllowWORequests.Trim().Equals("Y"))
                {
                    return SOPOptionAllowWORequestsEnums.Yes;
                }

                return SOPOptionAllowWORequestsEnums.Unknown;
            }
            set
            {
                // Unknown leaves AllowWORequests unchanged.
                switch (value)
                {
                    case SOPOptionAllowWORequestsEnums.Yes:
                        AllowWORequests = "Y";
                        break;
                    case SOPOptionAllowWORequestsEnums.No:
                        AllowWORequests = "N";
                        break;
                    case SOPOptionAllowWORequestsEnums.no:
                        AllowWORequests = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for AllowWORequests under the shared rule.
        /// </summary>
        [Computed]
        [Display(Name = "Allow W/O Requests")]
        public virtual string AllowWORequestsDisplayText
        {
            get
            {
                if (AllowWORequests.Trim().Equals(""))
                {
                    return "No";
                }
                if (AllowWORequests.Trim().Equals("N"))
                {
                    return "No";
                }
                if (AllowWORequests.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// AllowPurchaseOrderRequests flag; trimmed "Y" gives Yes, and null throws in Trim.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Allow P/O Requests")]
        public SOPOptionAllowPurchaseOrderRequestsEnums AllowPurchaseOrderRequestsEnum
        {
            get
            {
                if (AllowPurchaseOrderRequests.Trim().Equals(""))
                {
                    return SOPOptionAllowPurchaseOrderRequestsEnums.no;
                }
                if (AllowPurchaseOrderRequests.Trim().Equals("N"))
                {
                    return SOPOptionAllowPurchaseOrderRequestsEnums.No;
                }
                if (AllowPurchaseOrderRequests.Trim().Equals("Y"))
                {
                    return SOPOptionAllowPurchaseOrderRequestsEnums.Yes;
                }

                return SOPOptionAllowPurchaseOrderRequestsEnums.Unknown;
            }
            set
            {
                // Writes Y, N or ""; Unknown is ignored.
                switch (value)
                {
                    case SOPOptionAllowPurchaseOrderRequestsEnums.Yes:
                        AllowPurchaseOrderRequests = "Y";
                        break;
                    case SOPOptionAllowPurchaseOrderRequestsEnums.No:
                        AllowPurchaseOrderRequests = "N";
                        break;
                    case SOPOptionAllowPurchaseOrderRequestsEnums.no:
                        AllowPurchaseOrderRequests = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Label for AllowPurchaseOrderRequests; empty and "N" both show "No".
        /// </summary>
        [Computed]
        [Display(Name = "Allow P/O Requests")]
        public virtual string AllowPurchaseOrderRequestsDisplayText
        {
            get
            {
                if (AllowPurchaseOrderRequests.Trim().Equals(""))
                {
                    return "No";
                }
                if (AllowPurchaseOrderRequests.Trim().Equals("N"))
                {
                    return "No";
                }
                if (AllowPurchaseOrderRequests.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// AllowPurchaseOrderDocuments uses the same trimmed, case-sensitive mapping.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Allow P/O Documents")]
        public SOPOptionAllowPurchaseOrderDocumentsEnums AllowPurchaseOrderDocumentsEnum
        {
            get
            {
                if (AllowPurchaseOrderDocuments.Trim().Equals(""))
                {
                    return SOPOptionAllowPurchaseOrderDocumentsEnums.no;
                }
                if (AllowPurchaseOrderDocuments.Trim().Equals("N"))
                {
                    return SOPOptionAllowPurchaseOrderDocumentsEnums.No;
                }
                if (AllowPurchaseOrderDocuments.Trim().Equals("Y"))
                {
                    return SOPOptionAllowPurchaseOrderDocumentsEnums.Yes;
                }

                return SOPOptionAllowPurchaseOrderDocumentsEnums.Unknown;
            }
            set
            {
                // The named members write their text forms; Unknown has no case.
                switch (value)
                {
                    case SOPOptionAllowPurchaseOrderDocumentsEnums.Yes:
                        AllowPurchaseOrderDocuments = "Y";
                        break;
                    case SOPOptionAllowPurchaseOrderDocumentsEnums.No:
                        AllowPurchaseOrderDocuments = "N";
                        break;
                    case SOPOptionAllowPurchaseOrderDocumentsEnums.no:
                        AllowPurchaseOrderDocuments = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for AllowPurchaseOrderDocuments; unrecognised text shows "".
        /// </summary>
        [Computed]
        [Display(Name = "Allow P/O Documents")]
        public virtual string AllowPurchaseOrderDocumentsDisplayText
        {
            get
            {
                if (AllowPurchaseOrderDocuments.Trim().Equals(""))
                {
                    return "No";
                }
                if (AllowPurchaseOrderDocuments.Trim().Equals("N"))
                {
                    return "No";
                }
                if (AllowPurchaseOrderDocuments.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// AllowPurchaseOrders flag, read with the standard Y/N/empty mapping.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Allow P/Orders")]
        public SOPOptionAllowPurchaseOrdersEnums AllowPurchaseOrdersEnum
        {
            get
            {
                if (AllowPurchaseOrders.Trim().Equals(""))
                {
                    return SOPOptionAllowPurchaseOrdersEnums.no;
                }
                if (AllowPurchaseOrders.Trim().Equals("N"))
                {
                    return SOPOptionAllowPurchaseOrdersEnums.No;
                }
                if (AllowPurchaseOrders.Trim().Equals("Y"))
                {
                    return SOPOptionAllowPurchaseOrdersEnums.Yes;
                }

                return SOPOptionAllowPurchaseOrdersEnums.Unknown;
            }
            set
            {
                // Writing 'no' stores "", matching the default from SetDefaultValues.
                switch (value)
                {
                    case SOPOptionAllowPurchaseOrdersEnums.Yes:
                        AllowPurchaseOrders = "Y";
                        break;
                    case SOPOptionAllowPurchaseOrdersEnums.No:
                        AllowPurchaseOrders = "N";
                        break;
                    case SOPOptionAllowPurchaseOrdersEnums.no:
                        AllowPurchaseOrders = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Label for AllowPurchaseOrders; no setter, so it stays unmapped.
        /// </summary>
        [Computed]
        [Display(Name = "Allow P/Orders")]
        public virtual string AllowPurchaseOrdersDisplayText
        {
            get
            {
                if (AllowPurchaseOrders.Trim().Equals(""))
                {
                    return "No";
                }
                if (AllowPurchaseOrders.Trim().Equals("N"))
                {
                    return "No";
                }
                if (AllowPurchaseOrders.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }

        /// <summary>
        /// Compares decimal values, so scale is ignored: a stored 2.0 equals new decimal(2) and
        /// reads as Date. Codes 0, 1 and 2 map to NoDefault, Number and Date; anything else, such
        /// as 3 or 0.5, gives Unknown. A decimal cannot be null, so this getter does not throw.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Shipping Label date default")]
        public SOPOptionShippingLabelDateDefaultEnums ShippingLabelDateDefaultEnum
        {
            get
            {
                if (ShippingLabelDateDefault.Equals(decimal.Zero))
                {
                    return SOPOptionShippingLabelDateDefaultEnums.NoDefault;
                }
                if (ShippingLabelDateDefault.Equals(decimal.One))
                {
                    return SOPOptionShippingLabelDateDefaultEnums.Number;
                }
                if (ShippingLabelDateDefault.Equals(new decimal(2)))
                {
                    return SOPOptionShippingLabelDateDefaultEnums.Date;
                }

                return SOPOptionShippingLabelDateDefaultEnums.Unknown;
            }
            set
            {
                // Writes 2, 1 or 0 for Date, Number and NoDefault. Unknown has no case and leaves
                // the stored code unchanged.
                switch (value)
                {
                    case SOPOptionShippingLabelDateDefaultEnums.Date:
                        ShippingLabelDateDefault = new decimal(2);
                        break;
                    case SOPOptionShippingLabelDateDefaultEnums.Number:
                        ShippingLabelDateDefault = decimal.One;
                        break;
                    case SOPOptionShippingLabelDateDefaultEnums.NoDefault:
                        ShippingLabelDateDefault = decimal.Zero;
                        break;
                }
            }
        }
        /// <summary>
        /// Labels the same three codes as "No Default", "Number" and "Date"; any other code,
        /// including values the Range attribute allows such as 7, shows as "".
        /// </summary>
        [Computed]
        [Display(Name = "Shipping Label date default")]
        public virtual string ShippingLabelDateDefaultDisplayText
        {
            get
            {
                if (ShippingLabelDateDefault.Equals(decimal.Zero))
                {
                    return "No Default";
                }
                if (ShippingLabelDateDefault.Equals(decimal.One))
                {
                    return "Number";
                }
                if (ShippingLabelDateDefault.Equals(new decimal(2)))
                {
                    return "Date";
                }

                return "";
            }
        }

        /// <summary>
        /// Maps codes 0 to 4 to NoDefault, Orders, Deliveries, Invoices and DeliveriesAndInvoices,
        /// using value comparison so 4.00 matches 4. Codes 5 to 9 pass the Range check yet read as
        /// Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Shipping label sequence defaut")]
        public SOPOptionShippingLabelSequenceDefautEnums ShippingLabelSequenceDefautEnum
        {
            get
            {
                if (ShippingLabelSequenceDefaut.Equals(decimal.Zero))
                {
                    return SOPOptionShippingLabelSequenceDefautEnums.NoDefault;
                }
                if (ShippingLabelSequenceDefaut.Equals(decimal.One))
                {
                    return SOPOptionShippingLabelSequenceDefautEnums.Orders;
                }
                if (ShippingLabelSequenceDefaut.Equals(new decimal(2)))
                {
                    return SOPOptionShippingLabelSequenceDefautEnums.Deliveries;
                }
                if (ShippingLabelSequenceDefaut.Equals(new decimal(3)))
                {
                    return SOPOptionShippingLabelSequenceDefautEnums.Invoices;
                }
                if (ShippingLabelSequenceDefaut.Equals(new decimal(4)))
                {
                    return SOPOptionShippingLabelSequenceDefautEnums.DeliveriesAndInvoices;
                }

                return SOPOptionShippingLabelSequenceDefautEnums.Unknown;
            }
            set
            {
                // The cases are listed in a different order from the getter, but each member
                // writes the same code the getter reads: Invoices 3, Deliveries 2, NoDefault 0,
                // DeliveriesAndInvoices 4, Orders 1. Unknown writes nothing.
                switch (value)
                {
                    case SOPOptionShippingLabelSequenceDefautEnums.Invoices:
                        ShippingLabelSequenceDefaut = new decimal(3);
                        break;
                    case SOPOptionShippingLabelSequenceDefautEnums.Deliveries:
                        ShippingLabelSequenceDefaut = new decimal(2);
                        break;
                    case SOPOptionShippingLabelSequenceDefautEnums.NoDefault:
                        ShippingLabelSequenceDefaut = decimal.Zero;
                        break;
                    case SOPOptionShippingLabelSequenceDefautEnums.DeliveriesAndInvoices:
                        ShippingLabelSequenceDefaut = new decimal(4);
                        break;
                    case SOPOptionShippingLabelSequenceDefautEnums.Orders:
                        ShippingLabelSequenceDefaut = decimal.One;
                        break;
                }
            }
        }
        /// <summary>
        /// Labels codes 0 to 4. For example, 4 shows as "Deliveries And Invoices", and any
        /// unmatched code shows as "".
        /// </summary>
        [Computed]
        [Display(Name = "Shipping label sequence defaut")]
        public virtual string ShippingLabelSequenceDefautDisplayText
        {
            get
            {
                if (ShippingLabelSequenceDefaut.Equals(decimal.Zero))
                {
                    return "No Default";
                }
                if (ShippingLabelSequenceDefaut.Equals(decimal.One))
                {
                    return "Orders";
                }
                if (ShippingLabelSequenceDefaut.Equals(new decimal(2)))
                {
                    return "Deliveries";
                }
                if (ShippingLabelSequenceDefaut.Equals(new decimal(3)))
                {
                    return "Invoices";
                }
                if (ShippingLabelSequenceDefaut.Equals(new decimal(4)))
                {
                    return "Deliveries And Invoices";
                }

                return "";
            }
        }

        /// <summary>
        /// SuggestAssemblyQuantity uses the trimmed Y/N/empty mapping;
        /// SuggestAllocatedPickedQuantity, stored next to it, has no such pair.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Suggest Assembly Qty")]
        public SOPOptionSuggestAssemblyQuantityEnums SuggestAssemblyQuantityEnum
        {
            get
            {
                if (SuggestAssemblyQuantity.Trim().Equals(""))
                {
                    return SOPOptionSuggestAssemblyQuantityEnums.no;
                }
                if (SuggestAssemblyQuantity.Trim().Equals("N"))
                {
                    return SOPOptionSuggestAssemblyQuantityEnums.No;
                }
                if (SuggestAssemblyQuantity.Trim().Equals("Y"))
                {
                    return SOPOptionSuggestAssemblyQuantityEnums.Yes;
                }

                return SOPOptionSuggestAssemblyQuantityEnums.Unknown;
            }
            set
            {
                // Writes Y, N or "" into SuggestAssemblyQuantity and ignores Unknown.
                switch (value)
                {
                    case SOPOptionSuggestAssemblyQuantityEnums.Yes:
                        SuggestAssemblyQuantity = "Y";
                        break;
                    case SOPOptionSuggestAssemblyQuantityEnums.No:
                        SuggestAssemblyQuantity = "N";
                        break;
                    case SOPOptionSuggestAssemblyQuantityEnums.no:
                        SuggestAssemblyQuantity = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Display label for SuggestAssemblyQuantity; "" and "N" show "No", "Y" shows "Yes", other
        /// text shows "".
        /// </summary>
        [Computed]
        [Display(Name = "Suggest Assembly Qty")]
        public virtual string SuggestAssemblyQuantityDisplayText
        {
            get
            {
                if (SuggestAssemblyQuantity.Trim().Equals(""))
                {
                    return "No";
                }
                if (SuggestAssemblyQuantity.Trim().Equals("N"))
                {
                    return "No";
                }
                if (SuggestAssemblyQuantity.Trim().Equals("Y"))
                {
                    return "Yes";
                }

                return "";
            }
        }
    }
}
