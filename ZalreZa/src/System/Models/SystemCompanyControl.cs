/*
 * Maps one row of the seqco table to an Entity Framework Core entity that holds a company's
 * control settings: record audit fields, name and contact details, flags for which ledgers and
 * modules post into others, running balances, VAT and EC reporting settings, and EDI and banking
 * identifiers. Each property is a plain auto-property bound to its column by a Column attribute,
 * so the class has no logic and reads or writes exactly what the row holds. Every property is
 * virtual, so EF Core proxy types can override them when a context turns proxies on. Each Display
 * name simply repeats its property name.
 */
namespace ZalreZa.OData.SystemData.Models
{
    using EntityFrameworkCore.Projectables;
    using Microsoft.EntityFrameworkCore;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Linq;

    /// <summary>
    /// The key is declared twice, here by name and on RecordId with Key. Both must keep naming the
    /// same property, so a change to the key has to be made in both places together.
    /// </summary>
    [PrimaryKey(nameof(RecordId))]
    [Table("seqco")]
    public class SystemCompanyControl
    {
        /// <summary>
        /// By EF Core convention an int key is value-generated on add, so a new entity left at 0
        /// gets its id from the database on save rather than from the caller.
        /// </summary>
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// Non-nullable DateTime: a NULL in datecreated makes materialization fail, and a new
        /// entity whose date is never set is saved as DateTime.MinValue, because nothing in this
        /// class fills it in.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// As with the creation date, nothing here updates this value when the entity changes, so
        /// whatever saves the entity has to set it.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Held as a 16-bit number with no enum or range check, so any short value round-trips
        /// unchanged.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// CompanyId and the other text columns are plain strings with no length or required
        /// attributes, so this class does no validation and any length limit is enforced only by
        /// the database.
        /// </summary>
        [Column("co_code")]
        [Display(Name = "CompanyId")]
        public virtual string CompanyId { get; set; }

        [Column("co_name")]
        [Display(Name = "CompanyName")]
        public virtual string CompanyName { get; set; }

        /// <summary>
        /// The four address lines are independent columns, and nothing orders or compacts them, so
        /// an empty line two followed by a filled line three is kept exactly as stored.
        /// </summary>
        [Column("co_addr1")]
        [Display(Name = "AddressLine1")]
        public virtual string AddressLine1 { get; set; }

        [Column("co_addr2")]
        [Display(Name = "AddressLine2")]
        public virtual string AddressLine2 { get; set; }

        [Column("co_addr3")]
        [Display(Name = "AddressLine3")]
        public virtual string AddressLine3 { get; set; }

        [Column("co_addr4")]
        [Display(Name = "AddressLine4")]
        public virtual string AddressLine4 { get; set; }

        [Column("co_post")]
        [Display(Name = "PostCode")]
        public virtual string PostCode { get; set; }

        [Column("co_tel")]
        [Display(Name = "TelephoneNumber")]
        public virtual string TelephoneNumber { get; set; }

        [Column("co_fax")]
        [Display(Name = "FaxNumber")]
        public virtual string FaxNumber { get; set; }

        [Column("co_contact")]
        [Display(Name = "Contact")]
        public virtual string Contact { get; set; }

        [Column("co_vat")]
        [Display(Name = "SalesVatRegNumber")]
        public virtual string SalesVatRegNumber { get; set; }

        /// <summary>
        /// Held as text only; nothing here checks that the path exists or is well formed.
        /// </summary>
        [Column("co_subdir")]
        [Display(Name = "DataPath")]
        public virtual string DataPath { get; set; }

        /// <summary>
        /// The link flags from here on are bool?, so a row can hold true, false or NULL. Code that
        /// tests them must decide how null is handled, because in C# both null == true and null ==
        /// false evaluate to false.
        /// </summary>
        [Column("co_sl2nl")]
        [Display(Name = "SalesLinkedNominalLedger")]
        public virtual bool? SalesLinkedNominalLedger { get; set; }

        [Column("co_pl2nl")]
        [Display(Name = "PurchaseLinkedNominalLedger")]
        public virtual bool? PurchaseLinkedNominalLedger { get; set; }

        /// <summary>
        /// Unlike the bool? flags around it, this is a string, so it is compared as text and cannot
        /// be tested as a boolean.
        /// </summary>
        [Column("co_currncy")]
        [Display(Name = "MultiCurrency")]
        public virtual string MultiCurrency { get; set; }

        [Column("co_coston")]
        [Display(Name = "CostCentres")]
        public virtual bool? CostCentres { get; set; }

