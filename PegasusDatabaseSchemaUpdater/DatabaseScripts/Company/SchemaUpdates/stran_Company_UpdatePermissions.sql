-- Permissions of table [stran]: the roles get no grants beyond their membership.
SELECT ''
