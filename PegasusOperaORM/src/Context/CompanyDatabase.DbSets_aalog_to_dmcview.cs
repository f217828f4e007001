/*
 * Exposes the company database's records on the CompanyDatabase context as Entity Framework 6
 * DbSet properties, one per model type from the Company.Models namespace, covering cashbook,
 * stock, BOM, POP, CRM and other records. Each DbSet is followed by an object-typed property under
 * a short legacy name that is kept out of the model and marked obsolete as an error, so code still
 * using the short name fails to compile and the message names the DbSet to use. The pairs are
 * ordered by the short name, from _aalog to _dmcview. Queries and changes go through the DbSets,
 * and changes stay pending on the context until it saves them.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    /// <summary>
    /// Class header for Company Database 
    /// </summary>
    public partial class CompanyDatabase : CoreContext
    {
        /// <summary>
        /// Entity Framework 6 assigns a set to each DbSet property with a public setter when the
        /// context is constructed, so these properties are not null after construction. They are
        /// virtual so that a subclass, such as a test double, can override them with in-memory
        /// sets.
        /// </summary>
        public virtual DbSet<CashbookEcbActivityLog> CashbookEcbActivityLogs { get; set; }
        /// <summary>
        /// NotMapped keeps this property out of the Entity Framework model, so no entity or column
        /// is inferred from it. Obsolete with its second argument set to true makes every
        /// compile-time reference to _aalog an error rather than a warning. The error text points
        /// callers to CashbookEcbActivityLogs.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbActivityLogs' instead.", true)]
        public object _aalog { get; set; }
        /// <summary>
        /// Each pair follows the same pattern. The DbSet carries the data, and the object property
        /// that comes after it only exists so that old references fail at compile time with a
        /// helpful message.
        /// </summary>
        public virtual DbSet<CashbookBatchNo> CashbookBatchNos { get; set; }
        /// <summary>
        /// The Obsolete attribute acts only at compile time. Reflection or serialization that
        /// enumerates properties still sees _abatch, and its value stays at the default null
        /// because nothing in this class assigns it.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'CashbookBatchNos' instead.", true)]
        public object _abatch { get; set; }
        public virtual DbSet<CashbookEcbBankBalance> CashbookEcbBankBalances { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbBankBalances' instead.", true)]
        public object _abbal { get; set; }
        public virtual DbSet<CashbookEcbFunction> CashbookEcbFunctions { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbFunctions' instead.", true)]
        public object _abfunc { get; set; }
        public virtual DbSet<CashbookEcbFunctionParam> CashbookEcbFunctionParams { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbFunctionParams' instead.", true)]
        public object _abprms { get; set; }
        public virtual DbSet<CashbookEcbSoftwareName> CashbookEcbSoftwareNames { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbSoftwareNames' instead.", true)]
        public object _absoft { get; set; }
        /// <summary>
        /// A query such as CashbookEcbCodeConversions.Where(...) is turned into SQL and run only
        /// when it is enumerated. Building the expression alone does not touch the database.
        /// </summary>
        public virtual DbSet<CashbookEcbCodeConversion> CashbookEcbCodeConversions { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbCodeConversions' instead.", true)]
        public object _accode { get; set; }
        public virtual DbSet<CashbookEcbDataMapping> CashbookEcbDataMappings { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbDataMappings' instead.", true)]
        public object _admap { get; set; }
        public virtual DbSet<CashbookEcbPaymentDetail> CashbookEcbPaymentDetails { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbPaymentDetails' instead.", true)]
        public object _adpout { get; set; }
        /// <summary>
        /// Add and Remove on CashbookEntries only change the context's change tracker. Nothing
        /// reaches the database until the context saves, and a failed save leaves those tracked
        /// changes pending.
        /// </summary>
        public virtual DbSet<CashbookEntry> CashbookEntries { get; set; }
        /// <summary>
        /// Deleting this placeholder would still break callers that use _aentry, but their compile
        /// error would become a plain missing-member error without the pointer to CashbookEntries.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'CashbookEntries' instead.", true)]
        public object _aentry { get; set; }
        public virtual DbSet<CashbookEcbHookName> CashbookEcbHookNames { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbHookNames' instead.", true)]
        public object _ahknam { get; set; }
        public virtual DbSet<CashbookEcbPaymentHeader> CashbookEcbPaymentHeaders { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbPaymentHeaders' instead.", true)]
        public object _ahpout { get; set; }
        public virtual DbSet<CashbookNominalTransfer> CashbookNominalTransfers { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookNominalTransfers' instead.", true)]
        public object _anoml { get; set; }
        /// <summary>
        /// Find on a DbSet such as CashbookOptions first looks for an entity with that key already
        /// tracked by this context. It queries the database only when there is no match.
        /// </summary>
        public virtual DbSet<CashbookOption> CashbookOptions { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookOptions' instead.", true)]
        public object _aparm { get; set; }
        public virtual DbSet<CashbookPayeeName> CashbookPayeeNames { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookPayeeNames' instead.", true)]
        public object _apname { get; set; }
        public virtual DbSet<CashbookRecurringEntry> CashbookRecurringEntries { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookRecurringEntries' instead.", true)]
        public object _arhead { get; set; }
        public virtual DbSet<CashbookRecurringTransaction> CashbookRecurringTransactions { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookRecurringTransactions' instead.", true)]
        public object _arline { get; set; }


        /// <summary>
        /// The cashbook pairs continue with the script, statement, transaction and type sets. The
        /// short-name order keeps _ascrln ahead of _ascrpt.
        /// </summary>
        public virtual DbSet<CashbookEcbScriptLine> CashbookEcbScriptLines { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbScriptLines' instead.", true)]
        public object _ascrln { get; set; }
        public virtual DbSet<CashbookEcbScript> CashbookEcbScripts { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbScripts' instead.", true)]
        public object _ascrpt { get; set; }
        public virtual DbSet<CashbookEcbStatement> CashbookEcbStatements { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookEcbStatements' instead.", true)]
        public object _astat { get; set; }
        /// <summary>
        /// The DbSet name is not always a simple plural of its entity type. Here
        /// CashbookTransactionsLine becomes CashbookTransactionsLines, so code should use the
        /// property name exactly as declared.
        /// </summary>
        public virtual DbSet<CashbookTransactionsLine> CashbookTransactionsLines { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookTransactionsLines' instead.", true)]
        public object _atran { get; set; }
        public virtual DbSet<CashbookType> CashbookTypes { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CashbookTypes' instead.", true)]
        public object _atype { get; set; }
        /// <summary>
        /// The sets from here on come from several areas, but they all live on the same context. A
        /// single save therefore writes pending changes to any of them together.
        /// </summary>
        public virtual DbSet<SystemAuditLog> SystemAuditLogs { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'SystemAuditLogs' instead.", true)]
        public object _audlog { get; set; }
        /// <summary>
        /// BacsSequences is reached the same way as the other sets. Read-only queries can use
        /// AsNoTracking so the returned entities are not added to the change tracker.
        /// </summary>
        public virtual DbSet<BacsSequence> BacsSequences { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'BacsSequences' instead.", true)]
        public object _bacsseq { get; set; }
        public virtual DbSet<StockBatchNumber> StockBatchNumbers { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockBatchNumbers' instead.", true)]
        public object _cbatch { get; set; }
        public virtual DbSet<StockBatchedSerial> StockBatchedSerials { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockBatchedSerials' instead.", true)]
        public object _cbatse { get; set; }
        public virtual DbSet<StockCarrier> StockCarriers { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockCarriers' instead.", true)]
        public object _ccarr { get; set; }
        public virtual DbSet<StockCategory> StockCategories { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockCategories' instead.", true)]
        public object _ccatg { get; set; }
        public virtual DbSet<StockPriceDetail> StockPriceDetails { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockPriceDetails' instead.", true)]
        public object _cdetl { get; set; }
        /// <summary>
        /// The Obsolete message quotes the property name StockDiscountMatrixes exactly as it is
        /// spelled. If the DbSet is renamed, the string has to be changed as well, because the
        /// compiler does not check it.
        /// </summary>
        public virtual DbSet<StockDiscountMatrix> StockDiscountMatrixes { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockDiscountMatrixes' instead.", true)]
        public object _cdisc { get; set; }
        public virtual DbSet<StockProfile> StockProfiles { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockProfiles' instead.", true)]
        public object _cfact { get; set; }
        public virtual DbSet<StockGRNHeader> StockGRNHeaders { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockGRNHeaders' instead.", true)]
        public object _cghead { get; set; }
        public virtual DbSet<StockGRNLine> StockGRNLines { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockGRNLines' instead.", true)]
        public object _cgline { get; set; }
        /// <summary>
        /// BOMWorkOrders sits among the stock sets because the pairs are sorted by the short name
        /// _chead, not by the entity's area.
        /// </summary>
        public virtual DbSet<BOMWorkOrder> BOMWorkOrders { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'BOMWorkOrders' instead.", true)]
        public object _chead { get; set; }
        public virtual DbSet<StockHistoricalStock> StockHistoricalStocks { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockHistoricalStocks' instead.", true)]
        public object _chval { get; set; }
        public virtual DbSet<BOMWOrderLine> BOMWOrderLines { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'BOMWOrderLines' instead.", true)]
        public object _cline { get; set; }
        public virtual DbSet<StockPriceList> StockPriceLists { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockPriceLists' instead.", true)]
        public object _clist { get; set; }
        public virtual DbSet<StockLandedCostGroup> StockLandedCostGroups { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockLandedCostGroups' instead.", true)]
        public object _clndcg { get; set; }
        public virtual DbSet<StockLandedCostType> StockLandedCostTypes { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockLandedCostTypes' instead.", true)]
        public object _clndct { get; set; }
        /// <summary>
        /// StockGRNLinesMatcheds is the name callers must use, and the _cmatch message repeats that
        /// exact spelling.
        /// </summary>
        public virtual DbSet<StockGRNLinesMatched> StockGRNLinesMatcheds { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockGRNLinesMatcheds' instead.", true)]
        public object _cmatch { get; set; }
        /// <summary>
        /// DbSet.Local on StockItems returns only the StockItem entities this context already
        /// tracks. It does not run a query.
        /// </summary>
        public virtual DbSet<StockItem> StockItems { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockItems' instead.", true)]
        public object _cname { get; set; }
        public virtual DbSet<StockNominalTransfer> StockNominalTransfers { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockNominalTransfers' instead.", true)]
        public object _cnoml { get; set; }
        public virtual DbSet<StockNameExtra> StockNameExtras { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockNameExtras' instead.", true)]
        public object _cnxtra { get; set; }
        public virtual DbSet<StockParameter> StockParameters { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockParameters' instead.", true)]
        public object _cparm { get; set; }
        public virtual DbSet<StockRTVHeader> StockRTVHeaders { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockRTVHeaders' instead.", true)]
        public object _crhead { get; set; }
        public virtual DbSet<StockRTVLine> StockRTVLines { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockRTVLines' instead.", true)]
        public object _crline { get; set; }
        public virtual DbSet<StockSerialNumber> StockSerialNumbers { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockSerialNumbers' instead.", true)]
        public object _cserno { get; set; }
        public virtual DbSet<StockBatchSplit> StockBatchSplits { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockBatchSplits' instead.", true)]
        public object _csplit { get; set; }
        /// <summary>
        /// BOMAssemblyComponents also appears in stock order because of its short name _cstruc. The
        /// other BOM sets are found under _chead and _cline.
        /// </summary>
        public virtual DbSet<BOMAssemblyComponent> BOMAssemblyComponents { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'BOMAssemblyComponents' instead.", true)]
        public object _cstruc { get; set; }
        public virtual DbSet<StockPerWarehouse> StockPerWarehouses { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockPerWarehouses' instead.", true)]
        public object _cstwh { get; set; }
        public virtual DbSet<StockTakeProfile> StockTakeProfiles { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockTakeProfiles' instead.", true)]
        public object _ctakepr { get; set; }
        public virtual DbSet<StockTraceableItem> StockTraceableItems { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockTraceableItems' instead.", true)]
        public object _ctitem { get; set; }
        public virtual DbSet<StockTrackingOfItem> StockTrackingOfItems { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockTrackingOfItems' instead.", true)]
        public object _ctrack { get; set; }
        public virtual DbSet<StockTransaction> StockTransactions { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockTransactions' instead.", true)]
        public object _ctran { get; set; }
        public virtual DbSet<StockTransactionExtra> StockTransactionExtras { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockTransactionExtras' instead.", true)]
        public object _ctxtra { get; set; }
        /// <summary>
        /// StockViews is declared the same way as the table-backed sets. How it maps to the
        /// database is decided by the StockView model and the context's configuration, not by this
        /// declaration.
        /// </summary>
        public virtual DbSet<StockView> StockViews { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockViews' instead.", true)]
        public object _cview { get; set; }
        public virtual DbSet<StockWarehouse> StockWarehouses { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'StockWarehouses' instead.", true)]
        public object _cware { get; set; }
        /// <summary>
        /// GatewayCategories follows the stock sets because its short name, _cwcat, sorts after
        /// _cware.
        /// </summary>
        public virtual DbSet<GatewayCategory> GatewayCategories { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'GatewayCategories' instead.", true)]
        public object _cwcat { get; set; }
        /// <summary>
        /// The POP sets _dauth and _ddept come before the _dm entries, which carry CRM and ZALTATO
        /// types.
        /// </summary>
        public virtual DbSet<POPAuthority> POPAuthorities { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'POPAuthorities' instead.", true)]
        public object _dauth { get; set; }
        public virtual DbSet<POPPurchasingDepartment> POPPurchasingDepartments { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'POPPurchasingDepartments' instead.", true)]
        public object _ddept { get; set; }
        public virtual DbSet<CRMContactActivity> CRMContactActivities { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMContactActivities' instead.", true)]
        public object _dmactcont { get; set; }
        public virtual DbSet<CRMActivity> CRMActivities { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMActivities' instead.", true)]
        public object _dmactiv { get; set; }
        public virtual DbSet<CRMActivityResult> CRMActivityResults { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMActivityResults' instead.", true)]
        public object _dmactres { get; set; }
        public virtual DbSet<CRMActivityType> CRMActivityTypes { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMActivityTypes' instead.", true)]
        public object _dmacttype { get; set; }
        public virtual DbSet<CRMContactAddress> CRMContactAddresses { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMContactAddresses' instead.", true)]
        public object _dmaddr { get; set; }
        /// <summary>
        /// The ZALTATO types are mixed in with the CRM sets by short-name order, so a new pair
        /// should go where its short name sorts.
        /// </summary>
        public virtual DbSet<ZALTATOHelpdeskAccessoryLink> ZALTATOHelpdeskAccessoryLinks { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'ZALTATOHelpdeskAccessoryLinks' instead.", true)]
        public object _dmcallxs { get; set; }
        public virtual DbSet<ZALTATOServiceContractBalance> ZALTATOServiceContractBalances { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'ZALTATOServiceContractBalances' instead.", true)]
        public object _dmcbal { get; set; }
        public virtual DbSet<CRMRemoteTableChange> CRMRemoteTableChanges { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMRemoteTableChanges' instead.", true)]
        public object _dmchanges { get; set; }
        /// <summary>
        /// The property name CRMRemotetContactChanges differs from its entity type
        /// CRMRemoteContactChange. The Obsolete message quotes that property spelling, so a rename
        /// has to update both the property and the string together, or the error will point to a
        /// name that no longer exists.
        /// </summary>
        public virtual DbSet<CRMRemoteContactChange> CRMRemotetContactChanges { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMRemotetContactChanges' instead.", true)]
        public object _dmchglog { get; set; }
        public virtual DbSet<ZALTATOCompetitiveProduct> ZALTATOCompetitiveProducts { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'ZALTATOCompetitiveProducts' instead.", true)]
        public object _dmcmpet { get; set; }
        public virtual DbSet<ZALTATOStockField> ZALTATOStockFields { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'ZALTATOStockFields' instead.", true)]
        public object _dmcname { get; set; }
        public virtual DbSet<CRMCompany> CRMCompanies { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMCompanies' instead.", true)]
        public object _dmcomp { get; set; }
        /// <summary>
        /// CRMContacts, CRMUserDefinedFields, CRMContactGroupLinks and CRMContactProcessingPurposes
        /// are separate sets. Any link between their rows comes from the model classes, not from
        /// this declaration.
        /// </summary>
        public virtual DbSet<CRMContact> CRMContacts { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMContacts' instead.", true)]
        public object _dmcont { get; set; }
        public virtual DbSet<CRMUserDefinedField> CRMUserDefinedFields { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMUserDefinedFields' instead.", true)]
        public object _dmcontfld { get; set; }
        public virtual DbSet<CRMContactGroupLink> CRMContactGroupLinks { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMContactGroupLinks' instead.", true)]
        public object _dmcontgrp { get; set; }
        public virtual DbSet<CRMContactProcessingPurpose> CRMContactProcessingPurposes { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMContactProcessingPurposes' instead.", true)]
        public object _dmcontprps { get; set; }
        public virtual DbSet<CRMOption> CRMOptions { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMOptions' instead.", true)]
        public object _dmcrmconf { get; set; }
        /// <summary>
        /// CRMContactViews is the last pair in the file. A new pair whose short name sorts after
        /// _dmcview belongs after it, and should keep the same DbSet, NotMapped and error-level
        /// Obsolete pattern.
        /// </summary>
        public virtual DbSet<CRMContactView> CRMContactViews { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'CRMContactViews' instead.", true)]
        public object _dmcview { get; set; }
    }
}
