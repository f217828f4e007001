namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class RepositoryLocking : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.DataRepositories", "StateLockedBy", c => c.String(maxLength: 64));
        }
        
        public override void Down()
        {
            DropColumn("dbo.DataRepositories", "StateLockedBy");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201703221010460_RepositoryLocking"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(RepositoryLocking));
    }
}
