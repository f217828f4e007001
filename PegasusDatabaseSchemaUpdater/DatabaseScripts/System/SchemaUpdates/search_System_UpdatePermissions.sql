-- Permissions of table [search]: the roles get no grants beyond their membership.
SELECT ''
