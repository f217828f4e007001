/*
 * Maps one row of the "phist" table to an entity that holds purchase ledger history figures for an
 * account: aging buckets, balances, turnover, period data and record metadata. The constructors
 * can attach a parent context, fill defaults and assign a new record id. Every column property has
 * a NotMapped, compile-error-obsolete twin named after the raw column. CopyRecord hands back a
 * nested builder that picks fields with WithFields and ExceptFields, then copies them into an
 * existing record through Into or into a newly made one through AsPurchaseCreditorsHistory.
 * RecordStatusType converts between the stored short status and the RecordStatusTypes enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;

using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the literal returned by both GetTableName and
    /// GetDatabaseTableName, so a rename has to touch all three.
    /// </summary>
    [Table("phist")]
    public class PurchaseCreditorsHistory : CoreModelClass
    {

        /// <summary>
        /// Instance override for CoreModelClass callers; it returns the same literal as the static
        /// method below.
        /// </summary>
        public override string GetTableName()
        {
            return "phist";
        }

        /// <summary>
        /// Static twin of GetTableName, for callers that need the table name without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "phist";
        }

        /// <summary>
        /// Leaves ParentContext unset and every property at its type default: null account code,
        /// zero decimals, null period end date and DateTime.MinValue for the two required dates.
        /// AsPurchaseCreditorsHistory falls back to this when the source record has no context.
        /// </summary>
        public PurchaseCreditorsHistory()
        {

        }

        /// <summary>
        /// The context is stored first, then defaults are applied, then the id is set. Either flag
        /// can be false, so a caller may get a record with a context but no defaults or no id.
        /// </summary>
        public PurchaseCreditorsHistory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
            {
                this.SetDefaultValues();
            }
            if (setRecordNewId)
            {
                this.SetNewRecordId();
            }
        }

        /// <summary>
        /// Sets the account code to an empty string rather than null and takes both timestamps from
        /// the base class's Now. Now is called twice, so the two dates are not guaranteed to be
        /// equal. Status 1 reads back as Active through RecordStatusType. Numeric columns and the
        /// period end date are left as they are.
        /// </summary>
        public void SetDefaultValues()
        {
            this.PurchaseAccountCode = string.Empty;
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// RecordId is declared in the base class. This overwrites any existing id with a fresh
        /// value from NewId, so calling it on a loaded record changes its identity.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Only binds this record as the copy source. Nothing is copied until Into or
        /// AsPurchaseCreditorsHistory is called on the returned builder, so changes made to this
        /// record before that call are included.
        /// </summary>
        public PurchaseCreditorsHistoryCopyRecordRequest CopyRecord()
        {
            return new PurchaseCreditorsHistoryCopyRecordRequest(this);
        }


        /// <summary>
        /// Column _pi_account, Database type is NChar/char
        /// </summary>
        [Column("pi_account")]
        [Display(Name = "Account")]
        public virtual string PurchaseAccountCode { get; set; }

        /// <summary>
        /// Passing true to Obsolete makes any use of the raw column name a compile error. NotMapped
        /// stops Entity Framework from treating this property as a second column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _pi_account { get; set; }

        /// <summary>
        /// Column _pi_age, Database type is Decimal
        /// </summary>
        [Column("pi_age")]
        [Display(Name = "Age")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Age { get; set; }

        /// <summary>
        /// The Range above allows -99 through 999 for Age. It is checked only by data-annotation
        /// validation; the auto-property setter itself accepts any decimal.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Age' instead.", true)]
        public virtual decimal _pi_age { get; set; }

        /// <summary>
        /// Column _pi_pedate, Database type is DateTime
        /// </summary>
        [Column("pi_pedate")]
        [Display(Name = "Period End Date")]
        public virtual DateTime? PeriodEndDate { get; set; }

        /// <summary>
        /// PeriodEndDate is the only nullable date and carries no OperaRequired check, so it can
        /// stay null after SetDefaultValues and a copy can carry that null across.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PeriodEndDate' instead.", true)]
        public virtual DateTime? _pi_pedate { get; set; }

        /// <summary>
        /// Column _pi_perdays, Database type is Decimal
        /// </summary>
        [Column("pi_perdays")]
        [Display(Name = "Days In Period")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DaysInPeriod { get; set; }

        /// <summary>
        /// DaysInPeriod uses the same -99 to 999 range as Age.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DaysInPeriod' instead.", true)]
        public virtual decimal _pi_perdays { get; set; }

        /// <summary>
        /// Column _pi_turn, Database type is Decimal
        /// </summary>
        [Column("pi_turn")]
        [Display(Name = "Turnover")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Turnover { get; set; }

        /// <summary>
        /// The money columns allow down to thirteen nines negative but up to fourteen nines
        /// positive, so the bounds are not symmetric around zero.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Turnover' instead.", true)]
        public virtual decimal _pi_turn { get; set; }

        /// <summary>
        /// Column _pi_vat, Database type is Decimal
        /// </summary>
        [Column("pi_vat")]
        [Display(Name = "VAT Amount")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VatAmount' instead.", true)]
        public virtual decimal _pi_vat { get; set; }

        /// <summary>
        /// Column _pi_cash, Database type is Decimal
        /// </summary>
        [Column("pi_cash")]
        [Display(Name = "Cash Amount")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CashAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashAmount' instead.", true)]
        public virtual decimal _pi_cash { get; set; }

        /// <summary>
        /// Column _pi_adjamt, Database type is Decimal
        /// </summary>
        [Column("pi_adjamt")]
        [Display(Name = "Adjustment Amount")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdjustmentAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdjustmentAmount' instead.", true)]
        public virtual decimal _pi_adjamt { get; set; }

        /// <summary>
        /// Column _pi_outbal, Database type is Decimal
        /// </summary>
        [Column("pi_outbal")]
        [Display(Name = "Outstanding Balance")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OutstandingBalance { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OutstandingBalance' instead.", true)]
        public virtual decimal _pi_outbal { get; set; }

        /// <summary>
        /// Column _pi_ordbal, Database type is Decimal
        /// </summary>
        [Column("pi_ordbal")]
        [Display(Name = "Order Balance")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrderBalance { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OrderBalance' instead.", true)]
        public virtual decimal _pi_ordbal { get; set; }

        /// <summary>
        /// Column _pi_avgdays, Database type is Decimal
        /// </summary>
        [Column("pi_avgdays")]
        [Display(Name = "Average Creditors Days")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AverageCreditorsDays { get; set; }

        /// <summary>
        /// AverageCreditorsDays has a narrower range than the money columns: nine nines negative
        /// and ten nines positive.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AverageCreditorsDays' instead.", true)]
        public virtual decimal _pi_avgdays { get; set; }

        /// <summary>
        /// Column _pi_current, Database type is Decimal
        /// </summary>
        [Column("pi_current")]
        [Display(Name = "Current Outstanding Amount")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrentOutstandingAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrentOutstandingAmount' instead.", true)]
        public virtual decimal _pi_current { get; set; }

        /// <summary>
        /// Column _pi_period1, Database type is Decimal
        /// </summary>
        [Column("pi_period1")]
        [Display(Name = "Amount Aged Into Period 1")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod1' instead.", true)]
        public virtual decimal _pi_period1 { get; set; }

        /// <summary>
        /// Column _pi_period2, Database type is Decimal
        /// </summary>
        [Column("pi_period2")]
        [Display(Name = "Amount Aged Into Period 2")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod2' instead.", true)]
        public virtual decimal _pi_period2 { get; set; }

        /// <summary>
        /// Column _pi_period3, Database type is Decimal
        /// </summary>
        [Column("pi_period3")]
        [Display(Name = "Amount Aged Into Period 3")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod3' instead.", true)]
        public virtual decimal _pi_period3 { get; set; }

        /// <summary>
        /// Column _pi_period4, Database type is Decimal
        /// </summary>
        [Column("pi_period4")]
        [Display(Name = "Amount Aged Into Period 4")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod4' instead.", true)]
        public virtual decimal _pi_period4 { get; set; }

        /// <summary>
        /// Column _pi_period5, Database type is Decimal
        /// </summary>
        [Column("pi_period5")]
        [Display(Name = "Amount Aged Into Period 5+")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod5plus { get; set; }

        /// <summary>
        /// The column is pi_period5, but the property is named AmountAgedIntoPeriod5plus. The
        /// Fields member follows the property name, not the column name.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod5plus' instead.", true)]
        public virtual decimal _pi_period5 { get; set; }

        /// <summary>
        /// Column _datecreated, Database type is DateTime, Nullable is False
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// RecordCreationDate is a non-nullable DateTime, so OperaRequired with DateType is what
        /// rejects an unset value. SetDefaultValues fills it, while the parameterless constructor
        /// leaves it at DateTime.MinValue.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Column _datemodified, Database type is DateTime, Nullable is False
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordLastModifiedDate is set only by SetDefaultValues in this class. CopyRecord never
        /// copies it, because Fields has no member for it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Column _state, Database type is SmallInt, Nullable is False
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// RecordStatus is the stored short behind RecordStatusType: 1 is active, 2 is deleted and
        /// 3 is a transaction.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }



        /// <summary>
        /// Navigation to the related purchase account. Being virtual lets Entity Framework proxies
        /// load it lazily. It has no Fields member, so copying never transfers it.
        /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccountsPl { get; set; }


        /// <summary>
        /// Computed from RecordStatus on every read and not stored, so it needs no column and
        /// cannot be used in database-side filters as a column.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Any stored value other than 1, 2 or 3, such as 0, falls through to UnknownType.
                const short deleted = 2;
                const short normal = 1;
                const short transaction = 3;

                if (this.RecordStatus == normal)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change the stored value. Assigning Transaction or
            // UnknownType leaves RecordStatus as it was, so setting Transaction on a record with
            // status 1 still reads back as Active.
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
        /// Lists the columns the copy builder can transfer, in alphabetical order. RecordId, both
        /// timestamps and the navigation property are absent, so they are never copied. A new
        /// column must be added here and also get its own branch in Into.
        /// </summary>
        public enum Fields
        {
            AdjustmentAmount,
            Age,
            AmountAgedIntoPeriod1,
            AmountAgedIntoPeriod2,
            AmountAgedIntoPeriod3,
            AmountAgedIntoPeriod4,
            AmountAgedIntoPeriod5plus,
            AverageCreditorsDays,
            CashAmount,
            CurrentOutstandingAmount,
            DaysInPeriod,
            OrderBalance,
            OutstandingBalance,
            PeriodEndDate,
            PurchaseAccountCode,
            RecordStatus,
            Turnover,
            VatAmount
        }
        /// <summary>
        /// A builder that is configured once and then applied. It keeps a reference to the source
        /// entity rather than a snapshot of its values.
        /// </summary>
        public class PurchaseCreditorsHistoryCopyRecordRequest
        {
            /// <summary>
            /// The source record whose values are read when Into runs.
            /// </summary>
            private PurchaseCreditorsHistory ParentEntity { get; set; }
            private PurchaseCreditorsHistory TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is eligible. The exclude list starts empty,
            /// so by default every Fields member is copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PurchaseCreditorsHistoryCopyRecordRequest(PurchaseCreditorsHistory entity)
            {
                this.ParentEntity = entity;
            }
            /// <summary>
            /// Replaces any earlier include list instead of adding to it, so a second call discards
            /// the first. The required first argument ensures the list is never empty after this
            /// call. For example, WithFields(Age, Turnover) stores [Turnover, Age]; order and
            /// duplicates do not matter because only Contains is checked.
            /// </summary>
            public PurchaseCreditorsHistoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Works the same way as WithFields, but for the exclusion list. A field named in both
            /// lists is skipped, because the exclusion check comes first in every branch of Into.
            /// </summary>
            public PurchaseCreditorsHistoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Each field is copied when it is not excluded and the include list is either empty or
            /// contains it. For example, WithFields(Age, Turnover).ExceptFields(Turnover) copies
            /// only Age. Fields that are not copied keep the target's own values, and the target is
            /// changed in place.
            /// </summary>
            public void Into(PurchaseCreditorsHistory template)
            {

                if (!this.ExcludedFields.Contains(Fields.AdjustmentAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AdjustmentAmount)))
                    template.AdjustmentAmount = this.ParentEntity.AdjustmentAmount;
                if (!this.ExcludedFields.Contains(Fields.Age) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Age)))
                    template.Age = this.ParentEntity.Age;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod1)))
                    template.AmountAgedIntoPeriod1 = this.ParentEntity.AmountAgedIntoPeriod1;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod2)))
                    template.AmountAgedIntoPeriod2 = this.ParentEntity.AmountAgedIntoPeriod2;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod3)))
                    template.AmountAgedIntoPeriod3 = this.ParentEntity.AmountAgedIntoPeriod3;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod4)))
                    template.AmountAgedIntoPeriod4 = this.ParentEntity.AmountAgedIntoPeriod4;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod5plus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod5plus)))
                    template.AmountAgedIntoPeriod5plus = this.ParentEntity.AmountAgedIntoPeriod5plus;
                if (!this.ExcludedFields.Contains(Fields.AverageCreditorsDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AverageCreditorsDays)))
                    template.AverageCreditorsDays = this.ParentEntity.AverageCreditorsDays;
                if (!this.ExcludedFields.Contains(Fields.CashAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashAmount)))
                    template.CashAmount = this.ParentEntity.CashAmount;
                if (!this.ExcludedFields.Contains(Fields.CurrentOutstandingAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrentOutstandingAmount)))
                    template.CurrentOutstandingAmount = this.ParentEntity.CurrentOutstandingAmount;
                if (!this.ExcludedFields.Contains(Fields.DaysInPeriod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DaysInPeriod)))
                    template.DaysInPeriod = this.ParentEntity.DaysInPeriod;
                if (!this.ExcludedFields.Contains(Fields.OrderBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OrderBalance)))
                    template.OrderBalance = this.ParentEntity.OrderBalance;
                if (!this.ExcludedFields.Contains(Fields.OutstandingBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OutstandingBalance)))
                    template.OutstandingBalance = this.ParentEntity.OutstandingBalance;
                if (!this.ExcludedFields.Contains(Fields.PeriodEndDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PeriodEndDate)))
                    template.PeriodEndDate = this.ParentEntity.PeriodEndDate;
                if (!this.ExcludedFields.Contains(Fields.PurchaseAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PurchaseAccountCode)))
                    template.PurchaseAccountCode = this.ParentEntity.PurchaseAccountCode;
                // Copies the raw short, so statuses such as 3 or unknown values come across
                // unchanged, even though the RecordStatusType setter could not produce them.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.Turnover) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Turnover)))
                    template.Turnover = this.ParentEntity.Turnover;
                if (!this.ExcludedFields.Contains(Fields.VatAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatAmount)))
                    template.VatAmount = this.ParentEntity.VatAmount;
            }

            /// <summary>
            /// If the source has a context, a new record is obtained from CompanyDatabase with
            /// false and true as arguments. The explicit cast throws InvalidCastException if
            /// ParentContext is some other type. Without a context, the plain constructor is used,
            /// giving no defaults, no new id and no context.
            /// </summary>
            public PurchaseCreditorsHistory AsPurchaseCreditorsHistory()
            {
                PurchaseCreditorsHistory template;
                if (this.ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPurchaseCreditorsHistory(false, true);
                else
                    template = new PurchaseCreditorsHistory();
                // The copy runs after creation, so the selected fields overwrite whatever the
                // factory or constructor put into the new record.
                this.Into(template);
                return template;
            }
        }
    }
}
