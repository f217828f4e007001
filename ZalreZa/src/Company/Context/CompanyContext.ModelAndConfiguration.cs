/*
 * Configures the Entity Framework Core context for one company's data. OnConfiguring picks the SQL
 * Server connection from the context's system and company ids, then sets no-tracking queries, the
 * two shared interceptors and Projectables support. OnModelCreating builds the model through a
 * fixed series of helper steps, each receiving the same ModelBuilder. It also maps two formatting
 * helpers to SQL scalar functions so that LINQ queries can call them.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using EntityFrameworkCore.Projectables.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Reflection;

namespace ZalreZa.OData.Company.Context
{
    public partial class CompanyContext : DbContext
    {
        // One instance of each interceptor is shared by all contexts, so EF can reuse its internal service provider.
        private static readonly EFInterceptor SharedEFInterceptor = new EFInterceptor();
        private static readonly EFCompanyMinimalInterceptor SharedEFCompanyMinimalInterceptor = new EFCompanyMinimalInterceptor();

        /// <summary>
        /// Each DbSet exposes one mapped entity type for querying through this context.
        /// </summary>
        public DbSet<PayrollView> PayrollViews { get; set; }
        public DbSet<SystemCompanyControl> SystemCompanyControls { get; set; }
        public DbSet<SystemContact> SystemContacts { get; set; }
        public DbSet<SystemPostingLockTable> SystemPostingLockTables { get; set; }
        public DbSet<SystemNote> SystemNotes { get; set; }
        public DbSet<SystemSpoolControl> SystemSpoolControls { get; set; }
        public DbSet<SalesCorrespHistory> SalesCorrespHistories { get; set; }
        public DbSet<SalesReverseChargeHistory> SalesReverseChargeHistories { get; set; }
        public DbSet<SystemVatRate> SystemVatRates { get; set; }
        public DbSet<SystemVatSubmission> SystemVatSubmissions { get; set; }
        public DbSet<SystemVatTransaction> SystemVatTransactions { get; set; }
        public DbSet<SystemPwxAuditTable> SystemPwxAuditTables { get; set; }
        public DbSet<SystemPwxBatchHeader> SystemPwxBatchHeaders { get; set; }
        public DbSet<SystemPwxChangeRequest> SystemPwxChangeRequests { get; set; }
        public DbSet<SystemPwxChangedField> SystemPwxChangedFields { get; set; }
        public DbSet<PegasusWebXchangePwxOrderDetail> PegasusWebXchangePwxOrderDetails { get; set; }
        public DbSet<PegasusWebXchangePwxOrderHeader> PegasusWebXchangePwxOrderHeaders { get; set; }
        public DbSet<SystemPwxChangedTable> SystemPwxChangedTables { get; set; }
        public DbSet<PegasusWebXchangeTimesheetEmployeeDetail> PegasusWebXchangeTimesheetEmployeeDetails { get; set; }
        public DbSet<PegasusWebXchangeTimesheetPaymentDeduction> PegasusWebXchangeTimesheetPaymentDeductions { get; set; }
        public DbSet<PegasusWebXchangeTimesheetSectionDetail> PegasusWebXchangeTimesheetSectionDetails { get; set; }
        public DbSet<PegasusWebXchangeTaskMapping> PegasusWebXchangeTaskMappings { get; set; }
        public DbSet<SystemExchangeRate> SystemExchangeRates { get; set; }
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            // Subscribes a CompanyContextCommandListener to the context's diagnostic events while
            // the model is being built.
            this.AddCommandListener();
            this.AddKeyFields(modelBuilder);
            this.AddTableJoins(modelBuilder);
            this.AddRoleSecurity(modelBuilder);
            this.AddGlobalQueryFilters(modelBuilder);
            // Maps the helper method to the SQL function pgfnFormatVal, so a call inside a LINQ
            // query becomes a function call in the generated SQL. The type array selects the
            // overload taking decimal, string, decimal and decimal, and such an overload must
            // exist for the lookup to succeed.
            modelBuilder.HasDbFunction(typeof(OperaServiceHelper).GetRuntimeMethod(nameof(OperaServiceHelper.PgfnFormatVal), new[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) })).HasName("pgfnFormatVal");
            // Uses the same kind of mapping for pgfnFormatQty, with the same parameter signature.
            modelBuilder.HasDbFunction(typeof(OperaServiceHelper).GetRuntimeMethod(nameof(OperaServiceHelper.PgfnFormatQty), new[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) })).HasName("pgfnFormatQty");
        }
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The connection string depends on both the system id and the company id, so contexts
            // for different companies reach different databases.
            var sConnectionString = OperaServiceHelper.GetCompanyConnectionString(_SystemId, _CompanyId);
            
            // When no connection string is found, every setting below is skipped, leaving the
            // options builder unchanged.
            if (sConnectionString != null)
            {
                // Queries return untracked entities, but rows with the same key within one query
                // still resolve to a single instance.
                optionsBuilder.UseQueryTrackingBehavior(QueryTrackingBehavior.NoTrackingWithIdentityResolution);
                optionsBuilder.UseSqlServer(sConnectionString);
                optionsBuilder.AddInterceptors(
                    new List<Microsoft.EntityFrameworkCore.Diagnostics.IInterceptor>
                    {
                SharedEFInterceptor,
                SharedEFCompanyMinimalInterceptor
                    });
                // Projectables with compatibility mode Full.
                optionsBuilder.UseProjectables(projectableOptions => projectableOptions.CompatibilityMode(EntityFrameworkCore.Projectables.Infrastructure.CompatibilityMode.Full));

                base.OnConfiguring(optionsBuilder);
            }
        }
        #region OnModelCreating Sub-Functions
        protected void AddCommandListener()
        {
            // Gets the DiagnosticSource from the context's internal services and treats it as a
            // DiagnosticListener, so SubscribeWithAdapter can route its events to the listener's
            // methods.
            var diagnosticsManager = this.GetService<DiagnosticSource>();
            (diagnosticsManager as DiagnosticListener).SubscribeWithAdapter(new CompanyContextCommandListener());
        }

        protected void AddRoleSecurity(ModelBuilder modelBuilder)
        {
        }
        #endregion
    }
}
