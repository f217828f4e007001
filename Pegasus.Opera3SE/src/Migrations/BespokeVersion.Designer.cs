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
    public sealed partial class BespokeVersion : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BespokeVersion));
        
        string IMigrationMetadata.Id
        {
            get { return "201710030823293_BespokeVersion"; }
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
