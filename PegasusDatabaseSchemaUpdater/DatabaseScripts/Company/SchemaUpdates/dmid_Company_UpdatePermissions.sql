-- Permissions of table [dmid]: the roles get no grants beyond their membership.
SELECT ''
