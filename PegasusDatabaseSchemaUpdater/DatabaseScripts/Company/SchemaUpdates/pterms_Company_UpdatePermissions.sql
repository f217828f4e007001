-- Permissions of table [pterms]: the roles get no grants beyond their membership.
SELECT ''
