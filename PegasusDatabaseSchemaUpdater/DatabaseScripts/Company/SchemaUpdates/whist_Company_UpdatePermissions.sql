-- Permissions of table [whist]: the roles get no grants beyond their membership.
SELECT ''
