/*
 * Maps rows of the wcvrlett table to an entity holding payroll cover letter and e-mail cover text,
 * keyed by employee reference, payroll group and document type. Computed properties translate the
 * one-character DocumentType and LetterType codes and the numeric RecordStatus into enums and
 * display text, and back. Instances are built bare, or through the constructor that attaches a
 * CompanyDatabase context and can also fill defaults and a new record id. CopyRecord starts a
 * fluent request: WithFields or ExceptFields narrow which Fields values are copied, then Into or
 * AsPayrollCoverLetterContent writes them from this entity onto another instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the literals returned by GetTableName and
    /// GetDatabaseTableName; the debugger shows the three fields that identify a letter: group,
    /// employee and document type.
    /// </summary>
    [Table("wcvrlett")]
    [DebuggerDisplay("PayrollCoverLetterContent [PayrollGroupCode={PayrollGroupCode}, EmployeeReference={EmployeeReference}, DocumentType={DocumentType}]")]
    public class PayrollCoverLetterContent : CoreModelClass
    {
        /// <summary>
        /// OLEDB table name: wcvrlett
        /// </summary>
        public override string GetTableName()
        {
            // Instance override used through the CoreModelClass base; returns the same literal as
            // the static GetDatabaseTableName, so both must change together.
            return "wcvrlett";
        }

        /// <summary>
        /// OLEDB table name: wcvrlett
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName for callers that have no instance to ask.
            return "wcvrlett";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PayrollCoverLetterContent()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PayrollCoverLetterContent(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps so that SetDefaultValues and
            // SetNewRecordId run with it already attached.
            ParentContext = parentContext;

            // When false, every string property stays null and the DateTime properties stay at
            // default(DateTime) until the caller sets them.
            if (setDefaultValues)
                SetDefaultValues();

            // Only this flag assigns RecordId; the parameterless constructor leaves it unset.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Set model default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Strings start empty rather than null. The nullable dates CreationDate, UpdateDate
            // and DateLastUsed are not touched and stay null.
            EmployeeReference = @"";
            PayrollGroupCode = @"";
            DocumentType = @"";
            LetterType = @"";
            LetterContent = @"";
            EmailCoverContent = @"";
            EmailCoverSubject = @"";
            CreationTime = @"";
            CreationUser = @"";
            UpdateTime = @"";
            UpdateUser = @"";
            // Both record dates come from the base class Now(), since these two columns carry
            // OperaRequired and must hold a date.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the code RecordStatusType reads as Active, so a defaulted record counts as
            // active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set model new record Id
        /// </summary>
        public void SetNewRecordId()
        {
            // The id comes from the base class NewId(); calling this again on the same instance
            // replaces the earlier id.
            RecordId = NewId();
        }

        /// <summary>
        /// Copy/Clone record values
        /// </summary>
        public PayrollCoverLetterContentCopyRecordRequest CopyRecord()
        {
            // Returns a request bound to this entity as the source; nothing is copied until Into
            // or AsPayrollCoverLetterContent is called on it.
            return new PayrollCoverLetterContentCopyRecordRequest(this);
        }

        /// <summary>
        /// Employee Reference
        /// </summary>
        [Column("wcl_ref")]
        [Display(Name = "Employee Reference")]
        public virtual string EmployeeReference { get; set; }
        /// <summary>
        /// Each underscore-named companion is unmapped and marked obsolete with the error flag, so
        /// any code that references it fails to compile; the named property above it is the one
        /// bound to the column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _wcl_ref { get; set; }


        /// <summary>
        /// Payroll group
        /// </summary>
        [Column("wcl_group")]
        [Display(Name = "Payroll group")]
        public virtual string PayrollGroupCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _wcl_group { get; set; }


        /// <summary>
        /// Document type
        /// </summary>
        [Column("wcl_doctyp")]
        [Display(Name = "Document type")]
        public virtual string DocumentType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DocumentType' instead.", true)]
        public virtual string _wcl_doctyp { get; set; }


        /// <summary>
        /// Letter type
        /// </summary>
        [Column("wcl_lettyp")]
        [Display(Name = "Letter type")]
        public virtual string LetterType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LetterType' instead.", true)]
        public virtual string _wcl_lettyp { get; set; }


        /// <summary>
        /// Letter content
        /// </summary>
        [Column("wcl_letter")]
        [Display(Name = "Letter content")]
        public virtual string LetterContent { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LetterContent' instead.", true)]
        public virtual string _wcl_letter { get; set; }


        /// <summary>
        /// E-Mail cover content
        /// </summary>
        [Column("wcl_emlcov")]
        [Display(Name = "E-Mail cover content")]
        public virtual string EmailCoverContent { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EmailCoverContent' instead.", true)]
        public virtual string _wcl_emlcov { get; set; }


        /// <summary>
        /// E-Mail cover subject
        /// </summary>
        [Column("wcl_emlsub")]
        [Display(Name = "E-Mail cover subject")]
        public virtual string EmailCoverSubject { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EmailCoverSubject' instead.", true)]
        public virtual string _wcl_emlsub { get; set; }


        /// <summary>
        /// Date last used
        /// </summary>
        [Column("wcl_lstusd")]
        [Display(Name = "Date last used")]
        public virtual DateTime? DateLastUsed { get; set; }
        /// <summary>
        /// DateLastUsed is nullable and left null by SetDefaultValues, so a new record has no
        /// last-used date.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateLastUsed' instead.", true)]
        public virtual DateTime? _wcl_lstusd { get; set; }


        /// <summary>
        /// Creation Date: Create date
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation date")]
        public virtual DateTime? CreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }


        /// <summary>
        /// Creation Time: Create time
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation time")]
        public virtual string CreationTime { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }


        /// <summary>
        /// Creation User: Create User
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation user")]
        public virtual string CreationUser { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }


        /// <summary>
        /// Update Date: AM date
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Update date")]
        public virtual DateTime? UpdateDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UpdateDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }


        /// <summary>
        /// Update Time: AM time
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Update time")]
        public virtual string UpdateTime { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UpdateTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }


        /// <summary>
        /// Update User: AM user
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Update user")]
        public virtual string UpdateUser { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UpdateUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }


        /// <summary>
        /// Date created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// RecordCreationDate is not in the Fields enum, so CopyRecord never copies it; a copy
        /// keeps its own creation date.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// Date modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// State
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// RecordStatus is copied by CopyRecord but the two record dates above are not.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }



        /// <summary>
        /// Parent PayrollEmployee where [PayrollCoverLetterContent.EmployeeReference] == [PayrollEmployee.EmployeeCode]
        /// </summary>
        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }


        /// <summary>
        /// State (Custom Property)
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps the stored short to an enum: 1 Active, 2 Deleted, 3 Transaction; any other
            // value, such as 0 on a record built without defaults, gives UnknownType.
            get
            {
                const short Active = 1;
                const short Deleted = 2;
                const short Trans = 3;

                if (RecordStatus == Active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == Trans)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted are written back. Assigning Transaction or UnknownType
            // matches no case, so RecordStatus keeps its previous value; for example, a record at
            // 2 set to Transaction still reads Deleted.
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
        /// DocumentType (Custom Property)<br></br>
        /// </summary>
        [Computed, NotMapped]
        [Display(Name = "Document type")]
        public PayrollCoverLetterContentDocumentTypeEnums DocumentTypeEnum
        {
            get
            {
                // The comparisons are ordinal and case-sensitive, so a lower-case "y", an empty
                // string (the default) or null all give Unknown.
                if (DocumentType == "6")
                    return PayrollCoverLetterContentDocumentTypeEnums.P60;
                else if (DocumentType == "P")
                    return PayrollCoverLetterContentDocumentTypeEnums.Password;
                else if (DocumentType == "W")
                    return PayrollCoverLetterContentDocumentTypeEnums.Welcome;
                else if (DocumentType == "Y")
                    return PayrollCoverLetterContentDocumentTypeEnums.Payslip;
                else
                    return PayrollCoverLetterContentDocumentTypeEnums.Unknown;
            }

            // The setter is the inverse of the getter for the four known values; assigning Unknown
            // matches no case and leaves DocumentType unchanged.
            set
            {
                switch (value)
                {
                    case PayrollCoverLetterContentDocumentTypeEnums.P60:
                        DocumentType = "6";
                        break;
                    case PayrollCoverLetterContentDocumentTypeEnums.Password:
                        DocumentType = "P";
                        break;
                    case PayrollCoverLetterContentDocumentTypeEnums.Welcome:
                        DocumentType = "W";
                        break;
                    case PayrollCoverLetterContentDocumentTypeEnums.Payslip:
                        DocumentType = "Y";
                        break;
                }
            }
        }

        /// <summary>
        /// DocumentType (Custom Display Property)<br></br>
        /// </summary>
        [Computed]
        [Display(Name = "Document type")]
        public virtual string DocumentTypeDisplayText
        {
            get
            {
                // Uses the same four codes as DocumentTypeEnum; any other code, including the
                // empty default, gives an empty string instead of an error.
                if (DocumentType == "6")
                    return "P60";
                else if (DocumentType == "P")
                    return "Password";
                else if (DocumentType == "W")
                    return "Welcome";
                else if (DocumentType == "Y")
                    return "Payslip";
                else
                    return "";
            }
        }

        /// <summary>
        /// LetterType (Custom Property)<br></br>
        /// </summary>
        [Computed, NotMapped]
        [Display(Name = "Letter type")]
        public PayrollCoverLetterContentLetterTypeEnums LetterTypeEnum
        {
            get
            {
                // "D" is the default e-mail cover and "E" the payroll group one; everything else,
                // including the empty default, reads as Unknown.
                if (LetterType == "D")
                    return PayrollCoverLetterContentLetterTypeEnums.DefaultEMailCover;
                else if (LetterType == "E")
                    return PayrollCoverLetterContentLetterTypeEnums.PayrollGroupEMailCover;
                else
                    return PayrollCoverLetterContentLetterTypeEnums.Unknown;
            }

            // Assigning Unknown leaves LetterType unchanged, so the enum cannot be used to clear
            // the stored code.
            set
            {
                switch (value)
                {
                    case PayrollCoverLetterContentLetterTypeEnums.DefaultEMailCover:
                        LetterType = "D";
                        break;
                    case PayrollCoverLetterContentLetterTypeEnums.PayrollGroupEMailCover:
                        LetterType = "E";
                        break;
                }
            }
        }

        /// <summary>
        /// LetterType (Custom Display Property)<br></br>
        /// </summary>
        [Computed]
        [Display(Name = "Letter type")]
        public virtual string LetterTypeDisplayText
        {
            get
            {
                // Text mirrors the two codes of LetterTypeEnum and returns an empty string for any
                // other value.
                if (LetterType == "D")
                    return "Default E-mail Cover";
                else if (LetterType == "E")
                    return "Payroll Group E-mail Cover";
                else
                    return "";
            }
        }

        #region CopyRecord

        /// <summary>
        /// Payroll cover letter content copy record request
        /// </summary>
        public class PayrollCoverLetterContentCopyRecordRequest
        {
            /// <summary>
            /// The parent entity
            /// </summary>
            private PayrollCoverLetterContent ParentEntity { get; set; }

            /// <summary>
            ///  The template to copy fields from
            /// </summary>
            private PayrollCoverLetterContent TemplateSalesAccount { get; set; }

            /// <summary>
            /// The list of fields to copy
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The list of fields to exclude from copying
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Constructor
            /// </summary>
            public PayrollCoverLetterContentCopyRecordRequest(PayrollCoverLetterContent entity)
            {
                // The entity passed in is the source of the copy, not the destination; the
                // destination is passed later to Into.
                ParentEntity = entity;
            }

            /// <summary>
            /// Specify one or more fields to be copied from Template
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public PayrollCoverLetterContentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier included list rather than adding to it. The first
                // argument is appended after the params array, so WithFields(LetterType,
                // LetterContent) gives [LetterContent, LetterType].
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                // Returning the same request lets the caller chain WithFields, ExceptFields and
                // then Into or AsPayrollCoverLetterContent.
                return this;
            }

            /// <summary>
            /// Copy all fields from Template except the one(s) specified
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public PayrollCoverLetterContentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Like WithFields, a later call replaces the earlier exclusion list. Exclusions
                // are checked first in Into, so they win over inclusions.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copy properties of an existing model to a template model
            /// </summary>
            /// <param name="template">The template model</param>
            public void Into(PayrollCoverLetterContent template)
            {
                // Each field is copied only if it is not excluded and either no inclusion list was
                // given or the field is in it. Example: WithFields(LetterType, LetterContent) then
                // ExceptFields(LetterContent) copies LetterType alone; with no calls at all, all
                // fifteen Fields are copied.
                if (!ExcludedFields.Contains(Fields.CreationDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.CreationTime) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(Fields.CreationUser) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;

                if (!ExcludedFields.Contains(Fields.DateLastUsed) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastUsed)))
                    template.DateLastUsed = ParentEntity.DateLastUsed;

                if (!ExcludedFields.Contains(Fields.DocumentType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentType)))
                    template.DocumentType = ParentEntity.DocumentType;

                if (!ExcludedFields.Contains(Fields.EmailCoverContent) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailCoverContent)))
                    template.EmailCoverContent = ParentEntity.EmailCoverContent;

                if (!ExcludedFields.Contains(Fields.EmailCoverSubject) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailCoverSubject)))
                    template.EmailCoverSubject = ParentEntity.EmailCoverSubject;

                // EmployeeReference is copied as a plain value; the Employee navigation property
                // is never assigned here, so the template's own Employee is left as it was.
                if (!ExcludedFields.Contains(Fields.EmployeeReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                    template.EmployeeReference = ParentEntity.EmployeeReference;

                if (!ExcludedFields.Contains(Fields.LetterContent) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LetterContent)))
                    template.LetterContent = ParentEntity.LetterContent;

                if (!ExcludedFields.Contains(Fields.LetterType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LetterType)))
                    template.LetterType = ParentEntity.LetterType;

                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;

                // The raw short is copied, so a Transaction status of 3, which the
                // RecordStatusType setter cannot write, still carries over.
                if (!ExcludedFields.Contains(Fields.RecordStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.UpdateDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateDate)))
                    template.UpdateDate = ParentEntity.UpdateDate;

                if (!ExcludedFields.Contains(Fields.UpdateTime) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateTime)))
                    template.UpdateTime = ParentEntity.UpdateTime;

                // RecordId, RecordCreationDate and RecordLastModifiedDate are not in Fields and
                // are never written, so the template keeps its own values for them.
                if (!ExcludedFields.Contains(Fields.UpdateUser) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateUser)))
                    template.UpdateUser = ParentEntity.UpdateUser;

            }

            /// <summary>
            /// Convert and return the entity values into a new model
            /// </summary>
            /// <returns></returns>
            public PayrollCoverLetterContent AsPayrollCoverLetterContent()
            {
                // Builds a fresh destination and fills it through the same Into rules, so any
                // WithFields or ExceptFields set earlier apply here too.
                PayrollCoverLetterContent template;

                // With a context, the new instance comes from
                // GetNewPayrollCoverLetterContent(false, true) on it. The cast throws
                // InvalidCastException if the stored context is not a CompanyDatabase.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollCoverLetterContent(false, true);
                else
                    template = new PayrollCoverLetterContent();

                // Without a context, the template comes from the parameterless constructor, so
                // fields that Into skips stay null or default(DateTime).
                Into(template);

                // The returned model is separate from the source; the source entity is read but
                // never changed.
                return template;
            }
        }

        /// <summary>
        /// List of all relevant fields in the entity
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Creation Date (sq_crdate)
            /// </summary>
            CreationDate,
            /// <summary>
            /// Creation Time (sq_crtime)
            /// </summary>
            CreationTime,
            /// <summary>
            /// Creation User (sq_cruser)
            /// </summary>
            CreationUser,
            /// <summary>
            /// Date last used (wcl_lstusd)
            /// </summary>
            DateLastUsed,
            /// <summary>
            /// Document type (wcl_doctyp)
            /// </summary>
            DocumentType,
            /// <summary>
            /// E-Mail cover content (wcl_emlcov)
            /// </summary>
            EmailCoverContent,
            /// <summary>
            /// E-Mail cover subject (wcl_emlsub)
            /// </summary>
            EmailCoverSubject,
            /// <summary>
            /// Employee Reference (wcl_ref)
            /// </summary>
            EmployeeReference,
            /// <summary>
            /// Letter content (wcl_letter)
            /// </summary>
            LetterContent,
            /// <summary>
            /// Letter type (wcl_lettyp)
            /// </summary>
            LetterType,
            /// <summary>
            /// Payroll group (wcl_group)
            /// </summary>
            PayrollGroupCode,
            /// <summary>
            /// State (state)
            /// </summary>
            RecordStatus,
            /// <summary>
            /// Update Date (sq_amdate)
            /// </summary>
            UpdateDate,
            /// <summary>
            /// Update Time (sq_amtime)
            /// </summary>
            UpdateTime,
            /// <summary>
            /// Update User (sq_amuser)
            /// </summary>
            UpdateUser,

        }
        #endregion

    }

}
