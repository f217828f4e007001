/*
 * Creates the dbo.BespokeProjects table when this migration is applied and drops it when it is
 * reverted. The BespokeVersion migration alters this table's Version column from 16 to 24
 * characters.
 */
using Pegasus.Opera3SE;
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Migrations;

namespace Pegasus.Opera3SE.Migrations
{
    public partial class BespokeProjects : DbMigration
    {
        /// <summary>
        /// Id is an identity primary key, so the database assigns it on insert. Dependencies and
        /// Description have no maxLength, so they use the provider's unbounded string type.
        /// </summary>
        public override void Up()
        {
            // Every column except Dependencies is required; an empty string meets that rule but null does
            // not. ProjectCode allows 36 characters.
            CreateTable(
                "dbo.BespokeProjects",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ProjectCode = c.String(nullable: false, maxLength: 36),
                        AuthorName = c.String(nullable: false, maxLength: 64),
                        ProjectName = c.String(nullable: false, maxLength: 64),
                        Check = c.String(nullable: false, maxLength: 64),
                        Version = c.String(nullable: false, maxLength: 16),
                        Dependencies = c.String(),
                        Contact = c.String(nullable: false, maxLength: 255),
                        Description = c.String(nullable: false),
                        Enabled = c.Boolean(nullable: false),
                        Sequence = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // Dropping the table deletes every stored project row, so reverting this migration
            // loses that data.
            DropTable("dbo.BespokeProjects");
        }
    }
}
