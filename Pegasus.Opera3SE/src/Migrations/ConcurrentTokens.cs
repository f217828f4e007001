/*
 * Migration that adds a non-nullable ConcurrentUse flag to dbo.PrimarySessionTokens and drops it
 * on rollback.
 */
namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ConcurrentTokens : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PrimarySessionTokens", "ConcurrentUse", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Rollback discards every stored flag value.
            DropColumn("dbo.PrimarySessionTokens", "ConcurrentUse");
        }
    }
}
