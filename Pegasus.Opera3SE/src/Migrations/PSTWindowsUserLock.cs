/*
 * Adds an optional WindowsUserLock column of up to 64 characters to dbo.PrimarySessionTokens.
 */
using Pegasus.Opera3SE;
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Migrations;

namespace Pegasus.Opera3SE.Migrations
{
    public partial class PSTWindowsUserLock : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so it can be added to existing rows without a default value.
            AddColumn("dbo.PrimarySessionTokens", "WindowsUserLock", c => c.String(maxLength: 64));
        }
        
        public override void Down()
        {
            DropColumn("dbo.PrimarySessionTokens", "WindowsUserLock");
        }
    }
}
