/*
 * Maps one row of the nhead table to a pre-journal header entity. Its columns cover reference,
 * narrative, dates, recurrence settings, debit and credit totals in base and foreign currency, and
 * record state. The constructors can fill defaults and a new id through base-class helpers, and
 * they keep the company database in ParentContext so that copies can later be created through it.
 * CopyRecord starts a fluent request: WithFields and ExceptFields narrow which Fields members are
 * copied, then Into writes them onto an existing header or AsNominalPreJrlHeader builds a new one.
 * Computed properties turn the numeric RecordStatus and the one-letter Frequency code into enums
 * and display text.
 */
using System;
using System.Diagnostics;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>Pre-Journal Header Record</summary>
    [Table("nhead")]
    [DebuggerDisplay("NominalPreJrlHeader [ReferenceCode={ReferenceCode}, Narrative={Narrative}]")]
    public class NominalPreJrlHeader : CoreModelClass
    {
        #region Table Name Methods
        /// <summary>
        /// Instance form of the table name. It returns the same text as the Table attribute and
        /// GetDatabaseTableName, so all three must change together if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "nhead";
        }

        /// <summary>
        /// Static form of the same table name, usable without an instance; keep it equal to
        /// GetTableName.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "nhead";
        }
        #endregion

        #region Class Constructor
        /// <summary>
        /// Leaves every property at its type default: strings null, decimals zero, booleans false,
        /// non-nullable dates at DateTime.MinValue and RecordStatus 0. Set Frequency before reading
        /// FrequencyEnum or FrequencyDisplayText on such an instance, since both call Trim on it.
        /// </summary>
        public NominalPreJrlHeader()
        {
            // Default Constructor
        }

        /// <summary>
        /// The context is stored before the helpers run, so they see it. Passing false for both
        /// flags gives the same blank state as the default constructor except that ParentContext is
        /// set, which AsNominalPreJrlHeader needs to create copies through the database.
        /// </summary>
        public NominalPreJrlHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Set Parent Database Context (Company)
            ParentContext = parentContext;

            // Use Object Initializers
            if (setDefaultValues) SetDefaultValues();
            // Each step is independent; with setRecordNewId false, RecordId keeps whatever the
            // base class gives it.
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Only the text columns and the audit fields are set. Numeric totals and flags stay at
        /// zero and false, and nullable dates such as Date and LastPosted stay null. Blanking the
        /// strings lets the Frequency-based properties read without a null Trim.
        /// </summary>
        public void SetDefaultValues()
        {
            // Set Object Default Values
            ReferenceCode = string.Empty;
            InputBy = string.Empty;
            Narrative = string.Empty;
            // An empty Frequency reads back as NonRepeating in FrequencyEnum and as
            // "~Non-Repeating" in FrequencyDisplayText.
            Frequency = string.Empty;
            JournalMemo = string.Empty;
            CurrencyCode = string.Empty;
            // The two timestamps come from separate calls to the base-class Now helper.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reports as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any existing RecordId, so calling it on a loaded record gives that object a
        /// different id.
        /// </summary>
        public void SetNewRecordId()
        {
            // Allocate New ID
            RecordId = NewId();
        }
        #endregion

        #region Extended Methods - Copy Record

        /// <summary>
        /// Only creates the request; nothing is copied until Into or AsNominalPreJrlHeader runs.
        /// The request keeps a reference to this header, so values are read at that later call, not
        /// now.
        /// </summary>
        public NominalPreJrlHeaderCopyRecordRequest CopyRecord()
        {
            return new NominalPreJrlHeaderCopyRecordRequest(this);
        }

        /// <summary>
        /// Fluent copy request bound to one source header. Both field lists start empty, which
        /// means every member of Fields is copied.
        /// </summary>
        public class NominalPreJrlHeaderCopyRecordRequest
        {
            #region Class Properties
            /// <summary>
            /// Source of every value Into copies; set once by the constructor.
            /// </summary>
            private NominalPreJrlHeader ParentEntity { get; set; }
            private NominalPreJrlHeader TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means no restriction. Once it is non-empty, only the fields listed
            /// here pass the include test in Into.
            /// </summary>
            private List<NominalPreJrlHeader.Fields> IncludedFields { get; set; } = new List<NominalPreJrlHeader.Fields>();
            /// <summary>
            /// Any field listed here is skipped in Into, even when it is also in IncludedFields.
            /// </summary>
            private List<NominalPreJrlHeader.Fields> ExcludedFields { get; set; } = new List<NominalPreJrlHeader.Fields>();
            #endregion

            #region Constructors
            public NominalPreJrlHeaderCopyRecordRequest(NominalPreJrlHeader entity)
            {
                // The request reads from this entity only when Into runs.
                ParentEntity = entity;
            }
            #endregion

            #region Include/Exclude Methods
            /// <summary>
            /// Replaces any earlier include list rather than extending it, so chaining WithFields
            /// twice keeps only the second call's fields. The first parameter forces at least one
            /// field; duplicates do no harm because Into only tests membership.
            /// </summary>
            public NominalPreJrlHeaderCopyRecordRequest WithFields(NominalPreJrlHeader.Fields field, params NominalPreJrlHeader.Fields[] fields)
            {
                // The params array becomes a new list and the required field is appended; order
                // has no effect on Into.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                // Returning the same request lets ExceptFields, Into or AsNominalPreJrlHeader be
                // chained.
                return this;
            }

            /// <summary>
            /// Same replacement rule as WithFields: a second call discards the first exclusion
            /// list.
            /// </summary>
            public NominalPreJrlHeaderCopyRecordRequest ExceptFields(NominalPreJrlHeader.Fields field, params NominalPreJrlHeader.Fields[] fields)
            {
                // With no extra arguments the params array is empty, so the list holds just the
                // one required field.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }
            #endregion

            #region Copy To Record
            /// <summary>
            /// Copies each Fields member from ParentEntity onto template when it is not excluded
            /// and either no include list was given or the field is listed. Example:
            /// WithFields(Date, Narrative).ExceptFields(Narrative) copies only Date, and
            /// ExceptFields(JournalNumber) alone copies the other 27 fields. Unselected fields keep
            /// the target's current values. RecordId, ParentContext, both timestamps and
            /// NominalPreJournals are not in Fields, so they are never copied.
            /// </summary>
            public void Into(NominalPreJrlHeader template)
            {
                // Every block below repeats this test for its own Fields member. A new column
                // needs both a Fields member and a matching block here, or it is never copied.
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.CreditTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.CreditTotal)))
                    template.CreditTotal = ParentEntity.CreditTotal;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.CurrencyCode)))
                    template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.Date)))
                    template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.Days) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.Days)))
                    template.Days = ParentEntity.Days;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.DebitTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.DebitTotal)))
                    template.DebitTotal = ParentEntity.DebitTotal;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.ExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.ExchangeRate)))
                    template.ExchangeRate = ParentEntity.ExchangeRate;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.ForeignCreditTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.ForeignCreditTotal)))
                    template.ForeignCreditTotal = ParentEntity.ForeignCreditTotal;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.ForeignCurrencyDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.ForeignCurrencyDecimals)))
                    template.ForeignCurrencyDecimals = ParentEntity.ForeignCurrencyDecimals;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.ForeignCurrencyMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.ForeignCurrencyMultiply)))
                    template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.ForeignDebitTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.ForeignDebitTotal)))
                    template.ForeignDebitTotal = ParentEntity.ForeignDebitTotal;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.Frequency) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.Frequency)))
                    template.Frequency = ParentEntity.Frequency;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.InputBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.InputBy)))
                    template.InputBy = ParentEntity.InputBy;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.JournalMemo) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.JournalMemo)))
                    template.JournalMemo = ParentEntity.JournalMemo;
                // A plain copy carries the source's JournalNumber unchanged unless JournalNumber
                // is excluded.
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.JournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.JournalNumber)))
                    template.JournalNumber = ParentEntity.JournalNumber;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.LastPosted) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.LastPosted)))
                    template.LastPosted = ParentEntity.LastPosted;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.LastPostingPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.LastPostingPeriod)))
                    template.LastPostingPeriod = ParentEntity.LastPostingPeriod;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.LastPostingYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.LastPostingYear)))
                    template.LastPostingYear = ParentEntity.LastPostingYear;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.Narrative) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.Narrative)))
                    template.Narrative = ParentEntity.Narrative;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.NextPosting) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.NextPosting)))
                    template.NextPosting = ParentEntity.NextPosting;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.NlpDateImporterUseOnly) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.NlpDateImporterUseOnly)))
                    template.NlpDateImporterUseOnly = ParentEntity.NlpDateImporterUseOnly;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.Periods) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.Periods)))
                    template.Periods = ParentEntity.Periods;
                // RecordStatus is copied like data, so a copy of a header with status 2 is also
                // Deleted unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.RecurringJournal) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.RecurringJournal)))
                    template.RecurringJournal = ParentEntity.RecurringJournal;
                // ReferenceCode is required by validation. If it is excluded, the target keeps its
                // own value, which is null for a header made with the default constructor.
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.ReferenceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.ReferenceCode)))
                    template.ReferenceCode = ParentEntity.ReferenceCode;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.RetainedJournal) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.RetainedJournal)))
                    template.RetainedJournal = ParentEntity.RetainedJournal;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.ReversingJournal) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.ReversingJournal)))
                    template.ReversingJournal = ParentEntity.ReversingJournal;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.Times) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.Times)))
                    template.Times = ParentEntity.Times;
                if (!ExcludedFields.Contains(NominalPreJrlHeader.Fields.VatAnalysis) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalPreJrlHeader.Fields.VatAnalysis)))
                    template.VatAnalysis = ParentEntity.VatAnalysis;
            }
            #endregion

            #region Conversion Methods
            /// <summary>
            /// Creates the target record, then fills it through Into using the same include and
            /// exclude lists.
            /// </summary>
            public NominalPreJrlHeader AsNominalPreJrlHeader()
            {
                // Add a New Record To Company Database
                NominalPreJrlHeader newRecord;
                // With a context, the company database supplies the new record, called with false
                // and true. Without one, the default constructor gives a record with no defaults,
                // no id and no context, so its strings stay null except where copied.
                if(ParentEntity.ParentContext != null)
                    newRecord = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalPreJrlHeader(false, true);
                else
                    newRecord = new NominalPreJrlHeader();

                // Fields filtered out by the lists keep whatever the new record started with.
                Into(newRecord);
                return newRecord;
            }
            #endregion
        }
        #endregion

        #region Fields

        /// <summary>
        /// Names the 28 copyable columns used by WithFields, ExceptFields and Into. It leaves out
        /// the record id, the creation and modification dates and the navigation collection.
        /// </summary>
        public enum Fields
        {
            CreditTotal,
            CurrencyCode,
            Date,
            Days,
            DebitTotal,
            ExchangeRate,
            ForeignCreditTotal,
            ForeignCurrencyDecimals,
            ForeignCurrencyMultiply,
            ForeignDebitTotal,
            Frequency,
            InputBy,
            JournalMemo,
            JournalNumber,
            LastPosted,
            LastPostingPeriod,
            LastPostingYear,
            Narrative,
            NextPosting,
            NlpDateImporterUseOnly,
            Periods,
            RecordStatus,
            RecurringJournal,
            ReferenceCode,
            RetainedJournal,
            ReversingJournal,
            Times,
            VatAnalysis,
        }

        #endregion

        #region Columns

        /// <summary>Reference</summary>
        [Column("nh_ref")]
        [Display(Name = "Reference")]
        [OperaRequired(ErrorMessage = "Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReferenceCode { get; set; }
        /// <summary>
        /// Old column-named alias: Obsolete with true makes any use a compile error, and NotMapped
        /// keeps it out of the table mapping, so it never holds data. The same pattern follows
        /// every column below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReferenceCode' instead.", true)]
        public virtual string _nh_ref { get; set; }

        /// <summary>Date</summary>
        [Column("nh_date")]
        [Display(Name = "Date")]
        [OperaRequired(ErrorMessage = "Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime? Date { get; set; }
        /// <summary>
        /// The Date property above is nullable in code, but its OperaRequired attribute demands a
        /// value, and SetDefaultValues leaves it null.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _nh_date { get; set; }

        /// <summary>Input By</summary>
        [Column("nh_inp")]
        [Display(Name = "Input By")]
        public virtual string InputBy { get; set; }
        [NotMapped]
        [Obsolete("Use property 'InputBy' instead.", true)]
        public virtual string _nh_inp { get; set; }

        /// <summary>Narrative</summary>
        [Column("nh_narr")]
        [Display(Name = "Narrative")]
        [OperaRequired(ErrorMessage = "Narrative must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Narrative { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Narrative' instead.", true)]
        public virtual string _nh_narr { get; set; }

        /// <summary>Recurring Jrnl</summary>
        [Column("nh_recur")]
        [Display(Name = "Recurring Jrnl")]
        public virtual bool RecurringJournal { get; set; }
        /// <summary>
        /// Alias for the RecurringJournal flag, blocked the same way; the flag itself defaults to
        /// false.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecurringJournal' instead.", true)]
        public virtual bool _nh_recur { get; set; }

        /// <summary>Retained Jrnl</summary>
        [Column("nh_retain")]
        [Display(Name = "Retained Jrnl")]
        public virtual bool RetainedJournal { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RetainedJournal' instead.", true)]
        public virtual bool _nh_retain { get; set; }

        /// <summary>Frequency</summary>
        [Column("nh_freq")]
        [Display(Name = "Frequency")]
        public virtual string Frequency { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Frequency' instead.", true)]
        public virtual string _nh_freq { get; set; }

        /// <summary>Days</summary>
        [Column("nh_days")]
        [Display(Name = "Days")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Days { get; set; }
        /// <summary>
        /// The Range attribute on Days above allows -99 through 999, parsed as decimals from the
        /// attribute's strings.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Days' instead.", true)]
        public virtual decimal _nh_days { get; set; }

        /// <summary>Periods</summary>
        [Column("nh_periods")]
        [Display(Name = "Periods")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Periods { get; set; }
        /// <summary>
        /// Periods above uses the same -99 to 999 range as Days and Times.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Periods' instead.", true)]
        public virtual decimal _nh_periods { get; set; }

        /// <summary>Last Posting Period</summary>
        [Column("nh_plast")]
        [Display(Name = "Last Posting Period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastPostingPeriod { get; set; }
        /// <summary>
        /// LastPostingPeriod above is limited to -9 through 99.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastPostingPeriod' instead.", true)]
        public virtual decimal _nh_plast { get; set; }

        /// <summary>Last Posted</summary>
        [Column("nh_ldate")]
        [Display(Name = "Last Posted")]
        public virtual DateTime? LastPosted { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LastPosted' instead.", true)]
        public virtual DateTime? _nh_ldate { get; set; }

        /// <summary>Next Posting</summary>
        [Column("nh_ndate")]
        [Display(Name = "Next Posting")]
        public virtual DateTime? NextPosting { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NextPosting' instead.", true)]
        public virtual DateTime? _nh_ndate { get; set; }

        /// <summary>Reversing Jrnl</summary>
        [Column("nh_rev")]
        [Display(Name = "Reversing Jrnl")]
        public virtual bool ReversingJournal { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ReversingJournal' instead.", true)]
        public virtual bool _nh_rev { get; set; }

        /// <summary>Debit Total</summary>
        [Column("nh_drtot")]
        [Display(Name = "Debit Total")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DebitTotal { get; set; }
        /// <summary>
        /// DebitTotal above allows -99999999999 through 999999999999; the negative bound has one
        /// digit fewer than the positive, and the credit and foreign totals share this range.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DebitTotal' instead.", true)]
        public virtual decimal _nh_drtot { get; set; }

        /// <summary>Credit Total</summary>
        [Column("nh_crtot")]
        [Display(Name = "Credit Total")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CreditTotal { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreditTotal' instead.", true)]
        public virtual decimal _nh_crtot { get; set; }

        /// <summary>Times</summary>
        [Column("nh_times")]
        [Display(Name = "Times")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Times { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Times' instead.", true)]
        public virtual decimal _nh_times { get; set; }

        /// <summary>Journal Number</summary>
        [Column("nh_journal")]
        [Display(Name = "Journal Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal JournalNumber { get; set; }
        /// <summary>
        /// JournalNumber above is limited to -9999999 through 99999999.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'JournalNumber' instead.", true)]
        public virtual decimal _nh_journal { get; set; }

        /// <summary>Last Posting Year</summary>
        [Column("nh_ylast")]
        [Display(Name = "Last Posting Year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastPostingYear { get; set; }
        /// <summary>
        /// LastPostingYear above is limited to -999 through 9999.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastPostingYear' instead.", true)]
        public virtual decimal _nh_ylast { get; set; }

        /// <summary>Journal Memo</summary>
        [Column("nh_memo")]
        [Display(Name = "Journal Memo")]
        public virtual string JournalMemo { get; set; }
        [NotMapped]
        [Obsolete("Use property 'JournalMemo' instead.", true)]
        public virtual string _nh_memo { get; set; }

        /// <summary>VAT Analysis</summary>
        [Column("nh_vatanal")]
        [Display(Name = "VAT Analysis")]
        public virtual bool VatAnalysis { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VatAnalysis' instead.", true)]
        public virtual bool _nh_vatanal { get; set; }

        /// <summary>Currency</summary>
        [Column("nh_fcurr")]
        [Display(Name = "Currency")]
        public virtual string CurrencyCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _nh_fcurr { get; set; }

        /// <summary>Exchange Rate</summary>
        [Column("nh_fcrate")]
        [Display(Name = "Exchange Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExchangeRate { get; set; }
        /// <summary>
        /// ExchangeRate above allows -9999999999 through 99999999999, and SetDefaultValues leaves
        /// it at zero.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExchangeRate' instead.", true)]
        public virtual decimal _nh_fcrate { get; set; }

        /// <summary>FC.Multiply</summary>
        [Column("nh_fcmult")]
        [Display(Name = "FC.Multiply")]
        public virtual bool ForeignCurrencyMultiply { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyMultiply' instead.", true)]
        public virtual bool _nh_fcmult { get; set; }

        /// <summary>FC.Decimals</summary>
        [Column("nh_fcdec")]
        [Display(Name = "FC.Decimals")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyDecimals { get; set; }
        /// <summary>
        /// ForeignCurrencyDecimals above is the only ranged column with no negative values: 0
        /// through 9.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyDecimals' instead.", true)]
        public virtual decimal _nh_fcdec { get; set; }

        /// <summary>F.Debit Total</summary>
        [Column("nh_fdrtot")]
        [Display(Name = "F.Debit Total")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignDebitTotal { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignDebitTotal' instead.", true)]
        public virtual decimal _nh_fdrtot { get; set; }

        /// <summary>F.Credit Total</summary>
        [Column("nh_fcrtot")]
        [Display(Name = "F.Credit Total")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCreditTotal { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCreditTotal' instead.", true)]
        public virtual decimal _nh_fcrtot { get; set; }

        /// <summary>NLP Date Importer Use Only</summary>
        [Column("nh_nlpdate")]
        [Display(Name = "NLP Date Importer Use Only")]
        public virtual DateTime? NlpDateImporterUseOnly { get; set; }
        /// <summary>
        /// NlpDateImporterUseOnly is nullable, not set by SetDefaultValues, and copied by Into like
        /// the other dates.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NlpDateImporterUseOnly' instead.", true)]
        public virtual DateTime? _nh_nlpdate { get; set; }

        /// <summary>Date created</summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// RecordCreationDate above is non-nullable and required. SetDefaultValues fills it; the
        /// default constructor leaves DateTime.MinValue, and Into never copies it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>Date modified</summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// RecordLastModifiedDate is set alongside the creation date in SetDefaultValues and, like
        /// it, is not in Fields.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>State</summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        /// <summary>
        /// RecordStatus above is a required Int16 read by RecordStatusType. The default constructor
        /// leaves it at 0, which maps to UnknownType.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion

        #region Navigation Properties

        /// <summary>Collection of Pre-Journals</summary>
        [Display(Name = "Collection of Pre-Journals")]
        public virtual ICollection<NominalPreJournal> NominalPreJournals { get; set; }

        #endregion

        #region Computed Columns

        /// <summary>
        /// Derived from RecordStatus and kept out of the table by NotMapped. Values 1, 2 and 3 map
        /// to Active, Deleted and Transaction; any other value maps to UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These locals use the same numbers the setter writes and SetDefaultValues
                // assigns.
                Int16 _recordActive = 1;
                Int16 _recordDeleted = 2;
                Int16 _transaction = 3;

                if (this.RecordStatus == _recordActive) return RecordStatusTypes.Active;
                else if (this.RecordStatus == _recordDeleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == _transaction) return RecordStatusTypes.Transaction;

                // Example: a header from the default constructor has RecordStatus 0, matches none
                // of the three checks and ends here.
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write RecordStatus. Transaction and UnknownType match no
            // case and leave it unchanged, so setting Transaction does not store 3.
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

        #endregion

        #region Model Extension For Field Enumerations 

        /// <summary>Auto Generated Enumeration For The Field: Frequency</summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Frequency")]
        public NominalPreJrlHeaderFrequencyEnums FrequencyEnum
        {
            // Trims before comparing, so a padded value such as "M   " still maps to Month. The
            // comparisons are case-sensitive, so "m" gives Unknown. Frequency must not be null
            // here, because Trim is called on it.
            get
            {
                var stringValue = this.Frequency.Trim();

                if ((stringValue == "")) return NominalPreJrlHeaderFrequencyEnums.NonRepeating;
                else if ((stringValue == "D")) return NominalPreJrlHeaderFrequencyEnums.Days;
                else if ((stringValue == "M")) return NominalPreJrlHeaderFrequencyEnums.Month;
                else if ((stringValue == "P")) return NominalPreJrlHeaderFrequencyEnums.Period;
                else if ((stringValue == "W")) return NominalPreJrlHeaderFrequencyEnums.Week;
                else return NominalPreJrlHeaderFrequencyEnums.Unknown;
            }
            // Each named member writes a one-letter code (or an empty string) that the getter maps
            // back to the same member. Unknown matches no case and leaves Frequency as it was.
            set
            {
                switch (value)
                {
                    case NominalPreJrlHeaderFrequencyEnums.NonRepeating:
                        // The empty code is the non-repeating value, the same one SetDefaultValues
                        // assigns.
                        this.Frequency = "";
                        break;
                    case NominalPreJrlHeaderFrequencyEnums.Days:
                        this.Frequency = "D";
                        break;
                    case NominalPreJrlHeaderFrequencyEnums.Month:
                        this.Frequency = "M";
                        break;
                    case NominalPreJrlHeaderFrequencyEnums.Period:
                        this.Frequency = "P";
                        break;
                    case NominalPreJrlHeaderFrequencyEnums.Week:
                        this.Frequency = "W";
                        break;
                }
            }
        }

        /// <summary>Auto Generated Descriptive Text For The Field: Frequency</summary>
        [Computed]
        [Display(Name = "Frequency")]
        public virtual string FrequencyDisplayText
        {
            // Uses the same trimming and exact matching as FrequencyEnum, returning text instead
            // of an enum member; Frequency must likewise be non-null.
            get
            {
                var stringValue = this.Frequency.Trim();

                // The empty code shows "~Non-Repeating", with a leading tilde, while the four
                // letter codes show plain words.
                if ((stringValue == "")) return "~Non-Repeating";
                else if ((stringValue == "D")) return "Days";
                else if ((stringValue == "M")) return "Month";
                else if ((stringValue == "P")) return "Period";
                else if ((stringValue == "W")) return "Week";
                // Reached for any trimmed code other than the five matched above, including
                // lowercase letters.
                return "";
            }
        }
        #endregion
    }
}