        [Column("co_tax")]
        [Display(Name = "TaxDescription")]
        public virtual string TaxDescription { get; set; }

        /// <summary>
        /// The balance columns are decimal? with no precision attribute, so their precision comes
        /// from model configuration or provider defaults. A null balance is stored and read back as
        /// null, not as zero.
        /// </summary>
        [Column("co_debtors")]
        [Display(Name = "DebtorsBalance")]
        public virtual decimal? DebtorsBalance { get; set; }

        [Column("co_crdtors")]
        [Display(Name = "CreditorsBalance")]
        public virtual decimal? CreditorsBalance { get; set; }

        [Column("co_stockv")]
        [Display(Name = "StockValuation")]
        public virtual decimal? StockValuation { get; set; }

        [Column("co_ordrbal")]
        [Display(Name = "SalesOrderBook")]
        public virtual decimal? SalesOrderBook { get; set; }

        [Column("co_wg2nl")]
        [Display(Name = "PayrollLinkedNominalLedger")]
        public virtual bool? PayrollLinkedNominalLedger { get; set; }

        [Column("co_despssd")]
        [Display(Name = "EcDespatchSds")]
        public virtual bool? EcDespatchSds { get; set; }

        [Column("co_arrvssd")]
        [Display(Name = "EcArrivalsSds")]
        public virtual bool? EcArrivalsSds { get; set; }

        [Column("co_salelst")]
        [Display(Name = "EcSalesLists")]
        public virtual bool? EcSalesLists { get; set; }

        /// <summary>
        /// These dates are nullable, so a null means no date is stored, which is not the same as
        /// DateTime.MinValue.
        /// </summary>
        [Column("co_lastvrn")]
        [Display(Name = "LastVatReturnDate")]
        public virtual DateTime? LastVatReturnDate { get; set; }

        [Column("co_lastesl")]
        [Display(Name = "LastEslDate")]
        public virtual DateTime? LastEslDate { get; set; }

        [Column("co_lastssd")]
        [Display(Name = "LastSdDate")]
        public virtual DateTime? LastSdDate { get; set; }

        /// <summary>
        /// The signatory, contact, telephone, branch and fax columns are separate from the
        /// company's main contact fields above, and none of them is copied from or checked against
        /// the others.
        /// </summary>
        [Column("co_eslname")]
        [Display(Name = "EslSignatory")]
        public virtual string EslSignatory { get; set; }

        [Column("co_eslcont")]
        [Display(Name = "EslContact")]
        public virtual string EslContact { get; set; }

        [Column("co_esltel")]
        [Display(Name = "EslTelephoneNumber")]
        public virtual string EslTelephoneNumber { get; set; }

        [Column("co_eslbran")]
        [Display(Name = "EslBranchId")]
        public virtual string EslBranchId { get; set; }

        [Column("co_eslfax")]
        [Display(Name = "EslFaxNumber")]
        public virtual string EslFaxNumber { get; set; }

        [Column("co_ssdplac")]
        [Display(Name = "SdPlaceOfSigning")]
        public virtual string SdPlaceOfSigning { get; set; }

        [Column("co_st2nl")]
        [Display(Name = "LinkStockNominal")]
        public virtual bool? LinkStockNominal { get; set; }

        [Column("co_jc2wg")]
        [Display(Name = "CostingPayroll")]
        public virtual bool? CostingPayroll { get; set; }

        [Column("co_pir2jc")]
        [Display(Name = "PirCosting")]
        public virtual bool? PirCosting { get; set; }

        [Column("co_sl2jc")]
        [Display(Name = "SalesLedgerToCosting")]
        public virtual bool? SalesLedgerToCosting { get; set; }

        [Column("co_st2jc")]
        [Display(Name = "StockCosting")]
        public virtual bool? StockCosting { get; set; }

        [Column("co_po2jc")]
        [Display(Name = "PopCosting")]
        public virtual bool? PopCosting { get; set; }

        [Column("co_ana")]
        [Display(Name = "CompanyAnaEdiReference")]
        public virtual string CompanyAnaEdiReference { get; set; }

        /// <summary>
        /// By their numbers, the four EdiEnablingProd columns line up with the four Enabler command
        /// columns below them. The class keeps no link between them, so keeping a product and its
        /// command in step is up to the caller.
        /// </summary>
        [Column("co_ean1")]
        [Display(Name = "EdiEnablingProd1")]
        public virtual string EdiEnablingProd1 { get; set; }

