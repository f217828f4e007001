/*
 * Gives Entity Framework Core a single unit of work over one company's data. It exposes entity
 * types whose names start with Cashbook, Stock, BOM, POP, CRM, ZALTATO or Zaltato, FixedAssets,
 * Personnel and others as queryable, change-tracked DbSet properties. A caller builds it with a
 * system id and a company id, which are kept as read-only properties for the life of the instance.
 * All sets on one instance share the same change tracker, so rows read or added through different
 * sets are saved together by one SaveChanges call. The class is partial, so further members such
 * as model or connection configuration can live in another part of the same class.
 */
using System;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace ZalreZa.OData.Company.Context
{
    public partial class CompanyContext : DbContext
    {
        /// <summary>
        /// Public to read but settable only inside this class, and only the constructor assigns it,
        /// so an instance stays bound to the system id it was created with. To work with a
        /// different system or company, create a new context rather than reusing an existing one.
        /// </summary>
        public String _SystemId { get; private set; }
        /// <summary>
        /// Paired with _SystemId and fixed in the same way. Nullable annotations are disabled in
        /// this file, so the compiler gives no warning when null is passed for either id.
        /// </summary>
        public String _CompanyId { get; private set; }

        /// <summary>
        /// No DbContextOptions reaches the base class, so EF Core's parameterless DbContext
        /// constructor runs first and fills in the DbSet properties before this body executes. The
        /// provider and connection must then come from an OnConfiguring override, which EF Core
        /// calls lazily on first use, after both ids have been assigned. Create the context per
        /// unit of work and dispose it, for example with a using statement, so its connection and
        /// tracked entities are released.
        /// </summary>
        public CompanyContext(string __systemid, string __companyid)
        {
            // Neither id is checked, trimmed or normalised: an empty string or null is stored
            // exactly as passed. The two assignments are independent, so their order does not
            // matter.
            _SystemId = __systemid;
            _CompanyId = __companyid;
        }
        /// <summary>
        /// EF Core sets each public DbSet property with a setter when the context is built and adds
        /// its element type to the model. By convention the property name is also the default table
        /// name unless the model maps the type otherwise, so renaming one of these properties can
        /// change which table it reads and writes.
        /// </summary>
        public DbSet<CashbookEcbActivityLog> CashbookEcbActivityLogs { get; set; }
        public DbSet<CashbookBatchNo> CashbookBatchNos { get; set; }
        public DbSet<CashbookEcbBankBalance> CashbookEcbBankBalances { get; set; }
        public DbSet<CashbookEcbFunction> CashbookEcbFunctions { get; set; }
        public DbSet<CashbookEcbFunctionParam> CashbookEcbFunctionParams { get; set; }
        public DbSet<CashbookEcbSoftwareName> CashbookEcbSoftwareNames { get; set; }
        public DbSet<CashbookEcbCodeConversion> CashbookEcbCodeConversions { get; set; }
        public DbSet<CashbookEcbDataMapping> CashbookEcbDataMappings { get; set; }
        public DbSet<CashbookEcbPaymentDetail> CashbookEcbPaymentDetails { get; set; }
        /// <summary>
        /// An entity added here and a related entity added through another set are written by the
        /// same SaveChanges call, which relational providers wrap in one transaction by default. If
        /// any insert or update in that call fails, none of them are committed.
        /// </summary>
        public DbSet<CashbookEntry> CashbookEntries { get; set; }
        public DbSet<CashbookEcbHookName> CashbookEcbHookNames { get; set; }
        public DbSet<CashbookEcbPaymentHeader> CashbookEcbPaymentHeaders { get; set; }
        public DbSet<CashbookNominalTransfer> CashbookNominalTransfers { get; set; }
        public DbSet<CashbookOption> CashbookOptions { get; set; }
        public DbSet<CashbookPayeeName> CashbookPayeeNames { get; set; }
        public DbSet<CashbookRecurringEntry> CashbookRecurringEntries { get; set; }
        public DbSet<CashbookRecurringTransaction> CashbookRecurringTransactions { get; set; }
        public DbSet<CashbookEcbScriptLine> CashbookEcbScriptLines { get; set; }
        public DbSet<CashbookEcbScript> CashbookEcbScripts { get; set; }
        public DbSet<CashbookEcbStatement> CashbookEcbStatements { get; set; }
        public DbSet<CashbookTransactionsLine> CashbookTransactionsLines { get; set; }
        public DbSet<CashbookType> CashbookTypes { get; set; }
        public DbSet<SystemAuditLog> SystemAuditLogs { get; set; }
        public DbSet<BacsSequence> BacsSequences { get; set; }
        public DbSet<StockBatchNumber> StockBatchNumbers { get; set; }
        public DbSet<StockBatchedSerial> StockBatchedSerials { get; set; }
        public DbSet<StockCarrier> StockCarriers { get; set; }
        public DbSet<StockCategory> StockCategories { get; set; }
        public DbSet<StockPriceDetail> StockPriceDetails { get; set; }
        public DbSet<StockDiscountMatrix> StockDiscountMatrixes { get; set; }
        public DbSet<StockProfile> StockProfiles { get; set; }
        /// <summary>
        /// A query on one set returns only that type. Related rows, such as the lines for a header,
        /// arrive only through Include, explicit loading, or lazy loading if it has been switched
        /// on.
        /// </summary>
        public DbSet<StockGRNHeader> StockGRNHeaders { get; set; }
        public DbSet<StockGRNLine> StockGRNLines { get; set; }
        public DbSet<BOMWorkOrder> BOMWorkOrders { get; set; }
        public DbSet<StockHistoricalStock> StockHistoricalStocks { get; set; }
        public DbSet<BOMWOrderLine> BOMWOrderLines { get; set; }
        public DbSet<StockPriceList> StockPriceLists { get; set; }
        public DbSet<StockLandedCostGroup> StockLandedCostGroups { get; set; }
        public DbSet<StockLandedCostType> StockLandedCostTypes { get; set; }
        public DbSet<StockGRNLinesMatched> StockGRNLinesMatcheds { get; set; }
        /// <summary>
        /// Queries are tracked by default, so loading many items into one long-lived context keeps
        /// growing its tracker and makes each SaveChanges compare more entities. Use AsNoTracking
        /// for read-only queries to avoid that cost.
        /// </summary>
        public DbSet<StockItem> StockItems { get; set; }
        public DbSet<StockNominalTransfer> StockNominalTransfers { get; set; }
        public DbSet<StockNameExtra> StockNameExtras { get; set; }
        public DbSet<StockParameter> StockParameters { get; set; }
        public DbSet<StockRTVHeader> StockRTVHeaders { get; set; }
        public DbSet<StockRTVLine> StockRTVLines { get; set; }
        public DbSet<StockSerialNumber> StockSerialNumbers { get; set; }
        public DbSet<StockBatchSplit> StockBatchSplits { get; set; }
        public DbSet<BOMAssemblyComponent> BOMAssemblyComponents { get; set; }
        public DbSet<StockPerWarehouse> StockPerWarehouses { get; set; }
        public DbSet<StockTakeProfile> StockTakeProfiles { get; set; }
        public DbSet<StockTraceableItem> StockTraceableItems { get; set; }
        public DbSet<StockTrackingOfItem> StockTrackingOfItems { get; set; }
        public DbSet<StockTransaction> StockTransactions { get; set; }
        public DbSet<StockTransactionExtra> StockTransactionExtras { get; set; }
        public DbSet<StockView> StockViews { get; set; }
        public DbSet<StockWarehouse> StockWarehouses { get; set; }
        public DbSet<GatewayCategory> GatewayCategories { get; set; }
        public DbSet<POPAuthority> POPAuthorities { get; set; }
        public DbSet<POPPurchasingDepartment> POPPurchasingDepartments { get; set; }
        public DbSet<CRMContactActivity> CRMContactActivities { get; set; }
        public DbSet<CRMActivity> CRMActivities { get; set; }
        public DbSet<CRMActivityResult> CRMActivityResults { get; set; }
        public DbSet<CRMActivityType> CRMActivityTypes { get; set; }
        public DbSet<CRMContactAddress> CRMContactAddresses { get; set; }
        public DbSet<ZALTATOHelpdeskAccessoryLink> ZALTATOHelpdeskAccessoryLinks { get; set; }
        public DbSet<ZALTATOServiceContractBalance> ZALTATOServiceContractBalances { get; set; }
        public DbSet<CRMRemoteTableChange> CRMRemoteTableChanges { get; set; }
        public DbSet<CRMRemoteContactChange> CRMRemotetContactChanges { get; set; }
        public DbSet<ZALTATOCompetitiveProduct> ZALTATOCompetitiveProducts { get; set; }
        public DbSet<ZALTATOStockField> ZALTATOStockFields { get; set; }
        public DbSet<CRMCompany> CRMCompanies { get; set; }
        public DbSet<CRMContact> CRMContacts { get; set; }
        public DbSet<CRMUserDefinedField> CRMUserDefinedFields { get; set; }
        public DbSet<CRMContactGroupLink> CRMContactGroupLinks { get; set; }
        public DbSet<CRMContactProcessingPurpose> CRMContactProcessingPurposes { get; set; }
        public DbSet<CRMOption> CRMOptions { get; set; }
        public DbSet<CRMContactView> CRMContactViews { get; set; }
        public DbSet<CRMDepartment> CRMDepartments { get; set; }
        public DbSet<ZALTATOWorksheetDocket> ZALTATOWorksheetDockets { get; set; }
        /// <summary>
        /// Sets from here on use both "ZALTATO" and "Zaltato" prefixes. They are separate members, so a
        /// case-sensitive lookup must match each name exactly.
        /// </summary>
        public DbSet<ZaltatoServiceArea> ZaltatoServiceAreas { get; set; }
        public DbSet<ZaltatoServEngSkill> ZaltatoServEngSkills { get; set; }
        public DbSet<ZaltatoServiceTeamLink> ZaltatoServiceTeamLinks { get; set; }
        public DbSet<ZaltatoServiceEquipmentSkill> ZaltatoServiceEquipmentSkills { get; set; }
        public DbSet<ZaltatoEquipmentType> ZaltatoEquipmentTypes { get; set; }
        public DbSet<ZaltatoEquipmentRegister> ZaltatoEquipmentRegisters { get; set; }
        public DbSet<ZaltatoEquipmentComponent> ZaltatoEquipmentComponents { get; set; }
        public DbSet<ZaltatoHelpdeskFaultCode> ZaltatoHelpdeskFaultCodes { get; set; }
        public DbSet<CRMGroup> CRMGroups { get; set; }
        public DbSet<POPModelOrderHeader> POPModelOrderHeaders { get; set; }
        /// <summary>
        /// Find on a set looks through the tracked entities first and queries the database only
        /// when the key is not already tracked. It can therefore return the tracked instance,
        /// including any changes not yet saved, rather than the stored row.
        /// </summary>
        public DbSet<ZaltatoHelpdeskCall> ZaltatoHelpdeskCalls { get; set; }
        public DbSet<ZaltatoHelpdeskEquipmentLink> ZaltatoHelpdeskEquipmentLinks { get; set; }
        public DbSet<CRMContactWorkingPattern> CRMContactWorkingPatterns { get; set; }
        public DbSet<CRMRemoteHighKeyValue> CRMRemoteHighKeyValues { get; set; }
        public DbSet<CRMNextID> CRMNextIDs { get; set; }
        public DbSet<ZaltatoImporterLock> ZaltatoImporterLocks { get; set; }
        public DbSet<CRMIndustryCategory> CRMIndustryCategories { get; set; }
        public DbSet<ZaltatoHelpdeskJobType> ZaltatoHelpdeskJobTypes { get; set; }
        public DbSet<CRMJobTitle> CRMJobTitles { get; set; }
        public DbSet<CRMRemotePrimaryKeyMapping> CRMRemotePrimaryKeyMappings { get; set; }
        public DbSet<ZaltatoKnowledgeBase> ZaltatoKnowledgeBases { get; set; }
        public DbSet<CRMRemoteLaptopOption> CRMRemoteLaptopOptions { get; set; }
        public DbSet<POPModelOrderLine> POPModelOrderLines { get; set; }
        public DbSet<ZaltatoEquipmentLocationGroup> ZaltatoEquipmentLocationGroups { get; set; }
        public DbSet<CRMNote> CRMNotes { get; set; }
        public DbSet<CRMCompanyCategory> CRMCompanyCategories { get; set; }
        public DbSet<CRMOpportunityView> CRMOpportunityViews { get; set; }
        public DbSet<ZaltatoServicePeriodLink> ZaltatoServicePeriodLinks { get; set; }
        public DbSet<ZaltatoProjectPhase> ZaltatoProjectPhases { get; set; }
        public DbSet<ZaltatoPhaseTemplateDetail> ZaltatoPhaseTemplateDetails { get; set; }
        public DbSet<ZaltatoPhaseTemplateHeader> ZaltatoPhaseTemplateHeaders { get; set; }
        public DbSet<ZaltatoBillingPrioritie> ZaltatoBillingPriorities { get; set; }
        public DbSet<CRMGDPRProcessingPurpose> CRMGDPRProcessingPurposes { get; set; }
        public DbSet<ZaltatoServiceProductType> ZaltatoServiceProductTypes { get; set; }
        public DbSet<CRMReferralMethod> CRMReferralMethods { get; set; }
        public DbSet<CRMRemoteAuditLog> CRMRemoteAuditLogs { get; set; }
        public DbSet<CRMRemoteTableRule> CRMRemoteTableRules { get; set; }
        public DbSet<ZaltatoResourceScheduler> ZaltatoResourceSchedulers { get; set; }
        public DbSet<ZaltatoSample> ZaltatoSamples { get; set; }
        public DbSet<ZaltatoSvcArea> ZaltatoSvcAreas { get; set; }
        public DbSet<ZaltatoSummaryScheduler> ZaltatoSummarySchedulers { get; set; }
        public DbSet<ZaltatoServiceContract> ZaltatoServiceContracts { get; set; }
        public DbSet<ZaltatoServiceContractItem> ZaltatoServiceContractItems { get; set; }
        public DbSet<ZaltatoServicePeriod> ZaltatoServicePeriods { get; set; }
        public DbSet<ZaltatoContractType> ZaltatoContractTypes { get; set; }
        public DbSet<CRMRemoteSessionContactId> CRMRemoteSessionContactIds { get; set; }
        public DbSet<ZaltatoServiceContractGroup> ZaltatoServiceContractGroups { get; set; }
        public DbSet<ZaltatoServiceSkillGroup> ZaltatoServiceSkillGroups { get; set; }
        public DbSet<ZaltatoHelpdeskSlaProfile> ZaltatoHelpdeskSlaProfiles { get; set; }
        public DbSet<CRMGDPRSpecialCondition> CRMGDPRSpecialConditions { get; set; }
        public DbSet<CRMSalesProject> CRMSalesProjects { get; set; }
        public DbSet<CRMSalesOppResultReason> CRMSalesOppResultReasons { get; set; }
        public DbSet<ZaltatoServiceContractPo> ZaltatoServiceContractPos { get; set; }
        public DbSet<CRMSalesStage> CRMSalesStages { get; set; }
        public DbSet<ZaltatoServiceContractTran> ZaltatoServiceContractTrans { get; set; }
        public DbSet<CRMSalesType> CRMSalesTypes { get; set; }
        public DbSet<ZaltatoServiceTeam> ZaltatoServiceTeams { get; set; }
        public DbSet<CRMMailMergeTemplate> CRMMailMergeTemplates { get; set; }
        public DbSet<ZaltatoServiceTransactionCode> ZaltatoServiceTransactionCodes { get; set; }
        public DbSet<CRMUserPreference> CRMUserPreferences { get; set; }
        public DbSet<ZaltatoHelpdeskAccessory> ZaltatoHelpdeskAccessories { get; set; }
        /// <summary>
        /// Remove on a set only marks the entity as Deleted, attaching it first if it is not
        /// tracked. The row is actually deleted when SaveChanges runs, and nothing happens in the
        /// database if SaveChanges is never called.
        /// </summary>
        public DbSet<POPIndividual> POPIndividuals { get; set; }
        public DbSet<POPUncommittedDocument> POPUncommittedDocuments { get; set; }
        public DbSet<POPPurchaseOrder> POPPurchaseOrders { get; set; }
        public DbSet<POPOrderLine> POPOrderLines { get; set; }
        public DbSet<POPParameter> POPParameters { get; set; }
        public DbSet<POPRequisitionHeader> POPRequisitionHeaders { get; set; }
        public DbSet<POPRequisitionLine> POPRequisitionLines { get; set; }
        public DbSet<POPSupplierProduct> POPSupplierProducts { get; set; }
        /// <summary>
        /// Add on a set marks the entity, and any untracked related entities reachable from it, as
        /// Added. Store-generated keys receive their real values only once SaveChanges succeeds, so
        /// a key read before then is not the stored one.
        /// </summary>
        public DbSet<FixedAssetsAsset> FixedAssetsAssets { get; set; }
        public DbSet<FixedAssetsAssetDetail> FixedAssetsAssetDetails { get; set; }
        public DbSet<FixedAssetsAssetLocation> FixedAssetsAssetLocations { get; set; }
        public DbSet<FixedAssetsCategory> FixedAssetsCategories { get; set; }
        public DbSet<GECustomFieldData> GECustomFieldDatas { get; set; }
        public DbSet<FixedAssetsCategoryGroup> FixedAssetsCategoryGroups { get; set; }
        public DbSet<GECustomField> GECustomFields { get; set; }
        public DbSet<FixedAssetsInsuranceCompany> FixedAssetsInsuranceCompanies { get; set; }
        public DbSet<FixedAssetsLocation> FixedAssetsLocations { get; set; }
        public DbSet<FixedAssetsNominalTransfer> FixedAssetsNominalTransfers { get; set; }
        public DbSet<FixedAssetsOption> FixedAssetsOptions { get; set; }
        public DbSet<FixedAssetsTransaction> FixedAssetsTransactions { get; set; }
        public DbSet<FixedAssetsTransactionsExtra> FixedAssetsTransactionsExtras { get; set; }
        /// <summary>
        /// Update marks the whole entity as Modified, so SaveChanges writes every mapped column.
        /// Changing properties on an entity already tracked by this context writes only the columns
        /// that actually changed.
        /// </summary>
        public DbSet<PersonnelAbsenceRecord> PersonnelAbsenceRecords { get; set; }
        public DbSet<PersonnelBenefit> PersonnelBenefits { get; set; }
        public DbSet<PersonnelBankHoliday> PersonnelBankHolidays { get; set; }
        public DbSet<PersonnelDiscipline> PersonnelDisciplines { get; set; }
        public DbSet<PersonnelDisciplineRecord> PersonnelDisciplineRecords { get; set; }
        public DbSet<PersonnelEthnic> PersonnelEthnics { get; set; }
        public DbSet<PersonnelEmployeePattern> PersonnelEmployeePatterns { get; set; }
        public DbSet<PersonnelJobDetail> PersonnelJobDetails { get; set; }
        public DbSet<PersonnelJobsFile> PersonnelJobsFiles { get; set; }
        public DbSet<PersonnelMaritalStatusFile> PersonnelMaritalStatusFiles { get; set; }
        public DbSet<PersonnelEmployee> PersonnelEmployees { get; set; }
        /// <summary>
        /// A DbContext is not thread-safe. Two queries or saves on the same instance must not run
        /// at the same time, including overlapping async calls that are not awaited one after
        /// another, or EF Core may throw an InvalidOperationException.
        /// </summary>
        public DbSet<PurchaseHistory> PurchaseHistories { get; set; }
    }
}
