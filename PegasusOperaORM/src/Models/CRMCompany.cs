/*
 * Maps one row of the dmcomp table to a company entity whose properties are bound to columns by
 * attribute, and adds helpers to create, copy and link such records. A caller builds a new record
 * through the three-argument constructor, which stores the owning context and can then fill
 * defaults and a record id. CopyRecord returns a nested request object, and its WithFields and
 * ExceptFields calls pick which columns Into or AsCRMCompany copies onto another instance.
 * SalesAccount and PurchaseAccounts load their related account from ParentContext on first read
 * and cache it. PreSave writes the company's reference codes onto whichever of those accounts has
 * been loaded or assigned, and RecordStatusType translates the numeric RecordStatus column to and
 * from an enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// The table name appears three times: in this attribute and in the literals returned by
	/// GetTableName and GetDatabaseTableName, so a rename has to change all three. ParentContext,
	/// RecordId, JxNewId, NewId and Now are used unqualified without being declared in this class,
	/// so they come from CoreModelClass or its ancestors.
	/// </summary>
	[Table("dmcomp")]
	public class CRMCompany : CoreModelClass
	{
		/// <summary>
		/// Instance override of the base member. It returns the same name as the static
		/// GetDatabaseTableName below, so code that holds only a CoreModelClass reference can still
		/// find the table.
		/// </summary>
		public override string GetTableName()
		{
			return "dmcomp";
		}

		/// <summary>
		/// Static twin of GetTableName for callers that have the type but no instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "dmcomp";
		}

		#region Public Constructors

		/// <summary>
		/// Leaves ParentContext null and every auto-property at its type default: null strings,
		/// zero numbers, false flags, DateTime.MinValue dates and a RecordStatus of 0, which
		/// RecordStatusType reports as UnknownType. Because the context is null, a first read of
		/// SalesAccount or PurchaseAccounts throws unless that property was assigned first.
		/// </summary>
		public CRMCompany()
		{
			
		}

		/// <summary>
		/// The context is stored before either optional step runs. Passing false for both flags
		/// gives a bare record that is still attached to the context, so its account properties can
		/// load. Passing true for setDefaultValues also sets CompanyID and the two date stamps and
		/// marks the record active.
		/// </summary>
		public CRMCompany(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			if (setDefaultValues) SetDefaultValues();
			// SetDefaultValues does not assign RecordId, so running it first cannot overwrite the
			// id set here.
			if (setRecordNewId) SetNewRecordId();
		}

		#endregion Public Constructors

		#region Public Methods


		/// <summary>
		/// Gives a new record a usable starting state. The text columns listed become empty strings
		/// rather than null, CompanyID comes from JxNewId, the two date stamps come from Now, and
		/// RecordStatus becomes active. The flags, decimals, OwnerID, CreatedID, ResellerID,
		/// CreatedOn, ChangedOn and the two virtual foreign-key strings are not touched here, so
		/// they keep whatever value they already had. Calling it on a loaded record overwrites the
		/// listed fields, CompanyID included.
		/// </summary>
		public void SetDefaultValues()
		{
			// CompanyID is a separate column from the RecordId that SetNewRecordId fills. The two
			// come from different base helpers, and neither call depends on the other.
			CompanyID = JxNewId();
			Reference = "";
			Name = "";
			AddressLine1 = "";
			AddressLine2 = "";
			AddressLine3 = "";
			AddressLine4 = "";
			PostCode = "";
			CountryCode = "";
			Telephone = "";
			Fax = "";
			WebSite = "";
			EmailAddress = "";
			CompanyType = "";
			// Blanking SalesAccountReference and PurchaseAccountReference means that a later first
			// read of SalesAccount or PurchaseAccounts queries for an account whose code is the
			// empty string.
			SalesAccountReference = "";
			PurchaseAccountReference = "";
			OtherAccountReference = "";
			ReferralMethodCode = "";
			UserDefinedField1 = "";
			UserDefinedField2 = "";
			UserDefinedField3 = "";
			UserDefinedField4 = "";
			UserDefinedField5 = "";
			UserDefinedField6 = "";
			UserDefinedField7 = "";
			UserDefinedField8 = "";
			UserDefinedField9 = "";
			UserDefinedField10 = "";
			Comment1 = "";
			Comment2 = "";
			PriceListCode = "";
			CurrencyCode = "";
			CompanyNotes = "";
			IndustryCategoryCode = "";
			NotUsed = "";
			RegionCode = "";
			TerritoryCode = "";
			CompanyCategoryCode = "";
			HistoryText = "";
			CustomerTypeCode = "";
			DefaultWarehouseCode = "";
			SLAProfileCode = "";
			SiteName = "";
			ServiceAreaCode = "";
			BillingPriorityCode = "";
			SalesAnalysisCode = "";
			DespatchMethodCode = "";
			RouteCode = "";
			// Both stamps are taken from Now at default time. They are non-nullable required
			// DateTime columns, so a record created without defaults carries DateTime.MinValue in
			// them until they are set.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// 1 is the value RecordStatusType reads as Active, and it is the same number that
			// property's setter writes for Active.
			RecordStatus = 1;

		}

		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Overrides the base PreSave hook to keep related account objects in step with the
		/// company's reference codes. Example: if SalesAccountReference was changed after
		/// SalesAccount was read or assigned, the cached account receives the new code here. The
		/// context argument is not used.
		/// </summary>
		internal override void PreSave(CoreContext context)
		{
			// The fetched flag is checked first, so PreSave never triggers the lazy query; an
			// account that was never read or assigned is left alone. A null cache means the lookup
			// found no match or null was assigned, and then nothing is written. Example:
			// SalesAccount is read while the reference is "A1", and the reference is then set to
			// "B2"; here the cached account's SalesAccountCode becomes "B2".
			if (__FetchedSalesAccount && __SalesAccount != null)
			{
				__SalesAccount.SalesAccountCode = SalesAccountReference;
			}
			// The purchase side follows the same rule: only a loaded or assigned, non-null
			// PurchaseAccounts gets PurchaseAccountReference written into its PurchaseAccountCode.
			if (__FetchedPurchaseAccounts && __PurchaseAccounts != null)
			{
				__PurchaseAccounts.PurchaseAccountCode = PurchaseAccountReference;
			}
		}

		#endregion Internal Methods

		#region Private Properties

		#endregion Private Properties


		/// <summary>
		/// Fills the base RecordId from NewId and leaves CompanyID alone. The constructor calls it
		/// when setRecordNewId is true, after any defaults.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		#region CopyRecordMethods

		/// <summary>
		/// Nothing is copied yet; the request only remembers this record as the source. A typical
		/// chain is source.CopyRecord().ExceptFields(Fields.CompanyID).AsCRMCompany(), which builds
		/// a new record holding every field named in Fields except CompanyID.
		/// </summary>
		public CRMCompany.CRMCompanyCopyRecordRequest CopyRecord()
		{
			return new CRMCompany.CRMCompanyCopyRecordRequest(this);
		}

		/// <summary>
		/// Has one member per property that Into can copy, in case-insensitive alphabetical order,
		/// so numbered suffixes sort as text and UserDefinedField10 sits after UserDefinedField1.
		/// Into tests each member once, in this same order. RecordCreationDate,
		/// RecordLastModifiedDate, RecordId, the virtual foreign-key strings and the navigation
		/// properties have no member, so a copy never carries them. A new column becomes copyable
		/// only when it has both a member here and a line in Into.
		/// </summary>
		public enum Fields
		{
			AddressLine1,
			AddressLine2,
			AddressLine3,
			AddressLine4,
			BillingPriorityCode,
			ChangedOn,
			Comment1,
			Comment2,
			CompanyCategoryCode,
			CompanyID,
			CompanyNotes,
			CompanyType,
			CountryCode,
			CreatedID,
			CreatedOn,
			CurrencyCode,
			CustomerTypeCode,
			DefaultEmployeeCharge,
			DefaultEmployeeHourlyCost,
			DefaultHourlyCharge,
			DefaultWarehouseCode,
			DespatchMethodCode,
			EmailAddress,
			Fax,
			HistoryText,
			IndustryCategoryCode,
			IsDormant,
			IsKeyAccount,
			IsPORequiredOnHelpdesk,
			IsReseller,
			IsSearchField1,
			IsSearchField10,
			IsSearchField11,
			IsSearchField12,
			IsSearchField13,
			IsSearchField14,
			IsSearchField15,
			IsSearchField16,
			IsSearchField17,
			IsSearchField18,
			IsSearchField19,
			IsSearchField2,
			IsSearchField20,
			IsSearchField3,
			IsSearchField4,
			IsSearchField5,
			IsSearchField6,
			IsSearchField7,
			IsSearchField8,
			IsSearchField9,
			IsVatRegistered,
			Name,
			NotUsed,
			OtherAccountReference,
			OwnerID,
			PostCode,
			PriceListCode,
			PrivateAccount,
			PurchaseAccountReference,
			RecordStatus,
			Reference,
			ReferralMethodCode,
			RegionCode,
			ResellerID,
			RouteCode,
			SalesAccountReference,
			SalesAnalysisCode,
			ServiceAreaCode,
			SiteName,
			SLAProfileCode,
			Telephone,
			TerritoryCode,
			UserDefinedField1,
			UserDefinedField10,
			UserDefinedField2,
			UserDefinedField3,
			UserDefinedField4,
			UserDefinedField5,
			UserDefinedField6,
			UserDefinedField7,
			UserDefinedField8,
			UserDefinedField9,
			WebSite,
		}

		/// <summary>
		/// Carries the copy settings between the fluent calls. Into reads the lists without
		/// changing them, so one request can be applied to several targets.
		/// </summary>
		public class CRMCompanyCopyRecordRequest
		{
			/// <summary>
			/// The source record, fixed by the constructor. Into reads its values at the moment it
			/// is called, so changes made to the source after CopyRecord but before Into are copied
			/// too.
			/// </summary>
			private CRMCompany ParentEntity { get; set; }
			private CRMCompany TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty list means there is no inclusion filter, and every field that is not
			/// excluded is copied.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			/// <summary>
			/// Into checks exclusion first, so a field on this list is skipped even if it is also
			/// included.
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public CRMCompanyCopyRecordRequest(CRMCompany entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier inclusion list instead of adding to it, so
			/// WithFields(A).WithFields(B) copies only B. The separate first parameter forces at
			/// least one field to be named. The new list is the params array followed by that first
			/// field, and duplicates do no harm because Into only calls Contains. Returns the same
			/// request for chaining.
			/// </summary>
			public CRMCompanyCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Exclusions are also replaced rather than appended: ExceptFields(A).ExceptFields(B)
			/// excludes only B.
			/// </summary>
			public CRMCompanyCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Each line applies one rule: copy the field when it is not excluded and either no
			/// inclusion list was given or the field is on it. Example: WithFields(Name,
			/// Reference).ExceptFields(Name) copies only Reference, and ExceptFields(CompanyID)
			/// alone copies the other 82 fields. Skipped fields keep the target's value, and the
			/// target's cached accounts and navigation properties are never touched.
			/// </summary>
			public void Into(CRMCompany template)
			{
				if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1 = ParentEntity.AddressLine1;
				if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2 = ParentEntity.AddressLine2;
				if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3 = ParentEntity.AddressLine3;
				if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4 = ParentEntity.AddressLine4;
				if (!ExcludedFields.Contains(Fields.BillingPriorityCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BillingPriorityCode))) template.BillingPriorityCode = ParentEntity.BillingPriorityCode;
				if (!ExcludedFields.Contains(Fields.ChangedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChangedOn))) template.ChangedOn = ParentEntity.ChangedOn;
				if (!ExcludedFields.Contains(Fields.Comment1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment1))) template.Comment1 = ParentEntity.Comment1;
				if (!ExcludedFields.Contains(Fields.Comment2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment2))) template.Comment2 = ParentEntity.Comment2;
				if (!ExcludedFields.Contains(Fields.CompanyCategoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyCategoryCode))) template.CompanyCategoryCode = ParentEntity.CompanyCategoryCode;
				// CompanyID is copied unless it is excluded, so a plain copy gives the target the
				// same CompanyID as the source.
				if (!ExcludedFields.Contains(Fields.CompanyID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyID))) template.CompanyID = ParentEntity.CompanyID;
				if (!ExcludedFields.Contains(Fields.CompanyNotes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyNotes))) template.CompanyNotes = ParentEntity.CompanyNotes;
				if (!ExcludedFields.Contains(Fields.CompanyType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyType))) template.CompanyType = ParentEntity.CompanyType;
				if (!ExcludedFields.Contains(Fields.CountryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CountryCode))) template.CountryCode = ParentEntity.CountryCode;
				if (!ExcludedFields.Contains(Fields.CreatedID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreatedID))) template.CreatedID = ParentEntity.CreatedID;
				// CreatedOn, CreatedID and ChangedOn are copied like any data column. The required
				// RecordCreationDate and RecordLastModifiedDate have no Fields member, so they
				// stay as the target had them.
				if (!ExcludedFields.Contains(Fields.CreatedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreatedOn))) template.CreatedOn = ParentEntity.CreatedOn;
				if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
				if (!ExcludedFields.Contains(Fields.CustomerTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerTypeCode))) template.CustomerTypeCode = ParentEntity.CustomerTypeCode;
				if (!ExcludedFields.Contains(Fields.DefaultEmployeeCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultEmployeeCharge))) template.DefaultEmployeeCharge = ParentEntity.DefaultEmployeeCharge;
				if (!ExcludedFields.Contains(Fields.DefaultEmployeeHourlyCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultEmployeeHourlyCost))) template.DefaultEmployeeHourlyCost = ParentEntity.DefaultEmployeeHourlyCost;
				if (!ExcludedFields.Contains(Fields.DefaultHourlyCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultHourlyCharge))) template.DefaultHourlyCharge = ParentEntity.DefaultHourlyCharge;
				if (!ExcludedFields.Contains(Fields.DefaultWarehouseCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultWarehouseCode))) template.DefaultWarehouseCode = ParentEntity.DefaultWarehouseCode;
				if (!ExcludedFields.Contains(Fields.DespatchMethodCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DespatchMethodCode))) template.DespatchMethodCode = ParentEntity.DespatchMethodCode;
				if (!ExcludedFields.Contains(Fields.EmailAddress) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailAddress))) template.EmailAddress = ParentEntity.EmailAddress;
				if (!ExcludedFields.Contains(Fields.Fax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Fax))) template.Fax = ParentEntity.Fax;
				if (!ExcludedFields.Contains(Fields.HistoryText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HistoryText))) template.HistoryText = ParentEntity.HistoryText;
				if (!ExcludedFields.Contains(Fields.IndustryCategoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IndustryCategoryCode))) template.IndustryCategoryCode = ParentEntity.IndustryCategoryCode;
				if (!ExcludedFields.Contains(Fields.IsDormant) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsDormant))) template.IsDormant = ParentEntity.IsDormant;
				if (!ExcludedFields.Contains(Fields.IsKeyAccount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsKeyAccount))) template.IsKeyAccount = ParentEntity.IsKeyAccount;
				if (!ExcludedFields.Contains(Fields.IsPORequiredOnHelpdesk) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsPORequiredOnHelpdesk))) template.IsPORequiredOnHelpdesk = ParentEntity.IsPORequiredOnHelpdesk;
				if (!ExcludedFields.Contains(Fields.IsReseller) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsReseller))) template.IsReseller = ParentEntity.IsReseller;
				if (!ExcludedFields.Contains(Fields.IsSearchField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField1))) template.IsSearchField1 = ParentEntity.IsSearchField1;
				if (!ExcludedFields.Contains(Fields.IsSearchField10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField10))) template.IsSearchField10 = ParentEntity.IsSearchField10;
				if (!ExcludedFields.Contains(Fields.IsSearchField11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField11))) template.IsSearchField11 = ParentEntity.IsSearchField11;
				if (!ExcludedFields.Contains(Fields.IsSearchField12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField12))) template.IsSearchField12 = ParentEntity.IsSearchField12;
				if (!ExcludedFields.Contains(Fields.IsSearchField13) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField13))) template.IsSearchField13 = ParentEntity.IsSearchField13;
				if (!ExcludedFields.Contains(Fields.IsSearchField14) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField14))) template.IsSearchField14 = ParentEntity.IsSearchField14;
				if (!ExcludedFields.Contains(Fields.IsSearchField15) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField15))) template.IsSearchField15 = ParentEntity.IsSearchField15;
				if (!ExcludedFields.Contains(Fields.IsSearchField16) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField16))) template.IsSearchField16 = ParentEntity.IsSearchField16;
				if (!ExcludedFields.Contains(Fields.IsSearchField17) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField17))) template.IsSearchField17 = ParentEntity.IsSearchField17;
				if (!ExcludedFields.Contains(Fields.IsSearchField18) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField18))) template.IsSearchField18 = ParentEntity.IsSearchField18;
				if (!ExcludedFields.Contains(Fields.IsSearchField19) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField19))) template.IsSearchField19 = ParentEntity.IsSearchField19;
				if (!ExcludedFields.Contains(Fields.IsSearchField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField2))) template.IsSearchField2 = ParentEntity.IsSearchField2;
				if (!ExcludedFields.Contains(Fields.IsSearchField20) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField20))) template.IsSearchField20 = ParentEntity.IsSearchField20;
				if (!ExcludedFields.Contains(Fields.IsSearchField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField3))) template.IsSearchField3 = ParentEntity.IsSearchField3;
				if (!ExcludedFields.Contains(Fields.IsSearchField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField4))) template.IsSearchField4 = ParentEntity.IsSearchField4;
				if (!ExcludedFields.Contains(Fields.IsSearchField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField5))) template.IsSearchField5 = ParentEntity.IsSearchField5;
				if (!ExcludedFields.Contains(Fields.IsSearchField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField6))) template.IsSearchField6 = ParentEntity.IsSearchField6;
				if (!ExcludedFields.Contains(Fields.IsSearchField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField7))) template.IsSearchField7 = ParentEntity.IsSearchField7;
				if (!ExcludedFields.Contains(Fields.IsSearchField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField8))) template.IsSearchField8 = ParentEntity.IsSearchField8;
				if (!ExcludedFields.Contains(Fields.IsSearchField9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField9))) template.IsSearchField9 = ParentEntity.IsSearchField9;
				if (!ExcludedFields.Contains(Fields.IsVatRegistered) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsVatRegistered))) template.IsVatRegistered = ParentEntity.IsVatRegistered;
				if (!ExcludedFields.Contains(Fields.Name) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Name))) template.Name = ParentEntity.Name;
				if (!ExcludedFields.Contains(Fields.NotUsed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotUsed))) template.NotUsed = ParentEntity.NotUsed;
				if (!ExcludedFields.Contains(Fields.OtherAccountReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OtherAccountReference))) template.OtherAccountReference = ParentEntity.OtherAccountReference;
				if (!ExcludedFields.Contains(Fields.OwnerID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OwnerID))) template.OwnerID = ParentEntity.OwnerID;
				if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode))) template.PostCode = ParentEntity.PostCode;
				if (!ExcludedFields.Contains(Fields.PriceListCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriceListCode))) template.PriceListCode = ParentEntity.PriceListCode;
				if (!ExcludedFields.Contains(Fields.PrivateAccount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrivateAccount))) template.PrivateAccount = ParentEntity.PrivateAccount;
				if (!ExcludedFields.Contains(Fields.PurchaseAccountReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountReference))) template.PurchaseAccountReference = ParentEntity.PurchaseAccountReference;
				// The raw status number is copied, so a deleted source yields a target whose
				// RecordStatusType is Deleted unless RecordStatus is excluded.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference;
				if (!ExcludedFields.Contains(Fields.ReferralMethodCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReferralMethodCode))) template.ReferralMethodCode = ParentEntity.ReferralMethodCode;
				if (!ExcludedFields.Contains(Fields.RegionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RegionCode))) template.RegionCode = ParentEntity.RegionCode;
				if (!ExcludedFields.Contains(Fields.ResellerID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ResellerID))) template.ResellerID = ParentEntity.ResellerID;
				if (!ExcludedFields.Contains(Fields.RouteCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RouteCode))) template.RouteCode = ParentEntity.RouteCode;
				// Only the reference code moves. The source's cached SalesAccount stays with the
				// source, and the target looks up its own account on first read through its own
				// ParentContext.
				if (!ExcludedFields.Contains(Fields.SalesAccountReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountReference))) template.SalesAccountReference = ParentEntity.SalesAccountReference;
				if (!ExcludedFields.Contains(Fields.SalesAnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAnalysisCode))) template.SalesAnalysisCode = ParentEntity.SalesAnalysisCode;
				if (!ExcludedFields.Contains(Fields.ServiceAreaCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ServiceAreaCode))) template.ServiceAreaCode = ParentEntity.ServiceAreaCode;
				if (!ExcludedFields.Contains(Fields.SiteName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SiteName))) template.SiteName = ParentEntity.SiteName;
				if (!ExcludedFields.Contains(Fields.SLAProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SLAProfileCode))) template.SLAProfileCode = ParentEntity.SLAProfileCode;
				if (!ExcludedFields.Contains(Fields.Telephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Telephone))) template.Telephone = ParentEntity.Telephone;
				if (!ExcludedFields.Contains(Fields.TerritoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TerritoryCode))) template.TerritoryCode = ParentEntity.TerritoryCode;
				if (!ExcludedFields.Contains(Fields.UserDefinedField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField1))) template.UserDefinedField1 = ParentEntity.UserDefinedField1;
				if (!ExcludedFields.Contains(Fields.UserDefinedField10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField10))) template.UserDefinedField10 = ParentEntity.UserDefinedField10;
				if (!ExcludedFields.Contains(Fields.UserDefinedField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField2))) template.UserDefinedField2 = ParentEntity.UserDefinedField2;
				if (!ExcludedFields.Contains(Fields.UserDefinedField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField3))) template.UserDefinedField3 = ParentEntity.UserDefinedField3;
				if (!ExcludedFields.Contains(Fields.UserDefinedField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField4))) template.UserDefinedField4 = ParentEntity.UserDefinedField4;
				if (!ExcludedFields.Contains(Fields.UserDefinedField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField5))) template.UserDefinedField5 = ParentEntity.UserDefinedField5;
				if (!ExcludedFields.Contains(Fields.UserDefinedField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField6))) template.UserDefinedField6 = ParentEntity.UserDefinedField6;
				if (!ExcludedFields.Contains(Fields.UserDefinedField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField7))) template.UserDefinedField7 = ParentEntity.UserDefinedField7;
				if (!ExcludedFields.Contains(Fields.UserDefinedField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField8))) template.UserDefinedField8 = ParentEntity.UserDefinedField8;
				if (!ExcludedFields.Contains(Fields.UserDefinedField9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField9))) template.UserDefinedField9 = ParentEntity.UserDefinedField9;
				// This is the last field; Into returns nothing and gives no record of which fields
				// it copied.
				if (!ExcludedFields.Contains(Fields.WebSite) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WebSite))) template.WebSite = ParentEntity.WebSite;
			}

			/// <summary>
			/// Builds a fresh target and fills it with Into. When the source has a context, the
			/// target comes from that context's GetNewCRMCompany, called with initialiseValues
			/// false and initialiseRecordId true. Otherwise a bare instance is used: it has no
			/// context and no new RecordId, and its account properties throw on first read unless
			/// they are assigned.
			/// </summary>
			public CRMCompany AsCRMCompany()
			{
				CRMCompany template;

				// The cast assumes the source's context is a CompanyDatabase. Any other context
				// type makes it throw InvalidCastException.
				if (ParentEntity.ParentContext != null)
					template = ((CompanyDatabase) ParentEntity.ParentContext).GetNewCRMCompany(
						initialiseValues: false,
						initialiseRecordId: true
					);
				else
					template = new CRMCompany();

				// Into runs after the target is created, so copied fields overwrite whatever
				// creation set, while excluded fields keep those values.
				Into(template);

				return template;
			}
		}

		#endregion CopyRecordMethods

		#region Extended Properties


		/// <summary>
		/// Mapper for field dmcomp.compid : [ Company ID ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("compid")]
		
		[Display(Name = "Company ID")]
		
		[OperaRequired(ErrorMessage = "Company ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
		
		public virtual Int32 CompanyID  //Generic
		{
			// CompanyID, column compid, is the integer marked required. SetDefaultValues draws it
			// from JxNewId, and a default copy carries it over unchanged.
			get;
			set;
		}

		/// <summary>
		/// An alias under the raw column name. NotMapped keeps it out of the table, and Obsolete
		/// with true as the second argument turns any source reference into a compile error that
		/// points to CompanyID. It has its own storage, so it never reflects CompanyID. Every
		/// underscore-named alias below follows this pattern for its property.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CompanyID' instead.", true)]
		public virtual Int32 _compid { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.comp_no : [ Company Reference ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("comp_no")]
		
		[Display(Name = "Company Reference")]
		
		[OperaRequired(ErrorMessage = "Company Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		
		public virtual String Reference  //Generic
		{
			// Reference (comp_no) and Name (comp_name) are the required text columns;
			// SetDefaultValues starts both at the empty string.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Reference' instead.", true)]
		public virtual String _comp_no { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.comp_name : [ Company Name ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("comp_name")]
		
		[Display(Name = "Company Name")]
		
		[OperaRequired(ErrorMessage = "Company Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		
		public virtual String Name  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Name' instead.", true)]
		public virtual String _comp_name { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.address1 : [ Address Line 1 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("address1")]
		
		[Display(Name = "Address Line 1")]
		
		public virtual String AddressLine1  //Generic
		{
			// The four address lines map to address1 to address4. Like the other plain text
			// columns, they carry no required or length attribute here.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'AddressLine1' instead.", true)]
		public virtual String _address1 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.address2 : [ Address Line 2 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("address2")]
		
		[Display(Name = "Address Line 2")]
		
		public virtual String AddressLine2  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'AddressLine2' instead.", true)]
		public virtual String _address2 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.address3 : [ Address Line 3 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("address3")]
		
		[Display(Name = "Address Line 3")]
		
		public virtual String AddressLine3  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'AddressLine3' instead.", true)]
		public virtual String _address3 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.address4 : [ Address Line 4 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("address4")]
		
		[Display(Name = "Address Line 4")]
		
		public virtual String AddressLine4  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'AddressLine4' instead.", true)]
		public virtual String _address4 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.postcode : [ Post Code ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("postcode")]
		
		[Display(Name = "Post Code")]
		
		public virtual String PostCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'PostCode' instead.", true)]
		public virtual String _postcode { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.country : [ Country ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("country")]
		
		[Display(Name = "Country")]
		
		public virtual String CountryCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CountryCode' instead.", true)]
		public virtual String _country { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.telephone : [ Telephone ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("telephone")]
		
		[Display(Name = "Telephone")]
		
		public virtual String Telephone  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Telephone' instead.", true)]
		public virtual String _telephone { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.fax : [ Fax ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("fax")]
		
		[Display(Name = "Fax")]
		
		public virtual String Fax  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Fax' instead.", true)]
		public virtual String _fax { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.website : [ Web Site ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("website")]
		
		[Display(Name = "Web Site")]
		
		public virtual String WebSite  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'WebSite' instead.", true)]
		public virtual String _website { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.email : [ Email Address ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("email")]
		
		[Display(Name = "Email Address")]
		
		public virtual String EmailAddress  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'EmailAddress' instead.", true)]
		public virtual String _email { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.comptype : [ Company Type ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("comptype")]
		
		[Display(Name = "Company Type")]
		
		public virtual String CompanyType  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CompanyType' instead.", true)]
		public virtual String _comptype { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.customer : [ Account Ref. (SL) ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("customer")]
		
		[Display(Name = "Account Ref. [SL]")]
		
		public virtual String SalesAccountReference  //Generic
		{
			// SalesAccountReference (column customer) is the code the SalesAccount getter matches
			// against SalesAccountCode, and PreSave writes it back onto a loaded account. Changing
			// it after the first read does not reload SalesAccount; the same cached account is
			// returned, and PreSave copies the new code into it.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'SalesAccountReference' instead.", true)]
		public virtual String _customer { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.supplier : [ Account Ref. (PL) ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("supplier")]
		
		[Display(Name = "Account Ref. [PL]")]
		
		public virtual String PurchaseAccountReference  //Generic
		{
			// PurchaseAccountReference (column supplier) plays the same part for PurchaseAccounts,
			// matched against PurchaseAccountCode.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'PurchaseAccountReference' instead.", true)]
		public virtual String _supplier { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.othercomp : [ Account Ref. (Other) ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("othercomp")]
		
		[Display(Name = "Account Ref. [Other]")]
		
		public virtual String OtherAccountReference  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'OtherAccountReference' instead.", true)]
		public virtual String _othercomp { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.referred : [ Referral Method ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("referred")]
		
		[Display(Name = "Referral Method")]
		
		public virtual String ReferralMethodCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'ReferralMethodCode' instead.", true)]
		public virtual String _referred { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf1 : [ User Field 1 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf1")]
		
		[Display(Name = "User Field 1")]
		
		public virtual String UserDefinedField1  //Generic
		{
			// The ten user text fields (cudf1 to cudf10) are plain strings with no validation
			// attributes, and SetDefaultValues blanks all ten.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField1' instead.", true)]
		public virtual String _cudf1 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf2 : [ User Field 2 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf2")]
		
		[Display(Name = "User Field 2")]
		
		public virtual String UserDefinedField2  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField2' instead.", true)]
		public virtual String _cudf2 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf3 : [ User Field 3 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf3")]
		
		[Display(Name = "User Field 3")]
		
		public virtual String UserDefinedField3  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField3' instead.", true)]
		public virtual String _cudf3 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf4 : [ User Field 4 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf4")]
		
		[Display(Name = "User Field 4")]
		
		public virtual String UserDefinedField4  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField4' instead.", true)]
		public virtual String _cudf4 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf5 : [ User Field 5 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf5")]
		
		[Display(Name = "User Field 5")]
		
		public virtual String UserDefinedField5  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField5' instead.", true)]
		public virtual String _cudf5 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf6 : [ User Field 6 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf6")]
		
		[Display(Name = "User Field 6")]
		
		public virtual String UserDefinedField6  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField6' instead.", true)]
		public virtual String _cudf6 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf7 : [ User Field 7 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf7")]
		
		[Display(Name = "User Field 7")]
		
		public virtual String UserDefinedField7  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField7' instead.", true)]
		public virtual String _cudf7 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf8 : [ User Field 8 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf8")]
		
		[Display(Name = "User Field 8")]
		
		public virtual String UserDefinedField8  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField8' instead.", true)]
		public virtual String _cudf8 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf9 : [ User Field 9 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf9")]
		
		[Display(Name = "User Field 9")]
		
		public virtual String UserDefinedField9  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField9' instead.", true)]
		public virtual String _cudf9 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cudf10 : [ User Field 10 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cudf10")]
		
		[Display(Name = "User Field 10")]
		
		public virtual String UserDefinedField10  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'UserDefinedField10' instead.", true)]
		public virtual String _cudf10 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.comm1 : [ Comment 1 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("comm1")]
		
		[Display(Name = "Comment1")]
		
		public virtual String Comment1  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Comment1' instead.", true)]
		public virtual String _comm1 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.comm2 : [ Comment 2 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("comm2")]
		
		[Display(Name = "Comment2")]
		
		public virtual String Comment2  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'Comment2' instead.", true)]
		public virtual String _comm2 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.price_list : [ Price List ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("price_list")]
		
		[Display(Name = "Price List")]
		
		public virtual String PriceListCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'PriceListCode' instead.", true)]
		public virtual String _price_list { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.currency : [ Currency ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("currency")]
		
		[Display(Name = "Currency")]
		
		public virtual String CurrencyCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CurrencyCode' instead.", true)]
		public virtual String _currency { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.createdon : [ Created On ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("createdon")]
		
		[Display(Name = "Created On")]
		
		public virtual System.DateTime? CreatedOn  //Generic
		{
			// CreatedOn and ChangedOn are nullable, unlike the required RecordCreationDate and
			// RecordLastModifiedDate. Nothing in this class sets them, so they stay null on a new
			// instance unless assigned or copied.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CreatedOn' instead.", true)]
		public virtual System.DateTime? _createdon { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.createdid : [ Created By ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("createdid")]
		
		[Display(Name = "Created By")]
		
		public virtual Int32 CreatedID  //Generic
		{
			// CreatedID is a plain integer and stays 0 on a new record unless assigned or copied.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CreatedID' instead.", true)]
		public virtual Int32 _createdid { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.changedon : [ Last Changed ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("changedon")]
		
		[Display(Name = "Last Changed")]
		
		public virtual System.DateTime? ChangedOn  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'ChangedOn' instead.", true)]
		public virtual System.DateTime? _changedon { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.ownerid : [ Owned By ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("ownerid")]
		
		[Display(Name = "Owned By")]
		
		[OperaRequired(ErrorMessage = "Owned By must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
		
		public virtual Int32 OwnerID  //Generic
		{
			// OwnerID carries the required attribute for integers, but SetDefaultValues does not
			// set it, so a new record holds 0 until a caller assigns an owner.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'OwnerID' instead.", true)]
		public virtual Int32 _ownerid { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.compnotes : [ Company Notes ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("compnotes")]
		
		[Display(Name = "Company Notes")]
		
		public virtual String CompanyNotes  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CompanyNotes' instead.", true)]
		public virtual String _compnotes { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.ind_cat : [ Industry Category ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("ind_cat")]
		
		[Display(Name = "Industry Category")]
		
		public virtual String IndustryCategoryCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IndustryCategoryCode' instead.", true)]
		public virtual String _ind_cat { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.dp_code : [ dp_code ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("dp_code")]
		
		[Display(Name = "dp_code")]
		
		public virtual String NotUsed  //Generic
		{
			// NotUsed maps to column dp_code. SetDefaultValues still blanks it, and Into copies it
			// like any other text column.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'NotUsed' instead.", true)]
		public virtual String _dp_code { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.dm_region : [ Region ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("dm_region")]
		
		[Display(Name = "Region")]
		
		public virtual String RegionCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'RegionCode' instead.", true)]
		public virtual String _dm_region { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.dm_terrtry : [ Territory ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("dm_terrtry")]
		
		[Display(Name = "Territory")]
		
		public virtual String TerritoryCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'TerritoryCode' instead.", true)]
		public virtual String _dm_terrtry { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.oth_cat : [ Company Category ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("oth_cat")]
		
		[Display(Name = "Company Category")]
		
		public virtual String CompanyCategoryCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CompanyCategoryCode' instead.", true)]
		public virtual String _oth_cat { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.isprivate : [ Private Account ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("isprivate")]
		
		[Display(Name = "Private Account")]
		
		public virtual Boolean PrivateAccount  //Generic
		{
			// PrivateAccount and the other Boolean columns default to false on a new instance, and
			// SetDefaultValues does not change them.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'PrivateAccount' instead.", true)]
		public virtual Boolean _isprivate { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.histtext : [ History ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("histtext")]
		
		[Display(Name = "History")]
		
		public virtual String HistoryText  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'HistoryText' instead.", true)]
		public virtual String _histtext { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lreseller : [ Agent or Reseller? ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lreseller")]
		
		[Display(Name = "Agent or Reseller?")]
		
		public virtual Boolean IsReseller  //Generic
		{
			// IsReseller is a separate flag from the integer ResellerID, and no code in this class
			// relates the two.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsReseller' instead.", true)]
		public virtual Boolean _lreseller { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.dm_custype : [ Customer Type ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("dm_custype")]
		
		[Display(Name = "Customer Type")]
		
		public virtual String CustomerTypeCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'CustomerTypeCode' instead.", true)]
		public virtual String _dm_custype { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.vatreg : [ VAT Registered ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("vatreg")]
		
		[Display(Name = "VAT Registered")]
		
		public virtual Boolean IsVatRegistered  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsVatRegistered' instead.", true)]
		public virtual Boolean _vatreg { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch1 : [ User Defined Search Field 1 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch1")]
		
		[Display(Name = "User Defined Search Field 1")]
		
		public virtual Boolean IsSearchField1  //Generic
		{
			// The twenty search flags map to lsearch1 to lsearch20. Each has its own Fields
			// member, so a copy can include or exclude them one at a time.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField1' instead.", true)]
		public virtual Boolean _lsearch1 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch2 : [ User Defined Search Field 2 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch2")]
		
		[Display(Name = "User Defined Search Field 2")]
		
		public virtual Boolean IsSearchField2  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField2' instead.", true)]
		public virtual Boolean _lsearch2 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch3 : [ User Defined Search Field 3 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch3")]
		
		[Display(Name = "User Defined Search Field 3")]
		
		public virtual Boolean IsSearchField3  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField3' instead.", true)]
		public virtual Boolean _lsearch3 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch4 : [ User Defined Search Field 4 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch4")]
		
		[Display(Name = "User Defined Search Field 4")]
		
		public virtual Boolean IsSearchField4  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField4' instead.", true)]
		public virtual Boolean _lsearch4 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch5 : [ User Defined Search Field 5 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch5")]
		
		[Display(Name = "User Defined Search Field 5")]
		
		public virtual Boolean IsSearchField5  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField5' instead.", true)]
		public virtual Boolean _lsearch5 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch6 : [ User Defined Search Field 6 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch6")]
		
		[Display(Name = "User Defined Search Field 6")]
		
		public virtual Boolean IsSearchField6  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField6' instead.", true)]
		public virtual Boolean _lsearch6 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch7 : [ User Defined Search Field 7 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch7")]
		
		[Display(Name = "User Defined Search Field 7")]
		
		public virtual Boolean IsSearchField7  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField7' instead.", true)]
		public virtual Boolean _lsearch7 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch8 : [ User Defined Search Field 8 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch8")]
		
		[Display(Name = "User Defined Search Field 8")]
		
		public virtual Boolean IsSearchField8  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField8' instead.", true)]
		public virtual Boolean _lsearch8 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch9 : [ User Defined Search Field 9 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch9")]
		
		[Display(Name = "User Defined Search Field 9")]
		
		public virtual Boolean IsSearchField9  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField9' instead.", true)]
		public virtual Boolean _lsearch9 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch10 : [ User Defined Search Field 10 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch10")]
		
		[Display(Name = "User Defined Search Field 10")]
		
		public virtual Boolean IsSearchField10  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField10' instead.", true)]
		public virtual Boolean _lsearch10 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch11 : [ User Defined Search Field 11 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch11")]
		
		[Display(Name = "User Defined Search Field 11")]
		
		public virtual Boolean IsSearchField11  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField11' instead.", true)]
		public virtual Boolean _lsearch11 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch12 : [ User Defined Search Field 12 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch12")]
		
		[Display(Name = "User Defined Search Field 12")]
		
		public virtual Boolean IsSearchField12  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField12' instead.", true)]
		public virtual Boolean _lsearch12 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch13 : [ User Defined Search Field 13 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch13")]
		
		[Display(Name = "User Defined Search Field 13")]
		
		public virtual Boolean IsSearchField13  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField13' instead.", true)]
		public virtual Boolean _lsearch13 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch14 : [ User Defined Search Field 14 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch14")]
		
		[Display(Name = "User Defined Search Field 14")]
		
		public virtual Boolean IsSearchField14  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField14' instead.", true)]
		public virtual Boolean _lsearch14 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch15 : [ User Defined Search Field 15 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch15")]
		
		[Display(Name = "User Defined Search Field 15")]
		
		public virtual Boolean IsSearchField15  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField15' instead.", true)]
		public virtual Boolean _lsearch15 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch16 : [ User Defined Search Field 16 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch16")]
		
		[Display(Name = "User Defined Search Field 16")]
		
		public virtual Boolean IsSearchField16  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField16' instead.", true)]
		public virtual Boolean _lsearch16 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch17 : [ User Defined Search Field 17 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch17")]
		
		[Display(Name = "User Defined Search Field 17")]
		
		public virtual Boolean IsSearchField17  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField17' instead.", true)]
		public virtual Boolean _lsearch17 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch18 : [ User Defined Search Field 18 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch18")]
		
		[Display(Name = "User Defined Search Field 18")]
		
		public virtual Boolean IsSearchField18  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField18' instead.", true)]
		public virtual Boolean _lsearch18 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch19 : [ User Defined Search Field 19 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch19")]
		
		[Display(Name = "User Defined Search Field 19")]
		
		public virtual Boolean IsSearchField19  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField19' instead.", true)]
		public virtual Boolean _lsearch19 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lsearch20 : [ User Defined Search Field 20 ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lsearch20")]
		
		[Display(Name = "User Defined Search Field 20")]
		
		public virtual Boolean IsSearchField20  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsSearchField20' instead.", true)]
		public virtual Boolean _lsearch20 { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.lkeyaccnt : [ Key Account ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("lkeyaccnt")]
		
		[Display(Name = "Key Account")]
		
		public virtual Boolean IsKeyAccount  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsKeyAccount' instead.", true)]
		public virtual Boolean _lkeyaccnt { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.warehouse : [ Default Warehouse Code ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("warehouse")]
		
		[Display(Name = "Default Warehouse Code")]
		
		public virtual String DefaultWarehouseCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'DefaultWarehouseCode' instead.", true)]
		public virtual String _warehouse { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.slaprofile : [ SLA Profile ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("slaprofile")]
		
		[Display(Name = "SLA Profile")]
		
		public virtual String SLAProfileCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'SLAProfileCode' instead.", true)]
		public virtual String _slaprofile { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.site_name : [ Site Name ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("site_name")]
		
		[Display(Name = "Site Name")]
		
		public virtual String SiteName  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'SiteName' instead.", true)]
		public virtual String _site_name { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.servarea : [ Service Area ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("servarea")]
		
		[Display(Name = "Service Area")]
		
		public virtual String ServiceAreaCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'ServiceAreaCode' instead.", true)]
		public virtual String _servarea { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.poreq : [ Helpdesk PO Required ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("poreq")]
		
		[Display(Name = "Helpdesk PO Required")]
		
		public virtual Boolean IsPORequiredOnHelpdesk  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsPORequiredOnHelpdesk' instead.", true)]
		public virtual Boolean _poreq { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.resellerid : [ Reseller / Agent ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("resellerid")]
		
		[Display(Name = "Reseller / Agent")]
		
		public virtual Int32 ResellerID  //Generic
		{
			// ResellerID, column resellerid, has no required attribute, so no attribute here
			// rejects 0.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'ResellerID' instead.", true)]
		public virtual Int32 _resellerid { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.cost : [ Default Employee Hourly Cost ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("cost")]
		
		[Display(Name = "Default Employee Hourly Cost")]
		
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		
		public virtual Decimal DefaultEmployeeHourlyCost  //Generic
		{
			// The Range attribute parses its bounds as decimals, so validation accepts
			// -99999999999 to 999999999999 inclusive; 1000000000000 and 999999999999.5 both fall
			// outside. The check applies only when data-annotation validation runs, not when the
			// property is assigned.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'DefaultEmployeeHourlyCost' instead.", true)]
		public virtual Decimal _cost { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.charge : [ Default Employee Hourly Charge ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("charge")]
		
		[Display(Name = "Default Employee Hourly Charge")]
		
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		
		public virtual Decimal DefaultEmployeeCharge  //Generic
		{
			// Has the same bounds as DefaultEmployeeHourlyCost. Forms show it as "Default Employee
			// Hourly Charge", and its column is charge.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'DefaultEmployeeCharge' instead.", true)]
		public virtual Decimal _charge { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.priorty : [ Billing Priority ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("priorty")]
		
		[Display(Name = "Billing Priority")]
		
		public virtual String BillingPriorityCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'BillingPriorityCode' instead.", true)]
		public virtual String _priorty { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.dormant : [ Dormant Flag ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("dormant")]
		
		[Display(Name = "Dormant Flag")]
		
		public virtual Boolean IsDormant  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'IsDormant' instead.", true)]
		public virtual Boolean _dormant { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.hourcharge : [ Default Hourly Charge ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("hourcharge")]
		
		[Display(Name = "Default Hourly Charge")]
		
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		
		public virtual Decimal DefaultHourlyCharge  //Generic
		{
			// Uses narrower bounds than the two employee rates: -999999999 to 9999999999. So
			// 10000000000 fails validation here, although it would pass on DefaultEmployeeCharge.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'DefaultHourlyCharge' instead.", true)]
		public virtual Decimal _hourcharge { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.dm_analsys : [ Sales Analysis Code ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("dm_analsys")]
		
		[Display(Name = "Sales Analysis Code")]
		
		public virtual String SalesAnalysisCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'SalesAnalysisCode' instead.", true)]
		public virtual String _dm_analsys { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.dm_desp : [ Despatch Method ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("dm_desp")]
		
		[Display(Name = "Despatch Method")]
		
		public virtual String DespatchMethodCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'DespatchMethodCode' instead.", true)]
		public virtual String _dm_desp { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.dm_route : [ Route ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("dm_route")]
		
		[Display(Name = "Route")]
		
		public virtual String RouteCode  //Generic
		{
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'RouteCode' instead.", true)]
		public virtual String _dm_route { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.datecreated : [ Date created ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
		
		[Display(Name = "Date created")]
		
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		
		public virtual System.DateTime RecordCreationDate  //Generic
		{
			// RecordCreationDate (datecreated) and RecordLastModifiedDate (datemodified) are
			// non-nullable and required. SetDefaultValues stamps both, but they have no Fields
			// member, so a copy keeps the target's own dates.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual System.DateTime _datecreated { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.datemodified : [ Date modified ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
		
		[Display(Name = "Date modified")]
		
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		
		public virtual System.DateTime RecordLastModifiedDate  //Generic
		{
			// No code in this class updates RecordLastModifiedDate when saving; PreSave leaves it
			// as it is.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual System.DateTime _datemodified { get; set; }



		/// <summary>
		/// Mapper for field dmcomp.state : [ State ].
		/// </summary>
		
		[System.ComponentModel.DataAnnotations.Schema.Column("state")]
		
		[Display(Name = "State")]
		
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		
		public virtual Int16 RecordStatus  //Generic
		{
			// RecordStatus (state) is the raw short behind RecordStatusType. Going by the getter's
			// constants, 1 is active, 2 deleted and 3 transaction, and any other number reads as
			// unknown.
			get;
			set;
		}

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual Int16 _state { get; set; }


		/// <summary>
		/// A mapped string column read by the SalesAccount getter. While it is non-null, the getter
		/// skips the lookup and returns only an account already cached or assigned, so such a
		/// record gets null from SalesAccount until one is assigned. It has no default and no
		/// Fields member.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("_fk_company_dmcomp_sname_salesaccount_sn_account")]
		[Display(Name = "Foreign key field for dmcomp to sname - CRMCompany to SalesAccounts")]
		public virtual String _VirtualForeignKeyForfkcompanydmcompsnamesalesaccountsnaccount { get; set; }

		/// <summary>
		/// An alias blocked at compile time, like the others, pointing to the virtual foreign-key
		/// property.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanydmcompsnamesalesaccountsnaccount' instead.", true)]
		public virtual String __fk_company_dmcomp_sname_salesaccount_sn_account { get; set; }
		/// <summary>
		/// Cached account. It is null both before loading and when the lookup found no match, so
		/// the flag below tells the two cases apart.
		/// </summary>
		private SalesAccount __SalesAccount = null;
		/// <summary>
		/// Set by the getter after a lookup and by the setter on any assignment. Once it is true,
		/// the getter never queries again for this instance.
		/// </summary>
		private bool __FetchedSalesAccount = false;
		[Display(Name = "Accounts (SL)")]
		public virtual SalesAccount SalesAccount 
		{ 
			// Queries only when nothing has been fetched or assigned, the virtual foreign key is
			// null and the cache is empty. Every later read returns the cache, even after
			// SalesAccountReference changes.
			get
			{
				if (!__FetchedSalesAccount && (_VirtualForeignKeyForfkcompanydmcompsnamesalesaccountsnaccount == null) && (__SalesAccount == null))
				{
					// The cast throws InvalidCastException if ParentContext is some other context
					// type. A null context passes the cast and is caught by the check below.
					CompanyDatabase context = (CompanyDatabase) ParentContext;

					// Without a context there is nowhere to query. A record made by the
					// parameterless constructor therefore throws here on its first read unless
					// SalesAccount was assigned first.
					if (context == null)
					{
						throw new System.Exception("Unable to obtain parent context");
					}

					// FirstOrDefault returns the first account whose SalesAccountCode equals the
					// reference, or null when none does. The query has no ordering, so if several
					// accounts share a code, which one comes back is not fixed.
					__SalesAccount = context.SalesAccounts
						.FirstOrDefault(p => p.SalesAccountCode == SalesAccountReference);

					// The flag is set even when the result is null, so a missing account is
					// queried once, not on every read.
					__FetchedSalesAccount = true;
				}

				return __SalesAccount;
			}
			// Assigning marks the account as fetched, so the getter never replaces it, even when
			// null is assigned. A non-null assignment also makes PreSave write
			// SalesAccountReference into that account's SalesAccountCode. The assignment itself
			// does not change SalesAccountReference.
			set { __FetchedSalesAccount = true; __SalesAccount = value; }
		}

		/// <summary>
		/// A mapped string column that, when non-null, stops the PurchaseAccounts getter from
		/// querying, just as its sales-side counterpart does.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("_fk_company_dmcomp_pname_purchaseaccounts_pn_account")]
		[Display(Name = "Foreign key field for dmcomp to pname - CRMCompany to PurchaseAccounts")]
		public virtual String _VirtualForeignKeyForfkcompanydmcomppnamepurchaseaccountspnaccount { get; set; }

		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanydmcomppnamepurchaseaccountspnaccount' instead.", true)]
		public virtual String __fk_company_dmcomp_pname_purchaseaccounts_pn_account { get; set; }
		/// <summary>
		/// Holds a single PurchaseAccount and, with the flag below, follows the same cache rules as
		/// the sales side.
		/// </summary>
		private PurchaseAccount __PurchaseAccounts = null;
		private bool __FetchedPurchaseAccounts = false;
		[Display(Name = "Collection of Accounts (PL)s")]
		public virtual PurchaseAccount PurchaseAccounts 
		{ 
			get
			{
				// Loads at most once per instance, on the same three conditions as SalesAccount,
				// matching PurchaseAccountCode to PurchaseAccountReference.
				if (!__FetchedPurchaseAccounts && (_VirtualForeignKeyForfkcompanydmcomppnamepurchaseaccountspnaccount == null) && (__PurchaseAccounts == null))
				{
					CompanyDatabase context = (CompanyDatabase) ParentContext;

					if (context == null)
					{
						// Fails in the same way as the sales side when the record has no context.
						throw new System.Exception("Unable to obtain parent context");
					}

					__PurchaseAccounts = context.PurchaseAccounts
						.FirstOrDefault(p => p.PurchaseAccountCode == PurchaseAccountReference);

					__FetchedPurchaseAccounts = true;
				}

				return __PurchaseAccounts;
			}
			// Works like SalesAccount's setter: it marks the account fetched, so PreSave later
			// writes PurchaseAccountReference into the assigned account.
			set { __FetchedPurchaseAccounts = true; __PurchaseAccounts = value; }
		}


		
		/// <summary>
		/// A plain auto-property. No code in this class loads or fills it, and it is null on a new
		/// instance unless assigned.
		/// </summary>
		[Display(Name = "Collection of Contact Details")]
		public virtual ICollection<CRMContact> CRMContacts { get; set; }


		
		/// <summary>
		/// Like CRMContacts, this collection is not loaded or filled by any code in this class.
		/// </summary>
		[Display(Name = "Collection of Contact Addresses")]
		public virtual ICollection<CRMContactAddress> CRMContactAddresses { get; set; }


		
		/// <summary>
		/// CRMIndustryCategory, CRMCompanyCategory and CRMReferralMethod are plain auto-properties.
		/// Unlike the accounts, nothing here looks them up from IndustryCategoryCode,
		/// CompanyCategoryCode or ReferralMethodCode, and PreSave does not touch them.
		/// </summary>
		[Display(Name = "Industry Category")]
		public virtual CRMIndustryCategory CRMIndustryCategory { get; set; }


		
		[Display(Name = "Company Category")]
		public virtual CRMCompanyCategory CRMCompanyCategory { get; set; }


		
		[Display(Name = "Referral Method")]
		public virtual CRMReferralMethod CRMReferralMethod { get; set; }


		#endregion

		#region Record Status Handlers

		/// <summary>
		/// Get or set the record status. Represented by a <see cref="RecordStatusTypes"/> enumerator, either <see cref="RecordStatusTypes.Active"/> or <see cref="RecordStatusTypes.Deleted"/>.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[DelegateDecompiler.Computed]
		public RecordStatusTypes RecordStatusType
		{
			// Maps the stored short to the enum by comparing it with the three constants. Example:
			// 3 gives Transaction, and 0, the value on a record built without defaults, gives
			// UnknownType. NotMapped means the result is computed on each read and has no column.
			get
			{
				// These numbers must match the ones the setter below and SetDefaultValues write,
				// or a status set through one path would read back differently through another.
				const short REC_ACTIVE = 1;
				const short REC_DELETED = 2;
				const short REC_TRANSACTION = 3;

				if (RecordStatus == REC_ACTIVE)
					return RecordStatusTypes.Active;
				else if (RecordStatus == REC_DELETED)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == REC_TRANSACTION)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted write a number, 1 and 2. Setting Transaction or UnknownType
			// leaves RecordStatus as it was, so reading back after setting Transaction returns the
			// previous status.
			set
			{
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
	}
}
