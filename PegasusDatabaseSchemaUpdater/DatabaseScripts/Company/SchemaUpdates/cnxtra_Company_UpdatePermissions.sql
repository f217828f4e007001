-- Permissions of table [cnxtra]: the roles get no grants beyond their membership.
SELECT ''
