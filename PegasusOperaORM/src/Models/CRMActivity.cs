/*
 * Maps one row of the dmactiv activity table to an object, with one typed property per column,
 * defaults for a new row, and a field-by-field copy helper. A new row is prepared by the
 * four-argument constructor, or by calling SetDefaultValues and SetNewRecordId directly; the first
 * fills ActivityID, the text columns, both record dates and the status, and the second fills only
 * RecordId. CopyRecord returns a request object that holds a reference to this row plus an include
 * list and an exclude list of Fields members. Into reads the row's current values when it runs and
 * writes the selected ones onto a target, and AsCRMActivity creates that target first. Coded
 * decimal and short columns also get enum and label properties that translate between stored
 * numbers and names, and each mapped property has a compile-blocked twin named after its column.
 */
#pragma warning disable MA0016

using System.Collections.Generic;
using System.Linq;
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	using Pegasus.Opera3SE.Data.OperaORM.Core;

#pragma warning disable S1135 

	/// <summary>
	/// The table name appears here and in both methods below; all three must stay the same string,
	/// or the mapping and the name callers read will disagree.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.Table("dmactiv")]
	public class CRMActivity : CoreModelClass
	{
		/// <summary>
		/// Returns the same name as the Table attribute, for code that holds an instance.
		/// </summary>
		public override string GetTableName()
		{
			// Declared as an override, so code holding only a CoreModelClass reference still
			// reaches this table name through a virtual call. It returns a literal and reads no
			// state, so it gives the same answer whether the row is new, loaded, or has no
			// context.
			return "dmactiv";
		}

		/// <summary>
		/// Static form of GetTableName, for callers that have no instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			// Being static, it needs neither an instance nor a context and has no side effects.
			// Because it is a separate literal from the one in GetTableName, editing one string
			// without the other makes the static and instance answers differ.
			return "dmactiv";
		}

		/// <summary>
		/// Leaves every property at its CLR default: null strings, zero numbers and dates, and no
		/// RecordId. Call SetDefaultValues and SetNewRecordId yourself if the row will be saved.
		/// </summary>
		public CRMActivity()
		{
		}

		/// <summary>
		/// The two flags are independent. Passing false for both gives a bare object tied to the
		/// context, with no ids or defaults.
		/// </summary>
		public CRMActivity(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// The context is assigned before the default and id steps, so those steps already run
			// with it set.
			this.ParentContext = parentContext;

			// Defaults run before the id. Neither of the two methods writes a property the other
			// writes, since SetDefaultValues leaves RecordId alone and SetNewRecordId assigns only
			// RecordId, so each flag's effect can be reasoned about on its own.
			if (setDefaultValues)
			{
				// With this flag off, the object keeps CLR defaults: null text columns, an
				// ActivityID of 0, RecordStatus 0 (read back as UnknownType), and
				// DateTime.MinValue in both required record dates, until the caller fills them in
				// some other way.
				this.SetDefaultValues();
			}

			// Passing false for defaults and true here gives a row that has a RecordId but still
			// has a zero ActivityID, null strings and DateTime.MinValue record dates, so the two
			// flags are usually passed together for a row meant to be saved.
			if (setRecordNewId)
			{
				// RecordId is separate from ActivityID, which SetDefaultValues sets. Each flag
				// controls only its own id.
				this.SetNewRecordId();
			}
		}

		/// <summary>
		/// Resets the row to the state of a new activity, so calling it on a loaded row overwrites
		/// that row's content. Both ActivityID and the creation date are replaced.
		/// </summary>
		public void SetDefaultValues()
		{
			// A fresh ActivityID is drawn on every call. RecordId is left alone and has its own
			// step in SetNewRecordId.
			this.ActivityID = JxNewId();
			// Text columns are set to empty strings rather than null, so string operations on an
			// unedited new row do not throw.
			this.Subject = "";
			// Only the properties named in this method are written. Numeric, bool and ID columns
			// that are not listed, such as OwnerID, StartDate, StartTime, ChargeValue, Frequency,
			// CallStatus and every IsOccursOn and IsRepeat flag, keep whatever they held, so on a
			// loaded row this method mixes fresh text and dates with the old numbers and flags.
			this.Location = "";
			this.NotesPlainText = "";
			// Plain and RTF notes are separate columns and both start empty here; nothing in this
			// class keeps one in step with the other, so code that edits one text form leaves the
			// other as it was.
			this.NotesRtfText = "";
			this.ActivityTypeCode = "";
			this.Priority = "";
			this.OutcomeCode = "";
			// -1 is within the Range on ActivityColour (-9999999 to 99999999), so a new row passes
			// validation.
			this.ActivityColour = -1;
			this.StockReferenceInwards = "";
			this.ClearedNotes = "";
			this.OutlookStoreID = "";
			this.OutlookEntryID = "";
			// 1 reads back as AllContacts through SendEmailOptionEnum, so new activities default
			// to e-mailing all contacts.
			this.Nemailopt = 1;
			this.HistoryText = "";
			this.DocumentReference = "";
			this.BillingNote = "";
			this.StockReferenceOutwards = "";
			this.StockReferenceActivity = "";
			this.WorksheetDocketNo = "";
			this.BillingReasonCode = "";
			this.DocumentPath = "";
			this.RepaymentReference = "";
			// The four JobCosting codes and the four Revenue codes are text and start empty, while
			// their numeric partners JobCostingLineID and RevenueLineID are decimals that this
			// method does not touch, so on a reused row the codes are blank but the line IDs can
			// still hold old numbers.
			this.JobCostingJobCode = "";
			this.JobCostingPhaseCode = "";
			this.JobCostingCostCode = "";
			this.JobCostingLineCode = "";
			this.IssueWarehouseCode = "";
			this.ReturnWarehouseCode = "";
			// BillingSalesCode and BillingVatCode start empty, as BillingReasonCode and
			// BillingNote do above, but the billing flags IsCharged, IsBillingOnHold and
			// IsFreeOfCharge and the BilledOn date are not in this method, so they keep their
			// previous values.
			this.BillingSalesCode = "";
			this.BillingVatCode = "";
			this.RepaymentNote = "";
			this.RevenueJobCode = "";
			this.RevenuePhaseCode = "";
			this.RevenueCostCode = "";
			this.RevenueLineCode = "";
			// Only the currency code is emptied. ForeignCurrencyRate, ForeignCurrencyDecimals and
			// ForeignCurrencyCharge are numeric and not set here, so they stay zero on a bare
			// object and keep their old values on a loaded one.
			this.ForeignCurrencyCode = "";
			this.NotificationMessageID = "";
			// Now() is called twice, so the creation and modified stamps can differ by the time
			// between the two calls.
			this.RecordCreationDate = Now();
			// This is the only place in this class that writes RecordLastModifiedDate. Later
			// property changes do not restamp it, so it keeps this value until a caller assigns a
			// new one.
			this.RecordLastModifiedDate = Now();
			// 1 reads back as Active through RecordStatusType.
			this.RecordStatus = 1;
		}

		/// <summary>
		/// Overwrites any existing RecordId, so calling it on a stored row changes that row's key
		/// value.
		/// </summary>
		public void SetNewRecordId()
		{
			// RecordId comes from NewId while ActivityID comes from JxNewId in SetDefaultValues.
			// They are drawn through different methods, and nothing here makes the two numbers
			// equal or links one to the other.
			this.RecordId = NewId();
		}

		/// <summary>
		/// Starts a fluent copy. Choose fields with WithFields or ExceptFields, then finish with
		/// Into or AsCRMActivity. Nothing is copied until one of those is called.
		/// </summary>
		public CRMActivityCopyRecordRequest CopyRecord()
		{
			// Each call returns a new request with empty include and exclude lists, so choices
			// made on an earlier request never carry over to the next copy. Two requests from the
			// same row can be used side by side with different field choices.
			return new CRMActivityCopyRecordRequest(this);
		}

		/// <summary>
		/// Holds the source entity and the include and exclude lists for one copy. The lists start
		/// empty, and empty include means copy every field.
		/// </summary>
		public class CRMActivityCopyRecordRequest
		{
			/// <summary>
			/// The entity is stored without a null check. Into and AsCRMActivity both read through
			/// it, so it must be a real row by the time either of them runs, or the first field
			/// read fails with a NullReferenceException.
			/// </summary>
			public CRMActivityCopyRecordRequest(CRMActivity entity)
			{
				// Only the reference is kept, not a snapshot. Field values are read when Into
				// runs, so edits made to the source after CopyRecord but before Into are carried
				// into the copy.
				this.ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any list set by an earlier WithFields call instead of adding to it. The
			/// required first argument means the list is never empty after this call, so only the
			/// named fields are copied. For example, WithFields(Subject, Location) copies just
			/// those two.
			/// </summary>
			public CRMActivity.CRMActivityCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// The params array is copied before the first field is appended, so the caller's
				// array is never changed.
				this.IncludedFields = fields.ToList();
				// Order in the list does not matter, because Into only asks Contains. A field
				// named twice, as in WithFields(Subject, Subject), behaves like one. Passing a
				// null array explicitly for the params argument makes the ToList call above throw
				// ArgumentNullException.
				this.IncludedFields.Add(field);

				// Returning the same request lets calls chain, for example
				// CopyRecord().WithFields(Subject,
				// Location).ExceptFields(ActivityID).Into(target). Each link changes this one
				// object rather than making a new request.
				return this;
			}

			/// <summary>
			/// Also replaces any earlier exclude list. Exclusion beats inclusion: a field named in
			/// both lists is not copied.
			/// </summary>
			public CRMActivity.CRMActivityCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Worked case: ExceptFields(ActivityID, RecordStatus) with no include list copies
				// every other field and leaves the target's own ActivityID and RecordStatus
				// untouched, which is the usual way to clone content onto a row that keeps its own
				// identity and state.
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);

				// Both lists together: WithFields(Subject) followed by ExceptFields(Subject)
				// leaves Subject excluded and every other field outside the include list, so Into
				// copies nothing at all and the target is unchanged.
				return this;
			}

			/// <summary>
			/// Copies each field that is not excluded and that is either included or covered by an
			/// empty include list. With no lists set, all fields are copied, ActivityID included.
			/// RecordId, ParentContext and the navigation properties are never copied. Exclude
			/// ActivityID when the target needs its own. Strings are copied by reference.
			/// </summary>
			public void Into(CRMActivity template)
			{
				// Every line below follows the same test. A new column must get a Fields member
				// and a line here, or it is never copied.
				if (!this.ExcludedFields.Contains(Fields.ActivityColour) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ActivityColour))) template.ActivityColour = this.ParentEntity.ActivityColour;
				// This line copies the source's ActivityID unless ActivityID is excluded, so a
				// plain copy gives two rows with the same activity ID.
				if (!this.ExcludedFields.Contains(Fields.ActivityID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ActivityID))) template.ActivityID = this.ParentEntity.ActivityID;
				// Each test reads as: skip if excluded; otherwise copy when the include list is
				// empty or names this field. For ActivityTypeCode with Included = [Subject] and
				// Excluded empty, the first part passes, Count is 1 and Contains is false, so the
				// target keeps its own code.
				if (!this.ExcludedFields.Contains(Fields.ActivityTypeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ActivityTypeCode))) template.ActivityTypeCode = this.ParentEntity.ActivityTypeCode;
				// Both lists are scanned with List.Contains, so each line costs time in proportion
				// to the list lengths. With the short lists these methods build, the whole copy
				// stays a fixed run of cheap checks, one pair per Fields member.
				if (!this.ExcludedFields.Contains(Fields.ActualCost) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ActualCost))) template.ActualCost = this.ParentEntity.ActualCost;
				if (!this.ExcludedFields.Contains(Fields.ActualDuration) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ActualDuration))) template.ActualDuration = this.ParentEntity.ActualDuration;
				// Billing state such as BilledOn, BillingProcessedID, IsCharged and
				// IsBillingOnHold is copied like any other field, so a plain copy of a billed
				// activity carries the same billing values. Excluding these fields leaves the
				// target's own billing values in place.
				if (!this.ExcludedFields.Contains(Fields.BilledOn) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BilledOn))) template.BilledOn = this.ParentEntity.BilledOn;
				if (!this.ExcludedFields.Contains(Fields.BillingNote) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BillingNote))) template.BillingNote = this.ParentEntity.BillingNote;
				if (!this.ExcludedFields.Contains(Fields.BillingProcessedID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BillingProcessedID))) template.BillingProcessedID = this.ParentEntity.BillingProcessedID;
				if (!this.ExcludedFields.Contains(Fields.BillingReasonCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BillingReasonCode))) template.BillingReasonCode = this.ParentEntity.BillingReasonCode;
				if (!this.ExcludedFields.Contains(Fields.BillingSalesCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BillingSalesCode))) template.BillingSalesCode = this.ParentEntity.BillingSalesCode;
				if (!this.ExcludedFields.Contains(Fields.BillingVatCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BillingVatCode))) template.BillingVatCode = this.ParentEntity.BillingVatCode;
				if (!this.ExcludedFields.Contains(Fields.CallStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CallStatus))) template.CallStatus = this.ParentEntity.CallStatus;
				if (!this.ExcludedFields.Contains(Fields.ChangedOn) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ChangedOn))) template.ChangedOn = this.ParentEntity.ChangedOn;
				if (!this.ExcludedFields.Contains(Fields.ChargeValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ChargeValue))) template.ChargeValue = this.ParentEntity.ChargeValue;
				if (!this.ExcludedFields.Contains(Fields.ClearedByID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ClearedByID))) template.ClearedByID = this.ParentEntity.ClearedByID;
				if (!this.ExcludedFields.Contains(Fields.ClearedNotes) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ClearedNotes))) template.ClearedNotes = this.ParentEntity.ClearedNotes;
				// IsCleared, ClearedOn, ClearedByID and ClearedNotes are tested one by one.
				// Excluding some but not the others splits them, for example giving a target
				// IsCleared true from the source while it keeps its own ClearedOn.
				if (!this.ExcludedFields.Contains(Fields.ClearedOn) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ClearedOn))) template.ClearedOn = this.ParentEntity.ClearedOn;
				if (!this.ExcludedFields.Contains(Fields.ContactGroupID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContactGroupID))) template.ContactGroupID = this.ParentEntity.ContactGroupID;
				if (!this.ExcludedFields.Contains(Fields.ContactID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContactID))) template.ContactID = this.ParentEntity.ContactID;
				if (!this.ExcludedFields.Contains(Fields.ContractPeriodNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContractPeriodNumber))) template.ContractPeriodNumber = this.ParentEntity.ContractPeriodNumber;
				if (!this.ExcludedFields.Contains(Fields.CostedByID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostedByID))) template.CostedByID = this.ParentEntity.CostedByID;
				if (!this.ExcludedFields.Contains(Fields.CreatedID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreatedID))) template.CreatedID = this.ParentEntity.CreatedID;
				// CreatedID, CreatedOn and ChangedOn are ordinary columns with Fields members and
				// are copied, so a plain copy reports the source's values in them even though the
				// target's RecordCreationDate stays its own.
				if (!this.ExcludedFields.Contains(Fields.CreatedOn) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreatedOn))) template.CreatedOn = this.ParentEntity.CreatedOn;
				if (!this.ExcludedFields.Contains(Fields.CreditedCharge) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreditedCharge))) template.CreditedCharge = this.ParentEntity.CreditedCharge;
				if (!this.ExcludedFields.Contains(Fields.DocumentPath) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocumentPath))) template.DocumentPath = this.ParentEntity.DocumentPath;
				if (!this.ExcludedFields.Contains(Fields.DocumentReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocumentReference))) template.DocumentReference = this.ParentEntity.DocumentReference;
				if (!this.ExcludedFields.Contains(Fields.EquipmentID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EquipmentID))) template.EquipmentID = this.ParentEntity.EquipmentID;
				if (!this.ExcludedFields.Contains(Fields.FOCAuthorisedID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FOCAuthorisedID))) template.FOCAuthorisedID = this.ParentEntity.FOCAuthorisedID;
				// Link columns such as FollowupActivityID, PreviousRecurringActivityID and
				// PreviousActivityInSeriesID are copied as plain ints, so after a plain copy the
				// target carries the same related activity numbers as the source.
				if (!this.ExcludedFields.Contains(Fields.FollowupActivityID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FollowupActivityID))) template.FollowupActivityID = this.ParentEntity.FollowupActivityID;
				if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyCharge) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyCharge))) template.ForeignCurrencyCharge = this.ParentEntity.ForeignCurrencyCharge;
				if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyCode))) template.ForeignCurrencyCode = this.ParentEntity.ForeignCurrencyCode;
				if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyDecimals) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyDecimals))) template.ForeignCurrencyDecimals = this.ParentEntity.ForeignCurrencyDecimals;
				if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyRate))) template.ForeignCurrencyRate = this.ParentEntity.ForeignCurrencyRate;
				// Frequency, OccursEvery, UntilDate, UntilYear, the weekday flags and the IsRepeat
				// flags each have their own line. WithFields(Frequency) alone gives the target the
				// source's frequency code but keeps its own days, interval and end settings.
				if (!this.ExcludedFields.Contains(Fields.Frequency) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Frequency))) template.Frequency = this.ParentEntity.Frequency;
				if (!this.ExcludedFields.Contains(Fields.HelpdeskID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.HelpdeskID))) template.HelpdeskID = this.ParentEntity.HelpdeskID;
				if (!this.ExcludedFields.Contains(Fields.HistoryText) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.HistoryText))) template.HistoryText = this.ParentEntity.HistoryText;
				if (!this.ExcludedFields.Contains(Fields.IsActivityAddedAsHistory) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsActivityAddedAsHistory))) template.IsActivityAddedAsHistory = this.ParentEntity.IsActivityAddedAsHistory;
				if (!this.ExcludedFields.Contains(Fields.IsBillingOnHold) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsBillingOnHold))) template.IsBillingOnHold = this.ParentEntity.IsBillingOnHold;
				if (!this.ExcludedFields.Contains(Fields.IsCharged) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsCharged))) template.IsCharged = this.ParentEntity.IsCharged;
				if (!this.ExcludedFields.Contains(Fields.IsCleared) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsCleared))) template.IsCleared = this.ParentEntity.IsCleared;
				if (!this.ExcludedFields.Contains(Fields.IsCostingAnalysis) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsCostingAnalysis))) template.IsCostingAnalysis = this.ParentEntity.IsCostingAnalysis;
				if (!this.ExcludedFields.Contains(Fields.IsEmailParticipants) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsEmailParticipants))) template.IsEmailParticipants = this.ParentEntity.IsEmailParticipants;
				if (!this.ExcludedFields.Contains(Fields.IsFreeOfCharge) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsFreeOfCharge))) template.IsFreeOfCharge = this.ParentEntity.IsFreeOfCharge;
				if (!this.ExcludedFields.Contains(Fields.IsFullDayEvent) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsFullDayEvent))) template.IsFullDayEvent = this.ParentEntity.IsFullDayEvent;
				if (!this.ExcludedFields.Contains(Fields.IsOccursOnFriday) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsOccursOnFriday))) template.IsOccursOnFriday = this.ParentEntity.IsOccursOnFriday;
				if (!this.ExcludedFields.Contains(Fields.IsOccursOnMonday) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsOccursOnMonday))) template.IsOccursOnMonday = this.ParentEntity.IsOccursOnMonday;
				if (!this.ExcludedFields.Contains(Fields.IsOccursOnSaturday) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsOccursOnSaturday))) template.IsOccursOnSaturday = this.ParentEntity.IsOccursOnSaturday;
				if (!this.ExcludedFields.Contains(Fields.IsOccursOnSunday) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsOccursOnSunday))) template.IsOccursOnSunday = this.ParentEntity.IsOccursOnSunday;
				if (!this.ExcludedFields.Contains(Fields.IsOccursOnThursday) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsOccursOnThursday))) template.IsOccursOnThursday = this.ParentEntity.IsOccursOnThursday;
				if (!this.ExcludedFields.Contains(Fields.IsOccursOnTuesday) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsOccursOnTuesday))) template.IsOccursOnTuesday = this.ParentEntity.IsOccursOnTuesday;
				if (!this.ExcludedFields.Contains(Fields.IsOccursOnWednesday) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsOccursOnWednesday))) template.IsOccursOnWednesday = this.ParentEntity.IsOccursOnWednesday;
				if (!this.ExcludedFields.Contains(Fields.IsPayrollTransfer) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsPayrollTransfer))) template.IsPayrollTransfer = this.ParentEntity.IsPayrollTransfer;
				if (!this.ExcludedFields.Contains(Fields.IsPostedThroughWorksheetEntry) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsPostedThroughWorksheetEntry))) template.IsPostedThroughWorksheetEntry = this.ParentEntity.IsPostedThroughWorksheetEntry;
				if (!this.ExcludedFields.Contains(Fields.IsPostedToJobCosting) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsPostedToJobCosting))) template.IsPostedToJobCosting = this.ParentEntity.IsPostedToJobCosting;
				if (!this.ExcludedFields.Contains(Fields.IsPrivateActivity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsPrivateActivity))) template.IsPrivateActivity = this.ParentEntity.IsPrivateActivity;
				if (!this.ExcludedFields.Contains(Fields.IsQuoteRequired) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsQuoteRequired))) template.IsQuoteRequired = this.ParentEntity.IsQuoteRequired;
				if (!this.ExcludedFields.Contains(Fields.IsReminder) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsReminder))) template.IsReminder = this.ParentEntity.IsReminder;
				if (!this.ExcludedFields.Contains(Fields.IsRepaidExpense) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsRepaidExpense))) template.IsRepaidExpense = this.ParentEntity.IsRepaidExpense;
				if (!this.ExcludedFields.Contains(Fields.IsRepeatFirst) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsRepeatFirst))) template.IsRepeatFirst = this.ParentEntity.IsRepeatFirst;
				if (!this.ExcludedFields.Contains(Fields.IsRepeatFourth) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsRepeatFourth))) template.IsRepeatFourth = this.ParentEntity.IsRepeatFourth;
				if (!this.ExcludedFields.Contains(Fields.IsRepeatLast) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsRepeatLast))) template.IsRepeatLast = this.ParentEntity.IsRepeatLast;
				if (!this.ExcludedFields.Contains(Fields.IsRepeatSecond) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsRepeatSecond))) template.IsRepeatSecond = this.ParentEntity.IsRepeatSecond;
				if (!this.ExcludedFields.Contains(Fields.IsRepeatThird) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsRepeatThird))) template.IsRepeatThird = this.ParentEntity.IsRepeatThird;
				if (!this.ExcludedFields.Contains(Fields.IsRevenueAnalysis) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsRevenueAnalysis))) template.IsRevenueAnalysis = this.ParentEntity.IsRevenueAnalysis;
				if (!this.ExcludedFields.Contains(Fields.IsStockIssued) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsStockIssued))) template.IsStockIssued = this.ParentEntity.IsStockIssued;
				if (!this.ExcludedFields.Contains(Fields.IsStockReturned) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsStockReturned))) template.IsStockReturned = this.ParentEntity.IsStockReturned;
				if (!this.ExcludedFields.Contains(Fields.IssueWarehouseCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IssueWarehouseCode))) template.IssueWarehouseCode = this.ParentEntity.IssueWarehouseCode;
				if (!this.ExcludedFields.Contains(Fields.JobCostingCostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobCostingCostCode))) template.JobCostingCostCode = this.ParentEntity.JobCostingCostCode;
				if (!this.ExcludedFields.Contains(Fields.JobCostingJobCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobCostingJobCode))) template.JobCostingJobCode = this.ParentEntity.JobCostingJobCode;
				if (!this.ExcludedFields.Contains(Fields.JobCostingLineCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobCostingLineCode))) template.JobCostingLineCode = this.ParentEntity.JobCostingLineCode;
				// Decimal ID columns like JobCostingLineID are assigned by value. The Range
				// attributes are not checked during Into, so an out-of-range source value is
				// copied as it is and only fails when the target is validated.
				if (!this.ExcludedFields.Contains(Fields.JobCostingLineID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobCostingLineID))) template.JobCostingLineID = this.ParentEntity.JobCostingLineID;
				if (!this.ExcludedFields.Contains(Fields.JobCostingPhaseCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobCostingPhaseCode))) template.JobCostingPhaseCode = this.ParentEntity.JobCostingPhaseCode;
				if (!this.ExcludedFields.Contains(Fields.Location) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Location))) template.Location = this.ParentEntity.Location;
				// Copying Nemailopt also changes what the target's SendEmailOptionEnum and
				// SendEmailOptionDisplayText report, because both getters read this field and hold
				// nothing of their own.
				if (!this.ExcludedFields.Contains(Fields.Nemailopt) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Nemailopt))) template.Nemailopt = this.ParentEntity.Nemailopt;
				if (!this.ExcludedFields.Contains(Fields.NoteID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NoteID))) template.NoteID = this.ParentEntity.NoteID;
				if (!this.ExcludedFields.Contains(Fields.NotesPlainText) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NotesPlainText))) template.NotesPlainText = this.ParentEntity.NotesPlainText;
				if (!this.ExcludedFields.Contains(Fields.NotesRtfText) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NotesRtfText))) template.NotesRtfText = this.ParentEntity.NotesRtfText;
				if (!this.ExcludedFields.Contains(Fields.NotificationMessageID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NotificationMessageID))) template.NotificationMessageID = this.ParentEntity.NotificationMessageID;
				if (!this.ExcludedFields.Contains(Fields.OccursEvery) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OccursEvery))) template.OccursEvery = this.ParentEntity.OccursEvery;
				if (!this.ExcludedFields.Contains(Fields.OutcomeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OutcomeCode))) template.OutcomeCode = this.ParentEntity.OutcomeCode;
				if (!this.ExcludedFields.Contains(Fields.OutlookEntryID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OutlookEntryID))) template.OutlookEntryID = this.ParentEntity.OutlookEntryID;
				if (!this.ExcludedFields.Contains(Fields.OutlookStoreID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OutlookStoreID))) template.OutlookStoreID = this.ParentEntity.OutlookStoreID;
				// OwnerID is required and SetDefaultValues never sets it. Copying it is one way a
				// target built from new CRMActivity() gets a non-zero owner, since that bare
				// object starts with 0.
				if (!this.ExcludedFields.Contains(Fields.OwnerID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OwnerID))) template.OwnerID = this.ParentEntity.OwnerID;
				if (!this.ExcludedFields.Contains(Fields.PlannedDuration) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PlannedDuration))) template.PlannedDuration = this.ParentEntity.PlannedDuration;
				if (!this.ExcludedFields.Contains(Fields.PreviousActivityInSeriesID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PreviousActivityInSeriesID))) template.PreviousActivityInSeriesID = this.ParentEntity.PreviousActivityInSeriesID;
				if (!this.ExcludedFields.Contains(Fields.PreviousRecurringActivityID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PreviousRecurringActivityID))) template.PreviousRecurringActivityID = this.ParentEntity.PreviousRecurringActivityID;
				if (!this.ExcludedFields.Contains(Fields.Priority) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Priority))) template.Priority = this.ParentEntity.Priority;
				if (!this.ExcludedFields.Contains(Fields.ProjectPhaseId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProjectPhaseId))) template.ProjectPhaseId = this.ParentEntity.ProjectPhaseId;
				if (!this.ExcludedFields.Contains(Fields.Quantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Quantity))) template.Quantity = this.ParentEntity.Quantity;
				// RecordStatus is copied too, so a copy of a deleted row is also marked deleted
				// unless RecordStatus is excluded.
				if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
				if (!this.ExcludedFields.Contains(Fields.Recurnow) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Recurnow))) template.Recurnow = this.ParentEntity.Recurnow;
				if (!this.ExcludedFields.Contains(Fields.ReminderMinutes) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReminderMinutes))) template.ReminderMinutes = this.ParentEntity.ReminderMinutes;
				if (!this.ExcludedFields.Contains(Fields.RepaidByID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RepaidByID))) template.RepaidByID = this.ParentEntity.RepaidByID;
				if (!this.ExcludedFields.Contains(Fields.RepaymentDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RepaymentDate))) template.RepaymentDate = this.ParentEntity.RepaymentDate;
				if (!this.ExcludedFields.Contains(Fields.RepaymentNote) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RepaymentNote))) template.RepaymentNote = this.ParentEntity.RepaymentNote;
				if (!this.ExcludedFields.Contains(Fields.RepaymentReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RepaymentReference))) template.RepaymentReference = this.ParentEntity.RepaymentReference;
				if (!this.ExcludedFields.Contains(Fields.ReturnWarehouseCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReturnWarehouseCode))) template.ReturnWarehouseCode = this.ParentEntity.ReturnWarehouseCode;
				if (!this.ExcludedFields.Contains(Fields.RevenueCostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevenueCostCode))) template.RevenueCostCode = this.ParentEntity.RevenueCostCode;
				if (!this.ExcludedFields.Contains(Fields.RevenueJobCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevenueJobCode))) template.RevenueJobCode = this.ParentEntity.RevenueJobCode;
				if (!this.ExcludedFields.Contains(Fields.RevenueLineCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevenueLineCode))) template.RevenueLineCode = this.ParentEntity.RevenueLineCode;
				if (!this.ExcludedFields.Contains(Fields.RevenueLineID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevenueLineID))) template.RevenueLineID = this.ParentEntity.RevenueLineID;
				if (!this.ExcludedFields.Contains(Fields.RevenuePhaseCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevenuePhaseCode))) template.RevenuePhaseCode = this.ParentEntity.RevenuePhaseCode;
				// Only the int is moved. The target's CRMSalesProject navigation property is not
				// touched by Into, so on the target the int and any navigation object already
				// there can refer to different projects.
				if (!this.ExcludedFields.Contains(Fields.SalesProjectID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesProjectID))) template.SalesProjectID = this.ParentEntity.SalesProjectID;
				if (!this.ExcludedFields.Contains(Fields.ServiceContractID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ServiceContractID))) template.ServiceContractID = this.ParentEntity.ServiceContractID;
				// StartDate is required and SetDefaultValues leaves it unset. When the source had
				// one, a copy that does not exclude StartDate also gives the target a value here.
				if (!this.ExcludedFields.Contains(Fields.StartDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StartDate))) template.StartDate = this.ParentEntity.StartDate;
				if (!this.ExcludedFields.Contains(Fields.StartTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StartTime))) template.StartTime = this.ParentEntity.StartTime;
				if (!this.ExcludedFields.Contains(Fields.StockInwardQuantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockInwardQuantity))) template.StockInwardQuantity = this.ParentEntity.StockInwardQuantity;
				if (!this.ExcludedFields.Contains(Fields.StockIssuedByID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockIssuedByID))) template.StockIssuedByID = this.ParentEntity.StockIssuedByID;
				// Stock transaction IDs, the IsStockIssued and IsStockReturned flags and the
				// issuer and returner IDs are copied too. Excluding them leaves the target's own
				// stock values in place instead of the source's.
				if (!this.ExcludedFields.Contains(Fields.StockIssueTransactionID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockIssueTransactionID))) template.StockIssueTransactionID = this.ParentEntity.StockIssueTransactionID;
				if (!this.ExcludedFields.Contains(Fields.StockOutwardQuantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockOutwardQuantity))) template.StockOutwardQuantity = this.ParentEntity.StockOutwardQuantity;
				if (!this.ExcludedFields.Contains(Fields.StockReferenceActivity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockReferenceActivity))) template.StockReferenceActivity = this.ParentEntity.StockReferenceActivity;
				if (!this.ExcludedFields.Contains(Fields.StockReferenceInwards) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockReferenceInwards))) template.StockReferenceInwards = this.ParentEntity.StockReferenceInwards;
				if (!this.ExcludedFields.Contains(Fields.StockReferenceOutwards) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockReferenceOutwards))) template.StockReferenceOutwards = this.ParentEntity.StockReferenceOutwards;
				if (!this.ExcludedFields.Contains(Fields.StockReturnedByID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockReturnedByID))) template.StockReturnedByID = this.ParentEntity.StockReturnedByID;
				if (!this.ExcludedFields.Contains(Fields.StockReturnTransactionID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockReturnTransactionID))) template.StockReturnTransactionID = this.ParentEntity.StockReturnTransactionID;
				// Strings are shared by reference, but .NET strings are immutable, so assigning a
				// new Subject on either row later replaces that row's reference and does not
				// change the other row.
				if (!this.ExcludedFields.Contains(Fields.Subject) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Subject))) template.Subject = this.ParentEntity.Subject;
				if (!this.ExcludedFields.Contains(Fields.UnitCost) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UnitCost))) template.UnitCost = this.ParentEntity.UnitCost;
				if (!this.ExcludedFields.Contains(Fields.UnitPrice) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UnitPrice))) template.UnitPrice = this.ParentEntity.UnitPrice;
				if (!this.ExcludedFields.Contains(Fields.UntilDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UntilDate))) template.UntilDate = this.ParentEntity.UntilDate;
				if (!this.ExcludedFields.Contains(Fields.UntilYear) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UntilYear))) template.UntilYear = this.ParentEntity.UntilYear;
				// The method only assigns properties. It does not validate, save or mark anything,
				// so the caller decides when the target is checked against its attributes and
				// stored.
				if (!this.ExcludedFields.Contains(Fields.WorksheetDocketNo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.WorksheetDocketNo))) template.WorksheetDocketNo = this.ParentEntity.WorksheetDocketNo;
			}

			/// <summary>
			/// Builds a new row and copies into it. With a context, the new row comes from
			/// GetNewCRMActivity, so the copied fields land on that object. Without a context it is
			/// a bare instance with null strings and no RecordId.
			/// </summary>
			public CRMActivity AsCRMActivity()
			{
				// Assigned on both branches below, so the compiler's definite-assignment rule is
				// met without an initializer.
				CRMActivity newRecord;

				// The context is stored as the base type and must be cast to CompanyDatabase to
				// reach its factory method.
				if (this.ParentEntity.ParentContext != null)
				{
					// The cast throws InvalidCastException if ParentContext holds a context of
					// another type, so this branch needs the source to belong to a
					// CompanyDatabase. Values the factory sets survive only in fields that Into
					// skips, such as RecordId and any field left out of the selection.
					newRecord = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewCRMActivity(false, true);
				}
				else
				{
					// This branch yields a detached row with ParentContext null and RecordId never
					// set. Example: copying a row with Subject "Visit" and no lists gives Subject
					// "Visit", the same ActivityID and RecordStatus, and DateTime.MinValue in both
					// record dates, since Into copies neither date.
					newRecord = new CRMActivity();
				}

				// Runs after creation, so copied values overwrite whatever the factory put in,
				// ActivityID included unless excluded.
				this.Into(newRecord);

				// Each call builds a new object, so calling AsCRMActivity twice on one request
				// yields two distinct rows with the same copied values, and with a context each
				// has gone through its own factory call.
				return newRecord;
			}

			/// <summary>
			/// Set only by the constructor and read by Into and AsCRMActivity. The private setter
			/// keeps callers from pointing an existing request at another source row.
			/// </summary>
			private CRMActivity ParentEntity { get; set; }

			private CRMActivity TemplateSalesAccount { get; set; }

			/// <summary>
			/// Starts empty rather than null so Into can call Contains and Count without a null
			/// check when WithFields was never used.
			/// </summary>
			private List<CRMActivity.Fields> IncludedFields { get; set; } = new List<Fields>();

			/// <summary>
			/// Starts empty, which simply means nothing is excluded. Unlike the include list, an
			/// empty exclude list has no special meaning beyond that, and any member added here
			/// wins over the include list.
			/// </summary>
			private List<CRMActivity.Fields> ExcludedFields { get; set; } = new List<Fields>();
		}

		/// <summary>
		/// One member per copyable property, in the same order as the lines in Into. The names
		/// match the properties exactly. The enum values come from position, so code that stores
		/// them as numbers breaks if members are reordered or inserted.
		/// </summary>
		public enum Fields
		{
			/// <summary>
			/// Nothing in the compiler ties a member's name to its property. Renaming a property
			/// breaks only the property reads in its Into line, which can be updated while this
			/// member keeps the old name, so both names have to be changed together.
			/// </summary>
			ActivityColour,
			ActivityID,
			ActivityTypeCode,
			ActualCost,
			ActualDuration,
			BilledOn,
			BillingNote,
			BillingProcessedID,
			BillingReasonCode,
			BillingSalesCode,
			BillingVatCode,
			CallStatus,
			ChangedOn,
			ChargeValue,
			ClearedByID,
			ClearedNotes,
			ClearedOn,
			ContactGroupID,
			ContactID,
			ContractPeriodNumber,
			CostedByID,
			CreatedID,
			CreatedOn,
			CreditedCharge,
			DocumentPath,
			DocumentReference,
			EquipmentID,
			FOCAuthorisedID,
			FollowupActivityID,
			ForeignCurrencyCharge,
			ForeignCurrencyCode,
			ForeignCurrencyDecimals,
			ForeignCurrencyRate,
			Frequency,
			HelpdeskID,
			HistoryText,
			IsActivityAddedAsHistory,
			IsBillingOnHold,
			IsCharged,
			IsCleared,
			IsCostingAnalysis,
			IsEmailParticipants,
			IsFreeOfCharge,
			IsFullDayEvent,
			IsOccursOnFriday,
			IsOccursOnMonday,
			IsOccursOnSaturday,
			IsOccursOnSunday,
			IsOccursOnThursday,
			IsOccursOnTuesday,
			IsOccursOnWednesday,
			IsPayrollTransfer,
			IsPostedThroughWorksheetEntry,
			IsPostedToJobCosting,
			IsPrivateActivity,
			IsQuoteRequired,
			IsReminder,
			IsRepaidExpense,
			IsRepeatFirst,
			IsRepeatFourth,
			IsRepeatLast,
			IsRepeatSecond,
			IsRepeatThird,
			IsRevenueAnalysis,
			IsStockIssued,
			IsStockReturned,
			IssueWarehouseCode,
			JobCostingCostCode,
			JobCostingJobCode,
			JobCostingLineCode,
			JobCostingLineID,
			JobCostingPhaseCode,
			Location,
			Nemailopt,
			NoteID,
			NotesPlainText,
			NotesRtfText,
			NotificationMessageID,
			OccursEvery,
			OutcomeCode,
			OutlookEntryID,
			OutlookStoreID,
			OwnerID,
			PlannedDuration,
			PreviousActivityInSeriesID,
			PreviousRecurringActivityID,
			Priority,
			ProjectPhaseId,
			Quantity,
			/// <summary>
			/// RecordStatus is the only one of the housekeeping columns listed here.
			/// RecordCreationDate and RecordLastModifiedDate have no member, so no include or
			/// exclude choice can make Into copy them.
			/// </summary>
			RecordStatus,
			Recurnow,
			ReminderMinutes,
			RepaidByID,
			RepaymentDate,
			RepaymentNote,
			RepaymentReference,
			ReturnWarehouseCode,
			RevenueCostCode,
			RevenueJobCode,
			RevenueLineCode,
			RevenueLineID,
			RevenuePhaseCode,
			SalesProjectID,
			ServiceContractID,
			StartDate,
			StartTime,
			StockInwardQuantity,
			StockIssuedByID,
			StockIssueTransactionID,
			StockOutwardQuantity,
			StockReferenceActivity,
			StockReferenceInwards,
			StockReferenceOutwards,
			StockReturnedByID,
			StockReturnTransactionID,
			Subject,
			UnitCost,
			UnitPrice,
			UntilDate,
			UntilYear,
			WorksheetDocketNo,
		}

		/// <summary>
		/// Required by OperaRequired as an integer. SetDefaultValues fills it with JxNewId.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("activid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Activity ID")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Activity ID must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.IntegerType)] //!! required

		public virtual int ActivityID { get; set; }
		/// <summary>
		/// Every property marked Obsolete with error set to true fails compilation if referenced,
		/// and NotMapped keeps it out of the database model. These exist only to steer old
		/// column-named code to the new property.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ActivityID' instead.", true)]
		public virtual int _activid { get; set; }

		/// <summary>
		/// Int ID columns such as ContactGroupID default to 0 and are not set by SetDefaultValues,
		/// so a new row holds 0 here until a caller assigns a group.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("groupid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Contact Group ID")]

		public virtual int ContactGroupID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ContactGroupID' instead.", true)]
		public virtual int _groupid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("helpid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Helpdesk ID")]

		public virtual int HelpdeskID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'HelpdeskID' instead.", true)]
		public virtual int _helpid { get; set; }

		/// <summary>
		/// StartDate is required even though it is nullable, and SetDefaultValues does not set it,
		/// so a new row fails validation until it is assigned.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("startdate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Start Date")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Start Date must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)] //!! required

		public virtual System.DateTime? StartDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StartDate' instead.", true)]
		public virtual System.DateTime? _startdate { get; set; }

		/// <summary>
		/// Required and limited to -999 through 9999 by Range.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("starttime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Start Time")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Start Time must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.NumericType)] //!! required
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal StartTime { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StartTime' instead.", true)]
		public virtual decimal _starttime { get; set; }

		/// <summary>
		/// The Range limits, here -99999 through 999999, come from the column's width. Values
		/// outside them fail validation rather than being clipped.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("duration")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Planned Duration")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal PlannedDuration { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'PlannedDuration' instead.", true)]
		public virtual decimal _duration { get; set; }

		/// <summary>
		/// Bool flags such as IsFullDayEvent default to false, and SetDefaultValues does not touch
		/// any bool column, so a new row is not an all-day event unless a caller sets this.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("allday")]
		[System.ComponentModel.DataAnnotations.Display(Name = "All Day Event?")]

		public virtual bool IsFullDayEvent { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsFullDayEvent' instead.", true)]
		public virtual bool _allday { get; set; }

		/// <summary>
		/// Subject carries no length or required attribute, so the attributes in this class put no
		/// limit on it; the empty string from SetDefaultValues passes every attribute shown on it.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("subject")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Subject")]

		public virtual string Subject { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Subject' instead.", true)]
		public virtual string _subject { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("location")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Location")]

		public virtual string Location { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Location' instead.", true)]
		public virtual string _location { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("activnotes")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Notes (Plain Text)")]

		public virtual string NotesPlainText { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'NotesPlainText' instead.", true)]
		public virtual string _activnotes { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("activrtf")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Notes (RTF Text)")]

		public virtual string NotesRtfText { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'NotesRtfText' instead.", true)]
		public virtual string _activrtf { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("reminder")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Display Reminder")]

		public virtual bool IsReminder { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsReminder' instead.", true)]
		public virtual bool _reminder { get; set; }

		/// <summary>
		/// The bounds are inclusive decimals, so 9999 passes and 10000 fails when validated, and a
		/// fraction such as 15.5 is accepted. The value is stored whether or not IsReminder is
		/// true; nothing here ties the two together.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("remindmins")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Reminder Minutes")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal ReminderMinutes { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ReminderMinutes' instead.", true)]
		public virtual decimal _remindmins { get; set; }

		/// <summary>
		/// Required text. SetDefaultValues sets it to an empty string, so whether a new row passes
		/// depends on how OperaRequired treats empty text.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("activtype")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Activity Type")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Activity Type must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)] //!! required

		public virtual string ActivityTypeCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ActivityTypeCode' instead.", true)]
		public virtual string _activtype { get; set; }

		/// <summary>
		/// Required, and never set by SetDefaultValues, so it stays 0 until assigned.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("ownerid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Owner ID")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Owner ID must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.IntegerType)] //!! required

		public virtual int OwnerID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'OwnerID' instead.", true)]
		public virtual int _ownerid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("createdid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Created ID")]

		public virtual int CreatedID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'CreatedID' instead.", true)]
		public virtual int _createdid { get; set; }

		/// <summary>
		/// Nullable, unlike RecordCreationDate. SetDefaultValues does not set it, so a new row has
		/// RecordCreationDate filled but CreatedOn null until assigned or copied.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("createdon")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Created On")]

		public virtual System.DateTime? CreatedOn { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'CreatedOn' instead.", true)]
		public virtual System.DateTime? _createdon { get; set; }

		/// <summary>
		/// No code in this class updates ChangedOn when other properties change; it holds whatever
		/// was loaded, assigned or copied by Into.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("changedon")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Changed On")]

		public virtual System.DateTime? ChangedOn { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ChangedOn' instead.", true)]
		public virtual System.DateTime? _changedon { get; set; }

		/// <summary>
		/// Required text, set to an empty string by SetDefaultValues.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("priority")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Priority")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Priority must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)] //!! required

		public virtual string Priority { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Priority' instead.", true)]
		public virtual string _priority { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("isprivate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Private Activity")]

		public virtual bool IsPrivateActivity { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsPrivateActivity' instead.", true)]
		public virtual bool _isprivate { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("iscleared")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Cleared Activity")]

		public virtual bool IsCleared { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsCleared' instead.", true)]
		public virtual bool _iscleared { get; set; }

		/// <summary>
		/// The Column string, not the property name, decides the table column. Renaming OutcomeCode
		/// keeps the mapping to result, but editing the string points the property at a different
		/// column.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("result")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Outcome")]

		public virtual string OutcomeCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'OutcomeCode' instead.", true)]
		public virtual string _result { get; set; }

		/// <summary>
		/// Range bounds are written as strings and parsed as typeof(decimal), and the check is
		/// inclusive, so -9999999 and 99999999 both pass and 100000000 fails. Assigning an
		/// out-of-range value does not throw; it is reported only when the object is validated.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("activcolor")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Activity Colour")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal ActivityColour { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ActivityColour' instead.", true)]
		public virtual decimal _activcolor { get; set; }

		/// <summary>
		/// A separate column from Nemailopt. SetDefaultValues sets Nemailopt to 1 but leaves this
		/// flag false, so a new row has an e-mail option chosen while IsEmailParticipants is still
		/// off.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sendemail")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Send an email invitation")]

		public virtual bool IsEmailParticipants { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsEmailParticipants' instead.", true)]
		public virtual bool _sendemail { get; set; }

		/// <summary>
		/// Stored as a decimal in the range 0 through 9. Only 1 through 5 have meaning in
		/// FrequencyEnum and FrequencyDisplayText.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("frequency")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Frequency")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal Frequency { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Frequency' instead.", true)]
		public virtual decimal _frequency { get; set; }

		/// <summary>
		/// Inclusive range of -99 through 999, so -5 passes and 1000 fails at validation. No code
		/// in this class reads OccursEvery together with Frequency; it is only stored and copied.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("every")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Occurs Every")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal OccursEvery { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'OccursEvery' instead.", true)]
		public virtual decimal _every { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("dateuntil")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Until Date")]

		public virtual System.DateTime? UntilDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'UntilDate' instead.", true)]
		public virtual System.DateTime? _dateuntil { get; set; }

		/// <summary>
		/// A decimal column separate from UntilDate. Nothing here keeps the two in step, so setting
		/// one leaves the other as it was, and Into copies each on its own line.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("yearuntil")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Until Year")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal UntilYear { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'UntilYear' instead.", true)]
		public virtual decimal _yearuntil { get; set; }

		/// <summary>
		/// The five IsRepeat flags are independent bools. More than one can be true at once,
		/// because no setter here clears the others when one is set.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("repfirst")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Repeat on the 1st occurrence")]

		public virtual bool IsRepeatFirst { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsRepeatFirst' instead.", true)]
		public virtual bool _repfirst { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("repsecond")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Repeat on the 2nd occurrence")]

		public virtual bool IsRepeatSecond { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsRepeatSecond' instead.", true)]
		public virtual bool _repsecond { get; set; }

		/// <summary>
		/// The display name says "Report" while the neighbouring flags say "Repeat". It is shown as
		/// it stands.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("repthird")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Report on the 3rd occurrence")]

		public virtual bool IsRepeatThird { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsRepeatThird' instead.", true)]
		public virtual bool _repthird { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("repfourth")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Repeat on the 4th occurrence")]

		public virtual bool IsRepeatFourth { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsRepeatFourth' instead.", true)]
		public virtual bool _repfourth { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("replast")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Repeat on the last occurrence")]

		public virtual bool IsRepeatLast { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsRepeatLast' instead.", true)]
		public virtual bool _replast { get; set; }

		/// <summary>
		/// The seven weekday flags are separate columns with no combined property in this class, so
		/// code that needs the set of days must read each flag on its own.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("occmon")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Occurs On Monday")]

		public virtual bool IsOccursOnMonday { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsOccursOnMonday' instead.", true)]
		public virtual bool _occmon { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("occtue")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Occurs On Tuesday")]

		public virtual bool IsOccursOnTuesday { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsOccursOnTuesday' instead.", true)]
		public virtual bool _occtue { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("occwed")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Occurs On Wednesday")]

		public virtual bool IsOccursOnWednesday { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsOccursOnWednesday' instead.", true)]
		public virtual bool _occwed { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("occthur")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Occurs On Thursday")]

		public virtual bool IsOccursOnThursday { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsOccursOnThursday' instead.", true)]
		public virtual bool _occthur { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("occfri")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Occurs On Friday")]

		public virtual bool IsOccursOnFriday { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsOccursOnFriday' instead.", true)]
		public virtual bool _occfri { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("occsat")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Occurs On Saturday")]

		public virtual bool IsOccursOnSaturday { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsOccursOnSaturday' instead.", true)]
		public virtual bool _occsat { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("occsun")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Occurs On Sunday")]

		public virtual bool IsOccursOnSunday { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsOccursOnSunday' instead.", true)]
		public virtual bool _occsun { get; set; }

		/// <summary>
		/// A plain int column. No code in this class assigns the CRMSalesProject navigation from it
		/// or reads it back from that object.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sprojid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Sales Project ID")]

		public virtual int SalesProjectID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'SalesProjectID' instead.", true)]
		public virtual int _sprojid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("servid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Service Contract ID")]

		public virtual int ServiceContractID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ServiceContractID' instead.", true)]
		public virtual int _servid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("clearedid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Cleared By ID")]

		public virtual int ClearedByID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ClearedByID' instead.", true)]
		public virtual int _clearedid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("stockin")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Reference Inwards")]

		public virtual string StockReferenceInwards { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StockReferenceInwards' instead.", true)]
		public virtual string _stockin { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("clearedon")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Cleared On")]

		public virtual System.DateTime? ClearedOn { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ClearedOn' instead.", true)]
		public virtual System.DateTime? _clearedon { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("cleareddet")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Cleared Notes")]

		public virtual string ClearedNotes { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ClearedNotes' instead.", true)]
		public virtual string _cleareddet { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("ctstoreid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Outlook Store ID")]

		public virtual string OutlookStoreID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'OutlookStoreID' instead.", true)]
		public virtual string _ctstoreid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("ctentryid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Outlook Entry ID")]

		public virtual string OutlookEntryID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'OutlookEntryID' instead.", true)]
		public virtual string _ctentryid { get; set; }

		/// <summary>
		/// Range 0 through 9. Only 1 and 2 map to named options in SendEmailOptionEnum.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("nemailopt")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Send Email Option")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal Nemailopt { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Nemailopt' instead.", true)]
		public virtual decimal _nemailopt { get; set; }

		/// <summary>
		/// Same inclusive range as PlannedDuration. The two are separate columns, and nothing here
		/// derives the actual duration from the planned one or from StartTime.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("timetaken")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Actual Duration")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal ActualDuration { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ActualDuration' instead.", true)]
		public virtual decimal _timetaken { get; set; }

		/// <summary>
		/// The bounds are wider than an int can hold, and decimal represents them exactly, so the
		/// inclusive check has no rounding at its edges; 99999999999 passes and 100000000000 fails.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("cost")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Actual Cost")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal ActualCost { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ActualCost' instead.", true)]
		public virtual decimal _cost { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("histtext")]
		[System.ComponentModel.DataAnnotations.Display(Name = "History Text")]

		public virtual string HistoryText { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'HistoryText' instead.", true)]
		public virtual string _histtext { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("recurnow")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Schedule Reccurrences")]

		public virtual bool Recurnow { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Recurnow' instead.", true)]
		public virtual bool _recurnow { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("recurid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Previous Recurring Activity ID")]

		public virtual int PreviousRecurringActivityID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'PreviousRecurringActivityID' instead.", true)]
		public virtual int _recurid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("seriesid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Previous Activity In Series ID")]

		public virtual int PreviousActivityInSeriesID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'PreviousActivityInSeriesID' instead.", true)]
		public virtual int _seriesid { get; set; }

		/// <summary>
		/// Range 0 through 9. Only 1 through 6 have names. The default of 0 reads as Unknown and
		/// gives an empty label.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("callstatus")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Call Status")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal CallStatus { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'CallStatus' instead.", true)]
		public virtual decimal _callstatus { get; set; }

		/// <summary>
		/// IsCharged, IsFreeOfCharge and CreditedCharge are three independent bools. Each is set
		/// and copied on its own, and no code here changes one when another changes.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("lcharged")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Charged Flag")]

		public virtual bool IsCharged { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsCharged' instead.", true)]
		public virtual bool _lcharged { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("lfoc")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Free Of Charge Flag")]

		public virtual bool IsFreeOfCharge { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsFreeOfCharge' instead.", true)]
		public virtual bool _lfoc { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("document")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Document Reference")]

		public virtual string DocumentReference { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'DocumentReference' instead.", true)]
		public virtual string _document { get; set; }

		/// <summary>
		/// ChargeValue is not computed from Quantity, UnitPrice or UnitCost anywhere in this class;
		/// each of those is stored exactly as it was set.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("charge")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Charge Value")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal ChargeValue { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ChargeValue' instead.", true)]
		public virtual decimal _charge { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("focauthid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "FOC Authorised ID")]

		public virtual int FOCAuthorisedID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'FOCAuthorisedID' instead.", true)]
		public virtual int _focauthid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("billnote")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Billing Note")]

		public virtual string BillingNote { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'BillingNote' instead.", true)]
		public virtual string _billnote { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("billdate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Billed On")]

		public virtual System.DateTime? BilledOn { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'BilledOn' instead.", true)]
		public virtual System.DateTime? _billdate { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("billedby")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Billing Processed ID")]

		public virtual int BillingProcessedID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'BillingProcessedID' instead.", true)]
		public virtual int _billedby { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("linvonhold")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Billing On Hold")]

		public virtual bool IsBillingOnHold { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsBillingOnHold' instead.", true)]
		public virtual bool _linvonhold { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("stockout")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Reference Outwards")]

		public virtual string StockReferenceOutwards { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StockReferenceOutwards' instead.", true)]
		public virtual string _stockout { get; set; }

		/// <summary>
		/// The positive bound has twelve digits. Decimal keeps fractional quantities such as 2.5,
		/// which the range allows, and the inward and outward quantities are separate columns.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("stkinqty")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Inward Qty")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal StockInwardQuantity { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StockInwardQuantity' instead.", true)]
		public virtual decimal _stkinqty { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("stkoutqty")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Outward Qty")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal StockOutwardQuantity { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StockOutwardQuantity' instead.", true)]
		public virtual decimal _stkoutqty { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("stockref")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Reference")]

		public virtual string StockReferenceActivity { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StockReferenceActivity' instead.", true)]
		public virtual string _stockref { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("docketno")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Worksheet Docket No.")]

		public virtual string WorksheetDocketNo { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'WorksheetDocketNo' instead.", true)]
		public virtual string _docketno { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("servperiod")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Contract Period No.")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal ContractPeriodNumber { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ContractPeriodNumber' instead.", true)]
		public virtual decimal _servperiod { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("eregid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Equipment ID")]

		public virtual int EquipmentID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'EquipmentID' instead.", true)]
		public virtual int _eregid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("billcode")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Billing Reason Code")]

		public virtual string BillingReasonCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'BillingReasonCode' instead.", true)]
		public virtual string _billcode { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("quantity")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Quantity")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal Quantity { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Quantity' instead.", true)]
		public virtual decimal _quantity { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("quotereq")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Quote Required")]

		public virtual bool IsQuoteRequired { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsQuoteRequired' instead.", true)]
		public virtual bool _quotereq { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("noteid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Note ID")]

		public virtual int NoteID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'NoteID' instead.", true)]
		public virtual int _noteid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("follupid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Follow Up Activity ID")]

		public virtual int FollowupActivityID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'FollowupActivityID' instead.", true)]
		public virtual int _follupid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("docpath")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Document Path")]

		public virtual string DocumentPath { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'DocumentPath' instead.", true)]
		public virtual string _docpath { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("lhistory")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Activity Added As History")]

		public virtual bool IsActivityAddedAsHistory { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsActivityAddedAsHistory' instead.", true)]
		public virtual bool _lhistory { get; set; }

		/// <summary>
		/// A single int. The CRMContactActivities collection further down is a separate property,
		/// and no code in this class fills one from the other.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("contid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Contact ID (Primary)")]

		public virtual int ContactID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ContactID' instead.", true)]
		public virtual int _contid { get; set; }

		/// <summary>
		/// Stored as an int, not a bool, despite the Is prefix. Into copies the integer unchanged.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("payroll")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Payroll Transfer Flag")]

		public virtual int IsPayrollTransfer { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsPayrollTransfer' instead.", true)]
		public virtual int _payroll { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("lrepaid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Repaid Expense")]

		public virtual bool IsRepaidExpense { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsRepaidExpense' instead.", true)]
		public virtual bool _lrepaid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("repayref")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Repayment Reference")]

		public virtual string RepaymentReference { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RepaymentReference' instead.", true)]
		public virtual string _repayref { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("repaydate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Repayment Date")]

		public virtual System.DateTime? RepaymentDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RepaymentDate' instead.", true)]
		public virtual System.DateTime? _repaydate { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("repayby")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Repaid By ID")]

		public virtual int RepaidByID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RepaidByID' instead.", true)]
		public virtual int _repayby { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("lissue")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Issued")]

		public virtual bool IsStockIssued { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsStockIssued' instead.", true)]
		public virtual bool _lissue { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("issueby")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Issued By ID")]

		public virtual int StockIssuedByID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StockIssuedByID' instead.", true)]
		public virtual int _issueby { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("lreturn")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Returned")]

		public virtual bool IsStockReturned { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsStockReturned' instead.", true)]
		public virtual bool _lreturn { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("returnby")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Returned By ID")]

		public virtual int StockReturnedByID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StockReturnedByID' instead.", true)]
		public virtual int _returnby { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("jjob")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Job Costing Job")]

		public virtual string JobCostingJobCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'JobCostingJobCode' instead.", true)]
		public virtual string _jjob { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("jphase")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Job Costing Phase")]

		public virtual string JobCostingPhaseCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'JobCostingPhaseCode' instead.", true)]
		public virtual string _jphase { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("jccode")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Job Costing Cost Code")]

		public virtual string JobCostingCostCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'JobCostingCostCode' instead.", true)]
		public virtual string _jccode { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("jline")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Job Costing Line")]

		public virtual string JobCostingLineCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'JobCostingLineCode' instead.", true)]
		public virtual string _jline { get; set; }

		/// <summary>
		/// Decimal rather than int, with a range of -999999999 through 9999999999, which is wider
		/// than an int can hold.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("jid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "JobCosting Line Id")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal JobCostingLineID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'JobCostingLineID' instead.", true)]
		public virtual decimal _jid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("lcosted")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Posted To Job Costing")]

		public virtual bool IsPostedToJobCosting { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsPostedToJobCosting' instead.", true)]
		public virtual bool _lcosted { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("costedby")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Costed By ID")]

		public virtual int CostedByID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'CostedByID' instead.", true)]
		public virtual int _costedby { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("issuewh")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Issue Warehouse")]

		public virtual string IssueWarehouseCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IssueWarehouseCode' instead.", true)]
		public virtual string _issuewh { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("returnwh")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Return Warehouse")]

		public virtual string ReturnWarehouseCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ReturnWarehouseCode' instead.", true)]
		public virtual string _returnwh { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("sanalysis")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Billing Sales Code")]

		public virtual string BillingSalesCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'BillingSalesCode' instead.", true)]
		public virtual string _sanalysis { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("vatcode")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Billing VAT Code")]

		public virtual string BillingVatCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'BillingVatCode' instead.", true)]
		public virtual string _vatcode { get; set; }

		/// <summary>
		/// The property ends in a lower-case d, and Fields.ProjectPhaseId uses the same spelling,
		/// so the two match.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("phaseid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Project Phase ID")]

		public virtual int ProjectPhaseId { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ProjectPhaseId' instead.", true)]
		public virtual int _phaseid { get; set; }

		/// <summary>
		/// Unlike most bool columns this one has no Is prefix; its Fields member is CreditedCharge
		/// as well.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("lcredit")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Credited Charge")]

		public virtual bool CreditedCharge { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'CreditedCharge' instead.", true)]
		public virtual bool _lcredit { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("issueid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Issue Transaction ID")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal StockIssueTransactionID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StockIssueTransactionID' instead.", true)]
		public virtual decimal _issueid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("returnid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Return Transaction ID")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal StockReturnTransactionID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'StockReturnTransactionID' instead.", true)]
		public virtual decimal _returnid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("repaynote")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Repayment Note")]

		public virtual string RepaymentNote { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RepaymentNote' instead.", true)]
		public virtual string _repaynote { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("lcosting")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Costing Analysis Flag")]

		public virtual bool IsCostingAnalysis { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsCostingAnalysis' instead.", true)]
		public virtual bool _lcosting { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("lrevenue")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Revenue Analysis Flag")]

		public virtual bool IsRevenueAnalysis { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsRevenueAnalysis' instead.", true)]
		public virtual bool _lrevenue { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("rjob")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Revenue Job")]

		public virtual string RevenueJobCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RevenueJobCode' instead.", true)]
		public virtual string _rjob { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("rphase")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Revenue Phase")]

		public virtual string RevenuePhaseCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RevenuePhaseCode' instead.", true)]
		public virtual string _rphase { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("rccode")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Revenue Cost Code")]

		public virtual string RevenueCostCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RevenueCostCode' instead.", true)]
		public virtual string _rccode { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("rline")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Revenue Line Code")]

		public virtual string RevenueLineCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RevenueLineCode' instead.", true)]
		public virtual string _rline { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("rid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Revenue Line ID")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal RevenueLineID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RevenueLineID' instead.", true)]
		public virtual decimal _rid { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("fcurr")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Foreign Currency Code")]

		public virtual string ForeignCurrencyCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ForeignCurrencyCode' instead.", true)]
		public virtual string _fcurr { get; set; }

		/// <summary>
		/// Rate, decimals and foreign charge are stored separately. Nothing in this class converts
		/// ChargeValue by ForeignCurrencyRate into ForeignCurrencyCharge; each value is set on its
		/// own.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("fcrate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Foreign Currency Rate")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal ForeignCurrencyRate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ForeignCurrencyRate' instead.", true)]
		public virtual decimal _fcrate { get; set; }

		/// <summary>
		/// Inclusive range 0 through 9. The value is only stored; no property here rounds
		/// ForeignCurrencyCharge to that many places.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("fcdec")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Foreign Currency Decimals")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal ForeignCurrencyDecimals { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ForeignCurrencyDecimals' instead.", true)]
		public virtual decimal _fcdec { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("fccharge")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Foreign Currency Charge")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal ForeignCurrencyCharge { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ForeignCurrencyCharge' instead.", true)]
		public virtual decimal _fccharge { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("unitprice")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Unit Price")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal UnitPrice { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'UnitPrice' instead.", true)]
		public virtual decimal _unitprice { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("unitcost")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Unit Cost")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]

		public virtual decimal UnitCost { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'UnitCost' instead.", true)]
		public virtual decimal _unitcost { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("lposted")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Posted Through Worksheet Entry")]

		public virtual bool IsPostedThroughWorksheetEntry { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'IsPostedThroughWorksheetEntry' instead.", true)]
		public virtual bool _lposted { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.Column("n_msgid")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Notification Message ID")]

		public virtual string NotificationMessageID { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'NotificationMessageID' instead.", true)]
		public virtual string _n_msgid { get; set; }

		/// <summary>
		/// Not nullable and required. A new row gets Now() from SetDefaultValues. A bare
		/// constructed row keeps DateTime.MinValue.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)] //!! required

		public virtual System.DateTime RecordCreationDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual System.DateTime _datecreated { get; set; }

		/// <summary>
		/// Required and not nullable. Into has no line for it, so a copy keeps the target's own
		/// value, and SetDefaultValues is the only code here that stamps it.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)] //!! required

		public virtual System.DateTime RecordLastModifiedDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual System.DateTime _datemodified { get; set; }

		/// <summary>
		/// Int16 column. RecordStatusType reads 1, 2 and 3 as Active, Deleted and Transaction.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("state")]
		[System.ComponentModel.DataAnnotations.Display(Name = "State")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)] //!! required

		public virtual System.Int16 RecordStatus { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual System.Int16 _state { get; set; }

		/// <summary>
		/// Neither constructor assigns this collection and Into never copies it, so on a bare or
		/// copied row it stays null unless something outside this class fills it.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Collection of Contacts/Activities")]

		public virtual ICollection<CRMContactActivity> CRMContactActivities { get; set; }

		/// <summary>
		/// A navigation property with no Column attribute. Into skips it, so a copy starts without
		/// a loaded type object even when ActivityTypeCode was copied.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Activity Type")]

		public virtual CRMActivityType CRMActivityType { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "Activity Result")]

		public virtual CRMActivityResult CRMActivityResult { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "Sales Project")]

		public virtual CRMSalesProject CRMSalesProject { get; set; }


		/// <summary>
		/// NotMapped keeps this view out of the table. It has no storage of its own and only reads
		/// and writes RecordStatus.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[DelegateDecompiler.Computed]
		public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
		{
			get
			{
				// The codes sit in locals rather than constants. They must agree with the setter
				// below, which writes 1 and 2 directly, and with the 1 assigned in
				// SetDefaultValues.
				short _recordStatusActive = 1;
				short _recordStatusDeleted = 2;
				short _recordStatusTransaction = 3;

				// Worked case: a row read with state 2 returns Deleted, and one read with state 3
				// returns Transaction, a value the setter cannot write.
				if (RecordStatus == _recordStatusActive)
				{
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
				}
				else if (RecordStatus == _recordStatusDeleted)
				{
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
				}
				else if (RecordStatus == _recordStatusTransaction)
				{
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
				}
				else
				{
					// Any stored value other than 1, 2 or 3, including 0 on a bare object, reads
					// as UnknownType.
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
				}
			}

			set
			{
				// Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
				// RecordStatus unchanged, so reading back can differ from what was set.
				switch (value)
				{
					case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
						RecordStatus = 1;
						break;
					case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
						RecordStatus = 2;
						break;
				}
			}
		}

		/// <summary>
		/// Maps Frequency 1 through 5 to Once, Daily, Weekly, Monthly and Yearly. The comparison is
		/// on a decimal, so a stored 2.5 reads as Unknown.
		/// </summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.ComponentModel.DataAnnotations.Display(Name = "Frequency")]
		public CRMActivityFrequencyEnums FrequencyEnum
		{
			get
			{
				// Frequency is a decimal and the literal 1 converts to decimal, so a stored 1.00
				// equals 1 and reads as Once.
				if (this.Frequency == 1)
				{
					return CRMActivityFrequencyEnums.Once;
				}
				else if (this.Frequency == 2)
				{
					return CRMActivityFrequencyEnums.Daily;
				}
				else if (this.Frequency == 3)
				{
					return CRMActivityFrequencyEnums.Weekly;
				}
				else if (this.Frequency == 4)
				{
					return CRMActivityFrequencyEnums.Monthly;
				}
				else if (this.Frequency == 5)
				{
					return CRMActivityFrequencyEnums.Yearly;
				}
				else
				{
					// Also reached for 0, which a bare row holds and which SetDefaultValues does
					// not change, so a new row reads Unknown here until Frequency is set.
					return CRMActivityFrequencyEnums.Unknown;
				}
			}

			set
			{
				// Unknown has no case, so assigning it leaves Frequency as it was.
				switch (value)
				{
					case CRMActivityFrequencyEnums.Once:
						// The setter writes whole numbers, so each member from Once to Yearly,
						// once set, reads back as itself.
						this.Frequency = 1;
						break;
					case CRMActivityFrequencyEnums.Daily:
						this.Frequency = 2;
						break;
					case CRMActivityFrequencyEnums.Weekly:
						this.Frequency = 3;
						break;
					case CRMActivityFrequencyEnums.Monthly:
						this.Frequency = 4;
						break;
					case CRMActivityFrequencyEnums.Yearly:
						this.Frequency = 5;
						break;
				}
			}
		}

		/// <summary>
		/// Must use the same codes as FrequencyEnum. Values outside 1 through 5 give an empty
		/// string, not "Unknown".
		/// </summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "Frequency")]
		public virtual string FrequencyDisplayText
		{
			// Read-only: there is no setter, so the label cannot change Frequency; FrequencyEnum
			// is the writable view. Example: Frequency 3 gives Weekly both here and in
			// FrequencyEnum, while 0 gives Unknown there and an empty string here.
			get
			{
				if (this.Frequency == 1)
				{
					return "Once";
				}
				else if (this.Frequency == 2)
				{
					return "Daily";
				}
				else if (this.Frequency == 3)
				{
					return "Weekly";
				}
				else if (this.Frequency == 4)
				{
					return "Monthly";
				}
				else if (this.Frequency == 5)
				{
					return "Yearly";
				}
				else
				{
					return "";
				}
			}
		}

		/// <summary>
		/// The display name is the raw column name, unlike the other enum properties.
		/// </summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.ComponentModel.DataAnnotations.Display(Name = "nemailopt")]
		public CRMActivitySendEmailOptionEnums SendEmailOptionEnum
		{
			get
			{
				// The default from SetDefaultValues is 1, so new rows read AllContacts.
				if (this.Nemailopt == 1)
				{
					return CRMActivitySendEmailOptionEnums.AllContacts;
				}
				else if (this.Nemailopt == 2)
				{
					return CRMActivitySendEmailOptionEnums.InternalContacts;
				}
				else
				{
					// Reached for 0 on a bare row and for 3 through 9, which the Range on
					// Nemailopt still allows but which have no name here.
					return CRMActivitySendEmailOptionEnums.Unknown;
				}
			}

			set
			{
				// Unknown has no case, so assigning it leaves Nemailopt as it was.
				switch (value)
				{
					case CRMActivitySendEmailOptionEnums.AllContacts:
						this.Nemailopt = 1;
						break;
					case CRMActivitySendEmailOptionEnums.InternalContacts:
						this.Nemailopt = 2;
						break;
				}
			}
		}

		/// <summary>
		/// Kept in step with SendEmailOptionEnum. Codes other than 1 and 2 give an empty string.
		/// </summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "nemailopt")]
		public virtual string SendEmailOptionDisplayText
		{
			get
			{
				// Read-only, with no setter. Worked case: Nemailopt 2 returns "Internal Contacts
				// Only" here and InternalContacts from SendEmailOptionEnum.
				if (this.Nemailopt == 1)
				{
					return "All Contacts";
				}
				else if (this.Nemailopt == 2)
				{
					return "Internal Contacts Only";
				}
				else
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Maps 1 through 6 to Accepted, Rejected, Planned, Travelling, Working and Completed. Any
		/// other value, including the default 0, gives Unknown.
		/// </summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.ComponentModel.DataAnnotations.Display(Name = "Call Status")]
		public CRMActivityCallStatusEnums CallStatusEnum
		{
			get
			{
				// CallStatus is a decimal, so 4.0 equals 4 and reads as Travelling, while a
				// fractional value such as 4.5 matches no branch and reads Unknown.
				if (this.CallStatus == 1)
				{
					return CRMActivityCallStatusEnums.Accepted;
				}
				else if (this.CallStatus == 2)
				{
					return CRMActivityCallStatusEnums.Rejected;
				}
				else if (this.CallStatus == 3)
				{
					return CRMActivityCallStatusEnums.Planned;
				}
				else if (this.CallStatus == 4)
				{
					return CRMActivityCallStatusEnums.Travelling;
				}
				else if (this.CallStatus == 5)
				{
					return CRMActivityCallStatusEnums.Working;
				}
				else if (this.CallStatus == 6)
				{
					return CRMActivityCallStatusEnums.Completed;
				}
				else
				{
					// Also reached for 7 through 9, which pass the 0 to 9 Range on CallStatus but
					// have no name.
					return CRMActivityCallStatusEnums.Unknown;
				}
			}

			set
			{
				// Unknown has no case, so assigning it keeps the current CallStatus.
				switch (value)
				{
					case CRMActivityCallStatusEnums.Accepted:
						// The setter writes the same codes the getter tests, so setting Completed
						// stores 6 and reading back gives Completed.
						this.CallStatus = 1;
						break;
					case CRMActivityCallStatusEnums.Rejected:
						this.CallStatus = 2;
						break;
					case CRMActivityCallStatusEnums.Planned:
						this.CallStatus = 3;
						break;
					case CRMActivityCallStatusEnums.Travelling:
						this.CallStatus = 4;
						break;
					case CRMActivityCallStatusEnums.Working:
						this.CallStatus = 5;
						break;
					case CRMActivityCallStatusEnums.Completed:
						this.CallStatus = 6;
						break;
				}
			}
		}

		/// <summary>
		/// Uses the same codes as CallStatusEnum. A new code must be added in both places and in
		/// the setter, or the label and the enum will disagree.
		/// </summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "Call Status")]
		public virtual string CallStatusDisplayText
		{
			get
			{
				// Read-only, with no setter. Example: CallStatus 6 returns "Completed", matching
				// CallStatusEnum.Completed.
				if (this.CallStatus == 1)
				{
					return "Accepted";
				}
				else if (this.CallStatus == 2)
				{
					return "Rejected";
				}
				else if (this.CallStatus == 3)
				{
					return "Planned";
				}
				else if (this.CallStatus == 4)
				{
					return "Travelling";
				}
				else if (this.CallStatus == 5)
				{
					return "Working";
				}
				else if (this.CallStatus == 6)
				{
					return "Completed";
				}
				else
				{
					// An empty string rather than "Unknown", so a display built from this label
					// shows nothing for 0 and for 7 through 9.
					return "";
				}
			}
		}
	}
#pragma warning restore S1135 
}
