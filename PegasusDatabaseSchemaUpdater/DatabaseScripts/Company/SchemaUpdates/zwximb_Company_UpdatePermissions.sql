-- Permissions of table [zwximb]: the roles get no grants beyond their membership.
SELECT ''
