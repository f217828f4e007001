/*
 * Maps rows of the fasset table to an Entity Framework entity for one fixed asset, with its cost,
 * depreciation, disposal, finance, insurance and audit columns under readable property names. A
 * new record is built by the context-taking constructor, which stores the context before
 * SetDefaultValues and SetNewRecordId run. Four nominal-ledger accounts are read lazily from code
 * columns, using the first eight characters and the next four, and are cached in private field
 * pairs. PreSave writes any cached account back into its code column so the code and the object
 * agree. A nested request type copies a chosen set of columns, named through the Fields enum, onto
 * another record or a new one, and computed properties turn the single-letter and numeric code
 * columns into enums and display text.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute binds the class to fasset, and GetDatabaseTableName returns the same
    /// literal separately, so the two must be changed together if the table name ever changes; the
    /// DebuggerDisplay line only affects how the debugger shows an instance and has no effect at
    /// run time.
    /// </summary>
    [Table("fasset")]
    [DebuggerDisplay("FixedAssetsAsset [AssetCode={AssetCode}, SubAssetCode={SubAssetCode}, Description={Description}]")]
    public class FixedAssetsAsset : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table-name lookup, overriding the base class member so code that
        /// holds only a CoreModelClass can ask any entity for its table; it defers to the static
        /// method so both routes always return the same string.
        /// </summary>
        public override string GetTableName()
        {
            return FixedAssetsAsset.GetDatabaseTableName();
        }

        /// <summary>
        /// Static so callers can get the table name without creating an instance; the value must
        /// stay identical to the name in the Table attribute above, because nothing here checks the
        /// two against each other.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "fasset";
        }

        /// <summary>
        /// Leaves every property declared in this class at its CLR default: strings null, decimals
        /// 0, bools false, nullable dates null and RecordStatus 0, so RecordStatusType reads
        /// UnknownType, StatusEnum reads Unknown and DeprMethodEnum reads Unknown until values are
        /// assigned. AsFixedAssetsAsset uses this constructor when the source record has no
        /// context.
        /// </summary>
        public FixedAssetsAsset () { }

        /// <summary>
        /// ParentContext is assigned before either optional step, so both steps run with the
        /// context already in place; with both flags false the result differs from the
        /// parameterless constructor only by having a context, which the lazy account getters,
        /// their setters and AsFixedAssetsAsset use to reach the database.
        /// </summary>
        public FixedAssetsAsset (Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Prepares a blank record: every string property that maps to a column becomes an empty
        /// string instead of null, both record timestamps take the current time from Now(), and
        /// RecordStatus becomes 1. Decimal and bool columns and the nullable dates such as Date,
        /// DateCreated, PoDate and NextPaymentDate are not touched, so on a fresh object they stay
        /// 0, false or null. RecordId is not assigned here; SetNewRecordId does that, and the
        /// constructor runs this method first.
        /// </summary>
        public void SetDefaultValues()
        {
            AssetCode = "";
            SubAssetCode = "";
            Description = "";
            // An empty Status matches none of the letters StatusEnum tests, so a new record reads
            // Unknown there and an empty string in StatusDisplayText until a real status letter is
            // set.
            Status = "";
            CategoryCode = "";
            // The four account codes start empty; a nominal account assigned through one of the
            // account properties before saving is written into its code by PreSave, while an
            // account never assigned or read leaves its code empty.
            OriginalCostAccountCode = "";
            DepreciationToDateAccountCode = "";
            DisposalAdjustmentAccountCode = "";
            DepreciationAccountCode = "";
            // As with Status, an empty PurchaseType reads as Unknown in PurchaseTypeEnum and as an
            // empty string in PurchaseTypeDisplayText.
            PurchaseType = "";
            PurchaseAccountCode = "";
            SupplierName = "";
            POrderNumber = "";
            PoImage = "";
            SupplyReference = "";
            SerialNumber = "";
            InsuranceCompany = "";
            InsurancePolicyNo = "";
            InsuranceTel = "";
            FinanceCompany = "";
            Reference = "";
            // The bank, BIC and IBAN fields start as empty strings; an empty string does not
            // itself match the patterns in their OperaRegularExpression attributes further down.
            BankAccountNumber = "";
            BankAccountDesc = "";
            BankSortCode = "";
            BankName = "";
            ObligationNominal = "";
            DdbSoReference = "";
            AdditionalText = "";
            FrequencyType = "";
            AssetDetails = "";
            Comments = "";
            Memo = "";
            // The time and user audit columns are strings and are blanked here, while their date
            // partners DateCreated and DateLastAmendment are nullable dates that this method
            // leaves null.
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmended = "";
            InsuranceCode = "";
            PurchaseInvoiceRegisterInvoiceReference = "";
            Bic = "";
            Iban = "";
            OriginalCostNominalLedgerDepartment = "";
            OriginalCostNominalLedgerProject = "";
            DepreciationToDateNominalLedgerDepartment = "";
            DepreciationToDateNominalLedgerProject = "";
            DisposalAdjNominalLedgerDepartment = "";
            DisposalAdjNominalLedgerProject = "";
            DepreciationNominalLedgerDepartment = "";
            DepreciationNominalLedgerProject = "";
            OldAssetReference = "";     // Old asset reference
            OldAssetSubref = "";     // Old asset sub reference
            // Two separate calls to the base Now() helper, so the two stamps can differ by the
            // time between the calls; both properties are non-nullable DateTime, so without this
            // method they stay at DateTime's default value.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reports as Active; the same property maps 2 to
            // Deleted and 3 to Transaction.
            RecordStatus = 1;

        }

        /// <summary>
        /// Takes the save context and pushes each cached nominal account back into its code column.
        /// The code column's first eight characters take the account's NominalAccountCode and the
        /// next four its CostCentreCode, the same slices the lazy getters read with Substring(0, 8)
        /// and Substring(8, 4), so a written code looks up the same account again. An account is
        /// written back only when its fetched flag is set and the cached object is not null; an
        /// account never read or assigned, or one assigned null, leaves its code as it was. The
        /// four accounts are handled independently of one another.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // original cost acc code
            if (__FetchedOriginalCostAccount)
            {
              // The null check matters because the setter accepts null and still sets the fetched
              // flag; a null account here leaves OriginalCostAccountCode unchanged rather than
              // blanking it.
              if (__OriginalCostAccount != null)
              {
                // The 0, 8 and 8, 4 arguments mirror Substring(0, 8) and Substring(8, 4) in the
                // OriginalCostAccount getter; the second call takes the first call's result as its
                // base, so changing either width here means changing the getter to match.
                OriginalCostAccountCode = ___InsertText(__OriginalCostAccount.NominalAccountCode, OriginalCostAccountCode, 0, 8);
                OriginalCostAccountCode = ___InsertText(__OriginalCostAccount.CostCentreCode, OriginalCostAccountCode, 8, 4);
              }
            }

            // depreciation to date account code
            if (__FetchedDepreciationToDateAccount)
            {
              // Same write-back for the depreciation-to-date account; an unfetched original cost
              // account above does not stop this one being written.
              if (__DepreciationToDateAccount != null)
              {
                // Offsets and widths must stay in step with the DepreciationToDateAccount getter,
                // which reads the same two slices.
                DepreciationToDateAccountCode = ___InsertText(__DepreciationToDateAccount.NominalAccountCode, DepreciationToDateAccountCode, 0, 8);
                DepreciationToDateAccountCode = ___InsertText(__DepreciationToDateAccount.CostCentreCode, DepreciationToDateAccountCode, 8, 4);
              }
            }

            // disposal adjustment account code
            if (__FetchedDisposalAdjustmentAccount)
            {
              // Same write-back for the disposal adjustment account, again only when its flag is
              // set and the cached account is not null.
              if (__DisposalAdjustmentAccount != null)
              {
                // Offsets and widths mirror the DisposalAdjustmentAccount getter's Substring
                // calls.
                DisposalAdjustmentAccountCode = ___InsertText(__DisposalAdjustmentAccount.NominalAccountCode, DisposalAdjustmentAccountCode, 0, 8);
                DisposalAdjustmentAccountCode = ___InsertText(__DisposalAdjustmentAccount.CostCentreCode, DisposalAdjustmentAccountCode, 8, 4);
              }
            }

            // depreciation account code
            if (__FetchedDepreciationAccount)
            {
              // Last of the four write-backs, for the depreciation account; this method returns
              // nothing and reports no account that it skips.
              if (__DepreciationAccount != null)
              {
                // Offsets and widths mirror the DepreciationAccount getter's Substring calls.
                DepreciationAccountCode = ___InsertText(__DepreciationAccount.NominalAccountCode, DepreciationAccountCode, 0, 8);
                DepreciationAccountCode = ___InsertText(__DepreciationAccount.CostCentreCode, DepreciationAccountCode, 8, 4);
              }
            }
        }

        /// <summary>
        /// Assigns a fresh RecordId from the base class's NewId(); the constructor calls it only
        /// when setRecordNewId is true, and the copy request never copies RecordId, so a copied
        /// record keeps whatever id its target already had.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Cached account for OriginalCostAccountCode plus a flag recording whether a lookup or an
        /// assignment has already happened; the flag separates "not looked up yet" from "looked up
        /// and nothing matched", so a code with no matching account is queried once and not on
        /// every read.
        /// </summary>
        private NominalAccount __OriginalCostAccount = null;
        private bool __FetchedOriginalCostAccount = false;

        /// <summary>
        /// Cache pair for DepreciationToDateAccount, with the same meaning as the original cost
        /// pair above.
        /// </summary>
        private NominalAccount __DepreciationToDateAccount = null;
        private bool __FetchedDepreciationToDateAccount = false;

        /// <summary>
        /// Cache pair for DisposalAdjustmentAccount, read by its getter and by PreSave.
        /// </summary>
        private NominalAccount __DisposalAdjustmentAccount = null;
        private bool __FetchedDisposalAdjustmentAccount = false;

        /// <summary>
        /// Cache pair for DepreciationAccount, read by its getter and by PreSave.
        /// </summary>
        private NominalAccount __DepreciationAccount = null;
        private bool __FetchedDepreciationAccount = false;

        /// <summary>
        /// Names the copyable columns, one entry for each property that the copy request's Into
        /// method can copy, and is the type WithFields and ExceptFields take. RecordId,
        /// RecordCreationDate, RecordLastModifiedDate, the four nominal account objects and
        /// PurchaseAccount have no entry and are never copied. A new column needs both an entry
        /// here and a matching block in Into, or the new entry has no effect.
        /// </summary>
        public enum Fields
        {
            AccumDepr,
            AdditionalText,
            AdditionPeriod,
            AdditionYear,
            AssetCode,
            AssetDetails,
            AssetDetailsType,
            BankAccountDesc,
            BankAccountNumber,
            BankName,
            BankSortCode,
            Bic,
            CapitalCost,
            CapitaliseLease,
            CategoryCode,
            Comments,
            CostYearStart,
            CurrentNbv,
            CurrQuantity,
            Date,
            DateCreated,
            DateLastAmendment,
            DdbSoReference,
            DeprDispThisPeriod,
            DeprDispThisYear,
            DeprDispToDate,
            DepreciationAccountCode,
            DepreciationNominalLedgerDepartment,
            DepreciationNominalLedgerProject,
            DepreciationToDateAccountCode,
            DepreciationToDateNominalLedgerDepartment,
            DepreciationToDateNominalLedgerProject,
            DeprMethod,
            DeprRate,
            DeprStartPeriod,
            DeprStartYear,
            DeprThisPeriod,
            DeprThisYear,
            DepRunThisMonth,
            Description,
            DisposalAdjNominalLedgerDepartment,
            DisposalAdjNominalLedgerProject,
            DisposalAdjustmentAccountCode,
            DisposalNumber,
            DisposalOpenBal,
            DisposalPeriodDepr,
            DisposalThisYearOpenBalance,
            DispThisPeriodValue,
            DispThisYearValue,
            DispToDateValue,
            EndDate,
            ExpectedLife,
            FinalPaymentAmount,
            FinanceCompany,
            FirstPaymentAmount,
            FirstPeriodDepr,
            FrequencyAmount,
            FrequencyType,
            FullPeriodsDepr,
            GrossEarnings,
            Iban,
            InsrRenewal,
            InsuranceCode,
            InsuranceCompany,
            InsurancePolicyNo,
            InsuranceTel,
            InsuranceValue,
            InterGroupPurchase,
            Memo,
            NbvYearStart,
            NextPaymentDate,
            NumberOfPayments,
            NumberOfPaymentsMade,
            ObligationNominal,
            OldAssetReference,
            OldAssetSubref,
            OriginalCostAccountCode,
            OriginalCostNominalLedgerDepartment,
            OriginalCostNominalLedgerProject,
            OriginalPrice,
            OrigQuantity,
            PaymentAmount,
            PoDate,
            PoImage,
            POrderNumber,
            PurchaseAccountCode,
            PurchaseInvoiceRegisterInvoiceLineNo,
            PurchaseInvoiceRegisterInvoiceReference,
            PurchaseType,
            QuantityYearStart,
            /// <summary>
            /// RecordStatus has an entry, so a full copy carries the state column across too,
            /// including a Deleted value of 2.
            /// </summary>
            RecordStatus,
            Reference,
            RemainingFinCharge,
            RemainingLife,
            RemainingObligation,
            RemainingOtherCost,
            ResidualValue,
            SerialNumber,
            StartDate,
            StartDepr,
            Status,
            SubAssetCode,
            SupplierName,
            SupplyReference,
            TimeCreated,
            TimeLastAmendment,
            TotalFinanceCharge,
            TotalOtherCosts,
            UserCreated,
            UserLastAmended,
        }

        /// <summary>
        /// Fluent builder returned by CopyRecord: it remembers the source record, an optional
        /// include list and an optional exclude list, and Into or AsFixedAssetsAsset then applies
        /// them. A field is copied when it is not excluded and the include list is either empty or
        /// names it, so exclusion wins over inclusion. Example:
        /// CopyRecord().WithFields(Fields.AssetCode,
        /// Fields.Description).ExceptFields(Fields.Description).Into(other) copies only AssetCode,
        /// because Description is in both lists and the exclude test runs first.
        /// </summary>
        public class FixedAssetsAssetCopyRecordRequest
        {
            /// <summary>
            /// Source record that Into reads from; set once by the constructor and read again on
            /// every Into call, so the copy reflects the record's values at the time Into runs, not
            /// when the request was made.
            /// </summary>
            private FixedAssetsAsset ParentEntity { get; set; }
            private FixedAssetsAsset TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means copy every field; WithFields replaces this list rather than
            /// adding to it.
            /// </summary>
            private List<FixedAssetsAsset.Fields> IncludedFields { get; set; } = new List<FixedAssetsAsset.Fields>();
            /// <summary>
            /// An empty list means nothing is excluded; it is checked before the include list, so a
            /// field named in both lists is not copied.
            /// </summary>
            private List<FixedAssetsAsset.Fields> ExcludedFields { get; set; } = new List<FixedAssetsAsset.Fields>();

            /// <summary>
            /// A null entity is accepted here and only fails later, when Into or AsFixedAssetsAsset
            /// reads from it.
            /// </summary>
            public FixedAssetsAssetCopyRecordRequest (FixedAssetsAsset entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list with the given fields; the required first
            /// parameter means at least one field is always named, so calling this always switches
            /// from copying every field to copying only these. Calling it twice keeps only the
            /// second call's fields, e.g. WithFields(AssetCode) then WithFields(Description) copies
            /// Description alone. Duplicates are harmless because Contains is the only test, and
            /// the method returns this so calls can be chained.
            /// </summary>
            public FixedAssetsAsset.FixedAssetsAssetCopyRecordRequest WithFields(FixedAssetsAsset.Fields field, params FixedAssetsAsset.Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-append rule for the exclude list; with no include list,
            /// ExceptFields alone means copy everything except these, e.g. ExceptFields(AssetCode,
            /// SubAssetCode) copies all other fields and leaves the target's codes as they were.
            /// </summary>
            public FixedAssetsAsset.FixedAssetsAssetCopyRecordRequest ExceptFields(FixedAssetsAsset.Fields field, params FixedAssetsAsset.Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each selected field from ParentEntity onto template, one guarded assignment
            /// per Fields entry; fields not selected keep the target's current values, so the
            /// result is a merge, not a reset. Only plain column values move: RecordId, the record
            /// timestamps, the cached nominal accounts and PurchaseAccount stay as the target has
            /// them. A null template throws a NullReferenceException at the first field that passes
            /// the test, and the method returns nothing.
            /// </summary>
            public void Into(FixedAssetsAsset template)
            {
                // Every block uses the same two-part test. Trace with IncludedFields holding only
                // Description and ExcludedFields empty: the exclude test passes, Count is 1 and
                // Contains(AccumDepr) is false, so AccumDepr is skipped and the target keeps its
                // own value.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.AccumDepr) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.AccumDepr)))
                    template.AccumDepr = ParentEntity.AccumDepr;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.AdditionalText) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.AdditionalText)))
                    template.AdditionalText = ParentEntity.AdditionalText;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.AdditionPeriod) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.AdditionPeriod)))
                    template.AdditionPeriod = ParentEntity.AdditionPeriod;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.AdditionYear) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.AdditionYear)))
                    template.AdditionYear = ParentEntity.AdditionYear;

                // AssetCode and SubAssetCode are copied like any other field, so a full copy gives
                // the target the same asset codes as the source; exclude them when the copy is
                // meant to become a different asset.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.AssetCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.AssetCode)))
                    template.AssetCode = ParentEntity.AssetCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.AssetDetails) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.AssetDetails)))
                    template.AssetDetails = ParentEntity.AssetDetails;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.AssetDetailsType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.AssetDetailsType)))
                    template.AssetDetailsType = ParentEntity.AssetDetailsType;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.BankAccountDesc) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.BankAccountDesc)))
                    template.BankAccountDesc = ParentEntity.BankAccountDesc;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.BankAccountNumber) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.BankAccountNumber)))
                    template.BankAccountNumber = ParentEntity.BankAccountNumber;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.BankName) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.BankName)))
                    template.BankName = ParentEntity.BankName;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.BankSortCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.BankSortCode)))
                    template.BankSortCode = ParentEntity.BankSortCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.Bic) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.Bic)))
                    template.Bic = ParentEntity.Bic;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.CapitalCost) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.CapitalCost)))
                    template.CapitalCost = ParentEntity.CapitalCost;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.CapitaliseLease) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.CapitaliseLease)))
                    template.CapitaliseLease = ParentEntity.CapitaliseLease;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.CategoryCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.CategoryCode)))
                    template.CategoryCode = ParentEntity.CategoryCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.Comments) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.Comments)))
                    template.Comments = ParentEntity.Comments;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.CostYearStart) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.CostYearStart)))
                    template.CostYearStart = ParentEntity.CostYearStart;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.CurrentNbv) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.CurrentNbv)))
                    template.CurrentNbv = ParentEntity.CurrentNbv;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.CurrQuantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.CurrQuantity)))
                    template.CurrQuantity = ParentEntity.CurrQuantity;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.Date) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.Date)))
                    template.Date = ParentEntity.Date;

                // DateCreated and DateLastAmendment are the sq_ audit columns, separate from
                // RecordCreationDate and RecordLastModifiedDate, which this method never copies.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DateCreated) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DateLastAmendment) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DateLastAmendment)))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DdbSoReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DdbSoReference)))
                    template.DdbSoReference = ParentEntity.DdbSoReference;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DeprDispThisPeriod) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DeprDispThisPeriod)))
                    template.DeprDispThisPeriod = ParentEntity.DeprDispThisPeriod;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DeprDispThisYear) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DeprDispThisYear)))
                    template.DeprDispThisYear = ParentEntity.DeprDispThisYear;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DeprDispToDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DeprDispToDate)))
                    template.DeprDispToDate = ParentEntity.DeprDispToDate;

                // Only the code string is copied; the target's cached DepreciationAccount is left
                // alone, and if the target had already read or been assigned one, its own PreSave
                // would write that account over this copied code.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DepreciationAccountCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DepreciationAccountCode)))
                    template.DepreciationAccountCode = ParentEntity.DepreciationAccountCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DepreciationNominalLedgerDepartment) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DepreciationNominalLedgerDepartment)))
                    template.DepreciationNominalLedgerDepartment = ParentEntity.DepreciationNominalLedgerDepartment;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DepreciationNominalLedgerProject) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DepreciationNominalLedgerProject)))
                    template.DepreciationNominalLedgerProject = ParentEntity.DepreciationNominalLedgerProject;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DepreciationToDateAccountCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DepreciationToDateAccountCode)))
                    template.DepreciationToDateAccountCode = ParentEntity.DepreciationToDateAccountCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DepreciationToDateNominalLedgerDepartment) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DepreciationToDateNominalLedgerDepartment)))
                    template.DepreciationToDateNominalLedgerDepartment = ParentEntity.DepreciationToDateNominalLedgerDepartment;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DepreciationToDateNominalLedgerProject) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DepreciationToDateNominalLedgerProject)))
                    template.DepreciationToDateNominalLedgerProject = ParentEntity.DepreciationToDateNominalLedgerProject;

                // DeprMethod is copied as its raw decimal, so the target's DeprMethodEnum and
                // DeprMethodDisplayText follow from it; those computed properties have no Fields
                // entry of their own.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DeprMethod) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DeprMethod)))
                    template.DeprMethod = ParentEntity.DeprMethod;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DeprRate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DeprRate)))
                    template.DeprRate = ParentEntity.DeprRate;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DeprStartPeriod) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DeprStartPeriod)))
                    template.DeprStartPeriod = ParentEntity.DeprStartPeriod;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DeprStartYear) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DeprStartYear)))
                    template.DeprStartYear = ParentEntity.DeprStartYear;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DeprThisPeriod) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DeprThisPeriod)))
                    template.DeprThisPeriod = ParentEntity.DeprThisPeriod;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DeprThisYear) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DeprThisYear)))
                    template.DeprThisYear = ParentEntity.DeprThisYear;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DepRunThisMonth) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DepRunThisMonth)))
                    template.DepRunThisMonth = ParentEntity.DepRunThisMonth;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.Description) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DisposalAdjNominalLedgerDepartment) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DisposalAdjNominalLedgerDepartment)))
                    template.DisposalAdjNominalLedgerDepartment = ParentEntity.DisposalAdjNominalLedgerDepartment;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DisposalAdjNominalLedgerProject) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DisposalAdjNominalLedgerProject)))
                    template.DisposalAdjNominalLedgerProject = ParentEntity.DisposalAdjNominalLedgerProject;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DisposalAdjustmentAccountCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DisposalAdjustmentAccountCode)))
                    template.DisposalAdjustmentAccountCode = ParentEntity.DisposalAdjustmentAccountCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DisposalNumber) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DisposalNumber)))
                    template.DisposalNumber = ParentEntity.DisposalNumber;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DisposalOpenBal) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DisposalOpenBal)))
                    template.DisposalOpenBal = ParentEntity.DisposalOpenBal;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DisposalPeriodDepr) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DisposalPeriodDepr)))
                    template.DisposalPeriodDepr = ParentEntity.DisposalPeriodDepr;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DisposalThisYearOpenBalance) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DisposalThisYearOpenBalance)))
                    template.DisposalThisYearOpenBalance = ParentEntity.DisposalThisYearOpenBalance;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DispThisPeriodValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DispThisPeriodValue)))
                    template.DispThisPeriodValue = ParentEntity.DispThisPeriodValue;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DispThisYearValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DispThisYearValue)))
                    template.DispThisYearValue = ParentEntity.DispThisYearValue;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.DispToDateValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.DispToDateValue)))
                    template.DispToDateValue = ParentEntity.DispToDateValue;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.EndDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.EndDate)))
                    template.EndDate = ParentEntity.EndDate;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.ExpectedLife) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.ExpectedLife)))
                    template.ExpectedLife = ParentEntity.ExpectedLife;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.FinalPaymentAmount) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.FinalPaymentAmount)))
                    template.FinalPaymentAmount = ParentEntity.FinalPaymentAmount;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.FinanceCompany) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.FinanceCompany)))
                    template.FinanceCompany = ParentEntity.FinanceCompany;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.FirstPaymentAmount) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.FirstPaymentAmount)))
                    template.FirstPaymentAmount = ParentEntity.FirstPaymentAmount;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.FirstPeriodDepr) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.FirstPeriodDepr)))
                    template.FirstPeriodDepr = ParentEntity.FirstPeriodDepr;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.FrequencyAmount) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.FrequencyAmount)))
                    template.FrequencyAmount = ParentEntity.FrequencyAmount;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.FrequencyType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.FrequencyType)))
                    template.FrequencyType = ParentEntity.FrequencyType;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.FullPeriodsDepr) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.FullPeriodsDepr)))
                    template.FullPeriodsDepr = ParentEntity.FullPeriodsDepr;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.GrossEarnings) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.GrossEarnings)))
                    template.GrossEarnings = ParentEntity.GrossEarnings;

                // The raw string is assigned directly; Into itself runs no pattern check, so a
                // value that breaks the IBAN attribute's pattern is carried across unchanged.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.Iban) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.Iban)))
                    template.Iban = ParentEntity.Iban;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.InsrRenewal) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.InsrRenewal)))
                    template.InsrRenewal = ParentEntity.InsrRenewal;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.InsuranceCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.InsuranceCode)))
                    template.InsuranceCode = ParentEntity.InsuranceCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.InsuranceCompany) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.InsuranceCompany)))
                    template.InsuranceCompany = ParentEntity.InsuranceCompany;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.InsurancePolicyNo) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.InsurancePolicyNo)))
                    template.InsurancePolicyNo = ParentEntity.InsurancePolicyNo;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.InsuranceTel) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.InsuranceTel)))
                    template.InsuranceTel = ParentEntity.InsuranceTel;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.InsuranceValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.InsuranceValue)))
                    template.InsuranceValue = ParentEntity.InsuranceValue;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.InterGroupPurchase) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.InterGroupPurchase)))
                    template.InterGroupPurchase = ParentEntity.InterGroupPurchase;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.Memo) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.Memo)))
                    template.Memo = ParentEntity.Memo;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.NbvYearStart) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.NbvYearStart)))
                    template.NbvYearStart = ParentEntity.NbvYearStart;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.NextPaymentDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.NextPaymentDate)))
                    template.NextPaymentDate = ParentEntity.NextPaymentDate;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.NumberOfPayments) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.NumberOfPayments)))
                    template.NumberOfPayments = ParentEntity.NumberOfPayments;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.NumberOfPaymentsMade) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.NumberOfPaymentsMade)))
                    template.NumberOfPaymentsMade = ParentEntity.NumberOfPaymentsMade;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.ObligationNominal) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.ObligationNominal)))
                    template.ObligationNominal = ParentEntity.ObligationNominal;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.OldAssetReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.OldAssetReference)))
                    template.OldAssetReference = ParentEntity.OldAssetReference;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.OldAssetSubref) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.OldAssetSubref)))
                    template.OldAssetSubref = ParentEntity.OldAssetSubref;

                // Copying the code does not reset the target's cache; a target whose
                // OriginalCostAccount was never read will look up the account for this copied code
                // on its first read.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.OriginalCostAccountCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.OriginalCostAccountCode)))
                    template.OriginalCostAccountCode = ParentEntity.OriginalCostAccountCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.OriginalCostNominalLedgerDepartment) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.OriginalCostNominalLedgerDepartment)))
                    template.OriginalCostNominalLedgerDepartment = ParentEntity.OriginalCostNominalLedgerDepartment;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.OriginalCostNominalLedgerProject) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.OriginalCostNominalLedgerProject)))
                    template.OriginalCostNominalLedgerProject = ParentEntity.OriginalCostNominalLedgerProject;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.OriginalPrice) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.OriginalPrice)))
                    template.OriginalPrice = ParentEntity.OriginalPrice;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.OrigQuantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.OrigQuantity)))
                    template.OrigQuantity = ParentEntity.OrigQuantity;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.PaymentAmount) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.PaymentAmount)))
                    template.PaymentAmount = ParentEntity.PaymentAmount;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.PoDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.PoDate)))
                    template.PoDate = ParentEntity.PoDate;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.PoImage) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.PoImage)))
                    template.PoImage = ParentEntity.PoImage;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.POrderNumber) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.POrderNumber)))
                    template.POrderNumber = ParentEntity.POrderNumber;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.PurchaseAccountCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.PurchaseAccountCode)))
                    template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.PurchaseInvoiceRegisterInvoiceLineNo) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.PurchaseInvoiceRegisterInvoiceLineNo)))
                    template.PurchaseInvoiceRegisterInvoiceLineNo = ParentEntity.PurchaseInvoiceRegisterInvoiceLineNo;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.PurchaseInvoiceRegisterInvoiceReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.PurchaseInvoiceRegisterInvoiceReference)))
                    template.PurchaseInvoiceRegisterInvoiceReference = ParentEntity.PurchaseInvoiceRegisterInvoiceReference;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.PurchaseType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.PurchaseType)))
                    template.PurchaseType = ParentEntity.PurchaseType;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.QuantityYearStart) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.QuantityYearStart)))
                    template.QuantityYearStart = ParentEntity.QuantityYearStart;

                // The state value is copied as a plain short, so the target's RecordStatusType
                // matches the source's after a full copy.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.RecordStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.Reference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.Reference)))
                    template.Reference = ParentEntity.Reference;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.RemainingFinCharge) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.RemainingFinCharge)))
                    template.RemainingFinCharge = ParentEntity.RemainingFinCharge;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.RemainingLife) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.RemainingLife)))
                    template.RemainingLife = ParentEntity.RemainingLife;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.RemainingObligation) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.RemainingObligation)))
                    template.RemainingObligation = ParentEntity.RemainingObligation;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.RemainingOtherCost) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.RemainingOtherCost)))
                    template.RemainingOtherCost = ParentEntity.RemainingOtherCost;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.ResidualValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.ResidualValue)))
                    template.ResidualValue = ParentEntity.ResidualValue;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.SerialNumber) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.SerialNumber)))
                    template.SerialNumber = ParentEntity.SerialNumber;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.StartDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.StartDate)))
                    template.StartDate = ParentEntity.StartDate;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.StartDepr) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.StartDepr)))
                    template.StartDepr = ParentEntity.StartDepr;

                // Status is copied as its letter, so StatusEnum and StatusDisplayText on the
                // target follow automatically.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.Status) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.Status)))
                    template.Status = ParentEntity.Status;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.SubAssetCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.SubAssetCode)))
                    template.SubAssetCode = ParentEntity.SubAssetCode;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.SupplierName) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.SupplierName)))
                    template.SupplierName = ParentEntity.SupplierName;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.SupplyReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.SupplyReference)))
                    template.SupplyReference = ParentEntity.SupplyReference;

                // The created-by time and user are copied too, so the target reports the source's
                // creation audit values unless these fields are excluded.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.TimeCreated) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.TimeLastAmendment) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.TimeLastAmendment)))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.TotalFinanceCharge) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.TotalFinanceCharge)))
                    template.TotalFinanceCharge = ParentEntity.TotalFinanceCharge;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.TotalOtherCosts) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.TotalOtherCosts)))
                    template.TotalOtherCosts = ParentEntity.TotalOtherCosts;

                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.UserCreated) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;

                // Last block; Into hands nothing back, and AsFixedAssetsAsset is the variant that
                // returns the record it fills.
                if (!ExcludedFields.Contains(FixedAssetsAsset.Fields.UserLastAmended) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(FixedAssetsAsset.Fields.UserLastAmended)))
                    template.UserLastAmended = ParentEntity.UserLastAmended;
            }

            /// <summary>
            /// Builds a new record and fills it from the source. With a context, the new object
            /// comes from the context's GetNewFixedAssetsAsset(false, true); without one, the
            /// parameterless constructor is used, so strings that are not copied stay null, and
            /// RecordId and the two record timestamps stay at their defaults because Into never
            /// copies them.
            /// </summary>
            public FixedAssetsAsset AsFixedAssetsAsset()
            {
                FixedAssetsAsset newFixedAssetsAsset;

                // The new record is obtained through the source record's own context, so the
                // source's ParentContext decides which branch runs.
                if (ParentEntity.ParentContext != null)
                    newFixedAssetsAsset = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewFixedAssetsAsset(false, true);
                else
                    newFixedAssetsAsset = new FixedAssetsAsset();

                // Into runs after creation, so copied fields overwrite whatever the new object
                // started with, while excluded or unlisted fields keep those starting values.
                Into(newFixedAssetsAsset);

                return newFixedAssetsAsset;
            }
        }

        /// <summary>
        /// Starting point of a copy: returns a request bound to this record. Nothing is copied
        /// until Into or AsFixedAssetsAsset is called, and changes made to this record before then
        /// are seen by the copy, because the request reads the live object.
        /// </summary>
        public FixedAssetsAsset.FixedAssetsAssetCopyRecordRequest CopyRecord()
        {
            return new FixedAssetsAsset.FixedAssetsAssetCopyRecordRequest(this);
        }

        /// <summary>
        /// Each column is exposed twice: a readable property mapped with Column to the fa_ or sq_
        /// name, and a NotMapped twin named after the raw column that is marked Obsolete with its
        /// error flag true, so any code still using the raw name fails to compile and the message
        /// names the replacement.
        /// </summary>
        [Column("fa_asset")]
        [Display(Name = "Asset")]
        public virtual string AssetCode { get; set; }

        /// <summary>
        /// Obsolete twin of AssetCode: NotMapped keeps it out of the table, and the error flag
        /// turns any use into a compile failure.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AssetCode' instead.", true)]
        public virtual string _fa_asset { get; set; }

        [Column("fa_sub")]
        [Display(Name = "Sub Asset")]
        public virtual string SubAssetCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SubAssetCode' instead.", true)]
        public virtual string _fa_sub { get; set; }

        [Column("fa_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _fa_desc { get; set; }

        /// <summary>
        /// Status holds a single letter; StatusEnum and StatusDisplayText decode it and recognise
        /// only D, F, L, N, R and U.
        /// </summary>
        [Column("fa_status")]
        [Display(Name = "Status")]
        public virtual string Status { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Status' instead.", true)]
        public virtual string _fa_status { get; set; }

        /// <summary>
        /// CategoryCode is a plain string with no range or pattern attribute, so any text passes
        /// the attribute checks on this property.
        /// </summary>
        [Column("fa_catg")]
        [Display(Name = "Category")]
        public virtual string CategoryCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CategoryCode' instead.", true)]
        public virtual string _fa_catg { get; set; }

        /// <summary>
        /// DeprMethod is a decimal limited by Range to 0 to 9, while DeprMethodEnum and
        /// DeprMethodDisplayText recognise only 1 to 5; values from 6 to 9, and 0, pass the range
        /// check but read as Unknown and empty text.
        /// </summary>
        [Column("fa_depmeth")]
        [Display(Name = "Depr. Method")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprMethod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeprMethod' instead.", true)]
        public virtual decimal _fa_depmeth { get; set; }

        /// <summary>
        /// Range bounds are strings converted to decimal, here allowing -999999999999 to
        /// 9999999999999; every signed Range in this class has one digit fewer on the negative
        /// bound than on the positive one, e.g. -99 to 999 and -9 to 99.
        /// </summary>
        [Column("fa_orgcost")]
        [Display(Name = "Original Price")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OriginalPrice { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalPrice' instead.", true)]
        public virtual decimal _fa_orgcost { get; set; }

        /// <summary>
        /// Date is the fa_orgdate column; it is nullable, and neither SetDefaultValues nor the
        /// constructors give it a value.
        /// </summary>
        [Column("fa_orgdate")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _fa_orgdate { get; set; }

        [Column("fa_resdval")]
        [Display(Name = "Residual Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ResidualValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ResidualValue' instead.", true)]
        public virtual decimal _fa_resdval { get; set; }

        /// <summary>
        /// Quantities allow -9999999 to 99999999; OrigQuantity, CurrQuantity and QuantityYearStart
        /// share this range.
        /// </summary>
        [Column("fa_orgqty")]
        [Display(Name = "Orig Qty")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrigQuantity { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OrigQuantity' instead.", true)]
        public virtual decimal _fa_orgqty { get; set; }

        [Column("fa_curqty")]
        [Display(Name = "Curr Qty")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrQuantity { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrQuantity' instead.", true)]
        public virtual decimal _fa_curqty { get; set; }

        /// <summary>
        /// StartDepr is a nullable date that no method in this class sets.
        /// </summary>
        [Column("fa_deprst")]
        [Display(Name = "Start Depr.")]
        public virtual DateTime? StartDepr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StartDepr' instead.", true)]
        public virtual DateTime? _fa_deprst { get; set; }

        /// <summary>
        /// ExpectedLife and RemainingLife below allow -999 to 9999; nothing in this class keeps
        /// RemainingLife at or below ExpectedLife.
        /// </summary>
        [Column("fa_explife")]
        [Display(Name = "Expected Life")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExpectedLife { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ExpectedLife' instead.", true)]
        public virtual decimal _fa_explife { get; set; }

        [Column("fa_remlife")]
        [Display(Name = "Remaining Life")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RemainingLife { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RemainingLife' instead.", true)]
        public virtual decimal _fa_remlife { get; set; }

        [Column("fa_deprate")]
        [Display(Name = "Depr. Rate")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprRate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeprRate' instead.", true)]
        public virtual decimal _fa_deprate { get; set; }

        /// <summary>
        /// AccumDepr, CurrentNbv and CapitalCost share the wide decimal range; nothing here
        /// recomputes one from the others, so each must be kept consistent by whatever sets it.
        /// </summary>
        [Column("fa_deprtd")]
        [Display(Name = "Accum. Depr.")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AccumDepr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AccumDepr' instead.", true)]
        public virtual decimal _fa_deprtd { get; set; }

        [Column("fa_curnbv")]
        [Display(Name = "Current NBV.")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrentNbv { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrentNbv' instead.", true)]
        public virtual decimal _fa_curnbv { get; set; }

        [Column("fa_curcost")]
        [Display(Name = "Capital Cost")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CapitalCost { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CapitalCost' instead.", true)]
        public virtual decimal _fa_curcost { get; set; }

        /// <summary>
        /// Read by the OriginalCostAccount getter, which matches the first eight characters against
        /// NominalAccountCode and characters 8 to 11 against CostCentreCode; PreSave writes those
        /// same positions back from an assigned account.
        /// </summary>
        [Column("fa_nlca")]
        [Display(Name = "Original Cost A/C")]
        public virtual string OriginalCostAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalCostAccountCode' instead.", true)]
        public virtual string _fa_nlca { get; set; }

        /// <summary>
        /// Same eight-plus-four layout as OriginalCostAccountCode, read by
        /// DepreciationToDateAccount and rewritten by PreSave.
        /// </summary>
        [Column("fa_nldt")]
        [Display(Name = "Depreciation TD A/C")]
        public virtual string DepreciationToDateAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DepreciationToDateAccountCode' instead.", true)]
        public virtual string _fa_nldt { get; set; }

        /// <summary>
        /// Same eight-plus-four layout, read by DisposalAdjustmentAccount and rewritten by PreSave.
        /// </summary>
        [Column("fa_nlda")]
        [Display(Name = "Disposal Adj. A/C")]
        public virtual string DisposalAdjustmentAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisposalAdjustmentAccountCode' instead.", true)]
        public virtual string _fa_nlda { get; set; }

        /// <summary>
        /// Same eight-plus-four layout, read by DepreciationAccount and rewritten by PreSave.
        /// </summary>
        [Column("fa_nldp")]
        [Display(Name = "Depreciation Account")]
        public virtual string DepreciationAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DepreciationAccountCode' instead.", true)]
        public virtual string _fa_nldp { get; set; }

        /// <summary>
        /// PurchaseType holds one of C, F, H, L or O as decoded by PurchaseTypeEnum; any other
        /// value, including the empty default, reads as Unknown.
        /// </summary>
        [Column("fa_purtype")]
        [Display(Name = "Purchase Type")]
        public virtual string PurchaseType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseType' instead.", true)]
        public virtual string _fa_purtype { get; set; }

        /// <summary>
        /// Plain bool column; it has no computed counterpart and defaults to false on a fresh
        /// record.
        /// </summary>
        [Column("fa_inter")]
        [Display(Name = "Inter Group Purchase")]
        public virtual bool InterGroupPurchase { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InterGroupPurchase' instead.", true)]
        public virtual bool _fa_inter { get; set; }

        [Column("fa_captlse")]
        [Display(Name = "Capitalise Lease")]
        public virtual bool CapitaliseLease { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CapitaliseLease' instead.", true)]
        public virtual bool _fa_captlse { get; set; }

        [Column("fa_supplr")]
        [Display(Name = "Supplier Account")]
        public virtual string PurchaseAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _fa_supplr { get; set; }

        [Column("fa_suppnam")]
        [Display(Name = "Supplier Name")]
        public virtual string SupplierName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SupplierName' instead.", true)]
        public virtual string _fa_suppnam { get; set; }

        [Column("fa_supppo")]
        [Display(Name = "P Order No.")]
        public virtual string POrderNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'POrderNumber' instead.", true)]
        public virtual string _fa_supppo { get; set; }

        [Column("fa_podate")]
        [Display(Name = "PO Date")]
        public virtual DateTime? PoDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PoDate' instead.", true)]
        public virtual DateTime? _fa_podate { get; set; }

        [Column("fa_poimage")]
        [Display(Name = "PO Image")]
        public virtual string PoImage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PoImage' instead.", true)]
        public virtual string _fa_poimage { get; set; }

        [Column("fa_suppref")]
        [Display(Name = "Supply Reference")]
        public virtual string SupplyReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SupplyReference' instead.", true)]
        public virtual string _fa_suppref { get; set; }

        [Column("fa_serial")]
        [Display(Name = "Serial Number")]
        public virtual string SerialNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SerialNumber' instead.", true)]
        public virtual string _fa_serial { get; set; }

        [Column("fa_insrcom")]
        [Display(Name = "Insurance Company")]
        public virtual string InsuranceCompany { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InsuranceCompany' instead.", true)]
        public virtual string _fa_insrcom { get; set; }

        [Column("fa_insrno")]
        [Display(Name = "Insurance Policy No")]
        public virtual string InsurancePolicyNo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InsurancePolicyNo' instead.", true)]
        public virtual string _fa_insrno { get; set; }

        /// <summary>
        /// InsrRenewal is a nullable date with no attribute constraints; the other insurance fields
        /// next to it are strings or, for InsuranceValue, a ranged decimal.
        /// </summary>
        [Column("fa_insrdat")]
        [Display(Name = "Insr Renewal")]
        public virtual DateTime? InsrRenewal { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InsrRenewal' instead.", true)]
        public virtual DateTime? _fa_insrdat { get; set; }

        [Column("fa_insrtel")]
        [Display(Name = "Insurance Tel")]
        public virtual string InsuranceTel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InsuranceTel' instead.", true)]
        public virtual string _fa_insrtel { get; set; }

        [Column("fa_insrval")]
        [Display(Name = "Insurance Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal InsuranceValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InsuranceValue' instead.", true)]
        public virtual decimal _fa_insrval { get; set; }

        [Column("fa_fcomp")]
        [Display(Name = "Finance Company")]
        public virtual string FinanceCompany { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FinanceCompany' instead.", true)]
        public virtual string _fa_fcomp { get; set; }

        /// <summary>
        /// StartDate and EndDate below are independent nullable dates; nothing in this class checks
        /// that the end falls after the start.
        /// </summary>
        [Column("fa_fstdt")]
        [Display(Name = "Start Date")]
        public virtual DateTime? StartDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StartDate' instead.", true)]
        public virtual DateTime? _fa_fstdt { get; set; }

        [Column("fa_fendt")]
        [Display(Name = "End Date")]
        public virtual DateTime? EndDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EndDate' instead.", true)]
        public virtual DateTime? _fa_fendt { get; set; }

        [Column("fa_fref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _fa_fref { get; set; }

        /// <summary>
        /// The pattern demands eight or nine digits and nothing else: '12345678' and '123456789'
        /// match, while '1234567' and '1234-5678' do not.
        /// </summary>
        [Column("fa_fbnkacc")]
        [Display(Name = "Bank Account")]
        [OperaRegularExpression("^(\\d){8,9}$", ErrorMessage = "Value of Bank Account (BankAccountNumber) does not match the required text pattern")]
        public virtual string BankAccountNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BankAccountNumber' instead.", true)]
        public virtual string _fa_fbnkacc { get; set; }

        [Column("fa_fbnkdsc")]
        [Display(Name = "Bank Account Desc")]
        public virtual string BankAccountDesc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BankAccountDesc' instead.", true)]
        public virtual string _fa_fbnkdsc { get; set; }

        /// <summary>
        /// The pattern is three two-digit groups joined by hyphens, so '12-34-56' matches and
        /// '123456' does not.
        /// </summary>
        [Column("fa_fbnksrt")]
        [Display(Name = "Bank Sort Code")]
        [OperaRegularExpression("[0-9]{2}-[0-9]{2}-[0-9]{2}", ErrorMessage = "Value of Bank Sort Code (BankSortCode) does not match the required text pattern")]
        public virtual string BankSortCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BankSortCode' instead.", true)]
        public virtual string _fa_fbnksrt { get; set; }

        [Column("fa_fbnknam")]
        [Display(Name = "Bank Name")]
        public virtual string BankName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BankName' instead.", true)]
        public virtual string _fa_fbnknam { get; set; }

        [Column("fa_foblacc")]
        [Display(Name = "Obligation Nominal")]
        public virtual string ObligationNominal { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ObligationNominal' instead.", true)]
        public virtual string _fa_foblacc { get; set; }

        [Column("fa_fddbsto")]
        [Display(Name = "DDB SO Reference")]
        public virtual string DdbSoReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DdbSoReference' instead.", true)]
        public virtual string _fa_fddbsto { get; set; }

        [Column("fa_fmemo")]
        [Display(Name = "Additional Text")]
        public virtual string AdditionalText { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdditionalText' instead.", true)]
        public virtual string _fa_fmemo { get; set; }

        [Column("fa_fgross")]
        [Display(Name = "Gross Earnings")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GrossEarnings { get; set; }

        [NotMapped]
        [Obsolete("Use property 'GrossEarnings' instead.", true)]
        public virtual decimal _fa_fgross { get; set; }

        [Column("fa_ffreqtp")]
        [Display(Name = "Frequency Type")]
        public virtual string FrequencyType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FrequencyType' instead.", true)]
        public virtual string _fa_ffreqtp { get; set; }

        /// <summary>
        /// FrequencyAmount, NumberOfPayments and NumberOfPaymentsMade share the -99 to 999 range;
        /// nothing here keeps payments made at or below the number of payments.
        /// </summary>
        [Column("fa_ffreqam")]
        [Display(Name = "Frequency Amount")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FrequencyAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FrequencyAmount' instead.", true)]
        public virtual decimal _fa_ffreqam { get; set; }

        [Column("fa_fnumpay")]
        [Display(Name = "Number of Payments")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NumberOfPayments { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfPayments' instead.", true)]
        public virtual decimal _fa_fnumpay { get; set; }

        [Column("fa_fpaymnt")]
        [Display(Name = "Payment Amount")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PaymentAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentAmount' instead.", true)]
        public virtual decimal _fa_fpaymnt { get; set; }

        [Column("fa_f1stpay")]
        [Display(Name = "First Payment Amount")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FirstPaymentAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FirstPaymentAmount' instead.", true)]
        public virtual decimal _fa_f1stpay { get; set; }

        [Column("fa_flstpay")]
        [Display(Name = "Final Payment Amount")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FinalPaymentAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FinalPaymentAmount' instead.", true)]
        public virtual decimal _fa_flstpay { get; set; }

        /// <summary>
        /// NextPaymentDate is nullable and is not advanced by any code in this class as payments
        /// are made.
        /// </summary>
        [Column("fa_fnxtdue")]
        [Display(Name = "Next Payment Date")]
        public virtual DateTime? NextPaymentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NextPaymentDate' instead.", true)]
        public virtual DateTime? _fa_fnxtdue { get; set; }

        [Column("fa_fpaymde")]
        [Display(Name = "No. of Payments Made")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NumberOfPaymentsMade { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfPaymentsMade' instead.", true)]
        public virtual decimal _fa_fpaymde { get; set; }

        [Column("fa_fchrgt")]
        [Display(Name = "Total Finance Charge")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalFinanceCharge { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalFinanceCharge' instead.", true)]
        public virtual decimal _fa_fchrgt { get; set; }

        [Column("fa_fothrt")]
        [Display(Name = "Total Other Costs")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalOtherCosts { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalOtherCosts' instead.", true)]
        public virtual decimal _fa_fothrt { get; set; }

        [Column("fa_foblig")]
        [Display(Name = "Remaining Obligation")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RemainingObligation { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RemainingObligation' instead.", true)]
        public virtual decimal _fa_foblig { get; set; }

        [Column("fa_fchrgr")]
        [Display(Name = "Remaining Fin Charge")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RemainingFinCharge { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RemainingFinCharge' instead.", true)]
        public virtual decimal _fa_fchrgr { get; set; }

        [Column("fa_fothrr")]
        [Display(Name = "Remaining Other Cost")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RemainingOtherCost { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RemainingOtherCost' instead.", true)]
        public virtual decimal _fa_fothrr { get; set; }

        /// <summary>
        /// AssetDetailsType allows 0 to 9 and, unlike Status or DeprMethod, has no computed enum or
        /// display text here.
        /// </summary>
        [Column("fa_ctype")]
        [Display(Name = "Asset Details Type")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AssetDetailsType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AssetDetailsType' instead.", true)]
        public virtual decimal _fa_ctype { get; set; }

        /// <summary>
        /// FirstPeriodDepr, DisposalPeriodDepr and FullPeriodsDepr are independent flags; nothing
        /// here stops more than one being true.
        /// </summary>
        [Column("fa_dep1st")]
        [Display(Name = "First Per. Depr.")]
        public virtual bool FirstPeriodDepr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FirstPeriodDepr' instead.", true)]
        public virtual bool _fa_dep1st { get; set; }

        [Column("fa_deplst")]
        [Display(Name = "Disposal Period Depr")]
        public virtual bool DisposalPeriodDepr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisposalPeriodDepr' instead.", true)]
        public virtual bool _fa_deplst { get; set; }

        [Column("fa_depfull")]
        [Display(Name = "Full Periods Depr.")]
        public virtual bool FullPeriodsDepr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FullPeriodsDepr' instead.", true)]
        public virtual bool _fa_depfull { get; set; }

        /// <summary>
        /// DepRunThisMonth is stored as a decimal in -99 to 999 rather than as a bool.
        /// </summary>
        [Column("fa_deprun")]
        [Display(Name = "Dep Run This Month")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DepRunThisMonth { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DepRunThisMonth' instead.", true)]
        public virtual decimal _fa_deprun { get; set; }

        /// <summary>
        /// AdditionPeriod allows -9 to 99 and AdditionYear below -999 to 9999; DeprStartPeriod and
        /// DeprStartYear use the same pair of ranges.
        /// </summary>
        [Column("fa_addper")]
        [Display(Name = "Addition Period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdditionPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdditionPeriod' instead.", true)]
        public virtual decimal _fa_addper { get; set; }

        [Column("fa_addyear")]
        [Display(Name = "Addition Year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdditionYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdditionYear' instead.", true)]
        public virtual decimal _fa_addyear { get; set; }

        [Column("fa_depper")]
        [Display(Name = "Depr. Start Period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprStartPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeprStartPeriod' instead.", true)]
        public virtual decimal _fa_depper { get; set; }

        [Column("fa_depyear")]
        [Display(Name = "Depr. Start Year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprStartYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeprStartYear' instead.", true)]
        public virtual decimal _fa_depyear { get; set; }

        /// <summary>
        /// The year-start figures (cost, quantity and NBV) are stored values; nothing in this class
        /// derives them from the current ones.
        /// </summary>
        [Column("fa_yrcost")]
        [Display(Name = "Cost Year Start")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostYearStart { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostYearStart' instead.", true)]
        public virtual decimal _fa_yrcost { get; set; }

        [Column("fa_yrqty")]
        [Display(Name = "Qty. Year Start")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityYearStart { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityYearStart' instead.", true)]
        public virtual decimal _fa_yrqty { get; set; }

        [Column("fa_yrnbv")]
        [Display(Name = "NBV. Year Start")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NbvYearStart { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NbvYearStart' instead.", true)]
        public virtual decimal _fa_yrnbv { get; set; }

        /// <summary>
        /// The this-period, this-year and to-date depreciation and disposal figures that follow are
        /// stored columns with the wide decimal range, and none of them is summed or checked
        /// against another here.
        /// </summary>
        [Column("fa_deprtp")]
        [Display(Name = "Depr. TP")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeprThisPeriod' instead.", true)]
        public virtual decimal _fa_deprtp { get; set; }

        [Column("fa_deprty")]
        [Display(Name = "Depr. TY")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprThisYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeprThisYear' instead.", true)]
        public virtual decimal _fa_deprty { get; set; }

        [Column("fa_dpdstp")]
        [Display(Name = "Depr Disp TP")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprDispThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeprDispThisPeriod' instead.", true)]
        public virtual decimal _fa_dpdstp { get; set; }

        [Column("fa_dpdsty")]
        [Display(Name = "Depr Disp TY")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprDispThisYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeprDispThisYear' instead.", true)]
        public virtual decimal _fa_dpdsty { get; set; }

        [Column("fa_dpdstd")]
        [Display(Name = "Depr Disp TD")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprDispToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeprDispToDate' instead.", true)]
        public virtual decimal _fa_dpdstd { get; set; }

        [Column("fa_dspvtp")]
        [Display(Name = "Disp TP Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DispThisPeriodValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DispThisPeriodValue' instead.", true)]
        public virtual decimal _fa_dspvtp { get; set; }

        [Column("fa_dspvty")]
        [Display(Name = "Disp TY Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DispThisYearValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DispThisYearValue' instead.", true)]
        public virtual decimal _fa_dspvty { get; set; }

        [Column("fa_dspvtd")]
        [Display(Name = "Disp TD Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DispToDateValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DispToDateValue' instead.", true)]
        public virtual decimal _fa_dspvtd { get; set; }

        [Column("fa_details")]
        [Display(Name = "Asset Details")]
        public virtual string AssetDetails { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AssetDetails' instead.", true)]
        public virtual string _fa_details { get; set; }

        [Column("fa_comment")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _fa_comment { get; set; }

        /// <summary>
        /// DisposalNumber uses the quantity-sized range -9999999 to 99999999 rather than the wide
        /// money range.
        /// </summary>
        [Column("fa_dispno")]
        [Display(Name = "Disposal Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DisposalNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisposalNumber' instead.", true)]
        public virtual decimal _fa_dispno { get; set; }

        [Column("fa_opdisp")]
        [Display(Name = "Disposal (Open Bal)")]
        public virtual bool DisposalOpenBal { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisposalOpenBal' instead.", true)]
        public virtual bool _fa_opdisp { get; set; }

        /// <summary>
        /// Memo and the audit columns after it use the sq_ prefix rather than fa_, but they are
        /// copied and defaulted like the fa_ columns.
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _sq_memo { get; set; }

        /// <summary>
        /// DateCreated is a nullable audit date, separate from the required RecordCreationDate that
        /// SetDefaultValues stamps.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "User Last Amended")]
        public virtual string UserLastAmended { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Column("fa_insr")]
        [Display(Name = "Insurance Code")]
        public virtual string InsuranceCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InsuranceCode' instead.", true)]
        public virtual string _fa_insr { get; set; }

        [Column("fa_opdisty")]
        [Display(Name = "Disposal TY Open Bal")]
        public virtual bool DisposalThisYearOpenBalance { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisposalThisYearOpenBalance' instead.", true)]
        public virtual bool _fa_opdisty { get; set; }

        [Column("fa_plinvrf")]
        [Display(Name = "PIR Invoice Reference")]
        public virtual string PurchaseInvoiceRegisterInvoiceReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseInvoiceRegisterInvoiceReference' instead.", true)]
        public virtual string _fa_plinvrf { get; set; }

        /// <summary>
        /// The line number allows -999999 to 9999999 and is kept apart from the invoice reference
        /// string above it.
        /// </summary>
        [Column("fa_plinvln")]
        [Display(Name = "PIR Invoice Line No")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PurchaseInvoiceRegisterInvoiceLineNo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseInvoiceRegisterInvoiceLineNo' instead.", true)]
        public virtual decimal _fa_plinvln { get; set; }

        /// <summary>
        /// The pattern takes six letters, then a letter or a digit from 2 to 9, then a letter other
        /// than O or any digit, then an optional group of three letters or digits, and finally any
        /// number of spaces: 'ABCDEF2G' and 'ABCDEF2GXYZ' match, while 'ABCDEF1G' and 'ABCDEF2O' do
        /// not.
        /// </summary>
        [Column("fa_bic")]
        [Display(Name = "BIC")]
        [OperaRegularExpression("^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]
        public virtual string Bic { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Bic' instead.", true)]
        public virtual string _fa_bic { get; set; }

        /// <summary>
        /// The pattern takes two letters, two digits and then 1 to 30 letters or digits, followed
        /// by any number of spaces: 'AB12CDE' matches, while 'A112CDE' and 'AB1CDE' do not.
        /// </summary>
        [Column("fa_iban")]
        [Display(Name = "IBAN")]
        [OperaRegularExpression("^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]
        public virtual string Iban { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Iban' instead.", true)]
        public virtual string _fa_iban { get; set; }

        /// <summary>
        /// Department and project strings for the original cost posting sit in their own columns
        /// and are not part of the twelve characters PreSave writes into OriginalCostAccountCode.
        /// </summary>
        [Column("fa_nlcajob")]
        [Display(Name = "Original Cost NL Department")]
        public virtual string OriginalCostNominalLedgerDepartment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalCostNominalLedgerDepartment' instead.", true)]
        public virtual string _fa_nlcajob { get; set; }

        [Column("fa_nlcaprj")]
        [Display(Name = "Original Cost NL Project")]
        public virtual string OriginalCostNominalLedgerProject { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalCostNominalLedgerProject' instead.", true)]
        public virtual string _fa_nlcaprj { get; set; }

        [Column("fa_nldtjob")]
        [Display(Name = "Depreciation TD NL Department")]
        public virtual string DepreciationToDateNominalLedgerDepartment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DepreciationToDateNominalLedgerDepartment' instead.", true)]
        public virtual string _fa_nldtjob { get; set; }

        [Column("fa_nldtprj")]
        [Display(Name = "Depreciation TD NL Project")]
        public virtual string DepreciationToDateNominalLedgerProject { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DepreciationToDateNominalLedgerProject' instead.", true)]
        public virtual string _fa_nldtprj { get; set; }

        [Column("fa_nldajob")]
        [Display(Name = "Disposal Adj NL Department")]
        public virtual string DisposalAdjNominalLedgerDepartment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisposalAdjNominalLedgerDepartment' instead.", true)]
        public virtual string _fa_nldajob { get; set; }

        [Column("fa_nldaprj")]
        [Display(Name = "Disposal Adj NL Project")]
        public virtual string DisposalAdjNominalLedgerProject { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisposalAdjNominalLedgerProject' instead.", true)]
        public virtual string _fa_nldaprj { get; set; }

        [Column("fa_nldpjob")]
        [Display(Name = "Depreciation NL Department")]
        public virtual string DepreciationNominalLedgerDepartment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DepreciationNominalLedgerDepartment' instead.", true)]
        public virtual string _fa_nldpjob { get; set; }

        [Column("fa_nldpprj")]
        [Display(Name = "Depreciation NL Project")]
        public virtual string DepreciationNominalLedgerProject { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DepreciationNominalLedgerProject' instead.", true)]
        public virtual string _fa_nldpprj { get; set; }

        /// <summary>
        /// The old reference pair is defaulted, copied and mapped like any other string column;
        /// nothing in this class reads it.
        /// </summary>
        [Column("fa_oasset")]
        [Display(Name = "Old Asset Reference")]
        public virtual string OldAssetReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OldAssetReference' instead.", true)]
        public virtual string _fa_oasset { get; set; }

        [Column("fa_osub")]
        [Display(Name = "Old Asset Subref")]
        public virtual string OldAssetSubref { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OldAssetSubref' instead.", true)]
        public virtual string _fa_osub { get; set; }

		/// <summary>
		/// Non-nullable timestamp mapped to datecreated and marked OperaRequired; SetDefaultValues
		/// stamps it and the copy request never copies it.
		/// </summary>
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datecreated")]
		[Display(Name = "Date created")]
        public virtual DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// The obsolete twin keeps the non-nullable DateTime type, so it matches the property it
		/// points to.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// Required last-modified timestamp; SetDefaultValues stamps it at creation, and no code in
		/// this class updates it when other fields change.
		/// </summary>
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datemodified")]
		[Display(Name = "Date modified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// state column: RecordStatusType reads 1, 2 and 3 as Active, Deleted and Transaction; it
		/// is a short, so the decimal Range attributes used elsewhere do not apply.
		/// </summary>
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Column("state")]
		[Display(Name = "State")]
        public virtual short RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

        /// <summary>
        /// Virtual navigation to a purchase-ledger account with no Column or NotMapped attribute,
        /// so Entity Framework treats it as a relationship and, being virtual, a change-tracking
        /// proxy can load it lazily when lazy loading is on. It has no cache field and is not
        /// touched by PreSave or by the copy request.
        /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccount { get; set; }

        /// <summary>
        /// Lazily resolves the nominal account named by OriginalCostAccountCode and caches it. The
        /// lookup runs only when nothing has been fetched or assigned yet, a context is attached
        /// and that context's FixedAssetsToNominalCompany is set; if the company is missing, null
        /// is returned without setting the flag, so a later read tries again. Example: code
        /// 'NC000001CC01' is searched as NominalAccountCode 'NC000001' with CostCentreCode 'CC01'.
        /// </summary>
        [NotMapped]
        [Display(Name = "Original Cost Account")]
        public virtual NominalAccount OriginalCostAccount
        {
          get
          {
            // All four conditions must hold; an earlier lookup or assignment, or a cached non-null
            // value, goes straight to the return.
            if (!__FetchedOriginalCostAccount && (ParentContext != null) && (((Context.CompanyDatabase)ParentContext).FixedAssetsToNominalCompany != null) && (__OriginalCostAccount == null))
            {
              var companyDbContext = (Context.CompanyDatabase)ParentContext;
              if (companyDbContext == null)
                throw new Exception("Unable to obtain parent context");
              // FirstOrDefault returns null when no account matches; changing
              // OriginalCostAccountCode afterwards does not refresh this cache, since the flag
              // stays set.
              __OriginalCostAccount = companyDbContext.FixedAssetsToNominalCompany.NominalAccounts.FirstOrDefault(p => p.NominalAccountCode == OriginalCostAccountCode.Substring(0, 8) && p.CostCentreCode == OriginalCostAccountCode.Substring(8, 4));
              // Set only after the query returns, so an exception from the query leaves the flag
              // clear and the next read tries again.
              __FetchedOriginalCostAccount = true;
            }
            return __OriginalCostAccount;
          }
          set
          {
            // The account is NotMapped, so assigning it changes no tracked column; promoting an
            // Unchanged entry to Modified makes the context include this record in its next save,
            // where PreSave can write the account into the code. Entries already in any other
            // state, such as Added or Modified, are left as they are.
            if ((ParentContext != null) && (((Context.CompanyDatabase)(ParentContext)).Entry(this).State == EntityState.Unchanged))
              ((Context.CompanyDatabase)(ParentContext)).Entry(this).State = EntityState.Modified;

            // Setting the flag stops the getter from replacing the assigned value with a database
            // lookup; assigning null therefore keeps null, and PreSave then leaves the code as it
            // was.
            __FetchedOriginalCostAccount = true;
            __OriginalCostAccount = value;
          }
        }

        /// <summary>
        /// Same lazy lookup and assignment rules as OriginalCostAccount, using
        /// DepreciationToDateAccountCode and its own cache pair.
        /// </summary>
        [NotMapped]
        [Display(Name = "Depreciation To Date Account")]
        public virtual NominalAccount DepreciationToDateAccount
        {
          get
          {
            if (!__FetchedDepreciationToDateAccount && (ParentContext != null) && (((Context.CompanyDatabase)ParentContext).FixedAssetsToNominalCompany != null) && (__DepreciationToDateAccount == null))
            {
              var companyDbContext = (Context.CompanyDatabase)ParentContext;
              if (companyDbContext == null)
                throw new Exception("Unable to obtain parent context");
              // A null return here is cached just like a match, so a code with no matching account
              // is queried once.
              __DepreciationToDateAccount = companyDbContext.FixedAssetsToNominalCompany.NominalAccounts.FirstOrDefault(p => p.NominalAccountCode == DepreciationToDateAccountCode.Substring(0, 8) && p.CostCentreCode == DepreciationToDateAccountCode.Substring(8, 4));
              __FetchedDepreciationToDateAccount = true;
            }
            return __DepreciationToDateAccount;
          }
          set
          {
            // Same promotion from Unchanged to Modified so the assignment takes part in the next
            // save.
            if ((ParentContext != null) && (((Context.CompanyDatabase)(ParentContext)).Entry(this).State == EntityState.Unchanged))
              ((Context.CompanyDatabase)(ParentContext)).Entry(this).State = EntityState.Modified;

            __FetchedDepreciationToDateAccount = true;
            __DepreciationToDateAccount = value;
          }
        }

        /// <summary>
        /// Same lazy lookup and assignment rules, using DisposalAdjustmentAccountCode and its own
        /// cache pair.
        /// </summary>
        [NotMapped]
        [Display(Name = "Disposal Adjustment Account")]
        public virtual NominalAccount DisposalAdjustmentAccount
        {
          get
          {
            if (!__FetchedDisposalAdjustmentAccount && (ParentContext != null) && (((Context.CompanyDatabase)ParentContext).FixedAssetsToNominalCompany != null) && (__DisposalAdjustmentAccount == null))
            {
              var companyDbContext = (Context.CompanyDatabase)ParentContext;
              if (companyDbContext == null)
                throw new Exception("Unable to obtain parent context");
              // Reads the same two slices PreSave writes for this account, so the two must stay in
              // step.
              __DisposalAdjustmentAccount = companyDbContext.FixedAssetsToNominalCompany.NominalAccounts.FirstOrDefault(p => p.NominalAccountCode == DisposalAdjustmentAccountCode.Substring(0, 8) && p.CostCentreCode == DisposalAdjustmentAccountCode.Substring(8, 4));
              __FetchedDisposalAdjustmentAccount = true;
            }
            return __DisposalAdjustmentAccount;
          }
          set
          {
            if ((ParentContext != null) && (((Context.CompanyDatabase)(ParentContext)).Entry(this).State == EntityState.Unchanged))
              ((Context.CompanyDatabase)(ParentContext)).Entry(this).State = EntityState.Modified;

            __FetchedDisposalAdjustmentAccount = true;
            __DisposalAdjustmentAccount = value;
          }
        }

        /// <summary>
        /// Same lazy lookup and assignment rules, using DepreciationAccountCode and its own cache
        /// pair.
        /// </summary>
        [NotMapped]
        [Display(Name = "Depreciation Account")]
        public virtual NominalAccount DepreciationAccount
        {
          get
          {
            if (!__FetchedDepreciationAccount && (ParentContext != null) && (((Context.CompanyDatabase)ParentContext).FixedAssetsToNominalCompany != null) && (__DepreciationAccount == null))
            {
              var companyDbContext = (Context.CompanyDatabase)ParentContext;
              if (companyDbContext == null)
                throw new Exception("Unable to obtain parent context");
              // As with the other three getters, the code's value at the time of the first read
              // decides which account is cached.
              __DepreciationAccount = companyDbContext.FixedAssetsToNominalCompany.NominalAccounts.FirstOrDefault(p => p.NominalAccountCode == DepreciationAccountCode.Substring(0, 8) && p.CostCentreCode == DepreciationAccountCode.Substring(8, 4));
              __FetchedDepreciationAccount = true;
            }
            return __DepreciationAccount;
          }
          set
          {
            // Same promotion from Unchanged to Modified as the other account setters.
            if ((ParentContext != null) && (((Context.CompanyDatabase)(ParentContext)).Entry(this).State == EntityState.Unchanged))
              ((Context.CompanyDatabase)(ParentContext)).Entry(this).State = EntityState.Modified;

            __FetchedDepreciationAccount = true;
            __DepreciationAccount = value;
          }
        }

        /// <summary>
        /// Decodes the numeric state column: 1 is Active, 2 Deleted, 3 Transaction, and any other
        /// value, including the 0 of an object built without defaults, is UnknownType.
        /// </summary>
        [ComputedAttribute]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
          get
          {
            const short activeState = 1;
            const short deletedState = 2;
            const short transactionState = 3;

            if (RecordStatus == activeState)
              return RecordStatusTypes.Active;

            if (RecordStatus == deletedState)
              return RecordStatusTypes.Deleted;

            if (RecordStatus == transactionState)
              return RecordStatusTypes.Transaction;

            return RecordStatusTypes.UnknownType;
          }
          // Only Active and Deleted are written back; assigning Transaction or UnknownType leaves
          // RecordStatus unchanged, so reading the property back may not return the value just
          // assigned.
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
        /// Comparison is exact and case-sensitive, so 'd' or 'D ' reads Unknown; for example a
        /// Status of 'L' reads Live and 'R' reads Renumbered.
        /// </summary>
        [ComputedAttribute]
        [NotMapped]
        [Display(Name = "Status")]
        public FixedAssetsAssetStatusEnums StatusEnum
        {
            get
            {
                if (Status == "D") return FixedAssetsAssetStatusEnums.Disposed;
				if (Status == "F") return FixedAssetsAssetStatusEnums.FullyDepreciated;
				if (Status == "L") return FixedAssetsAssetStatusEnums.Live;
				if (Status == "N") return FixedAssetsAssetStatusEnums.New;
				if (Status == "R") return FixedAssetsAssetStatusEnums.Renumbered;
				if (Status == "U") return FixedAssetsAssetStatusEnums.Unallocated;

                return FixedAssetsAssetStatusEnums.Unknown;
            }
            // Assigning Unknown matches no case and leaves Status unchanged.
            set
            {
              switch (value)
              {
				  case FixedAssetsAssetStatusEnums.Unallocated:
					  Status = "U";
					  break;
				  case FixedAssetsAssetStatusEnums.New:
					  Status = "N";
					  break;
				  case FixedAssetsAssetStatusEnums.Live:
					  Status = "L";
					  break;
				  case FixedAssetsAssetStatusEnums.Disposed:
					  Status = "D";
					  break;
				  case FixedAssetsAssetStatusEnums.Renumbered:
					  Status = "R";
					  break;
				  case FixedAssetsAssetStatusEnums.FullyDepreciated:
					  Status = "F";
					  break;
              }
            }
        }

        /// <summary>
        /// Text counterpart of StatusEnum using the same letters; any unmatched value, including
        /// the empty default, gives an empty string rather than the word Unknown.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Status")]
        public virtual string StatusDisplayText
        {
            get
            {
			if (Status == "D") return "Disposed";
			if (Status == "F") return "Fully Depreciated";
			if (Status == "L") return "Live";
			if (Status == "N") return "New";
			if (Status == "R") return "Renumbered";
			if (Status == "U") return "Unallocated";
                return "";
            }
        }

        /// <summary>
        /// Decimal equality ignores trailing zeros, so a stored 3.00 reads ReducingBalance just
        /// like 3; a fractional value such as 2.5, or the 0 of a fresh record, reads Unknown.
        /// </summary>
        [ComputedAttribute]
        [NotMapped]
        [Display(Name = "Depr. Method")]
        public FixedAssetsAssetDeprMethodEnums DeprMethodEnum
        {
            get
            {
                if (DeprMethod == 1) return FixedAssetsAssetDeprMethodEnums.StraightLinePercentage;
				if (DeprMethod == 2) return FixedAssetsAssetDeprMethodEnums.StraightLineAmount;
				if (DeprMethod == 3) return FixedAssetsAssetDeprMethodEnums.ReducingBalance;
				if (DeprMethod == 4) return FixedAssetsAssetDeprMethodEnums.ImmediateWriteDown;
				if (DeprMethod == 5) return FixedAssetsAssetDeprMethodEnums.Manual;

                return FixedAssetsAssetDeprMethodEnums.Unknown;
            }
            // Assigning Unknown matches no case and leaves DeprMethod unchanged.
            set
            {
              switch (value)
              {
				  case FixedAssetsAssetDeprMethodEnums.StraightLinePercentage:
					  DeprMethod = 1;
					  break;
				  case FixedAssetsAssetDeprMethodEnums.StraightLineAmount:
					  DeprMethod = 2;
					  break;
				  case FixedAssetsAssetDeprMethodEnums.ReducingBalance:
					  DeprMethod = 3;
					  break;
				  case FixedAssetsAssetDeprMethodEnums.ImmediateWriteDown:
					  DeprMethod = 4;
					  break;
				  case FixedAssetsAssetDeprMethodEnums.Manual:
					  DeprMethod = 5;
					  break;
              }
            }
        }

        /// <summary>
        /// Text counterpart of DeprMethodEnum for the values 1 to 5; anything else, including 0,
        /// gives an empty string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Depr. Method")]
        public virtual string DeprMethodDisplayText
        {
            get
            {
			if (DeprMethod == 1) return "Straight Line Percentage";
			if (DeprMethod == 2) return "Straight Line Amount";
			if (DeprMethod == 3) return "Reducing Balance";
			if (DeprMethod == 4) return "Immediate Write Down";
			if (DeprMethod == 5) return "Manual";
                return "";
            }
        }

        /// <summary>
        /// Same exact, case-sensitive letter matching as StatusEnum; for example 'H' reads
        /// HPorLeasePurchase and 'c' reads Unknown.
        /// </summary>
        [ComputedAttribute]
        [NotMapped]
        [Display(Name = "Purchase Type")]
        public FixedAssetsAssetPurchaseTypeEnums PurchaseTypeEnum
        {
            get
            {
                if (PurchaseType == "C") return FixedAssetsAssetPurchaseTypeEnums.CompanyOwned;
				if (PurchaseType == "F") return FixedAssetsAssetPurchaseTypeEnums.FinanceLease;
				if (PurchaseType == "H") return FixedAssetsAssetPurchaseTypeEnums.HPorLeasePurchase;
				if (PurchaseType == "L") return FixedAssetsAssetPurchaseTypeEnums.OperatingLease;
				if (PurchaseType == "O") return FixedAssetsAssetPurchaseTypeEnums.Other;

                return FixedAssetsAssetPurchaseTypeEnums.Unknown;
            }
            // Assigning Unknown matches no case and leaves PurchaseType unchanged.
            set
            {
              switch (value)
              {
				  case FixedAssetsAssetPurchaseTypeEnums.CompanyOwned:
					  PurchaseType = "C";
					  break;
				  case FixedAssetsAssetPurchaseTypeEnums.FinanceLease:
					  PurchaseType = "F";
					  break;
				  case FixedAssetsAssetPurchaseTypeEnums.HPorLeasePurchase:
					  PurchaseType = "H";
					  break;
				  case FixedAssetsAssetPurchaseTypeEnums.OperatingLease:
					  PurchaseType = "L";
					  break;
				  case FixedAssetsAssetPurchaseTypeEnums.Other:
					  PurchaseType = "O";
					  break;
              }
            }
        }

        /// <summary>
        /// Text counterpart of PurchaseTypeEnum; 'H' gives "HP And Lease Purchase", and any
        /// unrecognised letter or the empty default gives an empty string.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Purchase Type")]
        public virtual string PurchaseTypeDisplayText
        {
            get
            {
			if (PurchaseType == "C") return "Company Owned";
			if (PurchaseType == "F") return "Finance Lease";
			if (PurchaseType == "H") return "HP And Lease Purchase";
			if (PurchaseType == "L") return "Operating Lease";
			if (PurchaseType == "O") return "Other";
                return "";
            }
        }
    }
}
