/*
 * Maps one row of the itran table to an Entity Framework entity. Each column has a typed property
 * with validation attributes, plus an alias under the column's own name that cannot be used. A
 * line is usually built through the three-argument constructor, which can fill in text defaults
 * and the record stamps, and can assign a fresh RecordId. CopyRecord hands out a nested builder:
 * it picks columns through the Fields enum and copies them into an existing line, or into a new
 * one made through the parent context. The nominal department and project are looked up lazily
 * through the parent context and cached with a flag. PreSave writes their codes back into the
 * mapped columns before a save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The class is not partial, so ParentContext, RecordId, NewId and Now, used below but not
    /// declared here, come from CoreModelClass. DebuggerDisplay shows the document, status, record
    /// number and description when a line is inspected in the debugger.
    /// </summary>
    [Table("itran")]
    [DebuggerDisplay("SOPTransaction [DocumentNumber={DocumentNumber}, Status={Status}, RecordNumber={RecordNumber}, Description={Description}]")]
    public class SOPTransaction : CoreModelClass
    {
        /// <summary>
        /// The mapped table name must match the Table attribute on the class; GetDatabaseTableName
        /// returns the same name without needing an instance.
        /// </summary>
        public override string GetTableName()
        {
            // As an override, this answers for code that holds the line only as a CoreModelClass.
            // Virtual dispatch picks this literal without the caller knowing the concrete type.
            return "itran";
        }

        /// <summary>
        /// Being static, this can be called from code that has the type but no instance, for
        /// example before any line is loaded or built.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "itran";
        }   
    
        /// <summary>
        /// One member per copyable column, used only to choose fields for CopyRecord; the record
        /// dates and RecordId have no member, so they cannot be named in a copy.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Into tests these members in the same order, one if block per member. A new column
            /// needs both a member here and a block there; with only the member, naming it in
            /// WithFields or ExceptFields has no effect.
            /// </summary>
            AnalysisCode,
            BatchSerialCost,
            BatchSerialNos,
            CommodityCode,
            CostCode,
            CostPrice,
            CurrencyCode,
            /// <summary>
            /// Date selects the it_date column only; DueDate, ExtraDate, TaxPointDate and the
            /// allocation, pick, delivery and invoice dates each have their own member.
            /// </summary>
            Date,
            DateAllocated,
            DateDelivered,
            DateInvoiced,
            DatePickedSop,
            DeliveryNote,
            DeliveryTerms,
            Description,
            Discount,
            DiscountAmount,
            /// <summary>
            /// Selecting DocumentNumber copies the source's value into the target's required
            /// document column, replacing whatever the target held.
            /// </summary>
            DocumentNumber,
            DueDate,
            /// <summary>
            /// EditDate, Editor and EditTime are separate members, so excluding one edit stamp
            /// still copies the other two.
            /// </summary>
            EditDate,
            Editor,
            EditTime,
            ExtraDate,
            ExtraReference,
            ForeignDecimalPlaces,
            ForeignMultiply,
            ForeignRate,
            ForeignUnitDecimal,
            FromCosting,
            GoodsValue,
            IntendedWarehouse,
            InvoiceNumber,
            ItemPrice,
            JobLineId,
            JobLineNumber,
            JobNumber,
            /// <summary>
            /// LineNo is copied unless excluded, so a full copy gives the target the same line
            /// number as the source.
            /// </summary>
            LineNo,
            LineQuantity,
            LineValue,
            LineWarehouseReference,
            Mark,
            Memo,
            ModeOfTransport,
            MultiplySuppUnitsByQuantity,
            NatureOfTransaction,
            NetMassEqualsMultiply,
            NetMassPerUnit,
            NominalDepartmentCode,
            NominalProjectCode,
            OriginalQuantity,
            OriginalServContractItem,
            OriginalServContractPeriod,
            OriginatingActivityRecord,
            OriginCountryCode,
            OverallDiscount,
            OverallDiscountAmount,
            Phase,
            POrderChanged,
            Priority,
            PurchaseAccountCode,
            PurchaseCostCode,
            PurchaseDiscount,
            PurchaseForeignCurrencyCode,
            PurchaseForeignRate,
            PurchaseJobLine,
            PurchaseJobLineId,
            PurchaseOrderLineNumber,
            PurchaseOrderReference,
            PurchaseOrders,
            PurchasePrice,
            QuantityAlloc,
            QuantityDelivrd,
            QuantityInvcd,
            QuantityMadeReceived,
            QuantityOver,
            QuantityPickedSop,
            RaisePOrderNow,
            RaiseWOrderNow,
            /// <summary>
            /// Naming RecordNumber and RecordStatus in ExceptFields is how a copy keeps the
            /// target's own record number and state; otherwise both are taken from the source.
            /// </summary>
            RecordNumber,
            RecordStatus,
            RevenueLineId,
            ReverseChargedVatValue,
            Settlement1Discount,
            Settlement2Discount,
            SettlementDiscount,
            /// <summary>
            /// Copying Status carries the single-letter code, so StatusEnum and StatusDisplayText
            /// on the target read the same as on the source afterwards.
            /// </summary>
            Status,
            StockReference,
            SupplierAddress1,
            SupplierAddress2,
            SupplierAddress3,
            SupplierAddress4,
            SupplierDelInstruction1,
            SupplierDelInstruction2,
            SupplierForeignDec,
            SupplierName,
            SupplierPostCode,
            SupplierProductNumber,
            SuppUnits,
            TaxPointDate,
            UncommittedLine,
            UncommittedOrder,
            UniqueAllocationIdentifier,
            UnitLandedCostForSopDetailLine,
            VatAmount,
            VatCode,
            VatRate,
            VatTypeCode,
            WorksOrderChanged,
            WorksOrderReference,
            /// <summary>
            /// WorksOrders is the last member and its block is the last in Into; a member appended
            /// after it needs its own block appended there too.
            /// </summary>
            WorksOrders

        }


        /// <summary>
        /// Leaves ParentContext unset, every string null, every number zero and RecordStatus 0, so
        /// RecordStatusType reads UnknownType. Entity Framework needs a parameterless constructor
        /// to build rows it reads, and AsSOPTransaction uses this one when the source line has no
        /// context.
        /// </summary>
        public SOPTransaction()
        {

        }


        /// <summary>
        /// Every text column is set to an empty string rather than left null,
        /// MultiplySuppUnitsByQuantity starts true, both record dates take the current time and the
        /// record starts in state 1, which RecordStatusType reads as Active. Numeric, date and flag
        /// columns not listed keep their type defaults.
        /// </summary>
        public void SetDefaultValues()
        {
           
          // Text columns are set one at a time. A string column added to the class needs its own
          // line here, or it stays null on new lines while every other text column starts empty.
          DocumentNumber = "";
          StockReference = "";
          Description = "";
          AnalysisCode = "";
          VatCode = "";
          Status = "";
          Memo = "";
          DeliveryNote = "";
          InvoiceNumber = "";
          ExtraReference = "";
          CurrencyCode = "";
          Mark = "";
          DeliveryTerms = "";
          NatureOfTransaction = "";
          ModeOfTransport = "";
          CommodityCode = "";
          OriginCountryCode = "";
          VatTypeCode = "";
          // JobNumber, Phase, CostCode and JobLineNumber all start empty, while the integer
          // JobLineId keeps 0. A new line therefore carries no job link in either form until one
          // is set.
          JobNumber = "";
          Phase = "";
          CostCode = "";
          JobLineNumber = "";
          BatchSerialNos = "";
          LineWarehouseReference = "";
          WorksOrderReference = "";
          PurchaseOrderReference = "";
          UncommittedOrder = "";
          PurchaseAccountCode = "";
          SupplierProductNumber = "";
          PurchaseForeignCurrencyCode = "";
          // EditTime and Editor start empty while EditDate stays null, so a new line carries no
          // edit stamp until one is written.
          EditTime = "";
          Editor = "";
          SupplierName = "";
          SupplierAddress1 = "";
          SupplierAddress2 = "";
          SupplierAddress3 = "";
          SupplierAddress4 = "";
          SupplierPostCode = "";
          SupplierDelInstruction1 = "";
          SupplierDelInstruction2 = "";
          // IntendedWarehouse and LineWarehouseReference are both cleared to empty text; the
          // LineWarehouse navigation object is not touched.
          IntendedWarehouse = "";
          PurchaseCostCode = "";        
          PurchaseJobLine = "";
          // The nominal codes start empty, and nothing here sets the cached department or project.
          // A first read of NominalDepartment or NominalProject on a new line therefore searches
          // for an empty code.
          NominalProjectCode = "";
          NominalDepartmentCode = "";
          UniqueAllocationIdentifier = "";
          // This is the only flag set to true here; every other bool column, such as
          // RaisePOrderNow or ForeignMultiply, keeps false.
          MultiplySuppUnitsByQuantity = true;
          // RecordCreationDate and RecordLastModifiedDate are marked required, so a new line needs
          // these set before it can pass validation.
          RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the code RecordStatusType reads as Active. RecordId is not set here; that is
            // left to SetNewRecordId, so calling SetDefaultValues on its own keeps the current id.
            RecordStatus = 1;
            }

        /// <summary>
        /// Before saving, any department or project object that was read or assigned is pushed back
        /// into its code column, so the object wins over a code set directly afterwards.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {  
                        
          // A null object is skipped, so assigning null to NominalDepartment keeps the existing
          // NominalDepartmentCode rather than clearing it.
          if (__FetchedNominalDepartment && (__NominalDepartment != null))
          {
              // Example: NominalDepartment is read while the code is "A", then
              // NominalDepartmentCode is set to "B". PreSave writes "A" back, so "B" is not saved.
              // Assigning a department whose code is "B" instead makes "B" stick.
              NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode; 
          }
                
          // The same rule applies to the project: a null NominalProject leaves NominalProjectCode
          // untouched.
          if (__FetchedNominalProject && (__NominalProject != null))
          {
              // The flags are never reset in this class, so after any read or assignment the
              // write-back runs again on every later PreSave of the same object, not just the
              // first save.
              NominalProjectCode = __NominalProject.NominalProjectCode; 
          }
          

        }

        /// <summary>
        /// With setDefaultValues false every string column stays null and RecordStatus stays 0;
        /// with setRecordNewId false RecordId keeps its type default until SetNewRecordId is
        /// called.
        /// </summary>
        public SOPTransaction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is kept for the lazy nominal lookups, for the entry-state changes in
            // their setters and for AsSOPTransaction. Each of these skips its context work when
            // the value is null, so a null context is allowed.
            this.ParentContext = parentContext;

            // With false, RecordCreationDate and RecordLastModifiedDate stay at DateTime.MinValue,
            // and the caller must set both before the required checks on them can pass.
            if (setDefaultValues)
                SetDefaultValues();

            // With true the id is assigned at construction. Into never writes RecordId, so an id
            // set here survives any later copy into this line.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Each call replaces RecordId with a freshly generated one, so calling it on a loaded line
        /// changes its identity.
        /// </summary>
        public void SetNewRecordId()
        {
            // Whatever NewId returns is assigned directly, with no check against rows already
            // stored; calling this again simply replaces the previous value.
            RecordId = NewId();
        }


        

    
        /// <summary>
        /// Builds a copy of the parent line's mapped columns. A field is copied when it is not
        /// excluded and either no include list was given or it is on that list, so exclusion always
        /// wins over inclusion.
        /// </summary>
        public class SOPTransactionCopyRecordRequest
        {

          /// <summary>
          /// The source line; it is read only when Into runs, so changes made to it after the
          /// request is built are still picked up.
          /// </summary>
          private SOPTransaction ParentEntity { get; set; }

          /// <summary>
          /// A null entity is not rejected here. AsSOPTransaction would throw as soon as it reads
          /// the entity's context, and Into would throw as soon as it reaches a field that is to be
          /// copied.
          /// </summary>
          public SOPTransactionCopyRecordRequest(SOPTransaction entity)
          {
            // Only the reference is kept, never a snapshot of values, which is why later edits to
            // the source still show up when Into runs.
            ParentEntity = entity;
          }

          /// <summary>
          /// This property is never set or read inside the request.
          /// </summary>
          private SOPTransaction TemplateSalesAccount { get; set; }
          
          /// <summary>
          /// An empty list means no restriction: every field passes the include test until
          /// WithFields is called.
          /// </summary>
          private List<Fields> IncludedFields { get; set; } = new List<Fields>();

          /// <summary>
          /// An empty list means nothing is excluded, so with neither method called Into copies
          /// every member of Fields.
          /// </summary>
          private List<Fields> ExcludedFields { get; set; } = new List<Fields>();


          /// <summary>
          /// Each call replaces the whole include list rather than adding to it; the first
          /// parameter guarantees at least one field is named. A field named twice is simply
          /// present twice, which changes nothing.
          /// </summary>
          public SOPTransactionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
          {
            // ToList builds a new list, so later changes to an array the caller passed as params
            // do not reach the request. The single field is then appended, so
            // WithFields(Fields.Memo, Fields.Mark) stores [Mark, Memo]; order does not matter
            // because only Contains is used.
            IncludedFields = fields.ToList();
            IncludedFields.Add(field);

            // Returning the same request lets calls chain. For example,
            // CopyRecord().WithFields(Fields.Memo).ExceptFields(Fields.Mark).Into(target) copies
            // only Memo.
            return this;
          }

          /// <summary>
          /// Each call replaces the whole exclude list; calling this more than once keeps only the
          /// last set of fields.
          /// </summary>
          public SOPTransactionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
          {
            // Built the same way as the include list: a fresh list from the params array, with the
            // required first field appended last.
            ExcludedFields = fields.ToList();
            // Example: WithFields(Fields.Memo, Fields.Mark) followed by ExceptFields(Fields.Memo)
            // copies only Mark, because every block in Into checks the exclude list first.
            ExcludedFields.Add(field);

            // Returns the same request, so the two lists can be set in either order before Into or
            // AsSOPTransaction is called.
            return this;
          }

          /// <summary>
          /// Only the scalar columns named in Fields are copied. RecordId, RecordCreationDate,
          /// RecordLastModifiedDate, the navigation objects and the cached department and project
          /// are never copied, so the target keeps its own identity and dates.
          /// </summary>
          public void Into(SOPTransaction template)
          {
              
            // Every block repeats one test: skip if excluded, pass if the include list is empty,
            // otherwise pass only if listed. A copied value replaces the target's outright, even
            // when it is null or zero; nothing is merged. Example: with
            // ExceptFields(Fields.RecordNumber) alone, every column except RecordNumber is copied.
            if (!ExcludedFields.Contains(Fields.AnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisCode)))
              template.AnalysisCode = ParentEntity.AnalysisCode;

            if (!ExcludedFields.Contains(Fields.BatchSerialCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchSerialCost)))
              template.BatchSerialCost = ParentEntity.BatchSerialCost;

            if (!ExcludedFields.Contains(Fields.BatchSerialNos) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchSerialNos)))
              template.BatchSerialNos = ParentEntity.BatchSerialNos;

            if (!ExcludedFields.Contains(Fields.CommodityCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommodityCode)))
              template.CommodityCode = ParentEntity.CommodityCode;

            if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode)))
              template.CostCode = ParentEntity.CostCode;

            if (!ExcludedFields.Contains(Fields.CostPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostPrice)))
              template.CostPrice = ParentEntity.CostPrice;

            if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode)))
              template.CurrencyCode = ParentEntity.CurrencyCode;

            // Nullable dates are copied as they stand, so a null Date on the source clears a date
            // the target already had.
            if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date)))
              template.Date = ParentEntity.Date;

            if (!ExcludedFields.Contains(Fields.DateAllocated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateAllocated)))
              template.DateAllocated = ParentEntity.DateAllocated;

            if (!ExcludedFields.Contains(Fields.DateDelivered) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateDelivered)))
              template.DateDelivered = ParentEntity.DateDelivered;

            if (!ExcludedFields.Contains(Fields.DateInvoiced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateInvoiced)))
              template.DateInvoiced = ParentEntity.DateInvoiced;

            if (!ExcludedFields.Contains(Fields.DatePickedSop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DatePickedSop)))
              template.DatePickedSop = ParentEntity.DatePickedSop;

            if (!ExcludedFields.Contains(Fields.DeliveryNote) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryNote)))
              template.DeliveryNote = ParentEntity.DeliveryNote;

            if (!ExcludedFields.Contains(Fields.DeliveryTerms) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryTerms)))
              template.DeliveryTerms = ParentEntity.DeliveryTerms;

            // Strings are assigned by reference, which is harmless because .NET strings cannot be
            // changed in place; later edits to the source do not affect the target.
            if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
              template.Description = ParentEntity.Description;

            if (!ExcludedFields.Contains(Fields.Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Discount)))
              template.Discount = ParentEntity.Discount;

            if (!ExcludedFields.Contains(Fields.DiscountAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountAmount)))
              template.DiscountAmount = ParentEntity.DiscountAmount;

            // Unless excluded, the target takes the source's document value, so copying a line
            // onto another document needs DocumentNumber excluded or set again afterwards.
            if (!ExcludedFields.Contains(Fields.DocumentNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentNumber)))
              template.DocumentNumber = ParentEntity.DocumentNumber;

            if (!ExcludedFields.Contains(Fields.DueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDate)))
              template.DueDate = ParentEntity.DueDate;

            // The edit stamp columns are copied like any other field, so unless excluded the
            // target takes the source's edit date, editor and edit time.
            if (!ExcludedFields.Contains(Fields.EditDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EditDate)))
              template.EditDate = ParentEntity.EditDate;

            if (!ExcludedFields.Contains(Fields.Editor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Editor)))
              template.Editor = ParentEntity.Editor;

            if (!ExcludedFields.Contains(Fields.EditTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EditTime)))
              template.EditTime = ParentEntity.EditTime;

            if (!ExcludedFields.Contains(Fields.ExtraDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtraDate)))
              template.ExtraDate = ParentEntity.ExtraDate;

            if (!ExcludedFields.Contains(Fields.ExtraReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtraReference)))
              template.ExtraReference = ParentEntity.ExtraReference;

            if (!ExcludedFields.Contains(Fields.ForeignDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDecimalPlaces)))
              template.ForeignDecimalPlaces = ParentEntity.ForeignDecimalPlaces;

            if (!ExcludedFields.Contains(Fields.ForeignMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignMultiply)))
              template.ForeignMultiply = ParentEntity.ForeignMultiply;

            if (!ExcludedFields.Contains(Fields.ForeignRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignRate)))
              template.ForeignRate = ParentEntity.ForeignRate;

            if (!ExcludedFields.Contains(Fields.ForeignUnitDecimal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignUnitDecimal)))
              template.ForeignUnitDecimal = ParentEntity.ForeignUnitDecimal;

            if (!ExcludedFields.Contains(Fields.FromCosting) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromCosting)))
              template.FromCosting = ParentEntity.FromCosting;

            if (!ExcludedFields.Contains(Fields.GoodsValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GoodsValue)))
              template.GoodsValue = ParentEntity.GoodsValue;

            if (!ExcludedFields.Contains(Fields.IntendedWarehouse) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IntendedWarehouse)))
              template.IntendedWarehouse = ParentEntity.IntendedWarehouse;

            if (!ExcludedFields.Contains(Fields.InvoiceNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceNumber)))
              template.InvoiceNumber = ParentEntity.InvoiceNumber;

            if (!ExcludedFields.Contains(Fields.ItemPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemPrice)))
              template.ItemPrice = ParentEntity.ItemPrice;

            // JobLineId and PurchaseJobLineId are copied as plain integers; the CostingJobDetail
            // navigation objects on the target are left as they were.
            if (!ExcludedFields.Contains(Fields.JobLineId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineId)))
              template.JobLineId = ParentEntity.JobLineId;

            if (!ExcludedFields.Contains(Fields.JobLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineNumber)))
              template.JobLineNumber = ParentEntity.JobLineNumber;

            if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber)))
              template.JobNumber = ParentEntity.JobNumber;

            if (!ExcludedFields.Contains(Fields.LineNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineNo)))
              template.LineNo = ParentEntity.LineNo;

            if (!ExcludedFields.Contains(Fields.LineQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineQuantity)))
              template.LineQuantity = ParentEntity.LineQuantity;

            if (!ExcludedFields.Contains(Fields.LineValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineValue)))
              template.LineValue = ParentEntity.LineValue;

            if (!ExcludedFields.Contains(Fields.LineWarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineWarehouseReference)))
              template.LineWarehouseReference = ParentEntity.LineWarehouseReference;

            if (!ExcludedFields.Contains(Fields.Mark) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Mark)))
              template.Mark = ParentEntity.Mark;

            if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
              template.Memo = ParentEntity.Memo;

            if (!ExcludedFields.Contains(Fields.ModeOfTransport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModeOfTransport)))
              template.ModeOfTransport = ParentEntity.ModeOfTransport;

            // Unless excluded, the source's flag replaces the true that SetDefaultValues puts on a
            // new target.
            if (!ExcludedFields.Contains(Fields.MultiplySuppUnitsByQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MultiplySuppUnitsByQuantity)))
              template.MultiplySuppUnitsByQuantity = ParentEntity.MultiplySuppUnitsByQuantity;

            if (!ExcludedFields.Contains(Fields.NatureOfTransaction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NatureOfTransaction)))
              template.NatureOfTransaction = ParentEntity.NatureOfTransaction;

            if (!ExcludedFields.Contains(Fields.NetMassEqualsMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetMassEqualsMultiply)))
              template.NetMassEqualsMultiply = ParentEntity.NetMassEqualsMultiply;

            if (!ExcludedFields.Contains(Fields.NetMassPerUnit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetMassPerUnit)))
              template.NetMassPerUnit = ParentEntity.NetMassPerUnit;

            // Only the codes are copied; a department or project object already fetched or
            // assigned on the target is kept, and PreSave on the target will write its code back
            // over the copied one.
            if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode)))
              template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;

            if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode)))
              template.NominalProjectCode = ParentEntity.NominalProjectCode;

            if (!ExcludedFields.Contains(Fields.OriginalQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalQuantity)))
              template.OriginalQuantity = ParentEntity.OriginalQuantity;

            if (!ExcludedFields.Contains(Fields.OriginalServContractItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalServContractItem)))
              template.OriginalServContractItem = ParentEntity.OriginalServContractItem;

            if (!ExcludedFields.Contains(Fields.OriginalServContractPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalServContractPeriod)))
              template.OriginalServContractPeriod = ParentEntity.OriginalServContractPeriod;

            if (!ExcludedFields.Contains(Fields.OriginatingActivityRecord) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginatingActivityRecord)))
              template.OriginatingActivityRecord = ParentEntity.OriginatingActivityRecord;

            if (!ExcludedFields.Contains(Fields.OriginCountryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginCountryCode)))
              template.OriginCountryCode = ParentEntity.OriginCountryCode;

            if (!ExcludedFields.Contains(Fields.OverallDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscount)))
              template.OverallDiscount = ParentEntity.OverallDiscount;

            if (!ExcludedFields.Contains(Fields.OverallDiscountAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscountAmount)))
              template.OverallDiscountAmount = ParentEntity.OverallDiscountAmount;

            if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase)))
              template.Phase = ParentEntity.Phase;

            if (!ExcludedFields.Contains(Fields.POrderChanged) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.POrderChanged)))
              template.POrderChanged = ParentEntity.POrderChanged;

            if (!ExcludedFields.Contains(Fields.Priority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Priority)))
              template.Priority = ParentEntity.Priority;

            if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode)))
              template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;

            if (!ExcludedFields.Contains(Fields.PurchaseCostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseCostCode)))
              template.PurchaseCostCode = ParentEntity.PurchaseCostCode;

            if (!ExcludedFields.Contains(Fields.PurchaseDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseDiscount)))
              template.PurchaseDiscount = ParentEntity.PurchaseDiscount;

            if (!ExcludedFields.Contains(Fields.PurchaseForeignCurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseForeignCurrencyCode)))
              template.PurchaseForeignCurrencyCode = ParentEntity.PurchaseForeignCurrencyCode;

            if (!ExcludedFields.Contains(Fields.PurchaseForeignRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseForeignRate)))
              template.PurchaseForeignRate = ParentEntity.PurchaseForeignRate;

            if (!ExcludedFields.Contains(Fields.PurchaseJobLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseJobLine)))
              template.PurchaseJobLine = ParentEntity.PurchaseJobLine;

            if (!ExcludedFields.Contains(Fields.PurchaseJobLineId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseJobLineId)))
              template.PurchaseJobLineId = ParentEntity.PurchaseJobLineId;

            if (!ExcludedFields.Contains(Fields.PurchaseOrderLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderLineNumber)))
              template.PurchaseOrderLineNumber = ParentEntity.PurchaseOrderLineNumber;

            if (!ExcludedFields.Contains(Fields.PurchaseOrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderReference)))
              template.PurchaseOrderReference = ParentEntity.PurchaseOrderReference;

            // The purchase-order flags, references, prices and rates are independent members, so
            // excluding PurchaseOrderReference, for example, still copies PurchaseOrders and
            // PurchasePrice.
            if (!ExcludedFields.Contains(Fields.PurchaseOrders) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrders)))
              template.PurchaseOrders = ParentEntity.PurchaseOrders;

            if (!ExcludedFields.Contains(Fields.PurchasePrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchasePrice)))
              template.PurchasePrice = ParentEntity.PurchasePrice;

            if (!ExcludedFields.Contains(Fields.QuantityAlloc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityAlloc)))
              template.QuantityAlloc = ParentEntity.QuantityAlloc;

            if (!ExcludedFields.Contains(Fields.QuantityDelivrd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityDelivrd)))
              template.QuantityDelivrd = ParentEntity.QuantityDelivrd;

            if (!ExcludedFields.Contains(Fields.QuantityInvcd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityInvcd)))
              template.QuantityInvcd = ParentEntity.QuantityInvcd;

            if (!ExcludedFields.Contains(Fields.QuantityMadeReceived) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityMadeReceived)))
              template.QuantityMadeReceived = ParentEntity.QuantityMadeReceived;

            if (!ExcludedFields.Contains(Fields.QuantityOver) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityOver)))
              template.QuantityOver = ParentEntity.QuantityOver;

            if (!ExcludedFields.Contains(Fields.QuantityPickedSop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityPickedSop)))
              template.QuantityPickedSop = ParentEntity.QuantityPickedSop;

            if (!ExcludedFields.Contains(Fields.RaisePOrderNow) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RaisePOrderNow)))
              template.RaisePOrderNow = ParentEntity.RaisePOrderNow;

            if (!ExcludedFields.Contains(Fields.RaiseWOrderNow) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RaiseWOrderNow)))
              template.RaiseWOrderNow = ParentEntity.RaiseWOrderNow;

            // RecordNumber and RecordStatus are copied unless excluded, so a full copy takes over
            // the source's record number and state as well.
            if (!ExcludedFields.Contains(Fields.RecordNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordNumber)))
              template.RecordNumber = ParentEntity.RecordNumber;

            // RecordStatus is copied as the raw short, so even a code that RecordStatusType cannot
            // write, such as 3, reaches the target intact.
            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
              template.RecordStatus = ParentEntity.RecordStatus;

            if (!ExcludedFields.Contains(Fields.RevenueLineId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevenueLineId)))
              template.RevenueLineId = ParentEntity.RevenueLineId;

            if (!ExcludedFields.Contains(Fields.ReverseChargedVatValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReverseChargedVatValue)))
              template.ReverseChargedVatValue = ParentEntity.ReverseChargedVatValue;

            if (!ExcludedFields.Contains(Fields.Settlement1Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement1Discount)))
              template.Settlement1Discount = ParentEntity.Settlement1Discount;

            if (!ExcludedFields.Contains(Fields.Settlement2Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement2Discount)))
              template.Settlement2Discount = ParentEntity.Settlement2Discount;

            if (!ExcludedFields.Contains(Fields.SettlementDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscount)))
              template.SettlementDiscount = ParentEntity.SettlementDiscount;

            // Status is copied as the raw text, so a code that StatusEnum cannot read, such as an
            // empty string, is copied unchanged.
            if (!ExcludedFields.Contains(Fields.Status) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Status)))
              template.Status = ParentEntity.Status;

            if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
              template.StockReference = ParentEntity.StockReference;

            if (!ExcludedFields.Contains(Fields.SupplierAddress1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierAddress1)))
              template.SupplierAddress1 = ParentEntity.SupplierAddress1;

            if (!ExcludedFields.Contains(Fields.SupplierAddress2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierAddress2)))
              template.SupplierAddress2 = ParentEntity.SupplierAddress2;

            if (!ExcludedFields.Contains(Fields.SupplierAddress3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierAddress3)))
              template.SupplierAddress3 = ParentEntity.SupplierAddress3;

            if (!ExcludedFields.Contains(Fields.SupplierAddress4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierAddress4)))
              template.SupplierAddress4 = ParentEntity.SupplierAddress4;

            if (!ExcludedFields.Contains(Fields.SupplierDelInstruction1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierDelInstruction1)))
              template.SupplierDelInstruction1 = ParentEntity.SupplierDelInstruction1;

            if (!ExcludedFields.Contains(Fields.SupplierDelInstruction2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierDelInstruction2)))
              template.SupplierDelInstruction2 = ParentEntity.SupplierDelInstruction2;

            if (!ExcludedFields.Contains(Fields.SupplierForeignDec) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierForeignDec)))
              template.SupplierForeignDec = ParentEntity.SupplierForeignDec;

            if (!ExcludedFields.Contains(Fields.SupplierName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierName)))
              template.SupplierName = ParentEntity.SupplierName;

            if (!ExcludedFields.Contains(Fields.SupplierPostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierPostCode)))
              template.SupplierPostCode = ParentEntity.SupplierPostCode;

            if (!ExcludedFields.Contains(Fields.SupplierProductNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierProductNumber)))
              template.SupplierProductNumber = ParentEntity.SupplierProductNumber;

            if (!ExcludedFields.Contains(Fields.SuppUnits) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppUnits)))
              template.SuppUnits = ParentEntity.SuppUnits;

            if (!ExcludedFields.Contains(Fields.TaxPointDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxPointDate)))
              template.TaxPointDate = ParentEntity.TaxPointDate;

            if (!ExcludedFields.Contains(Fields.UncommittedLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UncommittedLine)))
              template.UncommittedLine = ParentEntity.UncommittedLine;

            if (!ExcludedFields.Contains(Fields.UncommittedOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UncommittedOrder)))
              template.UncommittedOrder = ParentEntity.UncommittedOrder;

            // Copied like any text column unless excluded, so after a full copy source and target
            // hold the same identifier value.
            if (!ExcludedFields.Contains(Fields.UniqueAllocationIdentifier) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueAllocationIdentifier)))
              template.UniqueAllocationIdentifier = ParentEntity.UniqueAllocationIdentifier;

            if (!ExcludedFields.Contains(Fields.UnitLandedCostForSopDetailLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UnitLandedCostForSopDetailLine)))
              template.UnitLandedCostForSopDetailLine = ParentEntity.UnitLandedCostForSopDetailLine;

            if (!ExcludedFields.Contains(Fields.VatAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatAmount)))
              template.VatAmount = ParentEntity.VatAmount;

            if (!ExcludedFields.Contains(Fields.VatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatCode)))
              template.VatCode = ParentEntity.VatCode;

            if (!ExcludedFields.Contains(Fields.VatRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatRate)))
              template.VatRate = ParentEntity.VatRate;

            if (!ExcludedFields.Contains(Fields.VatTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatTypeCode)))
              template.VatTypeCode = ParentEntity.VatTypeCode;

            if (!ExcludedFields.Contains(Fields.WorksOrderChanged) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrderChanged)))
              template.WorksOrderChanged = ParentEntity.WorksOrderChanged;

            if (!ExcludedFields.Contains(Fields.WorksOrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrderReference)))
              template.WorksOrderReference = ParentEntity.WorksOrderReference;

            // Navigation objects such as SOPHeader, StockItem and Currency have no member in
            // Fields. The target's own references therefore stay as they were after the copy.
            if (!ExcludedFields.Contains(Fields.WorksOrders) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrders)))
              template.WorksOrders = ParentEntity.WorksOrders;

          }


          /// <summary>
          /// With a parent context the new line is made through that context without defaults and
          /// with a new record id; without one it is a bare object with null strings and no new id.
          /// Either way the copied fields then overwrite what was set.
          /// </summary>
          public SOPTransaction AsSOPTransaction()
            {
                // Example: on a source with no context,
                // CopyRecord().WithFields(Fields.Description).AsSOPTransaction() returns a line
                // with the source's Description and nulls everywhere else. Its RecordStatus is 0
                // and its record dates are DateTime.MinValue, so these still need setting before
                // it is saved.
                SOPTransaction template;

                // The context is cast to CompanyDatabase, so a parent context of any other type
                // fails here with a cast exception.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSOPTransaction(false, true);
                else
                    template = new SOPTransaction();

                // The copy runs after the target is built, so copied fields overwrite whatever the
                // context's factory set, while skipped fields keep the factory's values.
                Into(template);

                // Nothing here adds the new line to a set or saves it; any tracking of the line
                // comes from GetNewSOPTransaction.
                return template;
            }
        }
        /// <summary>
        /// Returns a builder; nothing is copied until Into or AsSOPTransaction is called on it.
        /// </summary>
        public SOPTransactionCopyRecordRequest CopyRecord()
            {
                // Each call makes a fresh request with empty include and exclude lists, so choices
                // made for one copy never carry over to the next.
                return new SOPTransactionCopyRecordRequest(this);
            }

    /// <summary>
    /// Document is the only business column marked required here; SetDefaultValues sets it to an
    /// empty string.
    /// </summary>
    [Column("it_doc"), Display(Name = "Document"), OperaRequired(ErrorMessage = "Document must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string DocumentNumber { get; set; }
    /// <summary>
    /// Each mapped property has a matching column-named alias marked obsolete with error set, so
    /// any use of the old name fails to compile, and NotMapped keeps the alias out of the model.
    /// </summary>
    [Obsolete("Use property 'DocumentNumber' instead.", true), NotMapped]
    public virtual string _it_doc { get; set; }
    /// <summary>
    /// Like the other mapped properties, this is virtual, which lets Entity Framework override it
    /// in a change-tracking or lazy-loading proxy.
    /// </summary>
    [Column("it_stock"), Display(Name = "Stock Reference")]
    public virtual string StockReference { get; set; }
    /// <summary>
    /// Reading or writing _it_stock is a compile error because of the true flag on Obsolete; code
    /// must use StockReference.
    /// </summary>
    [Obsolete("Use property 'StockReference' instead.", true), NotMapped]
    public virtual string _it_stock { get; set; }
    [Column("it_desc"), Display(Name = "Description")]
    public virtual string Description { get; set; }
    [Obsolete("Use property 'Description' instead.", true), NotMapped]
    public virtual string _it_desc { get; set; }
    [Column("it_anal"), Display(Name = "Analysis Code")]
    public virtual string AnalysisCode { get; set; }
    [Obsolete("Use property 'AnalysisCode' instead.", true), NotMapped]
    public virtual string _it_anal { get; set; }
    /// <summary>
    /// Each Range gives the accepted span for validation; the bounds are not symmetric, for example
    /// -99999999 to 999999999 here.
    /// </summary>
    [Column("it_quan"), Display(Name = "Line Quantity"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal LineQuantity { get; set; }
    [Obsolete("Use property 'LineQuantity' instead.", true), NotMapped]
    public virtual decimal _it_quan { get; set; }
    /// <summary>
    /// Example: an ItemPrice of 10000000000 is one past the upper bound and fails validation, even
    /// though decimal can hold it.
    /// </summary>
    [Column("it_price"), Display(Name = "Item Price"), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal ItemPrice { get; set; }
    [Obsolete("Use property 'ItemPrice' instead.", true), NotMapped]
    public virtual decimal _it_price { get; set; }
    /// <summary>
    /// Discount allows -99999 to 999999, a narrower span than DiscountAmount, which allows
    /// -999999999 to 9999999999.
    /// </summary>
    [Column("it_disc"), Display(Name = "Disc."), Range(typeof(Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal Discount { get; set; }
    [Obsolete("Use property 'Discount' instead.", true), NotMapped]
    public virtual decimal _it_disc { get; set; }
    [Column("it_vat"), Display(Name = "VAT Code")]
    public virtual string VatCode { get; set; }
    [Obsolete("Use property 'VatCode' instead.", true), NotMapped]
    public virtual string _it_vat { get; set; }
    [Column("it_lineval"), Display(Name = "Line Value"), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal LineValue { get; set; }
    [Obsolete("Use property 'LineValue' instead.", true), NotMapped]
    public virtual decimal _it_lineval { get; set; }
    /// <summary>
    /// SettlementDiscount is a yes/no flag, while Settlement1Discount and Settlement2Discount are
    /// decimal amounts; Into copies all three separately.
    /// </summary>
    [Column("it_sdisc"), Display(Name = "Sett. Disc")]
    public virtual bool SettlementDiscount { get; set; }
    [Obsolete("Use property 'SettlementDiscount' instead.", true), NotMapped]
    public virtual bool _it_sdisc { get; set; }
    [Column("it_odisc"), Display(Name = "Overall Disc")]
    public virtual bool OverallDiscount { get; set; }
    [Obsolete("Use property 'OverallDiscount' instead.", true), NotMapped]
    public virtual bool _it_odisc { get; set; }
    /// <summary>
    /// Any text can be stored here. Only StatusEnum and StatusDisplayText interpret it, through the
    /// four codes A, D, E and X.
    /// </summary>
    [Column("it_status"), Display(Name = "Status")]
    public virtual string Status { get; set; }
    [Obsolete("Use property 'Status' instead.", true), NotMapped]
    public virtual string _it_status { get; set; }
    /// <summary>
    /// This and the other nullable dates stay null on a new line, because SetDefaultValues sets no
    /// dates apart from the two record stamps.
    /// </summary>
    [Column("it_date"), Display(Name = "Date")]
    public virtual Nullable<DateTime> Date { get; set; }
    [Obsolete("Use property 'Date' instead.", true), NotMapped]
    public virtual Nullable<DateTime> _it_date { get; set; }
    /// <summary>
    /// RecordNumber is an ordinary decimal column, separate from RecordId, which SetNewRecordId
    /// sets and Into never copies.
    /// </summary>
    [Column("it_recno"), Display(Name = "Record Number"), Range(typeof(Decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal RecordNumber { get; set; }
    [Obsolete("Use property 'RecordNumber' instead.", true), NotMapped]
    public virtual decimal _it_recno { get; set; }
    [Column("it_exvat"), Display(Name = "Goods Value"), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal GoodsValue { get; set; }
    [Obsolete("Use property 'GoodsValue' instead.", true), NotMapped]
    public virtual decimal _it_exvat { get; set; }
    [Column("it_discval"), Display(Name = "Disc. Amount"), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal DiscountAmount { get; set; }
    [Obsolete("Use property 'DiscountAmount' instead.", true), NotMapped]
    public virtual decimal _it_discval { get; set; }
    [Column("it_sett1"), Display(Name = "Sett.1 Disc."), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal Settlement1Discount { get; set; }
    [Obsolete("Use property 'Settlement1Discount' instead.", true), NotMapped]
    public virtual decimal _it_sett1 { get; set; }
    [Column("it_sett2"), Display(Name = "Sett.2 Disc."), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal Settlement2Discount { get; set; }
    [Obsolete("Use property 'Settlement2Discount' instead.", true), NotMapped]
    public virtual decimal _it_sett2 { get; set; }
    [Column("it_overall"), Display(Name = "Overall Disc. Amount"), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal OverallDiscountAmount { get; set; }
    [Obsolete("Use property 'OverallDiscountAmount' instead.", true), NotMapped]
    public virtual decimal _it_overall { get; set; }
    [Column("it_vatval"), Display(Name = "VAT Amount"), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal VatAmount { get; set; }
    [Obsolete("Use property 'VatAmount' instead.", true), NotMapped]
    public virtual decimal _it_vatval { get; set; }
    /// <summary>
    /// VatRate is validated from -9999 to 99999; nothing here works it out from VatCode or
    /// VatAmount, so all three are set independently.
    /// </summary>
    [Column("it_vatpct"), Display(Name = "VAT Rate"), Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal VatRate { get; set; }
    [Obsolete("Use property 'VatRate' instead.", true), NotMapped]
    public virtual decimal _it_vatpct { get; set; }
    [Column("it_memo"), Display(Name = "Memo")]
    public virtual string Memo { get; set; }
    [Obsolete("Use property 'Memo' instead.", true), NotMapped]
    public virtual string _it_memo { get; set; }
    /// <summary>
    /// CostPrice and PurchasePrice are separate columns; PurchasePrice allows the wider span of
    /// -99999999999 to 999999999999.
    /// </summary>
    [Column("it_cost"), Display(Name = "Cost Price"), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal CostPrice { get; set; }
    [Obsolete("Use property 'CostPrice' instead.", true), NotMapped]
    public virtual decimal _it_cost { get; set; }
    /// <summary>
    /// Priority is held as a decimal but validated only for 0 to 9.
    /// </summary>
    [Column("it_priorty"), Display(Name = "Priority"), Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal Priority { get; set; }
    [Obsolete("Use property 'Priority' instead.", true), NotMapped]
    public virtual decimal _it_priorty { get; set; }
    [Column("it_due"), Display(Name = "Due Date")]
    public virtual Nullable<DateTime> DueDate { get; set; }
    [Obsolete("Use property 'DueDate' instead.", true), NotMapped]
    public virtual Nullable<DateTime> _it_due { get; set; }
    [Column("it_qtyallc"), Display(Name = "Quantity Alloc."), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal QuantityAlloc { get; set; }
    [Obsolete("Use property 'QuantityAlloc' instead.", true), NotMapped]
    public virtual decimal _it_qtyallc { get; set; }
    [Column("it_dteallc"), Display(Name = "Date Allocated")]
    public virtual Nullable<DateTime> DateAllocated { get; set; }
    [Obsolete("Use property 'DateAllocated' instead.", true), NotMapped]
    public virtual Nullable<DateTime> _it_dteallc { get; set; }
    [Column("it_qtypick"), Display(Name = "Quantity Picked SOP"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal QuantityPickedSop { get; set; }
    [Obsolete("Use property 'QuantityPickedSop' instead.", true), NotMapped]
    public virtual decimal _it_qtypick { get; set; }
    [Column("it_dtepick"), Display(Name = "Date Picked SOP")]
    public virtual Nullable<DateTime> DatePickedSop { get; set; }
    [Obsolete("Use property 'DatePickedSop' instead.", true), NotMapped]
    public virtual Nullable<DateTime> _it_dtepick { get; set; }
    [Column("it_qtydelv"), Display(Name = "Quantity Delivrd"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal QuantityDelivrd { get; set; }
    [Obsolete("Use property 'QuantityDelivrd' instead.", true), NotMapped]
    public virtual decimal _it_qtydelv { get; set; }
    [Column("it_dtedelv"), Display(Name = "Date Delivered")]
    public virtual Nullable<DateTime> DateDelivered { get; set; }
    [Obsolete("Use property 'DateDelivered' instead.", true), NotMapped]
    public virtual Nullable<DateTime> _it_dtedelv { get; set; }
    [Column("it_numdelv"), Display(Name = "Delivery Note")]
    public virtual string DeliveryNote { get; set; }
    [Obsolete("Use property 'DeliveryNote' instead.", true), NotMapped]
    public virtual string _it_numdelv { get; set; }
    [Column("it_qtyinv"), Display(Name = "Quantity Invcd"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal QuantityInvcd { get; set; }
    [Obsolete("Use property 'QuantityInvcd' instead.", true), NotMapped]
    public virtual decimal _it_qtyinv { get; set; }
    [Column("it_dteinv"), Display(Name = "Date Invoiced")]
    public virtual Nullable<DateTime> DateInvoiced { get; set; }
    [Obsolete("Use property 'DateInvoiced' instead.", true), NotMapped]
    public virtual Nullable<DateTime> _it_dteinv { get; set; }
    [Column("it_numinv"), Display(Name = "Invoice Number")]
    public virtual string InvoiceNumber { get; set; }
    [Obsolete("Use property 'InvoiceNumber' instead.", true), NotMapped]
    public virtual string _it_numinv { get; set; }
    [Column("it_exdate"), Display(Name = "Extra Date")]
    public virtual Nullable<DateTime> ExtraDate { get; set; }
    [Obsolete("Use property 'ExtraDate' instead.", true), NotMapped]
    public virtual Nullable<DateTime> _it_exdate { get; set; }
    [Column("it_exref"), Display(Name = "Extra Reference")]
    public virtual string ExtraReference { get; set; }
    [Obsolete("Use property 'ExtraReference' instead.", true), NotMapped]
    public virtual string _it_exref { get; set; }
    /// <summary>
    /// CurrencyCode is a plain text column. The Currency navigation object is a separate member,
    /// and Into copies only the code.
    /// </summary>
    [Column("it_fcurr"), Display(Name = "F.Currency")]
    public virtual string CurrencyCode { get; set; }
    [Obsolete("Use property 'CurrencyCode' instead.", true), NotMapped]
    public virtual string _it_fcurr { get; set; }
    [Column("it_fcrate"), Display(Name = "F.Rate"), Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal ForeignRate { get; set; }
    [Obsolete("Use property 'ForeignRate' instead.", true), NotMapped]
    public virtual decimal _it_fcrate { get; set; }
    /// <summary>
    /// Decimal place counts for foreign values are limited to 0 to 9, and the same range applies to
    /// ForeignUnitDecimal and SupplierForeignDec.
    /// </summary>
    [Column("it_fcdec"), Display(Name = "F.Decimal Places"), Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal ForeignDecimalPlaces { get; set; }
    [Obsolete("Use property 'ForeignDecimalPlaces' instead.", true), NotMapped]
    public virtual decimal _it_fcdec { get; set; }
    [Column("it_mark"), Display(Name = "Mark")]
    public virtual string Mark { get; set; }
    [Obsolete("Use property 'Mark' instead.", true), NotMapped]
    public virtual string _it_mark { get; set; }
    [Column("it_delt"), Display(Name = "Delivery Terms")]
    public virtual string DeliveryTerms { get; set; }
    [Obsolete("Use property 'DeliveryTerms' instead.", true), NotMapped]
    public virtual string _it_delt { get; set; }
    [Column("it_ntrn"), Display(Name = "Nature of Transact.")]
    public virtual string NatureOfTransaction { get; set; }
    [Obsolete("Use property 'NatureOfTransaction' instead.", true), NotMapped]
    public virtual string _it_ntrn { get; set; }
    [Column("it_mtrn"), Display(Name = "Mode of Transport")]
    public virtual string ModeOfTransport { get; set; }
    [Obsolete("Use property 'ModeOfTransport' instead.", true), NotMapped]
    public virtual string _it_mtrn { get; set; }
    [Column("it_comcode"), Display(Name = "Commodity Code")]
    public virtual string CommodityCode { get; set; }
    [Obsolete("Use property 'CommodityCode' instead.", true), NotMapped]
    public virtual string _it_comcode { get; set; }
    [Column("it_supunit"), Display(Name = "Supp. Units"), Range(typeof(Decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal SuppUnits { get; set; }
    [Obsolete("Use property 'SuppUnits' instead.", true), NotMapped]
    public virtual decimal _it_supunit { get; set; }
    [Column("it_cntorig"), Display(Name = "Origin Country")]
    public virtual string OriginCountryCode { get; set; }
    [Obsolete("Use property 'OriginCountryCode' instead.", true), NotMapped]
    public virtual string _it_cntorig { get; set; }
    [Column("it_ntmass"), Display(Name = "Net Mass Per Unit"), Range(typeof(Decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal NetMassPerUnit { get; set; }
    [Obsolete("Use property 'NetMassPerUnit' instead.", true), NotMapped]
    public virtual decimal _it_ntmass { get; set; }
    [Column("it_vattyp"), Display(Name = "VAT Code Type")]
    public virtual string VatTypeCode { get; set; }
    [Obsolete("Use property 'VatTypeCode' instead.", true), NotMapped]
    public virtual string _it_vattyp { get; set; }
    /// <summary>
    /// ForeignMultiply is a plain flag with no validation; nothing in this class uses it in any
    /// calculation.
    /// </summary>
    [Column("it_fcmult"), Display(Name = "F.Multiply")]
    public virtual bool ForeignMultiply { get; set; }
    [Obsolete("Use property 'ForeignMultiply' instead.", true), NotMapped]
    public virtual bool _it_fcmult { get; set; }
    [Column("it_jcstdoc"), Display(Name = "Job")]
    public virtual string JobNumber { get; set; }
    [Obsolete("Use property 'JobNumber' instead.", true), NotMapped]
    public virtual string _it_jcstdoc { get; set; }
    [Column("it_jphase"), Display(Name = "Phase")]
    public virtual string Phase { get; set; }
    [Obsolete("Use property 'Phase' instead.", true), NotMapped]
    public virtual string _it_jphase { get; set; }
    [Column("it_jccode"), Display(Name = "Cost Code")]
    public virtual string CostCode { get; set; }
    [Obsolete("Use property 'CostCode' instead.", true), NotMapped]
    public virtual string _it_jccode { get; set; }
    [Column("it_jline"), Display(Name = "Job Line")]
    public virtual string JobLineNumber { get; set; }
    [Obsolete("Use property 'JobLineNumber' instead.", true), NotMapped]
    public virtual string _it_jline { get; set; }
    [Column("it_btchser"), Display(Name = "Batch/Serial Nos")]
    public virtual string BatchSerialNos { get; set; }
    [Obsolete("Use property 'BatchSerialNos' instead.", true), NotMapped]
    public virtual string _it_btchser { get; set; }
    [Column("it_fromjc"), Display(Name = "From Costing")]
    public virtual bool FromCosting { get; set; }
    [Obsolete("Use property 'FromCosting' instead.", true), NotMapped]
    public virtual bool _it_fromjc { get; set; }
    [Column("it_qtyover"), Display(Name = "Quantity Over"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal QuantityOver { get; set; }
    [Obsolete("Use property 'QuantityOver' instead.", true), NotMapped]
    public virtual decimal _it_qtyover { get; set; }
    [Column("it_qtyorig"), Display(Name = "Original Quantity"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal OriginalQuantity { get; set; }
    [Obsolete("Use property 'OriginalQuantity' instead.", true), NotMapped]
    public virtual decimal _it_qtyorig { get; set; }
    [Column("it_massut"), Display(Name = "Net Mass = Multiply")]
    public virtual bool NetMassEqualsMultiply { get; set; }
    [Obsolete("Use property 'NetMassEqualsMultiply' instead.", true), NotMapped]
    public virtual bool _it_massut { get; set; }
    [Column("it_cwcode"), Display(Name = "Line Warehouse")]
    public virtual string LineWarehouseReference { get; set; }
    [Obsolete("Use property 'LineWarehouseReference' instead.", true), NotMapped]
    public virtual string _it_cwcode { get; set; }
    /// <summary>
    /// BatchSerialCost has the widest range in the class, -999999999999 to 9999999999999.
    /// </summary>
    [Column("it_bscost"), Display(Name = "Batch Serial Cost"), Range(typeof(Decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal BatchSerialCost { get; set; }
    [Obsolete("Use property 'BatchSerialCost' instead.", true), NotMapped]
    public virtual decimal _it_bscost { get; set; }
    [Column("it_worder"), Display(Name = "Works Orders")]
    public virtual bool WorksOrders { get; set; }
    [Obsolete("Use property 'WorksOrders' instead.", true), NotMapped]
    public virtual bool _it_worder { get; set; }
    [Column("it_woref"), Display(Name = "W/Order Reference")]
    public virtual string WorksOrderReference { get; set; }
    [Obsolete("Use property 'WorksOrderReference' instead.", true), NotMapped]
    public virtual string _it_woref { get; set; }
    [Column("it_porder"), Display(Name = "Purchase Orders")]
    public virtual bool PurchaseOrders { get; set; }
    [Obsolete("Use property 'PurchaseOrders' instead.", true), NotMapped]
    public virtual bool _it_porder { get; set; }
    [Column("it_poref"), Display(Name = "P/Order Reference")]
    public virtual string PurchaseOrderReference { get; set; }
    [Obsolete("Use property 'PurchaseOrderReference' instead.", true), NotMapped]
    public virtual string _it_poref { get; set; }
    [Column("it_poline"), Display(Name = "P/Order Line Number"), Range(typeof(Decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal PurchaseOrderLineNumber { get; set; }
    [Obsolete("Use property 'PurchaseOrderLineNumber' instead.", true), NotMapped]
    public virtual decimal _it_poline { get; set; }
    [Column("it_uorder"), Display(Name = "Uncommitted Order")]
    public virtual string UncommittedOrder { get; set; }
    [Obsolete("Use property 'UncommittedOrder' instead.", true), NotMapped]
    public virtual string _it_uorder { get; set; }
    [Column("it_uline"), Display(Name = "Uncommitted Line"), Range(typeof(Decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal UncommittedLine { get; set; }
    [Obsolete("Use property 'UncommittedLine' instead.", true), NotMapped]
    public virtual decimal _it_uline { get; set; }
    [Column("it_pacc"), Display(Name = "Supplier Account")]
    public virtual string PurchaseAccountCode { get; set; }
    [Obsolete("Use property 'PurchaseAccountCode' instead.", true), NotMapped]
    public virtual string _it_pacc { get; set; }
    [Column("it_pprod"), Display(Name = "Supp Product Number")]
    public virtual string SupplierProductNumber { get; set; }
    [Obsolete("Use property 'SupplierProductNumber' instead.", true), NotMapped]
    public virtual string _it_pprod { get; set; }
    [Column("it_pprice"), Display(Name = "Purchase Price"), Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal PurchasePrice { get; set; }
    [Obsolete("Use property 'PurchasePrice' instead.", true), NotMapped]
    public virtual decimal _it_pprice { get; set; }
    [Column("it_pfcurr"), Display(Name = "Purchase F.Currency")]
    public virtual string PurchaseForeignCurrencyCode { get; set; }
    [Obsolete("Use property 'PurchaseForeignCurrencyCode' instead.", true), NotMapped]
    public virtual string _it_pfcurr { get; set; }
    [Column("it_pfcrate"), Display(Name = "Purchase F.Rate"), Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal PurchaseForeignRate { get; set; }
    [Obsolete("Use property 'PurchaseForeignRate' instead.", true), NotMapped]
    public virtual decimal _it_pfcrate { get; set; }
    [Column("it_pdisc"), Display(Name = "Purchase Discount"), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal PurchaseDiscount { get; set; }
    [Obsolete("Use property 'PurchaseDiscount' instead.", true), NotMapped]
    public virtual decimal _it_pdisc { get; set; }
    [Column("it_pqty"), Display(Name = "Qty Made/Received"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal QuantityMadeReceived { get; set; }
    [Obsolete("Use property 'QuantityMadeReceived' instead.", true), NotMapped]
    public virtual decimal _it_pqty { get; set; }
    [Column("it_ponow"), Display(Name = "Raise P.O. Now")]
    public virtual bool RaisePOrderNow { get; set; }
    [Obsolete("Use property 'RaisePOrderNow' instead.", true), NotMapped]
    public virtual bool _it_ponow { get; set; }
    [Column("it_pochg"), Display(Name = "P.O. Changed")]
    public virtual bool POrderChanged { get; set; }
    [Obsolete("Use property 'POrderChanged' instead.", true), NotMapped]
    public virtual bool _it_pochg { get; set; }
    [Column("it_wochg"), Display(Name = "Works Order Changed")]
    public virtual bool WorksOrderChanged { get; set; }
    [Obsolete("Use property 'WorksOrderChanged' instead.", true), NotMapped]
    public virtual bool _it_wochg { get; set; }
    /// <summary>
    /// LineNo is validated from -9999 to 99999; nothing in this class assigns it automatically, so
    /// it stays 0 on a new line until set.
    /// </summary>
    [Column("it_lineno"), Display(Name = "Line no"), Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal LineNo { get; set; }
    [Obsolete("Use property 'LineNo' instead.", true), NotMapped]
    public virtual decimal _it_lineno { get; set; }
    [Column("it_wonow"), Display(Name = "Raise W.O. Now")]
    public virtual bool RaiseWOrderNow { get; set; }
    [Obsolete("Use property 'RaiseWOrderNow' instead.", true), NotMapped]
    public virtual bool _it_wonow { get; set; }
    /// <summary>
    /// The edit time is held as text, separate from the nullable EditDate.
    /// </summary>
    [Column("sq_amtime"), Display(Name = "Edit time")]
    public virtual string EditTime { get; set; }
    [Obsolete("Use property 'EditTime' instead.", true), NotMapped]
    public virtual string _sq_amtime { get; set; }
    [Column("sq_amdate"), Display(Name = "Edit date")]
    public virtual Nullable<DateTime> EditDate { get; set; }
    [Obsolete("Use property 'EditDate' instead.", true), NotMapped]
    public virtual Nullable<DateTime> _sq_amdate { get; set; }
    [Column("sq_amuser"), Display(Name = "editor")]
    public virtual string Editor { get; set; }
    [Obsolete("Use property 'Editor' instead.", true), NotMapped]
    public virtual string _sq_amuser { get; set; }
    [Column("it_fundec"), Display(Name = "Foreign Unit Decimal"), Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal ForeignUnitDecimal { get; set; }
    [Obsolete("Use property 'ForeignUnitDecimal' instead.", true), NotMapped]
    public virtual decimal _it_fundec { get; set; }
    [Column("it_pfundec"), Display(Name = "Supp Foreign Dec."), Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal SupplierForeignDec { get; set; }
    [Obsolete("Use property 'SupplierForeignDec' instead.", true), NotMapped]
    public virtual decimal _it_pfundec { get; set; }
    [Column("it_delad"), Display(Name = "Supp Name")]
    public virtual string SupplierName { get; set; }
    [Obsolete("Use property 'SupplierName' instead.", true), NotMapped]
    public virtual string _it_delad { get; set; }
    [Column("it_delad1"), Display(Name = "Supp Address 1")]
    public virtual string SupplierAddress1 { get; set; }
    [Obsolete("Use property 'SupplierAddress1' instead.", true), NotMapped]
    public virtual string _it_delad1 { get; set; }
    [Column("it_delad2"), Display(Name = "Supp Address 2")]
    public virtual string SupplierAddress2 { get; set; }
    [Obsolete("Use property 'SupplierAddress2' instead.", true), NotMapped]
    public virtual string _it_delad2 { get; set; }
    [Column("it_delad3"), Display(Name = "Supp Address 3")]
    public virtual string SupplierAddress3 { get; set; }
    [Obsolete("Use property 'SupplierAddress3' instead.", true), NotMapped]
    public virtual string _it_delad3 { get; set; }
    [Column("it_delad4"), Display(Name = "Supp Address 4")]
    public virtual string SupplierAddress4 { get; set; }
    [Obsolete("Use property 'SupplierAddress4' instead.", true), NotMapped]
    public virtual string _it_delad4 { get; set; }
    [Column("it_deladpc"), Display(Name = "Supp Post Code")]
    public virtual string SupplierPostCode { get; set; }
    [Obsolete("Use property 'SupplierPostCode' instead.", true), NotMapped]
    public virtual string _it_deladpc { get; set; }
    [Column("it_narr1"), Display(Name = "Supp del instruction 1")]
    public virtual string SupplierDelInstruction1 { get; set; }
    [Obsolete("Use property 'SupplierDelInstruction1' instead.", true), NotMapped]
    public virtual string _it_narr1 { get; set; }
    [Column("it_narr2"), Display(Name = "Supp del instruction 2")]
    public virtual string SupplierDelInstruction2 { get; set; }
    [Obsolete("Use property 'SupplierDelInstruction2' instead.", true), NotMapped]
    public virtual string _it_narr2 { get; set; }
    [Column("it_delware"), Display(Name = "Intended Warehouse")]
    public virtual string IntendedWarehouse { get; set; }
    [Obsolete("Use property 'IntendedWarehouse' instead.", true), NotMapped]
    public virtual string _it_delware { get; set; }
    /// <summary>
    /// These integer link columns default to 0 when not set.
    /// </summary>
    [Column("it_jlineid"), Display(Name = "Job Line ID")]
    public virtual int JobLineId { get; set; }
    [Obsolete("Use property 'JobLineId' instead.", true), NotMapped]
    public virtual int _it_jlineid { get; set; }
    [Column("it_pjcode"), Display(Name = "Purchase Cost Code")]
    public virtual string PurchaseCostCode { get; set; }
    [Obsolete("Use property 'PurchaseCostCode' instead.", true), NotMapped]
    public virtual string _it_pjcode { get; set; }
    [Column("it_pjline"), Display(Name = "Purchase Job Line")]
    public virtual string PurchaseJobLine { get; set; }
    [Obsolete("Use property 'PurchaseJobLine' instead.", true), NotMapped]
    public virtual string _it_pjline { get; set; }
    [Column("it_plineid"), Display(Name = "Purchase Job Line ID")]
    public virtual int PurchaseJobLineId { get; set; }
    [Obsolete("Use property 'PurchaseJobLineId' instead.", true), NotMapped]
    public virtual int _it_plineid { get; set; }
    [Column("it_jwiprid"), Display(Name = "Revenue Line ID")]
    public virtual int RevenueLineId { get; set; }
    [Obsolete("Use property 'RevenueLineId' instead.", true), NotMapped]
    public virtual int _it_jwiprid { get; set; }
    [Column("it_project"), Display(Name = "Nominal Project")]
    public virtual string NominalProjectCode { get; set; }
    [Obsolete("Use property 'NominalProjectCode' instead.", true), NotMapped]
    public virtual string _it_project { get; set; }
    /// <summary>
    /// The department code is stored in the column named it_job, not in the JobNumber column
    /// it_jcstdoc.
    /// </summary>
    [Column("it_job"), Display(Name = "Nominal Department")]
    public virtual string NominalDepartmentCode { get; set; }
    [Obsolete("Use property 'NominalDepartmentCode' instead.", true), NotMapped]
    public virtual string _it_job { get; set; }
    /// <summary>
    /// UniqueAllocationIdentifier starts empty and nothing in this class fills it in, so any value
    /// comes from the caller or the stored row.
    /// </summary>
    [Column("it_uqalloc"), Display(Name = "Unique Allocation Identifier")]
    public virtual string UniqueAllocationIdentifier { get; set; }
    [Obsolete("Use property 'UniqueAllocationIdentifier' instead.", true), NotMapped]
    public virtual string _it_uqalloc { get; set; }
    [Column("it_multsu"), Display(Name = "Multiply Supp. Units by Qty.")]
    public virtual bool MultiplySuppUnitsByQuantity { get; set; }
    [Obsolete("Use property 'MultiplySuppUnitsByQuantity' instead.", true), NotMapped]
    public virtual bool _it_multsu { get; set; }
    [Column("it_rcvat"), Display(Name = "Reverse Charged VAT Value"), Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal ReverseChargedVatValue { get; set; }
    [Obsolete("Use property 'ReverseChargedVatValue' instead.", true), NotMapped]
    public virtual decimal _it_rcvat { get; set; }
    /// <summary>
    /// OriginatingActivityRecord, like the other int link columns, starts at 0 and is copied as a
    /// plain number.
    /// </summary>
    [Column("it_activid"), Display(Name = "Originating Activity Record")]
    public virtual int OriginatingActivityRecord { get; set; }
    [Obsolete("Use property 'OriginatingActivityRecord' instead.", true), NotMapped]
    public virtual int _it_activid { get; set; }
    [Column("it_lc"), Display(Name = "Unit LC for SOP detail line"), Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal UnitLandedCostForSopDetailLine { get; set; }
    [Obsolete("Use property 'UnitLandedCostForSopDetailLine' instead.", true), NotMapped]
    public virtual decimal _it_lc { get; set; }
    [Column("it_servitm"), Display(Name = "Original Serv Contract Item")]
    public virtual int OriginalServContractItem { get; set; }
    [Obsolete("Use property 'OriginalServContractItem' instead.", true), NotMapped]
    public virtual int _it_servitm { get; set; }
    [Column("it_servper"), Display(Name = "Original Serv Contract Period")]
    public virtual int OriginalServContractPeriod { get; set; }
    [Obsolete("Use property 'OriginalServContractPeriod' instead.", true), NotMapped]
    public virtual int _it_servper { get; set; }
    [Column("it_taxpoin"), Display(Name = "Tax Point Date")]
    public virtual Nullable<DateTime> TaxPointDate { get; set; }
    [Obsolete("Use property 'TaxPointDate' instead.", true), NotMapped]
    public virtual Nullable<DateTime> _it_taxpoin { get; set; }
    /// <summary>
    /// Non-nullable, so a line built without defaults holds DateTime.MinValue here;
    /// SetDefaultValues overwrites it with Now.
    /// </summary>
    [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordCreationDate { get; set; }
    [Obsolete("Use property 'RecordCreationDate' instead.", true), NotMapped]
    public virtual DateTime _datecreated { get; set; }
    /// <summary>
    /// Nothing in this class refreshes this stamp on save, since PreSave does not touch it; it
    /// changes only when assigned.
    /// </summary>
    [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    [Obsolete("Use property 'RecordLastModifiedDate' instead.", true), NotMapped]
    public virtual DateTime _datemodified { get; set; }
    /// <summary>
    /// The state column is required as a small integer; RecordStatusType reads and writes it
    /// through the codes 1, 2 and 3.
    /// </summary>
    [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual short RecordStatus { get; set; }
    [Obsolete("Use property 'RecordStatus' instead.", true), NotMapped]
    public virtual short _state { get; set; }

    /// <summary>
    /// Cache and flag pairs behind NominalDepartment and NominalProject; the flag, not a null
    /// check, decides whether a lookup has already happened.
    /// </summary>
    private NominalDepartment __NominalDepartment = null;
    /// <summary>
    /// The fetch flag starts false on every object, including ones Entity Framework builds from
    /// rows, so the first read of NominalDepartment on each loaded line runs its own query.
    /// </summary>
    private bool __FetchedNominalDepartment = false;
    private NominalProject __NominalProject = null;
    /// <summary>
    /// The project flag is independent of the department flag; reading one property never triggers
    /// or marks the other lookup.
    /// </summary>
    private bool __FetchedNominalProject = false;
    /// <summary>
    /// Navigation properties are virtual so Entity Framework can override them in a proxy for lazy
    /// loading; SetDefaultValues sets none of them.
    /// </summary>
    [Display(Name = "Header")]
    public virtual SOPHeader SOPHeader { get; set; }
    [Display(Name = "Sales Code")]
    public virtual SalesCode SalesCode { get; set; }
    [Display(Name = "Country")]
    public virtual ECVATCountry OriginCountry { get; set; }
    [Display(Name = "Commodity")]
    public virtual ECVATCommodity Commodity { get; set; }
    [Display(Name = "Warehouse")]
    public virtual StockWarehouse LineWarehouse { get; set; }
    [Display(Name = "Exchange Rate")]
    public virtual SystemExchangeRate Currency { get; set; }
    /// <summary>
    /// StockItem and StockReference are separate members; Into copies only the StockReference text.
    /// </summary>
    [Display(Name = "Names (Stk)")]
    public virtual StockItem StockItem { get; set; }
    [Display(Name = "Work in Progres")]
    public virtual CostingWorkInProgress CostingWorkInProgress { get; set; }
    
    /// <summary>
    /// Not mapped to a relationship; the department is read from the nominal company reached
    /// through the parent context, and stays null when either that context or its
    /// SalesToNominalCompany is null.
    /// </summary>
    [Display(Name = "Nominal Department"), NotMapped]
    public virtual NominalDepartment NominalDepartment
    {
        // The cast to CompanyDatabase throws InvalidCastException if ParentContext is some other
        // context type, before any lookup starts.
        get
        {
            // The lookup runs once per object: after the first attempt the flag is set even when
            // no department matched, so a later change to NominalDepartmentCode is not picked up
            // by reading this property again.
            if (!__FetchedNominalDepartment && ParentContext != null && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalDepartment == null)
                                {
                                    // The cast is repeated here to reach SalesToNominalCompany;
                                    // the condition above has already shown the context is not
                                    // null.
                                    CompanyDatabase db = (CompanyDatabase)ParentContext;

                                    // The cast of a non-null ParentContext never yields null here,
                                    // so this throw is not reached through the condition above.
                                    if (db == null)
                                        throw new Exception("Unable to obtain parent context");


                                    // The match is on the code held at the moment of the first
                                    // read; FirstOrDefault leaves the cached value null when no
                                    // department has that code.
                                    __NominalDepartment = (NominalDepartment)db.SalesToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == this.NominalDepartmentCode);

                                    // The flag is set only after the query returns. If the query
                                    // throws, it stays false and the next read tries again.
                                    __FetchedNominalDepartment = true;

                                }
                
            // With no context, or no SalesToNominalCompany, this returns null without a lookup and
            // the flag stays false. A later read, once both are available, can still fetch.
            return __NominalDepartment;
        }
        set
        {
            // Assigning the navigation object does not touch a mapped column directly, so the
            // entry is forced to Modified so that the code copied across in PreSave is saved with
            // the next SaveChanges. Entries already Added or Modified are left as they are.
            if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
                ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;

            // Marking the value as fetched stops the getter from overwriting an assigned value,
            // including an assigned null, with a fresh database lookup.
            __FetchedNominalDepartment = true;
            // Example: after NominalDepartment is given a department whose code is "B", PreSave
            // copies "B" into NominalDepartmentCode before the save.
            __NominalDepartment = value;
        }
    }
    
    /// <summary>
    /// Same pattern as NominalDepartment, reading NominalProjects of the same company and matching
    /// on NominalProjectCode.
    /// </summary>
    [Display(Name = "Nominal Project"), NotMapped]
    public virtual NominalProject NominalProject
    {
        // The same cast applies: a context that is not a CompanyDatabase throws
        // InvalidCastException when the getter first runs.
        get
        {
            // As with the department, the project is looked up at most once per object, and a miss
            // is cached as null.
            if (!__FetchedNominalProject && ParentContext != null && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalProject == null)
                                {
                                    CompanyDatabase db = (CompanyDatabase)ParentContext;

                                    if (db == null)
                                        throw new Exception("Unable to obtain parent context");


                                    // FirstOrDefault takes one match; a code that matches nothing
                                    // caches null, and the flag below stops any further lookup.
                                    __NominalProject = (NominalProject)db.SalesToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == this.NominalProjectCode);

                                    // Set only after a query that did not throw, so a failed
                                    // lookup can be retried on the next read.
                                    __FetchedNominalProject = true;

                                }
                
            // Returns the cached project, which may be null for a miss, an assigned null or a
            // missing context.
            return __NominalProject;
        }
        set
        {
            // Forces an Unchanged entry to Modified so that the project code written back in
            // PreSave is saved.
            if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
                ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;

            // As with the department, an assigned null is cached and marked as fetched, which
            // stops the getter from querying again.
            __FetchedNominalProject = true;
            __NominalProject = value;
        }
    }
    /// <summary>
    /// Both job-detail navigations point to CostingJobDetail; Into copies neither object, only the
    /// JobLineId and PurchaseJobLineId integer columns.
    /// </summary>
    [Display(Name = "Job Detail")]
    public virtual CostingJobDetail CostingJobDetail { get; set; }
    [Display(Name = "Job Detail Purchase Job")]
    public virtual CostingJobDetail CostingJobDetailPurchaseJobLineId { get; set; }
    /// <summary>
    /// Derived from RecordStatus and not stored itself.
    /// </summary>
    [NotMapped, Computed]
    public RecordStatusTypes RecordStatusType
    {
        // Reading this never changes RecordStatus, so it can be called freely, for example in a
        // filter over loaded lines.
        get
        {
                                        // The stored state column uses 1 for active, 2 for deleted
                                        // and 3 for transaction; any other number, including 0 on
                                        // an object built without defaults, reads back as
                                        // UnknownType.
                                        short recordStatusActive = 1;
                                        short recordStatusDeleted = 2;
                                        short recordStatusTransaction = 3;

                                        if (RecordStatus == recordStatusActive)
                                            return RecordStatusTypes.Active;
                                        else
                                        if (RecordStatus == recordStatusDeleted)
                                            return RecordStatusTypes.Deleted;
                                        else
                                        if (RecordStatus == recordStatusTransaction)
                                            return RecordStatusTypes.Transaction;
                                            else
                                            return RecordStatusTypes.UnknownType;
        }
        set
        {
                                        // Only Active and Deleted can be written; assigning
                                        // Transaction or UnknownType leaves RecordStatus as it
                                        // was, even though the getter can return Transaction for a
                                        // stored 3.
                                        switch (value)
                                        {    
                                            // Example: assigning Deleted stores 2, and reading
                                            // RecordStatusType back then gives Deleted.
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
        /// Derived from the single-letter Status column and not stored itself.
        /// </summary>
        [Computed, NotMapped]
        [Display(Name = "Status")]
        public SOPTransactionStatusEnums StatusEnum
        {
            // The comparisons use string ==, which is case-sensitive, so a lower-case "a" reads as
            // Unknown, not OrderLine.
            get
            {
            
                    // Only the four codes A, D, E and X are recognised; any other value, including
                    // the empty string set by SetDefaultValues or a null, reads back as Unknown.
                    if (this.Status == "A")
                        return SOPTransactionStatusEnums.OrderLine;
                    else
                    if (this.Status == "D")
                        return SOPTransactionStatusEnums.Deleted;
                    else
                    if (this.Status == "E")
                        return SOPTransactionStatusEnums.Edited;
                    else
                    if (this.Status == "X")
                        return SOPTransactionStatusEnums.Actioned;
                    else

                            return SOPTransactionStatusEnums.Unknown;

            }            
            set 
            { 
            
                    // Setting Unknown, or any value outside the four named cases, leaves Status
                    // unchanged rather than clearing it.
                    switch (value)
                    {
                        // Example: assigning Actioned stores "X", which StatusDisplayText then
                        // reports as "Actioned".
                        case SOPTransactionStatusEnums.OrderLine:
                            Status = "A";
                            break;
                        case SOPTransactionStatusEnums.Deleted:
                            Status = "D";
                            break;
                        case SOPTransactionStatusEnums.Edited:
                            Status = "E";
                            break;
                        case SOPTransactionStatusEnums.Actioned:
                            Status = "X";
                            break;
                    }

            }
        }
    
        [Computed, Display(Name = "Status")]
        public virtual string StatusDisplayText
        {
            // The same case-sensitive == comparisons apply, so "x" gives an empty string, not
            // "Actioned".
            get
            {
            
                    // The text returned here matches the names used by StatusEnum for the same
                    // four codes; an unrecognised or null Status gives an empty string instead of
                    // "Unknown".
                    if (this.Status == "A")
                        return "OrderLine";
                    else
                    if (this.Status == "D")
                        return "Deleted";
                    else
                    if (this.Status == "E")
                        return "Edited";
                    else
                    if (this.Status == "X")
                        return "Actioned";
                    else

                            return "";

            }            
        }
    

    
        }
}