        [Column("co_ean2")]
        [Display(Name = "EdiEnablingProd2")]
        public virtual string EdiEnablingProd2 { get; set; }

        [Column("co_ean3")]
        [Display(Name = "EdiEnablingProd3")]
        public virtual string EdiEnablingProd3 { get; set; }

        [Column("co_ean4")]
        [Display(Name = "EdiEnablingProd4")]
        public virtual string EdiEnablingProd4 { get; set; }

        [Column("co_e1p")]
        [Display(Name = "Enabler1Command")]
        public virtual string Enabler1Command { get; set; }

        [Column("co_e2p")]
        [Display(Name = "Enabler2Command")]
        public virtual string Enabler2Command { get; set; }

        [Column("co_e3p")]
        [Display(Name = "Enabler3Command")]
        public virtual string Enabler3Command { get; set; }

        [Column("co_e4p")]
        [Display(Name = "Enabler4Command")]
        public virtual string Enabler4Command { get; set; }

        [Column("co_barc")]
        [Display(Name = "BarCodeValidation")]
        public virtual string BarCodeValidation { get; set; }

        /// <summary>
        /// This is the display text paired with BarCodeValidation above. It is mapped as its own
        /// column, and nothing in this class keeps it in step with the code value, so writing one
        /// leaves the other unchanged.
        /// </summary>
        [Column("_Calculation_enumdisplay_seqco_BarCodeValidationDisplayText")]
        [Display(Name = "BarCodeValidationDisplayText")]
        public virtual string BarCodeValidationDisplayText { get; set; }

        [Column("co_mrn")]
        [Display(Name = "ManufacturersReferenceNo")]
        public virtual string ManufacturersReferenceNo { get; set; }

        /// <summary>
        /// Like the other balances, this is a nullable decimal with no precision set here, and it
        /// is not derived from any other property.
        /// </summary>
        [Column("co_bankbal")]
        [Display(Name = "BankBalance")]
        public virtual decimal? BankBalance { get; set; }

        [Column("co_cashb")]
        [Display(Name = "EnableCashbook")]
        public virtual bool? EnableCashbook { get; set; }

        [Column("co_wg2cb")]
        [Display(Name = "PayrollToCashbook")]
        public virtual bool? PayrollToCashbook { get; set; }

        [Column("co_snrf")]
        [Display(Name = "TransmissionReference")]
        public virtual string TransmissionReference { get; set; }

        [Column("co_opertn")]
        [Display(Name = "OperationsPath")]
        public virtual string OperationsPath { get; set; }

        /// <summary>
        /// The sales, purchase, fixed-asset and stock nominal link columns are strings and are not
        /// checked against any company here.
        /// </summary>
        [Column("co_slnlco")]
        [Display(Name = "SalesNominalLink")]
        public virtual string SalesNominalLink { get; set; }

        [Column("co_plnlco")]
        [Display(Name = "PurchNominalLink")]
        public virtual string PurchNominalLink { get; set; }

        [Column("co_fa2nl")]
        [Display(Name = "FaLinkedNominalLedger")]
        public virtual bool? FaLinkedNominalLedger { get; set; }

        [Column("co_fanlco")]
        [Display(Name = "FaNominalLedgerCompany")]
        public virtual string FaNominalLedgerCompany { get; set; }

        [Column("co_bm2jc")]
        [Display(Name = "BomToCosting")]
        public virtual bool? BomToCosting { get; set; }

        [Column("co_bm2sop")]
        [Display(Name = "BomToSop")]
        public virtual bool? BomToSop { get; set; }

        [Column("co_wwwpage")]
        [Display(Name = "CompanyWebSite")]
        public virtual string CompanyWebSite { get; set; }

        [Column("co_email")]
        [Display(Name = "CompanyEmailAddress")]
        public virtual string CompanyEmailAddress { get; set; }

        [Column("co_sddespdel")]
        [Display(Name = "SdDespIncludeDeliveryTerms")]
        public virtual bool? SdDespIncludeDeliveryTerms { get; set; }

        [Column("co_sdarrdel")]
        [Display(Name = "SdArrIncludeDeliveryTerms")]
        public virtual bool? SdArrIncludeDeliveryTerms { get; set; }

        [Column("co_usepir")]
        [Display(Name = "UsePurchaseInvoiceRegister")]
        public virtual bool? UsePurchaseInvoiceRegister { get; set; }

