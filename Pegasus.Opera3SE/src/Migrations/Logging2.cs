namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Logging2 : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.LogEntries", "Logger", c => c.String(maxLength: 36));
        }
        
        public override void Down()
        {
            DropColumn("dbo.LogEntries", "Logger");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201607151106322_Logging2"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(Logging2));
    }
}
