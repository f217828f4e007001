/*
 * Keeps two parallel sets of string constants for the same activation entitlements: short codes in
 * Flags and readable captions in FlagCaption. A static switch in each struct turns one form into
 * the other. GetModuleFlag turns a caption into its code, and GetModuleCaption turns a code back
 * into its caption. Both return string.Empty for anything they do not recognise. The two mappings
 * are not symmetric: caption-to-code covers only the module entries, while code-to-caption also
 * covers the feature entries and the two activation-property entries. Adding an entitlement means
 * adding a constant to both structs and a case to each switch that should know it.
 */
using Pegasus.Opera3SE.IMS.Messages;


namespace Pegasus.Opera3SE.Commands.Activation
{
    /// <summary>
    /// The list of Flag names (from ICoreActivation.GetFlags() dictionary) that can be checked for true
    /// for commands that have applicable requirements.
    /// </summary>
    public struct Flags
    {
        //Old Opera Flags
        //You can cross reference these with the A.E.T preset.
        public const string SalesModule = "MS";
        /// <summary>
        /// Module codes are two characters beginning with "M". They must stay const because C#
        /// switch labels need compile-time constants. Each value must also differ from every other
        /// code used as a case in GetModuleCaption, or that switch will not compile because of
        /// duplicate labels.
        /// </summary>
        public const string CreditManagementModule = "M[";
        public const string PurchaseModule = "MP";
        public const string CashbookModule = "MA";
        public const string FixedAssetsModule = "MF";
        public const string CostingModule = "MJ";
        public const string PayrollModule = "MW";
        public const string EmailPayslipsModule = "M*";
        public const string PensionExportsModule = "M^";
        public const string PersonnelModule = "MH";
        public const string InvoicingSOPModule = "MI";
        public const string SOPModule = "MO";
        public const string POPModule = "MD";
        public const string StockModule = "MC";
        public const string BOMModule = "MB";
        public const string SPMModule = "MX";
        public const string ServiceManagementModule = "MT";
        public const string ImportModule = "ME";
        public const string GatewayModule = "MK";
        public const string SchedulerModule = "M@";
        public const string WebXchangeModule = "M\\";
        public const string ReporterModule = "MR";
        public const string SEPAModule = "M_";
        public const string ECVatModule = "MV";
        public const string AdvDocManagementModule = "MQ";
        public const string DocManagementModule = "ML";
        public const string NominalModule = "MN";
        public const string SystemModule = "MY";
        public const string OpenPeriodsModule = "M:";
        public const string AdvUIModule = "M;";
        public const string AdvReportingModule = "M<";
        public const string VatOnlineModule = "M=";
        public const string StocktakeModule = "M?";
        public const string LandedCostModule = "M~";
        /// <summary>
        /// Two of these codes contain non-ASCII characters. A string switch compares characters
        /// exactly, so a caller must pass exactly those characters for GetModuleCaption to match
        /// them. A lookalike or differently encoded character falls through to the empty default.
        /// </summary>
        public const string SalesRectifiedAllocationsModule = "M£";
        public const string PurchaseRectifiedAllocationsModule = "MÇ";
        public const string PurchaseDeallocationsModule = "M2";
        public const string SalesDeallocationsModule = "M3";
        public const string StockRetroReportModule = "M4";
        public const string EditionModule = "M9";
        public const string PDSModule = "M{";
        public const string DemoModule = "MU";
        public const string AdvMtdModule = "M|";

        //Additional (Non-Opera) Flags
        public const string MultiCurrencyBankAccountsFeature = "FA";
        /// <summary>
        /// Feature codes begin with "F" and are mapped only by GetModuleCaption. For example,
        /// GetModuleCaption("FA") gives "Multi-Currency Bank Accounts", but
        /// GetModuleFlag("Multi-Currency Bank Accounts") gives string.Empty because that switch has
        /// no feature cases.
        /// </summary>
        public const string MultiCurrencySalesFeature = "FS";
        public const string MultiCurrencyPurchaseFeature = "FP";
        public const string PIMEnterpriseFeature = "FI";
        public const string PIRFeature = "FD";
        public const string SalesHistoryFeature = "FH";
        public const string PurchaseHistoryFeature = "FU";
        public const string AdvNominalFeature = "FN";
        public const string MultiWarehousesFeature = "FC";
        public const string P11DFeature = "FZ";
        public const string ProductFileFeature = "FF";
        public const string CrystalFeature = "FM";
        public const string ToolkitFeature = "FB";
        public const string AdvPOPFeature = "FR";
        public const string TraceabilityFeature = "FT";
        public const string BACSFeature = "FX";
        public const string OrbitsFeature = "FL";

