namespace Pegasus.Opera3SE.Migrations
{
    using Pegasus.Opera3SE;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Infrastructure;
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class BespokeProjects : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BespokeProjects));
        
        string IMigrationMetadata.Id
        {
            get { return "201708231301437_BespokeProjects"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
