/*
 * Maps one record of the sladlett table to an object whose properties are bound to columns by
 * attributes, with display names and validation rules. A record is built either bare or through
 * the context-aware constructor, which can fill empty strings, timestamps and Active status and
 * then assign a fresh id. Computed properties translate the stored one-letter correspondence type
 * and the short status code into enums and display text. CopyRecord starts a fluent copy request:
 * WithFields or ExceptFields narrow the set of fields, then Into writes them onto an existing
 * record or AsSalesCorrespContent writes them onto a new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("sladlett")]
    [DebuggerDisplay("SalesCorrespContent [SalesAccountCode={SalesAccountCode}, CorrespLevel={CorrespLevel}]")]
    public class SalesCorrespContent : CoreModelClass
    {
        /// <summary>
        /// The instance and static methods return the same name as the Table attribute, so all
        /// three must change together if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "sladlett";
        }
        public static string GetDatabaseTableName()
        {
            return "sladlett";
        }


        /// <summary>
        /// Leaves every property at its CLR default: strings are null, RecordCreationDate is
        /// DateTime.MinValue and no ParentContext is set, unlike the values SetDefaultValues would
        /// give.
        /// </summary>
        public SalesCorrespContent()
        {

        }

        /// <summary>
        /// ParentContext is stored before defaults or the id are set, and AsSalesCorrespContent
        /// later checks it to decide how copies are created. Passing false for both flags gives a
        /// record tied to the context but otherwise empty.
        /// </summary>
        public SalesCorrespContent(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }
        /// <summary>
        /// Strings get empty values instead of null. DateLastUsed, CreationDate, UpdateDate and
        /// CorrespLevel are not touched, so on a fresh object they stay null and 0.
        /// </summary>
        public void SetDefaultValues()
        {
            SalesAccountCode = "";
            CorrespType = "";
            CorrespContent = "";
            EmailCoverContent = "";
            CreationTime = "";
            CreationUser = "";
            UpdateTime = "";
            UpdateUser = "";
            EmailCoverSubject = "";

            // Stamping both dates and the Active code satisfies the OperaRequired rules on those
            // three columns.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short)RecordStatusTypes.Active;
        }
        /// <summary>
        /// Calling this again on the same object replaces its id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a request bound to this record as the source; nothing is copied until Into or
        /// AsSalesCorrespContent is called.
        /// </summary>
        public SalesCorrespContentCopyRecordRequest CopyRecord()
        {
            return new SalesCorrespContentCopyRecordRequest(this);
        }

        [Column("sb_account")]
        [Display(Name = "Account")]
        public virtual string SalesAccountCode { get; set; }
        /// <summary>
        /// Each underscore-named property mirrors a raw column name but is NotMapped and marked
        /// Obsolete with error set to true, so any use fails to compile and callers must use the
        /// mapped property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual string _sb_account { get; set; }

        /// <summary>
        /// The Range attribute limits the level to 0 through 9 when the model is validated;
        /// assigning the property does not enforce it.
        /// </summary>
        [Column("sb_level")]
        [Display(Name = "Corresp. level")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal CorrespLevel { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CorrespLevel' instead.", true)]
        public virtual decimal _sb_level { get; set; }

        [Column("sb_type")]
        [Display(Name = "Corresp. type")]
        public virtual string CorrespType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CorrespType' instead.", true)]
        public virtual string _sb_type { get; set; }

        [Column("sb_letter")]
        [Display(Name = "Corresp. content")]
        public virtual string CorrespContent { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CorrespContent' instead.", true)]
        public virtual string _sb_letter { get; set; }

        [Column("sb_emlcov")]
        [Display(Name = "E-Mail cover content")]
        public virtual string EmailCoverContent { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EmailCoverContent' instead.", true)]
        public virtual string _sb_emlcov { get; set; }

        [Column("sb_lastused")]
        [Display(Name = "Date last used")]
        public virtual DateTime? DateLastUsed { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DateLastUsed' instead.", true)]
        public virtual DateTime? _sb_lastused { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "Creation date")]
        public virtual DateTime? CreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }


        [Column("sq_crtime")]
        [Display(Name = "Creation time")]
        public virtual string CreationTime { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "Creation user")]
        public virtual string CreationUser { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Update date")]
        public virtual DateTime? UpdateDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UpdateDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Update time")]
        public virtual string UpdateTime { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UpdateTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "Update user")]
        public virtual string UpdateUser { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UpdateUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Column("sb_emlsub")]
        [Display(Name = "E-Mail cover subject")]
        public virtual string EmailCoverSubject { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EmailCoverSubject' instead.", true)]
        public virtual string _sb_emlsub { get; set; }

        /// <summary>
        /// These three columns carry OperaRequired rules, which SetDefaultValues satisfies by
        /// stamping both dates and the Active status.
        /// </summary>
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


        /// <summary>
        /// Navigation to the related SalesAccount; it has no Column attribute and the copy request
        /// never copies it.
        /// </summary>
        [Display(Name = "Accounts (SL)")]
        public virtual SalesAccount SalesAccountsSl { get; set; }


        /// <summary>
        /// Maps the raw short code to an enum; the getter compares against three casted members, so
        /// any other stored code reads back as UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short activeStatus = (short)RecordStatusTypes.Active;
                short deletedStatus = (short)RecordStatusTypes.Deleted;
                short transactionStatus = (short)RecordStatusTypes.Transaction;
                if (RecordStatus == activeStatus)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedStatus)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionStatus)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
                // RecordStatus as it was, so setting Transaction and reading it back returns the
                // earlier status.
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

        /// <summary>
        /// Enum view of CorrespType, which is stored as one letter: B for Both, C for CorrespLetter
        /// and E for EMailCoverLetter.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Corresp. type")]
        public SalesCorrespContentCorrespTypeEnums CorrespTypeEnum
        {
            get
            {

                // String equality here is ordinal and case-sensitive, so "b", or the empty string
                // set by SetDefaultValues, reads as Unknown.
                if ((CorrespType) == "B")
                    return SalesCorrespContentCorrespTypeEnums.Both;
                else if ((CorrespType) == "C")
                    return SalesCorrespContentCorrespTypeEnums.CorrespLetter;
                else if ((CorrespType) == "E")
                    return SalesCorrespContentCorrespTypeEnums.EMailCoverLetter;
                else
                    return SalesCorrespContentCorrespTypeEnums.Unknown;
            }

            set
            {
                // Assigning Unknown matches no case and leaves CorrespType unchanged, so it cannot
                // be used to clear the code.
                switch (value)
                {
                    case SalesCorrespContentCorrespTypeEnums.EMailCoverLetter:
                        {
                            this.CorrespType = "E";
                            break;
                        }
                    case SalesCorrespContentCorrespTypeEnums.Both:
                        {
                            this.CorrespType = "B";
                            break;
                        }
                    case SalesCorrespContentCorrespTypeEnums.CorrespLetter:
                        {
                            this.CorrespType = "C";
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Read-only label for the same letters that CorrespTypeEnum decodes; unlike that property
        /// it has no setter.
        /// </summary>
        [Computed]
        [Display(Name = "Corresp. type")]
        public virtual string CorrespTypeDisplayText
        {
            get
            {

                if (CorrespType == "B") return "Both";
                else if (CorrespType == "C") return "Corresp. letter";
                else if (CorrespType == "E") return "E-mail Cover Letter";
                // Unknown or empty codes give an empty label rather than throwing.
                return "";
            }
        }

        /// <summary>
        /// Holds the source record and two field filters; the filters take effect only when Into
        /// runs.
        /// </summary>
        public class SalesCorrespContentCopyRecordRequest
        {
            private SalesCorrespContent ParentEntity { get; set; }
            private SalesCorrespContent TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, and an empty IncludedFields means every field is allowed;
            /// ExcludedFields always wins over IncludedFields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            

            public SalesCorrespContentCopyRecordRequest(SalesCorrespContent entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The required first argument ensures at least one field is named. Each call replaces
            /// any earlier list rather than adding to it, so WithFields(A).WithFields(B) copies
            /// only B.
            /// </summary>
            public SalesCorrespContentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any earlier exclusions in the same way as WithFields. A field named in both
            /// lists is not copied, because exclusion is checked first.
            /// </summary>
            public SalesCorrespContentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field is copied when it is not excluded and either no include list was given or
            /// the field is listed. Example: ExceptFields(SalesAccountCode) copies all thirteen
            /// other fields, while WithFields(CorrespContent, CorrespType) with
            /// ExceptFields(CorrespType) copies only CorrespContent. RecordCreationDate,
            /// RecordLastModifiedDate and the id are never copied, so the target keeps its own.
            /// </summary>
            public void Into(SalesCorrespContent template)
            {
                if ((!ExcludedFields.Contains(Fields.CorrespContent)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrespContent))))
                    template.CorrespContent = ParentEntity.CorrespContent;

                if ((!ExcludedFields.Contains(Fields.CorrespLevel)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrespLevel))))
                    template.CorrespLevel = ParentEntity.CorrespLevel;

                if ((!ExcludedFields.Contains(Fields.CorrespType)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrespType))))
                    template.CorrespType = ParentEntity.CorrespType;

                if ((!ExcludedFields.Contains(Fields.CreationDate)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))))
                    template.CreationDate = ParentEntity.CreationDate;

                if ((!ExcludedFields.Contains(Fields.CreationTime)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))))
                    template.CreationTime = ParentEntity.CreationTime;

                if ((!ExcludedFields.Contains(Fields.CreationUser)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))))
                    template.CreationUser = ParentEntity.CreationUser;

                if ((!ExcludedFields.Contains(Fields.DateLastUsed)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastUsed))))
                    template.DateLastUsed = ParentEntity.DateLastUsed;

                if ((!ExcludedFields.Contains(Fields.EmailCoverContent)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailCoverContent))))
                    template.EmailCoverContent = ParentEntity.EmailCoverContent;

                if ((!ExcludedFields.Contains(Fields.EmailCoverSubject)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailCoverSubject))))
                    template.EmailCoverSubject = ParentEntity.EmailCoverSubject;

                // RecordStatus is copied as the raw short, so a Transaction code carries over even
                // though the RecordStatusType setter cannot set it.
                if ((!ExcludedFields.Contains(Fields.RecordStatus)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if ((!ExcludedFields.Contains(Fields.SalesAccountCode)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode))))
                    template.SalesAccountCode = ParentEntity.SalesAccountCode;

                if ((!ExcludedFields.Contains(Fields.UpdateDate)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateDate))))
                    template.UpdateDate = ParentEntity.UpdateDate;

                if ((!ExcludedFields.Contains(Fields.UpdateTime)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateTime))))
                    template.UpdateTime = ParentEntity.UpdateTime;

                if ((!ExcludedFields.Contains(Fields.UpdateUser)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateUser))))
                    template.UpdateUser = ParentEntity.UpdateUser;

            }

            /// <summary>
            /// Creates the target and then fills it through Into, so the same include and exclude
            /// filters apply.
            /// </summary>
            public SalesCorrespContent AsSalesCorrespContent()
            {
                SalesCorrespContent result;
                // With a context, the new record comes from the context's
                // GetNewSalesCorrespContent(false, true). Without one, it is a bare object with
                // null strings and default dates, and only the copied fields are set on it.
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesCorrespContent(false, true);
                else
                    result = new SalesCorrespContent();
                Into(result);
                return result;
            }

        }

        /// <summary>
        /// Names each copyable field, and every member has a matching block in Into. A new member
        /// does nothing until Into gets a block for it.
        /// </summary>
        public enum Fields{
            CorrespContent,
            CorrespLevel,
            CorrespType,
            CreationDate,
            CreationTime,
            CreationUser,
            DateLastUsed,
            EmailCoverContent,
            EmailCoverSubject,
            RecordStatus,
            SalesAccountCode,
            UpdateDate,
            UpdateTime,
            UpdateUser,
        }
    }
}
