-- Permissions of table [wcnvd]: the roles get no grants beyond their membership.
SELECT ''
