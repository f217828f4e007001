/*
 * An Entity Framework Core context for the system database. It exposes one DbSet per system,
 * payroll, report and notification table. OnConfiguring connects it to SQL Server only when the
 * helper returns a connection string, and adds the shared interceptors and the Projectables
 * extension. OnModelCreating subscribes a diagnostic listener, runs the model hooks, gives every
 * entity a filter that keeps rows with RecordStatus 1, and maps two SQL scalar functions. Because
 * EF Core caches the built model, the model-building steps normally run once rather than for each
 * new context instance.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.SystemData.Models;
using EntityFrameworkCore.Projectables.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Reflection;

namespace ZalreZa.OData.SystemData.Context
{
    /// <summary>
    /// The context is built with no injected options, so its database settings come from
    /// OnConfiguring and its mappings from OnModelCreating.
    /// </summary>
    public class SystemContext : DbContext
    {
        #region " System "

        /// <summary>
        /// The parameterless constructor leaves all provider and interceptor setup to
        /// OnConfiguring.
        /// </summary>
        public SystemContext() : base()
        { }

        // One instance of each interceptor is shared by all contexts, so EF can reuse its internal service provider.
        private static readonly EFInterceptor SharedEFInterceptor = new EFInterceptor();
        private static readonly EFSystemMinimalInterceptor SharedEFSystemMinimalInterceptor = new EFSystemMinimalInterceptor();

        /// <summary>
        /// Each entity type exposed here also has a matching RecordStatus filter in
        /// AddGlobalQueryFilters. A new DbSet without that line would return rows of every status
        /// while the others do not.
        /// </summary>
        public DbSet<LatestAttachmentOrderRatesAndBand> LatestAttachmentOrderRatesAndBands { get; set; }
        public DbSet<SystemReportEmailFieldAdd> SystemReportEmailFieldsAdd { get; set; }
        public DbSet<SystemReportEmailGroupAdd> SystemReportEmailGroupsAdd { get; set; }
        public DbSet<SystemReportEmailDetailAdd> SystemReportEmailDetailsAdd { get; set; }
        public DbSet<ReportLayoutUpdate> ReportLayoutUpdates { get; set; }
        public DbSet<PWXServiceUpdate> PWXServiceUpdates { get; set; }
        public DbSet<Addslook> Addslooks { get; set; }
        public DbSet<SystemBacsBank> SystemBacsBanks { get; set; }
        public DbSet<SystemBacsFormat> SystemBacsFormats { get; set; }
        public DbSet<SystemBacsStyle> SystemBacsStyles { get; set; }
        public DbSet<Country> Countries { get; set; }
        public DbSet<MiscellaneousStatutorySetting> MiscellaneousStatutorySettings { get; set; }
        public DbSet<PayrollNationalInsuranceAgeBand> PayrollNationalInsuranceAgeBands { get; set; }
        public DbSet<PayrollNationalInsuranceRateBand> PayrollNationalInsuranceRatesAndBands { get; set; }
        public DbSet<PayrollNationalMinimumAndLivingWageBand> PayrollNationalMinimumAndLivingWageBands { get; set; }
        public DbSet<PayrollAuoEnrolmentSettingsFromYear> PayrollAutoEnrolmentSettings { get; set; }
        public DbSet<PayrollPAYERate> PayrollPAYERates { get; set; }
        public DbSet<PayrollWelshPAYERate> PayrollWelshPAYERates { get; set; }
        public DbSet<PayrollScottishPAYERate> PayrollScottishPAYERates { get; set; }
        public DbSet<PayrollStatePensionAgeBand> PayrollStatePensionAgeBands { get; set; }
        public DbSet<PayrollStatutoryPaymentSetting> PayrollStatutoryPaymentSettings { get; set; }
        public DbSet<PayrollSSPRateBand> PayrollSSPRatesAndBands { get; set; }
        public DbSet<CRMHistoryField> CRMHistoryFields { get; set; }
        public DbSet<SystemLastVersnPerUser> SystemLastVersnPerUsers { get; set; }
        public DbSet<SystemNextId> SystemNextIds { get; set; }
        public DbSet<Search> Searchs { get; set; }
        public DbSet<SystemPayrollAoRate> SystemPayrollAoRates { get; set; }
        public DbSet<SystemCompanyControl> SystemCompanyControls { get; set; }
        public DbSet<SystemReportEmailField> SystemReportEmailFields { get; set; }
        public DbSet<SystemReportEmailGroup> SystemReportEmailGroups { get; set; }
        public DbSet<SystemReportEmailDetail> SystemReportEmailDetails { get; set; }
        public DbSet<Seqerr> Seqerrs { get; set; }
        public DbSet<SystemUserFavourite> SystemUserFavourites { get; set; }
        public DbSet<SystemPersistenceInfo> SystemPersistenceInfos { get; set; }
        public DbSet<SystemNotificationGroup> SystemNotificationGroups { get; set; }
        public DbSet<SystemUserLock> SystemUserLocks { get; set; }
        public DbSet<SystemNotificationDetail> SystemNotificationDetails { get; set; }
        public DbSet<SystemNavGroup> SystemNavGroups { get; set; }
        public DbSet<SystemNotification> SystemNotifications { get; set; }
        public DbSet<SystemPeopleTable> SystemPeopleTables { get; set; }
        public DbSet<SystemPwxPssNotification> SystemPwxPssNotifications { get; set; }
        public DbSet<SystemReportManager> SystemReportManagers { get; set; }
        public DbSet<SystemReportPrinterTable> SystemReportPrinterTables { get; set; }
        public DbSet<SystemCompanyService> SystemCompanyServices { get; set; }
        public DbSet<SystemPreference> SystemPreferences { get; set; }
        public DbSet<SystemUserRoleMap> SystemUserRoleMaps { get; set; }
        public DbSet<SystemUserControl> SystemUserControls { get; set; }
        public DbSet<SystemNotificationUser> SystemNotificationUsers { get; set; }

        /// <summary>
        /// The helpers run in a fixed order: listener, keys, joins, role security, then filters.
        /// Key and join setup therefore comes before any filter that might depend on it. As the
        /// model is cached, changes made here apply only after the model is rebuilt.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // The subscription happens while the model is built, not in the constructor. A context
            // whose model comes from the cache does not subscribe again.
            AddCommandListener();
            // AddKeyFields, AddTableJoins and AddRoleSecurity have empty bodies, so these three
            // calls currently leave the model unchanged.
            AddKeyFields(modelBuilder);
            AddTableJoins(modelBuilder);
            AddRoleSecurity(modelBuilder);
            // Filters are registered after the other hooks, so every entity the model knows about
            // by then can receive one.
            AddGlobalQueryFilters(modelBuilder);

            // Add Functions
            modelBuilder.HasDbFunction(typeof(OperaServiceHelper).GetRuntimeMethod(nameof(OperaServiceHelper.PgfnFormatVal), new[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) })).HasName("pgfnFormatVal");
            // Each helper method is found by its exact parameter list (decimal, string, decimal,
            // decimal). Changing those types on the helper makes the lookup fail. LINQ calls to
            // these methods are translated into calls to the SQL functions pgfnFormatVal and
            // pgfnFormatQty rather than run in .NET.
            modelBuilder.HasDbFunction(typeof(OperaServiceHelper).GetRuntimeMethod(nameof(OperaServiceHelper.PgfnFormatQty), new[] { typeof(decimal), typeof(string), typeof(decimal), typeof(decimal) })).HasName("pgfnFormatQty");
        }

        /// <summary>
        /// If GetSystemConnectionString returns null, nothing is configured: no provider, no
        /// interceptors and no tracking setting. A context created that way cannot reach a
        /// database.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            var connectionString = OperaServiceHelper.GetSystemConnectionString();

            if (connectionString is not null)
            {
                // Query results are not tracked, so changes to them are not saved unless the
                // entities are attached or updated explicitly. Identity resolution still makes
                // rows with the same key in one result share a single instance.
                optionsBuilder.UseQueryTrackingBehavior(QueryTrackingBehavior.NoTrackingWithIdentityResolution);

                // The connection string is read afresh each time a context is configured, since it
                // is fetched at the start of this method.
                optionsBuilder.UseSqlServer(connectionString);

                // The same two static interceptor instances are passed to every context, as the
                // comment on the fields explains, so the options stay identical across instances.
                optionsBuilder.AddInterceptors(new List<IInterceptor>
            {
                SharedEFInterceptor,
                SharedEFSystemMinimalInterceptor
            });

                // This registers the Projectables extension, which lets members marked as
                // projectable be used inside queries, in its Full compatibility mode.
                optionsBuilder.UseProjectables(projectableOptions =>
                {
                    projectableOptions.CompatibilityMode(CompatibilityMode.Full);
                });

                // The base call is made only when a connection string exists, so on the null path
                // the base implementation is skipped as well.
                base.OnConfiguring(optionsBuilder);
            }
        }

        #region " Helpers "

        /// <summary>
        /// Use this to capture the Diagnostic logs that EF logs
        /// </summary>
        protected void AddCommandListener()
        {
            // The DiagnosticSource is taken from the context's own service provider and cast to
            // DiagnosticListener. SubscribeWithAdapter then routes the listener's named events to
            // matching methods on SystemContextCommandListener.
            var diagnosticService = this.GetService<DiagnosticSource>();
            (diagnosticService as DiagnosticListener).SubscribeWithAdapter(new SystemContextCommandListener());
        }

        /// <summary>
        /// This is an empty hook called from OnModelCreating. Role-based rules added here would run
        /// before the global query filters.
        /// </summary>
        protected void AddRoleSecurity(ModelBuilder modelBuilder)
        {
        }

        /// <summary>
        /// This is an empty hook, called first among the model hooks. Key configuration added here
        /// is in place before joins and filters are set.
        /// </summary>
        protected void AddKeyFields(ModelBuilder modelBuilder)
        {
        }

        /// <summary>
        /// Add Global EF Query Filters to Entities, so by default you will never get LOG records etc.
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected void AddGlobalQueryFilters(ModelBuilder modelBuilder)
        {
            // Each filter casts RecordStatus to int and keeps only rows equal to 1. For example, a
            // Country row with RecordStatus 2 is left out of every query and every Include of that
            // entity. It can be read only through IgnoreQueryFilters.
            modelBuilder.Entity<LatestAttachmentOrderRatesAndBand>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemReportEmailFieldAdd>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemReportEmailGroupAdd>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemReportEmailDetailAdd>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<ReportLayoutUpdate>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PWXServiceUpdate>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<Addslook>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemBacsBank>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemBacsFormat>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemBacsStyle>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<Country>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<MiscellaneousStatutorySetting>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PayrollNationalInsuranceAgeBand>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PayrollNationalInsuranceRateBand>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PayrollNationalMinimumAndLivingWageBand>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            // The entity type name here matches the DbSet declaration exactly, and the filter must
            // use the same type for it to apply to that set.
            modelBuilder.Entity<PayrollAuoEnrolmentSettingsFromYear>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PayrollPAYERate>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PayrollWelshPAYERate>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PayrollScottishPAYERate>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PayrollStatePensionAgeBand>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PayrollStatutoryPaymentSetting>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<PayrollSSPRateBand>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<CRMHistoryField>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemLastVersnPerUser>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemNextId>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<Search>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemPayrollAoRate>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemCompanyControl>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemReportEmailField>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemReportEmailGroup>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemReportEmailDetail>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<Seqerr>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemUserFavourite>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemPersistenceInfo>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemNotificationGroup>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemUserLock>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemNotificationDetail>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemNavGroup>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemNotification>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemPeopleTable>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemPwxPssNotification>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemReportManager>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemReportPrinterTable>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemCompanyService>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemPreference>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemUserRoleMap>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            modelBuilder.Entity<SystemUserControl>().HasQueryFilter(i => (int)i.RecordStatus == 1);
            // This is the last entity in the DbSet list, so all declared sets now have the
            // RecordStatus filter. The filters are set one by one, not by looping over the model,
            // so each new entity needs its own line.
            modelBuilder.Entity<SystemNotificationUser>().HasQueryFilter(i => (int)i.RecordStatus == 1);
        }

        /// <summary>
        /// This is an empty hook run between key setup and role security. Relationships configured
        /// here would be part of the model before the filters are added.
        /// </summary>
        protected void AddTableJoins(ModelBuilder modelBuilder) { }

        #endregion

        #endregion
    }
}
