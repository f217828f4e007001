-- The standard users ADMIN, MANAGER and USER of system " 0" (no password: count1 0; company list "Z";
-- count2 = Sys2007(user.PadRight(8) + count1.ToString().PadLeft(10) + cos.PadRight(36) + access)).
IF NOT EXISTS (SELECT 1 FROM [sequser] WHERE [sysid] = ' 0' AND [user] = 'ADMIN')
    INSERT INTO [sequser] ([id], [sysid], [user], [username], [count1], [cos], [count2], [access], [manager],
        [igncase], [navstyle], [navexpanded], [toolbarsize], [vercheck], [spmaccess], [pdmuser], [pwexpdate], [cruisepdm],
        [highdefprn], [warnbslf], [menutheme], [sopprice], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [sequser]), 0) + 1, ' 0', 'ADMIN   ', 'ADMIN', 0, 'Z                                   ', 38589, '', 1,
        1, 'R', 8, 1, 3, 1, 1, '2099-12-31', 1, 1, 1, 'Colourful', 1, GETDATE(), GETDATE(), 1)
IF NOT EXISTS (SELECT 1 FROM [sequser] WHERE [sysid] = ' 0' AND [user] = 'MANAGER')
    INSERT INTO [sequser] ([id], [sysid], [user], [username], [count1], [cos], [count2], [access], [manager],
        [igncase], [navstyle], [navexpanded], [toolbarsize], [vercheck], [spmaccess], [pdmuser], [pwexpdate], [cruisepdm],
        [highdefprn], [warnbslf], [menutheme], [sopprice], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [sequser]), 0) + 1, ' 0', 'MANAGER ', 'MANAGER', 0, 'Z                                   ', 60408, '', 1,
        1, 'R', 8, 1, 3, 1, 1, '2099-12-31', 1, 1, 1, 'Colourful', 1, GETDATE(), GETDATE(), 1)
IF NOT EXISTS (SELECT 1 FROM [sequser] WHERE [sysid] = ' 0' AND [user] = 'USER')
    INSERT INTO [sequser] ([id], [sysid], [user], [username], [count1], [cos], [count2], [access], [manager],
        [igncase], [navstyle], [navexpanded], [toolbarsize], [vercheck], [spmaccess], [pdmuser], [pwexpdate], [cruisepdm],
        [highdefprn], [warnbslf], [menutheme], [sopprice], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [sequser]), 0) + 1, ' 0', 'USER    ', 'USER', 0, 'Z                                   ', 7935, '', 0,
        1, 'R', 8, 1, 3, 1, 1, '2099-12-31', 1, 1, 1, 'Colourful', 1, GETDATE(), GETDATE(), 1)
-- pgspTableIDGet hands out the ids after them.
UPDATE [nextid] SET [nextid] = (SELECT MAX([id]) FROM [sequser]) + 1 WHERE [tablename] = 'sequser'
IF @@ROWCOUNT = 0
    INSERT INTO [nextid] ([id], [tablename], [nextid], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [nextid]), 0) + 1, 'sequser', (SELECT MAX([id]) FROM [sequser]) + 1, GETDATE(), GETDATE(), 1)
