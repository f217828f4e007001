-- Permissions of table [cserno]: the roles get no grants beyond their membership.
SELECT ''
