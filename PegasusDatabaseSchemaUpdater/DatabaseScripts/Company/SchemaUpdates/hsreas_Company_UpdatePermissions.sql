-- Permissions of table [hsreas]: the roles get no grants beyond their membership.
SELECT ''
