/*
 * Maps rows of the "lsheet" table to an entity whose properties are bound to the table's columns
 * by attributes. The context-taking constructor can fill default values and assign a new record
 * id. CopyRecord starts a fluent request: WithFields and ExceptFields choose fields, then Into
 * copies them onto an existing instance, or AsEditionEdiPSheetDefault copies them onto a newly
 * made one. RecordStatusType translates the numeric RecordStatus to and from RecordStatusTypes.
 * Each underscore-named property is a compile-time error that points callers to its named
 * replacement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// The table name appears here and in both GetTableName methods, so the three literals must
	/// change together.
	/// </summary>
	[Table(@"lsheet")]
	public class EditionEdiPSheetDefault : CoreModelClass
	{
		/// <summary>
		/// Lists the properties that the copy request can copy, and Into has one check per member.
		/// A new copyable property needs both an enum member and a line in Into.
		/// RecordCreationDate, RecordLastModifiedDate and RecordId have no member, so they are
		/// never copied.
		/// </summary>
		public enum Fields
		{
			AdditionalRepHead,
			AmendmentDate,
			AmendmentTime,
			AmendmentUser,
			CreationDate,
			CreationTime,
			CreationUser,
			DateBasis,
			ExportType,
			FeatureIdentifier,
			LocationReport,
			ProductionSheetReference,
			RecordStatus,
			ReportCodes,
			ReportEnd,
			ReportHeading,
			ReportOrderType,
			ReportRevisionDate,
			ReportStart
		}
		public override string GetTableName()
		{
			return "lsheet";
		}

		/// <summary>
		/// Static counterpart of GetTableName, for callers that need the table name without an
		/// instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "lsheet";
		}

		/// <summary>
		/// Leaves ParentContext null and every property at its CLR default, so RecordStatus is 0.
		/// AsEditionEdiPSheetDefault uses this path when the source entity has no context.
		/// </summary>
		public EditionEdiPSheetDefault()
		{
		}

		/// <summary>
		/// The context is stored before either helper runs. The two flags are independent, so
		/// passing false for both gives an entity with only the context set.
		/// </summary>
		public EditionEdiPSheetDefault(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
		    ParentContext = parentContext;
			if (setDefaultValues)
				SetDefaultValues();
			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Strings are set to empty rather than left null. The nullable dates ReportRevisionDate,
		/// CreationDate and AmendmentDate stay null, and ReportStart and ReportEnd stay 0. Both
		/// record dates get Now(), which meets their OperaRequired rules. A status of 1 reads back
		/// through RecordStatusType as Active.
		/// </summary>
		public void SetDefaultValues()
		{
			ProductionSheetReference = "";
			FeatureIdentifier = "";
			ReportHeading = "";
			ReportOrderType = "";
			LocationReport = "";
			DateBasis = "";
			ExportType = "";
			AdditionalRepHead = "";
			ReportCodes = "";
			CreationTime = "";
			CreationUser = "";
			AmendmentTime = "";
			AmendmentUser = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		public void SetNewRecordId()
		{
		    RecordId = NewId();
		}

		#region Copy Record

        /// <summary>
        /// Nothing is copied here. The returned request holds this entity as its source until Into
        /// or AsEditionEdiPSheetDefault runs.
        /// </summary>
        public EditionEdiPSheetDefaultCopyRecordRequest CopyRecord()
        {
            return new EditionEdiPSheetDefaultCopyRecordRequest(this);
        }

        public class EditionEdiPSheetDefaultCopyRecordRequest
        {
            private EditionEdiPSheetDefault ParentEntity { get; set; }

            private EditionEdiPSheetDefault TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means every field is eligible. A non-empty list limits copying
            /// to its members.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public EditionEdiPSheetDefaultCopyRecordRequest(EditionEdiPSheetDefault entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list rather than adding to it, so a second call discards the
            /// first call's fields. The required first parameter guarantees the list is never empty
            /// after the call. For example, WithFields(ReportHeading, ReportCodes) gives the list
            /// [ReportCodes, ReportHeading].
            /// </summary>
            public EditionEdiPSheetDefaultCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces rather than appends. An excluded field is skipped even if it is also
            /// in the include list.
            /// </summary>
            public EditionEdiPSheetDefaultCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and the include list is either empty or
            /// contains it. For example, WithFields(ReportStart, ReportEnd).ExceptFields(ReportEnd)
            /// copies only ReportStart. Fields that are not copied keep the target's existing
            /// values, and the target's record id, record dates and context are never touched.
            /// </summary>
            public void Into(EditionEdiPSheetDefault template)
            {
                if (ExcludedFields.Contains(Fields.AdditionalRepHead) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalRepHead))) template.AdditionalRepHead = ParentEntity.AdditionalRepHead;
                if (ExcludedFields.Contains(Fields.AmendmentDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
                if (ExcludedFields.Contains(Fields.AmendmentTime) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
                if (ExcludedFields.Contains(Fields.AmendmentUser) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
                if (ExcludedFields.Contains(Fields.CreationDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (ExcludedFields.Contains(Fields.CreationTime) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (ExcludedFields.Contains(Fields.CreationUser) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (ExcludedFields.Contains(Fields.DateBasis) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateBasis))) template.DateBasis = ParentEntity.DateBasis;
                if (ExcludedFields.Contains(Fields.ExportType) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExportType))) template.ExportType = ParentEntity.ExportType;
                if (ExcludedFields.Contains(Fields.FeatureIdentifier) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FeatureIdentifier))) template.FeatureIdentifier = ParentEntity.FeatureIdentifier;
                if (ExcludedFields.Contains(Fields.LocationReport) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LocationReport))) template.LocationReport = ParentEntity.LocationReport;
                if (ExcludedFields.Contains(Fields.ProductionSheetReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProductionSheetReference))) template.ProductionSheetReference = ParentEntity.ProductionSheetReference;
                if (ExcludedFields.Contains(Fields.RecordStatus) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (ExcludedFields.Contains(Fields.ReportCodes) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportCodes))) template.ReportCodes = ParentEntity.ReportCodes;
                if (ExcludedFields.Contains(Fields.ReportEnd) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportEnd))) template.ReportEnd = ParentEntity.ReportEnd;
                if (ExcludedFields.Contains(Fields.ReportHeading) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportHeading))) template.ReportHeading = ParentEntity.ReportHeading;
                if (ExcludedFields.Contains(Fields.ReportOrderType) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportOrderType))) template.ReportOrderType = ParentEntity.ReportOrderType;
                if (ExcludedFields.Contains(Fields.ReportRevisionDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportRevisionDate))) template.ReportRevisionDate = ParentEntity.ReportRevisionDate;
                if (ExcludedFields.Contains(Fields.ReportStart) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportStart))) template.ReportStart = ParentEntity.ReportStart;
            }
            
            /// <summary>
            /// With a context, the new entity comes from the context's
            /// GetNewEditionEdiPSheetDefault called with false and true. Without one, it is a bare
            /// instance with no id and no defaults.
            /// </summary>
            public EditionEdiPSheetDefault AsEditionEdiPSheetDefault()
            {
                EditionEdiPSheetDefault result;

                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewEditionEdiPSheetDefault(false, true);
                else
                    result = new EditionEdiPSheetDefault();

                // Into runs after the entity is created, so copied values overwrite anything the
                // factory set on the chosen fields.
                this.Into(result);

                return result;
            }
        }

        #endregion

		[Column(@"lp_ref")]
		[Display(Name = @"Production Sheet Ref")]
		public virtual string ProductionSheetReference { get; set; }

		/// <summary>
		/// NotMapped keeps this alias out of the column mapping. Obsolete with error set to true
		/// makes any use of it fail to compile. Each underscore property below follows the same
		/// pattern.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ProductionSheetReference' instead.", true)]
		public virtual string _lp_ref { get; set; }
		[Column(@"lp_feature")]
		[Display(Name = @"Feature Identifier")]
		public virtual string FeatureIdentifier { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FeatureIdentifier' instead.", true)]
		public virtual string _lp_feature { get; set; }
		/// <summary>
		/// Nullable, so a row may have no revision date, and SetDefaultValues leaves it null.
		/// </summary>
		[Column(@"lp_rdate")]
		[Display(Name = @"Report Revision Date")]
		public virtual DateTime? ReportRevisionDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportRevisionDate' instead.", true)]
		public virtual DateTime? _lp_rdate { get; set; }
		[Column(@"lp_heading")]
		[Display(Name = @"Report Heading")]
		public virtual string ReportHeading { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportHeading' instead.", true)]
		public virtual string _lp_heading { get; set; }
		[Column(@"lp_ordtype")]
		[Display(Name = @"Report Order Type")]
		public virtual string ReportOrderType { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportOrderType' instead.", true)]
		public virtual string _lp_ordtype { get; set; }
		[Column(@"lp_locrept")]
		[Display(Name = @"Location Report?")]
		public virtual string LocationReport { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LocationReport' instead.", true)]
		public virtual string _lp_locrept { get; set; }
		[Column(@"lp_dbasis")]
		[Display(Name = @"Date Basis")]
		public virtual string DateBasis { get; set; }

		[NotMapped]
		[Obsolete("Use property 'DateBasis' instead.", true)]
		public virtual string _lp_dbasis { get; set; }
		[Column(@"lp_export")]
		[Display(Name = @"Export Type")]
		public virtual string ExportType { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ExportType' instead.", true)]
		public virtual string _lp_export { get; set; }
		/// <summary>
		/// The -99 to 999 range is applied by data-annotation validation, not by the setter, so
		/// out-of-range values can be assigned and are caught only when validation runs.
		/// </summary>
		[Column(@"lp_from")]
		[Display(Name = @"Report Start")]
		[Range(typeof(decimal), @"-99", @"999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ReportStart { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportStart' instead.", true)]
		public virtual decimal _lp_from { get; set; }
		/// <summary>
		/// Has the same -99 to 999 range as ReportStart, but nothing here checks that ReportEnd is
		/// at least ReportStart.
		/// </summary>
		[Column(@"lp_to")]
		[Display(Name = @"Report End")]
		[Range(typeof(decimal), @"-99", @"999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ReportEnd { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportEnd' instead.", true)]
		public virtual decimal _lp_to { get; set; }
		[Column(@"lp_memo")]
		[Display(Name = @"Additional Rep Head.")]
		public virtual string AdditionalRepHead { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AdditionalRepHead' instead.", true)]
		public virtual string _lp_memo { get; set; }
		[Column(@"lp_codes")]
		[Display(Name = @"Report Codes")]
		public virtual string ReportCodes { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportCodes' instead.", true)]
		public virtual string _lp_codes { get; set; }
		[Column(@"sq_crdate")]
		[Display(Name = @"Creation Date")]
		public virtual DateTime? CreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }
		[Column(@"sq_crtime")]
		[Display(Name = @"Creation Time")]
		public virtual string CreationTime { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual string _sq_crtime { get; set; }
		[Column(@"sq_cruser")]
		[Display(Name = @"Creation User")]
		public virtual string CreationUser { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CreationUser' instead.", true)]
		public virtual string _sq_cruser { get; set; }
		[Column(@"sq_amdate")]
		[Display(Name = @"Amendment Date")]
		public virtual DateTime? AmendmentDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AmendmentDate' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }
		[Column(@"sq_amtime")]
		[Display(Name = @"Amendment Time")]
		public virtual string AmendmentTime { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AmendmentTime' instead.", true)]
		public virtual string _sq_amtime { get; set; }
		[Column(@"sq_amuser")]
		[Display(Name = @"Amendment User")]
		public virtual string AmendmentUser { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AmendmentUser' instead.", true)]
		public virtual string _sq_amuser { get; set; }
		/// <summary>
		/// OperaRequired marks this date as mandatory, and SetDefaultValues sets it to Now(). A
		/// record built with the parameterless constructor holds DateTime's default instead.
		/// </summary>
		[Column(@"datecreated")]
		[Display(Name = @"Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }
		/// <summary>
		/// SetDefaultValues sets this to Now() at the same point as RecordCreationDate. Into does
		/// not copy it, so a copy keeps the target's own value.
		/// </summary>
		[Column(@"datemodified")]
		[Display(Name = @"Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }
		/// <summary>
		/// Stored as a small integer. RecordStatusType reads 1, 2 and 3 as Active, Deleted and
		/// Transaction.
		/// </summary>
		[Column(@"state")]
		[Display(Name = @"State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual Int16 RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual Int16 _state { get; set; }

		/// <summary>
		/// Not mapped to a column. It reads and writes RecordStatus, so the stored number remains
		/// the single source of truth.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				var Active = (Int16)1;
				var Delete = (Int16)2;
				var Transaction = (Int16)3;
				if (RecordStatus == Active)
					return RecordStatusTypes.Active;
				if (RecordStatus == Delete)
					return RecordStatusTypes.Deleted;
				if (RecordStatus == Transaction)
					return RecordStatusTypes.Transaction;

				// Any other stored value gives UnknownType; for example, 0 from an entity built
				// with the parameterless constructor.
				return RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted are written, as 1 and 2. Assigning Transaction or
				// UnknownType leaves RecordStatus as it was.
				switch (value)
				{
					case RecordStatusTypes.Active:
						RecordStatus = 1;
						break;
					case RecordStatusTypes.Deleted:
						RecordStatus = 2;
						break;
				};
			}
		}
	}

}
