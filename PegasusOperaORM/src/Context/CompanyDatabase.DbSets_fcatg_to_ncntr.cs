/*
 * Exposes one Entity Framework 6 DbSet for each entity type in this range of the company database,
 * as members of the CompanyDatabase context built on CoreContext. Each DbSet is followed by a
 * property of type Object with a short lowercase name, marked NotMapped and Obsolete with the
 * error flag set. Any code that names one of these short properties fails to compile, and the
 * error message names the descriptive DbSet to use. The entries are ordered alphabetically by the
 * short name, and each short name sits directly after the set it points to.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    public partial class CompanyDatabase : CoreContext
    {
        #region [dbset]
            /// <summary>
            /// This stub uses the same pattern as every other Object property here. The true
            /// argument to Obsolete makes any reference a compile error, not a warning, so builds
            /// stop until the caller switches to the named property. Because it is typed Object and
            /// not DbSet, EF6 does not pick it up as an entity set when it scans the context.
            /// </summary>
            [NotMapped()][Obsolete("Use property 'FixedAssetsCategories' instead.", true)]
            public Object _fcatg { get; set; }
            /// <summary>
            /// Each DbSet is public, virtual and has a setter. EF6 looks for this shape when it
            /// scans the context at construction and assigns a live set to each one. Virtual lets a
            /// derived context or test double override the set without changing callers.
            /// </summary>
            public virtual DbSet<GECustomFieldData> GECustomFieldDatas { get; set; }
            /// <summary>
            /// The replacement name in the Obsolete message is an ordinary string that the compiler
            /// does not check against real members. If GECustomFieldDatas is renamed, this text
            /// must be changed by hand, or the error will point to a property that no longer
            /// exists.
            /// </summary>
            [NotMapped()][Obsolete("Use property 'GECustomFieldDatas' instead.", true)]
            public Object _fcfdta { get; set; }
            /// <summary>
            /// The fixed asset sets run from here to FixedAssetsTransactionsExtras. Adding a DbSet
            /// adds its entity type to the model EF builds for this context, so new entity classes
            /// need a mapping that matches the company tables before queries against them will
            /// work.
            /// </summary>
            public virtual DbSet<FixedAssetsCategoryGroup> FixedAssetsCategoryGroups { get; set; }
            [NotMapped()][Obsolete("Use property 'FixedAssetsCategoryGroups' instead.", true)]
            public Object _fgroup { get; set; }
            public virtual DbSet<GECustomField> GECustomFields { get; set; }
            /// <summary>
            /// Stub names do not always share letters with the descriptive name they point to.
            /// _fgrpcf maps to GECustomFields, so check the message text, not the spelling, to find
            /// the replacement.
            /// </summary>
            [NotMapped()][Obsolete("Use property 'GECustomFields' instead.", true)]
            public Object _fgrpcf { get; set; }
            public virtual DbSet<FixedAssetsInsuranceCompany> FixedAssetsInsuranceCompanies { get; set; }
            [NotMapped()][Obsolete("Use property 'FixedAssetsInsuranceCompanies' instead.", true)]
            public Object _finsr { get; set; }
            public virtual DbSet<FixedAssetsLocation> FixedAssetsLocations { get; set; }
            [NotMapped()][Obsolete("Use property 'FixedAssetsLocations' instead.", true)]
            public Object _floc { get; set; }
            public virtual DbSet<FixedAssetsNominalTransfer> FixedAssetsNominalTransfers { get; set; }
            [NotMapped()][Obsolete("Use property 'FixedAssetsNominalTransfers' instead.", true)]
            public Object _fnoml { get; set; }
            public virtual DbSet<FixedAssetsOption> FixedAssetsOptions { get; set; }
            [NotMapped()][Obsolete("Use property 'FixedAssetsOptions' instead.", true)]
            public Object _fparm { get; set; }
            /// <summary>
            /// FixedAssetsTransactions and FixedAssetsTransactionsExtras are separate sets. Code
            /// that needs both must query each one, since nothing in this context links them.
            /// </summary>
            public virtual DbSet<FixedAssetsTransaction> FixedAssetsTransactions { get; set; }
            [NotMapped()][Obsolete("Use property 'FixedAssetsTransactions' instead.", true)]
            public Object _ftran { get; set; }
            public virtual DbSet<FixedAssetsTransactionsExtra> FixedAssetsTransactionsExtras { get; set; }
            [NotMapped()][Obsolete("Use property 'FixedAssetsTransactionsExtras' instead.", true)]
            public Object _ftrex { get; set; }
            /// <summary>
            /// The personnel sets start here and end at PersonnelPatternDetails. They are ordered
            /// by stub name, not by descriptive name, so a related set such as PersonnelOptions
            /// appears among the history sets further down.
            /// </summary>
            public virtual DbSet<PersonnelAbsenceRecord> PersonnelAbsenceRecords { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelAbsenceRecords' instead.", true)]
            public Object _habtrn { get; set; }
            public virtual DbSet<PersonnelBenefit> PersonnelBenefits { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelBenefits' instead.", true)]
            public Object _hbenft { get; set; }
            public virtual DbSet<PersonnelBankHoliday> PersonnelBankHolidays { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelBankHolidays' instead.", true)]
            public Object _hbhols { get; set; }
            public virtual DbSet<PersonnelDiscipline> PersonnelDisciplines { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelDisciplines' instead.", true)]
            public Object _hdiscp { get; set; }
            public virtual DbSet<PersonnelDisciplineRecord> PersonnelDisciplineRecords { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelDisciplineRecords' instead.", true)]
            public Object _hdttrn { get; set; }
            /// <summary>
            /// Property names are not always the entity name plus s. PersonnelEthnics follows that
            /// rule, but CostingWorkInProgressItems and GECustomFieldDatas differ from their entity
            /// names, so search by entity type when looking for a set.
            /// </summary>
            public virtual DbSet<PersonnelEthnic> PersonnelEthnics { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelEthnics' instead.", true)]
            public Object _hethnc { get; set; }
            public virtual DbSet<PersonnelEmployeePattern> PersonnelEmployeePatterns { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelEmployeePatterns' instead.", true)]
            public Object _hewpr { get; set; }
            public virtual DbSet<PersonnelJobDetail> PersonnelJobDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelJobDetails' instead.", true)]
            public Object _hjhtrn { get; set; }
            public virtual DbSet<PersonnelJobsFile> PersonnelJobsFiles { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelJobsFiles' instead.", true)]
            public Object _hjobs { get; set; }
            public virtual DbSet<PersonnelMaritalStatusFile> PersonnelMaritalStatusFiles { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelMaritalStatusFiles' instead.", true)]
            public Object _hmarrd { get; set; }
            /// <summary>
            /// If an Obsolete stub is removed, old code that used the short name gets a missing
            /// member error with no pointer to the new name. Keeping the stub next to its set keeps
            /// that guidance in place.
            /// </summary>
            public virtual DbSet<PersonnelEmployee> PersonnelEmployees { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelEmployees' instead.", true)]
            public Object _hname { get; set; }
            /// <summary>
            /// Sales and purchase history sets are listed among the personnel sets because their
            /// stubs (_hpanal, _hparm, _hpparm, _hsanal) share the same leading letter. A new set
            /// should go where its stub name falls alphabetically, not next to related business
            /// entities.
            /// </summary>
            public virtual DbSet<PurchaseHistory> PurchaseHistories { get; set; }
            [NotMapped()][Obsolete("Use property 'PurchaseHistories' instead.", true)]
            public Object _hpanal { get; set; }
            public virtual DbSet<SalesHistoryOption> SalesHistoryOptions { get; set; }
            [NotMapped()][Obsolete("Use property 'SalesHistoryOptions' instead.", true)]
            public Object _hparm { get; set; }
            public virtual DbSet<PurchaseHistoryOption> PurchaseHistoryOptions { get; set; }
            [NotMapped()][Obsolete("Use property 'PurchaseHistoryOptions' instead.", true)]
            public Object _hpparm { get; set; }
            /// <summary>
            /// PersonnelOptions sits between the two history option sets because its stub _hrparm
            /// sorts between _hpparm and _hsanal.
            /// </summary>
            public virtual DbSet<PersonnelOption> PersonnelOptions { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelOptions' instead.", true)]
            public Object _hrparm { get; set; }
            public virtual DbSet<SalesHistory> SalesHistories { get; set; }
            [NotMapped()][Obsolete("Use property 'SalesHistories' instead.", true)]
            public Object _hsanal { get; set; }
            /// <summary>
            /// Salary history, absence reasons, training and work patterns follow in stub order.
            /// Each pair keeps the set first and its stub second, and the file relies on that
            /// layout throughout.
            /// </summary>
            public virtual DbSet<PersonnelSalaryHistory> PersonnelSalaryHistories { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelSalaryHistories' instead.", true)]
            public Object _hsltrn { get; set; }
            public virtual DbSet<PersonnelAbsenceReason> PersonnelAbsenceReasons { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelAbsenceReasons' instead.", true)]
            public Object _hsreas { get; set; }
            public virtual DbSet<PersonnelTraining> PersonnelTrainings { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelTrainings' instead.", true)]
            public Object _htrain { get; set; }
            public virtual DbSet<PersonnelTrainingRecord> PersonnelTrainingRecords { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelTrainingRecords' instead.", true)]
            public Object _htrtrn { get; set; }
            public virtual DbSet<PersonnelPatternHeader> PersonnelPatternHeaders { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelPatternHeaders' instead.", true)]
            public Object _hwkpat { get; set; }
            public virtual DbSet<PersonnelPatternDetail> PersonnelPatternDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'PersonnelPatternDetails' instead.", true)]
            public Object _hwpatd { get; set; }
            /// <summary>
            /// The SOP sets run from SOPAllocations to SOPTransactions, broken only by
            /// SystemIdTables. Its stub _idtab sorts between _ialloc and _ihead.
            /// </summary>
            public virtual DbSet<SOPAllocation> SOPAllocations { get; set; }
            [NotMapped()][Obsolete("Use property 'SOPAllocations' instead.", true)]
            public Object _ialloc { get; set; }
            /// <summary>
            /// SystemIdTables follows the same pattern as every other entry. Its Obsolete stub
            /// gives no extra behaviour, so the set is used only through the DbSet API like every
            /// other table here.
            /// </summary>
            public virtual DbSet<SystemIdTable> SystemIdTables { get; set; }
            [NotMapped()][Obsolete("Use property 'SystemIdTables' instead.", true)]
            public Object _idtab { get; set; }
            public virtual DbSet<SOPHeader> SOPHeaders { get; set; }
            [NotMapped()][Obsolete("Use property 'SOPHeaders' instead.", true)]
            public Object _ihead { get; set; }
            public virtual DbSet<SOPOption> SOPOptions { get; set; }
            [NotMapped()][Obsolete("Use property 'SOPOptions' instead.", true)]
            public Object _iparm { get; set; }
            public virtual DbSet<SOPTransaction> SOPTransactions { get; set; }
            [NotMapped()][Obsolete("Use property 'SOPTransactions' instead.", true)]
            public Object _itran { get; set; }
            /// <summary>
            /// The two WebXchange sets, for headers and details, come next because their stubs
            /// begin with _iw. They are ordinary entity sets with nothing in this context that ties
            /// headers to their details.
            /// </summary>
            public virtual DbSet<PegasusWebXchangeMobileOrderHeader> PegasusWebXchangeMobileOrderHeaders { get; set; }
            [NotMapped()][Obsolete("Use property 'PegasusWebXchangeMobileOrderHeaders' instead.", true)]
            public Object _iwxhead { get; set; }
            public virtual DbSet<PegasusWebXchangeMobileOrderDetail> PegasusWebXchangeMobileOrderDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'PegasusWebXchangeMobileOrderDetails' instead.", true)]
            public Object _iwxtran { get; set; }
            /// <summary>
            /// The costing sets run from here to CostingWorkInProgressItems, ordered by stubs that
            /// begin with j. Header and line sets such as batches, jobs, estimates and frameworks
            /// are listed as separate DbSets.
            /// </summary>
            public virtual DbSet<CostingBatchHeader> CostingBatchHeaders { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingBatchHeaders' instead.", true)]
            public Object _jbhead { get; set; }
            public virtual DbSet<CostingBatchDetail> CostingBatchDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingBatchDetails' instead.", true)]
            public Object _jbline { get; set; }
            public virtual DbSet<CostingCostCode> CostingCostCodes { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingCostCodes' instead.", true)]
            public Object _jccode { get; set; }
            public virtual DbSet<CostingCostCodeRate> CostingCostCodeRates { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingCostCodeRates' instead.", true)]
            public Object _jccost { get; set; }
            /// <summary>
            /// CostingJobHeaders and CostingJobDetails are independent sets at this level. Any link
            /// between a job header and its lines has to be handled by the entity models or by the
            /// caller, since this context declares none.
            /// </summary>
            public virtual DbSet<CostingJobHeader> CostingJobHeaders { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingJobHeaders' instead.", true)]
            public Object _jchead { get; set; }
            public virtual DbSet<CostingJobDetail> CostingJobDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingJobDetails' instead.", true)]
            public Object _jcline { get; set; }
            public virtual DbSet<CostingContract> CostingContracts { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingContracts' instead.", true)]
            public Object _jcntr { get; set; }
            public virtual DbSet<CostingType> CostingTypes { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingTypes' instead.", true)]
            public Object _jctype { get; set; }
            public virtual DbSet<CostingDepartment> CostingDepartments { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingDepartments' instead.", true)]
            public Object _jdept { get; set; }
            public virtual DbSet<CostingEstimateHeader> CostingEstimateHeaders { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingEstimateHeaders' instead.", true)]
            public Object _jehead { get; set; }
            public virtual DbSet<CostingEstimateDetail> CostingEstimateDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingEstimateDetails' instead.", true)]
            public Object _jeline { get; set; }
            public virtual DbSet<CostingParameter> CostingParameters { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingParameters' instead.", true)]
            public Object _jparm { get; set; }
            public virtual DbSet<CostingFramework> CostingFrameworks { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingFrameworks' instead.", true)]
            public Object _jphead { get; set; }
            public virtual DbSet<CostingFrameworkDetail> CostingFrameworkDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingFrameworkDetails' instead.", true)]
            public Object _jpline { get; set; }
            public virtual DbSet<CostingRate> CostingRates { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingRates' instead.", true)]
            public Object _jrate { get; set; }
            public virtual DbSet<CostingSubcontractor> CostingSubcontractors { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingSubcontractors' instead.", true)]
            public Object _jscon { get; set; }
            public virtual DbSet<CostingSubcontractorTransaction> CostingSubcontractorTransactions { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingSubcontractorTransactions' instead.", true)]
            public Object _jsctr { get; set; }
            /// <summary>
            /// CostingJobCostingViews is declared the same way as the table-backed sets. Whether
            /// writes through it succeed depends on what its entity maps to, which this context
            /// does not show.
            /// </summary>
            public virtual DbSet<CostingJobCostingView> CostingJobCostingViews { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingJobCostingViews' instead.", true)]
            public Object _jview { get; set; }
            /// <summary>
            /// The property name adds Items to the entity name CostingWorkInProgress, and the
            /// Obsolete message uses that full property name. Both must stay in step if either is
            /// changed.
            /// </summary>
            public virtual DbSet<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }
            [NotMapped()][Obsolete("Use property 'CostingWorkInProgressItems' instead.", true)]
            public Object _jwipr { get; set; }
            /// <summary>
            /// The Edition sets follow, ordered by stubs that begin with l. They cover customer
            /// products, EDI defaults, lookups, elements, segments, messages, headers, transactions
            /// and purchase orders.
            /// </summary>
            public virtual DbSet<EditionCustomerProduct> EditionCustomerProducts { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionCustomerProducts' instead.", true)]
            public Object _lcprod { get; set; }
            public virtual DbSet<EditionEdiFieldDefault> EditionEdiFieldDefaults { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionEdiFieldDefaults' instead.", true)]
            public Object _ldefa { get; set; }
            public virtual DbSet<EditionEdiLookupDetail> EditionEdiLookupDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionEdiLookupDetails' instead.", true)]
            public Object _ldetl { get; set; }
            public virtual DbSet<EditionEdiDocumentDefault> EditionEdiDocumentDefaults { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionEdiDocumentDefaults' instead.", true)]
            public Object _ldocs { get; set; }
            public virtual DbSet<EditionEdiFieldElement> EditionEdiFieldElements { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionEdiFieldElements' instead.", true)]
            public Object _lelem { get; set; }
            public virtual DbSet<EditionHeader> EditionHeaders { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionHeaders' instead.", true)]
            public Object _lihead { get; set; }
            /// <summary>
            /// EditionHeaders and EditionTransactions come from _lihead and _litran, and
            /// EditionPurchaseOrders and EditionOrderLines come from _lphead and _lpline. Each
            /// header and its lines appear side by side only because their stub names sort next to
            /// each other.
            /// </summary>
            public virtual DbSet<EditionTransaction> EditionTransactions { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionTransactions' instead.", true)]
            public Object _litran { get; set; }
            public virtual DbSet<EditionEdiMessage> EditionEdiMessages { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionEdiMessages' instead.", true)]
            public Object _lmess { get; set; }
            public virtual DbSet<EditionPurchaseOrder> EditionPurchaseOrders { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionPurchaseOrders' instead.", true)]
            public Object _lphead { get; set; }
            public virtual DbSet<EditionOrderLine> EditionOrderLines { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionOrderLines' instead.", true)]
            public Object _lpline { get; set; }
            public virtual DbSet<EditionEdiSegmentDetail> EditionEdiSegmentDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionEdiSegmentDetails' instead.", true)]
            public Object _lsegm { get; set; }
            /// <summary>
            /// EditionEdiPSheetDefaults keeps the PSheet casing in both the property name and the
            /// Obsolete message string. Any change to it must be made in both places.
            /// </summary>
            public virtual DbSet<EditionEdiPSheetDefault> EditionEdiPSheetDefaults { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionEdiPSheetDefaults' instead.", true)]
            public Object _lsheet { get; set; }
            public virtual DbSet<EditionEdiLookupTable> EditionEdiLookupTables { get; set; }
            [NotMapped()][Obsolete("Use property 'EditionEdiLookupTables' instead.", true)]
            public Object _ltabl { get; set; }
            /// <summary>
            /// The nominal sets end this group, ordered by stubs that begin with n, from _nacnt
            /// through _ncntr.
            /// </summary>
            public virtual DbSet<NominalAccount> NominalAccounts { get; set; }
            [NotMapped()][Obsolete("Use property 'NominalAccounts' instead.", true)]
            public Object _nacnt { get; set; }
            public virtual DbSet<NominalBank> NominalBanks { get; set; }
            [NotMapped()][Obsolete("Use property 'NominalBanks' instead.", true)]
            public Object _nbank { get; set; }
            public virtual DbSet<NominalBudget> NominalBudgets { get; set; }
            [NotMapped()][Obsolete("Use property 'NominalBudgets' instead.", true)]
            public Object _nbudg { get; set; }
            /// <summary>
            /// NominalCalendarDetails is listed before NominalCalendarHeaders because _nclndd sorts
            /// before _nclndh. The stub order overrides the usual header-then-detail order here.
            /// </summary>
            public virtual DbSet<NominalCalendarDetail> NominalCalendarDetails { get; set; }
            [NotMapped()][Obsolete("Use property 'NominalCalendarDetails' instead.", true)]
            public Object _nclndd { get; set; }
            public virtual DbSet<NominalCalendarHeader> NominalCalendarHeaders { get; set; }
            [NotMapped()][Obsolete("Use property 'NominalCalendarHeaders' instead.", true)]
            public Object _nclndh { get; set; }
            public virtual DbSet<NominalCostCentre> NominalCostCentres { get; set; }
            [NotMapped()][Obsolete("Use property 'NominalCostCentres' instead.", true)]
            public Object _ncntr { get; set; }
            /// <summary>
            /// NominalTranDetails is declared with the same public virtual DbSet shape as the
            /// others, so EF6 assigns it when the context is built and includes its entity type in
            /// the model.
            /// </summary>
            public virtual DbSet<NominalTranDetail> NominalTranDetails { get; set; }
        #endregion


    }
}
