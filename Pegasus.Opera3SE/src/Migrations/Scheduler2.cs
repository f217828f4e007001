namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Scheduler2 : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.PlannedCommands", "Description", c => c.String());
            AddColumn("dbo.PlannedCommands", "SendToIfSuccess", c => c.String());
            AddColumn("dbo.PlannedCommands", "SendToIfFailure", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.PlannedCommands", "SendToIfFailure");
            DropColumn("dbo.PlannedCommands", "SendToIfSuccess");
            DropColumn("dbo.PlannedCommands", "Description");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201610110902239_Scheduler2"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(Scheduler2));
    }
}
