-- Permissions of table [cgline]: the roles get no grants beyond their membership.
SELECT ''
