/*
 * Maps rows of the abbal table onto a model whose data properties each carry a Column attribute,
 * and pairs every one with a NotMapped alias under the raw column name that is a compile error to
 * use. Construction can attach a parent CompanyDatabase context, fill defaults and assign a new
 * record id. RecordStatusType translates the raw short status to and from an enum. CopyRecord
 * starts a fluent copy: WithFields and ExceptFields narrow the Fields to copy, then Into writes
 * them onto an existing record, or AsCashbookEcbBankBalance builds a new one, through the parent
 * context when one is set.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The Table attribute, GetTableName and GetDatabaseTableName all carry the same literal, so
    /// renaming the table means changing all three together.
    /// </summary>
    [Table(@"abbal")]
    public class CashbookEcbBankBalance : CoreModelClass
    {
        public override string GetTableName() => @"abbal";
        /// <summary>
        /// Static twin of GetTableName, for callers that need the table name without an instance.
        /// </summary>
        public static string GetDatabaseTableName() => @"abbal";

        /// <summary>
        /// Leaves every property at its CLR default: strings null, decimals 0, dates unset and
        /// RecordStatus 0, which RecordStatusType reports as UnknownType. ParentContext also stays
        /// unset, so AsCashbookEcbBankBalance on such a record builds its copy with a plain
        /// constructor.
        /// </summary>
        public CashbookEcbBankBalance()
        {
        }

        /// <summary>
        /// The context is stored before either optional step runs. The two flags are independent,
        /// so (false, true) gives a record with a fresh id but no defaults, matching the flags
        /// AsCashbookEcbBankBalance passes to GetNewCashbookEcbBankBalance.
        /// </summary>
        public CashbookEcbBankBalance(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues == true) this.SetDefaultValues();
            if (setRecordNewId == true) this.SetNewRecordId();
        }

        /// <summary>
        /// Sets all six string columns to empty and stamps both record dates, but leaves
        /// DateOfBalanceUpdate and every decimal as they are. On a new instance the decimals are
        /// therefore 0; on a loaded record they keep their values while the strings and creation
        /// date are overwritten. RecordStatus 1 reads back as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            this.BankAccountCode = @"";
            this.CostCentreCode = @"";
            this.TimeOfBalanceUpdate = @"";
            this.TextTimeOfUpdate = @"";
            this.CurrencyCode = @"";
            this.UserId = @"";
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Replaces RecordId with whatever the base NewId returns, so calling it again on the same
        /// record gives it a different id.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Only binds this record as the source; nothing is copied until Into or
        /// AsCashbookEcbBankBalance is called on the returned request.
        /// </summary>
        public CashbookEcbBankBalanceCopyRecordRequest CopyRecord()
        {
            return new CashbookEcbBankBalanceCopyRecordRequest(this);
        }

        [Column(@"ab_acnt")]
        [Display(Name = @"Bank Account")]
        public virtual string BankAccountCode { get; set; }
        /// <summary>
        /// Every alias of this form is NotMapped, so it has no column, and Obsolete with error set
        /// to true turns any use of it into a compile error that points to the mapped property.
        /// </summary>
        [NotMapped]
        [Obsolete(@"Use property 'BankAccountCode' instead.", true)]
        public virtual string _ab_acnt { get; set; }

        [Column(@"ab_cntr")]
        [Display(Name = @"Cost Centre")]
        public virtual string CostCentreCode { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'CostCentreCode' instead.", true)]
        public virtual string _ab_cntr { get; set; }

        /// <summary>
        /// The only nullable column; SetDefaultValues leaves it null, so a new record has no
        /// balance update date until one is set.
        /// </summary>
        [Column(@"ab_dldate")]
        [Display(Name = @"Date of Bal. Update")]
        public virtual DateTime? DateOfBalanceUpdate { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'DateOfBalanceUpdate' instead.", true)]
        public virtual DateTime? _ab_dldate { get; set; }

        /// <summary>
        /// The update time is held as a string, not as part of DateOfBalanceUpdate, and defaults to
        /// empty.
        /// </summary>
        [Column(@"ab_dltime")]
        [Display(Name = @"Time of Bal. Update")]
        public virtual string TimeOfBalanceUpdate { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'TimeOfBalanceUpdate' instead.", true)]
        public virtual string _ab_dltime { get; set; }

        [Column(@"ab_timetxt")]
        [Display(Name = @"Text Time of Update")]
        public virtual string TextTimeOfUpdate { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'TextTimeOfUpdate' instead.", true)]
        public virtual string _ab_timetxt { get; set; }

        /// <summary>
        /// The Range bounds are checked only when data annotations validation runs, not by the
        /// setter. For example, 1000000000000 can be assigned but fails validation against the
        /// upper bound 999999999999.
        /// </summary>
        [Column(@"ab_statbal")]
        [Display(Name = @"Statement Balance")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal StatementBalance { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'StatementBalance' instead.", true)]
        public virtual decimal _ab_statbal { get; set; }

        [Column(@"ab_clrbal")]
        [Display(Name = @"Cleared Balance")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal ClearedBalance { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'ClearedBalance' instead.", true)]
        public virtual decimal _ab_clrbal { get; set; }

        [Column(@"ab_1dcbal")]
        [Display(Name = @"1 Day Cleared Bal.")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal OneDayClearedBalance { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'OneDayClearedBalance' instead.", true)]
        public virtual decimal _ab_1dcbal { get; set; }

        [Column(@"ab_2dcbal")]
        [Display(Name = @"2 Day Cleared Bal.")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal TwoDayClearedBalance { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'TwoDayClearedBalance' instead.", true)]
        public virtual decimal _ab_2dcbal { get; set; }

        /// <summary>
        /// Counts are held as decimal with a narrower range of -9999 to 99999. Range checks only
        /// the bounds, so a fractional value such as 2.5 also passes.
        /// </summary>
        [Column(@"ab_credits")]
        [Display(Name = @"No. of Credits")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal NumberOfCredits { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'NumberOfCredits' instead.", true)]
        public virtual decimal _ab_credits { get; set; }

        [Column(@"ab_debits")]
        [Display(Name = @"No. of Debits")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal NumberOfDebits { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'NumberOfDebits' instead.", true)]
        public virtual decimal _ab_debits { get; set; }

        [Column(@"ab_creval")]
        [Display(Name = @"Credit Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal CreditValue { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'CreditValue' instead.", true)]
        public virtual decimal _ab_creval { get; set; }

        [Column(@"ab_debval")]
        [Display(Name = @"Debit Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal DebitValue { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'DebitValue' instead.", true)]
        public virtual decimal _ab_debval { get; set; }

        [Column(@"ab_ccval")]
        [Display(Name = @"Cleared Credit Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal ClearedCreditValue { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'ClearedCreditValue' instead.", true)]
        public virtual decimal _ab_ccval { get; set; }

        [Column(@"ab_ucval")]
        [Display(Name = @"Uncleared Credit Val")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal UnclearedCreditValue { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'UnclearedCreditValue' instead.", true)]
        public virtual decimal _ab_ucval { get; set; }

        /// <summary>
        /// Shares the same validation range as the other balance and value columns.
        /// </summary>
        [Column(@"ab_curbal")]
        [Display(Name = @"Current CB Balance")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal CurrentCashbookBalance { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'CurrentCashbookBalance' instead.", true)]
        public virtual decimal _ab_curbal { get; set; }

        [Column(@"ab_recbal")]
        [Display(Name = @"Reconc. CB Balance")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal ReconcCashbookBalance { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'ReconcCashbookBalance' instead.", true)]
        public virtual decimal _ab_recbal { get; set; }

        /// <summary>
        /// Defaults to empty in SetDefaultValues like the other string codes.
        /// </summary>
        [Column(@"ab_fcurr")]
        [Display(Name = @"Currency Code")]
        public virtual string CurrencyCode { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'CurrencyCode' instead.", true)]
        public virtual string _ab_fcurr { get; set; }

        [Column(@"ab_user")]
        [Display(Name = @"User ID")]
        public virtual string UserId { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'UserId' instead.", true)]
        public virtual string _ab_user { get; set; }

        /// <summary>
        /// Required by OperaRequired as a date; SetDefaultValues fills it and the next column from
        /// Now(), but a record built without defaults holds default(DateTime) here.
        /// </summary>
        [Column(@"datecreated")]
        [Display(Name = @"Date created")]
        [OperaRequired(ErrorMessage = @"Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column(@"datemodified")]
        [Display(Name = @"Date modified")]
        [OperaRequired(ErrorMessage = @"Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Raw status code; RecordStatusType recognises 1, 2 and 3 and treats every other value as
        /// unknown.
        /// </summary>
        [Column(@"state")]
        [Display(Name = @"State")]
        [OperaRequired(ErrorMessage = @"State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete(@"Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Has no column of its own; its value is derived entirely from RecordStatus, so it needs
        /// no separate storage or copy step.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short statusValueActive = 1;
                const short statusValueDeleted = 2;
                const short statusValueTransaction = 3;

                // 1 maps to Active, 2 to Deleted, 3 to Transaction, and anything else, including
                // the 0 of an uninitialised record, to UnknownType.
                if (this.RecordStatus == statusValueActive) return RecordStatusTypes.Active;
                else if (this.RecordStatus == statusValueDeleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == statusValueTransaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a code. Assigning Transaction or UnknownType
                // leaves RecordStatus unchanged, so a read after such a set returns the status
                // that was already there.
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
        /// Collects the copy options for one source record; the two lists are read only when Into
        /// runs, so their order of setting does not matter.
        /// </summary>
        public class CashbookEcbBankBalanceCopyRecordRequest
        {
            CashbookEcbBankBalance ParentEntity { get; set; }
            CashbookEcbBankBalance TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is eligible, and the exclude list is checked
            /// first, so a field present in both lists is not copied.
            /// </summary>
            private System.Collections.Generic.List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            private System.Collections.Generic.List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();

            public CashbookEcbBankBalanceCopyRecordRequest(CashbookEcbBankBalance entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of extending it, with the required first
            /// field appended after the rest. WithFields(A).WithFields(B) therefore copies only B;
            /// repeated fields are harmless because the list is only tested with Contains.
            /// </summary>
            public CashbookEcbBankBalanceCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces, not extends: ExceptFields(A).ExceptFields(B) excludes only B, so A is
            /// copied again.
            /// </summary>
            public CashbookEcbBankBalanceCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each line copies one property when it is not excluded and either no include list was
            /// given or the list names it. Example: WithFields(StatementBalance,
            /// ClearedBalance).ExceptFields(ClearedBalance) copies StatementBalance alone.
            /// RecordId, both record dates and ParentContext are not in Fields, so the target
            /// always keeps its own id and timestamps.
            /// </summary>
            public void Into(CashbookEcbBankBalance template)
            {
                // Strings are assigned by reference, which is enough because they cannot be
                // changed in place.
                if (!this.ExcludedFields.Contains(Fields.BankAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BankAccountCode))) template.BankAccountCode = this.ParentEntity.BankAccountCode;
                if (!this.ExcludedFields.Contains(Fields.ClearedBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ClearedBalance))) template.ClearedBalance = this.ParentEntity.ClearedBalance;
                if (!this.ExcludedFields.Contains(Fields.ClearedCreditValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ClearedCreditValue))) template.ClearedCreditValue = this.ParentEntity.ClearedCreditValue;
                if (!this.ExcludedFields.Contains(Fields.CostCentreCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = this.ParentEntity.CostCentreCode;
                if (!this.ExcludedFields.Contains(Fields.CreditValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreditValue))) template.CreditValue = this.ParentEntity.CreditValue;
                if (!this.ExcludedFields.Contains(Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = this.ParentEntity.CurrencyCode;
                if (!this.ExcludedFields.Contains(Fields.CurrentCashbookBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrentCashbookBalance))) template.CurrentCashbookBalance = this.ParentEntity.CurrentCashbookBalance;
                if (!this.ExcludedFields.Contains(Fields.DateOfBalanceUpdate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateOfBalanceUpdate))) template.DateOfBalanceUpdate = this.ParentEntity.DateOfBalanceUpdate;
                if (!this.ExcludedFields.Contains(Fields.DebitValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DebitValue))) template.DebitValue = this.ParentEntity.DebitValue;
                if (!this.ExcludedFields.Contains(Fields.NumberOfCredits) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NumberOfCredits))) template.NumberOfCredits = this.ParentEntity.NumberOfCredits;
                if (!this.ExcludedFields.Contains(Fields.NumberOfDebits) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NumberOfDebits))) template.NumberOfDebits = this.ParentEntity.NumberOfDebits;
                if (!this.ExcludedFields.Contains(Fields.OneDayClearedBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OneDayClearedBalance))) template.OneDayClearedBalance = this.ParentEntity.OneDayClearedBalance;
                if (!this.ExcludedFields.Contains(Fields.ReconcCashbookBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReconcCashbookBalance))) template.ReconcCashbookBalance = this.ParentEntity.ReconcCashbookBalance;
                // RecordStatus is copied like any other field, so a Deleted source gives a Deleted
                // target unless this field is excluded.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.StatementBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StatementBalance))) template.StatementBalance = this.ParentEntity.StatementBalance;
                if (!this.ExcludedFields.Contains(Fields.TextTimeOfUpdate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TextTimeOfUpdate))) template.TextTimeOfUpdate = this.ParentEntity.TextTimeOfUpdate;
                if (!this.ExcludedFields.Contains(Fields.TimeOfBalanceUpdate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeOfBalanceUpdate))) template.TimeOfBalanceUpdate = this.ParentEntity.TimeOfBalanceUpdate;
                if (!this.ExcludedFields.Contains(Fields.TwoDayClearedBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TwoDayClearedBalance))) template.TwoDayClearedBalance = this.ParentEntity.TwoDayClearedBalance;
                if (!this.ExcludedFields.Contains(Fields.UnclearedCreditValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UnclearedCreditValue))) template.UnclearedCreditValue = this.ParentEntity.UnclearedCreditValue;
                if (!this.ExcludedFields.Contains(Fields.UserId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserId))) template.UserId = this.ParentEntity.UserId;
            }

            /// <summary>
            /// With a context, the new record comes from the context with a new id and the flag
            /// asking for no defaults; without one it is a bare instance with no id and null
            /// strings. Into then overlays only the chosen fields, so fields left out keep what the
            /// new instance started with.
            /// </summary>
            public CashbookEcbBankBalance AsCashbookEcbBankBalance()
            {
                CashbookEcbBankBalance template;
                // The explicit cast throws InvalidCastException if ParentContext holds some other
                // type of context.
                if (this.ParentEntity.ParentContext != null) template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewCashbookEcbBankBalance(false, true);
                else template = new CashbookEcbBankBalance();

                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Lists the 20 properties that Into can copy. A new column becomes copyable only once it
        /// has both a member here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            BankAccountCode,
            ClearedBalance,
            ClearedCreditValue,
            CostCentreCode,
            CreditValue,
            CurrencyCode,
            CurrentCashbookBalance,
            DateOfBalanceUpdate,
            DebitValue,
            NumberOfCredits,
            NumberOfDebits,
            OneDayClearedBalance,
            ReconcCashbookBalance,
            RecordStatus,
            StatementBalance,
            TextTimeOfUpdate,
            TimeOfBalanceUpdate,
            TwoDayClearedBalance,
            UnclearedCreditValue,
            UserId,
        }
    }
}
