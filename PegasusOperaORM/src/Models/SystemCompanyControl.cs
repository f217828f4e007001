using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Entity for the "zcodat" table, holding nullable control dates; each mapped property has an
	/// obsolete, unmapped twin named after the raw field.
	/// </summary>
	[Table("zcodat")]
	public class SystemCompanyControl : CoreModelClass
	{
		public override string GetTableName()
		{
			return "zcodat";
		}

		public static string GetDatabaseTableName()
		{
            return "zcodat";
		}

		public SystemCompanyControl()
		{
		}

		/// <summary>
		/// Defaults are applied before the id is assigned; both steps are optional.
		/// </summary>
		public SystemCompanyControl(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			this.ParentContext = parentContext;

			if (setDefaultValues)
				this.SetDefaultValues();

			if (setRecordNewId)
				this.SetNewRecordId();
		}

		/// <summary>
		/// Only the audit columns are set. The control dates stay null until they are assigned.
		/// </summary>
		public void SetDefaultValues()
		{
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
		}

		public void SetNewRecordId()
		{
			this.RecordId = this.NewId();
		}

		/// <summary>
		/// Fluent copy entry point: choose fields with WithFields or ExceptFields, then call Into
		/// or AsSystemCompanyControl.
		/// </summary>
		public SystemCompanyControlCopyRecordRequest CopyRecord()
		{
			return new SystemCompanyControlCopyRecordRequest(this);
		}

		public class SystemCompanyControlCopyRecordRequest
		{
			private SystemCompanyControl ParentEntity { get; set; }
			private SystemCompanyControl TemplateSalesAccount { get; set; }

			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public SystemCompanyControlCopyRecordRequest(SystemCompanyControl entity)
			{
				this.ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier include list; an empty include list means every field in
			/// Fields.
			/// </summary>
			public SystemCompanyControlCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Replaces any earlier exclude list; exclusion takes precedence over inclusion.
			/// </summary>
			public SystemCompanyControlCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Null dates are copied as null, so a selected field can clear a value already on the
			/// target. Id and audit dates are never copied.
			/// </summary>
			public void Into(SystemCompanyControl template)
			{
				if (!this.ExcludedFields.Contains(Fields.LastEslDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastEslDate)))
				    template.LastEslDate = ParentEntity.LastEslDate;

				if (!this.ExcludedFields.Contains(Fields.LastSdDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastSdDate)))
				    template.LastSdDate = ParentEntity.LastSdDate;

				if (!this.ExcludedFields.Contains(Fields.LastTaxReturnDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastTaxReturnDate)))
				    template.LastTaxReturnDate = ParentEntity.LastTaxReturnDate;

				if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
				    template.RecordStatus = ParentEntity.RecordStatus;

				if (!this.ExcludedFields.Contains(Fields.SubmitDateForServicesEsl) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SubmitDateForServicesEsl)))
				    template.SubmitDateForServicesEsl = ParentEntity.SubmitDateForServicesEsl;
			}

			/// <summary>
			/// With a context the copy gets a new id and no defaults; without one it is a bare
			/// instance with no id or dates.
			/// </summary>
			public SystemCompanyControl AsSystemCompanyControl()
			{
				var newSystemCompanyControl = this.ParentEntity.ParentContext != null ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSystemCompanyControl(false, true) : new SystemCompanyControl();
				this.Into(newSystemCompanyControl);

				return newSystemCompanyControl;
			}
		}

		/// <summary>
		/// Every entry needs a matching branch in Into or it will never be copied.
		/// </summary>
		public enum Fields
		{
            LastEslDate,
            LastSdDate,
            LastTaxReturnDate,
            RecordStatus,
            SubmitDateForServicesEsl,
		}

        /// <summary>
        /// Represents the value stored within the field '_co_lastvrn'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: True
        /// </summary>
        [Column("co_lastvrn"), Display(Name = "Last Tax Return Date")]
        public virtual DateTime? LastTaxReturnDate { get; set; }

        /// <summary>
        /// Obsolete entity property called _co_lastvrn: Use property 'LastTaxReturnDate' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_co_lastvrn'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: True
        /// </summary>
        [NotMapped, Obsolete("Use property 'LastTaxReturnDate' instead.", true)]
        public virtual DateTime? _co_lastvrn { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_co_lastesl'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: True
        /// </summary>
        [Column("co_lastesl"), Display(Name = "Last ESL Date")]
        public virtual DateTime? LastEslDate { get; set; }

        /// <summary>
        /// Obsolete entity property called _co_lastesl: Use property 'LastEslDate' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_co_lastesl'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: True
        /// </summary>
        [NotMapped, Obsolete("Use property 'LastEslDate' instead.", true)]
        public virtual DateTime? _co_lastesl { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_co_lastssd'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: True
        /// </summary>
        [Column("co_lastssd"), Display(Name = "Last SD Date")]
        public virtual DateTime? LastSdDate { get; set; }

        /// <summary>
        /// Obsolete entity property called _co_lastssd: Use property 'LastSdDate' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_co_lastssd'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: True
        /// </summary>
        [NotMapped, Obsolete("Use property 'LastSdDate' instead.", true)]
        public virtual DateTime? _co_lastssd { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_co_lstesl2'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: True
        /// </summary>
        [Column("co_lstesl2"), Display(Name = "Submit date for Services ESL")]
        public virtual DateTime? SubmitDateForServicesEsl { get; set; }

        /// <summary>
        /// Obsolete entity property called _co_lstesl2: Use property 'SubmitDateForServicesEsl' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_co_lstesl2'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: True
        /// </summary>
        [NotMapped, Obsolete("Use property 'SubmitDateForServicesEsl' instead.", true)]
        public virtual DateTime? _co_lstesl2 { get; set; }
        /// <summary>
        /// Represents the value stored within the field '_datecreated'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: False
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Obsolete entity property called _datecreated: Use property 'RecordCreationDate' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_datecreated'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_datemodified'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: False
        /// </summary>
        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Obsolete entity property called _datemodified: Use property 'RecordLastModifiedDate' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_datemodified'.<br />
        /// <br />
        /// Type: datetime<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Represents the value stored within the field '_state'.<br />
        /// <br />
        /// Type: smallint<br />
        /// Nullable: False
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// Obsolete entity property called _state: Use property 'RecordStatus' instead.<br />
        /// <br />
        /// Represents the value stored within the field '_state'.<br />
        /// <br />
        /// Type: smallint<br />
        /// Nullable: False
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }
        #region User-Defined Variables

        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Values other than 1, 2 and 3 read back as UnknownType.
            get
            {
                var tempRecordStatus = (short)1; // Active
                var tempRecordStatusLive = (short)2; // Deleted
                var tempRecordStatusTransaction = (short)3; // Transaction

                if (this.RecordStatus == tempRecordStatus)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == tempRecordStatusLive)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == tempRecordStatusTransaction)
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            // Setting Transaction or UnknownType is ignored and the stored value is kept.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = (short)1;
                        break;

                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = (short)2;
                        break;
                }
            }
        }
        #endregion
    }
}
