-- Permissions of table [panal]: the roles get no grants beyond their membership.
SELECT ''
