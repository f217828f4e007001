using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Pegasus.Opera3SE.Migrations
{
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class CreatedDates : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CreatedDates));

        string IMigrationMetadata.Id
        {
            get { return "201509231136003_CreatedDates"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("dbo.GuaranteedCommands", "Created", c => c.DateTime(nullable: false));
            AddColumn("dbo.GuaranteedMessages", "Created", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.GuaranteedMessages", "Created");
            DropColumn("dbo.GuaranteedCommands", "Created");
        }
    }
}
