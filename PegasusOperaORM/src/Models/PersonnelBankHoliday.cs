/*
 * Maps one row of the "hbhols" bank holiday table to an entity. It can set audit defaults and a
 * new record id at construction, and RecordStatusType reads and writes the raw short RecordStatus
 * as an enum. Copying is fluent: CopyRecord wraps the source, WithFields and ExceptFields narrow
 * which Fields are copied, and Into or AsPersonnelBankHoliday writes the chosen values onto a
 * target. Each underscored property is NotMapped and marked Obsolete with error set to true, so
 * any use of it fails to compile and points to the named property.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	[Table(@"hbhols")]
	[DebuggerDisplay("PersonnelBankHoliday [BankHolidayDate={BankHolidayDate}, Description={Description}]")]
	public class PersonnelBankHoliday : CoreModelClass
	{

		/// <summary>
		/// The instance override and the static method return the same literal, so a change to the
		/// table name must be made in both places and in the Table attribute.
		/// </summary>
		public override string GetTableName() => "hbhols";
		public static string GetDatabaseTableName() => "hbhols";

		public PersonnelBankHoliday()
		{
		}

		/// <summary>
		/// Passing false for both flags leaves every property at its CLR default, so RecordStatus
		/// is 0 and RecordStatusType reads UnknownType.
		/// </summary>
		public PersonnelBankHoliday(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// ParentContext is assigned before either optional step runs, so it is already set
			// whenever SetDefaultValues or SetNewRecordId is called from here.
			ParentContext = parentContext;
			if (setDefaultValues)
				SetDefaultValues();
			if (setRecordNewId)
				SetNewRecordId();
		}

		#region Entity Definition & Init Code
		/// <summary>
		/// Strings are set to empty rather than left null, and RecordStatus 1 reads back as Active.
		/// BankHolidayDate, CreationDate and AmendmentDate are not touched and stay null unless set
		/// elsewhere.
		/// </summary>
		public void SetDefaultValues()
		{
			Description = @"";
			CreationTime = @"";
			CreationUser = @"";
			AmendmentTime = @"";
			AmendmentUser = @"";
			PwxUniqueId = GetPwxGuid();
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}
		#endregion

		#region New Record Id Code
		/// <summary>
		/// RecordId comes from the inherited NewId; the parameterless constructor never calls this.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		#endregion

		#region Copy Entity
		/// <summary>
		/// Returns a PersonnelBankHolidayCopyRecordRequest 
		/// </summary>
		/// <return>PersonnelBankHolidayCopyRecordRequest</return>
		public PersonnelBankHoliday.PersonnelBankHolidayCopyRecordRequest CopyRecord()
		{
			// The request keeps a reference to this entity and reads no values until Into runs, so
			// changes made to the source before then are what get copied.
			return new PersonnelBankHoliday.PersonnelBankHolidayCopyRecordRequest(this);
		}
		#endregion

		#region Default Value C# Properties
		/// <summary>
		/// Bank holiday date Amount
		/// </summary>
		[Column("ha_date")]
		[Display(Name = "Bank Holiday Date")]
		public virtual DateTime? BankHolidayDate { get; set; }
		/// <summary>
		/// Bank holiday date Amount
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'BankHolidayDate' instead.", true)]
		public virtual DateTime? _ha_date { get; set; }
		/// <summary>
		/// Description Amount
		/// </summary>
		[Column("ha_desc")]
		[Display(Name = "Description")]
		public virtual string Description { get; set; }
		/// <summary>
		/// Description Amount
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _ha_desc { get; set; }
		/// <summary>
		/// Record creation date
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "Creation Date")]
		public virtual DateTime? CreationDate { get; set; }
		/// <summary>
		/// Record creation date
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }
		/// <summary>
		/// Record creation time
		/// </summary>
		[Column("sq_crtime")]
		[Display(Name = "Creation Time")]
		public virtual string CreationTime { get; set; }
		/// <summary>
		/// Record creation time
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual string _sq_crtime { get; set; }
		/// <summary>
		/// Record creation user id
		/// </summary>
		[Column("sq_cruser")]
		[Display(Name = "Creation User")]
		public virtual string CreationUser { get; set; }
		/// <summary>
		/// Record creation user id
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CreationUser' instead.", true)]
		public virtual string _sq_cruser { get; set; }
		/// <summary>
		/// Record amendment date
		/// </summary>
		[Column("sq_amdate")]
		[Display(Name = "Amendment Date")]
		public virtual DateTime? AmendmentDate { get; set; }
		/// <summary>
		/// Record amendment date
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'AmendmentDate' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }
		/// <summary>
		/// Record amendment time
		/// </summary>
		[Column("sq_amtime")]
		[Display(Name = "Amendment Time")]
		public virtual string AmendmentTime { get; set; }
		/// <summary>
		/// Record amendment time
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'AmendmentTime' instead.", true)]
		public virtual string _sq_amtime { get; set; }
		/// <summary>
		/// Record amendment user id
		/// </summary>
		[Column("sq_amuser")]
		[Display(Name = "Amendment User")]
		public virtual string AmendmentUser { get; set; }
		/// <summary>
		/// Record amendment user id
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'AmendmentUser' instead.", true)]
		public virtual string _sq_amuser { get; set; }
		[Column("pwxid")]
		[Display(Name = "PWX Unique ID")]
		public virtual string PwxUniqueId { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PwxUniqueId' instead.", true)]
		public virtual string _pwxid { get; set; }
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		[Column("datecreated")]
		[Display(Name = "Date created")]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		[Column("state")]
		[Display(Name = "State")]
		public virtual short RecordStatus { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
		/// <summary>
		/// State
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			// Only 1, 2 and 3 are recognised, as Active, Deleted and Transaction. Any other value,
			// for example the 0 left by the parameterless constructor, gives UnknownType.
			get
			{
				const short cValue0 = 1;
				const short cValue1 = 2;
				const short cValue2 = 3;

				if (RecordStatus == cValue0)
				{
					return RecordStatusTypes.Active;
				}
				else if (RecordStatus == cValue1)
				{
					return RecordStatusTypes.Deleted;
				}
				else if (RecordStatus == cValue2)
				{
					return RecordStatusTypes.Transaction;
				}
				return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted write a value. Assigning Transaction or UnknownType matches
			// no case, so RecordStatus keeps its previous value.
			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active:
						{
							RecordStatus = 1;
							break;
						}
					case RecordStatusTypes.Deleted:
						{
							RecordStatus = 2;
							break;
						}
				}
			}
		}
		#endregion
		#region Fields enum
		/// <summary>
		/// Each member has a matching check in Into. RecordId is not a member, so a copy never
		/// carries the source's id.
		/// </summary>
		public enum Fields
		{
			/// <summary>
			/// Record amendment date
			/// </summary>
			AmendmentDate,
			/// <summary>
			/// Record amendment time
			/// </summary>
			AmendmentTime,
			/// <summary>
			/// Record amendment user id
			/// </summary>
			AmendmentUser,
			/// <summary>
			/// Bank holiday date Amount
			/// </summary>
			BankHolidayDate,
			/// <summary>
			/// Record creation date
			/// </summary>
			CreationDate,
			/// <summary>
			/// Record creation time
			/// </summary>
			CreationTime,
			/// <summary>
			/// Record creation user id
			/// </summary>
			CreationUser,
			/// <summary>
			/// Description Amount
			/// </summary>
			Description,
			PwxUniqueId,
			RecordStatus,
		}
		#endregion

		#region Copy Functionality
		public class PersonnelBankHolidayCopyRecordRequest
		{
			private PersonnelBankHoliday ParentEntity { get; set; }
			private PersonnelBankHoliday TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty inclusion list means every field is eligible. Exclusions are applied on top
			/// of that.
			/// </summary>
			private List<PersonnelBankHoliday.Fields> IncludedFields { get; set; } = new List<PersonnelBankHoliday.Fields>();
			private List<PersonnelBankHoliday.Fields> ExcludedFields { get; set; } = new List<PersonnelBankHoliday.Fields>();

			public PersonnelBankHolidayCopyRecordRequest(PersonnelBankHoliday entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// The list is replaced, not extended, so a second call discards the first. For
			/// example, WithFields(Description, BankHolidayDate) leaves [BankHolidayDate,
			/// Description], and a later WithFields(RecordStatus) leaves only [RecordStatus].
			/// </summary>
			public PersonnelBankHoliday.PersonnelBankHolidayCopyRecordRequest WithFields(PersonnelBankHoliday.Fields field, params PersonnelBankHoliday.Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// This also replaces the list on each call. An excluded field is skipped even if it is
			/// also in the inclusion list.
			/// </summary>
			public PersonnelBankHoliday.PersonnelBankHolidayCopyRecordRequest ExceptFields(PersonnelBankHoliday.Fields field, params PersonnelBankHoliday.Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// A field is copied when it is not excluded and the inclusion list is either empty or
			/// contains it. For example, WithFields(Description).ExceptFields(Description) copies
			/// nothing. Properties of the template that are not copied keep their current values.
			/// </summary>
			public void Into(PersonnelBankHoliday template)
			{
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.AmendmentDate)))
					template.AmendmentDate = ParentEntity.AmendmentDate;
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.AmendmentTime)))
					template.AmendmentTime = ParentEntity.AmendmentTime;
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.AmendmentUser)))
					template.AmendmentUser = ParentEntity.AmendmentUser;
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.BankHolidayDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.BankHolidayDate)))
					template.BankHolidayDate = ParentEntity.BankHolidayDate;
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.CreationDate)))
					template.CreationDate = ParentEntity.CreationDate;
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.CreationTime)))
					template.CreationTime = ParentEntity.CreationTime;
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.CreationUser)))
					template.CreationUser = ParentEntity.CreationUser;
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.Description)))
					template.Description = ParentEntity.Description;
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.PwxUniqueId)))
					template.PwxUniqueId = ParentEntity.PwxUniqueId;
				if (!ExcludedFields.Contains(PersonnelBankHoliday.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelBankHoliday.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
			}

			public PersonnelBankHoliday AsPersonnelBankHoliday()
			{
				// With a context, the new entity comes from the context's factory with
				// initialiseValues false and initialiseRecordId true. Without one, the
				// parameterless constructor gives an entity with no context, no defaults and no
				// new id. The copy cannot overwrite the id either way, because Into never touches
				// RecordId.
				var newEntity = (ParentEntity.ParentContext != null) ? 
					(ParentEntity.ParentContext as Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase).GetNewPersonnelBankHoliday(initialiseValues: false, initialiseRecordId: true) : 
					new PersonnelBankHoliday();
				// Into reads from ParentEntity, so the source entity is left unchanged and only
				// newEntity receives the values.
				this.Into(newEntity);
				return newEntity;
			}
		}
		#endregion
	}
}
