// Tool for generate.py (not built into the assembly): writes the store columns of the ORM's two EF6
// models (028 PegasusOperaORM.dll), one "database<TAB>table<TAB>column<TAB>type<TAB>nullable" line each,
// from the model EF builds out of the code (no database is contacted).
// The store model (SSpace) is what EF selects: it holds the relationship key columns too
// ("_fk_company_<child>_<parent>_<navigation>_id", named by CompanyDatabase's ForeignKeyColumnConvention).
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

public class OfflineConfiguration : DbConfiguration
{
    public OfflineConfiguration()
    {
        SetProviderServices(SqlProviderServices.ProviderInvariantName, SqlProviderServices.Instance);
        SetManifestTokenResolver(new FixedTokenResolver());
        SetDatabaseInitializer<CompanyDatabase>(null);
        SetDatabaseInitializer<SystemDatabase>(null);
    }

    private sealed class FixedTokenResolver : IManifestTokenResolver
    {
        public string ResolveManifestToken(System.Data.Common.DbConnection connection) => "2012";
    }
}

public static class OrmColumns
{
    private static string TypeOf(EdmProperty p)
    {
        string name = p.TypeName;
        if (name.EndsWith("(max)"))
            return name;
        if (p.IsMaxLength || (p.MaxLength == null && (name.EndsWith("char") || name.EndsWith("binary"))))
            return name.Replace("(max)", "") + "(max)";
        if (p.MaxLength != null)
            return name + "(" + p.MaxLength + ")";
        if (p.Precision != null && p.Scale != null && (name == "decimal" || name == "numeric"))
            return name + "(" + p.Precision + "," + p.Scale + ")";
        return name;
    }

    private static void Dump(string database, DbContext context)
    {
        var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
        var container = workspace.GetItems<EntityContainer>(DataSpace.SSpace).Single();
        foreach (var set in container.BaseEntitySets.OfType<EntitySet>().OrderBy(s => s.Table))
            foreach (var p in set.ElementType.Properties)
                Console.WriteLine(string.Join("\t", database, set.Table, p.Name, TypeOf(p), p.Nullable ? "1" : "0"));
    }

    public static void Main()
    {
        DbConfiguration.SetConfiguration(new OfflineConfiguration());
        using (var db = new CompanyDatabase(null)) Dump("Company", db);
        using (var db = new SystemDatabase(null)) Dump("System", db);
    }
}
