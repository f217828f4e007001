/*
 * Maps one row of the wclndr table, a pay period in a payroll calendar, to an entity keyed in
 * practice by group code, tax year and period number, with start, end and pay dates, a memo, an
 * updated flag and creation and amendment stamps. Construction mirrors the other models: the
 * context-taking constructor can set string defaults and a new record id. A copy request captured
 * by CopyRecord, optionally narrowed with WithFields or ExceptFields, writes selected columns into
 * another entity through Into or builds a new one through AsPayrollCalendar. RecordStatusType,
 * PayFrequencyEnum and PayFrequencyDisplayText are computed views over the stored state and
 * single-character frequency code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Class mapping directly to wclndr
    /// </summary>
    [Table("wclndr")]
    [DebuggerDisplay("PayrollCalendar [PayrollGroupCode={PayrollGroupCode}, TaxYear={TaxYear}, PayPeriod={PayPeriod}]")]
    public class PayrollCalendar : CoreModelClass
    {
        #region Public members relating to table/class

        /// <summary>
        /// Both table-name methods return the same literal as the Table attribute, so a rename must
        /// touch all three.
        /// </summary>
        public override string GetTableName()
        {
            return "wclndr";
        }

        public static string GetDatabaseTableName()
        {
            return "wclndr";
        }

        #endregion

        #region Constructors

        //Parameterless constructor that does nothing required for some cases where an object is
        //created but no properties are needed
        public PayrollCalendar()
        {
        }

        //Standard constructor that most situations will want to use
        public PayrollCalendar(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Storing the context first lets AsPayrollCalendar later create copies through the
            // same CompanyDatabase.
            ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            // The id is set after the defaults, but each flag works alone, so an entity may
            // receive an id while its strings are still null.
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        #endregion

        /// <summary>
        /// Every string column is set to an empty string; this matters because PayFrequencyEnum and
        /// PayFrequencyDisplayText call Trim on PayFrequency, which throws a NullReferenceException
        /// if it is null. PayPeriod, Updated and the nullable dates are not touched here and keep
        /// whatever they held.
        /// </summary>
        public void SetDefaultValues()
        {
            PayrollGroupCode = "";
            PayFrequency = "";
            TaxYear = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            Memo = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short)RecordStatusTypes.Active;

            return;
        }

        public void SetNewRecordId()
        {
            // RecordId is assigned only here, never by SetDefaultValues or the copy request.
            RecordId = NewId();
        }

        #region Copy Record

        /// <summary>
        ///     Creates a copy record request that will copy values
        ///     in the current entity into the target record.
        /// </summary>
        /// <returns></returns> 
        public PayrollCalendarCopyRecordRequest CopyRecord()
        {
            // The request holds a reference to this entity, so the values copied are whatever the
            // source holds when Into runs, not when CopyRecord was called.
            return new PayrollCalendarCopyRecordRequest(this);
        }

        /// <summary>
        /// Transaction Model class for copying values from one existing entity into another
        /// </summary>
        public class PayrollCalendarCopyRecordRequest
        {
            private PayrollCalendar ParentEntity { get; set; }

            private PayrollCalendar TemplateSalesAccount { get; set; }

            /// <summary>
            /// When this list is empty Into treats every column as included, subject to
            /// ExcludedFields.
            /// </summary>
            private List<PayrollCalendar.Fields> IncludedFields { get; set; } = new List<PayrollCalendar.Fields>();

            /// <summary>
            /// Exclusions are checked before inclusions in Into, so a column named in both lists is
            /// not copied.
            /// </summary>
            private List<PayrollCalendar.Fields> ExcludedFields { get; set; } = new List<PayrollCalendar.Fields>();

            public PayrollCalendarCopyRecordRequest(PayrollCalendar entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            ///     Convenience method to ensure the user intends to copy the fields, if
            ///     in doubt, use <see cref="ExceptFields" />.
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public PayrollCalendarCopyRecordRequest WithFields(PayrollCalendar.Fields field, params PayrollCalendar.Fields[] fields)
            {
                // A later call replaces the list instead of extending it; the mandatory first
                // argument means at least one field is always named, and repeated fields only
                // matter for Contains, so duplicates change nothing.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            ///     Supply a list of columns that should be excluded from the field copy procedure.
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public PayrollCalendarCopyRecordRequest ExceptFields(PayrollCalendar.Fields field, params PayrollCalendar.Fields[] fields)
            {
                // Replaces any earlier exclusions; combining several calls does not accumulate
                // them.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }


            /// <summary>
            ///     Copies the supplied or deducted fields from the PayrollCalendar entity
            ///     into the given destination entity.
            /// </summary>
            /// <param name="template"></param>
            public void Into(PayrollCalendar template)
            {
                // Every block below applies the same rule: skip the column if it is excluded,
                // otherwise copy it when the include list is empty or names it. Example:
                // CopyRecord().ExceptFields(PayPeriod, StartDate, EndDate).Into(target) copies the
                // other fourteen Fields members and leaves the target's period and dates alone.
                // RecordId, RecordCreationDate and RecordLastModifiedDate have no Fields member
                // and are never copied.
                if (!ExcludedFields.Contains(PayrollCalendar.Fields.ActualPayDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.ActualPayDate)))
                    template.ActualPayDate = ParentEntity.ActualPayDate;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.EndDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.EndDate)))
                    template.EndDate = ParentEntity.EndDate;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.Memo)))
                    template.Memo = ParentEntity.Memo;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.PayFrequency) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.PayFrequency)))
                    template.PayFrequency = ParentEntity.PayFrequency;

                // PayPeriod is a non-nullable decimal, so when copied it always overwrites the
                // target value, including with zero.
                if (!ExcludedFields.Contains(PayrollCalendar.Fields.PayPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.PayPeriod)))
                    template.PayPeriod = ParentEntity.PayPeriod;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;

                // Copies the raw short state, so an unrecognised state value is carried over
                // unchanged rather than normalised through RecordStatusType.
                if (!ExcludedFields.Contains(PayrollCalendar.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.StartDate)))
                    template.StartDate = ParentEntity.StartDate;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.TaxYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.TaxYear)))
                    template.TaxYear = ParentEntity.TaxYear;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.Updated) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.Updated)))
                    template.Updated = ParentEntity.Updated;

                if (!ExcludedFields.Contains(PayrollCalendar.Fields.UsualPayDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalendar.Fields.UsualPayDate)))
                    template.UsualPayDate = ParentEntity.UsualPayDate;

            }

            /// <summary>
            ///     Returns a new copy of the entity with the specified fields copied
            ///     into a it from this entity.
            /// </summary>
            /// <returns></returns>
            public PayrollCalendar AsPayrollCalendar()
            {
                PayrollCalendar payrollCalendar;

                // Through a context the new entity comes from GetNewPayrollCalendar on that
                // CompanyDatabase; with no context it is a bare instance whose strings are null,
                // so reading PayFrequencyEnum on it throws unless Into copied PayFrequency.
                if (ParentEntity.ParentContext != null)
                    payrollCalendar = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollCalendar(false, true);
                else
                    payrollCalendar = new PayrollCalendar();


                // Into applies the same include and exclude lists here, so any column it skips
                // keeps the value the new entity was created with.
                Into(payrollCalendar);

                return payrollCalendar;
            }

        }

        #endregion

        /// <summary>
        /// The members correspond to the columns the copy request handles; adding a column to
        /// copying needs both a member here and a matching block in Into.
        /// </summary>
        public enum Fields
        {
            ActualPayDate,
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            EndDate,
            Memo,
            PayFrequency,
            PayPeriod,
            PayrollGroupCode,
            RecordStatus,
            StartDate,
            TaxYear,
            Updated,
            UsualPayDate,
        }

        #region Table Properties

        [Column("wd_group")]
        [Display(Name = "Group Code")]
        public virtual string PayrollGroupCode { get; set; }
        /// <summary>
        /// Obsolete with true turns any use of these underscore aliases into a compile error, and
        /// NotMapped keeps them off the table, so only the named property is bound to each column.
        /// </summary>
        [NotMapped, Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _wd_group { get; set; }

        [Column("wd_payfrq")]
        [Display(Name = "Pay Frequency")]
        public virtual string PayFrequency { get; set; }
        [NotMapped, Obsolete("Use property 'PayFrequency' instead.", true)]
        public virtual string _wd_payfrq { get; set; }

        [Column("wd_taxyear")]
        [Display(Name = "Tax Year")]
        public virtual string TaxYear { get; set; }
        [NotMapped, Obsolete("Use property 'TaxYear' instead.", true)]
        public virtual string _wd_taxyear { get; set; }

        [Column("wd_period")]
        [Display(Name = "Pay Period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PayPeriod { get; set; }
        [NotMapped, Obsolete("Use property 'PayPeriod' instead.", true)]
        public virtual decimal _wd_period { get; set; }

        /// <summary>
        /// The calendar dates are nullable, so a period can exist without start, end or pay dates,
        /// and SetDefaultValues does not fill them.
        /// </summary>
        [Column("wd_startdt")]
        [Display(Name = "Start Date")]
        public virtual DateTime? StartDate { get; set; }
        [NotMapped, Obsolete("Use property 'StartDate' instead.", true)]
        public virtual DateTime? _wd_startdt { get; set; }

        [Column("wd_enddt")]
        [Display(Name = "End Date")]
        public virtual DateTime? EndDate { get; set; }
        [NotMapped, Obsolete("Use property 'EndDate' instead.", true)]
        public virtual DateTime? _wd_enddt { get; set; }

        [Column("wd_paydt")]
        [Display(Name = "Usual Pay Date")]
        public virtual DateTime? UsualPayDate { get; set; }
        [NotMapped, Obsolete("Use property 'UsualPayDate' instead.", true)]
        public virtual DateTime? _wd_paydt { get; set; }

        [Column("wd_updated")]
        [Display(Name = "Updated")]
        public virtual bool Updated { get; set; }
        [NotMapped, Obsolete("Use property 'Updated' instead.", true)]
        public virtual bool _wd_updated { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Creation and amendment times and users are kept as free strings beside the nullable
        /// dates; nothing here links them to RecordCreationDate or RecordLastModifiedDate, which
        /// are separate required columns.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }
        [NotMapped, Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }
        [NotMapped, Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }
        [NotMapped, Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }
        [NotMapped, Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }
        [NotMapped, Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Column("wd_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }
        [NotMapped, Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _wd_memo { get; set; }

        [Column("wd_actpydt")]
        [Display(Name = "Actual Pay Date")]
        public virtual DateTime? ActualPayDate { get; set; }
        [NotMapped, Obsolete("Use property 'ActualPayDate' instead.", true)]
        public virtual DateTime? _wd_actpydt { get; set; }

        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Each known status is compared with the stored short in order; anything that
                // matches none of Active, Deleted or Transaction reads as UnknownType.
                short A = (short)RecordStatusTypes.Active;
                short D = (short)RecordStatusTypes.Deleted;
                short T = (short)RecordStatusTypes.Transaction;

                if (RecordStatus == A)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == D)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == T)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted change RecordStatus; Transaction or UnknownType leave
                // the stored value untouched.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                      RecordStatus = (short)RecordStatusTypes.Active;
                      break;

                    case RecordStatusTypes.Deleted:
                      RecordStatus = (short)RecordStatusTypes.Deleted;
                      break;
                }
            }
        }

        [Computed]
        [NotMapped]
        [Display(Name = "Pay Frequency")]
        public PayrollCalendarPayFrequencyEnums PayFrequencyEnum
        {
            get
            {
                // The code is trimmed before every comparison, so " M" reads as Monthly, but the
                // match is case-sensitive, so "m" reads as Unknown; an all-blank code counts as
                // NotPaid. PayFrequency must not be null here, since Trim is called on it.
                if (PayFrequency.Trim() == "")
                    return PayrollCalendarPayFrequencyEnums.NotPaid;
                else if (PayFrequency.Trim() == "2")
                    return PayrollCalendarPayFrequencyEnums.TwoWeekly;
                else if (PayFrequency.Trim() == "4")
                    return PayrollCalendarPayFrequencyEnums.FourWeekly;
                else if (PayFrequency.Trim() == "M")
                    return PayrollCalendarPayFrequencyEnums.Monthly;
                else if (PayFrequency.Trim() == "W")
                    return PayrollCalendarPayFrequencyEnums.Weekly;
                else
                    return PayrollCalendarPayFrequencyEnums.Unknown;
            }

            set
            {
                // Each known enum value maps back to its single-character code, with NotPaid
                // stored as an empty string; assigning Unknown matches no case and leaves
                // PayFrequency unchanged.
                switch (value)
                {
                    case PayrollCalendarPayFrequencyEnums.NotPaid:
                        PayFrequency = "";
                        break;
                    case PayrollCalendarPayFrequencyEnums.TwoWeekly:
                        PayFrequency = "2";
                        break;
                    case PayrollCalendarPayFrequencyEnums.FourWeekly:
                        PayFrequency = "4";
                        break;
                    case PayrollCalendarPayFrequencyEnums.Monthly:
                        PayFrequency = "M";
                        break;
                    case PayrollCalendarPayFrequencyEnums.Weekly:
                        PayFrequency = "W";
                        break;
                }
            }
        }

        /// <summary>
        /// Unlike PayFrequencyEnum this text property has no NotMapped attribute and is virtual,
        /// and it has only a getter, so nothing can be assigned through it.
        /// </summary>
        [Computed]
        [Display(Name = "Pay Frequency")]
        public virtual string PayFrequencyDisplayText
        {
            get
            {
                // Uses the same trimmed, case-sensitive comparisons as PayFrequencyEnum, so the
                // two stay consistent: "2" gives "2-Weekly" and TwoWeekly, while any unrecognised
                // code gives an empty string here and Unknown there.
                if (PayFrequency.Trim() == "")
                    return "Not Paid";
                else if (PayFrequency.Trim() == "2")
                    return "2-Weekly";
                else if (PayFrequency.Trim() == "4")
                    return "4-Weekly";
                else if (PayFrequency.Trim() == "M")
                    return "Monthly";
                else if (PayFrequency.Trim() == "W")
                    return "Weekly";
                else
                    return "";
            }
        }

        #endregion

    }
}
