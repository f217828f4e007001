-- Permissions of table [ndist]: the roles get no grants beyond their membership.
SELECT ''
