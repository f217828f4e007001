/*
 * Exposes the company database to Entity Framework Core as one context with one queryable set per
 * entity type. The sets are grouped by area: options and history, Personnel, SOP, Costing,
 * Edition, Nominal, Purchase, Sales, ECVAT and Payroll. EF Core discovers each DbSet property when
 * it builds the model, so every listed type becomes part of the mapped model. All sets of one
 * context instance share that instance's connection and change tracker. Entities added or changed
 * through any of them are written together by one SaveChanges call. The class holds no logic of
 * its own: callers compose LINQ queries on these sets, and the context translates them to SQL.
 */
using Microsoft.EntityFrameworkCore;
using ZalreZa.OData.Company.Models;

namespace ZalreZa.OData.Company.Context;

public partial class CompanyContext : DbContext
{
    /// <summary>
    /// The public setter matters. When a context is constructed, EF Core assigns a DbSet instance
    /// to each DbSet property that has a public setter. A property with only a getter and no
    /// initializer would stay null and throw NullReferenceException on first use.
    /// </summary>
    public DbSet<SalesHistoryOption> SalesHistoryOptions { get; set; }

    public DbSet<PurchaseHistoryOption> PurchaseHistoryOptions { get; set; }

    public DbSet<PersonnelOption> PersonnelOptions { get; set; }

    /// <summary>
    /// A query built on a set, such as SalesHistories.Where(...), is deferred. No SQL runs until it
    /// is enumerated or a terminal operator like ToList, First or Count is called, and it then runs
    /// through the context that owns the set.
    /// </summary>
    public DbSet<SalesHistory> SalesHistories { get; set; }

    public DbSet<PersonnelSalaryHistory> PersonnelSalaryHistories { get; set; }

    public DbSet<PersonnelAbsenceReason> PersonnelAbsenceReasons { get; set; }

    public DbSet<PersonnelTraining> PersonnelTrainings { get; set; }

    public DbSet<PersonnelTrainingRecord> PersonnelTrainingRecords { get; set; }

    public DbSet<PersonnelPatternHeader> PersonnelPatternHeaders { get; set; }

    public DbSet<PersonnelPatternDetail> PersonnelPatternDetails { get; set; }

    /// <summary>
    /// Every set shares the context's change tracker. Adding an SOPAllocation and changing an
    /// SOPHeader through the same context, then calling SaveChanges once, persists both in one
    /// save, by default inside one transaction. With two separate context instances they would need
    /// two saves.
    /// </summary>
    public DbSet<SOPAllocation> SOPAllocations { get; set; }

    public DbSet<SystemIdTable> SystemIdTables { get; set; }

    public DbSet<SOPHeader> SOPHeaders { get; set; }

    public DbSet<SOPOption> SOPOptions { get; set; }

    public DbSet<SOPTransaction> SOPTransactions { get; set; }

    public DbSet<PegasusWebXchangeMobileOrderHeader> PegasusWebXchangeMobileOrderHeaders { get; set; }

    public DbSet<PegasusWebXchangeMobileOrderDetail> PegasusWebXchangeMobileOrderDetails { get; set; }

    /// <summary>
    /// Find on a set such as CostingBatchHeaders first looks in the change tracker for an entity
    /// with the given key. It queries the database only if none is tracked, so repeated Find calls
    /// for the same key within one context return the same instance.
    /// </summary>
    public DbSet<CostingBatchHeader> CostingBatchHeaders { get; set; }

    public DbSet<CostingBatchDetail> CostingBatchDetails { get; set; }

    public DbSet<CostingCostCode> CostingCostCodes { get; set; }

    public DbSet<CostingCostCodeRate> CostingCostCodeRates { get; set; }

    public DbSet<CostingJobHeader> CostingJobHeaders { get; set; }

    public DbSet<CostingJobDetail> CostingJobDetails { get; set; }

    public DbSet<CostingContract> CostingContracts { get; set; }

    public DbSet<CostingType> CostingTypes { get; set; }

    public DbSet<CostingDepartment> CostingDepartments { get; set; }

    public DbSet<CostingEstimateHeader> CostingEstimateHeaders { get; set; }

    public DbSet<CostingEstimateDetail> CostingEstimateDetails { get; set; }

    public DbSet<CostingParameter> CostingParameters { get; set; }

    public DbSet<CostingFramework> CostingFrameworks { get; set; }

    public DbSet<CostingFrameworkDetail> CostingFrameworkDetails { get; set; }

    public DbSet<CostingRate> CostingRates { get; set; }

    public DbSet<CostingSubcontractor> CostingSubcontractors { get; set; }

    public DbSet<CostingSubcontractorTransaction> CostingSubcontractorTransactions { get; set; }

    public DbSet<CostingJobCostingView> CostingJobCostingViews { get; set; }

