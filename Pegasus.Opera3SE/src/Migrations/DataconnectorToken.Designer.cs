namespace Pegasus.Opera3SE.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class DataconnectorToken : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(DataconnectorToken));
        
        string IMigrationMetadata.Id
        {
            get { return "202405201446271_DataconnectorToken"; }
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
