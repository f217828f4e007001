/*
 * Maps rows of the hsreas table to PersonnelAbsenceReason entities for Entity Framework, and lets
 * one record's editable fields be copied onto another instance. The constructor can fill defaults
 * and a new record id. CopyRecord starts a fluent request: WithFields and ExceptFields choose
 * fields, then Into writes them onto an existing entity, or AsPersonnelAbsenceReason writes them
 * onto a fresh one. The filters live only in the request object, so each CopyRecord call starts
 * with nothing chosen, which copies every field in Fields. RecordStatusType reads and writes the
 * numeric state column as an enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{


	/// <summary>
	/// The table name here, in GetTableName and in GetDatabaseTableName are three separate
	/// literals, so renaming the table means changing all three.
	/// </summary>
	[Table("hsreas")]
	[DebuggerDisplay("PersonnelAbsenceReason [ReasonCode={ReasonCode}, Description={Description}]")]
	public class PersonnelAbsenceReason : CoreModelClass
	{
		#region Table Name

		public override string GetTableName() { return "hsreas"; }

		public static string GetDatabaseTableName() { return "hsreas"; }

		#endregion Table Name

		#region Mapped Data Properties

		/// <summary>
		/// Each mapped property has a NotMapped twin named after its raw column and marked obsolete
		/// as an error, so any code still using the twin fails to compile and Entity Framework
		/// never maps it.
		/// </summary>
		[Column("hs_code")]
		[Display(Name = "Reason Code")]
		[OperaRequired(ErrorMessage = "Reason Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string ReasonCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ReasonCode' instead.", true)]
		public virtual string _hs_code { get; set; }

		[Column("hs_desc")]
		[Display(Name = "Description")]
		[OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string Description { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _hs_desc { get; set; }

		[Column("hs_memo")]
		[Display(Name = "Reason Memo")]
		public virtual string ReasonMemo { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ReasonMemo' instead.", true)]
		public virtual string _hs_memo { get; set; }

		[Column("sq_crdate")]
		[Display(Name = "Creation Date")]
		public virtual DateTime? CreationDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }

		[Column("sq_crtime")]
		[Display(Name = "Creation Time")]
		public virtual string CreationTime { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual string _sq_crtime { get; set; }

		[Column("sq_cruser")]
		[Display(Name = "Creation User")]
		public virtual string CreationUser { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CreationUser' instead.", true)]
		public virtual string _sq_cruser { get; set; }

		[Column("sq_amdate")]
		[Display(Name = "Amendment Date")]
		public virtual DateTime? AmendmentDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AmendmentDate' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }

		[Column("sq_amtime")]
		[Display(Name = "Amendment Time")]
		public virtual string AmendmentTime { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AmendmentTime' instead.", true)]
		public virtual string _sq_amtime { get; set; }

		[Column("sq_amuser")]
		[Display(Name = "Amendment User")]
		public virtual string AmendmentUser { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AmendmentUser' instead.", true)]
		public virtual string _sq_amuser { get; set; }

		/// <summary>
		/// RecordCreationDate and RecordLastModifiedDate are non-nullable, so an instance built
		/// with the parameterless constructor holds DateTime.MinValue here until set; neither is in
		/// Fields, so copies never carry them over.
		/// </summary>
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

		/// <summary>
		/// Raw state value; RecordStatusType below reads 1, 2 and 3 as Active, Deleted and
		/// Transaction.
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		#endregion Mapped Data Properties

		#region Navigation Properties

		[Display(Name = "Collection of Absence Records")]
		public virtual ICollection<PersonnelAbsenceRecord> PersonnelAbsenceRecords { get; set; }

		#endregion Navigation Properties

		#region Constructors / Destructors

		public PersonnelAbsenceReason() { }

		/// <summary>
		/// The two flags act independently; passing false for both only attaches the context,
		/// leaving strings null and RecordStatus 0.
		/// </summary>
		public PersonnelAbsenceReason(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// CreationDate and AmendmentDate are not assigned here, and every text column becomes an
		/// empty string rather than null.
		/// </summary>
		public void SetDefaultValues()
		{
			ReasonCode = "";
			Description = "";
			ReasonMemo = "";
			CreationTime = "";
			CreationUser = "";
			AmendmentTime = "";
			AmendmentUser = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// 1 is the value RecordStatusType reads as Active.
			RecordStatus = 1;
		}

		/// <summary>
		/// Replaces whatever RecordId held, including on a record already loaded.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		#endregion Constructors / Destructors

		#region Copy Method 

		/// <summary>
		/// Each call returns a new request that keeps a reference to this record, so source values
		/// are read when Into runs, not when CopyRecord is called.
		/// </summary>
		public PersonnelAbsenceReasonCopyRecordRequest CopyRecord()
		{
			return new PersonnelAbsenceReasonCopyRecordRequest(this);
		}

		public class PersonnelAbsenceReasonCopyRecordRequest
		{
			private PersonnelAbsenceReason ParentEntity { get; set; }
			private PersonnelAbsenceReason TemplateSalesAccount { get; set; }

			/// <summary>
			/// An empty IncludedFields means no restriction, and a field in ExcludedFields is
			/// skipped even if also included.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			#region Constructors

			public PersonnelAbsenceReasonCopyRecordRequest(PersonnelAbsenceReason entity)
			{
				this.ParentEntity = entity;
			}

			#endregion Constructors

			#region Methods / Functions

			/// <summary>
			/// Replaces, not extends, a list from an earlier call:
			/// WithFields(Description).WithFields(ReasonCode) selects only ReasonCode. The first
			/// argument is appended after the params array, which does not affect the Contains
			/// checks.
			/// </summary>
			public PersonnelAbsenceReasonCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Same replace-not-extend rule as WithFields; the separate first argument means at
			/// least one field must be named.
			/// </summary>
			public PersonnelAbsenceReasonCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Copies each of the ten Fields values that passes the filters onto template and
			/// leaves the rest of template untouched, including RecordId, RecordCreationDate,
			/// RecordLastModifiedDate and PersonnelAbsenceRecords. Example:
			/// WithFields(Fields.Description, Fields.ReasonCode) builds [ReasonCode, Description];
			/// adding ExceptFields(Fields.ReasonCode) leaves only Description copied.
			/// </summary>
			public void Into(PersonnelAbsenceReason template)
			{
				// Each check reads: not excluded, and either no inclusion list or explicitly
				// included.
				if (this.ExcludedFields.Contains(Fields.AmendmentDate) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentDate)))
					template.AmendmentDate = this.ParentEntity.AmendmentDate;

				if (this.ExcludedFields.Contains(Fields.AmendmentTime) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentTime)))
					template.AmendmentTime = this.ParentEntity.AmendmentTime;

				if (this.ExcludedFields.Contains(Fields.AmendmentUser) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentUser)))
					template.AmendmentUser = this.ParentEntity.AmendmentUser;

				if (this.ExcludedFields.Contains(Fields.CreationDate) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationDate)))
					template.CreationDate = this.ParentEntity.CreationDate;

				if (this.ExcludedFields.Contains(Fields.CreationTime) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationTime)))
					template.CreationTime = this.ParentEntity.CreationTime;

				if (this.ExcludedFields.Contains(Fields.CreationUser) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationUser)))
					template.CreationUser = this.ParentEntity.CreationUser;

				if (this.ExcludedFields.Contains(Fields.Description) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description)))
					template.Description = this.ParentEntity.Description;

				if (this.ExcludedFields.Contains(Fields.ReasonCode) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReasonCode)))
					template.ReasonCode = this.ParentEntity.ReasonCode;

				if (this.ExcludedFields.Contains(Fields.ReasonMemo) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReasonMemo)))
					template.ReasonMemo = this.ParentEntity.ReasonMemo;

                // RecordStatus is copied as the raw short, so a Transaction (3) or unknown state
                // carries over unchanged.
                if (this.ExcludedFields.Contains(Fields.RecordStatus) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = this.ParentEntity.RecordStatus;
            }

			public PersonnelAbsenceReason AsPersonnelAbsenceReason()
			{
				// With a context, the new instance comes from the context's factory, and the cast
				// throws if ParentContext is not a CompanyDatabase. Without a context, the
				// parameterless constructor sets no defaults, so filtered-out text fields stay
				// null and RecordStatus stays 0.
				var result = ParentEntity.ParentContext != null
					? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelAbsenceReason(false, true)
					: new PersonnelAbsenceReason();

				// Into runs after creation, so copied values overwrite whatever the factory set
				// for the selected fields.
				this.Into(result);

				return result;
			}

			#endregion Methods / Functions
		}

		#endregion Copy Method

		#region Order By Fields

		/// <summary>
		/// Lists exactly the properties the copy request can select; a new entry here is ignored
		/// until Into gets a matching check.
		/// </summary>
		public enum Fields
		{
			AmendmentDate,
			AmendmentTime,
			AmendmentUser,
			CreationDate,
			CreationTime,
			CreationUser,
			Description,
			ReasonCode,
			ReasonMemo,
			RecordStatus
		}

		#endregion Order By Fields

		#region Computed Properties

		/// <summary>
		/// NotMapped keeps this out of the table mapping; it only translates RecordStatus.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
	        get
			{
				short active = 1;
				short deleted = 2;
				short transaction = 3;
					
				// Example: RecordStatus 3 reads as Transaction, while 0 or 4 reads as UnknownType.
				if (this.RecordStatus == active)
						return RecordStatusTypes.Active;
				else if (this.RecordStatus == deleted)
    	                return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transaction)
        	                return RecordStatusTypes.Transaction;
				else 
					return RecordStatusTypes.UnknownType;
			}
            set
            {
                // Only Active and Deleted change RecordStatus; setting Transaction or UnknownType
                // keeps the stored value, so with RecordStatus 2 the getter still returns Deleted
                // afterwards.
                switch (value)
	            {
					case RecordStatusTypes.Active:
							this.RecordStatus = 1;
						break;

					case RecordStatusTypes.Deleted:
						this.RecordStatus = 2;
						break;
				}
			}
		}

		#endregion Computed Properties
	}
}
