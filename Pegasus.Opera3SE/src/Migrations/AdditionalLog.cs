/*
 * Entity Framework migration that creates the dbo.AdditionalLogEntries table, keyed by an
 * auto-incrementing integer Id, and drops it again on rollback.
 */
namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AdditionalLog : DbMigration
    {
        /// <summary>
        /// Runs when migrating forward past this migration; Datestamp is non-nullable, so every row
        /// must carry a timestamp.
        /// </summary>
        public override void Up()
        {
            // Only Keys has a length cap (36). Command and Results are required, while Keys
            // and Params may be null.
            CreateTable(
                "dbo.AdditionalLogEntries",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Datestamp = c.DateTime(nullable: false),
                        Keys = c.String(maxLength: 36),
                        Command = c.String(nullable: false),
                        Params = c.String(),
                        Results = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
        }
        
        public override void Down()
        {
            // Rolling back deletes every logged row along with the table.
            DropTable("dbo.AdditionalLogEntries");
        }
    }
}
