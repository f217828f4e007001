/*
 * Maps one row of the "pedufs" table: four text columns (chart, field, user, choices), creation
 * and modification dates, and a small-integer state. A new record is built either bare or through
 * the context-aware constructor, which attaches the CompanyDatabase and can then fill defaults and
 * a new id. RecordStatusType presents the stored state as an enum. CopyRecord starts a builder
 * that can restrict the copy to chosen Fields, then writes those values into an existing record or
 * into a newly created one.
 */
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
		/// <summary>
		/// The attribute and both GetTableName and GetDatabaseTableName carry the same table name,
		/// so a rename must change all three.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Table("pedufs")]
    public class ReporterDashboardFiltersE : CoreModelClass
    {
        public override string GetTableName()
        {
            return "pedufs";
        }

        public static string GetDatabaseTableName()
        {
            return "pedufs";
        }
		
		public ReporterDashboardFiltersE()
        {
        }
		
		/// <summary>
		/// ParentContext is set before anything else. Defaults and the new id are each optional and
		/// run in that order when requested.
		/// </summary>
		public ReporterDashboardFiltersE(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }
		
        /// <summary>
        /// The four text columns become empty strings rather than null. Both dates come from
        /// separate Now() calls. State 1 reads back as RecordStatusTypes.Active.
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
		/// Only creates the builder. Nothing is copied until Into or AsReporterDashboardFiltersE is
		/// called on it.
		/// </summary>
		public ReporterDashboardFiltersECopyRecordRequest CopyRecord()
        {
            return new ReporterDashboardFiltersECopyRecordRequest(this);
        }
                    #region Database Columns

		[Column("chart")]
				[Display(Name = "Chart")]
        public virtual String Chart { get; set; }
		/// <summary>
		/// Each underscore twin is unmapped, and its Obsolete attribute has error set to true, so
		/// any use of it fails to compile and callers are steered to the mapped property.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Chart' instead.", true)]
		public virtual String _chart { get; set; }

		[Column("field")]
				[Display(Name = "Field")]
        public virtual String Field { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Field' instead.", true)]
		public virtual String _field { get; set; }

		[Column("user")]
				[Display(Name = "User")]
        public virtual String User { get; set; }
		[NotMapped]
		[Obsolete("Use property 'User' instead.", true)]
		public virtual String _user { get; set; }

		[Column("choices")]
				[Display(Name = "Choices")]
        public virtual String Choices { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Choices' instead.", true)]
		public virtual String _choices { get; set; }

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
		/// Computed and unmapped, so it is derived from RecordStatus on every read and is not
		/// stored itself.
		/// </summary>
		[NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short nRecordTypeActive = 1;
                const short nRecordTypeDeleted = 2;
                const short nRecordTypeTransaction = 3;

                // Stored 1, 2 and 3 map to Active, Deleted and Transaction. Any other value, for
                // example 0, gives UnknownType.
                if (RecordStatus == nRecordTypeActive)
                    return RecordStatusTypes.Active;

                else if (RecordStatus == nRecordTypeDeleted)
                    return RecordStatusTypes.Deleted;

                else if (RecordStatus == nRecordTypeTransaction)
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) are written back. Setting Transaction or
                // UnknownType leaves RecordStatus as it was.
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
        }



        #endregion

		#region Copy Record

        public class ReporterDashboardFiltersECopyRecordRequest
        {
            private ReporterDashboardFiltersE ParentEntity { get; set; }
            private ReporterDashboardFiltersE TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ReporterDashboardFiltersECopyRecordRequest(ReporterDashboardFiltersE entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it. WithFields(Chart, User)
            /// stores [User, Chart]. Order does not matter, because the list is only searched with
            /// Contains.
            /// </summary>
            public ReporterDashboardFiltersECopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces the previous exclusion list on each call.
            /// </summary>
            public ReporterDashboardFiltersECopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and the inclusion list is either empty or
            /// contains it. Exclusion wins, so WithFields(Chart).ExceptFields(Chart) copies
            /// nothing. With no lists set, all five Fields are copied. The dates and RecordId are
            /// never copied.
            /// </summary>
            public void Into(ReporterDashboardFiltersE template)
            {

				#region Chart

                if (!ExcludedFields.Contains(Fields.Chart) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Chart)))
					template.Chart = ParentEntity.Chart;

				#endregion

				#region Choices

                if (!ExcludedFields.Contains(Fields.Choices) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Choices)))
					template.Choices = ParentEntity.Choices;

				#endregion

				#region Field

                if (!ExcludedFields.Contains(Fields.Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Field)))
					template.Field = ParentEntity.Field;

				#endregion

				#region RecordStatus

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				#endregion

				#region User

                if (!ExcludedFields.Contains(Fields.User) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.User)))
					template.User = ParentEntity.User;

				#endregion

            }

            public ReporterDashboardFiltersE AsReporterDashboardFiltersE()
            {
				ReporterDashboardFiltersE template;

                // A record with a context gets its new record from that context's factory. Without
                // one, the plain constructor is used, so any field left uncopied stays null or
                // default.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewReporterDashboardFiltersE(false, true);
                else
                    template = new ReporterDashboardFiltersE();

                // The new record is returned even if the include and exclude settings leave every
                // field uncopied.
                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Lists exactly the columns Into can copy. The dates and the record id have no entry, so
        /// they cannot be chosen.
        /// </summary>
        public enum Fields
        {
            Chart,
            Choices,
            Field,
            RecordStatus,
            User,
        }

		#endregion
    }
}
