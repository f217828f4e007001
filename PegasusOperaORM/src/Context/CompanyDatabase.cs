using System;
using System.Linq;
using System.Data.Entity;  // for DbContext, Database and DbSet
using System.Data.Entity.Infrastructure.Interception;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    public partial class CompanyDatabase : CoreContext
    {
#if false // repeats of these DbSets in the built CompanyDatabase.DbSets_*.cs pieces
        public virtual DbSet<StockParameter> StockParameters { get; set; }
        public virtual DbSet<FixedAssetsOption> FixedAssetsOptions { get; set; }
        public virtual DbSet<PurchaseOption> PurchaseOptions { get; set; }
        public virtual DbSet<SalesOption> SalesOptions { get; set; }
        public virtual DbSet<PayrollOption> PayrollOptions { get; set; }
#endif

        /// <summary>
        /// These links stay null until the matching OpenDatabaseFor method runs. When the nominal
        /// company is the current one, a link refers to this instance.
        /// </summary>
        public CompanyDatabase SalesToNominalCompany { get; set; }
        public CompanyDatabase PurchaseToNominalCompany { get; set; }
        public CompanyDatabase PayrollToNominalCompany { get; set; }
        public CompanyDatabase StockToNominalCompany { get; set; }
        public CompanyDatabase FixedAssetsToNominalCompany { get; set; }

        public CompanyDatabase(ICoreObjects coreServiceObject) : base(coreServiceObject)
        {
        }

        public int SystemId { get; private set; }
        public String CompanyId { get; private set; }

        /// <summary>
        /// Opens this company from its system and company code. For example, system 5 and company
        /// "A" give the connection name "C05A". PadLeft only widens to two digits and never cuts,
        /// so system 123 gives "C123A".
        /// </summary>
        public bool OpenDatabase(int systemId, string companyId)
        {
            // Get connection String             
            string connectionString = "C" + systemId.ToString().PadLeft(2, '0') + companyId;
            bool opened = SetConnectionString(connectionString);

            // SystemId and CompanyId change only when the open succeeds, so a failed call leaves
            // the earlier company identity in place.
            if (opened)
            {
                SystemId = systemId;
                CompanyId = companyId;
            }

            return opened;
        }

        public bool OpenDatabaseWithConnectionString(int systemId, string companyId, string connectionString)
        {
            // Open the Database via supplied ConnectionString
            SystemId = systemId;
            // The ids are recorded before the open is tried, so they hold the given values even
            // when the open returns false.
            CompanyId = companyId;
            // The empty second argument is passed through unchanged to the base open.
            return base.OpenDatabaseConnection(connectionString, "");
        }

        /// <summary>
        /// Sets SalesToNominalCompany to the company that holds the nominal ledger for sales. The
        /// link code comes from the first SalesOptions row. With no row, the current company is
        /// assumed. CompanyId must already be set by an open call, or the same-company test
        /// compares against null.
        /// </summary>
        public bool OpenDatabaseForSalesToNominalCompany(String connectionString = "")
        {
            bool dbOpen = false;
            string salesToNominalCompanyCode = CompanyId;

            // check Sales Option Table for Nominal Company Code
            SalesOption salesOption = SalesOptions.FirstOrDefault();
            // Only the first row is read. A null link code is kept as it is and is then passed to
            // OpenDatabase as the company code.
            if (salesOption != null)
            {
                salesToNominalCompanyCode = salesOption.SalesNominalLink;
            }
            // This new context is kept only when the nominal company differs. Otherwise the
            // property ends up pointing at this same instance, so disposing it disposes the
            // current company as well.
            SalesToNominalCompany = new CompanyDatabase(CoreServiceObject);

            // With no connection string, the company is matched by code. With a connection string,
            // it is matched by the full connection text.
            if (string.IsNullOrEmpty(connectionString))
            {
                // same company ?
                if (CompanyId == salesToNominalCompanyCode)
                {
                    // The code comparison is ordinal and case-sensitive, so "a" and "A" are
                    // treated as different companies and a second database is opened.
                    SalesToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = SalesToNominalCompany.OpenDatabase(SystemId, salesToNominalCompanyCode);
            }
            else
            {
                // Only letter case is ignored. The same database written with different spacing or
                // key order is not recognised and gets its own connection.
                if (connectionString.ToLower() == Database.Connection.ConnectionString.ToLower())
                {
                    SalesToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = SalesToNominalCompany.OpenDatabaseWithConnectionString(SystemId, salesToNominalCompanyCode, connectionString);
            }
            return dbOpen;
        }

        /// <summary>
        /// Same rules as the sales method, with the link taken from PurchNominalLink in the first
        /// PurchaseOptions row.
        /// </summary>
        public bool OpenDatabaseForPurchaseToNominalCompany(String connectionString = "")
        {
            bool dbOpen = false;
            String purchaseToNominalCompanyCode = CompanyId;

            // check Purchase Option Table for Nominal Company Code
            PurchaseOption purchaseOption = PurchaseOptions.FirstOrDefault();
            if (purchaseOption != null)
            {
                purchaseToNominalCompanyCode = purchaseOption.PurchNominalLink;
            }

            PurchaseToNominalCompany = new CompanyDatabase(CoreServiceObject);

            if (string.IsNullOrEmpty(connectionString))
            {
                // same company ?
                if (CompanyId == purchaseToNominalCompanyCode)
                {
                    PurchaseToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = PurchaseToNominalCompany.OpenDatabase(SystemId, purchaseToNominalCompanyCode);
            }
            else
            {
                if (connectionString.ToLower() == Database.Connection.ConnectionString.ToLower())
                {
                    PurchaseToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = PurchaseToNominalCompany.OpenDatabaseWithConnectionString(SystemId, purchaseToNominalCompanyCode, connectionString);
            }

            return dbOpen;
        }

        /// <summary>
        /// Same rules as the sales method, with the link taken from NominalLedgerCompanyCode in the
        /// first PayrollOptions row.
        /// </summary>
        public bool OpenDatabaseForPayrollToNominalCompany(String connectionString = "")
        {
            bool dbOpen = false;
            String payrollToNominalCompanyCode = CompanyId;

            // check Payroll Option Table for Nominal Company Code
            PayrollOption payrollOption = PayrollOptions.FirstOrDefault();
            if (payrollOption != null)
            {
                payrollToNominalCompanyCode = payrollOption.NominalLedgerCompanyCode;
            }

            PayrollToNominalCompany = new CompanyDatabase(CoreServiceObject);

            if (string.IsNullOrEmpty(connectionString))
            {
                // same company ?
                if (CompanyId == payrollToNominalCompanyCode)
                {
                    PayrollToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = PayrollToNominalCompany.OpenDatabase(SystemId, payrollToNominalCompanyCode);
            }
            else
            {
                if (connectionString.ToLower() == Database.Connection.ConnectionString.ToLower())
                {
                    PayrollToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = PayrollToNominalCompany.OpenDatabaseWithConnectionString(SystemId, payrollToNominalCompanyCode, connectionString);
            }

            return dbOpen;
        }

        /// <summary>
        /// Same rules as the sales method, with the link taken from StockNominalLink in the first
        /// StockParameters row.
        /// </summary>
        public bool OpenDatabaseForStockToNominalCompany(String connectionString = "")
        {
            bool dbOpen = false;
            String stockToNominalCompanyCode = CompanyId;

            // check Stock Option Table for Nominal Company Code
            StockParameter stockOption = StockParameters.FirstOrDefault();
            if (stockOption != null)
            {
                stockToNominalCompanyCode = stockOption.StockNominalLink;
            }

            StockToNominalCompany = new CompanyDatabase(CoreServiceObject);

            if (string.IsNullOrEmpty(connectionString))
            {
                // same company ?
                if (CompanyId == stockToNominalCompanyCode)
                {
                    StockToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = StockToNominalCompany.OpenDatabase(SystemId, stockToNominalCompanyCode);
            }
            else
            {
                if (connectionString.ToLower() == Database.Connection.ConnectionString.ToLower())
                {
                    StockToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = StockToNominalCompany.OpenDatabaseWithConnectionString(SystemId, stockToNominalCompanyCode, connectionString);
            }
            return dbOpen;
        }

        /// <summary>
        /// Same rules as the sales method, with the link taken from NominalCompanyId in the first
        /// FixedAssetsOptions row.
        /// </summary>
        public bool OpenDatabaseForFixedAssetsToNominalCompany(String connectionString = "")
        {
            bool dbOpen = false;
            String fixedAssetsToNominalCompanyCode = CompanyId;

            // check Fixed Assets Option Table for Nominal Company Code
            FixedAssetsOption fixedAssetsOption = FixedAssetsOptions.FirstOrDefault();
            if (fixedAssetsOption != null)
            {
                fixedAssetsToNominalCompanyCode = fixedAssetsOption.NominalCompanyId;
            }

            FixedAssetsToNominalCompany = new CompanyDatabase(CoreServiceObject);

            if (string.IsNullOrEmpty(connectionString))
            {
                // same company ?
                if (CompanyId == fixedAssetsToNominalCompanyCode)
                {
                    FixedAssetsToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = FixedAssetsToNominalCompany.OpenDatabase(SystemId, fixedAssetsToNominalCompanyCode);
            }
            else
            {
                if (connectionString.ToLower() == Database.Connection.ConnectionString.ToLower())
                {
                    FixedAssetsToNominalCompany = this;
                    dbOpen = true;
                }
                else
                    dbOpen = FixedAssetsToNominalCompany.OpenDatabaseWithConnectionString(SystemId, fixedAssetsToNominalCompanyCode, connectionString);
            }
            return dbOpen;
        }

        /// <summary>
        /// Register The Interceptor Once Only
        /// </summary>
        private static bool IsInterceptorRegistered { get; set; } = false;

        /// <summary>
        /// Sets Decimal Precision
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            //  Corrects decimal property precision
            SetAllPropertyPrecisions(modelBuilder);

            // Set Relationships
            SetAllRelationships(modelBuilder);

            // Ensure that The Command Text Interceptor is Applied Only Once
            if (!IsInterceptorRegistered)
            {
                // DbInterception is global to the application domain, so the interceptor sees
                // commands from every context. Adding it again would make it run twice for each
                // command, which is why the static flag guards it.
                DbInterception.Add(new CompanyDatabaseCommandInterceptor());

                // The flag is static, so the interceptor is added once per application domain, not
                // once per instance.
                IsInterceptorRegistered = true;
            }

            // call the base class function
            base.OnModelCreating(modelBuilder);
        }

    }
}
