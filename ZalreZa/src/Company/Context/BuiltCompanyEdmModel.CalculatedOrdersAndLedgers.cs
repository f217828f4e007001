/*
 * Adds extra structural properties to OData EDM entity types, with one private static method per
 * entity type. Each method takes a shared map of prepared type references and the EdmEntityType
 * being built. It appends properties whose names come from nameof on the matching model class and
 * whose types come from the map's "decimal" or "string" entry. Most quantities use the "string"
 * entry and money amounts the "decimal" entry. The map must already hold both keys before any
 * method runs, since a missing key makes the dictionary indexer throw KeyNotFoundException.
 */
using System.Collections.Generic;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using ZalreZa.OData.Company.Models;

namespace ZalreZa.OData.Company.Context
{
    public static partial class BuiltCompanyEdmModel
    {
        #region Add Calculated Properties
        /// <summary>
        /// Adds one decimal-typed property to the purchase order entity type. Because the name
        /// comes from nameof, renaming TotalValue on POPPurchaseOrder renames the EDM property at
        /// compile time. The method does not check that edmType actually describes
        /// POPPurchaseOrder, so passing another entity type would attach the property there
        /// instead.
        /// </summary>
        static void AddCalculatedForPOPPurchaseOrders(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(POPPurchaseOrder.TotalValue), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Three quantity properties take the "string" entry and three monetary ones the "decimal"
        /// entry. All six reuse the same IEdmTypeReference instances from the map, so their
        /// nullability is whatever those shared references declare.
        /// </summary>
        static void AddCalculatedForPOPOrderLines(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            // The map key chosen for each property decides its EDM type in the service metadata.
            // Switching "string" to "decimal" here would change the type clients see for this
            // quantity.
            edmType.AddStructuralProperty(nameof(POPOrderLine.QuantityRequired), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(POPOrderLine.QuantityReceived), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(POPOrderLine.QuantityInvoiced), calculatedTypeMap["string"]);
            // Price, Value and DiscountedValue are appended after the three quantities, in call
            // order, so they follow the quantities in the entity type's declared properties.
            edmType.AddStructuralProperty(nameof(POPOrderLine.Price), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(POPOrderLine.Value), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(POPOrderLine.DiscountedValue), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Requisition lines get only a subset of the order-line properties: the required quantity
        /// as "string" and the price as "decimal".
        /// </summary>
        static void AddCalculatedForPOPRequisitionLines(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(POPRequisitionLine.QuantityRequired), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(POPRequisitionLine.Price), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// The last-delivered, last-invoiced and economic quantities use "string", while the two
        /// unit costs use "decimal". They are appended in the interleaved order written here.
        /// </summary>
        static void AddCalculatedForPOPSupplierProducts(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(POPSupplierProduct.LastQuantityDel), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(POPSupplierProduct.LastUnitCost), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(POPSupplierProduct.LastQuantityInvoice), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(POPSupplierProduct.LastInvoiceUnitCost), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(POPSupplierProduct.EconomicQuantity), calculatedTypeMap["string"]);
        }
        /// <summary>
        /// Five allocation quantities go through the "string" entry, and only CostPrice goes
        /// through "decimal".
        /// </summary>
        static void AddCalculatedForSOPAllocations(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(SOPAllocation.LineQuantity), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPAllocation.QuantityAllocated), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPAllocation.QuantityPicked), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPAllocation.OriginalQuantity), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPAllocation.QuantityEditSaved), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPAllocation.CostPrice), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Adds fourteen properties. LineQuantity comes first, as "string". Then come eight decimal
        /// amounts: line, goods, discount, two settlement discounts, overall discount, VAT and
        /// cost. Five more quantities follow as "string".
        /// </summary>
        static void AddCalculatedForSOPTransactions(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(SOPTransaction.LineQuantity), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.LineValue), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.GoodsValue), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.DiscountAmount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.Settlement1Discount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.Settlement2Discount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.OverallDiscountAmount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.VatAmount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.CostPrice), calculatedTypeMap["decimal"]);
            // Abbreviated names such as QuantityDelivrd and QuantityInvcd are used as they stand
            // through nameof, so the EDM names match the SOPTransaction members exactly.
            edmType.AddStructuralProperty(nameof(SOPTransaction.QuantityAlloc), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.QuantityPickedSop), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.QuantityDelivrd), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.QuantityInvcd), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(SOPTransaction.OriginalQuantity), calculatedTypeMap["string"]);
        }
        /// <summary>
        /// Follows the SOPTransaction list with two differences. ItemPrice is added as a ninth
        /// decimal amount right after LineQuantity, and OriginalQuantity is not added, so the count
        /// stays at fourteen.
        /// </summary>
        static void AddCalculatedForEditionTransactions(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(EditionTransaction.LineQuantity), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.ItemPrice), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.LineValue), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.GoodsValue), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.DiscountAmount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.Settlement1Discount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.Settlement2Discount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.OverallDiscountAmount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.VatAmount), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.CostPrice), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.QuantityAlloc), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.QuantityPickedSop), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.QuantityDelivrd), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(EditionTransaction.QuantityInvcd), calculatedTypeMap["string"]);
        }
        /// <summary>
        /// Adds the same three "string" quantity properties as the purchase order line method,
        /// without its price and value amounts.
        /// </summary>
        static void AddCalculatedForEditionOrderLines(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(EditionOrderLine.QuantityRequired), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(EditionOrderLine.QuantityReceived), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(EditionOrderLine.QuantityInvoiced), calculatedTypeMap["string"]);
        }
        /// <summary>
        /// Adds thirty-two decimal properties. The first thirteen are last-year period balances and
        /// the next thirteen are current period balances, both numbered 1 to 13. Six debit and
        /// credit to-date totals follow.
        /// </summary>
        static void AddCalculatedForNominalAccounts(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            // Using nameof on each member ties every name to NominalAccount at compile time. A
            // removed or renamed period property therefore stops the build rather than leaving a
            // stale EDM property.
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod1), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod2), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod3), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod4), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod5), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod6), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod7), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod8), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod9), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod10), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod11), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod12), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalanceLastYearPeriod13), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod1), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod2), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod3), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod4), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod5), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod6), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod7), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod8), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod9), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod10), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod11), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod12), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignBalancePeriod13), calculatedTypeMap["decimal"]);
            // The six totals pair a debit with a credit for each span: period to date, year to
            // date and previous year.
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignDebitPeriodToDate), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignCreditPeriodToDate), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignDebitYearToDate), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignCreditYearToDate), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignDebitPreviousYear), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalAccount.ForeignCreditPreviousYear), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Adds three bank balance amounts, all through the "decimal" entry.
        /// </summary>
        static void AddCalculatedForNominalBanks(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(NominalBank.ReconciledBalance), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalBank.CurrentBalance), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalBank.ReconcileCarryForwardBalance), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Several nominal, purchase, sales and payroll types below each receive a single
        /// ForeignValue decimal. Each has its own method so that nameof binds to that type's own
        /// model class.
        /// </summary>
        static void AddCalculatedForNominalTranDetails(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(NominalTranDetail.ForeignValue), calculatedTypeMap["decimal"]);
        }
        static void AddCalculatedForNominalPreJournals(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(NominalPreJournal.ForeignValue), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Pre-journal headers get a foreign debit total and a foreign credit total, both decimal.
        /// </summary>
        static void AddCalculatedForNominalPreJrlHeaders(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(NominalPreJrlHeader.ForeignDebitTotal), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(NominalPreJrlHeader.ForeignCreditTotal), calculatedTypeMap["decimal"]);
        }
        static void AddCalculatedForNominalTransactions(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(NominalTransaction.ForeignValue), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Both PIR line quantities go through the "string" entry, like most quantity properties in
        /// this file.
        /// </summary>
        static void AddCalculatedForPurchasePirLinesDetails(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(PurchasePirLinesDetail.Quantity), calculatedTypeMap["string"]);
            edmType.AddStructuralProperty(nameof(PurchasePirLinesDetail.MatchedQuantity), calculatedTypeMap["string"]);
        }
        static void AddCalculatedForPurchaseNominalTransfers(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(PurchaseNominalTransfer.ForeignValue), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Purchase transactions receive a trio of decimal properties, ForeignValue, ForeignBalance
        /// and ForeignVat; sales transactions below get the same trio.
        /// </summary>
        static void AddCalculatedForPurchaseTransactions(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(PurchaseTransaction.ForeignValue), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(PurchaseTransaction.ForeignBalance), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(PurchaseTransaction.ForeignVat), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Diary actions receive one decimal property, ForeignValue.
        /// </summary>
        static void AddCalculatedForSalesCreditManagementDiaryActions(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(SalesCreditManagementDiaryAction.ForeignValue), calculatedTypeMap["decimal"]);
        }
        static void AddCalculatedForSalesNominalTransfers(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(SalesNominalTransfer.ForeignValue), calculatedTypeMap["decimal"]);
        }
        static void AddCalculatedForSalesTransactions(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            // Same three foreign amounts and order as the purchase transaction method, here bound
            // by nameof to SalesTransaction.
            edmType.AddStructuralProperty(nameof(SalesTransaction.ForeignValue), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SalesTransaction.ForeignBalance), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SalesTransaction.ForeignVat), calculatedTypeMap["decimal"]);
        }
        static void AddCalculatedForPayrollNominalTransfers(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(PayrollNominalTransfer.ForeignValue), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// Adds five decimal properties. SdValue is the only one without the Foreign prefix, and
        /// ForeignSdValue follows it.
        /// </summary>
        static void AddCalculatedForSystemVatTransactions(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(SystemVatTransaction.ForeignValue), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SystemVatTransaction.ForeignCost), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SystemVatTransaction.SdValue), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SystemVatTransaction.ForeignSdValue), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(SystemVatTransaction.ForeignVat), calculatedTypeMap["decimal"]);
        }
        /// <summary>
        /// All three properties use the "decimal" entry, including LineQuantity, which the other
        /// line-quantity properties in this file take from "string". Changing the key here would
        /// change the EDM type clients see for this quantity.
        /// </summary>
        static void AddCalculatedForPegasusWebXchangePwxOrderDetails(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType)
        {
            edmType.AddStructuralProperty(nameof(PegasusWebXchangePwxOrderDetail.LineQuantity), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(PegasusWebXchangePwxOrderDetail.ItemPrice), calculatedTypeMap["decimal"]);
            edmType.AddStructuralProperty(nameof(PegasusWebXchangePwxOrderDetail.TotalExcVat), calculatedTypeMap["decimal"]);
        }
        #endregion
    }
}
