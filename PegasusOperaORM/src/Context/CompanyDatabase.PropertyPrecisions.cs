/*
 * Sets the SQL decimal precision and scale that Entity Framework 6 uses for chosen decimal
 * properties of the company entities, as one part of the CompanyDatabase context.
 * SetAllPropertyPrecisions takes the DbModelBuilder and, for each listed entity property, gets its
 * decimal configuration and calls HasPrecision(precision, scale). The settings take effect only if
 * the method runs while the model is being configured, before Entity Framework builds and caches
 * it. Decimal properties not listed keep Entity Framework's default mapping of precision 18 and
 * scale 2.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    public partial class CompanyDatabase : Core.CoreContext
    {
        /// <summary>
        /// Precision counts all digits and scale counts the digits after the point, so the integer
        /// digits allowed are precision minus scale. A value with more decimals than the scale
        /// cannot be stored exactly. Each call targets a distinct property, so the order of the
        /// calls does not matter, and the configuration object each call returns is not needed.
        /// </summary>
        private void SetAllPropertyPrecisions(DbModelBuilder modelBuilder)
        {
            // The property lambdas are checked by the compiler, so renaming an entity property
            // without updating this list fails the build. The bill-of-materials values use (24,
            // 6), which allows 18 integer digits and 6 decimals.
            modelBuilder.Entity<BOMWOrderLine>().Property(f => f.Value).HasPrecision(24, 6);
            modelBuilder.Entity<BOMWorkOrder>().Property(f => f.LabourValue).HasPrecision(24, 6);
            modelBuilder.Entity<BOMWorkOrder>().Property(f => f.MaterialValue).HasPrecision(24, 6);
            modelBuilder.Entity<BOMWorkOrder>().Property(f => f.TotalValue).HasPrecision(24, 6);
            // Exchange rates use (17, 6), which allows 11 integer digits and six decimals. A rate
            // of 1.234567 keeps all six places, where the default scale of 2 would store 1.23.
            modelBuilder.Entity<CashbookEcbPaymentDetail>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<CashbookNominalTransfer>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<CashbookTransactionsLine>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            // Costing costs use (18, 4), which allows 14 integer digits, so 12.3456 is stored as
            // given.
            modelBuilder.Entity<CostingBatchDetail>().Property(f => f.Cost).HasPrecision(18, 4);
            modelBuilder.Entity<CostingCostCodeRate>().Property(f => f.Cost).HasPrecision(18, 4);
            modelBuilder.Entity<CostingEstimateDetail>().Property(f => f.CostUnit).HasPrecision(18, 4);
            modelBuilder.Entity<CostingJobDetail>().Property(f => f.BudgetCost).HasPrecision(18, 4);
            modelBuilder.Entity<CostingJobDetail>().Property(f => f.CostUnit).HasPrecision(18, 4);
            modelBuilder.Entity<CostingJobDetail>().Property(f => f.RevBudgetCost).HasPrecision(18, 4);
            modelBuilder.Entity<CostingWorkInProgress>().Property(f => f.CostUnit).HasPrecision(18, 4);
            modelBuilder.Entity<CRMActivity>().Property(f => f.ForeignCurrencyRate).HasPrecision(17, 6);
            // CRM charges and costs use (16, 4), which allows 12 integer digits.
            modelBuilder.Entity<CRMActivityType>().Property(f => f.DefaultCharge).HasPrecision(16, 4);
            modelBuilder.Entity<CRMActivityType>().Property(f => f.DefaultCost).HasPrecision(16, 4);
            modelBuilder.Entity<CRMCompany>().Property(f => f.DefaultEmployeeCharge).HasPrecision(16, 4);
            modelBuilder.Entity<CRMCompany>().Property(f => f.DefaultEmployeeHourlyCost).HasPrecision(16, 4);
            modelBuilder.Entity<CRMContact>().Property(f => f.HourlyCharge).HasPrecision(16, 4);
            modelBuilder.Entity<CRMContact>().Property(f => f.HourlyCost).HasPrecision(16, 4);
            modelBuilder.Entity<EditionHeader>().Property(f => f.ForeignExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<EditionPurchaseOrder>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<EditionTransaction>().Property(f => f.ForeignRate).HasPrecision(17, 6);
            // Net mass and supplementary units here use (11, 3), so the largest value that can be
            // stored is 99999999.999.
            modelBuilder.Entity<EditionTransaction>().Property(f => f.NetMassPerUnit).HasPrecision(11, 3);
            modelBuilder.Entity<EditionTransaction>().Property(f => f.SuppUnits).HasPrecision(11, 3);
            modelBuilder.Entity<NominalAccount>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<NominalPreJournal>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<NominalPreJournal>().Property(f => f.ToExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<NominalPreJrlHeader>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<NominalTranDetail>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<NominalTransaction>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            // SSP week counts use (9, 3), so a fractional week count such as 2.571 keeps its three
            // decimals and can have up to six integer digits.
            modelBuilder.Entity<PayrollEmployee>().Property(f => f.NumberWeeksSspToDate).HasPrecision(9, 3);
            modelBuilder.Entity<PayrollEmployee>().Property(f => f.NumberWeeksSspToDateThisPeriod).HasPrecision(9, 3);
            modelBuilder.Entity<PayrollEmployee>().Property(f => f.SspAverageEarningsToDate).HasPrecision(16, 4);
            modelBuilder.Entity<PayrollEmployee>().Property(f => f.SspAverageEarningsToDateThisPeriod).HasPrecision(16, 4);
            modelBuilder.Entity<PayrollNominalTransfer>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            // Average weekly earnings on these detail rows use scale 5, one more than the (16, 4)
            // used for the SSP average earnings above, and allow 13 integer digits.
            modelBuilder.Entity<PayrollPaterAdoptEmpDetl>().Property(f => f.CalcAverageWeeklyEarnings).HasPrecision(18, 5);
            modelBuilder.Entity<PayrollPaterAdoptEmpDetl>().Property(f => f.OverriddenAvgeWeeklyEarnings).HasPrecision(18, 5);
            // (12, 4) stores a percentage such as 12.5000 and allows up to eight integer digits.
            modelBuilder.Entity<PayrollPaymentsDeductn>().Property(f => f.PercentageOnBase).HasPrecision(12, 4);
            modelBuilder.Entity<PayrollSmpEmpDetail>().Property(f => f.CalculationAverageWklyEarn).HasPrecision(18, 5);
            modelBuilder.Entity<PayrollSmpEmpDetail>().Property(f => f.OvrdAverageWklyEarn).HasPrecision(18, 5);
            modelBuilder.Entity<PayrollSspEmpDailyDetail>().Property(f => f.SspDailyRate).HasPrecision(12, 4);
            modelBuilder.Entity<PayrollSspEmpDailyDetail>().Property(f => f.WeeksPropPaid).HasPrecision(9, 3);
            // All seven qualifying-day fractions use (8, 3), which allows five integer digits, so
            // 0.5 is stored as 0.500.
            modelBuilder.Entity<PayrollSspSmpParameter>().Property(f => f.SspQualifyingDay1Fraction).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollSspSmpParameter>().Property(f => f.SspQualifyingDay2Fraction).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollSspSmpParameter>().Property(f => f.SspQualifyingDay3Fraction).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollSspSmpParameter>().Property(f => f.SspQualifyingDay4Fraction).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollSspSmpParameter>().Property(f => f.SspQualifyingDay5Fraction).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollSspSmpParameter>().Property(f => f.SspQualifyingDay6Fraction).HasPrecision(8, 3);
            modelBuilder.Entity<PayrollSspSmpParameter>().Property(f => f.SspQualifyingDay7Fraction).HasPrecision(8, 3);
            // The live and history payroll entities use the same (14, 4) for Rate, so both columns
            // hold the same range and scale.
            modelBuilder.Entity<PayrollTransaction>().Property(f => f.Rate).HasPrecision(14, 4);
            modelBuilder.Entity<PayrollTransactionHistory>().Property(f => f.Rate).HasPrecision(14, 4);
            modelBuilder.Entity<PersonnelAbsenceRecord>().Property(f => f.OvrSspAvgEarn).HasPrecision(16, 4);
            modelBuilder.Entity<PersonnelAbsenceRecord>().Property(f => f.SspAvgEarnings).HasPrecision(16, 4);
            modelBuilder.Entity<POPModelOrderHeader>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<POPPurchaseOrder>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<POPUncommittedDocument>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            // Analysis mass and supplementary units use (15, 3), which allows 12 integer digits
            // and four more than the (11, 3) used on edition and SOP lines.
            modelBuilder.Entity<PurchaseAnalysis>().Property(f => f.NetMassInKgs).HasPrecision(15, 3);
            modelBuilder.Entity<PurchaseAnalysis>().Property(f => f.SuppUnits).HasPrecision(15, 3);
            modelBuilder.Entity<PurchaseNominalTransfer>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<PurchasePirHeader>().Property(f => f.CurrExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<PurchasePirLinesDetail>().Property(f => f.CurrExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<PurchasePirLinesDetail>().Property(f => f.NetMassInKgs).HasPrecision(15, 3);
            modelBuilder.Entity<PurchasePirLinesDetail>().Property(f => f.SuppUnits).HasPrecision(15, 3);
            modelBuilder.Entity<PurchaseRectfdAllocTran>().Property(f => f.ForeignCurrencyRate).HasPrecision(17, 6);
            modelBuilder.Entity<PurchaseTransaction>().Property(f => f.ForeignExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<SalesAnalysis>().Property(f => f.NetMassInKgs).HasPrecision(15, 3);
            modelBuilder.Entity<SalesAnalysis>().Property(f => f.SuppUnits).HasPrecision(15, 3);
            modelBuilder.Entity<SalesNominalTransfer>().Property(f => f.ExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<SalesRectfdAllocTran>().Property(f => f.ForeignCurrencyRate).HasPrecision(17, 6);
            modelBuilder.Entity<SalesTransaction>().Property(f => f.ForeignExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<ZALTATOCompetitiveProduct>().Property(f => f.BuyPrice).HasPrecision(16, 4);
            // These two property names are used exactly as the entities declare them.
            modelBuilder.Entity<ZaltatoServiceContractItem>().Property(f => f.dmservitemForeignCurrencyRate).HasPrecision(17, 6);
            modelBuilder.Entity<ZaltatoServicePeriodLink>().Property(f => f.dmperitemForeignCurrencyRate).HasPrecision(17, 6);
            modelBuilder.Entity<SOPHeader>().Property(f => f.ForeignExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<SOPTransaction>().Property(f => f.ForeignRate).HasPrecision(17, 6);
            modelBuilder.Entity<SOPTransaction>().Property(f => f.NetMassPerUnit).HasPrecision(11, 3);
            modelBuilder.Entity<SOPTransaction>().Property(f => f.PurchaseForeignRate).HasPrecision(17, 6);
            modelBuilder.Entity<SOPTransaction>().Property(f => f.SuppUnits).HasPrecision(11, 3);
            // StockItem uses (11, 3) for net mass and supplementary units and (12, 3) for weight
            // and volume, so weight and volume allow nine integer digits instead of eight.
            modelBuilder.Entity<StockItem>().Property(f => f.NetMassQuantity).HasPrecision(11, 3);
            modelBuilder.Entity<StockItem>().Property(f => f.SuppUnits).HasPrecision(11, 3);
            modelBuilder.Entity<StockItem>().Property(f => f.UnitGrossWeight).HasPrecision(12, 3);
            modelBuilder.Entity<StockItem>().Property(f => f.UnitVolume).HasPrecision(12, 3);
            modelBuilder.Entity<StockItem>().Property(f => f.UnitWeight).HasPrecision(12, 3);
            // Selling value uses (13, 3), which allows ten integer digits and three decimals.
            modelBuilder.Entity<StockTransaction>().Property(f => f.SellingValue).HasPrecision(13, 3);
            // The six ledger rates here share the (17, 6) used by the transaction exchange rates,
            // so a rate from this table fits those columns without rounding.
            modelBuilder.Entity<SystemExchangeRate>().Property(f => f.EmuNominalLedgerExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<SystemExchangeRate>().Property(f => f.EmuPurchaseLedgerExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<SystemExchangeRate>().Property(f => f.EmuSalesLedgerExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<SystemExchangeRate>().Property(f => f.NominalLedgerExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<SystemExchangeRate>().Property(f => f.PurchaseLedgerExchangeRate).HasPrecision(17, 6);
            modelBuilder.Entity<SystemExchangeRate>().Property(f => f.SalesLedgerExchangeRate).HasPrecision(17, 6);
            // VAT transaction mass and units match the (15, 3) used by the sales and purchase
            // analysis rows, not the (11, 3) used by stock items.
            modelBuilder.Entity<SystemVatTransaction>().Property(f => f.NetMassInKgs).HasPrecision(15, 3);
            modelBuilder.Entity<SystemVatTransaction>().Property(f => f.SuppUnits).HasPrecision(15, 3);
        }
    }
}
