-- Permissions of table [wesqds]: the roles get no grants beyond their membership.
SELECT ''