        /// <summary>
        /// A count of months stored as decimal?, so a fractional value such as 1.5 is accepted.
        /// Nothing here rounds it or bounds it.
        /// </summary>
        [Column("co_keepnts")]
        [Display(Name = "NotesMonthsToKeep")]
        public virtual decimal? NotesMonthsToKeep { get; set; }

        [Column("co_trace")]
        [Display(Name = "StockTraceability")]
        public virtual bool? StockTraceability { get; set; }

        [Column("co_whse")]
        [Display(Name = "StockWarehouses")]
        public virtual bool? StockWarehouses { get; set; }

        [Column("co_ecgate")]
        [Display(Name = "Gateway")]
        public virtual bool? Gateway { get; set; }

        [Column("co_advproj")]
        [Display(Name = "AdvanceNominalProject")]
        public virtual bool? AdvanceNominalProject { get; set; }

        [Column("co_advjob")]
        [Display(Name = "AdvanceNominalJob")]
        public virtual bool? AdvanceNominalJob { get; set; }

        [Column("co_backdrop")]
        [Display(Name = "DesktopImage")]
        public virtual string DesktopImage { get; set; }

        /// <summary>
        /// The style is a numeric code held as decimal?; its readable form is the separate column
        /// that follows.
        /// </summary>
        [Column("co_backdrops")]
        [Display(Name = "DesktopStyle")]
        public virtual decimal? DesktopStyle { get; set; }

        /// <summary>
        /// This is the display text paired with DesktopStyle. It is a separate mapped column and is
        /// not computed from DesktopStyle by this class.
        /// </summary>
        [Column("_Calculation_enumdisplay_seqco_DesktopStyleDisplayText")]
        [Display(Name = "DesktopStyleDisplayText")]
        public virtual string DesktopStyleDisplayText { get; set; }

        [Column("co_rtupdnl")]
        [Display(Name = "RealTimeUpdateOfNominal")]
        public virtual bool? RealTimeUpdateOfNominal { get; set; }

        [Column("co_stnlco")]
        [Display(Name = "StockNominalLink")]
        public virtual string StockNominalLink { get; set; }

        /// <summary>
        /// Nothing in this class ties this timestamp to the balance columns, so changing a balance
        /// does not update it.
        /// </summary>
        [Column("co_lcalc")]
        [Display(Name = "LastCalculateCompanyBalance")]
        public virtual DateTime? LastCalculateCompanyBalance { get; set; }

        [Column("co_p11d")]
        [Display(Name = "P11dRequired")]
        public virtual bool? P11dRequired { get; set; }

        /// <summary>
        /// ServerName and DatabaseName are plain text here; this class opens no connection and does
        /// not check them.
        /// </summary>
        [Column("co_servername")]
        [Display(Name = "ServerName")]
        public virtual string ServerName { get; set; }

        [Column("co_databasename")]
        [Display(Name = "DatabaseName")]
        public virtual string DatabaseName { get; set; }

        [Column("co_opst2nl")]
        [Display(Name = "OperationsIiStockToNominal")]
        public virtual bool? OperationsIiStockToNominal { get; set; }

        [Column("co_apop")]
        [Display(Name = "AdvancedPopFlag")]
        public virtual bool? AdvancedPopFlag { get; set; }

        [Column("co_revchrg")]
        [Display(Name = "ReverseChargeIndicator")]
        public virtual bool? ReverseChargeIndicator { get; set; }

        [Column("co_spm2cst")]
        [Display(Name = "SpmServiceToJobCosting")]
        public virtual bool? SpmServiceToJobCosting { get; set; }

        [Column("co_srv2stk")]
        [Display(Name = "ServiceManagementToStock")]
        public virtual bool? ServiceManagementToStock { get; set; }

        [Column("co_srv2sop")]
        [Display(Name = "ServiceManagementToSop")]
        public virtual bool? ServiceManagementToSop { get; set; }

        [Column("co_opanl")]
        [Display(Name = "OpenPeriodAccounting")]
        public virtual bool? OpenPeriodAccounting { get; set; }

        [Column("co_pl2fa")]
        [Display(Name = "PurchaseLedgerToFa")]
        public virtual bool? PurchaseLedgerToFa { get; set; }

        [Column("co_pop2fa")]
        [Display(Name = "PopToFa")]
        public virtual bool? PopToFa { get; set; }

        [Column("co_lstesl2")]
        [Display(Name = "SubmitDateForServicesEsl")]
        public virtual DateTime? SubmitDateForServicesEsl { get; set; }

        [Column("co_stktake")]
        [Display(Name = "UseStocktake")]
        public virtual bool? UseStocktake { get; set; }