        //Additional Flags that only exist as Activation properties (not module/feature choices)
        public const string BespokeAllowed = "BA";
        /// <summary>
        /// Like the features, BespokeAllowed and DataConnectorAllowed have a caption mapping in
        /// GetModuleCaption but no case in GetModuleFlag, so their captions cannot be turned back
        /// into codes here.
        /// </summary>
        public const string DataConnectorAllowed = "DA";

        /// <summary>
        /// Return the raw data-field name of a module/flag code on the pgactivate table.
        /// </summary>
        /// <param name="moduleCaption"></param>
        /// <returns></returns>
        public static string GetModuleFlag(string moduleCaption)
        {
            // Declared without a value; definite assignment still holds because every case,
            // including default, stores a value before the single return below.
            string moduleFlag;

            // Matches the caption exactly and case-sensitively, since a switch on string uses
            // ordinal equality. "sales ledger", or a caption with trailing spaces, falls to
            // default. A null caption matches no case and also reaches default rather than
            // throwing. Example: "Sales Ledger" selects the first case and yields "MS". Every
            // label is a FlagCaption constant, so two modules sharing the same caption text would
            // not compile; module captions must stay unique.
            switch (moduleCaption)
            {
                case FlagCaption.SalesModule:
                    moduleFlag = Flags.SalesModule;
                    break;

                case FlagCaption.CreditManagementModule:
                    moduleFlag = Flags.CreditManagementModule;
                    break;

                case FlagCaption.PurchaseModule:
                    moduleFlag = Flags.PurchaseModule;
                    break;

                case FlagCaption.CashbookModule:
                    moduleFlag = Flags.CashbookModule;
                    break;

                case FlagCaption.FixedAssetsModule:
                    moduleFlag = Flags.FixedAssetsModule;
                    break;

                case FlagCaption.CostingModule:
                    moduleFlag = Flags.CostingModule;
                    break;

                case FlagCaption.PayrollModule:
                    moduleFlag = Flags.PayrollModule;
                    break;

                case FlagCaption.EmailPayslipsModule:
                    moduleFlag = Flags.EmailPayslipsModule;
                    break;

                case FlagCaption.PensionExportsModule:
                    moduleFlag = Flags.PensionExportsModule;
                    break;

                case FlagCaption.PersonnelModule:
                    moduleFlag = Flags.PersonnelModule;
                    break;

                case FlagCaption.InvoicingSOPModule:
                    moduleFlag = Flags.InvoicingSOPModule;
                    break;

                case FlagCaption.SOPModule:
                    moduleFlag = Flags.SOPModule;
                    break;

                case FlagCaption.POPModule:
                    moduleFlag = Flags.POPModule;
                    break;

                case FlagCaption.StockModule:
                    moduleFlag = Flags.StockModule;
                    break;

                case FlagCaption.BOMModule:
                    moduleFlag = Flags.BOMModule;
                    break;

                case FlagCaption.SPMModule:
                    moduleFlag = Flags.SPMModule;
                    break;

                case FlagCaption.ServiceManagementModule:
                    moduleFlag = Flags.ServiceManagementModule;
                    break;

                case FlagCaption.ImportModule:
                    moduleFlag = Flags.ImportModule;
                    break;

                case FlagCaption.GatewayModule:
                    moduleFlag = Flags.GatewayModule;
                    break;

                case FlagCaption.SchedulerModule:
                    moduleFlag = Flags.SchedulerModule;
                    break;

                case FlagCaption.WebXchangeModule:
                    moduleFlag = Flags.WebXchangeModule;
                    break;

                case FlagCaption.ReporterModule:
                    moduleFlag = Flags.ReporterModule;
                    break;

                case FlagCaption.SEPAModule:
                    moduleFlag = Flags.SEPAModule;
                    break;

                case FlagCaption.ECVatModule:
                    moduleFlag = Flags.ECVatModule;
                    break;

                case FlagCaption.AdvDocManagementModule:
                    moduleFlag = Flags.AdvDocManagementModule;
                    break;

                case FlagCaption.DocManagementModule:
                    moduleFlag = Flags.DocManagementModule;
                    break;

                case FlagCaption.NominalModule:
                    moduleFlag = Flags.NominalModule;
                    break;

                case FlagCaption.SystemModule:
                    moduleFlag = Flags.SystemModule;
                    break;

                case FlagCaption.OpenPeriodsModule:
                    moduleFlag = Flags.OpenPeriodsModule;
                    break;

                case FlagCaption.AdvUIModule:
                    moduleFlag = Flags.AdvUIModule;
                    break;

                case FlagCaption.AdvReportingModule:
                    moduleFlag = Flags.AdvReportingModule;
                    break;

                case FlagCaption.VatOnlineModule:
                    moduleFlag = Flags.VatOnlineModule;
                    break;

                case FlagCaption.StocktakeModule:
                    moduleFlag = Flags.StocktakeModule;
                    break;

                case FlagCaption.LandedCostModule:
                    moduleFlag = Flags.LandedCostModule;
                    break;

                case FlagCaption.SalesRectifiedAllocationsModule:
                    moduleFlag = Flags.SalesRectifiedAllocationsModule;
                    break;

                case FlagCaption.PurchaseRectifiedAllocationsModule:
                    moduleFlag = Flags.PurchaseRectifiedAllocationsModule;
                    break;

                // Case order has no effect on the result because all labels are distinct; Edition
                // and StockRetroReport simply appear in a different order than in the constant
                // list.
                case FlagCaption.EditionModule:
                    moduleFlag = Flags.EditionModule;
                    break;

                case FlagCaption.StockRetroReportModule:
                    moduleFlag = Flags.StockRetroReportModule;
                    break;

                case FlagCaption.PurchaseDeallocationsModule:
                    moduleFlag = Flags.PurchaseDeallocationsModule;
                    break;

                case FlagCaption.SalesDeallocationsModule:
                    moduleFlag = Flags.SalesDeallocationsModule;
                    break;

                case FlagCaption.PDSModule:
                    moduleFlag = Flags.PDSModule;
                    break;

                case FlagCaption.DemoModule:
                    moduleFlag = Flags.DemoModule;
                    break;

                case FlagCaption.AdvMtdModule:
                    moduleFlag = Flags.AdvMtdModule;
                    break;
                // Reached for unknown captions, for null, and for every feature or
                // activation-property caption, since none of those has a case. Callers get
                // string.Empty rather than null, so they should test for an empty result.
                default:
                    moduleFlag = string.Empty;
                    break;
            }
            // Single exit point: the value is whichever code the matching case stored, or
            // string.Empty from default.
            return moduleFlag;
        }
    }

