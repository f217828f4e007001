/*
 * Maps one row of the zvtran table to an entity whose properties hold VAT transaction data, linked
 * to a parent CompanyDatabase context. A new record comes from one of two places. The
 * context-aware constructor attaches the context and can call SetDefaultValues and SetNewRecordId.
 * The nested copy request transfers a chosen subset of the 69 Fields members from one record into
 * another. Purchase and sales account links are looked up lazily from the context, keyed by
 * AccountCode and Source, and cached in private fields; PreSave writes a cached account's code and
 * source letter back onto the record. Computed properties translate the letter and number codes in
 * RecordStatus, Source, Type and SettlementDiscountVatAdjustment into enums and display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
   /// <summary>
   /// SystemVatTransaction table
   /// </summary>
   [Table("zvtran")]
   
   [DebuggerDisplay("SystemVatTransaction [Source={Source}, AccountCode={AccountCode}, Reference={Reference}]")]
   public class SystemVatTransaction : CoreModelClass
   {
      /// <summary>
      /// Returns the same name as the Table attribute on the class, so callers working through the
      /// CoreModelClass type get this model's table without reflection. The literal is repeated
      /// rather than shared, so renaming the table means changing the attribute, this override and
      /// the static method below together.
      /// </summary>
      public override string GetTableName() => "zvtran";

      /// <summary>
      /// Static counterpart of GetTableName for callers that have no instance at hand. It returns
      /// the same literal, so both methods and the Table attribute must stay in step.
      /// </summary>
      public static string GetDatabaseTableName() => "zvtran";

      /// Constructor(s)

      /// <summary>
      /// Parameterless constructor - used to create a new EF proxy object
      /// </summary>
      public SystemVatTransaction() {}

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="parentContext">The parent database context that the model instance is linked to</param>
      /// <param name="setDefaultValues">Initialise properties to default values</param>
      /// <param name="setRecordNewId">Initialise new record id value</param>
      public SystemVatTransaction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
      {
         // The context is stored before either optional step runs, so the instance is linked even
         // when both flags are false. The lazy PurchaseAccounts and SalesAccounts getters and the
         // copy request's AsSystemVatTransaction all read ParentContext, and the getters throw
         // when it is null and a lookup is needed.
         this.ParentContext = parentContext;

         // With setDefaultValues false, every string property stays null, the two required dates
         // stay at DateTime's default and RecordStatus stays 0, which RecordStatusType reads as
         // UnknownType. A caller passing false therefore has to fill Source, RecordCreationDate,
         // RecordLastModifiedDate and RecordStatus itself, since those carry OperaRequired
         // attributes.
         if (setDefaultValues)
            this.SetDefaultValues();
         // This flag is independent of the first one: a caller can ask for defaults without an id,
         // or an id without defaults. When it is false, RecordId is not touched here and
         // SetNewRecordId can be called later.
         if (setRecordNewId)
            this.SetNewRecordId();
      }

      /// <summary>
      /// Set intial values for properties and virtual foreign key fields with values from any mapped LinkedDatabaseFields attributes
      /// </summary>
      public void SetDefaultValues()
      {
         // Every string column gets an empty string rather than null, so code reading these values
         // after construction need not null-check them. With Source left at the empty string,
         // neither the purchase lookup, which needs "P", nor the sales lookup, which needs "S",
         // can match any account row until Source is set.
         this.Source = "";
         this.AccountCode = "";
         this.LedgerAccountCode = "";
         this.Reference = "";
         this.Type = "";
         this.VatRegistrationCountryPreference = "";
         this.VatRegistration = "";
         this.DestinationCountryCode = "";
         this.CurrencyCode = "";
         this.VatCountryTypeCode = "";
         this.VatCodeType = "";
         this.VatCode = "";
         this.OriginCountryCode = "";
         this.CommodityCode = "";
         this.DeliveryTerms = "";
         this.NatureOfTransaction = "";
         this.ModeOfTransport = "";
         this.NatureOfTransaction2ndCode = "";
         this.Memo = "";
         // Both stamps come from the inherited Now helper. Nothing in this class updates
         // RecordLastModifiedDate afterwards; PreSave only touches AccountCode and Source.
         this.RecordCreationDate = Now();
         this.RecordLastModifiedDate = Now();

         // 1 is the code RecordStatusType reads as Active. Decimals, booleans and the nullable
         // dates are not set here and keep their CLR defaults of 0, false and null.
         // SettlementDiscountVatAdjustment therefore starts at 0, which
         // SettlementDiscountVatAdjustmentEnum reads as NoAdjustment.
         this.RecordStatus = 1;
      }

      /// <summary>
      /// Copies AccountCode and Source from whichever linked account has been looked up or
      /// assigned; a record whose account properties were never read or set is left unchanged,
      /// because each branch first checks its fetched flag. The purchase branch runs first, so when
      /// both accounts are cached and non-null the sales branch wins: AccountCode ends as the sales
      /// code and Source ends as "S". A cached null, as left by a lookup that found no row, changes
      /// nothing.
      /// </summary>
      internal override void PreSave(CoreContext context)
      {
         // a/c is key to purchase or sales account so update when record edited
         if (this.__FetchedPurchaseAccounts && this.__PurchaseAccounts != null)
         {
            // The cached account takes priority over a later edit of AccountCode. Example:
            // PurchaseAccounts is read while AccountCode is "A1", which caches that account, and
            // then AccountCode is set to "B2"; this line puts "A1" back, because the getter never
            // queries again once the fetched flag is true.
            this.AccountCode = this.__PurchaseAccounts.PurchaseAccountCode;
            // The purchase lookup only matches while Source is "P", so forcing the letter keeps
            // SourceEnum, SourceDisplayText and any later lookup on a copy of this record
            // consistent with the account just written.
            this.Source = "P";
         }
         if (this.__FetchedSalesAccounts && this.__SalesAccounts != null)
         {
            // Runs after the purchase branch and overwrites its result when both are cached. As
            // with purchases, an AccountCode edited after the sales account was cached is replaced
            // by the cached SalesAccountCode.
            this.AccountCode = this.__SalesAccounts.SalesAccountCode;
            // "S" is the only Source letter the sales lookup accepts and the one SourceEnum reads
            // as Sales, so the record stays readable as a sales transaction after saving.
            this.Source = "S";
         }
      }

      /// <summary>
      /// Kept separate from the constructor so a record made with setRecordNewId false, or with the
      /// parameterless constructor, can be given an id later. Each call replaces RecordId with
      /// whatever NewId returns, so calling it on a stored record changes its id.
      /// </summary>
      public void SetNewRecordId()
      {
         // RecordId is not a Fields member, so the copy request never transfers it; a copy keeps
         // the id its own creation path gave it.
         this.RecordId = NewId();
      }

      /// <summary>
      /// Starts a fluent copy. The request only keeps a reference to this entity and reads its
      /// values when Into or AsSystemVatTransaction runs, so edits made to this record between
      /// CopyRecord and those calls are what gets copied. Example:
      /// CopyRecord().ExceptFields(Fields.Memo).AsSystemVatTransaction() yields a new record
      /// holding every copyable value except Memo.
      /// </summary>
      public SystemVatTransactionCopyRecordRequest CopyRecord() => new SystemVatTransactionCopyRecordRequest(this);

      /// <summary>
      /// Holds the field selection for one copy. Into applies one rule per field: it is copied when
      /// it is not in ExcludedFields and either IncludedFields is empty or contains it, so
      /// exclusion always beats inclusion. RecordId, the two record dates, the virtual foreign key
      /// strings, the navigation properties and the cached account links have no Fields member and
      /// are never copied.
      /// </summary>
      public class SystemVatTransactionCopyRecordRequest
      {
         /// <summary>
         /// The source record whose values Into reads; the request never writes to it.
         /// </summary>
         private SystemVatTransaction ParentEntity { get; set; }
         private SystemVatTransaction TemplateSalesAccount { get; set; }
         /// <summary>
         /// An empty list means no restriction, so a request built without WithFields copies every
         /// Fields member; an empty list here never means "copy nothing".
         /// </summary>
         private List<SystemVatTransaction.Fields> IncludedFields { get; set; } = new List<Fields>();
         /// <summary>
         /// An empty list excludes nothing, so together with an empty IncludedFields the copy
         /// covers all 69 Fields members.
         /// </summary>
         private List<SystemVatTransaction.Fields> ExcludedFields { get; set; } = new List<Fields>();

         /// <summary>
         /// The entity is not checked for null here; a null source only fails later, when Into
         /// reads the first property of ParentEntity.
         /// </summary>
         public SystemVatTransactionCopyRecordRequest(SystemVatTransaction entity)
         {
            // The request holds the reference, not a snapshot, so the values copied are those
            // present on the entity when Into runs.
            this.ParentEntity = entity;
         }

         /// <summary>
         /// The required first parameter means at least one field is always named; an empty
         /// inclusion list cannot be built through this method, and it would mean all fields
         /// anyway. Each call replaces the earlier list instead of adding to it:
         /// WithFields(Memo).WithFields(Value) copies only Value.
         /// </summary>
         public SystemVatTransactionCopyRecordRequest WithFields(SystemVatTransaction.Fields field, params SystemVatTransaction.Fields[] fields)
         {
            // ToList makes a new list from the params array, so later changes to the caller's
            // array do not reach the request.
            this.IncludedFields = fields.ToList();
            // The single field is appended after the others, so it ends up last, but order does
            // not matter because Into only uses Contains. Naming a member twice is harmless for
            // the same reason.
            this.IncludedFields.Add(field);
            // Returns the same request so selection calls can be chained before Into or
            // AsSystemVatTransaction.
            return this;
         }

         /// <summary>
         /// Works like WithFields but for the exclusion list, and also replaces the earlier list on
         /// each call. Combined example: WithFields(Memo, Value).ExceptFields(Value) copies Memo
         /// alone, because Value is excluded even though it was also included.
         /// </summary>
         public SystemVatTransactionCopyRecordRequest ExceptFields(SystemVatTransaction.Fields field, params SystemVatTransaction.Fields[] fields)
         {
            // Builds a new list from the params array, so the request does not share the caller's
            // array.
            this.ExcludedFields = fields.ToList();
            this.ExcludedFields.Add(field);
            // Returns the request for chaining; selection calls may come in any order before Into,
            // since the lists are only read there.
            return this;
         }

         /// <summary>
         /// Copies into an existing instance and overwrites only the selected properties. Every
         /// other property of the template is left as it was, including RecordId, the record dates
         /// and any cached account links. A null template throws NullReferenceException at the
         /// first selected field. A request that excludes every field leaves the template
         /// unchanged. Each branch checks the exclusion list first, so an excluded field never
         /// reaches the inclusion test.
         /// </summary>
         public void Into(SystemVatTransaction template)
         {
            // AccountCode and Source are copied as plain values, but the private account caches
            // are not, so the first read of PurchaseAccounts or SalesAccounts on the copy queries
            // the context with the copied values. Copying AccountCode without Source can make that
            // lookup return null. Example: AccountCode "A1" copied onto a template whose Source is
            // "" matches no account row.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.AccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.AccountCode)))
               template.AccountCode = this.ParentEntity.AccountCode;
            // The commit dates are copied as they stand, including null, so a copy of a committed
            // record carries the same commit dates unless those fields are excluded.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.CommitDateEsl) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.CommitDateEsl)))
               template.CommitDateEsl = this.ParentEntity.CommitDateEsl;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.CommitDateSd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.CommitDateSd)))
               template.CommitDateSd = this.ParentEntity.CommitDateSd;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.CommitDateVat100) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.CommitDateVat100)))
               template.CommitDateVat100 = this.ParentEntity.CommitDateVat100;
            // Boolean flags such as CommittedAdjustment are copied by value. Excluding one leaves
            // the template's own value, which is false on an instance from the parameterless
            // constructor.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.CommittedAdjustment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.CommittedAdjustment)))
               template.CommittedAdjustment = this.ParentEntity.CommittedAdjustment;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.CommittedRcslDateToQuasalix) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.CommittedRcslDateToQuasalix)))
               template.CommittedRcslDateToQuasalix = this.ParentEntity.CommittedRcslDateToQuasalix;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.CommodityCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.CommodityCode)))
               template.CommodityCode = this.ParentEntity.CommodityCode;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.CostValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.CostValue)))
               template.CostValue = this.ParentEntity.CostValue;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.CurrencyCode)))
               template.CurrencyCode = this.ParentEntity.CurrencyCode;
            // Decimals, CurrencyCode and the foreign amounts are separate Fields members.
            // Selecting ForeignValue without CurrencyCode and Decimals pairs the copied amount
            // with whatever currency values the template already held.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.Decimals) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.Decimals)))
               template.Decimals = this.ParentEntity.Decimals;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.DeliveryTerms) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.DeliveryTerms)))
               template.DeliveryTerms = this.ParentEntity.DeliveryTerms;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.DestinationCountryCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.DestinationCountryCode)))
               template.DestinationCountryCode = this.ParentEntity.DestinationCountryCode;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.DomesticReverseCharge) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.DomesticReverseCharge)))
               template.DomesticReverseCharge = this.ParentEntity.DomesticReverseCharge;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.EcAcquisitionsTax) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.EcAcquisitionsTax)))
               template.EcAcquisitionsTax = this.ParentEntity.EcAcquisitionsTax;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.EcAcquisitionsValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.EcAcquisitionsValue)))
               template.EcAcquisitionsValue = this.ParentEntity.EcAcquisitionsValue;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.EcSuppliesValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.EcSuppliesValue)))
               template.EcSuppliesValue = this.ParentEntity.EcSuppliesValue;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ExceptionFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ExceptionFlag)))
               template.ExceptionFlag = this.ParentEntity.ExceptionFlag;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ExportedVat) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ExportedVat)))
               template.ExportedVat = this.ParentEntity.ExportedVat;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ForeignCost) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ForeignCost)))
               template.ForeignCost = this.ParentEntity.ForeignCost;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ForeignSdValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ForeignSdValue)))
               template.ForeignSdValue = this.ParentEntity.ForeignSdValue;
            // The base-currency and foreign-currency amounts are independent members. Copying
            // Value alone, for example, leaves ForeignValue, VatValue and ForeignVat at the
            // template's values.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ForeignValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ForeignValue)))
               template.ForeignValue = this.ParentEntity.ForeignValue;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ForeignVat) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ForeignVat)))
               template.ForeignVat = this.ParentEntity.ForeignVat;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ImportedVat) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ImportedVat)))
               template.ImportedVat = this.ParentEntity.ImportedVat;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.IncludeInEsl) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.IncludeInEsl)))
               template.IncludeInEsl = this.ParentEntity.IncludeInEsl;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.IncludeInSd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.IncludeInSd)))
               template.IncludeInSd = this.ParentEntity.IncludeInSd;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.Inputs) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.Inputs)))
               template.Inputs = this.ParentEntity.Inputs;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.InputTax) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.InputTax)))
               template.InputTax = this.ParentEntity.InputTax;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.InterBranch) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.InterBranch)))
               template.InterBranch = this.ParentEntity.InterBranch;
            // LedgerAccountCode is not part of the account lookup key, so copying it has no effect
            // on what PurchaseAccounts or SalesAccounts return on the copy.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.LedgerAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.LedgerAccountCode)))
               template.LedgerAccountCode = this.ParentEntity.LedgerAccountCode;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.MaxSettlementDiscount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.MaxSettlementDiscount)))
               template.MaxSettlementDiscount = this.ParentEntity.MaxSettlementDiscount;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.Memo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.Memo)))
               template.Memo = this.ParentEntity.Memo;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ModeOfTransport) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ModeOfTransport)))
               template.ModeOfTransport = this.ParentEntity.ModeOfTransport;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.NatureOfTransaction) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.NatureOfTransaction)))
               template.NatureOfTransaction = this.ParentEntity.NatureOfTransaction;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.NatureOfTransaction2ndCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.NatureOfTransaction2ndCode)))
               template.NatureOfTransaction2ndCode = this.ParentEntity.NatureOfTransaction2ndCode;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.NetMassInKgs) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.NetMassInKgs)))
               template.NetMassInKgs = this.ParentEntity.NetMassInKgs;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.NorthernIreland) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.NorthernIreland)))
               template.NorthernIreland = this.ParentEntity.NorthernIreland;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.OriginCountryCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.OriginCountryCode)))
               template.OriginCountryCode = this.ParentEntity.OriginCountryCode;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.Outputs) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.Outputs)))
               template.Outputs = this.ParentEntity.Outputs;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.OutputTax) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.OutputTax)))
               template.OutputTax = this.ParentEntity.OutputTax;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.PostProcessSd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.PostProcessSd)))
               template.PostProcessSd = this.ParentEntity.PostProcessSd;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.PreProcessSd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.PreProcessSd)))
               template.PreProcessSd = this.ParentEntity.PreProcessSd;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ProcessItemEsl) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ProcessItemEsl)))
               template.ProcessItemEsl = this.ParentEntity.ProcessItemEsl;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.PvaImport) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.PvaImport)))
               template.PvaImport = this.ParentEntity.PvaImport;
            // RecordStatus is copied like any other field, so a copy of a record with status 2,
            // which RecordStatusType reads as Deleted, is also marked Deleted unless RecordStatus
            // is excluded. Excluding it keeps the template's value, which is 1 only if the
            // template had its defaults set.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.RecordStatus)))
               template.RecordStatus = this.ParentEntity.RecordStatus;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.Reference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.Reference)))
               template.Reference = this.ParentEntity.Reference;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ReverseChargeServicesVatCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ReverseChargeServicesVatCode)))
               template.ReverseChargeServicesVatCode = this.ParentEntity.ReverseChargeServicesVatCode;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ReverseChargeServicesVatCode2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ReverseChargeServicesVatCode2)))
               template.ReverseChargeServicesVatCode2 = this.ParentEntity.ReverseChargeServicesVatCode2;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ReverseJnlFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ReverseJnlFlag)))
               template.ReverseJnlFlag = this.ParentEntity.ReverseJnlFlag;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.SdValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.SdValue)))
               template.SdValue = this.ParentEntity.SdValue;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.ServicesSubmitDateEsl) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.ServicesSubmitDateEsl)))
               template.ServicesSubmitDateEsl = this.ParentEntity.ServicesSubmitDateEsl;
            // The stored decimal is copied, not its enum view, so any value in the allowed 0 to 9
            // range carries over, including codes that SettlementDiscountVatAdjustmentEnum reads
            // as Unknown.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.SettlementDiscountVatAdjustment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.SettlementDiscountVatAdjustment)))
               template.SettlementDiscountVatAdjustment = this.ParentEntity.SettlementDiscountVatAdjustment;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.SnapshotDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.SnapshotDate)))
               template.SnapshotDate = this.ParentEntity.SnapshotDate;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.SnapshotException) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.SnapshotException)))
               template.SnapshotException = this.ParentEntity.SnapshotException;
            // Source is the other half of the account lookup key, together with AccountCode.
            // Copying one without the other can leave the copy's lazy account getters matching a
            // different row or no row.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.Source) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.Source)))
               template.Source = this.ParentEntity.Source;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.SuppUnits) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.SuppUnits)))
               template.SuppUnits = this.ParentEntity.SuppUnits;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.TaxPoint) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.TaxPoint)))
               template.TaxPoint = this.ParentEntity.TaxPoint;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.TransactionDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.TransactionDate)))
               template.TransactionDate = this.ParentEntity.TransactionDate;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.TransferDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.TransferDate)))
               template.TransferDate = this.ParentEntity.TransferDate;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.TriangItemEsl) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.TriangItemEsl)))
               template.TriangItemEsl = this.ParentEntity.TriangItemEsl;
            // Type is copied as its raw letter, so TypeEnum and TypeDisplayText on the copy read
            // the same as on the source record.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.Type) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.Type)))
               template.Type = this.ParentEntity.Type;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.Value) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.Value)))
               template.Value = this.ParentEntity.Value;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.VatCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.VatCode)))
               template.VatCode = this.ParentEntity.VatCode;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.VatCodeType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.VatCodeType)))
               template.VatCodeType = this.ParentEntity.VatCodeType;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.VatCountryTypeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.VatCountryTypeCode)))
               template.VatCountryTypeCode = this.ParentEntity.VatCountryTypeCode;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.VatRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.VatRate)))
               template.VatRate = this.ParentEntity.VatRate;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.VatRegistration) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.VatRegistration)))
               template.VatRegistration = this.ParentEntity.VatRegistration;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.VatRegistrationCountryPreference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.VatRegistrationCountryPreference)))
               template.VatRegistrationCountryPreference = this.ParentEntity.VatRegistrationCountryPreference;
            // Processing flags such as VatTransferred are copied like the rest. Nothing here
            // resets them for the new record, so a copy of a record marked as transferred is
            // marked the same unless the flag is excluded.
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.VatTransferred) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.VatTransferred)))
               template.VatTransferred = this.ParentEntity.VatTransferred;
            if (!this.ExcludedFields.Contains(SystemVatTransaction.Fields.VatValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemVatTransaction.Fields.VatValue)))
               template.VatValue = this.ParentEntity.VatValue;
         }

         /// <summary>
         /// Builds a new record and fills it with Into, using the same selection rules. When the
         /// source has a parent context, the new instance comes from that context's
         /// GetNewSystemVatTransaction, called with false and true. Otherwise the parameterless
         /// constructor is used: the copy then has no ParentContext and no RecordId from this
         /// method, every string that is not copied stays null, and its lazy account getters throw
         /// when read.
         /// </summary>
         public SystemVatTransaction AsSystemVatTransaction()
         {
            SystemVatTransaction entity;
            // The cast assumes the context is a CompanyDatabase; a context of any other
            // CoreContext type throws InvalidCastException here instead of falling back to the
            // constructor.
            if (this.ParentEntity.ParentContext != null)
               entity = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSystemVatTransaction(false, true);
            else
               entity = new SystemVatTransaction();

            // Into runs after the instance is obtained, so copied values overwrite anything the
            // context factory set on the same properties, while unselected properties keep the
            // factory's values.
            this.Into(entity);
            // The returned entity shares no state with the source: only property values are
            // copied, and the private account caches start empty.
            return entity;
         }
      }

      /// <summary>
      /// Names every property the copy request can transfer, one member per data column apart from
      /// RecordCreationDate and RecordLastModifiedDate. The member values are implicit, starting at
      /// 0 in declaration order, and Into compares members, not numbers. Adding a column to the
      /// copy needs a member here and a matching branch in Into, because Into tests each member
      /// explicitly.
      /// </summary>
      public enum Fields
      {
         AccountCode, 
         CommitDateEsl, 
         CommitDateSd, 
         CommitDateVat100, 
         CommittedAdjustment, 
         CommittedRcslDateToQuasalix, 
         CommodityCode, 
         CostValue, 
         CurrencyCode, 
         Decimals, 
         DeliveryTerms, 
         DestinationCountryCode, 
         DomesticReverseCharge, 
         EcAcquisitionsTax, 
         EcAcquisitionsValue, 
         EcSuppliesValue, 
         ExceptionFlag, 
         ExportedVat, 
         ForeignCost, 
         ForeignSdValue, 
         ForeignValue, 
         ForeignVat, 
         ImportedVat, 
         IncludeInEsl, 
         IncludeInSd, 
         Inputs, 
         InputTax, 
         InterBranch, 
         LedgerAccountCode, 
         MaxSettlementDiscount, 
         Memo, 
         ModeOfTransport, 
         NatureOfTransaction, 
         NatureOfTransaction2ndCode, 
         NetMassInKgs, 
         NorthernIreland, 
         OriginCountryCode, 
         Outputs, 
         OutputTax, 
         PostProcessSd, 
         PreProcessSd, 
         ProcessItemEsl, 
         PvaImport, 
         RecordStatus, 
         Reference, 
         ReverseChargeServicesVatCode, 
         ReverseChargeServicesVatCode2, 
         ReverseJnlFlag, 
         SdValue, 
         ServicesSubmitDateEsl, 
         SettlementDiscountVatAdjustment, 
         SnapshotDate, 
         SnapshotException, 
         Source, 
         SuppUnits, 
         TaxPoint, 
         TransactionDate, 
         TransferDate, 
         TriangItemEsl, 
         Type, 
         Value, 
         VatCode, 
         VatCodeType, 
         VatCountryTypeCode, 
         VatRate, 
         VatRegistration, 
         VatRegistrationCountryPreference, 
         VatTransferred, 
         VatValue
      }

      #region DataFields

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// Source
      /// </summary>
      [Column("va_source")]
      [Display(Name = "Source")]
      [OperaRequired(ErrorMessage = "Source must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
      
      public virtual string Source { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'Source' instead.", error: true)]
      public virtual string _va_source { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// AccountCode
      /// </summary>
      [Column("va_account")]
      [Display(Name = "Account")]
      public virtual string AccountCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'AccountCode' instead.", error: true)]
      public virtual string _va_account { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// LedgerAccountCode
      /// </summary>
      [Column("va_laccnt")]
      [Display(Name = "Ledger Account")]
      public virtual string LedgerAccountCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'LedgerAccountCode' instead.", error: true)]
      public virtual string _va_laccnt { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// TransactionDate
      /// </summary>
      [Column("va_trdate")]
      [Display(Name = "Transaction Date")]
      public virtual DateTime? TransactionDate { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'TransactionDate' instead.", error: true)]
      public virtual DateTime? _va_trdate { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// TaxPoint
      /// </summary>
      [Column("va_taxdate")]
      [Display(Name = "Tax Point")]
      public virtual DateTime? TaxPoint { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'TaxPoint' instead.", error: true)]
      public virtual DateTime? _va_taxdate { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// TransferDate
      /// </summary>
      [Column("va_ovrdate")]
      [Display(Name = "Transfer Date")]
      public virtual DateTime? TransferDate { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'TransferDate' instead.", error: true)]
      public virtual DateTime? _va_ovrdate { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// Reference
      /// </summary>
      [Column("va_trref")]
      [Display(Name = "Reference")]
      public virtual string Reference { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'Reference' instead.", error: true)]
      public virtual string _va_trref { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// Type
      /// </summary>
      [Column("va_trtype")]
      [Display(Name = "Type")]
      public virtual string Type { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'Type' instead.", error: true)]
      public virtual string _va_trtype { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// NorthernIreland
      /// </summary>
      [Column("va_nrthire")]
      [Display(Name = "Northern Ireland")]
      public virtual bool NorthernIreland { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'NorthernIreland' instead.", error: true)]
      public virtual bool _va_nrthire { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// VatRegistrationCountryPreference
      /// </summary>
      [Column("va_regctry")]
      [Display(Name = "VAT Reg Country Pref")]
      public virtual string VatRegistrationCountryPreference { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'VatRegistrationCountryPreference' instead.", error: true)]
      public virtual string _va_regctry { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// VatRegistration
      /// </summary>
      [Column("va_regvat")]
      [Display(Name = "VAT Reg")]
      public virtual string VatRegistration { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'VatRegistration' instead.", error: true)]
      public virtual string _va_regvat { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// InterBranch
      /// </summary>
      [Column("va_interbr")]
      [Display(Name = "Inter Branch ?")]
      public virtual bool InterBranch { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'InterBranch' instead.", error: true)]
      public virtual bool _va_interbr { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// DestinationCountryCode
      /// </summary>
      [Column("va_country")]
      [Display(Name = "Destination Country")]
      public virtual string DestinationCountryCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'DestinationCountryCode' instead.", error: true)]
      public virtual string _va_country { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// CurrencyCode
      /// </summary>
      [Column("va_fcurr")]
      [Display(Name = "Foreign Currency")]
      public virtual string CurrencyCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'CurrencyCode' instead.", error: true)]
      public virtual string _va_fcurr { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// Decimals
      /// </summary>
      [Column("va_fcdec")]
      [Display(Name = "Decimals")]
      [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Decimals { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'Decimals' instead.", error: true)]
      public virtual decimal _va_fcdec { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// MaxSettlementDiscount
      /// </summary>
      [Column("va_setdisc")]
      [Display(Name = "Max Settlement Disc")]
      [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal MaxSettlementDiscount { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'MaxSettlementDiscount' instead.", error: true)]
      public virtual decimal _va_setdisc { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// Value
      /// </summary>
      [Column("va_trvalue")]
      [Display(Name = "Value")]
      [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Value { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'Value' instead.", error: true)]
      public virtual decimal _va_trvalue { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ForeignValue
      /// </summary>
      [Column("va_fcval")]
      [Display(Name = "Foreign Value")]
      [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal ForeignValue { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ForeignValue' instead.", error: true)]
      public virtual decimal _va_fcval { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// VatValue
      /// </summary>
      [Column("va_vatval")]
      [Display(Name = "VAT Value")]
      [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal VatValue { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'VatValue' instead.", error: true)]
      public virtual decimal _va_vatval { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// CostValue
      /// </summary>
      [Column("va_cost")]
      [Display(Name = "Cost Value")]
      [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal CostValue { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'CostValue' instead.", error: true)]
      public virtual decimal _va_cost { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ForeignCost
      /// </summary>
      [Column("va_fccost")]
      [Display(Name = "Foreign Cost")]
      [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal ForeignCost { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ForeignCost' instead.", error: true)]
      public virtual decimal _va_fccost { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// VatCountryTypeCode
      /// </summary>
      [Column("va_vatctry")]
      [Display(Name = "VAT Country Type")]
      public virtual string VatCountryTypeCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'VatCountryTypeCode' instead.", error: true)]
      public virtual string _va_vatctry { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// VatCodeType
      /// </summary>
      [Column("va_vattype")]
      [Display(Name = "VAT Code Type")]
      public virtual string VatCodeType { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'VatCodeType' instead.", error: true)]
      public virtual string _va_vattype { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// VatCode
      /// </summary>
      [Column("va_anvat")]
      [Display(Name = "VAT Code")]
      public virtual string VatCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'VatCode' instead.", error: true)]
      public virtual string _va_anvat { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// VatRate
      /// </summary>
      [Column("va_vatrate")]
      [Display(Name = "VAT Rate")]
      [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal VatRate { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'VatRate' instead.", error: true)]
      public virtual decimal _va_vatrate { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// Outputs
      /// </summary>
      [Column("va_box6")]
      [Display(Name = "Outputs")]
      public virtual bool Outputs { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'Outputs' instead.", error: true)]
      public virtual bool _va_box6 { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// Inputs
      /// </summary>
      [Column("va_box7")]
      [Display(Name = "Inputs")]
      public virtual bool Inputs { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'Inputs' instead.", error: true)]
      public virtual bool _va_box7 { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// EcSuppliesValue
      /// </summary>
      [Column("va_box8")]
      [Display(Name = "EC supplies value")]
      public virtual bool EcSuppliesValue { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'EcSuppliesValue' instead.", error: true)]
      public virtual bool _va_box8 { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// EcAcquisitionsValue
      /// </summary>
      [Column("va_box9")]
      [Display(Name = "EC acquisitions val")]
      public virtual bool EcAcquisitionsValue { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'EcAcquisitionsValue' instead.", error: true)]
      public virtual bool _va_box9 { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// OutputTax
      /// </summary>
      [Column("va_box1")]
      [Display(Name = "Output tax")]
      public virtual bool OutputTax { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'OutputTax' instead.", error: true)]
      public virtual bool _va_box1 { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// EcAcquisitionsTax
      /// </summary>
      [Column("va_box2")]
      [Display(Name = "EC acquisitions tax")]
      public virtual bool EcAcquisitionsTax { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'EcAcquisitionsTax' instead.", error: true)]
      public virtual bool _va_box2 { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// InputTax
      /// </summary>
      [Column("va_box4")]
      [Display(Name = "Input tax")]
      public virtual bool InputTax { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'InputTax' instead.", error: true)]
      public virtual bool _va_box4 { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// IncludeInEsl
      /// </summary>
      [Column("va_eslsupp")]
      [Display(Name = "Include in ESL")]
      public virtual bool IncludeInEsl { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'IncludeInEsl' instead.", error: true)]
      public virtual bool _va_eslsupp { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ProcessItemEsl
      /// </summary>
      [Column("va_eslproc")]
      [Display(Name = "Process Item ESL")]
      public virtual bool ProcessItemEsl { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ProcessItemEsl' instead.", error: true)]
      public virtual bool _va_eslproc { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// PreProcessSd
      /// </summary>
      [Column("va_ssdpre")]
      [Display(Name = "Pre Process SD")]
      public virtual bool PreProcessSd { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'PreProcessSd' instead.", error: true)]
      public virtual bool _va_ssdpre { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// PostProcessSd
      /// </summary>
      [Column("va_ssdpost")]
      [Display(Name = "Post Process SD")]
      public virtual bool PostProcessSd { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'PostProcessSd' instead.", error: true)]
      public virtual bool _va_ssdpost { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// IncludeInSd
      /// </summary>
      [Column("va_ssdsupp")]
      [Display(Name = "Include in SD")]
      public virtual bool IncludeInSd { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'IncludeInSd' instead.", error: true)]
      public virtual bool _va_ssdsupp { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// OriginCountryCode
      /// </summary>
      [Column("va_ctryorg")]
      [Display(Name = "Origin Country")]
      public virtual string OriginCountryCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'OriginCountryCode' instead.", error: true)]
      public virtual string _va_ctryorg { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// CommodityCode
      /// </summary>
      [Column("va_commod")]
      [Display(Name = "Commodity Code")]
      public virtual string CommodityCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'CommodityCode' instead.", error: true)]
      public virtual string _va_commod { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// NetMassInKgs
      /// </summary>
      [Column("va_netmass")]
      [Display(Name = "Net Mass in Kgs.")]
      [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal NetMassInKgs { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'NetMassInKgs' instead.", error: true)]
      public virtual decimal _va_netmass { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// SuppUnits
      /// </summary>
      [Column("va_suppqty")]
      [Display(Name = "Supp. Units")]
      [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal SuppUnits { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'SuppUnits' instead.", error: true)]
      public virtual decimal _va_suppqty { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// DeliveryTerms
      /// </summary>
      [Column("va_delterm")]
      [Display(Name = "Delivery Terms")]
      public virtual string DeliveryTerms { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'DeliveryTerms' instead.", error: true)]
      public virtual string _va_delterm { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// NatureOfTransaction
      /// </summary>
      [Column("va_transac")]
      [Display(Name = "Nature of Transact.")]
      public virtual string NatureOfTransaction { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'NatureOfTransaction' instead.", error: true)]
      public virtual string _va_transac { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ModeOfTransport
      /// </summary>
      [Column("va_transpt")]
      [Display(Name = "Mode of Transport")]
      public virtual string ModeOfTransport { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ModeOfTransport' instead.", error: true)]
      public virtual string _va_transpt { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// SdValue
      /// </summary>
      [Column("va_ssdval")]
      [Display(Name = "SD value")]
      [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal SdValue { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'SdValue' instead.", error: true)]
      public virtual decimal _va_ssdval { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ForeignSdValue
      /// </summary>
      [Column("va_ssdfval")]
      [Display(Name = "Foreign SD value")]
      [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal ForeignSdValue { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ForeignSdValue' instead.", error: true)]
      public virtual decimal _va_ssdfval { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// CommitDateVat100
      /// </summary>
      [Column("va_commvat")]
      [Display(Name = "Commit Date VAT 100")]
      public virtual DateTime? CommitDateVat100 { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'CommitDateVat100' instead.", error: true)]
      public virtual DateTime? _va_commvat { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// CommitDateEsl
      /// </summary>
      [Column("va_commesl")]
      [Display(Name = "Commit Date ESL")]
      public virtual DateTime? CommitDateEsl { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'CommitDateEsl' instead.", error: true)]
      public virtual DateTime? _va_commesl { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// CommitDateSd
      /// </summary>
      [Column("va_commssd")]
      [Display(Name = "Commit Date SD")]
      public virtual DateTime? CommitDateSd { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'CommitDateSd' instead.", error: true)]
      public virtual DateTime? _va_commssd { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ExceptionFlag
      /// </summary>
      [Column("va_except")]
      [Display(Name = "Exception Flag")]
      public virtual bool ExceptionFlag { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ExceptionFlag' instead.", error: true)]
      public virtual bool _va_except { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ReverseJnlFlag
      /// </summary>
      [Column("va_reverse")]
      [Display(Name = "Reverse Jnl Flag")]
      public virtual bool ReverseJnlFlag { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ReverseJnlFlag' instead.", error: true)]
      public virtual bool _va_reverse { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// TriangItemEsl
      /// </summary>
      [Column("va_esltrig")]
      [Display(Name = "Triang Item ESL")]
      public virtual bool TriangItemEsl { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'TriangItemEsl' instead.", error: true)]
      public virtual bool _va_esltrig { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// NatureOfTransaction2ndCode
      /// </summary>
      [Column("va_transc2")]
      [Display(Name = "Nature of Transact. 2nd code")]
      public virtual string NatureOfTransaction2ndCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'NatureOfTransaction2ndCode' instead.", error: true)]
      public virtual string _va_transc2 { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// CommittedRcslDateToQuasalix
      /// </summary>
      [Column("va_commrc")]
      [Display(Name = "Committed RCSL Date to QUASALIX")]
      public virtual DateTime? CommittedRcslDateToQuasalix { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'CommittedRcslDateToQuasalix' instead.", error: true)]
      public virtual DateTime? _va_commrc { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ReverseChargeServicesVatCode
      /// </summary>
      [Column("va_serv")]
      [Display(Name = "Reverse Chrg Services VAT code")]
      public virtual bool ReverseChargeServicesVatCode { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ReverseChargeServicesVatCode' instead.", error: true)]
      public virtual bool _va_serv { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ServicesSubmitDateEsl
      /// </summary>
      [Column("va_cmmesl2")]
      [Display(Name = "Services submit date ESL")]
      public virtual DateTime? ServicesSubmitDateEsl { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ServicesSubmitDateEsl' instead.", error: true)]
      public virtual DateTime? _va_cmmesl2 { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ReverseChargeServicesVatCode2
      /// </summary>
      [Column("va_servp")]
      [Display(Name = "Reverse Chrg Services VAT code")]
      public virtual bool ReverseChargeServicesVatCode2 { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ReverseChargeServicesVatCode2' instead.", error: true)]
      public virtual bool _va_servp { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// SettlementDiscountVatAdjustment
      /// </summary>
      [Column("va_adjsv")]
      [Display(Name = "Sett. Disc. VAT Adj.")]
      [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal SettlementDiscountVatAdjustment { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'SettlementDiscountVatAdjustment' instead.", error: true)]
      public virtual decimal _va_adjsv { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// Memo
      /// </summary>
      [Column("va_memo")]
      [Display(Name = "Memo")]
      public virtual string Memo { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'Memo' instead.", error: true)]
      public virtual string _va_memo { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// DomesticReverseCharge
      /// </summary>
      [Column("va_domrc")]
      [Display(Name = "Domestic RC")]
      public virtual bool DomesticReverseCharge { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'DomesticReverseCharge' instead.", error: true)]
      public virtual bool _va_domrc { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ImportedVat
      /// </summary>
      [Column("va_import")]
      [Display(Name = "Imported VAT")]
      public virtual bool ImportedVat { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ImportedVat' instead.", error: true)]
      public virtual bool _va_import { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ExportedVat
      /// </summary>
      [Column("va_export")]
      [Display(Name = "Exported VAT")]
      public virtual bool ExportedVat { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ExportedVat' instead.", error: true)]
      public virtual bool _va_export { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// VatTransferred
      /// </summary>
      [Column("va_done")]
      [Display(Name = "VAT Transferred")]
      public virtual bool VatTransferred { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'VatTransferred' instead.", error: true)]
      public virtual bool _va_done { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// CommittedAdjustment
      /// </summary>
      [Column("va_commadj")]
      [Display(Name = "Committed Adjustment")]
      public virtual bool CommittedAdjustment { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'CommittedAdjustment' instead.", error: true)]
      public virtual bool _va_commadj { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// SnapshotDate
      /// </summary>
      [Column("va_snapdt")]
      [Display(Name = "Snapshot Date")]
      public virtual DateTime? SnapshotDate { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'SnapshotDate' instead.", error: true)]
      public virtual DateTime? _va_snapdt { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// SnapshotException
      /// </summary>
      [Column("va_snapex")]
      [Display(Name = "Snapshot Exception")]
      public virtual bool SnapshotException { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'SnapshotException' instead.", error: true)]
      public virtual bool _va_snapex { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// PvaImport
      /// </summary>
      [Column("va_pvaimp")]
      [Display(Name = "PVA import")]
      public virtual bool PvaImport { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'PvaImport' instead.", error: true)]
      public virtual bool _va_pvaimp { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// ForeignVat
      /// </summary>
      [Column("va_fcvat")]
      [Display(Name = "Foreign VAT")]
      [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal ForeignVat { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'ForeignVat' instead.", error: true)]
      public virtual decimal _va_fcvat { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// RecordCreationDate
      /// </summary>
      [Column("datecreated")]
      [Display(Name = "Date created")]
      [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
      
      public virtual DateTime RecordCreationDate { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'RecordCreationDate' instead.", error: true)]
      public virtual DateTime _datecreated { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// RecordLastModifiedDate
      /// </summary>
      [Column("datemodified")]
      [Display(Name = "Date modified")]
      [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
      
      public virtual DateTime RecordLastModifiedDate { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'RecordLastModifiedDate' instead.", error: true)]
      public virtual DateTime _datemodified { get; set; }

      /// <summary>
      /// SystemVatDataCollectionsFields Property
      ///
      /// RecordStatus
      /// </summary>
      [Column("state")]
      [Display(Name = "State")]
      [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
      
      public virtual short RecordStatus { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property 'RecordStatus' instead.", error: true)]
      public virtual short _state { get; set; }

      #endregion

      #region ForeignKeys

      /// <summary>
      /// ForeignKey field to SystemVatDataCollectionsEcVatCommodity - ECVATCommodity (1:1)
      /// </summary>
      [Display(Name = "Commodity")]
      public virtual ECVATCommodity ECVATCommodity { get; set; }

      /// <summary>
      /// ForeignKey field to SystemVatDataCollectionsEcVatCountry - ECVATCountry (1:1)
      /// </summary>
      [Display(Name = "Country")]
      public virtual ECVATCountry ECVATCountry { get; set; }

      /// <summary>
      /// ForeignKey field to SystemVatDataCollectionsExchangeRate - SystemExchangeRate (1:1)
      /// </summary>
      [Display(Name = "Exchange Rate")]
      public virtual SystemExchangeRate SystemExchangeRate { get; set; }

      /// <summary>
      /// VirtualForeignKey field to SystemVatDataCollectionsPurchaseAccounts(had fk name "_fk_company_zvtran_pname_purchaseaccounts_pn_account" in database) - PurchaseAccountsPL (1:1)
      /// </summary>
      [Column("_fk_company_zvtran_pname_purchaseaccounts_pn_account")]
      [Display(Name = "Foreign key field for pname to zvtran - PurchaseAccountsPl to SystemVatDataCollections")]
      public virtual string _VirtualForeignKeyForfkcompanyzvtranpnamepurchaseaccountspnaccount { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property '_VirtualForeignKeyForfkcompanyzvtranpnamepurchaseaccountspnaccount' instead.", error: true)]
      public virtual string __fk_company_zvtran_pname_purchaseaccounts_pn_account { get; set; }

      /// <summary>
      /// Cache for the purchase account link. It is null both before the first lookup and after a
      /// lookup that found nothing, so only __FetchedPurchaseAccounts tells those two states apart.
      /// </summary>
      private PurchaseAccount __PurchaseAccounts = null;

      /// <summary>
      /// Set by the first lookup and by any assignment, and never cleared in this class. Once it is
      /// true, the getter stops querying and PreSave starts copying the cached account back onto
      /// the record.
      /// </summary>
      private bool __FetchedPurchaseAccounts = false;

      /// <summary>
      /// VirtualForeignKey field to SystemVatDataCollectionsPurchaseAccounts(had fk name "_fk_company_zvtran_pname_purchaseaccounts_pn_account" in database) - PurchaseAccountsPL (1:1)
      /// </summary>
      [Display(Name = "Accounts (PL)")]
      public virtual PurchaseAccount PurchaseAccounts
      {
         // Returns the cached purchase account, querying the context at most once per instance.
         // The result reflects AccountCode and Source as they were at the first read; later edits
         // to them do not trigger a new query.
         get
         {
            // A query runs only when three things hold: no earlier lookup or assignment, no value
            // in the virtual key string, and no cached account. When the virtual key string is
            // non-null, the getter skips the query and returns the cache, which is null unless the
            // setter was used, and it does not set the fetched flag.
            if (!this.__FetchedPurchaseAccounts &&
                this._VirtualForeignKeyForfkcompanyzvtranpnamepurchaseaccountspnaccount == null &&
                this.__PurchaseAccounts == null)
            {
               // The cast comes before the null test: a context of another type throws
               // InvalidCastException, while a null context passes the cast and reaches the check
               // below.
               CompanyDatabase parentContext = (CompanyDatabase)this.ParentContext;
               // Records made with the parameterless constructor have no context, so the first
               // read of this property on them throws unless the setter was called first or the
               // virtual key string is non-null.
               if (parentContext == null)
                  throw new Exception("Unable to obtain parent context");

               // FirstOrDefault returns at most one account whose PurchaseAccountCode equals
               // AccountCode, and only while Source is "P". For Source "S", "N" or "", the second
               // term is false for every row and the result is null. AccountCode and Source are
               // read at this moment, so the cache does not follow later edits.
               this.__PurchaseAccounts = parentContext.PurchaseAccounts.FirstOrDefault(p => p.PurchaseAccountCode == this.AccountCode && "P" == this.Source);
               // The flag is set even when nothing matched, so a failed lookup is not retried on
               // the next read. PreSave then sees a cached null and leaves AccountCode and Source
               // alone.
               this.__FetchedPurchaseAccounts = true;
            }
            // Every path returns the cache, so reads after the first lookup or after an assignment
            // cost no query.
            return this.__PurchaseAccounts;
         }
         // Assigning an account, or null, marks the link as looked up without querying. A non-null
         // account makes PreSave overwrite AccountCode with its PurchaseAccountCode and Source
         // with "P". Null stops any later lookup and leaves PreSave's purchase branch doing
         // nothing.
         set
         {
            this.__FetchedPurchaseAccounts = true;
            this.__PurchaseAccounts = value;
         }
      }
      /// <summary>
      /// VirtualForeignKey field to SystemVatDataCollectionsSalesAccounts(had fk name "_fk_company_zvtran_sname_salesaccounts_sn_account" in database) - SalesAccountsSL (1:1)
      /// </summary>
      [Column("_fk_company_zvtran_sname_salesaccounts_sn_account")]
      [Display(Name = "Foreign key field for sname to zvtran - SalesAccountsSl to SystemVatDataCollections")]
      public virtual string _VirtualForeignKeyForfkcompanyzvtransnamesalesaccountssnaccount { get; set; }

      /// <summary>
      /// OBSOLETE
      /// </summary>
      [NotMapped]
      [Obsolete("Use property '_VirtualForeignKeyForfkcompanyzvtransnamesalesaccountssnaccount' instead.", error: true)]
      public virtual string __fk_company_zvtran_sname_salesaccounts_sn_account { get; set; }

      /// <summary>
      /// Cache for the sales account link, with the same null meaning as the purchase cache: empty
      /// before the first lookup and after a lookup that matched nothing.
      /// </summary>
      private SalesAccount __SalesAccounts = null;

      /// <summary>
      /// Becomes true on the first lookup or any assignment and is never reset here. PreSave checks
      /// it, so a sales account only overrides AccountCode after this property has been read or
      /// assigned.
      /// </summary>
      private bool __FetchedSalesAccounts = false;

      /// <summary>
      /// VirtualForeignKey field to SystemVatDataCollectionsSalesAccounts(had fk name "_fk_company_zvtran_sname_salesaccounts_sn_account" in database) - SalesAccountsSL (1:1)
      /// </summary>
      [Display(Name = "Accounts")]
      public virtual SalesAccount SalesAccounts
      {
         // Returns the cached sales account, querying the context at most once per instance;
         // AccountCode and Source are taken as they were at the first read.
         get
         {
            // Same three-part test as the purchase getter: not yet looked up, no virtual key value
            // and no cached account. A non-null virtual key string skips the query, returns the
            // cache as it is and leaves the fetched flag false.
            if (!this.__FetchedSalesAccounts &&
                this._VirtualForeignKeyForfkcompanyzvtransnamesalesaccountssnaccount == null &&
                this.__SalesAccounts == null)
            {
               // The cast precedes the null test, so a wrongly typed context throws
               // InvalidCastException, while a missing context is reported by the check below.
               CompanyDatabase parentContext = (CompanyDatabase)this.ParentContext;
               // A record with no context cannot resolve the link and throws on first read, unless
               // the setter or a non-null virtual key string prevents the query.
               if (parentContext == null)
                  throw new Exception("Unable to obtain parent context");

               // Matches SalesAccountCode against AccountCode, and only while Source is "S".
               // Example: AccountCode "A1" with Source "P" returns null here even if a sales
               // account "A1" exists, while the purchase getter may find a purchase account "A1".
               this.__SalesAccounts = parentContext.SalesAccounts.FirstOrDefault(p => p.SalesAccountCode == this.AccountCode && "S" == this.Source);
               // A miss is cached as well, so it is not retried and PreSave's sales branch stays
               // idle for this record.
               this.__FetchedSalesAccounts = true;
            }
            // Returns the cache on every path; after the first lookup this property never touches
            // the database.
            return this.__SalesAccounts;
         }
         // Assigning marks the link as looked up. A non-null sales account makes PreSave set
         // AccountCode to its SalesAccountCode and Source to "S", overriding any purchase account
         // cached on the same record; assigning null disables the sales branch.
         set
         {
            this.__FetchedSalesAccounts = true;
            this.__SalesAccounts = value;
         }
      }

      #endregion

      #region ExtendedFields
      /// <summary>
      /// Returns a RecordStatusTypes enum value
      /// </summary>
      [NotMapped]
      [Computed]
      public RecordStatusTypes RecordStatusType
      {
         // Maps the stored short to an enum: 1 gives Active, 2 gives Deleted and 3 gives
         // Transaction. Any other value, including 0 on an instance made without defaults, gives
         // UnknownType.
         get
         {
            // The three codes are kept as locals so each comparison names its meaning; 1 matches
            // the value SetDefaultValues writes.
            short ActiveValue = 1;
            short DeletedValue = 2;
            short TransactionValue = 3;

            if (this.RecordStatus == ActiveValue)
               return RecordStatusTypes.Active;
            else if (this.RecordStatus == DeletedValue)
               return RecordStatusTypes.Deleted;
            else if (this.RecordStatus == TransactionValue)
               return RecordStatusTypes.Transaction;
            else
               return RecordStatusTypes.UnknownType;
         }
         // Active writes 1 and Deleted writes 2, the same codes the getter reads back. It only
         // changes RecordStatus, so the record dates are not touched.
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
            }
         }
      }

      /// <summary>
      /// Returns and sets a VatDataCollectionSourceEnums enum value
      /// </summary>
      [NotMapped]
      [Display(Name = "Source")]
      [Computed]
      public SystemVatDataCollectionSourceEnums SourceEnum
      {
         // Uses ordinal, case-sensitive string equality, so a lowercase "p", a letter with
         // trailing spaces, or null all read as Unknown. Because PreSave can rewrite Source from a
         // cached account, this value can change when the record is saved.
         get
         {
            if (this.Source == "N")
               return SystemVatDataCollectionSourceEnums.Nominal;
            else if (this.Source == "P")
               return SystemVatDataCollectionSourceEnums.Purchase;
            else if (this.Source == "S")
               return SystemVatDataCollectionSourceEnums.Sales;
            else
               return SystemVatDataCollectionSourceEnums.Unknown;
         }
         // Changes Source only and does not refresh a cached account. If an account is cached,
         // PreSave sets Source back to that account's letter. Example: with a sales account
         // cached, assigning Purchase gives Source "P" until PreSave rewrites it to "S". Unknown
         // has no letter and leaves Source unchanged.
         set
         {
            switch (value)
            {
               case SystemVatDataCollectionSourceEnums.Purchase:
                  this.Source = "P";
                  break;
               case SystemVatDataCollectionSourceEnums.Nominal:
                  this.Source = "N";
                  break;
               case SystemVatDataCollectionSourceEnums.Sales:
                  this.Source = "S";
                  break;
            }
         }
      }

      /// <summary>
      /// Derived display text from Source property:  N = Nominal, P = Purchase, S = Sales, defaults to ''
      /// </summary>
      [Display(Name = "Source")]
      [Computed]
      public virtual string SourceDisplayText
      {
         // Reads the same three letters as SourceEnum, but an unmatched or null Source gives an
         // empty string rather than an "Unknown" label. It has no setter, so display text cannot
         // be written back to Source.
         get
         {
            if (this.Source == "N")
               return "Nominal";
            else if (this.Source == "P")
               return "Purchase";
            else if (this.Source == "S")
               return "Sales";
            else
               return "";
         }
      }

      /// <summary>
      /// Returns and sets a VatDataCollectionTypeEnums enum value
      /// </summary>
      [NotMapped]
      [Display(Name = "Type")]
      [Computed]
      public SystemVatDataCollectionTypeEnums TypeEnum
      {
         // Maps nine single letters to transaction types, using case-sensitive comparison;
         // anything else, including null or the empty string from SetDefaultValues, is Unknown.
         // "P" here means Payment, while in Source it means Purchase; the two columns are
         // independent.
         get
         {
            if (this.Type == "I")
               return SystemVatDataCollectionTypeEnums.Invoice;
            else if (this.Type == "C")
               return SystemVatDataCollectionTypeEnums.CreditNote;
            else if (this.Type == "A")
               return SystemVatDataCollectionTypeEnums.Adjust;
            else if (this.Type == "R")
               return SystemVatDataCollectionTypeEnums.Receipt;
            else if (this.Type == "D")
               return SystemVatDataCollectionTypeEnums.Discount;
            else if (this.Type == "P")
               return SystemVatDataCollectionTypeEnums.Payment;
            else if (this.Type == "F")
               return SystemVatDataCollectionTypeEnums.Refund;
            else if (this.Type == "B")
               return SystemVatDataCollectionTypeEnums.BroughtForward;
            else if (this.Type == "J")
               return SystemVatDataCollectionTypeEnums.VATAdjustment;
            else
               return SystemVatDataCollectionTypeEnums.Unknown;
         }
         // Each named type writes its letter, the exact inverse of the getter, so a value set here
         // reads back as the same enum. Unknown has no case, so Type keeps its previous letter.
         set
         {
            switch (value)
            {
               case SystemVatDataCollectionTypeEnums.Invoice:
                  this.Type = "I";
                  break;
               case SystemVatDataCollectionTypeEnums.CreditNote:
                  this.Type = "C";
                  break;
               case SystemVatDataCollectionTypeEnums.Adjust:
                  this.Type = "A";
                  break;
               case SystemVatDataCollectionTypeEnums.Receipt:
                  this.Type = "R";
                  break;
               case SystemVatDataCollectionTypeEnums.Discount:
                  this.Type = "D";
                  break;
               case SystemVatDataCollectionTypeEnums.Payment:
                  this.Type = "P";
                  break;
               case SystemVatDataCollectionTypeEnums.Refund:
                  this.Type = "F";
                  break;
               case SystemVatDataCollectionTypeEnums.BroughtForward:
                  this.Type = "B";
                  break;
               case SystemVatDataCollectionTypeEnums.VATAdjustment:
                  this.Type = "J";
                  break;
            }
         }
      }

      /// <summary>
      /// Derived display text from Type property:  I = Invoice, C = Cr.Note, A = Adjust, R = Receipt, D = Discount, P = Payment, F = Refund, B = Brought Forward, J = VAT adjustment, defaults to ''
      /// </summary>
      [Display(Name = "Type")]
      [Computed]
      public virtual string TypeDisplayText
      {
         // Uses the same nine letters as TypeEnum but returns labels that differ from the enum
         // names. Example: "C" gives "Cr.Note" where the enum says CreditNote, and "J" gives "VAT
         // adjustment"; any other value gives an empty string.
         get
         {
            if (this.Type == "I")
               return "Invoice";
            else if (this.Type == "C")
               return "Cr.Note";
            else if (this.Type == "A")
               return "Adjust";
            else if (this.Type == "R")
               return "Receipt";
            else if (this.Type == "D")
               return "Discount";
            else if (this.Type == "P")
               return "Payment";
            else if (this.Type == "F")
               return "Refund";
            else if (this.Type == "B")
               return "Brought Forward";
            else if (this.Type == "J")
               return "VAT adjustment";
            else
               return "";
         }
      }

      /// <summary>
      /// Returns and sets a VatDataCollectionSettlementDiscountVatAdjustmentEnums enum value
      /// </summary>
      [NotMapped]
      [Display(Name = "Sett. Disc. VAT Adj.")]
      [Computed]
      public SystemVatDataCollectionSettlementDiscountVatAdjustmentEnums SettlementDiscountVatAdjustmentEnum
      {
         // The decimal is compared with integer literals, which convert exactly, so 1.00 matches 1
         // while 1.5 reads as Unknown. The Range attribute allows 0 to 9, but only 0, 1 and 2 have
         // names, so stored values 3 to 9 also read as Unknown.
         get
         {
            if (this.SettlementDiscountVatAdjustment == 0)
               return SystemVatDataCollectionSettlementDiscountVatAdjustmentEnums.NoAdjustment;
            else if (this.SettlementDiscountVatAdjustment == 1)
               return SystemVatDataCollectionSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment;
            else if (this.SettlementDiscountVatAdjustment == 2)
               return SystemVatDataCollectionSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment;
            else
               return SystemVatDataCollectionSettlementDiscountVatAdjustmentEnums.Unknown;
         }
         // Writes 0, 1 or 2 as whole decimals; Unknown has no number of its own and leaves the
         // stored value as it was.
         set
         {
            switch (value)
            {
               case SystemVatDataCollectionSettlementDiscountVatAdjustmentEnums.NoAdjustment:
                  this.SettlementDiscountVatAdjustment = 0;
                  break;
               case SystemVatDataCollectionSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment:
                  this.SettlementDiscountVatAdjustment = 1;
                  break;
               case SystemVatDataCollectionSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment:
                  this.SettlementDiscountVatAdjustment = 2;
                  break;
            }
         }
      }

      /// <summary>
      /// Derived display text from SettlementDiscountVatAdjustment property:  0 = No Adjustment, 1 = Settlement DiscountountVAT Adjustment, 2 = General VAT Adjustment, defaults to ''
      /// </summary>
      [Display(Name = "Sett. Disc. VAT Adj.")]
      [Computed]
      public virtual string SettlementDiscountVatAdjustmentDisplayText
      {
         // Covers the same three codes as the enum property; any other stored value, including 3
         // to 9, gives an empty string.
         get
         {
            if (this.SettlementDiscountVatAdjustment == 0)
               return "No Adjustment";
            else if (this.SettlementDiscountVatAdjustment == 1)
               return "Settlement DiscountountVAT Adjustment";
            else if (this.SettlementDiscountVatAdjustment == 2)
               return "General VAT Adjustment";
            else
               return "";
         }
      }
      #endregion
   }
}
