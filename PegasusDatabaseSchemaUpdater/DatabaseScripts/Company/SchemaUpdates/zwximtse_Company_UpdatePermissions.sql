-- Permissions of table [zwximtse]: the roles get no grants beyond their membership.
SELECT ''
