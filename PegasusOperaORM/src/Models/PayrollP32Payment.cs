/*
 * Maps one row of the wp32py table to an entity whose properties each carry a Column attribute,
 * alongside unmapped obsolete aliases named after the raw columns. A new row is normally built
 * through the context-taking constructor, which stores the context before it optionally fills
 * defaults and assigns a fresh RecordId. CopyRecord starts a fluent request: WithFields or
 * ExceptFields narrows the set of Fields to copy, then Into writes the chosen values onto an
 * existing target, or AsPayrollP32Payment builds a new target and fills it the same way.
 * RecordStatusType translates the stored short status to and from the RecordStatusTypes enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute, GetTableName and GetDatabaseTableName all carry the same literal table
    /// name, so renaming the table means changing all three together.
    /// </summary>
    [Table("wp32py")]
    [DebuggerDisplay("PayrollP32Payment [TaxYear={TaxYear}, FromMonth={FromMonth}, ToMonth={ToMonth}]")]
    public class PayrollP32Payment : CoreModelClass
    {
        /// <summary>
        /// The instance override returns the same name as the Table attribute above, so code
        /// holding only a CoreModelClass reference can still find the table.
        /// </summary>
        public override string GetTableName()
        {
            return "wp32py";
        }

        /// <summary>
        /// Static counterpart of GetTableName for callers that have a type but no instance; it must
        /// stay identical to the override.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wp32py";
        }

        /// <summary>
        /// Leaves ParentContext unset, string properties null, decimals zero and the nullable dates
        /// null; AsPayrollP32Payment falls back to this constructor when the source entity has no
        /// context.
        /// </summary>
        public PayrollP32Payment()
        {
        }

        public PayrollP32Payment(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // ParentContext is assigned before either optional step, so SetDefaultValues and
            // SetNewRecordId both run with the context already in place.
            ParentContext = parentContext;

            // Passing false skips the defaults, so the string properties stay null rather than
            // empty, and RecordStatus stays 0, which RecordStatusType reports as UnknownType.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets every string column to an empty string, stamps both record dates with Now() and
        /// sets RecordStatus to 1. The decimal amounts, the month and week numbers and the nullable
        /// dates are left as they are, so calling this on a loaded record does not clear them.
        /// </summary>
        public void SetDefaultValues()
        {
            CompanyCode = "";
            TaxYear = "";
            Reference = "";
            Memo = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // The value 1 is the one RecordStatusType reads back as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces whatever RecordId already held with NewId(), so calling it on a record that has
        /// already been loaded gives that instance a different key.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Lists the 20 properties that the copy request can select. RecordCreationDate,
        /// RecordLastModifiedDate and RecordId are not listed, so Into never copies them. Adding a
        /// member here has no effect until a matching check is added to Into.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            ApprLevyDue,
            CompanyCode,
            CreationDate,
            CreationTime,
            CreationUser,
            DatePaymentMade,
            EmpAllowance,
            FromMonth,
            Memo,
            NetNic,
            NetTax,
            PaymentAmount,
            RecordStatus,
            Reference,
            TaxYear,
            ToMonth,
            Week
        }

        /// <summary>
        /// Returns a helper class that allows the properties of this instance of the PayrollP32Payment class to be copied to another instance of the PayrollP32Payment class or a new record to be inserted into the wp32py table.
        /// </summary>
        /// <returns>A PayrollP32PaymentCopyRecordRequest class containing the functions required to initiate the copying.</returns>
        public PayrollP32PaymentCopyRecordRequest CopyRecord()
        {
            // Each call returns a new request with empty include and exclude lists, so filters set
            // on one request never carry over to the next.
            return new PayrollP32PaymentCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source entity and the two filter lists. WithFields and ExceptFields return the
        /// same instance so calls can be chained before Into or AsPayrollP32Payment.
        /// </summary>
        public class PayrollP32PaymentCopyRecordRequest
        {
            private PayrollP32Payment ParentEntity { get; set; }
            private PayrollP32Payment TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is eligible; only ExceptFields can then
            /// narrow the copy.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// [Copy Constructor] Creates a new instance of the PayrollP32PaymentCopyRecordRequest class.
            /// </summary>
            /// <param name="entity">The PayrollP32Payment entity (or instance of the PayrollP32Payment class) that will be the source/originator of the updated field values.</param>
            public PayrollP32PaymentCopyRecordRequest(PayrollP32Payment entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Provide the field(s) to be copied from the source (parent) PayrollP32Payment object. All other fields in the target object will be untouched.
            /// </summary>
            /// <param name="field">A field in the source (parent) object to be copied.</param>
            /// <param name="fields">An optional list of additional fields in the source (parent) object to be copied.</param>
            /// <returns>The current instance of the PayrollP32PaymentCopyRecordRequest class.</returns>
            public PayrollP32PaymentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The list is replaced, not extended, so a second call discards the first. For
                // example, WithFields(TaxYear).WithFields(Week) copies only Week. The required
                // first argument is appended after the params array, which makes the list
                // non-empty after any call.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Provide the fields that must not be copied from the source object. All other fields will be copied.
            /// </summary>
            /// <param name="field">A field in the source (parent) object to be excluded from the copy.</param>
            /// <param name="fields">An optional list of additional fields in the source (parent) object to be excluded from the copy.</param>
            /// <returns>The current instance of the PayrollP32PaymentCopyRecordRequest class.</returns>
            public PayrollP32PaymentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // As with WithFields, a later call replaces the earlier exclusions instead of
                // adding to them.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Specify the target object to have the current field values from the source object as defined by the current instance of the PayrollP32Payment object.
            /// </summary>
            /// <param name="template">The target object you want to copy the current field values to.</param>
            public void Into(PayrollP32Payment template)
            {
                // Each field uses the same rule: exclusion always wins, otherwise the field is
                // copied when the include list is empty or names it. For example,
                // WithFields(TaxYear, Week).ExceptFields(Week) copies only TaxYear, and a request
                // with no filters copies all 20 fields. The rule is checked separately for each
                // property, so selected values overwrite the target unconditionally, null dates
                // included, while unselected properties keep their current values.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;

                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;

                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;

                if (!ExcludedFields.Contains(Fields.ApprLevyDue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApprLevyDue)))
                    template.ApprLevyDue = ParentEntity.ApprLevyDue;

                if (!ExcludedFields.Contains(Fields.CompanyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyCode)))
                    template.CompanyCode = ParentEntity.CompanyCode;

                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;

                // Nullable dates are copied as they are, so a source with no payment date clears
                // the target's DatePaymentMade whenever this field is selected.
                if (!ExcludedFields.Contains(Fields.DatePaymentMade) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DatePaymentMade)))
                    template.DatePaymentMade = ParentEntity.DatePaymentMade;

                if (!ExcludedFields.Contains(Fields.EmpAllowance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowance)))
                    template.EmpAllowance = ParentEntity.EmpAllowance;

                if (!ExcludedFields.Contains(Fields.FromMonth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromMonth)))
                    template.FromMonth = ParentEntity.FromMonth;

                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                    template.Memo = ParentEntity.Memo;

                if (!ExcludedFields.Contains(Fields.NetNic) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetNic)))
                    template.NetNic = ParentEntity.NetNic;

                if (!ExcludedFields.Contains(Fields.NetTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetTax)))
                    template.NetTax = ParentEntity.NetTax;

                if (!ExcludedFields.Contains(Fields.PaymentAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentAmount)))
                    template.PaymentAmount = ParentEntity.PaymentAmount;

                // Copying RecordStatus carries the source's Deleted or Transaction state over to
                // the target; exclude it to keep the target's own status.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference)))
                    template.Reference = ParentEntity.Reference;

                if (!ExcludedFields.Contains(Fields.TaxYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxYear)))
                    template.TaxYear = ParentEntity.TaxYear;

                if (!ExcludedFields.Contains(Fields.ToMonth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToMonth)))
                    template.ToMonth = ParentEntity.ToMonth;

                // Week is the last check, so a target that has every field excluded is never
                // touched at all, not even dereferenced.
                if (!ExcludedFields.Contains(Fields.Week) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Week)))
                    template.Week = ParentEntity.Week;
            }

            /// <summary>
            /// Creates a new instance of the PayrollP32Payment entity and populates it with the current field values from the PayrollP32Payment entity as defined by the current instance of the PayrollP32PaymentCopyRecordRequest class.
            /// </summary>
            /// <returns>The new PayrollP32Payment entity.</returns>
            public PayrollP32Payment AsPayrollP32Payment()
            {
                // With a context, the new entity comes from the context's
                // GetNewPayrollP32Payment(false, true); without one, the parameterless constructor
                // is used, so no defaults are set and RecordId keeps its default. In both cases,
                // Into does not copy the record dates or RecordId.
                PayrollP32Payment template = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollP32Payment(false, true) : new PayrollP32Payment();
                // The same include and exclude filters apply here as in a direct Into call, so a
                // filtered request yields a new entity that is only partly populated.
                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Each alias with an underscore prefix is NotMapped, so it has no column, and it is marked
        /// Obsolete with error set to true, so any use fails to compile and points to the mapped
        /// property named in the message.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CompanyCode' instead.", true)]
        public virtual string _wpy_comp { get; set; }

        [Column("wpy_comp"),
            Display(Name = "Company Code")]
        public virtual string CompanyCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxYear' instead.", true)]
        public virtual string _wpy_year { get; set; }

        [Column("wpy_year"),
            Display(Name = "Tax Year")]
        public virtual string TaxYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Week' instead.", true)]
        public virtual decimal _wpy_week { get; set; }

        /// <summary>
        /// The Range attributes limit Week, FromMonth and ToMonth to between -9 and 99. The bound
        /// is checked only when data-annotation validation runs, not on assignment.
        /// </summary>
        [Column("wpy_week"),
            Display(Name = "Week"),
            Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Week { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FromMonth' instead.", true)]
        public virtual decimal _wpy_frmonth { get; set; }

        [Column("wpy_frmonth"),
            Display(Name = "From Month"),
            Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FromMonth { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DatePaymentMade' instead.", true)]
        public virtual DateTime? _wpy_dtepd { get; set; }

        /// <summary>
        /// Nullable, so a payment with no date is stored as null; the copy request carries that
        /// null over like any other value.
        /// </summary>
        [Column("wpy_dtepd"),
            Display(Name = "Date Payment Made")]
        public virtual DateTime? DatePaymentMade { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentAmount' instead.", true)]
        public virtual decimal _wpy_amntpd { get; set; }

        /// <summary>
        /// The bounds on the money columns are -99999999999 and 999999999999: eleven nines on the
        /// negative side and twelve on the positive side.
        /// </summary>
        [Column("wpy_amntpd"),
            Display(Name = "Payment Amount"),
            Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PaymentAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _wpy_ref { get; set; }

        [Column("wpy_ref"),
            Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _wpy_memo { get; set; }

        [Column("wpy_memo"),
            Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NetTax' instead.", true)]
        public virtual decimal _wpy_nettax { get; set; }

        [Column("wpy_nettax"),
            Display(Name = "Net Tax"),
            Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NetTax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NetNic' instead.", true)]
        public virtual decimal _wpy_netnic { get; set; }

        [Column("wpy_netnic"),
            Display(Name = "Net NIC"),
            Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NetNic { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// CreationDate and AmendmentDate are nullable columns of their own, separate from
        /// RecordCreationDate and RecordLastModifiedDate; SetDefaultValues leaves them unset.
        /// </summary>
        [Column("sq_crdate"),
            Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_crtime"),
            Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_cruser"),
            Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Column("sq_amdate"),
            Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amtime"),
            Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Column("sq_amuser"),
            Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToMonth' instead.", true)]
        public virtual decimal _wpy_tomonth { get; set; }

        [Column("wpy_tomonth"),
            Display(Name = "To Month"),
            Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToMonth { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmpAllowance' instead.", true)]
        public virtual decimal _wpy_eaamnt { get; set; }

        [Column("wpy_eaamnt"),
            Display(Name = "Emp. Allowance"),
            Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowance { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ApprLevyDue' instead.", true)]
        public virtual decimal _wpy_lvdue { get; set; }

        [Column("wpy_lvdue"),
            Display(Name = "Appr. Levy Due"),
            Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ApprLevyDue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// SetDefaultValues fills this property and RecordLastModifiedDate with Now(). Because
        /// neither is in Fields, a copied record keeps its own values for both.
        /// </summary>
        [Column("datecreated"),
            Display(Name = "Date created"),
            OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("datemodified"),
            Display(Name = "Date modified"),
            OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Stored as a short; RecordStatusType treats 1 as Active, 2 as Deleted and 3 as
        /// Transaction.
        /// </summary>
        [Column("state"),
            Display(Name = "State"),
            OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Derived from RecordStatus and not stored, so reading or setting it only reads or changes
        /// RecordStatus.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var ACTIVE = (short)1;
                var DELETED = (short)2;
                var TRANSACTION = (short)3;

                // Any value other than 1, 2 or 3 reads as UnknownType; for example, 0 from an
                // entity built without defaults gives UnknownType, and 3 gives Transaction.
                return RecordStatus == ACTIVE ? RecordStatusTypes.Active : RecordStatus == DELETED ? RecordStatusTypes.Deleted : RecordStatus == TRANSACTION ? RecordStatusTypes.Transaction : RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus; assigning Transaction or
                // UnknownType leaves the stored value as it was, so set RecordStatus to 3 directly
                // to mark a transaction.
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
    }
}
