/*
 * Widens dbo.BespokeProjects.Version from 16 to 24 characters and keeps it required.
 */
using Pegasus.Opera3SE;
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Migrations;

namespace Pegasus.Opera3SE.Migrations
{
    public partial class BespokeVersion : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.BespokeProjects", "Version", c => c.String(nullable: false, maxLength: 24));
        }
        
        /// <summary>
        /// Restores the 16-character limit; any existing version longer than that would not fit.
        /// </summary>
        public override void Down()
        {
            AlterColumn("dbo.BespokeProjects", "Version", c => c.String(nullable: false, maxLength: 16));
        }
    }
}
