/*
 * Maps rows of the seqco table to an entity that has one readable property for each column, and
 * each of those properties has a column-named twin that fails to compile if used. A record is made
 * either bare or through the context constructor, which can fill in defaults (empty strings, three
 * flags switched on, both timestamps and the Active state) and a new RecordId. Copying goes
 * through a request object: CopyRecord starts it, WithFields and ExceptFields set the include and
 * exclude lists, and Into or AsSystemCompanyControl applies them, reading the source record only
 * at that moment. At the end, computed properties turn the letter codes in BarCodeValidation and
 * BeingBackedUp, and the decimal in DesktopStyle, into enums and display text. The string-based
 * ones call Trim, so those two columns must be non-null before they are read.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel.DataAnnotations;
	using global::System.ComponentModel.DataAnnotations.Schema;
	using DelegateDecompiler;
	using global::System.Linq;
	using global::System.Text;
	using Pegasus.Opera3SE.Data.OperaORM.Core;
	using global::System.Diagnostics;
	using Pegasus.Opera3SE.Data.OperaORM.System.Context;

	/// <summary>
	/// The DebuggerDisplay text names SystemId, CompanyId and CompanyName in braces, and the
	/// debugger evaluates these by property name. If any of them is renamed, the debugger view
	/// shows an error instead of the value.
	/// </summary>
	[Table("seqco")]
	[DebuggerDisplay("SystemCompanyControl [SystemId={SystemId}, CompanyId={CompanyId}, CompanyName={CompanyName}]")]
	public class SystemCompanyControl : CoreModelClass
	{
		/// <summary>
		/// Gives the same table name as the [Table] attribute on the class and as
		/// GetDatabaseTableName. If the table is renamed, all three must change together.
		/// </summary>
		public override string GetTableName()
	    {
			// Returns a literal instead of reading the [Table] attribute, so no reflection runs on
			// each call. The price is that the name is written in three places.
			return "seqco";
	    }

		/// <summary>
		/// A static copy of the table name, so callers can get it without an instance. It must stay
		/// equal to GetTableName and the [Table] attribute.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			// Because this copy is static it cannot be overridden, so a subclass that changes
			// GetTableName still gets seqco from here.
			return "seqco";
		}

		/// <summary>
		/// Creates an empty record with no parent context and no defaults. Every string stays null,
		/// so the enum and display-text getters below, which call Trim, throw until those fields
		/// are set.
		/// </summary>
		public SystemCompanyControl()
		{
		}

		/// <summary>
		/// Attaches the record to its database context and, if asked, fills in defaults and a new
		/// record id. SetDefaultValues never assigns RecordId, so the two flags work independently
		/// and their order does not matter.
		/// </summary>
		public SystemCompanyControl(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// The context is set first. AsSystemCompanyControl on a copy request reads
			// ParentContext to decide how to build the target record.
			this.ParentContext = parentContext;

			// When false, the record keeps the CLR defaults: null strings, false flags, zero
			// decimals, null nullable dates, and DateTime.MinValue in both timestamps. The
			// OperaRequired date rules on those columns check the timestamps during validation.
			if (setDefaultValues)
				this.SetDefaultValues();
			// With both flags true, the record has empty text columns, both timestamps set, the
			// Active state and a fresh id. With both false, it is the same as the bare constructor
			// plus an attached context.
			if (setRecordNewId)
				this.SetNewRecordId();
		}

		/// <summary>
		/// Gives every string column an empty string instead of null. The computed enum and
		/// display-text getters call Trim on BarCodeValidation and BeingBackedUp, so those two must
		/// not be null. Booleans and decimals not named here keep the CLR defaults, false and 0.
		/// </summary>
		public void SetDefaultValues()
		{
			// CompanyId starts empty and nothing here derives it, so a defaulted record has no
			// company code until the caller assigns one.
			CompanyId = "";
			// CompanyName has no length or format attribute, so an empty name is all a defaulted
			// record starts with.
			CompanyName = "";
			// The four address lines and PostCode are all set to empty strings, so a defaulted
			// record never holds null in them.
			AddressLine1 = "";
			AddressLine2 = "";
			AddressLine3 = "";
			AddressLine4 = "";
			PostCode = "";
			// Phone and fax are plain text and no attribute checks their format, so an empty
			// string is left as it is.
			TelephoneNumber = "";
			FaxNumber = "";
			Contact = "";
			// SalesVatRegNumber has no pattern attribute, so nothing in this class checks its
			// form.
			SalesVatRegNumber = "";
			// DataPath starts empty. Nothing in SetDefaultValues derives it from CompanyId or from
			// any other field.
			DataPath = "";
			// MultiCurrency is a text column, so it gets an empty string and not false. No
			// computed property in this class decodes it.
			MultiCurrency = "";
			// The tax label starts as "VAT", not empty, so new companies show a tax description.
			TaxDescription = "VAT";
			// The five ESL contact fields, from here down to EslFaxNumber, start empty like the
			// other text columns.
			EslSignatory = "";
			EslContact = "";
			EslTelephoneNumber = "";
			EslBranchId = "";
			EslFaxNumber = "";
			// SdPlaceOfSigning starts empty. The SD-related flags stay false, except
			// IncludeDespOnSd further down.
			SdPlaceOfSigning = "";
			// The EDI reference, the four EDI enabling products and the four enabler commands all
			// start empty. Each is set on its own line, so a new column of this kind needs its own
			// line too.
			CompanyAnaEdiReference = "";
			EdiEnablingProd1 = "";
			EdiEnablingProd2 = "";
			EdiEnablingProd3 = "";
			EdiEnablingProd4 = "";
			Enabler1Command = "";
			Enabler2Command = "";
			Enabler3Command = "";
			Enabler4Command = "";
			// Example: right after this line, BarCodeValidationEnum reads none and the display
			// text reads None, because the empty code trims to an empty string.
			BarCodeValidation = "";
			// ManufacturersReferenceNo is plain text with no pattern rule.
			ManufacturersReferenceNo = "";
			// This is the only balance given an explicit zero. The other balances get zero as the
			// decimal default.
			BankBalance = 0.00m;
			// TransmissionReference starts empty like the other reference columns.
			TransmissionReference = "";
			// OperationsPath and the three link columns after it hold text. They are separate from
			// the boolean link flags, and all of them start empty.
			OperationsPath = "";
			SalesNominalLink = "";
			PurchNominalLink = "";
			FaNominalLedgerCompany = "";
			// The web site and e-mail address start empty, and neither property has a format
			// attribute.
			CompanyWebSite = "";
			CompanyEmailAddress = "";
			// Stock traceability and warehouses start switched on. Every other boolean flag starts
			// false.
			StockTraceability = true;
			StockWarehouses = true;
			// DesktopImage starts empty. DesktopStyle is not set here, so it stays 0 and
			// DesktopStyleEnum reads Centred on a defaulted record.
			DesktopImage = "";
			StockNominalLink = "";
			// ServerName and DatabaseName start empty. Nothing in this class fills them from the
			// parent context.
			ServerName = "";
			DatabaseName = "";
			// An empty value means Available in BeingBackedUpEnum, so a new company is not marked
			// as under backup.
			BeingBackedUp = "";
			// Bic and Iban start empty. Their text patterns are checked by the
			// OperaRegularExpression attributes on the properties when the record is validated,
			// not here.
			Bic = "";
			Iban = "";
			// CompanyRegNumber starts empty and has no format rule.
			CompanyRegNumber = "";
			// A fixed starting date for the settlement-discount VAT rule. It is a value, not null,
			// even though the property is nullable.
			VatSettlementDiscountFrom = new DateTime(2015, 4, 1);
			// SystemId is text. It is stored exactly as written here, including the leading space,
			// so comparisons on it must keep the same form.
			SystemId = " 0";
			// VatConsolidation is text and starts empty.
			VatConsolidation = "";
			// Submission frequency starts at code "1", not empty.
			SubmissionFrequency = "1";
			// The three EORI fields start empty and are independent columns.
			EconomOpRegId = "";
			SecondEori = "";
			ThirdEori = "";
			// Including despatches on SDs starts switched on.
			IncludeDespOnSd = true;
			// IossOssNumber starts empty like the other identifiers.
			IossOssNumber = "";
			// Creation and modification times both come from the same base-class clock. This
			// satisfies the OperaRequired rules on those two columns.
			RecordCreationDate = Now();
			// Now() is called a second time instead of reusing the first result, so the modified
			// stamp can be a tick later than the created one.
			RecordLastModifiedDate = Now();
			// A new record starts Active, stored as its code (1), which the readers of seqco look for.
			RecordStatus = RecordStatusCodes.Active;
		}

		/// <summary>
		/// Assigns a fresh id from the base class. It overwrites any id already on the record.
		/// </summary>
		public void SetNewRecordId()
		{
			// RecordId is not in Fields, and this is the only line in the class that assigns it. A
			// copied record therefore gets its id only from here or from whatever created it.
			RecordId = NewId();
		}

		/// <summary>
		/// A fluent copy request. Build it with CopyRecord, narrow it with WithFields or
		/// ExceptFields, then apply it with Into or AsSystemCompanyControl. The source record is
		/// read at the time Into runs, not when the request is built.
		/// </summary>
		public class SystemCompanyControlCopyRecordRequest
		{
			/// <summary>
			/// The source is held by reference, not as a snapshot. Editing the source between two
			/// Into calls gives the two targets different values.
			/// </summary>
			private SystemCompanyControl ParentEntity { get; set; }
			/// <summary>
			/// This property is never read in the shown code.
			/// </summary>
			private SystemCompanyControl TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty include list means every field is copied. Both lists start empty, so a bare
			/// request copies all fields in the Fields enum.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			/// <summary>
			/// Every line in Into tests this list first. It stays empty, excluding nothing, until
			/// ExceptFields is called.
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			/// <summary>
			/// No null check is made. A null entity is stored as given and shows up as a
			/// NullReferenceException when Into or AsSystemCompanyControl reads it.
			/// </summary>
			public SystemCompanyControlCopyRecordRequest(SystemCompanyControl entity)
			{
				this.ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier include list instead of adding to it. The first parameter
			/// forces callers to name at least one field. Example: WithFields(CompanyName,
			/// PostCode) builds the list [PostCode, CompanyName].
			/// </summary>
			public SystemCompanyControlCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Converting the params array to a list first lets the required field be appended
				// after it.
				this.IncludedFields = fields.ToList();
				// Into only calls Contains, so neither the position of the required field nor
				// duplicates such as WithFields(Bic, Bic) change the result.
				this.IncludedFields.Add(field);

				// Returning the same request allows chaining, for example
				// CopyRecord().WithFields(...).ExceptFields(...).Into(target).
				return this;
			}

			/// <summary>
			/// Replaces any earlier exclude list. Exclusion wins over inclusion, so a field that is
			/// both included and excluded is not copied.
			/// </summary>
			public SystemCompanyControlCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// A second call drops the earlier exclusions. ExceptFields(Bic) followed by
				// ExceptFields(Iban) leaves only Iban excluded.
				this.ExcludedFields = fields.ToList();
				// Adding the required field means at least one field is excluded once this method
				// has run.
				this.ExcludedFields.Add(field);

				// The order of the WithFields and ExceptFields calls does not matter, because Into
				// reads both lists only when it runs.
				return this;
			}

			/// <summary>
			/// Copies each selected field from the source into the given record. A field is copied
			/// only if it is not excluded and either the include list is empty or the field is in
			/// it. Example: WithFields(Bic, Iban) with ExceptFields(Iban) copies Bic alone.
			/// RecordId, RecordCreationDate and RecordLastModifiedDate have no entry in Fields and
			/// are never copied. Each new column needs both a Fields entry and a line here to take
			/// part.
			/// </summary>
			public void Into(SystemCompanyControl template)
			{
				// Every line below follows the same test. Reference fields such as strings are
				// shared with the source, not duplicated, and this is harmless for immutable
				// strings.
				if (!this.ExcludedFields.Contains(Fields.AddressLine1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1 = this.ParentEntity.AddressLine1;
				// Each line sets a different target property, so the order of these lines,
				// alphabetical by Fields name, has no effect on the result.
				if (!this.ExcludedFields.Contains(Fields.AddressLine2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2 = this.ParentEntity.AddressLine2;
				if (!this.ExcludedFields.Contains(Fields.AddressLine3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3 = this.ParentEntity.AddressLine3;
				if (!this.ExcludedFields.Contains(Fields.AddressLine4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4 = this.ParentEntity.AddressLine4;
				// Flags are copied as values, so a false in the source overwrites a true in the
				// target when the field is selected.
				if (!this.ExcludedFields.Contains(Fields.AdvancedPopFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AdvancedPopFlag))) template.AdvancedPopFlag = this.ParentEntity.AdvancedPopFlag;
				// AdvanceNominalJob and AdvanceNominalProject are separate entries. Selecting one
				// leaves the other at the target's own value.
				if (!this.ExcludedFields.Contains(Fields.AdvanceNominalJob) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AdvanceNominalJob))) template.AdvanceNominalJob = this.ParentEntity.AdvanceNominalJob;
				if (!this.ExcludedFields.Contains(Fields.AdvanceNominalProject) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AdvanceNominalProject))) template.AdvanceNominalProject = this.ParentEntity.AdvanceNominalProject;
				// ApAutomationStatus is a bool, so only true or false carries over.
				if (!this.ExcludedFields.Contains(Fields.ApAutomationStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ApAutomationStatus))) template.ApAutomationStatus = this.ParentEntity.ApAutomationStatus;
				if (!this.ExcludedFields.Contains(Fields.ApplyEcVatRules) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ApplyEcVatRules))) template.ApplyEcVatRules = this.ParentEntity.ApplyEcVatRules;
				// BankBalance is copied without a Range check. An out-of-range source value
				// reaches the target and is caught only when the target is validated.
				if (!this.ExcludedFields.Contains(Fields.BankBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BankBalance))) template.BankBalance = this.ParentEntity.BankBalance;
				// If the source was built bare, this copies a null code, and the target's
				// BarCodeValidationEnum and display text then throw on Trim.
				if (!this.ExcludedFields.Contains(Fields.BarCodeValidation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BarCodeValidation))) template.BarCodeValidation = this.ParentEntity.BarCodeValidation;
				// Copying BeingBackedUp carries over the source's backup state. For example, a B
				// makes the target read Backup. Exclude this field to keep the target's own state.
				if (!this.ExcludedFields.Contains(Fields.BeingBackedUp) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BeingBackedUp))) template.BeingBackedUp = this.ParentEntity.BeingBackedUp;
				// Bic is copied as text and its pattern is not checked. The pattern applies only
				// when the target is validated.
				if (!this.ExcludedFields.Contains(Fields.Bic) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Bic))) template.Bic = this.ParentEntity.Bic;
				if (!this.ExcludedFields.Contains(Fields.BomToCosting) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BomToCosting))) template.BomToCosting = this.ParentEntity.BomToCosting;
				if (!this.ExcludedFields.Contains(Fields.BomToSop) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BomToSop))) template.BomToSop = this.ParentEntity.BomToSop;
				if (!this.ExcludedFields.Contains(Fields.CompanyAnaEdiReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyAnaEdiReference))) template.CompanyAnaEdiReference = this.ParentEntity.CompanyAnaEdiReference;
				// CompanyEmailAddress is copied as text with no format check.
				if (!this.ExcludedFields.Contains(Fields.CompanyEmailAddress) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyEmailAddress))) template.CompanyEmailAddress = this.ParentEntity.CompanyEmailAddress;
				// CompanyId and the path, server and database columns are copied like any other
				// field. Exclude them when the copy must point at a different company.
				if (!this.ExcludedFields.Contains(Fields.CompanyId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyId))) template.CompanyId = this.ParentEntity.CompanyId;
				// CompanyName is copied by default, so a bare request gives the target the
				// source's name as well as its code unless ExceptFields names both.
				if (!this.ExcludedFields.Contains(Fields.CompanyName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyName))) template.CompanyName = this.ParentEntity.CompanyName;
				if (!this.ExcludedFields.Contains(Fields.CompanyRegNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyRegNumber))) template.CompanyRegNumber = this.ParentEntity.CompanyRegNumber;
				if (!this.ExcludedFields.Contains(Fields.CompanyWebSite) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyWebSite))) template.CompanyWebSite = this.ParentEntity.CompanyWebSite;
				if (!this.ExcludedFields.Contains(Fields.Contact) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Contact))) template.Contact = this.ParentEntity.Contact;
				if (!this.ExcludedFields.Contains(Fields.CostCentres) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostCentres))) template.CostCentres = this.ParentEntity.CostCentres;
				if (!this.ExcludedFields.Contains(Fields.CostingPayroll) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostingPayroll))) template.CostingPayroll = this.ParentEntity.CostingPayroll;
				// CreditorsBalance and the other decimal balances are copied as exact decimal
				// values, scale included.
				if (!this.ExcludedFields.Contains(Fields.CreditorsBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreditorsBalance))) template.CreditorsBalance = this.ParentEntity.CreditorsBalance;
				if (!this.ExcludedFields.Contains(Fields.DatabaseName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DatabaseName))) template.DatabaseName = this.ParentEntity.DatabaseName;
				if (!this.ExcludedFields.Contains(Fields.DataPath) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DataPath))) template.DataPath = this.ParentEntity.DataPath;
				if (!this.ExcludedFields.Contains(Fields.DebtorsBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DebtorsBalance))) template.DebtorsBalance = this.ParentEntity.DebtorsBalance;
				// DesktopImage and DesktopStyle are separate entries, so copying only the image
				// keeps the target's style.
				if (!this.ExcludedFields.Contains(Fields.DesktopImage) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DesktopImage))) template.DesktopImage = this.ParentEntity.DesktopImage;
				// DesktopStyle is copied as its raw decimal. A value with no matching style, such
				// as 1.5, carries over and reads as Unknown on the target too.
				if (!this.ExcludedFields.Contains(Fields.DesktopStyle) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DesktopStyle))) template.DesktopStyle = this.ParentEntity.DesktopStyle;
				if (!this.ExcludedFields.Contains(Fields.EcArrivalsSds) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EcArrivalsSds))) template.EcArrivalsSds = this.ParentEntity.EcArrivalsSds;
				if (!this.ExcludedFields.Contains(Fields.EcDespatchSds) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EcDespatchSds))) template.EcDespatchSds = this.ParentEntity.EcDespatchSds;
				// The three EORI fields are separate entries. Select all three to move the whole
				// set.
				if (!this.ExcludedFields.Contains(Fields.EconomOpRegId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EconomOpRegId))) template.EconomOpRegId = this.ParentEntity.EconomOpRegId;
				if (!this.ExcludedFields.Contains(Fields.EcSalesLists) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EcSalesLists))) template.EcSalesLists = this.ParentEntity.EcSalesLists;
				// The EDI product fields are copied one by one. Selecting EdiEnablingProd1 does
				// not bring Enabler1Command with it.
				if (!this.ExcludedFields.Contains(Fields.EdiEnablingProd1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EdiEnablingProd1))) template.EdiEnablingProd1 = this.ParentEntity.EdiEnablingProd1;
				if (!this.ExcludedFields.Contains(Fields.EdiEnablingProd2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EdiEnablingProd2))) template.EdiEnablingProd2 = this.ParentEntity.EdiEnablingProd2;
				if (!this.ExcludedFields.Contains(Fields.EdiEnablingProd3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EdiEnablingProd3))) template.EdiEnablingProd3 = this.ParentEntity.EdiEnablingProd3;
				if (!this.ExcludedFields.Contains(Fields.EdiEnablingProd4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EdiEnablingProd4))) template.EdiEnablingProd4 = this.ParentEntity.EdiEnablingProd4;
				// EnableCashbook and PayrollToCashbook are separate flags and are copied
				// independently.
				if (!this.ExcludedFields.Contains(Fields.EnableCashbook) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EnableCashbook))) template.EnableCashbook = this.ParentEntity.EnableCashbook;
				if (!this.ExcludedFields.Contains(Fields.Enabler1Command) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Enabler1Command))) template.Enabler1Command = this.ParentEntity.Enabler1Command;
				if (!this.ExcludedFields.Contains(Fields.Enabler2Command) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Enabler2Command))) template.Enabler2Command = this.ParentEntity.Enabler2Command;
				if (!this.ExcludedFields.Contains(Fields.Enabler3Command) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Enabler3Command))) template.Enabler3Command = this.ParentEntity.Enabler3Command;
				if (!this.ExcludedFields.Contains(Fields.Enabler4Command) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Enabler4Command))) template.Enabler4Command = this.ParentEntity.Enabler4Command;
				if (!this.ExcludedFields.Contains(Fields.EslBranchId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EslBranchId))) template.EslBranchId = this.ParentEntity.EslBranchId;
				if (!this.ExcludedFields.Contains(Fields.EslContact) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EslContact))) template.EslContact = this.ParentEntity.EslContact;
				if (!this.ExcludedFields.Contains(Fields.EslFaxNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EslFaxNumber))) template.EslFaxNumber = this.ParentEntity.EslFaxNumber;
				if (!this.ExcludedFields.Contains(Fields.EslSignatory) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EslSignatory))) template.EslSignatory = this.ParentEntity.EslSignatory;
				if (!this.ExcludedFields.Contains(Fields.EslTelephoneNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EslTelephoneNumber))) template.EslTelephoneNumber = this.ParentEntity.EslTelephoneNumber;
				if (!this.ExcludedFields.Contains(Fields.ExtendedSd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ExtendedSd))) template.ExtendedSd = this.ParentEntity.ExtendedSd;
				// The FA link flag and the FA nominal ledger company text are separate Fields
				// entries, so selecting one does not bring the other.
				if (!this.ExcludedFields.Contains(Fields.FaLinkedNominalLedger) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FaLinkedNominalLedger))) template.FaLinkedNominalLedger = this.ParentEntity.FaLinkedNominalLedger;
				if (!this.ExcludedFields.Contains(Fields.FaNominalLedgerCompany) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FaNominalLedgerCompany))) template.FaNominalLedgerCompany = this.ParentEntity.FaNominalLedgerCompany;
				if (!this.ExcludedFields.Contains(Fields.FaxNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.FaxNumber))) template.FaxNumber = this.ParentEntity.FaxNumber;
				if (!this.ExcludedFields.Contains(Fields.Gateway) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Gateway))) template.Gateway = this.ParentEntity.Gateway;
				// As with Bic, the IBAN pattern is not checked during the copy.
				if (!this.ExcludedFields.Contains(Fields.Iban) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Iban))) template.Iban = this.ParentEntity.Iban;
				// IncludeDespOnSd defaults to true. When this field is selected, a source holding
				// false overwrites that default.
				if (!this.ExcludedFields.Contains(Fields.IncludeDespOnSd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IncludeDespOnSd))) template.IncludeDespOnSd = this.ParentEntity.IncludeDespOnSd;
				if (!this.ExcludedFields.Contains(Fields.IossOssNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IossOssNumber))) template.IossOssNumber = this.ParentEntity.IossOssNumber;
				// Nullable dates are copied as they are, so a null in the source clears a date the
				// target already had.
				if (!this.ExcludedFields.Contains(Fields.LastCalculateCompanyBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastCalculateCompanyBalance))) template.LastCalculateCompanyBalance = this.ParentEntity.LastCalculateCompanyBalance;
				if (!this.ExcludedFields.Contains(Fields.LastEslDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastEslDate))) template.LastEslDate = this.ParentEntity.LastEslDate;
				if (!this.ExcludedFields.Contains(Fields.LastSdDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastSdDate))) template.LastSdDate = this.ParentEntity.LastSdDate;
				if (!this.ExcludedFields.Contains(Fields.LastVatReturnDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastVatReturnDate))) template.LastVatReturnDate = this.ParentEntity.LastVatReturnDate;
				if (!this.ExcludedFields.Contains(Fields.LinkStockNominal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LinkStockNominal))) template.LinkStockNominal = this.ParentEntity.LinkStockNominal;
				// MakingTaxDigital and MtdEffective are separate entries. Copying only the flag
				// leaves the target's effective date unchanged.
				if (!this.ExcludedFields.Contains(Fields.MakingTaxDigital) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MakingTaxDigital))) template.MakingTaxDigital = this.ParentEntity.MakingTaxDigital;
				if (!this.ExcludedFields.Contains(Fields.ManufacturersReferenceNo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ManufacturersReferenceNo))) template.ManufacturersReferenceNo = this.ParentEntity.ManufacturersReferenceNo;
				if (!this.ExcludedFields.Contains(Fields.MtdEffective) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MtdEffective))) template.MtdEffective = this.ParentEntity.MtdEffective;
				if (!this.ExcludedFields.Contains(Fields.MultiCurrency) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MultiCurrency))) template.MultiCurrency = this.ParentEntity.MultiCurrency;
				// NotesMonthsToKeep, like the other decimals with a Range, is copied without being
				// validated.
				if (!this.ExcludedFields.Contains(Fields.NotesMonthsToKeep) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NotesMonthsToKeep))) template.NotesMonthsToKeep = this.ParentEntity.NotesMonthsToKeep;
				// OpenPeriodAccounting is copied as a plain flag. Nothing here checks it against
				// the date fields.
				if (!this.ExcludedFields.Contains(Fields.OpenPeriodAccounting) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OpenPeriodAccounting))) template.OpenPeriodAccounting = this.ParentEntity.OpenPeriodAccounting;
				if (!this.ExcludedFields.Contains(Fields.OperationsIiStockToNominal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OperationsIiStockToNominal))) template.OperationsIiStockToNominal = this.ParentEntity.OperationsIiStockToNominal;
				if (!this.ExcludedFields.Contains(Fields.OperationsPath) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OperationsPath))) template.OperationsPath = this.ParentEntity.OperationsPath;
				if (!this.ExcludedFields.Contains(Fields.P11dRequired) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.P11dRequired))) template.P11dRequired = this.ParentEntity.P11dRequired;
				if (!this.ExcludedFields.Contains(Fields.PayrollLinkedNominalLedger) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayrollLinkedNominalLedger))) template.PayrollLinkedNominalLedger = this.ParentEntity.PayrollLinkedNominalLedger;
				if (!this.ExcludedFields.Contains(Fields.PayrollToCashbook) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayrollToCashbook))) template.PayrollToCashbook = this.ParentEntity.PayrollToCashbook;
				if (!this.ExcludedFields.Contains(Fields.PirCosting) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PirCosting))) template.PirCosting = this.ParentEntity.PirCosting;
				if (!this.ExcludedFields.Contains(Fields.PopCosting) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PopCosting))) template.PopCosting = this.ParentEntity.PopCosting;
				if (!this.ExcludedFields.Contains(Fields.PopToFa) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PopToFa))) template.PopToFa = this.ParentEntity.PopToFa;
				if (!this.ExcludedFields.Contains(Fields.PostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostCode))) template.PostCode = this.ParentEntity.PostCode;
				if (!this.ExcludedFields.Contains(Fields.PurchaseLedgerToFa) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PurchaseLedgerToFa))) template.PurchaseLedgerToFa = this.ParentEntity.PurchaseLedgerToFa;
				if (!this.ExcludedFields.Contains(Fields.PurchaseLinkedNominalLedger) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PurchaseLinkedNominalLedger))) template.PurchaseLinkedNominalLedger = this.ParentEntity.PurchaseLinkedNominalLedger;
				if (!this.ExcludedFields.Contains(Fields.PurchNominalLink) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PurchNominalLink))) template.PurchNominalLink = this.ParentEntity.PurchNominalLink;
				if (!this.ExcludedFields.Contains(Fields.RealTimeUpdateOfNominal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RealTimeUpdateOfNominal))) template.RealTimeUpdateOfNominal = this.ParentEntity.RealTimeUpdateOfNominal;
				// RecordStatus is copied as the raw short, so a Transaction or unknown state
				// carries over unchanged.
				if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
				if (!this.ExcludedFields.Contains(Fields.ReverseChargeIndicator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReverseChargeIndicator))) template.ReverseChargeIndicator = this.ParentEntity.ReverseChargeIndicator;
				if (!this.ExcludedFields.Contains(Fields.SalesLedgerToCosting) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesLedgerToCosting))) template.SalesLedgerToCosting = this.ParentEntity.SalesLedgerToCosting;
				if (!this.ExcludedFields.Contains(Fields.SalesLinkedNominalLedger) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesLinkedNominalLedger))) template.SalesLinkedNominalLedger = this.ParentEntity.SalesLinkedNominalLedger;
				if (!this.ExcludedFields.Contains(Fields.SalesNominalLink) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesNominalLink))) template.SalesNominalLink = this.ParentEntity.SalesNominalLink;
				if (!this.ExcludedFields.Contains(Fields.SalesOrderBook) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesOrderBook))) template.SalesOrderBook = this.ParentEntity.SalesOrderBook;
				if (!this.ExcludedFields.Contains(Fields.SalesVatRegNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesVatRegNumber))) template.SalesVatRegNumber = this.ParentEntity.SalesVatRegNumber;
				if (!this.ExcludedFields.Contains(Fields.SdArrIncludeDeliveryTerms) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SdArrIncludeDeliveryTerms))) template.SdArrIncludeDeliveryTerms = this.ParentEntity.SdArrIncludeDeliveryTerms;
				if (!this.ExcludedFields.Contains(Fields.SdDespIncludeDeliveryTerms) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SdDespIncludeDeliveryTerms))) template.SdDespIncludeDeliveryTerms = this.ParentEntity.SdDespIncludeDeliveryTerms;
				if (!this.ExcludedFields.Contains(Fields.SdPlaceOfSigning) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SdPlaceOfSigning))) template.SdPlaceOfSigning = this.ParentEntity.SdPlaceOfSigning;
				if (!this.ExcludedFields.Contains(Fields.SecondEori) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SecondEori))) template.SecondEori = this.ParentEntity.SecondEori;
				if (!this.ExcludedFields.Contains(Fields.Sepa) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Sepa))) template.Sepa = this.ParentEntity.Sepa;
				// ServerName and DatabaseName are copied independently. Excluding only one of them
				// leaves a target that mixes the source's value with its own.
				if (!this.ExcludedFields.Contains(Fields.ServerName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ServerName))) template.ServerName = this.ParentEntity.ServerName;
				if (!this.ExcludedFields.Contains(Fields.ServiceManagementToSop) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ServiceManagementToSop))) template.ServiceManagementToSop = this.ParentEntity.ServiceManagementToSop;
				if (!this.ExcludedFields.Contains(Fields.ServiceManagementToStock) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ServiceManagementToStock))) template.ServiceManagementToStock = this.ParentEntity.ServiceManagementToStock;
				if (!this.ExcludedFields.Contains(Fields.SpmServiceToJobCosting) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SpmServiceToJobCosting))) template.SpmServiceToJobCosting = this.ParentEntity.SpmServiceToJobCosting;
				if (!this.ExcludedFields.Contains(Fields.StockCosting) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockCosting))) template.StockCosting = this.ParentEntity.StockCosting;
				if (!this.ExcludedFields.Contains(Fields.StockNominalLink) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockNominalLink))) template.StockNominalLink = this.ParentEntity.StockNominalLink;
				// StockTraceability and StockWarehouses default to true. Copying a source where
				// they are false switches them off on the target.
				if (!this.ExcludedFields.Contains(Fields.StockTraceability) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockTraceability))) template.StockTraceability = this.ParentEntity.StockTraceability;
				if (!this.ExcludedFields.Contains(Fields.StockValuation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockValuation))) template.StockValuation = this.ParentEntity.StockValuation;
				if (!this.ExcludedFields.Contains(Fields.StockWarehouses) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockWarehouses))) template.StockWarehouses = this.ParentEntity.StockWarehouses;
				// SubmissionFrequency starts as the code 1 on a defaulted target. A source holding
				// an empty code replaces that with empty.
				if (!this.ExcludedFields.Contains(Fields.SubmissionFrequency) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SubmissionFrequency))) template.SubmissionFrequency = this.ParentEntity.SubmissionFrequency;
				// SubmitDateForServicesEsl and LastEslDate are separate entries and are copied
				// independently.
				if (!this.ExcludedFields.Contains(Fields.SubmitDateForServicesEsl) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SubmitDateForServicesEsl))) template.SubmitDateForServicesEsl = this.ParentEntity.SubmitDateForServicesEsl;
				// SystemId is copied as well. Use ExceptFields(SystemId) to keep the target's own
				// value.
				if (!this.ExcludedFields.Contains(Fields.SystemId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SystemId))) template.SystemId = this.ParentEntity.SystemId;
				if (!this.ExcludedFields.Contains(Fields.TaxAgent) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxAgent))) template.TaxAgent = this.ParentEntity.TaxAgent;
				// A selected TaxDescription replaces the VAT default, and replaces it with null if
				// the source was built bare.
				if (!this.ExcludedFields.Contains(Fields.TaxDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxDescription))) template.TaxDescription = this.ParentEntity.TaxDescription;
				if (!this.ExcludedFields.Contains(Fields.TelephoneNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TelephoneNumber))) template.TelephoneNumber = this.ParentEntity.TelephoneNumber;
				if (!this.ExcludedFields.Contains(Fields.ThirdEori) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ThirdEori))) template.ThirdEori = this.ParentEntity.ThirdEori;
				if (!this.ExcludedFields.Contains(Fields.TransmissionReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransmissionReference))) template.TransmissionReference = this.ParentEntity.TransmissionReference;
				if (!this.ExcludedFields.Contains(Fields.UseLandedCosts) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UseLandedCosts))) template.UseLandedCosts = this.ParentEntity.UseLandedCosts;
				if (!this.ExcludedFields.Contains(Fields.UsePurchaseInvoiceRegister) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UsePurchaseInvoiceRegister))) template.UsePurchaseInvoiceRegister = this.ParentEntity.UsePurchaseInvoiceRegister;
				if (!this.ExcludedFields.Contains(Fields.UsePwx) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UsePwx))) template.UsePwx = this.ParentEntity.UsePwx;
				if (!this.ExcludedFields.Contains(Fields.UseStocktake) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UseStocktake))) template.UseStocktake = this.ParentEntity.UseStocktake;
				if (!this.ExcludedFields.Contains(Fields.VatConsolidation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatConsolidation))) template.VatConsolidation = this.ParentEntity.VatConsolidation;
				// A source built bare holds null here, so copying it clears the fixed date that
				// SetDefaultValues gives the target.
				if (!this.ExcludedFields.Contains(Fields.VatSettlementDiscountFrom) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatSettlementDiscountFrom))) template.VatSettlementDiscountFrom = this.ParentEntity.VatSettlementDiscountFrom;
			}

			/// <summary>
			/// Builds a new record and copies the selected fields into it. With a parent context,
			/// it asks the context for a new record with arguments false and true and then copies
			/// into it. Without a context, it uses the bare constructor, so unselected strings stay
			/// null and the new record has no RecordId.
			/// </summary>
			public SystemCompanyControl AsSystemCompanyControl()
			{
				// The cast assumes ParentContext is a SystemDatabase. Any other context type
				// throws InvalidCastException.
				SystemCompanyControl entity = (ParentEntity.ParentContext != null) ? ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemCompanyControl(false, true) : new SystemCompanyControl();
				// The copy runs after the target is created, so selected fields overwrite whatever
				// creation set, and unselected fields keep it.
				Into(entity);
				// Nothing in this method saves the new record or copies RecordId. Its id is
				// whatever creation gave it.
				return entity;
			}
		}

		/// <summary>
		/// Starts a copy request with this record as the source. Nothing is copied until Into or
		/// AsSystemCompanyControl is called.
		/// </summary>
		public SystemCompanyControlCopyRecordRequest CopyRecord()
		{
			// Each call returns a new request with empty lists, so selections never carry over
			// from an earlier request.
			return new SystemCompanyControlCopyRecordRequest(this);
		}

		#region Table Column Properties

		/// <summary>
		/// Each column has a readable property mapped to its table column. It is paired with a
		/// [NotMapped] property named after the column. That twin is marked Obsolete with error set
		/// to true, so any code that still uses the column name fails to compile and is pointed to
		/// the readable property.
		/// </summary>
		[Column("co_code")]
		[Display(Name = "Company Id")]
		public virtual string CompanyId { get; set; }
		/// <summary>
		/// Not mapped and obsolete as an error. It exists only to redirect old column-named usage
		/// at compile time, and it holds no data.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CompanyId' instead.", true)]
		public virtual string _co_code { get; set; }

		/// <summary>
		/// CompanyName has no validation attribute. SetDefaultValues sets it to empty, and Into
		/// copies it unless it is excluded.
		/// </summary>
		[Column("co_name")]
		[Display(Name = "Company Name")]
		public virtual string CompanyName { get; set; }
		/// <summary>
		/// ObsoleteAttribute only stops compiled references. Reflection, and anything that lists
		/// properties through reflection, still sees this twin.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CompanyName' instead.", true)]
		public virtual string _co_name { get; set; }

		/// <summary>
		/// The four address columns follow one pattern: text, no validation attribute, empty by
		/// default, and copied one by one in Into.
		/// </summary>
		[Column("co_addr1")]
		[Display(Name = "Address Line 1")]
		public virtual string AddressLine1 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AddressLine1' instead.", true)]
		public virtual string _co_addr1 { get; set; }

		[Column("co_addr2")]
		[Display(Name = "Address Line 2")]
		public virtual string AddressLine2 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AddressLine2' instead.", true)]
		public virtual string _co_addr2 { get; set; }

		[Column("co_addr3")]
		[Display(Name = "Address Line 3")]
		public virtual string AddressLine3 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AddressLine3' instead.", true)]
		public virtual string _co_addr3 { get; set; }

		[Column("co_addr4")]
		[Display(Name = "Address Line 4")]
		public virtual string AddressLine4 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AddressLine4' instead.", true)]
		public virtual string _co_addr4 { get; set; }

		/// <summary>
		/// PostCode has no pattern attribute, unlike Bic and Iban, so any text is accepted.
		/// </summary>
		[Column("co_post")]
		[Display(Name = "Post Code")]
		public virtual string PostCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PostCode' instead.", true)]
		public virtual string _co_post { get; set; }

		[Column("co_tel")]
		[Display(Name = "Telephone Number")]
		public virtual string TelephoneNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TelephoneNumber' instead.", true)]
		public virtual string _co_tel { get; set; }

		[Column("co_fax")]
		[Display(Name = "Fax Number")]
		public virtual string FaxNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'FaxNumber' instead.", true)]
		public virtual string _co_fax { get; set; }

		/// <summary>
		/// Contact is free text with no validation attribute.
		/// </summary>
		[Column("co_contact")]
		[Display(Name = "Contact")]
		public virtual string Contact { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Contact' instead.", true)]
		public virtual string _co_contact { get; set; }

		/// <summary>
		/// Unlike Bic and Iban, this VAT number has no pattern attribute.
		/// </summary>
		[Column("co_vat")]
		[Display(Name = "Sales VAT Reg.Number")]
		public virtual string SalesVatRegNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SalesVatRegNumber' instead.", true)]
		public virtual string _co_vat { get; set; }

		/// <summary>
		/// This path is copied by the copy request unless it is excluded.
		/// </summary>
		[Column("co_subdir")]
		[Display(Name = "Data Path")]
		public virtual string DataPath { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DataPath' instead.", true)]
		public virtual string _co_subdir { get; set; }

		/// <summary>
		/// The linked nominal ledger flags for sales, purchase, payroll and FA are separate bool
		/// columns, and all are false by default.
		/// </summary>
		[Column("co_sl2nl")]
		[Display(Name = "Sales Linked NL")]
		public virtual bool SalesLinkedNominalLedger { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SalesLinkedNominalLedger' instead.", true)]
		public virtual bool _co_sl2nl { get; set; }

		[Column("co_pl2nl")]
		[Display(Name = "Purchase Linked NL")]
		public virtual bool PurchaseLinkedNominalLedger { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PurchaseLinkedNominalLedger' instead.", true)]
		public virtual bool _co_pl2nl { get; set; }

		[Column("co_currncy")]
		[Display(Name = "Multi Currency")]
		public virtual string MultiCurrency { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MultiCurrency' instead.", true)]
		public virtual string _co_currncy { get; set; }

		/// <summary>
		/// CostCentres is a plain flag that SetDefaultValues leaves false.
		/// </summary>
		[Column("co_coston")]
		[Display(Name = "Cost Centres")]
		public virtual bool CostCentres { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CostCentres' instead.", true)]
		public virtual bool _co_coston { get; set; }

		/// <summary>
		/// One of three text columns that SetDefaultValues starts non-empty. The other two are
		/// SystemId and SubmissionFrequency.
		/// </summary>
		[Column("co_tax")]
		[Display(Name = "Tax Description")]
		public virtual string TaxDescription { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TaxDescription' instead.", true)]
		public virtual string _co_tax { get; set; }

		/// <summary>
		/// The Range is checked by data-annotation validation, not by the setter, so out-of-range
		/// values can be assigned and are caught only when validated. The lower bound has one digit
		/// fewer than the upper bound.
		/// </summary>
		[Column("co_debtors")]
		[Display(Name = "Debtors Balance")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DebtorsBalance { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DebtorsBalance' instead.", true)]
		public virtual decimal _co_debtors { get; set; }

		/// <summary>
		/// Has the same -999999999999 to 9999999999999 range as DebtorsBalance, StockValuation,
		/// SalesOrderBook and BankBalance.
		/// </summary>
		[Column("co_crdtors")]
		[Display(Name = "Creditors Balance")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CreditorsBalance { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CreditorsBalance' instead.", true)]
		public virtual decimal _co_crdtors { get; set; }

		/// <summary>
		/// StockValuation is a stored figure. Nothing in this class recalculates it.
		/// </summary>
		[Column("co_stockv")]
		[Display(Name = "Stock Valuation")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal StockValuation { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StockValuation' instead.", true)]
		public virtual decimal _co_stockv { get; set; }

		/// <summary>
		/// Starts at 0 as the decimal default, because SetDefaultValues does not name it.
		/// </summary>
		[Column("co_ordrbal")]
		[Display(Name = "Sales Order Book")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SalesOrderBook { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SalesOrderBook' instead.", true)]
		public virtual decimal _co_ordrbal { get; set; }

		[Column("co_wg2nl")]
		[Display(Name = "Payroll Linked NL")]
		public virtual bool PayrollLinkedNominalLedger { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayrollLinkedNominalLedger' instead.", true)]
		public virtual bool _co_wg2nl { get; set; }

		/// <summary>
		/// The two EC SD flags here and the two delivery-terms flags further down are separate
		/// columns, and all of them start false.
		/// </summary>
		[Column("co_despssd")]
		[Display(Name = "EC Despatch SD's")]
		public virtual bool EcDespatchSds { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EcDespatchSds' instead.", true)]
		public virtual bool _co_despssd { get; set; }

		[Column("co_arrvssd")]
		[Display(Name = "EC Arrivals SD's")]
		public virtual bool EcArrivalsSds { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EcArrivalsSds' instead.", true)]
		public virtual bool _co_arrvssd { get; set; }

		[Column("co_salelst")]
		[Display(Name = "EC Sales Lists")]
		public virtual bool EcSalesLists { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EcSalesLists' instead.", true)]
		public virtual bool _co_salelst { get; set; }

		/// <summary>
		/// The last-date columns are nullable and SetDefaultValues leaves them null, so code that
		/// reads them must handle null.
		/// </summary>
		[Column("co_lastvrn")]
		[Display(Name = "Last VAT Return Date")]
		public virtual DateTime? LastVatReturnDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LastVatReturnDate' instead.", true)]
		public virtual DateTime? _co_lastvrn { get; set; }

		[Column("co_lastesl")]
		[Display(Name = "Last ESL Date")]
		public virtual DateTime? LastEslDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LastEslDate' instead.", true)]
		public virtual DateTime? _co_lastesl { get; set; }

		[Column("co_lastssd")]
		[Display(Name = "Last SD Date")]
		public virtual DateTime? LastSdDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LastSdDate' instead.", true)]
		public virtual DateTime? _co_lastssd { get; set; }

		/// <summary>
		/// The ESL signatory, contact, telephone, branch and fax columns are plain text with no
		/// validation attribute.
		/// </summary>
		[Column("co_eslname")]
		[Display(Name = "ESL Signatory")]
		public virtual string EslSignatory { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EslSignatory' instead.", true)]
		public virtual string _co_eslname { get; set; }

		[Column("co_eslcont")]
		[Display(Name = "ESL Contact")]
		public virtual string EslContact { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EslContact' instead.", true)]
		public virtual string _co_eslcont { get; set; }

		[Column("co_esltel")]
		[Display(Name = "ESL Telephone No.")]
		public virtual string EslTelephoneNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EslTelephoneNumber' instead.", true)]
		public virtual string _co_esltel { get; set; }

		[Column("co_eslbran")]
		[Display(Name = "ESL Branch Id")]
		public virtual string EslBranchId { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EslBranchId' instead.", true)]
		public virtual string _co_eslbran { get; set; }

		[Column("co_eslfax")]
		[Display(Name = "ESL Fax No.")]
		public virtual string EslFaxNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EslFaxNumber' instead.", true)]
		public virtual string _co_eslfax { get; set; }

		[Column("co_ssdplac")]
		[Display(Name = "SD Place of Signing")]
		public virtual string SdPlaceOfSigning { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SdPlaceOfSigning' instead.", true)]
		public virtual string _co_ssdplac { get; set; }

		/// <summary>
		/// LinkStockNominal is the bool column co_st2nl. StockNominalLink further down is the
		/// separate text column co_stnlco.
		/// </summary>
		[Column("co_st2nl")]
		[Display(Name = "Link Stock - Nominal")]
		public virtual bool LinkStockNominal { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LinkStockNominal' instead.", true)]
		public virtual bool _co_st2nl { get; set; }

		[Column("co_jc2wg")]
		[Display(Name = "Costing/Payroll")]
		public virtual bool CostingPayroll { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CostingPayroll' instead.", true)]
		public virtual bool _co_jc2wg { get; set; }

		[Column("co_pir2jc")]
		[Display(Name = "PIR/Costing")]
		public virtual bool PirCosting { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PirCosting' instead.", true)]
		public virtual bool _co_pir2jc { get; set; }

		/// <summary>
		/// The costing link flags co_jc2wg, co_pir2jc, co_sl2jc, co_st2jc and co_po2jc are each a
		/// separate bool column.
		/// </summary>
		[Column("co_sl2jc")]
		[Display(Name = "S/L to Costing")]
		public virtual bool SalesLedgerToCosting { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SalesLedgerToCosting' instead.", true)]
		public virtual bool _co_sl2jc { get; set; }

		[Column("co_st2jc")]
		[Display(Name = "Stock/Costing")]
		public virtual bool StockCosting { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StockCosting' instead.", true)]
		public virtual bool _co_st2jc { get; set; }

		[Column("co_po2jc")]
		[Display(Name = "POP/Costing")]
		public virtual bool PopCosting { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PopCosting' instead.", true)]
		public virtual bool _co_po2jc { get; set; }

		[Column("co_ana")]
		[Display(Name = "Company ANA/EDI Ref.")]
		public virtual string CompanyAnaEdiReference { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CompanyAnaEdiReference' instead.", true)]
		public virtual string _co_ana { get; set; }

		/// <summary>
		/// The four EDI enabling products and the four enabler commands are eight separate columns.
		/// Nothing in this class pairs a product with a command.
		/// </summary>
		[Column("co_ean1")]
		[Display(Name = "EDI Enabling Prod. 1")]
		public virtual string EdiEnablingProd1 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EdiEnablingProd1' instead.", true)]
		public virtual string _co_ean1 { get; set; }

		[Column("co_ean2")]
		[Display(Name = "EDI Enabling Prod. 2")]
		public virtual string EdiEnablingProd2 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EdiEnablingProd2' instead.", true)]
		public virtual string _co_ean2 { get; set; }

		[Column("co_ean3")]
		[Display(Name = "EDI Enabling Prod. 3")]
		public virtual string EdiEnablingProd3 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EdiEnablingProd3' instead.", true)]
		public virtual string _co_ean3 { get; set; }

		[Column("co_ean4")]
		[Display(Name = "EDI Enabling Prod. 4")]
		public virtual string EdiEnablingProd4 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EdiEnablingProd4' instead.", true)]
		public virtual string _co_ean4 { get; set; }

		[Column("co_e1p")]
		[Display(Name = "Enabler 1 Command")]
		public virtual string Enabler1Command { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Enabler1Command' instead.", true)]
		public virtual string _co_e1p { get; set; }

		[Column("co_e2p")]
		[Display(Name = "Enabler 2 Command")]
		public virtual string Enabler2Command { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Enabler2Command' instead.", true)]
		public virtual string _co_e2p { get; set; }

		[Column("co_e3p")]
		[Display(Name = "Enabler 3 Command")]
		public virtual string Enabler3Command { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Enabler3Command' instead.", true)]
		public virtual string _co_e3p { get; set; }

		[Column("co_e4p")]
		[Display(Name = "Enabler 4 Command")]
		public virtual string Enabler4Command { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Enabler4Command' instead.", true)]
		public virtual string _co_e4p { get; set; }

		/// <summary>
		/// Holds a short code that BarCodeValidationEnum and BarCodeValidationDisplayText decode
		/// after trimming. The setter of BarCodeValidationEnum writes only E, N or an empty string.
		/// </summary>
		[Column("co_barc")]
		[Display(Name = "Bar Code Validation")]
		public virtual string BarCodeValidation { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BarCodeValidation' instead.", true)]
		public virtual string _co_barc { get; set; }

		[Column("co_mrn")]
		[Display(Name = "Manufacturers Ref.No")]
		public virtual string ManufacturersReferenceNo { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ManufacturersReferenceNo' instead.", true)]
		public virtual string _co_mrn { get; set; }

		/// <summary>
		/// The Range sits on the property, so validation flags a value such as 10000000000000, one
		/// past the upper bound, but the setter accepts it.
		/// </summary>
		[Column("co_bankbal")]
		[Display(Name = "Bank Balance")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BankBalance { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BankBalance' instead.", true)]
		public virtual decimal _co_bankbal { get; set; }

		[Column("co_cashb")]
		[Display(Name = "Enable Cashbook")]
		public virtual bool EnableCashbook { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EnableCashbook' instead.", true)]
		public virtual bool _co_cashb { get; set; }

		/// <summary>
		/// PayrollToCashbook and EnableCashbook are separate flags, and the class does not tie one
		/// to the other.
		/// </summary>
		[Column("co_wg2cb")]
		[Display(Name = "Payroll To Cashbook")]
		public virtual bool PayrollToCashbook { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayrollToCashbook' instead.", true)]
		public virtual bool _co_wg2cb { get; set; }

		[Column("co_snrf")]
		[Display(Name = "Transmission Ref")]
		public virtual string TransmissionReference { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TransmissionReference' instead.", true)]
		public virtual string _co_snrf { get; set; }

		[Column("co_opertn")]
		[Display(Name = "Operations Path")]
		public virtual string OperationsPath { get; set; }
		[NotMapped]
		[Obsolete("Use property 'OperationsPath' instead.", true)]
		public virtual string _co_opertn { get; set; }

		/// <summary>
		/// The sales, purchase and FA link columns hold text and are separate from the bool
		/// linked-ledger flags.
		/// </summary>
		[Column("co_slnlco")]
		[Display(Name = "Sales - Nominal Link")]
		public virtual string SalesNominalLink { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SalesNominalLink' instead.", true)]
		public virtual string _co_slnlco { get; set; }

		[Column("co_plnlco")]
		[Display(Name = "Purch - Nominal Link")]
		public virtual string PurchNominalLink { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PurchNominalLink' instead.", true)]
		public virtual string _co_plnlco { get; set; }

		/// <summary>
		/// The bool FA link flag. The FA company text is the separate column co_fanlco.
		/// </summary>
		[Column("co_fa2nl")]
		[Display(Name = "FA Linked NL")]
		public virtual bool FaLinkedNominalLedger { get; set; }
		[NotMapped]
		[Obsolete("Use property 'FaLinkedNominalLedger' instead.", true)]
		public virtual bool _co_fa2nl { get; set; }

		[Column("co_fanlco")]
		[Display(Name = "FA - NL Company")]
		public virtual string FaNominalLedgerCompany { get; set; }
		[NotMapped]
		[Obsolete("Use property 'FaNominalLedgerCompany' instead.", true)]
		public virtual string _co_fanlco { get; set; }

		/// <summary>
		/// BomToCosting and BomToSop are independent flags in two columns.
		/// </summary>
		[Column("co_bm2jc")]
		[Display(Name = "BOM to Costing")]
		public virtual bool BomToCosting { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BomToCosting' instead.", true)]
		public virtual bool _co_bm2jc { get; set; }

		[Column("co_bm2sop")]
		[Display(Name = "BOM to SOP")]
		public virtual bool BomToSop { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BomToSop' instead.", true)]
		public virtual bool _co_bm2sop { get; set; }

		/// <summary>
		/// The web site and e-mail columns have no format attribute, so nothing checks their text.
		/// </summary>
		[Column("co_wwwpage")]
		[Display(Name = "Company web Site")]
		public virtual string CompanyWebSite { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CompanyWebSite' instead.", true)]
		public virtual string _co_wwwpage { get; set; }

		[Column("co_email")]
		[Display(Name = "Company E-Mail Address")]
		public virtual string CompanyEmailAddress { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CompanyEmailAddress' instead.", true)]
		public virtual string _co_email { get; set; }

		/// <summary>
		/// The two delivery-terms flags, for despatches and for arrivals, are separate and both
		/// start false.
		/// </summary>
		[Column("co_sddespdel")]
		[Display(Name = "SD Desp Include Delivery Terms")]
		public virtual bool SdDespIncludeDeliveryTerms { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SdDespIncludeDeliveryTerms' instead.", true)]
		public virtual bool _co_sddespdel { get; set; }

		[Column("co_sdarrdel")]
		[Display(Name = "SD Arr Include Delivery Terms")]
		public virtual bool SdArrIncludeDeliveryTerms { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SdArrIncludeDeliveryTerms' instead.", true)]
		public virtual bool _co_sdarrdel { get; set; }

		/// <summary>
		/// UsePurchaseInvoiceRegister (co_usepir) and PirCosting (co_pir2jc) are separate columns.
		/// </summary>
		[Column("co_usepir")]
		[Display(Name = "Use PIR")]
		public virtual bool UsePurchaseInvoiceRegister { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UsePurchaseInvoiceRegister' instead.", true)]
		public virtual bool _co_usepir { get; set; }

		/// <summary>
		/// The allowed range is -99 to 999, checked by validation only.
		/// </summary>
		[Column("co_keepnts")]
		[Display(Name = "Notes Months to Keep")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NotesMonthsToKeep { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NotesMonthsToKeep' instead.", true)]
		public virtual decimal _co_keepnts { get; set; }

		[Column("co_trace")]
		[Display(Name = "Stock Traceability")]
		public virtual bool StockTraceability { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StockTraceability' instead.", true)]
		public virtual bool _co_trace { get; set; }

		[Column("co_whse")]
		[Display(Name = "Stock Warehouses")]
		public virtual bool StockWarehouses { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StockWarehouses' instead.", true)]
		public virtual bool _co_whse { get; set; }

		[Column("co_ecgate")]
		[Display(Name = "Gateway")]
		public virtual bool Gateway { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Gateway' instead.", true)]
		public virtual bool _co_ecgate { get; set; }

		[Column("co_advproj")]
		[Display(Name = "Advance Nominal Project")]
		public virtual bool AdvanceNominalProject { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdvanceNominalProject' instead.", true)]
		public virtual bool _co_advproj { get; set; }

		[Column("co_advjob")]
		[Display(Name = "Advance Nominal Job")]
		public virtual bool AdvanceNominalJob { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdvanceNominalJob' instead.", true)]
		public virtual bool _co_advjob { get; set; }

		/// <summary>
		/// co_backdrop holds the image text. The style number is in co_backdrops, whose name
		/// differs only by the final s.
		/// </summary>
		[Column("co_backdrop")]
		[Display(Name = "Desktop Image")]
		public virtual string DesktopImage { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DesktopImage' instead.", true)]
		public virtual string _co_backdrop { get; set; }

		/// <summary>
		/// Validation allows 0 to 9, but only 0, 1 and 2 map to a style. A value such as 3 passes
		/// validation, reads as Unknown, and displays as empty.
		/// </summary>
		[Column("co_backdrops")]
		[Display(Name = "Desktop Style")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DesktopStyle { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DesktopStyle' instead.", true)]
		public virtual decimal _co_backdrops { get; set; }

		[Column("co_rtupdnl")]
		[Display(Name = "Real Time Update of Nominal")]
		public virtual bool RealTimeUpdateOfNominal { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RealTimeUpdateOfNominal' instead.", true)]
		public virtual bool _co_rtupdnl { get; set; }

		[Column("co_stnlco")]
		[Display(Name = "Stock - Nominal Link")]
		public virtual string StockNominalLink { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StockNominalLink' instead.", true)]
		public virtual string _co_stnlco { get; set; }

		/// <summary>
		/// Nullable. Nothing in this class sets it when balances change.
		/// </summary>
		[Column("co_lcalc")]
		[Display(Name = "Last Calculate Company Balance")]
		public virtual DateTime? LastCalculateCompanyBalance { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LastCalculateCompanyBalance' instead.", true)]
		public virtual DateTime? _co_lcalc { get; set; }

		[Column("co_p11d")]
		[Display(Name = "P11D Required")]
		public virtual bool P11dRequired { get; set; }
		[NotMapped]
		[Obsolete("Use property 'P11dRequired' instead.", true)]
		public virtual bool _co_p11d { get; set; }

		/// <summary>
		/// Server and database names are plain text. Nothing in this class reads them to open a
		/// connection.
		/// </summary>
		[Column("co_servername")]
		[Display(Name = "Server Name")]
		public virtual string ServerName { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ServerName' instead.", true)]
		public virtual string _co_servername { get; set; }

		[Column("co_databasename")]
		[Display(Name = "Database Name")]
		public virtual string DatabaseName { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DatabaseName' instead.", true)]
		public virtual string _co_databasename { get; set; }

		[Column("co_opst2nl")]
		[Display(Name = "Operations II Stock to Nominal")]
		public virtual bool OperationsIiStockToNominal { get; set; }
		[NotMapped]
		[Obsolete("Use property 'OperationsIiStockToNominal' instead.", true)]
		public virtual bool _co_opst2nl { get; set; }

		[Column("co_apop")]
		[Display(Name = "Advanced POP Flag")]
		public virtual bool AdvancedPopFlag { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdvancedPopFlag' instead.", true)]
		public virtual bool _co_apop { get; set; }

		[Column("co_revchrg")]
		[Display(Name = "Reverse Charge Indicator")]
		public virtual bool ReverseChargeIndicator { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ReverseChargeIndicator' instead.", true)]
		public virtual bool _co_revchrg { get; set; }

		[Column("co_spm2cst")]
		[Display(Name = "SPM/Service to Job Costing")]
		public virtual bool SpmServiceToJobCosting { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SpmServiceToJobCosting' instead.", true)]
		public virtual bool _co_spm2cst { get; set; }

		[Column("co_srv2stk")]
		[Display(Name = "Service Management to Stock")]
		public virtual bool ServiceManagementToStock { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ServiceManagementToStock' instead.", true)]
		public virtual bool _co_srv2stk { get; set; }

		[Column("co_srv2sop")]
		[Display(Name = "Service Management to SOP")]
		public virtual bool ServiceManagementToSop { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ServiceManagementToSop' instead.", true)]
		public virtual bool _co_srv2sop { get; set; }

		[Column("co_opanl")]
		[Display(Name = "Open Period Accounting")]
		public virtual bool OpenPeriodAccounting { get; set; }
		[NotMapped]
		[Obsolete("Use property 'OpenPeriodAccounting' instead.", true)]
		public virtual bool _co_opanl { get; set; }

		[Column("co_pl2fa")]
		[Display(Name = "Purchase Ledger To FA")]
		public virtual bool PurchaseLedgerToFa { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PurchaseLedgerToFa' instead.", true)]
		public virtual bool _co_pl2fa { get; set; }

		[Column("co_pop2fa")]
		[Display(Name = "POP To FA")]
		public virtual bool PopToFa { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PopToFa' instead.", true)]
		public virtual bool _co_pop2fa { get; set; }

		/// <summary>
		/// Column co_lstesl2 is separate from co_lastesl, the LastEslDate column. Both are nullable
		/// and start null.
		/// </summary>
		[Column("co_lstesl2")]
		[Display(Name = "Submit date for Services ESL")]
		public virtual DateTime? SubmitDateForServicesEsl { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SubmitDateForServicesEsl' instead.", true)]
		public virtual DateTime? _co_lstesl2 { get; set; }

		[Column("co_stktake")]
		[Display(Name = "Use Stocktake")]
		public virtual bool UseStocktake { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UseStocktake' instead.", true)]
		public virtual bool _co_stktake { get; set; }

		[Column("co_uselc")]
		[Display(Name = "Use Landed Costs")]
		public virtual bool UseLandedCosts { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UseLandedCosts' instead.", true)]
		public virtual bool _co_uselc { get; set; }

		[Column("co_usepwx")]
		[Display(Name = "Use PWX?")]
		public virtual bool UsePwx { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UsePwx' instead.", true)]
		public virtual bool _co_usepwx { get; set; }

		/// <summary>
		/// Stores a one-letter code, or blank for Available. BeingBackedUpEnum and
		/// BeingBackedUpDisplayText decode it after trimming.
		/// </summary>
		[Column("co_inbkp")]
		[Display(Name = "Being Backed Up")]
		public virtual string BeingBackedUp { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BeingBackedUp' instead.", true)]
		public virtual string _co_inbkp { get; set; }

		[Column("co_sepa")]
		[Display(Name = "SEPA")]
		public virtual bool Sepa { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Sepa' instead.", true)]
		public virtual bool _co_sepa { get; set; }

		/// <summary>
		/// Matches six letters, then a letter or a digit from 2 to 9, then a letter other than O or
		/// a digit, then an optional block of three letters or digits. Trailing spaces are
		/// accepted, so padded values still match. Lowercase letters are rejected.
		/// </summary>
		[Column("co_bic")]
		[Display(Name = "BIC")]
		[OperaRegularExpression(@"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]
		public virtual string Bic { get; set; }
		/// <summary>
		/// The twin has no OperaRegularExpression, so the pattern applies only to Bic itself.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Bic' instead.", true)]
		public virtual string _co_bic { get; set; }

		/// <summary>
		/// Matches two uppercase letters, two digits, then 1 to 30 letters or digits, with optional
		/// trailing spaces. Example: two letters, two digits and 18 more characters make a
		/// 22-character value that matches. Only the shape is checked, not a check digit.
		/// </summary>
		[Column("co_iban")]
		[Display(Name = "IBAN")]
		[OperaRegularExpression(@"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]
		public virtual string Iban { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Iban' instead.", true)]
		public virtual string _co_iban { get; set; }

		[Column("co_regno")]
		[Display(Name = "Company Reg. No.")]
		public virtual string CompanyRegNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CompanyRegNumber' instead.", true)]
		public virtual string _co_regno { get; set; }

		/// <summary>
		/// Although the property is nullable, SetDefaultValues gives it a fixed date, so only
		/// bare-constructed records start with null here.
		/// </summary>
		[Column("co_vatbsfr")]
		[Display(Name = "VAT Sett. Disc. From")]
		public virtual DateTime? VatSettlementDiscountFrom { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatSettlementDiscountFrom' instead.", true)]
		public virtual DateTime? _co_vatbsfr { get; set; }

		/// <summary>
		/// Kept as a string. The default from SetDefaultValues carries a leading space.
		/// </summary>
		[Column("sysid")]
		[Display(Name = "System ID")]
		public virtual string SystemId { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SystemId' instead.", true)]
		public virtual string _sysid { get; set; }

		/// <summary>
		/// The MTD flag and MtdEffective are independent columns, and setting one does not set the
		/// other.
		/// </summary>
		[Column("co_mtd")]
		[Display(Name = "Making Tax Digital")]
		public virtual bool MakingTaxDigital { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MakingTaxDigital' instead.", true)]
		public virtual bool _co_mtd { get; set; }

		[Column("co_mtddate")]
		[Display(Name = "MTD Effective")]
		public virtual DateTime? MtdEffective { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MtdEffective' instead.", true)]
		public virtual DateTime? _co_mtddate { get; set; }

		[Column("co_vatcons")]
		[Display(Name = "VAT Consolidation")]
		public virtual string VatConsolidation { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatConsolidation' instead.", true)]
		public virtual string _co_vatcons { get; set; }

		/// <summary>
		/// Stored as text, not a number. It starts as the code 1, and no computed property decodes
		/// it.
		/// </summary>
		[Column("co_vatsch")]
		[Display(Name = "Submission Frequency")]
		public virtual string SubmissionFrequency { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SubmissionFrequency' instead.", true)]
		public virtual string _co_vatsch { get; set; }

		[Column("co_agent")]
		[Display(Name = "Tax Agent")]
		public virtual bool TaxAgent { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TaxAgent' instead.", true)]
		public virtual bool _co_agent { get; set; }

		/// <summary>
		/// The first of three EORI columns, co_eori to co_eori3, each plain text with no pattern.
		/// </summary>
		[Column("co_eori")]
		[Display(Name = "Econom. Op. Reg. Id.")]
		public virtual string EconomOpRegId { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EconomOpRegId' instead.", true)]
		public virtual string _co_eori { get; set; }

		[Column("co_eori2")]
		[Display(Name = "Second EORI")]
		public virtual string SecondEori { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SecondEori' instead.", true)]
		public virtual string _co_eori2 { get; set; }

		[Column("co_eori3")]
		[Display(Name = "Third EORI")]
		public virtual string ThirdEori { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ThirdEori' instead.", true)]
		public virtual string _co_eori3 { get; set; }

		/// <summary>
		/// Starts true in SetDefaultValues, unlike ExtendedSd and the other SD flags.
		/// </summary>
		[Column("co_indessd")]
		[Display(Name = "Include desp. on SD")]
		public virtual bool IncludeDespOnSd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'IncludeDespOnSd' instead.", true)]
		public virtual bool _co_indessd { get; set; }

		[Column("co_extsd")]
		[Display(Name = "Extended SD")]
		public virtual bool ExtendedSd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ExtendedSd' instead.", true)]
		public virtual bool _co_extsd { get; set; }

		[Column("co_ecrules")]
		[Display(Name = "Apply EC VAT rules")]
		public virtual bool ApplyEcVatRules { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ApplyEcVatRules' instead.", true)]
		public virtual bool _co_ecrules { get; set; }

		[Column("co_iossno")]
		[Display(Name = "IOSS/OSS Number")]
		public virtual string IossOssNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'IossOssNumber' instead.", true)]
		public virtual string _co_iossno { get; set; }

		/// <summary>
		/// Stored as a bool, so only two states are possible.
		/// </summary>
		[Column("co_apauto")]
		[Display(Name = "AP Automation Status")]
		public virtual bool ApAutomationStatus { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ApAutomationStatus' instead.", true)]
		public virtual bool _co_apauto { get; set; }

		/// <summary>
		/// OperaRequired for the date type. SetDefaultValues fills it in, but a record made with
		/// the bare constructor must set it before validation.
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// In this class, only SetDefaultValues sets this value. Later edits do not update it here,
		/// and Into never copies it.
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// Stored as a short code. RecordStatusType maps it to RecordStatusTypes.
		/// </summary>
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
				// The enum values are cast to short once so that each comparison is short to
				// short.
				short Active = (short)RecordStatusTypes.Active;
				short Deleted = (short)RecordStatusTypes.Deleted;
				short Transaction = (short)RecordStatusTypes.Transaction;

				// Example: a stored 3 fails the first two tests and returns Transaction. A stored
				// 0 reaches the else branch and returns UnknownType.
				if (RecordStatus == Active)
				{
					return RecordStatusTypes.Active;
				}
				else if (RecordStatus == Deleted)
				{
					return RecordStatusTypes.Deleted;
				}
				else if (RecordStatus == Transaction)
				{
					return RecordStatusTypes.Transaction;
				}
				else
				{
					// Any code outside the three known states reads as UnknownType. The stored
					// short is left unchanged.
					return RecordStatusTypes.UnknownType;
				}
			}
			// Only Active and Deleted can be written. Assigning Transaction or UnknownType leaves
			// RecordStatus unchanged, even though the getter can return Transaction.
			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active:
						// Writing the enum's numeric value keeps the stored code equal to what the
						// getter compares against, so Active and Deleted round-trip.
						RecordStatus = (short)RecordStatusTypes.Active;
						break;

					case RecordStatusTypes.Deleted:
						RecordStatus = (short)RecordStatusTypes.Deleted;
						break;
				}
			}
		}
		#endregion
		#region Column Enumerators

		/// <summary>
		/// One entry per copyable column, used by the copy request. The record id and the timestamp
		/// columns are not listed, so they can never be copied. The entry order carries no meaning
		/// for Into.
		/// </summary>
		public enum Fields
		{
			/// <summary>
			/// Members take implicit values starting at 0 in this order, so inserting a name shifts
			/// the number of every later member. Code that stores these numbers instead of the
			/// names would see them move.
			/// </summary>
			AddressLine1,
			AddressLine2,
			AddressLine3,
			AddressLine4,
			AdvancedPopFlag,
			AdvanceNominalJob,
			AdvanceNominalProject,
			ApAutomationStatus,
			ApplyEcVatRules,
			BankBalance,
			BarCodeValidation,
			BeingBackedUp,
			Bic,
			BomToCosting,
			BomToSop,
			CompanyAnaEdiReference,
			CompanyEmailAddress,
			CompanyId,
			CompanyName,
			CompanyRegNumber,
			CompanyWebSite,
			Contact,
			CostCentres,
			CostingPayroll,
			CreditorsBalance,
			DatabaseName,
			DataPath,
			DebtorsBalance,
			DesktopImage,
			DesktopStyle,
			EcArrivalsSds,
			EcDespatchSds,
			EconomOpRegId,
			EcSalesLists,
			EdiEnablingProd1,
			EdiEnablingProd2,
			EdiEnablingProd3,
			EdiEnablingProd4,
			EnableCashbook,
			Enabler1Command,
			Enabler2Command,
			Enabler3Command,
			Enabler4Command,
			EslBranchId,
			EslContact,
			EslFaxNumber,
			EslSignatory,
			EslTelephoneNumber,
			ExtendedSd,
			FaLinkedNominalLedger,
			FaNominalLedgerCompany,
			FaxNumber,
			Gateway,
			Iban,
			IncludeDespOnSd,
			IossOssNumber,
			LastCalculateCompanyBalance,
			LastEslDate,
			LastSdDate,
			LastVatReturnDate,
			LinkStockNominal,
			MakingTaxDigital,
			ManufacturersReferenceNo,
			MtdEffective,
			MultiCurrency,
			NotesMonthsToKeep,
			OpenPeriodAccounting,
			OperationsIiStockToNominal,
			OperationsPath,
			P11dRequired,
			PayrollLinkedNominalLedger,
			PayrollToCashbook,
			PirCosting,
			PopCosting,
			PopToFa,
			PostCode,
			PurchaseLedgerToFa,
			PurchaseLinkedNominalLedger,
			PurchNominalLink,
			RealTimeUpdateOfNominal,
			RecordStatus,
			ReverseChargeIndicator,
			SalesLedgerToCosting,
			SalesLinkedNominalLedger,
			SalesNominalLink,
			SalesOrderBook,
			SalesVatRegNumber,
			SdArrIncludeDeliveryTerms,
			SdDespIncludeDeliveryTerms,
			SdPlaceOfSigning,
			SecondEori,
			Sepa,
			ServerName,
			ServiceManagementToSop,
			ServiceManagementToStock,
			SpmServiceToJobCosting,
			StockCosting,
			StockNominalLink,
			StockTraceability,
			StockValuation,
			StockWarehouses,
			SubmissionFrequency,
			SubmitDateForServicesEsl,
			SystemId,
			TaxAgent,
			TaxDescription,
			TelephoneNumber,
			ThirdEori,
			TransmissionReference,
			UseLandedCosts,
			UsePurchaseInvoiceRegister,
			UsePwx,
			UseStocktake,
			VatConsolidation,
			/// <summary>
			/// An entry with no line in Into is still accepted by WithFields and ExceptFields, but
			/// it copies nothing.
			/// </summary>
			VatSettlementDiscountFrom
		}

		#endregion
		//@Start-Customisable
		#region Computed Enumerators
        [Computed]
        [NotMapped]
        [Display(Name = "Bar Code Validation")]
        public SystemCompanyControlBarCodeValidationEnums BarCodeValidationEnum
        {
            // Two codes map to two different enum members: an empty or blank string is none, and
            // "N" is None. Both display as "None". Trim makes a padded code such as "E " read as
            // EAN13. A null value throws.
            get
            {


                // A string of only spaces trims to empty and so counts as none.
                if (BarCodeValidation.Trim() == "")
                    return SystemCompanyControlBarCodeValidationEnums.none;
                else if (BarCodeValidation.Trim() == "E")
                    return SystemCompanyControlBarCodeValidationEnums.EAN13;
                else if (BarCodeValidation.Trim() == "N")
                    return SystemCompanyControlBarCodeValidationEnums.None;
                else
                    return SystemCompanyControlBarCodeValidationEnums.Unknown;
            }
            // Writing none stores an empty string and None stores "N", so each round-trips to the
            // same member. Assigning Unknown leaves the stored code unchanged.
            set
            {
                switch (value)
                {
                    // EAN13 writes E with no padding. The getter trims, so a padded E read from
                    // the table gives the same result.
                    case SystemCompanyControlBarCodeValidationEnums.EAN13:
                        BarCodeValidation = "E";
                        break;
                    case SystemCompanyControlBarCodeValidationEnums.None:
                        BarCodeValidation = "N";
                        break;
                    // Writing an empty string gives the same value as the SetDefaultValues
                    // default, although any all-space value also reads back as none.
                    case SystemCompanyControlBarCodeValidationEnums.none:
                        BarCodeValidation = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same trimmed codes as BarCodeValidationEnum. Both "" and "N" show "None", and
        /// any other code shows an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Bar Code Validation")]
        public virtual string BarCodeValidationDisplayText
        {
            // Example: E followed by a space trims to E and shows EAN13. A lowercase e matches
            // nothing and shows empty, because these string comparisons are ordinal and
            // case-sensitive.
            get
            {


                if (BarCodeValidation.Trim() == "")
                    return "None";
                else if (BarCodeValidation.Trim() == "E")
                    return "EAN13";
                else if (BarCodeValidation.Trim() == "N")
                    return "None";
                else
                    return "";
            }
        }

        /// <summary>
        /// Compares the decimal exactly, so 1.5 is Unknown. The spelling Streched matches the enum
        /// member and must stay in step with it.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Desktop Style")]
        public SystemCompanyControlDesktopStyleEnums DesktopStyleEnum
        {
            // DesktopStyle is a non-nullable decimal, so unlike the string decoders this getter
            // cannot throw. A bare record reads 0 and returns Centred.
            get
            {


                // Decimal equality ignores scale, so 0 and 0.00m compare equal.
                if (DesktopStyle == 0.00m)
                    return SystemCompanyControlDesktopStyleEnums.Centred;
                else if (DesktopStyle == 1.00m)
                    return SystemCompanyControlDesktopStyleEnums.Tiled;
                else if (DesktopStyle == 2.00m)
                    return SystemCompanyControlDesktopStyleEnums.Streched;
                else
                    return SystemCompanyControlDesktopStyleEnums.Unknown;
            }
            // Assigning Unknown leaves DesktopStyle unchanged.
            set
            {
                // Each member writes the exact decimal that its getter branch tests, so Centred,
                // Tiled and Streched round-trip.
                switch (value)
                {
                    case SystemCompanyControlDesktopStyleEnums.Streched:
                        DesktopStyle = 2.00m;
                        break;
                    case SystemCompanyControlDesktopStyleEnums.Centred:
                        DesktopStyle = 0.00m;
                        break;
                    case SystemCompanyControlDesktopStyleEnums.Tiled:
                        DesktopStyle = 1.00m;
                        break;
                }
            }
        }

        /// <summary>
        /// The text must match the DesktopStyleEnum mapping. Any value other than 0, 1 or 2 shows
        /// an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Desktop Style")]
        public virtual string DesktopStyleDisplayText
        {
            // The returned words match the enum member names, so this text and
            // DesktopStyleEnum.ToString() agree for the three known styles. They differ for
            // Unknown, which shows empty here.
            get
            {


                if (DesktopStyle == 0.00m)
                    return "Centred";
                else if (DesktopStyle == 1.00m)
                    return "Tiled";
                else if (DesktopStyle == 2.00m)
                    return "Streched";
                else
                    return "";
            }
        }

        /// <summary>
        /// An empty or blank code means Available. The letters B, L, P and W map to the other
        /// states, and anything else is Unknown. A null value throws because of Trim.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Being Backed Up")]
        public SystemCompanyControlBeingBackedUpEnums BeingBackedUpEnum
        {
            // Example: B with spaces around it trims to B and returns Backup. A lowercase b
            // returns Unknown, because string equality here is case-sensitive.
            get
            {


                if (BeingBackedUp.Trim() == "")
                    return SystemCompanyControlBeingBackedUpEnums.Available;
                else if (BeingBackedUp.Trim() == "B")
                    return SystemCompanyControlBeingBackedUpEnums.Backup;
                else if (BeingBackedUp.Trim() == "L")
                    return SystemCompanyControlBeingBackedUpEnums.LinkedCompanyBackup;
                else if (BeingBackedUp.Trim() == "P")
                    return SystemCompanyControlBeingBackedUpEnums.PotentialBackup;
                else if (BeingBackedUp.Trim() == "W")
                    return SystemCompanyControlBeingBackedUpEnums.PWXSubscription;
                else
                    return SystemCompanyControlBeingBackedUpEnums.Unknown;
            }
            // The codes written here must match the getter so that each state round-trips.
            // Assigning Unknown leaves BeingBackedUp unchanged.
            set
            {
                // The cases are in a different order from the getter. The order inside a switch
                // has no effect.
                switch (value)
                {
                    case SystemCompanyControlBeingBackedUpEnums.PWXSubscription:
                        // Each letter written here is one the getter tests after Trim, so the
                        // stored code needs no padding.
                        BeingBackedUp = "W";
                        break;
                    case SystemCompanyControlBeingBackedUpEnums.Available:
                        // Available writes the same empty string that SetDefaultValues uses.
                        BeingBackedUp = "";
                        break;
                    case SystemCompanyControlBeingBackedUpEnums.Backup:
                        BeingBackedUp = "B";
                        break;
                    case SystemCompanyControlBeingBackedUpEnums.LinkedCompanyBackup:
                        BeingBackedUp = "L";
                        break;
                    case SystemCompanyControlBeingBackedUpEnums.PotentialBackup:
                        BeingBackedUp = "P";
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same trimmed codes as BeingBackedUpEnum. An unrecognised code shows an empty
        /// string. The Linked Company Backup text is returned exactly as written, including its
        /// leading space.
        /// </summary>
        [Computed]
        [Display(Name = "Being Backed Up")]
        public virtual string BeingBackedUpDisplayText
        {
            // Example: L returns the Linked Company Backup text. An unrecognised Z returns empty
            // here and Unknown from BeingBackedUpEnum.
            get
            {


                // Trim runs in every test, so a null BeingBackedUp throws at this first
                // comparison.
                if (BeingBackedUp.Trim() == "")
                    return "Available";
                else if (BeingBackedUp.Trim() == "B")
                    return "Backup";
                else if (BeingBackedUp.Trim() == "L")
                    return " Linked Company Backup";
                else if (BeingBackedUp.Trim() == "P")
                    return "Potential Backup";
                else if (BeingBackedUp.Trim() == "W")
                    return "PWX Subscription";
                else
                    return "";
            }
        }

        #endregion
		//@End-Customisable
	}
}
