-- Records the system database version: 'Updating' while an update runs, the schema version when it ends.
DECLARE @isStartingUpdate bit
DECLARE @isPartialUpdate bit
DECLARE @version varchar(40)
SET @isStartingUpdate = 1
SET @isPartialUpdate = 0
IF OBJECT_ID('[__DatabaseVersion]') IS NULL
    CREATE TABLE [__DatabaseVersion] (
        [item] varchar(128) NOT NULL,
        [version_id] varchar(40) NOT NULL,
        [update_time] datetime NOT NULL,
        CONSTRAINT [PK___DatabaseVersion] PRIMARY KEY ([item])
    )
SET @version = CASE WHEN @isStartingUpdate = 1 THEN 'Updating' WHEN @isPartialUpdate = 1 THEN '8ac4f3193ec246f8afbe2e3885481782(P)' ELSE '8ac4f3193ec246f8afbe2e3885481782' END
UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'Database'
IF @@ROWCOUNT = 0
    INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('Database', @version, GETDATE())
