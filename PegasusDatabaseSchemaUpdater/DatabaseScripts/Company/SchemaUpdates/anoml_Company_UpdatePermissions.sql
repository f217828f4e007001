-- Permissions of table [anoml]: the roles get no grants beyond their membership.
SELECT ''
