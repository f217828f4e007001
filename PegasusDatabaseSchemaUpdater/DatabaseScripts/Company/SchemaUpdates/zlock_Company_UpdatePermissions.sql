-- Permissions of table [zlock]: the roles get no grants beyond their membership.
SELECT ''
