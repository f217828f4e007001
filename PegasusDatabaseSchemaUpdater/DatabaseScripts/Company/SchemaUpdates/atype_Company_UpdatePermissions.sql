-- Permissions of table [atype]: the roles get no grants beyond their membership.
SELECT ''
