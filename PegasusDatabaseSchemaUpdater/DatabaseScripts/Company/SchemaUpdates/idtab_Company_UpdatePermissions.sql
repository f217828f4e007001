-- Permissions of table [idtab]: the roles get no grants beyond their membership.
SELECT ''
