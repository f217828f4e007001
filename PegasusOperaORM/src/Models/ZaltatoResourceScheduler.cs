/*
 * Maps one row of the dmrsset table to an entity holding a user id, a time type, a call type, a
 * team, a gender and three boolean switches, plus the shared creation, modification and status
 * columns. Each property has an obsolete, unmapped alias named after its column. The
 * context-taking constructor can fill empty defaults and a new record id. CopyRecord returns a
 * request whose WithFields and ExceptFields choose which of the nine Fields members to move, and
 * Into or AsZaltatoResourceScheduler applies them. Dates and record id are never copied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("dmrsset")]
    public class ZaltatoResourceScheduler : CoreModelClass
    {
        #region Database Constraint Methods

        /// <summary>
        /// Must match the Table attribute and GetDatabaseTableName, which return the same literal.
        /// </summary>
        public override string GetTableName()
        {
            return "dmrsset";
        }

        public static string GetDatabaseTableName()
        {
            return "dmrsset";
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets nothing itself. AsZaltatoResourceScheduler falls back to this constructor when the
        /// source has no CompanyDatabase context.
        /// </summary>
        public ZaltatoResourceScheduler() : base()
        {
        }

        /// <summary>
        /// With both flags false only ParentContext is set. SetDefaultValues does not touch
        /// RecordId, so the two optional steps are independent of each other.
        /// </summary>
        public ZaltatoResourceScheduler(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Strings become empty rather than null, and both dates are stamped via Now(). RsTimeType
        /// and the three booleans are not assigned here; a value of 0 for RsTimeType is inside its
        /// allowed range.
        /// </summary>
        public void SetDefaultValues()
        {
            this.dmrssetUserId = "";
            this.RsCallType = "";
            this.RsTeam = "";
            this.RsGender = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 reads back as Active through RecordStatusType.
            this.RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        #endregion

        #region Table Maintenance Methods

        /// <summary>
        /// Starts a fluent copy, finished by Into or AsZaltatoResourceScheduler.
        /// </summary>
        public ZaltatoResourceSchedulerCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this entity, so any changes made to it before Into
            // runs are what get copied.
            return new ZaltatoResourceSchedulerCopyRecordRequest(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Mapped to column userid. The Fields enum and Into use this exact name, so renaming the
        /// property means changing all three.
        /// </summary>
        [Column("userid")]
        [Display(Name = "User ID")]
        public virtual string dmrssetUserId { get; set; }

        /// <summary>
        /// A compile-time error on use, together with NotMapped, keeps these underscore aliases out
        /// of both code and mapping. The same applies to every alias below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmrssetUserId' instead.", true)]
        public virtual string _userid { get; set; }

        [Column("rstimetype")]
        [Display(Name = "RS Time Type")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RsTimeType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RsTimeType' instead.", true)]
        public virtual decimal _rstimetype { get; set; }

        [Column("rscalltype")]
        [Display(Name = "RS Call Type")]
        public virtual string RsCallType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RsCallType' instead.", true)]
        public virtual string _rscalltype { get; set; }

        [Column("rsteam")]
        [Display(Name = "RS Team")]
        public virtual string RsTeam { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RsTeam' instead.", true)]
        public virtual string _rsteam { get; set; }

        [Column("rsgender")]
        [Display(Name = "RS Gender")]
        public virtual string RsGender { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RsGender' instead.", true)]
        public virtual string _rsgender { get; set; }

        [Column("rsouthours")]
        [Display(Name = "RS Out Of Hours")]
        public virtual bool RsOutOfHours { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RsOutOfHours' instead.", true)]
        public virtual bool _rsouthours { get; set; }

        [Column("rsnoneng")]
        [Display(Name = "RS Non-engineering")]
        public virtual bool RsNonEngineering { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RsNonEngineering' instead.", true)]
        public virtual bool _rsnoneng { get; set; }

        [Column("rsshowfull")]
        [Display(Name = "RS Show Full Day")]
        public virtual bool RsShowFullDay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RsShowFullDay' instead.", true)]
        public virtual bool _rsshowfull { get; set; }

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
        /// Values 1, 2 and 3 map to Active, Deleted and Transaction; anything else, such as 0,
        /// reads as UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                switch (RecordStatus)
                {
                    case 1:
                        return RecordStatusTypes.Active;
                    case 2:
                        return RecordStatusTypes.Deleted;
                    case 3:
                        return RecordStatusTypes.Transaction;
                    default:
                        return RecordStatusTypes.UnknownType;
                }
            }
            // Only Active and Deleted are written. Other enum values leave RecordStatus unchanged,
            // so reading back may not return what was assigned.
            set
            {
                if (value == RecordStatusTypes.Active)
                    RecordStatus = 1;
                else if (value == RecordStatusTypes.Deleted)
                    RecordStatus = 2;
            }
        }

        #endregion

        #region Copy Record

        /// <summary>
        /// One member per copyable property. Into checks each one by name, so a new property needs
        /// both a member here and a block in Into.
        /// </summary>
        public enum Fields
		{
			dmrssetUserId,
			RecordStatus,
			RsCallType,
			RsGender,
			RsNonEngineering,
			RsOutOfHours,
			RsShowFullDay,
			RsTeam,
			RsTimeType
		}

		public class ZaltatoResourceSchedulerCopyRecordRequest
		{
			private  ZaltatoResourceScheduler ParentEntity { get; set; }

			private ZaltatoResourceScheduler TemplateSalesAccount { get; set; }

			/// <summary>
			/// An empty IncludedFields means all fields are included, and exclusions override
			/// inclusions.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public ZaltatoResourceSchedulerCopyRecordRequest( ZaltatoResourceScheduler entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Each call replaces the earlier list, so WithFields(RsTeam).WithFields(RsGender)
			/// copies only RsGender.
			/// </summary>
			public ZaltatoResourceSchedulerCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Also replaces the earlier exclusion list. The required first argument means at least
			/// one field is excluded once this is called.
			/// </summary>
			public ZaltatoResourceSchedulerCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// A field is written only when it is not excluded and the inclusion list is either
			/// empty or names it; fields not written keep the template's values. For example,
			/// ExceptFields(dmrssetUserId) copies the other eight fields, so the template keeps its
			/// own dmrssetUserId.
			/// </summary>
			public void Into(ZaltatoResourceScheduler template)
			{
				if (!ExcludedFields.Contains(Fields.dmrssetUserId)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmrssetUserId)))
					template.dmrssetUserId = ParentEntity.dmrssetUserId;

				// RecordStatus is part of the copy, so a source with status 2 produces a target
				// that reads as Deleted unless this field is excluded.
				if (!ExcludedFields.Contains(Fields.RecordStatus)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(Fields.RsCallType)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RsCallType)))
					template.RsCallType = ParentEntity.RsCallType;

				if (!ExcludedFields.Contains(Fields.RsGender)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RsGender)))
					template.RsGender = ParentEntity.RsGender;

				if (!ExcludedFields.Contains(Fields.RsNonEngineering)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RsNonEngineering)))
					template.RsNonEngineering = ParentEntity.RsNonEngineering;

				if (!ExcludedFields.Contains(Fields.RsOutOfHours)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RsOutOfHours)))
					template.RsOutOfHours = ParentEntity.RsOutOfHours;

				if (!ExcludedFields.Contains(Fields.RsShowFullDay)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RsShowFullDay)))
					template.RsShowFullDay = ParentEntity.RsShowFullDay;

				if (!ExcludedFields.Contains(Fields.RsTeam)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RsTeam)))
					template.RsTeam = ParentEntity.RsTeam;

				if (!ExcludedFields.Contains(Fields.RsTimeType)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RsTimeType)))
					template.RsTimeType = ParentEntity.RsTimeType;

			}

			/// <summary>
			/// A CompanyDatabase context supplies the target via
			/// GetNewZaltatoResourceScheduler(false, true). Any other context, or none, gives a
			/// bare parameterless instance on which this class sets no context, defaults or id.
			/// </summary>
			public  ZaltatoResourceScheduler AsZaltatoResourceScheduler()
			{
				var template = ParentEntity.ParentContext is CompanyDatabase
							   ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoResourceScheduler(false, true)
					: new ZaltatoResourceScheduler();

				// Copying after creation lets source values overwrite whatever the factory gave
				// the selected fields.
				Into(template);

				return template;
			}

		}

		#endregion
	}
}
