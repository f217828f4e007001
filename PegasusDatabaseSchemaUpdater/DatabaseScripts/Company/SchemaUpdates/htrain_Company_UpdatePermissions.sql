-- Permissions of table [htrain]: the roles get no grants beyond their membership.
SELECT ''
