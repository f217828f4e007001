/*
 * Maps rows of table "zwximc" to an entity. It has mapped column properties, plus obsolete aliases
 * under the raw column names that fail compilation if used. Computed properties turn the
 * single-letter status codes into enum values and display text, and their setters write the same
 * backing columns, so assigning an enum changes the stored code. The context-aware constructor can
 * fill defaults and a new record id. The nested copy request builds include and exclude lists
 * fluently, then copies the selected columns onto another instance through Into or
 * AsSystemPwxChangeRequest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name here is repeated as a literal in GetTableName and GetDatabaseTableName, so
    /// renaming the table means changing all three together.
    /// </summary>
    [Table("zwximc")]
    public class SystemPwxChangeRequest : CoreModelClass
    {
        /// <summary>
        /// Instance override returning the same literal as the Table attribute, for code that holds
        /// only a CoreModelClass reference.
        /// </summary>
        public override string GetTableName()
        {
            return "zwximc";
        }

        /// <summary>
        /// Static counterpart of GetTableName, usable when no instance exists yet.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "zwximc";
        }

        /// <summary>
        /// Leaves every property at its CLR default: strings are null and RecordStatus is 0, which
        /// RecordStatusType reads as UnknownType. The failed-reason getters call Trim, so they need
        /// that column set before they are read.
        /// </summary>
        public SystemPwxChangeRequest() { }

        /// <summary>
        /// ParentContext is assigned before the optional steps, so SetDefaultValues and
        /// SetNewRecordId run with the context in place; defaults are applied before the id.
        /// </summary>
        public SystemPwxChangeRequest(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : this()
        {
            ParentContext = parentContext;
            if (setDefaultValues == true)
                SetDefaultValues();

            if (setRecordNewId == true)
                SetNewRecordId();
        }

        /// <summary>
        /// Gives every string column an empty value and stamps both record dates with the same
        /// Now() helper. BatchId, PwxChangeRequestDate and CreationDate are not touched, so they
        /// stay 0 or null. With these values ProcessStatusFlagEnum reads Unknown, its display text
        /// is "", the failed reason reads Undefined, and RecordStatus 1 reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
                                PwxChangeRequestId = "";
                                PwxWebpage = "";
                ProcessStatusFlag = "";
                ProcessStatusFailedReason = "";
                PwxChangeRequestDetails = "";
                CreationTime = "";
                PssUser = "";
                PwxChangeRequestTime = "";
                            RecordCreationDate = Now();
                RecordLastModifiedDate = Now();
                RecordStatus = 1;
                        }

        /// <summary>
        /// Replaces any existing RecordId with the value from NewId; AsSystemPwxChangeRequest does
        /// not copy RecordId, so a copy keeps the id its new instance was given.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        
		/// <summary>
		/// Only starts a fluent copy request holding this instance as the source; nothing is copied
		/// until Into or AsSystemPwxChangeRequest is called.
		/// </summary>
		public SystemPwxChangeRequestCopyRecordRequest CopyRecord()
        {
            return new SystemPwxChangeRequestCopyRecordRequest(this);
        }

        [Column("zh_batchid")]
        [Display(Name = "Batch ID")]
                                public virtual int BatchId { get; set; }

        /// <summary>
        /// NotMapped keeps the alias out of the mapping, and Obsolete with error set to true turns
        /// any use of it into a compile error pointing at BatchId; every other underscore alias
        /// below follows the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BatchId' instead.", true)]
        public virtual System.Int32 _zh_batchid { get; set; }


        [Column("zh_pwxcrid")]
        [Display(Name = "PWX Change Request ID")]
                                public virtual string PwxChangeRequestId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PwxChangeRequestId' instead.", true)]
        public virtual System.String _zh_pwxcrid { get; set; }


        [Column("zh_webpage")]
        [Display(Name = "PWX Webpage")]
                                public virtual string PwxWebpage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PwxWebpage' instead.", true)]
        public virtual System.String _zh_webpage { get; set; }


        /// <summary>
        /// Nullable and not set by SetDefaultValues, so a freshly defaulted record keeps null here
        /// until a caller assigns it.
        /// </summary>
        [Column("zh_chrqdte")]
        [Display(Name = "PWX Change Request Date")]
                                public virtual System.DateTime? PwxChangeRequestDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PwxChangeRequestDate' instead.", true)]
        public virtual System.DateTime? _zh_chrqdte { get; set; }


        [Column("zh_chrqflg")]
        [Display(Name = "Process Status Flag")]
                                public virtual string ProcessStatusFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProcessStatusFlag' instead.", true)]
        public virtual System.String _zh_chrqflg { get; set; }


        [Column("zh_chrnflg")]
        [Display(Name = "Process Status Failed Reason")]
                                public virtual string ProcessStatusFailedReason { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProcessStatusFailedReason' instead.", true)]
        public virtual System.String _zh_chrnflg { get; set; }


        [Column("zh_chrqdtl")]
        [Display(Name = "PWX Change Request Details")]
                                public virtual string PwxChangeRequestDetails { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PwxChangeRequestDetails' instead.", true)]
        public virtual System.String _zh_chrqdtl { get; set; }


        /// <summary>
        /// Also nullable and left null by SetDefaultValues; the time of creation is held separately
        /// as a string in CreationTime.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
                                public virtual System.DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual System.DateTime? _sq_crdate { get; set; }


        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
                                public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual System.String _sq_crtime { get; set; }


        [Column("zh_chrqby")]
        [Display(Name = "PSS User")]
                                public virtual string PssUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PssUser' instead.", true)]
        public virtual System.String _zh_chrqby { get; set; }


        [Column("zh_chrqtim")]
        [Display(Name = "PWX Change Request Time")]
                                public virtual string PwxChangeRequestTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PwxChangeRequestTime' instead.", true)]
        public virtual System.String _zh_chrqtim { get; set; }


        /// <summary>
        /// OperaRequired marks this and the next two columns as mandatory; SetDefaultValues fills
        /// all three, but the parameterless constructor leaves them at DateTime.MinValue and 0.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
                                public virtual System.DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }


        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
                                public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }


        [Column("state")]
            [Display(Name = "State")]
            [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
                                public virtual System.Int16 RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        
        
               		/// <summary>
               		/// Navigation to the batch header. It is not listed in Fields, so the copy
               		/// request never transfers it.
               		/// </summary>
               		[Display(Name = "PWX Batch Header")]

        public virtual SystemPwxBatchHeader SystemPwxBatchHeader { get; set; }

        #region Column group: Record status type
        /// <summary>
        /// Getter maps RecordStatus 1 to Active, 2 to Deleted, 3 to Transaction, and anything else,
        /// such as the 0 left by the parameterless constructor, to UnknownType. The setter handles
        /// only Active and Deleted; assigning Transaction or UnknownType leaves RecordStatus
        /// unchanged.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The three codes are local constants compared with RecordStatus; the setter
                // writes the literals 1 and 2, so a code change must be made in both places.
                short zState = 1;
short dState = 2;
short tState = 3;

                if (RecordStatus == zState)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == dState)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == tState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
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
        #endregion

        #region Column group: Process Status Flag extra computed columns grouping
        /// <summary>
        /// Compares the flag exactly, without trimming, so a padded value such as "F " falls
        /// through to Unknown. The setter writes one letter per known member; assigning Unknown
        /// matches no case and leaves the stored flag as it was.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Process Status Flag")]
        public SystemPwxChangeRequestProcessStatusFlagEnums ProcessStatusFlagEnum
        {
            get
            {
                if (ProcessStatusFlag == "F")
                    return SystemPwxChangeRequestProcessStatusFlagEnums.Failed;
                else if (ProcessStatusFlag == "R")
                    return SystemPwxChangeRequestProcessStatusFlagEnums.Rejected;
                else if (ProcessStatusFlag == "U")
                    return SystemPwxChangeRequestProcessStatusFlagEnums.Updated;
                else if (ProcessStatusFlag == "J")
                    return SystemPwxChangeRequestProcessStatusFlagEnums.UserRejected;
                else if (ProcessStatusFlag == "A")
                    return SystemPwxChangeRequestProcessStatusFlagEnums.Successful;
                else
                    return SystemPwxChangeRequestProcessStatusFlagEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case SystemPwxChangeRequestProcessStatusFlagEnums.Failed:
                        ProcessStatusFlag = "F";
                        break;
                    case SystemPwxChangeRequestProcessStatusFlagEnums.Rejected:
                        ProcessStatusFlag = "R";
                        break;
                    case SystemPwxChangeRequestProcessStatusFlagEnums.Updated:
                        ProcessStatusFlag = "U";
                        break;
                    case SystemPwxChangeRequestProcessStatusFlagEnums.UserRejected:
                        ProcessStatusFlag = "J";
                        break;
                    case SystemPwxChangeRequestProcessStatusFlagEnums.Successful:
                        ProcessStatusFlag = "A";
                        break;
                }
            }
        }
        
        /// <summary>
        /// Uses the same five letters as ProcessStatusFlagEnum, also compared without trimming; any
        /// other value, including the empty default, yields an empty string.
        /// </summary>
        [Computed]

        [Display(Name = "Process Status Flag")]
        public virtual string ProcessStatusFlagDisplayText
        {
            get
            {
                if (ProcessStatusFlag == "F")
                    return "Failed";
                else if (ProcessStatusFlag == "R")
                    return "Rejected";
                else if (ProcessStatusFlag == "U")
                    return "Updated";
                else if (ProcessStatusFlag == "J")
                    return "User rejected";
                else if (ProcessStatusFlag == "A")
                    return "Successful";
                else
                    return "";
            }
        }
        #endregion
        #region Column group: Process Status Failed Reason extra computed columns grouping
        /// <summary>
        /// Trims before comparing, so "A " still maps to Successful and a blank or whitespace-only
        /// value maps to Undefined, while any other unrecognised text maps to Unknown. The setter
        /// writes the bare letter, or "" for Undefined, and ignores Unknown. Both accessors assume
        /// the column is not null.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Process Status Failed Reason")]
        public SystemPwxChangeRequestProcessStatusFailedReasonEnums ProcessStatusFailedReasonEnum
        {
            get
            {
                if (ProcessStatusFailedReason.Trim() == "A")
                    return SystemPwxChangeRequestProcessStatusFailedReasonEnums.Successful;
                else if (ProcessStatusFailedReason.Trim() == "D")
                    return SystemPwxChangeRequestProcessStatusFailedReasonEnums.FailedDeceased;
                else if (ProcessStatusFailedReason.Trim() == "J")
                    return SystemPwxChangeRequestProcessStatusFailedReasonEnums.UserRejected;
                else if (ProcessStatusFailedReason.Trim() == "I")
                    return SystemPwxChangeRequestProcessStatusFailedReasonEnums.FailedInUse;
                else if (ProcessStatusFailedReason.Trim() == "L")
                    return SystemPwxChangeRequestProcessStatusFailedReasonEnums.FailedLeaver;
                else if (ProcessStatusFailedReason.Trim() == "N")
                    return SystemPwxChangeRequestProcessStatusFailedReasonEnums.NotProcessed;
                else if (ProcessStatusFailedReason.Trim() == "X")
                    return SystemPwxChangeRequestProcessStatusFailedReasonEnums.FailedDeleted;
                else if (ProcessStatusFailedReason.Trim() == "")
                    return SystemPwxChangeRequestProcessStatusFailedReasonEnums.Undefined;
                else
                    return SystemPwxChangeRequestProcessStatusFailedReasonEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case SystemPwxChangeRequestProcessStatusFailedReasonEnums.Successful:
                        ProcessStatusFailedReason = "A";
                        break;
                    case SystemPwxChangeRequestProcessStatusFailedReasonEnums.FailedDeceased:
                        ProcessStatusFailedReason = "D";
                        break;
                    case SystemPwxChangeRequestProcessStatusFailedReasonEnums.UserRejected:
                        ProcessStatusFailedReason = "J";
                        break;
                    case SystemPwxChangeRequestProcessStatusFailedReasonEnums.FailedInUse:
                        ProcessStatusFailedReason = "I";
                        break;
                    case SystemPwxChangeRequestProcessStatusFailedReasonEnums.FailedLeaver:
                        ProcessStatusFailedReason = "L";
                        break;
                    case SystemPwxChangeRequestProcessStatusFailedReasonEnums.NotProcessed:
                        ProcessStatusFailedReason = "N";
                        break;
                    case SystemPwxChangeRequestProcessStatusFailedReasonEnums.FailedDeleted:
                        ProcessStatusFailedReason = "X";
                        break;
                    case SystemPwxChangeRequestProcessStatusFailedReasonEnums.Undefined:
                        ProcessStatusFailedReason = "";
                        break;
                }
            }
        }
        
        /// <summary>
        /// Mirrors ProcessStatusFailedReasonEnum: a blank value shows "Undefined", while an
        /// unrecognised letter shows an empty string, so the two cases look different on screen.
        /// </summary>
        [Computed]

        [Display(Name = "Process Status Failed Reason")]
        public virtual string ProcessStatusFailedReasonDisplayText
        {
            get
            {
                if (ProcessStatusFailedReason.Trim() == "A")
                    return "Successful";
                else if (ProcessStatusFailedReason.Trim() == "D")
                    return "Failed (Deceased)";
                else if (ProcessStatusFailedReason.Trim() == "J")
                    return "User Rejected";
                else if (ProcessStatusFailedReason.Trim() == "I")
                    return "Failed (In Use)";
                else if (ProcessStatusFailedReason.Trim() == "L")
                    return "Failed (Leaver)";
                else if (ProcessStatusFailedReason.Trim() == "N")
                    return "Not Processed";
                else if (ProcessStatusFailedReason.Trim() == "X")
                    return "Failed (Deleted)";
                else if (ProcessStatusFailedReason.Trim() == "")
                    return "Undefined";
                else
                    return "";
            }
        }
        #endregion

        #region Copy record request
        /// <summary>
        /// Fluent builder for a field-by-field copy: CopyRecord supplies the source, WithFields and
        /// ExceptFields choose columns, and Into or AsSystemPwxChangeRequest performs the copy.
        /// </summary>
        public class SystemPwxChangeRequestCopyRecordRequest
        {
            /// <summary>
            /// An empty include list means every field in Fields is eligible, and any field in the
            /// exclude list is skipped even if it is also included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            private SystemPwxChangeRequest ParentEntity { get; set; }
            private SystemPwxChangeRequest TemplateSalesAccount { get; set; }

            public SystemPwxChangeRequestCopyRecordRequest(SystemPwxChangeRequest entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces rather than extends the include list, so a second call discards the first.
            /// The required first parameter guarantees at least one entry; WithFields(PssUser,
            /// PwxWebpage) stores [PwxWebpage, PssUser], and order does not matter because only
            /// Contains is used.
            /// </summary>
            public SystemPwxChangeRequestCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way. With no include list,
            /// ExceptFields(RecordStatus) copies every listed field except RecordStatus.
            /// </summary>
            public SystemPwxChangeRequestCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each column is copied when it is not excluded and the include list is empty or
            /// contains it. For example, WithFields(PssUser).ExceptFields(PssUser) copies nothing.
            /// RecordId, the two record dates, ParentContext and the batch header are never copied,
            /// so the target keeps its own values for those. The target's selected columns are
            /// overwritten, even with null.
            /// </summary>
            public void Into(SystemPwxChangeRequest template)
            {
                if (!ExcludedFields.Contains(Fields.BatchId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchId)))
                    template.BatchId = ParentEntity.BatchId;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.ProcessStatusFailedReason) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessStatusFailedReason)))
                    template.ProcessStatusFailedReason = ParentEntity.ProcessStatusFailedReason;
                if (!ExcludedFields.Contains(Fields.ProcessStatusFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessStatusFlag)))
                    template.ProcessStatusFlag = ParentEntity.ProcessStatusFlag;
                if (!ExcludedFields.Contains(Fields.PssUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssUser)))
                    template.PssUser = ParentEntity.PssUser;
                if (!ExcludedFields.Contains(Fields.PwxChangeRequestDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxChangeRequestDate)))
                    template.PwxChangeRequestDate = ParentEntity.PwxChangeRequestDate;
                if (!ExcludedFields.Contains(Fields.PwxChangeRequestDetails) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxChangeRequestDetails)))
                    template.PwxChangeRequestDetails = ParentEntity.PwxChangeRequestDetails;
                if (!ExcludedFields.Contains(Fields.PwxChangeRequestId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxChangeRequestId)))
                    template.PwxChangeRequestId = ParentEntity.PwxChangeRequestId;
                if (!ExcludedFields.Contains(Fields.PwxChangeRequestTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxChangeRequestTime)))
                    template.PwxChangeRequestTime = ParentEntity.PwxChangeRequestTime;
                if (!ExcludedFields.Contains(Fields.PwxWebpage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxWebpage)))
                    template.PwxWebpage = ParentEntity.PwxWebpage;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// With a context, the source's ParentContext must be a CompanyDatabase for the cast to
            /// succeed, and the new instance comes from its GetNewSystemPwxChangeRequest called
            /// with false and true. Without a context, the parameterless constructor is used, so
            /// uncopied strings stay null and RecordStatus stays 0 unless it is copied.
            /// </summary>
            public SystemPwxChangeRequest AsSystemPwxChangeRequest()
            {
                SystemPwxChangeRequest template;

                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemPwxChangeRequest(false, true);
                else
                    template = new SystemPwxChangeRequest();
				
                // The copy runs after creation, so the copied values replace whatever the new
                // instance was given.
                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Names the columns the copy request can select. A new column is copied only after it gets
        /// both a member here and a matching check in Into.
        /// </summary>
        public enum Fields
        {
                        BatchId,
CreationDate,
CreationTime,
ProcessStatusFailedReason,
ProcessStatusFlag,
PssUser,
PwxChangeRequestDate,
PwxChangeRequestDetails,
PwxChangeRequestId,
PwxChangeRequestTime,
PwxWebpage,
RecordStatus
        }
        #endregion

    }
}
