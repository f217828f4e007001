-- Permissions of table [wespp]: the roles get no grants beyond their membership.
SELECT ''
