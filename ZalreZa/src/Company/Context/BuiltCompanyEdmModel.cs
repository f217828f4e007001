/*
 * Builds the OData entity data model for the company data. A convention model builder gets one
 * entity set per model class, HideFields is applied to that builder, and the builder then produces
 * an IEdmModel. After the build, three CLR primitive types are mapped to EDM type references.
 * Every entity type in the model is then passed, with those references, to a handler chosen by the
 * type's simple name. Order matters: builder-level changes must happen before GetEdmModel, while
 * the handlers act on the built entity types of the same model instance that is returned.
 */
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.OData.Edm;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using Microsoft.OData.Edm.Vocabularies;
using Microsoft.OData.Edm.Vocabularies.V1;
using EntityFrameworkCore.Projectables;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Security.Claims;

namespace ZalreZa.OData.Company.Context
{
    public static partial class BuiltCompanyEdmModel
    {
        /// <summary>
        /// Each call creates its own builder and its own model, and nothing here caches the result.
        /// Repeated calls repeat the whole build, and the handlers run again on the new model's
        /// types.
        /// </summary>
        public static IEdmModel GetEdmModel()
        {
            // The convention builder infers keys, structural properties and navigation properties
            // from the public shape of each registered class. It can also add classes reachable
            // only through navigation properties, as entity types with no entity set of their own.
            ODataConventionModelBuilder odataBuilder = new();
            // Each string becomes the entity set name, the URL segment clients use. It is taken
            // verbatim, not derived from the class name: CashbookEntry is served under
            // CashbookEntries, and renaming the string changes the route. Of the Cashbook sets,
            // CashbookEntry, CashbookNominalTransfer and CashbookTransactionsLine have a case in
            // the switch below. CashbookPayeeName and CashbookType have none.
            odataBuilder.EntitySet<Company.Models.CashbookEntry>("CashbookEntries"); 
            odataBuilder.EntitySet<Company.Models.CashbookNominalTransfer>("CashbookNominalTransfers"); 
            odataBuilder.EntitySet<Company.Models.CashbookPayeeName>("CashbookPayeeNames"); 
            odataBuilder.EntitySet<Company.Models.CashbookTransactionsLine>("CashbookTransactionsLines"); 
            odataBuilder.EntitySet<Company.Models.CashbookType>("CashbookTypes"); 
            // SystemAuditLog is registered among the Cashbook sets but has no case in the switch,
            // so its type gets no post-build handler.
            odataBuilder.EntitySet<Company.Models.SystemAuditLog>("SystemAuditLogs"); 
            // These Stock types have a switch case below: StockBatchNumber, StockPriceDetail,
            // StockProfile, StockGRNLine, StockHistoricalStock, StockGRNLinesMatched, StockItem,
            // StockRTVLine, StockSerialNumber, StockBatchSplit, StockPerWarehouse,
            // StockTrackingOfItem and StockTransaction. The category, discount matrix, GRN and RTV
            // header, price list, landed cost, nominal transfer, take profile, traceable item and
            // warehouse types have none.
            odataBuilder.EntitySet<Company.Models.StockBatchNumber>("StockBatchNumbers"); 
            odataBuilder.EntitySet<Company.Models.StockCategory>("StockCategories"); 
            odataBuilder.EntitySet<Company.Models.StockPriceDetail>("StockPriceDetails"); 
            odataBuilder.EntitySet<Company.Models.StockDiscountMatrix>("StockDiscountMatrixes"); 
            odataBuilder.EntitySet<Company.Models.StockProfile>("StockProfiles"); 
            odataBuilder.EntitySet<Company.Models.StockGRNHeader>("StockGRNHeaders"); 
            odataBuilder.EntitySet<Company.Models.StockGRNLine>("StockGRNLines"); 
            // The BOM types are mixed in with the Stock registrations, and BOMWorkOrder,
            // BOMWOrderLine and BOMAssemblyComponent all have cases below. Registration order has
            // no bearing on which handler runs, because the switch matches on the type name alone.
            odataBuilder.EntitySet<Company.Models.BOMWorkOrder>("BOMWorkOrders"); 
            odataBuilder.EntitySet<Company.Models.StockHistoricalStock>("StockHistoricalStocks"); 
            odataBuilder.EntitySet<Company.Models.BOMWOrderLine>("BOMWOrderLines"); 
            odataBuilder.EntitySet<Company.Models.StockPriceList>("StockPriceLists"); 
            odataBuilder.EntitySet<Company.Models.StockLandedCostGroup>("StockLandedCostGroups"); 
            odataBuilder.EntitySet<Company.Models.StockLandedCostType>("StockLandedCostTypes"); 
            // The set name is the class name plus a trailing s, used exactly as written, so a
            // client URL must use StockGRNLinesMatcheds.
            odataBuilder.EntitySet<Company.Models.StockGRNLinesMatched>("StockGRNLinesMatcheds"); 
            odataBuilder.EntitySet<Company.Models.StockItem>("StockItems"); 
            odataBuilder.EntitySet<Company.Models.StockNominalTransfer>("StockNominalTransfers"); 
            odataBuilder.EntitySet<Company.Models.StockRTVHeader>("StockRTVHeaders"); 
            odataBuilder.EntitySet<Company.Models.StockRTVLine>("StockRTVLines"); 
            odataBuilder.EntitySet<Company.Models.StockSerialNumber>("StockSerialNumbers"); 
            odataBuilder.EntitySet<Company.Models.StockBatchSplit>("StockBatchSplits"); 
            odataBuilder.EntitySet<Company.Models.BOMAssemblyComponent>("BOMAssemblyComponents"); 
            odataBuilder.EntitySet<Company.Models.StockPerWarehouse>("StockPerWarehouses"); 
            odataBuilder.EntitySet<Company.Models.StockTakeProfile>("StockTakeProfiles"); 
            odataBuilder.EntitySet<Company.Models.StockTraceableItem>("StockTraceableItems"); 
            odataBuilder.EntitySet<Company.Models.StockTrackingOfItem>("StockTrackingOfItems"); 
            odataBuilder.EntitySet<Company.Models.StockTransaction>("StockTransactions"); 
            odataBuilder.EntitySet<Company.Models.StockWarehouse>("StockWarehouses"); 
            // No CRM type has a case in the switch, so these entity types keep only what the
            // convention builder and HideFields give them.
            odataBuilder.EntitySet<Company.Models.CRMActivity>("CRMActivities"); 
            odataBuilder.EntitySet<Company.Models.CRMContactAddress>("CRMContactAddresses"); 
            odataBuilder.EntitySet<Company.Models.CRMCompany>("CRMCompanies"); 
            odataBuilder.EntitySet<Company.Models.CRMContact>("CRMContacts"); 
            odataBuilder.EntitySet<Company.Models.CRMGroup>("CRMGroups"); 
            // All six POP types registered here have switch cases. The switch also has a
            // POPRequisitionLine case, which can only run if the convention builder puts a type of
            // that name into the model, since no set is registered for it here.
            odataBuilder.EntitySet<Company.Models.POPModelOrderHeader>("POPModelOrderHeaders"); 
            odataBuilder.EntitySet<Company.Models.POPModelOrderLine>("POPModelOrderLines"); 
            odataBuilder.EntitySet<Company.Models.CRMReferralMethod>("CRMReferralMethods"); 
            odataBuilder.EntitySet<Company.Models.CRMSalesProject>("CRMSalesProjects"); 
            odataBuilder.EntitySet<Company.Models.POPUncommittedDocument>("POPUncommittedDocuments"); 
            odataBuilder.EntitySet<Company.Models.POPPurchaseOrder>("POPPurchaseOrders"); 
            odataBuilder.EntitySet<Company.Models.POPOrderLine>("POPOrderLines"); 
            odataBuilder.EntitySet<Company.Models.POPSupplierProduct>("POPSupplierProducts"); 
            // No FixedAssets type has a switch case, including FixedAssetsNominalTransfer, unlike
            // the Cashbook, Purchase, Sales and Payroll nominal transfer types.
            odataBuilder.EntitySet<Company.Models.FixedAssetsAsset>("FixedAssetsAssets"); 
            odataBuilder.EntitySet<Company.Models.FixedAssetsAssetLocation>("FixedAssetsAssetLocations"); 
            odataBuilder.EntitySet<Company.Models.FixedAssetsCategory>("FixedAssetsCategories"); 
            odataBuilder.EntitySet<Company.Models.FixedAssetsCategoryGroup>("FixedAssetsCategoryGroups"); 
            odataBuilder.EntitySet<Company.Models.FixedAssetsInsuranceCompany>("FixedAssetsInsuranceCompanies"); 
            odataBuilder.EntitySet<Company.Models.FixedAssetsLocation>("FixedAssetsLocations"); 
            odataBuilder.EntitySet<Company.Models.FixedAssetsNominalTransfer>("FixedAssetsNominalTransfers"); 
            odataBuilder.EntitySet<Company.Models.FixedAssetsOption>("FixedAssetsOptions"); 
            odataBuilder.EntitySet<Company.Models.FixedAssetsTransaction>("FixedAssetsTransactions"); 
            odataBuilder.EntitySet<Company.Models.FixedAssetsTransactionsExtra>("FixedAssetsTransactionsExtras"); 
            // No Personnel type has a switch case, so these sets carry only convention-derived
            // properties.
            odataBuilder.EntitySet<Company.Models.PersonnelAbsenceRecord>("PersonnelAbsenceRecords"); 
            odataBuilder.EntitySet<Company.Models.PersonnelBenefit>("PersonnelBenefits"); 
            odataBuilder.EntitySet<Company.Models.PersonnelBankHoliday>("PersonnelBankHolidays"); 
            odataBuilder.EntitySet<Company.Models.PersonnelDiscipline>("PersonnelDisciplines"); 
            odataBuilder.EntitySet<Company.Models.PersonnelDisciplineRecord>("PersonnelDisciplineRecords"); 
            odataBuilder.EntitySet<Company.Models.PersonnelEthnic>("PersonnelEthnics"); 
            odataBuilder.EntitySet<Company.Models.PersonnelEmployeePattern>("PersonnelEmployeePatterns"); 
            odataBuilder.EntitySet<Company.Models.PersonnelJobDetail>("PersonnelJobDetails"); 
            odataBuilder.EntitySet<Company.Models.PersonnelJobsFile>("PersonnelJobsFiles"); 
            odataBuilder.EntitySet<Company.Models.PersonnelMaritalStatusFile>("PersonnelMaritalStatusFiles"); 
            odataBuilder.EntitySet<Company.Models.PersonnelEmployee>("PersonnelEmployees"); 
            // PurchaseHistory and SalesHistory sit among the Personnel sets and are separate types
            // from PurchaseTransaction and SalesTransaction registered later. Neither history type
            // has a switch case.
            odataBuilder.EntitySet<Company.Models.PurchaseHistory>("PurchaseHistories"); 
            odataBuilder.EntitySet<Company.Models.SalesHistory>("SalesHistories"); 
            odataBuilder.EntitySet<Company.Models.PersonnelSalaryHistory>("PersonnelSalaryHistories"); 
            odataBuilder.EntitySet<Company.Models.PersonnelAbsenceReason>("PersonnelAbsenceReasons"); 
            odataBuilder.EntitySet<Company.Models.PersonnelTraining>("PersonnelTrainings"); 
            odataBuilder.EntitySet<Company.Models.PersonnelTrainingRecord>("PersonnelTrainingRecords"); 
            odataBuilder.EntitySet<Company.Models.PersonnelPatternHeader>("PersonnelPatternHeaders"); 
            odataBuilder.EntitySet<Company.Models.PersonnelPatternDetail>("PersonnelPatternDetails"); 
            // Of the two SOP sets, only SOPTransaction has a handler below; SOPHeader has none.
            odataBuilder.EntitySet<Company.Models.SOPHeader>("SOPHeaders"); 
            odataBuilder.EntitySet<Company.Models.SOPTransaction>("SOPTransactions"); 
            // No Costing type has a switch case.
            odataBuilder.EntitySet<Company.Models.CostingBatchHeader>("CostingBatchHeaders"); 
            odataBuilder.EntitySet<Company.Models.CostingBatchDetail>("CostingBatchDetails"); 
            odataBuilder.EntitySet<Company.Models.CostingCostCode>("CostingCostCodes"); 
            odataBuilder.EntitySet<Company.Models.CostingCostCodeRate>("CostingCostCodeRates"); 
            odataBuilder.EntitySet<Company.Models.CostingJobHeader>("CostingJobHeaders"); 
            odataBuilder.EntitySet<Company.Models.CostingJobDetail>("CostingJobDetails"); 
            odataBuilder.EntitySet<Company.Models.CostingContract>("CostingContracts"); 
            odataBuilder.EntitySet<Company.Models.CostingType>("CostingTypes"); 
            odataBuilder.EntitySet<Company.Models.CostingDepartment>("CostingDepartments"); 
            odataBuilder.EntitySet<Company.Models.CostingEstimateHeader>("CostingEstimateHeaders"); 
            odataBuilder.EntitySet<Company.Models.CostingEstimateDetail>("CostingEstimateDetails"); 
            odataBuilder.EntitySet<Company.Models.CostingFramework>("CostingFrameworks"); 
            odataBuilder.EntitySet<Company.Models.CostingFrameworkDetail>("CostingFrameworkDetails"); 
            odataBuilder.EntitySet<Company.Models.CostingRate>("CostingRates"); 
            odataBuilder.EntitySet<Company.Models.CostingSubcontractor>("CostingSubcontractors"); 
            odataBuilder.EntitySet<Company.Models.CostingSubcontractorTransaction>("CostingSubcontractorTransactions"); 
            // This set name adds Items instead of a plural suffix, so the route is
            // CostingWorkInProgressItems.
            odataBuilder.EntitySet<Company.Models.CostingWorkInProgress>("CostingWorkInProgressItems"); 
            // NominalAccount, NominalBank, NominalTranDetail, NominalPreJournal,
            // NominalPreJrlHeader and NominalTransaction have switch cases. The other Nominal
            // types, such as budgets, calendars, cost centres, departments and options, have none.
            odataBuilder.EntitySet<Company.Models.NominalAccount>("NominalAccounts"); 
            odataBuilder.EntitySet<Company.Models.NominalBank>("NominalBanks"); 
            odataBuilder.EntitySet<Company.Models.NominalBudget>("NominalBudgets"); 
            odataBuilder.EntitySet<Company.Models.NominalCalendarDetail>("NominalCalendarDetails"); 
            odataBuilder.EntitySet<Company.Models.NominalCalendarHeader>("NominalCalendarHeaders"); 
            odataBuilder.EntitySet<Company.Models.NominalCostCentre>("NominalCostCentres"); 
            odataBuilder.EntitySet<Company.Models.NominalTranDetail>("NominalTranDetails"); 
            odataBuilder.EntitySet<Company.Models.NominalPreJournal>("NominalPreJournals"); 
            odataBuilder.EntitySet<Company.Models.NominalDistribution>("NominalDistributions"); 
            odataBuilder.EntitySet<Company.Models.NominalFactor>("NominalFactors"); 
            odataBuilder.EntitySet<Company.Models.NominalPreJrlHeader>("NominalPreJrlHeaders"); 
            odataBuilder.EntitySet<Company.Models.NominalHistory>("NominalHistories"); 
            odataBuilder.EntitySet<Company.Models.NominalDepartment>("NominalDepartments"); 
            odataBuilder.EntitySet<Company.Models.NominalOption>("NominalOptions"); 
            odataBuilder.EntitySet<Company.Models.NominalProject>("NominalProjects"); 
            odataBuilder.EntitySet<Company.Models.NominalReportKey>("NominalReportKeys"); 
            odataBuilder.EntitySet<Company.Models.NominalSubType>("NominalSubTypes"); 
            odataBuilder.EntitySet<Company.Models.NominalTransaction>("NominalTransactions"); 
            odataBuilder.EntitySet<Company.Models.NominalType>("NominalTypes"); 
            odataBuilder.EntitySet<Company.Models.NominalVatTransfer>("NominalVatTransfers"); 
            // PurchasePirLinesDetail, PurchaseNominalTransfer and PurchaseTransaction are the
            // Purchase types with switch cases.
            odataBuilder.EntitySet<Company.Models.PurchaseAllocation>("PurchaseAllocations"); 
            // The two analysis sets take a Set suffix, PurchaseAnalysisSet here and
            // SalesAnalysisSet below. These routes therefore do not follow the plural pattern of
            // the sets around them.
            odataBuilder.EntitySet<Company.Models.PurchaseAnalysis>("PurchaseAnalysisSet"); 
            odataBuilder.EntitySet<Company.Models.PurchaseSupplierAttribute>("PurchaseSupplierAttributes"); 
            odataBuilder.EntitySet<Company.Models.PurchaseRectfdAllocation>("PurchaseRectfdAllocations"); 
            odataBuilder.EntitySet<Company.Models.PurchaseRectfdAllocTran>("PurchaseRectfdAllocTrans"); 
            odataBuilder.EntitySet<Company.Models.PurchasePirHeader>("PurchasePirHeaders"); 
            odataBuilder.EntitySet<Company.Models.PurchaseCreditorsHistory>("PurchaseCreditorsHistories"); 
            odataBuilder.EntitySet<Company.Models.PurchasePirLinesDetail>("PurchasePirLinesDetails"); 
            odataBuilder.EntitySet<Company.Models.PurchaseLookup>("PurchaseLookups"); 
            odataBuilder.EntitySet<Company.Models.PurchasePirMatchTable>("PurchasePirMatchTables"); 
            odataBuilder.EntitySet<Company.Models.PurchaseAccount>("PurchaseAccounts"); 
            odataBuilder.EntitySet<Company.Models.PurchaseNominalTransfer>("PurchaseNominalTransfers"); 
            odataBuilder.EntitySet<Company.Models.PurchaseSupplierProfile>("PurchaseSupplierProfiles"); 
            odataBuilder.EntitySet<Company.Models.PurchaseSupplyCode>("PurchaseSupplyCodes"); 
            odataBuilder.EntitySet<Company.Models.PurchaseReasonsForHolding>("PurchaseReasonsForHoldings"); 
            odataBuilder.EntitySet<Company.Models.PurchaseTermsProfile>("PurchaseTermsProfiles"); 
            odataBuilder.EntitySet<Company.Models.PurchaseTransaction>("PurchaseTransactions"); 
            // SalesCreditManagementDiaryAction, SalesNominalTransfer and SalesTransaction are the
            // Sales types with switch cases.
            odataBuilder.EntitySet<Company.Models.SalesAllocation>("SalesAllocations"); 
            odataBuilder.EntitySet<Company.Models.SalesAnalysis>("SalesAnalysisSet"); 
            odataBuilder.EntitySet<Company.Models.SalesCustomerAttribute>("SalesCustomerAttributes"); 
            odataBuilder.EntitySet<Company.Models.SalesRectfdAllocation>("SalesRectfdAllocations"); 
            odataBuilder.EntitySet<Company.Models.SalesRectfdAllocTran>("SalesRectfdAllocTrans"); 
            odataBuilder.EntitySet<Company.Models.SalesDebtorsHistory>("SalesDebtorsHistories"); 
            odataBuilder.EntitySet<Company.Models.SalesCreditManagementDiaryAction>("SalesCreditManagementDiaryActions"); 
            odataBuilder.EntitySet<Company.Models.SalesLookup>("SalesLookups"); 
            odataBuilder.EntitySet<Company.Models.SalesAccount>("SalesAccounts"); 
            odataBuilder.EntitySet<Company.Models.SalesNominalTransfer>("SalesNominalTransfers"); 
            odataBuilder.EntitySet<Company.Models.SalesCustomerProfile>("SalesCustomerProfiles"); 
            odataBuilder.EntitySet<Company.Models.SalesReasonsForDispute>("SalesReasonsForDisputes"); 
            odataBuilder.EntitySet<Company.Models.SalesCode>("SalesCodes"); 
            odataBuilder.EntitySet<Company.Models.SalesTermsProfile>("SalesTermsProfiles"); 
            odataBuilder.EntitySet<Company.Models.SalesTransaction>("SalesTransactions"); 
            odataBuilder.EntitySet<Company.Models.SalesGroup>("SalesGroups"); 
            // Of the Payroll types only PayrollNominalTransfer has a switch case. Among the
            // nominal transfer types registered here, all have handlers except
            // StockNominalTransfer and FixedAssetsNominalTransfer.
            odataBuilder.EntitySet<Company.Models.PayrollBankDetail>("PayrollBankDetails"); 
            odataBuilder.EntitySet<Company.Models.PayrollCalendar>("PayrollCalendars"); 
            odataBuilder.EntitySet<Company.Models.PayrollEmployeeContact>("PayrollEmployeeContacts"); 
            odataBuilder.EntitySet<Company.Models.PayrollCompanyCarBenefit>("PayrollCompanyCarBenefits"); 
            odataBuilder.EntitySet<Company.Models.PayrollDepartment>("PayrollDepartments"); 
            odataBuilder.EntitySet<Company.Models.PayrollEmpAttachOrder>("PayrollEmpAttachOrders"); 
            odataBuilder.EntitySet<Company.Models.PayrollEeNiArchive>("PayrollEeNiArchives"); 
            odataBuilder.EntitySet<Company.Models.PayrollEeMainArchive>("PayrollEeMainArchives"); 
            odataBuilder.EntitySet<Company.Models.PayrollNic>("PayrollNics"); 
            odataBuilder.EntitySet<Company.Models.PayrollEmpAutoEnrol>("PayrollEmpAutoEnrols"); 
            odataBuilder.EntitySet<Company.Models.PayrollEmpPensionDetail>("PayrollEmpPensionDetails"); 
            odataBuilder.EntitySet<Company.Models.PayrollEmpPenHeldContrib>("PayrollEmpPenHeldContribs"); 
            odataBuilder.EntitySet<Company.Models.PayrollSmpEmpDetail>("PayrollSmpEmpDetails"); 
            odataBuilder.EntitySet<Company.Models.PayrollPaterAdoptEmpDetl>("PayrollPaterAdoptEmpDetls"); 
            odataBuilder.EntitySet<Company.Models.PayrollSspEmployeeQualifyingDay>("PayrollSspEmployeeQualifyingDays"); 
            odataBuilder.EntitySet<Company.Models.PayrollSspEmpDailyDetail>("PayrollSspEmpDailyDetails"); 
            odataBuilder.EntitySet<Company.Models.PayrollEmpTaxCredit>("PayrollEmpTaxCredits"); 
            odataBuilder.EntitySet<Company.Models.PayrollFundingDetail>("PayrollFundingDetails"); 
            odataBuilder.EntitySet<Company.Models.PayrollGroupArchive>("PayrollGroupArchives"); 
            odataBuilder.EntitySet<Company.Models.PayrollGroup>("PayrollGroups"); 
            odataBuilder.EntitySet<Company.Models.PayrollHistory>("PayrollHistories"); 
            odataBuilder.EntitySet<Company.Models.PayrollTransactionHistory>("PayrollTransactionHistories"); 
            odataBuilder.EntitySet<Company.Models.PayrollEmployee>("PayrollEmployees"); 
            odataBuilder.EntitySet<Company.Models.PayrollNominalTransfer>("PayrollNominalTransfers"); 
            odataBuilder.EntitySet<Company.Models.PayrollP32Payment>("PayrollP32Payments"); 
            odataBuilder.EntitySet<Company.Models.PayrollP32Transaction>("PayrollP32Transactions"); 
            odataBuilder.EntitySet<Company.Models.PayrollOption>("PayrollOptions"); 
            odataBuilder.EntitySet<Company.Models.PayrollPaymentsDeductn>("PayrollPaymentsDeductns"); 
            odataBuilder.EntitySet<Company.Models.PayrollPensionGroup>("PayrollPensionGroups"); 
            odataBuilder.EntitySet<Company.Models.PayrollPensionPaySource>("PayrollPensionPaySources"); 
            odataBuilder.EntitySet<Company.Models.PayrollPayPenSchPaymt>("PayrollPayPenSchPaymts"); 
            odataBuilder.EntitySet<Company.Models.PayrollPayPensionScheme>("PayrollPayPensionSchemes"); 
            odataBuilder.EntitySet<Company.Models.PayrollProfile>("PayrollProfiles"); 
            odataBuilder.EntitySet<Company.Models.PayrollSspQdsProfDetail>("PayrollSspQdsProfDetails"); 
            odataBuilder.EntitySet<Company.Models.PayrollSspQdsProfHeader>("PayrollSspQdsProfHeaders"); 
            odataBuilder.EntitySet<Company.Models.PayrollTransaction>("PayrollTransactions"); 
            // SystemVatTransaction is the only System type with a switch case.
            // SystemCompanyControl, SystemContact, SystemNote, SystemVatSubmission and the earlier
            // SystemAuditLog have none.
            odataBuilder.EntitySet<Company.Models.SystemCompanyControl>("SystemCompanyControls"); 
            odataBuilder.EntitySet<Company.Models.SystemContact>("SystemContacts"); 
            odataBuilder.EntitySet<Company.Models.SystemNote>("SystemNotes"); 
            odataBuilder.EntitySet<Company.Models.SystemVatSubmission>("SystemVatSubmissions"); 
            odataBuilder.EntitySet<Company.Models.SystemVatTransaction>("SystemVatTransactions"); 
            // HideFields receives the builder, not the model. Whatever configuration it applies
            // reaches the result only because it runs before GetEdmModel on the next line; called
            // after that line, it would leave the returned model unchanged.
            HideFields(odataBuilder);
            // GetEdmModel turns the builder's configuration into an IEdmModel. From here on,
            // changes go through the model's own EDM objects, not the builder.
            var model = odataBuilder.GetEdmModel();
            // The type mapper is read from the built model, so the CLR-to-EDM mappings below come
            // from the same model the references will be used in.
            var mapper = model.GetTypeMapper();
            // One dictionary, built once per call, is shared by every handler call in the loop.
            // The mapper gives Edm.Decimal and Edm.Double references that are non-nullable,
            // because decimal and double are value types, and an Edm.String reference that is
            // nullable. When the loop starts, these are its only keys, spelled as the C# keywords.
            Dictionary<string, IEdmTypeReference> primitives = new()
            {
                { "decimal", mapper.GetEdmTypeReference(model, typeof(decimal)) },
                { "double", mapper.GetEdmTypeReference(model, typeof(double)) },
                { "string", mapper.GetEdmTypeReference(model, typeof(string)) },
            };
            // SchemaElements yields interface types, so OfType keeps only instances of the
            // concrete EdmEntityType class, which can still be changed after the build. Complex
            // types, enum types and the entity container are skipped. The query is lazy and is
            // evaluated as the foreach walks it.
            var edmEntityTypes = model.SchemaElements.OfType<EdmEntityType>();
            // Each entity type in the model is visited once, including types with no entity set of
            // their own, as long as the builder placed them in the model.
            foreach (var entity in edmEntityTypes)
            {
                // The match is an exact, case-sensitive comparison on the simple, unqualified type
                // name. A name with no case falls through with no handler and no error. Every case
                // ends in break, so a type gets at most one handler per build.
                switch (entity.Name)
                {
                    // This case, the other CashbookEcb cases and CashbookRecurringTransaction name
                    // types with no set registered above. They fire only when the convention
                    // builder has put a type of that name into the model, for example through a
                    // navigation property of a registered type; otherwise they are never reached.
                    case "CashbookEcbBankBalance":
                        AddCalculatedForCashbookEcbBankBalances(primitives, entity);
                        break;
                    case "CashbookEcbPaymentDetail":
                        AddCalculatedForCashbookEcbPaymentDetails(primitives, entity);
                        break;
                    // Each handler gets the shared primitive references and the model's own entity
                    // type object, so whatever it does to that object shows in the model returned
                    // below. When the loop reaches the type named CashbookEntry, it calls
                    // AddCalculatedForCashbookEntries and then leaves the switch.
                    case "CashbookEntry":
                        AddCalculatedForCashbookEntries(primitives, entity);
                        break;
                    case "CashbookEcbPaymentHeader":
                        AddCalculatedForCashbookEcbPaymentHeaders(primitives, entity);
                        break;
                    case "CashbookNominalTransfer":
                        AddCalculatedForCashbookNominalTransfers(primitives, entity);
                        break;
                    case "CashbookRecurringTransaction":
                        AddCalculatedForCashbookRecurringTransactions(primitives, entity);
                        break;
                    case "CashbookEcbStatement":
                        AddCalculatedForCashbookEcbStatements(primitives, entity);
                        break;
                    // The case string is the type's simple name, not its set name. Writing
                    // CashbookTransactionsLines here would never match, and the handler would
                    // silently not run.
                    case "CashbookTransactionsLine":
                        AddCalculatedForCashbookTransactionsLines(primitives, entity);
                        break;
                    case "StockBatchNumber":
                        AddCalculatedForStockBatchNumbers(primitives, entity);
                        break;
                    case "StockPriceDetail":
                        AddCalculatedForStockPriceDetails(primitives, entity);
                        break;
                    case "StockProfile":
                        AddCalculatedForStockProfiles(primitives, entity);
                        break;
                    case "StockGRNLine":
                        AddCalculatedForStockGRNLines(primitives, entity);
                        break;
                    case "BOMWorkOrder":
                        AddCalculatedForBOMWorkOrders(primitives, entity);
                        break;
                    case "StockHistoricalStock":
                        AddCalculatedForStockHistoricalStocks(primitives, entity);
                        break;
                    case "BOMWOrderLine":
                        AddCalculatedForBOMWOrderLines(primitives, entity);
                        break;
                    case "StockGRNLinesMatched":
                        AddCalculatedForStockGRNLinesMatcheds(primitives, entity);
                        break;
                    case "StockItem":
                        AddCalculatedForStockItems(primitives, entity);
                        break;
                    case "StockRTVLine":
                        AddCalculatedForStockRTVLines(primitives, entity);
                        break;
                    case "StockSerialNumber":
                        AddCalculatedForStockSerialNumbers(primitives, entity);
                        break;
                    case "StockBatchSplit":
                        AddCalculatedForStockBatchSplits(primitives, entity);
                        break;
                    case "BOMAssemblyComponent":
                        AddCalculatedForBOMAssemblyComponents(primitives, entity);
                        break;
                    case "StockPerWarehouse":
                        AddCalculatedForStockPerWarehouses(primitives, entity);
                        break;
                    case "StockTrackingOfItem":
                        AddCalculatedForStockTrackingOfItems(primitives, entity);
                        break;
                    case "StockTransaction":
                        AddCalculatedForStockTransactions(primitives, entity);
                        break;
                    // Like the CashbookEcb cases, this case and the POPRequisitionLine,
                    // SOPAllocation, EditionTransaction and EditionOrderLine cases name types with
                    // no set registration in this method. Whether they run depends on what the
                    // convention builder discovered.
                    case "ZaltatoEquipmentComponent":
                        AddCalculatedForZaltatoEquipmentComponents(primitives, entity);
                        break;
                    case "POPModelOrderHeader":
                        AddCalculatedForPOPModelOrderHeaders(primitives, entity);
                        break;
                    case "POPModelOrderLine":
                        AddCalculatedForPOPModelOrderLines(primitives, entity);
                        break;
                    case "POPUncommittedDocument":
                        AddCalculatedForPOPUncommittedDocuments(primitives, entity);
                        break;
                    case "POPPurchaseOrder":
                        AddCalculatedForPOPPurchaseOrders(primitives, entity);
                        break;
                    case "POPOrderLine":
                        AddCalculatedForPOPOrderLines(primitives, entity);
                        break;
                    case "POPRequisitionLine":
                        AddCalculatedForPOPRequisitionLines(primitives, entity);
                        break;
                    case "POPSupplierProduct":
                        AddCalculatedForPOPSupplierProducts(primitives, entity);
                        break;
                    // SOPAllocation has no set above, while SOPTransaction does, so only the
                    // second is certain to be in the model.
                    case "SOPAllocation":
                        AddCalculatedForSOPAllocations(primitives, entity);
                        break;
                    case "SOPTransaction":
                        AddCalculatedForSOPTransactions(primitives, entity);
                        break;
                    case "EditionTransaction":
                        AddCalculatedForEditionTransactions(primitives, entity);
                        break;
                    case "EditionOrderLine":
                        AddCalculatedForEditionOrderLines(primitives, entity);
                        break;
                    // Each of the six Nominal cases matches a Nominal set registered above. Giving
                    // another type a handler takes a new case whose string equals that type's
                    // simple name exactly.
                    case "NominalAccount":
                        AddCalculatedForNominalAccounts(primitives, entity);
                        break;
                    case "NominalBank":
                        AddCalculatedForNominalBanks(primitives, entity);
                        break;
                    case "NominalTranDetail":
                        AddCalculatedForNominalTranDetails(primitives, entity);
                        break;
                    case "NominalPreJournal":
                        AddCalculatedForNominalPreJournals(primitives, entity);
                        break;
                    case "NominalPreJrlHeader":
                        AddCalculatedForNominalPreJrlHeaders(primitives, entity);
                        break;
                    case "NominalTransaction":
                        AddCalculatedForNominalTransactions(primitives, entity);
                        break;
                    case "PurchasePirLinesDetail":
                        AddCalculatedForPurchasePirLinesDetails(primitives, entity);
                        break;
                    case "PurchaseNominalTransfer":
                        AddCalculatedForPurchaseNominalTransfers(primitives, entity);
                        break;
                    case "PurchaseTransaction":
                        AddCalculatedForPurchaseTransactions(primitives, entity);
                        break;
                    case "SalesCreditManagementDiaryAction":
                        AddCalculatedForSalesCreditManagementDiaryActions(primitives, entity);
                        break;
                    case "SalesNominalTransfer":
                        AddCalculatedForSalesNominalTransfers(primitives, entity);
                        break;
                    case "SalesTransaction":
                        AddCalculatedForSalesTransactions(primitives, entity);
                        break;
                    case "PayrollNominalTransfer":
                        AddCalculatedForPayrollNominalTransfers(primitives, entity);
                        break;
                    case "SystemVatTransaction":
                        AddCalculatedForSystemVatTransactions(primitives, entity);
                        break;
                    // The last case also names a type with no set registration in this method. The
                    // switch has no default branch, so every type not listed is left as built.
                    case "PegasusWebXchangePwxOrderDetail":
                        AddCalculatedForPegasusWebXchangePwxOrderDetails(primitives, entity);
                        break;
                }
            }
            // The returned object is the model built above, now carrying whatever the handlers did
            // to its entity types. No separate validation of the model is done here.
            return model;
        }
    }
}
