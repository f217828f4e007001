/*
 * Declares the fixed choice sets for payroll, personnel, purchase ledger, allocation, receipt and
 * sales order columns. Most fields get two parallel types: a static class of string constants
 * giving the short code stored for each choice, and an enum backed by ulong whose members carry
 * large fixed values instead of a 0-based sequence. The enum value does not follow the stored
 * code: Cheque is "Q" in one codes class and "C" in others, and Yes is "Y", "%" or "Z", yet each
 * of those names keeps one ulong wherever it appears. Each enum here ends with Unknown holding the
 * same value, and no member is 0, so default(T) or an unset field matches no named member.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models {
	/// <summary>
	/// no and No are separate members with different values, so code that tests for No does not
	/// match no, and a name lookup that ignores case cannot tell the two apart.
	/// </summary>
	public enum PayrollPaymentsDeductnRetainEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Pension carries the same ulong as Pension in PayrollPaymentsDeductnTypeEnums, and Other
	/// matches Other in the purchase pay method and allocation cheque enums. A cast through ulong
	/// from one of these enums therefore lands on the member with the same name.
	/// </summary>
	public enum PayrollPaymentsDeductnSalSacTypeEnums : ulong {
		NotSalSac = 14000727982070390891ul,
		Pension = 8289264483924593334ul,
		Other = 12921652793972756835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// The lower-case no holds the empty string while No holds "N"; the two names differ only in
	/// case, so a case-insensitive lookup by name can return either one.
	/// </summary>
	public static class PayrollPaymentsDeductnSspableCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	/// <summary>
	/// Same three choices and the same ulong per name as the retain and taxable enums, so a value
	/// converts between them unchanged.
	/// </summary>
	public enum PayrollPaymentsDeductnSspableEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Same blank, "N" and "Y" set as the sspable codes above; keep the member names in step with
	/// the enum below.
	/// </summary>
	public static class PayrollPaymentsDeductnTaxableCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	/// <summary>
	/// Values match the retain and sspable enums name for name.
	/// </summary>
	public enum PayrollPaymentsDeductnTaxableEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Each letter appears once, so a stored letter maps back to exactly one name, and
	/// PaymentOrDeduction is the blank code. Declaration order does not follow the letters: SPBP
	/// ("U") comes after EErsPen ("X"), and PostGraduateLoan ("G") and SNCP ("Q") come last.
	/// Nothing should rely on alphabetical or positional order.
	/// </summary>
	public static class PayrollPaymentsDeductnTypeCodes {
		public const string PaymentOrDeduction = "";
		public const string Accumul = "A";
		public const string Benefit = "B";
		public const string Charity = "C";
		public const string OSPPBirth = "D";
		public const string OSPPAdopt = "E";
		public const string SAP = "F";
		public const string HolPay = "H";
		public const string CIHP = "I";
		public const string AsShppBr = "J";
		public const string AsShppAd = "K";
		public const string SLoan = "L";
		public const string SMP = "M";
		public const string NIAdjustment = "N";
		public const string AttOrd = "O";
		public const string Pension = "P";
		public const string Reducing = "R";
		public const string SSP = "S";
		public const string SMPTopup = "T";
		public const string EEsAvc = "V";
		public const string TaxCr = "W";
		public const string EErsPen = "X";
		public const string SPBP = "U";
		public const string PostGraduateLoan = "G";
		public const string SNCP = "Q";
	}
	/// <summary>
	/// Members follow the order of the codes class above. PaymentOrDeduction, the blank code, has
	/// its own non-zero value, so a field left at 0 reads as none of these, not as
	/// PaymentOrDeduction.
	/// </summary>
	public enum PayrollPaymentsDeductnTypeEnums : ulong {
		PaymentOrDeduction = 17088006331596528220ul,
		Accumul = 591178851208742109ul,
		Benefit = 17541766021935576016ul,
		Charity = 1229778036660964830ul,
		OSPPBirth = 14666996683298803467ul,
		OSPPAdopt = 8668418568713731827ul,
		SAP = 16770087263509322649ul,
		HolPay = 2988594971496483513ul,
		CIHP = 14287206831093404544ul,
		AsShppBr = 14428870800585200060ul,
		AsShppAd = 12394693089354581018ul,
		SLoan = 8724414844323724467ul,
		SMP = 12357962644714730477ul,
		NIAdjustment = 15385759834467914037ul,
		AttOrd = 6811242695228546234ul,
		/// <summary>
		/// Same value as PayrollPaymentsDeductnSalSacTypeEnums.Pension, which lets a
		/// salary-sacrifice type and a deduction type be compared after converting both to ulong.
		/// </summary>
		Pension = 8289264483924593334ul,
		Reducing = 13325753807044799021ul,
		SSP = 1364795266416040394ul,
		SMPTopup = 3413190135369652440ul,
		EEsAvc = 17178871157775391202ul,
		TaxCr = 5302319486382145950ul,
		EErsPen = 13679676737950240999ul,
		SPBP = 11654512754639619497ul,
		PostGraduateLoan = 614164003211829745ul,
		SNCP = 2694748158964302288ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Two-weekly and four-weekly are stored as the digits "2" and "4", monthly and weekly as
	/// letters. The same four strings recur in the transaction history and transaction pay
	/// frequency classes.
	/// </summary>
	public static class PayrollPensionGroupFrequencyCodes {
		public const string TwoWeekly = "2";
		public const string FourWeekly = "4";
		public const string Monthly = "M";
		public const string Weekly = "W";
	}
	/// <summary>
	/// Each value equals the same-named member in the history and transaction frequency enums.
	/// Monthly and Weekly also match SOPHeaderIgnoreEnums, so a frequency read through one enum
	/// converts by number to another.
	/// </summary>
	public enum PayrollPensionGroupFrequencyEnums : ulong {
		TwoWeekly = 16905122153016561853ul,
		FourWeekly = 7605497689327530351ul,
		Monthly = 6353755542693032080ul,
		Weekly = 15398816317245367660ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// None is a named choice with its own value, distinct from both Unknown and the 0 default.
	/// </summary>
	public enum PayrollPensionGroupProviderLinkEnums : ulong {
		None = 6009155655004839786ul,
		Nest = 3880452293285732606ul,
		Now = 17665703702885375006ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Cheque is "Q" here, while "C" is Cash. In the purchase ledger and allocation classes below,
	/// "C" is Cheque, so a code copied between classes must go through the name, not the letter.
	/// </summary>
	public static class PayrollProfilePayMethodCodes {
		public const string Autopay = "A";
		public const string BACS = "B";
		public const string Cash = "C";
		public const string Giro = "G";
		public const string BOBS = "O";
		public const string Cheque = "Q";
		public const string ECB = "E";
	}
	/// <summary>
	/// Despite the different letters, Cheque, BACS and ECB keep the same ulong as in the purchase
	/// pay method, allocation cheque and credit type enums.
	/// </summary>
	public enum PayrollProfilePayMethodEnums : ulong {
		Autopay = 10473679651472818175ul,
		BACS = 10123890294790789079ul,
		Cash = 11765601279394487046ul,
		Giro = 11627069243866101041ul,
		BOBS = 13566974405339276650ul,
		Cheque = 7677214721978338622ul,
		ECB = 6573766079952190713ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Each daily record holds one of these six letters. "S" marks a qualifying day and "N" a
	/// non-qualifying one, so "N" does not mean No here.
	/// </summary>
	public static class PayrollSspEmpDailyDetailQualifyingIndicatorCodes {
		public const string NonPIWDay = "A";
		public const string NonQualifyingDay = "N";
		public const string PaymentCalculatedOrPaid = "P";
		public const string QualifyingDay = "S";
		public const string WaitingDay = "W";
		public const string XDay = "X";
	}
	/// <summary>
	/// Members and order mirror the indicator codes above, one value per letter.
	/// </summary>
	public enum PayrollSspEmpDailyDetailQualifyingIndicatorEnums : ulong {
		NonPIWDay = 8504773353905999469ul,
		NonQualifyingDay = 16743629531068109274ul,
		PaymentCalculatedOrPaid = 16666128414932220762ul,
		QualifyingDay = 17837583730901697365ul,
		WaitingDay = 3424186414028898976ul,
		XDay = 4291725298889172417ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Identical strings to the pension group and transaction frequency codes.
	/// </summary>
	public static class PayrollTransactionHistoryPaymentFrequencyCodes {
		public const string TwoWeekly = "2";
		public const string FourWeekly = "4";
		public const string Monthly = "M";
		public const string Weekly = "W";
	}
	/// <summary>
	/// Values match the pension group frequency enum member for member.
	/// </summary>
	public enum PayrollTransactionHistoryPaymentFrequencyEnums : ulong {
		TwoWeekly = 16905122153016561853ul,
		FourWeekly = 7605497689327530351ul,
		Monthly = 6353755542693032080ul,
		Weekly = 15398816317245367660ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Adds a blank NotYetPaidThisPeriod ahead of the four frequencies. The empty string is a named
	/// state here, so a reader of this column should map it to NotYetPaidThisPeriod rather than
	/// Unknown.
	/// </summary>
	public static class PayrollTransactionPayFrequencyCodes {
		public const string NotYetPaidThisPeriod = "";
		public const string TwoWeekly = "2";
		public const string FourWeekly = "4";
		public const string Monthly = "M";
		public const string Weekly = "W";
	}
	/// <summary>
	/// The four frequency members share values with the other frequency enums. NotYetPaidThisPeriod
	/// has a value of its own that appears nowhere else here.
	/// </summary>
	public enum PayrollTransactionPayFrequencyEnums : ulong {
		NotYetPaidThisPeriod = 3323430426445718077ul,
		TwoWeekly = 16905122153016561853ul,
		FourWeekly = 7605497689327530351ul,
		Monthly = 6353755542693032080ul,
		Weekly = 15398816317245367660ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Yes is stored as "%" rather than "Y", so a converter that treats every flag as "Y" or "N"
	/// misreads this column.
	/// </summary>
	public static class PayrollTransactionPercFlagCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "%";
	}
	/// <summary>
	/// Although the stored Yes is "%", the enum Yes carries the same ulong as every other Yes here,
	/// so the enum alone does not show which character is written.
	/// </summary>
	public enum PayrollTransactionPercFlagEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Yes is stored as "Z" here. Like the percent flag, this column cannot share a plain Y/N
	/// converter.
	/// </summary>
	public static class PayrollTransactionTempZeroFlagCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Z";
	}
	/// <summary>
	/// Same no, No and Yes values as the other flag enums, despite the "Z" code.
	/// </summary>
	public enum PayrollTransactionTempZeroFlagEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// NA and NotApplicable are separate members with different values, so a check for one does not
	/// catch the other.
	/// </summary>
	public enum PersonnelBenefitCar1FuelTypeSectionFEnums : ulong {
		NA = 2497893398142111188ul,
		NotApplicable = 10808839389385496949ul,
		DieselCars = 2385055795340085827ul,
		AllOtherCars = 5686316192249253511ul,
		Electric = 455846124718213031ul,
		BiFuel = 5141028778818312367ul,
		ConvOrOlder = 14192375985125335082ul,
		NoFuel = 11830775449083256200ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Member list and values are identical to the first car's enum, so a value moves between the
	/// three car enums without translation.
	/// </summary>
	public enum PersonnelBenefitCar2FuelTypeSectionFEnums : ulong {
		NA = 2497893398142111188ul,
		NotApplicable = 10808839389385496949ul,
		DieselCars = 2385055795340085827ul,
		AllOtherCars = 5686316192249253511ul,
		Electric = 455846124718213031ul,
		BiFuel = 5141028778818312367ul,
		ConvOrOlder = 14192375985125335082ul,
		NoFuel = 11830775449083256200ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Same members and values as the first and second car enums.
	/// </summary>
	public enum PersonnelBenefitCar3FuelTypeSectionFEnums : ulong {
		NA = 2497893398142111188ul,
		NotApplicable = 10808839389385496949ul,
		DieselCars = 2385055795340085827ul,
		AllOtherCars = 5686316192249253511ul,
		Electric = 455846124718213031ul,
		BiFuel = 5141028778818312367ul,
		ConvOrOlder = 14192375985125335082ul,
		NoFuel = 11830775449083256200ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Here "C" is Cheque, the reverse of the payroll pay method codes where "C" is Cash, and Other
	/// is "H".
	/// </summary>
	public static class PurchaseAccountsPlPayMethodCodes {
		public const string BACS = "B";
		public const string Cheque = "C";
		public const string Other = "H";
	}
	/// <summary>
	/// BACS, Cheque and Other share values with the same-named payroll, salary-sacrifice and
	/// allocation members.
	/// </summary>
	public enum PurchaseAccountsPlPayMethodEnums : ulong {
		BACS = 10123890294790789079ul,
		Cheque = 7677214721978338622ul,
		Other = 12921652793972756835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Levels are listed from no check to full match, but the values do not rise with strictness.
	/// NoCheck is about 1.18e19, AtLeast1LinePartMatched about 3.0e17 and FullyMatched about
	/// 1.19e19. Compare members by equality only, never with &lt; or &gt;.
	/// </summary>
	public enum PurchaseAccountsPlPoMatchingEnums : ulong {
		NoCheck = 11799648120681246495ul,
		AtLeast1LinePartMatched = 301036943948212925ul,
		AtLeast1LineFullyMatched = 8001255943782914916ul,
		AllLinesAtLeastPartMatched = 531223135028309965ul,
		FullyMatched = 11863436787694510805ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// CreditNote has the same value as CreditNote in the purchase and sales type enums.
	/// </summary>
	public enum PurchaseAccountsPlSdVatAdjustmentMethodEnums : ulong {
		CreditNote = 12378605521087069353ul,
		VATAdjustment = 10686288014163241032ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// The blank code is Other, not No. "L" is Cancelled and "S" is BACSOnAccount, so "S" and "L"
	/// do not follow the single-letter initial of their names.
	/// </summary>
	public static class PurchaseAllocationChequeCodes {
		public const string Other = "";
		public const string BACS = "B";
		public const string Cheque = "C";
		public const string ECB = "E";
		public const string Cancelled = "L";
		public const string BACSOnAccount = "S";
	}
	/// <summary>
	/// Member order and values line up with the codes above. Other, BACS, Cheque and ECB reuse
	/// their values from the pay method enums.
	/// </summary>
	public enum PurchaseAllocationChequeEnums : ulong {
		Other = 12921652793972756835ul,
		BACS = 10123890294790789079ul,
		Cheque = 7677214721978338622ul,
		ECB = 6573766079952190713ul,
		Cancelled = 10514970838609447329ul,
		BACSOnAccount = 7008891564585289110ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// The blank code means Unallocated. "C" is Cheque here, not CreditNote.
	/// </summary>
	public static class PurchaseAllocationCrTypeCodes {
		public const string Unallocated = "";
		public const string Allocated = "A";
		public const string Cheque = "C";
		public const string OnAccount = "O";
		public const string Payment = "P";
	}
	/// <summary>
	/// Cheque and Payment carry the same values as in the pay method and transaction type enums.
	/// Allocated, OnAccount and Unallocated are unique to this enum.
	/// </summary>
	public enum PurchaseAllocationCrTypeEnums : ulong {
		Unallocated = 1690900778420923290ul,
		Allocated = 10501132388654383619ul,
		Cheque = 7677214721978338622ul,
		OnAccount = 9783501261286987537ul,
		Payment = 9407696265176961988ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Adds "F" FinalPayment to the "A", "B" and "P" set used by PurchaseTransactionPaidCodes.
	/// There is no blank choice here.
	/// </summary>
	public static class PurchaseAllocationPaidIndicatorCodes {
		public const string Alloc = "A";
		public const string Balance = "B";
		public const string Paid = "P";
		public const string FinalPayment = "F";
	}
	/// <summary>
	/// Alloc, Balance and Paid share values with PurchaseTransactionPaidEnums, so they convert
	/// directly. FinalPayment has no counterpart there, and NotPaid has none here.
	/// </summary>
	public enum PurchaseAllocationPaidIndicatorEnums : ulong {
		Alloc = 6491357267376297962ul,
		Balance = 15502060421263173785ul,
		Paid = 12346954940831891936ul,
		FinalPayment = 3619554289986766365ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Extends the blank, "N" and "Y" set with "X" for Locked.
	/// </summary>
	public static class PurchaseAllocationRemarkCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
		public const string Locked = "X";
	}
	/// <summary>
	/// Locked has a value of its own. The other members match the yes/no enums.
	/// </summary>
	public enum PurchaseAllocationRemarkEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Locked = 9279834579808940752ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// These three members and values recur unchanged in the analysis, history and transaction
	/// enums and in PurchaseOptionVatToleranceCheckEnums.
	/// </summary>
	public enum PurchaseAllocationSettlementDiscountVatAdjustmentEnums : ulong {
		NoAdjustment = 6578836419783620659ul,
		SettDiscVATAdjustment = 16935161710544567849ul,
		GeneralVATAdjustment = 8820007488406804689ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Refund is "F" and BroughtForward "B". The same seven letters recur in the nominal transfer
	/// and transaction type classes.
	/// </summary>
	public static class PurchaseAllocationTypeCodes {
		public const string Invoice = "I";
		public const string CreditNote = "C";
		public const string Adjust = "A";
		public const string Discount = "D";
		public const string Payment = "P";
		public const string Refund = "F";
		public const string BroughtForward = "B";
	}
	/// <summary>
	/// Values match the nominal transfer and transaction type enums member for member.
	/// </summary>
	public enum PurchaseAllocationTypeEnums : ulong {
		Invoice = 6345637896475471430ul,
		CreditNote = 12378605521087069353ul,
		Adjust = 17188025230353160017ul,
		Discount = 15020710649218485520ul,
		Payment = 9407696265176961988ul,
		Refund = 14365612331297009782ul,
		BroughtForward = 3183010989057632200ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Blank, "N" and "Y" as in the other advanced flags.
	/// </summary>
	public static class PurchaseAnalysisAdvancedCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum PurchaseAnalysisAdvancedEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Same members and values as the allocation settlement discount enum above.
	/// </summary>
	public enum PurchaseAnalysisSettlementDiscountVatAdjustmentEnums : ulong {
		NoAdjustment = 6578836419783620659ul,
		SettDiscVATAdjustment = 16935161710544567849ul,
		GeneralVATAdjustment = 8820007488406804689ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Only invoice and credit note appear at analysis level; the adjustment, payment and other
	/// letters are absent.
	/// </summary>
	public static class PurchaseAnalysisTypeCodes {
		public const string Invoice = "I";
		public const string CreditNote = "C";
	}
	public enum PurchaseAnalysisTypeEnums : ulong {
		Invoice = 6345637896475471430ul,
		CreditNote = 12378605521087069353ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// "N" is BeyondScopeOfVAT, not No, and "C" is ReverseChargeService, not CreditNote. These
	/// letters must not be read with the meanings they carry in other classes.
	/// </summary>
	public static class PurchaseAnalysisVatCodeTypeCodes {
		public const string Purchase = "P";
		public const string BeyondScopeOfVAT = "N";
		public const string PurchaseUnregisteredSupplier = "F";
		public const string ReverseChargePurchase = "R";
		public const string ReverseChargeService = "C";
	}
	/// <summary>
	/// Values match PurchasePirLinesDetailVatTypeCodeEnums, so analysis and invoice register lines
	/// convert by value.
	/// </summary>
	public enum PurchaseAnalysisVatCodeTypeEnums : ulong {
		Purchase = 5862956649763092086ul,
		BeyondScopeOfVAT = 15844304575658898729ul,
		PurchaseUnregisteredSupplier = 15499908683361713599ul,
		ReverseChargePurchase = 5229900903634264897ul,
		ReverseChargeService = 1982215689747119088ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// "N" is NonEC here, another meaning of "N" distinct from No and BeyondScopeOfVAT.
	/// </summary>
	public static class PurchaseAnalysisVatCountryTypeCodeCodes {
		public const string Home = "H";
		public const string NonEC = "N";
		public const string RegisteredEC = "R";
		public const string UnregisteredEC = "U";
	}
	/// <summary>
	/// Same values as the invoice register country type enum.
	/// </summary>
	public enum PurchaseAnalysisVatCountryTypeCodeEnums : ulong {
		Home = 153987928858226828ul,
		NonEC = 7834160024260241150ul,
		RegisteredEC = 12906553515380944497ul,
		UnregisteredEC = 2693512528459253238ul,
		Unknown = 16785132881343879304ul
	}
	public static class PurchaseHistoryAdvancedCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum PurchaseHistoryAdvancedEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Repeats the settlement discount VAT adjustment members and values.
	/// </summary>
	public enum PurchaseHistorySettlementDiscountVatAdjustmentEnums : ulong {
		NoAdjustment = 6578836419783620659ul,
		SettDiscVATAdjustment = 16935161710544567849ul,
		GeneralVATAdjustment = 8820007488406804689ul,
		Unknown = 16785132881343879304ul
	}
	public static class PurchaseHistoryTypeCodes {
		public const string Invoice = "I";
		public const string CreditNote = "C";
	}
	/// <summary>
	/// Invoice and CreditNote share values with every other Invoice and CreditNote here.
	/// </summary>
	public enum PurchaseHistoryTypeEnums : ulong {
		Invoice = 6345637896475471430ul,
		CreditNote = 12378605521087069353ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Adds "A" for Advanced to the yes/no set. The blank no still stays distinct from "N".
	/// </summary>
	public static class PurchaseNominalTransferTransferredCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
		public const string Advanced = "A";
	}
	/// <summary>
	/// Advanced has its own value. The other members match the shared yes/no values.
	/// </summary>
	public enum PurchaseNominalTransferTransferredEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Advanced = 12516815970427561371ul,
		Unknown = 16785132881343879304ul
	}
	public static class PurchaseNominalTransferTypeCodes {
		public const string Invoice = "I";
		public const string CreditNote = "C";
		public const string Adjust = "A";
		public const string Discount = "D";
		public const string Payment = "P";
		public const string Refund = "F";
		public const string BroughtForward = "B";
	}
	public enum PurchaseNominalTransferTypeEnums : ulong {
		Invoice = 6345637896475471430ul,
		CreditNote = 12378605521087069353ul,
		Adjust = 17188025230353160017ul,
		Discount = 15020710649218485520ul,
		Payment = 9407696265176961988ul,
		Refund = 14365612331297009782ul,
		BroughtForward = 3183010989057632200ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Only the two id kinds plus Unknown. PurchaseOptionSepaIdTypeEnums repeats the same values.
	/// </summary>
	public enum PurchaseOptionAdditionalSepaIdTypeEnums : ulong {
		OrganisationId = 10618108865903228389ul,
		PrivateId = 6245749568462380483ul,
		Unknown = 16785132881343879304ul
	}
	public static class PurchaseOptionAdvancedCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum PurchaseOptionAdvancedEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	public static class PurchaseOptionApprovalCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum PurchaseOptionApprovalEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Another blank, "N" and "Y" flag. It is kept as its own class, so changes to one flag do not
	/// affect another.
	/// </summary>
	public static class PurchaseOptionPurchaseInvoiceRegisterAuthorisationCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum PurchaseOptionPurchaseInvoiceRegisterAuthorisationEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	public enum PurchaseOptionSepaIdTypeEnums : ulong {
		OrganisationId = 10618108865903228389ul,
		PrivateId = 6245749568462380483ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Reuses the settlement discount adjustment names and values, so a tolerance setting compares
	/// directly with a transaction's adjustment.
	/// </summary>
	public enum PurchaseOptionVatToleranceCheckEnums : ulong {
		NoAdjustment = 6578836419783620659ul,
		SettDiscVATAdjustment = 16935161710544567849ul,
		GeneralVATAdjustment = 8820007488406804689ul,
		Unknown = 16785132881343879304ul
	}
	public static class PurchaseOptionZeroBalanceCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum PurchaseOptionZeroBalanceEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Header transaction type with the same invoice and credit note codes as the analysis and
	/// history classes.
	/// </summary>
	public static class PurchasePirHeaderTransactionTypeCodes {
		public const string Invoice = "I";
		public const string CreditNote = "C";
	}
	public enum PurchasePirHeaderTransactionTypeEnums : ulong {
		Invoice = 6345637896475471430ul,
		CreditNote = 12378605521087069353ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Identical to the analysis country type codes.
	/// </summary>
	public static class PurchasePirLinesDetailCtryVatTypeCodeCodes {
		public const string Home = "H";
		public const string NonEC = "N";
		public const string RegisteredEC = "R";
		public const string UnregisteredEC = "U";
	}
	public enum PurchasePirLinesDetailCtryVatTypeCodeEnums : ulong {
		Home = 153987928858226828ul,
		NonEC = 7834160024260241150ul,
		RegisteredEC = 12906553515380944497ul,
		UnregisteredEC = 2693512528459253238ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Identical to the analysis VAT code type codes, including "N" for BeyondScopeOfVAT.
	/// </summary>
	public static class PurchasePirLinesDetailVatTypeCodeCodes {
		public const string Purchase = "P";
		public const string BeyondScopeOfVAT = "N";
		public const string PurchaseUnregisteredSupplier = "F";
		public const string ReverseChargePurchase = "R";
		public const string ReverseChargeService = "C";
	}
	public enum PurchasePirLinesDetailVatTypeCodeEnums : ulong {
		Purchase = 5862956649763092086ul,
		BeyondScopeOfVAT = 15844304575658898729ul,
		PurchaseUnregisteredSupplier = 15499908683361713599ul,
		ReverseChargePurchase = 5229900903634264897ul,
		ReverseChargeService = 1982215689747119088ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Three ways of deriving a due date. As with the matching levels, the values carry no order.
	/// </summary>
	public enum PurchaseTermsProfilesPlDueDateTypeEnums : ulong {
		NumberOfDaysAfterInvoiceDate = 16041140174025886545ul,
		SpecificDayOfMonthAfterInvoiceMonth = 11160040282735596245ul,
		SpecificDayOfMonthAnd1AfterInvoiceMonth = 6034101260521705020ul,
		Unknown = 16785132881343879304ul
	}
	public static class PurchaseTransactionAdvancedCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum PurchaseTransactionAdvancedEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	public static class PurchaseTransactionHeldCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum PurchaseTransactionHeldEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// The blank code is NotPaid. "A", "B" and "P" match the allocation paid indicator.
	/// </summary>
	public static class PurchaseTransactionPaidCodes {
		public const string NotPaid = "";
		public const string Alloc = "A";
		public const string Balance = "B";
		public const string Paid = "P";
	}
	public enum PurchaseTransactionPaidEnums : ulong {
		NotPaid = 7328803452503262784ul,
		Alloc = 6491357267376297962ul,
		Balance = 15502060421263173785ul,
		Paid = 12346954940831891936ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Route names only. Their values appear in no other enum here.
	/// </summary>
	public enum PurchaseTransactionPaymentRouteEnums : ulong {
		Manual = 4290855806923291361ul,
		AuthoriseCheques = 18114798221153458063ul,
		AuthoriseBACS = 11657241959218360975ul,
		Unknown = 16785132881343879304ul
	}
	public enum PurchaseTransactionSettlementDiscountVatAdjustmentEnums : ulong {
		NoAdjustment = 6578836419783620659ul,
		SettDiscVATAdjustment = 16935161710544567849ul,
		GeneralVATAdjustment = 8820007488406804689ul,
		Unknown = 16785132881343879304ul
	}
	public static class PurchaseTransactionTypeCodes {
		public const string Invoice = "I";
		public const string CreditNote = "C";
		public const string Adjust = "A";
		public const string Discount = "D";
		public const string Payment = "P";
		public const string Refund = "F";
		public const string BroughtForward = "B";
	}
	public enum PurchaseTransactionTypeEnums : ulong {
		Invoice = 6345637896475471430ul,
		CreditNote = 12378605521087069353ul,
		Adjust = 17188025230353160017ul,
		Discount = 15020710649218485520ul,
		Payment = 9407696265176961988ul,
		Refund = 14365612331297009782ul,
		BroughtForward = 3183010989057632200ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Two outcomes plus Unknown for an imported order header.
	/// </summary>
	public enum PwxOrderHeaderImportStatusEnums : ulong {
		MobileOrderImported = 13127815874746723377ul,
		MobileOrderRejectedIeNotImported = 5448154918351391485ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Blank, "N" and "Y", mirroring the purchase-side RectfdAllocTranAdvanceIndicatorCodes.
	/// </summary>
	public static class RectSalesfdAllocTranAdvanceIndicatorCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum RectSalesfdAllocTranAdvanceIndicatorEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Aentry and Atran share values with the purchase-side record source enum. Salloc and Stran
	/// here take the place of Palloc and Ptran there.
	/// </summary>
	public enum RectSalesfdAllocTranRecordSourceEnums : ulong {
		Salloc = 316108373969666917ul,
		Stran = 10665633686123913090ul,
		Aentry = 6648291816183861353ul,
		Atran = 5228837920916964570ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// On the sales side, "A" is Adjustment and "R" is Receipt. The purchase classes use "A" for
	/// Adjust and "P" for Payment.
	/// </summary>
	public static class RectSalesfdAllocTranTransactionTypeCodes {
		public const string Adjustment = "A";
		public const string BroughtForward = "B";
		public const string CreditNote = "C";
		public const string Discount = "D";
		public const string Refund = "F";
		public const string Invoice = "I";
		public const string Receipt = "R";
	}
	/// <summary>
	/// Adjustment has a different value from Adjust in the purchase enums because the names differ,
	/// even though both use the stored letter "A".
	/// </summary>
	public enum RectSalesfdAllocTranTransactionTypeEnums : ulong {
		Adjustment = 14001531443133884226ul,
		BroughtForward = 3183010989057632200ul,
		CreditNote = 12378605521087069353ul,
		Discount = 15020710649218485520ul,
		Refund = 14365612331297009782ul,
		Invoice = 6345637896475471430ul,
		Receipt = 5338789697663915990ul,
		Unknown = 16785132881343879304ul
	}
	public static class RectfdAllocTranAdvanceIndicatorCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum RectfdAllocTranAdvanceIndicatorEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	public enum RectfdAllocTranRecordSourceEnums : ulong {
		Palloc = 6399118660518547817ul,
		Ptran = 4772023308099575776ul,
		Aentry = 6648291816183861353ul,
		Atran = 5228837920916964570ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Matches the sales set except that "P" Payment replaces "R" Receipt.
	/// </summary>
	public static class RectfdAllocTranTransactionTypeCodes {
		public const string Adjustment = "A";
		public const string BroughtForward = "B";
		public const string CreditNote = "C";
		public const string Discount = "D";
		public const string Refund = "F";
		public const string Invoice = "I";
		public const string Payment = "P";
	}
	/// <summary>
	/// Payment shares its value with the purchase transaction Payment. The other members match the
	/// sales-side enum.
	/// </summary>
	public enum RectfdAllocTranTransactionTypeEnums : ulong {
		Adjustment = 14001531443133884226ul,
		BroughtForward = 3183010989057632200ul,
		CreditNote = 12378605521087069353ul,
		Discount = 15020710649218485520ul,
		Refund = 14365612331297009782ul,
		Invoice = 6345637896475471430ul,
		Payment = 9407696265176961988ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Origins of a sales document, each with its own value.
	/// </summary>
	public enum SOPHeaderDocumentOriginEnums : ulong {
		InvoicingSOP = 5362652732354589674ul,
		External = 8545317418197649074ul,
		JobCosting = 8200455268405008248ul,
		CRMWorksheets = 10380713722573903862ul,
		CRMContractPeriods = 17545748159932509920ul,
		SalesApp = 17368330376223234204ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Mixes the yes/no set with period letters. Blank is no, "N" No, "Y" Yes and "E" Enable; the
	/// rest are periods, so a plain yes/no reading of this column is incomplete.
	/// </summary>
	public static class SOPHeaderIgnoreCodes {
		public const string no = "";
		public const string Annually = "A";
		public const string Daily = "D";
		public const string Enable = "E";
		public const string HalfYearly = "H";
		public const string Monthly = "M";
		public const string No = "N";
		public const string Quarterly = "Q";
		public const string Weekly = "W";
		public const string Yes = "Y";
	}
	/// <summary>
	/// Monthly and Weekly share values with the pay frequency enums. Annually, Daily, HalfYearly
	/// and Quarterly appear only here.
	/// </summary>
	public enum SOPHeaderIgnoreEnums : ulong {
		no = 5383315326261240703ul,
		Annually = 17315759767523865360ul,
		Daily = 15727008893923365573ul,
		Enable = 10340208639180123695ul,
		HalfYearly = 78858688074927218ul,
		Monthly = 6353755542693032080ul,
		No = 2701572388682988986ul,
		Quarterly = 7488602182225662654ul,
		Weekly = 15398816317245367660ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// "N" means NotPrinted here, another meaning of "N".
	/// </summary>
	public static class SOPHeaderPrnStatusCodes {
		public const string Edited = "E";
		public const string NotPrinted = "N";
		public const string Printed = "P";
	}
	public enum SOPHeaderPrnStatusEnums : ulong {
		Edited = 2525263189716626791ul,
		NotPrinted = 2834296059355827209ul,
		Printed = 15253660735616649115ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Document is "U" while "D" is DeliveryNote. The seven letters are unique, so each status maps
	/// back to one name.
	/// </summary>
	public static class SOPHeaderStatusCodes {
		public const string Document = "U";
		public const string Quote = "Q";
		public const string Proforma = "P";
		public const string Order = "O";
		public const string DeliveryNote = "D";
		public const string Invoice = "I";
		public const string CreditNote = "C";
	}
	/// <summary>
	/// Invoice and CreditNote carry the values used by the purchase and receipt type enums.
	/// </summary>
	public enum SOPHeaderStatusEnums : ulong {
		Document = 18145524108395627785ul,
		Quote = 13450877884714618564ul,
		Proforma = 17143397861726655620ul,
		Order = 6585206663928234146ul,
		DeliveryNote = 12540327901586801712ul,
		Invoice = 6345637896475471430ul,
		CreditNote = 12378605521087069353ul,
		Unknown = 16785132881343879304ul
	}
	public static class SOPOptionAdditionalDateRefCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum SOPOptionAdditionalDateRefEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// One of several sales order option flags that share the blank, "N" and "Y" set.
	/// </summary>
	public static class SOPOptionAllowPurchaseOrderDocumentsCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum SOPOptionAllowPurchaseOrderDocumentsEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	public static class SOPOptionAllowPurchaseOrderRequestsCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum SOPOptionAllowPurchaseOrderRequestsEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	public static class SOPOptionAllowPurchaseOrdersCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum SOPOptionAllowPurchaseOrdersEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Same flag set. Its enum below repeats the shared no, No and Yes values.
	/// </summary>
	public static class SOPOptionAllowWORequestsCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
	public enum SOPOptionAllowWORequestsEnums : ulong {
		no = 5383315326261240703ul,
		No = 2701572388682988986ul,
		Yes = 5362362551862610835ul,
		Unknown = 16785132881343879304ul
	}
	/// <summary>
	/// Blank, "N" and "Y" codes for the auto-extension option, following the same pattern as the
	/// other option flags.
	/// </summary>
	public static class SOPOptionAutoExtensionCodes {
		public const string no = "";
		public const string No = "N";
		public const string Yes = "Y";
	}
}
