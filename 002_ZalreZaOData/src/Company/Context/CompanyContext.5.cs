using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace ZalreZa.OData.Company.Context
{
    /// <summary>
    /// Written for this build (no file held these two members that OnModelCreating calls).
    /// </summary>
    public partial class CompanyContext : DbContext
    {
        /// <summary>
        /// Add Global EF Query Filters to Entities, so by default only live records come back, as
        /// SystemContext does for the system tables: every entity with a RecordStatus gets the
        /// filter RecordStatus == 1. The controllers' includeDeleted=Y calls IgnoreQueryFilters.
        /// </summary>
        protected void AddGlobalQueryFilters(ModelBuilder modelBuilder)
        {
            foreach (var entityType in modelBuilder.Model.GetEntityTypes().ToList())
            {
                var statusProperty = entityType.ClrType.GetProperty("RecordStatus");
                if (statusProperty == null || entityType.FindProperty(statusProperty.Name) == null)
                {
                    continue;
                }

                var i = Expression.Parameter(entityType.ClrType, "i");
                var filter = Expression.Lambda(
                    Expression.Equal(Expression.Convert(Expression.Property(i, statusProperty), typeof(int)), Expression.Constant(1)),
                    i);
                modelBuilder.Entity(entityType.ClrType).HasQueryFilter(filter);
            }
        }

        protected void AddTableJoins(ModelBuilder modelBuilder)
        {
        }
    }
}
