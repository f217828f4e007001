/*
 * Entity Framework migration that adds dbo.AuthTokens, holding token data per identity, usage and
 * sandbox flag, and removes it in reverse order on rollback.
 */
namespace Pegasus.Opera3SE.Migrations 
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AuthTokens : DbMigration
    {
        public override void Up()
        {
            // RefreshToken is the only nullable column; the access token and scope are capped at
            // 256 characters, and the other strings at 64.
            CreateTable(
                "dbo.AuthTokens",
                c => new
                    {
                        AuthTokenId = c.Int(nullable: false, identity: true),
                        Usage = c.String(nullable: false, maxLength: 64),
                        Identity = c.String(nullable: false, maxLength: 64),
                        Sandbox = c.Boolean(nullable: false),
                        AccessToken = c.String(nullable: false, maxLength: 256),
                        RefreshToken = c.String(maxLength: 256),
                        ExpiresIn = c.Int(nullable: false),
                        IssuedAt = c.DateTime(nullable: false),
                        RefreshedAt = c.DateTime(nullable: false),
                        TokenType = c.String(nullable: false, maxLength: 64),
                        Scope = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.AuthTokenId);
            
            // IX_IUS is unique, so inserting a second row with the same Identity, Usage and
            // Sandbox values fails, while sandbox and live rows for one identity can coexist.
            CreateIndex("dbo.AuthTokens", new[] { "Identity", "Usage", "Sandbox" }, unique: true, name: "IX_IUS");
        }
        
        public override void Down()
        {
            // The index is dropped before its table, the reverse of the order in Up.
            DropIndex("dbo.AuthTokens", "IX_IUS");
            DropTable("dbo.AuthTokens");
        }
    }
}
