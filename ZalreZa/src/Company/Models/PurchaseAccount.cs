/*
 * Maps supplier account rows of the pname table to an Entity Framework Core entity whose key is
 * the string account code, not the integer RecordId. Because the code is the key, one context
 * can't track two instances with the same code, and the code can't be changed on an entity that is
 * already tracked. Each scalar property is bound to a stored column through its Column attribute,
 * so the C# name and the column name differ, and a property can be renamed only if its attribute
 * keeps the old column name. Value-typed columns that may be empty are declared nullable, so
 * callers get null rather than zero, false or a default date. Navigation properties link the
 * account to single instances and collections of other entity types. Several navigations are
 * paired with string properties marked NotMapped, which EF Core never reads or writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using Microsoft.AspNetCore.OData.Query.Validator;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.Linq.Expressions;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.OData.Edm;
namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The table that contains a records for the purchase accounts (suppliers).
    /// </summary>
    [Table("pname")]
    [PrimaryKey(nameof(PurchaseAccountCode))]
    public class PurchaseAccount 
    {
        #region Properties

        /// <summary>
        /// The automatically assigned unique identifier for each record.
        /// </summary>
        [Column("id")]
        [Display(Name ="RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// The date that the record was created.
        /// </summary>
        [Column("datecreated")]
        [Display(Name ="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// The date that the record was last modified.
        /// </summary>
        [Column("datemodified")]
        [Display(Name ="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// The current state of the record.
        /// </summary>
        [Column("state")]
        [Display(Name ="RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// The accounts unique account identifier
        /// </summary>
        [Column("pn_account")]
        [Display(Name ="PurchaseAccountCode")]
        [Key]
        public virtual string PurchaseAccountCode{ get; set; }

        /// <summary>
        /// The name of the supplier
        /// </summary>
        [Column("pn_name")]
        [Display(Name ="Name")]
        public virtual string Name{ get; set; }

        /// <summary>
        /// Line 1 of address
        /// </summary>
        [Column("pn_addr1")]
        [Display(Name ="AddressLine1")]
        public virtual string AddressLine1{ get; set; }

        /// <summary>
        /// Line 2 of address
        /// </summary>
        [Column("pn_addr2")]
        [Display(Name ="AddressLine2")]
        public virtual string AddressLine2{ get; set; }

        /// <summary>
        /// Line 3 of address
        /// </summary>
        [Column("pn_addr3")]
        [Display(Name ="AddressLine3")]
        public virtual string AddressLine3{ get; set; }

        /// <summary>
        /// Line 4 of address
        /// </summary>
        [Column("pn_addr4")]
        [Display(Name ="AddressLine4")]
        public virtual string AddressLine4{ get; set; }

        /// <summary>
        /// Post Code
        /// </summary>
        [Column("pn_pstcode")]
        [Display(Name ="PostCode")]
        public virtual string PostCode{ get; set; }

        /// <summary>
        /// Telephone number
        /// </summary>
        [Column("pn_teleno")]
        [Display(Name ="TelephoneNumber")]
        public virtual string TelephoneNumber{ get; set; }

        /// <summary>
        /// Fax number
        /// </summary>
        [Column("pn_faxno")]
        [Display(Name ="FaxNumber")]
        public virtual string FaxNumber{ get; set; }

        /// <summary>
        /// Main contact
        /// </summary>
        [Column("pn_contact")]
        [Display(Name ="Contact")]
        public virtual string Contact{ get; set; }

        /// <summary>
        /// Second contact
        /// </summary>
        [Column("pn_contac2")]
        [Display(Name ="SecondContact")]
        public virtual string SecondContact{ get; set; }

        /// <summary>
        /// Code to define the type of supplier
        /// </summary>
        [Column("pn_suptype")]
        [Display(Name ="SuppTypeCode")]
        public virtual string SuppTypeCode{ get; set; }

        /// <summary>
        /// Raw SQL against this table must use the column name pn_analsys, while LINQ queries and
        /// display code use SuppAnalysis.
        /// </summary>
        [Column("pn_analsys")]
        [Display(Name ="SuppAnalysis")]
        public virtual string SuppAnalysis{ get; set; }

        /// <summary>
        /// Year to date purchases
        /// </summary>
        [Column("pn_trnover")]
        [Display(Name ="Turnover")]
        public virtual decimal? Turnover{ get; set; }

        /// <summary>
        /// Null when no invoice date is stored. C# comparisons with a null DateTime? return false,
        /// so LastInvoiced &gt; cutoff is false for such an account rather than throwing. A filter
        /// on that comparison therefore silently leaves these accounts out.
        /// </summary>
        [Column("pn_lastinv")]
        [Display(Name ="LastInvoiced")]
        public virtual DateTime? LastInvoiced{ get; set; }

        /// <summary>
        /// Reading .Value while this is null throws InvalidOperationException. Check HasValue
        /// first, or use GetValueOrDefault, which returns DateTime.MinValue for a null value.
        /// </summary>
        [Column("pn_lastpay")]
        [Display(Name ="LastPayment")]
        public virtual DateTime? LastPayment{ get; set; }

        /// <summary>
        /// Account balance in base currency
        /// </summary>
        [Column("pn_currbal")]
        [Display(Name ="CurrentBalance")]
        public virtual decimal? CurrentBalance{ get; set; }

        /// <summary>
        /// Credit limit in base currency
        /// </summary>
        [Column("pn_crlim")]
        [Display(Name ="CreditLimit")]
        public virtual decimal? CreditLimit{ get; set; }

        /// <summary>
        /// Lifted decimal arithmetic carries null through a calculation. For example,
        /// CurrentBalance of 500m plus an OrderBalance of null gives null, not 500m. Apply ?? 0m to
        /// each operand when a missing value should count as zero.
        /// </summary>
        [Column("pn_ordrbal")]
        [Display(Name ="OrderBalance")]
        public virtual decimal? OrderBalance{ get; set; }

        /// <summary>
        /// Stop supplier
        /// </summary>
        [Column("pn_stop")]
        [Display(Name ="StopFlag")]
        public virtual bool? StopFlag{ get; set; }

        /// <summary>
        /// This flag has three states: null, false and true. The test has to be written Order ==
        /// true, because a bool? can't be used directly as an if condition.
        /// </summary>
        [Column("pn_order")]
        [Display(Name ="Order")]
        public virtual bool? Order{ get; set; }

        /// <summary>
        /// Preferred method of paying this supplier
        /// </summary>
        [Column("pn_paymeth")]
        [Display(Name ="PayMethod")]
        public virtual string PayMethod{ get; set; }

        /// <summary>
        /// The display text associated with 'PayMethod' property
        /// </summary>
        [Column("_Calculation_enumdisplay_pname_PayMethodDisplayText")]
        [Display(Name="PayMethodDisplayText")]
        public virtual string PayMethodDisplayText { get; set; }

        /// <summary>
        /// Nullable like the other amounts, so a stored NULL and a stored zero reach callers as
        /// different values.
        /// </summary>
        [Column("pn_nextpay")]
        [Display(Name ="NxtPay")]
        public virtual decimal? NxtPay{ get; set; }

        [Column("pn_defsupp")]
        [Display(Name ="SupplyCode")]
        public virtual string SupplyCode{ get; set; }

        [Column("pn_approve")]
        [Display(Name ="Approval")]
        public virtual string Approval{ get; set; }

        [Column("pn_payee")]
        [Display(Name ="Payee")]
        public virtual string Payee{ get; set; }

        /// <summary>
        /// Maps to pn_bankac. It is kept separately from the SEPA Iban and Bic properties, and
        /// nothing in this class copies a value from one to the others.
        /// </summary>
        [Column("pn_bankac")]
        [Display(Name ="BankAccountCode")]
        public virtual string BankAccountCode{ get; set; }

        [Column("pn_banksor")]
        [Display(Name ="BankSortCode")]
        public virtual string BankSortCode{ get; set; }

        [Column("pn_delinst")]
        [Display(Name ="DeliveryInstruct")]
        public virtual string DeliveryInstruct{ get; set; }

        [Column("pn_memo")]
        [Display(Name ="Memo")]
        public virtual string Memo{ get; set; }

        /// <summary>
        /// A plain string column. Nothing in this class ties it to SepaCountryCode or to the
        /// ECVATCountry navigation, so each has to be set on its own.
        /// </summary>
        [Column("pn_ctry")]
        [Display(Name = "CountryCode")]
        public virtual string CountryCode { get; set; }

        /// <summary>
        /// Like the other bool? columns, null here is a third state, distinct from false. A filter
        /// of NorthernIrelandIndicator != true matches both null and false.
        /// </summary>
        [Column("pn_nrthire")]
        [Display(Name ="NorthernIrelandIndicator")]
        public virtual bool? NorthernIrelandIndicator{ get; set; }

        [Column("pn_vrn")]
        [Display(Name ="VatRegNumber")]
        public virtual string VatRegNumber{ get; set; }

        [Column("pn_delt")]
        [Display(Name ="DeliveryTerms")]
        public virtual string DeliveryTerms{ get; set; }

        /// <summary>
        /// Code (for goods) for intrastat
        /// </summary>
        [Column("pn_ntrn")]
        [Display(Name ="NatureOfTransaction")]
        public virtual string NatureOfTransaction{ get; set; }

        /// <summary>
        /// Mode of transport (for intrastat)
        /// </summary>
        [Column("pn_mtrn")]
        [Display(Name ="ModeOfTransport")]
        public virtual string ModeOfTransport{ get; set; }

        /// <summary>
        /// Y/N Inter branch account
        /// </summary>
        [Column("pn_branch")]
        [Display(Name ="InterBranchIndicator")]
        public virtual bool? InterBranchIndicator{ get; set; }

        /// <summary>
        /// Maps to pn_ledger. As with the other code columns here, no attribute limits its length
        /// or format.
        /// </summary>
        [Column("pn_ledger")]
        [Display(Name ="LedgerAccountCode")]
        public virtual string LedgerAccountCode{ get; set; }

        /// <summary>
        /// Maps to pn_tprfl and holds a code, not a profile object. The related profile instances
        /// are reached through the SupplierTerms navigations below.
        /// </summary>
        [Column("pn_tprfl")]
        [Display(Name ="TermsProfileCode")]
        public virtual string TermsProfileCode{ get; set; }

        /// <summary>
        /// Maps to pn_sprfl. The property name says Purchase while the navigations below say
        /// SupplierProfile, so searches for usages need to cover both names.
        /// </summary>
        [Column("pn_sprfl")]
        [Display(Name ="PurchaseProfileCode")]
        public virtual string PurchaseProfileCode{ get; set; }

        /// <summary>
        /// Purchase Model Flag
        /// </summary>
        [Column("pn_model")]
        [Display(Name ="ModelIndicator")]
        public virtual bool? ModelIndicator{ get; set; }

        /// <summary>
        /// This is a separate nullable column from RecordLastModifiedDate, which is non-nullable.
        /// Setting one auto-property leaves the other unchanged, so code that stamps updates has to
        /// set each column it means to change.
        /// </summary>
        [Column("pn_lupdate")]
        [Display(Name ="LastUpdateDate")]
        public virtual DateTime? LastUpdateDate{ get; set; }

        /// <summary>
        /// Setting to control PO matching
        /// </summary>
        [Column("pn_pomatch")]
        [Display(Name ="PoMatching")]
        public virtual decimal? PoMatching{ get; set; }

        /// <summary>
        /// The display text associated with 'PoMatching' property
        /// </summary>
        [Column("_Calculation_enumdisplay_pname_PoMatchingDisplayText")]
        [Display(Name="PoMatchingDisplayText")]
        public virtual string PoMatchingDisplayText { get; set; }

        /// <summary>
        /// The flag's meaning is negative. No property here inverts it, so NotPrintPo == true is
        /// the stored case, and null is a third state alongside true and false.
        /// </summary>
        [Column("pn_noprtpo")]
        [Display(Name ="NotPrintPo")]
        public virtual bool? NotPrintPo{ get; set; }

        [Column("pn_sana")]
        [Display(Name ="SendingAnaReference")]
        public virtual string SendingAnaReference{ get; set; }

        [Column("pn_rana")]
        [Display(Name ="ReceiptAnaReference")]
        public virtual string ReceiptAnaReference{ get; set; }

        /// <summary>
        /// The column is pn_custref, but the property name says Vendors. Raw SQL must use the
        /// column name.
        /// </summary>
        [Column("pn_custref")]
        [Display(Name ="VendorsReference")]
        public virtual string VendorsReference{ get; set; }

        /// <summary>
        /// Client's supplier location code
        /// </summary>
        [Column("pn_supploc")]
        [Display(Name ="SupplierLocationCo")]
        public virtual string SupplierLocationCo{ get; set; }

        /// <summary>
        /// Client's supplier branch reference
        /// </summary>
        [Column("pn_bana")]
        [Display(Name ="LocationAnaReference")]
        public virtual string LocationAnaReference{ get; set; }

        /// <summary>
        /// Extra key field one for extra key index of customers
        /// </summary>
        [Column("pn_key1")]
        [Display(Name ="Key1Field")]
        public virtual string Key1Field{ get; set; }

        /// <summary>
        /// Extra key field two for extra key index of customers
        /// </summary>
        [Column("pn_key2")]
        [Display(Name ="Key2Field")]
        public virtual string Key2Field{ get; set; }

        /// <summary>
        /// Extra key field three for extra key index of customers
        /// </summary>
        [Column("pn_key3")]
        [Display(Name ="Key3Field")]
        public virtual string Key3Field{ get; set; }

        /// <summary>
        /// Extra key field four for extra key index of customers
        /// </summary>
        [Column("pn_key4")]
        [Display(Name ="Key4Field")]
        public virtual string Key4Field{ get; set; }

        /// <summary>
        /// The column name pn_atpycd doesn't resemble BankReference, so only the Column attribute
        /// links the two.
        /// </summary>
        [Column("pn_atpycd")]
        [Display(Name ="BankReference")]
        public virtual string BankReference{ get; set; }

        /// <summary>
        /// Maps to pn_bsref. The Display name matches the property name exactly.
        /// </summary>
        [Column("pn_bsref")]
        [Display(Name ="BuildingSocietyReferenceBacs")]
        public virtual string BuildingSocietyReferenceBacs{ get; set; }

        [Column("pn_bsname")]
        [Display(Name ="BuildingSocietyNameBacs")]
        public virtual string BuildingSocietyNameBacs{ get; set; }

        /// <summary>
        /// Maps to pn_wwwpage. Like every string property in this class, it has no format or length
        /// attribute, so any string is accepted at this level.
        /// </summary>
        [Column("pn_wwwpage")]
        [Display(Name ="SuppliersWebPage")]
        public virtual string SuppliersWebPage{ get; set; }

        /// <summary>
        /// Maps to pn_email. This is a separate column from PurchaseOrderEmail (pn_ordmail), and
        /// setting one doesn't fill the other.
        /// </summary>
        [Column("pn_email")]
        [Display(Name ="SuppliersEmail")]
        public virtual string SuppliersEmail{ get; set; }

        /// <summary>
        /// Date purchase ledger account was opened
        /// </summary>
        [Column("pn_fcreate")]
        [Display(Name ="CreationDate")]
        public virtual DateTime? CreationDate{ get; set; }

        /// <summary>
        /// Maps to pn_project.
        /// </summary>
        [Column("pn_project")]
        [Display(Name ="NominalProjectCode")]
        public virtual string NominalProjectCode{ get; set; }

        /// <summary>
        /// The column is pn_job even though the property name says Department. Raw SQL and
        /// column-level tools must use pn_job.
        /// </summary>
        [Column("pn_job")]
        [Display(Name ="NominalDepartmentCode")]
        public virtual string NominalDepartmentCode{ get; set; }

        /// <summary>
        /// Email remittance to supplier
        /// </summary>
        [Column("pn_emailra")]
        [Display(Name ="EmailRemittanceAdvices")]
        public virtual bool? EmailRemittanceAdvices{ get; set; }

        /// <summary>
        /// Account dormant indicator (no transactions can exist in current period)
        /// </summary>
        [Column("pn_dormant")]
        [Display(Name ="Dormant")]
        public virtual bool? Dormant{ get; set; }

        /// <summary>
        /// Maps to pn_bnknme. It is stored separately from Payee and SepaPayeeName, and no code
        /// here keeps the three in step.
        /// </summary>
        [Column("pn_bnknme")]
        [Display(Name ="BankAccountName")]
        public virtual string BankAccountName{ get; set; }

        /// <summary>
        /// A separate address column from SuppliersEmail. Whether purchase orders are emailed at
        /// all is held in the EmailPurchaseOrders flag, not derived from this field.
        /// </summary>
        [Column("pn_ordmail")]
        [Display(Name ="PurchaseOrderEmail")]
        public virtual string PurchaseOrderEmail{ get; set; }

        /// <summary>
        /// Email purchase order to supplier
        /// </summary>
        [Column("pn_emailpo")]
        [Display(Name ="EmailPurchaseOrders")]
        public virtual bool? EmailPurchaseOrders{ get; set; }

        /// <summary>
        /// Restrict account from Pop
        /// </summary>
        [Column("pn_postop")]
        [Display(Name ="RestrictFromPop")]
        public virtual bool? RestrictFromPop{ get; set; }

        /// <summary>
        /// BIC number for bank account for SEPA payments. Will need to be a max of 11 characters long for Danish BIC numbers. Will still be only max of 8 characters otherwise.
        /// </summary>
        [Column("pn_bic")]
        [Display(Name ="Bic")]
        public virtual string Bic{ get; set; }

        /// <summary>
        /// IBAN number for bank account for SEPA payments. Will need to be a max of 17 characters long for Danish IBAN numbers. Will still be only max of 34 characters otherwise.
        /// </summary>
        [Column("pn_iban")]
        [Display(Name ="Iban")]
        public virtual string Iban{ get; set; }

        /// <summary>
        /// Maps to pn_sepayee. It is stored separately from Payee, so a change to one doesn't reach
        /// the other.
        /// </summary>
        [Column("pn_sepayee")]
        [Display(Name ="SepaPayeeName")]
        public virtual string SepaPayeeName{ get; set; }

        /// <summary>
        /// A three-state flag. Test it with SepaPayments == true, so that null and false are both
        /// treated as not enabled.
        /// </summary>
        [Column("pn_sepa")]
        [Display(Name ="SepaPayments")]
        public virtual bool? SepaPayments{ get; set; }

        /// <summary>
        /// SD VAT Adjustment Method For PPD Transactions On Foreign Currency AP invoices(EC Countries only)
        /// </summary>
        [Column("pn_adjsvmt")]
        [Display(Name ="SdVatAdjustmentMethod")]
        public virtual decimal? SdVatAdjustmentMethod{ get; set; }

        /// <summary>
        /// The display text associated with 'SdVatAdjustmentMethod' property
        /// </summary>
        [Column("_Calculation_enumdisplay_pname_SdVatAdjustmentMethodDisplayText")]
        [Display(Name="SdVatAdjustmentMethodDisplayText")]
        public virtual string SdVatAdjustmentMethodDisplayText { get; set; }

        /// <summary>
        /// Maps to pn_adjsvcd. It stays a plain string, separate from the numeric
        /// SdVatAdjustmentMethod and its display text.
        /// </summary>
        [Column("pn_adjsvcd")]
        [Display(Name ="SdAdjustmentVatCode")]
        public virtual string SdAdjustmentVatCode{ get; set; }

        /// <summary>
        /// Maps to pn_eori. The property name is shortened differently from the column, so both
        /// names are needed when searching.
        /// </summary>
        [Column("pn_eori")]
        [Display(Name ="EconomOpRegId")]
        public virtual string EconomOpRegId{ get; set; }

        /// <summary>
        /// Extra field for client customization - displayed on lookup list
        /// </summary>
        [Column("pn_extra1")]
        [Display(Name ="ExtraField1")]
        public virtual string ExtraField1{ get; set; }

        /// <summary>
        /// Extra field for client customization - displayed on lookup list
        /// </summary>
        [Column("pn_extra2")]
        [Display(Name ="ExtraField2")]
        public virtual string ExtraField2{ get; set; }

        /// <summary>
        /// Force VAT type to Domestic
        /// </summary>
        [Column("pn_domvat")]
        [Display(Name ="TreatAsDomesticVat")]
        public virtual bool? TreatAsDomesticVat{ get; set; }

        /// <summary>
        /// Force VAT type to Foreign
        /// </summary>
        [Column("pn_frnvat")]
        [Display(Name ="TreatAsForeignVat")]
        public virtual bool? TreatAsForeignVat{ get; set; }

        /// <summary>
        /// The SEPA address fields StreetName, CityTown, SepaPostCode and SepaCountryCode are
        /// separate columns from AddressLine1 to AddressLine4, PostCode and CountryCode. Nothing in
        /// this class copies between the two sets.
        /// </summary>
        [Column("pn_sepstnm")]
        [Display(Name ="StreetName")]
        public virtual string StreetName{ get; set; }

        [Column("pn_septown")]
        [Display(Name ="CityTown")]
        public virtual string CityTown{ get; set; }

        /// <summary>
        /// This is a separate column from PostCode (pn_pstcode), and the two can hold different
        /// values.
        /// </summary>
        [Column("pn_seppstc")]
        [Display(Name ="SepaPostCode")]
        public virtual string SepaPostCode{ get; set; }

        /// <summary>
        /// This is a separate column from CountryCode (pn_ctry), and the two can hold different
        /// values.
        /// </summary>
        [Column("pn_sepctry")]
        [Display(Name ="SepaCountryCode")]
        public virtual string SepaCountryCode{ get; set; }

        /// <summary>
        /// Maps to pn_apauto. It is a nullable flag, so null is distinct from false.
        /// </summary>
        [Column("pn_apauto")]
        [Display(Name ="ApAutomation")]
        public virtual bool? ApAutomation{ get; set; }

        #endregion

        #region Navigation Properties

        
        /// <summary>
        /// No constructor or initializer creates these collections. They stay null until EF Core
        /// loads them, for example through Include, or until code assigns them, so code adding to a
        /// new account has to create the collection first. The properties are virtual so that EF
        /// Core proxies, when enabled, can override them.
        /// </summary>
        public virtual ICollection<PurchaseHistory> PurchaseHistories { get; set; }
        
        public virtual ICollection<PurchaseAllocation> PurchaseAllocations { get; set; }
        
        public virtual ICollection<PurchaseAnalysis> PurchaseAnalysisSet { get; set; }
        
        /// <summary>
        /// This is a separate navigation from PurchaseAllocations, with a different element type,
        /// so the two are loaded and filled independently.
        /// </summary>
        public virtual ICollection<PurchaseRectfdAllocation> RectfdAllocations { get; set; }
        
        public virtual ICollection<PurchaseCreditorsHistory> PurchaseCreditorsHistories { get; set; }
        
        public virtual ICollection<PurchaseTransaction> PurchaseTransactions { get; set; }
        
        /// <summary>
        /// A single reference that is null when not loaded or when no matching ECVATCountry exists.
        /// Callers must check for null before reading its members.
        /// </summary>
        public virtual ECVATCountry ECVATCountry { get; set; }
        
        /// <summary>
        /// A single reference, null unless it has been loaded or assigned.
        /// </summary>
        public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }
        
        
        /// <summary>
        /// Null unless loaded or assigned. It is paired with the NotMapped join field below.
        /// </summary>
        public virtual PurchaseLookup PurchaseLookup { get; set; }

        /// <summary>
        /// NotMapped makes EF Core ignore this property, so its Column attribute has no effect on
        /// queries or saves. The value is only what code assigns, and null after a load.
        /// </summary>
        [Column("_Calculation_joinfield_pname_PurchaseLookup_2c6c832807f340dbab5fbc5ce73c09e8")]
        [Display(Name = "_Calculation_joinfield_pname_PurchaseLookup_2c6c832807f340dbab5fbc5ce73c09e8")]
        [NotMapped]
        public virtual string _Calculation_joinfield_pname_PurchaseLookup_2c6c832807f340dbab5fbc5ce73c09e8 { get; set; }
        
        /// <summary>
        /// Elements are SystemNote, a shared type. The NotMapped string that follows is never
        /// populated by EF Core.
        /// </summary>
        public virtual ICollection<SystemNote> SupplierNotes { get; set; }

        /// <summary>
        /// EF Core neither reads nor writes this property, because it is NotMapped.
        /// </summary>
        [Column("_Calculation_joinfield_pname_SupplierNotes_f65ec19968144819b0effb23cc06d57c")]
        [Display(Name = "_Calculation_joinfield_pname_SupplierNotes_f65ec19968144819b0effb23cc06d57c")]
        [NotMapped]
        public virtual string _Calculation_joinfield_pname_SupplierNotes_f65ec19968144819b0effb23cc06d57c { get; set; }
        
        /// <summary>
        /// This navigation and SupplierProfileByProfileCode both point to PurchaseSupplierProfile
        /// but are distinct properties. Loading one leaves the other null, and they can hold
        /// different instances.
        /// </summary>
        public virtual PurchaseSupplierProfile SupplierProfileByAccountCode { get; set; }

        /// <summary>
        /// NotMapped, so EF Core never fills or saves it, whatever its Column attribute says.
        /// </summary>
        [Column("_Calculation_joinfield_pname_SupplierProfileByAccountCode_4159e882fbab4c30ac74413f81971fa1")]
        [Display(Name = "_Calculation_joinfield_pname_SupplierProfileByAccountCode_4159e882fbab4c30ac74413f81971fa1")]
        [NotMapped]
        public virtual string _Calculation_joinfield_pname_SupplierProfileByAccountCode_4159e882fbab4c30ac74413f81971fa1 { get; set; }
        
        /// <summary>
        /// This is the second PurchaseSupplierProfile reference. It has to be included separately
        /// when queried.
        /// </summary>
        public virtual PurchaseSupplierProfile SupplierProfileByProfileCode { get; set; }

        /// <summary>
        /// NotMapped, so EF Core never fills or saves it, whatever its Column attribute says.
        /// </summary>
        [Column("_Calculation_joinfield_pname_SupplierProfileByProfileCode_eedd331441504d3e84900af4cc8464b5")]
        [Display(Name = "_Calculation_joinfield_pname_SupplierProfileByProfileCode_eedd331441504d3e84900af4cc8464b5")]
        [NotMapped]
        public virtual string _Calculation_joinfield_pname_SupplierProfileByProfileCode_eedd331441504d3e84900af4cc8464b5 { get; set; }
        
        /// <summary>
        /// This navigation and SupplierTermsByTermCode share the type PurchaseTermsProfile but are
        /// independent properties. Each must be loaded on its own and checked for null.
        /// </summary>
        public virtual PurchaseTermsProfile SupplierTermsByAccountCode { get; set; }

        /// <summary>
        /// NotMapped, so EF Core never fills or saves it, whatever its Column attribute says.
        /// </summary>
        [Column("_Calculation_joinfield_pname_SupplierTermsByAccountCode_082b4801015e4503bcfe523e8f59709c")]
        [Display(Name = "_Calculation_joinfield_pname_SupplierTermsByAccountCode_082b4801015e4503bcfe523e8f59709c")]
        [NotMapped]
        public virtual string _Calculation_joinfield_pname_SupplierTermsByAccountCode_082b4801015e4503bcfe523e8f59709c { get; set; }
        
        /// <summary>
        /// This is the second PurchaseTermsProfile reference, loaded separately from
        /// SupplierTermsByAccountCode.
        /// </summary>
        public virtual PurchaseTermsProfile SupplierTermsByTermCode { get; set; }

        /// <summary>
        /// NotMapped, so EF Core never fills or saves it, whatever its Column attribute says.
        /// </summary>
        [Column("_Calculation_joinfield_pname_SupplierTermsByTermCode_f7961c0455c34d51b669d947163fcc82")]
        [Display(Name = "_Calculation_joinfield_pname_SupplierTermsByTermCode_f7961c0455c34d51b669d947163fcc82")]
        [NotMapped]
        public virtual string _Calculation_joinfield_pname_SupplierTermsByTermCode_f7961c0455c34d51b669d947163fcc82 { get; set; }
        
        /// <summary>
        /// Elements are the shared SystemContact type. These records are distinct from the Contact
        /// and SecondContact string columns above.
        /// </summary>
        public virtual ICollection<SystemContact> SupplierContacts { get; set; }

        /// <summary>
        /// NotMapped, so EF Core never fills or saves it, whatever its Column attribute says.
        /// </summary>
        [Column("_Calculation_joinfield_pname_SupplierContacts_65041c04ea0c4e70b55ff03a745103a4")]
        [Display(Name = "_Calculation_joinfield_pname_SupplierContacts_65041c04ea0c4e70b55ff03a745103a4")]
        [NotMapped]
        public virtual string _Calculation_joinfield_pname_SupplierContacts_65041c04ea0c4e70b55ff03a745103a4 { get; set; }
        
        /// <summary>
        /// Elements are SystemVatTransaction. Like the other collections, it is null until loaded
        /// or assigned.
        /// </summary>
        public virtual ICollection<SystemVatTransaction> PurchaseAccountsVatDataCollections { get; set; }

        /// <summary>
        /// NotMapped, so EF Core never fills or saves it, whatever its Column attribute says.
        /// </summary>
        [Column("_Calculation_joinfield_pname_PurchaseAccountsVatDataCollections_a7d6670ba5da4652af729e7a9ea34d56")]
        [Display(Name = "_Calculation_joinfield_pname_PurchaseAccountsVatDataCollections_a7d6670ba5da4652af729e7a9ea34d56")]
        [NotMapped]
        public virtual string _Calculation_joinfield_pname_PurchaseAccountsVatDataCollections_a7d6670ba5da4652af729e7a9ea34d56 { get; set; }
        
        /// <summary>
        /// The header and line collections are separate navigations. Loading StockRTVHeaders
        /// doesn't fill StockRTVLines.
        /// </summary>
        public virtual ICollection<StockRTVHeader> StockRTVHeaders { get; set; }
        
        public virtual ICollection<StockRTVLine> StockRTVLines { get; set; }
        
        /// <summary>
        /// The model order headers and lines are loaded through separate collections.
        /// </summary>
        public virtual ICollection<POPModelOrderHeader> POPModelOrderHeaders { get; set; }
        
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }
        
        /// <summary>
        /// Null until loaded. It has to be included explicitly in queries that need it.
        /// </summary>
        public virtual ICollection<POPRequisitionLine> POPRequisitionLines { get; set; }
        
        public virtual ICollection<POPSupplierProduct> POPSupplierProducts { get; set; }
        
        /// <summary>
        /// Holds FixedAssetsAsset records linked to this account, and is null until loaded.
        /// </summary>
        public virtual ICollection<FixedAssetsAsset> FixedAssetsAssets { get; set; }
        
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }
        
        /// <summary>
        /// StockGRNLines and StockPerWarehouses are independent collections with different element
        /// types.
        /// </summary>
        public virtual ICollection<StockGRNLine> StockGRNLines { get; set; }
        
        public virtual ICollection<StockPerWarehouse> StockPerWarehouses { get; set; }
        
        /// <summary>
        /// This collection and POPOrderLinesOriginalSupplier both hold POPOrderLine but are
        /// separate navigations. An order line may appear in either, and adding a line to one
        /// doesn't add it to the other.
        /// </summary>
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }
        
        /// <summary>
        /// This is the second POPOrderLine collection. It must be included on its own to be
        /// populated.
        /// </summary>
        public virtual ICollection<POPOrderLine> POPOrderLinesOriginalSupplier { get; set; }
        
        /// <summary>
        /// Null until loaded. Elements are PurchasePirHeader.
        /// </summary>
        public virtual ICollection<PurchasePirHeader> PurchasePirHeaders { get; set; }
        
        /// <summary>
        /// A single reference that is null when not loaded or when no CRMCompany matches. Check it
        /// before dereferencing.
        /// </summary>
        public virtual CRMCompany CRMCompany { get; set; }
        #endregion
    }
}
