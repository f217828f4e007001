/*
 * Maps one row of the sparm table to an entity carrying sales-ledger settings, and lets those
 * settings be copied field by field into another instance. The three-argument constructor prepares
 * a new record: it attaches the owning CompanyDatabase, then optionally fills the string columns,
 * dates and status with defaults, and optionally assigns RecordId from the base class. CopyRecord
 * starts a chained request in which WithFields narrows and ExceptFields trims the set of Fields
 * members. Into or AsSalesOption then assigns each selected property from the source to a target,
 * reading the source at that moment. Flag columns stored as short strings or small numbers are
 * also exposed through computed enum and display-text properties that translate in both
 * directions. Each mapped property has an obsolete, unmapped twin under its raw column name.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models


{
/// <summary>
/// The table name sparm appears three times in this class: in this attribute and in the two name
/// methods below. They are independent literals, so renaming the table means changing all three, or
/// the mapping and the name lookups will disagree.
/// </summary>
[Table("sparm")]
public class SalesOption : CoreModelClass
{
    /// <summary>
    /// Instance override of the base class hook. It returns the literal instead of reading the
    /// Table attribute, so it stays correct only while both say sparm.
    /// </summary>
    public override string GetTableName()
    {
        return "sparm";
    }

    /// <summary>
    /// Static twin of GetTableName. It is called on the type itself, so no instance or context has
    /// to exist first.
    /// </summary>
    public static string GetDatabaseTableName()
    {
        return "sparm";
    }
    
    #region Public Constructors

    /// <summary>
	/// Default constructor
	/// </summary>
    public SalesOption()
    {
    
    }
    
    /// <summary>
    /// Prepares an entity for a new row. The context is stored first, then the two flags run
    /// independent steps in a fixed order, defaults before the id. With both flags false, only
    /// ParentContext is set and every property keeps its initial value. With setDefaultValues true
    /// and setRecordNewId false, the string columns, dates and status are filled but RecordId is
    /// left as it was.
    /// </summary>
    public SalesOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
        // The copy request later reads this context back: AsSalesOption casts it to
        // CompanyDatabase to obtain the destination object. It should therefore be the
        // CompanyDatabase this record belongs to.
        this.ParentContext = parentContext;
        if (setDefaultValues)
            SetDefaultValues();
        if (setRecordNewId)
            SetNewRecordId();
    }
    
    /// <summary>
	/// Set default values
	/// </summary>
    public void SetDefaultValues()
    {        
        // Only string columns, the two timestamps and RecordStatus are assigned here. Decimal and
        // bool columns such as SettlementDiscountPerc1 or CashInvoices are left untouched, so
        // calling this on a loaded record blanks its text settings but keeps its numeric and flag
        // settings. The empty strings also matter beyond storage: the Enum and DisplayText getters
        // call Trim on Advanced, ZeroBalances, CostOfSale, StatementCredit and UseAnalCodeForCc,
        // and Trim would throw on null.
        DebtorsLetter2 = "";
        DebtorsLetter3 = "";
        DiscountNomianlAccountCode = "";
        BankNominalAccountCode = "";
        Period = "";
        // Advanced, ZeroBalances and CostOfSale start as empty strings. The Enum getters read that
        // as the lower-case member no, and the DisplayText getters show it as No.
        Advanced = "";
        ZeroBalances = "";
        CostOfSale = "";
        AdjustmentDescription1 = "";
        AdjustmentDescription2 = "";
        AdjustmentDescription3 = "";
        AdjustmentDescription4 = "";
        AdjustmentDescription5 = "";
        AdjustmentDescription6 = "";
        AdjustmentDescription7 = "";
        AdjustmentDescription8 = "";
        AdjustmentDescription9 = "";
        AdjustmentDescription10 = "";
        AdjustmentDescription11 = "";
        AdjustmentDescription12 = "";
        AdjustmentNominalAccountCode1 = "";
        AdjustmentNominalAccountCode2 = "";
        AdjustmentNominalAccountCode3 = "";
        AdjustmentNominalAccountCode4 = "";
        AdjustmentNominalAccountCode5 = "";
        AdjustmentNominalAccountCode6 = "";
        AdjustmentNominalAccountCode7 = "";
        AdjustmentNominalAccountCode8 = "";
        AdjustmentNominalAccountCode9 = "";
        AdjustmentNominalAccountCode10 = "";
        // AdjustmentNominalAccounCodet11 is the property mapped to column sp_adj11nm. It is
        // blanked here along with the other adjustment account codes.
        AdjustmentNominalAccounCodet11 = "";
        AdjustmentNominalAccountCode12 = "";
        ReceiptDescription1 = "";
        ReceiptDescription2 = "";
        ReceiptDescription3 = "";
        ReceiptDescription4 = "";
        ReceiptDescription5 = "";
        ReceiptDescription6 = "";
        ReceiptDescription7 = "";
        ReceiptDescription8 = "";
        ReceiptDescription9 = "";
        ReceiptDescription10 = "";
        ReceiptDescription11 = "";
        ReceiptDescription12 = "";
        Narrative1 = "";
        Narrative2 = "";
        Narrative3 = "";
        AnalysisTitle1 = "";
        AnalysisTitle2 = "";
        AnalysisTitle3 = "";
        AnalysisTitle4 = "";
        AnalysisTitle5 = "";
        AnalysisTitle6 = "";
        AnalysisSequence1 = "";
        AnalysisSequence2 = "";
        AnalysisSequence3 = "";
        AnalysisSequence4 = "";
        AnalysisSequence5 = "";
        AnalysisSequence6 = "";
        // StatementCredit and UseAnalCodeForCc default to empty, which their Enum getters report
        // as no rather than Unknown.
        StatementCredit = "";
        UseAnalCodeForCc = "";
        ExchangeProfitAndLossName = "";
        ExchangeProfitAndLossNominalAccountCode = "";
        SpecialProcess = "";
        ReceiptCashbookTypeCode1 = "";
        ReceiptCashbookTypeCode2 = "";
        ReceiptCashbookTypeCode3 = "";
        ReceiptCashbookTypeCode4 = "";
        ReceiptCashbookTypeCode5 = "";
        ReceiptCashbookTypeCode6 = "";
        ReceiptCashbookTypeCode7 = "";
        ReceiptCashbookTypeCode8 = "";
        ReceiptCashbookTypeCode9 = "";
        ReceiptCashbookTypeCode10 = "";
        ReceiptCashbookTypeCode11 = "";
        ReceiptCashbookTypeCode12 = "";
        RefundCashbookTypeCode1 = "";
        RefundCashbookTypeCode2 = "";
        RefundCashbookTypeCode3 = "";
        RefundCashbookTypeCode4 = "";
        RefundCashbookTypeCode5 = "";
        RefundCashbookTypeCode6 = "";
        RefundCashbookTypeCode7 = "";
        RefundCashbookTypeCode8 = "";
        RefundCashbookTypeCode9 = "";
        RefundCashbookTypeCode10 = "";
        RefundCashbookTypeCode11 = "";
        RefundCashbookTypeCode12 = "";
        RefundName1 = "";
        RefundName2 = "";
        RefundName3 = "";
        RefundName4 = "";
        RefundName5 = "";
        RefundName6 = "";
        RefundName7 = "";
        RefundName8 = "";
        RefundName9 = "";
        RefundName10 = "";
        RefundName11 = "";
        RefundName12 = "";
        SalesNominalLink = "";
        // Together with WriteOffDescription below, this is the only non-empty string default in
        // this method. Into copies it like any other field, so an unrestricted copy replaces the
        // destination's VAT Adjust with whatever the source holds.
        AdjustmentDescriptionSdVat = "VAT Adjust";
        NominalAccountCodeSdVat = "";
        SdAnCode = "";
        // Second non-empty default. It only applies to records that go through SetDefaultValues;
        // an object made with the parameterless constructor does not get it.
        WriteOffDescription = "Write Off";
        WriteOffNominalLedgerAccountCode = "";
        // DebtorsLetter1 is assigned after the other string columns. No assignment here reads
        // another property, so the order of these lines has no effect on the result.
        DebtorsLetter1 = "";
        // Both timestamps come from the base class's Now helper through two separate calls. Both
        // are marked OperaRequired, and neither has a Fields member, so Into never copies them and
        // a copy keeps its own dates.
        RecordCreationDate = Now();
        RecordLastModifiedDate = Now();
        // 1 is the value RecordStatusType reads as Active, so a defaulted record starts active. A
        // new object that skips this method holds the short default 0, which RecordStatusType
        // reports as UnknownType.
        RecordStatus = 1;        
    }

    /// <summary>
	/// Set New RecordId
	/// </summary>
    public void SetNewRecordId()
    {
        // RecordId comes from the base class's NewId helper. It has no Fields member, so neither
        // Into nor AsSalesOption ever takes it from the source. Whatever id a copy has depends
        // only on how the copy was created.
        RecordId = NewId();
    }
    #endregion

    #region Copy Settings
    /// <summary>
	/// Copy Sales Option Settings
	/// </summary>
    public SalesOptionCopyRecordRequest CopyRecord()
    {
        // Nothing is copied yet. The request only holds a reference to this entity and reads its
        // values when Into runs, so edits made between CopyRecord and Into show up in the copy.
        return new SalesOptionCopyRecordRequest(this);
    }

    /// <summary>
    /// Helper class to facilitate copying settings from a Sales Option
    /// </summary>
    public class SalesOptionCopyRecordRequest
    {
        /// <summary>
        /// This is the source whose values Into reads. The constructor sets it once and nothing
        /// replaces it afterwards.
        /// </summary>
        private SalesOption ParentEntity { get; set; }
        private SalesOption TemplateSalesAccount { get; set; }
        /// <summary>
        /// Empty by default, which Into treats as copy every field. WithFields fills it to narrow
        /// the copy.
        /// </summary>
        private List<SalesOption.Fields> IncludedFields { get; set; } = new List<SalesOption.Fields>();
        /// <summary>
        /// Fields listed here are skipped even if IncludedFields also names them. Empty by default,
        /// so nothing is excluded.
        /// </summary>
        private List<SalesOption.Fields> ExcludedFields { get; set; } = new List<SalesOption.Fields>();

        /// <summary>
        /// This constructor is normally reached through CopyRecord. The entity is not checked for
        /// null; if it were null, Into would throw NullReferenceException on its first read.
        /// </summary>
        public SalesOptionCopyRecordRequest(SalesOption entity)
        {
            ParentEntity = entity;
        }

        /// <summary>
        /// Replaces the include list rather than extending it, so a second call discards the first
        /// call's fields. The required first argument means this call never leaves the list empty.
        /// That argument is appended after the params array, which changes nothing because Into
        /// only asks Contains; duplicates are harmless for the same reason. Returns the same
        /// request so calls can be chained.
        /// </summary>
        public SalesOption.SalesOptionCopyRecordRequest WithFields(SalesOption.Fields field, params SalesOption.Fields[] fields)
        {
            // fields is the params array. An explicit null passed for it makes ToList throw
            // ArgumentNullException.
            IncludedFields = fields.ToList();
            IncludedFields.Add(field);
            return this;
        }

        /// <summary>
        /// Same shape as WithFields, applied to the exclude list, and also a replacement:
        /// ExceptFields(A).ExceptFields(B) excludes only B. It can be combined with WithFields in
        /// either order, because Into consults both lists only when it runs.
        /// </summary>
        public SalesOption.SalesOptionCopyRecordRequest ExceptFields(SalesOption.Fields field, params SalesOption.Fields[] fields)
        {
            ExcludedFields = fields.ToList();
            ExcludedFields.Add(field);
            return this;
        }

        /// <summary>
        /// Assigns a field from ParentEntity to the given object when two tests pass: the field is
        /// not in ExcludedFields, and IncludedFields is empty or contains it. Exclusion wins. For
        /// example, WithFields(Period, Advanced) followed by ExceptFields(Period) copies only
        /// Advanced, while ExceptFields(RecordStatus) alone copies everything but RecordStatus.
        /// Properties with no Fields member, such as RecordId, the two timestamps and
        /// ParentContext, are never touched, so the destination keeps its own. Neither the argument
        /// nor the source is null-checked.
        /// </summary>
        public void Into(SalesOption template)
        {
            // Each block below repeats this test for one Fields member, in enum order. No
            // assignment reads another, so the order does not matter. A new mapped property needs
            // both a Fields member and a block here, or copies leave it out without any error.
            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription1)))
                template.AdjustmentDescription1 = ParentEntity.AdjustmentDescription1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription10)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription10)))
                template.AdjustmentDescription10 = ParentEntity.AdjustmentDescription10;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription11)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription11)))
                template.AdjustmentDescription11 = ParentEntity.AdjustmentDescription11;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription12)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription12)))
                template.AdjustmentDescription12 = ParentEntity.AdjustmentDescription12;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription2)))
                template.AdjustmentDescription2 = ParentEntity.AdjustmentDescription2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription3)))
                template.AdjustmentDescription3 = ParentEntity.AdjustmentDescription3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription4)))
                template.AdjustmentDescription4 = ParentEntity.AdjustmentDescription4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription5)))
                template.AdjustmentDescription5 = ParentEntity.AdjustmentDescription5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription6)))
                template.AdjustmentDescription6 = ParentEntity.AdjustmentDescription6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription7)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription7)))
                template.AdjustmentDescription7 = ParentEntity.AdjustmentDescription7;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription8)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription8)))
                template.AdjustmentDescription8 = ParentEntity.AdjustmentDescription8;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescription9)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescription9)))
                template.AdjustmentDescription9 = ParentEntity.AdjustmentDescription9;

            // This value defaults to VAT Adjust in SetDefaultValues. A copy that includes it
            // replaces the destination's value with the source's, even when the source's is empty.
            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentDescriptionSdVat)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentDescriptionSdVat)))
                template.AdjustmentDescriptionSdVat = ParentEntity.AdjustmentDescriptionSdVat;

            // The spelling matches the property and the enum member for column sp_adj11nm. That is
            // why this block sits ahead of AdjustmentNominalAccountCode1 rather than between 10
            // and 12.
            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccounCodet11)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccounCodet11)))
                template.AdjustmentNominalAccounCodet11 = ParentEntity.AdjustmentNominalAccounCodet11;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode1)))
                template.AdjustmentNominalAccountCode1 = ParentEntity.AdjustmentNominalAccountCode1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode10)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode10)))
                template.AdjustmentNominalAccountCode10 = ParentEntity.AdjustmentNominalAccountCode10;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode12)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode12)))
                template.AdjustmentNominalAccountCode12 = ParentEntity.AdjustmentNominalAccountCode12;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode2)))
                template.AdjustmentNominalAccountCode2 = ParentEntity.AdjustmentNominalAccountCode2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode3)))
                template.AdjustmentNominalAccountCode3 = ParentEntity.AdjustmentNominalAccountCode3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode4)))
                template.AdjustmentNominalAccountCode4 = ParentEntity.AdjustmentNominalAccountCode4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode5)))
                template.AdjustmentNominalAccountCode5 = ParentEntity.AdjustmentNominalAccountCode5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode6)))
                template.AdjustmentNominalAccountCode6 = ParentEntity.AdjustmentNominalAccountCode6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode7)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode7)))
                template.AdjustmentNominalAccountCode7 = ParentEntity.AdjustmentNominalAccountCode7;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode8)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode8)))
                template.AdjustmentNominalAccountCode8 = ParentEntity.AdjustmentNominalAccountCode8;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode9)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AdjustmentNominalAccountCode9)))
                template.AdjustmentNominalAccountCode9 = ParentEntity.AdjustmentNominalAccountCode9;

            // Advanced is a text flag, and the copy moves the raw string. A source value the
            // getters do not recognise stays unrecognised, so AdvancedEnum on the copy also
            // returns Unknown.
            if ((!ExcludedFields.Contains(SalesOption.Fields.Advanced)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.Advanced)))
                template.Advanced = ParentEntity.Advanced;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisSequence1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisSequence1)))
                template.AnalysisSequence1 = ParentEntity.AnalysisSequence1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisSequence2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisSequence2)))
                template.AnalysisSequence2 = ParentEntity.AnalysisSequence2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisSequence3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisSequence3)))
                template.AnalysisSequence3 = ParentEntity.AnalysisSequence3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisSequence4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisSequence4)))
                template.AnalysisSequence4 = ParentEntity.AnalysisSequence4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisSequence5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisSequence5)))
                template.AnalysisSequence5 = ParentEntity.AnalysisSequence5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisSequence6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisSequence6)))
                template.AnalysisSequence6 = ParentEntity.AnalysisSequence6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisTitle1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisTitle1)))
                template.AnalysisTitle1 = ParentEntity.AnalysisTitle1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisTitle2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisTitle2)))
                template.AnalysisTitle2 = ParentEntity.AnalysisTitle2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisTitle3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisTitle3)))
                template.AnalysisTitle3 = ParentEntity.AnalysisTitle3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisTitle4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisTitle4)))
                template.AnalysisTitle4 = ParentEntity.AnalysisTitle4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisTitle5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisTitle5)))
                template.AnalysisTitle5 = ParentEntity.AnalysisTitle5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.AnalysisTitle6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AnalysisTitle6)))
                template.AnalysisTitle6 = ParentEntity.AnalysisTitle6;

            // From here on the blocks also cover bool and decimal columns. These are value types,
            // so the destination gets its own value, and later changes to the source do not reach
            // it.
            if ((!ExcludedFields.Contains(SalesOption.Fields.AskRecResetDLett)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.AskRecResetDLett)))
                template.AskRecResetDLett = ParentEntity.AskRecResetDLett;

            if ((!ExcludedFields.Contains(SalesOption.Fields.BankNominalAccountCode)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.BankNominalAccountCode)))
                template.BankNominalAccountCode = ParentEntity.BankNominalAccountCode;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashInvoices)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashInvoices)))
                template.CashInvoices = ParentEntity.CashInvoices;

            // The CashReceipt blocks follow the enum's name order 1, 10, 11, 12, 2 through 9. All
            // twelve numbers are covered.
            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt1)))
                template.CashReceipt1 = ParentEntity.CashReceipt1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt10)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt10)))
                template.CashReceipt10 = ParentEntity.CashReceipt10;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt11)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt11)))
                template.CashReceipt11 = ParentEntity.CashReceipt11;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt12)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt12)))
                template.CashReceipt12 = ParentEntity.CashReceipt12;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt2)))
                template.CashReceipt2 = ParentEntity.CashReceipt2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt3)))
                template.CashReceipt3 = ParentEntity.CashReceipt3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt4)))
                template.CashReceipt4 = ParentEntity.CashReceipt4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt5)))
                template.CashReceipt5 = ParentEntity.CashReceipt5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt6)))
                template.CashReceipt6 = ParentEntity.CashReceipt6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt7)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt7)))
                template.CashReceipt7 = ParentEntity.CashReceipt7;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt8)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt8)))
                template.CashReceipt8 = ParentEntity.CashReceipt8;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashReceipt9)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashReceipt9)))
                template.CashReceipt9 = ParentEntity.CashReceipt9;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund1)))
                template.CashRefund1 = ParentEntity.CashRefund1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund10)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund10)))
                template.CashRefund10 = ParentEntity.CashRefund10;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund11)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund11)))
                template.CashRefund11 = ParentEntity.CashRefund11;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund12)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund12)))
                template.CashRefund12 = ParentEntity.CashRefund12;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund2)))
                template.CashRefund2 = ParentEntity.CashRefund2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund3)))
                template.CashRefund3 = ParentEntity.CashRefund3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund4)))
                template.CashRefund4 = ParentEntity.CashRefund4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund5)))
                template.CashRefund5 = ParentEntity.CashRefund5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund6)))
                template.CashRefund6 = ParentEntity.CashRefund6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund7)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund7)))
                template.CashRefund7 = ParentEntity.CashRefund7;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund8)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund8)))
                template.CashRefund8 = ParentEntity.CashRefund8;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CashRefund9)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CashRefund9)))
                template.CashRefund9 = ParentEntity.CashRefund9;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CostOfSale)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CostOfSale)))
                template.CostOfSale = ParentEntity.CostOfSale;

            // Refund settings come in parallel numbered groups: CashRefund, CreditCdRefund,
            // RefundCashbookTypeCode and RefundName. Each number in each group is its own Fields
            // member, so including CreditCdRefund3 does not bring in CashRefund3 or RefundName3.
            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund1)))
                template.CreditCdRefund1 = ParentEntity.CreditCdRefund1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund10)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund10)))
                template.CreditCdRefund10 = ParentEntity.CreditCdRefund10;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund11)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund11)))
                template.CreditCdRefund11 = ParentEntity.CreditCdRefund11;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund12)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund12)))
                template.CreditCdRefund12 = ParentEntity.CreditCdRefund12;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund2)))
                template.CreditCdRefund2 = ParentEntity.CreditCdRefund2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund3)))
                template.CreditCdRefund3 = ParentEntity.CreditCdRefund3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund4)))
                template.CreditCdRefund4 = ParentEntity.CreditCdRefund4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund5)))
                template.CreditCdRefund5 = ParentEntity.CreditCdRefund5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund6)))
                template.CreditCdRefund6 = ParentEntity.CreditCdRefund6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund7)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund7)))
                template.CreditCdRefund7 = ParentEntity.CreditCdRefund7;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund8)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund8)))
                template.CreditCdRefund8 = ParentEntity.CreditCdRefund8;

            if ((!ExcludedFields.Contains(SalesOption.Fields.CreditCdRefund9)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.CreditCdRefund9)))
                template.CreditCdRefund9 = ParentEntity.CreditCdRefund9;

            // Each letter and its Days value are separate members. Excluding DebtorsLetter2 still
            // copies DebtorsLetter2Days unless that is excluded too.
            if ((!ExcludedFields.Contains(SalesOption.Fields.DebtorsLetter1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.DebtorsLetter1)))
                template.DebtorsLetter1 = ParentEntity.DebtorsLetter1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.DebtorsLetter1Days)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.DebtorsLetter1Days)))
                template.DebtorsLetter1Days = ParentEntity.DebtorsLetter1Days;

            if ((!ExcludedFields.Contains(SalesOption.Fields.DebtorsLetter2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.DebtorsLetter2)))
                template.DebtorsLetter2 = ParentEntity.DebtorsLetter2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.DebtorsLetter2Days)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.DebtorsLetter2Days)))
                template.DebtorsLetter2Days = ParentEntity.DebtorsLetter2Days;

            if ((!ExcludedFields.Contains(SalesOption.Fields.DebtorsLetter3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.DebtorsLetter3)))
                template.DebtorsLetter3 = ParentEntity.DebtorsLetter3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.DebtorsLetter3Days)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.DebtorsLetter3Days)))
                template.DebtorsLetter3Days = ParentEntity.DebtorsLetter3Days;

            if ((!ExcludedFields.Contains(SalesOption.Fields.DebtorsLtr1Method)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.DebtorsLtr1Method)))
                template.DebtorsLtr1Method = ParentEntity.DebtorsLtr1Method;

            // The value is copied as it stands. Its Range of -9999999 to 99999999 is not checked
            // here, because attribute validation only runs when a validator is invoked.
            if ((!ExcludedFields.Contains(SalesOption.Fields.DefaultCreditLimit)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.DefaultCreditLimit)))
                template.DefaultCreditLimit = ParentEntity.DefaultCreditLimit;

            if ((!ExcludedFields.Contains(SalesOption.Fields.DiscountNomianlAccountCode)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.DiscountNomianlAccountCode)))
                template.DiscountNomianlAccountCode = ParentEntity.DiscountNomianlAccountCode;

            if ((!ExcludedFields.Contains(SalesOption.Fields.EcStatement)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.EcStatement)))
                template.EcStatement = ParentEntity.EcStatement;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ExchangeProfitAndLossName)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ExchangeProfitAndLossName)))
                template.ExchangeProfitAndLossName = ParentEntity.ExchangeProfitAndLossName;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ExchangeProfitAndLossNominalAccountCode)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ExchangeProfitAndLossNominalAccountCode)))
                template.ExchangeProfitAndLossNominalAccountCode = ParentEntity.ExchangeProfitAndLossNominalAccountCode;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ExtDescriptionAnalysis)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ExtDescriptionAnalysis)))
                template.ExtDescriptionAnalysis = ParentEntity.ExtDescriptionAnalysis;

            if ((!ExcludedFields.Contains(SalesOption.Fields.IncludeDormant)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.IncludeDormant)))
                template.IncludeDormant = ParentEntity.IncludeDormant;

            if ((!ExcludedFields.Contains(SalesOption.Fields.KeepDebtorsHistory)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.KeepDebtorsHistory)))
                template.KeepDebtorsHistory = ParentEntity.KeepDebtorsHistory;

            if ((!ExcludedFields.Contains(SalesOption.Fields.LetterMinimumValue)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.LetterMinimumValue)))
                template.LetterMinimumValue = ParentEntity.LetterMinimumValue;

            if ((!ExcludedFields.Contains(SalesOption.Fields.MandatoryReasonCode)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.MandatoryReasonCode)))
                template.MandatoryReasonCode = ParentEntity.MandatoryReasonCode;

            if ((!ExcludedFields.Contains(SalesOption.Fields.Narrative1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.Narrative1)))
                template.Narrative1 = ParentEntity.Narrative1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.Narrative2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.Narrative2)))
                template.Narrative2 = ParentEntity.Narrative2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.Narrative3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.Narrative3)))
                template.Narrative3 = ParentEntity.Narrative3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.NominalAccountCodeSdVat)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.NominalAccountCodeSdVat)))
                template.NominalAccountCodeSdVat = ParentEntity.NominalAccountCodeSdVat;

            if ((!ExcludedFields.Contains(SalesOption.Fields.OverrideBankAccount)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.OverrideBankAccount)))
                template.OverrideBankAccount = ParentEntity.OverrideBankAccount;

            if ((!ExcludedFields.Contains(SalesOption.Fields.Period)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.Period)))
                template.Period = ParentEntity.Period;

            if ((!ExcludedFields.Contains(SalesOption.Fields.PeriodsForDebtorsDays)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.PeriodsForDebtorsDays)))
                template.PeriodsForDebtorsDays = ParentEntity.PeriodsForDebtorsDays;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode1)))
                template.ReceiptCashbookTypeCode1 = ParentEntity.ReceiptCashbookTypeCode1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode10)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode10)))
                template.ReceiptCashbookTypeCode10 = ParentEntity.ReceiptCashbookTypeCode10;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode11)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode11)))
                template.ReceiptCashbookTypeCode11 = ParentEntity.ReceiptCashbookTypeCode11;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode12)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode12)))
                template.ReceiptCashbookTypeCode12 = ParentEntity.ReceiptCashbookTypeCode12;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode2)))
                template.ReceiptCashbookTypeCode2 = ParentEntity.ReceiptCashbookTypeCode2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode3)))
                template.ReceiptCashbookTypeCode3 = ParentEntity.ReceiptCashbookTypeCode3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode4)))
                template.ReceiptCashbookTypeCode4 = ParentEntity.ReceiptCashbookTypeCode4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode5)))
                template.ReceiptCashbookTypeCode5 = ParentEntity.ReceiptCashbookTypeCode5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode6)))
                template.ReceiptCashbookTypeCode6 = ParentEntity.ReceiptCashbookTypeCode6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode7)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode7)))
                template.ReceiptCashbookTypeCode7 = ParentEntity.ReceiptCashbookTypeCode7;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode8)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode8)))
                template.ReceiptCashbookTypeCode8 = ParentEntity.ReceiptCashbookTypeCode8;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode9)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptCashbookTypeCode9)))
                template.ReceiptCashbookTypeCode9 = ParentEntity.ReceiptCashbookTypeCode9;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription1)))
                template.ReceiptDescription1 = ParentEntity.ReceiptDescription1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription10)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription10)))
                template.ReceiptDescription10 = ParentEntity.ReceiptDescription10;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription11)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription11)))
                template.ReceiptDescription11 = ParentEntity.ReceiptDescription11;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription12)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription12)))
                template.ReceiptDescription12 = ParentEntity.ReceiptDescription12;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription2)))
                template.ReceiptDescription2 = ParentEntity.ReceiptDescription2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription3)))
                template.ReceiptDescription3 = ParentEntity.ReceiptDescription3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription4)))
                template.ReceiptDescription4 = ParentEntity.ReceiptDescription4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription5)))
                template.ReceiptDescription5 = ParentEntity.ReceiptDescription5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription6)))
                template.ReceiptDescription6 = ParentEntity.ReceiptDescription6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription7)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription7)))
                template.ReceiptDescription7 = ParentEntity.ReceiptDescription7;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription8)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription8)))
                template.ReceiptDescription8 = ParentEntity.ReceiptDescription8;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReceiptDescription9)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReceiptDescription9)))
                template.ReceiptDescription9 = ParentEntity.ReceiptDescription9;

            // RecordStatus is the only bookkeeping column with a Fields member. Copying from a
            // record whose status is 2 (Deleted) yields a destination with status 2 unless
            // RecordStatus is excluded.
            if ((!ExcludedFields.Contains(SalesOption.Fields.RecordStatus)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RecordStatus)))
                template.RecordStatus = ParentEntity.RecordStatus;

            if ((!ExcludedFields.Contains(SalesOption.Fields.ReduceTurnoverSd)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ReduceTurnoverSd)))
                template.ReduceTurnoverSd = ParentEntity.ReduceTurnoverSd;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode1)))
                template.RefundCashbookTypeCode1 = ParentEntity.RefundCashbookTypeCode1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode10)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode10)))
                template.RefundCashbookTypeCode10 = ParentEntity.RefundCashbookTypeCode10;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode11)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode11)))
                template.RefundCashbookTypeCode11 = ParentEntity.RefundCashbookTypeCode11;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode12)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode12)))
                template.RefundCashbookTypeCode12 = ParentEntity.RefundCashbookTypeCode12;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode2)))
                template.RefundCashbookTypeCode2 = ParentEntity.RefundCashbookTypeCode2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode3)))
                template.RefundCashbookTypeCode3 = ParentEntity.RefundCashbookTypeCode3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode4)))
                template.RefundCashbookTypeCode4 = ParentEntity.RefundCashbookTypeCode4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode5)))
                template.RefundCashbookTypeCode5 = ParentEntity.RefundCashbookTypeCode5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode6)))
                template.RefundCashbookTypeCode6 = ParentEntity.RefundCashbookTypeCode6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode7)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode7)))
                template.RefundCashbookTypeCode7 = ParentEntity.RefundCashbookTypeCode7;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode8)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode8)))
                template.RefundCashbookTypeCode8 = ParentEntity.RefundCashbookTypeCode8;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode9)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundCashbookTypeCode9)))
                template.RefundCashbookTypeCode9 = ParentEntity.RefundCashbookTypeCode9;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName1)))
                template.RefundName1 = ParentEntity.RefundName1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName10)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName10)))
                template.RefundName10 = ParentEntity.RefundName10;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName11)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName11)))
                template.RefundName11 = ParentEntity.RefundName11;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName12)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName12)))
                template.RefundName12 = ParentEntity.RefundName12;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName2)))
                template.RefundName2 = ParentEntity.RefundName2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName3)))
                template.RefundName3 = ParentEntity.RefundName3;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName4)))
                template.RefundName4 = ParentEntity.RefundName4;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName5)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName5)))
                template.RefundName5 = ParentEntity.RefundName5;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName6)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName6)))
                template.RefundName6 = ParentEntity.RefundName6;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName7)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName7)))
                template.RefundName7 = ParentEntity.RefundName7;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName8)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName8)))
                template.RefundName8 = ParentEntity.RefundName8;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RefundName9)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RefundName9)))
                template.RefundName9 = ParentEntity.RefundName9;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RetainCredit)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RetainCredit)))
                template.RetainCredit = ParentEntity.RetainCredit;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RetainPeriods)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RetainPeriods)))
                template.RetainPeriods = ParentEntity.RetainPeriods;

            if ((!ExcludedFields.Contains(SalesOption.Fields.RetainZoom)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.RetainZoom)))
                template.RetainZoom = ParentEntity.RetainZoom;

            if ((!ExcludedFields.Contains(SalesOption.Fields.SalesNominalLink)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.SalesNominalLink)))
                template.SalesNominalLink = ParentEntity.SalesNominalLink;

            if ((!ExcludedFields.Contains(SalesOption.Fields.SdAnCode)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.SdAnCode)))
                template.SdAnCode = ParentEntity.SdAnCode;

            if ((!ExcludedFields.Contains(SalesOption.Fields.SdVatAdjustmentMethod)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.SdVatAdjustmentMethod)))
                template.SdVatAdjustmentMethod = ParentEntity.SdVatAdjustmentMethod;

            if ((!ExcludedFields.Contains(SalesOption.Fields.SettDiscDays2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.SettDiscDays2)))
                template.SettDiscDays2 = ParentEntity.SettDiscDays2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.SettlementDiscountDays1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.SettlementDiscountDays1)))
                template.SettlementDiscountDays1 = ParentEntity.SettlementDiscountDays1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.SettlementDiscountPerc1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.SettlementDiscountPerc1)))
                template.SettlementDiscountPerc1 = ParentEntity.SettlementDiscountPerc1;

            if ((!ExcludedFields.Contains(SalesOption.Fields.SettlementDiscountPerc2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.SettlementDiscountPerc2)))
                template.SettlementDiscountPerc2 = ParentEntity.SettlementDiscountPerc2;

            if ((!ExcludedFields.Contains(SalesOption.Fields.SpecialProcess)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.SpecialProcess)))
                template.SpecialProcess = ParentEntity.SpecialProcess;

            if ((!ExcludedFields.Contains(SalesOption.Fields.StatementCredit)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.StatementCredit)))
                template.StatementCredit = ParentEntity.StatementCredit;

            if ((!ExcludedFields.Contains(SalesOption.Fields.StatementZero)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.StatementZero)))
                template.StatementZero = ParentEntity.StatementZero;

            if ((!ExcludedFields.Contains(SalesOption.Fields.UpdateConnection)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.UpdateConnection)))
                template.UpdateConnection = ParentEntity.UpdateConnection;

            if ((!ExcludedFields.Contains(SalesOption.Fields.UseAnalCodeForCc)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.UseAnalCodeForCc)))
                template.UseAnalCodeForCc = ParentEntity.UseAnalCodeForCc;

            if ((!ExcludedFields.Contains(SalesOption.Fields.WarnIfPostingNonCurrent)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.WarnIfPostingNonCurrent)))
                template.WarnIfPostingNonCurrent = ParentEntity.WarnIfPostingNonCurrent;

            if ((!ExcludedFields.Contains(SalesOption.Fields.WarnRetrospective)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.WarnRetrospective)))
                template.WarnRetrospective = ParentEntity.WarnRetrospective;

            // Including this replaces the destination's text, which may be the Write Off default,
            // with the source's text, even if that is empty or null.
            if ((!ExcludedFields.Contains(SalesOption.Fields.WriteOffDescription)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.WriteOffDescription)))
                template.WriteOffDescription = ParentEntity.WriteOffDescription;

            if ((!ExcludedFields.Contains(SalesOption.Fields.WriteOffNominalLedgerAccountCode)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.WriteOffNominalLedgerAccountCode)))
                template.WriteOffNominalLedgerAccountCode = ParentEntity.WriteOffNominalLedgerAccountCode;

            // Last block. The method returns nothing, so the caller reads the results from the
            // object it passed in.
            if ((!ExcludedFields.Contains(SalesOption.Fields.ZeroBalances)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(SalesOption.Fields.ZeroBalances)))
                template.ZeroBalances = ParentEntity.ZeroBalances;
        }

        /// <summary>
        /// Builds a fresh destination and runs Into on it. When the source has a ParentContext, it
        /// is cast to CompanyDatabase and GetNewSalesOption(false, true) supplies the object; a
        /// context of any other type makes the cast throw InvalidCastException. Without a context,
        /// the parameterless constructor is used, which assigns nothing itself. String properties
        /// left out of the copy then keep whatever the new object starts with, and if that is null,
        /// AdvancedEnum and the other Trim-based getters throw on them.
        /// </summary>
        public SalesOption AsSalesOption()
        {
            SalesOption template;
            if (ParentEntity.ParentContext != null)
                template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesOption(false, true);
            else
                template = new SalesOption();
            // Into runs after creation, so selected fields overwrite whatever creation put in
            // them. Unselected fields keep what creation gave them.
            Into(template);
            return template;
        }
    }

    #endregion

    /// <summary>
    /// Enum of Model Fields
    /// </summary>
    public enum Fields
    {
        /// <summary>
        /// Members are named after the mapped properties and sorted by name, not by column. Within
        /// this file they are used only as list keys compared with Contains, so their numeric
        /// values carry no meaning. Adding a member without a matching block in Into leaves that
        /// field uncopied.
        /// </summary>
        AdjustmentDescription1,
        AdjustmentDescription10,
        AdjustmentDescription11,
        AdjustmentDescription12,
        AdjustmentDescription2,
        AdjustmentDescription3,
        AdjustmentDescription4,
        AdjustmentDescription5,
        AdjustmentDescription6,
        AdjustmentDescription7,
        AdjustmentDescription8,
        AdjustmentDescription9,
        AdjustmentDescriptionSdVat,
        AdjustmentNominalAccounCodet11,
        AdjustmentNominalAccountCode1,
        AdjustmentNominalAccountCode10,
        AdjustmentNominalAccountCode12,
        AdjustmentNominalAccountCode2,
        AdjustmentNominalAccountCode3,
        AdjustmentNominalAccountCode4,
        AdjustmentNominalAccountCode5,
        AdjustmentNominalAccountCode6,
        AdjustmentNominalAccountCode7,
        AdjustmentNominalAccountCode8,
        AdjustmentNominalAccountCode9,
        /// <summary>
        /// Advanced, CostOfSale, StatementCredit, UseAnalCodeForCc and ZeroBalances name the raw
        /// string columns. Their computed Enum and DisplayText views have no members, so a copy
        /// always goes through the strings.
        /// </summary>
        Advanced,
        AnalysisSequence1,
        AnalysisSequence2,
        AnalysisSequence3,
        AnalysisSequence4,
        AnalysisSequence5,
        AnalysisSequence6,
        AnalysisTitle1,
        AnalysisTitle2,
        AnalysisTitle3,
        AnalysisTitle4,
        AnalysisTitle5,
        AnalysisTitle6,
        AskRecResetDLett,
        BankNominalAccountCode,
        CashInvoices,
        CashReceipt1,
        CashReceipt10,
        CashReceipt11,
        CashReceipt12,
        CashReceipt2,
        CashReceipt3,
        CashReceipt4,
        CashReceipt5,
        CashReceipt6,
        CashReceipt7,
        CashReceipt8,
        CashReceipt9,
        CashRefund1,
        CashRefund10,
        CashRefund11,
        CashRefund12,
        CashRefund2,
        CashRefund3,
        CashRefund4,
        CashRefund5,
        CashRefund6,
        CashRefund7,
        CashRefund8,
        CashRefund9,
        CostOfSale,
        CreditCdRefund1,
        CreditCdRefund10,
        CreditCdRefund11,
        CreditCdRefund12,
        CreditCdRefund2,
        CreditCdRefund3,
        CreditCdRefund4,
        CreditCdRefund5,
        CreditCdRefund6,
        CreditCdRefund7,
        CreditCdRefund8,
        CreditCdRefund9,
        DebtorsLetter1,
        DebtorsLetter1Days,
        DebtorsLetter2,
        DebtorsLetter2Days,
        DebtorsLetter3,
        DebtorsLetter3Days,
        /// <summary>
        /// DebtorsLtr1Method and SdVatAdjustmentMethod name the stored decimals. Copying them
        /// therefore also decides what DebtorsLtr1MethodEnum and SdVatAdjustmentMethodEnum report
        /// on the destination.
        /// </summary>
        DebtorsLtr1Method,
        DefaultCreditLimit,
        DiscountNomianlAccountCode,
        EcStatement,
        ExchangeProfitAndLossName,
        ExchangeProfitAndLossNominalAccountCode,
        ExtDescriptionAnalysis,
        IncludeDormant,
        KeepDebtorsHistory,
        LetterMinimumValue,
        MandatoryReasonCode,
        Narrative1,
        Narrative2,
        Narrative3,
        NominalAccountCodeSdVat,
        OverrideBankAccount,
        Period,
        PeriodsForDebtorsDays,
        ReceiptCashbookTypeCode1,
        ReceiptCashbookTypeCode10,
        ReceiptCashbookTypeCode11,
        ReceiptCashbookTypeCode12,
        ReceiptCashbookTypeCode2,
        ReceiptCashbookTypeCode3,
        ReceiptCashbookTypeCode4,
        ReceiptCashbookTypeCode5,
        ReceiptCashbookTypeCode6,
        ReceiptCashbookTypeCode7,
        ReceiptCashbookTypeCode8,
        ReceiptCashbookTypeCode9,
        ReceiptDescription1,
        ReceiptDescription10,
        ReceiptDescription11,
        ReceiptDescription12,
        ReceiptDescription2,
        ReceiptDescription3,
        ReceiptDescription4,
        ReceiptDescription5,
        ReceiptDescription6,
        ReceiptDescription7,
        ReceiptDescription8,
        ReceiptDescription9,
        /// <summary>
        /// RecordStatus is the only member for a column without the sp_ prefix. datecreated and
        /// datemodified have none, which is why copies never carry timestamps.
        /// </summary>
        RecordStatus,
        ReduceTurnoverSd,
        RefundCashbookTypeCode1,
        RefundCashbookTypeCode10,
        RefundCashbookTypeCode11,
        RefundCashbookTypeCode12,
        RefundCashbookTypeCode2,
        RefundCashbookTypeCode3,
        RefundCashbookTypeCode4,
        RefundCashbookTypeCode5,
        RefundCashbookTypeCode6,
        RefundCashbookTypeCode7,
        RefundCashbookTypeCode8,
        RefundCashbookTypeCode9,
        RefundName1,
        RefundName10,
        RefundName11,
        RefundName12,
        RefundName2,
        RefundName3,
        RefundName4,
        RefundName5,
        RefundName6,
        RefundName7,
        RefundName8,
        RefundName9,
        RetainCredit,
        RetainPeriods,
        RetainZoom,
        SalesNominalLink,
        SdAnCode,
        SdVatAdjustmentMethod,
        SettDiscDays2,
        SettlementDiscountDays1,
        SettlementDiscountPerc1,
        SettlementDiscountPerc2,
        SpecialProcess,
        StatementCredit,
        StatementZero,
        UpdateConnection,
        UseAnalCodeForCc,
        WarnIfPostingNonCurrent,
        WarnRetrospective,
        WriteOffDescription,
        WriteOffNominalLedgerAccountCode,
        /// <summary>
        /// Last member. Adding a new member in name order shifts the numbers of the members after
        /// it; that has no effect here, because this file never stores those numbers.
        /// </summary>
        ZeroBalances
    }

	#region Public Properties	
			
	/// <summary>
	/// sp_debt2 -  Debtors Letter 2
	/// </summary> 
	[Column("sp_debt2")]
	[Display(Name = "Debtors Letter 2")]
	public virtual string DebtorsLetter2 { get; set; }
	
	/// <summary>
	/// An unmapped alias under the raw column name sp_debt2. Obsolete with error set to true turns
	/// any compiled reference into a build error that points to DebtorsLetter2, and NotMapped keeps
	/// it out of the column mapping. It is a separate auto-property, not a forward, so a value set
	/// through reflection never reaches DebtorsLetter2 or the database.
	/// </summary>
	[NotMapped, Obsolete("Use property 'DebtorsLetter2' instead.", true)]
	public virtual string _sp_debt2 { get; set; }
			
	/// <summary>
	/// sp_debt3 -  Debtors Letter 3
	/// </summary> 
	[Column("sp_debt3")]
	[Display(Name = "Debtors Letter 3")]
	public virtual string DebtorsLetter3 { get; set; }
	
	/// <summary>
	/// DebtorsLetter3 is one of the strings SetDefaultValues blanks. This alias has no Fields
	/// member, so it is neither defaulted nor copied.
	/// </summary>
	[NotMapped, Obsolete("Use property 'DebtorsLetter3' instead.", true)]
	public virtual string _sp_debt3 { get; set; }
			
	/// <summary>
	/// sp_set1pct -  Sett. Disc. Perc 1
	/// </summary> 
	[Column("sp_set1pct")]
	[Display(Name = "Sett. Disc. Perc 1")]
	[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal SettlementDiscountPerc1 { get; set; }
	
	/// <summary>
	/// SettlementDiscountPerc1 is checked against -9999 to 99999 inclusive when a validator runs:
	/// 12.5 and 99999 pass, 100000 fails. SetDefaultValues does not assign it, so a new object
	/// keeps the decimal default of 0.
	/// </summary>
	[NotMapped, Obsolete("Use property 'SettlementDiscountPerc1' instead.", true)]
	public virtual decimal _sp_set1pct { get; set; }
			
	/// <summary>
	/// sp_set1day -  Sett. Disc. Days 1
	/// </summary> 
	[Column("sp_set1day")]
	[Display(Name = "Sett. Disc. Days 1")]
	[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal SettlementDiscountDays1 { get; set; }
	
	/// <summary>
	/// SettlementDiscountDays1 has the narrower range -9 to 99, so -9 passes validation and 100
	/// fails. Assigning the property never checks the range itself.
	/// </summary>
	[NotMapped, Obsolete("Use property 'SettlementDiscountDays1' instead.", true)]
	public virtual decimal _sp_set1day { get; set; }
			
	/// <summary>
	/// sp_set2pct -  Sett. Disc. Perc 2
	/// </summary> 
	[Column("sp_set2pct")]
	[Display(Name = "Sett. Disc. Perc 2")]
	[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal SettlementDiscountPerc2 { get; set; }
	
	/// <summary>
	/// SettlementDiscountPerc2 shares the range of the first percentage. The two settlement pairs
	/// are independent columns, and this class never compares them.
	/// </summary>
	[NotMapped, Obsolete("Use property 'SettlementDiscountPerc2' instead.", true)]
	public virtual decimal _sp_set2pct { get; set; }
			
	/// <summary>
	/// sp_set2day -  Sett. Disc. Perc 2
	/// </summary> 
	[Column("sp_set2day")]
	[Display(Name = "Sett. Disc. Perc 2")]
	[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal SettDiscDays2 { get; set; }
	
	/// <summary>
	/// SettDiscDays2 maps sp_set2day and is validated with the same -9 to 99 range as
	/// SettlementDiscountDays1.
	/// </summary>
	[NotMapped, Obsolete("Use property 'SettDiscDays2' instead.", true)]
	public virtual decimal _sp_set2day { get; set; }
			
	/// <summary>
	/// sp_discnom -  Discount Nomianl A/C
	/// </summary> 
	[Column("sp_discnom")]
	[Display(Name = "Discount Nomianl A/C")]
	public virtual string DiscountNomianlAccountCode { get; set; }
	
	/// <summary>
	/// DiscountNomianlAccountCode is spelled the same way in the property, SetDefaultValues, the
	/// Fields enum and Into. All four must agree for the column to be both defaulted and copied.
	/// </summary>
	[NotMapped, Obsolete("Use property 'DiscountNomianlAccountCode' instead.", true)]
	public virtual string _sp_discnom { get; set; }
			
	/// <summary>
	/// sp_banknom -  Bank Nominal A/C
	/// </summary> 
	[Column("sp_banknom")]
	[Display(Name = "Bank Nominal A/C")]
	public virtual string BankNominalAccountCode { get; set; }
	
	/// <summary>
	/// BankNominalAccountCode is plain text with no format or length check in this class. It starts
	/// empty after SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'BankNominalAccountCode' instead.", true)]
	public virtual string _sp_banknom { get; set; }
			
	/// <summary>
	/// sp_period -  Period
	/// </summary> 
	[Column("sp_period")]
	[Display(Name = "Period")]
	public virtual string Period { get; set; }
	
	/// <summary>
	/// Period is stored as a string, not a number, and has no enum view here.
	/// </summary>
	[NotMapped, Obsolete("Use property 'Period' instead.", true)]
	public virtual string _sp_period { get; set; }
			
	/// <summary>
	/// sp_advance -  Advanced
	/// </summary> 
	[Column("sp_advance")]
	[Display(Name = "Advanced")]
	public virtual string Advanced { get; set; }
	
	/// <summary>
	/// Advanced backs AdvancedEnum and AdvancedDisplayText. After Trim, only Y, N and the empty
	/// string are recognised.
	/// </summary>
	[NotMapped, Obsolete("Use property 'Advanced' instead.", true)]
	public virtual string _sp_advance { get; set; }
			
	/// <summary>
	/// sp_zero -  Zero Balances
	/// </summary> 
	[Column("sp_zero")]
	[Display(Name = "Zero Balances")]
	public virtual string ZeroBalances { get; set; }
	
	/// <summary>
	/// ZeroBalances backs ZeroBalancesEnum and ZeroBalancesDisplayText with the same Y, N or empty
	/// encoding.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ZeroBalances' instead.", true)]
	public virtual string _sp_zero { get; set; }
			
	/// <summary>
	/// sp_retain -  Retain Periods
	/// </summary> 
	[Column("sp_retain")]
	[Display(Name = "Retain Periods")]
	[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal RetainPeriods { get; set; }
	
	/// <summary>
	/// RetainPeriods passes validation from -9 to 99. SetDefaultValues does not touch it.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RetainPeriods' instead.", true)]
	public virtual decimal _sp_retain { get; set; }
			
	/// <summary>
	/// sp_letter -  Letter Minimum Value
	/// </summary> 
	[Column("sp_letter")]
	[Display(Name = "Letter Minimum Value")]
	[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal LetterMinimumValue { get; set; }
	
	/// <summary>
	/// LetterMinimumValue validates between -99 and 999, so 1000 is rejected when a validator runs.
	/// </summary>
	[NotMapped, Obsolete("Use property 'LetterMinimumValue' instead.", true)]
	public virtual decimal _sp_letter { get; set; }
			
	/// <summary>
	/// sp_cost -  Cost of Sale
	/// </summary> 
	[Column("sp_cost")]
	[Display(Name = "Cost of Sale")]
	public virtual string CostOfSale { get; set; }
	
	/// <summary>
	/// CostOfSale backs CostOfSaleEnum. Writing that enum stores Y, N or an empty string here.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CostOfSale' instead.", true)]
	public virtual string _sp_cost { get; set; }
			
	/// <summary>
	/// sp_adj01 -  Adjust. Desc. 1
	/// </summary> 
	[Column("sp_adj01")]
	[Display(Name = "Adjust. Desc. 1")]
	public virtual string AdjustmentDescription1 { get; set; }
	
	/// <summary>
	/// AdjustmentDescription1 to 12 map sp_adj01 to sp_adj12. Each is blanked by SetDefaultValues
	/// and has its own Fields member, so any subset of the twelve can be copied.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentDescription1' instead.", true)]
	public virtual string _sp_adj01 { get; set; }
			
	/// <summary>
	/// sp_adj02 -  Adjust. Desc. 2
	/// </summary> 
	[Column("sp_adj02")]
	[Display(Name = "Adjust. Desc. 2")]
	public virtual string AdjustmentDescription2 { get; set; }
	
	/// <summary>
	/// Column sp_adj02 keeps its zero-padded number, while the property name drops the padding.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentDescription2' instead.", true)]
	public virtual string _sp_adj02 { get; set; }
			
	/// <summary>
	/// sp_adj03 -  Adjust. Desc. 3
	/// </summary> 
	[Column("sp_adj03")]
	[Display(Name = "Adjust. Desc. 3")]
	public virtual string AdjustmentDescription3 { get; set; }
	
	/// <summary>
	/// A plain string column with no enum view. Its only default is the empty string.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentDescription3' instead.", true)]
	public virtual string _sp_adj03 { get; set; }
			
	/// <summary>
	/// sp_adj04 -  Adjust. Desc. 4
	/// </summary> 
	[Column("sp_adj04")]
	[Display(Name = "Adjust. Desc. 4")]
	public virtual string AdjustmentDescription4 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentDescription4' instead.", true)]
	public virtual string _sp_adj04 { get; set; }
			
	/// <summary>
	/// sp_adj05 -  Adjust. Desc. 5
	/// </summary> 
	[Column("sp_adj05")]
	[Display(Name = "Adjust. Desc. 5")]
	public virtual string AdjustmentDescription5 { get; set; }
	
	/// <summary>
	/// Copying this description does not bring along AdjustmentNominalAccountCode5; that is a
	/// separate member.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentDescription5' instead.", true)]
	public virtual string _sp_adj05 { get; set; }
			
	/// <summary>
	/// sp_adj06 -  Adjust. Desc. 6
	/// </summary> 
	[Column("sp_adj06")]
	[Display(Name = "Adjust. Desc. 6")]
	public virtual string AdjustmentDescription6 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentDescription6' instead.", true)]
	public virtual string _sp_adj06 { get; set; }
			
	/// <summary>
	/// sp_adj07 -  Adjust. Desc. 7
	/// </summary> 
	[Column("sp_adj07")]
	[Display(Name = "Adjust. Desc. 7")]
	public virtual string AdjustmentDescription7 { get; set; }
	
	/// <summary>
	/// Blanked by SetDefaultValues like its neighbours. The obsolete alias itself is never assigned
	/// by this class.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentDescription7' instead.", true)]
	public virtual string _sp_adj07 { get; set; }
			
	/// <summary>
	/// sp_adj08 -  Adjust. Desc. 8
	/// </summary> 
	[Column("sp_adj08")]
	[Display(Name = "Adjust. Desc. 8")]
	public virtual string AdjustmentDescription8 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentDescription8' instead.", true)]
	public virtual string _sp_adj08 { get; set; }
			
	/// <summary>
	/// sp_adj09 -  Adjust. Desc. 9
	/// </summary> 
	[Column("sp_adj09")]
	[Display(Name = "Adjust. Desc. 9")]
	public virtual string AdjustmentDescription9 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentDescription9' instead.", true)]
	public virtual string _sp_adj09 { get; set; }
			
	/// <summary>
	/// sp_adj10 -  Adjust. Desc. 10
	/// </summary> 
	[Column("sp_adj10")]
	[Display(Name = "Adjust. Desc. 10")]
	public virtual string AdjustmentDescription10 { get; set; }
	
	/// <summary>
	/// Column sp_adj10. Its Fields member sorts right after AdjustmentDescription1, which is why
	/// the Into block for it appears second.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentDescription10' instead.", true)]
	public virtual string _sp_adj10 { get; set; }
			
	/// <summary>
	/// sp_adj11 -  Adjust. Desc. 11
	/// </summary> 
	[Column("sp_adj11")]
	[Display(Name = "Adjust. Desc. 11")]
	public virtual string AdjustmentDescription11 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentDescription11' instead.", true)]
	public virtual string _sp_adj11 { get; set; }
			
	/// <summary>
	/// sp_adj12 -  Adjust. Desc. 12
	/// </summary> 
	[Column("sp_adj12")]
	[Display(Name = "Adjust. Desc. 12")]
	public virtual string AdjustmentDescription12 { get; set; }
	
	/// <summary>
	/// Last of the description group. The SD VAT adjustment description is the separate column
	/// sp_adjsvds further down.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentDescription12' instead.", true)]
	public virtual string _sp_adj12 { get; set; }
			
	/// <summary>
	/// sp_adj01nm -  Adjust. Nom. A/C 1
	/// </summary> 
	[Column("sp_adj01nm")]
	[Display(Name = "Adjust. Nom. A/C 1")]
	public virtual string AdjustmentNominalAccountCode1 { get; set; }
	
	/// <summary>
	/// AdjustmentNominalAccountCode1 to 12 map sp_adj01nm to sp_adj12nm and start empty after
	/// SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode1' instead.", true)]
	public virtual string _sp_adj01nm { get; set; }
			
	/// <summary>
	/// sp_adj02nm -  Adjust. Nom. A/C 2
	/// </summary> 
	[Column("sp_adj02nm")]
	[Display(Name = "Adjust. Nom. A/C 2")]
	public virtual string AdjustmentNominalAccountCode2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode2' instead.", true)]
	public virtual string _sp_adj02nm { get; set; }
			
	/// <summary>
	/// sp_adj03nm -  Adjust. Nom. A/C 3
	/// </summary> 
	[Column("sp_adj03nm")]
	[Display(Name = "Adjust. Nom. A/C 3")]
	public virtual string AdjustmentNominalAccountCode3 { get; set; }
	
	/// <summary>
	/// A string with no validation attribute, so any text, including one that names no account,
	/// passes this class unchanged.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode3' instead.", true)]
	public virtual string _sp_adj03nm { get; set; }
			
	/// <summary>
	/// sp_adj04nm -  Adjust. Nom. A/C 4
	/// </summary> 
	[Column("sp_adj04nm")]
	[Display(Name = "Adjust. Nom. A/C 4")]
	public virtual string AdjustmentNominalAccountCode4 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode4' instead.", true)]
	public virtual string _sp_adj04nm { get; set; }
			
	/// <summary>
	/// sp_adj05nm -  Adjust. Nom. A/C 5
	/// </summary> 
	[Column("sp_adj05nm")]
	[Display(Name = "Adjust. Nom. A/C 5")]
	public virtual string AdjustmentNominalAccountCode5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode5' instead.", true)]
	public virtual string _sp_adj05nm { get; set; }
			
	/// <summary>
	/// sp_adj06nm -  Adjust. Nom. A/C 6
	/// </summary> 
	[Column("sp_adj06nm")]
	[Display(Name = "Adjust. Nom. A/C 6")]
	public virtual string AdjustmentNominalAccountCode6 { get; set; }
	
	/// <summary>
	/// Each adjustment account code is copied only by its own member; WithFields must name every
	/// number wanted.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode6' instead.", true)]
	public virtual string _sp_adj06nm { get; set; }
			
	/// <summary>
	/// sp_adj07nm -  Adjust. Nom. A/C 7
	/// </summary> 
	[Column("sp_adj07nm")]
	[Display(Name = "Adjust. Nom. A/C 7")]
	public virtual string AdjustmentNominalAccountCode7 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode7' instead.", true)]
	public virtual string _sp_adj07nm { get; set; }
			
	/// <summary>
	/// sp_adj08nm -  Adjust. Nom. A/C 8
	/// </summary> 
	[Column("sp_adj08nm")]
	[Display(Name = "Adjust. Nom. A/C 8")]
	public virtual string AdjustmentNominalAccountCode8 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode8' instead.", true)]
	public virtual string _sp_adj08nm { get; set; }
			
	/// <summary>
	/// sp_adj09nm -  Adjust. Nom. A/C 9
	/// </summary> 
	[Column("sp_adj09nm")]
	[Display(Name = "Adjust. Nom. A/C 9")]
	public virtual string AdjustmentNominalAccountCode9 { get; set; }
	
	/// <summary>
	/// Column sp_adj09nm. Like the rest of the group, this alias is separate storage that neither
	/// SetDefaultValues nor Into reads.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode9' instead.", true)]
	public virtual string _sp_adj09nm { get; set; }
			
	/// <summary>
	/// sp_adj10nm -  Adjust. Nom. A/C 10
	/// </summary> 
	[Column("sp_adj10nm")]
	[Display(Name = "Adjust. Nom. A/C 10")]
	public virtual string AdjustmentNominalAccountCode10 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode10' instead.", true)]
	public virtual string _sp_adj10nm { get; set; }
			
	/// <summary>
	/// sp_adj11nm -  Adjust. Nom. A/C 11
	/// </summary> 
	[Column("sp_adj11nm")]
	[Display(Name = "Adjust. Nom. A/C 11")]
	public virtual string AdjustmentNominalAccounCodet11 { get; set; }
	
	/// <summary>
	/// The alias keeps the plain column name sp_adj11nm, while the mapped property above keeps the
	/// spelling used in SetDefaultValues, Fields and Into.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccounCodet11' instead.", true)]
	public virtual string _sp_adj11nm { get; set; }
			
	/// <summary>
	/// sp_adj12nm -  Adjust. Nom. A/C 12
	/// </summary> 
	[Column("sp_adj12nm")]
	[Display(Name = "Adjust. Nom. A/C 12")]
	public virtual string AdjustmentNominalAccountCode12 { get; set; }
	
	/// <summary>
	/// Last adjustment account code. The SD VAT nominal account is the separate column sp_adjsvnm.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentNominalAccountCode12' instead.", true)]
	public virtual string _sp_adj12nm { get; set; }
			
	/// <summary>
	/// sp_rec01 -  Receipt Desc. 1
	/// </summary> 
	[Column("sp_rec01")]
	[Display(Name = "Receipt Desc. 1")]
	public virtual string ReceiptDescription1 { get; set; }
	
	/// <summary>
	/// ReceiptDescription1 to 12 map sp_rec01 to sp_rec12, are blanked by SetDefaultValues, and
	/// each has its own Fields member.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptDescription1' instead.", true)]
	public virtual string _sp_rec01 { get; set; }
			
	/// <summary>
	/// sp_rec02 -  Receipt Desc. 2
	/// </summary> 
	[Column("sp_rec02")]
	[Display(Name = "Receipt Desc. 2")]
	public virtual string ReceiptDescription2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptDescription2' instead.", true)]
	public virtual string _sp_rec02 { get; set; }
			
	/// <summary>
	/// sp_rec03 -  Receipt Desc. 3
	/// </summary> 
	[Column("sp_rec03")]
	[Display(Name = "Receipt Desc. 3")]
	public virtual string ReceiptDescription3 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptDescription3' instead.", true)]
	public virtual string _sp_rec03 { get; set; }
			
	/// <summary>
	/// sp_rec04 -  Receipt Desc. 4
	/// </summary> 
	[Column("sp_rec04")]
	[Display(Name = "Receipt Desc. 4")]
	public virtual string ReceiptDescription4 { get; set; }
	
	/// <summary>
	/// A string with no enum view; an empty value is stored and copied like any other.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptDescription4' instead.", true)]
	public virtual string _sp_rec04 { get; set; }
			
	/// <summary>
	/// sp_rec05 -  Receipt Desc. 5
	/// </summary> 
	[Column("sp_rec05")]
	[Display(Name = "Receipt Desc. 5")]
	public virtual string ReceiptDescription5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptDescription5' instead.", true)]
	public virtual string _sp_rec05 { get; set; }
			
	/// <summary>
	/// sp_rec06 -  Receipt Desc. 6
	/// </summary> 
	[Column("sp_rec06")]
	[Display(Name = "Receipt Desc. 6")]
	public virtual string ReceiptDescription6 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptDescription6' instead.", true)]
	public virtual string _sp_rec06 { get; set; }
			
	/// <summary>
	/// sp_rec07 -  Receipt Desc. 7
	/// </summary> 
	[Column("sp_rec07")]
	[Display(Name = "Receipt Desc. 7")]
	public virtual string ReceiptDescription7 { get; set; }
	
	/// <summary>
	/// Column sp_rec07. Copying it does not bring along ReceiptCashbookTypeCode7 or CashReceipt7,
	/// which are separate members.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptDescription7' instead.", true)]
	public virtual string _sp_rec07 { get; set; }
			
	/// <summary>
	/// sp_rec08 -  Receipt Desc. 8
	/// </summary> 
	[Column("sp_rec08")]
	[Display(Name = "Receipt Desc. 8")]
	public virtual string ReceiptDescription8 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptDescription8' instead.", true)]
	public virtual string _sp_rec08 { get; set; }
			
	/// <summary>
	/// sp_rec09 -  Receipt Desc. 9
	/// </summary> 
	[Column("sp_rec09")]
	[Display(Name = "Receipt Desc. 9")]
	public virtual string ReceiptDescription9 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptDescription9' instead.", true)]
	public virtual string _sp_rec09 { get; set; }
			
	/// <summary>
	/// sp_rec10 -  Receipt Desc. 10
	/// </summary> 
	[Column("sp_rec10")]
	[Display(Name = "Receipt Desc. 10")]
	public virtual string ReceiptDescription10 { get; set; }
	
	/// <summary>
	/// Its Fields member sorts just after ReceiptDescription1, so Into assigns 1, 10, 11, 12 before
	/// 2.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptDescription10' instead.", true)]
	public virtual string _sp_rec10 { get; set; }
			
	/// <summary>
	/// sp_rec11 -  Receipt Desc. 11
	/// </summary> 
	[Column("sp_rec11")]
	[Display(Name = "Receipt Desc. 11")]
	public virtual string ReceiptDescription11 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptDescription11' instead.", true)]
	public virtual string _sp_rec11 { get; set; }
			
	/// <summary>
	/// sp_rec12 -  Receipt Desc. 12
	/// </summary> 
	[Column("sp_rec12")]
	[Display(Name = "Receipt Desc. 12")]
	public virtual string ReceiptDescription12 { get; set; }
	
	/// <summary>
	/// Last receipt description. This alias, like every obsolete alias here, is excluded from
	/// mapping and copying.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptDescription12' instead.", true)]
	public virtual string _sp_rec12 { get; set; }
			
	/// <summary>
	/// sp_narr1 -  Narrative 1
	/// </summary> 
	[Column("sp_narr1")]
	[Display(Name = "Narrative 1")]
	public virtual string Narrative1 { get; set; }
	
	/// <summary>
	/// Narrative1 to 3 are independent text columns blanked by SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'Narrative1' instead.", true)]
	public virtual string _sp_narr1 { get; set; }
			
	/// <summary>
	/// sp_narr2 -  Narrative 2
	/// </summary> 
	[Column("sp_narr2")]
	[Display(Name = "Narrative 2")]
	public virtual string Narrative2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'Narrative2' instead.", true)]
	public virtual string _sp_narr2 { get; set; }
			
	/// <summary>
	/// sp_narr3 -  Narrative 3
	/// </summary> 
	[Column("sp_narr3")]
	[Display(Name = "Narrative 3")]
	public virtual string Narrative3 { get; set; }
	
	/// <summary>
	/// Last narrative. The obsolete flag makes any compiled use of this alias a build error.
	/// </summary>
	[NotMapped, Obsolete("Use property 'Narrative3' instead.", true)]
	public virtual string _sp_narr3 { get; set; }
			
	/// <summary>
	/// sp_an1titl -  Analysis Title 1
	/// </summary> 
	[Column("sp_an1titl")]
	[Display(Name = "Analysis Title 1")]
	public virtual string AnalysisTitle1 { get; set; }
	
	/// <summary>
	/// AnalysisTitle1 to 6 map sp_an1titl to sp_an6titl, with the digit inside the column name
	/// rather than at its end.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AnalysisTitle1' instead.", true)]
	public virtual string _sp_an1titl { get; set; }
			
	/// <summary>
	/// sp_an2titl -  Analysis Title 2
	/// </summary> 
	[Column("sp_an2titl")]
	[Display(Name = "Analysis Title 2")]
	public virtual string AnalysisTitle2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AnalysisTitle2' instead.", true)]
	public virtual string _sp_an2titl { get; set; }
			
	/// <summary>
	/// sp_an3titl -  Analysis Title 3
	/// </summary> 
	[Column("sp_an3titl")]
	[Display(Name = "Analysis Title 3")]
	public virtual string AnalysisTitle3 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AnalysisTitle3' instead.", true)]
	public virtual string _sp_an3titl { get; set; }
			
	/// <summary>
	/// sp_an4titl -  Analysis Title 4
	/// </summary> 
	[Column("sp_an4titl")]
	[Display(Name = "Analysis Title 4")]
	public virtual string AnalysisTitle4 { get; set; }
	
	/// <summary>
	/// Title 4 is copied only through the AnalysisTitle4 member.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AnalysisTitle4' instead.", true)]
	public virtual string _sp_an4titl { get; set; }
			
	/// <summary>
	/// sp_an5titl -  Analysis Title 5
	/// </summary> 
	[Column("sp_an5titl")]
	[Display(Name = "Analysis Title 5")]
	public virtual string AnalysisTitle5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AnalysisTitle5' instead.", true)]
	public virtual string _sp_an5titl { get; set; }
			
	/// <summary>
	/// sp_an6titl -  Analysis Title 6
	/// </summary> 
	[Column("sp_an6titl")]
	[Display(Name = "Analysis Title 6")]
	public virtual string AnalysisTitle6 { get; set; }
	
	/// <summary>
	/// Last analysis title. Its sequence value is the separate column sp_an6seq.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AnalysisTitle6' instead.", true)]
	public virtual string _sp_an6titl { get; set; }
			
	/// <summary>
	/// sp_an1seq -  Analysis Seq. 1
	/// </summary> 
	[Column("sp_an1seq")]
	[Display(Name = "Analysis Seq. 1")]
	public virtual string AnalysisSequence1 { get; set; }
	
	/// <summary>
	/// AnalysisSequence1 to 6 are stored as strings, not numbers, and start empty.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AnalysisSequence1' instead.", true)]
	public virtual string _sp_an1seq { get; set; }
			
	/// <summary>
	/// sp_an2seq -  Analysis Seq. 2
	/// </summary> 
	[Column("sp_an2seq")]
	[Display(Name = "Analysis Seq. 2")]
	public virtual string AnalysisSequence2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AnalysisSequence2' instead.", true)]
	public virtual string _sp_an2seq { get; set; }
			
	/// <summary>
	/// sp_an3seq -  Analysis Seq. 3
	/// </summary> 
	[Column("sp_an3seq")]
	[Display(Name = "Analysis Seq. 3")]
	public virtual string AnalysisSequence3 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AnalysisSequence3' instead.", true)]
	public virtual string _sp_an3seq { get; set; }
			
	/// <summary>
	/// sp_an4seq -  Analysis Seq. 4
	/// </summary> 
	[Column("sp_an4seq")]
	[Display(Name = "Analysis Seq. 4")]
	public virtual string AnalysisSequence4 { get; set; }
	
	/// <summary>
	/// No numeric parsing happens here, so a sequence such as 10 is kept exactly as the text 10.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AnalysisSequence4' instead.", true)]
	public virtual string _sp_an4seq { get; set; }
			
	/// <summary>
	/// sp_an5seq -  Analysis Seq. 5
	/// </summary> 
	[Column("sp_an5seq")]
	[Display(Name = "Analysis Seq. 5")]
	public virtual string AnalysisSequence5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'AnalysisSequence5' instead.", true)]
	public virtual string _sp_an5seq { get; set; }
			
	/// <summary>
	/// sp_an6seq -  Analysis Seq. 6
	/// </summary> 
	[Column("sp_an6seq")]
	[Display(Name = "Analysis Seq. 6")]
	public virtual string AnalysisSequence6 { get; set; }
	
	/// <summary>
	/// Last analysis sequence. Copied only through AnalysisSequence6.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AnalysisSequence6' instead.", true)]
	public virtual string _sp_an6seq { get; set; }
			
	/// <summary>
	/// sp_retzoom -  Retain Zoom
	/// </summary> 
	[Column("sp_retzoom")]
	[Display(Name = "Retain Zoom")]
	[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal RetainZoom { get; set; }
	
	/// <summary>
	/// RetainZoom passes validation from -9 to 99. It is not defaulted, so a new object holds 0.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RetainZoom' instead.", true)]
	public virtual decimal _sp_retzoom { get; set; }
			
	/// <summary>
	/// sp_statcr -  Statement Credit
	/// </summary> 
	[Column("sp_statcr")]
	[Display(Name = "Statement Credit")]
	public virtual string StatementCredit { get; set; }
	
	/// <summary>
	/// StatementCredit backs StatementCreditEnum with the same Y, N or empty encoding as Advanced.
	/// </summary>
	[NotMapped, Obsolete("Use property 'StatementCredit' instead.", true)]
	public virtual string _sp_statcr { get; set; }
			
	/// <summary>
	/// sp_slcntr -  Use Anal Code for CC
	/// </summary> 
	[Column("sp_slcntr")]
	[Display(Name = "Use Anal Code for CC")]
	public virtual string UseAnalCodeForCc { get; set; }
	
	/// <summary>
	/// UseAnalCodeForCc backs UseAnalCodeForCcEnum. An untrimmed value such as Y followed by spaces
	/// still reads as Yes.
	/// </summary>
	[NotMapped, Obsolete("Use property 'UseAnalCodeForCc' instead.", true)]
	public virtual string _sp_slcntr { get; set; }
			
	/// <summary>
	/// sp_xchange -  Exch.P/L Name
	/// </summary> 
	[Column("sp_xchange")]
	[Display(Name = "Exch.P/L Name")]
	public virtual string ExchangeProfitAndLossName { get; set; }
	
	/// <summary>
	/// ExchangeProfitAndLossName is free text that starts empty.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ExchangeProfitAndLossName' instead.", true)]
	public virtual string _sp_xchange { get; set; }
			
	/// <summary>
	/// sp_xchgnom -  Exch.P/L Nominal A/C
	/// </summary> 
	[Column("sp_xchgnom")]
	[Display(Name = "Exch.P/L Nominal A/C")]
	public virtual string ExchangeProfitAndLossNominalAccountCode { get; set; }
	
	/// <summary>
	/// The exchange nominal account is a separate column from the name above, and each is copied
	/// only by its own member.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ExchangeProfitAndLossNominalAccountCode' instead.", true)]
	public virtual string _sp_xchgnom { get; set; }
			
	/// <summary>
	/// sp_fcstat -  EC Statement
	/// </summary> 
	[Column("sp_fcstat")]
	[Display(Name = "EC Statement")]
	public virtual bool EcStatement { get; set; }
	
	/// <summary>
	/// EcStatement is the first bool column. SetDefaultValues leaves bools untouched, so on a new
	/// object it holds the auto-property default false.
	/// </summary>
	[NotMapped, Obsolete("Use property 'EcStatement' instead.", true)]
	public virtual bool _sp_fcstat { get; set; }
			
	/// <summary>
	/// sp_cashinv -  Cash Invoices
	/// </summary> 
	[Column("sp_cashinv")]
	[Display(Name = "Cash Invoices")]
	public virtual bool CashInvoices { get; set; }
	
	/// <summary>
	/// CashInvoices is a bool with no default assignment and a single Fields member.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashInvoices' instead.", true)]
	public virtual bool _sp_cashinv { get; set; }
			
	/// <summary>
	/// sp_exten -  Ext. Desc. Analysis
	/// </summary> 
	[Column("sp_exten")]
	[Display(Name = "Ext. Desc. Analysis")]
	public virtual bool ExtDescriptionAnalysis { get; set; }
	
	/// <summary>
	/// ExtDescriptionAnalysis maps sp_exten. Copying passes a plain true or false.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ExtDescriptionAnalysis' instead.", true)]
	public virtual bool _sp_exten { get; set; }
			
	/// <summary>
	/// sp_dlmeth -  Debtors Ltr 1 Method
	/// </summary> 
	[Column("sp_dlmeth")]
	[Display(Name = "Debtors Ltr 1 Method")]
	[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal DebtorsLtr1Method { get; set; }
	
	/// <summary>
	/// DebtorsLtr1Method validates from 0 to 9. DebtorsLtr1MethodEnum only names 1 and 2, so a
	/// valid 3 still reads Unknown.
	/// </summary>
	[NotMapped, Obsolete("Use property 'DebtorsLtr1Method' instead.", true)]
	public virtual decimal _sp_dlmeth { get; set; }
			
	/// <summary>
	/// sp_dldays1 -  Debtors Letter1 Days
	/// </summary> 
	[Column("sp_dldays1")]
	[Display(Name = "Debtors Letter1 Days")]
	[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal DebtorsLetter1Days { get; set; }
	
	/// <summary>
	/// DebtorsLetter1Days validates from -99 to 999, so 1000 fails when a validator runs.
	/// </summary>
	[NotMapped, Obsolete("Use property 'DebtorsLetter1Days' instead.", true)]
	public virtual decimal _sp_dldays1 { get; set; }
			
	/// <summary>
	/// sp_dldays2 -  Debtors Letter2 Days
	/// </summary> 
	[Column("sp_dldays2")]
	[Display(Name = "Debtors Letter2 Days")]
	[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal DebtorsLetter2Days { get; set; }
	
	/// <summary>
	/// Same range as the first letter's days. The three day values are never compared with each
	/// other here.
	/// </summary>
	[NotMapped, Obsolete("Use property 'DebtorsLetter2Days' instead.", true)]
	public virtual decimal _sp_dldays2 { get; set; }
			
	/// <summary>
	/// sp_dldays3 -  Debtors Letter3 Days
	/// </summary> 
	[Column("sp_dldays3")]
	[Display(Name = "Debtors Letter3 Days")]
	[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal DebtorsLetter3Days { get; set; }
	
	/// <summary>
	/// Last of the three day values. Copied apart from DebtorsLetter3.
	/// </summary>
	[NotMapped, Obsolete("Use property 'DebtorsLetter3Days' instead.", true)]
	public virtual decimal _sp_dldays3 { get; set; }
			
	/// <summary>
	/// sp_statzro -  Statement Zero
	/// </summary> 
	[Column("sp_statzro")]
	[Display(Name = "Statement Zero")]
	public virtual bool StatementZero { get; set; }
	
	/// <summary>
	/// StatementZero is a bool column, unlike the text flag ZeroBalances, and has no enum view.
	/// </summary>
	[NotMapped, Obsolete("Use property 'StatementZero' instead.", true)]
	public virtual bool _sp_statzro { get; set; }
			
	/// <summary>
	/// sp_ovrbank -  Override Bank A/C
	/// </summary> 
	[Column("sp_ovrbank")]
	[Display(Name = "Override Bank A/C")]
	public virtual bool OverrideBankAccount { get; set; }
	
	/// <summary>
	/// OverrideBankAccount is a plain bool, copied as true or false.
	/// </summary>
	[NotMapped, Obsolete("Use property 'OverrideBankAccount' instead.", true)]
	public virtual bool _sp_ovrbank { get; set; }
			
	/// <summary>
	/// sp_specrtn -  Special Process
	/// </summary> 
	[Column("sp_specrtn")]
	[Display(Name = "Special Process")]
	public virtual string SpecialProcess { get; set; }
	
	/// <summary>
	/// SpecialProcess is text that starts empty and has no enum view.
	/// </summary>
	[NotMapped, Obsolete("Use property 'SpecialProcess' instead.", true)]
	public virtual string _sp_specrtn { get; set; }
			
	/// <summary>
	/// sp_connect -  Update Connection
	/// </summary> 
	[Column("sp_connect")]
	[Display(Name = "Update Connection")]
	public virtual bool UpdateConnection { get; set; }
	
	/// <summary>
	/// UpdateConnection is a bool that SetDefaultValues leaves unset.
	/// </summary>
	[NotMapped, Obsolete("Use property 'UpdateConnection' instead.", true)]
	public virtual bool _sp_connect { get; set; }
			
	/// <summary>
	/// sp_rcbty01 -  Receipt CB Type 1
	/// </summary> 
	[Column("sp_rcbty01")]
	[Display(Name = "Receipt CB Type 1")]
	public virtual string ReceiptCashbookTypeCode1 { get; set; }
	
	/// <summary>
	/// ReceiptCashbookTypeCode1 to 12 map sp_rcbty01 to sp_rcbty12 and start empty after
	/// SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode1' instead.", true)]
	public virtual string _sp_rcbty01 { get; set; }
			
	/// <summary>
	/// sp_rcbty02 -  Receipt CB Type 2
	/// </summary> 
	[Column("sp_rcbty02")]
	[Display(Name = "Receipt CB Type 2")]
	public virtual string ReceiptCashbookTypeCode2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode2' instead.", true)]
	public virtual string _sp_rcbty02 { get; set; }
			
	/// <summary>
	/// sp_rcbty03 -  Receipt CB Type 3
	/// </summary> 
	[Column("sp_rcbty03")]
	[Display(Name = "Receipt CB Type 3")]
	public virtual string ReceiptCashbookTypeCode3 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode3' instead.", true)]
	public virtual string _sp_rcbty03 { get; set; }
			
	/// <summary>
	/// sp_rcbty04 -  Receipt CB Type 4
	/// </summary> 
	[Column("sp_rcbty04")]
	[Display(Name = "Receipt CB Type 4")]
	public virtual string ReceiptCashbookTypeCode4 { get; set; }
	
	/// <summary>
	/// No lookup checks the code against existing cashbook types; any string is accepted.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode4' instead.", true)]
	public virtual string _sp_rcbty04 { get; set; }
			
	/// <summary>
	/// sp_rcbty05 -  Receipt CB Type 5
	/// </summary> 
	[Column("sp_rcbty05")]
	[Display(Name = "Receipt CB Type 5")]
	public virtual string ReceiptCashbookTypeCode5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode5' instead.", true)]
	public virtual string _sp_rcbty05 { get; set; }
			
	/// <summary>
	/// sp_rcbty06 -  Receipt CB Type 6
	/// </summary> 
	[Column("sp_rcbty06")]
	[Display(Name = "Receipt CB Type 6")]
	public virtual string ReceiptCashbookTypeCode6 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode6' instead.", true)]
	public virtual string _sp_rcbty06 { get; set; }
			
	/// <summary>
	/// sp_rcbty07 -  Receipt CB Type 7
	/// </summary> 
	[Column("sp_rcbty07")]
	[Display(Name = "Receipt CB Type 7")]
	public virtual string ReceiptCashbookTypeCode7 { get; set; }
	
	/// <summary>
	/// Column sp_rcbty07. Its Into block runs after those for 10, 11 and 12, following the enum's
	/// name order.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode7' instead.", true)]
	public virtual string _sp_rcbty07 { get; set; }
			
	/// <summary>
	/// sp_rcbty08 -  Receipt CB Type 8
	/// </summary> 
	[Column("sp_rcbty08")]
	[Display(Name = "Receipt CB Type 8")]
	public virtual string ReceiptCashbookTypeCode8 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode8' instead.", true)]
	public virtual string _sp_rcbty08 { get; set; }
			
	/// <summary>
	/// sp_rcbty09 -  Receipt CB Type 9
	/// </summary> 
	[Column("sp_rcbty09")]
	[Display(Name = "Receipt CB Type 9")]
	public virtual string ReceiptCashbookTypeCode9 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode9' instead.", true)]
	public virtual string _sp_rcbty09 { get; set; }
			
	/// <summary>
	/// sp_rcbty10 -  Receipt CB Type 10
	/// </summary> 
	[Column("sp_rcbty10")]
	[Display(Name = "Receipt CB Type 10")]
	public virtual string ReceiptCashbookTypeCode10 { get; set; }
	
	/// <summary>
	/// Each of the twelve codes has its own Fields member.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode10' instead.", true)]
	public virtual string _sp_rcbty10 { get; set; }
			
	/// <summary>
	/// sp_rcbty11 -  Receipt CB Type 11
	/// </summary> 
	[Column("sp_rcbty11")]
	[Display(Name = "Receipt CB Type 11")]
	public virtual string ReceiptCashbookTypeCode11 { get; set; }
	
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode11' instead.", true)]
	public virtual string _sp_rcbty11 { get; set; }
			
	/// <summary>
	/// sp_rcbty12 -  Receipt CB Type 12
	/// </summary> 
	[Column("sp_rcbty12")]
	[Display(Name = "Receipt CB Type 12")]
	public virtual string ReceiptCashbookTypeCode12 { get; set; }
	
	/// <summary>
	/// Last receipt cashbook type code.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReceiptCashbookTypeCode12' instead.", true)]
	public virtual string _sp_rcbty12 { get; set; }
			
	/// <summary>
	/// sp_rcash01 -  Cash Receipt 1
	/// </summary> 
	[Column("sp_rcash01")]
	[Display(Name = "Cash Receipt 1")]
	public virtual bool CashReceipt1 { get; set; }
	
	/// <summary>
	/// CashReceipt1 to 12 are bools and are not assigned by SetDefaultValues, so each starts false
	/// on a new object.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashReceipt1' instead.", true)]
	public virtual bool _sp_rcash01 { get; set; }
			
	/// <summary>
	/// sp_rcash02 -  Cash Receipt 2
	/// </summary> 
	[Column("sp_rcash02")]
	[Display(Name = "Cash Receipt 2")]
	public virtual bool CashReceipt2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashReceipt2' instead.", true)]
	public virtual bool _sp_rcash02 { get; set; }
			
	/// <summary>
	/// sp_rcash03 -  Cash Receipt 3
	/// </summary> 
	[Column("sp_rcash03")]
	[Display(Name = "Cash Receipt 3")]
	public virtual bool CashReceipt3 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashReceipt3' instead.", true)]
	public virtual bool _sp_rcash03 { get; set; }
			
	/// <summary>
	/// sp_rcash04 -  Cash Receipt 4
	/// </summary> 
	[Column("sp_rcash04")]
	[Display(Name = "Cash Receipt 4")]
	public virtual bool CashReceipt4 { get; set; }
	
	/// <summary>
	/// CashReceipt4 is copied only through its own member, independent of ReceiptCashbookTypeCode4.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashReceipt4' instead.", true)]
	public virtual bool _sp_rcash04 { get; set; }
			
	/// <summary>
	/// sp_rcash05 -  Cash Receipt 5
	/// </summary> 
	[Column("sp_rcash05")]
	[Display(Name = "Cash Receipt 5")]
	public virtual bool CashReceipt5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashReceipt5' instead.", true)]
	public virtual bool _sp_rcash05 { get; set; }
			
	/// <summary>
	/// sp_rcash06 -  Cash Receipt 6
	/// </summary> 
	[Column("sp_rcash06")]
	[Display(Name = "Cash Receipt 6")]
	public virtual bool CashReceipt6 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashReceipt6' instead.", true)]
	public virtual bool _sp_rcash06 { get; set; }
			
	/// <summary>
	/// sp_rcash07 -  Cash Receipt 7
	/// </summary> 
	[Column("sp_rcash07")]
	[Display(Name = "Cash Receipt 7")]
	public virtual bool CashReceipt7 { get; set; }
	
	/// <summary>
	/// A bool with no validation attribute; both values are always valid.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashReceipt7' instead.", true)]
	public virtual bool _sp_rcash07 { get; set; }
			
	/// <summary>
	/// sp_rcash08 -  Cash Receipt 8
	/// </summary> 
	[Column("sp_rcash08")]
	[Display(Name = "Cash Receipt 8")]
	public virtual bool CashReceipt8 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashReceipt8' instead.", true)]
	public virtual bool _sp_rcash08 { get; set; }
			
	/// <summary>
	/// sp_rcash09 -  Cash Receipt 9
	/// </summary> 
	[Column("sp_rcash09")]
	[Display(Name = "Cash Receipt 9")]
	public virtual bool CashReceipt9 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashReceipt9' instead.", true)]
	public virtual bool _sp_rcash09 { get; set; }
			
	/// <summary>
	/// sp_rcash10 -  Cash Receipt 10
	/// </summary> 
	[Column("sp_rcash10")]
	[Display(Name = "Cash Receipt 10")]
	public virtual bool CashReceipt10 { get; set; }
	
	/// <summary>
	/// Its Fields member sorts right after CashReceipt1.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashReceipt10' instead.", true)]
	public virtual bool _sp_rcash10 { get; set; }
			
	/// <summary>
	/// sp_rcash11 -  Cash Receipt 11
	/// </summary> 
	[Column("sp_rcash11")]
	[Display(Name = "Cash Receipt 11")]
	public virtual bool CashReceipt11 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashReceipt11' instead.", true)]
	public virtual bool _sp_rcash11 { get; set; }
			
	/// <summary>
	/// sp_rcash12 -  Cash Receipt 12
	/// </summary> 
	[Column("sp_rcash12")]
	[Display(Name = "Cash Receipt 12")]
	public virtual bool CashReceipt12 { get; set; }
	
	/// <summary>
	/// Last cash receipt flag.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashReceipt12' instead.", true)]
	public virtual bool _sp_rcash12 { get; set; }
			
	/// <summary>
	/// sp_fcbty01 -  Refund CB Type 1
	/// </summary> 
	[Column("sp_fcbty01")]
	[Display(Name = "Refund CB Type 1")]
	public virtual string RefundCashbookTypeCode1 { get; set; }
	
	/// <summary>
	/// RefundCashbookTypeCode1 to 12 map sp_fcbty01 to sp_fcbty12 and start empty after
	/// SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode1' instead.", true)]
	public virtual string _sp_fcbty01 { get; set; }
			
	/// <summary>
	/// sp_fcbty02 -  Refund CB Type 2
	/// </summary> 
	[Column("sp_fcbty02")]
	[Display(Name = "Refund CB Type 2")]
	public virtual string RefundCashbookTypeCode2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode2' instead.", true)]
	public virtual string _sp_fcbty02 { get; set; }
			
	/// <summary>
	/// sp_fcbty03 -  Refund CB Type 3
	/// </summary> 
	[Column("sp_fcbty03")]
	[Display(Name = "Refund CB Type 3")]
	public virtual string RefundCashbookTypeCode3 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode3' instead.", true)]
	public virtual string _sp_fcbty03 { get; set; }
			
	/// <summary>
	/// sp_fcbty04 -  Refund CB Type 4
	/// </summary> 
	[Column("sp_fcbty04")]
	[Display(Name = "Refund CB Type 4")]
	public virtual string RefundCashbookTypeCode4 { get; set; }
	
	/// <summary>
	/// Plain text with no lookup against cashbook types in this class.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode4' instead.", true)]
	public virtual string _sp_fcbty04 { get; set; }
			
	/// <summary>
	/// sp_fcbty05 -  Refund CB Type 5
	/// </summary> 
	[Column("sp_fcbty05")]
	[Display(Name = "Refund CB Type 5")]
	public virtual string RefundCashbookTypeCode5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode5' instead.", true)]
	public virtual string _sp_fcbty05 { get; set; }
			
	/// <summary>
	/// sp_fcbty06 -  Refund CB Type 6
	/// </summary> 
	[Column("sp_fcbty06")]
	[Display(Name = "Refund CB Type 6")]
	public virtual string RefundCashbookTypeCode6 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode6' instead.", true)]
	public virtual string _sp_fcbty06 { get; set; }
			
	/// <summary>
	/// sp_fcbty07 -  Refund CB Type 7
	/// </summary> 
	[Column("sp_fcbty07")]
	[Display(Name = "Refund CB Type 7")]
	public virtual string RefundCashbookTypeCode7 { get; set; }
	
	/// <summary>
	/// Column sp_fcbty07, copied only through RefundCashbookTypeCode7.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode7' instead.", true)]
	public virtual string _sp_fcbty07 { get; set; }
			
	/// <summary>
	/// sp_fcbty08 -  Refund CB Type 8
	/// </summary> 
	[Column("sp_fcbty08")]
	[Display(Name = "Refund CB Type 8")]
	public virtual string RefundCashbookTypeCode8 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode8' instead.", true)]
	public virtual string _sp_fcbty08 { get; set; }
			
	/// <summary>
	/// sp_fcbty09 -  Refund CB Type 9
	/// </summary> 
	[Column("sp_fcbty09")]
	[Display(Name = "Refund CB Type 9")]
	public virtual string RefundCashbookTypeCode9 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode9' instead.", true)]
	public virtual string _sp_fcbty09 { get; set; }
			
	/// <summary>
	/// sp_fcbty10 -  Refund CB Type 10
	/// </summary> 
	[Column("sp_fcbty10")]
	[Display(Name = "Refund CB Type 10")]
	public virtual string RefundCashbookTypeCode10 { get; set; }
	
	/// <summary>
	/// Its Into block comes right after the one for RefundCashbookTypeCode1.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode10' instead.", true)]
	public virtual string _sp_fcbty10 { get; set; }
			
	/// <summary>
	/// sp_fcbty11 -  Refund CB Type 11
	/// </summary> 
	[Column("sp_fcbty11")]
	[Display(Name = "Refund CB Type 11")]
	public virtual string RefundCashbookTypeCode11 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode11' instead.", true)]
	public virtual string _sp_fcbty11 { get; set; }
			
	/// <summary>
	/// sp_fcbty12 -  Refund CB Type 12
	/// </summary> 
	[Column("sp_fcbty12")]
	[Display(Name = "Refund CB Type 12")]
	public virtual string RefundCashbookTypeCode12 { get; set; }
	
	/// <summary>
	/// Last refund cashbook type code.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundCashbookTypeCode12' instead.", true)]
	public virtual string _sp_fcbty12 { get; set; }
			
	/// <summary>
	/// sp_fcash01 -  Cash Refund 1
	/// </summary> 
	[Column("sp_fcash01")]
	[Display(Name = "Cash Refund 1")]
	public virtual bool CashRefund1 { get; set; }
	
	/// <summary>
	/// CashRefund1 to 12 are bools left untouched by SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashRefund1' instead.", true)]
	public virtual bool _sp_fcash01 { get; set; }
			
	/// <summary>
	/// sp_fcash02 -  Cash Refund 2
	/// </summary> 
	[Column("sp_fcash02")]
	[Display(Name = "Cash Refund 2")]
	public virtual bool CashRefund2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashRefund2' instead.", true)]
	public virtual bool _sp_fcash02 { get; set; }
			
	/// <summary>
	/// sp_fcash03 -  Cash Refund 3
	/// </summary> 
	[Column("sp_fcash03")]
	[Display(Name = "Cash Refund 3")]
	public virtual bool CashRefund3 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashRefund3' instead.", true)]
	public virtual bool _sp_fcash03 { get; set; }
			
	/// <summary>
	/// sp_fcash04 -  Cash Refund 4
	/// </summary> 
	[Column("sp_fcash04")]
	[Display(Name = "Cash Refund 4")]
	public virtual bool CashRefund4 { get; set; }
	
	/// <summary>
	/// Copied separately from RefundName4 and CreditCdRefund4.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashRefund4' instead.", true)]
	public virtual bool _sp_fcash04 { get; set; }
			
	/// <summary>
	/// sp_fcash05 -  Cash Refund 5
	/// </summary> 
	[Column("sp_fcash05")]
	[Display(Name = "Cash Refund 5")]
	public virtual bool CashRefund5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashRefund5' instead.", true)]
	public virtual bool _sp_fcash05 { get; set; }
			
	/// <summary>
	/// sp_fcash06 -  Cash Refund 6
	/// </summary> 
	[Column("sp_fcash06")]
	[Display(Name = "Cash Refund 6")]
	public virtual bool CashRefund6 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashRefund6' instead.", true)]
	public virtual bool _sp_fcash06 { get; set; }
			
	/// <summary>
	/// sp_fcash07 -  Cash Refund 7
	/// </summary> 
	[Column("sp_fcash07")]
	[Display(Name = "Cash Refund 7")]
	public virtual bool CashRefund7 { get; set; }
	
	/// <summary>
	/// Column sp_fcash07. The alias is separate storage, not linked to this value.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashRefund7' instead.", true)]
	public virtual bool _sp_fcash07 { get; set; }
			
	/// <summary>
	/// sp_fcash08 -  Cash Refund 8
	/// </summary> 
	[Column("sp_fcash08")]
	[Display(Name = "Cash Refund 8")]
	public virtual bool CashRefund8 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashRefund8' instead.", true)]
	public virtual bool _sp_fcash08 { get; set; }
			
	/// <summary>
	/// sp_fcash09 -  Cash Refund 9
	/// </summary> 
	[Column("sp_fcash09")]
	[Display(Name = "Cash Refund 9")]
	public virtual bool CashRefund9 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashRefund9' instead.", true)]
	public virtual bool _sp_fcash09 { get; set; }
			
	/// <summary>
	/// sp_fcash10 -  Cash Refund 10
	/// </summary> 
	[Column("sp_fcash10")]
	[Display(Name = "Cash Refund 10")]
	public virtual bool CashRefund10 { get; set; }
	
	/// <summary>
	/// Sorted in the enum after CashRefund1, like the other two-digit numbers.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashRefund10' instead.", true)]
	public virtual bool _sp_fcash10 { get; set; }
			
	/// <summary>
	/// sp_fcash11 -  Cash Refund 11
	/// </summary> 
	[Column("sp_fcash11")]
	[Display(Name = "Cash Refund 11")]
	public virtual bool CashRefund11 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CashRefund11' instead.", true)]
	public virtual bool _sp_fcash11 { get; set; }
			
	/// <summary>
	/// sp_fcash12 -  Cash Refund 12
	/// </summary> 
	[Column("sp_fcash12")]
	[Display(Name = "Cash Refund 12")]
	public virtual bool CashRefund12 { get; set; }
	
	/// <summary>
	/// Last cash refund flag.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CashRefund12' instead.", true)]
	public virtual bool _sp_fcash12 { get; set; }
			
	/// <summary>
	/// sp_rfd01 -  Refund Name 1
	/// </summary> 
	[Column("sp_rfd01")]
	[Display(Name = "Refund Name 1")]
	public virtual string RefundName1 { get; set; }
	
	/// <summary>
	/// RefundName1 to 12 map sp_rfd01 to sp_rfd12 and start empty after SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundName1' instead.", true)]
	public virtual string _sp_rfd01 { get; set; }
			
	/// <summary>
	/// sp_rfd02 -  Refund Name 2
	/// </summary> 
	[Column("sp_rfd02")]
	[Display(Name = "Refund Name 2")]
	public virtual string RefundName2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundName2' instead.", true)]
	public virtual string _sp_rfd02 { get; set; }
			
	/// <summary>
	/// sp_rfd03 -  Refund Name 3
	/// </summary> 
	[Column("sp_rfd03")]
	[Display(Name = "Refund Name 3")]
	public virtual string RefundName3 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundName3' instead.", true)]
	public virtual string _sp_rfd03 { get; set; }
			
	/// <summary>
	/// sp_rfd04 -  Refund Name 4
	/// </summary> 
	[Column("sp_rfd04")]
	[Display(Name = "Refund Name 4")]
	public virtual string RefundName4 { get; set; }
	
	/// <summary>
	/// Plain text with no enum view.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundName4' instead.", true)]
	public virtual string _sp_rfd04 { get; set; }
			
	/// <summary>
	/// sp_rfd05 -  Refund Name 5
	/// </summary> 
	[Column("sp_rfd05")]
	[Display(Name = "Refund Name 5")]
	public virtual string RefundName5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundName5' instead.", true)]
	public virtual string _sp_rfd05 { get; set; }
			
	/// <summary>
	/// sp_rfd06 -  Refund Name 6
	/// </summary> 
	[Column("sp_rfd06")]
	[Display(Name = "Refund Name 6")]
	public virtual string RefundName6 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundName6' instead.", true)]
	public virtual string _sp_rfd06 { get; set; }
			
	/// <summary>
	/// sp_rfd07 -  Refund Name 7
	/// </summary> 
	[Column("sp_rfd07")]
	[Display(Name = "Refund Name 7")]
	public virtual string RefundName7 { get; set; }
	
	/// <summary>
	/// Copied only through RefundName7.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundName7' instead.", true)]
	public virtual string _sp_rfd07 { get; set; }
			
	/// <summary>
	/// sp_rfd08 -  Refund Name 8
	/// </summary> 
	[Column("sp_rfd08")]
	[Display(Name = "Refund Name 8")]
	public virtual string RefundName8 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundName8' instead.", true)]
	public virtual string _sp_rfd08 { get; set; }
			
	/// <summary>
	/// sp_rfd09 -  Refund Name 9
	/// </summary> 
	[Column("sp_rfd09")]
	[Display(Name = "Refund Name 9")]
	public virtual string RefundName9 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundName9' instead.", true)]
	public virtual string _sp_rfd09 { get; set; }
			
	/// <summary>
	/// sp_rfd10 -  Refund Name 10
	/// </summary> 
	[Column("sp_rfd10")]
	[Display(Name = "Refund Name 10")]
	public virtual string RefundName10 { get; set; }
	
	/// <summary>
	/// Column sp_rfd10. Its Into block runs before RefundName2's.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundName10' instead.", true)]
	public virtual string _sp_rfd10 { get; set; }
			
	/// <summary>
	/// sp_rfd11 -  Refund Name 11
	/// </summary> 
	[Column("sp_rfd11")]
	[Display(Name = "Refund Name 11")]
	public virtual string RefundName11 { get; set; }
	
	[NotMapped, Obsolete("Use property 'RefundName11' instead.", true)]
	public virtual string _sp_rfd11 { get; set; }
			
	/// <summary>
	/// sp_rfd12 -  Refund Name 12
	/// </summary> 
	[Column("sp_rfd12")]
	[Display(Name = "Refund Name 12")]
	public virtual string RefundName12 { get; set; }
	
	/// <summary>
	/// Last refund name.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RefundName12' instead.", true)]
	public virtual string _sp_rfd12 { get; set; }
			
	/// <summary>
	/// sp_rfcrd01 -  Credit Cd Refund 1
	/// </summary> 
	[Column("sp_rfcrd01")]
	[Display(Name = "Credit Cd Refund 1")]
	public virtual bool CreditCdRefund1 { get; set; }
	
	/// <summary>
	/// CreditCdRefund1 to 12 are bools that SetDefaultValues leaves alone.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CreditCdRefund1' instead.", true)]
	public virtual bool _sp_rfcrd01 { get; set; }
			
	/// <summary>
	/// sp_rfcrd02 -  Credit Cd Refund 2
	/// </summary> 
	[Column("sp_rfcrd02")]
	[Display(Name = "Credit Cd Refund 2")]
	public virtual bool CreditCdRefund2 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CreditCdRefund2' instead.", true)]
	public virtual bool _sp_rfcrd02 { get; set; }
			
	/// <summary>
	/// sp_rfcrd03 -  Credit Cd Refund 3
	/// </summary> 
	[Column("sp_rfcrd03")]
	[Display(Name = "Credit Cd Refund 3")]
	public virtual bool CreditCdRefund3 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CreditCdRefund3' instead.", true)]
	public virtual bool _sp_rfcrd03 { get; set; }
			
	/// <summary>
	/// sp_rfcrd04 -  Credit Cd Refund 4
	/// </summary> 
	[Column("sp_rfcrd04")]
	[Display(Name = "Credit Cd Refund 4")]
	public virtual bool CreditCdRefund4 { get; set; }
	
	/// <summary>
	/// Copied only through its own member.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CreditCdRefund4' instead.", true)]
	public virtual bool _sp_rfcrd04 { get; set; }
			
	/// <summary>
	/// sp_rfcrd05 -  Credit Cd Refund 5
	/// </summary> 
	[Column("sp_rfcrd05")]
	[Display(Name = "Credit Cd Refund 5")]
	public virtual bool CreditCdRefund5 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CreditCdRefund5' instead.", true)]
	public virtual bool _sp_rfcrd05 { get; set; }
			
	/// <summary>
	/// sp_rfcrd06 -  Credit Cd Refund 6
	/// </summary> 
	[Column("sp_rfcrd06")]
	[Display(Name = "Credit Cd Refund 6")]
	public virtual bool CreditCdRefund6 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CreditCdRefund6' instead.", true)]
	public virtual bool _sp_rfcrd06 { get; set; }
			
	/// <summary>
	/// sp_rfcrd07 -  Credit Cd Refund 7
	/// </summary> 
	[Column("sp_rfcrd07")]
	[Display(Name = "Credit Cd Refund 7")]
	public virtual bool CreditCdRefund7 { get; set; }
	
	/// <summary>
	/// A new object holds false here until something assigns it.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CreditCdRefund7' instead.", true)]
	public virtual bool _sp_rfcrd07 { get; set; }
			
	/// <summary>
	/// sp_rfcrd08 -  Credit Cd Refund 8
	/// </summary> 
	[Column("sp_rfcrd08")]
	[Display(Name = "Credit Cd Refund 8")]
	public virtual bool CreditCdRefund8 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CreditCdRefund8' instead.", true)]
	public virtual bool _sp_rfcrd08 { get; set; }
			
	/// <summary>
	/// sp_rfcrd09 -  Credit CD Refund 9
	/// </summary> 
	[Column("sp_rfcrd09")]
	[Display(Name = "Credit CD Refund 9")]
	public virtual bool CreditCdRefund9 { get; set; }
	
	/// <summary>
	/// Column sp_rfcrd09. Its display label is spelled differently from its neighbours', but the
	/// label has no effect on mapping or copying.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CreditCdRefund9' instead.", true)]
	public virtual bool _sp_rfcrd09 { get; set; }
			
	/// <summary>
	/// sp_rfcrd10 -  Credit Cd Refund 10
	/// </summary> 
	[Column("sp_rfcrd10")]
	[Display(Name = "Credit Cd Refund 10")]
	public virtual bool CreditCdRefund10 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CreditCdRefund10' instead.", true)]
	public virtual bool _sp_rfcrd10 { get; set; }
			
	/// <summary>
	/// sp_rfcrd11 -  Credit Cd Refund 11
	/// </summary> 
	[Column("sp_rfcrd11")]
	[Display(Name = "Credit Cd Refund 11")]
	public virtual bool CreditCdRefund11 { get; set; }
	
	[NotMapped, Obsolete("Use property 'CreditCdRefund11' instead.", true)]
	public virtual bool _sp_rfcrd11 { get; set; }
			
	/// <summary>
	/// sp_rfcrd12 -  Credit Cd Refund 12
	/// </summary> 
	[Column("sp_rfcrd12")]
	[Display(Name = "Credit Cd Refund 12")]
	public virtual bool CreditCdRefund12 { get; set; }
	
	/// <summary>
	/// Last credit card refund flag.
	/// </summary>
	[NotMapped, Obsolete("Use property 'CreditCdRefund12' instead.", true)]
	public virtual bool _sp_rfcrd12 { get; set; }
			
	/// <summary>
	/// sp_nlcoid -  Sales - Nominal Link
	/// </summary> 
	[Column("sp_nlcoid")]
	[Display(Name = "Sales - Nominal Link")]
	public virtual string SalesNominalLink { get; set; }
	
	/// <summary>
	/// SalesNominalLink maps sp_nlcoid and starts empty after SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'SalesNominalLink' instead.", true)]
	public virtual string _sp_nlcoid { get; set; }
			
	/// <summary>
	/// sp_askletr -  Ask Rec Reset D/Lett
	/// </summary> 
	[Column("sp_askletr")]
	[Display(Name = "Ask Rec Reset D/Lett")]
	public virtual bool AskRecResetDLett { get; set; }
	
	/// <summary>
	/// AskRecResetDLett is a bool with no default assignment.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AskRecResetDLett' instead.", true)]
	public virtual bool _sp_askletr { get; set; }
			
	/// <summary>
	/// sp_dhist -  Keep Debtors History
	/// </summary> 
	[Column("sp_dhist")]
	[Display(Name = "Keep Debtors History")]
	[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal KeepDebtorsHistory { get; set; }
	
	/// <summary>
	/// KeepDebtorsHistory validates from -99 to 999 and is stored as a decimal.
	/// </summary>
	[NotMapped, Obsolete("Use property 'KeepDebtorsHistory' instead.", true)]
	public virtual decimal _sp_dhist { get; set; }
			
	/// <summary>
	/// sp_perdday -  Periods for Debtors Days
	/// </summary> 
	[Column("sp_perdday")]
	[Display(Name = "Periods for Debtors Days")]
	[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal PeriodsForDebtorsDays { get; set; }
	
	/// <summary>
	/// PeriodsForDebtorsDays uses the same -99 to 999 range and is not defaulted.
	/// </summary>
	[NotMapped, Obsolete("Use property 'PeriodsForDebtorsDays' instead.", true)]
	public virtual decimal _sp_perdday { get; set; }
			
	/// <summary>
	/// sp_mrc -  Mandatory Reason Code
	/// </summary> 
	[Column("sp_mrc")]
	[Display(Name = "Mandatory Reason Code")]
	public virtual bool MandatoryReasonCode { get; set; }
	
	/// <summary>
	/// MandatoryReasonCode is a bool copied through its own member.
	/// </summary>
	[NotMapped, Obsolete("Use property 'MandatoryReasonCode' instead.", true)]
	public virtual bool _sp_mrc { get; set; }
			
	/// <summary>
	/// sp_incdormant -  Include Dormant
	/// </summary> 
	[Column("sp_incdormant")]
	[Display(Name = "Include Dormant")]
	public virtual bool IncludeDormant { get; set; }
	
	/// <summary>
	/// IncludeDormant maps sp_incdormant, the one column name here that runs past ten characters.
	/// </summary>
	[NotMapped, Obsolete("Use property 'IncludeDormant' instead.", true)]
	public virtual bool _sp_incdormant { get; set; }
			
	/// <summary>
	/// sp_defcrlm -  Default Credit Limit
	/// </summary> 
	[Column("sp_defcrlm")]
	[Display(Name = "Default Credit Limit")]
	[Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal DefaultCreditLimit { get; set; }
	
	/// <summary>
	/// DefaultCreditLimit has the widest range in the class, -9999999 to 99999999. A value of
	/// 100000000 fails validation.
	/// </summary>
	[NotMapped, Obsolete("Use property 'DefaultCreditLimit' instead.", true)]
	public virtual decimal _sp_defcrlm { get; set; }
			
	/// <summary>
	/// sp_opawarn -  Warn if Posting Non Current
	/// </summary> 
	[Column("sp_opawarn")]
	[Display(Name = "Warn if Posting Non Current")]
	public virtual bool WarnIfPostingNonCurrent { get; set; }
	
	/// <summary>
	/// WarnIfPostingNonCurrent is a bool left untouched by SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'WarnIfPostingNonCurrent' instead.", true)]
	public virtual bool _sp_opawarn { get; set; }
			
	/// <summary>
	/// sp_retcred -  Retain Credit
	/// </summary> 
	[Column("sp_retcred")]
	[Display(Name = "Retain Credit")]
	[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal RetainCredit { get; set; }
	
	/// <summary>
	/// RetainCredit validates from -9 to 99 and starts at 0 on a new object.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RetainCredit' instead.", true)]
	public virtual decimal _sp_retcred { get; set; }
			
	/// <summary>
	/// sp_adjsvds -  Adj. Desc. SD VAT
	/// </summary> 
	[Column("sp_adjsvds")]
	[Display(Name = "Adj. Desc. SD VAT")]
	public virtual string AdjustmentDescriptionSdVat { get; set; }
	
	/// <summary>
	/// AdjustmentDescriptionSdVat is one of only two string columns with a non-empty default, VAT
	/// Adjust.
	/// </summary>
	[NotMapped, Obsolete("Use property 'AdjustmentDescriptionSdVat' instead.", true)]
	public virtual string _sp_adjsvds { get; set; }
			
	/// <summary>
	/// sp_adjsvtr -  Reduce Turnover SD
	/// </summary> 
	[Column("sp_adjsvtr")]
	[Display(Name = "Reduce Turnover SD")]
	public virtual bool ReduceTurnoverSd { get; set; }
	
	/// <summary>
	/// ReduceTurnoverSd is a bool with no default assignment.
	/// </summary>
	[NotMapped, Obsolete("Use property 'ReduceTurnoverSd' instead.", true)]
	public virtual bool _sp_adjsvtr { get; set; }
			
	/// <summary>
	/// sp_adjsvnm -  Nom. A/C SD VAT
	/// </summary> 
	[Column("sp_adjsvnm")]
	[Display(Name = "Nom. A/C SD VAT")]
	public virtual string NominalAccountCodeSdVat { get; set; }
	
	/// <summary>
	/// NominalAccountCodeSdVat starts empty, independent of the twelve adjustment account codes.
	/// </summary>
	[NotMapped, Obsolete("Use property 'NominalAccountCodeSdVat' instead.", true)]
	public virtual string _sp_adjsvnm { get; set; }
			
	/// <summary>
	/// sp_adjsvmt -  SD VAT Adj. Method
	/// </summary> 
	[Column("sp_adjsvmt")]
	[Display(Name = "SD VAT Adj. Method")]
	[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal SdVatAdjustmentMethod { get; set; }
	
	/// <summary>
	/// SdVatAdjustmentMethod validates from 0 to 9. Its enum view names only 0 and 1, and 0 is what
	/// a new object holds.
	/// </summary>
	[NotMapped, Obsolete("Use property 'SdVatAdjustmentMethod' instead.", true)]
	public virtual decimal _sp_adjsvmt { get; set; }
			
	/// <summary>
	/// sp_adjsanc -  SD An. Code
	/// </summary> 
	[Column("sp_adjsanc")]
	[Display(Name = "SD An. Code")]
	public virtual string SdAnCode { get; set; }
	
	/// <summary>
	/// SdAnCode is text that starts empty.
	/// </summary>
	[NotMapped, Obsolete("Use property 'SdAnCode' instead.", true)]
	public virtual string _sp_adjsanc { get; set; }
			
	/// <summary>
	/// sp_writoff -  Write Off  desc.
	/// </summary> 
	[Column("sp_writoff")]
	[Display(Name = "Write Off desc.")]
	public virtual string WriteOffDescription { get; set; }
	
	/// <summary>
	/// WriteOffDescription defaults to Write Off in SetDefaultValues.
	/// </summary>
	[NotMapped, Obsolete("Use property 'WriteOffDescription' instead.", true)]
	public virtual string _sp_writoff { get; set; }
			
	/// <summary>
	/// sp_woffnm -  Write Off NL A/C
	/// </summary> 
	[Column("sp_woffnm")]
	[Display(Name = "Write Off NL A/C")]
	public virtual string WriteOffNominalLedgerAccountCode { get; set; }
	
	/// <summary>
	/// WriteOffNominalLedgerAccountCode starts empty and is copied through its own member.
	/// </summary>
	[NotMapped, Obsolete("Use property 'WriteOffNominalLedgerAccountCode' instead.", true)]
	public virtual string _sp_woffnm { get; set; }
			
	/// <summary>
	/// sp_debt1 -  Debtors Letter 1
	/// </summary> 
	[Column("sp_debt1")]
	[Display(Name = "Debtors Letter 1")]
	public virtual string DebtorsLetter1 { get; set; }
	
	/// <summary>
	/// DebtorsLetter1 is the last string SetDefaultValues blanks, though it sorts first among the
	/// debtors letters in the enum.
	/// </summary>
	[NotMapped, Obsolete("Use property 'DebtorsLetter1' instead.", true)]
	public virtual string _sp_debt1 { get; set; }
			
	/// <summary>
	/// sp_wretro -  Warn Retrospective
	/// </summary> 
	[Column("sp_wretro")]
	[Display(Name = "Warn Retrospective")]
	public virtual bool WarnRetrospective { get; set; }
	
	/// <summary>
	/// WarnRetrospective is the last bool column and is not defaulted.
	/// </summary>
	[NotMapped, Obsolete("Use property 'WarnRetrospective' instead.", true)]
	public virtual bool _sp_wretro { get; set; }
			
	/// <summary>
	/// datecreated -  Date created
	/// </summary> 
	[Column("datecreated")]
	[Display(Name = "Date created")]
	[OperaRequired(ErrorMessage="Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
	public virtual DateTime RecordCreationDate { get; set; }
	
	/// <summary>
	/// RecordCreationDate is required by OperaRequired as a date. SetDefaultValues fills it, and no
	/// Fields member exists, so copies never carry it.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
	public virtual DateTime _datecreated { get; set; }
			
	/// <summary>
	/// datemodified -  Date modified
	/// </summary> 
	[Column("datemodified")]
	[Display(Name = "Date modified")]
	[OperaRequired(ErrorMessage="Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
	public virtual DateTime RecordLastModifiedDate { get; set; }
	
	/// <summary>
	/// RecordLastModifiedDate is set by SetDefaultValues only. Nothing in this class updates it
	/// when other properties change.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
	public virtual DateTime _datemodified { get; set; }
			
	/// <summary>
	/// state -  State
	/// </summary> 
	[Column("state")]
	[Display(Name = "State")]
	[OperaRequired(ErrorMessage="State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
	public virtual short RecordStatus { get; set; }
	
	/// <summary>
	/// RecordStatus is a required short read by RecordStatusType. The value 1 written by
	/// SetDefaultValues reads as Active.
	/// </summary>
	[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
	public virtual short _state { get; set; }
	
	
    /// <summary>
    /// RecordStatusType - Get/Set  RecordStatus as Enum ( Active, Deleted and Transaction) .
    /// </summary> 
	[NotMapped]
    [Computed]
	public RecordStatusTypes RecordStatusType
	{
        // Maps the stored short to the enum: 1 is Active, 2 Deleted, 3 Transaction, and anything
        // else UnknownType. A new object that skipped SetDefaultValues holds 0 and reads as
        // UnknownType.
        get{        
                short RecordStatusActiveValue = 1;
                short RecordStatusDeletedValue = 2;
                short RecordStatusTransactionValue = 3;
                
                // The comparisons are exact, so a status of 3 reads Transaction even though the
                // setter below never writes 3.
                if (RecordStatus == RecordStatusActiveValue)
                   return RecordStatusTypes.Active;
                else if (RecordStatus == RecordStatusDeletedValue)
                   return RecordStatusTypes.Deleted;
                else if (RecordStatus == RecordStatusTransactionValue)
                   return RecordStatusTypes.Transaction;
                else
                   return RecordStatusTypes.UnknownType;
                   
        }
        // Only Active and Deleted have cases, writing 1 and 2. Transaction, UnknownType and any
        // other value fall through the switch without a default, leaving RecordStatus as it was.
        // For example, a record at 3 stays at 3 after RecordStatusType is set to UnknownType.
        set{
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
	/// AdvancedEnum - Get/Set  Advanced as Enum ( SalesOptionAdvanced.No, SalesOptionAdvanced.Yes and SalesOptionAdvanced.no) .
	/// </summary>
    [Computed]
    [NotMapped]    
    [Display(Name = "Advanced")]
	public SalesOptionAdvancedEnums AdvancedEnum
	{
        // Trims Advanced, then compares with ordinal, case-sensitive equality. Empty gives the
        // lower-case member no, N gives No, Y gives Yes, and anything else, such as y or Yes
        // spelled out, gives Unknown. A value of Y padded with spaces trims to Y and reads Yes.
        // Advanced must not be null or Trim throws NullReferenceException; SetDefaultValues
        // prevents that by storing an empty string.
        get{        
                string SalesOptionAdvancedNoValue = "N";
                string SalesOptionAdvancedYesValue = "Y";
                string SalesOptionAdvancedNoentryValue = "";
                
                if (Advanced.Trim() == SalesOptionAdvancedNoentryValue)
                   return SalesOptionAdvancedEnums.no;
                else if (Advanced.Trim() == SalesOptionAdvancedNoValue)
                   return SalesOptionAdvancedEnums.No;
                else if (Advanced.Trim() == SalesOptionAdvancedYesValue)
                   return SalesOptionAdvancedEnums.Yes;
                else
                   return SalesOptionAdvancedEnums.Unknown;
                   
        }
        // Writes the stored code for No, Yes and no. Unknown has no case, so assigning it leaves
        // Advanced unchanged. Round trip: assigning Yes stores Y, which the getter reads back as
        // Yes; assigning no stores the empty string, which reads back as no. The enum's own
        // numbers are never stored.
        set{
            switch (value)
            {
                case SalesOptionAdvancedEnums.No:
                    Advanced = "N";
                    break;
                case SalesOptionAdvancedEnums.Yes:
                    Advanced = "Y";
                    break;
                case SalesOptionAdvancedEnums.no:
                    Advanced = "";
                    break;
            }                
        }
	}
	
	/// <summary>
	/// AdvancedDisplayText - Get  Advanced as String ( Yes , No  ).
	/// </summary>
    [Computed]
    [Display(Name = "Advanced")]
	public virtual string AdvancedDisplayText
	{
        // Both the empty string and N give the text No, so both map to the same display value. Y
        // gives Yes, and any other text gives an empty string. Like the enum getter, it throws if
        // Advanced is null.
        get{        
                string SalesOptionAdvancedNoValue = "N";
                string SalesOptionAdvancedYesValue = "Y";
                string SalesOptionAdvancedNoentryValue = "";
                
                if (Advanced.Trim() == SalesOptionAdvancedNoentryValue)
                   return "No";
                else if (Advanced.Trim() == SalesOptionAdvancedNoValue)
                   return "No";
                else if (Advanced.Trim() == SalesOptionAdvancedYesValue)
                   return "Yes";
                else
                   return "";
                   
        }
	}
			
	/// <summary>
	/// ZeroBalancesEnum - Get/Set  ZeroBalances as Enum ( SalesOptionZeroBalances.No, SalesOptionZeroBalances.Yes and SalesOptionZeroBalances.no) .
	/// </summary>
    [Computed]
    [NotMapped]    
    [Display(Name = "Zero Balances")]
	public SalesOptionZeroBalancesEnums ZeroBalancesEnum
	{
        // Same encoding as AdvancedEnum, applied to ZeroBalances. After Trim, empty gives no, N
        // gives No, Y gives Yes, and everything else gives Unknown. A lower-case n reads Unknown,
        // because string equality here is ordinal.
        get{        
                string SalesOptionZeroBalancesNoValue = "N";
                string SalesOptionZeroBalancesYesValue = "Y";
                string SalesOptionZeroBalancesNoentryValue = "";
                
                if (ZeroBalances.Trim() == SalesOptionZeroBalancesNoentryValue)
                   return SalesOptionZeroBalancesEnums.no;
                else if (ZeroBalances.Trim() == SalesOptionZeroBalancesNoValue)
                   return SalesOptionZeroBalancesEnums.No;
                else if (ZeroBalances.Trim() == SalesOptionZeroBalancesYesValue)
                   return SalesOptionZeroBalancesEnums.Yes;
                else
                   return SalesOptionZeroBalancesEnums.Unknown;
                   
        }
        // No stores N, Yes stores Y, and no stores the empty string. Unknown matches no case and
        // leaves ZeroBalances as it was.
        set{
            switch (value)
            {
                case SalesOptionZeroBalancesEnums.No:
                    ZeroBalances = "N";
                    break;
                case SalesOptionZeroBalancesEnums.Yes:
                    ZeroBalances = "Y";
                    break;
                case SalesOptionZeroBalancesEnums.no:
                    ZeroBalances = "";
                    break;
            }                
        }
	}
	
	/// <summary>
	/// ZeroBalancesDisplayText - Get  ZeroBalances as String ( Yes , No  ).
	/// </summary>
    [Computed]
    [Display(Name = "Zero Balances")]
	public virtual string ZeroBalancesDisplayText
	{
        // Text view of ZeroBalances: empty or N shows No, Y shows Yes, anything else shows an
        // empty string. It reads the stored string directly, not through ZeroBalancesEnum.
        get{        
                string SalesOptionZeroBalancesNoValue = "N";
                string SalesOptionZeroBalancesYesValue = "Y";
                string SalesOptionZeroBalancesNoentryValue = "";
                
                if (ZeroBalances.Trim() == SalesOptionZeroBalancesNoentryValue)
                   return "No";
                else if (ZeroBalances.Trim() == SalesOptionZeroBalancesNoValue)
                   return "No";
                else if (ZeroBalances.Trim() == SalesOptionZeroBalancesYesValue)
                   return "Yes";
                else
                   return "";
                   
        }
	}
			
	/// <summary>
	/// CostOfSaleEnum - Get/Set  CostOfSale as Enum ( SalesOptionCostOfSale.No, SalesOptionCostOfSale.Yes and SalesOptionCostOfSale.no) .
	/// </summary>
    [Computed]
    [NotMapped]    
    [Display(Name = "Cost of Sale")]
	public SalesOptionCostOfSaleEnums CostOfSaleEnum
	{
        // Reads CostOfSale with the same three recognised values. A stored X, for example, reads
        // Unknown, and assigning Unknown back would not change it.
        get{        
                string SalesOptionCostOfSaleNoValue = "N";
                string SalesOptionCostOfSaleYesValue = "Y";
                string SalesOptionCostOfSaleNoentryValue = "";
                
                if (CostOfSale.Trim() == SalesOptionCostOfSaleNoentryValue)
                   return SalesOptionCostOfSaleEnums.no;
                else if (CostOfSale.Trim() == SalesOptionCostOfSaleNoValue)
                   return SalesOptionCostOfSaleEnums.No;
                else if (CostOfSale.Trim() == SalesOptionCostOfSaleYesValue)
                   return SalesOptionCostOfSaleEnums.Yes;
                else
                   return SalesOptionCostOfSaleEnums.Unknown;
                   
        }
        // Writes N, Y or the empty string. A later CostOfSaleDisplayText read shows No for both No
        // and no.
        set{
            switch (value)
            {
                case SalesOptionCostOfSaleEnums.No:
                    CostOfSale = "N";
                    break;
                case SalesOptionCostOfSaleEnums.Yes:
                    CostOfSale = "Y";
                    break;
                case SalesOptionCostOfSaleEnums.no:
                    CostOfSale = "";
                    break;
            }                
        }
	}
	
	/// <summary>
	/// CostOfSaleDisplayText - Get  CostOfSale as String ( Yes , No  ).
	/// </summary>
    [Computed]
    [Display(Name = "Cost of Sale")]
	public virtual string CostOfSaleDisplayText
	{
        // Empty and N both show No, Y shows Yes, and anything else shows an empty string. A null
        // CostOfSale throws in Trim.
        get{        
                string SalesOptionCostOfSaleNoValue = "N";
                string SalesOptionCostOfSaleYesValue = "Y";
                string SalesOptionCostOfSaleNoentryValue = "";
                
                if (CostOfSale.Trim() == SalesOptionCostOfSaleNoentryValue)
                   return "No";
                else if (CostOfSale.Trim() == SalesOptionCostOfSaleNoValue)
                   return "No";
                else if (CostOfSale.Trim() == SalesOptionCostOfSaleYesValue)
                   return "Yes";
                else
                   return "";
                   
        }
	}
			
	/// <summary>
	/// StatementCreditEnum - Get/Set  StatementCredit as Enum ( SalesOptionStatementCredit.No, SalesOptionStatementCredit.Yes and SalesOptionStatementCredit.no) .
	/// </summary>
    [Computed]
    [NotMapped]    
    [Display(Name = "Statement Credit")]
	public SalesOptionStatementCreditEnums StatementCreditEnum
	{
        // StatementCredit uses the Y, N or empty encoding. After SetDefaultValues it is empty and
        // reads no.
        get{        
                string SalesOptionStatementCreditNoValue = "N";
                string SalesOptionStatementCreditYesValue = "Y";
                string SalesOptionStatementCreditNoentryValue = "";
                
                if (StatementCredit.Trim() == SalesOptionStatementCreditNoentryValue)
                   return SalesOptionStatementCreditEnums.no;
                else if (StatementCredit.Trim() == SalesOptionStatementCreditNoValue)
                   return SalesOptionStatementCreditEnums.No;
                else if (StatementCredit.Trim() == SalesOptionStatementCreditYesValue)
                   return SalesOptionStatementCreditEnums.Yes;
                else
                   return SalesOptionStatementCreditEnums.Unknown;
                   
        }
        // Assigning Unknown has no effect. The other three members each write a fixed string.
        set{
            switch (value)
            {
                case SalesOptionStatementCreditEnums.No:
                    StatementCredit = "N";
                    break;
                case SalesOptionStatementCreditEnums.Yes:
                    StatementCredit = "Y";
                    break;
                case SalesOptionStatementCreditEnums.no:
                    StatementCredit = "";
                    break;
            }                
        }
	}
	
	/// <summary>
	/// StatementCreditDisplayText - Get  StatementCredit as String ( Yes , No  ).
	/// </summary>
    [Computed]
    [Display(Name = "Statement Credit")]
	public virtual string StatementCreditDisplayText
	{
        // Text view of StatementCredit, with the same mapping as the other Yes/No display
        // properties.
        get{        
                string SalesOptionStatementCreditNoValue = "N";
                string SalesOptionStatementCreditYesValue = "Y";
                string SalesOptionStatementCreditNoentryValue = "";
                
                if (StatementCredit.Trim() == SalesOptionStatementCreditNoentryValue)
                   return "No";
                else if (StatementCredit.Trim() == SalesOptionStatementCreditNoValue)
                   return "No";
                else if (StatementCredit.Trim() == SalesOptionStatementCreditYesValue)
                   return "Yes";
                else
                   return "";
                   
        }
	}
			
	/// <summary>
	/// UseAnalCodeForCcEnum - Get/Set  UseAnalCodeForCc as Enum ( SalesOptionUseAnalCodeForCc.No, SalesOptionUseAnalCodeForCc.Yes and SalesOptionUseAnalCodeForCc.no) .
	/// </summary>
    [Computed]
    [NotMapped]    
    [Display(Name = "Use Anal Code for CC")]
	public SalesOptionUseAnalCodeForCcEnums UseAnalCodeForCcEnum
	{
        // UseAnalCodeForCc is trimmed and compared exactly. For example, an untrimmed N reads No,
        // while the letters no read Unknown, because only single capital letters are recognised.
        get{        
                string SalesOptionUseAnalCodeForCcNoValue = "N";
                string SalesOptionUseAnalCodeForCcYesValue = "Y";
                string SalesOptionUseAnalCodeForCcNoentryValue = "";
                
                if (UseAnalCodeForCc.Trim() == SalesOptionUseAnalCodeForCcNoentryValue)
                   return SalesOptionUseAnalCodeForCcEnums.no;
                else if (UseAnalCodeForCc.Trim() == SalesOptionUseAnalCodeForCcNoValue)
                   return SalesOptionUseAnalCodeForCcEnums.No;
                else if (UseAnalCodeForCc.Trim() == SalesOptionUseAnalCodeForCcYesValue)
                   return SalesOptionUseAnalCodeForCcEnums.Yes;
                else
                   return SalesOptionUseAnalCodeForCcEnums.Unknown;
                   
        }
        // No, Yes and no store N, Y and the empty string. Unknown keeps the current value.
        set{
            switch (value)
            {
                case SalesOptionUseAnalCodeForCcEnums.No:
                    UseAnalCodeForCc = "N";
                    break;
                case SalesOptionUseAnalCodeForCcEnums.Yes:
                    UseAnalCodeForCc = "Y";
                    break;
                case SalesOptionUseAnalCodeForCcEnums.no:
                    UseAnalCodeForCc = "";
                    break;
            }                
        }
	}
	
	/// <summary>
	/// UseAnalCodeForCcDisplayText - Get  UseAnalCodeForCc as String ( Yes , No  ).
	/// </summary>
    [Computed]
    [Display(Name = "Use Anal Code for CC")]
	public virtual string UseAnalCodeForCcDisplayText
	{
        // Shows No for empty or N and Yes for Y. Any other text yields an empty string rather than
        // an error.
        get{        
                string SalesOptionUseAnalCodeForCcNoValue = "N";
                string SalesOptionUseAnalCodeForCcYesValue = "Y";
                string SalesOptionUseAnalCodeForCcNoentryValue = "";
                
                if (UseAnalCodeForCc.Trim() == SalesOptionUseAnalCodeForCcNoentryValue)
                   return "No";
                else if (UseAnalCodeForCc.Trim() == SalesOptionUseAnalCodeForCcNoValue)
                   return "No";
                else if (UseAnalCodeForCc.Trim() == SalesOptionUseAnalCodeForCcYesValue)
                   return "Yes";
                else
                   return "";
                   
        }
	}
			
	/// <summary>
	/// DebtorsLtr1MethodEnum - Get/Set  DebtorsLtr1Method as Enum ( SalesOptionDebtorsLtr1Method.ByPeriod, SalesOptionDebtorsLtr1Method.ByDueDate .
	/// </summary>
    [Computed]
    [NotMapped]    
    [Display(Name = "Debtors Ltr 1 Method")]
	public SalesOptionDebtorsLtr1MethodEnums DebtorsLtr1MethodEnum
	{
        // Compares the stored decimal with 1 and 2: 1 reads ByPeriod, 2 ByDueDate, and anything
        // else Unknown. Decimal equality ignores scale, so 1.00 also reads ByPeriod, while the 0
        // on a new object reads Unknown. The enum's ordinals (ByPeriod is 0) are not the stored
        // numbers, so conversion has to go through this property.
        get{        
                decimal SalesOptionDebtorsLtr1MethodByPeriodValue = 1;
                decimal SalesOptionDebtorsLtr1MethodByDueDateValue = 2;
                
                if (DebtorsLtr1Method == SalesOptionDebtorsLtr1MethodByPeriodValue)
                   return SalesOptionDebtorsLtr1MethodEnums.ByPeriod;
                else if (DebtorsLtr1Method == SalesOptionDebtorsLtr1MethodByDueDateValue)
                   return SalesOptionDebtorsLtr1MethodEnums.ByDueDate;
                else
                   return SalesOptionDebtorsLtr1MethodEnums.Unknown;
                   
        }
        // ByPeriod stores 1 and ByDueDate stores 2, both inside the column's validation range of 0
        // to 9. Unknown leaves the value unchanged.
        set{
            switch (value)
            {
                case SalesOptionDebtorsLtr1MethodEnums.ByPeriod:
                    DebtorsLtr1Method = 1;
                    break;
                case SalesOptionDebtorsLtr1MethodEnums.ByDueDate:
                    DebtorsLtr1Method = 2;
                    break;
            }                
        }
	}
	
	/// <summary>
	/// DebtorsLtr1MethodDisplayText - Get  DebtorsLtr1Method as String ( By Period , By Due Date  ).
	/// </summary>
    [Computed]
    [Display(Name = "Debtors Ltr 1 Method")]
	public virtual string DebtorsLtr1MethodDisplayText
	{
        // Shows By Period for 1 and By Due Date for 2. Any other number, including the initial 0,
        // yields an empty string.
        get{        
                decimal SalesOptionDebtorsLtr1MethodByPeriodValue = 1;
                decimal SalesOptionDebtorsLtr1MethodByDueDateValue = 2;
                
                if (DebtorsLtr1Method == SalesOptionDebtorsLtr1MethodByPeriodValue)
                   return "By Period";
                else if (DebtorsLtr1Method == SalesOptionDebtorsLtr1MethodByDueDateValue)
                   return "By Due Date";
                else
                   return "";
                   
        }
	}
			
	/// <summary>
	/// SdVatAdjustmentMethodEnum - Get/Set  SdVatAdjustmentMethod as Enum ( SalesOptionSdVatAdjustmentMethod.VATAdjustmentDisc, SalesOptionSdVatAdjustmentMethod.CreditNoteNA .
	/// </summary>
    [Computed]
    [NotMapped]    
    [Display(Name = "SD VAT Adj. Method")]
	public SalesOptionSdVatAdjustmentMethodEnums SdVatAdjustmentMethodEnum
	{
        // 1 reads VATAdjustmentDisc and 0 reads CreditNoteNA; other values, such as 2, read
        // Unknown. Since 0 is the decimal default and SetDefaultValues never assigns this column,
        // a new object reports CreditNoteNA without anyone choosing it. The enum ordinals equal
        // the stored numbers here, but the mapping is still written out explicitly.
        get{        
                decimal SalesOptionSdVatAdjustmentMethodVATAdjustmentDiscValue = 1;
                decimal SalesOptionSdVatAdjustmentMethodCreditNoteNAValue = 0;
                
                if (SdVatAdjustmentMethod == SalesOptionSdVatAdjustmentMethodVATAdjustmentDiscValue)
                   return SalesOptionSdVatAdjustmentMethodEnums.VATAdjustmentDisc;
                else if (SdVatAdjustmentMethod == SalesOptionSdVatAdjustmentMethodCreditNoteNAValue)
                   return SalesOptionSdVatAdjustmentMethodEnums.CreditNoteNA;
                else
                   return SalesOptionSdVatAdjustmentMethodEnums.Unknown;
                   
        }
        // VATAdjustmentDisc stores 1 and CreditNoteNA stores 0. Unknown has no case and leaves the
        // stored number unchanged.
        set{
            switch (value)
            {
                case SalesOptionSdVatAdjustmentMethodEnums.VATAdjustmentDisc:
                    SdVatAdjustmentMethod = 1;
                    break;
                case SalesOptionSdVatAdjustmentMethodEnums.CreditNoteNA:
                    SdVatAdjustmentMethod = 0;
                    break;
            }                
        }
	}
	
	/// <summary>
	/// SdVatAdjustmentMethodDisplayText - Get  SdVatAdjustmentMethod as String ( Credit Note /  Not Applicable ,  VAT Adjustment / Discount  ).
	/// </summary>
    [Computed]
    [Display(Name = "SD VAT Adj. Method")]
	public virtual string SdVatAdjustmentMethodDisplayText
	{
        // Tests 0 before 1, the reverse of the enum getter. The two values are distinct, so the
        // order does not change any result. Any other stored number yields an empty string.
        get{        
                decimal SalesOptionSdVatAdjustmentMethodVATAdjustmentDiscValue = 1;
                decimal SalesOptionSdVatAdjustmentMethodCreditNoteNAValue = 0;
                
                if (SdVatAdjustmentMethod == SalesOptionSdVatAdjustmentMethodCreditNoteNAValue)
                   return "Credit Note /  Not Applicable";
                else if (SdVatAdjustmentMethod == SalesOptionSdVatAdjustmentMethodVATAdjustmentDiscValue)
                   return "VAT Adjustment / Discount";
                else
                   return "";
                   
        }
	}
			
	#endregion
}


/// <summary>
/// SalesOptionAdvanced enum. (Backing Store for SalesOption.SalesOptionAdvancedEnums" )
/// </summary>
public enum SalesOptionAdvancedEnums
{
	/// <summary>
	/// No
	/// </summary>	
	No,
	/// <summary>
	/// Yes
	/// </summary>	
	Yes,
	/// <summary>
	/// no
	/// </summary>	
	no,
	/// <summary>
	/// Unknown
	/// </summary>	
	Unknown
}

/// <summary>
/// SalesOptionZeroBalances enum. (Backing Store for SalesOption.SalesOptionZeroBalancesEnums" )
/// </summary>
public enum SalesOptionZeroBalancesEnums
{
	/// <summary>
	/// No
	/// </summary>	
	No,
	/// <summary>
	/// Yes
	/// </summary>	
	Yes,
	/// <summary>
	/// no
	/// </summary>	
	no,
	/// <summary>
	/// Unknown
	/// </summary>	
	Unknown
}

/// <summary>
/// SalesOptionCostOfSale enum. (Backing Store for SalesOption.SalesOptionCostOfSaleEnums" )
/// </summary>
public enum SalesOptionCostOfSaleEnums
{
	/// <summary>
	/// No
	/// </summary>	
	No,
	/// <summary>
	/// Yes
	/// </summary>	
	Yes,
	/// <summary>
	/// no
	/// </summary>	
	no,
	/// <summary>
	/// Unknown
	/// </summary>	
	Unknown
}

/// <summary>
/// SalesOptionStatementCredit enum. (Backing Store for SalesOption.SalesOptionStatementCreditEnums" )
/// </summary>
public enum SalesOptionStatementCreditEnums
{
	/// <summary>
	/// No
	/// </summary>	
	No,
	/// <summary>
	/// Yes
	/// </summary>	
	Yes,
	/// <summary>
	/// no
	/// </summary>	
	no,
	/// <summary>
	/// Unknown
	/// </summary>	
	Unknown
}

/// <summary>
/// SalesOptionUseAnalCodeForCc enum. (Backing Store for SalesOption.SalesOptionUseAnalCodeForCcEnums" )
/// </summary>
public enum SalesOptionUseAnalCodeForCcEnums
{
	/// <summary>
	/// No
	/// </summary>	
	No,
	/// <summary>
	/// Yes
	/// </summary>	
	Yes,
	/// <summary>
	/// no
	/// </summary>	
	no,
	/// <summary>
	/// Unknown
	/// </summary>	
	Unknown
}

/// <summary>
/// SalesOptionDebtorsLtr1Method enum. (Backing Store for SalesOption.SalesOptionDebtorsLtr1MethodEnums" )
/// </summary>
public enum SalesOptionDebtorsLtr1MethodEnums
{
	/// <summary>
	/// By Period
	/// </summary>	
	ByPeriod,
	/// <summary>
	/// By Due Date
	/// </summary>	
	ByDueDate,
	/// <summary>
	/// Unknown
	/// </summary>	
	Unknown
}

/// <summary>
/// SalesOptionSdVatAdjustmentMethod enum. (Backing Store for SalesOption.SalesOptionSdVatAdjustmentMethodEnums" )
/// </summary>
public enum SalesOptionSdVatAdjustmentMethodEnums
{
	/// <summary>
	/// Credit Note /  Not Applicable
	/// </summary>	
	CreditNoteNA,
	/// <summary>
	/// VAT Adjustment / Discount
	/// </summary>	
	VATAdjustmentDisc,
	/// <summary>
	/// Unknown
	/// </summary>	
	Unknown
}

}
