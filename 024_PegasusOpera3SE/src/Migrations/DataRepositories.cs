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
                        Idx = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 16),
                        OperaDir = c.String(nullable: false, maxLength: 16),
                        EmailDir = c.String(nullable: false, maxLength: 128),
                        FaxDir = c.String(nullable: false, maxLength: 128),
                        Inactive = c.Boolean(nullable: false),
                        ReceiptPrinter = c.String(maxLength: 128),
                        AlertPrinter = c.String(maxLength: 128),
                        Priority = c.Int(nullable: false),
                        Company = c.String(nullable: false, maxLength: 16),
                        FaxServer = c.String(),
                    })
                .PrimaryKey(t => t.Idx);
            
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
