/*
 * Maps one row of the panal table to an Entity Framework entity for a purchase analysis line. It
 * adds typed enum and display-text views over the single-letter and numeric code columns, plus
 * lazily fetched nominal department and project objects. Those lookups go through the
 * CompanyDatabase held in ParentContext, specifically its PurchaseToNominalCompany, and cache
 * their result in private fields. PreSave writes the codes of any fetched or assigned objects back
 * into their columns. A nested copy request holds lists of included and excluded Fields and copies
 * the chosen values into another PurchaseAnalysis or into a PurchaseHistory. When the source has a
 * context, the copy request asks that context to create the new target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Data.Entity;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Binds the entity to the panal table. GetTableName and GetDatabaseTableName return the same
	/// literal, so all three must be changed together if the table name ever changes.
	/// </summary>
	[Table("panal")]
	public class PurchaseAnalysis : CoreModelClass
	{
		/// <summary>
		/// Instance override required by CoreModelClass. It gives the same name as the static
		/// GetDatabaseTableName, so callers holding only a base-class reference can still reach the
		/// table name.
		/// </summary>
		public override string GetTableName()
		{
			return "panal";
		}
		/// <summary>
		/// Static form of the table name, usable without an instance, for example before any entity
		/// exists.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "panal";
		}

		/// <summary>
		/// Leaves every property at its type default: strings null, decimals 0, booleans false,
		/// ParentContext unset. Code such as AdvancedEnum, which trims Advanced, throws on an
		/// entity built this way until Advanced is assigned. AsPurchaseAnalysis uses this
		/// constructor when the source has no context.
		/// </summary>
		public PurchaseAnalysis()
		{
		}

		/// <summary>
		/// Builds an entity attached to a company context. The two flags independently choose
		/// whether column defaults are filled in and whether a fresh RecordId is drawn.
		/// </summary>
		public PurchaseAnalysis(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// Stored first so the context is in place before defaults or a new id are set. The
			// lazy NominalDepartment and NominalProject getters need it to find their rows, and
			// the property setters need it to flag the entry as Modified.
			ParentContext = parentContext;
			// Skipping the defaults leaves the string columns null, which makes the Trim calls in
			// AdvancedEnum and AdvancedDisplayText throw until those columns are set.
			if (setDefaultValues)
				SetDefaultValues();
			// Draws the key from the base class's NewId. Without it, RecordId keeps whatever the
			// base class starts with.
			if (setRecordNewId)
				SetNewRecordId();
		}


		/// <summary>"pa_account" (VarChar(10)  NULL)</summary>
		[Column("pa_account")]
		[Display(Name = "Account")]
		[OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual String PurchaseAccountCode { get; set; }
		/// <summary>
		/// Each underscore alias marks the raw column name as an error-level obsolete member, so
		/// any code still using a column name fails to compile and points to the typed property.
		/// NotMapped stops Entity Framework from binding a second property to the same column.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
		public virtual String _pa_account { get; set; }

		/// <summary>"pa_daccnt" (VarChar(16)  NULL)</summary>
		[Column("pa_daccnt")]
		[Display(Name = "Supply A/c No.")]
		public virtual String SupplyAccountNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SupplyAccountNumber' instead.", true)]
		public virtual String _pa_daccnt { get; set; }

		/// <summary>"pa_trdate" (DateTime(23,3)  NULL)</summary>
		[Column("pa_trdate")]
		[Display(Name = "Transaction Date")]
		[OperaRequired(ErrorMessage = "Transaction Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime? TransactionDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TransactionDate' instead.", true)]
		public virtual DateTime? _pa_trdate { get; set; }

		/// <summary>"pa_crdate" (DateTime(23,3)  NULL)</summary>
		[Column("pa_crdate")]
		[Display(Name = "Creation Date")]
		public virtual DateTime? CreationDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _pa_crdate { get; set; }

		/// <summary>"pa_taxdate" (DateTime(23,3)  NULL)</summary>
		[Column("pa_taxdate")]
		[Display(Name = "Tax Point")]
		public virtual DateTime? TaxPoint { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TaxPoint' instead.", true)]
		public virtual DateTime? _pa_taxdate { get; set; }

		/// <summary>"pa_trref" (VarChar(20)  NULL)</summary>
		[Column("pa_trref")]
		[Display(Name = "Reference")]
		[OperaRequired(ErrorMessage = "Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual String Reference { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Reference' instead.", true)]
		public virtual String _pa_trref { get; set; }

		/// <summary>"pa_trtype" (VarChar(1)  NULL)</summary>
		[Column("pa_trtype")]
		[Display(Name = "Type")]
		[OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual String Type { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Type' instead.", true)]
		public virtual String _pa_trtype { get; set; }

		/// <summary>"pa_suptype" (VarChar(2)  NULL)</summary>
		[Column("pa_suptype")]
		[Display(Name = "Supp.Type")]
		public virtual String SuppType { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SuppType' instead.", true)]
		public virtual String _pa_suptype { get; set; }

		/// <summary>"pa_supanal" (VarChar(3)  NULL)</summary>
		[Column("pa_supanal")]
		[Display(Name = "Supp.Analysis Code")]
		public virtual String SuppAnalysisCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SuppAnalysisCode' instead.", true)]
		public virtual String _pa_supanal { get; set; }

		/// <summary>"pa_regctry" (VarChar(4)  NULL)</summary>
		[Column("pa_regctry")]
		[Display(Name = "VAT Reg Country Pref")]
		public virtual String VatRegistrationCountryPreference { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatRegistrationCountryPreference' instead.", true)]
		public virtual String _pa_regctry { get; set; }

		/// <summary>"pa_regvat" (VarChar(20)  NULL)</summary>
		[Column("pa_regvat")]
		[Display(Name = "Vat Reg")]
		public virtual String VatRegistration { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatRegistration' instead.", true)]
		public virtual String _pa_regvat { get; set; }

		/// <summary>"pa_advance" (VarChar(1)  NULL)</summary>
		[Column("pa_advance")]
		[Display(Name = "Advanced")]
		public virtual String Advanced { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Advanced' instead.", true)]
		public virtual String _pa_advance { get; set; }

		/// <summary>"pa_interbr" (Bit(1)  NOT NULL)</summary>
		[Column("pa_interbr")]
		[Display(Name = "Inter Branch ?")]
		public virtual Boolean InterBranch { get; set; }
		[NotMapped]
		[Obsolete("Use property 'InterBranch' instead.", true)]
		public virtual Boolean _pa_interbr { get; set; }

		/// <summary>"pa_country" (VarChar(4)  NULL)</summary>
		[Column("pa_country")]
		[Display(Name = "Ctry of Supply")]
		public virtual String CtryOfSupply { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CtryOfSupply' instead.", true)]
		public virtual String _pa_country { get; set; }

		/// <summary>"pa_nrthire" (Bit(1)  NOT NULL)</summary>
		[Column("pa_nrthire")]
		[Display(Name = "Northern Ireland Ind")]
		public virtual Boolean NorthernIrelandIndicator { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NorthernIrelandIndicator' instead.", true)]
		public virtual Boolean _pa_nrthire { get; set; }

		/// <summary>"pa_fcurr" (VarChar(3)  NULL)</summary>
		[Column("pa_fcurr")]
		[Display(Name = "F.Currency")]
		public virtual String CurrencyCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CurrencyCode' instead.", true)]
		public virtual String _pa_fcurr { get; set; }

		/// <summary>"pa_fcdec" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_fcdec")]
		[Display(Name = "F.Decimals")]
		[Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ForeignDecimals { get; set; }
		/// <summary>
		/// ForeignDecimals, above, is range-checked from 0 to 9 by its Range attribute, unlike the
		/// wide ranges on the money columns. A value outside that range fails validation before
		/// saving.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ForeignDecimals' instead.", true)]
		public virtual Decimal _pa_fcdec { get; set; }

		/// <summary>"pa_setdisc" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_setdisc")]
		[Display(Name = "Max Settlement Disc")]
		[Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal MaxSettlementDiscount { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MaxSettlementDiscount' instead.", true)]
		public virtual Decimal _pa_setdisc { get; set; }

		/// <summary>"pa_ancode" (VarChar(3)  NULL)</summary>
		[Column("pa_ancode")]
		[Display(Name = "Analysis Code")]
		[OperaRequired(ErrorMessage = "Analysis Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual String AnalysisCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisCode' instead.", true)]
		public virtual String _pa_ancode { get; set; }

		/// <summary>"pa_trvalue" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_trvalue")]
		[Display(Name = "Value")]
		[Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal Value { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Value' instead.", true)]
		public virtual Decimal _pa_trvalue { get; set; }

		/// <summary>"pa_fcval" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_fcval")]
		[Display(Name = "Foreign Value")]
		[Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ForeignValue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ForeignValue' instead.", true)]
		public virtual Decimal _pa_fcval { get; set; }

		/// <summary>"pa_vatval" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_vatval")]
		[Display(Name = "VAT Value")]
		[Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal VatValue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatValue' instead.", true)]
		public virtual Decimal _pa_vatval { get; set; }

		/// <summary>"pa_cost" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_cost")]
		[Display(Name = "Cost Value")]
		[Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal CostValue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CostValue' instead.", true)]
		public virtual Decimal _pa_cost { get; set; }

		/// <summary>"pa_fccost" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_fccost")]
		[Display(Name = "Foreign Cost")]
		[Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ForeignCost { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ForeignCost' instead.", true)]
		public virtual Decimal _pa_fccost { get; set; }

		/// <summary>"pa_vatctry" (VarChar(1)  NULL)</summary>
		[Column("pa_vatctry")]
		[Display(Name = "VAT Country Type")]
		[OperaRequired(ErrorMessage = "VAT Country Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual String VatCountryTypeCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatCountryTypeCode' instead.", true)]
		public virtual String _pa_vatctry { get; set; }

		/// <summary>"pa_vattype" (VarChar(1)  NULL)</summary>
		[Column("pa_vattype")]
		[Display(Name = "VAT Code Type")]
		[OperaRequired(ErrorMessage = "VAT Code Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual String VatCodeType { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatCodeType' instead.", true)]
		public virtual String _pa_vattype { get; set; }

		/// <summary>"pa_anvat" (VarChar(3)  NULL)</summary>
		[Column("pa_anvat")]
		[Display(Name = "VAT Code")]
		[OperaRequired(ErrorMessage = "VAT Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual String VatCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatCode' instead.", true)]
		public virtual String _pa_anvat { get; set; }

		/// <summary>"pa_vatrate" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_vatrate")]
		[Display(Name = "VAT Rate")]
		[Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal VatRate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatRate' instead.", true)]
		public virtual Decimal _pa_vatrate { get; set; }

		/// <summary>"pa_box7" (Bit(1)  NOT NULL)</summary>
		[Column("pa_box7")]
		[Display(Name = "Inputs")]
		public virtual Boolean Inputs { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Inputs' instead.", true)]
		public virtual Boolean _pa_box7 { get; set; }

		/// <summary>"pa_box9" (Bit(1)  NOT NULL)</summary>
		[Column("pa_box9")]
		[Display(Name = "EC Acquisitions")]
		public virtual Boolean EcAcquisitions { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EcAcquisitions' instead.", true)]
		public virtual Boolean _pa_box9 { get; set; }

		/// <summary>"pa_box2" (Bit(1)  NOT NULL)</summary>
		[Column("pa_box2")]
		[Display(Name = "Acquisition Tax")]
		public virtual Boolean AcquisitionTax { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AcquisitionTax' instead.", true)]
		public virtual Boolean _pa_box2 { get; set; }

		/// <summary>"pa_box4" (Bit(1)  NOT NULL)</summary>
		[Column("pa_box4")]
		[Display(Name = "Input Tax")]
		public virtual Boolean InputTax { get; set; }
		[NotMapped]
		[Obsolete("Use property 'InputTax' instead.", true)]
		public virtual Boolean _pa_box4 { get; set; }

		/// <summary>"pa_ssdpre" (Bit(1)  NOT NULL)</summary>
		[Column("pa_ssdpre")]
		[Display(Name = "Pre Process SD")]
		public virtual Boolean PreProcessSd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PreProcessSd' instead.", true)]
		public virtual Boolean _pa_ssdpre { get; set; }

		/// <summary>"pa_ssdpost" (Bit(1)  NOT NULL)</summary>
		[Column("pa_ssdpost")]
		[Display(Name = "Post Process SD")]
		public virtual Boolean PostProcessSd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PostProcessSd' instead.", true)]
		public virtual Boolean _pa_ssdpost { get; set; }

		/// <summary>"pa_ssdsupp" (Bit(1)  NOT NULL)</summary>
		[Column("pa_ssdsupp")]
		[Display(Name = "SD Include")]
		public virtual Boolean SdInclude { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SdInclude' instead.", true)]
		public virtual Boolean _pa_ssdsupp { get; set; }

		/// <summary>"pa_commod" (VarChar(10)  NULL)</summary>
		[Column("pa_commod")]
		[Display(Name = "Commodity Code")]
		public virtual String CommodityCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CommodityCode' instead.", true)]
		public virtual String _pa_commod { get; set; }

		/// <summary>"pa_netmass" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_netmass")]
		[Display(Name = "Net Mass in Kgs")]
		[Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal NetMassInKgs { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NetMassInKgs' instead.", true)]
		public virtual Decimal _pa_netmass { get; set; }

		/// <summary>"pa_suppqty" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_suppqty")]
		[Display(Name = "Supp. Units")]
		[Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal SuppUnits { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SuppUnits' instead.", true)]
		public virtual Decimal _pa_suppqty { get; set; }

		/// <summary>"pa_delterm" (VarChar(2)  NULL)</summary>
		[Column("pa_delterm")]
		[Display(Name = "Delivery Terms")]
		public virtual String DeliveryTerms { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DeliveryTerms' instead.", true)]
		public virtual String _pa_delterm { get; set; }

		/// <summary>"pa_transac" (VarChar(1)  NULL)</summary>
		[Column("pa_transac")]
		[Display(Name = "Nature of Transact.")]
		public virtual String NatureOfTransaction { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NatureOfTransaction' instead.", true)]
		public virtual String _pa_transac { get; set; }

		/// <summary>"pa_transpt" (VarChar(1)  NULL)</summary>
		[Column("pa_transpt")]
		[Display(Name = "Mode of Transport")]
		public virtual String ModeOfTransport { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ModeOfTransport' instead.", true)]
		public virtual String _pa_transpt { get; set; }

		/// <summary>"pa_ssdval" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_ssdval")]
		[Display(Name = "SD Value")]
		[Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal SdValue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SdValue' instead.", true)]
		public virtual Decimal _pa_ssdval { get; set; }

		/// <summary>"pa_ssdfval" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_ssdfval")]
		[Display(Name = "Foreign SD Value")]
		[Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ForeignSdValue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ForeignSdValue' instead.", true)]
		public virtual Decimal _pa_ssdfval { get; set; }

		/// <summary>"pa_ctryorg" (VarChar(4)  NULL)</summary>
		[Column("pa_ctryorg")]
		[Display(Name = "Origin Country Code")]
		public virtual String OriginCountryCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'OriginCountryCode' instead.", true)]
		public virtual String _pa_ctryorg { get; set; }

		/// <summary>"pa_sentvat" (Bit(1)  NOT NULL)</summary>
		[Column("pa_sentvat")]
		[Display(Name = "Transferred to VAT")]
		public virtual Boolean TransferredToVat { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TransferredToVat' instead.", true)]
		public virtual Boolean _pa_sentvat { get; set; }

		/// <summary>"pa_jcstdoc" (VarChar(10)  NULL)</summary>
		[Column("pa_jcstdoc")]
		[Display(Name = "Job")]
		public virtual String JobNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'JobNumber' instead.", true)]
		public virtual String _pa_jcstdoc { get; set; }

		/// <summary>"pa_jphase" (VarChar(15)  NULL)</summary>
		[Column("pa_jphase")]
		[Display(Name = "Phase")]
		public virtual String Phase { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Phase' instead.", true)]
		public virtual String _pa_jphase { get; set; }

		/// <summary>"pa_jccode" (VarChar(10)  NULL)</summary>
		[Column("pa_jccode")]
		[Display(Name = "Cost Code")]
		public virtual String CostCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CostCode' instead.", true)]
		public virtual String _pa_jccode { get; set; }

		/// <summary>"pa_jline" (VarChar(30)  NULL)</summary>
		[Column("pa_jline")]
		[Display(Name = "Job Line")]
		public virtual String JobLineNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'JobLineNumber' instead.", true)]
		public virtual String _pa_jline { get; set; }

		/// <summary>"pa_project" (VarChar(10)  NULL)</summary>
		[Column("pa_project")]
		[Display(Name = "Nominal Project")]
		public virtual String NominalProjectCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NominalProjectCode' instead.", true)]
		public virtual String _pa_project { get; set; }

		/// <summary>"pa_job" (VarChar(10)  NULL)</summary>
		[Column("pa_job")]
		[Display(Name = "Nominal Department")]
		public virtual String NominalDepartmentCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
		public virtual String _pa_job { get; set; }

		/// <summary>"pa_qty" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_qty")]
		[Display(Name = "Quantity")]
		[Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal Quantity { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Quantity' instead.", true)]
		public virtual Decimal _pa_qty { get; set; }

		/// <summary>"pa_box1" (Bit(1)  NOT NULL)</summary>
		[Column("pa_box1")]
		[Display(Name = "Reverse Charge")]
		public virtual Boolean ReverseCharge { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ReverseCharge' instead.", true)]
		public virtual Boolean _pa_box1 { get; set; }

		/// <summary>"pa_fasset" (VarChar(10)  NULL)</summary>
		[Column("pa_fasset")]
		[Display(Name = "Fixed Asset Code")]
		public virtual String FixedAssetCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'FixedAssetCode' instead.", true)]
		public virtual String _pa_fasset { get; set; }

		/// <summary>"pa_fasub" (VarChar(20)  NULL)</summary>
		[Column("pa_fasub")]
		[Display(Name = "Fixed Sub Asset Code")]
		public virtual String FixedSubAssetCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'FixedSubAssetCode' instead.", true)]
		public virtual String _pa_fasub { get; set; }

		/// <summary>"pa_fadesc" (VarChar(30)  NULL)</summary>
		[Column("pa_fadesc")]
		[Display(Name = "Fixed Assets Description")]
		public virtual String FixedAssetsDescription { get; set; }
		[NotMapped]
		[Obsolete("Use property 'FixedAssetsDescription' instead.", true)]
		public virtual String _pa_fadesc { get; set; }

		/// <summary>"pa_facatg" (VarChar(10)  NULL)</summary>
		[Column("pa_facatg")]
		[Display(Name = "Fixed Assets Category")]
		public virtual String FixedAssetsCategory { get; set; }
		[NotMapped]
		[Obsolete("Use property 'FixedAssetsCategory' instead.", true)]
		public virtual String _pa_facatg { get; set; }

		/// <summary>"pa_box6" (Bit(1)  NOT NULL)</summary>
		[Column("pa_box6")]
		[Display(Name = "Update box 6 on VAT Return")]
		public virtual Boolean UpdateBox6OnVatReturn { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UpdateBox6OnVatReturn' instead.", true)]
		public virtual Boolean _pa_box6 { get; set; }

		/// <summary>"pa_adjsv" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_adjsv")]
		[Display(Name = "Sett. Disc. VAT Adj.")]
		[Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal SettlementDiscountVatAdjustment { get; set; }
		/// <summary>
		/// SettlementDiscountVatAdjustment, above, accepts 0 to 9 under its Range attribute.
		/// SettlementDiscountVatAdjustmentEnum only names 0, 1 and 2, so a valid stored 3 reads
		/// back as Unknown.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SettlementDiscountVatAdjustment' instead.", true)]
		public virtual Decimal _pa_adjsv { get; set; }

		/// <summary>"pa_vatset1" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_vatset1")]
		[Display(Name = "VAT Aft. Sett. Disc. 1")]
		[Range(typeof(Decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal VatAftSettlementDiscount1 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatAftSettlementDiscount1' instead.", true)]
		public virtual Decimal _pa_vatset1 { get; set; }

		/// <summary>"pa_vatset2" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_vatset2")]
		[Display(Name = "VAT Aft. Sett. Disc. 2")]
		[Range(typeof(Decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal VatAftSettlementDiscount2 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatAftSettlementDiscount2' instead.", true)]
		public virtual Decimal _pa_vatset2 { get; set; }

		/// <summary>"pa_domrc" (Bit(1)  NOT NULL)</summary>
		[Column("pa_domrc")]
		[Display(Name = "Domestic RC")]
		public virtual Boolean DomesticReverseCharge { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DomesticReverseCharge' instead.", true)]
		public virtual Boolean _pa_domrc { get; set; }

		/// <summary>"pa_pvaimp" (Bit(1)  NOT NULL)</summary>
		[Column("pa_pvaimp")]
		[Display(Name = "PVA import")]
		public virtual Boolean PvaImport { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PvaImport' instead.", true)]
		public virtual Boolean _pa_pvaimp { get; set; }

		/// <summary>"pa_fcvat" (Decimal(38,9)  NOT NULL)</summary>
		[Column("pa_fcvat")]
		[Display(Name = "Foreign VAT")]
		[Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ForeignVat { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ForeignVat' instead.", true)]
		public virtual Decimal _pa_fcvat { get; set; }




		/// <summary>"datecreated" (DateTime(23,3)  NOT NULL)</summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		/// <summary>
		/// RecordCreationDate and RecordLastModifiedDate, like this alias, are absent from the
		/// Fields enum. The copy request therefore never carries them; a copy keeps the dates its
		/// own construction gave it.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>"datemodified" (DateTime(23,3)  NOT NULL)</summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>"state" (SmallInt(16,0)  NOT NULL)</summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual Int16 RecordStatus { get; set; }
		/// <summary>
		/// RecordStatus, above, is the raw small integer behind RecordStatusType. 1, 2 and 3 are
		/// the only values that type maps to named states.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual Int16 _state { get; set; }


		#region Fetchable Relationship Variables and Properties

		/// <summary>
		/// Cache for the NominalDepartment lookup. It stays null until the first successful fetch
		/// or an explicit assignment.
		/// </summary>
		private NominalDepartment __NominalDepartment = null;
		/// <summary>
		/// True once a fetch has been attempted or a value assigned. This stops the getter from
		/// re-querying even when the fetch found nothing, and tells PreSave the cache may hold a
		/// department whose code should be written back.
		/// </summary>
		private Boolean __FetchedNominalDepartment = false;
		/// <summary>
		/// Cache for the NominalProject lookup, used exactly like the department cache.
		/// </summary>
		private NominalProject __NominalProject = null;
		/// <summary>
		/// Fetch or assignment marker for NominalProject. It drives both the getter's one-time
		/// query and PreSave's write-back.
		/// </summary>
		private Boolean __FetchedNominalProject = false;


		#endregion

		#region Relationship Parent Properties

		/// <summary>
		/// Mapped parent navigation. It is virtual so Entity Framework can override it in a proxy
		/// when lazy loading is enabled.
		/// </summary>
		[Display(Name = "Accounts (PL)")]
		public virtual PurchaseAccount PurchaseAccountsPl { get; set; }
		/// <summary>
		/// Mapped parent navigation to an exchange-rate row. It is virtual for the same proxy
		/// reason as PurchaseAccountsPl.
		/// </summary>
		[Display(Name = "Exchange Rate")]
		public virtual SystemExchangeRate SystemExchangeRate { get; set; }
		#endregion
		#region Relationship Child Properties

		#endregion
		#region Fetchable Relationship Child Properties

		/// <summary>
		/// Not an Entity Framework navigation. The department lives in the database reached through
		/// PurchaseToNominalCompany, so it is looked up by NominalDepartmentCode by hand and cached
		/// here.
		/// </summary>
		[NotMapped]
		[Display(Name = "Nominal Department")]
		public virtual NominalDepartment NominalDepartment
		{
			// Queries at most once per entity while a usable context is present. Without a
			// context, or without PurchaseToNominalCompany, it returns the cached value (null at
			// first) without setting the flag, so a later read after the context is attached still
			// tries the lookup.
			get
			{
				//Get the parent entity
				var parent = (CoreContext)ParentContext;
				// All four conditions must hold to query. For example, after a lookup that matched
				// no department, the flag is true and the cache null, so every later read returns
				// null without another query.
				if (__FetchedNominalDepartment == false && parent != null && ((CompanyDatabase)parent).PurchaseToNominalCompany != null && __NominalDepartment == null)
				{
					// The same context cast to CompanyDatabase. A ParentContext of another
					// CoreContext type makes the cast throw InvalidCastException.
					var contextObject = (CompanyDatabase)this.ParentContext;
					if (contextObject == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					// FirstOrDefault yields the first department whose code equals
					// NominalDepartmentCode, or null if none matches. The comparison runs as a
					// query, so its case and trailing-space behaviour follow the database.
					__NominalDepartment = contextObject.PurchaseToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == this.NominalDepartmentCode);
					// Set after the query, so an exception thrown by the query leaves the flag
					// false and the next read retries.
					__FetchedNominalDepartment = true;
				}

				// The cached object does not follow later edits to NominalDepartmentCode. Once
				// fetched, it keeps returning the department found for the code at fetch time.
				return __NominalDepartment;
			}
			// Because this property is NotMapped, assigning it alone would not change any tracked
			// column. The setter therefore forces the entry to Modified, so a save processes the
			// entity and PreSave copies the department's code into the column.
			set
			{
				// Only an Unchanged entry is promoted. Added, Modified and Deleted states are left
				// alone, so a new or deleted entity is not turned into an update.
				if ((ParentContext != null) && (ParentContext.Entry(this).State == EntityState.Unchanged))
				{
					ParentContext.Entry(this).State = EntityState.Modified;
				}
				// Marking as fetched stops the getter from later overwriting the assigned value
				// with a database lookup. Assigning null therefore makes the getter return null,
				// while PreSave leaves NominalDepartmentCode unchanged.
				__FetchedNominalDepartment = true;
				__NominalDepartment = value;
			}
		}

		/// <summary>
		/// Same pattern as NominalDepartment, but looked up in NominalProjects by
		/// NominalProjectCode and written back to NominalProjectCode by PreSave.
		/// </summary>
		[NotMapped]
		[Display(Name = "Nominal Project")]
		public virtual NominalProject NominalProject
		{
			// Queries once when a context with PurchaseToNominalCompany is present. Otherwise it
			// returns the cache and leaves the flag clear so a later read can still fetch.
			get
			{
				//Get the parent entity
				var parent = (CoreContext)ParentContext;
				// Requires an unfetched, empty cache and a context whose PurchaseToNominalCompany
				// is set. A failed match is remembered as null because the flag is still set
				// afterwards.
				if (__FetchedNominalProject == false && parent != null && ((CompanyDatabase)parent).PurchaseToNominalCompany != null && __NominalProject == null)
				{
					// Cast to CompanyDatabase to reach PurchaseToNominalCompany. The cast throws
					// if ParentContext is another CoreContext type.
					var contextObject = (CompanyDatabase)this.ParentContext;
					if (contextObject == null)
					{
						throw new Exception("Unable to obtain parent context");
					}

					// Returns the first project with an equal NominalProjectCode, or null, with
					// comparison rules decided by the database.
					__NominalProject = contextObject.PurchaseToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == this.NominalProjectCode);
					// Marked only after a query completes, so a throwing query is retried on the
					// next read.
					__FetchedNominalProject = true;
				}

				// Later changes to NominalProjectCode do not refresh this cached object.
				return __NominalProject;
			}
			// Promotes an Unchanged entry to Modified so the assignment, though unmapped, reaches
			// PreSave on the next save.
			set
			{
				// Leaves Added, Modified and Deleted entries in their current state.
				if ((ParentContext != null) && (ParentContext.Entry(this).State == EntityState.Unchanged))
				{
					ParentContext.Entry(this).State = EntityState.Modified;
				}
				// Blocks any later lazy query from replacing the assigned project. A null
				// assignment keeps the existing NominalProjectCode at save time.
				__FetchedNominalProject = true;
				__NominalProject = value;
			}
		}



		#endregion

		[DelegateDecompiler.Computed()]
		[NotMapped]
		public RecordStatusTypes RecordStatusType
		{

			// Maps the stored small integer to a named state. For example, 3 gives Transaction,
			// while 0 or 4 give UnknownType.
			get
			{

				var recordStatusProperty = RecordStatus;
				var activeEnumMatch = (Int16)1;
				var deletedEnumMatch = (Int16)2;
				var transactionEnumMatch = (Int16)3;

				if (recordStatusProperty == activeEnumMatch)
					return RecordStatusTypes.Active;

				if (recordStatusProperty == deletedEnumMatch)
					return RecordStatusTypes.Deleted;

				if (recordStatusProperty == transactionEnumMatch)
					return RecordStatusTypes.Transaction;

				return RecordStatusTypes.UnknownType;
			}

			// Only Active (1) and Deleted (2) are written. Assigning Transaction or UnknownType
			// leaves RecordStatus as it was, so reading back may not return the value just
			// assigned.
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


		[DelegateDecompiler.Computed()]
		[NotMapped]
		[Display(Name = "Type")]
		public PurchaseAnalysisTypeEnums TypeEnum
		{

			// The comparison is exact and case-sensitive: "I" gives Invoice and "C" gives
			// CreditNote. The empty string that SetDefaultValues writes, or a lowercase letter,
			// gives Unknown.
			get
			{

				var recordProperty = this.Type;

				if (recordProperty == "I")
					return PurchaseAnalysisTypeEnums.Invoice;

				if (recordProperty == "C")
					return PurchaseAnalysisTypeEnums.CreditNote;

				return PurchaseAnalysisTypeEnums.Unknown;
			}

			// Writes only Invoice and CreditNote. Unknown leaves Type untouched.
			set
			{

				switch (value)
				{

					case PurchaseAnalysisTypeEnums.Invoice:
						this.Type = "I";
						break;


					case PurchaseAnalysisTypeEnums.CreditNote:
						this.Type = "C";
						break;


				}

			}

		}
		/// <summary>
		/// Read-only label for Type, using the same letter tests as TypeEnum. Anything other than
		/// "I" or "C" yields an empty string rather than a placeholder.
		/// </summary>
		[DelegateDecompiler.Computed()]
		[Display(Name = "Type")]
		public virtual String TypeDisplayText
		{
			get
			{
				var recordProperty = this.Type;

				if (recordProperty == "I")
					return "Invoice";

				if (recordProperty == "C")
					return "Cr.Note";

				return "";
			}
		}

		/// <summary>
		/// Enum view over Advanced. Unlike the other code columns, the value is trimmed before
		/// comparison, so a blank-padded column still matches.
		/// </summary>
		[DelegateDecompiler.Computed()]
		[NotMapped]
		[Display(Name = "Advanced")]
		public PurchaseAnalysisAdvancedEnums AdvancedEnum
		{

			// Trim makes this getter throw on a null Advanced, as on an entity from the
			// parameterless constructor. For example, "Y " becomes "Y" and gives Yes, an empty or
			// all-space value gives the lowercase member no, and "y" gives Unknown.
			get
			{

				var recordProperty = this.Advanced.Trim();

				if (recordProperty == "")
					return PurchaseAnalysisAdvancedEnums.no;

				if (recordProperty == "N")
					return PurchaseAnalysisAdvancedEnums.No;

				if (recordProperty == "Y")
					return PurchaseAnalysisAdvancedEnums.Yes;

				return PurchaseAnalysisAdvancedEnums.Unknown;
			}

			// Both No and no mean not advanced, but they store different text: No writes "N" and
			// no writes "". Unknown writes nothing and leaves Advanced unchanged.
			set
			{

				switch (value)
				{

					case PurchaseAnalysisAdvancedEnums.No:
						this.Advanced = "N";
						break;


					case PurchaseAnalysisAdvancedEnums.Yes:
						this.Advanced = "Y";
						break;


					case PurchaseAnalysisAdvancedEnums.no:
						this.Advanced = "";
						break;


				}

			}

		}
		/// <summary>
		/// Trims like AdvancedEnum and so also throws on null. Both "" and "N" display as "No", so
		/// the two stored forms cannot be told apart from this text.
		/// </summary>
		[DelegateDecompiler.Computed()]
		[Display(Name = "Advanced")]
		public virtual String AdvancedDisplayText
		{
			get
			{
				var recordProperty = this.Advanced.Trim();

				if (recordProperty == "")
					return "No";

				if (recordProperty == "N")
					return "No";

				if (recordProperty == "Y")
					return "Yes";

				return "";
			}
		}

		/// <summary>
		/// Enum view over the one-letter VAT country type. There is no trimming, so "H " gives
		/// Unknown rather than Home.
		/// </summary>
		[DelegateDecompiler.Computed()]
		[NotMapped]
		[Display(Name = "VAT Country Type")]
		public PurchaseAnalysisVatCountryTypeCodeEnums VatCountryTypeCodeEnum
		{

			// H, N, R and U map to Home, NonEC, RegisteredEC and UnregisteredEC. Any other value,
			// including the empty default, gives Unknown.
			get
			{

				var recordProperty = this.VatCountryTypeCode;

				if (recordProperty == "H")
					return PurchaseAnalysisVatCountryTypeCodeEnums.Home;

				if (recordProperty == "N")
					return PurchaseAnalysisVatCountryTypeCodeEnums.NonEC;

				if (recordProperty == "R")
					return PurchaseAnalysisVatCountryTypeCodeEnums.RegisteredEC;

				if (recordProperty == "U")
					return PurchaseAnalysisVatCountryTypeCodeEnums.UnregisteredEC;

				return PurchaseAnalysisVatCountryTypeCodeEnums.Unknown;
			}

			// Each of the four named members writes its letter back. Unknown leaves
			// VatCountryTypeCode unchanged.
			set
			{

				switch (value)
				{

					case PurchaseAnalysisVatCountryTypeCodeEnums.Home:
						this.VatCountryTypeCode = "H";
						break;


					case PurchaseAnalysisVatCountryTypeCodeEnums.NonEC:
						this.VatCountryTypeCode = "N";
						break;


					case PurchaseAnalysisVatCountryTypeCodeEnums.RegisteredEC:
						this.VatCountryTypeCode = "R";
						break;


					case PurchaseAnalysisVatCountryTypeCodeEnums.UnregisteredEC:
						this.VatCountryTypeCode = "U";
						break;


				}

			}

		}
		/// <summary>
		/// Label for the VAT country type, using the same untrimmed, case-sensitive letter tests as
		/// VatCountryTypeCodeEnum. Unmatched values show as an empty string.
		/// </summary>
		[DelegateDecompiler.Computed()]
		[Display(Name = "VAT Country Type")]
		public virtual String VatCountryTypeCodeDisplayText
		{
			get
			{
				var recordProperty = this.VatCountryTypeCode;

				if (recordProperty == "H")
					return "Home";

				if (recordProperty == "N")
					return "Non EC";

				if (recordProperty == "R")
					return "Registered EC";

				if (recordProperty == "U")
					return "Unregistered EC";

				return "";
			}
		}

		[DelegateDecompiler.Computed()]
		[NotMapped]
		[Display(Name = "VAT Code Type")]
		public PurchaseAnalysisVatCodeTypeEnums VatCodeTypeEnum
		{

			// P, N, F, R and C select the five named members. The letter N here means
			// BeyondScopeOfVAT, unrelated to the N used by VatCountryTypeCode. Unmatched letters
			// give Unknown.
			get
			{

				var recordProperty = this.VatCodeType;

				if (recordProperty == "P")
					return PurchaseAnalysisVatCodeTypeEnums.Purchase;

				if (recordProperty == "N")
					return PurchaseAnalysisVatCodeTypeEnums.BeyondScopeOfVAT;

				if (recordProperty == "F")
					return PurchaseAnalysisVatCodeTypeEnums.PurchaseUnregisteredSupplier;

				if (recordProperty == "R")
					return PurchaseAnalysisVatCodeTypeEnums.ReverseChargePurchase;

				if (recordProperty == "C")
					return PurchaseAnalysisVatCodeTypeEnums.ReverseChargeService;

				return PurchaseAnalysisVatCodeTypeEnums.Unknown;
			}

			// Writes the letter for each of the five named members. Unknown changes nothing.
			set
			{

				switch (value)
				{

					case PurchaseAnalysisVatCodeTypeEnums.Purchase:
						this.VatCodeType = "P";
						break;


					case PurchaseAnalysisVatCodeTypeEnums.BeyondScopeOfVAT:
						this.VatCodeType = "N";
						break;


					case PurchaseAnalysisVatCodeTypeEnums.PurchaseUnregisteredSupplier:
						this.VatCodeType = "F";
						break;


					case PurchaseAnalysisVatCodeTypeEnums.ReverseChargePurchase:
						this.VatCodeType = "R";
						break;


					case PurchaseAnalysisVatCodeTypeEnums.ReverseChargeService:
						this.VatCodeType = "C";
						break;


				}

			}

		}
		/// <summary>
		/// Label for the VAT code type. The letter tests must stay in step with VatCodeTypeEnum so
		/// the enum and the text describe the same state.
		/// </summary>
		[DelegateDecompiler.Computed()]
		[Display(Name = "VAT Code Type")]
		public virtual String VatCodeTypeDisplayText
		{
			get
			{
				var recordProperty = this.VatCodeType;

				if (recordProperty == "P")
					return "Purchase";

				if (recordProperty == "N")
					return "Beyond the Scope of VAT";

				if (recordProperty == "F")
					return "Purchase – Unregistered EC Supplier";

				if (recordProperty == "R")
					return "Reverse Charge Purchase for Goods";

				if (recordProperty == "C")
					return "Reverse Charge Service – Non EC";

				return "";
			}
		}

		/// <summary>
		/// Enum view over a decimal column rather than a string, compared by numeric value.
		/// </summary>
		[DelegateDecompiler.Computed()]
		[NotMapped]
		[Display(Name = "Sett. Disc. VAT Adj.")]
		public PurchaseAnalysisSettlementDiscountVatAdjustmentEnums SettlementDiscountVatAdjustmentEnum
		{

			// Decimal equality ignores scale, so a stored 1.000000000 equals 1 and gives
			// SettDiscVATAdjustment. A fractional value such as 1.5, or any whole value from 3 to
			// 9, gives Unknown.
			get
			{

				var recordProperty = this.SettlementDiscountVatAdjustment;

				if (recordProperty == (Decimal)0)
					return PurchaseAnalysisSettlementDiscountVatAdjustmentEnums.NoAdjustment;

				if (recordProperty == (Decimal)1)
					return PurchaseAnalysisSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment;

				if (recordProperty == (Decimal)2)
					return PurchaseAnalysisSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment;

				return PurchaseAnalysisSettlementDiscountVatAdjustmentEnums.Unknown;
			}

			// Stores 0, 1 or 2 as a decimal. Unknown leaves the column unchanged.
			set
			{

				switch (value)
				{

					case PurchaseAnalysisSettlementDiscountVatAdjustmentEnums.NoAdjustment:
						this.SettlementDiscountVatAdjustment = (Decimal)0;
						break;


					case PurchaseAnalysisSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment:
						this.SettlementDiscountVatAdjustment = (Decimal)1;
						break;


					case PurchaseAnalysisSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment:
						this.SettlementDiscountVatAdjustment = (Decimal)2;
						break;


				}

			}

		}
		/// <summary>
		/// Label for the adjustment column, with the same numeric tests as the enum. Values outside
		/// 0 to 2 display as an empty string.
		/// </summary>
		[DelegateDecompiler.Computed()]
		[Display(Name = "Sett. Disc. VAT Adj.")]
		public virtual String SettlementDiscountVatAdjustmentDisplayText
		{
			get
			{
				var recordProperty = this.SettlementDiscountVatAdjustment;

				if (recordProperty == (Decimal)0)
					return "No Adjustment";

				if (recordProperty == (Decimal)1)
					return "Settlement Discount VAT Adjustment";

				if (recordProperty == (Decimal)2)
					return "General VAT Adjustment";

				return "";
			}
		}

		#region Methods

		/// <summary>
		/// Gives a new row safe starting values. The string columns become empty rather than null,
		/// so the trimming getters work and "" maps to the defined empty cases. Decimals and
		/// booleans keep 0 and false, and TransactionDate, CreationDate and TaxPoint stay null, so
		/// OperaRequired still flags TransactionDate until it is set.
		/// </summary>
		public void SetDefaultValues()
		{
			this.PurchaseAccountCode = "";
			this.SupplyAccountNumber = "";
			this.Reference = "";
			// An empty Type reads as Unknown in TypeEnum and as "" in TypeDisplayText until a real
			// code is chosen.
			this.Type = "";
			this.SuppType = "";
			this.SuppAnalysisCode = "";
			this.VatRegistrationCountryPreference = "";
			this.VatRegistration = "";
			// Empty rather than null, so AdvancedEnum returns no and AdvancedDisplayText returns
			// "No" instead of throwing.
			this.Advanced = "";
			this.CtryOfSupply = "";
			this.CurrencyCode = "";
			this.AnalysisCode = "";
			this.VatCountryTypeCode = "";
			this.VatCodeType = "";
			this.VatCode = "";
			this.CommodityCode = "";
			this.DeliveryTerms = "";
			this.NatureOfTransaction = "";
			this.ModeOfTransport = "";
			this.OriginCountryCode = "";
			this.JobNumber = "";
			this.Phase = "";
			this.CostCode = "";
			this.JobLineNumber = "";
			// An empty code here and in NominalDepartmentCode means the lazy getters search for an
			// empty code, which normally matches no row and caches null.
			this.NominalProjectCode = "";
			this.NominalDepartmentCode = "";
			this.FixedAssetCode = "";
			this.FixedSubAssetCode = "";
			this.FixedAssetsDescription = "";
			this.FixedAssetsCategory = "";
			// Both dates come from the base class's Now(). As two separate calls, they can differ
			// slightly if Now() advances between them.
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			// 1 is the value RecordStatusType reads as Active.
			this.RecordStatus = 1;
		}

		/// <summary>
		/// Copies codes from objects obtained through the lazy properties back into their columns.
		/// Only fetched, non-null objects count, so a null assignment or a failed lookup leaves the
		/// existing code alone. An object fetched earlier overrides a code changed directly
		/// afterwards: for example, fetch department "A", set NominalDepartmentCode to "B", then
		/// save, and the column holds "A" again.
		/// </summary>
		internal override void PreSave(CoreContext context)
		{
			if (__FetchedNominalDepartment && __NominalDepartment != null)
			{
				// The project block below works the same way. The two blocks are independent, so
				// either, both or neither code may change.
				NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
			}
			if (__FetchedNominalProject && __NominalProject != null)
			{
				NominalProjectCode = __NominalProject.NominalProjectCode;
			}
		}

		/// <summary>
		/// Replaces RecordId with a new value from the base class's NewId. Calling it on an already
		/// saved entity would change its key.
		/// </summary>
		public void SetNewRecordId()
		{
			this.RecordId = NewId();
		}


		/// <summary>
		/// Starts a fluent copy from this entity. With no WithFields or ExceptFields call before
		/// Into, all supported fields are copied.
		/// </summary>
		public PurchaseAnalysisCopyRecordRequest CopyRecord()
		{
			return new PurchaseAnalysisCopyRecordRequest(this);
		}

		/// <summary>
		/// One member per column the copy request can transfer, in alphabetical order. RecordId,
		/// RecordCreationDate and RecordLastModifiedDate have no member, so a copy never carries
		/// them. Adding a column to the copy means adding a member here and a guarded assignment in
		/// each Into that should handle it.
		/// </summary>
		public enum Fields
		{

			AcquisitionTax,

			Advanced,

			AnalysisCode,

			CommodityCode,

			CostCode,

			CostValue,

			CreationDate,

			CtryOfSupply,

			CurrencyCode,

			DeliveryTerms,

			DomesticReverseCharge,

			EcAcquisitions,

			FixedAssetCode,

			FixedAssetsCategory,

			FixedAssetsDescription,

			FixedSubAssetCode,

			ForeignCost,

			ForeignDecimals,

			ForeignSdValue,

			ForeignValue,

			ForeignVat,

			Inputs,

			InputTax,

			InterBranch,

			JobLineNumber,

			JobNumber,

			MaxSettlementDiscount,

			ModeOfTransport,

			NatureOfTransaction,

			NetMassInKgs,

			NominalDepartmentCode,

			NominalProjectCode,

			NorthernIrelandIndicator,

			OriginCountryCode,

			Phase,

			PostProcessSd,

			PreProcessSd,

			PurchaseAccountCode,

			PvaImport,

			Quantity,

			RecordStatus,

			Reference,

			ReverseCharge,

			SdInclude,

			SdValue,

			SettlementDiscountVatAdjustment,

			SuppAnalysisCode,

			SupplyAccountNumber,

			SuppType,

			SuppUnits,

			TaxPoint,

			TransactionDate,

			TransferredToVat,

			Type,

			UpdateBox6OnVatReturn,

			Value,

			VatAftSettlementDiscount1,

			VatAftSettlementDiscount2,

			VatCode,

			VatCodeType,

			VatCountryTypeCode,

			VatRate,

			VatRegistration,

			VatRegistrationCountryPreference,

			VatValue
		}

		/// <summary>
		/// Builder that holds a source entity and two field filters. A field is copied only if it
		/// is not excluded and either no included list was given or the included list names it.
		/// Exclusion wins: WithFields(Value, VatValue).ExceptFields(VatValue) copies only Value.
		/// </summary>
		public class PurchaseAnalysisCopyRecordRequest
		{
			/// <summary>
			/// The entity whose values are read. It is also used to find a context when a new
			/// target is created.
			/// </summary>
			private PurchaseAnalysis ParentEntity { get; set; }
			private PurchaseAnalysis TemplateSalesAccount { get; set; }
			/// <summary>
			/// Empty means no restriction. Any entries make the copy an allow-list.
			/// </summary>
			private List<PurchaseAnalysis.Fields> IncludedFields { get; set; } = new List<PurchaseAnalysis.Fields>();
			/// <summary>
			/// Checked first in every guard, so a field listed here is skipped even if it is also
			/// in IncludedFields.
			/// </summary>
			private List<PurchaseAnalysis.Fields> ExcludedFields { get; set; } = new List<PurchaseAnalysis.Fields>();

			/// <summary>
			/// Only stores the source. No values are read until Into runs, so changes made to the
			/// source in between are included in the copy.
			/// </summary>
			public PurchaseAnalysisCopyRecordRequest(PurchaseAnalysis entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// The signature forces at least one field. Each call replaces the allow-list rather
			/// than extending it: WithFields(Type) followed by WithFields(Value) copies only Value.
			/// Duplicate entries are harmless because only Contains is checked.
			/// </summary>
			public PurchaseAnalysis.PurchaseAnalysisCopyRecordRequest WithFields(PurchaseAnalysis.Fields field, params PurchaseAnalysis.Fields[] fields)
			{
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Like WithFields, each call replaces the previous exclusions, so all fields to skip
			/// must be passed in one call.
			/// </summary>
			public PurchaseAnalysis.PurchaseAnalysisCopyRecordRequest ExceptFields(PurchaseAnalysis.Fields field, params PurchaseAnalysis.Fields[] fields)
			{
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Assigns plain column values into the target in the order of Fields, with one guarded
			/// assignment per member. Navigation properties and the lazy nominal caches are not
			/// copied, and only scalar values are assigned, so source and target share no objects.
			/// If the target has a fetched or assigned NominalDepartment or NominalProject, its
			/// PreSave will overwrite the copied code.
			/// </summary>
			public void Into(PurchaseAnalysis template)
			{

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.AcquisitionTax) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.AcquisitionTax)))
					template.AcquisitionTax = this.ParentEntity.AcquisitionTax;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Advanced) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Advanced)))
					template.Advanced = this.ParentEntity.Advanced;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.AnalysisCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.AnalysisCode)))
					template.AnalysisCode = this.ParentEntity.AnalysisCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.CommodityCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.CommodityCode)))
					template.CommodityCode = this.ParentEntity.CommodityCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.CostCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.CostCode)))
					template.CostCode = this.ParentEntity.CostCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.CostValue) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.CostValue)))
					template.CostValue = this.ParentEntity.CostValue;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.CreationDate) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.CreationDate)))
					template.CreationDate = this.ParentEntity.CreationDate;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.CtryOfSupply) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.CtryOfSupply)))
					template.CtryOfSupply = this.ParentEntity.CtryOfSupply;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.CurrencyCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.CurrencyCode)))
					template.CurrencyCode = this.ParentEntity.CurrencyCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.DeliveryTerms) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.DeliveryTerms)))
					template.DeliveryTerms = this.ParentEntity.DeliveryTerms;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.DomesticReverseCharge) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.DomesticReverseCharge)))
					template.DomesticReverseCharge = this.ParentEntity.DomesticReverseCharge;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.EcAcquisitions) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.EcAcquisitions)))
					template.EcAcquisitions = this.ParentEntity.EcAcquisitions;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.FixedAssetCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.FixedAssetCode)))
					template.FixedAssetCode = this.ParentEntity.FixedAssetCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.FixedAssetsCategory) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.FixedAssetsCategory)))
					template.FixedAssetsCategory = this.ParentEntity.FixedAssetsCategory;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.FixedAssetsDescription) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.FixedAssetsDescription)))
					template.FixedAssetsDescription = this.ParentEntity.FixedAssetsDescription;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.FixedSubAssetCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.FixedSubAssetCode)))
					template.FixedSubAssetCode = this.ParentEntity.FixedSubAssetCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.ForeignCost) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.ForeignCost)))
					template.ForeignCost = this.ParentEntity.ForeignCost;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.ForeignDecimals) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.ForeignDecimals)))
					template.ForeignDecimals = this.ParentEntity.ForeignDecimals;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.ForeignSdValue) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.ForeignSdValue)))
					template.ForeignSdValue = this.ParentEntity.ForeignSdValue;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.ForeignValue) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.ForeignValue)))
					template.ForeignValue = this.ParentEntity.ForeignValue;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.ForeignVat) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.ForeignVat)))
					template.ForeignVat = this.ParentEntity.ForeignVat;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Inputs) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Inputs)))
					template.Inputs = this.ParentEntity.Inputs;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.InputTax) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.InputTax)))
					template.InputTax = this.ParentEntity.InputTax;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.InterBranch) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.InterBranch)))
					template.InterBranch = this.ParentEntity.InterBranch;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.JobLineNumber) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.JobLineNumber)))
					template.JobLineNumber = this.ParentEntity.JobLineNumber;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.JobNumber) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.JobNumber)))
					template.JobNumber = this.ParentEntity.JobNumber;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.MaxSettlementDiscount) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.MaxSettlementDiscount)))
					template.MaxSettlementDiscount = this.ParentEntity.MaxSettlementDiscount;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.ModeOfTransport) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.ModeOfTransport)))
					template.ModeOfTransport = this.ParentEntity.ModeOfTransport;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.NatureOfTransaction) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.NatureOfTransaction)))
					template.NatureOfTransaction = this.ParentEntity.NatureOfTransaction;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.NetMassInKgs) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.NetMassInKgs)))
					template.NetMassInKgs = this.ParentEntity.NetMassInKgs;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.NominalDepartmentCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.NominalDepartmentCode)))
					template.NominalDepartmentCode = this.ParentEntity.NominalDepartmentCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.NominalProjectCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.NominalProjectCode)))
					template.NominalProjectCode = this.ParentEntity.NominalProjectCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.NorthernIrelandIndicator) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.NorthernIrelandIndicator)))
					template.NorthernIrelandIndicator = this.ParentEntity.NorthernIrelandIndicator;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.OriginCountryCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.OriginCountryCode)))
					template.OriginCountryCode = this.ParentEntity.OriginCountryCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Phase) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Phase)))
					template.Phase = this.ParentEntity.Phase;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.PostProcessSd) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.PostProcessSd)))
					template.PostProcessSd = this.ParentEntity.PostProcessSd;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.PreProcessSd) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.PreProcessSd)))
					template.PreProcessSd = this.ParentEntity.PreProcessSd;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.PurchaseAccountCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.PurchaseAccountCode)))
					template.PurchaseAccountCode = this.ParentEntity.PurchaseAccountCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.PvaImport) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.PvaImport)))
					template.PvaImport = this.ParentEntity.PvaImport;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Quantity) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Quantity)))
					template.Quantity = this.ParentEntity.Quantity;

				// RecordStatus is copied like any other field. Copying a Deleted (2) source
				// therefore makes the target Deleted unless RecordStatus is excluded.
				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.RecordStatus) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.RecordStatus)))
					template.RecordStatus = this.ParentEntity.RecordStatus;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Reference) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Reference)))
					template.Reference = this.ParentEntity.Reference;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.ReverseCharge) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.ReverseCharge)))
					template.ReverseCharge = this.ParentEntity.ReverseCharge;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SdInclude) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SdInclude)))
					template.SdInclude = this.ParentEntity.SdInclude;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SdValue) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SdValue)))
					template.SdValue = this.ParentEntity.SdValue;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SettlementDiscountVatAdjustment) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SettlementDiscountVatAdjustment)))
					template.SettlementDiscountVatAdjustment = this.ParentEntity.SettlementDiscountVatAdjustment;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SuppAnalysisCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SuppAnalysisCode)))
					template.SuppAnalysisCode = this.ParentEntity.SuppAnalysisCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SupplyAccountNumber) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SupplyAccountNumber)))
					template.SupplyAccountNumber = this.ParentEntity.SupplyAccountNumber;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SuppType) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SuppType)))
					template.SuppType = this.ParentEntity.SuppType;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SuppUnits) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SuppUnits)))
					template.SuppUnits = this.ParentEntity.SuppUnits;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.TaxPoint) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.TaxPoint)))
					template.TaxPoint = this.ParentEntity.TaxPoint;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.TransactionDate) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.TransactionDate)))
					template.TransactionDate = this.ParentEntity.TransactionDate;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.TransferredToVat) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.TransferredToVat)))
					template.TransferredToVat = this.ParentEntity.TransferredToVat;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Type) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Type)))
					template.Type = this.ParentEntity.Type;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.UpdateBox6OnVatReturn) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.UpdateBox6OnVatReturn)))
					template.UpdateBox6OnVatReturn = this.ParentEntity.UpdateBox6OnVatReturn;

				// Value is copied without VatValue or CostValue being recomputed. Copying only
				// some money fields can leave the target's amounts inconsistent with each other.
				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Value) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Value)))
					template.Value = this.ParentEntity.Value;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.VatAftSettlementDiscount1) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.VatAftSettlementDiscount1)))
					template.VatAftSettlementDiscount1 = this.ParentEntity.VatAftSettlementDiscount1;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.VatAftSettlementDiscount2) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.VatAftSettlementDiscount2)))
					template.VatAftSettlementDiscount2 = this.ParentEntity.VatAftSettlementDiscount2;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.VatCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.VatCode)))
					template.VatCode = this.ParentEntity.VatCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.VatCodeType) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.VatCodeType)))
					template.VatCodeType = this.ParentEntity.VatCodeType;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.VatCountryTypeCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.VatCountryTypeCode)))
					template.VatCountryTypeCode = this.ParentEntity.VatCountryTypeCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.VatRate) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.VatRate)))
					template.VatRate = this.ParentEntity.VatRate;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.VatRegistration) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.VatRegistration)))
					template.VatRegistration = this.ParentEntity.VatRegistration;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.VatRegistrationCountryPreference) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.VatRegistrationCountryPreference)))
					template.VatRegistrationCountryPreference = this.ParentEntity.VatRegistrationCountryPreference;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.VatValue) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.VatValue)))
					template.VatValue = this.ParentEntity.VatValue;

			}
			/// <summary>
			/// When the source has a context, the new entity comes from that CompanyDatabase's
			/// GetNewPurchaseAnalysis(false, true). Otherwise it comes from the parameterless
			/// constructor, whose uncopied strings are null. For example, a context-free source
			/// copied with WithFields(Value) gives a result whose Advanced is null, and reading
			/// AdvancedEnum on it throws.
			/// </summary>
			public PurchaseAnalysis AsPurchaseAnalysis()
			{
				// The cast assumes the source's context is a CompanyDatabase. Any other
				// CoreContext type throws InvalidCastException.
				var entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseAnalysis(false, true) : new PurchaseAnalysis();
				this.Into(entity);
				return entity;
			}

			/// <summary>
			/// Copies into a PurchaseHistory only the subset of fields that type receives, filtered
			/// with the same PurchaseAnalysis.Fields rules. Included fields with no assignment
			/// below, such as VatValue or TaxPoint, are silently skipped. Several values land under
			/// different names on the history side.
			/// </summary>
			public void Into(PurchaseHistory template)
			{

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Advanced) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Advanced)))
					template.Advanced = this.ParentEntity.Advanced;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.AnalysisCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.AnalysisCode)))
					template.AnalysisCode = this.ParentEntity.AnalysisCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.CostCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.CostCode)))
					template.CostCode = this.ParentEntity.CostCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.JobLineNumber) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.JobLineNumber)))
					template.JobLineNumber = this.ParentEntity.JobLineNumber;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.JobNumber) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.JobNumber)))
					template.JobNumber = this.ParentEntity.JobNumber;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.NominalDepartmentCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.NominalDepartmentCode)))
					template.NominalDepartmentCode = this.ParentEntity.NominalDepartmentCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.NominalProjectCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.NominalProjectCode)))
					template.NominalProjectCode = this.ParentEntity.NominalProjectCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Phase) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Phase)))
					template.Phase = this.ParentEntity.Phase;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.PurchaseAccountCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.PurchaseAccountCode)))
					template.PurchaseAccountCode = this.ParentEntity.PurchaseAccountCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.PvaImport) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.PvaImport)))
					template.PvaImport = this.ParentEntity.PvaImport;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Quantity) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Quantity)))
					template.Quantity = this.ParentEntity.Quantity;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.RecordStatus) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.RecordStatus)))
					template.RecordStatus = this.ParentEntity.RecordStatus;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Reference) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Reference)))
					template.Reference = this.ParentEntity.Reference;

				// ReverseCharge is stored in the history's UpdateBox1OnVatReturn, so including
				// ReverseCharge in the filter controls that target property.
				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.ReverseCharge) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.ReverseCharge)))
					template.UpdateBox1OnVatReturn = this.ParentEntity.ReverseCharge;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SettlementDiscountVatAdjustment) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SettlementDiscountVatAdjustment)))
					template.SettlementDiscountVatAdjustment = this.ParentEntity.SettlementDiscountVatAdjustment;

				// Source SuppAnalysisCode goes to SupplierAnalCode on the history. The filter
				// still uses the source-side name.
				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SuppAnalysisCode) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SuppAnalysisCode)))
					template.SupplierAnalCode = this.ParentEntity.SuppAnalysisCode;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SupplyAccountNumber) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SupplyAccountNumber)))
					template.SupplyAccountNumber = this.ParentEntity.SupplyAccountNumber;

				// SuppType becomes the history's SupplierTypeCode.
				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.SuppType) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.SuppType)))
					template.SupplierTypeCode = this.ParentEntity.SuppType;

				// TransactionDate is stored in the history's Date property, keeping its nullable
				// value as is.
				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.TransactionDate) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.TransactionDate)))
					template.Date = this.ParentEntity.TransactionDate;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Type) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Type)))
					template.Type = this.ParentEntity.Type;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.UpdateBox6OnVatReturn) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.UpdateBox6OnVatReturn)))
					template.UpdateBox6OnVatReturn = this.ParentEntity.UpdateBox6OnVatReturn;

				if (!this.ExcludedFields.Contains(PurchaseAnalysis.Fields.Value) &&
					(this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PurchaseAnalysis.Fields.Value)))
					template.Value = this.ParentEntity.Value;

			}
			/// <summary>
			/// Works like AsPurchaseAnalysis: it uses the source context's
			/// GetNewPurchaseHistory(false, true) when a context exists and a bare PurchaseHistory
			/// otherwise, then fills it with the history form of Into.
			/// </summary>
			public PurchaseHistory AsPurchaseHistory()
			{
				// Like the analysis case, this cast requires the source's context to be a
				// CompanyDatabase.
				var entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseHistory(false, true) : new PurchaseHistory();
				this.Into(entity);
				return entity;
			}
		}
		#endregion

	}
}
