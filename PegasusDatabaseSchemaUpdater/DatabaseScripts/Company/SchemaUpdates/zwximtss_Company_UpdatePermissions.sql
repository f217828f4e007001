-- Permissions of table [zwximtss]: the roles get no grants beyond their membership.
SELECT ''
