-- Permissions of table [astat]: the roles get no grants beyond their membership.
SELECT ''
