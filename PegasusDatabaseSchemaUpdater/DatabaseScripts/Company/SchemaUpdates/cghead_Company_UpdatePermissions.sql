-- Permissions of table [cghead]: the roles get no grants beyond their membership.
SELECT ''
