-- Permissions of table [nvat]: the roles get no grants beyond their membership.
SELECT ''
