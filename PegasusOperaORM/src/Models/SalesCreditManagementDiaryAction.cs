/*
 * Maps one row of the slcmacts table to an entity, declaring its columns, display names and value
 * ranges through data-annotation attributes. The two-argument constructor attaches a
 * CompanyDatabase context and can fill defaults and a new record id. PreSave keeps ContactId in
 * step with a fetched SystemContact, and the SystemContact getter lazily queries the context on
 * first read. CopyRecord starts a fluent request: WithFields and ExceptFields pick which Fields
 * members to copy, and Into or AsSalesCreditManagementDiaryAction copies them onto another entity.
 * Wrapper properties translate the stored RecordStatus and UnitsOfExpiryTime codes to enums and
 * display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// The table name here, in GetTableName and in GetDatabaseTableName must match, or mapping and
	/// the name helpers would point at different tables.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.Table("slcmacts")]
	public class SalesCreditManagementDiaryAction : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
	{
		/// <summary>
		/// The instance override serves code that already holds an entity; the static twin returns
		/// the same name for callers that have no instance.
		/// </summary>
		public override string GetTableName() { return "slcmacts"; }
		public static string GetDatabaseTableName() { return "slcmacts"; }

		#region Constructors

		/// <summary>
		/// Sets no context, defaults or id, so every string stays null and each number and flag
		/// keeps its type default until assigned.
		/// </summary>
		public SalesCreditManagementDiaryAction()
		{
			// Leave blank
		}

		/// <summary>
		/// ParentContext is assigned first, since the lazy SystemContact getter and
		/// AsSalesCreditManagementDiaryAction both need it; defaults and id are then applied only
		/// when their flags are true.
		/// </summary>
		public SalesCreditManagementDiaryAction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			this.ParentContext = parentContext;
			if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}

		/// <summary>
		/// Only string fields and the audit columns are filled here; decimals stay 0, flags false
		/// and nullable dates null.
		/// </summary>
		public void SetDefaultValues()
		{
			// Note: Fields will only have a default set here if that default is not nullable in the database
			this.Assignee = @"";
			this.EmailAddress = @"";
			this.Action = @"";
			this.Outcome = @"";
			this.SalesAccountCode = @"";
			this.DocumentId = @"";
			this.CurrencyCode = @"";
			this.ActionNotes = "";
			this.CreatedAt = @"";
			this.CreatedBy = @"";
			this.Started = @"";
			this.Ended = @"";
			this.DocumentNumber = @"";
			this.NotId = @"";
			this.FollowUpNotId = @"";
			this.FollowUpTime = @"";
			this.UnitsOfExpiryTime = @"";
			// Both audit dates are stamped from the same base-class Now helper, so a new record
			// starts with matching creation and modification times.
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			// Stored as a short; the RecordStatusType wrapper below turns this code into a
			// RecordStatusTypes value.
			this.RecordStatus = 1; //Active
		}

		/// <summary>
		/// Runs before a save and copies the key only when SystemContact was fetched or assigned
		/// and is not null; assigning null leaves ContactId unchanged.
		/// </summary>
		internal override void PreSave(Pegasus.Opera3SE.Data.OperaORM.Core.CoreContext context)
		{
			// If we have a whole foreign object set then use its primary key to set the foreign key to ensure it is correct
			if (__FetchedSystemContact && __SystemContact != null)
			{
				// Takes the key from the attached contact, so a contact swapped through the
				// SystemContact setter is what gets saved.
				this.ContactId = __SystemContact.RecordId;
			}
		}

		/// <summary>
		/// Replaces any existing RecordId with a value from the base-class NewId helper; calling it
		/// on a loaded record gives it a different key.
		/// </summary>
		public void SetNewRecordId()
		{
			this.RecordId = NewId();
		}

		/// <summary>
		/// Each call returns a fresh request bound to this entity, with empty include and exclude
		/// lists, so by default every Fields member is copied.
		/// </summary>
		public SalesCreditManagementDiaryActionCopyRecordRequest CopyRecord()
		{
			return new SalesCreditManagementDiaryActionCopyRecordRequest(this);
		}

		/// <summary>
		/// Builder for a field-selective copy: choose fields with WithFields and ExceptFields, then
		/// finish with Into for an existing target or AsSalesCreditManagementDiaryAction for a new
		/// one.
		/// </summary>
		public class SalesCreditManagementDiaryActionCopyRecordRequest
		{
			private SalesCreditManagementDiaryAction ParentEntity {get; set;}
			private SalesCreditManagementDiaryAction TemplateSalesAccount {get; set;}
			/// <summary>
			/// An empty include list means copy all fields; a non-empty one limits the copy to its
			/// members, with exclusions still applied.
			/// </summary>
			private List<Fields> IncludedFields {get; set;} = new List<Fields>();
			private List<Fields> ExcludedFields {get; set;} = new List<Fields>();

			public SalesCreditManagementDiaryActionCopyRecordRequest(SalesCreditManagementDiaryAction entity)
			{
				this.ParentEntity = entity;
			}

			/// <summary>
			/// The required first argument ensures at least one field is named, so the include list
			/// is never empty after this call.
			/// </summary>
			public SalesCreditManagementDiaryActionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// The list is replaced, not extended, so WithFields(A).WithFields(B) copies only
				// B.
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Like WithFields, a repeated call replaces the earlier exclusion list instead of
			/// adding to it.
			/// </summary>
			public SalesCreditManagementDiaryActionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Copies each Fields member from the source onto the target when it is not excluded
			/// and either no includes were given or it is included; exclusion wins, so
			/// WithFields(Action).ExceptFields(Action) copies nothing.
			/// </summary>
			public void Into(SalesCreditManagementDiaryAction template)
			{
				// Example: after ExceptFields(ActDate) alone the include list is empty, so every
				// field except ActDate is copied.
				if (!ExcludedFields.Contains(Fields.ActDate) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ActDate))) template.ActDate = this.ParentEntity.ActDate;
				if (!ExcludedFields.Contains(Fields.Action) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Action))) template.Action = this.ParentEntity.Action;
				if (!ExcludedFields.Contains(Fields.ActionNotes) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ActionNotes))) template.ActionNotes = this.ParentEntity.ActionNotes;
				if (!ExcludedFields.Contains(Fields.AlarmIndicator) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.AlarmIndicator))) template.AlarmIndicator = this.ParentEntity.AlarmIndicator;
				if (!ExcludedFields.Contains(Fields.AllDay) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.AllDay))) template.AllDay = this.ParentEntity.AllDay;
				if (!ExcludedFields.Contains(Fields.Assignee) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Assignee))) template.Assignee = this.ParentEntity.Assignee;
				if (!ExcludedFields.Contains(Fields.CompletedStatus) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CompletedStatus))) template.CompletedStatus = this.ParentEntity.CompletedStatus;
				// Only the integer key is copied, not the cached SystemContact object, so the
				// target loads or is given its own contact.
				if (!ExcludedFields.Contains(Fields.ContactId) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ContactId))) template.ContactId = this.ParentEntity.ContactId;
				if (!ExcludedFields.Contains(Fields.CreatedAt) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CreatedAt))) template.CreatedAt = this.ParentEntity.CreatedAt;
				if (!ExcludedFields.Contains(Fields.CreatedBy) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CreatedBy))) template.CreatedBy = this.ParentEntity.CreatedBy;
				if (!ExcludedFields.Contains(Fields.CreatedOn) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CreatedOn))) template.CreatedOn = this.ParentEntity.CreatedOn;
				if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = this.ParentEntity.CurrencyCode;
				if (!ExcludedFields.Contains(Fields.DecimalPlaces) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.DecimalPlaces))) template.DecimalPlaces = this.ParentEntity.DecimalPlaces;
				if (!ExcludedFields.Contains(Fields.DocumentId) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.DocumentId))) template.DocumentId = this.ParentEntity.DocumentId;
				if (!ExcludedFields.Contains(Fields.DocumentNumber) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.DocumentNumber))) template.DocumentNumber = this.ParentEntity.DocumentNumber;
				if (!ExcludedFields.Contains(Fields.EmailAddress) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.EmailAddress))) template.EmailAddress = this.ParentEntity.EmailAddress;
				if (!ExcludedFields.Contains(Fields.Ended) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Ended))) template.Ended = this.ParentEntity.Ended;
				if (!ExcludedFields.Contains(Fields.ExpiryTime) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ExpiryTime))) template.ExpiryTime = this.ParentEntity.ExpiryTime;
				if (!ExcludedFields.Contains(Fields.FollowUpDate) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.FollowUpDate))) template.FollowUpDate = this.ParentEntity.FollowUpDate;
				if (!ExcludedFields.Contains(Fields.FollowUpNotId) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.FollowUpNotId))) template.FollowUpNotId = this.ParentEntity.FollowUpNotId;
				if (!ExcludedFields.Contains(Fields.FollowUpTime) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.FollowUpTime))) template.FollowUpTime = this.ParentEntity.FollowUpTime;
				if (!ExcludedFields.Contains(Fields.ForeignValue) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ForeignValue))) template.ForeignValue = this.ParentEntity.ForeignValue;
				if (!ExcludedFields.Contains(Fields.NotId) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.NotId))) template.NotId = this.ParentEntity.NotId;
				if (!ExcludedFields.Contains(Fields.Outcome) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Outcome))) template.Outcome = this.ParentEntity.Outcome;
				if (!ExcludedFields.Contains(Fields.PromAmt) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.PromAmt))) template.PromAmt = this.ParentEntity.PromAmt;
				if (!ExcludedFields.Contains(Fields.PromDate) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.PromDate))) template.PromDate = this.ParentEntity.PromDate;
				// RecordStatus is copied but RecordId and both audit dates are not Fields members,
				// so the target keeps its own identity and timestamps.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = this.ParentEntity.SalesAccountCode;
				if (!ExcludedFields.Contains(Fields.Started) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Started))) template.Started = this.ParentEntity.Started;
				if (!ExcludedFields.Contains(Fields.UnitsOfExpiryTime) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.UnitsOfExpiryTime))) template.UnitsOfExpiryTime = this.ParentEntity.UnitsOfExpiryTime;
			}

			/// <summary>
			/// Builds a fresh entity and applies Into, so the result holds the selected source
			/// values on top of whatever the new entity started with.
			/// </summary>
			public SalesCreditManagementDiaryAction AsSalesCreditManagementDiaryAction()
			{
				SalesCreditManagementDiaryAction newEntity;
				// With a context, the new entity comes from the context's factory called with
				// false and true; without one, the parameterless constructor gives an entity with
				// null strings and zero numbers.
				if (ParentEntity.ParentContext != null) newEntity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesCreditManagementDiaryAction(false, true);
				else newEntity = new SalesCreditManagementDiaryAction();
				// Fields left out of the copy keep the new entity's starting values.
				Into(newEntity);
				return newEntity;
			}

		}

		/// <summary>
		/// Lists every column Into can copy; adding a member needs a matching line in Into, or
		/// selecting that field has no effect.
		/// </summary>
		public enum Fields
		{
			ActDate,
			Action,
			ActionNotes,
			AlarmIndicator,
			AllDay,
			Assignee,
			CompletedStatus,
			ContactId,
			CreatedAt,
			CreatedBy,
			CreatedOn,
			CurrencyCode,
			DecimalPlaces,
			DocumentId,
			DocumentNumber,
			EmailAddress,
			Ended,
			ExpiryTime,
			FollowUpDate,
			FollowUpNotId,
			FollowUpTime,
			ForeignValue,
			NotId,
			Outcome,
			PromAmt,
			PromDate,
			RecordStatus,
			SalesAccountCode,
			Started,
			UnitsOfExpiryTime,
		}
		#endregion

		#region Properties

		/// <summary>
		/// Each mapped property below pairs a readable name with its column; its underscore twin is
		/// NotMapped and marked Obsolete with error set, so using the twin fails to compile.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sm_user")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Assignee")]
		public virtual string Assignee { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Assignee' instead.", true)]
		public virtual string _sm_user { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_email")]
		[System.ComponentModel.DataAnnotations.Display(Name = "E-mail Address")]
		public virtual string EmailAddress { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'EmailAddress' instead.", true)]
		public virtual string _sm_email { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_action")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Action")]
		public virtual string Action { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Action' instead.", true)]
		public virtual string _sm_action { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_outcome")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Outcome")]
		public virtual string Outcome { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Outcome' instead.", true)]
		public virtual string _sm_outcome { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_customr")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Customer")]
		public virtual string SalesAccountCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'SalesAccountCode' instead.", true)]
		public virtual string _sm_customr { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_docid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Doc. ID")]
		public virtual string DocumentId { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'DocumentId' instead.", true)]
		public virtual string _sm_docid { get; set; }

		/// <summary>Foreign key field for zcontacts to slcmacts - SystemContact to SalesCmDiaryActions</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sm_contcid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Cont. ID")]
		public virtual int ContactId { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'ContactId' instead.", true)]
		public virtual int _sm_contcid { get; set; }

		/// <summary>
		/// The Range attribute allows -999999999999 up to 9999999999999; values outside it fail
		/// data-annotation validation with the shared message.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sm_promamt")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Prom. Amt.")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PromAmt { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'PromAmt' instead.", true)]
		public virtual decimal _sm_promamt { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_promcur")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Currency Code")]
		public virtual string CurrencyCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CurrencyCode' instead.", true)]
		public virtual string _sm_promcur { get; set; }

		/// <summary>
		/// Validation limits this to 0 through 9, though it is held as a decimal.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sm_promdec")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Decimal Places")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DecimalPlaces { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'DecimalPlaces' instead.", true)]
		public virtual decimal _sm_promdec { get; set; }

		/// <summary>
		/// The allowed span is one digit narrower on each side than PromAmt's range.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sm_promfvl")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Foreign Value")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignValue { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'ForeignValue' instead.", true)]
		public virtual decimal _sm_promfvl { get; set; }

		/// <summary>
		/// Nullable dates stay null unless set, since SetDefaultValues does not fill them.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sm_promdte")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Prom. Date")]
		public virtual DateTime? PromDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'PromDate' instead.", true)]
		public virtual DateTime? _sm_promdte { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_fudate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Follow Up Date")]
		public virtual DateTime? FollowUpDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'FollowUpDate' instead.", true)]
		public virtual DateTime? _sm_fudate { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_notes")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Action Notes")]
		public virtual string ActionNotes { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'ActionNotes' instead.", true)]
		public virtual string _sm_notes { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_alarm")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Alarm Indicator")]
		public virtual bool AlarmIndicator { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'AlarmIndicator' instead.", true)]
		public virtual bool _sm_alarm { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_complt")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Completed Status")]
		public virtual bool CompletedStatus { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CompletedStatus' instead.", true)]
		public virtual bool _sm_complt { get; set; }

		/// <summary>
		/// The creation date and time sit in separate columns: CreatedOn is a nullable date while
		/// CreatedAt is a string, defaulted to empty.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Created On")]
		public virtual DateTime? CreatedOn { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CreatedOn' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Created At")]
		public virtual string CreatedAt { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CreatedAt' instead.", true)]
		public virtual string _sq_crtime { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Created By")]
		public virtual string CreatedBy { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CreatedBy' instead.", true)]
		public virtual string _sq_cruser { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_sttime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Started")]
		public virtual string Started { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Started' instead.", true)]
		public virtual string _sm_sttime { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_endtime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Ended")]
		public virtual string Ended { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Ended' instead.", true)]
		public virtual string _sm_endtime { get; set; }

		/// <summary>
		/// Nullable and left null by SetDefaultValues.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sm_actdate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Act. Date")]
		public virtual DateTime? ActDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'ActDate' instead.", true)]
		public virtual DateTime? _sm_actdate { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_docno")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Document Number")]
		public virtual string DocumentNumber { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'DocumentNumber' instead.", true)]
		public virtual string _sm_docno { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_allday")]
		[System.ComponentModel.DataAnnotations.Display(Name = "All Day")]
		public virtual bool AllDay { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'AllDay' instead.", true)]
		public virtual bool _sm_allday { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_notifid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Not. ID")]
		public virtual string NotId { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'NotId' instead.", true)]
		public virtual string _sm_notifid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_follid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Follow-up Not. ID")]
		public virtual string FollowUpNotId { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'FollowUpNotId' instead.", true)]
		public virtual string _sm_follid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sm_futime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Follow-up time")]
		public virtual string FollowUpTime { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'FollowUpTime' instead.", true)]
		public virtual string _sm_futime { get; set; }

		/// <summary>
		/// The raw code behind UnitsOfExpiryTimeEnum and UnitsOfExpiryTimeDisplayText: empty for
		/// seconds, "D", "H" or "M".
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sm_fuunit")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Units of expiry time")]
		public virtual string UnitsOfExpiryTime { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UnitsOfExpiryTime' instead.", true)]
		public virtual string _sm_fuunit { get; set; }

		/// <summary>
		/// Allowed range is -99 to 999; the unit for this number comes from UnitsOfExpiryTime.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sm_fuexpy")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Expiry time")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ExpiryTime { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'ExpiryTime' instead.", true)]
		public virtual decimal _sm_fuexpy { get; set; }

		/// <summary>
		/// OperaRequired marks this date as needing a value; SetDefaultValues stamps it for new
		/// records.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// Required small integer; read and written through RecordStatusType as an enum.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("state")]
		[System.ComponentModel.DataAnnotations.Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		/// <summary>
		/// Navigation to the sales account; nothing in this class loads or sets it.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Accounts (SL)")]
		public virtual SalesAccount SalesAccountsSl { get; set; }
		/// <summary>Foreign key field for zcontacts to slcmacts - SystemContact to SalesCmDiaryActions</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("_fk_company_slcmacts_zcontacts_systemcontact_id")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Foreign key field for zcontacts to slcmacts - SystemContact to SalesCmDiaryActions")]
		public virtual int? _VirtualForeignKeyForfkcompanyslcmactszcontactssystemcontactid { get; set; }
		/// <summary>
		/// Another NotMapped twin that only redirects callers to the mapped foreign-key property.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanyslcmactszcontactssystemcontactid' instead.", true)]
		public virtual int? __fk_company_slcmacts_zcontacts_systemcontact_id { get; set; }

		/// <summary>
		/// Cache for the lazily loaded contact, shared by the getter, the setter and PreSave.
		/// </summary>
		private SystemContact __SystemContact = null;
		/// <summary>
		/// Set once a lookup has run or the setter was used, so the getter does not query again
		/// even when the lookup found nothing.
		/// </summary>
		private bool __FetchedSystemContact = false;
		[System.ComponentModel.DataAnnotations.Display(Name = "Contact")]
		public virtual SystemContact SystemContact
		{
			get
			{
				// Queries only when no lookup or assignment has happened, the virtual foreign key
				// has no value and the cache is empty; when the foreign key has a value and
				// nothing was assigned, the getter returns null without a query.
				if (!__FetchedSystemContact && !_VirtualForeignKeyForfkcompanyslcmactszcontactssystemcontactid.HasValue && __SystemContact == null)
				{
					// Lazy load the Contact
					var parentContext = ((CompanyDatabase)this.ParentContext);
					// Lazy loading needs an attached CompanyDatabase, so an entity built with the
					// parameterless constructor throws here on first read.
					if (parentContext == null)
						throw new Exception("Unable to obtain parent context");

					// Matches on ContactId and also requires Ledger "S", so a contact with the
					// same id on another ledger yields null.
					__SystemContact = parentContext.SystemContacts.Where(p => p.RecordId == this.ContactId && p.Ledger == "S").FirstOrDefault();
					// Marked fetched even when the result is null, which stops repeated queries
					// for a missing contact.
					__FetchedSystemContact = true;
				}

				return __SystemContact;
			}
			set
			{
				// Assigning, even null, counts as fetched, so the getter no longer queries and
				// PreSave uses this value.
				__FetchedSystemContact = true;
				__SystemContact = value;
			}
		}

		#endregion

		#region Enumerated Type Accessors

		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
		{
			get
			{
				// The enum members are cast to short so they compare with the stored column
				// directly.
				var active = (short)Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
				var deleted = (short)Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
				var transaction = (short)Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
				// A stored value matching none of Active, Deleted or Transaction reads back as
				// UnknownType.
				if (this.RecordStatus == active) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
				else if (this.RecordStatus == deleted) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
				else if (this.RecordStatus == transaction) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
				else return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted are written; assigning Transaction or UnknownType leaves
				// RecordStatus unchanged.
				switch (value)
				{
					case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active: this.RecordStatus = (short)Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active; break;
					case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted: this.RecordStatus = (short)Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted; break;
				}
			}
		}

		/// <summary>
		/// Converts the stored unit code to an enum for code and, through its getter, for query
		/// projections.
		/// </summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.ComponentModel.DataAnnotations.Display(Name = "Units of expiry time")]
		public SalesCmDiaryActionUnitsOfExpiryTimeEnums UnitsOfExpiryTimeEnum
		{
			get
			{
				// Trim makes a blank or spaced code read as Seconds and " D " read as Days; a null
				// code throws here, so entities need SetDefaultValues or a loaded value first.
				if (UnitsOfExpiryTime.Trim() == "") return SalesCmDiaryActionUnitsOfExpiryTimeEnums.Seconds;
				else if (UnitsOfExpiryTime.Trim() == "D") return SalesCmDiaryActionUnitsOfExpiryTimeEnums.Days;
				else if (UnitsOfExpiryTime.Trim() == "H") return SalesCmDiaryActionUnitsOfExpiryTimeEnums.Hours;
				else if (UnitsOfExpiryTime.Trim() == "M") return SalesCmDiaryActionUnitsOfExpiryTimeEnums.Minutes;
				else return SalesCmDiaryActionUnitsOfExpiryTimeEnums.Unknown;
			}
			set
			{
				// Unknown matches no case, so assigning it keeps the current code.
				switch (value)
				{
					case SalesCmDiaryActionUnitsOfExpiryTimeEnums.Seconds: UnitsOfExpiryTime = ""; break;
					case SalesCmDiaryActionUnitsOfExpiryTimeEnums.Days: UnitsOfExpiryTime = "D"; break;
					case SalesCmDiaryActionUnitsOfExpiryTimeEnums.Hours: UnitsOfExpiryTime = "H"; break;
					case SalesCmDiaryActionUnitsOfExpiryTimeEnums.Minutes: UnitsOfExpiryTime = "M"; break;
				}
			}
		}

		/// <summary>
		/// Gives the unit's readable name, using the same code table as UnitsOfExpiryTimeEnum.
		/// </summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "Units of expiry time")]
		public virtual string UnitsOfExpiryTimeDisplayText
		{
			get
			{

				// An unrecognised code yields an empty string rather than an error, for example
				// "X" gives "".
				if (UnitsOfExpiryTime.Trim() == "") return "Seconds";
				else if (UnitsOfExpiryTime.Trim() == "D") return "Days";
				else if (UnitsOfExpiryTime.Trim() == "H") return "Hours";
				else if (UnitsOfExpiryTime.Trim() == "M") return "Minutes";
				else return "";

			}
		}

		#endregion
	}
}
