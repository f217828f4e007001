-- Permissions of table [clist]: the roles get no grants beyond their membership.
SELECT ''