    /// <summary>
    /// Captions of all Activation flags used in the Activation Email/file.
    /// </summary>
    public struct FlagCaption
    {
        //Old Opera Flags
        //You can cross reference these with the A.E.T preset.
        public const string SalesModule = "Sales Ledger";
        /// <summary>
        /// Captions are the display text for each module and must match exactly what callers pass
        /// to GetModuleFlag. Changing one of these strings changes which input that switch
        /// recognises and what GetModuleCaption returns for the matching code.
        /// </summary>
        public const string CreditManagementModule = "Credit Management";
        public const string PurchaseModule = "Purchase Ledger";
        public const string CashbookModule = "Cashbook";
        public const string FixedAssetsModule = "Fixed Assets";
        public const string CostingModule = "Job Costing";
        public const string PayrollModule = "Payroll";
        public const string EmailPayslipsModule = "Email Payslips";
        public const string PensionExportsModule = "Pension Exports";
        public const string PersonnelModule = "Personnel";
        public const string InvoicingSOPModule = "Invoicing";
        public const string SOPModule = "Sales Order Processing";
        public const string POPModule = "Purchase Order Processing";
        public const string StockModule = "Stock Control";
        public const string BOMModule = "Bill of Materials";
        public const string SPMModule = "Sales Pipeline Management";
        public const string ServiceManagementModule = "Service Management";
        public const string SchedulerModule = "Scheduler";
        public const string WebXchangeModule = "Web Xchange";
        public const string ReporterModule = "Reporter";
        public const string SEPAModule = "SEPA";
        public const string ECVatModule = "Import Export";
        public const string AdvDocManagementModule = "Adv. Doc. Management";
        public const string NominalModule = "Nominal Ledger";
        public const string SystemModule = "System";
        public const string OpenPeriodsModule = "Open Period Accounting";
        public const string AdvUIModule = "Advanced UI";
        public const string AdvReportingModule = "Advanced Reporting";
        public const string VatOnlineModule = "Vat Online";
        public const string StocktakeModule = "Stocktake";
        public const string DocManagementModule = "Document Management";
        public const string LandedCostModule = "Landed Costs";
        public const string ImportModule = "Import";
        public const string GatewayModule = "Gateway";
        public const string SalesRectifiedAllocationsModule = "Sales Rectified Allocations";
        public const string PurchaseRectifiedAllocationsModule = "Purchase Rectified Allocations";
        public const string EditionModule = "Edition";
        public const string StockRetroReportModule = "Stock Retro Report";
        public const string PurchaseDeallocationsModule = "Purchase Deallocations";
        public const string SalesDeallocationsModule = "Sales Deallocations";
        public const string PDSModule = "Personal Data Search";
        public const string DemoModule = "Demonstration";
        public const string AdvMtdModule = "Advanced MTD";

