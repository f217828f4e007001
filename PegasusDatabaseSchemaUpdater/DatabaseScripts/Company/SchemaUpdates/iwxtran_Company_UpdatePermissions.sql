-- Permissions of table [iwxtran]: the roles get no grants beyond their membership.
SELECT ''
