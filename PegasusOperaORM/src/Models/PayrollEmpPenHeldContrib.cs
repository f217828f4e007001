/*
 * Maps one row of the wephld table to an entity of column-mapped properties and adds a fluent
 * request for copying chosen properties onto another entity. An instance is built bare, or with a
 * parent context followed, if asked, by default values and then a new record id. A copy starts
 * with CopyRecord on the source and can be narrowed with WithFields or ExceptFields. It ends with
 * Into an existing instance or AsPayrollEmpPenHeldContrib for a new one, and the source values are
 * read only at that last step. The Fields enum names the properties the copy can carry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Linq;
using System.Xml.Serialization;

using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("wephld")]
    public partial class PayrollEmpPenHeldContrib : CoreModelClass
    {
        /// <summary>
        /// Leaves every property at its language default: strings null, decimals 0, RecordStatus 0
        /// and no parent context. RecordStatusType therefore reads UnknownType until something sets
        /// it.
        /// </summary>
        public PayrollEmpPenHeldContrib()
        {
        }

        /// <summary>
        /// Assigns the context first, then optionally applies defaults and a new record id, in that
        /// order. With both flags false, the result differs from the parameterless constructor only
        /// by its ParentContext.
        /// </summary>
        public PayrollEmpPenHeldContrib(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                this.SetDefaultValues();
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Returns the same literal as the Table attribute and GetDatabaseTableName, so a rename
        /// must change all three.
        /// </summary>
        public override String GetTableName()
        {
            return ("wephld");
        }

        public static String GetDatabaseTableName()
        {
            return ("wephld");
        }

        /// <summary>
        /// Sets every string column to an empty string rather than null, sets RecordStatus to 1
        /// (Active) and stamps both record dates from Now(). The nullable dates, the amounts, the
        /// release indicators and ParentId are not touched, so on a new instance they stay null or
        /// 0. A 0 indicator reads as not yet released, and the empty PayFrequency reads as Unknown.
        /// </summary>
        public void SetDefaultValues()
        {
            this.EmployeeReference = "";
            this.PayrollGroupCode = "";
            this.PensionSchemeCode = "";
            this.TaxYear = "";
            this.Period = "";
            this.PayFrequency = "";
            this.Memo = "";
            this.CreationTime = "";
            this.CreationUser = "";
            this.AmendmentTime = "";
            this.AmendmentUser = "";
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites RecordId with the value from NewId(), whatever RecordId held before.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Starts a copy request bound to this entity. Nothing is copied until Into or
        /// AsPayrollEmpPenHeldContrib is called, and those read this entity's values at that later
        /// moment.
        /// </summary>
        public PayrollEmpPenHeldContribCopyRecordRequest CopyRecord()
        {
            return new PayrollEmpPenHeldContribCopyRecordRequest(this);
        }

        /// <summary>
        /// Of the text columns, only this one carries OperaRequired; the other strings have no
        /// required check here.
        /// </summary>
        [Column("wph_ref")]
        [Display(Name = "Employee Ref.")]
        [OperaRequired(ErrorMessage = "Employee Ref. must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String EmployeeReference { get; set; }

        [Column("wph_group")]
        [Display(Name = "Group Code")]
        public virtual String PayrollGroupCode { get; set; }

        [Column("wph_code")]
        [Display(Name = "Pension Scheme Code")]
        public virtual String PensionSchemeCode { get; set; }

        [Column("wph_year")]
        [Display(Name = "Tax Year")]
        public virtual String TaxYear { get; set; }

        [Column("wph_period")]
        [Display(Name = "Period")]
        public virtual String Period { get; set; }

        [Column("wph_payfrq")]
        [Display(Name = "Pay Frequency")]
        public virtual String PayFrequency { get; set; }

        [Column("wph_epstdt")]
        [Display(Name = "Earn. Period Start")]
        public virtual DateTime? EarningsPeriodStart { get; set; }

        [Column("wph_ependt")]
        [Display(Name = "Earn. Period End")]
        public virtual DateTime? EarningsPeriodEnd { get; set; }

        [Column("wph_memo")]
        [Display(Name = "Memo")]
        public virtual String Memo { get; set; }

        /// <summary>
        /// Amounts outside -999999999 to 9999999999 fail Range validation with the shared message.
        /// The same bounds apply to the employer contribution and pensionable earnings below.
        /// </summary>
        [Column("wph_eepen")]
        [Display(Name = "EE. Pen. Contr.")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal EePensionContr { get; set; }

        [Column("wph_erpen")]
        [Display(Name = "ER Pen. Contr.")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal EmployerPensionContr { get; set; }

        [Column("wph_penbl")]
        [Display(Name = "Pen'able Earn.")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PenableEarnings { get; set; }

        /// <summary>
        /// Range allows 0 to 9, but only 0, 1 and 2 map to named states in
        /// ReleasedIndicatorLastperiodEnum, so 3 to 9 pass validation yet read as Unknown.
        /// </summary>
        [Column("wph_lprel")]
        [Display(Name = "Released Ind. LP")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ReleasedIndicatorLastperiod { get; set; }

        [Column("wph_tprel")]
        [Display(Name = "Released Ind. TP")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ReleasedIndicatorThisPeriod { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual String CreationTime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual String CreationUser { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual String AmendmentTime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual String AmendmentUser { get; set; }

        /// <summary>
        /// Plain integer column with no required or range check. A bare instance and
        /// SetDefaultValues both leave it at 0, and the copy request transfers it like any other
        /// field.
        /// </summary>
        [Column("wph_prntid")]
        [Display(Name = "Parent ID")]
        public virtual Int32 ParentId { get; set; }

        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// Navigation to the related pension detail. It has no member in Fields, so copy requests
        /// never carry it across.
        /// </summary>
        [Display(Name = "Emp Pension Detail")]
        public virtual PayrollEmpPensionDetail PayrollEmpPensionDetail { get; set; }

        /// <summary>
        /// One member per copyable column property, named exactly as the property, in alphabetical
        /// order. RecordCreationDate, RecordLastModifiedDate and the navigation property have no
        /// member, so Into never copies them. Adding a column needs a member here and a matching
        /// line in Into.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            EarningsPeriodEnd,
            EarningsPeriodStart,
            EePensionContr,
            EmployeeReference,
            EmployerPensionContr,
            Memo,
            ParentId,
            PayFrequency,
            PayrollGroupCode,
            PenableEarnings,
            PensionSchemeCode,
            Period,
            RecordStatus,
            ReleasedIndicatorLastperiod,
            ReleasedIndicatorThisPeriod,
            TaxYear
        }


        #region Copy Record

        /// <summary>
        /// Holds the source entity and two field lists. An empty IncludedFields means every field,
        /// and ExcludedFields always takes precedence over IncludedFields.
        /// </summary>
        public class PayrollEmpPenHeldContribCopyRecordRequest
        {
            private PayrollEmpPenHeldContrib ParentEntity { get; set; }
            private PayrollEmpPenHeldContrib TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollEmpPenHeldContribCopyRecordRequest(PayrollEmpPenHeldContrib entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Only the specified fields will be copied. Do not use in combination with: ExceptFields().
            /// </summary>
            public PayrollEmpPenHeldContribCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier list rather than appending, so WithFields(Memo) followed by
                // WithFields(TaxYear) copies only TaxYear. The required first argument keeps the
                // list non-empty once this is called, and a repeated field simply appears twice.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// All fields except for the specified fields will be copied. Do not use in combination with: WithFields().
            /// </summary>
            public PayrollEmpPenHeldContribCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces rather than appends. If WithFields was called too, a field is
                // copied only when it is in the included list and absent from the excluded one.
                // For example, WithFields(Memo, TaxYear).ExceptFields(Memo) copies TaxYear alone.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Assigns each selected field from the source onto the given instance and leaves every
            /// unselected field of the target as it was. For example, ExceptFields(RecordStatus)
            /// copies 21 of the 22 fields, and with neither list set all 22 are copied. A null
            /// target or a null source entity throws NullReferenceException at the first selected
            /// field.
            /// </summary>
            public void Into(PayrollEmpPenHeldContrib template)
            {
                if (!this.ExcludedFields.Contains(Fields.AmendmentDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!this.ExcludedFields.Contains(Fields.AmendmentTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!this.ExcludedFields.Contains(Fields.AmendmentUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!this.ExcludedFields.Contains(Fields.CreationDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!this.ExcludedFields.Contains(Fields.CreationTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!this.ExcludedFields.Contains(Fields.CreationUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!this.ExcludedFields.Contains(Fields.EarningsPeriodEnd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EarningsPeriodEnd))) template.EarningsPeriodEnd = ParentEntity.EarningsPeriodEnd;
                if (!this.ExcludedFields.Contains(Fields.EarningsPeriodStart) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EarningsPeriodStart))) template.EarningsPeriodStart = ParentEntity.EarningsPeriodStart;
                if (!this.ExcludedFields.Contains(Fields.EePensionContr) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EePensionContr))) template.EePensionContr = ParentEntity.EePensionContr;
                if (!this.ExcludedFields.Contains(Fields.EmployeeReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EmployeeReference))) template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!this.ExcludedFields.Contains(Fields.EmployerPensionContr) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EmployerPensionContr))) template.EmployerPensionContr = ParentEntity.EmployerPensionContr;
                if (!this.ExcludedFields.Contains(Fields.Memo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!this.ExcludedFields.Contains(Fields.ParentId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ParentId))) template.ParentId = ParentEntity.ParentId;
                if (!this.ExcludedFields.Contains(Fields.PayFrequency) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayFrequency))) template.PayFrequency = ParentEntity.PayFrequency;
                if (!this.ExcludedFields.Contains(Fields.PayrollGroupCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayrollGroupCode))) template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!this.ExcludedFields.Contains(Fields.PenableEarnings) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PenableEarnings))) template.PenableEarnings = ParentEntity.PenableEarnings;
                if (!this.ExcludedFields.Contains(Fields.PensionSchemeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PensionSchemeCode))) template.PensionSchemeCode = ParentEntity.PensionSchemeCode;
                if (!this.ExcludedFields.Contains(Fields.Period) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Period))) template.Period = ParentEntity.Period;
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.ReleasedIndicatorLastperiod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReleasedIndicatorLastperiod))) template.ReleasedIndicatorLastperiod = ParentEntity.ReleasedIndicatorLastperiod;
                if (!this.ExcludedFields.Contains(Fields.ReleasedIndicatorThisPeriod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReleasedIndicatorThisPeriod))) template.ReleasedIndicatorThisPeriod = ParentEntity.ReleasedIndicatorThisPeriod;
                if (!this.ExcludedFields.Contains(Fields.TaxYear) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxYear))) template.TaxYear = ParentEntity.TaxYear;
            }

            public PayrollEmpPenHeldContrib AsPayrollEmpPenHeldContrib()
            {
                // Without a parent context, the copy starts from a bare instance, so unselected
                // strings stay null and RecordStatus stays 0. With a context, the instance comes
                // from the context's factory called with false and true. The context is cast to
                // CompanyDatabase, which throws InvalidCastException if it is of another type.
                var instance = (this.ParentEntity.ParentContext == null) ? new PayrollEmpPenHeldContrib() : ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollEmpPenHeldContrib(false, true);
                // Selected fields overwrite whatever values the new instance was created with.
                this.Into(instance);

                return instance;
            }
        }
        #endregion
    }
}
