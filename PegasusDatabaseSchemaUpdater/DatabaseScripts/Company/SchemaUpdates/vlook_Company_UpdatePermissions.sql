-- Permissions of table [vlook]: the roles get no grants beyond their membership.
SELECT ''
