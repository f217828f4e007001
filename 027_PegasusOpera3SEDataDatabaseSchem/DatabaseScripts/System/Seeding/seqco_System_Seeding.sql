-- The system's own company control row (system " 0", company "Z"), which Opera.MakeDatabase completes.
IF NOT EXISTS (SELECT 1 FROM [seqco] WHERE [sysid] = ' 0' AND [co_code] = 'Z')
    INSERT INTO [seqco] ([id], [sysid], [co_code], [co_name], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [seqco]), 0) + 1, ' 0', 'Z', 'System', GETDATE(), GETDATE(), 1)
