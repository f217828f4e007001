-- Permissions of table [phist]: the roles get no grants beyond their membership.
SELECT ''
