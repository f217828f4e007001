-- Permissions of table [hethnc]: the roles get no grants beyond their membership.
SELECT ''
