-- Permissions of table [dmcont]: the roles get no grants beyond their membership.
SELECT ''
