/*
 * Maps a row of the pdbufs table holding four text values, Chart, Field, User and Choices, along
 * with creation and modification dates and a numeric state, and gives it a fluent copier for
 * moving chosen fields onto another record. A copy starts from CopyRecord on the source, can be
 * limited with WithFields or ExceptFields, and ends either in Into, which writes onto a record the
 * caller supplies, or in AsReporterDashboardFiltersD, which makes the target first. Only the four
 * text values and RecordStatus take part in copying; the dates and record id of the target are
 * left alone. RecordStatusType turns the state number into a named value and back for two of its
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Data;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("pdbufs")]
    public class ReporterDashboardFiltersD : CoreModelClass
    {
        /// <summary>
        /// These two methods and the Table attribute all carry the same table name and must stay in
        /// step.
        /// </summary>
        public override string GetTableName() { return "pdbufs"; }
        public static string GetDatabaseTableName() { return "pdbufs"; }
        public ReporterDashboardFiltersD() { }
        /// <summary>
        /// The context is assigned first, then defaults, then a new id, with each of the last two
        /// steps skipped when its flag is false.
        /// </summary>
        public ReporterDashboardFiltersD(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }
        /// <summary>
        /// All four text columns start as empty strings, both dates come from Now, and the state
        /// starts at 1, which RecordStatusType reports as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            Chart = "";
            Field = "";
            User = "";
            Choices = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        /// <summary>
        /// The returned request keeps this record as its source; nothing is copied until Into or
        /// AsReporterDashboardFiltersD is called.
        /// </summary>
        public ReporterDashboardFiltersDCopyRecordRequest CopyRecord()
        {
            return new ReporterDashboardFiltersDCopyRecordRequest(this);
        }
        /// <summary>
        /// Lists the five copyable fields in alphabetical order; the dates and record id are
        /// absent, so the copier cannot move them.
        /// </summary>
        public enum Fields
        {
            Chart = 0,
            Choices = 1,
            Field = 2,
            RecordStatus = 3,
            User = 4
        }
        public class ReporterDashboardFiltersDCopyRecordRequest
        {
            private ReporterDashboardFiltersD ParentEntity { get; set; }
            private ReporterDashboardFiltersD TemplateSalesAccount { get; set; }
            /// <summary>
            /// Left empty, this list lets every field through; once set, only the named fields are
            /// copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public ReporterDashboardFiltersDCopyRecordRequest(ReporterDashboardFiltersD entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// Replaces, rather than extends, the include list; WithFields(Chart, User) stores
            /// [User, Chart], and a later call discards that list.
            /// </summary>
            public ReporterDashboardFiltersDCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Replaces the exclusion list in the same way; exclusion takes priority, so a field
            /// named in both lists is not copied.
            /// </summary>
            public ReporterDashboardFiltersDCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Each of the five fields is tested on its own: not excluded, and either no include
            /// list or named in it; for example after WithFields(Chart) with no exclusions, only
            /// Chart is written and the other four keep their target values.
            /// </summary>
            public void Into(ReporterDashboardFiltersD template)
            {
                if (!ExcludedFields.Contains(Fields.Chart) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Chart)))
                    template.Chart = ParentEntity.Chart;
                if (!ExcludedFields.Contains(Fields.Choices) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Choices)))
                    template.Choices = ParentEntity.Choices;
                if (!ExcludedFields.Contains(Fields.Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field)))
                    template.Field = ParentEntity.Field;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.User) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.User)))
                    template.User = ParentEntity.User;
            }
            /// <summary>
            /// A target from the parent context's GetNewReporterDashboardFiltersD is requested with
            /// false and true; with no context the parameterless constructor is used, which sets
            /// neither defaults nor an id, so the uncopied fields keep whatever the bare instance
            /// holds.
            /// </summary>
            public ReporterDashboardFiltersD AsReporterDashboardFiltersD()
            {
                ReporterDashboardFiltersD template;
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewReporterDashboardFiltersD(false, true);
                else
                    template = new ReporterDashboardFiltersD();
                Into(template);
                return template;
            }
        }
        /// <summary>
        /// Unlike the date and state properties, the four text properties carry no OperaRequired
        /// attribute.
        /// </summary>
        [Column("db_chart")]
        [Display(Name = "Chart")]
        public virtual string Chart { get; set; }
        /// <summary>
        /// Obsolete with its error flag set, so referencing it fails to compile, and NotMapped
        /// keeps it out of the mapping; Chart maps db_chart.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'Chart' instead.", true)]
        public virtual string _db_chart { get; set; }
        [Column("db_field")]
        [Display(Name = "Field")]
        public virtual string Field { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'Field' instead.", true)]
        public virtual string _db_field { get; set; }
        [Column("db_user")]
        [Display(Name = "User")]
        public virtual string User { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'User' instead.", true)]
        public virtual string _db_user { get; set; }
        [Column("db_choices")]
        [Display(Name = "Choices")]
        public virtual string Choices { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'Choices' instead.", true)]
        public virtual string _db_choices { get; set; }
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Read from RecordStatus each time: 1 gives Active, 2 Deleted, 3 Transaction, and any
        /// other value UnknownType.
        /// </summary>
        [NotMapped()]
        [Computed()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short iActiveState = 1;
                short iDeleteState = 2;
                short iTransState = 3;
                if (RecordStatus == iActiveState)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == iDeleteState)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == iTransState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Active sets 1 and Deleted sets 2; any other name, including Transaction, changes
            // nothing.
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
    }
}
