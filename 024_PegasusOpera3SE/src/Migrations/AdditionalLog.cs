namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AdditionalLog : DbMigration
    {
        public override void Up()
        {
            // Only Session has a length cap (36). Trigger and Status are required, while Session
            // and Originator may be null.
            CreateTable(
                "dbo.AdditionalLogEntries",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Start = c.DateTime(nullable: false),
                        Session = c.String(maxLength: 36),
                        Trigger = c.String(nullable: false),
                        Originator = c.String(),
                        Status = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
        }
        
        public override void Down()
        {
            // Rolling back discards every logged run.
            DropTable("dbo.AdditionalLogEntries");
        }
    }
}
