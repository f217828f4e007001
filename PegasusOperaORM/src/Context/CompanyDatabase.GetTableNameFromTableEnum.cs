/*
 * Maps each CompanyTables enum value to a short lowercase table name through one private method
 * built from a single switch statement, with every name written as a string literal. No field,
 * cache or other state is read or written, so calls need no particular order and the same input
 * always gives the same string. A value that matches no case falls to the default and yields
 * string.Empty instead of an exception, and that includes an integer cast to CompanyTables that
 * equals no listed member. Because the method is private, only code inside the CompanyDatabase
 * partial class can call it.
 */
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    /// <summary>
    /// Represents the Company Database context of the Opera Database 
    /// </summary>
    public partial class CompanyDatabase : CoreContext
    {
        #region Enums

        /// <summary>
        /// Returns the literal paired with tableEnum in the switch below. For example,
        /// CompanyTables.NominalAccounts gives "nacnt" and CompanyTables.StockItems gives "cname".
        /// The name comes back bare, with no schema, quoting or brackets, and made only of
        /// lowercase letters and digits. The enum name is no guide to the returned string. A member
        /// added to CompanyTables therefore needs its own case here, or it silently yields the
        /// empty string.
        /// </summary>
        private string GetTableNameFromTableEnum(CompanyTables tableEnum)
        {
            // The switch matches on the whole enum value, so the order of the cases has no effect
            // on the result. C# rejects two case labels with the same constant, so each member can
            // be listed only once. If two CompanyTables members ever shared one underlying number,
            // listing both would stop the file from compiling.
            switch (tableEnum)
            {
                // This cashbook case is placed ahead of BacsSequences, away from the other
                // cashbook cases, but it returns a name starting with "a" like them. Its position
                // does not change what is returned.
                case CompanyTables.CashbookRecurringTransactions: return "arline";
                // BacsSequences returns "bacsseq", which does not share the "a" start of the
                // cashbook names around it, so copy the literal exactly when editing.
                case CompanyTables.BacsSequences: return "bacsseq";
                // The three BOM cases return names starting with "c", the same first letter as the
                // stock names further down. "cline" and "chead" differ from the stock "crline" and
                // "crhead" by one letter only, so a slip in either block would return another
                // case's string without any error.
                case CompanyTables.BOMAssemblyComponents: return "cstruc";
                case CompanyTables.BOMWOrderLines: return "cline";
                case CompanyTables.BOMWorkOrders: return "chead";
                // Each name in the run from CashbookBatchNos to CashbookTypes begins with "a".
                // Several pairs, such as "adpout" and "ahpout" or "ascrpt" and "ascrln", differ by
                // one or two letters, so edits here need care.
                case CompanyTables.CashbookBatchNos: return "abatch";
                case CompanyTables.CashbookEcbActivityLogs: return "aalog";
                case CompanyTables.CashbookEcbBankBalances: return "abbal";
                case CompanyTables.CashbookEcbCodeConversions: return "accode";
                case CompanyTables.CashbookEcbDataMappings: return "admap";
                case CompanyTables.CashbookEcbFunctions: return "abfunc";
                case CompanyTables.CashbookEcbFunctionParams: return "abprms";
                case CompanyTables.CashbookEcbHookNames: return "ahknam";
                case CompanyTables.CashbookEcbPaymentDetails: return "adpout";
                case CompanyTables.CashbookEcbPaymentHeaders: return "ahpout";
                case CompanyTables.CashbookEcbScripts: return "ascrpt";
                case CompanyTables.CashbookEcbScriptLines: return "ascrln";
                case CompanyTables.CashbookEcbSoftwareNames: return "absoft";
                case CompanyTables.CashbookEcbStatements: return "astat";
                case CompanyTables.CashbookEntries: return "aentry";
                case CompanyTables.CashbookNominalTransfers: return "anoml";
                case CompanyTables.CashbookOptions: return "aparm";
                case CompanyTables.CashbookPayeeNames: return "apname";
                case CompanyTables.CashbookRecurringEntries: return "arhead";
                case CompanyTables.CashbookTransactionsLines: return "atran";
                case CompanyTables.CashbookTypes: return "atype";
                // Every costing case from here down to CostingWorkInProgressItems returns a name
                // beginning with "j". Details and headers come in pairs such as "jbline" and
                // "jbhead", "jeline" and "jehead", and "jcline" and "jchead".
                case CompanyTables.CostingBatchDetails: return "jbline";
                case CompanyTables.CostingBatchHeaders: return "jbhead";
                case CompanyTables.CostingContracts: return "jcntr";
                case CompanyTables.CostingCostCodes: return "jccode";
                case CompanyTables.CostingCostCodeRates: return "jccost";
                case CompanyTables.CostingDepartments: return "jdept";
                case CompanyTables.CostingEstimateDetails: return "jeline";
                case CompanyTables.CostingEstimateHeaders: return "jehead";
                case CompanyTables.CostingFrameworks: return "jphead";
                case CompanyTables.CostingFrameworkDetails: return "jpline";
                case CompanyTables.CostingJobCostingViews: return "jview";
                case CompanyTables.CostingJobDetails: return "jcline";
                case CompanyTables.CostingJobHeaders: return "jchead";
                case CompanyTables.CostingParameters: return "jparm";
                case CompanyTables.CostingRates: return "jrate";
                case CompanyTables.CostingSubcontractors: return "jscon";
                case CompanyTables.CostingSubcontractorTransactions: return "jsctr";
                case CompanyTables.CostingTypes: return "jctype";
                case CompanyTables.CostingWorkInProgressItems: return "jwipr";
                // All CRM cases from here to CRMUserPreferences return names starting with "dm".
                // POPModelOrderHeaders and POPModelOrderLines also return "dm" names, so a "dm"
                // name alone does not show which block of cases produced it.
                case CompanyTables.CRMActivities: return "dmactiv";
                case CompanyTables.CRMActivityResults: return "dmactres";
                case CompanyTables.CRMActivityTypes: return "dmacttype";
                case CompanyTables.CRMCompanies: return "dmcomp";
                case CompanyTables.CRMCompanyCategories: return "dmothcat";
                case CompanyTables.CRMContacts: return "dmcont";
                case CompanyTables.CRMContactActivities: return "dmactcont";
                case CompanyTables.CRMContactAddresses: return "dmaddr";
                case CompanyTables.CRMContactGroupLinks: return "dmcontgrp";
                case CompanyTables.CRMContactProcessingPurposes: return "dmcontprps";
                case CompanyTables.CRMContactViews: return "dmcview";
                // CRMContactWorkingPatterns returns "dmhewpr", while PersonnelEmployeePatterns
                // further down returns "hewpr". The two strings differ only in the leading "dm".
                case CompanyTables.CRMContactWorkingPatterns: return "dmhewpr";
                case CompanyTables.CRMDepartments: return "dmdept";
                case CompanyTables.CRMGDPRProcessingPurposes: return "dmprocprps";
                case CompanyTables.CRMGDPRSpecialConditions: return "dmspeccnd";
                case CompanyTables.CRMGroups: return "dmgroup";
                case CompanyTables.CRMIndustryCategories: return "dmindcat";
                case CompanyTables.CRMJobTitles: return "dmjobt";
                case CompanyTables.CRMMailMergeTemplates: return "dmtemplate";
                // CRMNextIDs returns "dmid", and SystemNextIds near the end returns "nextid". The
                // enum names look alike, but the returned strings differ.
                case CompanyTables.CRMNextIDs: return "dmid";
                case CompanyTables.CRMNotes: return "dmnotes";
                case CompanyTables.CRMOpportunityViews: return "dmoview";
                case CompanyTables.CRMOptions: return "dmcrmconf";
                case CompanyTables.CRMReferralMethods: return "dmreff";
                case CompanyTables.CRMRemoteAuditLogs: return "dmremlog";
                // The remote CRM cases from CRMRemoteAuditLogs to CRMRemoteTableRules sit
                // together. Names such as "dmhighkeys" and "dmlaptopcf" run to ten characters,
                // among the longest this method returns.
                case CompanyTables.CRMRemoteHighKeyValues: return "dmhighkeys";
                case CompanyTables.CRMRemoteLaptopOptions: return "dmlaptopcf";
                case CompanyTables.CRMRemotePrimaryKeyMappings: return "dmkeymap";
                case CompanyTables.CRMRemoteSessionContactIds: return "dmsession";
                case CompanyTables.CRMRemoteTableChanges: return "dmchanges";
                case CompanyTables.CRMRemoteTableRules: return "dmrlaptop";
                case CompanyTables.CRMRemotetContactChanges: return "dmchglog";
                case CompanyTables.CRMSalesOppResultReasons: return "dmsreason";
                case CompanyTables.CRMSalesProjects: return "dmsproj";
                case CompanyTables.CRMSalesStages: return "dmsstage";
                case CompanyTables.CRMSalesTypes: return "dmstype";
                case CompanyTables.CRMUserDefinedFields: return "dmcontfld";
                case CompanyTables.CRMUserPreferences: return "dmuserpref";
                // The three EC VAT cases return names starting with "v", and no other case in the
                // switch starts with that letter.
                case CompanyTables.ECVATCommodities: return "vcomm";
                case CompanyTables.ECVATCountries: return "vcntry";
                case CompanyTables.ECVATLookups: return "vlook";
                // Every Edition case from here to EditionTransactions returns a name starting with
                // "l". EditionPurchaseOrders and EditionOrderLines return "lphead" and "lpline",
                // which differ only in their last four letters.
                case CompanyTables.EditionCustomerProducts: return "lcprod";
                case CompanyTables.EditionEdiDocumentDefaults: return "ldocs";
                case CompanyTables.EditionEdiFieldDefaults: return "ldefa";
                case CompanyTables.EditionEdiFieldElements: return "lelem";
                case CompanyTables.EditionEdiLookupDetails: return "ldetl";
                case CompanyTables.EditionEdiLookupTables: return "ltabl";
                case CompanyTables.EditionEdiMessages: return "lmess";
                case CompanyTables.EditionEdiPSheetDefaults: return "lsheet";
                case CompanyTables.EditionEdiSegmentDetails: return "lsegm";
                case CompanyTables.EditionHeaders: return "lihead";
                case CompanyTables.EditionOrderLines: return "lpline";
                case CompanyTables.EditionPurchaseOrders: return "lphead";
                case CompanyTables.EditionTransactions: return "litran";
                // The fixed assets cases return names starting with "f". "fasset", "fassex" and
                // "fasslc" share their first four letters, so each literal must be kept exactly as
                // written.
                case CompanyTables.FixedAssetsAssets: return "fasset";
                case CompanyTables.FixedAssetsAssetDetails: return "fassex";
                case CompanyTables.FixedAssetsAssetLocations: return "fasslc";
                case CompanyTables.FixedAssetsCategories: return "fcatg";
                case CompanyTables.FixedAssetsCategoryGroups: return "fgroup";
                case CompanyTables.FixedAssetsInsuranceCompanies: return "finsr";
                case CompanyTables.FixedAssetsLocations: return "floc";
                case CompanyTables.FixedAssetsNominalTransfers: return "fnoml";
                case CompanyTables.FixedAssetsOptions: return "fparm";
                case CompanyTables.FixedAssetsTransactions: return "ftran";
                case CompanyTables.FixedAssetsTransactionsExtras: return "ftrex";
                // GatewayCategories returns "cwcat", which begins with "c" like the stock names
                // although it is listed away from the stock block.
                case CompanyTables.GatewayCategories: return "cwcat";
                // The two GE cases return "fgrpcf" and "fcfdta". Both start with "f", like the
                // fixed assets names just above.
                case CompanyTables.GECustomFields: return "fgrpcf";
                case CompanyTables.GECustomFieldDatas: return "fcfdta";
                // The nominal cases down to NominalViews return names beginning with "n".
                case CompanyTables.NominalAccounts: return "nacnt";
                case CompanyTables.NominalBanks: return "nbank";
                case CompanyTables.NominalBudgets: return "nbudg";
                case CompanyTables.NominalCalendarDetails: return "nclndd";
                case CompanyTables.NominalCalendarHeaders: return "nclndh";
                case CompanyTables.NominalCostCentres: return "ncntr";
                // NominalDepartments returns "njob", which shares nothing with the member name
                // beyond the "n" start. Mappings in this block cannot be rebuilt from the enum
                // names.
                case CompanyTables.NominalDepartments: return "njob";
                case CompanyTables.NominalDistributions: return "ndist";
                case CompanyTables.NominalFactors: return "nfact";
                case CompanyTables.NominalHistories: return "nhist";
                case CompanyTables.NominalJournalMemos: return "njmemo";
                case CompanyTables.NominalManagementHeaderReports: return "nmrhed";
                case CompanyTables.NominalManagementReports: return "nmrep";
                case CompanyTables.NominalMatrixReportDetails: return "nmrdet";
                case CompanyTables.NominalOptions: return "nparm";
                // NominalPreJournals returns "ndetl" and NominalTranDetails returns "ndetail".
                // These are distinct strings for different members and must not be swapped.
                case CompanyTables.NominalPreJournals: return "ndetl";
                case CompanyTables.NominalPreJrlHeaders: return "nhead";
                case CompanyTables.NominalProjects: return "nproj";
                case CompanyTables.NominalReportKeys: return "nrpkey";
                case CompanyTables.NominalSubTypes: return "nsubt";
                case CompanyTables.NominalTranDetails: return "ndetail";
                case CompanyTables.NominalTransactions: return "ntran";
                case CompanyTables.NominalTypes: return "ntype";
                case CompanyTables.NominalVatTransfers: return "nvat";
                case CompanyTables.NominalViews: return "nview";
                // This Zaltato entry is listed among the nominal cases instead of with the other Zaltato
                // cases further down. Its place in the list does not change the result.
                case CompanyTables.ZaltatoImporterLocks: return "dmimplock";
                // Every payroll case from here to PayrollWelshTaxTables returns a name starting
                // with "w". With fifty-nine cases, this is the largest block in the switch.
                case CompanyTables.PayrollBankDetails: return "wbank";
                case CompanyTables.PayrollCalculationReports: return "wcarp";
                case CompanyTables.PayrollCalendars: return "wclndr";
                case CompanyTables.PayrollCoinages: return "wcnvd";
                case CompanyTables.PayrollCompanyCarBenefits: return "wcrbnft";
                case CompanyTables.PayrollCompanyOnlineFilings: return "wconf";
                case CompanyTables.PayrollControls: return "wctrl";
                case CompanyTables.PayrollCoverLetterContents: return "wcvrlett";
                case CompanyTables.PayrollDepartments: return "wdept";
                // "wggaud", "wggact" and "wggeeh" here, and "wggusr" a little further down, all
                // share the "wgg" start.
                case CompanyTables.PayrollDpsAudits: return "wggaud";
                case CompanyTables.PayrollEeDpsActions: return "wggact";
                case CompanyTables.PayrollEeDpsHistories: return "wggeeh";
                case CompanyTables.PayrollEeMainArchives: return "wenarc";
                case CompanyTables.PayrollEeNiArchives: return "weiarc";
                // Some names contain digits, such as "wp32ea" here and "wp32py", "wp32tr" and
                // "webp60" below, so the returned strings are not letters only.
                case CompanyTables.PayrollEmpAllowances: return "wp32ea";
                case CompanyTables.PayrollEmpAttachOrders: return "weaos";
                case CompanyTables.PayrollEmpAutoEnrols: return "wenrol";
                case CompanyTables.PayrollEmployees: return "wname";
                case CompanyTables.PayrollEmployeeContacts: return "wcontacts";
                case CompanyTables.PayrollEmployeeExtras: return "wnxtra";
                case CompanyTables.PayrollEmpPenHeldContribs: return "wephld";
                case CompanyTables.PayrollEmpPensionDetails: return "wepen";
                case CompanyTables.PayrollEmpTaxCredits: return "wetxc";
                case CompanyTables.PayrollFundingDetails: return "wfund";
                case CompanyTables.PayrollGenErDetails: return "wmisc";
                case CompanyTables.PayrollGovGatewayUsers: return "wggusr";
                case CompanyTables.PayrollGroups: return "wgrup";
                case CompanyTables.PayrollGroupArchives: return "wgarc";
                case CompanyTables.PayrollGroupOnlineFilings: return "wgonf";
                case CompanyTables.PayrollHistories: return "whist";
                case CompanyTables.PayrollNics: return "wenic";
                case CompanyTables.PayrollNiTables: return "wnitb";
                case CompanyTables.PayrollNominalTransfers: return "wnoml";
                case CompanyTables.PayrollOptions: return "wparm";
                case CompanyTables.PayrollP32Payments: return "wp32py";
                case CompanyTables.PayrollP32Transactions: return "wp32tr";
                case CompanyTables.PayrollP60Histories: return "webp60";
                case CompanyTables.PayrollPaterAdoptEmpDetls: return "wespp";
                case CompanyTables.PayrollPaymentsDeductns: return "wpayd";
                case CompanyTables.PayrollPayPenSchPaymts: return "wpnpy";
                case CompanyTables.PayrollPayPensionSchemes: return "wpnsc";
                case CompanyTables.PayrollPensionGroups: return "wpngp";
                case CompanyTables.PayrollPensionPaySources: return "wpnps";
                case CompanyTables.PayrollProfiles: return "wprof";
                case CompanyTables.PayrollPwxDepartments: return "wpdept";
                // "wpayes" here, "wpaye" for PayrollTaxTable1s and "wpayec" for
                // PayrollWelshTaxTables differ only in their final letter. A dropped or changed
                // letter would still produce a string that another case returns.
                case CompanyTables.PayrollScottishTaxTables: return "wpayes";
                case CompanyTables.PayrollSconTransactions: return "wscon";
                case CompanyTables.PayrollSmpEmpDetails: return "wesmp";
                case CompanyTables.PayrollSspEmpDailyDetails: return "wesspt";
                case CompanyTables.PayrollSspEmployeeQualifyingDays: return "wesqds";
                case CompanyTables.PayrollSspQdsProfDetails: return "wsqddt";
                case CompanyTables.PayrollSspQdsProfHeaders: return "wsqdhr";
                case CompanyTables.PayrollSspSmpParameters: return "wssmp";
                case CompanyTables.PayrollSspTables: return "wsspt";
                case CompanyTables.PayrollTaxTable1s: return "wpaye";
                case CompanyTables.PayrollTransactions: return "wtran";
                case CompanyTables.PayrollTransactionHistories: return "whtran";
                case CompanyTables.PayrollViews: return "wview";
                case CompanyTables.PayrollWelshTaxTables: return "wpayec";
                // The first two web exchange cases return names starting with "iwx", and the next
                // six start with "zwx". The "zwx" start is also used by several system cases near
                // the end of the switch.
                case CompanyTables.PegasusWebXchangeMobileOrderDetails: return "iwxtran";
                case CompanyTables.PegasusWebXchangeMobileOrderHeaders: return "iwxhead";
                // "zwximsdd" and "zwximsdh" differ only in their last letter. "zwximtse",
                // "zwximtsh" and "zwximtss" below all begin with "zwximt", which is itself the
                // full name returned for SystemPwxChangedTables.
                case CompanyTables.PegasusWebXchangePwxOrderDetails: return "zwximsdd";
                case CompanyTables.PegasusWebXchangePwxOrderHeaders: return "zwximsdh";
                case CompanyTables.PegasusWebXchangeTaskMappings: return "zwxtskmp";
                case CompanyTables.PegasusWebXchangeTimesheetEmployeeDetails: return "zwximtse";
                case CompanyTables.PegasusWebXchangeTimesheetPaymentDeductions: return "zwximtsh";
                case CompanyTables.PegasusWebXchangeTimesheetSectionDetails: return "zwximtss";
                // The personnel cases from here to PersonnelTrainingRecords return names starting
                // with "h". The purchase and sales history names "hpanal", "hpparm", "hsanal" and
                // "hparm" further down start with "h" too.
                case CompanyTables.PersonnelAbsenceReasons: return "hsreas";
                case CompanyTables.PersonnelAbsenceRecords: return "habtrn";
                case CompanyTables.PersonnelBankHolidays: return "hbhols";
                case CompanyTables.PersonnelBenefits: return "hbenft";
                case CompanyTables.PersonnelDisciplines: return "hdiscp";
                case CompanyTables.PersonnelDisciplineRecords: return "hdttrn";
                case CompanyTables.PersonnelEmployees: return "hname";
                case CompanyTables.PersonnelEmployeePatterns: return "hewpr";
                case CompanyTables.PersonnelEthnics: return "hethnc";
                case CompanyTables.PersonnelJobDetails: return "hjhtrn";
                case CompanyTables.PersonnelJobsFiles: return "hjobs";
                case CompanyTables.PersonnelMaritalStatusFiles: return "hmarrd";
                case CompanyTables.PersonnelOptions: return "hrparm";
                case CompanyTables.PersonnelPatternDetails: return "hwpatd";
                case CompanyTables.PersonnelPatternHeaders: return "hwkpat";
                case CompanyTables.PersonnelSalaryHistories: return "hsltrn";
                case CompanyTables.PersonnelTrainings: return "htrain";
                case CompanyTables.PersonnelTrainingRecords: return "htrtrn";
                // The POP cases return names starting with "d". "dname" here sits beside "wname",
                // "hname", "pname" and "sname" elsewhere, each returned for a different enum
                // member.
                case CompanyTables.POPAuthorities: return "dauth";
                case CompanyTables.POPIndividuals: return "dname";
                // POPModelOrderHeaders and POPModelOrderLines return "dmhead" and "dmline", which
                // carry the same "dm" start as the CRM and Zaltato names.
                case CompanyTables.POPModelOrderHeaders: return "dmhead";
                case CompanyTables.POPModelOrderLines: return "dmline";
                case CompanyTables.POPOrderLines: return "doline";
                case CompanyTables.POPParameters: return "dparm";
                case CompanyTables.POPPurchaseOrders: return "dohead";
                case CompanyTables.POPPurchasingDepartments: return "ddept";
                case CompanyTables.POPRequisitionHeaders: return "drhead";
                case CompanyTables.POPRequisitionLines: return "drline";
                case CompanyTables.POPSupplierProducts: return "dsprod";
                case CompanyTables.POPUncommittedDocuments: return "dodoc";
                // The purchase cases from here to PurchaseViews mostly start with "p". The
                // exceptions are PurchaseHistories and PurchaseHistoryOptions, which return
                // "hpanal" and "hpparm".
                case CompanyTables.PurchaseAccounts: return "pname";
                case CompanyTables.PurchaseAllocations: return "palloc";
                case CompanyTables.PurchaseAnalysisSet: return "panal";
                case CompanyTables.PurchaseCreditorsHistories: return "phist";
                case CompanyTables.PurchaseHistories: return "hpanal";
                case CompanyTables.PurchaseHistoryOptions: return "hpparm";
                case CompanyTables.PurchaseLookups: return "plook";
                case CompanyTables.PurchaseNominalTransfers: return "pnoml";
                case CompanyTables.PurchaseOptions: return "pparm";
                case CompanyTables.PurchasePirHeaders: return "phead";
                case CompanyTables.PurchasePirLinesDetails: return "pline";
                case CompanyTables.PurchasePirMatchTables: return "pmatch";
                case CompanyTables.PurchaseReasonsForHoldings: return "preasn";
                // The pair "pdealloch" and "pdealloct" mirrors "sdealloch" and "sdealloct" in the
                // sales block, differing only in the first letter.
                case CompanyTables.PurchaseRectfdAllocations: return "pdealloch";
                case CompanyTables.PurchaseRectfdAllocTrans: return "pdealloct";
                case CompanyTables.PurchaseSupplierAttributes: return "pcontattr";
                case CompanyTables.PurchaseSupplierProfiles: return "pprfls";
                case CompanyTables.PurchaseSupplyCodes: return "ppurch";
                case CompanyTables.PurchaseTermsProfiles: return "pterms";
                case CompanyTables.PurchaseTransactions: return "ptran";
                case CompanyTables.PurchaseViews: return "pview";
                // The two Reporter cases return "pdbufs" and "pedufs". Both start with "p" like
                // the purchase names just above, though they belong to their own enum members.
                case CompanyTables.ReporterDashboardFiltersDs: return "pdbufs";
                case CompanyTables.ReporterDashboardFiltersEs: return "pedufs";
                // The sales cases run from here to SalesViews and mostly return names starting
                // with "s", with the exceptions noted below.
                case CompanyTables.SalesAccounts: return "sname";
                case CompanyTables.SalesAllocations: return "salloc";
                case CompanyTables.SalesAnalysisSet: return "sanal";
                case CompanyTables.SalesCodes: return "ssale";
                case CompanyTables.SalesCorrespContents: return "sladlett";
                // SalesCorrespHistories returns "zpubhist" and SalesReverseChargeHistories returns
                // "zrcsl". Both start with "z" like most system names, so the first letter is no
                // sure guide to which block a name came from.
                case CompanyTables.SalesCorrespHistories: return "zpubhist";
                case CompanyTables.SalesCreditManagementDiaryActions: return "slcmacts";
                case CompanyTables.SalesCustomerAttributes: return "scontattr";
                case CompanyTables.SalesCustomerProfiles: return "sprfls";
                case CompanyTables.SalesDebtMgmtOptions: return "sladlopts";
                case CompanyTables.SalesDebtorsHistories: return "shist";
                // SalesGroups returns "swxsgrp". Also, SalesHistoryOptions returns "hparm" while
                // PurchaseHistoryOptions returns "hpparm". The sales and purchase blocks are not
                // exact mirror images, so copy each literal rather than deriving one from the
                // other.
                case CompanyTables.SalesGroups: return "swxsgrp";
                case CompanyTables.SalesHistories: return "hsanal";
                case CompanyTables.SalesHistoryOptions: return "hparm";
                case CompanyTables.SalesLookups: return "slook";
                case CompanyTables.SalesNominalTransfers: return "snoml";
                case CompanyTables.SalesOptions: return "sparm";
                case CompanyTables.SalesReasonsForDisputes: return "sreasn";
                case CompanyTables.SalesRectfdAllocations: return "sdealloch";
                case CompanyTables.SalesRectfdAllocTrans: return "sdealloct";
                case CompanyTables.SalesReverseChargeHistories: return "zrcsl";
                case CompanyTables.SalesTermsProfiles: return "sterms";
                case CompanyTables.SalesTransactions: return "stran";
                case CompanyTables.SalesViews: return "sview";
                // This Zaltato block sits between the sales and SOP cases. Because the switch
                // matches by value, moving the block would change nothing.
                case CompanyTables.ZaltatoBillingPriorities: return "dmpriorty";
                case CompanyTables.ZALTATOCompetitiveProducts: return "dmcmpet";
                case CompanyTables.ZaltatoContractTypes: return "dmservtype";
                case CompanyTables.ZaltatoEquipmentComponents: return "dmestruc";
                case CompanyTables.ZaltatoEquipmentLocationGroups: return "dmlocgrp";
                case CompanyTables.ZaltatoEquipmentRegisters: return "dmereg";
                case CompanyTables.ZaltatoEquipmentTypes: return "dmeqtype";
                case CompanyTables.ZaltatoHelpdeskAccessories: return "dmxsory";
                // ZALTATOHelpdeskAccessoryLinks returns "dmcallxs" while
                // ZaltatoHelpdeskAccessories returns "dmxsory", so related members do not share a
                // common stem.
                case CompanyTables.ZALTATOHelpdeskAccessoryLinks: return "dmcallxs";
                case CompanyTables.ZaltatoHelpdeskCalls: return "dmhelp";
                case CompanyTables.ZaltatoHelpdeskEquipmentLinks: return "dmhelpeq";
                case CompanyTables.ZaltatoHelpdeskFaultCodes: return "dmfaults";
                case CompanyTables.ZaltatoHelpdeskJobTypes: return "dminvcod";
                case CompanyTables.ZaltatoHelpdeskSlaProfiles: return "dmslaprof";
                case CompanyTables.ZaltatoKnowledgeBases: return "dmknowl";
                case CompanyTables.ZaltatoPhaseTemplateDetails: return "dmphasedet";
                case CompanyTables.ZaltatoPhaseTemplateHeaders: return "dmphasetpl";
                case CompanyTables.ZaltatoProjectPhases: return "dmphase";
                case CompanyTables.ZaltatoResourceSchedulers: return "dmrsset";
                case CompanyTables.ZaltatoSamples: return "dmsamp";
                case CompanyTables.ZaltatoServEngSkills: return "dmengskill";
                case CompanyTables.ZaltatoServiceAreas: return "dmengarea";
                case CompanyTables.ZaltatoServiceContracts: return "dmserv";
                // Several Zaltato enum names begin with "ZALTATO" and others with "Zaltato". Each must be
                // written exactly as declared in CompanyTables. All of them map to "dm" names.
                case CompanyTables.ZALTATOServiceContractBalances: return "dmcbal";
                case CompanyTables.ZaltatoServiceContractGroups: return "dmsgroup";
                case CompanyTables.ZaltatoServiceContractItems: return "dmservitem";
                case CompanyTables.ZaltatoServiceContractPos: return "dmsrvpo";
                case CompanyTables.ZaltatoServiceContractTrans: return "dmstrn";
                case CompanyTables.ZaltatoServiceEquipmentSkills: return "dmeqskill";
                case CompanyTables.ZaltatoServicePeriods: return "dmservper";
                case CompanyTables.ZaltatoServicePeriodLinks: return "dmperitem";
                case CompanyTables.ZaltatoServiceProductTypes: return "dmprodtype";
                case CompanyTables.ZaltatoServiceSkillGroups: return "dmskills";
                case CompanyTables.ZaltatoServiceTeams: return "dmteams";
                case CompanyTables.ZaltatoServiceTeamLinks: return "dmengteam";
                case CompanyTables.ZaltatoServiceTransactionCodes: return "dmtran";
                // ZALTATOStockFields returns "dmcname", which ends with the "cname" that
                // StockItems returns. The two are separate strings for separate members.
                case CompanyTables.ZALTATOStockFields: return "dmcname";
                case CompanyTables.ZaltatoSummarySchedulers: return "dmschset";
                case CompanyTables.ZaltatoSvcAreas: return "dmsarea";
                case CompanyTables.ZALTATOWorksheetDockets: return "dmdocket";
                // The four SOP cases return names starting with "i", as do the two "iwx" web
                // exchange names earlier.
                case CompanyTables.SOPAllocations: return "ialloc";
                case CompanyTables.SOPHeaders: return "ihead";
                case CompanyTables.SOPOptions: return "iparm";
                case CompanyTables.SOPTransactions: return "itran";
                // The stock cases from here to StockWarehouses each return a name starting with
                // "c".
                case CompanyTables.StockBatchedSerials: return "cbatse";
                case CompanyTables.StockBatchNumbers: return "cbatch";
                case CompanyTables.StockBatchSplits: return "csplit";
                case CompanyTables.StockCarriers: return "ccarr";
                case CompanyTables.StockCategories: return "ccatg";
                case CompanyTables.StockDiscountMatrixes: return "cdisc";
                case CompanyTables.StockGRNHeaders: return "cghead";
                case CompanyTables.StockGRNLines: return "cgline";
                // StockGRNLinesMatcheds returns "cmatch", which differs from the purchase "pmatch"
                // only in its first letter.
                case CompanyTables.StockGRNLinesMatcheds: return "cmatch";
                case CompanyTables.StockHistoricalStocks: return "chval";
                case CompanyTables.StockItems: return "cname";
                case CompanyTables.StockLandedCostGroups: return "clndcg";
                case CompanyTables.StockLandedCostTypes: return "clndct";
                case CompanyTables.StockNameExtras: return "cnxtra";
                case CompanyTables.StockNominalTransfers: return "cnoml";
                case CompanyTables.StockParameters: return "cparm";
                case CompanyTables.StockPerWarehouses: return "cstwh";
                case CompanyTables.StockPriceDetails: return "cdetl";
                case CompanyTables.StockPriceLists: return "clist";
                case CompanyTables.StockProfiles: return "cfact";
                case CompanyTables.StockRTVHeaders: return "crhead";
                case CompanyTables.StockRTVLines: return "crline";
                case CompanyTables.StockSerialNumbers: return "cserno";
                case CompanyTables.StockTakeProfiles: return "ctakepr";
                case CompanyTables.StockTraceableItems: return "ctitem";
                case CompanyTables.StockTrackingOfItems: return "ctrack";
                case CompanyTables.StockTransactions: return "ctran";
                case CompanyTables.StockTransactionExtras: return "ctxtra";
                case CompanyTables.StockViews: return "cview";
                case CompanyTables.StockWarehouses: return "cware";
                // The system names do not all share one start. "audlog", "idtab" and "nextid" lack
                // the "z" that the other system names begin with.
                case CompanyTables.SystemAuditLogs: return "audlog";
                case CompanyTables.SystemCompanyControls: return "zcodat";
                case CompanyTables.SystemContacts: return "zcontacts";
                case CompanyTables.SystemExchangeRates: return "zxchg";
                case CompanyTables.SystemIdTables: return "idtab";
                case CompanyTables.SystemNextIds: return "nextid";
                case CompanyTables.SystemNotes: return "znotes";
                case CompanyTables.SystemPostingLockTables: return "zlock";
                // "zwxaudit" here and the four "zwxim" names that follow share their start with
                // the web exchange names earlier. The four "zwxim" names differ only in their
                // final letter.
                case CompanyTables.SystemPwxAuditTables: return "zwxaudit";
                case CompanyTables.SystemPwxBatchHeaders: return "zwximb";
                case CompanyTables.SystemPwxChangedFields: return "zwximf";
                case CompanyTables.SystemPwxChangedTables: return "zwximt";
                case CompanyTables.SystemPwxChangeRequests: return "zwximc";
                case CompanyTables.SystemSpoolControls: return "zpool";
                case CompanyTables.SystemVatRates: return "ztax";
                case CompanyTables.SystemVatSubmissions: return "zvonline";
                case CompanyTables.SystemVatTransactions: return "zvtran";
                // Reached only when no case matches. For example, a CompanyTables member without a
                // case, or an integer cast to CompanyTables that equals no listed member, returns
                // string.Empty, while CompanyTables.SystemVatRates returns "ztax". No exception is
                // thrown, so an empty result is the only sign that no mapping was found.
                default: return string.Empty;
            }
        }
        #endregion
    }
}
