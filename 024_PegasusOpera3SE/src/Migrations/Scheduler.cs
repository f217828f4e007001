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
                        PlannedCommandId = c.String(nullable: false, maxLength: 36),
                        ActionCommand = c.String(nullable: false, maxLength: 64),
                        ActionSubCommand = c.String(nullable: false, maxLength: 64),
                        ActionParameters = c.String(nullable: false, maxLength: 64),
                        Action_Status = c.String(maxLength: 1),
                        Action_Message = c.String(),
                        CreatedDateUTC = c.DateTime(nullable: false),
                        ModifiedDateUTC = c.DateTime(nullable: false),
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
                        PlannedCommandId = c.String(nullable: false, maxLength: 36),
                        Description = c.String(nullable: false, maxLength: 50),
                        Username = c.String(nullable: false, maxLength: 128),
                        ActionCommand = c.String(nullable: false, maxLength: 64),
                        ActionSubCommand = c.String(nullable: false, maxLength: 64),
                        ActionParameters = c.String(nullable: false, maxLength: 64),
                        ActionPassword = c.Binary(nullable: false),
                        CreatedDateUtc = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.MessageBatchContents",
                c => new
                    {
                        MessageBatchContentId = c.Int(nullable: false, identity: true),
                        MessageBatchContentPGP = c.Binary(),
                        MessageBatchContentMD5 = c.String(maxLength: 64),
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
                        ExtBatchId = c.String(maxLength: 64),
                        EXTTRANBATCH = c.String(),
                        Status = c.String(),
                        AA = c.String(maxLength: 1),
                        AB = c.String(maxLength: 255),
                        Broken_up = c.String(maxLength: 1),
                        Client_Ack = c.String(maxLength: 1),
                        Date_created = c.DateTime(),
                        Date_modified = c.DateTime(),
                        Date_Acknowledge = c.DateTime(),
                        Direction = c.Int(nullable: false),
                        Round_that = c.Int(nullable: false),
                        Messaging_Type = c.Int(nullable: false),
                        Defence = c.Int(nullable: false),
                        RetryCount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.MessageBatchId);
            
            CreateTable(
                "dbo.MessageItems",
                c => new
                    {
                        MessageItemId = c.Int(nullable: false, identity: true),
                        ItemID = c.String(maxLength: 64),
                        ItemType = c.String(),
                        SenderEnvSetting = c.String(),
                        ReceiverEnvSetting = c.String(),
                        CreatedDate = c.DateTime(nullable: false),
                        Payload = c.String(),
                        ProcessedDate = c.DateTime(),
                        Status = c.String(maxLength: 1),
                        ErrorCode = c.String(),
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
                        EdiSeparator = c.String(maxLength: 1),
                        BatchNo = c.String(maxLength: 8),
                        RefSuffix = c.String(maxLength: 8),
                        NotiProcLocoUOM = c.Binary(),
                        RefPrefix = c.String(maxLength: 64),
                        TrnCode = c.String(maxLength: 64),
                        UserName = c.String(maxLength: 255),
                        Status = c.String(maxLength: 1),
                        ErrorCode = c.String(),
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