    /// <summary>
    /// By EF Core convention an entity's default table name comes from the DbSet property name, not
    /// the class name. So CostingWorkInProgress maps to a table named CostingWorkInProgressItems
    /// unless the model names the table explicitly, and renaming this property can change which
    /// table is queried.
    /// </summary>
    public DbSet<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

    public DbSet<EditionCustomerProduct> EditionCustomerProducts { get; set; }

    public DbSet<EditionEdiFieldDefault> EditionEdiFieldDefaults { get; set; }

    public DbSet<EditionEdiLookupDetail> EditionEdiLookupDetails { get; set; }

    public DbSet<EditionEdiDocumentDefault> EditionEdiDocumentDefaults { get; set; }

    public DbSet<EditionEdiFieldElement> EditionEdiFieldElements { get; set; }

    public DbSet<EditionHeader> EditionHeaders { get; set; }

    public DbSet<EditionTransaction> EditionTransactions { get; set; }

    public DbSet<EditionEdiMessage> EditionEdiMessages { get; set; }

    public DbSet<EditionPurchaseOrder> EditionPurchaseOrders { get; set; }

    public DbSet<EditionOrderLine> EditionOrderLines { get; set; }

    public DbSet<EditionEdiSegmentDetail> EditionEdiSegmentDetails { get; set; }

    public DbSet<EditionEdiPSheetDefault> EditionEdiPSheetDefaults { get; set; }

    public DbSet<EditionEdiLookupTable> EditionEdiLookupTables { get; set; }

    /// <summary>
    /// Remove on NominalAccounts only marks the entity as Deleted in the tracker, and the DELETE
    /// runs at the next SaveChanges. Calling Remove on an entity that was added but never saved
    /// just stops tracking it, and no SQL is sent.
    /// </summary>
    public DbSet<NominalAccount> NominalAccounts { get; set; }

    public DbSet<NominalBank> NominalBanks { get; set; }

    public DbSet<NominalBudget> NominalBudgets { get; set; }

    public DbSet<NominalCalendarDetail> NominalCalendarDetails { get; set; }

    public DbSet<NominalCalendarHeader> NominalCalendarHeaders { get; set; }

    public DbSet<NominalCostCentre> NominalCostCentres { get; set; }

    public DbSet<NominalTranDetail> NominalTranDetails { get; set; }

    public DbSet<NominalPreJournal> NominalPreJournals { get; set; }

    public DbSet<NominalDistribution> NominalDistributions { get; set; }

    public DbSet<SystemNextId> SystemNextIds { get; set; }

    public DbSet<NominalFactor> NominalFactors { get; set; }

    public DbSet<NominalPreJrlHeader> NominalPreJrlHeaders { get; set; }

    public DbSet<NominalHistory> NominalHistories { get; set; }

    public DbSet<NominalJournalMemo> NominalJournalMemos { get; set; }

    public DbSet<NominalDepartment> NominalDepartments { get; set; }

    public DbSet<NominalMatrixReportDetail> NominalMatrixReportDetails { get; set; }

    public DbSet<NominalManagementReport> NominalManagementReports { get; set; }

    public DbSet<NominalManagementHeaderReport> NominalManagementHeaderReports { get; set; }

    public DbSet<NominalOption> NominalOptions { get; set; }

    public DbSet<NominalProject> NominalProjects { get; set; }

    public DbSet<NominalReportKey> NominalReportKeys { get; set; }

    public DbSet<NominalSubType> NominalSubTypes { get; set; }

    public DbSet<NominalTransaction> NominalTransactions { get; set; }

    public DbSet<NominalType> NominalTypes { get; set; }

    public DbSet<NominalVatTransfer> NominalVatTransfers { get; set; }

    /// <summary>
    /// Every type listed must be something EF Core can map. A type with no primary key, found by
    /// the Id or TypeName-plus-Id naming convention or by explicit configuration, and not marked
    /// keyless, makes model building throw on first use of the context. That failure affects every
    /// set, not just this one.
    /// </summary>
    public DbSet<NominalView> NominalViews { get; set; }

    public DbSet<PurchaseAllocation> PurchaseAllocations { get; set; }

    /// <summary>
    /// The table-name convention applies here too: PurchaseAnalysisSet and SalesAnalysisSet give
    /// default table names that carry the Set suffix. Code that refers to these sets must use the
    /// property name, not the entity class name.
    /// </summary>
    public DbSet<PurchaseAnalysis> PurchaseAnalysisSet { get; set; }

    public DbSet<PurchaseSupplierAttribute> PurchaseSupplierAttributes { get; set; }

    public DbSet<ReporterDashboardFiltersD> ReporterDashboardFiltersDs { get; set; }

    public DbSet<PurchaseRectfdAllocation> PurchaseRectfdAllocations { get; set; }

