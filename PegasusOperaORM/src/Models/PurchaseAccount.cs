/*
 * Maps one row of the pname supplier account table to an Entity Framework entity, with a typed
 * property per column, child collections and lookups that fetch single related records on first
 * read. The lookup getters query through ParentContext, which the three-argument constructor sets,
 * and cache each result behind its own fetched flag. PreSave reads those caches and any
 * already-loaded child collections, copying key codes between this record and its related records
 * so both sides agree. Coded columns such as RecordStatus, PayMethod, PoMatching and
 * SdVatAdjustmentMethod get enum and display-text views. The nested copy request copies chosen
 * scalar fields from this record into another account, either one supplied by the caller or one it
 * creates.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// The Table attribute, GetTableName and GetDatabaseTableName each name pname as separate
	/// literals, so a table rename must change all three. Members such as ParentContext, NewId, Now
	/// and ___InsertText used below come from the CoreModelClass base.
	/// </summary>
	[Table("pname")]
	[DebuggerDisplay("PurchaseAccount [PurchaseAccountCode={PurchaseAccountCode}, Name={Name}]")]
	public class PurchaseAccount : CoreModelClass
	{
		public override string GetTableName() { return "pname"; }

		/// <summary>
		/// Declared new static, so it hides the base class's static of the same name instead of
		/// overriding it. Which one runs depends on the type named at the call site, so code must
		/// call PurchaseAccount.GetDatabaseTableName() to get pname.
		/// </summary>
		public new static string GetDatabaseTableName() { return "pname"; }

		#region Constructors

		/// <summary>
		/// Assigns nothing: ParentContext is not set and every property keeps its type default, so
		/// string columns start null rather than empty. The lookup getters throw on such an
		/// instance unless ParentContext is later given a CompanyDatabase.
		/// </summary>
		public PurchaseAccount()
		{
		}

		/// <summary>
		/// The context is stored first so that later reads of the lookup properties can query
		/// through it. SetDefaultValues runs before SetNewRecordId, and since the defaults routine
		/// never touches RecordId, the id from SetNewRecordId stands. With both flags false, the
		/// result differs from the parameterless constructor only by having ParentContext set.
		/// </summary>
		public PurchaseAccount(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues)
			{
				SetDefaultValues();
			}
			
			if (setRecordNewId)
			{
				SetNewRecordId();
			}
		}

		/// <summary>
		/// Sets the initial values of the entity.
		/// </summary>
		public void SetDefaultValues()
		{
			// Every mapped string column is set to empty so none is left null. Decimal, bool and
			// nullable date columns such as Turnover, StopFlag, LastInvoiced and CreationDate are
			// not assigned here, so on a new instance they keep 0, false and null. As a result
			// PoMatching is 0 and PoMatchingEnum reads Unknown, while SdVatAdjustmentMethod is
			// also 0 and SdVatAdjustmentMethodEnum reads CreditNote.
			PurchaseAccountCode = "";
			Name = "";
			AddressLine1 = "";
			AddressLine2 = "";
			AddressLine3 = "";
			AddressLine4 = "";
			PostCode = "";
			TelephoneNumber = "";
			FaxNumber = "";
			Contact = "";
			SecondContact = "";
			SuppTypeCode = "";
			SuppAnalysis = "";
			PayMethod = "";
			SupplyCode = "";
			Approval = "";
			Payee = "";
			BankAccountCode = "";
			BankSortCode = "";
			DeliveryInstruct = "";
			Memo = "";
			CountryCode = "";
			VatRegNumber = "";
			DeliveryTerms = "";
			NatureOfTransaction = "";
			ModeOfTransport = "";
			LedgerAccountCode = "";
			TermsProfileCode = "";
			PurchaseProfileCode = "";
			SendingAnaReference = "";
			ReceiptAnaReference = "";
			VendorsReference = "";
			SupplierLocationCo = "";
			LocationAnaReference = "";
			Key1Field = "";
			Key2Field = "";
			Key3Field = "";
			Key4Field = "";
			BankReference = "";
			SuppliersEmail = "";
			SuppliersWebPage = "";
			BuildingSocietyReferenceBacs = "";
			BuildingSocietyNameBacs = "";
			NominalProjectCode = "";
			NominalDepartmentCode = "";
			BankAccountName = "";
			PurchaseOrderEmail = "";
			Bic = "";
			Iban = "";
			SepaPayeeName = "";
			SdAdjustmentVatCode = "";
			EconomOpRegId = "";
			ExtraField1 = "";
			ExtraField2 = "";
			StreetName = "";
			CityTown = "";
			SepaPostCode = "";
			SepaCountryCode = "";
			// Both audit dates come from the base class's Now at the moment of this call, and
			// RecordStatus 1 is the code RecordStatusType reports as Active, so a defaulted record
			// starts live.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		#endregion

		#region PreSave

		/// <summary>
		/// This function is used for updating virtual foreign key properties and performing 'AND WHERE' style update tasks.
		/// </summary>
		internal override void PreSave(CoreContext context)
		{
			// Only lookups that were fetched or assigned are touched; the flag is set by the
			// getter's query or by the setter, so a navigation that was never read or written
			// costs no query here and leaves its columns alone. This first pair runs from this
			// record outward: the account's code is pushed into the per-account supplier profile
			// and its Code is blanked, which is exactly the pair the getter searches on, so a
			// later read finds the same row.
			if (__FetchedSupplierProfileByAccountCode)
			{
				if (__SupplierProfileByAccountCode != null)
				{
					__SupplierProfileByAccountCode.PurchaseAccountCode = PurchaseAccountCode;
					__SupplierProfileByAccountCode.Code = "";
				}
			}
			// Same outward push for the per-account terms profile: it receives this account's code
			// and an empty TermsProfileCode, matching the getter's filter.
			if (__FetchedSupplierTermsByAccountCode)
			{
				if (__SupplierTermsByAccountCode != null)
				{
					__SupplierTermsByAccountCode.PurchaseAccountCode = PurchaseAccountCode;
					__SupplierTermsByAccountCode.TermsProfileCode = "";
				}
			}
			// The next blocks run the other way: the related record supplies a code and this
			// account stores it. Assigning a different PurchaseLookup therefore rewrites
			// SuppTypeCode here, while assigning null leaves the current SuppTypeCode in place
			// because the null check skips the copy. TypeCode is not consulted, so whatever lookup
			// was assigned supplies its Code.
			if (__FetchedPurchaseLookup)
			{
				if (__PurchaseLookup != null)
				{
					SuppTypeCode = __PurchaseLookup.Code;
				}
			}
			// The shared supplier profile's Code becomes PurchaseProfileCode; the getter finds
			// that profile by a blank account code and this Code, so the two stay in step.
			if (__FetchedSupplierProfileByProfileCode)
			{
				if (__SupplierProfileByProfileCode != null)
				{
					PurchaseProfileCode = __SupplierProfileByProfileCode.Code;
				}
			}
			// Same pattern for terms: TermsProfileCode takes the shared terms profile's code.
			if (__FetchedSupplierTermsByTermCode)
			{
				if (__SupplierTermsByTermCode != null)
				{
					TermsProfileCode = __SupplierTermsByTermCode.TermsProfileCode;
				}
			}
			// Department and project are not mapped navigations, so their codes are the only trace
			// of them on this row; these two blocks are what write an assigned department or
			// project back into NominalDepartmentCode and NominalProjectCode.
			if (__FetchedNominalDepartment)
			{
				if (__NominalDepartment != null)
				{
					NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
				}
			}
			if (__FetchedNominalProject)
			{
				if (__NominalProject != null)
				{
					NominalProjectCode = __NominalProject.NominalProjectCode;
				}
			}
			// PurchaseAccountCode is replaced by the CRM company's PurchaseAccountReference.
			// Because this block sits before the collection loops, the notes, contacts and VAT
			// rows below receive the code as set here; moving it below them would leave the
			// children on the previous code.
			if (__FetchedCRMCompany)
			{
				if (__CRMCompany != null)
				{
					PurchaseAccountCode = __CRMCompany.PurchaseAccountReference;
				}
			}

			// Each collection is rewritten only when Entity Framework reports it already loaded,
			// so this pass does not pull child rows from the database just to update them. The
			// separate null check covers a collection marked loaded while the property itself
			// holds no collection.
			if (context.Entry(this).Collection(p => p.SupplierNotes).IsLoaded)
			{
				if (SupplierNotes != null)
				{
					foreach(var item in SupplierNotes)
					{
						// Notes pass the account code to the base class's ___InsertText together
						// with the note's current AccountCode and the values 0 and 8, rather than
						// overwriting AccountCode outright as the contact and VAT loops do. Ledger
						// is set to P on every note.
						item.AccountCode = ___InsertText(PurchaseAccountCode, item.AccountCode, 0, 8);
						item.Ledger = "P";
					}
				}
			}

			if (context.Entry(this).Collection(p => p.SupplierContacts).IsLoaded)
			{
				if (SupplierContacts != null)
				{
					foreach(var item in SupplierContacts)
					{
						// Contacts take the account code unchanged and are tagged with Ledger P.
						item.AccountCode = PurchaseAccountCode;
						item.Ledger = "P";
					}
				}
			}

			if (context.Entry(this).Collection(p => p.PurchaseAccountsVatDataCollections).IsLoaded)
			{
				if (PurchaseAccountsVatDataCollections != null)
				{
					foreach(var item in PurchaseAccountsVatDataCollections)
					{
						// VAT rows store the code in AccountCode and carry P in Source, as this
						// type has no Ledger field set here.
						item.AccountCode = PurchaseAccountCode;
						item.Source = "P";
					}
				}
			}

		}

		#endregion

		/// <summary>
		/// Replaces any existing RecordId with a fresh value from the base class's NewId; the
		/// constructor calls it when setRecordNewId is true.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// Copy this record into other records via the template pattern.
		/// </summary>
		public PurchaseAccountCopyRecordRequest CopyRecord()
		{
			// Only binds this record as the source; nothing is copied until Into or
			// AsPurchaseAccount runs, so the values copied are those this record holds at that
			// later call.
			return new PurchaseAccountCopyRecordRequest(this);
		}

		/// <summary>
		/// The account code is what the per-account profile, terms and CRM lookups search on and
		/// what PreSave writes into child notes, contacts and VAT rows, so changing it affects how
		/// related rows are matched.
		/// </summary>
		[Column("pn_account")]
		[Display(Name = "Account")]
		[OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string PurchaseAccountCode { get; set; }

		/// <summary>
		/// Every mapped column has a NotMapped twin named after the raw column. Obsolete with its
		/// error flag set to true makes any use of a twin a compile error that points to the
		/// readable property, and NotMapped keeps Entity Framework from expecting a column for it.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
		public virtual string _pn_account { get; set; }

		/// <summary>
		/// Required like the account code; SetDefaultValues starts it empty, so a caller has to
		/// supply a real name.
		/// </summary>
		[Column("pn_name")]
		[Display(Name = "Name")]
		[OperaRequired(ErrorMessage = "Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string Name { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Name' instead.", true)]
		public virtual string _pn_name { get; set; }

		[Column("pn_addr1")]
		[Display(Name = "Address Line 1")]
		public virtual string AddressLine1 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AddressLine1' instead.", true)]
		public virtual string _pn_addr1 { get; set; }

		[Column("pn_addr2")]
		[Display(Name = "Address Line 2")]
		public virtual string AddressLine2 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AddressLine2' instead.", true)]
		public virtual string _pn_addr2 { get; set; }

		[Column("pn_addr3")]
		[Display(Name = "Address Line 3")]
		public virtual string AddressLine3 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AddressLine3' instead.", true)]
		public virtual string _pn_addr3 { get; set; }

		[Column("pn_addr4")]
		[Display(Name = "Address Line 4")]
		public virtual string AddressLine4 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AddressLine4' instead.", true)]
		public virtual string _pn_addr4 { get; set; }

		[Column("pn_pstcode")]
		[Display(Name = "Post Code")]
		public virtual string PostCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PostCode' instead.", true)]
		public virtual string _pn_pstcode { get; set; }

		[Column("pn_teleno")]
		[Display(Name = "Telephone Number")]
		public virtual string TelephoneNumber { get; set; }

		[NotMapped]
		[Obsolete("Use property 'TelephoneNumber' instead.", true)]
		public virtual string _pn_teleno { get; set; }

		[Column("pn_faxno")]
		[Display(Name = "Fax Number")]
		public virtual string FaxNumber { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FaxNumber' instead.", true)]
		public virtual string _pn_faxno { get; set; }

		[Column("pn_contact")]
		[Display(Name = "Contact")]
		public virtual string Contact { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Contact' instead.", true)]
		public virtual string _pn_contact { get; set; }

		[Column("pn_contac2")]
		[Display(Name = "Second Contact")]
		public virtual string SecondContact { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SecondContact' instead.", true)]
		public virtual string _pn_contac2 { get; set; }

		[Column("pn_suptype")]
		[Display(Name = "Supp.Type")]
		public virtual string SuppTypeCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SuppTypeCode' instead.", true)]
		public virtual string _pn_suptype { get; set; }

		[Column("pn_analsys")]
		[Display(Name = "Supp.Analysis")]
		public virtual string SuppAnalysis { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SuppAnalysis' instead.", true)]
		public virtual string _pn_analsys { get; set; }

		/// <summary>
		/// Range is checked on the decimal when validation runs, here from -999999999999 to
		/// 9999999999999, so a value of 10000000000000 fails with the message given. CurrentBalance
		/// and OrderBalance below use the same bounds.
		/// </summary>
		[Column("pn_trnover")]
		[Display(Name = "Turnover")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Turnover { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Turnover' instead.", true)]
		public virtual decimal _pn_trnover { get; set; }

		[Column("pn_lastinv")]
		[Display(Name = "Last Invoiced")]
		public virtual DateTime? LastInvoiced { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LastInvoiced' instead.", true)]
		public virtual DateTime? _pn_lastinv { get; set; }

		[Column("pn_lastpay")]
		[Display(Name = "Last Payment")]
		public virtual DateTime? LastPayment { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LastPayment' instead.", true)]
		public virtual DateTime? _pn_lastpay { get; set; }

		[Column("pn_currbal")]
		[Display(Name = "Current Balance")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CurrentBalance { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CurrentBalance' instead.", true)]
		public virtual decimal _pn_currbal { get; set; }

		/// <summary>
		/// Credit limit accepts -9999999 to 99999999, a narrower span than the balance columns.
		/// </summary>
		[Column("pn_crlim")]
		[Display(Name = "Credit Limit")]
		[Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CreditLimit { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CreditLimit' instead.", true)]
		public virtual decimal _pn_crlim { get; set; }

		[Column("pn_ordrbal")]
		[Display(Name = "Order Balance")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OrderBalance { get; set; }

		[NotMapped]
		[Obsolete("Use property 'OrderBalance' instead.", true)]
		public virtual decimal _pn_ordrbal { get; set; }

		[Column("pn_stop")]
		[Display(Name = "Stop Flag")]
		public virtual bool StopFlag { get; set; }

		[NotMapped]
		[Obsolete("Use property 'StopFlag' instead.", true)]
		public virtual bool _pn_stop { get; set; }

		[Column("pn_order")]
		[Display(Name = "Order")]
		public virtual bool Order { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Order' instead.", true)]
		public virtual bool _pn_order { get; set; }

		[Column("pn_paymeth")]
		[Display(Name = "Pay Method")]
		public virtual string PayMethod { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PayMethod' instead.", true)]
		public virtual string _pn_paymeth { get; set; }

		/// <summary>
		/// NxtPay is limited to -9999 through 99999.
		/// </summary>
		[Column("pn_nextpay")]
		[Display(Name = "Nxt Pay")]
		[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NxtPay { get; set; }

		[NotMapped]
		[Obsolete("Use property 'NxtPay' instead.", true)]
		public virtual decimal _pn_nextpay { get; set; }

		[Column("pn_defsupp")]
		[Display(Name = "Supply Code")]
		public virtual string SupplyCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SupplyCode' instead.", true)]
		public virtual string _pn_defsupp { get; set; }

		[Column("pn_approve")]
		[Display(Name = "Approval")]
		public virtual string Approval { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Approval' instead.", true)]
		public virtual string _pn_approve { get; set; }

		[Column("pn_payee")]
		[Display(Name = "Payee")]
		public virtual string Payee { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Payee' instead.", true)]
		public virtual string _pn_payee { get; set; }

		[Column("pn_bankac")]
		[Display(Name = "Bank Account")]
		public virtual string BankAccountCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BankAccountCode' instead.", true)]
		public virtual string _pn_bankac { get; set; }

		[Column("pn_banksor")]
		[Display(Name = "Bank Sort Code")]
		public virtual string BankSortCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BankSortCode' instead.", true)]
		public virtual string _pn_banksor { get; set; }

		[Column("pn_delinst")]
		[Display(Name = "Delivery Instruct.")]
		public virtual string DeliveryInstruct { get; set; }

		[NotMapped]
		[Obsolete("Use property 'DeliveryInstruct' instead.", true)]
		public virtual string _pn_delinst { get; set; }

		[Column("pn_memo")]
		[Display(Name = "Memo")]
		public virtual string Memo { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _pn_memo { get; set; }

		[Column("pn_ctry")]
		[Display(Name = "Country Code")]
		public virtual string CountryCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CountryCode' instead.", true)]
		public virtual string _pn_ctry { get; set; }

		[Column("pn_nrthire")]
		[Display(Name = "Northern Ireland Ind")]
		public virtual bool NorthernIrelandIndicator { get; set; }

		[NotMapped]
		[Obsolete("Use property 'NorthernIrelandIndicator' instead.", true)]
		public virtual bool _pn_nrthire { get; set; }

		[Column("pn_vrn")]
		[Display(Name = "VAT Reg. Number")]
		public virtual string VatRegNumber { get; set; }

		[NotMapped]
		[Obsolete("Use property 'VatRegNumber' instead.", true)]
		public virtual string _pn_vrn { get; set; }

		[Column("pn_delt")]
		[Display(Name = "Delivery Terms")]
		public virtual string DeliveryTerms { get; set; }

		[NotMapped]
		[Obsolete("Use property 'DeliveryTerms' instead.", true)]
		public virtual string _pn_delt { get; set; }

		[Column("pn_ntrn")]
		[Display(Name = "Nature of Transact.")]
		public virtual string NatureOfTransaction { get; set; }

		[NotMapped]
		[Obsolete("Use property 'NatureOfTransaction' instead.", true)]
		public virtual string _pn_ntrn { get; set; }

		[Column("pn_mtrn")]
		[Display(Name = "Mode of Transport")]
		public virtual string ModeOfTransport { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ModeOfTransport' instead.", true)]
		public virtual string _pn_mtrn { get; set; }

		[Column("pn_branch")]
		[Display(Name = "Inter-Branch Ind.")]
		public virtual bool InterBranchIndicator { get; set; }

		[NotMapped]
		[Obsolete("Use property 'InterBranchIndicator' instead.", true)]
		public virtual bool _pn_branch { get; set; }

		[Column("pn_ledger")]
		[Display(Name = "Ledger Account")]
		public virtual string LedgerAccountCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LedgerAccountCode' instead.", true)]
		public virtual string _pn_ledger { get; set; }

		[Column("pn_tprfl")]
		[Display(Name = "Terms Profile Code")]
		public virtual string TermsProfileCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'TermsProfileCode' instead.", true)]
		public virtual string _pn_tprfl { get; set; }

		[Column("pn_sprfl")]
		[Display(Name = "Supp. Profile Code")]
		public virtual string PurchaseProfileCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PurchaseProfileCode' instead.", true)]
		public virtual string _pn_sprfl { get; set; }

		[Column("pn_model")]
		[Display(Name = "Model Indicator")]
		public virtual bool ModelIndicator { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ModelIndicator' instead.", true)]
		public virtual bool _pn_model { get; set; }

		[Column("pn_lupdate")]
		[Display(Name = "Last Update Date")]
		public virtual DateTime? LastUpdateDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LastUpdateDate' instead.", true)]
		public virtual DateTime? _pn_lupdate { get; set; }

		/// <summary>
		/// Range allows 0 to 9, but PoMatchingEnum and PoMatchingDisplayText name only 1 to 5, so a
		/// stored 0 or 6 passes validation yet reads as Unknown with empty display text.
		/// </summary>
		[Column("pn_pomatch")]
		[Display(Name = "PO Matching")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PoMatching { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PoMatching' instead.", true)]
		public virtual decimal _pn_pomatch { get; set; }

		[Column("pn_noprtpo")]
		[Display(Name = "Not Print PO")]
		public virtual bool NotPrintPo { get; set; }

		[NotMapped]
		[Obsolete("Use property 'NotPrintPo' instead.", true)]
		public virtual bool _pn_noprtpo { get; set; }

		[Column("pn_sana")]
		[Display(Name = "Sending ANA Ref.")]
		public virtual string SendingAnaReference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SendingAnaReference' instead.", true)]
		public virtual string _pn_sana { get; set; }

		[Column("pn_rana")]
		[Display(Name = "Receipt ANA Ref.")]
		public virtual string ReceiptAnaReference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReceiptAnaReference' instead.", true)]
		public virtual string _pn_rana { get; set; }

		[Column("pn_custref")]
		[Display(Name = "Vendors Reference")]
		public virtual string VendorsReference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'VendorsReference' instead.", true)]
		public virtual string _pn_custref { get; set; }

		[Column("pn_supploc")]
		[Display(Name = "Supplier Location Co")]
		public virtual string SupplierLocationCo { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SupplierLocationCo' instead.", true)]
		public virtual string _pn_supploc { get; set; }

		[Column("pn_bana")]
		[Display(Name = "Location ANA Ref.")]
		public virtual string LocationAnaReference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LocationAnaReference' instead.", true)]
		public virtual string _pn_bana { get; set; }

		[Column("pn_key1")]
		[Display(Name = "Key 1 Field")]
		public virtual string Key1Field { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Key1Field' instead.", true)]
		public virtual string _pn_key1 { get; set; }

		[Column("pn_key2")]
		[Display(Name = "Key 2 Field")]
		public virtual string Key2Field { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Key2Field' instead.", true)]
		public virtual string _pn_key2 { get; set; }

		[Column("pn_key3")]
		[Display(Name = "Key 3 Field")]
		public virtual string Key3Field { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Key3Field' instead.", true)]
		public virtual string _pn_key3 { get; set; }

		[Column("pn_key4")]
		[Display(Name = "Key 4 Field")]
		public virtual string Key4Field { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Key4Field' instead.", true)]
		public virtual string _pn_key4 { get; set; }

		[Column("pn_atpycd")]
		[Display(Name = "Bank Reference")]
		public virtual string BankReference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BankReference' instead.", true)]
		public virtual string _pn_atpycd { get; set; }

		[Column("pn_email")]
		[Display(Name = "Suppliers E-Mail")]
		public virtual string SuppliersEmail { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SuppliersEmail' instead.", true)]
		public virtual string _pn_email { get; set; }

		[Column("pn_wwwpage")]
		[Display(Name = "Suppliers web page")]
		public virtual string SuppliersWebPage { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SuppliersWebPage' instead.", true)]
		public virtual string _pn_wwwpage { get; set; }

		[Column("pn_bsref")]
		[Display(Name = "B/S Reference (BACS)")]
		public virtual string BuildingSocietyReferenceBacs { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BuildingSocietyReferenceBacs' instead.", true)]
		public virtual string _pn_bsref { get; set; }

		[Column("pn_bsname")]
		[Display(Name = "B/S Name (BACS)")]
		public virtual string BuildingSocietyNameBacs { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BuildingSocietyNameBacs' instead.", true)]
		public virtual string _pn_bsname { get; set; }

		/// <summary>
		/// Separate from RecordCreationDate: this nullable pn_fcreate column is left null by
		/// SetDefaultValues, while the required datecreated column further down is filled there.
		/// </summary>
		[Column("pn_fcreate")]
		[Display(Name = "Creation Date")]
		public virtual DateTime? CreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _pn_fcreate { get; set; }

		/// <summary>
		/// Plain code on the row; the NominalProject lookup searches by it, and PreSave overwrites
		/// it from that lookup when one was fetched or assigned.
		/// </summary>
		[Column("pn_project")]
		[Display(Name = "Nominal Project")]
		public virtual string NominalProjectCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'NominalProjectCode' instead.", true)]
		public virtual string _pn_project { get; set; }

		/// <summary>
		/// Plain code on the row, used the same way by the NominalDepartment lookup and by PreSave.
		/// </summary>
		[Column("pn_job")]
		[Display(Name = "Nominal Department")]
		public virtual string NominalDepartmentCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
		public virtual string _pn_job { get; set; }

		[Column("pn_emailra")]
		[Display(Name = "E-Mail Remittance Advices")]
		public virtual bool EmailRemittanceAdvices { get; set; }

		[NotMapped]
		[Obsolete("Use property 'EmailRemittanceAdvices' instead.", true)]
		public virtual bool _pn_emailra { get; set; }

		[Column("pn_dormant")]
		[Display(Name = "Dormant")]
		public virtual bool Dormant { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Dormant' instead.", true)]
		public virtual bool _pn_dormant { get; set; }

		[Column("pn_bnknme")]
		[Display(Name = "Bank Account Name")]
		public virtual string BankAccountName { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BankAccountName' instead.", true)]
		public virtual string _pn_bnknme { get; set; }

		[Column("pn_ordmail")]
		[Display(Name = "Purchase Order E-Mail")]
		public virtual string PurchaseOrderEmail { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PurchaseOrderEmail' instead.", true)]
		public virtual string _pn_ordmail { get; set; }

		[Column("pn_emailpo")]
		[Display(Name = "e-mail purchase orders")]
		public virtual bool EmailPurchaseOrders { get; set; }

		[NotMapped]
		[Obsolete("Use property 'EmailPurchaseOrders' instead.", true)]
		public virtual bool _pn_emailpo { get; set; }

		[Column("pn_postop")]
		[Display(Name = "Restrict from POP")]
		public virtual bool RestrictFromPop { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RestrictFromPop' instead.", true)]
		public virtual bool _pn_postop { get; set; }

		/// <summary>
		/// The pattern accepts six uppercase letters, then an uppercase letter or a digit from 2 to
		/// 9, then an uppercase letter other than O or any digit, then an optional group of three
		/// uppercase letters or digits, followed by any number of spaces. So ABCDEF2A and
		/// ABCDEF2AXYZ match, with or without trailing spaces, while lowercase input or seven
		/// characters do not.
		/// </summary>
		[Column("pn_bic")]
		[Display(Name = "BIC")]
		[OperaRegularExpression(@"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]
		public virtual string Bic { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Bic' instead.", true)]
		public virtual string _pn_bic { get; set; }

		/// <summary>
		/// The pattern wants two uppercase letters, two digits, then 1 to 30 letters or digits in
		/// either case, with optional trailing spaces only. Inner spaces are rejected: GB001234
		/// matches, while GB00 1234 fails because a space follows the check digits.
		/// </summary>
		[Column("pn_iban")]
		[Display(Name = "IBAN")]
		[OperaRegularExpression(@"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]
		public virtual string Iban { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Iban' instead.", true)]
		public virtual string _pn_iban { get; set; }

		[Column("pn_sepayee")]
		[Display(Name = "SEPA Payee Name")]
		public virtual string SepaPayeeName { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SepaPayeeName' instead.", true)]
		public virtual string _pn_sepayee { get; set; }

		[Column("pn_sepa")]
		[Display(Name = "SEPA Payments")]
		public virtual bool SepaPayments { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SepaPayments' instead.", true)]
		public virtual bool _pn_sepa { get; set; }

		/// <summary>
		/// Range allows 0 to 9, but only 0 and 1 have enum and display meanings below.
		/// </summary>
		[Column("pn_adjsvmt")]
		[Display(Name = "SD VAT Adj. Method")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SdVatAdjustmentMethod { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SdVatAdjustmentMethod' instead.", true)]
		public virtual decimal _pn_adjsvmt { get; set; }

		[Column("pn_adjsvcd")]
		[Display(Name = "SD Adj. VAT Code")]
		public virtual string SdAdjustmentVatCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SdAdjustmentVatCode' instead.", true)]
		public virtual string _pn_adjsvcd { get; set; }

		[Column("pn_eori")]
		[Display(Name = "Econom. Op. Reg. Id.")]
		public virtual string EconomOpRegId { get; set; }

		[NotMapped]
		[Obsolete("Use property 'EconomOpRegId' instead.", true)]
		public virtual string _pn_eori { get; set; }

		[Column("pn_extra1")]
		[Display(Name = "Extra field 1")]
		public virtual string ExtraField1 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ExtraField1' instead.", true)]
		public virtual string _pn_extra1 { get; set; }

		[Column("pn_extra2")]
		[Display(Name = "Extra field 2")]
		public virtual string ExtraField2 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ExtraField2' instead.", true)]
		public virtual string _pn_extra2 { get; set; }

		[Column("pn_domvat")]
		[Display(Name = "Treat as domestic VAT")]
		public virtual bool TreatAsDomesticVat { get; set; }

		[NotMapped]
		[Obsolete("Use property 'TreatAsDomesticVat' instead.", true)]
		public virtual bool _pn_domvat { get; set; }

		[Column("pn_frnvat")]
		[Display(Name = "Treat as foreign VAT")]
		public virtual bool TreatAsForeignVat { get; set; }

		[NotMapped]
		[Obsolete("Use property 'TreatAsForeignVat' instead.", true)]
		public virtual bool _pn_frnvat { get; set; }

		[Column("pn_sepstnm")]
		[Display(Name = "Street Name")]
		public virtual string StreetName { get; set; }

		[NotMapped]
		[Obsolete("Use property 'StreetName' instead.", true)]
		public virtual string _pn_sepstnm { get; set; }

		[Column("pn_septown")]
		[Display(Name = "City/Town")]
		public virtual string CityTown { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CityTown' instead.", true)]
		public virtual string _pn_septown { get; set; }

		[Column("pn_seppstc")]
		[Display(Name = "SEPA Post Code")]
		public virtual string SepaPostCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SepaPostCode' instead.", true)]
		public virtual string _pn_seppstc { get; set; }

		[Column("pn_sepctry")]
		[Display(Name = "SEPA Country Code")]
		public virtual string SepaCountryCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SepaCountryCode' instead.", true)]
		public virtual string _pn_sepctry { get; set; }

		[Column("pn_apauto")]
		[Display(Name = "AP Automation")]
		public virtual bool ApAutomation { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ApAutomation' instead.", true)]
		public virtual bool _pn_apauto { get; set; }

		/// <summary>
		/// The three audit columns datecreated, datemodified and state are required and
		/// non-nullable, unlike the nullable pn_ dates; SetDefaultValues fills all three.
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
		/// Int16 code read by RecordStatusType: 1 active, 2 deleted, 3 transaction.
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual Int16 RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual Int16 _state { get; set; }

		/// <summary>
		/// Entity Framework child collections. Apart from SupplierNotes, SupplierContacts and
		/// PurchaseAccountsVatDataCollections, which PreSave rewrites when loaded, no code in this
		/// class changes them.
		/// </summary>
		[Display(Name = "Collection of Histories")]
		public virtual ICollection<PurchaseHistory> PurchaseHistories { get; set; }

		[Display(Name = "Collection of Allocations")]
		public virtual ICollection<PurchaseAllocation> PurchaseAllocations { get; set; }

		[Display(Name = "Collection of AnalysisSet")]
		public virtual ICollection<PurchaseAnalysis> PurchaseAnalysisSet { get; set; }

		[Display(Name = "Collection of Rectfd Allocations")]
		public virtual ICollection<PurchaseRectfdAllocation> RectfdAllocations { get; set; }

		[Display(Name = "Collection of Creditors Histories")]
		public virtual ICollection<PurchaseCreditorsHistory> PurchaseCreditorsHistories { get; set; }

		[Display(Name = "Collection of Transactions")]
		public virtual ICollection<PurchaseTransaction> PurchaseTransactions { get; set; }

		[Display(Name = "Supplier Notes")]
		public virtual ICollection<SystemNote> SupplierNotes { get; set; }

		/// <summary>
		/// Mapped integer column paired with the SupplierProfileByAccountCode lookup. The getter
		/// queries only while this is null, so when it holds a value the getter returns just what
		/// was cached or assigned, null if nothing was.
		/// </summary>
		[Column("_fk_company_pname_pprfls_supplierprofilebyaccountcode_id")]
		[Display(Name = "Foreign key field for pname to pprfls - PurchaseAccountsPl to PurchaseSupplierProfiles")]
		public virtual int? _VirtualForeignKeyForfkcompanypnamepprflssupplierprofilebyaccountcodeid { get; set; }

		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanypnamepprflssupplierprofilebyaccountcodeid' instead.", true)]
		public virtual int? __fk_company_pname_pprfls_supplierprofilebyaccountcode_id { get; set; }

		/// <summary>
		/// If not yet fetched, with the key column null and nothing cached, the getter casts
		/// ParentContext to CompanyDatabase, throws a plain Exception when that fails, and
		/// otherwise runs one query for the first profile with this account code and an empty Code.
		/// The result, null when none matches, is cached and the flag set, so later reads skip the
		/// query even if PurchaseAccountCode changes afterwards. The setter sets the flag as well,
		/// so an assigned null is kept, not re-queried.
		/// </summary>
		[Display(Name = "Supplier Profile")]
		public virtual PurchaseSupplierProfile SupplierProfileByAccountCode
		{
			get
			{
				if (!__FetchedSupplierProfileByAccountCode && _VirtualForeignKeyForfkcompanypnamepprflssupplierprofilebyaccountcodeid == null && __SupplierProfileByAccountCode == null)
				{
					var parent_context = ParentContext as CompanyDatabase;

					if (parent_context == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					// No ordering is applied, so when several profiles share this account code and
					// a blank Code, which one is returned is not fixed by this code.
					__SupplierProfileByAccountCode = parent_context.PurchaseSupplierProfiles.FirstOrDefault(p => p.PurchaseAccountCode == PurchaseAccountCode && p.Code == "");

					__FetchedSupplierProfileByAccountCode = true;
				}

				return __SupplierProfileByAccountCode;
			}
			set
			{
				__FetchedSupplierProfileByAccountCode = true;
				__SupplierProfileByAccountCode = value;
			}
		}

		/// <summary>
		/// Key column for the per-account terms lookup, with the same rule that a non-null value
		/// suppresses the query.
		/// </summary>
		[Column("_fk_company_pname_pterms_suppliertermsbyaccountcode_id")]
		[Display(Name = "Foreign key field for pname to pterms - PurchaseAccountsPl to PurchaseTermsProfilesPls")]
		public virtual int? _VirtualForeignKeyForfkcompanypnameptermssuppliertermsbyaccountcodeid { get; set; }

		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanypnameptermssuppliertermsbyaccountcodeid' instead.", true)]
		public virtual int? __fk_company_pname_pterms_suppliertermsbyaccountcode_id { get; set; }

		/// <summary>
		/// Works like SupplierProfileByAccountCode, searching PurchaseTermsProfiles for this
		/// account code together with an empty TermsProfileCode.
		/// </summary>
		[Display(Name = "Supplier Terms")]
		public virtual PurchaseTermsProfile SupplierTermsByAccountCode
		{
			get
			{
				if (!__FetchedSupplierTermsByAccountCode && _VirtualForeignKeyForfkcompanypnameptermssuppliertermsbyaccountcodeid == null && __SupplierTermsByAccountCode == null)
				{
					var parent_context = ParentContext as CompanyDatabase;

					if (parent_context == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					__SupplierTermsByAccountCode = parent_context.PurchaseTermsProfiles.FirstOrDefault(p => p.PurchaseAccountCode == PurchaseAccountCode && p.TermsProfileCode == "");

					__FetchedSupplierTermsByAccountCode = true;
				}

				return __SupplierTermsByAccountCode;
			}
			set
			{
				__FetchedSupplierTermsByAccountCode = true;
				__SupplierTermsByAccountCode = value;
			}
		}

		/// <summary>
		/// Contacts and the VAT rows below are the two other collections PreSave stamps with this
		/// account's code when loaded.
		/// </summary>
		[Display(Name = "Collection of Purchase Contacts")]
		public virtual ICollection<SystemContact> SupplierContacts { get; set; }

		[Display(Name = "Collection of Purchase Accounts VAT Data Collections")]
		public virtual ICollection<SystemVatTransaction> PurchaseAccountsVatDataCollections { get; set; }

		[Display(Name = "Collection of R.T.V. Headers")]
		public virtual ICollection<StockRTVHeader> StockRTVHeaders { get; set; }

		[Display(Name = "Collection of R.T.V. Lines")]
		public virtual ICollection<StockRTVLine> StockRTVLines { get; set; }

		[Display(Name = "Collection of Model Order Headers")]
		public virtual ICollection<POPModelOrderHeader> POPModelOrderHeaders { get; set; }

		[Display(Name = "Collection of Model Order Lines")]
		public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }

		[Display(Name = "Collection of Requisition Lines")]
		public virtual ICollection<POPRequisitionLine> POPRequisitionLines { get; set; }

		[Display(Name = "Collection of Supplier Products")]
		public virtual ICollection<POPSupplierProduct> POPSupplierProducts { get; set; }

		[Display(Name = "Collection of Assets")]
		public virtual ICollection<FixedAssetsAsset> FixedAssetsAssets { get; set; }

		[Display(Name = "Collection of Work in Progress")]
		public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

		[Display(Name = "Collection of G.R.N. Lines")]
		public virtual ICollection<StockGRNLine> StockGRNLines { get; set; }

		[Display(Name = "Collection of Stock Per Warehouses")]
		public virtual ICollection<StockPerWarehouse> StockPerWarehouses { get; set; }

		[Display(Name = "Collection of Order Lines")]
		public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }

		[Display(Name = "Collection of Original Supplier Order Lines")]
		public virtual ICollection<POPOrderLine> POPOrderLinesOriginalSupplier { get; set; }

		[Display(Name = "Collection of PIR Headers")]
		public virtual ICollection<PurchasePirHeader> PurchasePirHeaders { get; set; }

		/// <summary>
		/// Unlike the hand-written lookups, these two are ordinary navigation properties; PreSave
		/// copies nothing from them, so CountryCode and SupplyCode change only when set directly.
		/// </summary>
		[Display(Name = "Country")]
		public virtual ECVATCountry ECVATCountry { get; set; }

		[Display(Name = "Supply Code")]
		public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }

		/// <summary>
		/// Key column for the PurchaseLookup below; a non-null value stops the getter from
		/// querying.
		/// </summary>
		[Column("_fk_company_pname_plook_purchaselookup_id")]
		[Display(Name = "Foreign key field for plook to pname - PurchaseLookup to PurchaseAccountsPls")]
		public virtual int? _VirtualForeignKeyForfkcompanypnameplookpurchaselookupid { get; set; }

		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanypnameplookpurchaselookupid' instead.", true)]
		public virtual int? __fk_company_pname_plook_purchaselookup_id { get; set; }

		/// <summary>
		/// Finds the lookup whose Code equals SuppTypeCode and whose TypeCode is S, under the same
		/// fetch-once rules as SupplierProfileByAccountCode. PreSave copies the chosen lookup's
		/// Code back into SuppTypeCode.
		/// </summary>
		[Display(Name = "Lookup")]
		public virtual PurchaseLookup PurchaseLookup
		{
			get
			{
				if (!__FetchedPurchaseLookup && _VirtualForeignKeyForfkcompanypnameplookpurchaselookupid == null && __PurchaseLookup == null)
				{
					var parent_context = ParentContext as CompanyDatabase;

					if (parent_context == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					__PurchaseLookup = parent_context.PurchaseLookups.FirstOrDefault(p => p.Code == SuppTypeCode && p.TypeCode == "S");

					__FetchedPurchaseLookup = true;
				}

				return __PurchaseLookup;
			}
			set
			{
				__FetchedPurchaseLookup = true;
				__PurchaseLookup = value;
			}
		}

		[Column("_fk_company_pname_pprfls_supplierprofilebyprofilecode_id")]
		[Display(Name = "Foreign key field for pprfls to pname - PurchaseSupplierProfile to PurchaseAccountsPls")]
		public virtual int? _VirtualForeignKeyForfkcompanypnamepprflssupplierprofilebyprofilecodeid { get; set; }

		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanypnamepprflssupplierprofilebyprofilecodeid' instead.", true)]
		public virtual int? __fk_company_pname_pprfls_supplierprofilebyprofilecode_id { get; set; }

		/// <summary>
		/// Finds the shared profile: one with a blank PurchaseAccountCode whose Code equals
		/// PurchaseProfileCode. The same table holds the per-account profile reached through
		/// SupplierProfileByAccountCode; the two are told apart only by which of the two fields is
		/// blank.
		/// </summary>
		[Display(Name = "Supplier Profile")]
		public virtual PurchaseSupplierProfile SupplierProfileByProfileCode
		{
			get
			{
				if (!__FetchedSupplierProfileByProfileCode && _VirtualForeignKeyForfkcompanypnamepprflssupplierprofilebyprofilecodeid == null && __SupplierProfileByProfileCode == null)
				{
					var parent_context = ParentContext as CompanyDatabase;

					if (parent_context == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					__SupplierProfileByProfileCode = parent_context.PurchaseSupplierProfiles.FirstOrDefault(p => p.PurchaseAccountCode == "" && p.Code == PurchaseProfileCode);

					__FetchedSupplierProfileByProfileCode = true;
				}

				return __SupplierProfileByProfileCode;
			}
			set
			{
				__FetchedSupplierProfileByProfileCode = true;
				__SupplierProfileByProfileCode = value;
			}
		}

		[Column("_fk_company_pname_pterms_suppliertermsbytermcode_id")]
		[Display(Name = "Foreign key field for pterms to pname - PurchaseTermsProfilesPl to PurchaseAccountsPls")]
		public virtual int? _VirtualForeignKeyForfkcompanypnameptermssuppliertermsbytermcodeid { get; set; }

		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanypnameptermssuppliertermsbytermcodeid' instead.", true)]
		public virtual int? __fk_company_pname_pterms_suppliertermsbytermcode_id { get; set; }

		/// <summary>
		/// Finds the shared terms profile: blank PurchaseAccountCode and TermsProfileCode equal to
		/// this account's TermsProfileCode, the reverse of SupplierTermsByAccountCode's search.
		/// </summary>
		[Display(Name = "Supplier Term")]
		public virtual PurchaseTermsProfile SupplierTermsByTermCode
		{
			get
			{
				if (!__FetchedSupplierTermsByTermCode && _VirtualForeignKeyForfkcompanypnameptermssuppliertermsbytermcodeid == null && __SupplierTermsByTermCode == null)
				{
					var parent_context = ParentContext as CompanyDatabase;

					if (parent_context == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					__SupplierTermsByTermCode = parent_context.PurchaseTermsProfiles.FirstOrDefault(p => p.PurchaseAccountCode == "" && p.TermsProfileCode == TermsProfileCode);

					__FetchedSupplierTermsByTermCode = true;
				}

				return __SupplierTermsByTermCode;
			}
			set
			{
				__FetchedSupplierTermsByTermCode = true;
				__SupplierTermsByTermCode = value;
			}
		}

		/// <summary>
		/// Not mapped and without a key column. The getter returns the cache without querying or
		/// throwing when ParentContext is null or its PurchaseToNominalCompany is null; otherwise,
		/// on first read, it searches that context's NominalDepartments by NominalDepartmentCode. A
		/// query that finds nothing still sets the flag, so it is not retried.
		/// </summary>
		[NotMapped]
		[Display(Name = "Nominal Department")]
		public virtual NominalDepartment NominalDepartment
		{
			get
			{
				if (!__FetchedNominalDepartment && ParentContext != null && ( (CompanyDatabase)ParentContext ).PurchaseToNominalCompany != null && __NominalDepartment == null)
				{
					var parent_context = ParentContext as CompanyDatabase;

					if (parent_context == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					// The query runs against the context held in PurchaseToNominalCompany, not
					// against the CompanyDatabase that holds this record.
					__NominalDepartment = parent_context.PurchaseToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == NominalDepartmentCode);

					__FetchedNominalDepartment = true;
				}

				return __NominalDepartment;
			}
			set
			{
				// Assigning this property changes no mapped column, so an Unchanged entry is moved
				// to Modified to make the context treat the record as changed; entries already
				// Added, Modified or Deleted are left as they are.
				if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
				{
					ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;
				}
				__FetchedNominalDepartment = true;
				__NominalDepartment = value;
			}
		}

		/// <summary>
		/// Same rules as NominalDepartment, including the Modified flag in the setter, but searches
		/// NominalProjects by NominalProjectCode.
		/// </summary>
		[NotMapped]
		[Display(Name = "Nominal Project")]
		public virtual NominalProject NominalProject
		{
			get
			{
				if (!__FetchedNominalProject && ParentContext != null && ( (CompanyDatabase)ParentContext ).PurchaseToNominalCompany != null && __NominalProject == null)
				{
					var parent_context = ParentContext as CompanyDatabase;

					if (parent_context == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					__NominalProject = parent_context.PurchaseToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == NominalProjectCode);

					__FetchedNominalProject = true;
				}

				return __NominalProject;
			}
			set
			{
				if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
				{
					ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;
				}
				__FetchedNominalProject = true;
				__NominalProject = value;
			}
		}

		[Column("_fk_company_pname_dmcomp_crmcompany_compid")]
		[Display(Name = "Foreign key field for dmcomp to pname - CRMCompany to PurchaseAccounts")]
		public virtual int? _VirtualForeignKeyForfkcompanypnamedmcompcrmcompanycompid { get; set; }

		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanypnamedmcompcrmcompanycompid' instead.", true)]
		public virtual int? __fk_company_pname_dmcomp_crmcompany_compid { get; set; }

		/// <summary>
		/// Finds the CRM company whose PurchaseAccountReference equals this account code. PreSave
		/// copies that reference back into PurchaseAccountCode, so assigning a different CRM
		/// company changes this account's code when PreSave runs.
		/// </summary>
		[Display(Name = "Company Detail")]
		public virtual CRMCompany CRMCompany
		{
			get
			{
				if (!__FetchedCRMCompany && _VirtualForeignKeyForfkcompanypnamedmcompcrmcompanycompid == null && __CRMCompany == null)
				{
					var parent_context = ParentContext as CompanyDatabase;

					if (parent_context == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					__CRMCompany = parent_context.CRMCompanies.FirstOrDefault(p => p.PurchaseAccountReference == PurchaseAccountCode);

					__FetchedCRMCompany = true;
				}

				return __CRMCompany;
			}
			set
			{
				__FetchedCRMCompany = true;
				__CRMCompany = value;
			}
		}

		/// <summary>
		/// Each lookup has a cache field and a fetched flag. The flag, not a null cache, marks a
		/// finished lookup, so a query that found nothing is remembered as null and not run again,
		/// and PreSave reads only lookups whose flag is set.
		/// </summary>
		private PurchaseSupplierProfile __SupplierProfileByAccountCode = null;
		private bool __FetchedSupplierProfileByAccountCode = false;
		private PurchaseTermsProfile __SupplierTermsByAccountCode = null;
		private bool __FetchedSupplierTermsByAccountCode = false;
		private PurchaseLookup __PurchaseLookup = null;
		private bool __FetchedPurchaseLookup = false;
		private PurchaseSupplierProfile __SupplierProfileByProfileCode = null;
		private bool __FetchedSupplierProfileByProfileCode = false;
		private PurchaseTermsProfile __SupplierTermsByTermCode = null;
		private bool __FetchedSupplierTermsByTermCode = false;
		private NominalDepartment __NominalDepartment = null;
		private bool __FetchedNominalDepartment = false;
		private NominalProject __NominalProject = null;
		private bool __FetchedNominalProject = false;
		private CRMCompany __CRMCompany = null;
		private bool __FetchedCRMCompany = false;
		#region User defined code

		/// <summary>
		/// Reads 1 as Active, 2 as Deleted, 3 as Transaction and any other value, such as 0, as
		/// UnknownType. The setter handles only Active and Deleted, so with RecordStatus at 2,
		/// assigning Transaction leaves it at 2 and the property still reads Deleted.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				Int16 ACTIVE = 1;
				Int16 DELETED = 2;
				Int16 TRANSACTION = 3;

				return ( RecordStatus == ACTIVE ? RecordStatusTypes.Active :
							RecordStatus == DELETED ? RecordStatusTypes.Deleted :
							RecordStatus == TRANSACTION ? RecordStatusTypes.Transaction :
							RecordStatusTypes.UnknownType);
			}
			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active: RecordStatus = 1 ; break;
					case RecordStatusTypes.Deleted: RecordStatus = 2 ; break;
				}
			}
		}

		/// <summary>
		/// B, C and H map to BACS, Cheque and Other. The comparison is exact and case-sensitive, so
		/// b or a space-padded B reads as Unknown. Assigning Unknown leaves PayMethod untouched
		/// because no case handles it.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "Pay Method")]
		public PurchaseAccountsPlPayMethodEnums PayMethodEnum
		{
			get
			{
				return ( PayMethod ==  "B"  ? PurchaseAccountsPlPayMethodEnums.BACS :
				         PayMethod  ==  "C"  ? PurchaseAccountsPlPayMethodEnums.Cheque :
				         PayMethod  ==  "H"  ? PurchaseAccountsPlPayMethodEnums.Other :
				         PurchaseAccountsPlPayMethodEnums.Unknown );
			}
			set
			{
				switch(value)
				{
					case PurchaseAccountsPlPayMethodEnums.Cheque : PayMethod = "C"; break;
					case PurchaseAccountsPlPayMethodEnums.BACS : PayMethod = "B"; break;
					case PurchaseAccountsPlPayMethodEnums.Other : PayMethod = "H"; break;
				}
			}
		}

		/// <summary>
		/// Same three codes as PayMethodEnum; anything else, including the empty default, shows as
		/// an empty string rather than a word such as Unknown.
		/// </summary>
		[Computed]
		[Display(Name = "Pay Method")]
		public virtual string PayMethodDisplayText
		{
			get
			{
				return ( PayMethod ==  "B"  ? "BACS" :
				         PayMethod  ==  "C"  ? "Cheque" :
				         PayMethod  ==  "H"  ? "Other" : "" );
			}
		}

		/// <summary>
		/// PoMatching is a decimal, so the integer literals compare by value: 2.0 and 2 both read
		/// AtLeast1LinePartMatched, while 2.5 or 0 falls through to Unknown. The setter writes 1 to
		/// 5 for the named members and ignores Unknown.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "PO Matching")]
		public PurchaseAccountsPlPoMatchingEnums PoMatchingEnum
		{
			get
			{
				return ( PoMatching ==  1  ? PurchaseAccountsPlPoMatchingEnums.NoCheck :
				         PoMatching  ==  2  ? PurchaseAccountsPlPoMatchingEnums.AtLeast1LinePartMatched :
				         PoMatching  ==  3  ? PurchaseAccountsPlPoMatchingEnums.AtLeast1LineFullyMatched :
				         PoMatching  ==  4  ? PurchaseAccountsPlPoMatchingEnums.AllLinesAtLeastPartMatched :
				         PoMatching  ==  5  ? PurchaseAccountsPlPoMatchingEnums.FullyMatched :
				         PurchaseAccountsPlPoMatchingEnums.Unknown );
			}
			set
			{
				switch(value)
				{
					case PurchaseAccountsPlPoMatchingEnums.NoCheck : PoMatching = 1; break;
					case PurchaseAccountsPlPoMatchingEnums.AtLeast1LinePartMatched : PoMatching = 2; break;
					case PurchaseAccountsPlPoMatchingEnums.AtLeast1LineFullyMatched : PoMatching = 3; break;
					case PurchaseAccountsPlPoMatchingEnums.AllLinesAtLeastPartMatched : PoMatching = 4; break;
					case PurchaseAccountsPlPoMatchingEnums.FullyMatched : PoMatching = 5; break;
				}
			}
		}

		/// <summary>
		/// Text follows the same 1 to 5 codes and is empty for every other value.
		/// </summary>
		[Computed]
		[Display(Name = "PO Matching")]
		public virtual string PoMatchingDisplayText
		{
			get
			{
				return ( PoMatching ==  1  ? "No Check" :
				         PoMatching  ==  2  ? "At least 1 line part matched." :
				         PoMatching  ==  3  ? "At least 1 line fully matched." :
				         PoMatching  ==  4  ? "All lines at least part matched." :
				         PoMatching  ==  5  ? "Fully Matched" : "" );
			}
		}

		/// <summary>
		/// 0 reads CreditNote and 1 reads VATAdjustment. A new record whose method was never set
		/// holds 0 and so reads CreditNote, not Unknown; values 2 to 9, which Range allows, read
		/// Unknown, and assigning Unknown changes nothing.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "SD VAT Adj. Method")]
		public PurchaseAccountsPlSdVatAdjustmentMethodEnums SdVatAdjustmentMethodEnum
		{
			get
			{
				return ( SdVatAdjustmentMethod ==  0.0M  ? PurchaseAccountsPlSdVatAdjustmentMethodEnums.CreditNote :
				         SdVatAdjustmentMethod  ==  1.0M  ? PurchaseAccountsPlSdVatAdjustmentMethodEnums.VATAdjustment :
				         PurchaseAccountsPlSdVatAdjustmentMethodEnums.Unknown );
			}
			set
			{
				switch(value)
				{
					case PurchaseAccountsPlSdVatAdjustmentMethodEnums.VATAdjustment : SdVatAdjustmentMethod = 1.0M; break;
					case PurchaseAccountsPlSdVatAdjustmentMethodEnums.CreditNote : SdVatAdjustmentMethod = 0.0M; break;
				}
			}
		}

		/// <summary>
		/// Empty text for any value other than 0 or 1.
		/// </summary>
		[Computed]
		[Display(Name = "SD VAT Adj. Method")]
		public virtual string SdVatAdjustmentMethodDisplayText
		{
			get
			{
				return ( SdVatAdjustmentMethod ==  0.0M  ? "Credit Note" :
				         SdVatAdjustmentMethod  ==  1.0M  ? "VAT Adjustment" : "" );
			}
		}
		#endregion

		#region Builder Class

		/// <summary>
		/// Holds the source record and two field lists. Into copies a field when it is not excluded
		/// and the include list is either empty or names it, so a field in both lists is skipped.
		/// Only the scalar columns listed in Fields can be copied; RecordId, RecordCreationDate,
		/// RecordLastModifiedDate, the _VirtualForeignKey columns and all navigations are not.
		/// </summary>
		public class PurchaseAccountCopyRecordRequest
		{
			private PurchaseAccount ParentEntity { get; set; }

			private PurchaseAccount TemplateSalesAccount { get; set; }

			/// <summary>
			/// Both lists start empty; an empty include list makes every field eligible, and an
			/// empty exclude list withholds none.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();

			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public PurchaseAccountCopyRecordRequest(PurchaseAccount entity)
			{
				this.ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier include list instead of adding to it: WithFields(Name) then
			/// WithFields(Memo) copies only Memo. The required first argument means this call never
			/// leaves the list empty, which would mean all fields; duplicates are harmless since
			/// Into only tests membership.
			/// </summary>
			public PurchaseAccountCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Replaces the exclude list in the same way, so a second call keeps only its own
			/// fields.
			/// </summary>
			public PurchaseAccountCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Overwrites each selected property of the given target with the source's value;
			/// unselected properties keep what the target held. Nothing is saved or attached to a
			/// context here.
			/// </summary>
			public void Into(PurchaseAccount template)
			{
				if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1)))
				{
					template.AddressLine1 = ParentEntity.AddressLine1;
				}

				if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2)))
				{
					template.AddressLine2 = ParentEntity.AddressLine2;
				}

				if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3)))
				{
					template.AddressLine3 = ParentEntity.AddressLine3;
				}

				if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4)))
				{
					template.AddressLine4 = ParentEntity.AddressLine4;
				}

				if (!ExcludedFields.Contains(Fields.ApAutomation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApAutomation)))
				{
					template.ApAutomation = ParentEntity.ApAutomation;
				}

				if (!ExcludedFields.Contains(Fields.Approval) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Approval)))
				{
					template.Approval = ParentEntity.Approval;
				}

				if (!ExcludedFields.Contains(Fields.BankAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountCode)))
				{
					template.BankAccountCode = ParentEntity.BankAccountCode;
				}

				if (!ExcludedFields.Contains(Fields.BankAccountName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountName)))
				{
					template.BankAccountName = ParentEntity.BankAccountName;
				}

				if (!ExcludedFields.Contains(Fields.BankReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankReference)))
				{
					template.BankReference = ParentEntity.BankReference;
				}

				if (!ExcludedFields.Contains(Fields.BankSortCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankSortCode)))
				{
					template.BankSortCode = ParentEntity.BankSortCode;
				}

				if (!ExcludedFields.Contains(Fields.Bic) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Bic)))
				{
					template.Bic = ParentEntity.Bic;
				}

				if (!ExcludedFields.Contains(Fields.BuildingSocietyNameBacs) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BuildingSocietyNameBacs)))
				{
					template.BuildingSocietyNameBacs = ParentEntity.BuildingSocietyNameBacs;
				}

				if (!ExcludedFields.Contains(Fields.BuildingSocietyReferenceBacs) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BuildingSocietyReferenceBacs)))
				{
					template.BuildingSocietyReferenceBacs = ParentEntity.BuildingSocietyReferenceBacs;
				}

				if (!ExcludedFields.Contains(Fields.CityTown) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CityTown)))
				{
					template.CityTown = ParentEntity.CityTown;
				}

				if (!ExcludedFields.Contains(Fields.Contact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Contact)))
				{
					template.Contact = ParentEntity.Contact;
				}

				if (!ExcludedFields.Contains(Fields.CountryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CountryCode)))
				{
					template.CountryCode = ParentEntity.CountryCode;
				}

				// Only the pn_fcreate date is copyable; the required datecreated audit column
				// keeps whatever the target had.
				if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
				{
					template.CreationDate = ParentEntity.CreationDate;
				}

				// Financial figures such as CreditLimit, CurrentBalance, OrderBalance and Turnover
				// are copied like any other field, so a copy meant to start at zero needs them
				// excluded.
				if (!ExcludedFields.Contains(Fields.CreditLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditLimit)))
				{
					template.CreditLimit = ParentEntity.CreditLimit;
				}

				if (!ExcludedFields.Contains(Fields.CurrentBalance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentBalance)))
				{
					template.CurrentBalance = ParentEntity.CurrentBalance;
				}

				if (!ExcludedFields.Contains(Fields.DeliveryInstruct) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryInstruct)))
				{
					template.DeliveryInstruct = ParentEntity.DeliveryInstruct;
				}

				if (!ExcludedFields.Contains(Fields.DeliveryTerms) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryTerms)))
				{
					template.DeliveryTerms = ParentEntity.DeliveryTerms;
				}

				if (!ExcludedFields.Contains(Fields.Dormant) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Dormant)))
				{
					template.Dormant = ParentEntity.Dormant;
				}

				if (!ExcludedFields.Contains(Fields.EconomOpRegId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EconomOpRegId)))
				{
					template.EconomOpRegId = ParentEntity.EconomOpRegId;
				}

				if (!ExcludedFields.Contains(Fields.EmailPurchaseOrders) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailPurchaseOrders)))
				{
					template.EmailPurchaseOrders = ParentEntity.EmailPurchaseOrders;
				}

				if (!ExcludedFields.Contains(Fields.EmailRemittanceAdvices) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailRemittanceAdvices)))
				{
					template.EmailRemittanceAdvices = ParentEntity.EmailRemittanceAdvices;
				}

				if (!ExcludedFields.Contains(Fields.ExtraField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtraField1)))
				{
					template.ExtraField1 = ParentEntity.ExtraField1;
				}

				if (!ExcludedFields.Contains(Fields.ExtraField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtraField2)))
				{
					template.ExtraField2 = ParentEntity.ExtraField2;
				}

				if (!ExcludedFields.Contains(Fields.FaxNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FaxNumber)))
				{
					template.FaxNumber = ParentEntity.FaxNumber;
				}

				if (!ExcludedFields.Contains(Fields.Iban) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Iban)))
				{
					template.Iban = ParentEntity.Iban;
				}

				if (!ExcludedFields.Contains(Fields.InterBranchIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InterBranchIndicator)))
				{
					template.InterBranchIndicator = ParentEntity.InterBranchIndicator;
				}

				if (!ExcludedFields.Contains(Fields.Key1Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key1Field)))
				{
					template.Key1Field = ParentEntity.Key1Field;
				}

				if (!ExcludedFields.Contains(Fields.Key2Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key2Field)))
				{
					template.Key2Field = ParentEntity.Key2Field;
				}

				if (!ExcludedFields.Contains(Fields.Key3Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key3Field)))
				{
					template.Key3Field = ParentEntity.Key3Field;
				}

				if (!ExcludedFields.Contains(Fields.Key4Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key4Field)))
				{
					template.Key4Field = ParentEntity.Key4Field;
				}

				if (!ExcludedFields.Contains(Fields.LastInvoiced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastInvoiced)))
				{
					template.LastInvoiced = ParentEntity.LastInvoiced;
				}

				if (!ExcludedFields.Contains(Fields.LastPayment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastPayment)))
				{
					template.LastPayment = ParentEntity.LastPayment;
				}

				if (!ExcludedFields.Contains(Fields.LastUpdateDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdateDate)))
				{
					template.LastUpdateDate = ParentEntity.LastUpdateDate;
				}

				if (!ExcludedFields.Contains(Fields.LedgerAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LedgerAccountCode)))
				{
					template.LedgerAccountCode = ParentEntity.LedgerAccountCode;
				}

				if (!ExcludedFields.Contains(Fields.LocationAnaReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LocationAnaReference)))
				{
					template.LocationAnaReference = ParentEntity.LocationAnaReference;
				}

				if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
				{
					template.Memo = ParentEntity.Memo;
				}

				if (!ExcludedFields.Contains(Fields.ModelIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModelIndicator)))
				{
					template.ModelIndicator = ParentEntity.ModelIndicator;
				}

				if (!ExcludedFields.Contains(Fields.ModeOfTransport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModeOfTransport)))
				{
					template.ModeOfTransport = ParentEntity.ModeOfTransport;
				}

				if (!ExcludedFields.Contains(Fields.Name) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Name)))
				{
					template.Name = ParentEntity.Name;
				}

				if (!ExcludedFields.Contains(Fields.NatureOfTransaction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NatureOfTransaction)))
				{
					template.NatureOfTransaction = ParentEntity.NatureOfTransaction;
				}

				if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode)))
				{
					template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
				}

				if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode)))
				{
					template.NominalProjectCode = ParentEntity.NominalProjectCode;
				}

				if (!ExcludedFields.Contains(Fields.NorthernIrelandIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NorthernIrelandIndicator)))
				{
					template.NorthernIrelandIndicator = ParentEntity.NorthernIrelandIndicator;
				}

				if (!ExcludedFields.Contains(Fields.NotPrintPo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotPrintPo)))
				{
					template.NotPrintPo = ParentEntity.NotPrintPo;
				}

				if (!ExcludedFields.Contains(Fields.NxtPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NxtPay)))
				{
					template.NxtPay = ParentEntity.NxtPay;
				}

				if (!ExcludedFields.Contains(Fields.Order) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Order)))
				{
					template.Order = ParentEntity.Order;
				}

				if (!ExcludedFields.Contains(Fields.OrderBalance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderBalance)))
				{
					template.OrderBalance = ParentEntity.OrderBalance;
				}

				if (!ExcludedFields.Contains(Fields.Payee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Payee)))
				{
					template.Payee = ParentEntity.Payee;
				}

				if (!ExcludedFields.Contains(Fields.PayMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayMethod)))
				{
					template.PayMethod = ParentEntity.PayMethod;
				}

				if (!ExcludedFields.Contains(Fields.PoMatching) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PoMatching)))
				{
					template.PoMatching = ParentEntity.PoMatching;
				}

				if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode)))
				{
					template.PostCode = ParentEntity.PostCode;
				}

				// Unless excluded or left off an include list, the target gets the source's
				// account code, which the lookups and PreSave then use to match related rows.
				if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode)))
				{
					template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
				}

				if (!ExcludedFields.Contains(Fields.PurchaseOrderEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderEmail)))
				{
					template.PurchaseOrderEmail = ParentEntity.PurchaseOrderEmail;
				}

				if (!ExcludedFields.Contains(Fields.PurchaseProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseProfileCode)))
				{
					template.PurchaseProfileCode = ParentEntity.PurchaseProfileCode;
				}

				if (!ExcludedFields.Contains(Fields.ReceiptAnaReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReceiptAnaReference)))
				{
					template.ReceiptAnaReference = ParentEntity.ReceiptAnaReference;
				}

				// RecordStatus is copyable, so copying a record at status 2 yields a target that
				// RecordStatusType reads as Deleted unless RecordStatus is excluded.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
				{
					template.RecordStatus = ParentEntity.RecordStatus;
				}

				if (!ExcludedFields.Contains(Fields.RestrictFromPop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RestrictFromPop)))
				{
					template.RestrictFromPop = ParentEntity.RestrictFromPop;
				}

				if (!ExcludedFields.Contains(Fields.SdAdjustmentVatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SdAdjustmentVatCode)))
				{
					template.SdAdjustmentVatCode = ParentEntity.SdAdjustmentVatCode;
				}

				if (!ExcludedFields.Contains(Fields.SdVatAdjustmentMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SdVatAdjustmentMethod)))
				{
					template.SdVatAdjustmentMethod = ParentEntity.SdVatAdjustmentMethod;
				}

				if (!ExcludedFields.Contains(Fields.SecondContact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SecondContact)))
				{
					template.SecondContact = ParentEntity.SecondContact;
				}

				if (!ExcludedFields.Contains(Fields.SendingAnaReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendingAnaReference)))
				{
					template.SendingAnaReference = ParentEntity.SendingAnaReference;
				}

				if (!ExcludedFields.Contains(Fields.SepaCountryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaCountryCode)))
				{
					template.SepaCountryCode = ParentEntity.SepaCountryCode;
				}

				if (!ExcludedFields.Contains(Fields.SepaPayeeName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaPayeeName)))
				{
					template.SepaPayeeName = ParentEntity.SepaPayeeName;
				}

				if (!ExcludedFields.Contains(Fields.SepaPayments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaPayments)))
				{
					template.SepaPayments = ParentEntity.SepaPayments;
				}

				if (!ExcludedFields.Contains(Fields.SepaPostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaPostCode)))
				{
					template.SepaPostCode = ParentEntity.SepaPostCode;
				}

				if (!ExcludedFields.Contains(Fields.StopFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StopFlag)))
				{
					template.StopFlag = ParentEntity.StopFlag;
				}

				if (!ExcludedFields.Contains(Fields.StreetName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StreetName)))
				{
					template.StreetName = ParentEntity.StreetName;
				}

				if (!ExcludedFields.Contains(Fields.SuppAnalysis) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppAnalysis)))
				{
					template.SuppAnalysis = ParentEntity.SuppAnalysis;
				}

				if (!ExcludedFields.Contains(Fields.SupplierLocationCo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierLocationCo)))
				{
					template.SupplierLocationCo = ParentEntity.SupplierLocationCo;
				}

				if (!ExcludedFields.Contains(Fields.SuppliersEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppliersEmail)))
				{
					template.SuppliersEmail = ParentEntity.SuppliersEmail;
				}

				if (!ExcludedFields.Contains(Fields.SuppliersWebPage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppliersWebPage)))
				{
					template.SuppliersWebPage = ParentEntity.SuppliersWebPage;
				}

				if (!ExcludedFields.Contains(Fields.SupplyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplyCode)))
				{
					template.SupplyCode = ParentEntity.SupplyCode;
				}

				if (!ExcludedFields.Contains(Fields.SuppTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppTypeCode)))
				{
					template.SuppTypeCode = ParentEntity.SuppTypeCode;
				}

				if (!ExcludedFields.Contains(Fields.TelephoneNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TelephoneNumber)))
				{
					template.TelephoneNumber = ParentEntity.TelephoneNumber;
				}

				if (!ExcludedFields.Contains(Fields.TermsProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TermsProfileCode)))
				{
					template.TermsProfileCode = ParentEntity.TermsProfileCode;
				}

				if (!ExcludedFields.Contains(Fields.TreatAsDomesticVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TreatAsDomesticVat)))
				{
					template.TreatAsDomesticVat = ParentEntity.TreatAsDomesticVat;
				}

				if (!ExcludedFields.Contains(Fields.TreatAsForeignVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TreatAsForeignVat)))
				{
					template.TreatAsForeignVat = ParentEntity.TreatAsForeignVat;
				}

				if (!ExcludedFields.Contains(Fields.Turnover) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Turnover)))
				{
					template.Turnover = ParentEntity.Turnover;
				}

				if (!ExcludedFields.Contains(Fields.VatRegNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatRegNumber)))
				{
					template.VatRegNumber = ParentEntity.VatRegNumber;
				}

				if (!ExcludedFields.Contains(Fields.VendorsReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VendorsReference)))
				{
					template.VendorsReference = ParentEntity.VendorsReference;
				}
			}

			/// <summary>
			/// With a context, the new account comes from the context's GetNewPurchaseAccount,
			/// called with false and true; without one, a bare PurchaseAccount is used, which gets
			/// no defaults, no RecordId from SetNewRecordId and no ParentContext, so string fields
			/// left out of the copy stay null.
			/// </summary>
			public PurchaseAccount AsPurchaseAccount()
			{
				// get a new entity
				PurchaseAccount result;
				if (ParentEntity.ParentContext != null)
				{
					result = ( (CompanyDatabase)ParentEntity.ParentContext ).GetNewPurchaseAccount(false, true);
				}
				else
				{
					result = new PurchaseAccount();
				}
				// Into runs after the new record exists, so copied values overwrite whatever the
				// factory set for those fields.
				Into(result);
				return result; 
			}
		}

		/// <summary>
		/// One member per copyable column, in alphabetical order from 0. Into checks members by
		/// name, so making another column copyable needs both a member here and a matching block in
		/// Into; columns absent here, such as RecordCreationDate, cannot be chosen by WithFields or
		/// ExceptFields.
		/// </summary>
		public enum Fields
		{
			AddressLine1 = 0, AddressLine2, AddressLine3, AddressLine4, ApAutomation, Approval, BankAccountCode, BankAccountName, BankReference, BankSortCode, Bic, BuildingSocietyNameBacs, BuildingSocietyReferenceBacs, CityTown, Contact, CountryCode, CreationDate, CreditLimit, CurrentBalance, DeliveryInstruct, DeliveryTerms, Dormant, EconomOpRegId, EmailPurchaseOrders, EmailRemittanceAdvices, ExtraField1, ExtraField2, FaxNumber, Iban, InterBranchIndicator, Key1Field, Key2Field, Key3Field, Key4Field, LastInvoiced, LastPayment, LastUpdateDate, LedgerAccountCode, LocationAnaReference, Memo, ModelIndicator, ModeOfTransport, Name, NatureOfTransaction, NominalDepartmentCode, NominalProjectCode, NorthernIrelandIndicator, NotPrintPo, NxtPay, Order, OrderBalance, Payee, PayMethod, PoMatching, PostCode, PurchaseAccountCode, PurchaseOrderEmail, PurchaseProfileCode, ReceiptAnaReference, RecordStatus, RestrictFromPop, SdAdjustmentVatCode, SdVatAdjustmentMethod, SecondContact, SendingAnaReference, SepaCountryCode, SepaPayeeName, SepaPayments, SepaPostCode, StopFlag, StreetName, SuppAnalysis, SupplierLocationCo, SuppliersEmail, SuppliersWebPage, SupplyCode, SuppTypeCode, TelephoneNumber, TermsProfileCode, TreatAsDomesticVat, TreatAsForeignVat, Turnover, VatRegNumber, VendorsReference
		}

		#endregion

	}
}
