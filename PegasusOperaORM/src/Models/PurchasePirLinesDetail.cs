/*
 * Maps one row of the pline table to an Entity Framework entity for a PIR line, with default
 * values, a field-by-field copy builder, lazily looked-up related records and letter-code
 * translations. The context-aware constructor can fill defaults and a new record id. Four related
 * records (nominal department, order line, PIR header, nominal project) are found on first read by
 * matching this row's code columns, then cached in private field pairs. PreSave writes the codes
 * of any record that was assigned or loaded back into those columns, so assigning a related object
 * is how its keys reach the row. CopyRecord returns a builder whose include and exclude lists
 * decide which columns Into copies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Maps the class to pline. GetTableName and GetDatabaseTableName return the same literal and
    /// must stay in step with this attribute. The debugger display shows the account, our reference
    /// and invoice line number, the columns that identify a line within its PIR header.
    /// </summary>
    [Table("pline")]
    [DebuggerDisplay("PurchasePirLinesDetail [PurchaseAccountCode={PurchaseAccountCode}, OurReference={OurReference}, LineNumberOfInvoice={LineNumberOfInvoice}]")]
    public class PurchasePirLinesDetail : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name, overriding the base class member. It returns the same
        /// literal as the static GetDatabaseTableName, so callers with or without an instance get
        /// one name.
        /// </summary>
        public override String GetTableName() => "pline";

        #region "Model public retrieval methods"

        /// <summary>
        /// Static form of the table name, for code that holds only the type. It must change
        /// together with the Table attribute and GetTableName.
        /// </summary>
        public static string GetDatabaseTableName() => "pline";

        #endregion

        /// <summary>
        /// Each related record below has a cache field and a Fetched flag. The flag shows that a
        /// lookup already ran or that a value was assigned. A lookup that found nothing therefore
        /// leaves the cache null but is not repeated, and an explicit null assignment is kept
        /// rather than replaced by a query.
        /// </summary>
        private NominalDepartment __NominalDepartment = null;
        /// <summary>
        /// Set true by the NominalDepartment getter after its query, or by its setter. PreSave
        /// copies the department code back only while this is true and the cache is not null.
        /// </summary>
        private bool __FetchedNominalDepartment = false;

        /// <summary>
        /// Order line cache, filled by the POPOrderLine getter or setter. PreSave reads it to
        /// rewrite three key columns of this row.
        /// </summary>
        private POPOrderLine __POPOrderLine = null;
        private bool __FetchedPOPOrderLine = false;

        /// <summary>
        /// Header cache. PreSave copies its account code and our reference over this line's, and
        /// does so after the order line block.
        /// </summary>
        private PurchasePirHeader __PurchasePirHeader = null;
        private bool __FetchedPurchasePirHeader = false;

        /// <summary>
        /// Project cache, handled like the department pair: PreSave copies the project's code into
        /// NominalProjectCode.
        /// </summary>
        private NominalProject __NominalProject = null;
        private bool __FetchedNominalProject = false;

        #region "Constructors"

        /// <summary>
        /// Leaves ParentContext null, every string null, every number zero and RecordStatus 0. On
        /// such a line the POPOrderLine and PurchasePirHeader getters throw when they would need to
        /// query. The NominalDepartment and NominalProject getters return null instead.
        /// </summary>
        public PurchasePirLinesDetail()
        {
        }

        /// <summary>
        /// Stores the context first, then optionally applies defaults and a new RecordId. With both
        /// flags false the line has a context but the same null strings and zero values as the
        /// parameterless constructor.
        /// </summary>
        public PurchasePirLinesDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The lazy getters and AsPurchasePirLinesDetail read this context.
            // AsPurchasePirLinesDetail uses it to create copies through the same database.
            ParentContext = parentContext;
            // Without this step the strings stay null and both required record dates keep
            // DateTime.MinValue.
            if (setDefaultValues)
                SetDefaultValues();
            // Runs after the defaults; SetDefaultValues does not touch RecordId, so the two steps
            // are independent.
            if (setRecordNewId)
                SetNewRecordId();
        }

        #endregion

        #region "Default Settings"

        /// <summary>
        /// Gives every string column an empty string rather than null, and stamps both record
        /// dates. Numeric and bool columns keep their CLR defaults of 0 and false. CreateDate and
        /// AmendedDate, being nullable, stay null. Calling this on an existing line overwrites all
        /// these columns, including keys such as PurchaseAccountCode and OurReference.
        /// </summary>
        public void SetDefaultValues()
        {
            PurchaseAccountCode = "";
            OurReference = "";
            SuppsStockReference = "";
            OurStockReference = "";
            StockDescription = "";
            CurrencyCode = "";
            CtryVatTypeCode = "";
            VatTypeCode = "";
            VatCode = "";
            CommodityCode = "";
            DeliveryTerms = "";
            NatureOfTransaction = "";
            ModeOfTransport = "";
            OriginCountryCode = "";
            CreateTime = "";
            CreateUser = "";
            AmendedTime = "";
            AmendedUser = "";
            Comments = "";
            AnalysisCode = "";
            AnalysisDescription = "";
            CostCentreCode = "";
            CostingDocumentCode = "";
            CostingCode = "";
            CostingPhase = "";
            CostingLine = "";
            GrnReferenceAndLineNumber = "";
            PurchaseOrderReference = "";
            NominalProjectCode = "";
            NominalDepartmentCode = "";
            FixedAssetCode = "";
            FixedAssetSubCode = "";
            FixedAssetDescription = "";
            FixedAssetCategory = "";
            // Both dates carry OperaRequired attributes, so a new line needs them before it can
            // pass validation. Each comes from its own call to the base class Now().
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value that RecordStatusType reads as Active.
            RecordStatus = 1;
        }
        #endregion

        #region "PreSave special fields setup"
        /// <summary>
        /// Writes the key codes of related records into this row's columns. Each block runs only if
        /// the related object was fetched or assigned and is not null, so a relation that was never
        /// touched cannot overwrite codes set directly. The blocks run in order, and both the order
        /// line and the header set PurchaseAccountCode, so the header wins. For example, an order
        /// line with account A and a header with account B leave PurchaseAccountCode as B.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Assigning NominalDepartment is how a new department code reaches
            // NominalDepartmentCode; the setter itself only caches the object.
            if (__FetchedNominalDepartment && __NominalDepartment != null)
            {
                NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
            }

            if (__FetchedPOPOrderLine && __POPOrderLine != null)
            {
                // These are the three columns the POPOrderLine getter matches on, so a fresh
                // instance's getter queries with the same triple. The order line's number goes
                // into LineNumberOfInvoice, not into PurchaseOrderLineNumber.
                PurchaseAccountCode = __POPOrderLine.PurchaseAccountCode;
                PurchaseOrderReference = __POPOrderLine.CommittedPurchaseOrderReference;
                LineNumberOfInvoice = __POPOrderLine.PurchaseOrderLineNumber;
            }

            if (__FetchedPurchasePirHeader && __PurchasePirHeader != null)
            {
                // Overwrites any account code the order line block just set. Together with
                // OurReference, this is the pair the PurchasePirHeader getter queries with.
                PurchaseAccountCode = __PurchasePirHeader.PurchaseAccountCode;
                OurReference = __PurchasePirHeader.OurReference;
            }

            if (__FetchedNominalProject && __NominalProject != null)
            {
                // If a project was only read through the getter, this writes back the same code
                // that was matched, so the column changes only when the cached project was
                // replaced or its code edited.
                NominalProjectCode = __NominalProject.NominalProjectCode;
            }
        }
        #endregion

        #region "Clone Utility"
        /// <summary>
        /// Replaces RecordId with the base class NewId() result. The constructor calls it when
        /// setRecordNewId is true. AsPurchasePirLinesDetail reaches it indirectly through the
        /// context factory it calls with false, true.
        /// </summary>
        public void SetNewRecordId() => RecordId = NewId();

        /// <summary>
        /// Starts a copy builder with this line as the source. Nothing is copied until Into or
        /// AsPurchasePirLinesDetail runs, so the field choices must be made before either.
        /// </summary>
        public PurchasePirLinesDetailCopyRecordRequest CopyRecord() => new PurchasePirLinesDetailCopyRecordRequest(this);

        /// <summary>
        /// Fluent copy builder. Into copies a column only if the column is absent from
        /// ExcludedFields and IncludedFields is either empty or contains it, so exclusion always
        /// wins. Example: WithFields(Price, Quantity).ExceptFields(Quantity) copies only Price, and
        /// ExceptFields(Comments) alone copies every column except Comments.
        /// </summary>
        public class PurchasePirLinesDetailCopyRecordRequest
        {
            /// <summary>
            /// Source line. Its values are read when Into runs, not when the builder is made, so
            /// edits to the source in between are carried over.
            /// </summary>
            private PurchasePirLinesDetail ParentEntity { get; set; }
            private PurchasePirLinesDetail TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list makes every field eligible.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// An empty exclude list rules nothing out.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PurchasePirLinesDetailCopyRecordRequest(PurchasePirLinesDetail entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it:
            /// WithFields(Price).WithFields(Quantity) leaves only Quantity. The required first
            /// parameter means this method can never reset the list to empty.
            /// </summary>
            public PurchasePirLinesDetailCopyRecordRequest WithFields(Fields field,
                params Fields[] fields)
            {
                // ToList builds a new list from the params array and field is then appended. Order
                // has no effect because Into only tests membership. An explicit null array makes
                // ToList throw ArgumentNullException.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-append behaviour as WithFields, applied to the exclude list; the
            /// two lists are independent.
            /// </summary>
            public PurchasePirLinesDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes the selected columns from the source onto template, one block per Fields
            /// member in the enum's order. The template is changed in place and nothing is saved.
            /// RecordId, both record dates, the navigation objects, the virtual key columns and the
            /// private lookup caches have no Fields member, so the template keeps its own values
            /// for all of them.
            /// </summary>
            public void Into(PurchasePirLinesDetail template)
            {
                // Pattern for every block. With no lists set, both tests pass and the value is
                // copied. With IncludedFields holding only Price, the include test fails and this
                // block is skipped.
                if (!ExcludedFields.Contains(Fields.AcquisitionTax) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AcquisitionTax)))
                    template.AcquisitionTax = ParentEntity.AcquisitionTax;

                if (!ExcludedFields.Contains(Fields.AmendedDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendedDate)))
                    template.AmendedDate = ParentEntity.AmendedDate;

                if (!ExcludedFields.Contains(Fields.AmendedTime) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendedTime)))
                    template.AmendedTime = ParentEntity.AmendedTime;

                if (!ExcludedFields.Contains(Fields.AmendedUser) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendedUser)))
                    template.AmendedUser = ParentEntity.AmendedUser;

                if (!ExcludedFields.Contains(Fields.AnalysisCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisCode)))
                    template.AnalysisCode = ParentEntity.AnalysisCode;

                if (!ExcludedFields.Contains(Fields.AnalysisDescription) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisDescription)))
                    template.AnalysisDescription = ParentEntity.AnalysisDescription;

                if (!ExcludedFields.Contains(Fields.Comments) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments)))
                    template.Comments = ParentEntity.Comments;

                if (!ExcludedFields.Contains(Fields.CommodityCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommodityCode)))
                    template.CommodityCode = ParentEntity.CommodityCode;

                if (!ExcludedFields.Contains(Fields.CostCentreCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;

                // CostingBudgetLineId is an int, unlike the decimal line numbers, and is copied
                // like any other value.
                if (!ExcludedFields.Contains(Fields.CostingBudgetLineId) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostingBudgetLineId)))
                    template.CostingBudgetLineId = ParentEntity.CostingBudgetLineId;

                if (!ExcludedFields.Contains(Fields.CostingCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostingCode)))
                    template.CostingCode = ParentEntity.CostingCode;

                if (!ExcludedFields.Contains(Fields.CostingDocumentCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostingDocumentCode)))
                    template.CostingDocumentCode = ParentEntity.CostingDocumentCode;

                if (!ExcludedFields.Contains(Fields.CostingLine) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostingLine)))
                    template.CostingLine = ParentEntity.CostingLine;

                if (!ExcludedFields.Contains(Fields.CostingPhase) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostingPhase)))
                    template.CostingPhase = ParentEntity.CostingPhase;

                // The create and amend stamps are copied like ordinary columns, so a copy carries
                // the source's audit details unless those fields are excluded.
                if (!ExcludedFields.Contains(Fields.CreateDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreateDate)))
                    template.CreateDate = ParentEntity.CreateDate;

                if (!ExcludedFields.Contains(Fields.CreateTime) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreateTime)))
                    template.CreateTime = ParentEntity.CreateTime;

                if (!ExcludedFields.Contains(Fields.CreateUser) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreateUser)))
                    template.CreateUser = ParentEntity.CreateUser;

                if (!ExcludedFields.Contains(Fields.CtryVatTypeCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CtryVatTypeCode)))
                    template.CtryVatTypeCode = ParentEntity.CtryVatTypeCode;

                // Currency code and exchange rate are separate Fields members; copying only one of
                // them can leave the template with a rate from a different currency.
                if (!ExcludedFields.Contains(Fields.CurrencyCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode)))
                    template.CurrencyCode = ParentEntity.CurrencyCode;

                if (!ExcludedFields.Contains(Fields.CurrExchangeRate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrExchangeRate)))
                    template.CurrExchangeRate = ParentEntity.CurrExchangeRate;

                if (!ExcludedFields.Contains(Fields.DeliveryTerms) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryTerms)))
                    template.DeliveryTerms = ParentEntity.DeliveryTerms;

                if (!ExcludedFields.Contains(Fields.Discount) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Discount)))
                    template.Discount = ParentEntity.Discount;

                if (!ExcludedFields.Contains(Fields.DomesticReverseCharge) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DomesticReverseCharge)))
                    template.DomesticReverseCharge = ParentEntity.DomesticReverseCharge;

                if (!ExcludedFields.Contains(Fields.EcAcquisitions) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EcAcquisitions)))
                    template.EcAcquisitions = ParentEntity.EcAcquisitions;

                if (!ExcludedFields.Contains(Fields.FixedAssetCategory) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FixedAssetCategory)))
                    template.FixedAssetCategory = ParentEntity.FixedAssetCategory;

                if (!ExcludedFields.Contains(Fields.FixedAssetCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FixedAssetCode)))
                    template.FixedAssetCode = ParentEntity.FixedAssetCode;

                if (!ExcludedFields.Contains(Fields.FixedAssetDescription) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FixedAssetDescription)))
                    template.FixedAssetDescription = ParentEntity.FixedAssetDescription;

                if (!ExcludedFields.Contains(Fields.FixedAssetSubCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FixedAssetSubCode)))
                    template.FixedAssetSubCode = ParentEntity.FixedAssetSubCode;

                if (!ExcludedFields.Contains(Fields.ForeignBalance) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignBalance)))
                    template.ForeignBalance = ParentEntity.ForeignBalance;

                if (!ExcludedFields.Contains(Fields.ForeignDecimals) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDecimals)))
                    template.ForeignDecimals = ParentEntity.ForeignDecimals;

                if (!ExcludedFields.Contains(Fields.ForeignMultIndicator) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignMultIndicator)))
                    template.ForeignMultIndicator = ParentEntity.ForeignMultIndicator;

                if (!ExcludedFields.Contains(Fields.ForeignSdValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignSdValue)))
                    template.ForeignSdValue = ParentEntity.ForeignSdValue;

                if (!ExcludedFields.Contains(Fields.ForeignValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue)))
                    template.ForeignValue = ParentEntity.ForeignValue;

                if (!ExcludedFields.Contains(Fields.ForeignVatValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignVatValue)))
                    template.ForeignVatValue = ParentEntity.ForeignVatValue;

                if (!ExcludedFields.Contains(Fields.GrnReferenceAndLineNumber) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GrnReferenceAndLineNumber)))
                    template.GrnReferenceAndLineNumber = ParentEntity.GrnReferenceAndLineNumber;

                if (!ExcludedFields.Contains(Fields.InputTax) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InputTax)))
                    template.InputTax = ParentEntity.InputTax;

                // LineNumberOfInvoice is part of the order line match key. Copying it together
                // with PurchaseAccountCode and PurchaseOrderReference lets a fresh copy's getter
                // find the same order line.
                if (!ExcludedFields.Contains(Fields.LineNumberOfInvoice) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineNumberOfInvoice)))
                    template.LineNumberOfInvoice = ParentEntity.LineNumberOfInvoice;

                if (!ExcludedFields.Contains(Fields.LineValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineValue)))
                    template.LineValue = ParentEntity.LineValue;

                if (!ExcludedFields.Contains(Fields.MatchedQuantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MatchedQuantity)))
                    template.MatchedQuantity = ParentEntity.MatchedQuantity;

                if (!ExcludedFields.Contains(Fields.ModeOfTransport) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModeOfTransport)))
                    template.ModeOfTransport = ParentEntity.ModeOfTransport;

                if (!ExcludedFields.Contains(Fields.MultiplyMassByQuantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MultiplyMassByQuantity)))
                    template.MultiplyMassByQuantity = ParentEntity.MultiplyMassByQuantity;

                if (!ExcludedFields.Contains(Fields.MultiplySuppUnitsByQuantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MultiplySuppUnitsByQuantity)))
                    template.MultiplySuppUnitsByQuantity = ParentEntity.MultiplySuppUnitsByQuantity;

                if (!ExcludedFields.Contains(Fields.NatureOfTransaction) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NatureOfTransaction)))
                    template.NatureOfTransaction = ParentEntity.NatureOfTransaction;

                if (!ExcludedFields.Contains(Fields.NetMassInKgs) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetMassInKgs)))
                    template.NetMassInKgs = ParentEntity.NetMassInKgs;

                // A department code copied here is replaced at PreSave if the template already
                // holds a fetched or assigned department object, because PreSave writes that
                // object's code over it.
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode)))
                    template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;

                // NominalProjectCode behaves like the department code: a project object cached on
                // the template wins at PreSave.
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode)))
                    template.NominalProjectCode = ParentEntity.NominalProjectCode;

                if (!ExcludedFields.Contains(Fields.OriginCountryCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginCountryCode)))
                    template.OriginCountryCode = ParentEntity.OriginCountryCode;

                // OurReference is half of the header lookup key, so copying it with
                // PurchaseAccountCode points the copy at the source's header.
                if (!ExcludedFields.Contains(Fields.OurReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OurReference)))
                    template.OurReference = ParentEntity.OurReference;

                if (!ExcludedFields.Contains(Fields.OurStockReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OurStockReference)))
                    template.OurStockReference = ParentEntity.OurStockReference;

                if (!ExcludedFields.Contains(Fields.PostedToLedger) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostedToLedger)))
                    template.PostedToLedger = ParentEntity.PostedToLedger;

                if (!ExcludedFields.Contains(Fields.PostProcessSd) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostProcessSd)))
                    template.PostProcessSd = ParentEntity.PostProcessSd;

                if (!ExcludedFields.Contains(Fields.PreProcessSd) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreProcessSd)))
                    template.PreProcessSd = ParentEntity.PreProcessSd;

                if (!ExcludedFields.Contains(Fields.Price) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Price)))
                    template.Price = ParentEntity.Price;

                // PurchaseAccountCode is part of both the order line and the header lookup keys.
                // PreSave may later overwrite it on the template from a cached header or order
                // line.
                if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode)))
                    template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;

                if (!ExcludedFields.Contains(Fields.PurchaseOrderLineNumber) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderLineNumber)))
                    template.PurchaseOrderLineNumber = ParentEntity.PurchaseOrderLineNumber;

                if (!ExcludedFields.Contains(Fields.PurchaseOrderReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderReference)))
                    template.PurchaseOrderReference = ParentEntity.PurchaseOrderReference;

                if (!ExcludedFields.Contains(Fields.Purchases) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Purchases)))
                    template.Purchases = ParentEntity.Purchases;

                if (!ExcludedFields.Contains(Fields.PvaImport) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PvaImport)))
                    template.PvaImport = ParentEntity.PvaImport;

                if (!ExcludedFields.Contains(Fields.Quantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity)))
                    template.Quantity = ParentEntity.Quantity;

                // RecordStatus is copied too, so a copy of a line with status 2 (Deleted) is also
                // Deleted unless this field is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.ReverseCharge) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReverseCharge)))
                    template.ReverseCharge = ParentEntity.ReverseCharge;

                if (!ExcludedFields.Contains(Fields.SdInclude) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SdInclude)))
                    template.SdInclude = ParentEntity.SdInclude;

                if (!ExcludedFields.Contains(Fields.SdValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SdValue)))
                    template.SdValue = ParentEntity.SdValue;

                if (!ExcludedFields.Contains(Fields.StockDescription) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockDescription)))
                    template.StockDescription = ParentEntity.StockDescription;

                if (!ExcludedFields.Contains(Fields.SuppsStockReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppsStockReference)))
                    template.SuppsStockReference = ParentEntity.SuppsStockReference;

                if (!ExcludedFields.Contains(Fields.SuppUnits) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppUnits)))
                    template.SuppUnits = ParentEntity.SuppUnits;

                if (!ExcludedFields.Contains(Fields.TotalAnalysedVal) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalAnalysedVal)))
                    template.TotalAnalysedVal = ParentEntity.TotalAnalysedVal;

                if (!ExcludedFields.Contains(Fields.TotalAnalysedVat) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalAnalysedVat)))
                    template.TotalAnalysedVat = ParentEntity.TotalAnalysedVat;

                if (!ExcludedFields.Contains(Fields.UpdateBox6OnVatReturn) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateBox6OnVatReturn)))
                    template.UpdateBox6OnVatReturn = ParentEntity.UpdateBox6OnVatReturn;

                // The two settlement-discount VAT values are copied independently; including only
                // one of them leaves the other at the template's value.
                if (!ExcludedFields.Contains(Fields.VatAftSettlementDiscount1) &&
                    (IncludedFields.Count == 0 ||
                     IncludedFields.Contains(Fields.VatAftSettlementDiscount1)))
                    template.VatAftSettlementDiscount1 = ParentEntity.VatAftSettlementDiscount1;

                if (!ExcludedFields.Contains(Fields.VatAftSettlementDiscount2) &&
                    (IncludedFields.Count == 0 ||
                     IncludedFields.Contains(Fields.VatAftSettlementDiscount2)))
                    template.VatAftSettlementDiscount2 = ParentEntity.VatAftSettlementDiscount2;

                if (!ExcludedFields.Contains(Fields.VatCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatCode)))
                    template.VatCode = ParentEntity.VatCode;

                if (!ExcludedFields.Contains(Fields.VatRate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatRate)))
                    template.VatRate = ParentEntity.VatRate;

                if (!ExcludedFields.Contains(Fields.VatTypeCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatTypeCode)))
                    template.VatTypeCode = ParentEntity.VatTypeCode;

                // Last block. Any column added to the class after VatValue needs both a Fields
                // member and a block here, or Into never copies it.
                if (!ExcludedFields.Contains(Fields.VatValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatValue)))
                    template.VatValue = ParentEntity.VatValue;
            }

            /// <summary>
            /// Creates the target and fills it through Into. With a context, the new line comes
            /// from the context's GetNewPurchasePirLinesDetail(false, true) and belongs to the same
            /// database. Without a context it is a bare instance with null strings and no context,
            /// whose POPOrderLine and PurchasePirHeader getters would throw on first read.
            /// </summary>
            public PurchasePirLinesDetail AsPurchasePirLinesDetail()
            {
                var ret = ParentEntity.ParentContext != null
                    ? ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase) ParentEntity.ParentContext)
                    .GetNewPurchasePirLinesDetail(false, true)
                    : new PurchasePirLinesDetail();
                // Into runs after creation, so copied values overwrite whatever the factory set
                // for the same columns. Fields left out keep the factory's values.
                Into(ret);
                return ret;
            }
        }

        /// <summary>
        /// Names each copyable column for WithFields and ExceptFields; there are 75 members. Record
        /// id, record dates and navigation properties are not among them, which is what keeps Into
        /// from copying them.
        /// </summary>
        public enum Fields
        {
            AcquisitionTax,
            AmendedDate,
            AmendedTime,
            AmendedUser,
            AnalysisCode,
            AnalysisDescription,
            Comments,
            CommodityCode,
            CostCentreCode,
            CostingBudgetLineId,
            CostingCode,
            CostingDocumentCode,
            CostingLine,
            CostingPhase,
            CreateDate,
            CreateTime,
            CreateUser,
            CtryVatTypeCode,
            CurrencyCode,
            CurrExchangeRate,
            DeliveryTerms,
            Discount,
            DomesticReverseCharge,
            EcAcquisitions,
            FixedAssetCategory,
            FixedAssetCode,
            FixedAssetDescription,
            FixedAssetSubCode,
            ForeignBalance,
            ForeignDecimals,
            ForeignMultIndicator,
            ForeignSdValue,
            ForeignValue,
            ForeignVatValue,
            GrnReferenceAndLineNumber,
            InputTax,
            LineNumberOfInvoice,
            LineValue,
            MatchedQuantity,
            ModeOfTransport,
            MultiplyMassByQuantity,
            MultiplySuppUnitsByQuantity,
            NatureOfTransaction,
            NetMassInKgs,
            NominalDepartmentCode,
            NominalProjectCode,
            OriginCountryCode,
            OurReference,
            OurStockReference,
            PostedToLedger,
            PostProcessSd,
            PreProcessSd,
            Price,
            PurchaseAccountCode,
            PurchaseOrderLineNumber,
            PurchaseOrderReference,
            Purchases,
            PvaImport,
            Quantity,
            RecordStatus,
            ReverseCharge,
            SdInclude,
            SdValue,
            StockDescription,
            SuppsStockReference,
            SuppUnits,
            TotalAnalysedVal,
            TotalAnalysedVat,
            UpdateBox6OnVatReturn,
            VatAftSettlementDiscount1,
            VatAftSettlementDiscount2,
            VatCode,
            VatRate,
            VatTypeCode,
            VatValue
        }

        #endregion

        #region "ORM Columns Mapping"
        /// <summary>
        /// Part of both lookup keys, for the PurchasePirHeader and POPOrderLine getters. PreSave
        /// overwrites it from either related object, with the header applied last.
        /// </summary>
        [Column("pl_account")]
        [Display(Name = "Supplier's Account")]
        public virtual string PurchaseAccountCode { get; set; } // pl_account

        /// <summary>
        /// Every NotMapped, Obsolete twin that follows a column property carries the raw column
        /// name. The true argument makes any use a compile error that points to the named property.
        /// It holds no data of its own and is not mapped by Entity Framework.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _pl_account { get; set; } // pl_account

        /// <summary>
        /// With PurchaseAccountCode, forms the pair that the PurchasePirHeader getter matches and
        /// that PreSave rewrites from an assigned header.
        /// </summary>
        [Column("pl_trref")]
        [Display(Name = "Our Reference")]
        public virtual string OurReference { get; set; } // pl_trref

        [NotMapped]
        [Obsolete("Use property 'OurReference' instead.", true)]
        public virtual string _pl_trref { get; set; } // pl_trref

        /// <summary>
        /// Validation accepts -999999 through 9999999, so 10000000 fails with the shared message.
        /// This value is also compared with the order line's PurchaseOrderLineNumber in the
        /// POPOrderLine lookup.
        /// </summary>
        [Column("pl_line")]
        [Display(Name = "Line No. of Invoice")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineNumberOfInvoice { get; set; } // pl_line

        [NotMapped]
        [Obsolete("Use property 'LineNumberOfInvoice' instead.", true)]
        public virtual decimal _pl_line { get; set; } // pl_line

        [Column("pl_supref")]
        [Display(Name = "Supp's Stock Ref.")]
        public virtual string SuppsStockReference { get; set; } // pl_supref

        [NotMapped]
        [Obsolete("Use property 'SuppsStockReference' instead.", true)]
        public virtual string _pl_supref { get; set; } // pl_supref

        [Column("pl_cnref")]
        [Display(Name = "Our Stock Reference")]
        public virtual string OurStockReference { get; set; } // pl_cnref

        [NotMapped]
        [Obsolete("Use property 'OurStockReference' instead.", true)]
        public virtual string _pl_cnref { get; set; } // pl_cnref

        [Column("pl_desc")]
        [Display(Name = "Stock Description")]
        public virtual string StockDescription { get; set; } // pl_desc

        [NotMapped]
        [Obsolete("Use property 'StockDescription' instead.", true)]
        public virtual string _pl_desc { get; set; } // pl_desc

        /// <summary>
        /// Range(typeof(decimal), ...) parses both bound strings as decimals, so Quantity must lie
        /// in -99999999 through 999999999. For example, 1000000000 is rejected.
        /// </summary>
        [Column("pl_invqua")]
        [Display(Name = "Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Quantity { get; set; } // pl_invqua

        [NotMapped]
        [Obsolete("Use property 'Quantity' instead.", true)]
        public virtual decimal _pl_invqua { get; set; } // pl_invqua

        /// <summary>
        /// Price allows -999999999 through 9999999999, ten times wider than Quantity at each end.
        /// </summary>
        [Column("pl_invpri")]
        [Display(Name = "Price")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Price { get; set; } // pl_invpri

        [NotMapped]
        [Obsolete("Use property 'Price' instead.", true)]
        public virtual decimal _pl_invpri { get; set; } // pl_invpri

        /// <summary>
        /// Discount accepts -9999 through 99999; a value of 100000 fails validation.
        /// </summary>
        [Column("pl_disc")]
        [Display(Name = "Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Discount { get; set; } // pl_disc

        [NotMapped]
        [Obsolete("Use property 'Discount' instead.", true)]
        public virtual decimal _pl_disc { get; set; } // pl_disc

        [Column("pl_fcurr")]
        [Display(Name = "F.Currency")]
        public virtual string CurrencyCode { get; set; } // pl_fcurr

        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _pl_fcurr { get; set; } // pl_fcurr

        /// <summary>
        /// Exchange rate and the foreign value columns share the bounds -9999999999 through
        /// 99999999999.
        /// </summary>
        [Column("pl_fcrate")]
        [Display(Name = "Curr. Exchange Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrExchangeRate { get; set; } // pl_fcrate

        [NotMapped]
        [Obsolete("Use property 'CurrExchangeRate' instead.", true)]
        public virtual decimal _pl_fcrate { get; set; } // pl_fcrate

        [Column("pl_fcm")]
        [Display(Name = "F.Mult Ind")]
        public virtual bool ForeignMultIndicator { get; set; } // pl_fcm

        [NotMapped]
        [Obsolete("Use property 'ForeignMultIndicator' instead.", true)]
        public virtual bool _pl_fcm { get; set; } // pl_fcm

        /// <summary>
        /// The only range in the class with a zero lower bound: ForeignDecimals must be a whole or
        /// fractional value from 0 through 9.
        /// </summary>
        [Column("pl_fcdec")]
        [Display(Name = "F.Decimals")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignDecimals { get; set; } // pl_fcdec

        [NotMapped]
        [Obsolete("Use property 'ForeignDecimals' instead.", true)]
        public virtual decimal _pl_fcdec { get; set; } // pl_fcdec

        [Column("pl_fcval")]
        [Display(Name = "Foreign Value")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignValue { get; set; } // pl_fcval

        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual decimal _pl_fcval { get; set; } // pl_fcval

        [Column("pl_fcmval")]
        [Display(Name = "Foreign Balance")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignBalance { get; set; } // pl_fcmval

        [NotMapped]
        [Obsolete("Use property 'ForeignBalance' instead.", true)]
        public virtual decimal _pl_fcmval { get; set; } // pl_fcmval

        /// <summary>
        /// Stored as a single letter. CtryVatTypeCodeEnum and CtryVatTypeCodeDisplayText translate
        /// H, N, R and U.
        /// </summary>
        [Column("pl_vatctry")]
        [Display(Name = "Ctry VAT Type")]
        public virtual string CtryVatTypeCode { get; set; } // pl_vatctry

        [NotMapped]
        [Obsolete("Use property 'CtryVatTypeCode' instead.", true)]
        public virtual string _pl_vatctry { get; set; } // pl_vatctry

        /// <summary>
        /// Stored as a single letter. VatTypeCodeEnum and VatTypeCodeDisplayText translate P, N, F,
        /// R and C. N has a different meaning here than in CtryVatTypeCode, because each property
        /// reads only its own column.
        /// </summary>
        [Column("pl_vattype")]
        [Display(Name = "VAT Type Code")]
        public virtual string VatTypeCode { get; set; } // pl_vattype

        [NotMapped]
        [Obsolete("Use property 'VatTypeCode' instead.", true)]
        public virtual string _pl_vattype { get; set; } // pl_vattype

        [Column("pl_anvat")]
        [Display(Name = "VAT Code")]
        public virtual string VatCode { get; set; } // pl_anvat

        [NotMapped]
        [Obsolete("Use property 'VatCode' instead.", true)]
        public virtual string _pl_anvat { get; set; } // pl_anvat

        /// <summary>
        /// VatRate is bounded -9999 through 99999, the same bounds as Discount.
        /// </summary>
        [Column("pl_vatrate")]
        [Display(Name = "VAT Rate")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatRate { get; set; } // pl_vatrate

        [NotMapped]
        [Obsolete("Use property 'VatRate' instead.", true)]
        public virtual decimal _pl_vatrate { get; set; } // pl_vatrate

        [Column("pl_box7")]
        [Display(Name = "Purchases")]
        public virtual bool Purchases { get; set; } // pl_box7

        [NotMapped]
        [Obsolete("Use property 'Purchases' instead.", true)]
        public virtual bool _pl_box7 { get; set; } // pl_box7

        [Column("pl_box9")]
        [Display(Name = "EC Acquisitions")]
        public virtual bool EcAcquisitions { get; set; } // pl_box9

        [NotMapped]
        [Obsolete("Use property 'EcAcquisitions' instead.", true)]
        public virtual bool _pl_box9 { get; set; } // pl_box9

        [Column("pl_box2")]
        [Display(Name = "Acquisition Tax")]
        public virtual bool AcquisitionTax { get; set; } // pl_box2

        [NotMapped]
        [Obsolete("Use property 'AcquisitionTax' instead.", true)]
        public virtual bool _pl_box2 { get; set; } // pl_box2

        [Column("pl_box4")]
        [Display(Name = "Input Tax")]
        public virtual bool InputTax { get; set; } // pl_box4

        [NotMapped]
        [Obsolete("Use property 'InputTax' instead.", true)]
        public virtual bool _pl_box4 { get; set; } // pl_box4

        [Column("pl_ssdpre")]
        [Display(Name = "Pre Process SD")]
        public virtual bool PreProcessSd { get; set; } // pl_ssdpre

        [NotMapped]
        [Obsolete("Use property 'PreProcessSd' instead.", true)]
        public virtual bool _pl_ssdpre { get; set; } // pl_ssdpre

        [Column("pl_ssdpost")]
        [Display(Name = "Post Process SD")]
        public virtual bool PostProcessSd { get; set; } // pl_ssdpost

        [NotMapped]
        [Obsolete("Use property 'PostProcessSd' instead.", true)]
        public virtual bool _pl_ssdpost { get; set; } // pl_ssdpost

        [Column("pl_ssdsupp")]
        [Display(Name = "SD Include")]
        public virtual bool SdInclude { get; set; } // pl_ssdsupp

        [NotMapped]
        [Obsolete("Use property 'SdInclude' instead.", true)]
        public virtual bool _pl_ssdsupp { get; set; } // pl_ssdsupp

        [Column("pl_commod")]
        [Display(Name = "Commodity Code")]
        public virtual string CommodityCode { get; set; } // pl_commod

        [NotMapped]
        [Obsolete("Use property 'CommodityCode' instead.", true)]
        public virtual string _pl_commod { get; set; } // pl_commod

        /// <summary>
        /// Mass, supplementary units and the SD value allow -99999999999 through 999999999999.
        /// </summary>
        [Column("pl_netmass")]
        [Display(Name = "Net Mass in Kgs")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NetMassInKgs { get; set; } // pl_netmass

        [NotMapped]
        [Obsolete("Use property 'NetMassInKgs' instead.", true)]
        public virtual decimal _pl_netmass { get; set; } // pl_netmass

        [Column("pl_suppqty")]
        [Display(Name = "Supp. Units")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SuppUnits { get; set; } // pl_suppqty

        [NotMapped]
        [Obsolete("Use property 'SuppUnits' instead.", true)]
        public virtual decimal _pl_suppqty { get; set; } // pl_suppqty

        [Column("pl_delterm")]
        [Display(Name = "Delivery Terms")]
        public virtual string DeliveryTerms { get; set; } // pl_delterm

        [NotMapped]
        [Obsolete("Use property 'DeliveryTerms' instead.", true)]
        public virtual string _pl_delterm { get; set; } // pl_delterm

        [Column("pl_transac")]
        [Display(Name = "Nature of Transact.")]
        public virtual string NatureOfTransaction { get; set; } // pl_transac

        [NotMapped]
        [Obsolete("Use property 'NatureOfTransaction' instead.", true)]
        public virtual string _pl_transac { get; set; } // pl_transac

        [Column("pl_transpt")]
        [Display(Name = "Mode of Transport")]
        public virtual string ModeOfTransport { get; set; } // pl_transpt

        [NotMapped]
        [Obsolete("Use property 'ModeOfTransport' instead.", true)]
        public virtual string _pl_transpt { get; set; } // pl_transpt

        [Column("pl_ssdval")]
        [Display(Name = "SD Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SdValue { get; set; } // pl_ssdval

        [NotMapped]
        [Obsolete("Use property 'SdValue' instead.", true)]
        public virtual decimal _pl_ssdval { get; set; } // pl_ssdval

        [Column("pl_ssdfval")]
        [Display(Name = "Foreign SD Value")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignSdValue { get; set; } // pl_ssdfval

        [NotMapped]
        [Obsolete("Use property 'ForeignSdValue' instead.", true)]
        public virtual decimal _pl_ssdfval { get; set; } // pl_ssdfval

        [Column("pl_ctryorg")]
        [Display(Name = "Origin Country Code")]
        public virtual string OriginCountryCode { get; set; } // pl_ctryorg

        [NotMapped]
        [Obsolete("Use property 'OriginCountryCode' instead.", true)]
        public virtual string _pl_ctryorg { get; set; } // pl_ctryorg

        /// <summary>
        /// The analysed value and VAT totals use the same twelve-digit bounds as the mass column.
        /// </summary>
        [Column("pl_avalue")]
        [Display(Name = "Total Analysed Val.")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalAnalysedVal { get; set; } // pl_avalue

        [NotMapped]
        [Obsolete("Use property 'TotalAnalysedVal' instead.", true)]
        public virtual decimal _pl_avalue { get; set; } // pl_avalue

        [Column("pl_avat")]
        [Display(Name = "Total Analysed VAT")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalAnalysedVat { get; set; } // pl_avat

        [NotMapped]
        [Obsolete("Use property 'TotalAnalysedVat' instead.", true)]
        public virtual decimal _pl_avat { get; set; } // pl_avat

        /// <summary>
        /// MatchedQuantity has the same bounds as Quantity, -99999999 through 999999999.
        /// </summary>
        [Column("pl_mqty")]
        [Display(Name = "Matched Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MatchedQuantity { get; set; } // pl_mqty

        [NotMapped]
        [Obsolete("Use property 'MatchedQuantity' instead.", true)]
        public virtual decimal _pl_mqty { get; set; } // pl_mqty

        /// <summary>
        /// Nullable, unlike RecordCreationDate, so SetDefaultValues leaves it null. The matching
        /// time and user columns are strings defaulted to empty.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Create Date")]
        public virtual DateTime? CreateDate { get; set; } // sq_crdate

        [NotMapped]
        [Obsolete("Use property 'CreateDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; } // sq_crdate

        [Column("sq_crtime")]
        [Display(Name = "Create Time")]
        public virtual string CreateTime { get; set; } // sq_crtime

        [NotMapped]
        [Obsolete("Use property 'CreateTime' instead.", true)]
        public virtual string _sq_crtime { get; set; } // sq_crtime

        [Column("sq_cruser")]
        [Display(Name = "Create User")]
        public virtual string CreateUser { get; set; } // sq_cruser

        [NotMapped]
        [Obsolete("Use property 'CreateUser' instead.", true)]
        public virtual string _sq_cruser { get; set; } // sq_cruser

        [Column("sq_amdate")]
        [Display(Name = "Amended Date")]
        public virtual DateTime? AmendedDate { get; set; } // sq_amdate

        [NotMapped]
        [Obsolete("Use property 'AmendedDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; } // sq_amdate

        [Column("sq_amtime")]
        [Display(Name = "Amended Time")]
        public virtual string AmendedTime { get; set; } // sq_amtime

        [NotMapped]
        [Obsolete("Use property 'AmendedTime' instead.", true)]
        public virtual string _sq_amtime { get; set; } // sq_amtime

        [Column("sq_amuser")]
        [Display(Name = "Amended User")]
        public virtual string AmendedUser { get; set; } // sq_amuser

        [NotMapped]
        [Obsolete("Use property 'AmendedUser' instead.", true)]
        public virtual string _sq_amuser { get; set; } // sq_amuser

        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; } // sq_memo

        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; } // sq_memo

        /// <summary>
        /// LineValue and VatValue share the bounds -999999999 through 9999999999, the same as
        /// Price.
        /// </summary>
        [Column("pl_trvalue")]
        [Display(Name = "Line Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineValue { get; set; } // pl_trvalue

        [NotMapped]
        [Obsolete("Use property 'LineValue' instead.", true)]
        public virtual decimal _pl_trvalue { get; set; } // pl_trvalue

        [Column("pl_vatval")]
        [Display(Name = "VAT Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatValue { get; set; } // pl_vatval

        [NotMapped]
        [Obsolete("Use property 'VatValue' instead.", true)]
        public virtual decimal _pl_vatval { get; set; } // pl_vatval

        [Column("pl_posted")]
        [Display(Name = "Posted To Ledger")]
        public virtual bool PostedToLedger { get; set; } // pl_posted

        [NotMapped]
        [Obsolete("Use property 'PostedToLedger' instead.", true)]
        public virtual bool _pl_posted { get; set; } // pl_posted

        [Column("pl_fcvat")]
        [Display(Name = "Foreign VAT Value")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignVatValue { get; set; } // pl_fcvat

        [NotMapped]
        [Obsolete("Use property 'ForeignVatValue' instead.", true)]
        public virtual decimal _pl_fcvat { get; set; } // pl_fcvat

        [Column("pl_ancode")]
        [Display(Name = "Analysis Code")]
        public virtual string AnalysisCode { get; set; } // pl_ancode

        [NotMapped]
        [Obsolete("Use property 'AnalysisCode' instead.", true)]
        public virtual string _pl_ancode { get; set; } // pl_ancode

        [Column("pl_andesc")]
        [Display(Name = "Analysis Description")]
        public virtual string AnalysisDescription { get; set; } // pl_andesc

        [NotMapped]
        [Obsolete("Use property 'AnalysisDescription' instead.", true)]
        public virtual string _pl_andesc { get; set; } // pl_andesc

        [Column("pl_nacntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; } // pl_nacntr

        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _pl_nacntr { get; set; } // pl_nacntr

        [Column("pl_jcstdoc")]
        [Display(Name = "Costing Doc.")]
        public virtual string CostingDocumentCode { get; set; } // pl_jcstdoc

        [NotMapped]
        [Obsolete("Use property 'CostingDocumentCode' instead.", true)]
        public virtual string _pl_jcstdoc { get; set; } // pl_jcstdoc

        [Column("pl_jccode")]
        [Display(Name = "Costing Code")]
        public virtual string CostingCode { get; set; } // pl_jccode

        [NotMapped]
        [Obsolete("Use property 'CostingCode' instead.", true)]
        public virtual string _pl_jccode { get; set; } // pl_jccode

        [Column("pl_jphase")]
        [Display(Name = "Costing Phase")]
        public virtual string CostingPhase { get; set; } // pl_jphase

        [NotMapped]
        [Obsolete("Use property 'CostingPhase' instead.", true)]
        public virtual string _pl_jphase { get; set; } // pl_jphase

        [Column("pl_jline")]
        [Display(Name = "Costing Line")]
        public virtual string CostingLine { get; set; } // pl_jline

        [NotMapped]
        [Obsolete("Use property 'CostingLine' instead.", true)]
        public virtual string _pl_jline { get; set; } // pl_jline

        [Column("pl_grnref")]
        [Display(Name = "GRN Ref + Line No.")]
        public virtual string GrnReferenceAndLineNumber { get; set; } // pl_grnref

        [NotMapped]
        [Obsolete("Use property 'GrnReferenceAndLineNumber' instead.", true)]
        public virtual string _pl_grnref { get; set; } // pl_grnref

        [Column("pl_dcref")]
        [Display(Name = "Purchase Order Ref")]
        public virtual string PurchaseOrderReference { get; set; } // pl_dcref

        [NotMapped]
        [Obsolete("Use property 'PurchaseOrderReference' instead.", true)]
        public virtual string _pl_dcref { get; set; } // pl_dcref

        /// <summary>
        /// Not part of the order line lookup; that query compares the order line's
        /// PurchaseOrderLineNumber with LineNumberOfInvoice instead. Bounds match
        /// LineNumberOfInvoice.
        /// </summary>
        [Column("pl_dcline")]
        [Display(Name = "Purchase Order Line")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PurchaseOrderLineNumber { get; set; } // pl_dcline

        [NotMapped]
        [Obsolete("Use property 'PurchaseOrderLineNumber' instead.", true)]
        public virtual decimal _pl_dcline { get; set; } // pl_dcline

        [Column("pl_multnm")]
        [Display(Name = "Multiply Mass by Qty")]
        public virtual bool MultiplyMassByQuantity { get; set; } // pl_multnm

        [NotMapped]
        [Obsolete("Use property 'MultiplyMassByQuantity' instead.", true)]
        public virtual bool _pl_multnm { get; set; } // pl_multnm

        /// <summary>
        /// An int with no Range attribute, so only the int type limits it.
        /// </summary>
        [Column("pl_jlineid")]
        [Display(Name = "Costing Budget Line ID")]
        public virtual int CostingBudgetLineId { get; set; } // pl_jlineid

        [NotMapped]
        [Obsolete("Use property 'CostingBudgetLineId' instead.", true)]
        public virtual int _pl_jlineid { get; set; } // pl_jlineid

        /// <summary>
        /// The NominalProject getter compares this with the codes of projects in the context's
        /// PurchaseToNominalCompany, and PreSave rewrites it from an assigned project.
        /// </summary>
        [Column("pl_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode { get; set; } // pl_project

        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _pl_project { get; set; } // pl_project

        /// <summary>
        /// The NominalDepartment getter matches departments on this value, and PreSave rewrites it
        /// from an assigned department.
        /// </summary>
        [Column("pl_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode { get; set; } // pl_job

        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _pl_job { get; set; } // pl_job

        [Column("pl_multsu")]
        [Display(Name = "Multiply Supp. Units by Qty.")]
        public virtual bool MultiplySuppUnitsByQuantity { get; set; } // pl_multsu

        [NotMapped]
        [Obsolete("Use property 'MultiplySuppUnitsByQuantity' instead.", true)]
        public virtual bool _pl_multsu { get; set; } // pl_multsu

        [Column("pl_box1")]
        [Display(Name = "Reverse Charge")]
        public virtual bool ReverseCharge { get; set; } // pl_box1

        [NotMapped]
        [Obsolete("Use property 'ReverseCharge' instead.", true)]
        public virtual bool _pl_box1 { get; set; } // pl_box1

        [Column("pl_fasset")]
        [Display(Name = "Fixed Asset Code")]
        public virtual string FixedAssetCode { get; set; } // pl_fasset

        [NotMapped]
        [Obsolete("Use property 'FixedAssetCode' instead.", true)]
        public virtual string _pl_fasset { get; set; } // pl_fasset

        [Column("pl_fasub")]
        [Display(Name = "Fixed Asset Sub Code")]
        public virtual string FixedAssetSubCode { get; set; } // pl_fasub

        [NotMapped]
        [Obsolete("Use property 'FixedAssetSubCode' instead.", true)]
        public virtual string _pl_fasub { get; set; } // pl_fasub

        [Column("pl_fadesc")]
        [Display(Name = "Fixed Asset Description")]
        public virtual string FixedAssetDescription { get; set; } // pl_fadesc

        [NotMapped]
        [Obsolete("Use property 'FixedAssetDescription' instead.", true)]
        public virtual string _pl_fadesc { get; set; } // pl_fadesc

        [Column("pl_facatg")]
        [Display(Name = "Fixed Asset Category")]
        public virtual string FixedAssetCategory { get; set; } // pl_facatg

        [NotMapped]
        [Obsolete("Use property 'FixedAssetCategory' instead.", true)]
        public virtual string _pl_facatg { get; set; } // pl_facatg

        [Column("pl_box6")]
        [Display(Name = "Update box 6 on VAT Return")]
        public virtual bool UpdateBox6OnVatReturn { get; set; } // pl_box6

        [NotMapped]
        [Obsolete("Use property 'UpdateBox6OnVatReturn' instead.", true)]
        public virtual bool _pl_box6 { get; set; } // pl_box6

        /// <summary>
        /// The widest bounds in the class: -999999999999 through 9999999999999, shared by both
        /// settlement-discount VAT columns.
        /// </summary>
        [Column("pl_vatset1")]
        [Display(Name = "VAT Aft. Sett. Disc. 1")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatAftSettlementDiscount1 { get; set; } // pl_vatset1

        [NotMapped]
        [Obsolete("Use property 'VatAftSettlementDiscount1' instead.", true)]
        public virtual decimal _pl_vatset1 { get; set; } // pl_vatset1

        [Column("pl_vatset2")]
        [Display(Name = "VAT Aft. Sett. Disc. 2")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatAftSettlementDiscount2 { get; set; } // pl_vatset2

        [NotMapped]
        [Obsolete("Use property 'VatAftSettlementDiscount2' instead.", true)]
        public virtual decimal _pl_vatset2 { get; set; } // pl_vatset2

        [Column("pl_domrc")]
        [Display(Name = "Domestic RC")]
        public virtual bool DomesticReverseCharge { get; set; } // pl_domrc

        [NotMapped]
        [Obsolete("Use property 'DomesticReverseCharge' instead.", true)]
        public virtual bool _pl_domrc { get; set; } // pl_domrc

        [Column("pl_pvaimp")]
        [Display(Name = "PVA import")]
        public virtual bool PvaImport { get; set; } // pl_pvaimp

        [NotMapped]
        [Obsolete("Use property 'PvaImport' instead.", true)]
        public virtual bool _pl_pvaimp { get; set; } // pl_pvaimp

        /// <summary>
        /// OperaRequired marks the date as mandatory. SetDefaultValues supplies it; the
        /// parameterless constructor leaves DateTime.MinValue.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; } // datecreated

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; } // datecreated

        /// <summary>
        /// Also stamped by SetDefaultValues. Nothing in this class updates it when the row changes
        /// later.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; } // datemodified

        /// <summary>
        /// Small-integer status. RecordStatusType reads 1, 2 and 3; SetDefaultValues writes 1, and
        /// a line built without defaults holds 0.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; } // state

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; } // state

        #region Foreign Keys

        /// <summary>
        /// Plain auto-properties. Unlike the properties further down, they have no cache flag, no
        /// lazy query and no PreSave handling in this class.
        /// </summary>
        [Display(Name = "Supply Code")]
        public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }

        [Display(Name = "Exchange Rate")]
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }

        /// <summary>
        /// NotMapped, so the change tracker ignores it. The department is found by code in the
        /// context's PurchaseToNominalCompany rather than through a mapped relationship.
        /// </summary>
        [NotMapped]
        [Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            get
            {
                // Queries at most once, and only when a context exists and exposes
                // PurchaseToNominalCompany; otherwise it returns the cache, which is null if
                // nothing was assigned. The flag is set even when nothing matches. A missing code
                // therefore returns null on later reads without a new query, and later edits to
                // NominalDepartmentCode are not seen.
                if (!__FetchedNominalDepartment && ParentContext != null &&
                    ((CompanyDatabase) ParentContext).PurchaseToNominalCompany != null && __NominalDepartment == null)
                {
                    // The earlier condition already guarantees a non-null context, so this cast
                    // cannot yield null here.
                    var context = (CompanyDatabase) ParentContext;
                    if (context == null)
                        throw new Exception("Unable to obtain parent context");

                    // FirstOrDefault returns the first match or null. Without an ordering, the
                    // choice among several departments with the same code is up to the query.
                    __NominalDepartment = context.PurchaseToNominalCompany.NominalDepartments.FirstOrDefault(
                        p =>
                            p.NominalDepartmentCode == NominalDepartmentCode);
                    __FetchedNominalDepartment = true;
                }

                return __NominalDepartment;
            }
            set
            {
                // The property is NotMapped, so assigning it would go unnoticed by the change
                // tracker. An Unchanged entry is promoted to Modified so the row counts as
                // changed, while Added or Modified entries are left alone.
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                    ParentContext.Entry(this).State = EntityState.Modified;
                // Assigning null also sets the flag. The getter then returns null without
                // querying, and PreSave leaves NominalDepartmentCode untouched.
                __FetchedNominalDepartment = true;
                __NominalDepartment = value;
            }
        }

        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; }

        [Display(Name = "Job Header")]
        public virtual CostingJobHeader CostingJobHeader { get; set; }

        [Display(Name = "Job Detail")]
        public virtual CostingJobDetail CostingJobDetail { get; set; }

        #endregion

        #region Virtual Foreign Keys

        /// <summary>
        /// When this nullable key has a value, the POPOrderLine getter skips its query and returns
        /// only what is cached.
        /// </summary>
        [Column("_fk_company_pline_doline_poporderline_id")]
        [Display(Name = "Foreign key field for doline to pline - POPOrderLine to PurchasePirLinesDetails")]
        public virtual int? _VirtualForeignKeyForfkcompanyplinedolinepoporderlineid { get; set; }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyplinedolinepoporderlineid' instead.", true)]
        public virtual int? __fk_company_pline_doline_poporderline_id { get; set; }

        /// <summary>
        /// Unlike the department and project properties, this one is not NotMapped, and its setter
        /// does not promote the entry to Modified.
        /// </summary>
        [Display(Name = "Order Line")]
        public virtual POPOrderLine POPOrderLine
        {
            get
            {
                // Three conditions gate the query: not fetched yet, no virtual key value, and
                // nothing cached. If any one fails, the cache is returned as it is, which is null
                // when the virtual key is set and nothing was assigned.
                if (!__FetchedPOPOrderLine &&
                    !_VirtualForeignKeyForfkcompanyplinedolinepoporderlineid.HasValue &&
                    __POPOrderLine == null)
                {
                    // A null ParentContext casts to null and reaches the exception below. A
                    // context of some other type makes the cast throw InvalidCastException
                    // instead.
                    var context = (CompanyDatabase) ParentContext;
                    if (context == null)
                        throw new Exception("Unable to obtain parent context");

                    // Matches on account, committed order reference and line number, the same
                    // triple PreSave writes back. With no match, the cache stays null but is
                    // marked fetched. With several matches, FirstOrDefault takes whichever the
                    // query returns first.
                    __POPOrderLine = context.POPOrderLines.FirstOrDefault(p =>
                        p.PurchaseAccountCode == PurchaseAccountCode &&
                        p.CommittedPurchaseOrderReference == PurchaseOrderReference &&
                        p.PurchaseOrderLineNumber == LineNumberOfInvoice);
                    __FetchedPOPOrderLine = true;
                }

                return __POPOrderLine;
            }
            set
            {
                // Marks the relation as settled even for null, so the getter will not query
                // afterwards and PreSave copies keys only from a non-null value.
                __FetchedPOPOrderLine = true;
                __POPOrderLine = value;
            }
        }

        /// <summary>
        /// The header counterpart of the order line key: when not null, the PurchasePirHeader
        /// getter does not query.
        /// </summary>
        [Column("_fk_company_pline_phead_purchasepirheader_ph_trref")]
        [Display(Name = "Foreign key field for phead to pline - PurchasePirHeader to PurchasePirLinesDetails")]
        public virtual string _VirtualForeignKeyForfkcompanyplinepheadpurchasepirheaderphtrref { get; set; }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyplinepheadpurchasepirheaderphtrref' instead.", true)]
        public virtual string __fk_company_pline_phead_purchasepirheader_ph_trref { get; set; }

        [Display(Name = "PIR Header")]
        public virtual PurchasePirHeader PurchasePirHeader
        {
            get
            {
                // Same gating as POPOrderLine, but checks the string key for null instead of
                // calling HasValue.
                if (!__FetchedPurchasePirHeader && _VirtualForeignKeyForfkcompanyplinepheadpurchasepirheaderphtrref == null &&
                    __PurchasePirHeader == null)
                {
                    // As in the order line getter, a missing context leads to the exception and a
                    // context of another type fails in the cast.
                    var context = (CompanyDatabase) ParentContext;
                    if (context == null)
                        throw new Exception("Unable to obtain parent context");

                    // Finds the header by the account and reference pair. If several match, the
                    // first the query returns is used; if none match, null is cached as fetched.
                    __PurchasePirHeader = context.PurchasePirHeaders.FirstOrDefault(p => 
                        p.PurchaseAccountCode == PurchaseAccountCode &&
                        p.OurReference == OurReference);
                    __FetchedPurchasePirHeader = true;
                }

                return __PurchasePirHeader;
            }
            set
            {
                // Assigning a header here is how its account and reference reach this row, through
                // PreSave.
                __FetchedPurchasePirHeader = true;
                __PurchasePirHeader = value;
            }
        }

        #endregion

        /// <summary>
        /// Mirrors NominalDepartment: it is NotMapped, looked up through PurchaseToNominalCompany,
        /// and its setter promotes an Unchanged entry to Modified.
        /// </summary>
        [NotMapped]
        [Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            get
            {
                // Needs both a context and PurchaseToNominalCompany; without either it returns the
                // cache without querying and leaves the flag false, so a later read with a context
                // can still query.
                if (!__FetchedNominalProject && ParentContext != null &&
                    ((CompanyDatabase) ParentContext).PurchaseToNominalCompany != null && __NominalProject == null)
                {
                    var context = (CompanyDatabase) ParentContext;
                    if (context == null)
                        throw new Exception("Unable to obtain parent context");

                    // Matches on NominalProjectCode. As with departments, a miss is cached as null
                    // and not retried.
                    __NominalProject = context.PurchaseToNominalCompany.NominalProjects.FirstOrDefault(
                        p =>
                            p.NominalProjectCode == NominalProjectCode);
                    __FetchedNominalProject = true;
                }

                return __NominalProject;
            }
            set
            {
                // Only an Unchanged entry is promoted to Modified; the flag and value are set
                // whether or not a context exists.
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                    ParentContext.Entry(this).State = EntityState.Modified;
                __FetchedNominalProject = true;
                __NominalProject = value;
            }
        }

        #region "Static/Enumerated Fields"

        /// <summary>
        /// Translates the short RecordStatus into RecordStatusTypes. Reading maps 1, 2 and 3 to
        /// Active, Deleted and Transaction. Any other value, such as the 0 of a line built without
        /// defaults, reads as UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var activeValue = (short) 1;
                var deletedValue = (short) 2;
                var transactionValue = (short) 3;
                if (RecordStatus == activeValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
            // RecordStatus as it was, so status 3 can be read through this property but not set.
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
        /// Case-sensitive translation from letter to enum: H gives Home, while a lowercase letter
        /// or any code other than H, N, R or U gives Unknown.
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Ctry VAT Type")]
        public PurchasePirLinesDetailCtryVatTypeCodeEnums CtryVatTypeCodeEnum
        {
            get
            {
                if (CtryVatTypeCode == "H")
                    return PurchasePirLinesDetailCtryVatTypeCodeEnums.Home;
                if (CtryVatTypeCode == "N")
                    return PurchasePirLinesDetailCtryVatTypeCodeEnums.NonEC;
                if (CtryVatTypeCode == "R")
                    return PurchasePirLinesDetailCtryVatTypeCodeEnums.RegisteredEC;
                if (CtryVatTypeCode == "U")
                    return PurchasePirLinesDetailCtryVatTypeCodeEnums.UnregisteredEC;
                return PurchasePirLinesDetailCtryVatTypeCodeEnums.Unknown;
            }
            // Unknown has no case, so assigning it leaves CtryVatTypeCode unchanged. The other
            // four members write the letters the getter reads back.
            set
            {
                switch (value)
                {
                    case PurchasePirLinesDetailCtryVatTypeCodeEnums.Home:
                        CtryVatTypeCode = "H";
                        break;

                    case PurchasePirLinesDetailCtryVatTypeCodeEnums.NonEC:
                        CtryVatTypeCode = "N";
                        break;

                    case PurchasePirLinesDetailCtryVatTypeCodeEnums.RegisteredEC:
                        CtryVatTypeCode = "R";
                        break;

                    case PurchasePirLinesDetailCtryVatTypeCodeEnums.UnregisteredEC:
                        CtryVatTypeCode = "U";
                        break;
                }
            }
        }

        /// <summary>
        /// Display names for the same four letters; any other code returns an empty string. It has
        /// no setter, so it cannot be used to change the code.
        /// </summary>
        [Computed]
        [Display(Name = "Ctry VAT Type")]
        public virtual string CtryVatTypeCodeDisplayText
        {
            get
            {
                if (CtryVatTypeCode == "H")
                    return "Home";
                if (CtryVatTypeCode == "N")
                    return "Non EC";
                if (CtryVatTypeCode == "R")
                    return "Registered EC";
                if (CtryVatTypeCode == "U")
                    return "Unregistered EC";
                return "";
            }
        }


        /// <summary>
        /// Translates the VAT type letter: P, N, F, R and C map to the five named members, and
        /// anything else maps to Unknown.
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "VAT Type Code")]
        public PurchasePirLinesDetailVatTypeCodeEnums VatTypeCodeEnum
        {
            get
            {
                if (VatTypeCode == "P")
                    return PurchasePirLinesDetailVatTypeCodeEnums.Purchase;
                if (VatTypeCode == "N")
                    return PurchasePirLinesDetailVatTypeCodeEnums.BeyondScopeOfVAT;
                if (VatTypeCode == "F")
                    return PurchasePirLinesDetailVatTypeCodeEnums.PurchaseUnregisteredSupplier;
                if (VatTypeCode == "R")
                    return PurchasePirLinesDetailVatTypeCodeEnums.ReverseChargePurchase;
                if (VatTypeCode == "C")
                    return PurchasePirLinesDetailVatTypeCodeEnums.ReverseChargeService;
                return PurchasePirLinesDetailVatTypeCodeEnums.Unknown;
            }
            // As with the country type, assigning Unknown writes nothing and leaves VatTypeCode
            // unchanged.
            set
            {
                switch (value)
                {
                    case PurchasePirLinesDetailVatTypeCodeEnums.Purchase:
                        VatTypeCode = "P";
                        break;

                    case PurchasePirLinesDetailVatTypeCodeEnums.BeyondScopeOfVAT:
                        VatTypeCode = "N";
                        break;

                    case PurchasePirLinesDetailVatTypeCodeEnums.PurchaseUnregisteredSupplier:
                        VatTypeCode = "F";
                        break;

                    case PurchasePirLinesDetailVatTypeCodeEnums.ReverseChargePurchase:
                        VatTypeCode = "R";
                        break;

                    case PurchasePirLinesDetailVatTypeCodeEnums.ReverseChargeService:
                        VatTypeCode = "C";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only display text for the five VAT type letters; an unrecognised code yields an
        /// empty string.
        /// </summary>
        [Computed]
        [Display(Name = "VAT Type Code")]
        public virtual string VatTypeCodeDisplayText
        {
            get
            {
                if (VatTypeCode == "P")
                    return "Purchase";
                if (VatTypeCode == "N")
                    return "Beyond the Scope of VAT";
                if (VatTypeCode == "F")
                    return "Purchase – Unregistered EC Supplier";
                if (VatTypeCode == "R")
                    return "Reverse Charge Purchase for Goods";
                if (VatTypeCode == "C")
                    return "Reverse Charge Service – Non EC";
                return "";
            }
        }

        #endregion

        #endregion

    }
}
