namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SAMSecurity : DbMigration
    {
        public override void Up()
        {
            // Nothing here makes Username unique. Rolename is required and
            // unbounded, while the other two are capped at 20 and 200.
            CreateTable(
                "dbo.SAMUsers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Username = c.String(nullable: false, maxLength: 20),
                        Password = c.String(nullable: false, maxLength: 200),
                        Rolename = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
        }
        
        public override void Down()
        {
            DropTable("dbo.SAMUsers");
        }
    }
}
