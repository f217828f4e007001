-- Permissions of table [abfunc]: the roles get no grants beyond their membership.
SELECT ''
