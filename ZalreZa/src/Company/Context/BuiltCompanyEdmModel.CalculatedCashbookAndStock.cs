/*
 * Extends OData entity types with extra structural properties, one private static method per
 * entity type, grouped into cashbook, stock, Zaltato and Po regions. Each method takes a map from
 * a type key to an IEdmTypeReference, plus an EdmEntityType, and adds named properties whose types
 * come only from the map's "decimal" and "string" entries. The methods share no state and do not
 * depend on each other's order. The caller must supply a map holding both keys and the entity type
 * to extend. The names passed here become the property names in the model's metadata.
 */
using Microsoft.AspNetCore.OData.Extensions;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using System.Collections.Generic;

namespace ZalreZa.OData.Company.Context
{
    public static partial class BuiltCompanyEdmModel
    {
        #region Cashbook

        
        /// <summary>
        /// Adds ten balance and value properties, all typed from the "decimal" entry. Properties
        /// are added in the order written, which is the order they take in the type's property
        /// list. If "decimal" is missing from the map, the first lookup throws KeyNotFoundException
        /// and nothing is added.
        /// </summary>
        private static void AddCalculatedForCashbookEcbBankBalances(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          // Each call resolves the type reference through the dictionary indexer, so a missing key
          // throws at that line. Properties added on earlier lines of the same method stay on the
          // type.
          edmType.AddStructuralProperty("StatementBalance", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("ClearedBalance", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("OneDayClearedBalance", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("TwoDayClearedBalance", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("CreditValue", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("DebitValue", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("ClearedCreditValue", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("UnclearedCreditValue", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("CurrentCashbookBalance", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("ReconcCashbookBalance", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds a home and a foreign value, both typed from the "decimal" entry. The header method
	    /// further down adds the same two names in the opposite order.
	    /// </summary>
	    private static void AddCalculatedForCashbookEcbPaymentDetails(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("HomeValue", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("ForeignValue", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Gives the entity a value and a reconciled balance, both typed from the "decimal" entry.
	    /// </summary>
	    private static void AddCalculatedForCashbookEntries(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("Value", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("ReconciledBalance", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds three decimal-typed money properties. The two names shared with the payment-details
	    /// method are added here in reverse order, so the two types list them differently.
	    /// </summary>
	    private static void AddCalculatedForCashbookEcbPaymentHeaders(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("ForeignValue", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("HomeValue", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("TotalAmountDebited", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds a single decimal-typed foreign value. This is the smallest cashbook method, and it
	    /// still needs the "decimal" key in the map.
	    /// </summary>
	    private static void AddCalculatedForCashbookNominalTransfers(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("ForeignValue", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds an amount, a discount and a VAT value, all typed from the "decimal" entry.
	    /// </summary>
	    private static void AddCalculatedForCashbookRecurringTransactions(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("Amount", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("Discount", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("VatValue", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds one decimal-typed transaction amount to the statement entity type.
	    /// </summary>
	    private static void AddCalculatedForCashbookEcbStatements(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("TransactionAmount", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds a value and a discount, both typed from the "decimal" entry. Only the map's entry
	    /// decides their EDM type.
	    /// </summary>
	    private static void AddCalculatedForCashbookTransactionsLines(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("Value", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("Discount", calculatedTypeMap["decimal"]);
        }

    

        #endregion

        #region Stock


        /// <summary>
        /// First stock method to use both keys. The three quantity properties take their type from
        /// the "string" entry and the cost price from the "decimal" entry, so the map must hold
        /// both keys before this runs.
        /// </summary>
        private static void AddCalculatedForStockBatchNumbers(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          // The EDM type of a quantity property is whatever reference the map stores under
          // "string". Swapping that entry changes the type of every quantity property in this file
          // at once.
          edmType.AddStructuralProperty("BatchQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("MovedQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("ReturnQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("CostPrice", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds thirty-three decimal properties: three base prices, then ten quantity-break selling
	    /// prices, ten sale prices and ten next prices. The names are literal strings, so a client
	    /// sees exactly the spelling written here.
	    /// </summary>
	    private static void AddCalculatedForStockPriceDetails(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("NextSellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak1SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak2SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak3SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak4SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak5SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak6SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak7SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak8SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak9SellingPrice", calculatedTypeMap["decimal"]);
		  // The tenth break in each of the three series ends with a shortened name ("SellingPric",
		  // "SalePric", "NextPric"). Clients must request these exact names. Renaming one changes
		  // the metadata and any query that uses it.
		  edmType.AddStructuralProperty("QuantityBreak10SellingPric", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak1SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak2SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak3SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak4SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak5SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak6SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak7SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak8SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak9SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak10SalePric", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak1NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak2NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak3NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak4NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak5NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak6NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak7NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak8NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak9NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityBreak10NextPric", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds a single property whose type comes from the "string" entry.
	    /// </summary>
	    private static void AddCalculatedForStockProfiles(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("IssueQuantityDefault", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// Adds five quantity properties typed from the "string" entry, then two money properties
	    /// typed from the "decimal" entry. A missing "decimal" key therefore fails only after the
	    /// five quantities are already on the type.
	    /// </summary>
	    private static void AddCalculatedForStockGRNLines(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("QuantityReceived", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityAssigned", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityReleased", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityRtvd", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityMatched", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("UnitCost", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("ValueOfDelivery", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Mixes four string-typed quantities, three decimal-typed costs and a final string-typed
	    /// discarded quantity. Because the types are interleaved, each lookup must succeed in
	    /// sequence for the full set to be added.
	    /// </summary>
	    private static void AddCalculatedForBOMWorkOrders(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("QuantityOrdered", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityMade", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityWip", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityAllocated", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("CostPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("MaterialCost", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("LabourCost", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityDiscarded", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// Adds two quantity properties, both typed from the "string" entry.
	    /// </summary>
	    private static void AddCalculatedForStockHistoricalStocks(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("Quantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("CompWipQuantity", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// Adds ten properties. Only Price uses the "decimal" entry; the other nine, including
	    /// AssemblyMinimum, use the "string" entry.
	    /// </summary>
	    private static void AddCalculatedForBOMWOrderLines(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("QuantityRequired", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityCompleted", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Price", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityToMake", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityFromStock", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityAllocated", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityWip", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("ComponentQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityToProcess", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("AssemblyMinimum", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// Adds the matched quantity as the only extra property, typed from the "string" entry.
	    /// </summary>
	    private static void AddCalculatedForStockGRNLinesMatcheds(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("MatchedQuantity", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// Adds sixteen properties. The five price fields and the two cost fields use the "decimal"
	    /// entry; the quantity, allocation, works-order, WIP and minimum fields use the "string"
	    /// entry. Several of these names also appear in the per-warehouse method, but each method
	    /// adds them only to the entity type passed to it.
	    /// </summary>
	    private static void AddCalculatedForStockItems(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("SellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("CostPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("LastCostPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("SalePrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("NextPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("QuantityInStock", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("FreeStockQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityAllocated", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityOnOrder", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("SalesOrderQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("MaterialCost", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("LabourCost", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("WorksOrderAllocated", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("WorksOrderQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("ComponentWip", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Minimum", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// Adds the returned quantity typed from "string", plus unit cost and delivery value typed
	    /// from "decimal". The last two names match two of those in the GRN-lines method.
	    /// </summary>
	    private static void AddCalculatedForStockRTVLines(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("QuantityRtvd", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("UnitCost", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("ValueOfDelivery", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds a single decimal-typed cost price.
	    /// </summary>
	    private static void AddCalculatedForStockSerialNumbers(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("CostPrice", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds six quantity properties for a batch split, all typed from the "string" entry,
	    /// including the one named Discard.
	    /// </summary>
	    private static void AddCalculatedForStockBatchSplits(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("BatchPartQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("IssuedQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("RToVQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Discard", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("LastCountedQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("LastStocktakeAdjustmentQuantity", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// Adds a component quantity typed from the "string" entry. The Zaltato equipment method
	    /// below adds the same name and type.
	    /// </summary>
	    private static void AddCalculatedForBOMAssemblyComponents(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("ComponentQuantity", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// The largest stock method, with thirty-three properties. It adds quantity and reorder
	    /// fields, three supplier costs, a current-period issue total and twelve numbered period
	    /// issue totals, then holding, cost and selling prices, works-order and WIP fields, and the
	    /// last-count pair. The issue totals use the "string" entry and every cost or price uses
	    /// the "decimal" entry.
	    /// </summary>
	    private static void AddCalculatedForStockPerWarehouses(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("QuantityInStock", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("FreeStock", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityAllocated", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityOnOrder", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("SalesOrderQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("ReorderLevel", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("ReorderQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("MinimumStock", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Supp1Cost", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("Supp2Cost", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("Supp3Cost", calculatedTypeMap["decimal"]);
		  // The current-period total is added first, followed by Period1 through Period12 in
		  // ascending order. Adding or removing a period means adding or removing a line with its
		  // exact name.
		  edmType.AddStructuralProperty("PeriodCurrentIssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period1IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period2IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period3IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period4IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period5IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period6IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period7IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period8IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period9IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period10IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period11IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Period12IssueTotal", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("StockHoldingCost", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("StockCostPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("StockSellingPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("LastCostPrice", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("WorksOrderAllocated", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("WorksOrderQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("ComponentWip", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("LastCountedQuantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("LastStocktakeAdjustmentQuantity", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// Adds a single transaction quantity typed from the "string" entry.
	    /// </summary>
	    private static void AddCalculatedForStockTrackingOfItems(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("TransactionQuantity", calculatedTypeMap["string"]);
        }

	    /// <summary>
	    /// Adds two quantities typed from the "string" entry and a cost price typed from the
	    /// "decimal" entry.
	    /// </summary>
	    private static void AddCalculatedForStockTransactions(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("Quantity", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("QuantityMoved", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("CostPrice", calculatedTypeMap["decimal"]);
        }

    


        #endregion

       

        #region Zaltato


        /// <summary>
        /// Adds one component quantity typed from the "string" entry, the same name and type that
        /// the assembly-components method adds to its own entity.
        /// </summary>
        private static void AddCalculatedForZaltatoEquipmentComponents(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("ComponentQuantity", calculatedTypeMap["string"]);
        }

      



        #endregion

       

        #region Po


        /// <summary>
        /// Adds a single decimal-typed total value to the order header type.
        /// </summary>
        private static void AddCalculatedForPOPModelOrderHeaders(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("TotalValue", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds a quantity typed from the "string" entry and two money values typed from the
	    /// "decimal" entry. The quantity is added first, so a map without "string" fails before
	    /// either money property is added.
	    /// </summary>
	    private static void AddCalculatedForPOPModelOrderLines(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("QuantityRequired", calculatedTypeMap["string"]);
		  edmType.AddStructuralProperty("Value", calculatedTypeMap["decimal"]);
		  edmType.AddStructuralProperty("DiscountedValue", calculatedTypeMap["decimal"]);
        }

	    /// <summary>
	    /// Adds the same decimal-typed total value as the order header method, here on the
	    /// uncommitted-document type.
	    /// </summary>
	    private static void AddCalculatedForPOPUncommittedDocuments(Dictionary<string, IEdmTypeReference> calculatedTypeMap, EdmEntityType edmType) {
          edmType.AddStructuralProperty("TotalValue", calculatedTypeMap["decimal"]);
        }



        #endregion


    }
}
