-- Permissions of table [zwximc]: the roles get no grants beyond their membership.
SELECT ''
