namespace Pegasus.Opera3SE.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class ConcurrentTokens : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ConcurrentTokens));
        
        string IMigrationMetadata.Id
        {
            get { return "201712140936018_ConcurrentTokens"; }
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
