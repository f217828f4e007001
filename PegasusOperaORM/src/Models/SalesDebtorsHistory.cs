/*
 * Maps rows of the "shist" table to an entity whose properties each carry a column, display name
 * and, for most decimals, an allowed range, with each property paired with a hidden alias that
 * can't be used without a compile error. The three-argument constructor stores the database
 * context and can then fill default values and a new record id. CopyRecord starts a fluent
 * request: WithFields and ExceptFields narrow which Fields values are copied, and then Into writes
 * them onto an existing entity, or AsSalesDebtorsHistory builds a new one and fills it.
 * RecordStatusType converts the short status code to and from an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The Table attribute and both name methods below must all give the same table name; the
    /// instance override and the static method return the same literal.
    /// </summary>
    [Table("shist")]
    public class SalesDebtorsHistory : CoreModelClass
    {
        public override string GetTableName() { return "shist"; }
        public static string GetDatabaseTableName() { return "shist"; }

        /// <summary>
        /// Leaves every property at its CLR default: null strings and dates, zero decimals,
        /// DateTime.MinValue for the two stamps, and RecordStatus 0, which RecordStatusType reads
        /// as UnknownType.
        /// </summary>
        public SalesDebtorsHistory() { }

        /// <summary>
        /// The context is stored first, so the defaults and new id that follow are applied to an
        /// entity that already knows its context; when both flags are false the entity differs from
        /// the parameterless one only by its context.
        /// </summary>
        public SalesDebtorsHistory(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Sets fields to their default values, if they have any defaults
        /// </summary>
        public void SetDefaultValues()
        {
            // An empty string rather than null, so the account column starts with a value.
            this.SalesAccountCode = "";
            // The creation and last-modified stamps are both filled from Now(), which satisfies
            // the required markers on those two columns.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 is the code that RecordStatusType reports as Active.
            this.RecordStatus = (short)1;
        }

        /// <summary>
        /// Sets the auto-increment id field to a new record id. This call is used when we need to
        /// create a new record of this type in the database.
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId is not among the Fields values, so the id set here is never copied over by
            // CopyRecord requests.
            this.RecordId = NewId();
        }
        
        /// <summary>
        /// Nothing is copied yet; the returned request holds this entity as the source until Into
        /// or AsSalesDebtorsHistory is called.
        /// </summary>
        public SalesDebtorsHistoryCopyRecordRequest CopyRecord()
        {
            return new SalesDebtorsHistoryCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists the 18 columns a copy request can move; the creation and modified stamps, the
        /// record id and the linked sales account are not listed, so copies never take them from
        /// the source. A new copyable column needs both an entry here and a matching line in Into.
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
            AverageDebtorsDays,
            CashAmount,
            CurrentOutstandingAmount,
            DaysInPeriod,
            OrderBalance,
            OutstandingBalance,
            PeriodEndDate,
            RecordStatus,
            SalesAccountCode,
            Turnover,
            VatAmount,
        }

        public class SalesDebtorsHistoryCopyRecordRequest
        {
            private SalesDebtorsHistory ParentEntity { get; set; }
            private SalesDebtorsHistory TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is a candidate, while any entry in the
            /// exclude list removes that field even if it is also included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SalesDebtorsHistoryCopyRecordRequest(SalesDebtorsHistory entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list instead of adding to it, so a second call keeps only that
            /// call's fields; the required first parameter means the list is never empty after a
            /// call, and duplicates do no harm because Into only tests membership.
            /// </summary>
            public SalesDebtorsHistoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // ToList builds a new list, so later changes to the caller's array do not affect
                // this request, and the single field is appended after it.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                
                return this;
            }

            /// <summary>
            /// Works like WithFields but for exclusions, again replacing any earlier list rather
            /// than merging with it.
            /// </summary>
            public SalesDebtorsHistoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                
                return this;
            }
            
            /// <summary>
            /// A field is copied only when it is absent from the exclude list and the include list
            /// is empty or contains it. For example, WithFields(Age,
            /// Turnover).ExceptFields(Turnover) copies just Age, and every other property of the
            /// template keeps the value it had.
            /// </summary>
            public void Into(SalesDebtorsHistory template)
            {
                // Each line repeats the same test for one property, so the check and the
                // assignment must name the same field when lines are edited or added.
                if (!this.ExcludedFields.Contains(Fields.AdjustmentAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AdjustmentAmount))) template.AdjustmentAmount = ParentEntity.AdjustmentAmount;
                if (!this.ExcludedFields.Contains(Fields.Age) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Age))) template.Age = ParentEntity.Age;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod1))) template.AmountAgedIntoPeriod1 = ParentEntity.AmountAgedIntoPeriod1;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod2))) template.AmountAgedIntoPeriod2 = ParentEntity.AmountAgedIntoPeriod2;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod3))) template.AmountAgedIntoPeriod3 = ParentEntity.AmountAgedIntoPeriod3;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod4))) template.AmountAgedIntoPeriod4 = ParentEntity.AmountAgedIntoPeriod4;
                if (!this.ExcludedFields.Contains(Fields.AmountAgedIntoPeriod5plus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountAgedIntoPeriod5plus))) template.AmountAgedIntoPeriod5plus = ParentEntity.AmountAgedIntoPeriod5plus;
                if (!this.ExcludedFields.Contains(Fields.AverageDebtorsDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AverageDebtorsDays))) template.AverageDebtorsDays = ParentEntity.AverageDebtorsDays;
                if (!this.ExcludedFields.Contains(Fields.CashAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashAmount))) template.CashAmount = ParentEntity.CashAmount;
                if (!this.ExcludedFields.Contains(Fields.CurrentOutstandingAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrentOutstandingAmount))) template.CurrentOutstandingAmount = ParentEntity.CurrentOutstandingAmount;
                if (!this.ExcludedFields.Contains(Fields.DaysInPeriod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DaysInPeriod))) template.DaysInPeriod = ParentEntity.DaysInPeriod;
                if (!this.ExcludedFields.Contains(Fields.OrderBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OrderBalance))) template.OrderBalance = ParentEntity.OrderBalance;
                if (!this.ExcludedFields.Contains(Fields.OutstandingBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OutstandingBalance))) template.OutstandingBalance = ParentEntity.OutstandingBalance;
                // PeriodEndDate is nullable, so a source with no date clears any date the template
                // held.
                if (!this.ExcludedFields.Contains(Fields.PeriodEndDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PeriodEndDate))) template.PeriodEndDate = ParentEntity.PeriodEndDate;
                // The status code is copied as a raw number, so a deleted or transaction source
                // passes that state to the copy unless RecordStatus is excluded.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                // Only the account code string is copied; the SalesAccountsSl navigation property
                // on the template is not touched.
                if (!this.ExcludedFields.Contains(Fields.SalesAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = ParentEntity.SalesAccountCode;
                if (!this.ExcludedFields.Contains(Fields.Turnover) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Turnover))) template.Turnover = ParentEntity.Turnover;
                if (!this.ExcludedFields.Contains(Fields.VatAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatAmount))) template.VatAmount = ParentEntity.VatAmount;
            }
            
            /// <summary>
            /// With a context, the source's ParentContext is cast to CompanyDatabase, which throws
            /// if it is some other type, and the new entity comes from
            /// GetNewSalesDebtorsHistory(false, true). Without one, the parameterless constructor
            /// is used, so the result has no context, defaults or new id, and only the fields Into
            /// copies differ from CLR defaults.
            /// </summary>
            public SalesDebtorsHistory AsSalesDebtorsHistory()
            {
                var template = this.ParentEntity.ParentContext != null
                    ? ((Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewSalesDebtorsHistory(false, true)
                    : new SalesDebtorsHistory();

                this.Into(template);
                return template;
            }
        }


        #region Entity Fields

        /// <summary>
        /// The account code property is mapped to the si_account column; this code is the link used
        /// by the SalesAccountsSl navigation below.
        /// </summary>
        [Column("si_account")]
        [Display(Name = "Account")]
        public virtual string SalesAccountCode { get; set; }

        /// <summary>
        /// Obsolete with error set to true turns any use into a compile error, and NotMapped keeps
        /// the alias out of the table mapping; every underscore-named alias below follows this
        /// pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual string _si_account { get; set; }







        /// <summary>
        /// The Range attribute makes DataAnnotations validation reject values below -99 or above
        /// 999; DaysInPeriod uses the same bounds.
        /// </summary>
        [Column("si_age")]
        [Display(Name = "Age")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Age { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Age' instead.", true)]
        public virtual decimal _si_age { get; set; }







        /// <summary>
        /// The only nullable date column; a new entity leaves it null, since SetDefaultValues does
        /// not fill it.
        /// </summary>
        [Column("si_pedate")]
        [Display(Name = "Period End Date")]
        public virtual DateTime? PeriodEndDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodEndDate' instead.", true)]
        public virtual DateTime? _si_pedate { get; set; }







        [Column("si_perdays")]
        [Display(Name = "Days In Period")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DaysInPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DaysInPeriod' instead.", true)]
        public virtual decimal _si_perdays { get; set; }







        /// <summary>
        /// The money columns share one wide range, allowing down to -9999999999999 and up to
        /// 99999999999999.
        /// </summary>
        [Column("si_turn")]
        [Display(Name = "Turnover")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Turnover { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Turnover' instead.", true)]
        public virtual decimal _si_turn { get; set; }







        [Column("si_vat")]
        [Display(Name = "VAT Amount")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VatAmount' instead.", true)]
        public virtual decimal _si_vat { get; set; }







        [Column("si_cash")]
        [Display(Name = "Cash Amount")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CashAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashAmount' instead.", true)]
        public virtual decimal _si_cash { get; set; }







        [Column("si_adjamt")]
        [Display(Name = "Adjustment Amount")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdjustmentAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdjustmentAmount' instead.", true)]
        public virtual decimal _si_adjamt { get; set; }







        [Column("si_outbal")]
        [Display(Name = "Outstanding Balance")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OutstandingBalance { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OutstandingBalance' instead.", true)]
        public virtual decimal _si_outbal { get; set; }







        [Column("si_ordbal")]
        [Display(Name = "Order Balance")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrderBalance { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OrderBalance' instead.", true)]
        public virtual decimal _si_ordbal { get; set; }







        /// <summary>
        /// Average debtors days has a narrower range than the money columns, from -999999999 to
        /// 9999999999.
        /// </summary>
        [Column("si_avgdays")]
        [Display(Name = "Average Debtors Days")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AverageDebtorsDays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AverageDebtorsDays' instead.", true)]
        public virtual decimal _si_avgdays { get; set; }







        [Column("si_current")]
        [Display(Name = "Current Outstanding Amount")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrentOutstandingAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrentOutstandingAmount' instead.", true)]
        public virtual decimal _si_current { get; set; }







        [Column("si_period1")]
        [Display(Name = "Amount Aged Into Period 1")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod1' instead.", true)]
        public virtual decimal _si_period1 { get; set; }







        [Column("si_period2")]
        [Display(Name = "Amount Aged Into Period 2")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod2' instead.", true)]
        public virtual decimal _si_period2 { get; set; }







        [Column("si_period3")]
        [Display(Name = "Amount Aged Into Period 3")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod3' instead.", true)]
        public virtual decimal _si_period3 { get; set; }







        [Column("si_period4")]
        [Display(Name = "Amount Aged Into Period 4")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod4' instead.", true)]
        public virtual decimal _si_period4 { get; set; }







        [Column("si_period5")]
        [Display(Name = "Amount Aged Into Period 5+")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AmountAgedIntoPeriod5plus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountAgedIntoPeriod5plus' instead.", true)]
        public virtual decimal _si_period5 { get; set; }







        /// <summary>
        /// Marked as a required date; SetDefaultValues fills it, but the parameterless constructor
        /// leaves it at DateTime.MinValue.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }







        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }







        /// <summary>
        /// The raw status code behind RecordStatusType; SetDefaultValues sets it to 1.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }





        #endregion

        #region Mapped Properties

        /// <summary>
        /// A linked sales account object; it is not part of Fields, so copy requests never move it.
        /// </summary>
        [Display(Name = "Accounts (SL)")]
        public virtual SalesAccount SalesAccountsSl { get; set; }

        #endregion


        #region Computed Properties

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These constants give the same status codes that the setter below writes and
                // SetDefaultValues uses for Active.
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 transaction = 3;

                // Any code other than 1, 2 or 3, including the 0 of an entity built without
                // defaults, comes out as UnknownType.
                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted have cases, so assigning Transaction or UnknownType
                // leaves RecordStatus as it was.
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

        #endregion
    }








}
