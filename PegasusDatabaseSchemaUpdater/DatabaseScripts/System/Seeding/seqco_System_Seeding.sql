-- The system's own company control row (system " 0", company "Z"), which Opera.MakeDatabase completes.
IF NOT EXISTS (SELECT 1 FROM [seqco] WHERE [sysid] = ' 0' AND [co_code] = 'Z')
    INSERT INTO [seqco] ([id], [sysid], [co_code], [co_name], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [seqco]), 0) + 1, ' 0', 'Z', 'System', GETDATE(), GETDATE(), 1)
-- pgspTableIDGet hands out the ids after it.
UPDATE [nextid] SET [nextid] = (SELECT MAX([id]) FROM [seqco]) + 1 WHERE [tablename] = 'seqco'
IF @@ROWCOUNT = 0
    INSERT INTO [nextid] ([id], [tablename], [nextid], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [nextid]), 0) + 1, 'seqco', (SELECT MAX([id]) FROM [seqco]) + 1, GETDATE(), GETDATE(), 1)
