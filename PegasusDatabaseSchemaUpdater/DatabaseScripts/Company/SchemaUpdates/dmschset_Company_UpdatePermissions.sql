-- Permissions of table [dmschset]: the roles get no grants beyond their membership.
SELECT ''
