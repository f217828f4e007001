/*
 * Maps one row of the zwximtse table, which holds one employee's timesheet data within a
 * submission batch: dates, hours, a comment, a one-letter status code and the shared created,
 * modified and state columns. Instances are built either bare or through the context-taking
 * constructor, which can fill defaults and then assign a RecordId. Computed properties translate
 * the raw state number and the status letter to enums and display text. CopyRecord starts a fluent
 * request that picks which mapped fields to copy from this row into another instance or into a
 * newly created one.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute and both name methods read the same constant, so the table name is
    /// changed in one place.
    /// </summary>
    [Table(TABLE_NAME)]
    public class PegasusWebXchangeTimesheetEmployeeDetail : CoreModelClass
    {
        const string TABLE_NAME = "zwximtse";

        /// <summary>
        /// Returns the table name.
        /// </summary>
        public override string GetTableName()
        {
            return TABLE_NAME;
        }

        /// <summary>
        /// Returns the table name.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return TABLE_NAME;
        }

        /// <summary>
        ///  Default constructor for this class.
        /// </summary>
        public PegasusWebXchangeTimesheetEmployeeDetail()
        {
            
        }

        /// <summary>
        /// ParentContext is stored first because the copy request later checks it to decide how new
        /// rows are created. With both flags false, strings stay null and RecordStatus stays 0,
        /// which RecordStatusType reads as UnknownType.
        /// </summary>
        public PegasusWebXchangeTimesheetEmployeeDetail(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Sets the default value for properties of this class. Mainly useful for strings fields
        /// which will be initialized to empty string instead of null.
        /// </summary>
        public void SetDefaultValues()
        {
            // Only the string columns and the audit columns are set here. StartDate and ToDate
            // stay null, and Hours and TimesheetSubmissionBatchId stay 0. RecordStatus 1 is what
            // RecordStatusType reports as Active.
            PwxId = "";
            TimesheetComment = "";
            Status = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = Convert.ToInt16(1);
        }

        /// <summary>
        /// Sets a new record ID to new row of table inserted.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Chainable method for copying into a template.
        /// </summary>
        public PegasusWebXchangeTimesheetEmployeeDetailCopyRecordRequest CopyRecord()
        { 
            return new PegasusWebXchangeTimesheetEmployeeDetailCopyRecordRequest(this);
        }

        #region Table Columns

        [Column("ze_batchid")]
        [Display(Name = "Timesheet submission batch ID")]
        public virtual Int32 TimesheetSubmissionBatchId { get; set; }
        /// <summary>
        /// Each underscore-named twin is excluded from mapping and marked Obsolete with error set
        /// to true, so any code still using the raw column name fails to compile instead of writing
        /// to an unmapped property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimesheetSubmissionBatchId' instead.", error: true)]
        public virtual Int32 _ze_batchid { get; set; }

        [Column("ze_eepwxid")]
        [Display(Name = "PWX ID")]
        public virtual string PwxId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PwxId' instead.", error: true)]
        public virtual string _ze_eepwxid { get; set; }

        [Column("ze_fmdate")]
        [Display(Name = "Start date")]
        public virtual DateTime? StartDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'StartDate' instead.", error: true)]
        public virtual DateTime? _ze_fmdate { get; set; }

        [Column("ze_todate")]
        [Display(Name = "To date")]
        public virtual DateTime? ToDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ToDate' instead.", error: true)]
        public virtual DateTime? _ze_todate { get; set; }

        /// <summary>
        /// Data-annotation validation accepts values from -99999 through 999999 inclusive, so
        /// 1000000 or 999999.5 produces the range error message.
        /// </summary>
        [Column("ze_hours")]
        [Display(Name = "Hours")]
        [Range(typeof(Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Hours { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Hours' instead.", error: true)]
        public virtual Decimal _ze_hours { get; set; }

        [Column("ze_comment")]
        [Display(Name = "Timesheet comment")]
        public virtual string TimesheetComment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TimesheetComment' instead.", error: true)]
        public virtual string _ze_comment { get; set; }

        [Column("ze_status")]
        [Display(Name = "Status")]
        public virtual string Status { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Status' instead.", error: true)]
        public virtual string _ze_status { get; set; }

        /// <summary>
        /// SetDefaultValues fills all three of these required audit and state columns.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", error: true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", error: true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", error: true)]
        public virtual Int16 _state { get; set; }

        [Display(Name = "Collection of Tsheet Paymnt/Deducts")]
        public virtual ICollection<PegasusWebXchangeTimesheetPaymentDeduction> PegasusWebXchangeTimesheetPaymentDeductions { get; set; }

        [Display(Name = "Collection of Tsheet Sect. Details")]
        public virtual ICollection<PegasusWebXchangeTimesheetSectionDetail> PegasusWebXchangeTimesheetSectionDetails { get; set; }

        [Display(Name = "PWX Batch Header")]
        public virtual SystemPwxBatchHeader SystemPwxBatchHeader { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps 1, 2 and 3 to Active, Deleted and Transaction. Any other value, including 0 on
            // a bare instance, gives UnknownType.
            get
            {
                var foundValue = RecordStatusTypes.UnknownType;
                Int16 defaultValue = Convert.ToInt16(1);
                Int16 deletedValue = Convert.ToInt16(2);
                Int16 transactionValue = Convert.ToInt16(3);

                if (this.RecordStatus == defaultValue)
                    foundValue = RecordStatusTypes.Active;
                else if (this.RecordStatus == deletedValue)
                    foundValue = RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transactionValue)
                    foundValue = RecordStatusTypes.Transaction;

                return foundValue;
            }
            // Only Active and Deleted are written back. Assigning Transaction or UnknownType
            // leaves RecordStatus unchanged, so a row with state 1 still reads back as Active.
            set
            {
                if (value == RecordStatusTypes.Active)
                    this.RecordStatus = Convert.ToInt16(1);
                else if (value == RecordStatusTypes.Deleted)
                    this.RecordStatus = Convert.ToInt16(2);
            }
        }

        [Computed]
        [NotMapped]
        [Display(Name = "Status")]
        public TsheetEmpDetailStatusEnums StatusEnum
        {
            get
            {
                // The comparison is exact and case-sensitive, so "a", "" and null all give
                // Unknown.
                if (this.Status == "A")
                    return TsheetEmpDetailStatusEnums.Accepted;
                else if (this.Status == "F")
                    return TsheetEmpDetailStatusEnums.Failed;
                else if (this.Status == "J")
                    return TsheetEmpDetailStatusEnums.Rejected;
                else
                    return TsheetEmpDetailStatusEnums.Unknown;
            }
            set
            {
                // Unknown has no case here, so assigning it keeps the previous letter. For
                // example, Status "A" stays "A" and still reads as Accepted.
                switch (value)
                {
                    case TsheetEmpDetailStatusEnums.Rejected:
                        this.Status = "J";
                        break;
                    case TsheetEmpDetailStatusEnums.Failed:
                        this.Status = "F";
                        break;
                    case TsheetEmpDetailStatusEnums.Accepted:
                        this.Status = "A";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Status")]
        public virtual string StatusDisplayText
        {
            get
            {
                // Read-only text for the same three letters. Unmatched codes give an empty string,
                // whereas StatusEnum gives Unknown.
                if (this.Status == "A")
                    return "Accepted";
                else if (this.Status == "F")
                    return "Failed";
                else if (this.Status == "J")
                    return "Rejected";
                else
                    return "";
            }
        }

        #endregion

        #region Copy Record Request

        /// <summary>
        /// Fluent copy request bound to one source row. WithFields and ExceptFields narrow which
        /// fields are copied, then Into or AsPegasusWebXchangeTimesheetEmployeeDetail performs the
        /// copy.
        /// </summary>
        public class PegasusWebXchangeTimesheetEmployeeDetailCopyRecordRequest
        {
            PegasusWebXchangeTimesheetEmployeeDetail ParentEntity { get; set; }
            PegasusWebXchangeTimesheetEmployeeDetail TemplateSalesAccount { get; set; }
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PegasusWebXchangeTimesheetEmployeeDetailCopyRecordRequest(PegasusWebXchangeTimesheetEmployeeDetail entity)
            {
                ParentEntity = entity;
            }

            public PegasusWebXchangeTimesheetEmployeeDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier include list rather than adding to it, so
                // WithFields(Hours).WithFields(Status) copies only Status. The required first
                // argument keeps the list non-empty, which turns off the copy-everything default
                // in Into.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            public PegasusWebXchangeTimesheetEmployeeDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This also replaces any earlier exclude list. The required first argument
                // guarantees that at least one field is excluded.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(PegasusWebXchangeTimesheetEmployeeDetail template)
            {
                // A field is copied when it is not excluded and either no include list exists or
                // the list names it. Exclusion wins, so WithFields(Hours).ExceptFields(Hours)
                // copies nothing. RecordId, the audit dates and the navigation properties have no
                // Fields entry and are never copied.
                if (!ExcludedFields.Contains(Fields.Hours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Hours)))
                    template.Hours = ParentEntity.Hours;
                if (!ExcludedFields.Contains(Fields.PwxId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxId)))
                    template.PwxId = ParentEntity.PwxId;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartDate)))
                    template.StartDate = ParentEntity.StartDate;
                if (!ExcludedFields.Contains(Fields.Status) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Status)))
                    template.Status = ParentEntity.Status;
                if (!ExcludedFields.Contains(Fields.TimesheetComment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimesheetComment)))
                    template.TimesheetComment = ParentEntity.TimesheetComment;
                if (!ExcludedFields.Contains(Fields.TimesheetSubmissionBatchId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimesheetSubmissionBatchId)))
                    template.TimesheetSubmissionBatchId = ParentEntity.TimesheetSubmissionBatchId;
                if (!ExcludedFields.Contains(Fields.ToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDate)))
                    template.ToDate = ParentEntity.ToDate;
            }

            public PegasusWebXchangeTimesheetEmployeeDetail AsPegasusWebXchangeTimesheetEmployeeDetail()
            {
                // With a context, the new row comes from the context with initialiseValues false
                // and initialiseRecordId true. Without a context, the bare constructor is used, so
                // no RecordId is set and uncopied strings stay null. The cast throws if
                // ParentContext is some other type.
                PegasusWebXchangeTimesheetEmployeeDetail newEntity = (ParentEntity.ParentContext is null == false) ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPegasusWebXchangeTimesheetEmployeeDetail(initialiseValues: false, initialiseRecordId: true) : new PegasusWebXchangeTimesheetEmployeeDetail();
                Into(newEntity);
                return newEntity;
            }
        }

        /// <summary>
        /// These members name the copyable columns. A new column needs both an entry here and a
        /// branch in Into to be copied.
        /// </summary>
        public enum Fields
        {
            Hours,
            PwxId,
            RecordStatus,
            StartDate,
            Status,
            TimesheetComment,
            TimesheetSubmissionBatchId,
            ToDate
        }
        #endregion
    }
}
