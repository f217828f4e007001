using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Pegasus.Opera3SE.Migrations
{
    using System.Data.Entity.Migrations;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class GtdCommands : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(GtdCommands));

        string IMigrationMetadata.Id
        {
            get { return "201509230943018_GtdCommands"; }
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
            CreateTable(
                "dbo.GuaranteedCommands",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        GuaranteeId = c.String(nullable: false, maxLength: 36),
                        UserName = c.String(nullable: false, maxLength: 64),
                        UserType = c.String(nullable: false, maxLength: 64),
                        CommandName = c.String(nullable: false, maxLength: 64),
                        CorrelationId = c.String(nullable: false, maxLength: 36),
                        Details = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.GuaranteeId, unique: true);
        }

        public override void Down()
        {
            DropTable("dbo.GuaranteedCommands");
        }
    }
}
