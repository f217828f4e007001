/*
 * Maps rows of the seqerpt table, which holds report, modules, recipient, subject, body,
 * attachment name, version digits and report name, plus two timestamps and a short status. The
 * three-argument constructor attaches the owning SystemDatabase and can apply defaults and a
 * record id. CopyRecord starts a fluent request: WithFields or ExceptFields picks among the nine
 * copyable columns, Into writes them onto an existing entity, and AsSystemReportEmailDetail builds
 * a new target and fills it. RecordStatusType reads and writes the stored status as
 * RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using DelegateDecompiler;


namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// The DebuggerDisplay attribute makes the debugger show each instance by its Report value.
    /// </summary>
    [Table("seqerpt")]
    [DebuggerDisplay("SystemReportEmailDetail [Report={Report}]")]
    public class SystemReportEmailDetail : CoreModelClass
    {
        public override string GetTableName() { return "seqerpt"; }
        public static string GetDatabaseTableName() { return "seqerpt"; }

        public SystemReportEmailDetail() : base()
        {
        }

        /// <summary>
        /// ParentContext is assigned before anything else, because AsSystemReportEmailDetail on a
        /// copy of this entity later casts it to SystemDatabase. Defaults are applied before the
        /// id. With both flags false, all strings stay null and the decimal stays 0.
        /// </summary>
        public SystemReportEmailDetail(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets the seven string columns to empty strings and stamps both dates with separate Now()
        /// calls. It also sets status 1, read back as Active. AttachmentFileVersionDigits is not
        /// touched and stays 0, which lies inside its allowed range of 0 to 9.
        /// </summary>
        public void SetDefaultValues()
        {
            this.Report = "";
            this.Modules = "";
            this.Recipient = "";
            this.Subject = "";
            this.Body = "";
            this.AttachmentFilename = "";
            this.ReportName = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = (short)1;
        }

        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        public SystemReportEmailDetailCopyRecordRequest CopyRecord()
        {
            return new SystemReportEmailDetailCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists the columns a copy request can name. The two dates and RecordId are not listed, so
        /// no copy ever carries them.
        /// </summary>
        public enum Fields
        {
            AttachmentFilename,
            AttachmentFileVersionDigits,
            Body,
            Modules,
            Recipient,
            RecordStatus,
            Report,
            ReportName,
            Subject
        }

        public class SystemReportEmailDetailCopyRecordRequest
        {
            private SystemReportEmailDetail ParentEntity { get; set; }
            private SystemReportEmailDetail TemplateSalesAccount { get; set; }
            private List<SystemReportEmailDetail.Fields> IncludedFields { get; set; } = new List<SystemReportEmailDetail.Fields>();
            private List<SystemReportEmailDetail.Fields> ExcludedFields { get; set; } = new List<SystemReportEmailDetail.Fields>();

            public SystemReportEmailDetailCopyRecordRequest(SystemReportEmailDetail entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Builds a new inclusion list from the params array and then appends the first
            /// argument. WithFields(Body, Subject, Recipient) gives [Subject, Recipient, Body]. A
            /// second call discards the first list entirely.
            /// </summary>
            public SystemReportEmailDetailCopyRecordRequest WithFields(SystemReportEmailDetail.Fields field, params SystemReportEmailDetail.Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclusion list in the same way. Exclusions are checked first in Into,
            /// so a field named in both lists is not copied.
            /// </summary>
            public SystemReportEmailDetailCopyRecordRequest ExceptFields(SystemReportEmailDetail.Fields field, params SystemReportEmailDetail.Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each of the nine columns is tested separately. It is copied when it is not excluded
            /// and either the inclusion list is empty or contains it. With WithFields(Subject,
            /// Body) and ExceptFields(Body), only Subject is copied, and every other target column
            /// keeps its own value.
            /// </summary>
            public void Into(SystemReportEmailDetail template)
            {
                if ((!ExcludedFields.Contains(SystemReportEmailDetail.Fields.AttachmentFilename)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(SystemReportEmailDetail.Fields.AttachmentFilename)))) template.AttachmentFilename = ParentEntity.AttachmentFilename;
                // The decimal is copied as it stands. Its 0 to 9 Range attribute is not checked
                // here.
                if ((!ExcludedFields.Contains(SystemReportEmailDetail.Fields.AttachmentFileVersionDigits)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(SystemReportEmailDetail.Fields.AttachmentFileVersionDigits)))) template.AttachmentFileVersionDigits = ParentEntity.AttachmentFileVersionDigits;
                if ((!ExcludedFields.Contains(SystemReportEmailDetail.Fields.Body)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(SystemReportEmailDetail.Fields.Body)))) template.Body = ParentEntity.Body;
                if ((!ExcludedFields.Contains(SystemReportEmailDetail.Fields.Modules)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(SystemReportEmailDetail.Fields.Modules)))) template.Modules = ParentEntity.Modules;
                if ((!ExcludedFields.Contains(SystemReportEmailDetail.Fields.Recipient)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(SystemReportEmailDetail.Fields.Recipient)))) template.Recipient = ParentEntity.Recipient;
                if ((!ExcludedFields.Contains(SystemReportEmailDetail.Fields.RecordStatus)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(SystemReportEmailDetail.Fields.RecordStatus)))) template.RecordStatus = ParentEntity.RecordStatus;
                if ((!ExcludedFields.Contains(SystemReportEmailDetail.Fields.Report)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(SystemReportEmailDetail.Fields.Report)))) template.Report = ParentEntity.Report;
                if ((!ExcludedFields.Contains(SystemReportEmailDetail.Fields.ReportName)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(SystemReportEmailDetail.Fields.ReportName)))) template.ReportName = ParentEntity.ReportName;
                if ((!ExcludedFields.Contains(SystemReportEmailDetail.Fields.Subject)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(SystemReportEmailDetail.Fields.Subject)))) template.Subject = ParentEntity.Subject;
            }

            public SystemReportEmailDetail AsSystemReportEmailDetail()
            {
                // With a parent context, the target comes from
                // SystemDatabase.GetNewSystemReportEmailDetail(false, true). Without one, it is a
                // bare instance with no defaults or id, so columns that are not copied stay null
                // or 0.
                SystemReportEmailDetail template = (ParentEntity.ParentContext != null) ? ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemReportEmailDetail(false, true) : new SystemReportEmailDetail();
                this.Into(template);
                return template;
            }
        }

        /// <summary>
        /// Report
        /// </summary>
        [Column("er_reptid")]     
        [Display(Name = "Report")]             
        public virtual string Report { get; set; }
        /// <summary>
        /// With the Obsolete error flag set, any use of this alias fails to compile. NotMapped
        /// keeps it out of the mapped columns.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Report' instead.", true)]
        public virtual string _er_reptid { get; set; }

        /// <summary>
        /// Modules
        /// </summary>
        [Column("er_modules")]     
        [Display(Name = "Modules")]             
        public virtual string Modules { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Modules' instead.", true)]
        public virtual string _er_modules { get; set; }

        /// <summary>
        /// Recipient
        /// </summary>
        [Column("er_recpnt")]     
        [Display(Name = "Recipient")]             
        public virtual string Recipient { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Recipient' instead.", true)]
        public virtual string _er_recpnt { get; set; }

        /// <summary>
        /// Subject
        /// </summary>
        [Column("er_subject")]     
        [Display(Name = "Subject")]             
        public virtual string Subject { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Subject' instead.", true)]
        public virtual string _er_subject { get; set; }

        /// <summary>
        /// Body
        /// </summary>
        [Column("er_body")]     
        [Display(Name = "Body")]             
        public virtual string Body { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Body' instead.", true)]
        public virtual string _er_body { get; set; }

        /// <summary>
        /// Attachment Filename
        /// </summary>
        [Column("er_attname")]     
        [Display(Name = "Attachment Filename")]             
        public virtual string AttachmentFilename { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AttachmentFilename' instead.", true)]
        public virtual string _er_attname { get; set; }

        /// <summary>
        /// Attachment file version digits
        /// </summary>
        [Column("er_verdgts")]     
        [Display(Name = "Attachment file version digits")]             
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AttachmentFileVersionDigits { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AttachmentFileVersionDigits' instead.", true)]
        public virtual decimal _er_verdgts { get; set; }

        /// <summary>
        /// Report name
        /// </summary>
        [Column("er_reptnam")]     
        [Display(Name = "Report name")]             
        public virtual string ReportName { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ReportName' instead.", true)]
        public virtual string _er_reptnam { get; set; }

        /// <summary>
        /// Date created
        /// </summary>
        [Column("datecreated")]     
        [Display(Name = "Date created")]     
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]             
        public virtual DateTime RecordCreationDate { get; set; }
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
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Not stored and computed from RecordStatus. The getter maps 1 to Active, 2 to Deleted and
        /// 3 to Transaction, so a stored 3 reads as Transaction, and any other value, such as 7,
        /// reads as UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var RECSTAT_ACTIVE = (short)1;
                var RECSTAT_DELETED = (short)2;
                var RECSTAT_TRANSIENT = (short)3;
                if (RecordStatus == RECSTAT_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == RECSTAT_DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == RECSTAT_TRANSIENT) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active, which writes 1, and Deleted, which writes 2, change RecordStatus.
            // Assigning any other member leaves the stored value unchanged.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = (short)1;
                        break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = (short)2;
                        break;
                }
            }
        }
    }
}
