-- Permissions of table [dmrsset]: the roles get no grants beyond their membership.
SELECT ''
