-- Permissions of table [cnoml]: the roles get no grants beyond their membership.
SELECT ''
