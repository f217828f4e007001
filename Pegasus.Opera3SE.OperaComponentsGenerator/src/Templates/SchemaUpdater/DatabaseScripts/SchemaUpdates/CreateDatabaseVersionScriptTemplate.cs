using Pegasus.Opera3SE.OperaComponentsGenerator.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SchemaUpdates
{
    /// <summary>
    /// Creates the version table and records the database's version: 'Updating' while an update
    /// runs (the manager runs it first as it is, then with @isStartingUpdate set to 0), the version
    /// of this generation when it ends, marked "(P)" after a partial update.
    /// </summary>
    internal class CreateDatabaseVersionScriptTemplate : TemplateBase
    {
        public CreateDatabaseVersionModel Model { get; set; }

        public CreateDatabaseVersionScriptTemplate(CreateDatabaseVersionModel model)
        {
            Model = model;
        }

        public virtual string TransformText()
        {
            this.Write("-- The database version\r\nDECLARE @isStartingUpdate bit\r\nDECLARE @isPartialUpdate bit\r\nDECLARE @version varchar(40)\r\n" +
                "SET @isStartingUpdate = 1\r\nSET @isPartialUpdate = 0\r\n" +
                "IF OBJECT_ID('[__DatabaseVersion]') IS NULL\r\n    CREATE TABLE [__DatabaseVersion] (\r\n        [item] varchar(128) NOT NULL,\r\n" +
                "        [version_id] varchar(40) NOT NULL,\r\n        [update_time] datetime NOT NULL,\r\n        CONSTRAINT [PK___DatabaseVersion] PRIMARY KEY ([item])\r\n    )\r\n" +
                "SET @version = CASE WHEN @isStartingUpdate = 1 THEN 'Updating' WHEN @isPartialUpdate = 1 THEN '");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.DatabaseVersionId));
            this.Write("(P)' ELSE '");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.DatabaseVersionId));
            this.Write("' END\r\nUPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'Database'\r\n" +
                "IF @@ROWCOUNT = 0\r\n    INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('Database', @version, GETDATE())\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
