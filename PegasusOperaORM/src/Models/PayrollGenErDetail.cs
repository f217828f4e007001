using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    #region Using Directives
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    #endregion

    /// <summary>
    /// Class PayrollGenErDetail
    /// </summary>
    /// <seealso cref="CoreModelClass" />
    [Table("wmisc")]
    public class PayrollGenErDetail : CoreModelClass
    {
        #region Enums

        /// <summary>
        /// Enum Fields
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// The wms_aeredt field.
            /// </summary>
            CycReDeclDt,

            /// <summary>
            /// The wms_aecred field.
            /// </summary>
            CycReEnrolDt,

            /// <summary>
            /// The wms_aestdt field.
            /// </summary>
            DutiesStartOrStagingDate,

            /// <summary>
            /// The wms_aergdt field.
            /// </summary>
            EmployerRegistersWithTpr,

            /// <summary>
            /// The wms_aetxt field.
            /// </summary>
            MemoForInputOfMiscNotes,

            /// <summary>
            /// The state field.
            /// </summary>
            RecordStatus,
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string GetTableName()
        {
            // This must stay the same as the Table attribute and GetDatabaseTableName, or instance
            // and static lookups will point at different tables.
            return "wmisc";
        }


        /// <summary>
        /// Gets the name of the database table.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GetDatabaseTableName()
        {
            return "wmisc";
        }                        
        

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollGenErDetail"/> class.
        /// </summary>
        public PayrollGenErDetail()
        {            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollGenErDetail"/> class.
        /// </summary>
        /// <param name="parentContext">The parent context.</param>
        /// <param name="setDefaultValues">if set to <c>true</c> [set default values].</param>
        /// <param name="setRecordNewId">if set to <c>true</c> [set record new identifier].</param>
        public PayrollGenErDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before defaults and the id are set, so those steps and any
            // later copy via AsPayrollGenErDetail can reach it.
            this.ParentContext = parentContext;

            if (setDefaultValues)
            {
                this.SetDefaultValues();
            }

            // This runs after defaults, so SetDefaultValues never overwrites the id. When the flag
            // is false, RecordId keeps whatever value the base class gives it.
            if (setRecordNewId)
            {
                this.SetNewRecordId();
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // The memo is set to empty so a new record does not store null in wms_aetxt.
            this.MemoForInputOfMiscNotes = string.Empty;
            // Both dates come from separate Now() calls, so they may differ slightly. Both are
            // required fields and would otherwise stay at DateTime.MinValue.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reads as Active, so a record with defaults starts
            // active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Sets the new identifier.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Copies the record.
        /// </summary>
        /// <returns>PayrollGenErDetailCopyRecordRequest.</returns>
        public PayrollGenErDetailCopyRecordRequest CopyRecord()
        {
            return new PayrollGenErDetailCopyRecordRequest(this);
        }

        #endregion

        #region Fields

        #region Column Fields

        /// <summary>
        /// Gets or sets the duties start or staging date.
        /// </summary>
        /// <value>The duties start or staging date.</value>
        [Column("wms_aestdt")]
        [Display(Name = "Duties start or staging date")]
        public virtual DateTime? DutiesStartOrStagingDate { get; set; }

        /// <summary>
        /// Gets or sets the  duties start or staging date.
        /// </summary>
        /// <value>The  duties start or staging date.</value>
        [NotMapped]
        [Obsolete("Use property 'DutiesStartOrStagingDate' instead.", true)]
        public virtual DateTime? _wms_aestdt { get; set; }

        /// <summary>
        /// Gets or sets the employer registers with TPR.
        /// </summary>
        /// <value>The employer registers with TPR.</value>
        [Column("wms_aergdt")]
        [Display(Name = "Employer registers with TPR")]
        public virtual DateTime? EmployerRegistersWithTpr { get; set; }

        /// <summary>
        /// Gets or sets the  employer registers with TPR.
        /// </summary>
        /// <value>The  employer registers with TPR.</value>
        [NotMapped]
        [Obsolete("Use property 'EmployerRegistersWithTpr' instead.", true)]
        public virtual DateTime? _wms_aergdt { get; set; }

        /// <summary>
        /// Gets or sets the memo for input of misc. notes.
        /// </summary>
        /// <value>The memo for input of misc. notes.</value>
        [Column("wms_aetxt")]
        [Display(Name = "Memo for input of misc. notes")]
        public virtual string MemoForInputOfMiscNotes { get; set; }

        /// <summary>
        /// Gets or sets the  memo for input of misc. notes.
        /// </summary>
        /// <value>The  memo for input of misc. notes.</value>
        [NotMapped]
        [Obsolete("Use property 'MemoForInputOfMiscNotes' instead.", true)]
        public virtual string _wms_aetxt { get; set; }

        /// <summary>
        /// Gets or sets the cyc. re-enrol dt..
        /// </summary>
        /// <value>The cyc. re-enrol dt..</value>
        [Column("wms_aecred")]
        [Display(Name = "Cyc. Re-Enrol Dt.")]
        public virtual DateTime? CycReEnrolDt { get; set; }

        /// <summary>
        /// Gets or sets the  cyc. re-enrol dt..
        /// </summary>
        /// <value>The  cyc. re-enrol dt..</value>
        [NotMapped]
        [Obsolete("Use property 'CycReEnrolDt' instead.", true)]
        public virtual DateTime? _wms_aecred { get; set; }

        /// <summary>
        /// Gets or sets the cyc. re-decl. dt..
        /// </summary>
        /// <value>The cyc. re-decl. dt..</value>
        [Column("wms_aeredt")]
        [Display(Name = "Cyc. Re-Decl. Dt.")]
        public virtual DateTime? CycReDeclDt { get; set; }

        /// <summary>
        /// Gets or sets the  cyc. re-decl. dt..
        /// </summary>
        /// <value>The  cyc. re-decl. dt..</value>
        [NotMapped]
        [Obsolete("Use property 'CycReDeclDt' instead.", true)]
        public virtual DateTime? _wms_aeredt { get; set; }

        /// <summary>
        /// Gets or sets the date created.
        /// </summary>
        /// <value>The date created.</value>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Gets or sets the  date created.
        /// </summary>
        /// <value>The  date created.</value>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Gets or sets the date modified.
        /// </summary>
        /// <value>The date modified.</value>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets the  date modified.
        /// </summary>
        /// <value>The  date modified.</value>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Gets or sets the  state.
        /// </summary>
        /// <value>The  state.</value>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        #endregion
        #region Non-Column Fields

        /// <summary>
        /// Gets or sets the type of the record status.
        /// </summary>
        /// <value>The type of the record status.</value>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These numbers must match the ones the setter and SetDefaultValues write, 1 for
                // active and 2 for deleted.
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // Only 1, 2 and 3 map to named types. Any other stored value, including the 0 of a
                // record that never had defaults set, reads as UnknownType.
                if (this.RecordStatus == active)
                {
                    return RecordStatusTypes.Active;
                }
                else if (this.RecordStatus == deleted)
                {
                    return RecordStatusTypes.Deleted;
                }
                else if (this.RecordStatus == transaction)
                {
                    return RecordStatusTypes.Transaction;
                }
                else
                {
                    return RecordStatusTypes.UnknownType;
                }
            }
            set
            {
                // Only Active and Deleted are written back. Setting Transaction or UnknownType
                // leaves RecordStatus unchanged, so reading the property after such a set may not
                // return the value just assigned.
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

        #endregion

        /// <summary>
        /// Class PayrollGenErDetailCopyRecordRequest.
        /// </summary>
        public class PayrollGenErDetailCopyRecordRequest
        {
            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="PayrollGenErDetailCopyRecordRequest"/> class.
            /// </summary>
            /// <param name="entity">The entity.</param>
            public PayrollGenErDetailCopyRecordRequest(PayrollGenErDetail entity)
            {
                // Only a reference to the source is kept, so fields are read when Into runs, not
                // when the request is made. Changes to the source in between are copied.
                this.ParentEntity = entity;
            }

            #endregion

            #region Fields

            #region Private Fields

            /// <summary>
            /// Gets or sets the parent entity.
            /// </summary>
            /// <value>The parent entity.</value>
            private PayrollGenErDetail ParentEntity { get; set; }

            /// <summary>
            /// Gets or sets the template record.
            /// </summary>
            /// <value>The template record.</value>
            private PayrollGenErDetail TemplateSalesAccount { get; set; }

            /// <summary>
            /// The included fields
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The excluded fields
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion

            #endregion 

            #region Methods

            /// <summary>
            /// Specified the fields to be copied.
            /// </summary> 
            /// <param name="field">The field.</param>
            /// <param name="fields">The fields.</param>
            /// <returns>PayrollGenErDetailCopyRecordRequest.</returns>
            public PayrollGenErDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the include list rather than adding to it, so only the last
                // WithFields call counts. The required first argument means the list can never be
                // left empty by this call, which would otherwise turn into "copy everything".
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Specified the fields to be ignored by the copy process.
            /// </summary>
            /// <param name="field">The field.</param>
            /// <param name="fields">The fields.</param>
            /// <returns>PayrollGenErDetailCopyRecordRequest.</returns>
            public PayrollGenErDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // As with WithFields, each call replaces the exclude list, so only the last
                // ExceptFields call counts.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies the fields of the current PayrollGenErDetail object into an existing PayrollGenErDetail instance.
            /// </summary>
            /// <param name="template">The template.</param>
            public void Into(PayrollGenErDetail template)
            {
                                                                                
                // A field is copied only if it is not excluded and either no include list was
                // given or the include list names it. Exclusion wins: a field in both lists is
                // skipped. With neither list set, all six fields are copied.
                if (!this.ExcludedFields.Contains(Fields.CycReDeclDt) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CycReDeclDt)))
                {
                    template.CycReDeclDt = this.ParentEntity.CycReDeclDt;
                }

                if (!this.ExcludedFields.Contains(Fields.CycReEnrolDt) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CycReEnrolDt)))
                {
                    template.CycReEnrolDt = this.ParentEntity.CycReEnrolDt;
                }

                if (!this.ExcludedFields.Contains(Fields.DutiesStartOrStagingDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DutiesStartOrStagingDate)))
                {
                    template.DutiesStartOrStagingDate = this.ParentEntity.DutiesStartOrStagingDate;
                }

                if (!this.ExcludedFields.Contains(Fields.EmployerRegistersWithTpr) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EmployerRegistersWithTpr)))
                {
                    template.EmployerRegistersWithTpr = this.ParentEntity.EmployerRegistersWithTpr;
                }

                if (!this.ExcludedFields.Contains(Fields.MemoForInputOfMiscNotes) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MemoForInputOfMiscNotes)))
                {
                    template.MemoForInputOfMiscNotes = this.ParentEntity.MemoForInputOfMiscNotes;
                }

                // RecordStatus is copied as the raw short, so a status with no named type, such as
                // 3 or any other value, carries over unchanged.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                {
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                }
            }

            /// <summary>
            /// Converts to a new PayrollGenErDetail.
            /// </summary>
            /// <returns>PayrollGenErDetail.</returns>
            public PayrollGenErDetail AsPayrollGenErDetail()
            {
                PayrollGenErDetail newTemplate;

                // With a context, the new record is built without defaults but with a new id.
                // Without one, the bare constructor leaves the memo null, the dates at
                // DateTime.MinValue, the status at 0 and no new id. Any field excluded from the
                // copy keeps those values.
                if (this.ParentEntity.ParentContext != null)
                    newTemplate = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollGenErDetail(false, true);
                else
                    newTemplate = new PayrollGenErDetail();

                // Into runs after construction, so copied fields overwrite whatever the new record
                // started with.
                this.Into(newTemplate);

                return newTemplate;
            }
            #endregion
        }
    }
}
