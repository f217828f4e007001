-- Permissions of table [wggact]: the roles get no grants beyond their membership.
SELECT ''
