-- Permissions of table [wprof]: the roles get no grants beyond their membership.
SELECT ''
