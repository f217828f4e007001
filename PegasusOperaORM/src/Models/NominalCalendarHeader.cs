/*
 * Maps one row of the nclndh table to a NominalCalendarHeader entity. It holds the year, year-end
 * date and description columns, plus the shared creation, amendment, record-date and state
 * columns. The full constructor stores the owning CompanyDatabase, then optionally fills defaults,
 * then optionally assigns a new RecordId. CopyRecord starts a fluent request: WithFields and
 * ExceptFields narrow which Fields members are copied, then Into writes them onto an existing
 * header, or AsNominalCalendarHeader creates a new header and fills it. RecordStatusType reads and
 * writes the numeric state column as a RecordStatusTypes value.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Collections.Generic;
using System;
using System.Linq;

using DelegateDecompiler;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name is repeated in the Table attribute and in both name methods below, so a
    /// rename has to change all three.
    /// </summary>
    [Table("nclndh")]
    [DebuggerDisplay("NominalCalendarHeader [Year={Year}, YearDescription={YearDescription}]")]
    public class NominalCalendarHeader : CoreModelClass
    {
        /// <summary>
        /// GetTableName overrides the base member for callers holding an instance, while
        /// GetDatabaseTableName returns the same name without needing one.
        /// </summary>
        public override string GetTableName() => "nclndh";
        public static string GetDatabaseTableName() => "nclndh";

        /// <summary>
        /// Leaves every property at its CLR default: strings null, Year 0 and RecordStatus 0, which
        /// RecordStatusType reports as UnknownType. No ParentContext or new RecordId is set.
        /// </summary>
        public NominalCalendarHeader() { }
        /// <summary>
        /// ParentContext is stored before the optional steps run. A non-null ParentContext later
        /// makes AsNominalCalendarHeader create copies through the CompanyDatabase.
        /// </summary>
        public NominalCalendarHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        /// <summary>
        /// Only the text columns, the two record dates and the state are set here. Year,
        /// YearEndDate, CreationDate and AmendmentDate keep what they held, which is 0 or null on a
        /// fresh instance. State 1 reads back as RecordStatusTypes.Active.
        /// </summary>
        public void SetDefaultValues()
        {
            YearDescription = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        /// <summary>
        /// Replaces any RecordId already set with the result of NewId.
        /// </summary>
        public void SetNewRecordId() => RecordId = NewId();

        /// <summary>
        /// Each call returns a new request with empty include and exclude lists, so an unfiltered
        /// copy takes every Fields member.
        /// </summary>
        public NominalCalendarHeaderCopyRecordRequest CopyRecord() => new NominalCalendarHeaderCopyRecordRequest(this);

        /// <summary>
        /// Only reads the source entity. Into changes nothing but the target passed to it.
        /// </summary>
        public class NominalCalendarHeaderCopyRecordRequest
        {
            private NominalCalendarHeader ParentEntity { get; set; }
            private NominalCalendarHeader TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty IncludedFields means no restriction. A member in ExcludedFields is skipped
            /// even when it is also included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public NominalCalendarHeaderCopyRecordRequest(NominalCalendarHeader entity) => ParentEntity = entity;

            /// <summary>
            /// Replaces, rather than extends, the list from any earlier call. The required first
            /// argument is appended after the params array, so the list is never empty. Example:
            /// WithFields(Year, YearDescription) leaves IncludedFields as [YearDescription, Year].
            /// </summary>
            public NominalCalendarHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Replaces any earlier exclusion list in the same way as WithFields.
            /// </summary>
            public NominalCalendarHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// A member is copied only when it is not excluded and either there is no inclusion
            /// list or the member is in it. Example: WithFields(Year,
            /// YearDescription).ExceptFields(Year) copies YearDescription alone, while a request
            /// with no filters copies all ten members. RecordId and the two record dates are not
            /// Fields members, so the target always keeps its own values for them.
            /// </summary>
            public void Into(NominalCalendarHeader template)
            {
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Year) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Year))) template.Year = ParentEntity.Year;
                if (!ExcludedFields.Contains(Fields.YearDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.YearDescription))) template.YearDescription = ParentEntity.YearDescription;
                if (!ExcludedFields.Contains(Fields.YearEndDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.YearEndDate))) template.YearEndDate = ParentEntity.YearEndDate;
            }
            /// <summary>
            /// With a ParentContext, the new header comes from the CompanyDatabase factory called
            /// with false and true. Without one, a bare instance is used, so any field not copied
            /// stays null or zero and no RecordId is assigned.
            /// </summary>
            public NominalCalendarHeader AsNominalCalendarHeader()
            {
                NominalCalendarHeader nominalCalendarHeader;
                if (ParentEntity.ParentContext != null) nominalCalendarHeader = ((CompanyDatabase) ParentEntity.ParentContext).GetNewNominalCalendarHeader(false, true);
                else nominalCalendarHeader = new NominalCalendarHeader();

                Into(nominalCalendarHeader);
                return nominalCalendarHeader;
            }
        }
        /// <summary>
        /// Lists the columns the copy request can copy. Adding a copyable column needs a member
        /// here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            RecordStatus,
            Year,
            YearDescription,
            YearEndDate,
        }


        /// <summary>
        /// NCH_YEAR
        /// </summary>
        [Column("nch_year"), Display(Name = "Year"), OperaRequired(ErrorMessage = "Year must be specified", DataType = OperaRequiredAttributeDataTypes.NumericType)]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Year { get; set; }

        /// <summary>
        /// Each NotMapped underscore property named after a column is never stored. Because
        /// Obsolete is marked as an error, any reference to it fails to compile, which points code
        /// to the named property instead.
        /// </summary>
        [NotMapped, Obsolete("Use property 'Year' instead.", true)]
        public virtual decimal _nch_year { get; set; }

        /// <summary>
        /// NCH_YEDATE
        /// </summary>
        [Column("nch_yedate"), Display(Name = "Year End Date")]
        public virtual DateTime? YearEndDate { get; set; }

        [NotMapped, Obsolete("Use property 'YearEndDate' instead.", true)]
        public virtual DateTime? _nch_yedate { get; set; }

        /// <summary>
        /// NCH_DESC
        /// </summary>
        [Column("nch_desc"), Display(Name = "Year Description")]
        public virtual string YearDescription { get; set; }

        [NotMapped, Obsolete("Use property 'YearDescription' instead.", true)]
        public virtual string _nch_desc { get; set; }

        /// <summary>
        /// SQ_CRDATE
        /// </summary>
        [Column("sq_crdate"), Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// SQ_CRTIME
        /// </summary>
        [Column("sq_crtime"), Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [NotMapped, Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        /// <summary>
        /// SQ_CRUSER
        /// </summary>
        [Column("sq_cruser"), Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped, Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// SQ_AMDATE
        /// </summary>
        [Column("sq_amdate"), Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped, Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// SQ_AMTIME
        /// </summary>
        [Column("sq_amtime"), Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped, Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        /// <summary>
        /// SQ_AMUSER
        /// </summary>
        [Column("sq_amuser"), Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped, Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        /// <summary>
        /// DATECREATED
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// DATEMODIFIED
        /// </summary>
        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// STATE
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // zeroValue holds 1, oneValue holds 2 and twoValue holds 3. So state 1 gives
                // Active, 2 gives Deleted and 3 gives Transaction. Any other value, including 0 on
                // an uninitialised instance, gives UnknownType.
                var zeroValue = (short)1;
                var oneValue = (short)2;
                var twoValue = (short)3;

                if (RecordStatus == zeroValue) { return RecordStatusTypes.Active; }
                else if (RecordStatus == oneValue) { return RecordStatusTypes.Deleted; }
                else if (RecordStatus == twoValue) { return RecordStatusTypes.Transaction; }
                else { return RecordStatusTypes.UnknownType; }
            }
            set
            {
                // Only Active and Deleted are written. Transaction and UnknownType leave
                // RecordStatus unchanged, so assigning Transaction does not make the getter return
                // Transaction.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                    default:
                        break;
                }
            }
        } //END property RecordStatusType

    } //END class NominalCalendarHeader

}
