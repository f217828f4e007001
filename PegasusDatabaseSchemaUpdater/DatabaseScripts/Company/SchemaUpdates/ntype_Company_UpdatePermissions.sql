-- Permissions of table [ntype]: the roles get no grants beyond their membership.
SELECT ''
