/*
 * Maps one report definition row of the "seqrepm" table to a model whose stored columns are
 * exposed under readable property names. Enum and display-text properties translate the numeric
 * ReportType, Orientation and RecordStatus columns in both directions. CopyRecord starts a fluent
 * request: WithFields and ExceptFields choose columns, then Into copies them onto an existing
 * record or AsSystemReportManager copies them onto a newly built one. Each stored column also has
 * an underscore-named twin marked obsolete as an error and not mapped, so code written against the
 * raw column names fails to compile instead of silently bypassing the mapped property.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
#pragma warning disable CS0672
#pragma warning disable CS0108

    /// <summary>
    /// The table name here must stay equal to the string returned by GetDatabaseTableName, because
    /// both the attribute and the two methods below name the same table.
    /// </summary>
    [Table("seqrepm")]
    [DebuggerDisplay("SystemReportManager [ReportName={ReportName}, ReportDescription={ReportDescription}]")]
    public class SystemReportManager : CoreModelClass
    {
        /// <summary>
        /// Instance access to the table name; it defers to the static method so both paths share
        /// one string.
        /// </summary>
        public override string GetTableName()
        {
            return SystemReportManager.GetDatabaseTableName();
        }

        /// <summary>
        /// Static so callers can learn the table name without building a record.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return @"seqrepm";
        }

        /// <summary>
        /// Leaves ParentContext null and sets no defaults or id, so all strings start as null and
        /// AsSystemReportManager on such a record takes its fallback branch.
        /// </summary>
        public SystemReportManager()
        {
        }

        /// <summary>
        /// Defaults are applied before the id is assigned; both steps are optional, so passing only
        /// the context yields a record whose fields are all still at their type defaults.
        /// </summary>
        public SystemReportManager(SystemDatabase parentContext, bool setDefaultValues = false, bool setRecordNewId = false)
        {
            //Init context
            this.ParentContext = parentContext;

            //Apply default values
            if (setDefaultValues)
                this.SetDefaultValues();

            //Assign new Id
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Only the string columns, the two dates and the status are set here; ReportType,
        /// Orientation, ExcelReportOption and ShowDeletedRecords keep their type defaults of zero
        /// and false.
        /// </summary>
        public void SetDefaultValues()
        {
            this.ReportName = "";
            this.ReportDescription = "";
            this.Module = "";
            this.MainDatabase = "";
            this.FieldDescriptors = "";
            this.ReportTemplate = "";
            this.SequenceControl = "";
            this.FilterControl = "";
            this.OutputControl = "";
            this.HotKey = "";
            this.Sql = "";
            this.MainTableName = "";
            this.ReportBehaviour = "";

            //Record tracking
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();

            // A new record with defaults reads back as RecordStatusTypes.Active through
            // RecordStatusType.
            this.RecordStatus = (short)RecordStatusInfo.STATUS_ACTIVE;
        }

        /// <summary>
        /// Replaces any id already held; nothing here checks whether the record already had one.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }


        /// <summary>
        /// Returns a fresh request bound to this record as the source; nothing is copied until Into
        /// or AsSystemReportManager runs on it.
        /// </summary>
        public SystemReportManagerCopyRecordRequest CopyRecord()
        {
            return new SystemReportManagerCopyRecordRequest(this);
        }

        [Column("rp_file"), Display(Name = "Report Name")]
        public virtual string ReportName { get; set; }

        /// <summary>
        /// Obsolete with the error flag set, so any use is a compile error, and NotMapped keeps it
        /// out of the table mapping; the same pair pattern repeats for every column below.
        /// </summary>
        [NotMapped, Obsolete("Use property 'ReportName' instead.", true)]
        public virtual string _rp_file { get; set; }

        [Column("rp_desc"), Display(Name = "Report Description")]
        public virtual string ReportDescription { get; set; }

        [NotMapped, Obsolete("Use property 'ReportDescription' instead.", true)]
        public virtual string _rp_desc { get; set; }

        [Column("rp_module"), Display(Name = "Module")]
        public virtual string Module { get; set; }

        [NotMapped, Obsolete("Use property 'Module' instead.", true)]
        public virtual string _rp_module { get; set; }

        [Column("rp_basetab"), Display(Name = "Main Database")]
        public virtual string MainDatabase { get; set; }

        [NotMapped, Obsolete("Use property 'MainDatabase' instead.", true)]
        public virtual string _rp_basetab { get; set; }

        [Column("rp_fields"), Display(Name = "Field Descriptors")]
        public virtual string FieldDescriptors { get; set; }

        [NotMapped, Obsolete("Use property 'FieldDescriptors' instead.", true)]
        public virtual string _rp_fields { get; set; }

        [Column("rp_templt"), Display(Name = "Report Template")]
        public virtual string ReportTemplate { get; set; }

        [NotMapped, Obsolete("Use property 'ReportTemplate' instead.", true)]
        public virtual string _rp_templt { get; set; }

        /// <summary>
        /// The Range attribute limits validation to 0 through 9; ReportTypeEnum only recognises two
        /// of those values.
        /// </summary>
        [Column("rp_type"), Display(Name = "Report Type"), Range(typeof(decimal), minimum: "0", maximum: "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ReportType { get; set; }

        [NotMapped, Obsolete("Use property 'ReportType' instead.", true)]
        public virtual decimal _rp_type { get; set; }

        [Column("rp_control"), Display(Name = "Sequence Control")]
        public virtual string SequenceControl { get; set; }

        [NotMapped, Obsolete("Use property 'SequenceControl' instead.", true)]
        public virtual string _rp_control { get; set; }

        [Column("rp_filter"), Display(Name = "Filter Control")]
        public virtual string FilterControl { get; set; }

        [NotMapped, Obsolete("Use property 'FilterControl' instead.", true)]
        public virtual string _rp_filter { get; set; }

        [Column("rp_output"), Display(Name = "Output Control")]
        public virtual string OutputControl { get; set; }

        [NotMapped, Obsolete("Use property 'OutputControl' instead.", true)]
        public virtual string _rp_output { get; set; }

        /// <summary>
        /// Mapped as a bool; SetDefaultValues does not touch it, so new records start false.
        /// </summary>
        [Column("rp_delete"), Display(Name = "Show Deleted Records")]
        public virtual bool ShowDeletedRecords { get; set; }

        [NotMapped, Obsolete("Use property 'ShowDeletedRecords' instead.", true)]
        public virtual bool _rp_delete { get; set; }

        /// <summary>
        /// Validated to 0 through 9, while OrientationEnum recognises only its Protrait and
        /// Landscape values.
        /// </summary>
        [Column("rp_orient"), Display(Name = "Orientation"), Range(typeof(decimal), minimum: "0", maximum: "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Orientation { get; set; }

        [NotMapped, Obsolete("Use property 'Orientation' instead.", true)]
        public virtual decimal _rp_orient { get; set; }

        [Column("rp_hotkey"), Display(Name = "Hot Key")]
        public virtual string HotKey { get; set; }

        [NotMapped, Obsolete("Use property 'HotKey' instead.", true)]
        public virtual string _rp_hotkey { get; set; }

        [Column("rp_sql"), Display(Name = "SQL")]
        public virtual string Sql { get; set; }

        [NotMapped, Obsolete("Use property 'Sql' instead.", true)]
        public virtual string _rp_sql { get; set; }

        [Column("rp_basenam"), Display(Name = "Main Table Name")]
        public virtual string MainTableName { get; set; }

        [NotMapped, Obsolete("Use property 'MainTableName' instead.", true)]
        public virtual string _rp_basenam { get; set; }

        [Column("rp_xlsopt"), Display(Name = "Excel Report Option"), Range(typeof(decimal), minimum: "0", maximum: "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExcelReportOption { get; set; }

        [NotMapped, Obsolete("Use property 'ExcelReportOption' instead.", true)]
        public virtual decimal _rp_xlsopt { get; set; }

        [Column("rp_user"), Display(Name = "Report Behaviour")]
        public virtual string ReportBehaviour { get; set; }

        [NotMapped, Obsolete("Use property 'ReportBehaviour' instead.", true)]
        public virtual string _rp_user { get; set; }

        /// <summary>
        /// OperaRequired with DateType marks the date as mandatory; SetDefaultValues fills both
        /// dates so a defaulted record passes this rule.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Holds the raw status code; RecordStatusType below is the typed view over it.
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Not stored; it reads and writes RecordStatus through the RecordStatusInfo codes.
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Local copies of the three codes are compared in turn; any other stored value reads
            // as UnknownType.
            get
            {
                short recordActive = (short)RecordStatusInfo.STATUS_ACTIVE;
                short recordDeleted = (short)RecordStatusInfo.STATUS_DELETED;
                short recordTransaction = (short)RecordStatusInfo.STATUS_TRANSACTION;

                if (this.RecordStatus == recordActive)
                    return RecordStatusTypes.Active;

                if (this.RecordStatus == recordDeleted)
                    return RecordStatusTypes.Deleted;

                if (this.RecordStatus == recordTransaction)
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change RecordStatus; assigning Transaction or UnknownType
            // leaves the stored value as it was, so a Transaction status can be read here but not
            // written.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = (short)RecordStatusInfo.STATUS_ACTIVE;
                        break;

                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = (short)RecordStatusInfo.STATUS_DELETED;
                        break;
                }
            }
        }



        /// <summary>
        /// Typed view over ReportType, relying on the enum values matching the stored numbers once
        /// cast to decimal.
        /// </summary>
        [NotMapped, Computed, Display(Name = "Report Type")]
        public SystemReportManagerReportTypeEnums ReportTypeEnum
        {
            get
            {
                // Any ReportType other than the List or Summary value, within the 0 to 9 range or
                // not, reads back as Unknown.
                if (ReportType == (decimal)SystemReportManagerReportTypeEnums.List) return SystemReportManagerReportTypeEnums.List;
                if (ReportType == (decimal)SystemReportManagerReportTypeEnums.Summary) return SystemReportManagerReportTypeEnums.Summary;

                return SystemReportManagerReportTypeEnums.Unknown;
            }
            // Assigning Unknown, or any value not named in the switch, keeps the current
            // ReportType unchanged.
            set
            {
                SystemReportManagerReportTypeEnums v = value;

                switch (v)
                {
                    case SystemReportManagerReportTypeEnums.List:
                        ReportType = (decimal)SystemReportManagerReportTypeEnums.List;
                        break;

                    case SystemReportManagerReportTypeEnums.Summary:
                        ReportType = (decimal)SystemReportManagerReportTypeEnums.Summary;
                        break;

                }
            }
        }

        /// <summary>
        /// Human-readable label for ReportType; returns an empty string for values it does not
        /// recognise rather than "Unknown".
        /// </summary>
        [Computed, Display(Name = "Report Type")]
        public virtual string ReportTypeDisplayText
        {
            get
            {
                if (ReportType == (decimal)SystemReportManagerReportTypeEnums.List) return "List";
                if (ReportType == (decimal)SystemReportManagerReportTypeEnums.Summary) return "Summary";

                return "";
            }
        }


        /// <summary>
        /// Typed view over Orientation, built the same way as ReportTypeEnum: unmatched stored
        /// values read as Unknown and setting Unknown is ignored.
        /// </summary>
        [NotMapped, Computed, Display(Name = "Orientation")]
        public SystemReportManagerOrientationEnums OrientationEnum
        {
            get
            {
                if (Orientation == (decimal)SystemReportManagerOrientationEnums.Protrait) return SystemReportManagerOrientationEnums.Protrait;
                if (Orientation == (decimal)SystemReportManagerOrientationEnums.Landscape) return SystemReportManagerOrientationEnums.Landscape;

                return SystemReportManagerOrientationEnums.Unknown;
            }
            set
            {
                SystemReportManagerOrientationEnums v = value;

                switch (v)
                {
                    case SystemReportManagerOrientationEnums.Protrait:
                        Orientation = (decimal)SystemReportManagerOrientationEnums.Protrait;
                        break;

                    case SystemReportManagerOrientationEnums.Landscape:
                        Orientation = (decimal)SystemReportManagerOrientationEnums.Landscape;
                        break;

                }
            }
        }

        /// <summary>
        /// Returns "Protrait" or "Landscape" as spelled in the enum, and an empty string otherwise.
        /// </summary>
        [Computed, Display(Name = "Orientation")]
        public virtual string OrientationDisplayText
        {
            get
            {
                if (Orientation == (decimal)SystemReportManagerOrientationEnums.Protrait) return "Protrait";
                if (Orientation == (decimal)SystemReportManagerOrientationEnums.Landscape) return "Landscape";

                return "";
            }
        }

        /// <summary>
        /// Holds the source record and the two field lists between the fluent calls; one request
        /// can be reused for several Into calls with the same selection.
        /// </summary>
        public class SystemReportManagerCopyRecordRequest
        {
            private SystemReportManager ParentEntity { get; set; }
            private SystemReportManager TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no inclusion filter, so every field not excluded is copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusion wins over inclusion: a field listed in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Keeps a reference to the source record, not a snapshot, so values are read when Into
            /// runs and later edits to the source are picked up.
            /// </summary>
            public SystemReportManagerCopyRecordRequest(SystemReportManager entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the included list rather than adding to it, so
            /// WithFields(A).WithFields(B) copies only B; the required first argument guarantees
            /// the list is never empty after a call.
            /// </summary>
            public SystemReportManagerCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The first argument is appended after the params array, so WithFields(A, B, C)
                // stores [B, C, A]; order does not matter because Into only tests membership.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Also replaces the excluded list on each call; for example ExceptFields(Fields.Sql)
            /// with no WithFields copies the other seventeen Fields members.
            /// </summary>
            public SystemReportManagerCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies onto the target every Fields member that is not excluded and is either
            /// included or the included list is empty; for example WithFields(ReportName,
            /// Module).ExceptFields(Module) copies only ReportName.
            /// </summary>
            public void Into(SystemReportManager template)
            {
                // The same two-step test repeats for each Fields member; RecordId,
                // RecordCreationDate, RecordLastModifiedDate and ParentContext have no Fields
                // member and are never copied, so the target keeps its own.
                if (!ExcludedFields.Contains(Fields.ExcelReportOption))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ExcelReportOption)))
                        template.ExcelReportOption = ParentEntity.ExcelReportOption;

                if (!ExcludedFields.Contains(Fields.FieldDescriptors))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.FieldDescriptors)))
                        template.FieldDescriptors = ParentEntity.FieldDescriptors;

                if (!ExcludedFields.Contains(Fields.FilterControl))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.FilterControl)))
                        template.FilterControl = ParentEntity.FilterControl;

                if (!ExcludedFields.Contains(Fields.HotKey))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.HotKey)))
                        template.HotKey = ParentEntity.HotKey;

                if (!ExcludedFields.Contains(Fields.MainDatabase))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.MainDatabase)))
                        template.MainDatabase = ParentEntity.MainDatabase;

                if (!ExcludedFields.Contains(Fields.MainTableName))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.MainTableName)))
                        template.MainTableName = ParentEntity.MainTableName;

                if (!ExcludedFields.Contains(Fields.Module))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Module)))
                        template.Module = ParentEntity.Module;

                if (!ExcludedFields.Contains(Fields.Orientation))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Orientation)))
                        template.Orientation = ParentEntity.Orientation;

                if (!ExcludedFields.Contains(Fields.OutputControl))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.OutputControl)))
                        template.OutputControl = ParentEntity.OutputControl;

                // RecordStatus is copied like any other column, so copying from a Deleted source
                // also marks the target Deleted unless this field is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RecordStatus)))
                        template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.ReportBehaviour))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ReportBehaviour)))
                        template.ReportBehaviour = ParentEntity.ReportBehaviour;

                if (!ExcludedFields.Contains(Fields.ReportDescription))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ReportDescription)))
                        template.ReportDescription = ParentEntity.ReportDescription;

                // ReportName is copied by default as well, so the target ends up with the same
                // name unless it is excluded or changed afterwards.
                if (!ExcludedFields.Contains(Fields.ReportName))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ReportName)))
                        template.ReportName = ParentEntity.ReportName;

                if (!ExcludedFields.Contains(Fields.ReportTemplate))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ReportTemplate)))
                        template.ReportTemplate = ParentEntity.ReportTemplate;

                if (!ExcludedFields.Contains(Fields.ReportType))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ReportType)))
                        template.ReportType = ParentEntity.ReportType;

                if (!ExcludedFields.Contains(Fields.SequenceControl))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SequenceControl)))
                        template.SequenceControl = ParentEntity.SequenceControl;

                if (!ExcludedFields.Contains(Fields.ShowDeletedRecords))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ShowDeletedRecords)))
                        template.ShowDeletedRecords = ParentEntity.ShowDeletedRecords;

                // Sql is the last field handled; a new Fields member also needs its own block here
                // or it will never be copied.
                if (!ExcludedFields.Contains(Fields.Sql))
                    if ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Sql)))
                        template.Sql = ParentEntity.Sql;

            }

            /// <summary>
            /// Builds a new target and runs Into on it, so the result holds the selected source
            /// values over whatever the target started with.
            /// </summary>
            public SystemReportManager AsSystemReportManager()
            {
                SystemReportManager target;

                // With a context, the new record comes from the context's
                // GetNewSystemReportManager, passing false and true; without one, the
                // parameterless constructor is used, so fields not copied stay null or zero and no
                // id is assigned.
                if (ParentEntity.ParentContext != null)
                    target = ((SystemDatabase)(ParentEntity.ParentContext)).GetNewSystemReportManager(false, true);
                else
                    target = new SystemReportManager();

                // Copy happens after creation, so copied fields override anything the context set
                // on the new record, while uncopied ones such as RecordId keep the new record's
                // values.
                Into(target);

                return target;
            }
        }

        /// <summary>
        /// Names the columns Into can copy; adding a member has no effect until Into gains a
        /// matching block.
        /// </summary>
        public enum Fields
        {
            ExcelReportOption,
            FieldDescriptors,
            FilterControl,
            HotKey,
            MainDatabase,
            MainTableName,
            Module,
            Orientation,
            OutputControl,
            RecordStatus,
            ReportBehaviour,
            ReportDescription,
            ReportName,
            ReportTemplate,
            ReportType,
            SequenceControl,
            ShowDeletedRecords,
            Sql,
        }
    }
}
