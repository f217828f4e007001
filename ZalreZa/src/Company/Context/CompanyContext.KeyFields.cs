/*
 * Declares composite primary keys for eighteen entity types through the EF Core fluent API. Each
 * row is identified only by the full combination of two or three properties, which EF Core uses
 * for tracking and lookups.
 */
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore;
using System;

namespace ZalreZa.OData.Company.Context
{
    public partial class CompanyContext : DbContext
    {
        /// <summary>
        /// Takes effect only while the model is being built. The property order in each anonymous
        /// type sets the key's column order.
        /// </summary>
        protected void AddKeyFields(ModelBuilder modelBuilder)
        {
            // The same batch number may recur under different stock references.
            modelBuilder.Entity<StockBatchNumber>().HasKey(i => new { i.StockReference, i.BatchNumber });
            modelBuilder.Entity<StockGRNLine>().HasKey(i => new { i.GrnReference, i.LineNumber });
            modelBuilder.Entity<StockPriceList>().HasKey(i => new { i.PriceListCode, i.CurrencyCode });
            modelBuilder.Entity<StockGRNLinesMatched>().HasKey(i => new { i.GrnReference, i.DeliveryLineNumber });
            modelBuilder.Entity<StockRTVLine>().HasKey(i => new { i.RtvReference, i.LineNumber });
            modelBuilder.Entity<StockSerialNumber>().HasKey(i => new { i.StockReference, i.SerialNumberValue });
            modelBuilder.Entity<StockPerWarehouse>().HasKey(i => new { i.StockReference, i.WarehouseReference });
            modelBuilder.Entity<CostingCostCodeRate>().HasKey(i => new { i.CostCode, i.CostRate });
            modelBuilder.Entity<CostingJobHeader>().HasKey(i => new { i.JobNumber, i.Phase });
            modelBuilder.Entity<CostingEstimateHeader>().HasKey(i => new { i.EstimateNumber, i.Phase });
            modelBuilder.Entity<NominalAccount>().HasKey(i => new { i.NominalAccountCode, i.CostCentreCode });
            modelBuilder.Entity<NominalBank>().HasKey(i => new { i.BankAccountCode, i.CostCentreCode });
            modelBuilder.Entity<NominalReportKey>().HasKey(i => new { i.Key, i.Code });
            modelBuilder.Entity<NominalSubType>().HasKey(i => new { i.SubtypeCode, i.TypeCode });
            // Keyed by tax year, so one employee has at most one archive row per year.
            modelBuilder.Entity<PayrollEeMainArchive>().HasKey(i => new { i.EmployeeReference, i.TaxYearOfArchive });
            modelBuilder.Entity<PayrollGroupArchive>().HasKey(i => new { i.PayrollGroupCode, i.TaxYearOfArchive });
            modelBuilder.Entity<PayrollPayPenSchPaymt>().HasKey(i => new { i.PensionSchemeCode, i.PaymentProfCode });
            // Three-part key: a code is unique only together with its country type and transaction
            // type codes.
            modelBuilder.Entity<SystemVatRate>().HasKey(i => new { i.Code, i.CountryTypeCode, i.TransactionTypeCode });
        }
    }
}
