using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// PAYROLL_PWX_DEPARTMENTS: Model class for the PayrollPwxDepartment table.
    /// </summary>
    [Table("wpdept")]
    [DebuggerDisplay("PayrollPwxDepartment [PssDepartmentCode={PssDepartmentCode}, PssDepartmentName={PssDepartmentName}]")]
    public class PayrollPwxDepartment : CoreModelClass
    {
        public override string GetTableName()
        {
            return "wpdept";
        }

        /// <summary>
        /// Returns the name of the database table that this class represents.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wpdept";
        }

        public PayrollPwxDepartment() : base() { }

        /// <summary>
        /// This constructor requires that ParentContext is specified so defaults can be retrieved from the parent (including from any extended properties fields).
        /// </summary>
        public PayrollPwxDepartment(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            this.ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        //original from Opera 3
        //wpss_dept<Char[10]>
        //wpss_name<Char[30]>
        //pwxid<Char[36]>
        //datecreated<Char[8]>
        //datemodified<Char[8]>
        //state<Smallint>

        /// <summary>
        /// Corresponds to the field named '<b>wpss_dept</b>' in the table '<b>wpdept</b>'.
        /// </summary>
        [Column("wpss_dept")]
        [Display(Name = "PSS Department Code")]
        public virtual string PssDepartmentCode { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpss_dept</b>' in the table '<b>wpdept</b>'.
        /// DEPRECATED: Please use the field '<see cref="PssDepartmentCode"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PssDepartmentCode' instead.", error: true)]
        public virtual string _wpss_dept { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpss_name</b>' in the table '<b>wpdept</b>'.
        /// </summary>
        [Column("wpss_name")]
        [Display(Name = "PSS Department Name")]
        public virtual string PssDepartmentName { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpss_name</b>' in the table '<b>wpdept</b>'.
        /// DEPRECATED: Please use the field '<see cref="PssDepartmentName"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PssDepartmentName' instead.", error: true)]
        public virtual string _wpss_name { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>pwxid</b>' in the table '<b>wpdept</b>'.
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PWX Unique ID")]
        public virtual string PwxUniqueId { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>pwxid</b>' in the table '<b>wpdept</b>'.
        /// DEPRECATED: Please use the field '<see cref="PwxUniqueId"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PwxUniqueId' instead.", error: true)]
        public virtual string _pwxid { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>datecreated</b>' in the table '<b>wpdept</b>'.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = @"Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>datecreated</b>' in the table '<b>wpdept</b>'.
        /// DEPRECATED: Please use the field '<see cref="RecordCreationDate"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", error: true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>datemodified</b>' in the table '<b>wpdept</b>'.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = @"Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>datemodified</b>' in the table '<b>wpdept</b>'.
        /// DEPRECATED: Please use the field '<see cref="RecordLastModifiedDate"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", error: true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>state</b>' in the table '<b>wpdept</b>'.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = @"State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>state</b>' in the table '<b>wpdept</b>'.
        /// DEPRECATED: Please use the field '<see cref="RecordStatus"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", error: true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>state</b>' in the table '<b>wpdept</b>' translated into either of the following:
        /// <see cref="RecordStatusTypes.Active"/>, <see cref="RecordStatusTypes.Deleted"/>, <see cref="RecordStatusTypes.Transaction"/>, <see cref="RecordStatusTypes.UnknownType"/>
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Codes 1, 2 and 3 map to Active, Deleted and Transaction. Any other stored value,
                // including 0 on a record built without defaults, reads as UnknownType and is
                // never rejected.
                short active = 1; short deleted = 2; short transaction = 3;
                if (RecordStatus == active) return RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted are written back. Assigning Transaction or UnknownType
            // leaves RecordStatus unchanged, so the getter may not return what was just set.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2; break;
                }
            }
        }

        /// <summary>
        /// Sets the record default values, values are defaulted in the following order: 1) Using the parent <see cref="CompanyDatabase"/>, if populated. 2) Using the database table default, if specified. 3) Using the default value of the variable type.
        /// </summary>
        public void SetDefaultValues()
        {
            //original from Opera 3
            //wpss_dept<Char[10]>
            //wpss_name<Char[30]>
            //pwxid<Char[36]>
            //datecreated<Char[8]>
            //datemodified<Char[8]>
            //state<Smallint>

            // Pre-set default values.

            /* TABLE fields:
                wpss_dept<Char[10]>
                wpss_name<Char[30]>
                pwxid<Char[36]>
                datecreated<Char[8]>
                datemodified<Char[8]>
                state<Smallint>
            */
            this.PssDepartmentCode = @"";
            this.PssDepartmentName = @"";
            // Each defaulted record gets a fresh PWX identifier. Copying PwxUniqueId through Into
            // later overwrites it with the source's value, so two records can share one identifier
            // unless that field is excluded.
            this.PwxUniqueId = this.GetPwxGuid();
            // Now() is called twice, so the creation and modification dates can differ slightly if
            // the clock ticks between the calls.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // New records start as Active (1), matching the Active code in RecordStatusType.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Sets (or re-sets) the primary record identifier of the current class instance.
        /// </summary>
        public void SetNewRecordId()
        {
            // This replaces any existing RecordId. Calling it on a record that is already stored
            // gives it a new key.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Returns a template of the record to allow fields to be specifically copied.
        /// </summary>
        public PayrollPwxDepartmentCopyRecordRequest CopyRecord()
        {
            return new PayrollPwxDepartmentCopyRecordRequest(this);
        }

        /// <summary>
        /// Represents the data mapped to the table 'wpdept' that can be specftically copied using the CopyRecord method.
        /// </summary>
        public class PayrollPwxDepartmentCopyRecordRequest
        {
            private PayrollPwxDepartment ParentEntity { get; set; }
            /// <summary>
            /// This property is never read or written in this class.
            /// </summary>
            private PayrollPwxDepartment TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollPwxDepartmentCopyRecordRequest(PayrollPwxDepartment entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Specifies which fields should be copied.
            /// </summary>
            public PayrollPwxDepartmentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier include list rather than adding to it. The
                // required first argument means the list is never empty after this call, so
                // copying becomes limited to the named fields.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specfies a list of fields that should NOT be copied.
            /// </summary>
            public PayrollPwxDepartmentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier exclude list. Exclusions win over inclusions in
                // Into, so a field named in both lists is not copied.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the data from this entity into the specified template.
            /// </summary>
            public void Into(PayrollPwxDepartment template)
            {
                // With no include list every listed field is copied. The creation and modification
                // dates are never copied, so the target keeps its own.
                if (!this.ExcludedFields.Contains(Fields.PssDepartmentCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PssDepartmentCode))) template.PssDepartmentCode = this.ParentEntity.PssDepartmentCode;
                if (!this.ExcludedFields.Contains(Fields.PssDepartmentName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PssDepartmentName))) template.PssDepartmentName = this.ParentEntity.PssDepartmentName;
                if (!this.ExcludedFields.Contains(Fields.PwxUniqueId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PwxUniqueId))) template.PwxUniqueId = this.ParentEntity.PwxUniqueId;
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Returns a new <see cref="PayrollPwxDepartment"/> with the copied data from the parent.
            /// </summary>
            public PayrollPwxDepartment AsPayrollPwxDepartment()
            {
                PayrollPwxDepartment result;

                // With a parent context, the new record comes from the context with defaults off
                // and a new id on. Without a context, a bare instance is used with no defaults and
                // no id.
                if (this.ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollPwxDepartment(false, true);
                else
                    result = new PayrollPwxDepartment();

                this.Into(result);
                return result;
            }
        }

        /// <summary>
        /// Defines the available <see cref="PayrollPwxDepartment"/> fields to be specified when using the CopyRecord method in <see cref="PayrollPwxDepartment.PayrollPwxDepartmentCopyRecordRequest"/>.
        /// </summary>
        public enum Fields
        {
            PssDepartmentCode,
            PssDepartmentName,
            PwxUniqueId,
            RecordStatus
        }
    }
}