    public DbSet<PurchaseRectfdAllocTran> PurchaseRectfdAllocTrans { get; set; }

    public DbSet<ReporterDashboardFiltersE> ReporterDashboardFiltersEs { get; set; }

    public DbSet<PurchasePirHeader> PurchasePirHeaders { get; set; }

    public DbSet<PurchaseCreditorsHistory> PurchaseCreditorsHistories { get; set; }

    public DbSet<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }

    public DbSet<PurchaseLookup> PurchaseLookups { get; set; }

    public DbSet<PurchasePirMatchTable> PurchasePirMatchTables { get; set; }

    public DbSet<PurchaseAccount> PurchaseAccounts { get; set; }

    public DbSet<PurchaseNominalTransfer> PurchaseNominalTransfers { get; set; }

    public DbSet<PurchaseOption> PurchaseOptions { get; set; }

    public DbSet<PurchaseSupplierProfile> PurchaseSupplierProfiles { get; set; }

    public DbSet<PurchaseSupplyCode> PurchaseSupplyCodes { get; set; }

    public DbSet<PurchaseReasonsForHolding> PurchaseReasonsForHoldings { get; set; }

    public DbSet<PurchaseTermsProfile> PurchaseTermsProfiles { get; set; }

    public DbSet<PurchaseTransaction> PurchaseTransactions { get; set; }

    public DbSet<PurchaseView> PurchaseViews { get; set; }

    public DbSet<SalesAllocation> SalesAllocations { get; set; }

    public DbSet<SalesAnalysis> SalesAnalysisSet { get; set; }

    public DbSet<SalesCustomerAttribute> SalesCustomerAttributes { get; set; }

    public DbSet<SalesRectfdAllocation> SalesRectfdAllocations { get; set; }

    public DbSet<SalesRectfdAllocTran> SalesRectfdAllocTrans { get; set; }

    public DbSet<SalesDebtorsHistory> SalesDebtorsHistories { get; set; }

    public DbSet<SalesCorrespContent> SalesCorrespContents { get; set; }

    public DbSet<SalesDebtMgmtOption> SalesDebtMgmtOptions { get; set; }

    public DbSet<SalesCreditManagementDiaryAction> SalesCreditManagementDiaryActions { get; set; }

    public DbSet<SalesLookup> SalesLookups { get; set; }

    public DbSet<SalesAccount> SalesAccounts { get; set; }

    public DbSet<SalesNominalTransfer> SalesNominalTransfers { get; set; }

    public DbSet<SalesOption> SalesOptions { get; set; }

    public DbSet<SalesCustomerProfile> SalesCustomerProfiles { get; set; }

    public DbSet<SalesReasonsForDispute> SalesReasonsForDisputes { get; set; }

    public DbSet<SalesCode> SalesCodes { get; set; }

    public DbSet<SalesTermsProfile> SalesTermsProfiles { get; set; }

    /// <summary>
    /// Reads through a set are tracked by default, so each loaded SalesTransaction stays in the
    /// change tracker for the context's lifetime. Adding AsNoTracking to read-only queries over
    /// large sets keeps those entities out of the tracker and out of the next SaveChanges.
    /// </summary>
    public DbSet<SalesTransaction> SalesTransactions { get; set; }

    public DbSet<SalesView> SalesViews { get; set; }

    public DbSet<SalesGroup> SalesGroups { get; set; }

    public DbSet<ECVATCountry> ECVATCountries { get; set; }

    public DbSet<ECVATCommodity> ECVATCommodities { get; set; }

    public DbSet<ECVATLookup> ECVATLookups { get; set; }

    public DbSet<PayrollBankDetail> PayrollBankDetails { get; set; }

    public DbSet<PayrollCalculationReport> PayrollCalculationReports { get; set; }

    public DbSet<PayrollCalendar> PayrollCalendars { get; set; }

    public DbSet<PayrollCoinage> PayrollCoinages { get; set; }

    public DbSet<PayrollCompanyOnlineFiling> PayrollCompanyOnlineFilings { get; set; }

    public DbSet<PayrollEmployeeContact> PayrollEmployeeContacts { get; set; }

    public DbSet<PayrollCompanyCarBenefit> PayrollCompanyCarBenefits { get; set; }

    public DbSet<PayrollControl> PayrollControls { get; set; }

    public DbSet<PayrollCoverLetterContent> PayrollCoverLetterContents { get; set; }

    public DbSet<PayrollDepartment> PayrollDepartments { get; set; }

    public DbSet<PayrollEmpAttachOrder> PayrollEmpAttachOrders { get; set; }

    public DbSet<PayrollP60History> PayrollP60Histories { get; set; }

    public DbSet<PayrollEeNiArchive> PayrollEeNiArchives { get; set; }

    public DbSet<PayrollEeMainArchive> PayrollEeMainArchives { get; set; }

    public DbSet<PayrollNic> PayrollNics { get; set; }

    public DbSet<PayrollEmpAutoEnrol> PayrollEmpAutoEnrols { get; set; }

    public DbSet<PayrollEmpPensionDetail> PayrollEmpPensionDetails { get; set; }

    public DbSet<PayrollEmpPenHeldContrib> PayrollEmpPenHeldContribs { get; set; }

    public DbSet<PayrollSmpEmpDetail> PayrollSmpEmpDetails { get; set; }

    public DbSet<PayrollPaterAdoptEmpDetl> PayrollPaterAdoptEmpDetls { get; set; }

    public DbSet<PayrollSspEmployeeQualifyingDay> PayrollSspEmployeeQualifyingDays { get; set; }

    public DbSet<PayrollSspEmpDailyDetail> PayrollSspEmpDailyDetails { get; set; }

    public DbSet<PayrollEmpTaxCredit> PayrollEmpTaxCredits { get; set; }

    public DbSet<PayrollFundingDetail> PayrollFundingDetails { get; set; }

    public DbSet<PayrollGroupArchive> PayrollGroupArchives { get; set; }

    public DbSet<PayrollEeDpsAction> PayrollEeDpsActions { get; set; }

    public DbSet<PayrollDpsAudit> PayrollDpsAudits { get; set; }

    public DbSet<PayrollEeDpsHistory> PayrollEeDpsHistories { get; set; }

    public DbSet<PayrollGovGatewayUser> PayrollGovGatewayUsers { get; set; }

    public DbSet<PayrollGroupOnlineFiling> PayrollGroupOnlineFilings { get; set; }

    public DbSet<PayrollGroup> PayrollGroups { get; set; }

    public DbSet<PayrollHistory> PayrollHistories { get; set; }

    public DbSet<PayrollTransactionHistory> PayrollTransactionHistories { get; set; }

    public DbSet<PayrollGenErDetail> PayrollGenErDetails { get; set; }

    /// <summary>
    /// Local on a set such as PayrollEmployees holds only entities this context already tracks,
    /// including added ones not yet saved, and it runs no query. A fresh context returns an empty
    /// Local collection.
    /// </summary>
    public DbSet<PayrollEmployee> PayrollEmployees { get; set; }

    public DbSet<PayrollNiTable> PayrollNiTables { get; set; }

    public DbSet<PayrollNominalTransfer> PayrollNominalTransfers { get; set; }

    public DbSet<PayrollEmployeeExtra> PayrollEmployeeExtras { get; set; }

    public DbSet<PayrollEmpAllowance> PayrollEmpAllowances { get; set; }

    public DbSet<PayrollP32Payment> PayrollP32Payments { get; set; }

    public DbSet<PayrollP32Transaction> PayrollP32Transactions { get; set; }

    public DbSet<PayrollOption> PayrollOptions { get; set; }

    public DbSet<PayrollPaymentsDeductn> PayrollPaymentsDeductns { get; set; }

    /// <summary>
    /// A single context instance does not support running two operations at once. Parallel queries
    /// on, say, PayrollTaxTable1s and PayrollNics need separate context instances.
    /// </summary>
    public DbSet<PayrollTaxTable1> PayrollTaxTable1s { get; set; }

    public DbSet<PayrollWelshTaxTable> PayrollWelshTaxTables { get; set; }

    public DbSet<PayrollScottishTaxTable> PayrollScottishTaxTables { get; set; }

    public DbSet<PayrollPwxDepartment> PayrollPwxDepartments { get; set; }

    public DbSet<PayrollPensionGroup> PayrollPensionGroups { get; set; }

    public DbSet<PayrollPensionPaySource> PayrollPensionPaySources { get; set; }

    public DbSet<PayrollPayPenSchPaymt> PayrollPayPenSchPaymts { get; set; }

    public DbSet<PayrollPayPensionScheme> PayrollPayPensionSchemes { get; set; }

    public DbSet<PayrollProfile> PayrollProfiles { get; set; }

    public DbSet<PayrollSconTransaction> PayrollSconTransactions { get; set; }

    public DbSet<PayrollSspQdsProfDetail> PayrollSspQdsProfDetails { get; set; }

    public DbSet<PayrollSspQdsProfHeader> PayrollSspQdsProfHeaders { get; set; }

    public DbSet<PayrollSspSmpParameter> PayrollSspSmpParameters { get; set; }

    public DbSet<PayrollSspTable> PayrollSspTables { get; set; }

    /// <summary>
    /// Each set belongs to the context that created it. Once the context is disposed, querying or
    /// saving through any of these properties throws ObjectDisposedException, so sets must not be
    /// kept beyond the context's lifetime.
    /// </summary>
    public DbSet<PayrollTransaction> PayrollTransactions { get; set; }
}
