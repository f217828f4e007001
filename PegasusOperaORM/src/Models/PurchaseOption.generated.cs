/*
 * Maps PurchaseOption onto the pparm table. Each mapped property carries its column name and
 * display label, and some also carry range, pattern or required-value validation. The
 * parameterless constructor leaves every value at its CLR default, while the context-taking
 * constructor can apply defaults and a new record id. A nested copy request copies chosen column
 * values from one record into another, with the Fields enum naming the columns that can take part.
 * AsPurchaseOption creates the target and then runs the same copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	[Table("pparm")]
	public partial class PurchaseOption : CoreModelClass 
	{
		#region properties
		/// <summary>
		/// Instance override of the base class's table lookup. It returns the same literal as the
		/// Table attribute and the static method below, so renaming the table means changing all
		/// three.
		/// </summary>
		public override string GetTableName()
		{
			return "pparm";
		}

		/// <summary>
		/// Static counterpart for code that needs the table name before any PurchaseOption exists.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "pparm";
		}
		#endregion properties

		/// <summary>
		/// Leaves every string property null, every decimal 0, every bool false, RecordStatus 0 and
		/// no ParentContext. The text-backed enum and label properties trim their column, so they
		/// throw on such an object until those strings are set.
		/// </summary>
		public PurchaseOption()
		{}
		/// <summary>
		/// Binds the record to a CompanyDatabase and can optionally apply defaults and a fresh id.
		/// The two flags are independent. Passing true and false gives a defaulted record with no
		/// RecordId yet. Passing false and true gives an id on a record whose strings are still
		/// null.
		/// </summary>
		public PurchaseOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// ParentContext is set first. AsPurchaseOption later tests it to decide whether to
			// create its target through the context.
			ParentContext = parentContext;
			// Defaults are applied before the id is assigned. Neither step depends on the other,
			// because SetDefaultValues does not touch RecordId.
			if(setDefaultValues) SetDefaultValues();
			if(setRecordNewId) SetNewRecordId();
		}

		/// <summary>
		/// Fills the values a new pparm row starts with. Every string column named here gets an
		/// empty string rather than null. Decimal and bool columns not named keep their CLR default
		/// of 0 or false; for SepaIdType and VatToleranceCheck that reads as OrganisationId and
		/// NoAdjustment. Retain, SuggestedDays, ChequeNumber, RetainForZoom, KeepCreditorsHistory
		/// and PeriodsForCreditorsDays are among the columns left at 0.
		/// </summary>
		public void SetDefaultValues()
		{
			DiscountNomianlAccountCode = "";
			BankNominalAccountCode = "";
			Period = "";
			// Advanced, Approval and ZeroBalance start blank. AdvancedEnum, ApprovalEnum and
			// ZeroBalanceEnum read blank as the lowercase no member, and their labels show "No".
			Advanced = "";
			Approval = "";
			ZeroBalance = "";
			AdjustmentDescription1 = "";
			AdjustmentDescription2 = "";
			AdjustmentDescription3 = "";
			AdjustmentDescription4 = "";
			AdjustmentDescription5 = "";
			AdjustmentDescription6 = "";
			AdjustmentDescription7 = "";
			AdjustmentDescription8 = "";
			AdjustmentDescription9 = "";
			AdjustmentDescription10 = "";
			AdjustmentDescription11 = "";
			AdjustmentDescription12 = "";
			AdjustNominalAccounCodet1 = "";
			AdjustNominalAccountCode2 = "";
			AdjustNominalAccountCode3 = "";
			AdjustNominalAccountCode4 = "";
			AdjustNominalAccountCode5 = "";
			AdjustNominalAccountCode6 = "";
			AdjustNominalAccountCode7 = "";
			AdjustNominalAccountCode8 = "";
			AdjustNominalAccountCode9 = "";
			AdjustNominalAccountCode10 = "";
			AdjustNominalAccountCode11 = "";
			AdjustNominalAccountCode12 = "";
			PaymentDescription1 = "";
			PaymentDescription2 = "";
			PaymentDescription3 = "";
			PaymentDescription4 = "";
			PaymentDescription5 = "";
			PaymentDescription6 = "";
			PaymentDescription7 = "";
			PaymentDescription8 = "";
			PaymentDescription9 = "";
			PaymentDescription10 = "";
			PaymentDescription11 = "";
			PaymentDescription12 = "";
			AnalysisTitle1 = "";
			AnalysisTitle2 = "";
			AnalysisTitle3 = "";
			AnalysisTitle4 = "";
			AnalysisSequence1 = "";
			AnalysisSequence2 = "";
			AnalysisSequence3 = "";
			AnalysisSequence4 = "";
			ExchangeProfitAndLossName = "";
			ExchangeProfitAndLossNominalCde = "";
			BacsSoftware = "";
			AnalysisTitle5 = "";
			AnalysisTitle6 = "";
			AnalysisSequence5 = "";
			AnalysisSequence6 = "";
			PurchaseInvoiceRegisterInvoiceNumber = "";
			PurchaseInvoiceRegisterCreditNumber = "";
			// Also starts blank, so PurchaseInvoiceRegisterAuthorisationEnum reads as no on a new
			// record.
			PurchaseInvoiceRegisterAuthorisation = "";
			SpecialProcess = "";
			PurchaseInvoiceRegisterSpecialProcess = "";
			PaymentCashbookTypeCode1 = "";
			PaymentCashbookTypeCode2 = "";
			PaymentCashbookTypeCode3 = "";
			PaymentCashbookTypeCode4 = "";
			PaymentCashbookTypeCode5 = "";
			PaymentCashbookTypeCode6 = "";
			PaymentCashbookTypeCode7 = "";
			PaymentCashbookTypeCode8 = "";
			PaymentCashbookTypeCode9 = "";
			PaymentCashbookTypeCode10 = "";
			PaymentCashbookTypeCode11 = "";
			PaymentCashbookTypeCode12 = "";
			RefundName1 = "";
			RefundName2 = "";
			RefundName3 = "";
			RefundName4 = "";
			RefundName5 = "";
			RefundName6 = "";
			RefundName7 = "";
			RefundName8 = "";
			RefundName9 = "";
			RefundName10 = "";
			RefundName11 = "";
			RefundName12 = "";
			RefundCashbookTypeCode1 = "";
			RefundCashbookTypeCode2 = "";
			RefundCashbookTypeCode3 = "";
			RefundCashbookTypeCode4 = "";
			RefundCashbookTypeCode5 = "";
			RefundCashbookTypeCode6 = "";
			RefundCashbookTypeCode7 = "";
			RefundCashbookTypeCode8 = "";
			RefundCashbookTypeCode9 = "";
			RefundCashbookTypeCode10 = "";
			RefundCashbookTypeCode11 = "";
			RefundCashbookTypeCode12 = "";
			PurchNominalLink = "";
			CompanyBankSortCd = "";
			CompanyBankAccountCd = "";
			CompanyBankName = "";
			BacsVolIdIrish = "";
			BacsAuthIdIrish = "";
			// The only numeric column given a non-zero default. 21 lies inside the -99 to 999
			// Range declared on LinesOnChequesRemittances.
			LinesOnChequesRemittances = ((decimal)21);
			BacsPaymentReference = "";
			Bic = "";
			Iban = "";
			AdditionalBacsSys = "";
			AdditionalBic = "";
			AdditionalIban = "";
			AdditionalSortCode = "";
			AdditionalBankAcc = "";
			AdditionalBankName = "";
			SepaPaymentReference = "";
			AdditionalSepaPaymentReference = "";
			SepaInitId = "";
			AdditionalSepaInitId = "";
			// BatchBookType and AdditionalSepaBatchType are the only bool columns set to true
			// here. Every other bool, including SpecifyBatchBook and AdditionalSpecBatchBook,
			// stays false.
			BatchBookType = true;
			AdditionalSepaBatchType = true;
			SepaCategoryPurpCode = "";
			AdditionalSepaCategoryPurp = "";
			SepaTestSetting = "";
			AdditionalSepaTestSetting = "";
			// Only two description columns get literal text instead of blanks: this one and
			// WriteOffDescription further down.
			AdjustmentDescriptionSdVat = "VAT Adjust";
			NominalAccountCodeSdVat = "";
			SdVatAdjustmentReason = "";
			SdAnCode = "";
			WriteOffDescription = "Write Off";
			WriteOffNominalLedgerAccountCode = "";
			// Both dates come from the base class's Now(). The OperaRequired attributes on these
			// two properties mark them as mandatory. CopyRecordRequest never copies them, so a
			// copy target keeps whatever dates it already had.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// State 1 reads as Active through RecordStatusType.
			RecordStatus = 1;
		}

		/// <summary>
		/// Assigns RecordId from the base class's NewId(). Calling it again on the same object
		/// replaces the id.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// Starts a copy request with this record as the source. Nothing is copied until Into or
		/// AsPurchaseOption runs, and values are read at that point. Changes made to this record
		/// after CopyRecord but before that call are therefore included.
		/// </summary>
		public PurchaseOptionCopyRecordRequest CopyRecord()
		{
			return new PurchaseOptionCopyRecordRequest(this);
		}

		/// <summary>
		/// Each mapped property names its pparm column with Column and its label with Display. They
		/// are virtual, so a subclass or proxy may override them. Several of them are read by
		/// computed properties: Advanced, Approval, ZeroBalance,
		/// PurchaseInvoiceRegisterAuthorisation, SepaIdType, AdditionalSepaIdType,
		/// VatToleranceCheck and RecordStatus.
		/// </summary>
		[Column("pp_discnom")]
		[Display(Name = "Discount Nomianl A/C")]
		public virtual string DiscountNomianlAccountCode { get; set; }
		[Column("pp_banknom")]
		[Display(Name = "Bank Nominal A/C")]
		public virtual string BankNominalAccountCode { get; set; }
		[Column("pp_period")]
		[Display(Name = "Period")]
		public virtual string Period { get; set; }
		/// <summary>
		/// Stored as text. AdvancedEnum and AdvancedDisplayText recognise "Y", "N" or blank here,
		/// after trimming.
		/// </summary>
		[Column("pp_advance")]
		[Display(Name = "Advanced")]
		public virtual string Advanced { get; set; }
		/// <summary>
		/// Range parses its string bounds as decimal and accepts -9 to 99 inclusive, so 99.5 or 100
		/// fails validation with the shared message. SuggestedDays and RetainForZoom use the same
		/// bounds.
		/// </summary>
		[Column("pp_retain")]
		[Display(Name = "Retain")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Retain { get; set; }
		[Column("pp_approve")]
		[Display(Name = "Approval")]
		public virtual string Approval { get; set; }
		[Column("pp_zero")]
		[Display(Name = "Zero Balance")]
		public virtual string ZeroBalance { get; set; }
		[Column("pp_sugdays")]
		[Display(Name = "Suggested Days")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SuggestedDays { get; set; }
		/// <summary>
		/// Wider range than the other numeric columns, -99999 to 999999 inclusive. A seven-digit
		/// cheque number such as 1000000 fails validation.
		/// </summary>
		[Column("pp_cheqno")]
		[Display(Name = "Cheque Number")]
		[Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ChequeNumber { get; set; }
		[Column("pp_adj01")]
		[Display(Name = "Adjust. Desc. 1")]
		public virtual string AdjustmentDescription1 { get; set; }
		[Column("pp_adj02")]
		[Display(Name = "Adjust. Desc. 2")]
		public virtual string AdjustmentDescription2 { get; set; }
		[Column("pp_adj03")]
		[Display(Name = "Adjust. Desc. 3")]
		public virtual string AdjustmentDescription3 { get; set; }
		[Column("pp_adj04")]
		[Display(Name = "Adjust. Desc. 4")]
		public virtual string AdjustmentDescription4 { get; set; }
		[Column("pp_adj05")]
		[Display(Name = "Adjust. Desc. 5")]
		public virtual string AdjustmentDescription5 { get; set; }
		[Column("pp_adj06")]
		[Display(Name = "Adjust. Desc. 6")]
		public virtual string AdjustmentDescription6 { get; set; }
		[Column("pp_adj07")]
		[Display(Name = "Adjust. Desc. 7")]
		public virtual string AdjustmentDescription7 { get; set; }
		[Column("pp_adj08")]
		[Display(Name = "Adjust. Desc. 8")]
		public virtual string AdjustmentDescription8 { get; set; }
		[Column("pp_adj09")]
		[Display(Name = "Adjust. Desc. 9")]
		public virtual string AdjustmentDescription9 { get; set; }
		[Column("pp_adj10")]
		[Display(Name = "Adjust. Desc. 10")]
		public virtual string AdjustmentDescription10 { get; set; }
		[Column("pp_adj11")]
		[Display(Name = "Adjust. Desc. 11")]
		public virtual string AdjustmentDescription11 { get; set; }
		[Column("pp_adj12")]
		[Display(Name = "Adjust. Desc. 12")]
		public virtual string AdjustmentDescription12 { get; set; }
		/// <summary>
		/// The property, its Fields member and the obsolete alias's message all use this spelling,
		/// while its neighbours run from AdjustNominalAccountCode2 onward. Code that builds the
		/// twelve names in a loop must treat the first one separately.
		/// </summary>
		[Column("pp_adj01nm")]
		[Display(Name = "Adjust Nom. A/C 1")]
		public virtual string AdjustNominalAccounCodet1 { get; set; }
		[Column("pp_adj02nm")]
		[Display(Name = "Adjust Nom. A/C 2")]
		public virtual string AdjustNominalAccountCode2 { get; set; }
		[Column("pp_adj03nm")]
		[Display(Name = "Adjust Nom. A/C 3")]
		public virtual string AdjustNominalAccountCode3 { get; set; }
		[Column("pp_adj04nm")]
		[Display(Name = "Adjust Nom. A/C 4")]
		public virtual string AdjustNominalAccountCode4 { get; set; }
		[Column("pp_adj05nm")]
		[Display(Name = "Adjust Nom. A/C 5")]
		public virtual string AdjustNominalAccountCode5 { get; set; }
		[Column("pp_adj06nm")]
		[Display(Name = "Adjust Nom. A/C 6")]
		public virtual string AdjustNominalAccountCode6 { get; set; }
		[Column("pp_adj07nm")]
		[Display(Name = "Adjust Nom. A/C 7")]
		public virtual string AdjustNominalAccountCode7 { get; set; }
		[Column("pp_adj08nm")]
		[Display(Name = "Adjust Nom. A/C 8")]
		public virtual string AdjustNominalAccountCode8 { get; set; }
		[Column("pp_adj09nm")]
		[Display(Name = "Adjust Nom. A/C 9")]
		public virtual string AdjustNominalAccountCode9 { get; set; }
		[Column("pp_adj10nm")]
		[Display(Name = "Adjust Nom. A/C 10")]
		public virtual string AdjustNominalAccountCode10 { get; set; }
		[Column("pp_adj11nm")]
		[Display(Name = "Adjust Nom. A/C 11")]
		public virtual string AdjustNominalAccountCode11 { get; set; }
		[Column("pp_adj12nm")]
		[Display(Name = "Adjust Nom. A/C 12")]
		public virtual string AdjustNominalAccountCode12 { get; set; }
		[Column("pp_pay01")]
		[Display(Name = "Paymt. Desc. 1")]
		public virtual string PaymentDescription1 { get; set; }
		[Column("pp_pay02")]
		[Display(Name = "Paymt. Desc. 2")]
		public virtual string PaymentDescription2 { get; set; }
		[Column("pp_pay03")]
		[Display(Name = "Paymt. Desc. 3")]
		public virtual string PaymentDescription3 { get; set; }
		[Column("pp_pay04")]
		[Display(Name = "Paymt. Desc. 4")]
		public virtual string PaymentDescription4 { get; set; }
		[Column("pp_pay05")]
		[Display(Name = "Paymt. Desc. 5")]
		public virtual string PaymentDescription5 { get; set; }
		[Column("pp_pay06")]
		[Display(Name = "Paymt. Desc. 6")]
		public virtual string PaymentDescription6 { get; set; }
		[Column("pp_pay07")]
		[Display(Name = "Paymt. Desc. 7")]
		public virtual string PaymentDescription7 { get; set; }
		[Column("pp_pay08")]
		[Display(Name = "Paymt. Desc. 8")]
		public virtual string PaymentDescription8 { get; set; }
		[Column("pp_pay09")]
		[Display(Name = "Paymt. Desc. 9")]
		public virtual string PaymentDescription9 { get; set; }
		[Column("pp_pay10")]
		[Display(Name = "Paymt. Desc. 10")]
		public virtual string PaymentDescription10 { get; set; }
		[Column("pp_pay11")]
		[Display(Name = "Paymt. Desc. 11")]
		public virtual string PaymentDescription11 { get; set; }
		[Column("pp_pay12")]
		[Display(Name = "Paymt. Desc. 12")]
		public virtual string PaymentDescription12 { get; set; }
		[Column("pp_an1titl")]
		[Display(Name = "Analysis Title 1")]
		public virtual string AnalysisTitle1 { get; set; }
		[Column("pp_an2titl")]
		[Display(Name = "Analysis Title 2")]
		public virtual string AnalysisTitle2 { get; set; }
		[Column("pp_an3titl")]
		[Display(Name = "Analysis Title 3")]
		public virtual string AnalysisTitle3 { get; set; }
		[Column("pp_an4titl")]
		[Display(Name = "Analysis Title 4")]
		public virtual string AnalysisTitle4 { get; set; }
		[Column("pp_an1seq")]
		[Display(Name = "Analysis Seq. 1")]
		public virtual string AnalysisSequence1 { get; set; }
		[Column("pp_an2seq")]
		[Display(Name = "Analysis Seq. 2")]
		public virtual string AnalysisSequence2 { get; set; }
		[Column("pp_an3seq")]
		[Display(Name = "Analysis Seq. 3")]
		public virtual string AnalysisSequence3 { get; set; }
		[Column("pp_an4seq")]
		[Display(Name = "Analysis Seq. 4")]
		public virtual string AnalysisSequence4 { get; set; }
		[Column("pp_xchange")]
		[Display(Name = "Exch.P/L Name")]
		public virtual string ExchangeProfitAndLossName { get; set; }
		[Column("pp_xchgnom")]
		[Display(Name = "Exch.P/L Nominal Cde")]
		public virtual string ExchangeProfitAndLossNominalCde { get; set; }
		/// <summary>
		/// Shares the -9 to 99 range of Retain and SuggestedDays.
		/// </summary>
		[Column("pp_retzoom")]
		[Display(Name = "Retain for Zoom")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal RetainForZoom { get; set; }
		[Column("pp_bacs")]
		[Display(Name = "BACS Software")]
		public virtual string BacsSoftware { get; set; }
		[Column("pp_settovr")]
		[Display(Name = "Sett. Disc. Override")]
		public virtual bool SettlementDiscountOverride { get; set; }
		[Column("pp_an5titl")]
		[Display(Name = "Analysis Title 5")]
		public virtual string AnalysisTitle5 { get; set; }
		[Column("pp_an6titl")]
		[Display(Name = "Analysis Title 6")]
		public virtual string AnalysisTitle6 { get; set; }
		[Column("pp_an5seq")]
		[Display(Name = "Analysis Seq. 5")]
		public virtual string AnalysisSequence5 { get; set; }
		[Column("pp_an6seq")]
		[Display(Name = "Analysis Seq. 6")]
		public virtual string AnalysisSequence6 { get; set; }
		[Column("pp_ovrbank")]
		[Display(Name = "Override Bank A/C")]
		public virtual bool OverrideBankAccount { get; set; }
		[Column("pp_piref")]
		[Display(Name = "PIR Invoice No.")]
		public virtual string PurchaseInvoiceRegisterInvoiceNumber { get; set; }
		[Column("pp_picrd")]
		[Display(Name = "PIR Credit No.")]
		public virtual string PurchaseInvoiceRegisterCreditNumber { get; set; }
		/// <summary>
		/// Read by PurchaseInvoiceRegisterAuthorisationEnum and its label, which recognise "Y", "N"
		/// or blank after trimming.
		/// </summary>
		[Column("pp_piraut")]
		[Display(Name = "PIR Authorisation")]
		public virtual string PurchaseInvoiceRegisterAuthorisation { get; set; }
		[Column("pp_specrtn")]
		[Display(Name = "Special Process")]
		public virtual string SpecialProcess { get; set; }
		[Column("pp_specpir")]
		[Display(Name = "PIR Special Process")]
		public virtual string PurchaseInvoiceRegisterSpecialProcess { get; set; }
		/// <summary>
		/// Twelve numbered payment cashbook type codes follow, numbered 1 to 12 like
		/// PaymentDescription and CashPayment. The refund columns below repeat that numbering with
		/// RefundName, RefundCashbookTypeCode and CashRefund.
		/// </summary>
		[Column("pp_pcbty01")]
		[Display(Name = "Payment CB Type 1")]
		public virtual string PaymentCashbookTypeCode1 { get; set; }
		[Column("pp_pcbty02")]
		[Display(Name = "Payment CB Type 2")]
		public virtual string PaymentCashbookTypeCode2 { get; set; }
		[Column("pp_pcbty03")]
		[Display(Name = "Payment CB Type 3")]
		public virtual string PaymentCashbookTypeCode3 { get; set; }
		[Column("pp_pcbty04")]
		[Display(Name = "Payment CB Type 4")]
		public virtual string PaymentCashbookTypeCode4 { get; set; }
		[Column("pp_pcbty05")]
		[Display(Name = "Payment CB Type 5")]
		public virtual string PaymentCashbookTypeCode5 { get; set; }
		[Column("pp_pcbty06")]
		[Display(Name = "Payment CB Type 6")]
		public virtual string PaymentCashbookTypeCode6 { get; set; }
		[Column("pp_pcbty07")]
		[Display(Name = "Payment CB Type 7")]
		public virtual string PaymentCashbookTypeCode7 { get; set; }
		[Column("pp_pcbty08")]
		[Display(Name = "Payment CB Type 8")]
		public virtual string PaymentCashbookTypeCode8 { get; set; }
		[Column("pp_pcbty09")]
		[Display(Name = "Payment CB Type 9")]
		public virtual string PaymentCashbookTypeCode9 { get; set; }
		[Column("pp_pcbty10")]
		[Display(Name = "Payment CB Type 10")]
		public virtual string PaymentCashbookTypeCode10 { get; set; }
		[Column("pp_pcbty11")]
		[Display(Name = "Payment CB Type 11")]
		public virtual string PaymentCashbookTypeCode11 { get; set; }
		[Column("pp_pcbty12")]
		[Display(Name = "Payment CB Type 12")]
		public virtual string PaymentCashbookTypeCode12 { get; set; }
		[Column("pp_pcash01")]
		[Display(Name = "Cash Payment 1")]
		public virtual bool CashPayment1 { get; set; }
		[Column("pp_pcash02")]
		[Display(Name = "Cash Payment 2")]
		public virtual bool CashPayment2 { get; set; }
		[Column("pp_pcash03")]
		[Display(Name = "Cash Payment 3")]
		public virtual bool CashPayment3 { get; set; }
		[Column("pp_pcash04")]
		[Display(Name = "Cash Payment 4")]
		public virtual bool CashPayment4 { get; set; }
		[Column("pp_pcash05")]
		[Display(Name = "Cash Payment 5")]
		public virtual bool CashPayment5 { get; set; }
		[Column("pp_pcash06")]
		[Display(Name = "Cash Payment 6")]
		public virtual bool CashPayment6 { get; set; }
		[Column("pp_pcash07")]
		[Display(Name = "Cash Payment 7")]
		public virtual bool CashPayment7 { get; set; }
		[Column("pp_pcash08")]
		[Display(Name = "Cash Payment 8")]
		public virtual bool CashPayment8 { get; set; }
		[Column("pp_pcash09")]
		[Display(Name = "Cash Payment 9")]
		public virtual bool CashPayment9 { get; set; }
		[Column("pp_pcash10")]
		[Display(Name = "Cash Payment 10")]
		public virtual bool CashPayment10 { get; set; }
		[Column("pp_pcash11")]
		[Display(Name = "Cash Payment 11")]
		public virtual bool CashPayment11 { get; set; }
		[Column("pp_pcash12")]
		[Display(Name = "Cash Payment 12")]
		public virtual bool CashPayment12 { get; set; }
		/// <summary>
		/// Refund names, like the other numbered text columns, start as empty strings after
		/// SetDefaultValues.
		/// </summary>
		[Column("pp_rfd01")]
		[Display(Name = "Refund Name 1")]
		public virtual string RefundName1 { get; set; }
		[Column("pp_rfd02")]
		[Display(Name = "Refund Name 2")]
		public virtual string RefundName2 { get; set; }
		[Column("pp_rfd03")]
		[Display(Name = "Refund Name 3")]
		public virtual string RefundName3 { get; set; }
		[Column("pp_rfd04")]
		[Display(Name = "Refund Name 4")]
		public virtual string RefundName4 { get; set; }
		[Column("pp_rfd05")]
		[Display(Name = "Refund Name 5")]
		public virtual string RefundName5 { get; set; }
		[Column("pp_rfd06")]
		[Display(Name = "Refund Name 6")]
		public virtual string RefundName6 { get; set; }
		[Column("pp_rfd07")]
		[Display(Name = "Refund Name 7")]
		public virtual string RefundName7 { get; set; }
		[Column("pp_rfd08")]
		[Display(Name = "Refund Name 8")]
		public virtual string RefundName8 { get; set; }
		[Column("pp_rfd09")]
		[Display(Name = "Refund Name 9")]
		public virtual string RefundName9 { get; set; }
		[Column("pp_rfd10")]
		[Display(Name = "Refund Name 10")]
		public virtual string RefundName10 { get; set; }
		[Column("pp_rfd11")]
		[Display(Name = "Refund Name 11")]
		public virtual string RefundName11 { get; set; }
		[Column("pp_rfd12")]
		[Display(Name = "Refund Name 12")]
		public virtual string RefundName12 { get; set; }
		[Column("pp_fcbty01")]
		[Display(Name = "Refund CB Type 1")]
		public virtual string RefundCashbookTypeCode1 { get; set; }
		[Column("pp_fcbty02")]
		[Display(Name = "Refund CB Type 2")]
		public virtual string RefundCashbookTypeCode2 { get; set; }
		[Column("pp_fcbty03")]
		[Display(Name = "Refund CB Type 3")]
		public virtual string RefundCashbookTypeCode3 { get; set; }
		[Column("pp_fcbty04")]
		[Display(Name = "Refund CB Type 4")]
		public virtual string RefundCashbookTypeCode4 { get; set; }
		[Column("pp_fcbty05")]
		[Display(Name = "Refund CB Type 5")]
		public virtual string RefundCashbookTypeCode5 { get; set; }
		[Column("pp_fcbty06")]
		[Display(Name = "Refund CB Type 6")]
		public virtual string RefundCashbookTypeCode6 { get; set; }
		[Column("pp_fcbty07")]
		[Display(Name = "Refund CB Type 7")]
		public virtual string RefundCashbookTypeCode7 { get; set; }
		[Column("pp_fcbty08")]
		[Display(Name = "Refund CB Type 8")]
		public virtual string RefundCashbookTypeCode8 { get; set; }
		[Column("pp_fcbty09")]
		[Display(Name = "Refund CB Type 9")]
		public virtual string RefundCashbookTypeCode9 { get; set; }
		[Column("pp_fcbty10")]
		[Display(Name = "Refund CB Type 10")]
		public virtual string RefundCashbookTypeCode10 { get; set; }
		[Column("pp_fcbty11")]
		[Display(Name = "Refund CB Type 11")]
		public virtual string RefundCashbookTypeCode11 { get; set; }
		[Column("pp_fcbty12")]
		[Display(Name = "Refund CB Type 12")]
		public virtual string RefundCashbookTypeCode12 { get; set; }
		[Column("pp_fcash01")]
		[Display(Name = "Cash Refund 1")]
		public virtual bool CashRefund1 { get; set; }
		[Column("pp_fcash02")]
		[Display(Name = "Cash Refund 2")]
		public virtual bool CashRefund2 { get; set; }
		[Column("pp_fcash03")]
		[Display(Name = "Cash Refund 3")]
		public virtual bool CashRefund3 { get; set; }
		[Column("pp_fcash04")]
		[Display(Name = "Cash Refund 4")]
		public virtual bool CashRefund4 { get; set; }
		[Column("pp_fcash05")]
		[Display(Name = "Cash Refund 5")]
		public virtual bool CashRefund5 { get; set; }
		[Column("pp_fcash06")]
		[Display(Name = "Cash Refund 6")]
		public virtual bool CashRefund6 { get; set; }
		[Column("pp_fcash07")]
		[Display(Name = "Cash Refund 7")]
		public virtual bool CashRefund7 { get; set; }
		[Column("pp_fcash08")]
		[Display(Name = "Cash Refund 8")]
		public virtual bool CashRefund8 { get; set; }
		[Column("pp_fcash09")]
		[Display(Name = "Cash Refund 9")]
		public virtual bool CashRefund9 { get; set; }
		[Column("pp_fcash10")]
		[Display(Name = "Cash Refund 10")]
		public virtual bool CashRefund10 { get; set; }
		[Column("pp_fcash11")]
		[Display(Name = "Cash Refund 11")]
		public virtual bool CashRefund11 { get; set; }
		[Column("pp_fcash12")]
		[Display(Name = "Cash Refund 12")]
		public virtual bool CashRefund12 { get; set; }
		[Column("pp_nlcoid")]
		[Display(Name = "Purch - Nominal Link")]
		public virtual string PurchNominalLink { get; set; }
		/// <summary>
		/// The pattern is six digits with no ^ or $ anchors, unlike the BIC and IBAN patterns
		/// below. AdditionalSortCode carries the same pattern.
		/// </summary>
		[Column("pp_bksort")]
		[Display(Name = "Company-Bank Sort Cd")]
		[OperaRegularExpression("[0-9]{6}", ErrorMessage = "Value of Company-Bank Sort Cd (CompanyBankSortCd) does not match the required text pattern")]
		public virtual string CompanyBankSortCd { get; set; }
		/// <summary>
		/// Eight-digit pattern, also without anchors. AdditionalBankAcc repeats it.
		/// </summary>
		[Column("pp_bkacno")]
		[Display(Name = "Company-Bank A/c Cd")]
		[OperaRegularExpression("[0-9]{8}", ErrorMessage = "Value of Company-Bank A/c Cd (CompanyBankAccountCd) does not match the required text pattern")]
		public virtual string CompanyBankAccountCd { get; set; }
		[Column("pp_bkname")]
		[Display(Name = "Company-Bank Name")]
		public virtual string CompanyBankName { get; set; }
		[Column("pp_bcvolid")]
		[Display(Name = "BACS Vol. ID (Irish)")]
		public virtual string BacsVolIdIrish { get; set; }
		[Column("pp_bcautid")]
		[Display(Name = "BACS Auth.ID (Irish)")]
		public virtual string BacsAuthIdIrish { get; set; }
		[Column("pp_usesugg")]
		[Display(Name = "Use suggested Payday")]
		public virtual bool UseSuggestedPayday { get; set; }
		/// <summary>
		/// KeepCreditorsHistory, PeriodsForCreditorsDays and LinesOnChequesRemittances share the
		/// -99 to 999 range.
		/// </summary>
		[Column("pp_chist")]
		[Display(Name = "Keep Creditors History")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal KeepCreditorsHistory { get; set; }
		[Column("pp_percday")]
		[Display(Name = "Periods for Creditors Days")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodsForCreditorsDays { get; set; }
		[Column("pp_mrc")]
		[Display(Name = "Mandatory Reason Code")]
		public virtual bool MandatoryReasonCode { get; set; }
		[Column("pp_lchqrem")]
		[Display(Name = "Lines on Cheques / Remittances")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LinesOnChequesRemittances { get; set; }
		[Column("pp_incdormant")]
		[Display(Name = "Include Dormant")]
		public virtual bool IncludeDormant { get; set; }
		[Column("pp_palloc")]
		[Display(Name = "Check Palloc")]
		public virtual bool CheckPalloc { get; set; }
		[Column("pp_opawarn")]
		[Display(Name = "Warn if Posting Non Current")]
		public virtual bool WarnIfPostingNonCurrent { get; set; }
		[Column("pp_bacsref")]
		[Display(Name = "BACS Payment Reference")]
		public virtual string BacsPaymentReference { get; set; }
		[Column("pp_frnsugg")]
		[Display(Name = "Foreign banks on Sugg. Paym.")]
		public virtual bool ForeignBanksOnSuggPaym { get; set; }
		[Column("pp_opaupdt")]
		[Display(Name = "Use PIR Tran. Date for NL")]
		public virtual bool UsePurchaseInvoiceRegisterTranDateForNominalLedger { get; set; }
		/// <summary>
		/// The BIC pattern needs six capital letters, then a letter or a digit from 2 to 9, then a
		/// letter other than O or any digit. An optional three letters or digits may follow, and
		/// trailing spaces are allowed. Example: "ABCDGB2L" matches with eight characters, and
		/// "ABCDGB2LXXX  " matches with the extra three and padding. A lower-case "abcdgb2l" does
		/// not match.
		/// </summary>
		[Column("pp_bic")]
		[Display(Name = "BIC")]
		[OperaRegularExpression("^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]
		public virtual string Bic { get; set; }
		/// <summary>
		/// The IBAN pattern needs two capital letters, two digits, then 1 to 30 letters of either
		/// case or digits, with trailing spaces allowed. Spaces inside the number are not accepted.
		/// Example: "XX12ab3" matches and "XX12 AB3" does not.
		/// </summary>
		[Column("pp_iban")]
		[Display(Name = "IBAN")]
		[OperaRegularExpression("^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]
		public virtual string Iban { get; set; }
		[Column("pp_bacsa")]
		[Display(Name = "Add. BACS Sys.")]
		public virtual string AdditionalBacsSys { get; set; }
		/// <summary>
		/// Same BIC pattern as Bic, except that it ends at $ directly. Trailing spaces that Bic
		/// accepts make an AdditionalBic value fail.
		/// </summary>
		[Column("pp_bica")]
		[Display(Name = "Add. BIC")]
		[OperaRegularExpression("^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1}$", ErrorMessage = "Value of Add. BIC (AdditionalBic) does not match the required text pattern")]
		public virtual string AdditionalBic { get; set; }
		/// <summary>
		/// Same shape as the Iban pattern but without the allowance for trailing spaces.
		/// </summary>
		[Column("pp_ibana")]
		[Display(Name = "Add. IBAN")]
		[OperaRegularExpression("^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30}$", ErrorMessage = "Value of Add. IBAN (AdditionalIban) does not match the required text pattern")]
		public virtual string AdditionalIban { get; set; }
		[Column("pp_bksorta")]
		[Display(Name = "Add. Sort Code")]
		[OperaRegularExpression("[0-9]{6}", ErrorMessage = "Value of Add. Sort Code (AdditionalSortCode) does not match the required text pattern")]
		public virtual string AdditionalSortCode { get; set; }
		[Column("pp_bkacnoa")]
		[Display(Name = "Add. Bank Acc.")]
		[OperaRegularExpression("[0-9]{8}", ErrorMessage = "Value of Add. Bank Acc. (AdditionalBankAcc) does not match the required text pattern")]
		public virtual string AdditionalBankAcc { get; set; }
		[Column("pp_bknamea")]
		[Display(Name = "Add. Bank Name")]
		public virtual string AdditionalBankName { get; set; }
		[Column("pp_bpyref")]
		[Display(Name = "SEPA Pay. Ref.")]
		public virtual string SepaPaymentReference { get; set; }
		[Column("pp_bpyrefa")]
		[Display(Name = "Add. SEPA Pay. Ref.")]
		public virtual string AdditionalSepaPaymentReference { get; set; }
		[Column("pp_bintid")]
		[Display(Name = "SEPA Init. ID")]
		public virtual string SepaInitId { get; set; }
		[Column("pp_bintida")]
		[Display(Name = "Add. SEPA Init. ID")]
		public virtual string AdditionalSepaInitId { get; set; }
		/// <summary>
		/// Range is 0 to 9, though SepaIdTypeEnum recognises only 0 and 1.
		/// </summary>
		[Column("pp_bidt")]
		[Display(Name = "SEPA ID Type")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SepaIdType { get; set; }
		[Column("pp_bidta")]
		[Display(Name = "Add. SEPA ID Type")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal AdditionalSepaIdType { get; set; }
		/// <summary>
		/// Specify/type pairs follow for batch booking, payment priority and category purpose, each
		/// with an Additional counterpart. All of them are bools except the two category-purpose
		/// code columns, which are strings.
		/// </summary>
		[Column("pp_bbtch")]
		[Display(Name = "Specify Batch Book.")]
		public virtual bool SpecifyBatchBook { get; set; }
		[Column("pp_bbtcht")]
		[Display(Name = "Batch Book. Type")]
		public virtual bool BatchBookType { get; set; }
		[Column("pp_bbtcha")]
		[Display(Name = "Add. Spec. Batch Book")]
		public virtual bool AdditionalSpecBatchBook { get; set; }
		[Column("pp_bbtchta")]
		[Display(Name = "Add. SEPA Batch Type")]
		public virtual bool AdditionalSepaBatchType { get; set; }
		[Column("pp_bprty")]
		[Display(Name = "Specify Pay Priority")]
		public virtual bool SpecifyPayPriority { get; set; }
		[Column("pp_bprtyt")]
		[Display(Name = "SEPA Pay. Priority Type")]
		public virtual bool SepaPaymentPriorityType { get; set; }
		[Column("pp_bprtya")]
		[Display(Name = "Add. Spec. Pay Priority")]
		public virtual bool AdditionalSpecPayPriority { get; set; }
		[Column("pp_bprtyta")]
		[Display(Name = "Add. SEPA Priority Type")]
		public virtual bool AdditionalSepaPriorityType { get; set; }
		[Column("pp_bcatp")]
		[Display(Name = "Specify Cat. Purp.")]
		public virtual bool SpecifyCategoryPurp { get; set; }
		[Column("pp_bcatpc")]
		[Display(Name = "SEPA Cat. Purp. Code")]
		public virtual string SepaCategoryPurpCode { get; set; }
		[Column("pp_bcatpa")]
		[Display(Name = "Add. Spec. Cat. Purp.")]
		public virtual bool AdditionalSpecCategoryPurp { get; set; }
		[Column("pp_bcatpca")]
		[Display(Name = "Add. SEPA Cat. Purp.")]
		public virtual string AdditionalSepaCategoryPurp { get; set; }
		/// <summary>
		/// The SEPA test settings are strings, while the two test file indicators below are bools.
		/// Both kinds are copied by their own Fields members.
		/// </summary>
		[Column("pp_btest")]
		[Display(Name = "SEPA Test Setting")]
		public virtual string SepaTestSetting { get; set; }
		[Column("pp_btesta")]
		[Display(Name = "Add. SEPA Test Setting")]
		public virtual string AdditionalSepaTestSetting { get; set; }
		[Column("pp_btfile")]
		[Display(Name = "SEPA Test File Ind.")]
		public virtual bool SepaTestFileIndicator { get; set; }
		[Column("pp_btfilea")]
		[Display(Name = "SEPA Test File Ind. Add. BACS")]
		public virtual bool SepaTestFileIndicatorAdditionalBacs { get; set; }
		/// <summary>
		/// This group starts with its description set to "VAT Adjust" and the other text columns
		/// blank. ReduceTurnoverSd starts false.
		/// </summary>
		[Column("pp_adjsvds")]
		[Display(Name = "Adj. Desc. SD VAT")]
		public virtual string AdjustmentDescriptionSdVat { get; set; }
		[Column("pp_adjsvtr")]
		[Display(Name = "Reduce Turnover SD")]
		public virtual bool ReduceTurnoverSd { get; set; }
		[Column("pp_adjsvnm")]
		[Display(Name = "Nom. A/C SD VAT")]
		public virtual string NominalAccountCodeSdVat { get; set; }
		[Column("pp_adjsvrs")]
		[Display(Name = "SD VAT Adj. Reason")]
		public virtual string SdVatAdjustmentReason { get; set; }
		[Column("pp_adjsanc")]
		[Display(Name = "SD An. Code")]
		public virtual string SdAnCode { get; set; }
		/// <summary>
		/// Range is 0 to 9, but VatToleranceCheckEnum names only 0, 1 and 2.
		/// </summary>
		[Column("pp_vattol")]
		[Display(Name = "VAT Tolerance Check")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal VatToleranceCheck { get; set; }
		[Column("pp_writoff")]
		[Display(Name = "Write Off desc.")]
		public virtual string WriteOffDescription { get; set; }
		[Column("pp_woffnm")]
		[Display(Name = "Write Off NL A/C")]
		public virtual string WriteOffNominalLedgerAccountCode { get; set; }
		[Column("pp_wretro")]
		[Display(Name = "Warn Retrospective")]
		public virtual bool WarnRetrospective { get; set; }
		/// <summary>
		/// OperaRequired with the date data type marks the creation date as mandatory.
		/// SetDefaultValues fills it; the parameterless constructor does not.
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		/// <summary>
		/// State column. SetDefaultValues sets 1, and RecordStatusType reads 1, 2 and 3. Unlike the
		/// two dates it is a Fields member, so copy requests carry it over unless it is excluded.
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// Copy helper returned by CopyRecord. It holds the source record and two field lists and
		/// copies matching columns into a target when Into runs. Both lists start empty, which
		/// means every Fields column is copied. RecordId and the two dates are not Fields members,
		/// so no request ever copies them.
		/// </summary>
		public class PurchaseOptionCopyRecordRequest
		{
			/// <summary>
			/// Source record whose values are read when the copy runs, not captured when the
			/// request is made.
			/// </summary>
			private PurchaseOption ParentEntity {get; set;}
			private PurchaseOption TemplateSalesAccount {get; set;}
			/// <summary>
			/// An empty include list places no restriction. Once it has any entry, only the listed
			/// columns are copied.
			/// </summary>
			private List<Fields> IncludedFields {get;set;} = new List<Fields>();
			/// <summary>
			/// Into checks exclusions first, so an excluded column is never copied even if it is
			/// also included.
			/// </summary>
			private List<Fields> ExcludedFields {get;set;} = new List<Fields>();

			public PurchaseOptionCopyRecordRequest(PurchaseOption entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces the include list rather than adding to it. The params array is copied and
			/// the first argument is appended at the end. WithFields(Bic) followed by
			/// WithFields(Iban) leaves only Iban included. At least one field must be named, and
			/// passing null for the params array throws from ToList. Duplicates are kept but have
			/// no effect, because Into only tests membership.
			/// </summary>
			public PurchaseOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add( field );
				return this;
			}

			/// <summary>
			/// Replaces the exclude list in the same way. Combined with WithFields, exclusion wins:
			/// WithFields(Bic, Iban).ExceptFields(Iban) copies only Bic.
			/// </summary>
			public PurchaseOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add( field );
				return this;
			}

			/// <summary>
			/// Copies each column whose Fields member is not excluded and is either included or the
			/// include list is empty. Each step is a plain property assignment, made in the
			/// alphabetical order of Fields. Decimals and bools are values and strings are
			/// immutable, so later changes to one record's properties do not show in the other. The
			/// template must be non-null; otherwise the first column actually copied throws.
			/// </summary>
			public void Into(PurchaseOption template)
			{
				// Each test searches ExcludedFields and then IncludedFields with List.Contains, a
				// linear scan. With short lists the cost is small, but the tests run once for
				// every column handled.
				if(!ExcludedFields.Contains(Fields.AdditionalBacsSys) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalBacsSys))) template.AdditionalBacsSys = ParentEntity.AdditionalBacsSys;

				if(!ExcludedFields.Contains(Fields.AdditionalBankAcc) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalBankAcc))) template.AdditionalBankAcc = ParentEntity.AdditionalBankAcc;

				if(!ExcludedFields.Contains(Fields.AdditionalBankName) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalBankName))) template.AdditionalBankName = ParentEntity.AdditionalBankName;

				if(!ExcludedFields.Contains(Fields.AdditionalBic) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalBic))) template.AdditionalBic = ParentEntity.AdditionalBic;

				if(!ExcludedFields.Contains(Fields.AdditionalIban) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalIban))) template.AdditionalIban = ParentEntity.AdditionalIban;

				if(!ExcludedFields.Contains(Fields.AdditionalSepaBatchType) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSepaBatchType))) template.AdditionalSepaBatchType = ParentEntity.AdditionalSepaBatchType;

				if(!ExcludedFields.Contains(Fields.AdditionalSepaCategoryPurp) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSepaCategoryPurp))) template.AdditionalSepaCategoryPurp = ParentEntity.AdditionalSepaCategoryPurp;

				if(!ExcludedFields.Contains(Fields.AdditionalSepaIdType) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSepaIdType))) template.AdditionalSepaIdType = ParentEntity.AdditionalSepaIdType;

				if(!ExcludedFields.Contains(Fields.AdditionalSepaInitId) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSepaInitId))) template.AdditionalSepaInitId = ParentEntity.AdditionalSepaInitId;

				if(!ExcludedFields.Contains(Fields.AdditionalSepaPaymentReference) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSepaPaymentReference))) template.AdditionalSepaPaymentReference = ParentEntity.AdditionalSepaPaymentReference;

				if(!ExcludedFields.Contains(Fields.AdditionalSepaPriorityType) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSepaPriorityType))) template.AdditionalSepaPriorityType = ParentEntity.AdditionalSepaPriorityType;

				if(!ExcludedFields.Contains(Fields.AdditionalSepaTestSetting) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSepaTestSetting))) template.AdditionalSepaTestSetting = ParentEntity.AdditionalSepaTestSetting;

				if(!ExcludedFields.Contains(Fields.AdditionalSortCode) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSortCode))) template.AdditionalSortCode = ParentEntity.AdditionalSortCode;

				if(!ExcludedFields.Contains(Fields.AdditionalSpecBatchBook) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSpecBatchBook))) template.AdditionalSpecBatchBook = ParentEntity.AdditionalSpecBatchBook;

				if(!ExcludedFields.Contains(Fields.AdditionalSpecCategoryPurp) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSpecCategoryPurp))) template.AdditionalSpecCategoryPurp = ParentEntity.AdditionalSpecCategoryPurp;

				if(!ExcludedFields.Contains(Fields.AdditionalSpecPayPriority) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalSpecPayPriority))) template.AdditionalSpecPayPriority = ParentEntity.AdditionalSpecPayPriority;

				// The twelve adjustment descriptions are visited in the string order of their
				// names: 1, 10, 11, 12, 2 and so on, which matches the Fields numbering. The order
				// has no effect on the result, since each assignment touches only its own column.
				if(!ExcludedFields.Contains(Fields.AdjustmentDescription1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription1))) template.AdjustmentDescription1 = ParentEntity.AdjustmentDescription1;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription10) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription10))) template.AdjustmentDescription10 = ParentEntity.AdjustmentDescription10;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription11) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription11))) template.AdjustmentDescription11 = ParentEntity.AdjustmentDescription11;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription12) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription12))) template.AdjustmentDescription12 = ParentEntity.AdjustmentDescription12;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription2))) template.AdjustmentDescription2 = ParentEntity.AdjustmentDescription2;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription3))) template.AdjustmentDescription3 = ParentEntity.AdjustmentDescription3;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription4))) template.AdjustmentDescription4 = ParentEntity.AdjustmentDescription4;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription5))) template.AdjustmentDescription5 = ParentEntity.AdjustmentDescription5;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription6))) template.AdjustmentDescription6 = ParentEntity.AdjustmentDescription6;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription7) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription7))) template.AdjustmentDescription7 = ParentEntity.AdjustmentDescription7;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription8) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription8))) template.AdjustmentDescription8 = ParentEntity.AdjustmentDescription8;

				if(!ExcludedFields.Contains(Fields.AdjustmentDescription9) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescription9))) template.AdjustmentDescription9 = ParentEntity.AdjustmentDescription9;

				// Copied like any other text column. A source still holding the "VAT Adjust"
				// default passes that text to the target unless it is excluded.
				if(!ExcludedFields.Contains(Fields.AdjustmentDescriptionSdVat) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentDescriptionSdVat))) template.AdjustmentDescriptionSdVat = ParentEntity.AdjustmentDescriptionSdVat;

				// The first adjustment nominal code uses the AdjustNominalAccounCodet1 spelling in
				// both the Fields member and the property.
				if(!ExcludedFields.Contains(Fields.AdjustNominalAccounCodet1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccounCodet1))) template.AdjustNominalAccounCodet1 = ParentEntity.AdjustNominalAccounCodet1;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode10) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode10))) template.AdjustNominalAccountCode10 = ParentEntity.AdjustNominalAccountCode10;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode11) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode11))) template.AdjustNominalAccountCode11 = ParentEntity.AdjustNominalAccountCode11;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode12) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode12))) template.AdjustNominalAccountCode12 = ParentEntity.AdjustNominalAccountCode12;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode2))) template.AdjustNominalAccountCode2 = ParentEntity.AdjustNominalAccountCode2;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode3))) template.AdjustNominalAccountCode3 = ParentEntity.AdjustNominalAccountCode3;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode4))) template.AdjustNominalAccountCode4 = ParentEntity.AdjustNominalAccountCode4;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode5))) template.AdjustNominalAccountCode5 = ParentEntity.AdjustNominalAccountCode5;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode6))) template.AdjustNominalAccountCode6 = ParentEntity.AdjustNominalAccountCode6;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode7) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode7))) template.AdjustNominalAccountCode7 = ParentEntity.AdjustNominalAccountCode7;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode8) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode8))) template.AdjustNominalAccountCode8 = ParentEntity.AdjustNominalAccountCode8;

				if(!ExcludedFields.Contains(Fields.AdjustNominalAccountCode9) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustNominalAccountCode9))) template.AdjustNominalAccountCode9 = ParentEntity.AdjustNominalAccountCode9;

				// The raw flag text is copied, not the enum. A source value of "Y " arrives with
				// its padding, and the target's AdvancedEnum reads it as Yes after trimming.
				if(!ExcludedFields.Contains(Fields.Advanced) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Advanced))) template.Advanced = ParentEntity.Advanced;

				if(!ExcludedFields.Contains(Fields.AnalysisSequence1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisSequence1))) template.AnalysisSequence1 = ParentEntity.AnalysisSequence1;

				if(!ExcludedFields.Contains(Fields.AnalysisSequence2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisSequence2))) template.AnalysisSequence2 = ParentEntity.AnalysisSequence2;

				if(!ExcludedFields.Contains(Fields.AnalysisSequence3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisSequence3))) template.AnalysisSequence3 = ParentEntity.AnalysisSequence3;

				if(!ExcludedFields.Contains(Fields.AnalysisSequence4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisSequence4))) template.AnalysisSequence4 = ParentEntity.AnalysisSequence4;

				if(!ExcludedFields.Contains(Fields.AnalysisSequence5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisSequence5))) template.AnalysisSequence5 = ParentEntity.AnalysisSequence5;

				if(!ExcludedFields.Contains(Fields.AnalysisSequence6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisSequence6))) template.AnalysisSequence6 = ParentEntity.AnalysisSequence6;

				if(!ExcludedFields.Contains(Fields.AnalysisTitle1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisTitle1))) template.AnalysisTitle1 = ParentEntity.AnalysisTitle1;

				if(!ExcludedFields.Contains(Fields.AnalysisTitle2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisTitle2))) template.AnalysisTitle2 = ParentEntity.AnalysisTitle2;

				if(!ExcludedFields.Contains(Fields.AnalysisTitle3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisTitle3))) template.AnalysisTitle3 = ParentEntity.AnalysisTitle3;

				if(!ExcludedFields.Contains(Fields.AnalysisTitle4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisTitle4))) template.AnalysisTitle4 = ParentEntity.AnalysisTitle4;

				if(!ExcludedFields.Contains(Fields.AnalysisTitle5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisTitle5))) template.AnalysisTitle5 = ParentEntity.AnalysisTitle5;

				if(!ExcludedFields.Contains(Fields.AnalysisTitle6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisTitle6))) template.AnalysisTitle6 = ParentEntity.AnalysisTitle6;

				// Approval copies its raw text the same way as Advanced, padding included.
				if(!ExcludedFields.Contains(Fields.Approval) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Approval))) template.Approval = ParentEntity.Approval;

				if(!ExcludedFields.Contains(Fields.BacsAuthIdIrish) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsAuthIdIrish))) template.BacsAuthIdIrish = ParentEntity.BacsAuthIdIrish;

				if(!ExcludedFields.Contains(Fields.BacsPaymentReference) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsPaymentReference))) template.BacsPaymentReference = ParentEntity.BacsPaymentReference;

				if(!ExcludedFields.Contains(Fields.BacsSoftware) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsSoftware))) template.BacsSoftware = ParentEntity.BacsSoftware;

				if(!ExcludedFields.Contains(Fields.BacsVolIdIrish) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsVolIdIrish))) template.BacsVolIdIrish = ParentEntity.BacsVolIdIrish;

				// Nominal account codes are copied as text with no lookup, so the target refers to
				// the same account codes as the source.
				if(!ExcludedFields.Contains(Fields.BankNominalAccountCode) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankNominalAccountCode))) template.BankNominalAccountCode = ParentEntity.BankNominalAccountCode;

				if(!ExcludedFields.Contains(Fields.BatchBookType) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchBookType))) template.BatchBookType = ParentEntity.BatchBookType;

				// Bic, Iban and the bank codes are copied as they are. No validation attribute is
				// checked here, so a value that fails its pattern on the source fails on the
				// target too.
				if(!ExcludedFields.Contains(Fields.Bic) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Bic))) template.Bic = ParentEntity.Bic;

				if(!ExcludedFields.Contains(Fields.CashPayment1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment1))) template.CashPayment1 = ParentEntity.CashPayment1;

				if(!ExcludedFields.Contains(Fields.CashPayment10) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment10))) template.CashPayment10 = ParentEntity.CashPayment10;

				if(!ExcludedFields.Contains(Fields.CashPayment11) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment11))) template.CashPayment11 = ParentEntity.CashPayment11;

				if(!ExcludedFields.Contains(Fields.CashPayment12) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment12))) template.CashPayment12 = ParentEntity.CashPayment12;

				if(!ExcludedFields.Contains(Fields.CashPayment2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment2))) template.CashPayment2 = ParentEntity.CashPayment2;

				if(!ExcludedFields.Contains(Fields.CashPayment3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment3))) template.CashPayment3 = ParentEntity.CashPayment3;

				if(!ExcludedFields.Contains(Fields.CashPayment4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment4))) template.CashPayment4 = ParentEntity.CashPayment4;

				if(!ExcludedFields.Contains(Fields.CashPayment5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment5))) template.CashPayment5 = ParentEntity.CashPayment5;

				if(!ExcludedFields.Contains(Fields.CashPayment6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment6))) template.CashPayment6 = ParentEntity.CashPayment6;

				if(!ExcludedFields.Contains(Fields.CashPayment7) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment7))) template.CashPayment7 = ParentEntity.CashPayment7;

				if(!ExcludedFields.Contains(Fields.CashPayment8) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment8))) template.CashPayment8 = ParentEntity.CashPayment8;

				if(!ExcludedFields.Contains(Fields.CashPayment9) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashPayment9))) template.CashPayment9 = ParentEntity.CashPayment9;

				if(!ExcludedFields.Contains(Fields.CashRefund1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund1))) template.CashRefund1 = ParentEntity.CashRefund1;

				if(!ExcludedFields.Contains(Fields.CashRefund10) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund10))) template.CashRefund10 = ParentEntity.CashRefund10;

				if(!ExcludedFields.Contains(Fields.CashRefund11) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund11))) template.CashRefund11 = ParentEntity.CashRefund11;

				if(!ExcludedFields.Contains(Fields.CashRefund12) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund12))) template.CashRefund12 = ParentEntity.CashRefund12;

				if(!ExcludedFields.Contains(Fields.CashRefund2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund2))) template.CashRefund2 = ParentEntity.CashRefund2;

				if(!ExcludedFields.Contains(Fields.CashRefund3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund3))) template.CashRefund3 = ParentEntity.CashRefund3;

				if(!ExcludedFields.Contains(Fields.CashRefund4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund4))) template.CashRefund4 = ParentEntity.CashRefund4;

				if(!ExcludedFields.Contains(Fields.CashRefund5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund5))) template.CashRefund5 = ParentEntity.CashRefund5;

				if(!ExcludedFields.Contains(Fields.CashRefund6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund6))) template.CashRefund6 = ParentEntity.CashRefund6;

				if(!ExcludedFields.Contains(Fields.CashRefund7) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund7))) template.CashRefund7 = ParentEntity.CashRefund7;

				if(!ExcludedFields.Contains(Fields.CashRefund8) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund8))) template.CashRefund8 = ParentEntity.CashRefund8;

				if(!ExcludedFields.Contains(Fields.CashRefund9) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashRefund9))) template.CashRefund9 = ParentEntity.CashRefund9;

				if(!ExcludedFields.Contains(Fields.CheckPalloc) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CheckPalloc))) template.CheckPalloc = ParentEntity.CheckPalloc;

				// ChequeNumber is copied as it is, so a target made by AsPurchaseOption starts at
				// the source's cheque number unless the column is excluded.
				if(!ExcludedFields.Contains(Fields.ChequeNumber) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChequeNumber))) template.ChequeNumber = ParentEntity.ChequeNumber;

				if(!ExcludedFields.Contains(Fields.CompanyBankAccountCd) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyBankAccountCd))) template.CompanyBankAccountCd = ParentEntity.CompanyBankAccountCd;

				if(!ExcludedFields.Contains(Fields.CompanyBankName) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyBankName))) template.CompanyBankName = ParentEntity.CompanyBankName;

				if(!ExcludedFields.Contains(Fields.CompanyBankSortCd) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyBankSortCd))) template.CompanyBankSortCd = ParentEntity.CompanyBankSortCd;

				if(!ExcludedFields.Contains(Fields.DiscountNomianlAccountCode) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountNomianlAccountCode))) template.DiscountNomianlAccountCode = ParentEntity.DiscountNomianlAccountCode;

				if(!ExcludedFields.Contains(Fields.ExchangeProfitAndLossName) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExchangeProfitAndLossName))) template.ExchangeProfitAndLossName = ParentEntity.ExchangeProfitAndLossName;

				if(!ExcludedFields.Contains(Fields.ExchangeProfitAndLossNominalCde) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExchangeProfitAndLossNominalCde))) template.ExchangeProfitAndLossNominalCde = ParentEntity.ExchangeProfitAndLossNominalCde;

				if(!ExcludedFields.Contains(Fields.ForeignBanksOnSuggPaym) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignBanksOnSuggPaym))) template.ForeignBanksOnSuggPaym = ParentEntity.ForeignBanksOnSuggPaym;

				if(!ExcludedFields.Contains(Fields.Iban) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Iban))) template.Iban = ParentEntity.Iban;

				if(!ExcludedFields.Contains(Fields.IncludeDormant) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IncludeDormant))) template.IncludeDormant = ParentEntity.IncludeDormant;

				if(!ExcludedFields.Contains(Fields.KeepCreditorsHistory) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.KeepCreditorsHistory))) template.KeepCreditorsHistory = ParentEntity.KeepCreditorsHistory;

				if(!ExcludedFields.Contains(Fields.LinesOnChequesRemittances) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LinesOnChequesRemittances))) template.LinesOnChequesRemittances = ParentEntity.LinesOnChequesRemittances;

				if(!ExcludedFields.Contains(Fields.MandatoryReasonCode) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MandatoryReasonCode))) template.MandatoryReasonCode = ParentEntity.MandatoryReasonCode;

				if(!ExcludedFields.Contains(Fields.NominalAccountCodeSdVat) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCodeSdVat))) template.NominalAccountCodeSdVat = ParentEntity.NominalAccountCodeSdVat;

				if(!ExcludedFields.Contains(Fields.OverrideBankAccount) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverrideBankAccount))) template.OverrideBankAccount = ParentEntity.OverrideBankAccount;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode1))) template.PaymentCashbookTypeCode1 = ParentEntity.PaymentCashbookTypeCode1;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode10) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode10))) template.PaymentCashbookTypeCode10 = ParentEntity.PaymentCashbookTypeCode10;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode11) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode11))) template.PaymentCashbookTypeCode11 = ParentEntity.PaymentCashbookTypeCode11;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode12) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode12))) template.PaymentCashbookTypeCode12 = ParentEntity.PaymentCashbookTypeCode12;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode2))) template.PaymentCashbookTypeCode2 = ParentEntity.PaymentCashbookTypeCode2;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode3))) template.PaymentCashbookTypeCode3 = ParentEntity.PaymentCashbookTypeCode3;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode4))) template.PaymentCashbookTypeCode4 = ParentEntity.PaymentCashbookTypeCode4;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode5))) template.PaymentCashbookTypeCode5 = ParentEntity.PaymentCashbookTypeCode5;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode6))) template.PaymentCashbookTypeCode6 = ParentEntity.PaymentCashbookTypeCode6;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode7) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode7))) template.PaymentCashbookTypeCode7 = ParentEntity.PaymentCashbookTypeCode7;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode8) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode8))) template.PaymentCashbookTypeCode8 = ParentEntity.PaymentCashbookTypeCode8;

				if(!ExcludedFields.Contains(Fields.PaymentCashbookTypeCode9) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentCashbookTypeCode9))) template.PaymentCashbookTypeCode9 = ParentEntity.PaymentCashbookTypeCode9;

				if(!ExcludedFields.Contains(Fields.PaymentDescription1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription1))) template.PaymentDescription1 = ParentEntity.PaymentDescription1;

				if(!ExcludedFields.Contains(Fields.PaymentDescription10) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription10))) template.PaymentDescription10 = ParentEntity.PaymentDescription10;

				if(!ExcludedFields.Contains(Fields.PaymentDescription11) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription11))) template.PaymentDescription11 = ParentEntity.PaymentDescription11;

				if(!ExcludedFields.Contains(Fields.PaymentDescription12) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription12))) template.PaymentDescription12 = ParentEntity.PaymentDescription12;

				if(!ExcludedFields.Contains(Fields.PaymentDescription2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription2))) template.PaymentDescription2 = ParentEntity.PaymentDescription2;

				if(!ExcludedFields.Contains(Fields.PaymentDescription3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription3))) template.PaymentDescription3 = ParentEntity.PaymentDescription3;

				if(!ExcludedFields.Contains(Fields.PaymentDescription4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription4))) template.PaymentDescription4 = ParentEntity.PaymentDescription4;

				if(!ExcludedFields.Contains(Fields.PaymentDescription5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription5))) template.PaymentDescription5 = ParentEntity.PaymentDescription5;

				if(!ExcludedFields.Contains(Fields.PaymentDescription6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription6))) template.PaymentDescription6 = ParentEntity.PaymentDescription6;

				if(!ExcludedFields.Contains(Fields.PaymentDescription7) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription7))) template.PaymentDescription7 = ParentEntity.PaymentDescription7;

				if(!ExcludedFields.Contains(Fields.PaymentDescription8) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription8))) template.PaymentDescription8 = ParentEntity.PaymentDescription8;

				if(!ExcludedFields.Contains(Fields.PaymentDescription9) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDescription9))) template.PaymentDescription9 = ParentEntity.PaymentDescription9;

				if(!ExcludedFields.Contains(Fields.Period) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period))) template.Period = ParentEntity.Period;

				if(!ExcludedFields.Contains(Fields.PeriodsForCreditorsDays) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodsForCreditorsDays))) template.PeriodsForCreditorsDays = ParentEntity.PeriodsForCreditorsDays;

				if(!ExcludedFields.Contains(Fields.PurchaseInvoiceRegisterAuthorisation) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseInvoiceRegisterAuthorisation))) template.PurchaseInvoiceRegisterAuthorisation = ParentEntity.PurchaseInvoiceRegisterAuthorisation;

				if(!ExcludedFields.Contains(Fields.PurchaseInvoiceRegisterCreditNumber) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseInvoiceRegisterCreditNumber))) template.PurchaseInvoiceRegisterCreditNumber = ParentEntity.PurchaseInvoiceRegisterCreditNumber;

				if(!ExcludedFields.Contains(Fields.PurchaseInvoiceRegisterInvoiceNumber) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseInvoiceRegisterInvoiceNumber))) template.PurchaseInvoiceRegisterInvoiceNumber = ParentEntity.PurchaseInvoiceRegisterInvoiceNumber;

				if(!ExcludedFields.Contains(Fields.PurchaseInvoiceRegisterSpecialProcess) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseInvoiceRegisterSpecialProcess))) template.PurchaseInvoiceRegisterSpecialProcess = ParentEntity.PurchaseInvoiceRegisterSpecialProcess;

				if(!ExcludedFields.Contains(Fields.PurchNominalLink) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchNominalLink))) template.PurchNominalLink = ParentEntity.PurchNominalLink;

				// RecordStatus is copied by default, so a copy of a Deleted record (state 2) is
				// also Deleted. Exclude Fields.RecordStatus to keep the target's own state.
				if(!ExcludedFields.Contains(Fields.RecordStatus) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;

				if(!ExcludedFields.Contains(Fields.ReduceTurnoverSd) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReduceTurnoverSd))) template.ReduceTurnoverSd = ParentEntity.ReduceTurnoverSd;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode1))) template.RefundCashbookTypeCode1 = ParentEntity.RefundCashbookTypeCode1;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode10) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode10))) template.RefundCashbookTypeCode10 = ParentEntity.RefundCashbookTypeCode10;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode11) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode11))) template.RefundCashbookTypeCode11 = ParentEntity.RefundCashbookTypeCode11;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode12) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode12))) template.RefundCashbookTypeCode12 = ParentEntity.RefundCashbookTypeCode12;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode2))) template.RefundCashbookTypeCode2 = ParentEntity.RefundCashbookTypeCode2;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode3))) template.RefundCashbookTypeCode3 = ParentEntity.RefundCashbookTypeCode3;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode4))) template.RefundCashbookTypeCode4 = ParentEntity.RefundCashbookTypeCode4;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode5))) template.RefundCashbookTypeCode5 = ParentEntity.RefundCashbookTypeCode5;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode6))) template.RefundCashbookTypeCode6 = ParentEntity.RefundCashbookTypeCode6;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode7) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode7))) template.RefundCashbookTypeCode7 = ParentEntity.RefundCashbookTypeCode7;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode8) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode8))) template.RefundCashbookTypeCode8 = ParentEntity.RefundCashbookTypeCode8;

				if(!ExcludedFields.Contains(Fields.RefundCashbookTypeCode9) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundCashbookTypeCode9))) template.RefundCashbookTypeCode9 = ParentEntity.RefundCashbookTypeCode9;

				if(!ExcludedFields.Contains(Fields.RefundName1) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName1))) template.RefundName1 = ParentEntity.RefundName1;

				if(!ExcludedFields.Contains(Fields.RefundName10) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName10))) template.RefundName10 = ParentEntity.RefundName10;

				if(!ExcludedFields.Contains(Fields.RefundName11) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName11))) template.RefundName11 = ParentEntity.RefundName11;

				if(!ExcludedFields.Contains(Fields.RefundName12) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName12))) template.RefundName12 = ParentEntity.RefundName12;

				if(!ExcludedFields.Contains(Fields.RefundName2) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName2))) template.RefundName2 = ParentEntity.RefundName2;

				if(!ExcludedFields.Contains(Fields.RefundName3) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName3))) template.RefundName3 = ParentEntity.RefundName3;

				if(!ExcludedFields.Contains(Fields.RefundName4) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName4))) template.RefundName4 = ParentEntity.RefundName4;

				if(!ExcludedFields.Contains(Fields.RefundName5) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName5))) template.RefundName5 = ParentEntity.RefundName5;

				if(!ExcludedFields.Contains(Fields.RefundName6) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName6))) template.RefundName6 = ParentEntity.RefundName6;

				if(!ExcludedFields.Contains(Fields.RefundName7) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName7))) template.RefundName7 = ParentEntity.RefundName7;

				if(!ExcludedFields.Contains(Fields.RefundName8) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName8))) template.RefundName8 = ParentEntity.RefundName8;

				if(!ExcludedFields.Contains(Fields.RefundName9) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RefundName9))) template.RefundName9 = ParentEntity.RefundName9;

				if(!ExcludedFields.Contains(Fields.Retain) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Retain))) template.Retain = ParentEntity.Retain;

				if(!ExcludedFields.Contains(Fields.RetainForZoom) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RetainForZoom))) template.RetainForZoom = ParentEntity.RetainForZoom;

				if(!ExcludedFields.Contains(Fields.SdAnCode) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SdAnCode))) template.SdAnCode = ParentEntity.SdAnCode;

				if(!ExcludedFields.Contains(Fields.SdVatAdjustmentReason) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SdVatAdjustmentReason))) template.SdVatAdjustmentReason = ParentEntity.SdVatAdjustmentReason;

				if(!ExcludedFields.Contains(Fields.SepaCategoryPurpCode) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaCategoryPurpCode))) template.SepaCategoryPurpCode = ParentEntity.SepaCategoryPurpCode;

				// SepaIdType copies the raw decimal. A value from 2 to 9 still reads as Unknown on
				// the target, as it did on the source.
				if(!ExcludedFields.Contains(Fields.SepaIdType) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaIdType))) template.SepaIdType = ParentEntity.SepaIdType;

				if(!ExcludedFields.Contains(Fields.SepaInitId) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaInitId))) template.SepaInitId = ParentEntity.SepaInitId;

				if(!ExcludedFields.Contains(Fields.SepaPaymentPriorityType) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaPaymentPriorityType))) template.SepaPaymentPriorityType = ParentEntity.SepaPaymentPriorityType;

				if(!ExcludedFields.Contains(Fields.SepaPaymentReference) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaPaymentReference))) template.SepaPaymentReference = ParentEntity.SepaPaymentReference;

				if(!ExcludedFields.Contains(Fields.SepaTestFileIndicator) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaTestFileIndicator))) template.SepaTestFileIndicator = ParentEntity.SepaTestFileIndicator;

				if(!ExcludedFields.Contains(Fields.SepaTestFileIndicatorAdditionalBacs) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaTestFileIndicatorAdditionalBacs))) template.SepaTestFileIndicatorAdditionalBacs = ParentEntity.SepaTestFileIndicatorAdditionalBacs;

				if(!ExcludedFields.Contains(Fields.SepaTestSetting) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaTestSetting))) template.SepaTestSetting = ParentEntity.SepaTestSetting;

				if(!ExcludedFields.Contains(Fields.SettlementDiscountOverride) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscountOverride))) template.SettlementDiscountOverride = ParentEntity.SettlementDiscountOverride;

				if(!ExcludedFields.Contains(Fields.SpecialProcess) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialProcess))) template.SpecialProcess = ParentEntity.SpecialProcess;

				if(!ExcludedFields.Contains(Fields.SpecifyBatchBook) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecifyBatchBook))) template.SpecifyBatchBook = ParentEntity.SpecifyBatchBook;

				if(!ExcludedFields.Contains(Fields.SpecifyCategoryPurp) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecifyCategoryPurp))) template.SpecifyCategoryPurp = ParentEntity.SpecifyCategoryPurp;

				if(!ExcludedFields.Contains(Fields.SpecifyPayPriority) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecifyPayPriority))) template.SpecifyPayPriority = ParentEntity.SpecifyPayPriority;

				if(!ExcludedFields.Contains(Fields.SuggestedDays) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuggestedDays))) template.SuggestedDays = ParentEntity.SuggestedDays;

				if(!ExcludedFields.Contains(Fields.UsePurchaseInvoiceRegisterTranDateForNominalLedger) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UsePurchaseInvoiceRegisterTranDateForNominalLedger))) template.UsePurchaseInvoiceRegisterTranDateForNominalLedger = ParentEntity.UsePurchaseInvoiceRegisterTranDateForNominalLedger;

				if(!ExcludedFields.Contains(Fields.UseSuggestedPayday) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseSuggestedPayday))) template.UseSuggestedPayday = ParentEntity.UseSuggestedPayday;

				// VatToleranceCheck is copied as its decimal code, like SepaIdType.
				if(!ExcludedFields.Contains(Fields.VatToleranceCheck) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatToleranceCheck))) template.VatToleranceCheck = ParentEntity.VatToleranceCheck;

				if(!ExcludedFields.Contains(Fields.WarnIfPostingNonCurrent) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarnIfPostingNonCurrent))) template.WarnIfPostingNonCurrent = ParentEntity.WarnIfPostingNonCurrent;

				if(!ExcludedFields.Contains(Fields.WarnRetrospective) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarnRetrospective))) template.WarnRetrospective = ParentEntity.WarnRetrospective;

				if(!ExcludedFields.Contains(Fields.WriteOffDescription) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WriteOffDescription))) template.WriteOffDescription = ParentEntity.WriteOffDescription;

				if(!ExcludedFields.Contains(Fields.WriteOffNominalLedgerAccountCode) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WriteOffNominalLedgerAccountCode))) template.WriteOffNominalLedgerAccountCode = ParentEntity.WriteOffNominalLedgerAccountCode;

				// Last column in Fields order. When Into returns, the target holds the copied
				// values plus whatever it already had for the columns not copied.
				if(!ExcludedFields.Contains(Fields.ZeroBalance) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ZeroBalance))) template.ZeroBalance = ParentEntity.ZeroBalance;

			}


			/// <summary>
			/// Creates the copy target, fills it with Into and returns it. When the source has a
			/// ParentContext, the target comes from CompanyDatabase.GetNewPurchaseOption with the
			/// arguments false and true. Otherwise it is a bare new PurchaseOption, so any column
			/// the request leaves out stays at its CLR default, which is null for strings.
			/// </summary>
			public PurchaseOption AsPurchaseOption()
			{
				// ParentContext is cast to CompanyDatabase, so a context of any other type throws
				// InvalidCastException here.
				var response = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseOption(false, true) : new PurchaseOption();
				// Into runs after the target is created, so copied values overwrite the values it
				// started with, while columns not copied keep those starting values.
				Into(response);
				return response;
			}
		}

		/// <summary>
		/// Names every column the copy request handles, numbered 0 to 184 in alphabetical order of
		/// the property names. RecordStatus is a member, but RecordId, RecordCreationDate and
		/// RecordLastModifiedDate are not, which is why copies never carry them. The numbers are
		/// explicit, so adding a member with a new number leaves the existing ones unchanged.
		/// </summary>
		public enum Fields
		{
			/// <summary>
			/// Numbering starts at 0, so default(Fields) is AdditionalBacsSys; a Fields value that
			/// was never assigned still names a real column.
			/// </summary>
			AdditionalBacsSys = 0,
			AdditionalBankAcc = 1,
			AdditionalBankName = 2,
			AdditionalBic = 3,
			AdditionalIban = 4,
			AdditionalSepaBatchType = 5,
			AdditionalSepaCategoryPurp = 6,
			AdditionalSepaIdType = 7,
			AdditionalSepaInitId = 8,
			AdditionalSepaPaymentReference = 9,
			AdditionalSepaPriorityType = 10,
			AdditionalSepaTestSetting = 11,
			AdditionalSortCode = 12,
			AdditionalSpecBatchBook = 13,
			AdditionalSpecCategoryPurp = 14,
			AdditionalSpecPayPriority = 15,
			AdjustmentDescription1 = 16,
			AdjustmentDescription10 = 17,
			AdjustmentDescription11 = 18,
			AdjustmentDescription12 = 19,
			AdjustmentDescription2 = 20,
			AdjustmentDescription3 = 21,
			AdjustmentDescription4 = 22,
			AdjustmentDescription5 = 23,
			AdjustmentDescription6 = 24,
			AdjustmentDescription7 = 25,
			AdjustmentDescription8 = 26,
			AdjustmentDescription9 = 27,
			AdjustmentDescriptionSdVat = 28,
			AdjustNominalAccounCodet1 = 29,
			AdjustNominalAccountCode10 = 30,
			AdjustNominalAccountCode11 = 31,
			AdjustNominalAccountCode12 = 32,
			AdjustNominalAccountCode2 = 33,
			AdjustNominalAccountCode3 = 34,
			AdjustNominalAccountCode4 = 35,
			AdjustNominalAccountCode5 = 36,
			AdjustNominalAccountCode6 = 37,
			AdjustNominalAccountCode7 = 38,
			AdjustNominalAccountCode8 = 39,
			AdjustNominalAccountCode9 = 40,
			/// <summary>
			/// Advanced, Approval, ZeroBalance and PurchaseInvoiceRegisterAuthorisation are the
			/// text flag columns that the computed enum properties interpret.
			/// </summary>
			Advanced = 41,
			AnalysisSequence1 = 42,
			AnalysisSequence2 = 43,
			AnalysisSequence3 = 44,
			AnalysisSequence4 = 45,
			AnalysisSequence5 = 46,
			AnalysisSequence6 = 47,
			AnalysisTitle1 = 48,
			AnalysisTitle2 = 49,
			AnalysisTitle3 = 50,
			AnalysisTitle4 = 51,
			AnalysisTitle5 = 52,
			AnalysisTitle6 = 53,
			Approval = 54,
			BacsAuthIdIrish = 55,
			BacsPaymentReference = 56,
			BacsSoftware = 57,
			BacsVolIdIrish = 58,
			BankNominalAccountCode = 59,
			BatchBookType = 60,
			Bic = 61,
			CashPayment1 = 62,
			CashPayment10 = 63,
			CashPayment11 = 64,
			CashPayment12 = 65,
			CashPayment2 = 66,
			CashPayment3 = 67,
			CashPayment4 = 68,
			CashPayment5 = 69,
			CashPayment6 = 70,
			CashPayment7 = 71,
			CashPayment8 = 72,
			CashPayment9 = 73,
			CashRefund1 = 74,
			CashRefund10 = 75,
			CashRefund11 = 76,
			CashRefund12 = 77,
			CashRefund2 = 78,
			CashRefund3 = 79,
			CashRefund4 = 80,
			CashRefund5 = 81,
			CashRefund6 = 82,
			CashRefund7 = 83,
			CashRefund8 = 84,
			CashRefund9 = 85,
			CheckPalloc = 86,
			ChequeNumber = 87,
			CompanyBankAccountCd = 88,
			CompanyBankName = 89,
			CompanyBankSortCd = 90,
			DiscountNomianlAccountCode = 91,
			ExchangeProfitAndLossName = 92,
			ExchangeProfitAndLossNominalCde = 93,
			ForeignBanksOnSuggPaym = 94,
			Iban = 95,
			IncludeDormant = 96,
			KeepCreditorsHistory = 97,
			LinesOnChequesRemittances = 98,
			MandatoryReasonCode = 99,
			NominalAccountCodeSdVat = 100,
			OverrideBankAccount = 101,
			PaymentCashbookTypeCode1 = 102,
			PaymentCashbookTypeCode10 = 103,
			PaymentCashbookTypeCode11 = 104,
			PaymentCashbookTypeCode12 = 105,
			PaymentCashbookTypeCode2 = 106,
			PaymentCashbookTypeCode3 = 107,
			PaymentCashbookTypeCode4 = 108,
			PaymentCashbookTypeCode5 = 109,
			PaymentCashbookTypeCode6 = 110,
			PaymentCashbookTypeCode7 = 111,
			PaymentCashbookTypeCode8 = 112,
			PaymentCashbookTypeCode9 = 113,
			PaymentDescription1 = 114,
			PaymentDescription10 = 115,
			PaymentDescription11 = 116,
			PaymentDescription12 = 117,
			PaymentDescription2 = 118,
			PaymentDescription3 = 119,
			PaymentDescription4 = 120,
			PaymentDescription5 = 121,
			PaymentDescription6 = 122,
			PaymentDescription7 = 123,
			PaymentDescription8 = 124,
			PaymentDescription9 = 125,
			Period = 126,
			PeriodsForCreditorsDays = 127,
			PurchaseInvoiceRegisterAuthorisation = 128,
			PurchaseInvoiceRegisterCreditNumber = 129,
			PurchaseInvoiceRegisterInvoiceNumber = 130,
			PurchaseInvoiceRegisterSpecialProcess = 131,
			PurchNominalLink = 132,
			/// <summary>
			/// The only record-audit column among the members. Into copies it unless it is
			/// excluded.
			/// </summary>
			RecordStatus = 133,
			ReduceTurnoverSd = 134,
			RefundCashbookTypeCode1 = 135,
			RefundCashbookTypeCode10 = 136,
			RefundCashbookTypeCode11 = 137,
			RefundCashbookTypeCode12 = 138,
			RefundCashbookTypeCode2 = 139,
			RefundCashbookTypeCode3 = 140,
			RefundCashbookTypeCode4 = 141,
			RefundCashbookTypeCode5 = 142,
			RefundCashbookTypeCode6 = 143,
			RefundCashbookTypeCode7 = 144,
			RefundCashbookTypeCode8 = 145,
			RefundCashbookTypeCode9 = 146,
			RefundName1 = 147,
			RefundName10 = 148,
			RefundName11 = 149,
			RefundName12 = 150,
			RefundName2 = 151,
			RefundName3 = 152,
			RefundName4 = 153,
			RefundName5 = 154,
			RefundName6 = 155,
			RefundName7 = 156,
			RefundName8 = 157,
			RefundName9 = 158,
			Retain = 159,
			RetainForZoom = 160,
			SdAnCode = 161,
			SdVatAdjustmentReason = 162,
			SepaCategoryPurpCode = 163,
			SepaIdType = 164,
			SepaInitId = 165,
			SepaPaymentPriorityType = 166,
			SepaPaymentReference = 167,
			SepaTestFileIndicator = 168,
			SepaTestFileIndicatorAdditionalBacs = 169,
			SepaTestSetting = 170,
			SettlementDiscountOverride = 171,
			SpecialProcess = 172,
			SpecifyBatchBook = 173,
			SpecifyCategoryPurp = 174,
			SpecifyPayPriority = 175,
			SuggestedDays = 176,
			UsePurchaseInvoiceRegisterTranDateForNominalLedger = 177,
			UseSuggestedPayday = 178,
			VatToleranceCheck = 179,
			WarnIfPostingNonCurrent = 180,
			WarnRetrospective = 181,
			WriteOffDescription = 182,
			WriteOffNominalLedgerAccountCode = 183,
			/// <summary>
			/// Highest value, 184. The trailing comma after it is allowed in a C# enum declaration.
			/// </summary>
			ZeroBalance = 184,
		}
	}
}
