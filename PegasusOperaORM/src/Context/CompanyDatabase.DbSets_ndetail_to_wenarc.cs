/*
 * Exposes the company database's entity sets on the CompanyDatabase context by pairing each DbSet
 * property with an object-typed property that has an underscore-prefixed short name. Every
 * short-name property is kept out of the mapped model and marked Obsolete with the error flag set
 * to true. Any code that still refers to one therefore fails to build, and the error message names
 * the DbSet to use instead. The pairs run in alphabetical order of the short names, from _ndetail
 * to _wenarc. That is why SystemNextIds and the ReporterDashboardFilters sets sit among the
 * nominal and purchase entries.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
  public partial class CompanyDatabase: CoreContext
  {
    /// <summary>
    /// The Obsolete message names NominalTranDetails as the member that replaces this one. Because
    /// the error flag is true, compiling any reference to _ndetail fails rather than warning,
    /// though the property still exists in metadata for reflection to see.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'NominalTranDetails' instead.", true)]
    public object _ndetail { get; set; }

    /// <summary>
    /// Each DbSet here is public, virtual and settable. The public setter lets the Entity Framework
    /// 6 context constructor discover and assign the set, and virtual lets a derived or test
    /// context override it.
    /// </summary>
    public virtual DbSet<NominalPreJournal> NominalPreJournals { get; set; }
    /// <summary>
    /// NotMapped keeps this object-typed placeholder out of the Entity Framework model. It exists
    /// only to give old call sites a compile error that points them at NominalPreJournals.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'NominalPreJournals' instead.", true)]
    public object _ndetl { get; set; }

    /// <summary>
    /// Renaming a DbSet such as NominalDistributions means updating the string in the paired
    /// Obsolete message by hand, because the compiler never checks that the message names a real
    /// member.
    /// </summary>
    public virtual DbSet<NominalDistribution> NominalDistributions { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalDistributions' instead.", true)]
    public object _ndist { get; set; }

    /// <summary>
    /// SystemNextIds sits among the nominal sets only because its short name _nextid sorts between
    /// _ndist and _nfact. Keep new pairs in their alphabetical position so the run stays easy to
    /// search.
    /// </summary>
    public virtual DbSet<SystemNextId> SystemNextIds { get; set; }
    /// <summary>
    /// Because these placeholders are typed as object and no code compiled against the class can
    /// reach them, their value plays no part in any query through this context.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SystemNextIds' instead.", true)]
    public object _nextid { get; set; }

    public virtual DbSet<NominalFactor> NominalFactors { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalFactors' instead.", true)]
    public object _nfact { get; set; }

    public virtual DbSet<NominalPreJrlHeader> NominalPreJrlHeaders { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalPreJrlHeaders' instead.", true)]
    public object _nhead { get; set; }

    /// <summary>
    /// The DbSet element type, imported from the Models namespace, decides which entity a set
    /// queries; the property name does not.
    /// </summary>
    public virtual DbSet<NominalHistory> NominalHistories { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalHistories' instead.", true)]
    public object _nhist { get; set; }

    public virtual DbSet<NominalJournalMemo> NominalJournalMemos { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalJournalMemos' instead.", true)]
    public object _njmemo { get; set; }

    /// <summary>
    /// NominalDepartments pairs with _njob, and only the Obsolete message text records that
    /// pairing. When tracing a short name to its set, read the message rather than comparing the
    /// two names.
    /// </summary>
    public virtual DbSet<NominalDepartment> NominalDepartments { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalDepartments' instead.", true)]
    public object _njob { get; set; }

    public virtual DbSet<NominalMatrixReportDetail> NominalMatrixReportDetails { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalMatrixReportDetails' instead.", true)]
    public object _nmrdet { get; set; }

    public virtual DbSet<NominalManagementReport> NominalManagementReports { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalManagementReports' instead.", true)]
    public object _nmrep { get; set; }

    public virtual DbSet<NominalManagementHeaderReport> NominalManagementHeaderReports { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalManagementHeaderReports' instead.", true)]
    public object _nmrhed { get; set; }

    public virtual DbSet<NominalOption> NominalOptions { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalOptions' instead.", true)]
    public object _nparm { get; set; }

    public virtual DbSet<NominalProject> NominalProjects { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalProjects' instead.", true)]
    public object _nproj { get; set; }

    public virtual DbSet<NominalReportKey> NominalReportKeys { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalReportKeys' instead.", true)]
    public object _nrpkey { get; set; }

    public virtual DbSet<NominalSubType> NominalSubTypes { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalSubTypes' instead.", true)]
    public object _nsubt { get; set; }

    /// <summary>
    /// Queries built on a set such as NominalTransactions are deferred, so nothing is sent to the
    /// database until the query is enumerated.
    /// </summary>
    public virtual DbSet<NominalTransaction> NominalTransactions { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalTransactions' instead.", true)]
    public object _ntran { get; set; }

    public virtual DbSet<NominalType> NominalTypes { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalTypes' instead.", true)]
    public object _ntype { get; set; }

    public virtual DbSet<NominalVatTransfer> NominalVatTransfers { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalVatTransfers' instead.", true)]
    public object _nvat { get; set; }

    public virtual DbSet<NominalView> NominalViews { get; set; }
    [NotMapped]
    [Obsolete("Use property 'NominalViews' instead.", true)]
    public object _nview { get; set; }

    public virtual DbSet<PurchaseAllocation> PurchaseAllocations { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseAllocations' instead.", true)]
    public object _palloc { get; set; }

    /// <summary>
    /// PurchaseAnalysisSet ends in a Set suffix instead of a plural form, and the Obsolete message
    /// repeats that exact identifier. Callers moving off _panal must therefore use the suffixed
    /// name.
    /// </summary>
    public virtual DbSet<PurchaseAnalysis> PurchaseAnalysisSet { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseAnalysisSet' instead.", true)]
    public object _panal { get; set; }

    public virtual DbSet<PurchaseSupplierAttribute> PurchaseSupplierAttributes { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseSupplierAttributes' instead.", true)]
    public object _pcontattr { get; set; }

    /// <summary>
    /// ReporterDashboardFiltersDs falls inside the purchase run because _pdbufs sorts between
    /// _pcontattr and _pdealloch. The D and E dashboard sets are separate entity types rather than
    /// one set seen two ways.
    /// </summary>
    public virtual DbSet<ReporterDashboardFiltersD> ReporterDashboardFiltersDs { get; set; }
    [NotMapped]
    [Obsolete("Use property 'ReporterDashboardFiltersDs' instead.", true)]
    public object _pdbufs { get; set; }

    public virtual DbSet<PurchaseRectfdAllocation> PurchaseRectfdAllocations { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseRectfdAllocations' instead.", true)]
    public object _pdealloch { get; set; }

    /// <summary>
    /// PurchaseRectfdAllocations and PurchaseRectfdAllocTrans are separate DbSets with their own
    /// entity types, and nothing in this context ties their rows together.
    /// </summary>
    public virtual DbSet<PurchaseRectfdAllocTran> PurchaseRectfdAllocTrans { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseRectfdAllocTrans' instead.", true)]
    public object _pdealloct { get; set; }

    public virtual DbSet<ReporterDashboardFiltersE> ReporterDashboardFiltersEs { get; set; }
    [NotMapped]
    [Obsolete("Use property 'ReporterDashboardFiltersEs' instead.", true)]
    public object _pedufs { get; set; }

    public virtual DbSet<PurchasePirHeader> PurchasePirHeaders { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchasePirHeaders' instead.", true)]
    public object _phead { get; set; }

    public virtual DbSet<PurchaseCreditorsHistory> PurchaseCreditorsHistories { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseCreditorsHistories' instead.", true)]
    public object _phist { get; set; }

    public virtual DbSet<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchasePirLinesDetails' instead.", true)]
    public object _pline { get; set; }

    public virtual DbSet<PurchaseLookup> PurchaseLookups { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseLookups' instead.", true)]
    public object _plook { get; set; }

    public virtual DbSet<PurchasePirMatchTable> PurchasePirMatchTables { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchasePirMatchTables' instead.", true)]
    public object _pmatch { get; set; }

    public virtual DbSet<PurchaseAccount> PurchaseAccounts { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseAccounts' instead.", true)]
    public object _pname { get; set; }

    public virtual DbSet<PurchaseNominalTransfer> PurchaseNominalTransfers { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseNominalTransfers' instead.", true)]
    public object _pnoml { get; set; }

    public virtual DbSet<PurchaseOption> PurchaseOptions { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseOptions' instead.", true)]
    public object _pparm { get; set; }

    public virtual DbSet<PurchaseSupplierProfile> PurchaseSupplierProfiles { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseSupplierProfiles' instead.", true)]
    public object _pprfls { get; set; }

    public virtual DbSet<PurchaseSupplyCode> PurchaseSupplyCodes { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseSupplyCodes' instead.", true)]
    public object _ppurch { get; set; }

    public virtual DbSet<PurchaseReasonsForHolding> PurchaseReasonsForHoldings { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseReasonsForHoldings' instead.", true)]
    public object _preasn { get; set; }

    public virtual DbSet<PurchaseTermsProfile> PurchaseTermsProfiles { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseTermsProfiles' instead.", true)]
    public object _pterms { get; set; }

    /// <summary>
    /// Adding an entity to PurchaseTransactions only stages it in the context's change tracker. The
    /// row reaches the database when SaveChanges is called on the context.
    /// </summary>
    public virtual DbSet<PurchaseTransaction> PurchaseTransactions { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseTransactions' instead.", true)]
    public object _ptran { get; set; }

    public virtual DbSet<PurchaseView> PurchaseViews { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PurchaseViews' instead.", true)]
    public object _pview { get; set; }

    public virtual DbSet<SalesAllocation> SalesAllocations { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesAllocations' instead.", true)]
    public object _salloc { get; set; }

    /// <summary>
    /// SalesAnalysisSet uses the same Set suffix as PurchaseAnalysisSet, so _sanal callers must
    /// switch to that exact spelling as well.
    /// </summary>
    public virtual DbSet<SalesAnalysis> SalesAnalysisSet { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesAnalysisSet' instead.", true)]
    public object _sanal { get; set; }

    public virtual DbSet<SalesCustomerAttribute> SalesCustomerAttributes { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesCustomerAttributes' instead.", true)]
    public object _scontattr { get; set; }

    public virtual DbSet<SalesRectfdAllocation> SalesRectfdAllocations { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesRectfdAllocations' instead.", true)]
    public object _sdealloch { get; set; }

    public virtual DbSet<SalesRectfdAllocTran> SalesRectfdAllocTrans { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesRectfdAllocTrans' instead.", true)]
    public object _sdealloct { get; set; }

    public virtual DbSet<SalesDebtorsHistory> SalesDebtorsHistories { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesDebtorsHistories' instead.", true)]
    public object _shist { get; set; }

    public virtual DbSet<SalesCorrespContent> SalesCorrespContents { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesCorrespContents' instead.", true)]
    public object _sladlett { get; set; }

    public virtual DbSet<SalesDebtMgmtOption> SalesDebtMgmtOptions { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesDebtMgmtOptions' instead.", true)]
    public object _sladlopts { get; set; }

    public virtual DbSet<SalesCreditManagementDiaryAction> SalesCreditManagementDiaryActions { get; set; }
    /// <summary>
    /// Obsolete is only a compile-time barrier. Code that finds members by name through reflection
    /// or serialization can still reach _slcmacts, and it gets the default null unless something
    /// has assigned it.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'SalesCreditManagementDiaryActions' instead.", true)]
    public object _slcmacts { get; set; }

    public virtual DbSet<SalesLookup> SalesLookups { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesLookups' instead.", true)]
    public object _slook { get; set; }

    public virtual DbSet<SalesAccount> SalesAccounts { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesAccounts' instead.", true)]
    public object _sname { get; set; }

    public virtual DbSet<SalesNominalTransfer> SalesNominalTransfers { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesNominalTransfers' instead.", true)]
    public object _snoml { get; set; }

    public virtual DbSet<SalesOption> SalesOptions { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesOptions' instead.", true)]
    public object _sparm { get; set; }

    public virtual DbSet<SalesCustomerProfile> SalesCustomerProfiles { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesCustomerProfiles' instead.", true)]
    public object _sprfls { get; set; }

    public virtual DbSet<SalesReasonsForDispute> SalesReasonsForDisputes { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesReasonsForDisputes' instead.", true)]
    public object _sreasn { get; set; }

    public virtual DbSet<SalesCode> SalesCodes { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesCodes' instead.", true)]
    public object _ssale { get; set; }

    public virtual DbSet<SalesTermsProfile> SalesTermsProfiles { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesTermsProfiles' instead.", true)]
    public object _sterms { get; set; }

    public virtual DbSet<SalesTransaction> SalesTransactions { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesTransactions' instead.", true)]
    public object _stran { get; set; }

    public virtual DbSet<SalesView> SalesViews { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesViews' instead.", true)]
    public object _sview { get; set; }

    /// <summary>
    /// SalesGroups is the last sales entry because _swxsgrp sorts after _sview. The ECVAT sets that
    /// follow begin the short names starting with v.
    /// </summary>
    public virtual DbSet<SalesGroup> SalesGroups { get; set; }
    [NotMapped]
    [Obsolete("Use property 'SalesGroups' instead.", true)]
    public object _swxsgrp { get; set; }

    public virtual DbSet<ECVATCountry> ECVATCountries { get; set; }
    [NotMapped]
    [Obsolete("Use property 'ECVATCountries' instead.", true)]
    public object _vcntry { get; set; }

    public virtual DbSet<ECVATCommodity> ECVATCommodities { get; set; }
    [NotMapped]
    [Obsolete("Use property 'ECVATCommodities' instead.", true)]
    public object _vcomm { get; set; }

    public virtual DbSet<ECVATLookup> ECVATLookups { get; set; }
    [NotMapped]
    [Obsolete("Use property 'ECVATLookups' instead.", true)]
    public object _vlook { get; set; }

    /// <summary>
    /// The payroll sets from PayrollBankDetails onward pair with short names starting with w, and
    /// they keep the same alphabetical order through to the end of the class.
    /// </summary>
    public virtual DbSet<PayrollBankDetail> PayrollBankDetails { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollBankDetails' instead.", true)]
    public object _wbank { get; set; }

    public virtual DbSet<PayrollCalculationReport> PayrollCalculationReports { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollCalculationReports' instead.", true)]
    public object _wcarp { get; set; }

    public virtual DbSet<PayrollCalendar> PayrollCalendars { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollCalendars' instead.", true)]
    public object _wclndr { get; set; }

    public virtual DbSet<PayrollCoinage> PayrollCoinages { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollCoinages' instead.", true)]
    public object _wcnvd { get; set; }

    public virtual DbSet<PayrollCompanyOnlineFiling> PayrollCompanyOnlineFilings { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollCompanyOnlineFilings' instead.", true)]
    public object _wconf { get; set; }

    public virtual DbSet<PayrollEmployeeContact> PayrollEmployeeContacts { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollEmployeeContacts' instead.", true)]
    public object _wcontacts { get; set; }

    public virtual DbSet<PayrollCompanyCarBenefit> PayrollCompanyCarBenefits { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollCompanyCarBenefits' instead.", true)]
    public object _wcrbnft { get; set; }

    public virtual DbSet<PayrollControl> PayrollControls { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollControls' instead.", true)]
    public object _wctrl { get; set; }

    public virtual DbSet<PayrollCoverLetterContent> PayrollCoverLetterContents { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollCoverLetterContents' instead.", true)]
    public object _wcvrlett { get; set; }

    public virtual DbSet<PayrollDepartment> PayrollDepartments { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollDepartments' instead.", true)]
    public object _wdept { get; set; }

    public virtual DbSet<PayrollEmpAttachOrder> PayrollEmpAttachOrders { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollEmpAttachOrders' instead.", true)]
    public object _weaos { get; set; }

    /// <summary>
    /// The Obsolete message must spell PayrollP60Histories exactly, digits and case included, or
    /// the build error would point callers at a member that does not exist.
    /// </summary>
    public virtual DbSet<PayrollP60History> PayrollP60Histories { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollP60Histories' instead.", true)]
    public object _webp60 { get; set; }

    public virtual DbSet<PayrollEeNiArchive> PayrollEeNiArchives { get; set; }
    [NotMapped]
    [Obsolete("Use property 'PayrollEeNiArchives' instead.", true)]
    public object _weiarc { get; set; }

    /// <summary>
    /// PayrollEeMainArchives and its placeholder _wenarc form the last pair in this alphabetical
    /// run. Any new pair whose short name sorts after _wenarc goes after this entry.
    /// </summary>
    public virtual DbSet<PayrollEeMainArchive> PayrollEeMainArchives { get; set; }
    /// <summary>
    /// Keep NotMapped and the true error flag together on every placeholder. Dropping the flag
    /// turns the break into a warning, so code that still uses _wenarc would build again without
    /// complaint.
    /// </summary>
    [NotMapped]
    [Obsolete("Use property 'PayrollEeMainArchives' instead.", true)]
    public object _wenarc { get; set; }
    }
}
