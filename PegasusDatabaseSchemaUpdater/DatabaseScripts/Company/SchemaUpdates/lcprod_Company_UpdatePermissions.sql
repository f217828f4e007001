-- Permissions of table [lcprod]: the roles get no grants beyond their membership.
SELECT ''
