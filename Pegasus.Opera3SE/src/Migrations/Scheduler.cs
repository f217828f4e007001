namespace Pegasus.Opera3SE.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    /// <summary>
    /// Add tables to support the messaging subsystem and OPERA Planned Commands
    /// </summary>
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Scheduler : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Scheduler));

        string IMigrationMetadata.Id
        {
            get { return "201604291100035_Scheduler"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        /// <summary>
        /// Adds tables to support the messaging subsystem and OPERA Planned Commands
        /// </summary>
        public override void Up()
        {
            CreateTable(
                "dbo.CommandHistories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CorrelationId = c.String(nullable: false, maxLength: 36),
                        CommandName = c.String(nullable: false, maxLength: 64),
                        UserName = c.String(nullable: false, maxLength: 64),
                        UserType = c.String(nullable: false, maxLength: 64),
                        Status = c.String(maxLength: 1),
                        LogText = c.String(),
                        Started = c.DateTime(nullable: false),
                        Finished = c.DateTime(nullable: false),
                        PlannedCommand_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PlannedCommands", t => t.PlannedCommand_Id)
                .Index(t => t.PlannedCommand_Id);
            
            CreateTable(
                "dbo.PlannedCommands",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PlanId = c.String(nullable: false, maxLength: 36),
                        PlanName = c.String(nullable: false, maxLength: 50),
                        Schedule = c.String(nullable: false, maxLength: 128),
                        UserName = c.String(nullable: false, maxLength: 64),
                        UserType = c.String(nullable: false, maxLength: 64),
                        CommandName = c.String(nullable: false, maxLength: 64),
                        Details = c.Binary(nullable: false),
                        Created = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.MessageBatchContents",
                c => new
                    {
                        MessageBatchContentId = c.Int(nullable: false, identity: true),
                        Content = c.Binary(),
                        Name = c.String(maxLength: 64),
                        MessageBatch_MessageBatchId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.MessageBatchContentId)
                .ForeignKey("dbo.MessageBatches", t => t.MessageBatch_MessageBatchId, cascadeDelete: true)
                .Index(t => t.MessageBatch_MessageBatchId);
            
            CreateTable(
                "dbo.MessageBatches",
                c => new
                    {
                        MessageBatchId = c.Int(nullable: false, identity: true),
                        Origin = c.String(maxLength: 64),
                        SenderAddress = c.String(),
                        SenderDisplay = c.String(),
                        Transport = c.String(maxLength: 1),
                        TransportSettingsOverride = c.String(maxLength: 255),
                        Priority = c.String(maxLength: 1),
                        Status = c.String(maxLength: 1),
                        LastSent = c.DateTime(),
                        CreatedDate = c.DateTime(),
                        ExpiryDate = c.DateTime(),
                        TransformCount = c.Int(nullable: false),
                        ReadyCount = c.Int(nullable: false),
                        PassedCount = c.Int(nullable: false),
                        FailedCount = c.Int(nullable: false),
                        CancelledCount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.MessageBatchId);
            
            CreateTable(
                "dbo.MessageItems",
                c => new
                    {
                        MessageItemId = c.Int(nullable: false, identity: true),
                        Reference = c.String(maxLength: 64),
                        RecipientsTo = c.String(),
                        RecipientsCC = c.String(),
                        Subject = c.String(),
                        HoldUntil = c.DateTime(nullable: false),
                        HoldOther = c.String(),
                        LastUpdate = c.DateTime(),
                        Status = c.String(maxLength: 1),
                        StatusText = c.String(),
                        MessageBatch_MessageBatchId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.MessageItemId)
                .ForeignKey("dbo.MessageBatches", t => t.MessageBatch_MessageBatchId, cascadeDelete: true)
                .Index(t => t.MessageBatch_MessageBatchId);
            
            CreateTable(
                "dbo.MessageContents",
                c => new
                    {
                        MessageContentId = c.Int(nullable: false, identity: true),
                        Usage = c.String(maxLength: 1),
                        CurrentFormat = c.String(maxLength: 8),
                        DesiredFormat = c.String(maxLength: 8),
                        Content = c.Binary(),
                        Name = c.String(maxLength: 64),
                        Password = c.String(maxLength: 64),
                        SaveAs = c.String(maxLength: 255),
                        Status = c.String(maxLength: 1),
                        StatusText = c.String(),
                        MessageItem_MessageItemId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.MessageContentId)
                .ForeignKey("dbo.MessageItems", t => t.MessageItem_MessageItemId, cascadeDelete: true)
                .Index(t => t.MessageItem_MessageItemId);
        }
        
        /// <summary>
        /// Removes tables to support the messaging subsystem and OPERA Planned Commands
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.MessageBatchContents", "MessageBatch_MessageBatchId", "dbo.MessageBatches");
            DropForeignKey("dbo.MessageContents", "MessageItem_MessageItemId", "dbo.MessageItems");
            DropForeignKey("dbo.MessageItems", "MessageBatch_MessageBatchId", "dbo.MessageBatches");
            DropForeignKey("dbo.CommandHistories", "PlannedCommand_Id", "dbo.PlannedCommands");
            DropIndex("dbo.MessageContents", new[] { "MessageItem_MessageItemId" });
            DropIndex("dbo.MessageItems", new[] { "MessageBatch_MessageBatchId" });
            DropIndex("dbo.MessageBatchContents", new[] { "MessageBatch_MessageBatchId" });
            DropIndex("dbo.CommandHistories", new[] { "PlannedCommand_Id" });
            DropTable("dbo.MessageContents");
            DropTable("dbo.MessageItems");
            DropTable("dbo.MessageBatches");
            DropTable("dbo.MessageBatchContents");
            DropTable("dbo.PlannedCommands");
            DropTable("dbo.CommandHistories");
        }
    }
}
