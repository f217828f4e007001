/*
 * Entity Framework model for the addaort table. Each column property carries its column mapping,
 * display name and range or required validation, and is paired with an obsolete, unmapped
 * underscore-named alias so that any use of the old name fails to compile. The context-aware
 * constructor can fill defaults and a new record id. RecordStatusType converts the short status
 * code to and from an enum. CopyRecord starts a nested request: WithFields or ExceptFields narrows
 * the set of fields, then Into copies them onto an existing entity, or
 * AsLatestAttachmentOrderRatesAndBand copies them onto a newly created one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Pegasus.Opera3SE.Data.OperaORM.System;
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
	[Table("addaort")]
	public class LatestAttachmentOrderRatesAndBand : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
	{
		// Get the name of the entity table related to this class
		public override string GetTableName()
		{
			// Returns the same name as the Table attribute and the static GetDatabaseTableName, so
			// the three must stay in step.
			return "addaort";
		}

		public static string GetDatabaseTableName()
		{
			return "addaort";
		}

		// Default constructor
		public LatestAttachmentOrderRatesAndBand()
			: base()
		{
			// Required for the ORM
		}

		/// <summary>
		/// The context is stored before the optional steps run; if setDefaultValues is false, the
		/// properties keep CLR defaults (null string, DateTime.MinValue, zero status).
		/// </summary>
		public LatestAttachmentOrderRatesAndBand(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}

		// Assign fields default values based on the hardcoded or database defaults
		public void SetDefaultValues()
		{
			// Only these four properties get values here; the other decimal, bool and date columns
			// keep their CLR defaults. Status 1 reads back as Active through RecordStatusType.
			WarPayfrq = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		// Assign a new GUID value to the RecordId field.
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		public LatestAttachmentOrderRatesAndBandCopyRecordRequest CopyRecord()
		{
			return new LatestAttachmentOrderRatesAndBandCopyRecordRequest(this);
		}

		#region Database Fields

		    /// <summary>
		/// war_type - decimal
		/// </summary>
		[Column("war_type")]
		[Display(Name="War_type")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal WarType { get; set; }

		/// <summary>
		/// Because Obsolete is set with error true, any reference to this alias is a compile error,
		/// and NotMapped keeps Entity Framework from treating it as a column; the same pattern
		/// repeats for every field below.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'WarType' instead.", true)]
		public virtual decimal _war_type { get; set; }
		    /// <summary>
		/// war_fromdt - DateTime?
		/// </summary>
		[Column("war_fromdt")]
		[Display(Name="War_fromdt")]
		public virtual DateTime? WarFromdt { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WarFromdt' instead.", true)]
		public virtual DateTime? _war_fromdt { get; set; }
		    /// <summary>
		/// war_todt - DateTime?
		/// </summary>
		[Column("war_todt")]
		[Display(Name="War_todt")]
		public virtual DateTime? WarTodt { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WarTodt' instead.", true)]
		public virtual DateTime? _war_todt { get; set; }
		    /// <summary>
		/// war_payfrq - string
		/// </summary>
		[Column("war_payfrq")]
		[Display(Name="War_payfrq")]
		public virtual string WarPayfrq { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WarPayfrq' instead.", true)]
		public virtual string _war_payfrq { get; set; }
		    /// <summary>
		/// war_band - decimal
		/// </summary>
		[Column("war_band")]
		[Display(Name="War_band")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal WarBand { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WarBand' instead.", true)]
		public virtual decimal _war_band { get; set; }
		    /// <summary>
		/// war_rate - decimal
		/// </summary>
		[Column("war_rate")]
		[Display(Name="War_rate")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal WarRate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WarRate' instead.", true)]
		public virtual decimal _war_rate { get; set; }
		    /// <summary>
		/// war_rtperc - bool
		/// </summary>
		[Column("war_rtperc")]
		[Display(Name="War_rtperc")]
		public virtual bool WarRtperc { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WarRtperc' instead.", true)]
		public virtual bool _war_rtperc { get; set; }
		    /// <summary>
		/// war_rmdr - decimal
		/// </summary>
		[Column("war_rmdr")]
		[Display(Name="War_rmdr")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal WarRmdr { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WarRmdr' instead.", true)]
		public virtual decimal _war_rmdr { get; set; }
		    /// <summary>
		/// war_usebnd - bool
		/// </summary>
		[Column("war_usebnd")]
		[Display(Name="War_usebnd")]
		public virtual bool WarUsebnd { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WarUsebnd' instead.", true)]
		public virtual bool _war_usebnd { get; set; }
		    /// <summary>
		/// war_min - decimal
		/// </summary>
		[Column("war_min")]
		[Display(Name="War_min")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal WarMin { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WarMin' instead.", true)]
		public virtual decimal _war_min { get; set; }
		  
		/// <summary>
		/// datecreated - datetime (Required)
		/// </summary>
		[Column("datecreated")]
		[Display(Name="Date created")]
		[OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }
		    /// <summary>
		/// datemodified - datetime (Required)
		/// </summary>
		[Column("datemodified")]
		[Display(Name="Date modified")]
		[OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }
		    /// <summary>
		/// state - short (Required)
		/// </summary>
		[Column("state")]
		[Display(Name="State")]
		[OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		#endregion

		#region Database Enumerations

		/// <summary>
		/// Derived from RecordStatus rather than stored, so it is excluded from mapping.
		/// </summary>
		[Computed]
		[NotMapped]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// Codes 1 to 3 map to named values; any other code, including the default 0, reads
				// as UnknownType.
				switch (RecordStatus)
				{
					case 1: return RecordStatusTypes.Active;
					case 2: return RecordStatusTypes.Deleted;
					case 3: return RecordStatusTypes.Transaction;

					default: return RecordStatusTypes.UnknownType;
				}
			}
			set
			{
				// Only Active and Deleted are written back; assigning Transaction or UnknownType
				// leaves RecordStatus unchanged.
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

		public class LatestAttachmentOrderRatesAndBandCopyRecordRequest
		{
			private LatestAttachmentOrderRatesAndBand ParentEntity { get; set; }
			private LatestAttachmentOrderRatesAndBand TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty inclusion list means every field is a candidate for copying.
			/// </summary>
			private List<LatestAttachmentOrderRatesAndBand.Fields> IncludedFields { get; set; } = new List<LatestAttachmentOrderRatesAndBand.Fields>();
			private List<LatestAttachmentOrderRatesAndBand.Fields> ExcludedFields { get; set; } = new List<LatestAttachmentOrderRatesAndBand.Fields>();

			public LatestAttachmentOrderRatesAndBandCopyRecordRequest(LatestAttachmentOrderRatesAndBand entity)
			{
				ParentEntity = entity;
			}

			public LatestAttachmentOrderRatesAndBandCopyRecordRequest WithFields(LatestAttachmentOrderRatesAndBand.Fields field, params LatestAttachmentOrderRatesAndBand.Fields[] fields)
			{
				// Each call replaces the earlier list instead of adding to it, and the required
				// first parameter keeps the list non-empty. Example: WithFields(WarRate, WarMin)
				// leaves [WarMin, WarRate].
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			public LatestAttachmentOrderRatesAndBandCopyRecordRequest ExceptFields(LatestAttachmentOrderRatesAndBand.Fields field, params LatestAttachmentOrderRatesAndBand.Fields[] fields)
			{
				// Exclusions win over inclusions in Into, so
				// WithFields(WarRate).ExceptFields(WarRate) copies nothing.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			public void Into(LatestAttachmentOrderRatesAndBand template)
			{
				// A field is copied when it is not excluded and either no inclusion list was given
				// or the list names it. RecordId and the creation and modified dates are never
				// copied, so the target keeps its own values for them.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.WarBand) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarBand))) template.WarBand = ParentEntity.WarBand;
				if (!ExcludedFields.Contains(Fields.WarFromdt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarFromdt))) template.WarFromdt = ParentEntity.WarFromdt;
				if (!ExcludedFields.Contains(Fields.WarMin) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarMin))) template.WarMin = ParentEntity.WarMin;
				if (!ExcludedFields.Contains(Fields.WarPayfrq) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarPayfrq))) template.WarPayfrq = ParentEntity.WarPayfrq;
				if (!ExcludedFields.Contains(Fields.WarRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarRate))) template.WarRate = ParentEntity.WarRate;
				if (!ExcludedFields.Contains(Fields.WarRmdr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarRmdr))) template.WarRmdr = ParentEntity.WarRmdr;
				if (!ExcludedFields.Contains(Fields.WarRtperc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarRtperc))) template.WarRtperc = ParentEntity.WarRtperc;
				if (!ExcludedFields.Contains(Fields.WarTodt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarTodt))) template.WarTodt = ParentEntity.WarTodt;
				if (!ExcludedFields.Contains(Fields.WarType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarType))) template.WarType = ParentEntity.WarType;
				if (!ExcludedFields.Contains(Fields.WarUsebnd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarUsebnd))) template.WarUsebnd = ParentEntity.WarUsebnd;
			}

			public LatestAttachmentOrderRatesAndBand AsLatestAttachmentOrderRatesAndBand()
			{
				LatestAttachmentOrderRatesAndBand entity;

				// With a context, the new entity comes from the owning SystemDatabase's factory;
				// without one, the parameterless constructor leaves the id, dates and defaults
				// unset, apart from whatever Into copies.
				if (ParentEntity.ParentContext != null)
					entity = ((SystemDatabase)ParentEntity.ParentContext).GetNewLatestAttachmentOrderRatesAndBand(false, true);
				else
					entity = new LatestAttachmentOrderRatesAndBand();

				Into(entity);

				return entity;
			}
		}
		/// <summary>
		/// Into checks each member by hand, so a new member has no effect until a matching line is
		/// added there.
		/// </summary>
		public enum Fields
		{
			RecordStatus,
			WarBand,
			WarFromdt,
			WarMin,
			WarPayfrq,
			WarRate,
			WarRmdr,
			WarRtperc,
			WarTodt,
			WarType,
			WarUsebnd,
		}
	}
}
