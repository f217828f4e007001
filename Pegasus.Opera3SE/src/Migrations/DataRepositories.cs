namespace Pegasus.Opera3SE.Migrations {
    
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class DataRepositories : System.Data.Entity.Migrations.DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata {

        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(DataRepositories));

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id {
            get { return "201510071008209_DataRepositories"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target {
            get { return this.Resources.GetString("Target"); }
        }

        public override void Up() {
            base.CreateTable(
                "dbo.DataRepositories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Purpose = c.String(nullable: false, maxLength: 16),
                        Keys = c.String(nullable: false, maxLength: 16),
                        SqlServerName = c.String(nullable: false, maxLength: 128),
                        SqlDatabaseName = c.String(nullable: false, maxLength: 128),
                        UseSqlSecurity = c.Boolean(nullable: false),
                        SqlUserName = c.String(maxLength: 128),
                        SqlPassword = c.String(maxLength: 128),
                        UpgradePriority = c.Int(nullable: false),
                        State = c.String(nullable: false, maxLength: 16),
                        StateDescription = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            this.AddColumn("dbo.Settings", 
                "Secured",
                c => c.Short(nullable: false));
        }

        public override void Down() {
            this.DropColumn("dbo.Settings", "Secured");
            this.DropTable("dbo.DataRepositories");
        }
    }
}
