/*
 * Maps a sales allocation header in the sdealloch table: account code, payflag, customer balances
 * before and after, allocation date, a remove flag, a comment, creation stamp fields and record
 * state, plus navigation to its transactions and its sales account. SetDefaultValues and
 * SetNewRecordId prepare new entities, either directly or through the three-argument constructor.
 * CopyRecord returns a fluent request in which WithFields and ExceptFields choose fields before
 * Into or AsSalesRectfdAllocation copies them. Range attributes bound the payflag and the balances
 * for validation, and RecordStatusType translates the short state. A static class beside the model
 * holds four decimal source codes.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Neither SetDefaultValues nor the copy request touches the navigation properties Transactions
	/// and SalesAccountsSl.
	/// </summary>
	[Table("sdealloch")]
    public class SalesRectfdAllocation : CoreModelClass
    {
		/// <summary>
		/// Get the name of the table which this entity relates to
		/// </summary>
		/// <returns>The name of the table that this entity refers to</returns>
		public override string GetTableName()
		{
			return "sdealloch";
		}
		
		/// <summary>
		/// Get the name of the table which this entity relates to
		/// </summary>
		/// <returns>The name of the table that this entity refers to</returns>
		public static string GetDatabaseTableName()
		{
			// Matches GetTableName and the Table attribute, and needs no instance.
			return "sdealloch";
		}

		/// <summary>
		/// This constructor assigns nothing itself. Strings stay null, decimals stay 0, nullable
		/// dates stay null, RemoveTransactions stays false and the required record dates stay
		/// DateTime.MinValue.
		/// </summary>
		public SalesRectfdAllocation()
        {
        }

		/// <summary>
		/// ParentContext is assigned even when both flags are false, so a copy request made from
		/// this entity still builds its new entity through the context.
		/// </summary>
		public SalesRectfdAllocation(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Only the strings, the two required record dates and the state get values here. The
		/// payflag, the balances, AllocationDate, CreationDate and RemoveTransactions keep 0, null
		/// or false. State 1 reads back as Active.
		/// </summary>
		public void SetDefaultValues()
		{
			SalesAccountCode = "";
			Comment = "";
			// CreationTime is a string column, so its default is empty text rather than a time
			// value.
			CreationTime = "";
			CreationUser = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		/// <summary>
		/// Kept apart from SetDefaultValues so that an entity can get defaults without a new id, or
		/// a new id without defaults.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// Only creates the request; nothing is copied until Into or AsSalesRectfdAllocation runs.
		/// </summary>
		public SalesRectfdAllocationCopyRecordRequest CopyRecord()
		{
			return new SalesRectfdAllocationCopyRecordRequest(this);
		}

		/// <summary>
		/// Copy request for this entity. An empty include list copies every Fields member that is
		/// not excluded, and exclusion is checked before inclusion.
		/// </summary>
		public class SalesRectfdAllocationCopyRecordRequest
		{
			SalesRectfdAllocation ParentEntity { get; set; }
			SalesRectfdAllocation TemplateSalesAccount { get; set; }

			List<Fields> IncludedFields { get; set; } = new List<Fields>();
			List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public SalesRectfdAllocationCopyRecordRequest(SalesRectfdAllocation entity)
			{
				ParentEntity = entity;
			}

			public SalesRectfdAllocationCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Replaces rather than appends: WithFields(Fields.Comment) followed by
				// WithFields(Fields.SalesAccountCode) leaves only SalesAccountCode included.
				IncludedFields = fields.ToList();

				IncludedFields.Add(field);

				return this;
			}

			public SalesRectfdAllocationCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier exclude list in the same way, so only the last call counts.
				ExcludedFields = fields.ToList();

				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Has eleven blocks, one per Fields member, in the enum's alphabetical order. Each
			/// block copies its field when that field is not excluded and the include list is empty
			/// or contains it. RecordId, both record dates and the navigation properties are never
			/// copied. Example: WithFields(Fields.CustomerBalanceBefore,
			/// Fields.CustomerBalanceAfter) copies just the two balances; adding
			/// ExceptFields(Fields.CustomerBalanceAfter) leaves only CustomerBalanceBefore.
			/// </summary>
			public void Into(SalesRectfdAllocation template)
			{
				//
				// AllocationDate
				//
				if (!ExcludedFields.Contains(Fields.AllocationDate))
				{
					// The nullable date is copied as is, so a null in the source overwrites a date
					// already set on the target.
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocationDate))
					{
						template.AllocationDate = ParentEntity.AllocationDate;
					}
				}

				//
				// AllocationPayflag
				//
				if (!ExcludedFields.Contains(Fields.AllocationPayflag))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocationPayflag))
					{
						// Decimals are copied unchanged; the Range limits are not checked here.
						template.AllocationPayflag = ParentEntity.AllocationPayflag;
					}
				}

				//
				// Comment
				//
				if (!ExcludedFields.Contains(Fields.Comment))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment))
					{
						template.Comment = ParentEntity.Comment;
					}
				}

				//
				// CreationDate
				//
				if (!ExcludedFields.Contains(Fields.CreationDate))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))
					{
						template.CreationDate = ParentEntity.CreationDate;
					}
				}

				//
				// CreationTime
				//
				if (!ExcludedFields.Contains(Fields.CreationTime))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))
					{
						template.CreationTime = ParentEntity.CreationTime;
					}
				}

				//
				// CreationUser
				//
				if (!ExcludedFields.Contains(Fields.CreationUser))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))
					{
						// Strings are assigned by reference, but since string is immutable a later
						// change to either entity does not affect the other.
						template.CreationUser = ParentEntity.CreationUser;
					}
				}

				//
				// CustomerBalanceAfter
				//
				if (!ExcludedFields.Contains(Fields.CustomerBalanceAfter))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerBalanceAfter))
					{
						template.CustomerBalanceAfter = ParentEntity.CustomerBalanceAfter;
					}
				}

				//
				// CustomerBalanceBefore
				//
				if (!ExcludedFields.Contains(Fields.CustomerBalanceBefore))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerBalanceBefore))
					{
						template.CustomerBalanceBefore = ParentEntity.CustomerBalanceBefore;
					}
				}

				//
				// RecordStatus
				//
				if (!ExcludedFields.Contains(Fields.RecordStatus))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))
					{
						// Copies the raw short, so a state with no case in the RecordStatusType
						// setter, such as 3, still carries over.
						template.RecordStatus = ParentEntity.RecordStatus;
					}
				}

				//
				// RemoveTransactions
				//
				if (!ExcludedFields.Contains(Fields.RemoveTransactions))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RemoveTransactions))
					{
						template.RemoveTransactions = ParentEntity.RemoveTransactions;
					}
				}

				//
				// SalesAccountCode
				//
				if (!ExcludedFields.Contains(Fields.SalesAccountCode))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode))
					{
						// When copied, the target ends up with the same account code as the
						// source; exclude this field to leave the target's own code in place.
						template.SalesAccountCode = ParentEntity.SalesAccountCode;
					}
				}
			}

			public SalesRectfdAllocation AsSalesRectfdAllocation()
			{
				// With a context, the company database supplies the new entity. Otherwise the bare
				// constructor is used, and every field outside the copied set, RecordId included,
				// stays at its type default.
				var template = ParentEntity.ParentContext != null
					? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesRectfdAllocation(false, true)
					: new SalesRectfdAllocation();

				// The copy runs after creation, so copied fields overwrite any values the new
				// entity was given when it was made.
				Into(template);

				return template;
			}
		}

		/// <summary>
		/// Account
		/// </summary>
		[Column("sf_account")]
		[Display(Name = "Account")]
		public virtual string SalesAccountCode { get; set; }

		/// <summary>
		/// Account
		/// </summary>
		[Obsolete("Use property 'SalesAccountCode' instead.", true)]
		[NotMapped]
		public virtual string _sf_account { get; set; }

		/// <summary>
		/// Allocation Payflag
		/// </summary>
		[Column("sf_payflag")]
		[Display(Name = "Allocation Payflag")]
		[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal AllocationPayflag { get; set; }

		/// <summary>
		/// Allocation Payflag
		/// </summary>
		[Obsolete("Use property 'AllocationPayflag' instead.", true)]
		[NotMapped]
		public virtual decimal _sf_payflag { get; set; }

		/// <summary>
		/// Customer Balance (Before)
		/// </summary>
		[Column("sf_snbal1")]
		[Display(Name = "Customer Balance (Before)")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CustomerBalanceBefore { get; set; }

		/// <summary>
		/// Customer Balance (Before)
		/// </summary>
		[Obsolete("Use property 'CustomerBalanceBefore' instead.", true)]
		[NotMapped]
		public virtual decimal _sf_snbal1 { get; set; }

		/// <summary>
		/// Customer Balance (After)
		/// </summary>
		[Column("sf_snbal2")]
		[Display(Name = "Customer Balance (After)")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CustomerBalanceAfter { get; set; }

		/// <summary>
		/// Customer Balance (After)
		/// </summary>
		[Obsolete("Use property 'CustomerBalanceAfter' instead.", true)]
		[NotMapped]
		public virtual decimal _sf_snbal2 { get; set; }

		/// <summary>
		/// Allocation Date
		/// </summary>
		[Column("sf_aldate")]
		[Display(Name = "Allocation Date")]
		public virtual DateTime? AllocationDate { get; set; }

		/// <summary>
		/// Allocation Date
		/// </summary>
		[Obsolete("Use property 'AllocationDate' instead.", true)]
		[NotMapped]
		public virtual DateTime? _sf_aldate { get; set; }

		/// <summary>
		/// Remove Transactions
		/// </summary>
		[Column("sf_remove")]
		[Display(Name = "Remove Transactions")]
		public virtual bool RemoveTransactions { get; set; }

		/// <summary>
		/// Remove Transactions
		/// </summary>
		[Obsolete("Use property 'RemoveTransactions' instead.", true)]
		[NotMapped]
		public virtual bool _sf_remove { get; set; }

		/// <summary>
		/// Comment
		/// </summary>
		[Column("sf_comment")]
		[Display(Name = "Comment")]
		public virtual string Comment { get; set; }

		/// <summary>
		/// Comment
		/// </summary>
		[Obsolete("Use property 'Comment' instead.", true)]
		[NotMapped]
		public virtual string _sf_comment { get; set; }

		/// <summary>
		/// Creation Date
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "Creation Date")]
		public virtual DateTime? CreationDate { get; set; }

		/// <summary>
		/// Creation Date
		/// </summary>
		[Obsolete("Use property 'CreationDate' instead.", true)]
		[NotMapped]
		public virtual DateTime? _sq_crdate { get; set; }

		/// <summary>
		/// Creation Time
		/// </summary>
		[Column("sq_crtime")]
		[Display(Name = "Creation Time")]
		public virtual string CreationTime { get; set; }

		/// <summary>
		/// Creation Time
		/// </summary>
		[Obsolete("Use property 'CreationTime' instead.", true)]
		[NotMapped]
		public virtual string _sq_crtime { get; set; }

		/// <summary>
		/// Creation User
		/// </summary>
		[Column("sq_cruser")]
		[Display(Name = "Creation User")]
		public virtual string CreationUser { get; set; }

		/// <summary>
		/// Creation User
		/// </summary>
		[Obsolete("Use property 'CreationUser' instead.", true)]
		[NotMapped]
		public virtual string _sq_cruser { get; set; }

		/// <summary>
		/// Date created
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// Date created
		/// </summary>
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		[NotMapped]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// Date modified
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <summary>
		/// Date modified
		/// </summary>
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		[NotMapped]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// State
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// State
		/// </summary>
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		[NotMapped]
		public virtual short _state { get; set; }

		/// <summary>
		/// Collection of Rectified Allocation Transactions
		/// </summary>
		[Display(Name = "Collection of Rectified Allocation Transactions")]
		public virtual ICollection<SalesRectfdAllocTran> Transactions { get; set; }

		/// <summary>
		/// Accounts (SL)
		/// </summary>
		[Display(Name = "Accounts (SL)")]
		public virtual SalesAccount SalesAccountsSl { get; set; }

		/// <summary>
		/// Computed from RecordStatus and not mapped to a column. The getter maps 1 to Active, 2 to
		/// Deleted and 3 to Transaction, and anything else, such as 0 on a bare instance, to
		/// UnknownType.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				const short recordActive = 1;
				const short recordDeleted = 2;
				const short recordTransaction = 3;

				if (RecordStatus == recordActive)
					return RecordStatusTypes.Active;

				if (RecordStatus == recordDeleted)
					return RecordStatusTypes.Deleted;

				if (RecordStatus == recordTransaction)
					return RecordStatusTypes.Transaction;

				return RecordStatusTypes.UnknownType;
			}

			set
			{
				// Only Active and Deleted change RecordStatus; assigning Transaction or
				// UnknownType leaves the stored state untouched.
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

		/// <summary>
		/// Order here matches the block order in Into. Enum values are positional, so inserting a
		/// member changes the number of every member after it.
		/// </summary>
		public enum Fields
		{
			AllocationDate,
			AllocationPayflag,
			Comment,
			CreationDate,
			CreationTime,
			CreationUser,
			CustomerBalanceAfter,
			CustomerBalanceBefore,
			RecordStatus,
			RemoveTransactions,
			SalesAccountCode,
		}
	}

	/// <summary>
	/// Four codes, numbered 1 to 4. Because they are decimal constants, they can be compared with
	/// decimal values without a cast.
	/// </summary>
	public static class RectSalesfdAllocTranRecordSourceCodes
	{
		public const decimal Salloc = 1;
		public const decimal Stran = 2;
		public const decimal Aentry = 3;
		public const decimal Atran = 4;
	}
}