        //Additional (Non-Opera) Flags
        public const string MultiCurrencyBankAccountsFeature = "Multi-Currency Bank Accounts";
        /// <summary>
        /// Feature captions are only produced by GetModuleCaption; no method here accepts them as
        /// input and maps them back.
        /// </summary>
        public const string MultiCurrencySalesFeature = "Multi-Currency Sales";
        public const string MultiCurrencyPurchaseFeature = "Multi-Currency Purchase";
        public const string PIRFeature = "P.I.R";
        public const string PIMEnterpriseFeature = "PIM Enterprise";
        public const string SalesHistoryFeature = "Sales History";
        public const string PurchaseHistoryFeature = "Purchase History";
        public const string AdvNominalFeature = "Advanced Nominal";
        public const string MultiWarehousesFeature = "Multi Warehouses";
        public const string P11DFeature = "P11D";
        public const string ProductFileFeature = "Product File";
        public const string CrystalFeature = "Crystal";
        public const string ToolkitFeature = "Toolkit";
        public const string AdvPOPFeature = "Advanced POP";
        public const string TraceabilityFeature = "Traceability";
        public const string BACSFeature = "BACS";
        public const string OrbitsFeature = "Orbits";

        //Additional Flags that only exist as Activation properties (not module/feature choices)
        public const string BespokeAllowed = "Bespoke Allowed";
        /// <summary>
        /// The caption list mirrors the code list in Flags by constant name. Each switch pairs a
        /// Flags member with the FlagCaption member of the same name, so a rename on one side must
        /// be followed on the other.
        /// </summary>
        public const string DataConnectorAllowed = "DataConnector Allowed";

