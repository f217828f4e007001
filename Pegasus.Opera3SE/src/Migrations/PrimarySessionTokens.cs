/*
 * Creates the dbo.PrimarySessionTokens table when applied and drops it when reverted. The
 * PSTWindowsUserLock migration adds a WindowsUserLock column to this table.
 */
using Pegasus.Opera3SE;
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Migrations;

namespace Pegasus.Opera3SE.Migrations
{
    public partial class PrimarySessionTokens : DbMigration
    {
        public override void Up()
        {
            // Data1, Data2 and both MapTo columns are required, while ExpiryDate, AddressLock and
            // Notes accept null. Id is an identity primary key that the database assigns.
            CreateTable(
                "dbo.PrimarySessionTokens",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Data1 = c.String(nullable: false, maxLength: 36),
                        Data2 = c.String(nullable: false, maxLength: 36),
                        MapToUserType = c.String(nullable: false, maxLength: 32),
                        MapToUserName = c.String(nullable: false, maxLength: 32),
                        ExpiryDate = c.DateTime(),
                        Enabled = c.Boolean(nullable: false),
                        AddressLock = c.String(maxLength: 64),
                        Notes = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // Dropping the table deletes every stored token.
            DropTable("dbo.PrimarySessionTokens");
        }
    }
}
