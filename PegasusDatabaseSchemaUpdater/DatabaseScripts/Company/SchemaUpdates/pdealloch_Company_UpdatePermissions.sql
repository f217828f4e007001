-- Permissions of table [pdealloch]: the roles get no grants beyond their membership.
SELECT ''
