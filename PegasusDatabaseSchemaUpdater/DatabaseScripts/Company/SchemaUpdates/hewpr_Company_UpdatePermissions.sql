-- Permissions of table [hewpr]: the roles get no grants beyond their membership.
SELECT ''
