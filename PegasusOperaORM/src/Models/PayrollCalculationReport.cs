/*
 * Maps one row of the wcarp table to an entity that holds an employee reference, a payroll group
 * code and a piece of report text, plus the shared created, modified and state columns. A new
 * entity is normally built through the context-taking constructor, which can stamp defaults and a
 * fresh record id. Values move between entities through a copy request: CopyRecord captures the
 * source, WithFields or ExceptFields narrows the columns, and Into or AsPayrollCalculationReport
 * writes them into a target. RecordStatusType gives an enum view over the stored short state
 * value.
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
    /// Class mapping directly to wcarp
    /// </summary>
    [Table("wcarp")]
    [DebuggerDisplay("PayrollCalculationReport [EmployeeReference={EmployeeReference}, ReportText={ReportText}]")]
    public class PayrollCalculationReport : CoreModelClass
    {
        #region Public members relating to table/class

        /// <summary>
        /// The instance override and the static GetDatabaseTableName return the same literal as the
        /// Table attribute, so all three must be changed together if the table is renamed.
        /// </summary>
        public override string GetTableName()
        {
            return "wcarp";
        }

        public static string GetDatabaseTableName()
        {
            return "wcarp";
        }

        #endregion

        #region Constructors

        //Parameterless constructor that does nothing required for some cases where an object is
        //created but no properties are needed
        public PayrollCalculationReport()
        {
        }

        //Standard constructor that most situations will want to use
        public PayrollCalculationReport(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is kept on the entity so that a later AsPayrollCalculationReport can
            // create its copy through the same CompanyDatabase.
            ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            // Defaults are applied before the id, but the two flags are independent, so an entity
            // can get an id with its properties still at their type defaults.
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        #endregion

        /// <summary>
        /// String columns become empty strings rather than null, both audit dates take Now(), and
        /// the state starts as Active; RecordId is left alone and is only set by SetNewRecordId.
        /// </summary>
        public void SetDefaultValues()
        {
            EmployeeReference = "";
            ReportText = "";
            PayrollGroupCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short)RecordStatusTypes.Active;

            return;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #region Copy Record

        /// <summary>
        ///     Creates a copy record request that will copy values
        ///     in the current entity into the target record.
        /// </summary>
        /// <returns></returns> 
        public PayrollCalculationReportCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this entity rather than a snapshot, so changes made
            // to the source before Into runs are the values that get copied.
            return new PayrollCalculationReportCopyRecordRequest(this);
        }

        /// <summary>
        /// Transaction Model class for copying values from one existing entity into another
        /// </summary>
        public class PayrollCalculationReportCopyRecordRequest
        {
            private PayrollCalculationReport ParentEntity { get; set; }

            private PayrollCalculationReport TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means no restriction: Into then copies every column except the
            /// excluded ones.
            /// </summary>
            private List<PayrollCalculationReport.Fields> IncludedFields { get; set; } = new List<PayrollCalculationReport.Fields>();

            private List<PayrollCalculationReport.Fields> ExcludedFields { get; set; } = new List<PayrollCalculationReport.Fields>();

            public PayrollCalculationReportCopyRecordRequest(PayrollCalculationReport entity)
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
            public PayrollCalculationReportCopyRecordRequest WithFields(PayrollCalculationReport.Fields field, params PayrollCalculationReport.Fields[] fields)
            {
                // Each call replaces the earlier list instead of adding to it, and the required
                // first argument means the list can never be emptied again through this method;
                // duplicates are harmless because the list is only used for Contains checks.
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
            public PayrollCalculationReportCopyRecordRequest ExceptFields(PayrollCalculationReport.Fields field, params PayrollCalculationReport.Fields[] fields)
            {
                // As with WithFields, a second call replaces the earlier exclusions rather than
                // merging them.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }


            /// <summary>
            ///     Copies the supplied or deducted fields from the PayrollCalculationReport entity
            ///     into the given destination entity.
            /// </summary>
            /// <param name="template"></param>
            public void Into(PayrollCalculationReport template)
            {
                // Each column passes two checks in turn: it must not be excluded, and then either
                // no include list was given or it is on that list, so an exclusion beats an
                // inclusion. Example: WithFields(EmployeeReference,
                // ReportText).ExceptFields(ReportText) copies only EmployeeReference. RecordId and
                // the two audit dates have no Fields member and are never copied.
                if (!ExcludedFields.Contains(PayrollCalculationReport.Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalculationReport.Fields.EmployeeReference)))
                    template.EmployeeReference = ParentEntity.EmployeeReference;

                if (!ExcludedFields.Contains(PayrollCalculationReport.Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalculationReport.Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;

                if (!ExcludedFields.Contains(PayrollCalculationReport.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalculationReport.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(PayrollCalculationReport.Fields.ReportText) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollCalculationReport.Fields.ReportText)))
                    template.ReportText = ParentEntity.ReportText;

            }

            /// <summary>
            ///     Returns a new copy of the entity with the specified fields copied
            ///     into a it from this entity.
            /// </summary>
            /// <returns></returns>
            public PayrollCalculationReport AsPayrollCalculationReport()
            {
                PayrollCalculationReport payrollCalculationReport;

                // With a context the target comes from the context's
                // GetNewPayrollCalculationReport; without one it is a bare instance with no
                // context, defaults or id, so any column that Into skips stays null or zero.
                if (ParentEntity.ParentContext != null)
                    payrollCalculationReport = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollCalculationReport(false, true);
                else
                    payrollCalculationReport = new PayrollCalculationReport();


                Into(payrollCalculationReport);

                return payrollCalculationReport;
            }

        }

        #endregion

        /// <summary>
        /// Lists the columns the copy request can include or exclude; a new column is only copyable
        /// once it is added here and given its own check in Into.
        /// </summary>
        public enum Fields
        {
            EmployeeReference,
            PayrollGroupCode,
            RecordStatus,
            ReportText,
        }

        #region Table Properties

        [Column("wz_ref")]
        [Display(Name = "Employee Reference")]
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }
        /// <summary>
        /// The true flag on Obsolete makes any use of this alias a compile error, and NotMapped
        /// keeps it off the table, so only EmployeeReference reaches the wz_ref column.
        /// </summary>
        [NotMapped, Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _wz_ref { get; set; }

        [Column("wz_text")]
        [Display(Name = "Report Text")]
        public virtual string ReportText { get; set; }
        [NotMapped, Obsolete("Use property 'ReportText' instead.", true)]
        public virtual string _wz_text { get; set; }

        [Column("wz_group")]
        [Display(Name = "Group Code")]
        public virtual string PayrollGroupCode { get; set; }
        [NotMapped, Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _wz_group { get; set; }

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
                // The getter compares the raw short against each known status in turn; a stored
                // value that matches none of them reads back as UnknownType instead of throwing.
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
                // Only Active and Deleted write to RecordStatus; assigning any other enum value
                // leaves the stored state as it was.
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

        #endregion

    }
}
