using Pegasus.Opera3SE;
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Migrations;

namespace Pegasus.Opera3SE.Migrations
{
    public partial class BespokeProjects : DbMigration
    {
        public override void Up()
        {
            // Every column except Url is required; an empty string meets that rule but null does
            // not. OperaCompanyID allows 36 characters here but only 32 in PrimarySessionTokens.
            CreateTable(
                "dbo.BespokeProjects",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OperaCompanyID = c.String(nullable: false, maxLength: 36),
                        Name = c.String(nullable: false, maxLength: 64),
                        Notes = c.String(nullable: false, maxLength: 64),
                        FilePath = c.String(nullable: false, maxLength: 64),
                        Version = c.String(nullable: false, maxLength: 16),
                        Url = c.String(),
                        HelpFile = c.String(nullable: false, maxLength: 255),
                        InstalledBy = c.String(nullable: false),
                        Enabled = c.Boolean(nullable: false),
                        Status = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // Drops the table along with every recorded project.
            DropTable("dbo.BespokeProjects");
        }
    }
}
