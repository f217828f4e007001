-- Permissions of table [jscon]: the roles get no grants beyond their membership.
SELECT ''
