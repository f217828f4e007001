/*
 * Maps rows of the wetxc table to an Entity Framework entity for a per-employee payroll record:
 * dates, a daily rate, a total amount, to-date and this-period totals, flags, audit columns and a
 * record state. An instance is built either bare or through the constructor that takes a
 * CompanyDatabase and can fill in string defaults, creation and modification timestamps and an
 * active state, and can assign a new record id. CopyRecord starts a
 * PayrollEmpTaxCreditCopyRecordRequest bound to the source record. WithFields and ExceptFields
 * then narrow which Fields members are copied, and Into or AsPayrollEmpTaxCredit performs the
 * copy. RecordStatusType converts between the numeric state column and the RecordStatusTypes enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;

    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// The table name given here must match the literal returned by both GetTableName and
    /// GetDatabaseTableName, so renaming the table means changing all three together.
    /// </summary>
    [Table("wetxc")]
    public class PayrollEmpTaxCredit : CoreModelClass
    {
        /// <summary>
        /// Instance-level access to the table name, returning the same literal as the static method
        /// below.
        /// </summary>
        public override string GetTableName()
        {
            return "wetxc";
        }

        /// <summary>
        /// Static form of the table name, so callers can get it without creating an entity.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wetxc";
        }

        /// <summary>
        /// Every property keeps its CLR default here: strings and nullable dates are null, decimals
        /// are 0, flags are false, RecordStatus is 0 (which RecordStatusType reads as UnknownType),
        /// and ParentContext is not set. Entity Framework needs a parameterless constructor to
        /// materialise rows, and AsPayrollEmpTaxCredit falls back to it when there is no context.
        /// </summary>
        public PayrollEmpTaxCredit()
        {
        }

        /// <summary>
        /// The two flags are independent. With both false, the result matches the parameterless
        /// constructor except that ParentContext is set.
        /// </summary>
        public PayrollEmpTaxCredit(
                        CompanyDatabase parentContext,
                        Boolean         setDefaultValues,
                        Boolean         setRecordNewId)
        {
            // AsPayrollEmpTaxCredit later checks the stored context to decide whether copies are
            // created through the context or with the bare constructor.
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Only the string audit and text columns, the two required record dates and the state are
        /// assigned. Decimals, flags and the nullable dates such as FromDate, CreationDate and
        /// AmendmentDate are left untouched. Calling this on a loaded record therefore blanks those
        /// texts and resets the timestamps and state, but keeps all amounts.
        /// </summary>
        public void SetDefaultValues()
        {
            EmployeeReference = "";
            PayrollGroupCode = "";
            StopReason = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            Memo = "";
            // RecordCreationDate and RecordLastModifiedDate are non-nullable and marked
            // OperaRequired, so without this step a new record would carry DateTime.MinValue in
            // both.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // The getter of RecordStatusType reads 1 as Active, so records built with defaults
            // start out active.
            RecordStatus = 1;
        }

        /// <summary>
        /// RecordId and NewId come from CoreModelClass. This is the only place in the class that
        /// assigns the id, and the copy helper never transfers it.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied yet. The returned request holds this record as the source until Into
        /// or AsPayrollEmpTaxCredit is called on it.
        /// </summary>
        public PayrollEmpTaxCreditCopyRecordRequest CopyRecord()
        {
            return new PayrollEmpTaxCreditCopyRecordRequest(this);
        }

        /// <summary>
        /// Has one member for each property the copy helper can transfer, in alphabetical order.
        /// RecordCreationDate, RecordLastModifiedDate, RecordId and the Employee navigation have no
        /// member, so they are never copied. A new column needs both a member here and a matching
        /// block in Into.
        /// </summary>
        public enum Fields
        {
            ActiveToDate, 
            ActiveToDateThisPeriod, 
            AmendmentDate, 
            AmendmentTime, 
            AmendmentUser, 
            AmountRemainToDate, 
            AmountRemainToDateThisPeriod, 
            CompletedToDate, 
            CompletedToDateThisPeriod, 
            CreationDate, 
            CreationTime, 
            CreationUser, 
            DailyRate, 
            DaysPaidToDate, 
            DaysPaidToDateThisPeriod, 
            EmployeeReference, 
            FromDate, 
            Memo, 
            PayDateToDate, 
            PayDateToDateThisPeriod, 
            PayPeriodToDate, 
            PayPeriodToDateThisPeriod, 
            PayrollGroupCode, 
            RecordStatus, 
            StopDate, 
            StopReason, 
            ToDate, 
            TotalAmount, 
            TotalPaidToDate, 
            TotalPaidToDateThisPeriod, 
        }

        #region Properties
        /// <summary>
        /// The only column in the wb_ group marked OperaRequired. SetDefaultValues puts an empty
        /// string here, so callers are expected to supply the real reference.
        /// </summary>
        [Display(Name = @"Employee Reference")]
        [Column(@"wb_ref")]
        [OperaRequired(ErrorMessage = @"Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// Passing true to Obsolete makes any use of this property a compile error, and NotMapped
        /// keeps Entity Framework from binding it. Each mapped property below is paired in the same
        /// way with a property named after its raw column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _wb_ref { get; set; }

        /// <summary>
        /// Left optional, unlike EmployeeReference; SetDefaultValues only puts an empty string in
        /// it.
        /// </summary>
        [Display(Name = @"Group Code")]
        [Column(@"wb_group")]
        public virtual string PayrollGroupCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _wb_group { get; set; }

        /// <summary>
        /// FromDate, ToDate and StopDate are nullable and are not filled by SetDefaultValues, so a
        /// new record starts with no dates.
        /// </summary>
        [Display(Name = @"From Date")]
        [Column(@"wb_tcfrdt")]
        public virtual DateTime? FromDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FromDate' instead.", true)]
        public virtual DateTime? _wb_tcfrdt { get; set; }

        [Display(Name = @"To Date")]
        [Column(@"wb_tctodt")]
        public virtual DateTime? ToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToDate' instead.", true)]
        public virtual DateTime? _wb_tctodt { get; set; }

        [Display(Name = @"Stop Date")]
        [Column(@"wb_tcstpdt")]
        public virtual DateTime? StopDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StopDate' instead.", true)]
        public virtual DateTime? _wb_tcstpdt { get; set; }

        /// <summary>
        /// Holds free text alongside StopDate; its default is an empty string rather than null.
        /// </summary>
        [Display(Name = @"Stop Reason")]
        [Column(@"wb_stoprsn")]
        public virtual string StopReason { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StopReason' instead.", true)]
        public virtual string _wb_stoprsn { get; set; }

        /// <summary>
        /// The bounds are parsed as decimal and are not symmetric: -999999999 passes, but
        /// -1000000000 and 10000000000 both fail DataAnnotations validation.
        /// </summary>
        [Display(Name = @"Daily Rate")]
        [Column(@"wb_tcrate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal DailyRate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DailyRate' instead.", true)]
        public virtual decimal _wb_tcrate { get; set; }

        /// <summary>
        /// Uses the same range as DailyRate. Nothing in this class derives TotalAmount from
        /// DailyRate; both are stored as entered.
        /// </summary>
        [Display(Name = @"Total Amount")]
        [Column(@"wb_tctotam")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal TotalAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalAmount' instead.", true)]
        public virtual decimal _wb_tctotam { get; set; }

        /// <summary>
        /// Each "TD" value maps to a wb_t column and its "TDTP" partner maps to the matching wb_l
        /// column. The pairs are separate fields and are set independently.
        /// </summary>
        [Display(Name = @"Amount Remain. TD")]
        [Column(@"wb_ttcrem")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal AmountRemainToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountRemainToDate' instead.", true)]
        public virtual decimal _wb_ttcrem { get; set; }

        [Display(Name = @"Amount Remain. TDTP")]
        [Column(@"wb_ltcrem")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal AmountRemainToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountRemainToDateThisPeriod' instead.", true)]
        public virtual decimal _wb_ltcrem { get; set; }

        /// <summary>
        /// The completed and active flags default to false in both constructors, since
        /// SetDefaultValues does not set them.
        /// </summary>
        [Display(Name = @"Completed TD")]
        [Column(@"wb_ttccmpl")]
        public virtual bool CompletedToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CompletedToDate' instead.", true)]
        public virtual bool _wb_ttccmpl { get; set; }

        [Display(Name = @"Completed TDTP")]
        [Column(@"wb_ltccmpl")]
        public virtual bool CompletedToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CompletedToDateThisPeriod' instead.", true)]
        public virtual bool _wb_ltccmpl { get; set; }

        [Display(Name = @"Active TD")]
        [Column(@"wb_ttcactv")]
        public virtual bool ActiveToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ActiveToDate' instead.", true)]
        public virtual bool _wb_ttcactv { get; set; }

        [Display(Name = @"Active TDTP")]
        [Column(@"wb_ltcactv")]
        public virtual bool ActiveToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ActiveToDateThisPeriod' instead.", true)]
        public virtual bool _wb_ltcactv { get; set; }

        /// <summary>
        /// A nullable date paired with the decimal pay period below; both stay null or 0 until
        /// assigned.
        /// </summary>
        [Display(Name = @"Pay Date TD")]
        [Column(@"wb_tpaydt")]
        public virtual DateTime? PayDateToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayDateToDate' instead.", true)]
        public virtual DateTime? _wb_tpaydt { get; set; }

        /// <summary>
        /// The period number is stored as a decimal but limited to -9 through 99, so 100 or -10
        /// fails validation.
        /// </summary>
        [Display(Name = @"Pay Period TD")]
        [Column(@"wb_tpaypd")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal PayPeriodToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayPeriodToDate' instead.", true)]
        public virtual decimal _wb_tpaypd { get; set; }

        [Display(Name = @"Pay Date TDTP")]
        [Column(@"wb_lpaydt")]
        public virtual DateTime? PayDateToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayDateToDateThisPeriod' instead.", true)]
        public virtual DateTime? _wb_lpaydt { get; set; }

        [Display(Name = @"Pay Period TDTP")]
        [Column(@"wb_lpaypd")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal PayPeriodToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayPeriodToDateThisPeriod' instead.", true)]
        public virtual decimal _wb_lpaypd { get; set; }

        /// <summary>
        /// The creation and amendment dates are nullable columns, while their times are kept as
        /// separate strings. SetDefaultValues sets the times and users to empty but leaves both
        /// dates null.
        /// </summary>
        [Display(Name = @"Creation Date")]
        [Column(@"sq_crdate")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Display(Name = @"Creation Time")]
        [Column(@"sq_crtime")]
        public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Display(Name = @"Creation User")]
        [Column(@"sq_cruser")]
        public virtual string CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Display(Name = @"Amendment Date")]
        [Column(@"sq_amdate")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Display(Name = @"Amendment Time")]
        [Column(@"sq_amtime")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Display(Name = @"Amendment User")]
        [Column(@"sq_amuser")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Display(Name = @"Memo")]
        [Column(@"wb_memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _wb_memo { get; set; }

        /// <summary>
        /// Uses the same wide decimal range as the other money columns, with a this-period partner
        /// mapped to wb_lpaid.
        /// </summary>
        [Display(Name = @"Total Paid TD")]
        [Column(@"wb_tpaid")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal TotalPaidToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalPaidToDate' instead.", true)]
        public virtual decimal _wb_tpaid { get; set; }

        [Display(Name = @"Total Paid TDTP")]
        [Column(@"wb_lpaid")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal TotalPaidToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalPaidToDateThisPeriod' instead.", true)]
        public virtual decimal _wb_lpaid { get; set; }

        /// <summary>
        /// Days are held as a decimal limited to -999 through 9999, so fractional days pass as long
        /// as they are within range.
        /// </summary>
        [Display(Name = @"Days Paid TD")]
        [Column(@"wb_tdays")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999", "9999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal DaysPaidToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DaysPaidToDate' instead.", true)]
        public virtual decimal _wb_tdays { get; set; }

        [Display(Name = @"Days Paid TDTP")]
        [Column(@"wb_ldays")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999", "9999", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal DaysPaidToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DaysPaidToDateThisPeriod' instead.", true)]
        public virtual decimal _wb_ldays { get; set; }

        /// <summary>
        /// Non-nullable and OperaRequired as a date. It is filled only by SetDefaultValues, and
        /// Into never copies it, so a copy keeps whatever value the target already had.
        /// </summary>
        [Display(Name = @"Date created")]
        [Column(@"datecreated")]
        [OperaRequired(ErrorMessage = @"Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Display(Name = @"Date modified")]
        [Column(@"datemodified")]
        [OperaRequired(ErrorMessage = @"Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Values 1, 2 and 3 are the codes RecordStatusType recognises; any other short reads back
        /// as UnknownType.
        /// </summary>
        [Display(Name = @"State")]
        [Column(@"state")]
        [OperaRequired(ErrorMessage = @"State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

 		#region Navigation Properties
	/// <summary>
	/// Navigation property to <see cref="PayrollEmployee" />.
	/// </summary>
 		[Display(Name = @"Employee")]
 		public virtual PayrollEmployee Employee { get; set; }
		#endregion

        #region Extended Properties
        /// <summary>
        /// Shortcut property to simplify working with the 'state' column.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps the stored short to the enum: for example, a row with state 3 reads as
            // Transaction and one with state 7 reads as UnknownType.
            get
            {
                const short activeRecordStatus = 1;
                const short deletedRecordStatus = 2;
                const short transactionRecordStatus = 3;

                if (RecordStatus == activeRecordStatus) return RecordStatusTypes.Active;
                else if (RecordStatus == deletedRecordStatus) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionRecordStatus) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write to the column. Assigning Transaction or UnknownType
            // leaves RecordStatus as it was, so a record holding 1 still reads back as Active
            // afterwards.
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
        /// Holds the source record plus include and exclude lists, and applies them field by field
        /// when Into runs.
        /// </summary>
        public class PayrollEmpTaxCreditCopyRecordRequest
        {
            private PayrollEmpTaxCredit ParentEntity { get; set; }
            private PayrollEmpTaxCredit TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, so Into works without calling WithFields or ExceptFields; an
            /// empty include list means every Fields member is eligible.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollEmpTaxCreditCopyRecordRequest(PayrollEmpTaxCredit entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it.
            /// WithFields(Fields.Memo).WithFields(Fields.StopDate) therefore copies only StopDate.
            /// The required first argument means the list is never empty after this call, and
            /// duplicate entries do no harm.
            /// </summary>
            public PayrollEmpTaxCreditCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list. Exclusion is checked first in Into, so
            /// WithFields(Fields.Memo, Fields.StopDate).ExceptFields(Fields.Memo) copies only
            /// StopDate.
            /// </summary>
            public PayrollEmpTaxCreditCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each block copies one property when the field is not excluded and either no include
            /// list was given or the field is in it. Fields that are skipped keep the target's
            /// existing values. Values are written straight into the target with no validation, so
            /// range and required checks only apply later.
            /// </summary>
            public void Into(PayrollEmpTaxCredit template)
            {
                if (!ExcludedFields.Contains(Fields.ActiveToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActiveToDate)))
                     template.ActiveToDate = ParentEntity.ActiveToDate;

                if (!ExcludedFields.Contains(Fields.ActiveToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActiveToDateThisPeriod)))
                     template.ActiveToDateThisPeriod = ParentEntity.ActiveToDateThisPeriod;

                // Audit columns are copied like any other field, so a copy inherits the source's
                // amendment and creation stamps unless they are excluded.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                     template.AmendmentDate = ParentEntity.AmendmentDate;

                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                     template.AmendmentTime = ParentEntity.AmendmentTime;

                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                     template.AmendmentUser = ParentEntity.AmendmentUser;

                if (!ExcludedFields.Contains(Fields.AmountRemainToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmountRemainToDate)))
                     template.AmountRemainToDate = ParentEntity.AmountRemainToDate;

                if (!ExcludedFields.Contains(Fields.AmountRemainToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmountRemainToDateThisPeriod)))
                     template.AmountRemainToDateThisPeriod = ParentEntity.AmountRemainToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.CompletedToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletedToDate)))
                     template.CompletedToDate = ParentEntity.CompletedToDate;

                if (!ExcludedFields.Contains(Fields.CompletedToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletedToDateThisPeriod)))
                     template.CompletedToDateThisPeriod = ParentEntity.CompletedToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                     template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                     template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                     template.CreationUser = ParentEntity.CreationUser;

                if (!ExcludedFields.Contains(Fields.DailyRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DailyRate)))
                     template.DailyRate = ParentEntity.DailyRate;

                if (!ExcludedFields.Contains(Fields.DaysPaidToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DaysPaidToDate)))
                     template.DaysPaidToDate = ParentEntity.DaysPaidToDate;

                if (!ExcludedFields.Contains(Fields.DaysPaidToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DaysPaidToDateThisPeriod)))
                     template.DaysPaidToDateThisPeriod = ParentEntity.DaysPaidToDateThisPeriod;

                // The employee reference is copied by default, which ties the copy to the same
                // employee unless the field is excluded or overwritten afterwards.
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                     template.EmployeeReference = ParentEntity.EmployeeReference;

                if (!ExcludedFields.Contains(Fields.FromDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromDate)))
                     template.FromDate = ParentEntity.FromDate;

                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                     template.Memo = ParentEntity.Memo;

                if (!ExcludedFields.Contains(Fields.PayDateToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateToDate)))
                     template.PayDateToDate = ParentEntity.PayDateToDate;

                if (!ExcludedFields.Contains(Fields.PayDateToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateToDateThisPeriod)))
                     template.PayDateToDateThisPeriod = ParentEntity.PayDateToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.PayPeriodToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayPeriodToDate)))
                     template.PayPeriodToDate = ParentEntity.PayPeriodToDate;

                if (!ExcludedFields.Contains(Fields.PayPeriodToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayPeriodToDateThisPeriod)))
                     template.PayPeriodToDateThisPeriod = ParentEntity.PayPeriodToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                     template.PayrollGroupCode = ParentEntity.PayrollGroupCode;

                // The state is copied as well, so a source with state 2 yields a target with state
                // 2 unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                     template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.StopDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StopDate)))
                     template.StopDate = ParentEntity.StopDate;

                if (!ExcludedFields.Contains(Fields.StopReason) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StopReason)))
                     template.StopReason = ParentEntity.StopReason;

                if (!ExcludedFields.Contains(Fields.ToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDate)))
                     template.ToDate = ParentEntity.ToDate;

                if (!ExcludedFields.Contains(Fields.TotalAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalAmount)))
                     template.TotalAmount = ParentEntity.TotalAmount;

                if (!ExcludedFields.Contains(Fields.TotalPaidToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalPaidToDate)))
                     template.TotalPaidToDate = ParentEntity.TotalPaidToDate;

                // This is the last of the 30 blocks, one for each Fields member.
                if (!ExcludedFields.Contains(Fields.TotalPaidToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalPaidToDateThisPeriod)))
                     template.TotalPaidToDateThisPeriod = ParentEntity.TotalPaidToDateThisPeriod;
 
            }

            /// <summary>
            /// Builds a fresh target and copies into it, returning the new entity. Whether that
            /// entity is attached to a context depends on the source's ParentContext.
            /// </summary>
            public PayrollEmpTaxCredit AsPayrollEmpTaxCredit()
            {
                PayrollEmpTaxCredit result;
                // With a context, the new entity comes from the CompanyDatabase factory. Without
                // one, the bare constructor is used, so the record dates stay DateTime.MinValue,
                // RecordStatus stays 0 unless copied, and no id is assigned.
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollEmpTaxCredit(false, true);
                else
                    result = new PayrollEmpTaxCredit();
                // Copying runs after creation, so copied fields overwrite whatever the factory
                // set, while fields left out keep the factory's values.
                Into(result);
                return result;
            }
        }

        #endregion
    }
}
