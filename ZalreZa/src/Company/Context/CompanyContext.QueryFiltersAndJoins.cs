using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.EntityFrameworkCore.Metadata;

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

        /// <summary>
        /// The join for each navigation property, which the models leave undeclared. A Minimal
        /// record (StockItemMinimal, NominalAccountMinimal...) is no join: it shares its table with
        /// the full record and EFCompanyMinimalInterceptor fills it from ConversionSource when an
        /// entity is read, so it stays out of the EF model. Another reference navigation joins on
        /// the dependent's column named as the principal's key, or as the navigation followed by
        /// "Code" or "Reference", but never on a row number ("id"). A collection joins on the
        /// reference navigation back to this entity, or on the child's column named as this
        /// entity's key. A navigation whose join cannot be told this way is left out of the model,
        /// so it is never queried.
        /// </summary>
        protected void AddTableJoins(ModelBuilder modelBuilder)
        {
            foreach (var minimalType in modelBuilder.Model.GetEntityTypes().Select(t => t.ClrType).Where(t => t.Name.EndsWith("Minimal")).ToList())
            {
                modelBuilder.Ignore(minimalType);
            }

            var entityTypes = modelBuilder.Model.GetEntityTypes().Where(t => !t.IsOwned()).ToList();
            var clrTypes = entityTypes.Select(t => t.ClrType).ToHashSet();
            var joined = new List<(Type Dependent, Type Principal, string Navigation)>();
            var keyJoins = new HashSet<(Type Dependent, Type Principal)>();
            var pairedReferences = new HashSet<(Type Dependent, Type Principal, string Navigation)>();

            foreach (var entityType in entityTypes)
            {
                foreach (var nav in NavigationCandidates(entityType.ClrType, clrTypes).Where(n => !IsCollection(n)))
                {
                    var principal = modelBuilder.Model.FindEntityType(nav.PropertyType);
                    string[] foreignKey = principal?.FindPrimaryKey() == null ? null : FindReferenceKey(entityType, nav, principal);
                    // Two records each joined to the other on their own whole key would be a key
                    // cycle; only the first of the two is kept.
                    bool onOwnKey = foreignKey != null && IsWholeKey(entityType, foreignKey);
                    if (onOwnKey && keyJoins.Contains((principal.ClrType, entityType.ClrType)))
                    {
                        foreignKey = null;
                    }
                    if (foreignKey == null)
                    {
                        modelBuilder.Entity(entityType.ClrType).Ignore(nav.Name);
                        continue;
                    }

                    var relationship = modelBuilder.Entity(entityType.ClrType).HasOne(nav.PropertyType, nav.Name).WithMany().HasForeignKey(foreignKey);
                    if (foreignKey.All(k => IsNullable(entityType.FindProperty(k).ClrType)))
                    {
                        relationship.IsRequired(false);
                    }
                    joined.Add((entityType.ClrType, nav.PropertyType, nav.Name));
                    if (onOwnKey)
                    {
                        keyJoins.Add((entityType.ClrType, nav.PropertyType));
                    }
                }
            }

            foreach (var entityType in entityTypes)
            {
                foreach (var nav in NavigationCandidates(entityType.ClrType, clrTypes).Where(IsCollection))
                {
                    var childType = nav.PropertyType.GetGenericArguments()[0];
                    var child = modelBuilder.Model.FindEntityType(childType);
                    var inverse = joined.Where(j => j.Dependent == childType && j.Principal == entityType.ClrType).ToList();
                    var paired = inverse.Count == 1 && !pairedReferences.Add(inverse[0]);
                    var key = entityType.FindPrimaryKey();
                    if (inverse.Count == 1 && !paired)
                    {
                        modelBuilder.Entity(entityType.ClrType).HasMany(childType, nav.Name).WithOne(inverse[0].Navigation);
                        continue;
                    }

                    string[] foreignKey = null;
                    if (inverse.Count == 0 && child != null && key != null && key.Properties.All(p => IsMatchingColumn(child, p.Name, p.ClrType)))
                    {
                        foreignKey = key.Properties.Select(p => p.Name).ToArray();
                    }
                    if (foreignKey == null)
                    {
                        modelBuilder.Entity(entityType.ClrType).Ignore(nav.Name);
                        continue;
                    }

                    var relationship = modelBuilder.Entity(entityType.ClrType).HasMany(childType, nav.Name).WithOne().HasForeignKey(foreignKey);
                    if (foreignKey.All(k => IsNullable(child.FindProperty(k).ClrType)))
                    {
                        relationship.IsRequired(false);
                    }
                }
            }
        }

        /// <summary>
        /// Public read-write properties typed as another entity, or as a collection of one.
        /// </summary>
        private static IEnumerable<PropertyInfo> NavigationCandidates(Type clrType, HashSet<Type> entityClrTypes)
        {
            return clrType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetCustomAttribute<NotMappedAttribute>() == null)
                .Where(p => entityClrTypes.Contains(p.PropertyType)
                            || (IsCollection(p) && entityClrTypes.Contains(p.PropertyType.GetGenericArguments()[0])));
        }

        private static bool IsCollection(PropertyInfo property)
        {
            return property.PropertyType.IsGenericType
                   && typeof(IEnumerable<>).MakeGenericType(property.PropertyType.GetGenericArguments()[0]).IsAssignableFrom(property.PropertyType)
                   && property.PropertyType != typeof(string);
        }

        private static string[] FindReferenceKey(IMutableEntityType dependent, PropertyInfo nav, IMutableEntityType principal)
        {
            var keyProperties = principal.FindPrimaryKey().Properties;
            if (keyProperties.Count == 1)
            {
                var keyType = keyProperties[0].ClrType;
                foreach (string candidate in new[] { keyProperties[0].Name, nav.Name + "Code", nav.Name + "Reference" })
                {
                    if (IsMatchingColumn(dependent, candidate, keyType))
                    {
                        return new[] { candidate };
                    }
                }
                return null;
            }

            return keyProperties.All(p => IsMatchingColumn(dependent, p.Name, p.ClrType)) ? keyProperties.Select(p => p.Name).ToArray() : null;
        }

        private static bool IsMatchingColumn(IMutableEntityType entityType, string name, Type keyType)
        {
            // Every table's own row number ("id") identifies only its own rows, so no join is on it.
            var property = entityType.FindProperty(name);
            return property != null && !property.IsShadowProperty() && property.GetColumnName() != "id"
                   && (Nullable.GetUnderlyingType(property.ClrType) ?? property.ClrType) == (Nullable.GetUnderlyingType(keyType) ?? keyType);
        }

        private static bool IsWholeKey(IMutableEntityType entityType, string[] properties)
        {
            var key = entityType.FindPrimaryKey();
            return key != null && key.Properties.Select(p => p.Name).OrderBy(n => n).SequenceEqual(properties.OrderBy(n => n));
        }

        private static bool IsNullable(Type type)
        {
            return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
        }
    }
}
