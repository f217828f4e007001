/*
 * Maps one row of the wesqds table, which links an employee reference and payroll group to an SSP
 * qualifying day pattern code and start date, along with creation, amendment and record-state
 * columns. The constructor can fill default values and then a new record id. CopyRecord starts a
 * fluent request: WithFields and ExceptFields choose which Fields values to copy, then Into copies
 * them onto an existing instance, or AsPayrollSspEmployeeQualifyingDay copies them onto a fresh
 * one made through the parent context. Each mapped column has an underscored obsolete twin that
 * cannot be compiled against, and RecordStatusType converts the numeric state column to and from
 * RecordStatusTypes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    [Table("wesqds")]
    [DebuggerDisplay("PayrollSspEmployeeQualifyingDay [EmployeeReference={EmployeeReference}, SspQualifyingDayPatternCode={SspQualifyingDayPatternCode}]")]
    public class PayrollSspEmployeeQualifyingDay : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so all three must
        /// change together.
        /// </summary>
        public override string GetTableName()
        {
            return "wesqds";
        }

        public static string GetDatabaseTableName()
        {
            return "wesqds";
        }

        public PayrollSspEmployeeQualifyingDay()
        {
        }

        /// <summary>
        /// ParentContext is assigned before the optional steps. The defaults are set before the new
        /// record id, and either step can be skipped by passing false.
        /// </summary>
        public PayrollSspEmployeeQualifyingDay(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if(setDefaultValues)
                SetDefaultValues();
            if(setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Strings become empty and both record dates take Now(). RecordStatus 1 reads back through
        /// RecordStatusType as Active. AmendmentDate, CreationDate and SspQualifyingDayPattStart
        /// are not touched, so on a new instance they stay null.
        /// </summary>
        public void SetDefaultValues()
        {
            EmployeeReference = "";
            PayrollGroupCode = "";
            SspQualifyingDayPatternCode = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            Memo = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = ((short)1);
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        
        /// <summary>
        /// Nothing is copied yet; the returned request reads this instance's values only when Into
        /// or AsPayrollSspEmployeeQualifyingDay runs.
        /// </summary>
        public PayrollSspEmployeeQualifyingDayCopyRecordRequest CopyRecord()
        {
            return new PayrollSspEmployeeQualifyingDayCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source entity and the field filters between the fluent calls, so one request
        /// can be applied to several targets with the same selection.
        /// </summary>
        public class PayrollSspEmployeeQualifyingDayCopyRecordRequest
        {
            private PayrollSspEmployeeQualifyingDay ParentEntity  {get;set;}
            private PayrollSspEmployeeQualifyingDay TemplateSalesAccount  {get;set;}
            /// <summary>
            /// An empty included list means every field in Fields is eligible. The excluded list is
            /// then checked on top of that.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollSspEmployeeQualifyingDayCopyRecordRequest(PayrollSspEmployeeQualifyingDay entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list rather than adding to it, so only the last
            /// WithFields call counts. The required first argument guarantees the list is never
            /// empty after this call.
            /// </summary>
            public PayrollSspEmployeeQualifyingDayCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, this replaces the previous exclusion list. Exclusion always wins,
            /// so a field named in both lists is not copied.
            /// </summary>
            public PayrollSspEmployeeQualifyingDayCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each of the twelve Fields members only if it is not excluded and either no
            /// inclusions were given or it was included. Record id, the two record dates and the
            /// navigation properties are never copied.
            /// </summary>
            public void Into(PayrollSspEmployeeQualifyingDay template)
            {
                // Example: WithFields(Memo, EmployeeReference) gives the inclusion list
                // [EmployeeReference, Memo], and ExceptFields(Memo) excludes Memo. Here
                // AmendmentDate fails the inclusion test and is skipped, and in the end only
                // EmployeeReference is copied.
                if(!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                   template.AmendmentDate = ParentEntity.AmendmentDate;

                if(!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                   template.AmendmentTime = ParentEntity.AmendmentTime;

                if(!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                   template.AmendmentUser = ParentEntity.AmendmentUser;

                if(!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                   template.CreationDate = ParentEntity.CreationDate;

                if(!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                   template.CreationTime = ParentEntity.CreationTime;

                if(!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                   template.CreationUser = ParentEntity.CreationUser;

                if(!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                   template.EmployeeReference = ParentEntity.EmployeeReference;

                if(!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                   template.Memo = ParentEntity.Memo;

                if(!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                   template.PayrollGroupCode = ParentEntity.PayrollGroupCode;

                if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                   template.RecordStatus = ParentEntity.RecordStatus;

                if(!ExcludedFields.Contains(Fields.SspQualifyingDayPatternCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayPatternCode)))
                   template.SspQualifyingDayPatternCode = ParentEntity.SspQualifyingDayPatternCode;

                if(!ExcludedFields.Contains(Fields.SspQualifyingDayPattStart) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayPattStart)))
                   template.SspQualifyingDayPattStart = ParentEntity.SspQualifyingDayPattStart;
            }

            /// <summary>
            /// Builds the target and then fills it through Into, so the same filters apply as for a
            /// direct Into call.
            /// </summary>
            public PayrollSspEmployeeQualifyingDay AsPayrollSspEmployeeQualifyingDay()
            {
                PayrollSspEmployeeQualifyingDay template;
                // When the source has a parent context, the new instance is requested from it.
                // Otherwise the parameterless constructor is used, which sets neither defaults nor
                // a record id.
                if(ParentEntity.ParentContext != null)
                    template = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollSspEmployeeQualifyingDay(false, true);
                else
                    template = new PayrollSspEmployeeQualifyingDay();

                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Names the copyable columns one to one with the checks in Into, so a new field needs both
        /// an enum member and its own check there.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            EmployeeReference,
            Memo,
            PayrollGroupCode,
            RecordStatus,
            SspQualifyingDayPatternCode,
            SspQualifyingDayPattStart
        }
        /// <summary>
        /// The only business column marked OperaRequired; SetDefaultValues starts it as an empty
        /// string.
        /// </summary>
        [Column("wq_ref")]
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        [Display(Name = "Employee Reference")]
        public virtual string EmployeeReference {get;set;}

        /// <summary>
        /// NotMapped keeps the twin out of the table, and the true flag on Obsolete turns any use
        /// of it into a compile error that points to the named property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _wq_ref {get; set;}

        [Column("wq_group")]
        [Display(Name = "Group Code")]
        public virtual string PayrollGroupCode {get;set;}

        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _wq_group {get; set;}

        [Column("wq_code")]
        [Display(Name = "SSP QD Pattern Code")]
        public virtual string SspQualifyingDayPatternCode {get;set;}

        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayPatternCode' instead.", true)]
        public virtual string _wq_code {get; set;}

        /// <summary>
        /// Nullable and never set by SetDefaultValues, so it stays null until assigned or copied.
        /// </summary>
        [Column("wq_qdstdt")]
        [Display(Name = "SSP QD Patt. Start")]
        public virtual DateTime? SspQualifyingDayPattStart {get;set;}

        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayPattStart' instead.", true)]
        public virtual DateTime? _wq_qdstdt {get; set;}

        /// <summary>
        /// The nullable creation and amendment dates below are separate from RecordCreationDate and
        /// RecordLastModifiedDate; only these ones appear in Fields and get copied.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate {get;set;}

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate {get; set;}

        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime {get;set;}

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime {get; set;}

        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser {get;set;}

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser {get; set;}

        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate {get;set;}

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate {get; set;}

        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime {get;set;}

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime {get; set;}

        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser {get;set;}

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser {get; set;}

        [Column("wq_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo {get;set;}

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _wq_memo {get; set;}

        /// <summary>
        /// Non-nullable and required. SetDefaultValues sets it to Now(), and copies keep their own
        /// value because it is not in Fields.
        /// </summary>
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Display(Name = "Date created")]
        public virtual DateTime RecordCreationDate {get;set;}

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated {get; set;}

        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Display(Name = "Date modified")]
        public virtual DateTime RecordLastModifiedDate {get;set;}

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified {get; set;}

        /// <summary>
        /// Raw state column that RecordStatusType reads and writes: 1, 2 and 3 have meanings there,
        /// and any other value reads as UnknownType.
        /// </summary>
        [Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Display(Name = "State")]
        public virtual short RecordStatus {get;set;}

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state {get; set;}
        
        /// <summary>
        /// Navigation properties are not in Fields, so copying never carries them across.
        /// </summary>
        [Display(Name = "SSP QDs Prof Header")]
        public virtual PayrollSspQdsProfHeader SspQualifyingDayPattern  {get;set;}
        
        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee  {get;set;}

        /// <summary>
        /// NotMapped keeps this out of the table; it is worked out from RecordStatus each time it
        /// is read.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var activeStatusCode = (short)1;
                var suspendedStatusCode = (short)2;
                var transactionStatusCode = (short)3;
                // Example: RecordStatus 2 returns Deleted, 3 returns Transaction, and 0 returns
                // UnknownType.
                if(RecordStatus == activeStatusCode)
                   return RecordStatusTypes.Active;
                else if(RecordStatus == suspendedStatusCode)
                   return RecordStatusTypes.Deleted;
                else if(RecordStatus == transactionStatusCode)
                   return RecordStatusTypes.Transaction;
                else
                   return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value (1 and 2). Transaction and UnknownType
                // fall through the switch and leave RecordStatus as it was.
                switch(value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = ((short)1);
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = ((short)2);
                        break;
                }
            }
        }

    }

}
