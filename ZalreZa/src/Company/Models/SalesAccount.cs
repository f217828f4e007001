/*
 * Maps each row of the sname table to a SalesAccount entity for Entity Framework Core, keyed by
 * the string account code rather than the integer id column. Each scalar property carries a Column
 * attribute naming its physical column and a Display attribute naming how it is shown as metadata;
 * nullable value types mark columns that may hold no value. Two kinds of calculated members sit
 * among them: enumdisplay properties that are mapped and read like ordinary columns, and joinfield
 * properties marked NotMapped that EF Core never reads or writes. The rest are navigation
 * properties linking the account to related history, allocation, lookup, profile, costing, order
 * and CRM entities. No foreign-key attribute appears on any of them, so how each link joins comes
 * from EF Core conventions or model configuration, not from this class.
 */
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Security.Claims;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The class-level PrimaryKey attribute and the Key attribute on SalesAccountCode name the same
    /// single property, so the key is that string. Changing one without the other would leave two
    /// key declarations that disagree. Every member is virtual, so EF Core can substitute proxy
    /// subclasses if lazy-loading or change-tracking proxies are enabled for the context.
    /// </summary>
    [Table("sname")]
    [PrimaryKey("SalesAccountCode")]
    public class SalesAccount
    {
        /// <summary>
        /// Mapped as an ordinary column, not as the entity's identity: two instances with the same
        /// SalesAccountCode are the same tracked entity even if their RecordId values differ.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// Non-nullable, so an instance built in code without setting this holds DateTime.MinValue,
        /// and that value is what EF Core sends on insert.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Also non-nullable; EF Core does not update it automatically when the entity changes, so
        /// it keeps whatever value was loaded or assigned.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Stored as a 16-bit short, so only values from -32768 to 32767 can be held.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// EF Core identifies each tracked instance by this value. A context cannot track two
        /// SalesAccount objects with the same code, and EF Core rejects changing the code on an
        /// entity it is already tracking.
        /// </summary>
        [Column("sn_account")]
        [Display(Name = "SalesAccountCode")]
        [Key]
        public virtual string SalesAccountCode { get; set; }

        [Column("sn_name")]
        [Display(Name = "Name")]
        public virtual string Name { get; set; }

        [Column("sn_addr1")]
        [Display(Name = "AddressLine1")]
        public virtual string AddressLine1 { get; set; }

        [Column("sn_addr2")]
        [Display(Name = "AddressLine2")]
        public virtual string AddressLine2 { get; set; }

        [Column("sn_addr3")]
        [Display(Name = "AddressLine3")]
        public virtual string AddressLine3 { get; set; }

        [Column("sn_addr4")]
        [Display(Name = "AddressLine4")]
        public virtual string AddressLine4 { get; set; }

        [Column("sn_pstcode")]
        [Display(Name = "PostCode")]
        public virtual string PostCode { get; set; }

        [Column("sn_teleno")]
        [Display(Name = "TelephoneNumber")]
        public virtual string TelephoneNumber { get; set; }

        [Column("sn_faxno")]
        [Display(Name = "FaxNumber")]
        public virtual string FaxNumber { get; set; }

        [Column("sn_contact")]
        [Display(Name = "AcctContact")]
        public virtual string AcctContact { get; set; }

        [Column("sn_contac2")]
        [Display(Name = "OrdrContact")]
        public virtual string OrdrContact { get; set; }

        [Column("sn_region")]
        [Display(Name = "RegionCode")]
        public virtual string RegionCode { get; set; }

        [Column("sn_terrtry")]
        [Display(Name = "TerritoryCode")]
        public virtual string TerritoryCode { get; set; }

        /// <summary>
        /// Code columns such as this one are plain strings with no length or format attribute, so
        /// any limit on their contents comes only from the database column.
        /// </summary>
        [Column("sn_custype")]
        [Display(Name = "SalesTypeCode")]
        public virtual string SalesTypeCode { get; set; }

        [Column("sn_analsys")]
        [Display(Name = "CustomerAnalysis")]
        public virtual string CustomerAnalysis { get; set; }

        /// <summary>
        /// Turnover and the balance and limit figures below are nullable decimals, so a column with
        /// no value reads as null rather than 0. Code that adds or compares them must decide how to
        /// treat null; CurrentBalance &gt; CreditLimit is false whenever either side is null.
        /// </summary>
        [Column("sn_trnover")]
        [Display(Name = "Turnover")]
        public virtual decimal? Turnover { get; set; }

        [Column("sn_lastinv")]
        [Display(Name = "LastInvoiced")]
        public virtual DateTime? LastInvoiced { get; set; }

        [Column("sn_lastrec")]
        [Display(Name = "LastReceived")]
        public virtual DateTime? LastReceived { get; set; }

        [Column("sn_currbal")]
        [Display(Name = "CurrentBalance")]
        public virtual decimal? CurrentBalance { get; set; }

        [Column("sn_crlim")]
        [Display(Name = "CreditLimit")]
        public virtual decimal? CreditLimit { get; set; }

        [Column("sn_ordrbal")]
        [Display(Name = "OrderBalance")]
        public virtual decimal? OrderBalance { get; set; }

        /// <summary>
        /// This and InvoiceAccountCode hold other account codes as strings. No navigation back to
        /// SalesAccount is declared for them, so finding the referenced account takes a separate
        /// lookup by SalesAccountCode.
        /// </summary>
        [Column("sn_stmntac")]
        [Display(Name = "StatAccountCode")]
        public virtual string StatAccountCode { get; set; }

        [Column("sn_invceac")]
        [Display(Name = "InvoiceAccountCode")]
        public virtual string InvoiceAccountCode { get; set; }

        [Column("sn_priorty")]
        [Display(Name = "Priority")]
        public virtual decimal? Priority { get; set; }

        /// <summary>
        /// Nullable flags like this one have three states: true, false and null for an empty
        /// column. A check written as Stop == true treats null the same as false.
        /// </summary>
        [Column("sn_stop")]
        [Display(Name = "Stop")]
        public virtual bool? Stop { get; set; }

        [Column("sn_acknow")]
        [Display(Name = "Acknowledgement")]
        public virtual bool? Acknowledgement { get; set; }

        [Column("sn_nextpay")]
        [Display(Name = "NextPayment")]
        public virtual decimal? NextPayment { get; set; }

        [Column("sn_delinst")]
        [Display(Name = "DeliveryInstructs")]
        public virtual string DeliveryInstructs { get; set; }

        [Column("sn_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// A plain string column. The DateWarehouse navigation further down is a separate property,
        /// and no attribute here ties that navigation to this value.
        /// </summary>
        [Column("sn_dwar")]
        [Display(Name = "DateWarehouseReference")]
        public virtual string DateWarehouseReference { get; set; }

        [Column("sn_desp")]
        [Display(Name = "DespMethod")]
        public virtual string DespMethod { get; set; }

        [Column("sn_route")]
        [Display(Name = "RouteCode")]
        public virtual string RouteCode { get; set; }

        [Column("sn_tprfl")]
        [Display(Name = "TermsProfileCode")]
        public virtual string TermsProfileCode { get; set; }

        [Column("sn_cprfl")]
        [Display(Name = "SalesProfileCode")]
        public virtual string SalesProfileCode { get; set; }

        [Column("sn_ctry")]
        [Display(Name = "CountryCode")]
        public virtual string CountryCode { get; set; }

        [Column("sn_nrthire")]
        [Display(Name = "NorthernIrelandIndicator")]
        public virtual bool? NorthernIrelandIndicator { get; set; }

        [Column("sn_vrn")]
        [Display(Name = "VatRegistrationNumber")]
        public virtual string VatRegistrationNumber { get; set; }

        [Column("sn_delt")]
        [Display(Name = "DeliveryTerms")]
        public virtual string DeliveryTerms { get; set; }

        [Column("sn_ntrn")]
        [Display(Name = "NatureOfTransaction")]
        public virtual string NatureOfTransaction { get; set; }

        [Column("sn_mtrn")]
        [Display(Name = "ModeOfTransport")]
        public virtual string ModeOfTransport { get; set; }

        [Column("sn_dl_flag")]
        [Display(Name = "DebtorsLetterFlag")]
        public virtual decimal? DebtorsLetterFlag { get; set; }

        [Column("sn_dl_date")]
        [Display(Name = "DebtorsLetterDate")]
        public virtual DateTime? DebtorsLetterDate { get; set; }

        [Column("sn_branch")]
        [Display(Name = "InterBranchIndicator")]
        public virtual bool? InterBranchIndicator { get; set; }

        [Column("sn_model")]
        [Display(Name = "ModelIndicator")]
        public virtual bool? ModelIndicator { get; set; }

        [Column("sn_lupdate")]
        [Display(Name = "LastUpdateDate")]
        public virtual DateTime? LastUpdateDate { get; set; }

        [Column("sn_sana")]
        [Display(Name = "SendingAnaReference")]
        public virtual string SendingAnaReference { get; set; }

        [Column("sn_rana")]
        [Display(Name = "ReceiptAnaReference")]
        public virtual string ReceiptAnaReference { get; set; }

        [Column("sn_vendor")]
        [Display(Name = "VendorsReference")]
        public virtual string VendorsReference { get; set; }

        [Column("sn_custloc")]
        [Display(Name = "CustomerLocationCd")]
        public virtual string CustomerLocationCd { get; set; }

        [Column("sn_bana")]
        [Display(Name = "LocationAnaReference")]
        public virtual string LocationAnaReference { get; set; }

        /// <summary>
        /// The four key fields are ordinary mapped columns; none of them takes part in the EF Core
        /// key, which is SalesAccountCode alone.
        /// </summary>
        [Column("sn_key1")]
        [Display(Name = "Key1Field")]
        public virtual string Key1Field { get; set; }

        [Column("sn_key2")]
        [Display(Name = "Key2Field")]
        public virtual string Key2Field { get; set; }

        [Column("sn_key3")]
        [Display(Name = "Key3Field")]
        public virtual string Key3Field { get; set; }

        [Column("sn_key4")]
        [Display(Name = "Key4Field")]
        public virtual string Key4Field { get; set; }

        [Column("sn_bankac")]
        [Display(Name = "BankAccountNumber")]
        public virtual string BankAccountNumber { get; set; }

        [Column("sn_banksor")]
        [Display(Name = "BankSortCode")]
        public virtual string BankSortCode { get; set; }

        [Column("sn_email")]
        [Display(Name = "CustomersEmail")]
        public virtual string CustomersEmail { get; set; }

        [Column("sn_wwwpage")]
        [Display(Name = "CustomersWebPage")]
        public virtual string CustomersWebPage { get; set; }

        /// <summary>
        /// A separate, nullable column from RecordCreationDate above. This class does not link the
        /// two, so either can be set without the other.
        /// </summary>
        [Column("sn_fcreate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        [Column("sn_epasswd")]
        [Display(Name = "GatewayPassword")]
        public virtual string GatewayPassword { get; set; }

        [Column("sn_estore")]
        [Display(Name = "GatewayFlag")]
        public virtual string GatewayFlag { get; set; }

        /// <summary>
        /// Not marked NotMapped, so EF Core includes this column in every query, insert and update
        /// of the entity, and the mapped table must expose a column with exactly this name. This
        /// class does not keep it in step with GatewayFlag, so changing GatewayFlag in memory
        /// leaves this text as it was loaded.
        /// </summary>
        [Column("_Calculation_enumdisplay_sname_GatewayFlagDisplayText")]
        [Display(Name = "GatewayFlagDisplayText")]
        public virtual string GatewayFlagDisplayText { get; set; }

        /// <summary>
        /// The time is kept as a string beside the separate TransactionDate. Combining the two into
        /// one moment means parsing this text, and the model fixes no format for it.
        /// </summary>
        [Column("sn_luptime")]
        [Display(Name = "TransactionTime")]
        public virtual string TransactionTime { get; set; }

        [Column("sn_trndate")]
        [Display(Name = "TransactionDate")]
        public virtual DateTime? TransactionDate { get; set; }

        [Column("sn_ordmail")]
        [Display(Name = "SalesOrderEmail")]
        public virtual string SalesOrderEmail { get; set; }

        [Column("sn_emailst")]
        [Display(Name = "EmailStatements")]
        public virtual bool? EmailStatements { get; set; }

        [Column("sn_emailoa")]
        [Display(Name = "EmailOrderAcknowledgments")]
        public virtual bool? EmailOrderAcknowledgments { get; set; }

        [Column("sn_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }

        [Column("sn_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }

        [Column("sn_atpycd")]
        [Display(Name = "BankReference")]
        public virtual string BankReference { get; set; }

        [Column("sn_dormant")]
        [Display(Name = "Dormant")]
        public virtual bool? Dormant { get; set; }

        /// <summary>
        /// Unlike the bool? flags nearby, this is an int?, so it can carry more than two non-null
        /// values.
        /// </summary>
        [Column("sn_docmail")]
        [Display(Name = "EmailDocuments")]
        public virtual int? EmailDocuments { get; set; }

        [Column("sn_cmgroup")]
        [Display(Name = "CreditManagementGroupCode")]
        public virtual string CreditManagementGroupCode { get; set; }

        [Column("sn_cldate")]
        [Display(Name = "CrLimRev")]
        public virtual DateTime? CrLimRev { get; set; }

        [Column("sn_crdcrno")]
        [Display(Name = "CompRegNumber")]
        public virtual string CompRegNumber { get; set; }

        [Column("sn_crdrate")]
        [Display(Name = "Rating")]
        public virtual decimal? Rating { get; set; }

        [Column("sn_crdscor")]
        [Display(Name = "Score")]
        public virtual string Score { get; set; }

        [Column("sn_crdchck")]
        [Display(Name = "CrChecked")]
        public virtual DateTime? CrChecked { get; set; }

        [Column("sn_crdnotes")]
        [Display(Name = "CrRatingNotes")]
        public virtual string CrRatingNotes { get; set; }

        [Column("sn_bic")]
        [Display(Name = "Bic")]
        public virtual string Bic { get; set; }

        [Column("sn_iban")]
        [Display(Name = "Iban")]
        public virtual string Iban { get; set; }

        [Column("sn_sepayee")]
        [Display(Name = "SepaPayeeName")]
        public virtual string SepaPayeeName { get; set; }

        [Column("sn_dltmail")]
        [Display(Name = "EmailCorrespondence")]
        public virtual bool? EmailCorrespondence { get; set; }

        [Column("sn_dl_pubid")]
        [Display(Name = "LinkToSalesCorrespHistory")]
        public virtual decimal? LinkToSalesCorrespHistory { get; set; }

        [Column("sn_adjsvcd")]
        [Display(Name = "SdAdjustmentVatCode")]
        public virtual string SdAdjustmentVatCode { get; set; }

        [Column("sn_ovravmt")]
        [Display(Name = "SdOvrAdjustmentMethod")]
        public virtual decimal? SdOvrAdjustmentMethod { get; set; }

        /// <summary>
        /// Behaves like GatewayFlagDisplayText: it is mapped and read from a column of this exact
        /// name, and it is not recomputed when SdOvrAdjustmentMethod changes in memory.
        /// </summary>
        [Column("_Calculation_enumdisplay_sname_SdOvrAdjustmentMethodDisplayText")]
        [Display(Name = "SdOvrAdjustmentMethodDisplayText")]
        public virtual string SdOvrAdjustmentMethodDisplayText { get; set; }

        [Column("sn_sgrp")]
        [Display(Name = "PwxSalesGroupCode")]
        public virtual string PwxSalesGroupCode { get; set; }

        [Column("sn_eori")]
        [Display(Name = "EconomOpRegId")]
        public virtual string EconomOpRegId { get; set; }

        [Column("sn_extra1")]
        [Display(Name = "ExtraField1")]
        public virtual string ExtraField1 { get; set; }

        [Column("sn_extra2")]
        [Display(Name = "ExtraField2")]
        public virtual string ExtraField2 { get; set; }

        [Column("sn_frnvat")]
        [Display(Name = "TreatAsForeignVat")]
        public virtual bool? TreatAsForeignVat { get; set; }

        [Column("sn_sepstnm")]
        [Display(Name = "StreetName")]
        public virtual string StreetName { get; set; }

        [Column("sn_septown")]
        [Display(Name = "CityTown")]
        public virtual string CityTown { get; set; }

        [Column("sn_seppstc")]
        [Display(Name = "SepaPostCode")]
        public virtual string SepaPostCode { get; set; }

        [Column("sn_sepctry")]
        [Display(Name = "SepaCountryCode")]
        public virtual string SepaCountryCode { get; set; }

        /// <summary>
        /// Collection navigations have no initialisers, so on a newly constructed instance they are
        /// null. They hold items only after EF Core loads them (through Include, explicit loading
        /// or lazy loading) or after code assigns them.
        /// </summary>
        public virtual ICollection<SalesHistory> SalesHistories { get; set; }

        public virtual ICollection<SalesAllocation> SalesAllocations { get; set; }

        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }

        public virtual ICollection<SalesRectfdAllocation> RectSalesfdAllocations { get; set; }

        public virtual ICollection<SalesDebtorsHistory> SalesDebtorsHistories { get; set; }

        public virtual ICollection<SalesCorrespContent> SalesCorrespContents { get; set; }

        public virtual ICollection<SalesCreditManagementDiaryAction> SalesCMDiaryActions { get; set; }

        public virtual ICollection<SalesTransaction> SalesTransactions { get; set; }

        /// <summary>
        /// A reference navigation that stays null until it is loaded, and also after loading if no
        /// matching row exists. CountryCode is the related scalar column, but nothing in this class
        /// binds the two together.
        /// </summary>
        public virtual ECVATCountry ECVATCountry { get; set; }

        /// <summary>
        /// CreditManagementGroup, CustomerRegion, CustomerTerritory and CustomerType all target
        /// SalesLookup. Each is its own relationship and is loaded separately. Nothing here ties
        /// them to CreditManagementGroupCode, RegionCode, TerritoryCode or SalesTypeCode.
        /// </summary>
        public virtual SalesLookup CreditManagementGroup { get; set; }

        /// <summary>
        /// NotMapped overrides the Column attribute, so EF Core neither selects nor saves this
        /// member and it stays null unless code sets it. Its Column and Display names matter only
        /// to code that reads those attributes through reflection.
        /// </summary>
        [Column("_Calculation_joinfield_sname_CreditManagementGroup_a83a6bfb8b8c47418c77697451f5ffee")]
        [Display(Name = "_Calculation_joinfield_sname_CreditManagementGroup_a83a6bfb8b8c47418c77697451f5ffee")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CreditManagementGroup_a83a6bfb8b8c47418c77697451f5ffee { get; set; }

        /// <summary>
        /// This collection is followed by two join-field members, a string and a decimal, rather
        /// than one.
        /// </summary>
        public virtual ICollection<SalesCorrespHistory> CustomerCorrespondenceHistories { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerCorrespondenceHistories_bd4b745f55ad4aa8b8de55cd73359e69")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerCorrespondenceHistories_bd4b745f55ad4aa8b8de55cd73359e69")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerCorrespondenceHistories_bd4b745f55ad4aa8b8de55cd73359e69 { get; set; }

        /// <summary>
        /// A non-nullable decimal, so while unset it reads 0 rather than null, and an unset value
        /// cannot be told apart from a real zero.
        /// </summary>
        [Column("_Calculation_joinfield_sname_CustomerCorrespondenceHistories_06f423ab3437412a9b1dd78d3fa0a874")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerCorrespondenceHistories_06f423ab3437412a9b1dd78d3fa0a874")]
        [NotMapped]
        public virtual decimal _Calculation_joinfield_sname_CustomerCorrespondenceHistories_06f423ab3437412a9b1dd78d3fa0a874 { get; set; }

        /// <summary>
        /// Like the other SalesLookup navigations, this reference is null until loaded or assigned,
        /// independently of the others.
        /// </summary>
        public virtual SalesLookup CustomerRegion { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerRegion_98af5ba0985f442f92350013608cda2e")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerRegion_98af5ba0985f442f92350013608cda2e")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerRegion_98af5ba0985f442f92350013608cda2e { get; set; }

        public virtual SalesLookup CustomerTerritory { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerTerritory_f9edea57fccf4750927e4b1c46857f6d")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerTerritory_f9edea57fccf4750927e4b1c46857f6d")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerTerritory_f9edea57fccf4750927e4b1c46857f6d { get; set; }

        /// <summary>
        /// The notes collection is a SystemNote set, not a sales-specific type; it loads only when
        /// requested, like the other collections.
        /// </summary>
        public virtual ICollection<SystemNote> CustomerNotes { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerNotes_fe7dd67d63944f20acb97f2800fce21c")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerNotes_fe7dd67d63944f20acb97f2800fce21c")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerNotes_fe7dd67d63944f20acb97f2800fce21c { get; set; }

        /// <summary>
        /// This and CustomerProfileByProfileCode are two separate navigations to
        /// SalesCustomerProfile, each with its own join-field member. Loading one leaves the other
        /// null.
        /// </summary>
        public virtual SalesCustomerProfile CustomerProfileByAccountCode { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerProfileByAccountCode_ee1934d3cd314f21b4bc6cd460b109e9")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerProfileByAccountCode_ee1934d3cd314f21b4bc6cd460b109e9")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerProfileByAccountCode_ee1934d3cd314f21b4bc6cd460b109e9 { get; set; }

        public virtual SalesCustomerProfile CustomerProfileByProfileCode { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerProfileByProfileCode_ac37e5b92e3d45dea28d3635c806edfb")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerProfileByProfileCode_ac37e5b92e3d45dea28d3635c806edfb")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerProfileByProfileCode_ac37e5b92e3d45dea28d3635c806edfb { get; set; }

        /// <summary>
        /// The terms navigations follow the same pattern as the profile pair above: two independent
        /// SalesTermsProfile references that are loaded separately.
        /// </summary>
        public virtual SalesTermsProfile CustomerTermsByAccountCode { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerTermsByAccountCode_4e17464a07d84d3bada2cb4c49fb19f0")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerTermsByAccountCode_4e17464a07d84d3bada2cb4c49fb19f0")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerTermsByAccountCode_4e17464a07d84d3bada2cb4c49fb19f0 { get; set; }

        public virtual SalesTermsProfile CustomerTermsByTermsCode { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerTermsByTermsCode_a4dd9c6277a74d3a84934bf8e9b4ebe8")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerTermsByTermsCode_a4dd9c6277a74d3a84934bf8e9b4ebe8")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerTermsByTermsCode_a4dd9c6277a74d3a84934bf8e9b4ebe8 { get; set; }

        /// <summary>
        /// The contacts collection uses SystemContact, so its items are not restricted to sales
        /// accounts by their type; which ones belong here depends on the relationship
        /// configuration.
        /// </summary>
        public virtual ICollection<SystemContact> CustomerContacts { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerContacts_5e0edaebbeb745b3854ee0a1f13433f1")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerContacts_5e0edaebbeb745b3854ee0a1f13433f1")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerContacts_5e0edaebbeb745b3854ee0a1f13433f1 { get; set; }

        /// <summary>
        /// Holds SystemVatTransaction items under a sales-specific name; like the other
        /// collections, it is null until loaded or assigned.
        /// </summary>
        public virtual ICollection<SystemVatTransaction> SalesVatDataCollections { get; set; }

        [Column("_Calculation_joinfield_sname_SalesVatDataCollections_6c49beab6cb54aa180c528902eb38b29")]
        [Display(Name = "_Calculation_joinfield_sname_SalesVatDataCollections_6c49beab6cb54aa180c528902eb38b29")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_SalesVatDataCollections_6c49beab6cb54aa180c528902eb38b29 { get; set; }

        public virtual SalesLookup CustomerType { get; set; }

        [Column("_Calculation_joinfield_sname_CustomerType_333a28b809ea486fb4995be3865b3ed9")]
        [Display(Name = "_Calculation_joinfield_sname_CustomerType_333a28b809ea486fb4995be3865b3ed9")]
        [NotMapped]
        public virtual string _Calculation_joinfield_sname_CustomerType_333a28b809ea486fb4995be3865b3ed9 { get; set; }

        /// <summary>
        /// The costing and order collections below have no join-field members; SOPHeaders is the
        /// exception, with a bool join field.
        /// </summary>
        public virtual ICollection<SOPAllocation> SOPAllocations { get; set; }

        public virtual ICollection<CostingJobHeader> CostingJobHeaders { get; set; }

        public virtual ICollection<CostingContract> CostingContracts { get; set; }

        public virtual ICollection<CostingEstimateHeader> CostingEstimateHeaders { get; set; }

        /// <summary>
        /// A reference to StockWarehouse, null until loaded or assigned; see DateWarehouseReference
        /// for the related string column.
        /// </summary>
        public virtual StockWarehouse DateWarehouse { get; set; }

        public virtual ICollection<SOPHeader> SOPHeaders { get; set; }

        /// <summary>
        /// A non-nullable bool, so while unset it reads false. Like every joinfield member, EF Core
        /// never fills it from the database.
        /// </summary>
        [Column("_Calculation_joinfield_sname_SOPHeaders_b3606e95e2d04c75b6bbc5f63c000eb0")]
        [Display(Name = "_Calculation_joinfield_sname_SOPHeaders_b3606e95e2d04c75b6bbc5f63c000eb0")]
        [NotMapped]
        public virtual bool _Calculation_joinfield_sname_SOPHeaders_b3606e95e2d04c75b6bbc5f63c000eb0 { get; set; }

        /// <summary>
        /// Virtual like every navigation, so if lazy-loading proxies are enabled the first read
        /// issues its own query. Touching it across many accounts in a loop therefore runs one
        /// query per account.
        /// </summary>
        public virtual CRMCompany CRMCompany { get; set; }

    }

}
