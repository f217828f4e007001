-- Permissions of table [dmhewpr]: the roles get no grants beyond their membership.
SELECT ''