        [Column("co_uselc")]
        [Display(Name = "UseLandedCosts")]
        public virtual bool? UseLandedCosts { get; set; }

        [Column("co_usepwx")]
        [Display(Name = "UsePwx")]
        public virtual bool? UsePwx { get; set; }

        /// <summary>
        /// BeingBackedUp is held as a string code rather than a bool, so it is compared as text.
        /// </summary>
        [Column("co_inbkp")]
        [Display(Name = "BeingBackedUp")]
        public virtual string BeingBackedUp { get; set; }

        /// <summary>
        /// This is the display text paired with BeingBackedUp. Like the other calculated display
        /// columns, it is read and written on its own, with no link to the code value kept here.
        /// </summary>
        [Column("_Calculation_enumdisplay_seqco_BeingBackedUpDisplayText")]
        [Display(Name = "BeingBackedUpDisplayText")]
        public virtual string BeingBackedUpDisplayText { get; set; }

        [Column("co_sepa")]
        [Display(Name = "Sepa")]
        public virtual bool? Sepa { get; set; }

        /// <summary>
        /// Bic and Iban are stored as entered, with no format or check-digit validation at this
        /// layer.
        /// </summary>
        [Column("co_bic")]
        [Display(Name = "Bic")]
        public virtual string Bic { get; set; }

        [Column("co_iban")]
        [Display(Name = "Iban")]
        public virtual string Iban { get; set; }

        [Column("co_regno")]
        [Display(Name = "CompanyRegNumber")]
        public virtual string CompanyRegNumber { get; set; }

        [Column("co_vatbsfr")]
        [Display(Name = "VatSettlementDiscountFrom")]
        public virtual DateTime? VatSettlementDiscountFrom { get; set; }

        /// <summary>
        /// Apart from the audit columns and the calculated display-text columns, sysid is the only
        /// mapped column without the co_ prefix.
        /// </summary>
        [Column("sysid")]
        [Display(Name = "SystemId")]
        public virtual string SystemId { get; set; }

        /// <summary>
        /// The flag and its effective date are independent columns, so nothing here requires a date
        /// when the flag is true.
        /// </summary>
        [Column("co_mtd")]
        [Display(Name = "MakingTaxDigital")]
        public virtual bool? MakingTaxDigital { get; set; }

        [Column("co_mtddate")]
        [Display(Name = "MtdEffective")]
        public virtual DateTime? MtdEffective { get; set; }

        [Column("co_vatcons")]
        [Display(Name = "VatConsolidation")]
        public virtual string VatConsolidation { get; set; }

        /// <summary>
        /// Held as a free string rather than an enum, so any text is accepted.
        /// </summary>
        [Column("co_vatsch")]
        [Display(Name = "SubmissionFrequency")]
        public virtual string SubmissionFrequency { get; set; }

        [Column("co_agent")]
        [Display(Name = "TaxAgent")]
        public virtual bool? TaxAgent { get; set; }

        /// <summary>
        /// The first, second and third EORI values map to co_eori, co_eori2 and co_eori3. They are
        /// independent strings with no ordering or uniqueness rule between them.
        /// </summary>
        [Column("co_eori")]
        [Display(Name = "EconomOpRegId")]
        public virtual string EconomOpRegId { get; set; }

        [Column("co_eori2")]
        [Display(Name = "SecondEori")]
        public virtual string SecondEori { get; set; }

        [Column("co_eori3")]
        [Display(Name = "ThirdEori")]
        public virtual string ThirdEori { get; set; }

        [Column("co_indessd")]
        [Display(Name = "IncludeDespOnSd")]
        public virtual bool? IncludeDespOnSd { get; set; }

        [Column("co_extsd")]
        [Display(Name = "ExtendedSd")]
        public virtual bool? ExtendedSd { get; set; }

        [Column("co_ecrules")]
        [Display(Name = "ApplyEcVatRules")]
        public virtual bool? ApplyEcVatRules { get; set; }

        /// <summary>
        /// Stored as plain text, with no format check.
        /// </summary>
        [Column("co_iossno")]
        [Display(Name = "IossOssNumber")]
        public virtual string IossOssNumber { get; set; }

        /// <summary>
        /// Like the other flags, this is bool?, so a null read from the row stays null and is
        /// neither true nor false.
        /// </summary>
        [Column("co_apauto")]
        [Display(Name = "ApAutomationStatus")]
        public virtual bool? ApAutomationStatus { get; set; }
    }
}
