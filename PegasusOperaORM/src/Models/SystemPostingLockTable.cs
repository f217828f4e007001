/*
 * Maps a row of the zlock table, which holds the user and process names of a posting lock,
 * creation and modification dates and a numeric state. A record built with a company context can
 * be given default values and a new id in its constructor. CopyRecord returns a builder that
 * copies the lock fields into another record, filtered by optional include and exclude lists.
 * RecordStatusType is a computed view that converts the numeric state to and from an enum.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	[Table("zlock")]
	public class SystemPostingLockTable : CoreModelClass
	{
		/// <summary>
		/// Returns the same literal as GetDatabaseTableName and the Table attribute, so all three
		/// must be changed together.
		/// </summary>
		public override string GetTableName()
		{
			return "zlock";
		}

		#region Static Methods

		public static string GetDatabaseTableName()
		{
			return "zlock";
		}

		#endregion Static Methods

		#region Constructors

		public SystemPostingLockTable()
		{
		}

		/// <summary>
		/// The context is assigned before defaults and the id are set. With both flags false, the
		/// dates stay at default(DateTime) and RecordStatus stays at 0.
		/// </summary>
		public SystemPostingLockTable(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if(setDefaultValues)
				SetDefaultValues();

			if(setRecordNewId)
				SetNewRecordId();
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Now() is called once per date, so the two dates come from separate calls. A status of 1
		/// reads back as Active through RecordStatusType.
		/// </summary>
		public void SetDefaultValues()
		{
			this.LockingUserName = "";
			this.LockingProcessName = "";
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			this.RecordStatus = 1;
		}

		public void SetNewRecordId()
		{
			this.RecordId = NewId();
		}

		public SystemPostingLockTableCopyRecordRequest CopyRecord()
		{
			return new SystemPostingLockTableCopyRecordRequest(this);
		}

		public class SystemPostingLockTableCopyRecordRequest
		{
			private SystemPostingLockTable ParentEntity { get; set; }
			private SystemPostingLockTable TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public SystemPostingLockTableCopyRecordRequest(SystemPostingLockTable entity)
			{
				this.ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier list instead of adding to it, with the first argument appended
			/// last. For example, WithFields(RecordStatus, LockingUserName) gives [LockingUserName,
			/// RecordStatus]. Because the first parameter is required, the list is never empty
			/// after this call.
			/// </summary>
			public SystemPostingLockTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);

				return this;
			}

			public SystemPostingLockTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// A field is copied when it is not excluded and the include list is either empty or
			/// contains it, so exclusion wins over inclusion. The dates and RecordId are never
			/// copied, so the target keeps its own values.
			/// </summary>
			public void Into(SystemPostingLockTable template)
			{
				if (!this.ExcludedFields.Contains(Fields.LockingProcessName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LockingProcessName)))
					template.LockingProcessName = this.ParentEntity.LockingProcessName;

				if (!this.ExcludedFields.Contains(Fields.LockingUserName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LockingUserName)))
					template.LockingUserName = this.ParentEntity.LockingUserName;

				if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = this.ParentEntity.RecordStatus;

			}

			/// <summary>
			/// If the source has a context, the target comes from the context factory, called with
			/// false and true. Otherwise the parameterless constructor is used, which sets no
			/// defaults and no id. Into then copies the selected fields.
			/// </summary>
			public SystemPostingLockTable AsSystemPostingLockTable()
			{
				SystemPostingLockTable template;

				if (this.ParentEntity.ParentContext != null)
					template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSystemPostingLockTable(false, true);
				else
					template = new SystemPostingLockTable();

				this.Into(template);

				return template;
			}
		}

		#endregion Methods

		public enum Fields
		{
			LockingProcessName,
			LockingUserName,
			RecordStatus,
		}

		#region Fields

		[Column("zp_user")]
		[Display(Name = "Locking User Name")]
		public virtual string LockingUserName { get; set; }

		/// <summary>
		/// Because of Obsolete with error set to true, any use of this property is a compile error.
		/// NotMapped keeps it out of column mapping. The other underscore-named properties follow
		/// the same pattern.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'LockingUserName' instead.", true)]
		public virtual string _zp_user { get; set; }

		[Column("zp_process")]
		[Display(Name = "Locking Process Name")]
		public virtual string LockingProcessName { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LockingProcessName' instead.", true)]
		public virtual string _zp_process { get; set; }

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

		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// For example, a state of 2 returns Deleted, while 0 or 4 returns UnknownType.
				short stateIntActive = 1, stateIntLocked = 2, stateIntTransaction = 3;

				if (this.RecordStatus == stateIntActive)
					return RecordStatusTypes.Active;
				else if (this.RecordStatus == stateIntLocked)
					return RecordStatusTypes.Deleted;
				else if (this.RecordStatus == stateIntTransaction)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}

			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active:
						this.RecordStatus = 1;
						break;

					case RecordStatusTypes.Deleted:
						this.RecordStatus = 2;
						break;

					// Transaction and UnknownType leave RecordStatus unchanged. Assigning
					// Transaction therefore makes the getter return Transaction only if the state
					// was already 3.
					default:
						break;
				}
			}
		}

		#endregion Fields
	}
}
