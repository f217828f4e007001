-- Permissions of table [dmjobt]: the roles get no grants beyond their membership.
SELECT ''
