/*
 * Maps one row of the "arline" table to typed properties, each bound to a column name and carrying
 * display names and validation rules for required values, numeric ranges and text patterns. A
 * constructor that takes the company database context can optionally fill every text column with
 * an empty string, stamp both record dates, set the status to 1 and assign a fresh RecordId. A
 * nested request object copies a chosen subset of columns from this record into another one. The
 * columns are chosen through the Fields enum, and the target is either an existing instance or a
 * newly created one. RecordStatusType reads and writes the numeric RecordStatus column as an enum
 * value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// The Table attribute and both table-name methods all name "arline", so renaming the table
    /// means changing all three together. The attribute drives the column mapping, while the
    /// methods answer code that asks for the name at run time. The DebuggerDisplay text shows entry
    /// number, line number and entry reference, so separate lines of one entry can be told apart in
    /// a debugger.
    /// </summary>
    [Table("arline")]
    [DebuggerDisplay("CashbookRecurringTransaction [EntryNumber={EntryNumber}, LineNo={LineNo}, EntryReference={EntryReference}]")]
    public class CashbookRecurringTransaction : CoreModelClass
    {
        /// <summary>
        /// Instance override, so code holding only a CoreModelClass reference still gets this
        /// entity's table name through virtual dispatch.
        /// </summary>
        public override string GetTableName()
        {
            // Must stay equal to the Table attribute above and to the static method below.
            return "arline";
        }

        /// <summary>
        /// Static members cannot be overridden, so this one is declared with new and hides any
        /// same-named static on the base class. Which version runs is fixed by the type named at
        /// the call site: CashbookRecurringTransaction.GetDatabaseTableName() reaches this one,
        /// while a call through the base class name does not.
        /// </summary>
        public static new string GetDatabaseTableName()
        {
			return "arline";
        }

        /// <summary>
        /// Leaves every property at its CLR default: strings and nullable dates null, numbers zero,
        /// flags false, the two record dates at default(DateTime) and no ParentContext.
        /// RecordStatus starts at 0, which RecordStatusType reports as UnknownType.
        /// AsCashbookRecurringTransaction falls back to this constructor when the source record has
        /// no context.
        /// </summary>
        public CashbookRecurringTransaction()
        {
        }

        /// <summary>
        /// ParentContext is assigned before either optional step runs. The two flags are
        /// independent: SetDefaultValues never touches RecordId, and SetNewRecordId touches nothing
        /// else. For example, passing false and true yields a record with an id but null strings,
        /// zero amounts and RecordStatus 0.
        /// </summary>
        public CashbookRecurringTransaction(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Keeping the context here is what lets CopyRecord().AsCashbookRecurringTransaction()
            // later create its new record through the same context.
            ParentContext = parentContext;
            // When false, text columns stay null instead of empty and RecordStatus stays 0.
            if (setDefaultValues)
                this.SetDefaultValues();

            // When false, RecordId keeps its default and the caller must set it before the record
            // can be told apart from others.
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Fills all thirty text columns with empty strings rather than null, stamps both record
        /// dates and sets RecordStatus to 1. The five numeric columns, the four bool flags and the
        /// three nullable date columns are not touched. Calling this on a populated record
        /// therefore resets its text and status but leaves values such as Amount, VatValue and
        /// LineNo intact.
        /// </summary>
        public void SetDefaultValues()
        {
            // The required text columns EntryNumber, AccountCode and CashbookTypeCode also start
            // as empty strings, so these defaults alone do not give them meaningful values.
            this.EntryNumber = "";
            this.AccountCode = "";
            this.CostCentreCode = "";
            this.SourceAccountCode = "";
            this.CashbookTypeCode = "";
            this.EntryReference = "";
            this.RefComment = "";
            this.Reference2 = "";
            this.CurrencyCode = "";
            this.DiscountNominal = "";
            this.VatType = "";
            this.VatCode = "";
            this.PayeeCode = "";
            this.PayeeName = "";
            this.SortCode = "";
            this.AccountNo = "";
            this.CreditCardNumber = "";
            this.Memo = "";
            // TimeCreated and TimeLastAmendment are text columns, separate from the nullable
            // DateCreated and DateLastAmendment dates, which this method leaves null on a new
            // record.
            this.TimeCreated = "";
            this.UserCreated = "";
            this.TimeLastAmendment = "";
            this.UserLastAmended = "";
            this.ElectronicCashbookType = "";
            this.SourceCompanyId = "";
            this.BankReference = "";
            this.NominalProjectCode = "";
            this.NominalDepartmentCode = "";
            this.UniqueId = "";
            // Bic and Iban start empty even though an empty string does not fit either text
            // pattern declared on those properties.
            this.Bic = "";
            this.Iban = "";
            // RecordCreationDate and RecordLastModifiedDate are the only non-nullable DateTime
            // columns and are both marked required, so they are filled here rather than left at
            // default(DateTime).
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 is the value RecordStatusType reads back as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Assigns only RecordId, from NewId(). RecordId has no member in the Fields enum, so
        /// CopyRecord never carries it across and each copy keeps its own id.
        /// </summary>
        public void SetNewRecordId()
        {
            // Calling this again on an existing record replaces its id.
            this.RecordId = NewId();
        }

        #region CopyRecord
        /// <summary>
        /// Starts a request that copies fields of this record into another record.
        /// </summary>
        public CashbookRecurringTransactionCopyRecordRequest CopyRecord()
        {
            // Typical use is record.CopyRecord().ExceptFields(Fields.EntryNumber).Into(other), or
            // AsCashbookRecurringTransaction() in place of Into to get a new record. The source
            // values are read when Into runs, not when the request is built, so changes made to
            // the source in between are picked up.
            return new CashbookRecurringTransactionCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source record and the include and exclude lists of Fields values. WithFields
        /// and ExceptFields return the same instance, so they chain before a final Into or
        /// AsCashbookRecurringTransaction. Nothing is cleared after a copy, so one request can fill
        /// several targets with the same selection.
        /// </summary>
        public class CashbookRecurringTransactionCopyRecordRequest
        {
            /// <summary>
            /// The record whose values are copied.
            /// </summary>
            private CashbookRecurringTransaction ParentEntity { get; set; }

            private CashbookRecurringTransaction TemplateSalesAccount { get; set; }

            /// <summary>
            /// The entity is stored as given and not checked. A null entity fails later, on the
            /// first source value read in Into or on the context check in
            /// AsCashbookRecurringTransaction.
            /// </summary>
            public CashbookRecurringTransactionCopyRecordRequest(CashbookRecurringTransaction entity)
            {
                // Only a reference is kept, so the request always sees the source's current
                // values.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The fields to copy; when empty, all fields not excluded are copied.
            /// </summary>
            private System.Collections.Generic.List<CashbookRecurringTransaction.Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<CashbookRecurringTransaction.Fields>();

            /// <summary>
            /// The fields that are never copied.
            /// </summary>
            private System.Collections.Generic.List<CashbookRecurringTransaction.Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<CashbookRecurringTransaction.Fields>();

            /// <summary>
            /// Replaces any earlier include list rather than adding to it:
            /// WithFields(Amount).WithFields(Memo) copies only Memo. The first parameter sits
            /// outside the params array, so at least one field must be named. Repeated values are
            /// harmless because Into only asks Contains.
            /// </summary>
            public CashbookRecurringTransactionCopyRecordRequest WithFields(CashbookRecurringTransaction.Fields field, params CashbookRecurringTransaction.Fields[] fields)
            {
                // ToList builds a new list, so later changes to the caller's array do not affect
                // the request.
                this.IncludedFields = fields.ToList();
                // The lone first argument is appended after the params values; the order has no
                // effect on which fields are copied.
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list the same way WithFields replaces the include list.
            /// Exclusion is tested first in Into, so a field named in both lists is not copied. For
            /// example, WithFields(Amount, VatValue).ExceptFields(VatValue) copies Amount alone.
            /// </summary>
            public CashbookRecurringTransactionCopyRecordRequest ExceptFields(CashbookRecurringTransaction.Fields field, params CashbookRecurringTransaction.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                // As in WithFields, the first argument is added after the others.
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Runs one guarded assignment for each of the 43 Fields members, in the enum's
            /// alphabetical order. A field is copied when it is absent from ExcludedFields and the
            /// include list is either empty or contains it. Target properties that are not selected
            /// keep their previous values. RecordId, the two record dates, ParentContext and the
            /// four navigation properties have no Fields member and are never copied. The template
            /// must be non-null whenever any field is selected.
            /// </summary>
            public void Into(CashbookRecurringTransaction template)
            {
                // With neither list set, every guard is true and all 43 columns of the target are
                // overwritten with the source values.
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.AccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.AccountCode)))
                    template.AccountCode = ParentEntity.AccountCode;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.AccountNo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.AccountNo)))
                    template.AccountNo = ParentEntity.AccountNo;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.Amount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.Amount)))
                    template.Amount = ParentEntity.Amount;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.BacsPrintFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.BacsPrintFlag)))
                    template.BacsPrintFlag = ParentEntity.BacsPrintFlag;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.BankReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.BankReference)))
                    template.BankReference = ParentEntity.BankReference;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.Bic) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.Bic)))
                    template.Bic = ParentEntity.Bic;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.CashbookTypeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.CashbookTypeCode)))
                    template.CashbookTypeCode = ParentEntity.CashbookTypeCode;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.ChequePrint) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.ChequePrint)))
                    template.ChequePrint = ParentEntity.ChequePrint;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.CostCentreCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.CreditCardExpiryDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.CreditCardExpiryDate)))
                    template.CreditCardExpiryDate = ParentEntity.CreditCardExpiryDate;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.CreditCardNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.CreditCardNumber)))
                    template.CreditCardNumber = ParentEntity.CreditCardNumber;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.CurrencyCode)))
                    template.CurrencyCode = ParentEntity.CurrencyCode;
                // The audit dates are copied like any other column, so the target carries the
                // source's DateCreated and DateLastAmendment unless they are excluded.
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.DateCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.DateLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.DateLastAmendment)))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.Discount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.Discount)))
                    template.Discount = ParentEntity.Discount;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.DiscountNominal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.DiscountNominal)))
                    template.DiscountNominal = ParentEntity.DiscountNominal;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.ElectronicCashbookFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.ElectronicCashbookFlag)))
                    template.ElectronicCashbookFlag = ParentEntity.ElectronicCashbookFlag;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.ElectronicCashbookType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.ElectronicCashbookType)))
                    template.ElectronicCashbookType = ParentEntity.ElectronicCashbookType;
                // EntryNumber and LineNo are both copied by default, so a full copy gives the
                // target the same entry and line numbers as the source.
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.EntryNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.EntryNumber)))
                    template.EntryNumber = ParentEntity.EntryNumber;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.EntryReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.EntryReference)))
                    template.EntryReference = ParentEntity.EntryReference;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.ForeignCurrencyDecimalPlaces) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.ForeignCurrencyDecimalPlaces)))
                    template.ForeignCurrencyDecimalPlaces = ParentEntity.ForeignCurrencyDecimalPlaces;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.Iban) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.Iban)))
                    template.Iban = ParentEntity.Iban;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.LineNo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.LineNo)))
                    template.LineNo = ParentEntity.LineNo;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.Memo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.Memo)))
                    template.Memo = ParentEntity.Memo;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.NominalDepartmentCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.NominalDepartmentCode)))
                    template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.NominalProjectCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.NominalProjectCode)))
                    template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.PayeeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.PayeeCode)))
                    template.PayeeCode = ParentEntity.PayeeCode;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.PayeeName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.PayeeName)))
                    template.PayeeName = ParentEntity.PayeeName;
                // RecordStatus is copied too: a source at 2 gives a target at 2 unless
                // RecordStatus is excluded, overriding the 1 a fresh record may have been given.
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.RefComment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.RefComment)))
                    template.RefComment = ParentEntity.RefComment;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.Reference2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.Reference2)))
                    template.Reference2 = ParentEntity.Reference2;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.RemitPrint) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.RemitPrint)))
                    template.RemitPrint = ParentEntity.RemitPrint;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.SortCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.SortCode)))
                    template.SortCode = ParentEntity.SortCode;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.SourceAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.SourceAccountCode)))
                    template.SourceAccountCode = ParentEntity.SourceAccountCode;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.SourceCompanyId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.SourceCompanyId)))
                    template.SourceCompanyId = ParentEntity.SourceCompanyId;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.TimeCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.TimeLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.TimeLastAmendment)))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                // UniqueId is copied verbatim, so after a full copy two records hold the same
                // UniqueId value unless it is excluded.
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.UniqueId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.UniqueId)))
                    template.UniqueId = ParentEntity.UniqueId;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.UserCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.UserLastAmended) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.UserLastAmended)))
                    template.UserLastAmended = ParentEntity.UserLastAmended;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.VatCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.VatCode)))
                    template.VatCode = ParentEntity.VatCode;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.VatType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.VatType)))
                    template.VatType = ParentEntity.VatType;
                if (!this.ExcludedFields.Contains(CashbookRecurringTransaction.Fields.VatValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(CashbookRecurringTransaction.Fields.VatValue)))
                    template.VatValue = ParentEntity.VatValue;
            }

            /// <summary>
            /// Creates the target record, then fills it through Into. When the source has a
            /// context, the new record comes from the context's
            /// GetNewCashbookRecurringTransaction(false, true). Otherwise it comes from the
            /// parameterless constructor, which leaves unselected columns null or zero and gives
            /// the new record no context.
            /// </summary>
            public CashbookRecurringTransaction AsCashbookRecurringTransaction()
            {
                CashbookRecurringTransaction template;

                // If the context object is not a CompanyDatabase at run time, this explicit cast
                // throws InvalidCastException.
                if (this.ParentEntity.ParentContext != null)
                    template = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewCashbookRecurringTransaction(false, true);
                else
                    template = new CashbookRecurringTransaction();

                // Into runs after creation, so values the new record received when it was created
                // are overwritten for every selected field and kept for the rest.
                this.Into(template);

                // The returned record is a separate object; later edits to it do not reach the
                // source.
                return template;
            }
        }

        #endregion

        /// <summary>
        /// Each column's attribute list gives its database column name, a display label and its
        /// validation. OperaRequired appears on EntryNumber, AccountCode, CashbookTypeCode, the two
        /// record dates and State, with DataType naming the kind of column being checked.
        /// </summary>
        [Column("at_entry"), Display(Name = "Entry Number"), OperaRequired(ErrorMessage = "Entry Number must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]

        public virtual string EntryNumber { get; set; }

        /// <summary>
        /// Each underscored twin carries the raw column name and is NotMapped, so it is never read
        /// from or written to the table. It is also Obsolete with error set to true, so any code
        /// that uses it fails to compile and must use the named property instead.
        /// </summary>
        [NotMapped, Obsolete("Use property 'EntryNumber' instead.", true)]
        public virtual string _at_entry { get; set; }

        /// <summary>
        /// Range with typeof(decimal) parses both bounds as decimals and is inclusive, so LineNo
        /// accepts -99999 through 999999. A value of 1000000 or -100000 fails the check.
        /// </summary>
        [Column("at_line"), Display(Name = "Line No"), Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal LineNo { get; set; }

        [NotMapped, Obsolete("Use property 'LineNo' instead.", true)]
        public virtual decimal _at_line { get; set; }

        [Column("at_acnt"), Display(Name = "Account"), OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]

        public virtual string AccountCode { get; set; }

        [NotMapped, Obsolete("Use property 'AccountCode' instead.", true)]
        public virtual string _at_acnt { get; set; }

        [Column("at_cntr"), Display(Name = "Cost Centre")]

        public virtual string CostCentreCode { get; set; }

        [NotMapped, Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _at_cntr { get; set; }

        /// <summary>
        /// SourceAccountCode maps to at_account while AccountCode maps to at_acnt; the similar
        /// names point at different columns.
        /// </summary>
        [Column("at_account"), Display(Name = "Source Account")]

        public virtual string SourceAccountCode { get; set; }

        [NotMapped, Obsolete("Use property 'SourceAccountCode' instead.", true)]
        public virtual string _at_account { get; set; }

        [Column("at_cbtype"), Display(Name = "Cashbook Type"), OperaRequired(ErrorMessage = "Cashbook Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]

        public virtual string CashbookTypeCode { get; set; }

        [NotMapped, Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        public virtual string _at_cbtype { get; set; }

        [Column("at_entref"), Display(Name = "Entry Reference")]

        public virtual string EntryReference { get; set; }

        [NotMapped, Obsolete("Use property 'EntryReference' instead.", true)]
        public virtual string _at_entref { get; set; }

        [Column("at_comment"), Display(Name = "Ref/Comment")]

        public virtual string RefComment { get; set; }

        [NotMapped, Obsolete("Use property 'RefComment' instead.", true)]
        public virtual string _at_comment { get; set; }

        [Column("at_ref2"), Display(Name = "Ref 2")]

        public virtual string Reference2 { get; set; }

        [NotMapped, Obsolete("Use property 'Reference2' instead.", true)]
        public virtual string _at_ref2 { get; set; }

        [Column("at_fcurr"), Display(Name = "Currency")]

        public virtual string CurrencyCode { get; set; }

        [NotMapped, Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _at_fcurr { get; set; }

        /// <summary>
        /// Decimal places for the foreign currency are limited to 0 through 9 inclusive.
        /// </summary>
        [Column("at_fcdec"), Display(Name = "FC.Decimal Places"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal ForeignCurrencyDecimalPlaces { get; set; }

        [NotMapped, Obsolete("Use property 'ForeignCurrencyDecimalPlaces' instead.", true)]
        public virtual decimal _at_fcdec { get; set; }

        /// <summary>
        /// Amount, Discount and VatValue share these bounds. The upper bound has twelve nines and
        /// the lower bound eleven, so 999999999999 passes but -999999999999 fails.
        /// </summary>
        [Column("at_value"), Display(Name = "Amount"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal Amount { get; set; }

        [NotMapped, Obsolete("Use property 'Amount' instead.", true)]
        public virtual decimal _at_value { get; set; }

        [Column("at_disc"), Display(Name = "Discount"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal Discount { get; set; }

        [NotMapped, Obsolete("Use property 'Discount' instead.", true)]
        public virtual decimal _at_disc { get; set; }

        [Column("at_discnl"), Display(Name = "Disc Nominal")]

        public virtual string DiscountNominal { get; set; }

        [NotMapped, Obsolete("Use property 'DiscountNominal' instead.", true)]
        public virtual string _at_discnl { get; set; }

        [Column("at_vattyp"), Display(Name = "VAT Type")]

        public virtual string VatType { get; set; }

        [NotMapped, Obsolete("Use property 'VatType' instead.", true)]
        public virtual string _at_vattyp { get; set; }

        [Column("at_vatcde"), Display(Name = "VAT Code")]

        public virtual string VatCode { get; set; }

        [NotMapped, Obsolete("Use property 'VatCode' instead.", true)]
        public virtual string _at_vatcde { get; set; }

        [Column("at_vatval"), Display(Name = "VAT Value"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal VatValue { get; set; }

        [NotMapped, Obsolete("Use property 'VatValue' instead.", true)]
        public virtual decimal _at_vatval { get; set; }

        /// <summary>
        /// RemitPrint, ChequePrint, BacsPrintFlag and ElectronicCashbookFlag are plain bools. They
        /// read false until set, since SetDefaultValues does not assign them.
        /// </summary>
        [Column("at_remit"), Display(Name = "Remit Print")]

        public virtual bool RemitPrint { get; set; }

        [NotMapped, Obsolete("Use property 'RemitPrint' instead.", true)]
        public virtual bool _at_remit { get; set; }

        [Column("at_chqprn"), Display(Name = "Cheque Print")]

        public virtual bool ChequePrint { get; set; }

        [NotMapped, Obsolete("Use property 'ChequePrint' instead.", true)]
        public virtual bool _at_chqprn { get; set; }

        [Column("at_bacprn"), Display(Name = "BACS Print Flag")]

        public virtual bool BacsPrintFlag { get; set; }

        [NotMapped, Obsolete("Use property 'BacsPrintFlag' instead.", true)]
        public virtual bool _at_bacprn { get; set; }

        [Column("at_payee"), Display(Name = "Payee Code")]

        public virtual string PayeeCode { get; set; }

        [NotMapped, Obsolete("Use property 'PayeeCode' instead.", true)]
        public virtual string _at_payee { get; set; }

        [Column("at_payname"), Display(Name = "Payee Name")]

        public virtual string PayeeName { get; set; }

        [NotMapped, Obsolete("Use property 'PayeeName' instead.", true)]
        public virtual string _at_payname { get; set; }

        /// <summary>
        /// The pattern expects two digits, a hyphen, two digits, a hyphen and two digits, as in
        /// "12-34-56". Unlike the BIC and IBAN patterns, its text has no ^ or $ anchors.
        /// </summary>
        [Column("at_sort"), Display(Name = "Sort Code"), OperaRegularExpression("[0-9]{2}-[0-9]{2}-[0-9]{2}", ErrorMessage = "Value of Sort Code (SortCode) does not match the required text pattern")]

        public virtual string SortCode { get; set; }

        [NotMapped, Obsolete("Use property 'SortCode' instead.", true)]
        public virtual string _at_sort { get; set; }

        [Column("at_number"), Display(Name = "Account No")]

        public virtual string AccountNo { get; set; }

        [NotMapped, Obsolete("Use property 'AccountNo' instead.", true)]
        public virtual string _at_number { get; set; }

        [Column("at_ccdno"), Display(Name = "C/Card Number")]

        public virtual string CreditCardNumber { get; set; }

        [NotMapped, Obsolete("Use property 'CreditCardNumber' instead.", true)]
        public virtual string _at_ccdno { get; set; }

        /// <summary>
        /// Nullable, so a record with no card date holds null, and a copy carries that null across.
        /// </summary>
        [Column("at_ccddate"), Display(Name = "C/Card Expiry Date")]

        public virtual DateTime? CreditCardExpiryDate { get; set; }

        [NotMapped, Obsolete("Use property 'CreditCardExpiryDate' instead.", true)]
        public virtual DateTime? _at_ccddate { get; set; }

        /// <summary>
        /// Memo and the audit columns that follow use the sq_ prefix instead of at_. Dates and
        /// times are kept apart: each audit date is a nullable DateTime, and its time is a separate
        /// text column.
        /// </summary>
        [Column("sq_memo"), Display(Name = "Memo")]

        public virtual string Memo { get; set; }

        [NotMapped, Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _sq_memo { get; set; }

        /// <summary>
        /// Maps to sq_crdate and is distinct from RecordCreationDate, which maps to datecreated and
        /// is never nullable.
        /// </summary>
        [Column("sq_crdate"), Display(Name = "Date Created")]

        public virtual DateTime? DateCreated { get; set; }

        [NotMapped, Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Column("sq_crtime"), Display(Name = "Time Created")]

        public virtual string TimeCreated { get; set; }

        [NotMapped, Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser"), Display(Name = "User Created")]

        public virtual string UserCreated { get; set; }

        [NotMapped, Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_amdate"), Display(Name = "Date Last Amendment")]

        public virtual DateTime? DateLastAmendment { get; set; }

        [NotMapped, Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Column("sq_amtime"), Display(Name = "Time Last Amendment")]

        public virtual string TimeLastAmendment { get; set; }

        [NotMapped, Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amuser"), Display(Name = "User Last Amended")]

        public virtual string UserLastAmended { get; set; }

        [NotMapped, Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Column("at_ecb"), Display(Name = "ECB Flag")]

        public virtual bool ElectronicCashbookFlag { get; set; }

        [NotMapped, Obsolete("Use property 'ElectronicCashbookFlag' instead.", true)]
        public virtual bool _at_ecb { get; set; }

        [Column("at_ecbtype"), Display(Name = "ECB Type")]

        public virtual string ElectronicCashbookType { get; set; }

        [NotMapped, Obsolete("Use property 'ElectronicCashbookType' instead.", true)]
        public virtual string _at_ecbtype { get; set; }

        [Column("at_srcco"), Display(Name = "Source Company ID")]

        public virtual string SourceCompanyId { get; set; }

        [NotMapped, Obsolete("Use property 'SourceCompanyId' instead.", true)]
        public virtual string _at_srcco { get; set; }

        [Column("at_atpycd"), Display(Name = "Bank Ref.")]

        public virtual string BankReference { get; set; }

        [NotMapped, Obsolete("Use property 'BankReference' instead.", true)]
        public virtual string _at_atpycd { get; set; }

        [Column("at_project"), Display(Name = "Nominal Project")]

        public virtual string NominalProjectCode { get; set; }

        [NotMapped, Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _at_project { get; set; }

        [Column("at_job"), Display(Name = "Nominal Department")]

        public virtual string NominalDepartmentCode { get; set; }

        [NotMapped, Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _at_job { get; set; }

        [Column("at_unique"), Display(Name = "Unique ID")]

        public virtual string UniqueId { get; set; }

        [NotMapped, Obsolete("Use property 'UniqueId' instead.", true)]
        public virtual string _at_unique { get; set; }

        /// <summary>
        /// Six capital letters, then a letter or a digit from 2 to 9, then a letter other than O or
        /// any digit, then an optional block of three letters or digits, then any trailing spaces.
        /// "ABCDEF2A" and "ABCDEF2AXYZ" match; "ABCDEF1A" does not, because 1 falls outside the
        /// seventh-position class.
        /// </summary>
        [Column("at_bic"), Display(Name = "BIC"), OperaRegularExpression("^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]

        public virtual string Bic { get; set; }

        [NotMapped, Obsolete("Use property 'Bic' instead.", true)]
        public virtual string _at_bic { get; set; }

        /// <summary>
        /// Two capital letters, two digits, then 1 to 30 letters or digits in either case, then
        /// trailing spaces. "GB12A" is the shortest value that matches, and lowercase is accepted
        /// only after the first four characters.
        /// </summary>
        [Column("at_iban"), Display(Name = "IBAN"), OperaRegularExpression("^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]

        public virtual string Iban { get; set; }

        [NotMapped, Obsolete("Use property 'Iban' instead.", true)]
        public virtual string _at_iban { get; set; }

        /// <summary>
        /// Non-nullable, so the parameterless constructor leaves this at default(DateTime) until
        /// SetDefaultValues or the caller sets it.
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
        /// Stored as a short. The values 1, 2 and 3 are the only ones RecordStatusType gives a name
        /// to.
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]

        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// The four navigation properties are virtual like the columns. They have no Fields member,
        /// so CopyRecord never copies them.
        /// </summary>
        [Display(Name = "Recurring Entry")]
		public virtual CashbookRecurringEntry CashbookRecurringEntry { get; set; }

        [Display(Name = "Nominal Department")]
		public virtual NominalDepartment NominalDepartment { get; set; }

        [Display(Name = "Payee Name")]
		public virtual CashbookPayeeName CashbookPayeeName { get; set; }

        [Display(Name = "Nominal Project")]
		public virtual NominalProject NominalProject { get; set; }

        /// <summary>
        /// Has no storage of its own: it is NotMapped, and both accessors work only through
        /// RecordStatus.
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The status codes are held as short locals, so each comparison with RecordStatus
                // is short against short.
                short activeType = 1;
                short deletedType = 2;
                short transactionType = 3;

                // A RecordStatus of 0, which the parameterless constructor leaves, or any value
                // above 3 falls through to UnknownType.
                if (this.RecordStatus == activeType)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deletedType)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transactionType)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Writes only for Active (1) and Deleted (2). Assigning Transaction or UnknownType
            // matches no case and leaves RecordStatus unchanged, so a record at 1 that is set to
            // Transaction still reads back as Active.
            set
            {
                switch (value)
                {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        #region Column Name Enum

        /// <summary>
        /// One member per copyable column, named exactly as its property and listed alphabetically.
        /// Adding a column means adding a member here and a matching guarded assignment in Into, or
        /// the new column will not be copied.
        /// </summary>
        public enum Fields
        {
            AccountCode,
            AccountNo,
            Amount,
            BacsPrintFlag,
            BankReference,
            Bic,
            CashbookTypeCode,
            ChequePrint,
            CostCentreCode,
            CreditCardExpiryDate,
            CreditCardNumber,
            CurrencyCode,
            DateCreated,
            DateLastAmendment,
            Discount,
            DiscountNominal,
            ElectronicCashbookFlag,
            ElectronicCashbookType,
            EntryNumber,
            EntryReference,
            ForeignCurrencyDecimalPlaces,
            Iban,
            LineNo,
            Memo,
            NominalDepartmentCode,
            NominalProjectCode,
            PayeeCode,
            PayeeName,
            RecordStatus,
            RefComment,
            Reference2,
            RemitPrint,
            SortCode,
            SourceAccountCode,
            SourceCompanyId,
            TimeCreated,
            TimeLastAmendment,
            UniqueId,
            UserCreated,
            UserLastAmended,
            VatCode,
            VatType,
            VatValue,
        }

        #endregion
    }
}
