-- Permissions of table [sdealloch]: the roles get no grants beyond their membership.
SELECT ''
