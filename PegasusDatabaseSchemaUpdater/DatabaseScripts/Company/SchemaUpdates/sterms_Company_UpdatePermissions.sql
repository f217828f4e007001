-- Permissions of table [sterms]: the roles get no grants beyond their membership.
SELECT ''
