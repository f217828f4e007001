namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class RepositoryPath : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.DataRepositories", "Path", c => c.String(maxLength: 256));
        }
        
        public override void Down()
        {
            DropColumn("dbo.DataRepositories", "Path");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201611180912554_RepositoryPath"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(RepositoryPath));
    }
}