        /// <summary>
        /// Map a module/unlock code reference from opera to one compatible with this module
        /// </summary>
        /// <param name="moduleCode">original module code</param>
        /// <returns></returns>
        public static string GetModuleCaption(string moduleCode)
        {
            // Lookup is exact and case-sensitive: "MS" returns "Sales Ledger" while "ms" returns
            // string.Empty. Unlike GetModuleFlag, this switch returns straight from each case. Its
            // labels are Flags constants, so all module, feature and property codes must be
            // distinct or it will not compile.
            switch (moduleCode)
            {
                case Flags.SalesModule:
                    return SalesModule;

                case Flags.CreditManagementModule:
                    return CreditManagementModule;

                case Flags.PurchaseModule:
                    return PurchaseModule;

                case Flags.CashbookModule:
                    return CashbookModule;

                case Flags.FixedAssetsModule:
                    return FixedAssetsModule;

                case Flags.CostingModule:
                    return CostingModule;

                case Flags.PayrollModule:
                    return PayrollModule;

                case Flags.EmailPayslipsModule:
                    return EmailPayslipsModule;

                case Flags.PensionExportsModule:
                    return PensionExportsModule;

                case Flags.PersonnelModule:
                    return PersonnelModule;

                case Flags.InvoicingSOPModule:
                    return InvoicingSOPModule;

                case Flags.SOPModule:
                    return SOPModule;

                case Flags.POPModule:
                    return POPModule;

                case Flags.StockModule:
                    return StockModule;

                case Flags.BOMModule:
                    return BOMModule;

                case Flags.SPMModule:
                    return SPMModule;

                case Flags.ServiceManagementModule:
                    return ServiceManagementModule;

                case Flags.SchedulerModule:
                    return SchedulerModule;

                case Flags.WebXchangeModule:
                    return WebXchangeModule;

                case Flags.ReporterModule:
                    return ReporterModule;

                case Flags.SEPAModule:
                    return SEPAModule;

                case Flags.ECVatModule:
                    return ECVatModule;

                case Flags.NominalModule:
                    return NominalModule;

                case Flags.SystemModule:
                    return SystemModule;

                case Flags.AdvDocManagementModule:
                    return AdvDocManagementModule;

                case Flags.OpenPeriodsModule:
                    return OpenPeriodsModule;

                case Flags.AdvUIModule:
                    return AdvUIModule;

                case Flags.AdvReportingModule:
                    return AdvReportingModule;

                case Flags.VatOnlineModule:
                    return VatOnlineModule;

                case Flags.StocktakeModule:
                    return StocktakeModule;

                case Flags.DocManagementModule:
                    return DocManagementModule;

                case Flags.ImportModule:
                    return ImportModule;

                case Flags.GatewayModule:
                    return GatewayModule;

                case Flags.LandedCostModule:
                    return LandedCostModule;

                case Flags.SalesRectifiedAllocationsModule:
                    return SalesRectifiedAllocationsModule;

                case Flags.PurchaseRectifiedAllocationsModule:
                    return PurchaseRectifiedAllocationsModule;

                case Flags.EditionModule:
                    return EditionModule;

                case Flags.StockRetroReportModule:
                    return StockRetroReportModule;

                case Flags.PurchaseDeallocationsModule:
                    return PurchaseDeallocationsModule;

                case Flags.SalesDeallocationsModule:
                    return SalesDeallocationsModule;

                case Flags.PDSModule:
                    return PDSModule;

                case Flags.DemoModule:
                    return DemoModule;

                //Additional Features

                case Flags.PIMEnterpriseFeature:
                    // Feature codes are handled only in this direction. An "F" code resolves to
                    // its caption here even though GetModuleFlag cannot turn that caption back
                    // into the code.
                    return PIMEnterpriseFeature;

                case Flags.PIRFeature:
                    return PIRFeature;

                case Flags.MultiCurrencyBankAccountsFeature:
                    return MultiCurrencyBankAccountsFeature;

                case Flags.MultiCurrencySalesFeature:
                    return MultiCurrencySalesFeature;

                case Flags.MultiCurrencyPurchaseFeature:
                    return MultiCurrencyPurchaseFeature;

                case Flags.SalesHistoryFeature:
                    return SalesHistoryFeature;

                case Flags.PurchaseHistoryFeature:
                    return PurchaseHistoryFeature;

                case Flags.AdvNominalFeature:
                    return AdvNominalFeature;

                case Flags.MultiWarehousesFeature:
                    return MultiWarehousesFeature;

                case Flags.P11DFeature:
                    return P11DFeature;

                case Flags.ProductFileFeature:
                    return ProductFileFeature;

                case Flags.CrystalFeature:
                    return CrystalFeature;

                case Flags.ToolkitFeature:
                    return ToolkitFeature;

                case Flags.AdvPOPFeature:
                    return AdvPOPFeature;

                case Flags.TraceabilityFeature:
                    return TraceabilityFeature;

                case Flags.BACSFeature:
                    return BACSFeature;

                case Flags.OrbitsFeature:
                    return OrbitsFeature;

                //Additional Flags that only exist as Activation properties (not module/feature choices)

                case Flags.BespokeAllowed:
                    // The two activation-property codes also resolve to captions, so a caller can
                    // display them alongside modules and features.
                    return BespokeAllowed;

                case Flags.DataConnectorAllowed:
                    return DataConnectorAllowed;

                // AdvMtdModule is a module code but sits after the property cases. Placement
                // within a switch does not affect matching, so its code still resolves to
                // "Advanced MTD" like any other module.
                case Flags.AdvMtdModule:
                    return AdvMtdModule;

                // Any unknown code, and null, yields string.Empty rather than null.
                default:
                    return string.Empty;
            }
        }
    }
}
