-- Permissions of table [aalog]: the roles get no grants beyond their membership.
SELECT ''
