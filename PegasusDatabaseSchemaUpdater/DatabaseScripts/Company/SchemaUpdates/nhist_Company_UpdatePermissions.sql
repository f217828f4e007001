-- Permissions of table [nhist]: the roles get no grants beyond their membership.
SELECT ''
