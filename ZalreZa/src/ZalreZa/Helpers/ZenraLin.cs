/*
 * Hands out Entity Framework contexts for a company database or the system database, reusing
 * contexts kept in small static pools. Each Get needs an activated licence, and company requests
 * also need valid ids; otherwise it returns null. A pooled context is pointed at the requested
 * database's connection string, and if the pool is empty a new context is built. Callers should
 * give each context back through the matching Return method, which clears tracked entities and
 * closes the connection before pooling it, or disposes it once the pool already holds ten.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Collections.Generic;

using Microsoft.EntityFrameworkCore;
using Microsoft.OData.Edm;

using DataConnector;

using ZalreZa.OData.SystemData.Context;
using ZalreZa.OData.SystemData.Models;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using System.Collections.Concurrent;

namespace ZalreZa.Helpers
{
    /// <summary>
    /// Provides the appropriate database context depending on the user runtime context..
    /// </summary>
    public class ZenraLin : IZenraLin
    {
        private const int CompanyPoolCapacity = 10;
        private static TimedCache<CompanyContext> CompanyContextCache = new (TimeSpan.FromSeconds(3600));
        private static ConcurrentBag<CompanyContext> CompanyPool = new();
        public List<string> AllCompanyTablePhysicalNames()
        {
            var values = System.Enum.GetNames(typeof(CompanyTablesList.AllTablePhysicalNames));

            // The collection expression copies the names into a new list, so callers can change it
            // without affecting the enum.
            return [.. values];
        }

        private const int SystemPoolCapacity = 10;
        private static TimedCache<SystemContext> SystemContextCache = new(TimeSpan.FromSeconds(3600));
        private static ConcurrentBag<SystemContext> SystemPool = new();

        public List<string> AllSystemTablePhysicalNames()
        {
            var values = System.Enum.GetNames(typeof(SystemTablesList.AllTablePhysicalNames));

            return [.. values];
        }

        public static CompanyContext GetCompanyContext(string __systemid, string __companyid)
        {
            if (!OperaServiceHelper.IsValidDCLicense())
            {
                return null;
            }

            if (!OperaServiceHelper.PrevalidateIds(__systemid, __companyid))
            {
                return null;
            }

            // A pooled context may last have served another company, so its connection string is
            // always reset. PrevalidateIds has already confirmed that the cache holds one for
            // these ids.
            if (CompanyPool.TryTake(out var context))
            {
                string connectionString = OperaServiceHelper.GetCompanyConnectionString(__systemid, __companyid);
                context.Database.SetConnectionString(connectionString);
                return context;
            }

            context = new CompanyContext(__systemid, __companyid);
            return context;
        }

        public Microsoft.OData.Edm.IEdmModel GetEdmModelForCompany() => BuiltCompanyEdmModel.GetEdmModel();

        public static void ReturnCompanyContext(CompanyContext context)
        {
            if (context != default(CompanyContext))
            {
                if (CompanyPool.Count < CompanyPoolCapacity)
                {
                    // Clearing tracked entities stops the next caller from seeing or saving state
                    // left by the previous one.
                    context.ChangeTracker.Clear();
                    context.Database.CloseConnection();
                    CompanyPool.Add(context);
                    return;
                }

                context.Dispose();
            }
        }

        public static SystemContext GetSystemContext()
        {
            if (!OperaServiceHelper.IsValidDCLicense())
            {
                return null;
            }

            // System contexts skip the id checks and always reconnect to the entry keyed "S".
            if (SystemPool.TryTake(out var context))
            {
                string connectionString = OperaServiceHelper.GetSystemConnectionString();
                context.Database.SetConnectionString(connectionString);
                return context;
            }

            context = new SystemContext();
            return context;
        }

        public Microsoft.OData.Edm.IEdmModel GetEdmModelForSystem() => BuiltSystemEdmModel.GetEdmModel();

        /// <summary>
        /// Uses the same pooling rule as ReturnCompanyContext, with its own pool of at most ten.
        /// </summary>
        public static void ReturnSystemContext(SystemContext context)
        {
            if (context != default(SystemContext))
            {
                if (SystemPool.Count < SystemPoolCapacity)
                {
                    context.ChangeTracker.Clear();
                    context.Database.CloseConnection();
                    SystemPool.Add(context);
                    return;
                }

                context.Dispose();
            }
        }
    }
}
