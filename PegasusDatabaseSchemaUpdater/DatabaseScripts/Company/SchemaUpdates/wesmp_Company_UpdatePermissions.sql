-- Permissions of table [wesmp]: the roles get no grants beyond their membership.
SELECT ''
