-- Permissions of table [dmrlaptop]: the roles get no grants beyond their membership.
SELECT ''
