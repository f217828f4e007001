-- Permissions of table [histfields]: the roles get no grants beyond their membership.
SELECT ''
