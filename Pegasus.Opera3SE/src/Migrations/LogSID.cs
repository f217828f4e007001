namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class LogSID : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.LogEntries", "SId", c => c.String(maxLength: 36));
        }
        
        public override void Down()
        {
            DropColumn("dbo.LogEntries", "SId");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201706261033033_LogSID"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(LogSID));
    }
}
