/*
 * Maps rows of the "nmrdet" table to an entity holding a matrix report cell's report code, row,
 * column, content, alignment, formats and comment, plus creation and modification dates and a
 * numeric state. The three-argument constructor stores the company context and can fill defaults
 * and a new record id through base-class helpers. CopyRecord returns a nested request that copies
 * a chosen set of the nine fields listed in Fields onto another record. That record is either one
 * passed to Into, or a new one built by AsNominalMatrixReportDetail. RecordStatusType converts the
 * stored short to and from RecordStatusTypes.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("nmrdet")]
public class NominalMatrixReportDetail : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so a rename must
        /// change all three.
        /// </summary>
        public override string GetTableName()
        {
            return "nmrdet";
        }
        public static string GetDatabaseTableName()
        {
            return "nmrdet";
        }

        /// <summary>
        /// Leaves every property at its CLR default: null strings, DateTime.MinValue dates and
        /// RecordStatus 0, which RecordStatusType reads as UnknownType.
        /// </summary>
        public NominalMatrixReportDetail() { }

        /// <summary>
        /// The context is stored before the optional steps run. Defaults are applied before the id
        /// is assigned.
        /// </summary>
        public NominalMatrixReportDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Strings become empty rather than null, and state 1 is what RecordStatusType reports as
        /// Active.
        /// </summary>
        public void SetDefaultValues()
        {
            ReportCode = "";
            Row = "";
            Column = "";
            CellContentFormu = "";
            CellAlignment = "";
            CellFormat = "";
            PrintFormat = "";
            FieldComment = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public NominalMatrixReportDetailCopyRecordRequest CopyRecord()
        {
            return new NominalMatrixReportDetailCopyRecordRequest(this);
        }

        

        [Column("nmd_report")]
        [Display(Name = "Report Code")]
        public virtual string ReportCode { get; set; }
        /// <summary>
        /// Each underscore property is excluded from the mapping by NotMapped. Its Obsolete
        /// attribute has error set to true, so any use fails to compile and points to the named
        /// replacement.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportCode' instead.", true)]
        public virtual string _nmd_report { get; set; }

        [Column("nmd_row")]
        [Display(Name = "Row")]
        public virtual string Row { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Row' instead.", true)]
        public virtual string _nmd_row { get; set; }

        [Column("nmd_col")]
        [Display(Name = "Column")]
        public virtual string Column { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Column' instead.", true)]
        public virtual string _nmd_col { get; set; }

        [Column("nmd_con")]
        [Display(Name = "Cell Content (Formu)")]
        public virtual string CellContentFormu { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CellContentFormu' instead.", true)]
        public virtual string _nmd_con { get; set; }

        [Column("nmd_al")]
        [Display(Name = "Cell Alignment")]
        public virtual string CellAlignment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CellAlignment' instead.", true)]
        public virtual string _nmd_al { get; set; }

        [Column("nmd_fmt")]
        [Display(Name = "Cell Format")]
        public virtual string CellFormat { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CellFormat' instead.", true)]
        public virtual string _nmd_fmt { get; set; }

        [Column("nmd_print")]
        [Display(Name = "Print Format")]
        public virtual string PrintFormat { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PrintFormat' instead.", true)]
        public virtual string _nmd_print { get; set; }

        [Column("nmd_commnt")]
        [Display(Name = "Field Comment")]
        public virtual string FieldComment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FieldComment' instead.", true)]
        public virtual string _nmd_commnt { get; set; }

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

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short statusActive = 1;
                short statusDeleted = 2;
                short statusTransaction = 3;
                // Stored values 1, 2 and 3 map to Active, Deleted and Transaction. Any other
                // value, such as the 0 left by the parameterless constructor, yields UnknownType.
                if (RecordStatus == statusActive)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == statusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == statusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
        
            set
            {
                // Only Active and Deleted are handled. Assigning Transaction or UnknownType leaves
                // RecordStatus as it was, so reading the property back can give a different value.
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
        /// Holds the source record plus optional include and exclude lists, and applies them when
        /// Into or AsNominalMatrixReportDetail is called.
        /// </summary>
        public class NominalMatrixReportDetailCopyRecordRequest {

            NominalMatrixReportDetail ParentEntity { get; set; }

            NominalMatrixReportDetail TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means every field is eligible for copying, and it starts
            /// empty.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();

            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalMatrixReportDetailCopyRecordRequest(NominalMatrixReportDetail entity) {

                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of extending it, with the first argument
            /// appended last. For example, WithFields(Row, Column) gives [Column, Row]. A second
            /// call keeps only its own fields.
            /// </summary>
            public NominalMatrixReportDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields) {

                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Also replaces the earlier exclude list. In Into, exclusion is checked first, so a
            /// field in both lists is not copied.
            /// </summary>
            public NominalMatrixReportDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {

                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

             /// <summary>
             /// Copies each of the nine fields that is not excluded and is either listed or allowed
             /// because the include list is empty. The dates and RecordId are never copied. For
             /// example, ExceptFields(RecordStatus) alone copies eight fields, while
             /// WithFields(Row).ExceptFields(Row) copies none.
             /// </summary>
             public void Into(NominalMatrixReportDetail template)
            {

                if (!ExcludedFields.Contains(Fields.CellAlignment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CellAlignment))) template.CellAlignment = ParentEntity.CellAlignment;
                if (!ExcludedFields.Contains(Fields.CellContentFormu) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CellContentFormu))) template.CellContentFormu = ParentEntity.CellContentFormu;
                if (!ExcludedFields.Contains(Fields.CellFormat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CellFormat))) template.CellFormat = ParentEntity.CellFormat;
                if (!ExcludedFields.Contains(Fields.Column) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Column))) template.Column = ParentEntity.Column;
                if (!ExcludedFields.Contains(Fields.FieldComment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldComment))) template.FieldComment = ParentEntity.FieldComment;
                if (!ExcludedFields.Contains(Fields.PrintFormat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintFormat))) template.PrintFormat = ParentEntity.PrintFormat;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ReportCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportCode))) template.ReportCode = ParentEntity.ReportCode;
                if (!ExcludedFields.Contains(Fields.Row) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Row))) template.Row = ParentEntity.Row;
            }
          
            /// <summary>
            /// Builds the target through the source's context when it has one, calling
            /// GetNewNominalMatrixReportDetail with false and true. Without a context it uses the
            /// parameterless constructor, which sets no id or defaults. Into then overwrites the
            /// selected fields.
            /// </summary>
            public NominalMatrixReportDetail AsNominalMatrixReportDetail() {

                NominalMatrixReportDetail template;

                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalMatrixReportDetail(false, true);
                else
                    template = new NominalMatrixReportDetail();

                this.Into(template);

                return template;
            }
        }

/// <summary>
/// Names the nine properties Into can copy. A new copyable property needs both a member here and a
/// matching line in Into.
/// </summary>
public enum Fields
{
CellAlignment,
CellContentFormu,
CellFormat,
Column,
FieldComment,
PrintFormat,
RecordStatus,
ReportCode,
Row
}
}
}
